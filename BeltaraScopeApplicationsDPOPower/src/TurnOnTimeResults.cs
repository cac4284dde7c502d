namespace Beltara.Scope.Applications.DPOPower
{
    using System.Collections.Generic;
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines the results of the Turn-On Time measurement: one row of text per
    /// output source.
    /// </summary>
    public class TurnOnTimeResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "TurnOnTimeResults";

        private DataTable mTurnOnTimeTable;

        public TurnOnTimeResults()
        {
            this.MeasurementName = "Turn On Time";
        }

        /// <summary> Property for TurnOnTimeTable </summary>
        public DataTable TurnOnTimeTable
        {
            get { return this.mTurnOnTimeTable; }
            set { this.mTurnOnTimeTable = value; }
        }

        /// <summary>
        /// Replaces the table with one row per given text.
        /// </summary>
        public void AddTurnOnTimesResults(List<string> results)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddTurnOnTimesResults", "ENTER");
            DataTable table = new DataTable("TurnOnTime");
            table.Columns.Add("Turn-On Time", typeof(string));
            if (null != results)
            {
                foreach (string result in results)
                {
                    table.Rows.Add(new object[] { result });
                }
            }
            this.mTurnOnTimeTable = table;
            DebugTracer.WriteDebug(CLASS_NAME, "AddTurnOnTimesResults", "EXIT");
        }

        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (clearType != ClearType.ClearSummary)
            {
                this.mTurnOnTimeTable = null;
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
