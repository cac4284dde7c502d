/*
 * Holds cursor-linked result rows in a two-column Parameter/Value string table. The table is built
 * at construction and rebuilt on demand by AddSOAResults after ClearUpResults with Clear has
 * dropped it.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;
using System;
    public class PlotNavigationEnablerResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "PlotNavigationEnablerResults";

        private DataTable mResultsLinkedToCursorDataTable;

        /// <summary> Property for ResultsLinkedToCursorDataTable </summary>
        public DataTable ResultsLinkedToCursorDataTable
        {
            get { return mResultsLinkedToCursorDataTable; }
            set { mResultsLinkedToCursorDataTable = value; }
        }

        public PlotNavigationEnablerResults()
        {
            this.MeasurementName = "SOA";
            this.CreateResultsLinkedToCursorDataTable();
        }

        /// <summary>
        /// Replaces the field with a new, empty table, discarding any rows it held.
        /// </summary>
        private void CreateResultsLinkedToCursorDataTable()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "CreateResultsLinkedToCursorDataTable", "ENTER");
            this.mResultsLinkedToCursorDataTable = new DataTable("CursorData");
            this.mResultsLinkedToCursorDataTable.Columns.Add("Parameter", typeof(System.String));
            this.mResultsLinkedToCursorDataTable.Columns.Add("Value", typeof(System.String));
            DebugTracer.WriteDebug(CLASS_NAME, "CreateResultsLinkedToCursorDataTable", "ENTER");
        }

        /// <summary>
        /// Appends one row per input row, copying only the input's first two columns by position,
        /// so the input needs at least two columns. Rows accumulate across calls until a clear. A
        /// null input adds nothing, but a missing result table is still recreated first.
        /// </summary>
        public void AddSOAResults(DataTable table, string cursorValue)
        {
           DebugTracer.WriteDebug(CLASS_NAME, "AddSOAResults", "ENTER");
           if (null == this.ResultsLinkedToCursorDataTable)
           {
               this.CreateResultsLinkedToCursorDataTable();
           }
            if (null != table)
            {
                foreach (DataRow row in table.Rows)
                {
                    this.ResultsLinkedToCursorDataTable.Rows.Add(new object[] { row[0], row[1] });
                }
            }
            DebugTracer.WriteDebug(CLASS_NAME, "AddSOAResults", "ENTER");
        }

        /// <summary>
        /// Clear up the results.
        /// </summary>
        /// <param name="clearType">Type of the clear.</param>
        /// <param name="measName">Name of the measure.</param>
        /// <returns>True</returns>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            // Only Clear drops the table; other clear types and measName are ignored, and true is
            // always returned.
            if (ClearType.Clear == clearType)
            {
                this.mResultsLinkedToCursorDataTable = null;
            }        
            return true;
        }
    }
}
