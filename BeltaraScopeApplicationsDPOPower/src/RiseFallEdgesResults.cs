namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// This class defines the per-edge results of the dv/dt and di/dt measurements: one table for
    /// the rising edges and one for the falling edges.
    /// </summary>
    public class RiseFallEdgesResults : BaseMeasurementResult
    {
        /// <summary>Place holder for the Class Name.</summary>
        private const string CLASS_NAME = "RiseFallEdgesResults";

        private DataTable mRisingEdgesTable;
        private DataTable mFallingEdgesTable;
        private string mUnits = string.Empty;
        private double[] mRiseEdgeBeginIndexArray;
        private double[] mRiseEdgeEndIndexArray;
        private double[] mFallEdgeBeginIndexArray;
        private double[] mFallEdgeEndIndexArray;
        private int mRecordLength;
        private string mEdgeChannel;

        public RiseFallEdgesResults()
        {
            this.MeasurementName = "MeasurementName";
            this.CreateTables();
        }

        /// <summary> Unit added to every value, for example "V/s". </summary>
        public string Units
        {
            get { return this.mUnits; }
            set { this.mUnits = value; }
        }

        public DataTable RisingEdgesTable
        {
            get { return this.mRisingEdgesTable; }
            set { this.mRisingEdgesTable = value; }
        }

        public DataTable FallingEdgesTable
        {
            get { return this.mFallingEdgesTable; }
            set { this.mFallingEdgesTable = value; }
        }

        /// <summary> Sample indices where each rising edge begins, for placing the scope cursors. </summary>
        public double[] RiseEdgeBeginIndexArray
        {
            get { return this.mRiseEdgeBeginIndexArray; }
            set { this.mRiseEdgeBeginIndexArray = value; }
        }

        public double[] RiseEdgeEndIndexArray
        {
            get { return this.mRiseEdgeEndIndexArray; }
            set { this.mRiseEdgeEndIndexArray = value; }
        }

        public double[] FallEdgeBeginIndexArray
        {
            get { return this.mFallEdgeBeginIndexArray; }
            set { this.mFallEdgeBeginIndexArray = value; }
        }

        public double[] FallEdgeEndIndexArray
        {
            get { return this.mFallEdgeEndIndexArray; }
            set { this.mFallEdgeEndIndexArray = value; }
        }

        /// <summary> Record length of the analysed waveform. </summary>
        public int RecordLength
        {
            get { return this.mRecordLength; }
            set { this.mRecordLength = value; }
        }

        /// <summary> Source the edges were found on. </summary>
        public string EdgeChannel
        {
            get { return this.mEdgeChannel; }
            set { this.mEdgeChannel = value; }
        }

        private void CreateTables()
        {
            this.mRisingEdgesTable = CreateEdgeTable("RisingEdges");
            this.mFallingEdgesTable = CreateEdgeTable("FallingEdges");
        }

        private static DataTable CreateEdgeTable(string name)
        {
            DataTable table = new DataTable(name);
            table.Columns.Add("Edge", typeof(string));
            table.Columns.Add("Value", typeof(string));
            return table;
        }

        /// <summary>
        /// Appends one edge, numbered by the caller, to the rising or falling table.
        /// </summary>
        public void AddRiseFallEdgesResults(EdgesType edgeType, int edgeNumber, double value)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddRiseFallEdgesResults", "ENTER");
            if (null == this.mRisingEdgesTable || null == this.mFallingEdgesTable)
            {
                this.CreateTables();
            }
            DataTable table = edgeType == EdgesType.Rising ? this.mRisingEdgesTable : this.mFallingEdgesTable;
            table.Rows.Add(new object[] { edgeNumber.ToString(), UtilityClass.GetFormattedValue(value, this.mUnits, 4) });
            DebugTracer.WriteDebug(CLASS_NAME, "AddRiseFallEdgesResults", "EXIT");
        }

        /// <summary>
        /// Clearing the results (other than the summary alone) empties both edge tables.
        /// </summary>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (clearType != ClearType.ClearSummary)
            {
                this.CreateTables();
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
