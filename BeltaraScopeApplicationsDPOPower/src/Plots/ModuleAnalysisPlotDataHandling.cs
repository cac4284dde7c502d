namespace Beltara.Scope.Applications.DPOPower.Plots
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Interfaces;
    using Common.Utils;

    /// <summary>
    /// Cyclemeter Module Analysis plot data handling
    /// </summary>
    public class ModuleAnalysisPlotDataHandling : PlotDataHandling
    {
        /// <summary>
        /// Link Cursor to scope
        /// </summary>
        private bool linkToScope = true;

        /// <summary>
        /// Zoom to specified area
        /// </summary>
        private bool zoom = true;

        /// <summary>
        /// Initializes a new instance of the ModuleAnalysisPlotDataHandling class
        /// </summary>
        /// <param name="xpoints">plot array x</param>
        /// <param name="ypoints">plot array y</param>
        public ModuleAnalysisPlotDataHandling(double[] xpoints, double[] ypoints)
            : base(xpoints, ypoints)
        {
            // The marker table and value indexes are only built when both arrays are given, so a
            // handler made with null arrays keeps no marker rows.
            if (xpoints != null && ypoints != null)
            {
                System.Data.DataTable table = new System.Data.DataTable("MarkerTable");
                table.Columns.Add("Index");
                table.Columns.Add("Value");
                MarkerValueTable = table;
                // Indexes must exist before the first value is selected, because
                // CalculateValueIndex skips the marker row while mValueIndexes is null.
                this.FindDataValues();
                this.CalculateValueIndex(Common.ValueIndex.First, mFirstValueIndex);
                updateMarker = true;
            }
        }

        /// <summary>
        /// Finds the indices of the edge objects in the list based on the indexing criteria 
        /// specified by the appropriate field in PlotInfo.
        /// </summary>
        public override void FindDataValues()
        {
            // With empty or null arrays mValueIndexes is left as it was, so navigation keeps
            // returning the current index.
            if (mXPoints != null && mYPoints != null && mXPoints.Length > 0 && mYPoints.Length > 0)
            {
                // Every sample is a selectable value here: for five points the indexes are 0, 1,
                // 2, 3, 4.
                IList<int> indexList = new List<int>();
                for (int i = 0; i < mXPoints.Length; i++)
                {
                    indexList.Add(i);
                }

                mValueIndexes = indexList.ToArray();
            }
        }

        /// <summary>
        /// Dispose the objects – default cleanup operation 
        /// </summary>
        public override void Dispose()
        {
            if (this.MMeas != null)
            {
                // Passing removeLink true with null arrays asks the measurement to unlink the
                // cursors and turn zoom off.
                this.MMeas.LinkCursorOnScope(null, null, null, false, true);
                calcPeaksDone = false;
            }
        }

        /// <summary>
        /// Updates the scope cursors to positions defined by calculate value
        /// </summary>
        private void UpdateScopeCursors()
        {
            // for PC links
            bool[] cursors = new bool[4];
            double[] positions = new double[4];
            int[] sources = new int[4];
            cursors[0] = true;
            sources[0] = 0; // cycmtr does not use this parameter
            // The position passed is the selected sample index, not a time; the measurement maps
            // it to a waveform position.
            positions[0] = this.mCurrentValueIndex;
            if (this.MMeas != null)
            {
                this.MMeas.LinkCursorOnScope(cursors, sources, positions, this.zoom, false);
            }
        }

        /// <summary>
        /// overriden the calucate value index.
        /// this function will be called by UI when user clicks on previous / next button
        /// inside plotdetail window
        /// </summary>
        /// <param name="peakIndex">the curret value index</param>
        /// <param name="CurrentIndex">the next value index</param>
        /// <returns>returns circular current index</returns>
        public override int CalculateValueIndex(Common.ValueIndex peakIndex, int CurrentIndex)
        {
            // The base result is overwritten by the circular step below when indexes exist.
            CurrentIndex = base.CalculateValueIndex(peakIndex, CurrentIndex);
            if (this.mValueIndexes != null)
            {
                int index = this.CalculateCircularIndex(peakIndex, CurrentIndex);
                this.MarkerValueTable.Rows.Clear();
                // The row shows a 1-based index, so sample 0 is listed as 1.
                this.MarkerValueTable.Rows.Add((index + 1), GetFormattedValue(mYPoints[index]));
            }
            else
            {
                // Without indexes the scope cursors are left alone.
                return this.mCurrentValueIndex;
            }

            if (this.linkToScope)
            {
                this.UpdateScopeCursors();
            }

            return this.mCurrentValueIndex;
        }
    }
}
