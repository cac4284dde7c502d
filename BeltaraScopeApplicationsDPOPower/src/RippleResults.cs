namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;

    using System;

    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines all the results corresponding to 
    /// the power measurements Ripple 
    /// </summary>
    public class RippleResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "RippleResults";

        /// <summary> holds result for RippleTable. </summary>
        private DataTable mRippleTable;

        /// <summary> Property for RippleTable </summary>
        public DataTable RippleTable
        {
            get
            {
                return this.mRippleTable;
            }

            set
            {
                this.mRippleTable = value;
            }
        }

        public RippleResults()
        {
            this.MeasurementName = "MeasurementName";

            /* Create the result table. */
            this.CreateRippleTable();
        }

        /// <summary>
        /// Addition of columns to the table
        /// </summary>
        private void CreateRippleTable()
        {
            // Both columns hold strings; input values are copied across as they are, not
            // reformatted.
            this.mRippleTable = new DataTable("RippleTable");
            this.mRippleTable.Columns.Add("Frequency", typeof(System.String));
            this.mRippleTable.Columns.Add("PeakToPeak", typeof(System.String));
        }

        /// <summary>
        /// Rows are appended to whatever is already there. Input rows need at least two columns,
        /// and a null table adds nothing.
        /// </summary>
        public void AddRippleResults(DataTable table)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddRippleResults", "ENTER");
            if (null == this.RippleTable)
            {
                this.CreateRippleTable();
            }
            if (null != table)
            {
                foreach (DataRow row in table.Rows)
                {
                    this.RippleTable.Rows.Add(new object[] { row[0], row[1] });
                }
            }

            DebugTracer.WriteDebug(CLASS_NAME, "AddRippleResults", "EXIT");
        }                

        /// <summary>
        /// Appends the ripple frequency and the peak-to-peak ripple measured at it.
        /// </summary>
        public void AddRippleResults(double frequency, double peakToPeak, string unit)
        {
            if (null == this.RippleTable)
            {
                this.CreateRippleTable();
            }
            this.RippleTable.Rows.Add(new object[] { UtilityClass.GetFormattedValue(frequency, "Hz", 4),
                UtilityClass.GetFormattedValue(peakToPeak, unit, 4) });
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
                // The table is rebuilt on the next AddRippleResults call.
                this.RippleTable = null;
            }
            return true;
        }
    }
}
