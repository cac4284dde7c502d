namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines the results of the Switching Loss measurement: power loss and energy
    /// (minimum, maximum, average) of the turn-on, turn-off and conduction regions, their totals,
    /// and the per-cycle log file.
    /// </summary>
    public class SwitchingLossResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "SwitchingLossResults";

        private DataTable mPowerLossTable;
        private DataTable mEnergyTable;
        private DataTable mAverageLossTable;
        private DataTable mAverageEnergyTable;
        private bool mIsLog;
        private string mLogPath = string.Empty;

        public SwitchingLossResults()
        {
            this.MeasurementName = "Switching Loss";
        }

        /// <summary> Rows TOn, TOff, Conduction; columns Type, Min, Max, Average. </summary>
        public DataTable PowerLossTable
        {
            get { return this.mPowerLossTable; }
            set { this.mPowerLossTable = value; }
        }

        /// <summary> Rows TOn, TOff, Conduction; columns Type, Min, Max, Average. </summary>
        public DataTable EnergyTable
        {
            get { return this.mEnergyTable; }
            set { this.mEnergyTable = value; }
        }

        /// <summary> One row: Total, the total average loss. </summary>
        public DataTable AverageLossTable
        {
            get { return this.mAverageLossTable; }
            set { this.mAverageLossTable = value; }
        }

        /// <summary> One row: Total, the total energy. </summary>
        public DataTable AverageEnergyTable
        {
            get { return this.mAverageEnergyTable; }
            set { this.mAverageEnergyTable = value; }
        }

        public bool IsLog
        {
            get { return this.mIsLog; }
            set { this.mIsLog = value; }
        }

        public string LogPath
        {
            get { return this.mLogPath; }
            set { this.mLogPath = value; }
        }

        /// <summary>
        /// Replaces the power loss tables with the given values, formatted with the unit.
        /// </summary>
        public void AddPowerLossResults(double tonMin, double tonMax, double tonAverage, double toffMin, double toffMax,
            double toffAverage, double conductionMin, double conductionMax, double conductionAverage, double total, string unit)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddPowerLossResults", "ENTER");
            this.mPowerLossTable = CreateRegionTable("PowerLoss", tonMin, tonMax, tonAverage, toffMin, toffMax, toffAverage,
                conductionMin, conductionMax, conductionAverage, unit);
            this.mAverageLossTable = CreateTotalTable("AverageLoss", total, unit);
            DebugTracer.WriteDebug(CLASS_NAME, "AddPowerLossResults", "EXIT");
        }

        /// <summary>
        /// Replaces the energy tables with the given values, formatted with the unit.
        /// </summary>
        public void AddEnergyResults(double tonMin, double tonMax, double tonAverage, double toffMin, double toffMax,
            double toffAverage, double conductionMin, double conductionMax, double conductionAverage, double total, string unit)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddEnergyResults", "ENTER");
            this.mEnergyTable = CreateRegionTable("Energy", tonMin, tonMax, tonAverage, toffMin, toffMax, toffAverage,
                conductionMin, conductionMax, conductionAverage, unit);
            this.mAverageEnergyTable = CreateTotalTable("AverageEnergy", total, unit);
            DebugTracer.WriteDebug(CLASS_NAME, "AddEnergyResults", "EXIT");
        }

        private static DataTable CreateRegionTable(string name, double tonMin, double tonMax, double tonAverage, double toffMin,
            double toffMax, double toffAverage, double conductionMin, double conductionMax, double conductionAverage, string unit)
        {
            DataTable table = new DataTable(name);
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Min", typeof(string));
            table.Columns.Add("Max", typeof(string));
            table.Columns.Add("Average", typeof(string));
            table.Rows.Add(new object[] { "TOn", UtilityClass.GetFormattedValue(tonMin, unit, 4),
                UtilityClass.GetFormattedValue(tonMax, unit, 4), UtilityClass.GetFormattedValue(tonAverage, unit, 4) });
            table.Rows.Add(new object[] { "TOff", UtilityClass.GetFormattedValue(toffMin, unit, 4),
                UtilityClass.GetFormattedValue(toffMax, unit, 4), UtilityClass.GetFormattedValue(toffAverage, unit, 4) });
            table.Rows.Add(new object[] { "Conduction", UtilityClass.GetFormattedValue(conductionMin, unit, 4),
                UtilityClass.GetFormattedValue(conductionMax, unit, 4), UtilityClass.GetFormattedValue(conductionAverage, unit, 4) });
            return table;
        }

        private static DataTable CreateTotalTable(string name, double total, string unit)
        {
            DataTable table = new DataTable(name);
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Total", typeof(string));
            table.Rows.Add(new object[] { "Total", UtilityClass.GetFormattedValue(total, unit, 4) });
            return table;
        }

        /// <summary>
        /// Clearing the results (other than the summary alone) drops the tables and the log.
        /// </summary>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (clearType != ClearType.ClearSummary)
            {
                this.mPowerLossTable = null;
                this.mEnergyTable = null;
                this.mAverageLossTable = null;
                this.mAverageEnergyTable = null;
                this.mIsLog = false;
                this.mLogPath = string.Empty;
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
