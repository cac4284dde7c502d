namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines the results of the Spectral Analysis measurement: the top peaks, the
    /// specific results (RBW, peak-to-peak, DC), the spectrum arrays and the results log file.
    /// </summary>
    public class SpectralAnalysisResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "SpectralAnalysisResults";

        private DataTable mSpectralAnalysisTable;
        private DataTable mSpecificResultTable;
        private double[] mSpectralPlotMagnitude_Amp;
        private double[] mSpectralPlotFrequency;
        private bool mIsLog;
        private string mLogPath = string.Empty;

        public SpectralAnalysisResults()
        {
            this.MeasurementName = "Spectral Analysis";
            this.CreateTables();
        }

        /// <summary> Top peaks: frequency and amplitude. </summary>
        public DataTable SpectralAnalysisTable
        {
            get { return this.mSpectralAnalysisTable; }
            set { this.mSpectralAnalysisTable = value; }
        }

        /// <summary> Specific results: field and value. </summary>
        public DataTable SpecificResultTable
        {
            get { return this.mSpecificResultTable; }
            set { this.mSpecificResultTable = value; }
        }

        public double[] SpectralPlotMagnitude_Amp
        {
            get { return this.mSpectralPlotMagnitude_Amp; }
            set { this.mSpectralPlotMagnitude_Amp = value; }
        }

        public double[] SpectralPlotFrequency
        {
            get { return this.mSpectralPlotFrequency; }
            set { this.mSpectralPlotFrequency = value; }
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

        private void CreateTables()
        {
            this.mSpectralAnalysisTable = new DataTable("SpectralAnalysis");
            this.mSpectralAnalysisTable.Columns.Add("Frequency", typeof(string));
            this.mSpectralAnalysisTable.Columns.Add("Amplitude", typeof(string));

            this.mSpecificResultTable = new DataTable("SpecificResult");
            this.mSpecificResultTable.Columns.Add("Field", typeof(string));
            this.mSpecificResultTable.Columns.Add("Value", typeof(string));
        }

        /// <summary>
        /// Appends one peak: its frequency in Hz and its amplitude in the given unit.
        /// </summary>
        public void AddTopPeakValues(double frequency, double amplitude, string unit)
        {
            if (null == this.mSpectralAnalysisTable)
            {
                this.CreateTables();
            }
            this.mSpectralAnalysisTable.Rows.Add(new object[] { UtilityClass.GetFormattedValue(frequency, "Hz", 4),
                UtilityClass.GetFormattedValue(amplitude, unit, 4) });
        }

        /// <summary>
        /// Appends one named value to the specific results.
        /// </summary>
        public void AddToResultTable(string field, double value, string unit)
        {
            if (null == this.mSpecificResultTable)
            {
                this.CreateTables();
            }
            this.mSpecificResultTable.Rows.Add(new object[] { field, UtilityClass.GetFormattedValue(value, unit, 4) });
        }

        /// <summary>
        /// Clearing the results (other than the summary alone) empties both tables and drops the
        /// spectrum and the log.
        /// </summary>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ClearUpResults", clearType.ToString());
            if (clearType != ClearType.ClearSummary)
            {
                this.CreateTables();
                this.mSpectralPlotMagnitude_Amp = null;
                this.mSpectralPlotFrequency = null;
                this.mIsLog = false;
                this.mLogPath = string.Empty;
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
