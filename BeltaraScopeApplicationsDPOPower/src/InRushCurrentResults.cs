namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines all the results corresponding to 
    /// the power measurements InRushCurrent
    /// </summary>
    public class InRushCurrentResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "InRushCurrentResults";

        /// <summary>
        /// holds result for positive peak table
        /// </summary>
        private DataTable mPeakTable;

        /// <summary> Property for PeakTable </summary>
        public DataTable PeakTable
        {
            get
            {
                return this.mPeakTable;
            }

            set
            {
                this.mPeakTable = value;
            }
        }

        public InRushCurrentResults()
        {
            this.MeasurementName = "InRush Current";
        }

        /// <summary>
        /// Addition of columns to the table
        /// </summary>
        /// <param name="c2"></param>
        /// <param name="c3"></param>
        private void CreatePeakTable(string c2, string c3)
        {
            // Each call builds a new table, so earlier peak rows are thrown away rather than added
            // to. The column headers are passed in by the caller.
            this.mPeakTable = new DataTable("PositivePeak");
            this.mPeakTable.Columns.Add(c2, typeof(System.String));
            this.mPeakTable.Columns.Add(c3, typeof(System.String));
        }

        /// <summary>
        /// A null input leaves the previous PeakTable as it was. Each input row needs at least
        /// three columns: column 0 becomes the index and column 2 plus the unit becomes the value.
        /// Column 1 is not used.
        /// </summary>
        public void AddPeakResultsInrush(DataTable peaksTable, string unit)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "ENTER");

            if (null == peaksTable)
            {
                DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "EXIT");
                return;
            }

            this.CreatePeakTable("Peak Index", "Peak Value");

            foreach (DataRow row in peaksTable.Rows)
            {
                this.PeakTable.Rows.Add(new object[] { row[0], row[2] + unit });
            }

            DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "EXIT");
        }

        /// <summary>
        /// Works the same way as the inrush variant but with capacitance headers; both trace under
        /// the name "AddPeakResults".
        /// </summary>
        public void AddPeakResultsCapacitance(DataTable peaksTable, string unit)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "ENTER");

            if (null == peaksTable)
            {
                DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "EXIT");
                return;
            }

            this.CreatePeakTable("Region Index", "Mean Capacitance");

            foreach (DataRow row in peaksTable.Rows)
            {
                this.PeakTable.Rows.Add(new object[] { row[0], row[2] + unit });
            }

            DebugTracer.WriteDebug(CLASS_NAME, "AddPeakResults", "EXIT");
        }

        /// <summary>
        /// Clear up the results.
        /// </summary>
        /// <param name="clearType">Type of the clear.</param>
        /// <param name="measName">Name of the measure.</param>
        /// <returns>True</returns>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (ClearType.Clear == clearType)
            {
                // Only Clear clears; the table is rebuilt when peak results are next added.
                this.mPeakTable = null;
            }
            return true;
        }
    }
}
