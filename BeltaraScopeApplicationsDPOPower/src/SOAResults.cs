namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;

    /// <summary>
    /// This class defines the results of the SOA measurement: the mask status text shown on the
    /// results panel and the table of mask hits.
    /// </summary>
    public class SOAResults : BaseMeasurementResult
    {
        /// <summary> Mask status text, for example "Linear Mask Passed". </summary>
        private string mMaskStatusHintMessage = string.Empty;

        /// <summary> Mask hits of the last run. </summary>
        private DataTable mMaskHitsTable;

        public SOAResults(string measurementDisplayName)
            : base(measurementDisplayName)
        {
            this.MeasurementName = measurementDisplayName;
        }

        /// <summary> Property for MaskStatusHintMessage </summary>
        public string MaskStatusHintMessage
        {
            get { return this.mMaskStatusHintMessage; }
            set { this.mMaskStatusHintMessage = value; }
        }

        /// <summary> Property for MaskHitsTable </summary>
        public DataTable MaskHitsTable
        {
            get { return this.mMaskHitsTable; }
            set { this.mMaskHitsTable = value; }
        }

        /// <summary>
        /// Clearing the results (other than the summary alone) also drops the mask hits and the
        /// status text.
        /// </summary>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            if (clearType != ClearType.ClearSummary)
            {
                this.mMaskHitsTable = null;
                this.mMaskStatusHintMessage = string.Empty;
            }
            return base.ClearUpResults(clearType, measName);
        }
    }
}
