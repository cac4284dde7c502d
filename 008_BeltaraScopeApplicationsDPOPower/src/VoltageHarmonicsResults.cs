namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;

    /// <summary>
    /// This class defines the results of the Voltage Harmonics measurement: the harmonics in dB
    /// and in volts, and the overview table (THD and RMS).
    /// </summary>
    public class VoltageHarmonicsResults : BaseMeasurementResult
    {
        private string mMeasurementDisplayName;
        private DataTable mResultTableDb;
        private DataTable mResultTableVolt;
        private DataTable mSmallResultTable;

        public VoltageHarmonicsResults(string measurementDisplayName)
            : base(measurementDisplayName)
        {
            this.MeasurementName = measurementDisplayName;
            this.mMeasurementDisplayName = measurementDisplayName;
        }

        public string MeasurementDisplayName
        {
            get { return this.mMeasurementDisplayName; }
            set { this.mMeasurementDisplayName = value; }
        }

        /// <summary> Harmonics in dB. </summary>
        public DataTable ResultTableDb
        {
            get { return this.mResultTableDb; }
            set { this.mResultTableDb = value; }
        }

        /// <summary> Harmonics in volts. </summary>
        public DataTable ResultTableVolt
        {
            get { return this.mResultTableVolt; }
            set { this.mResultTableVolt = value; }
        }

        /// <summary> Overview: field and value. </summary>
        public DataTable SmallResultTable
        {
            get { return this.mSmallResultTable; }
            set { this.mSmallResultTable = value; }
        }

        /// <summary>
        /// Keeps copies of the algorithm's tables, so the next run cannot change them under the
        /// results panel.
        /// </summary>
        public void AddDataTables(DataTable resultTableDb, DataTable resultTableVolt, DataTable smallResultTable)
        {
            this.mResultTableDb = resultTableDb == null ? null : resultTableDb.Copy();
            this.mResultTableVolt = resultTableVolt == null ? null : resultTableVolt.Copy();
            this.mSmallResultTable = smallResultTable == null ? null : smallResultTable.Copy();
        }

        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (clearType != ClearType.ClearSummary)
            {
                this.mResultTableDb = null;
                this.mResultTableVolt = null;
                this.mSmallResultTable = null;
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
