namespace Beltara.Scope.Applications.DPOPower.Plots
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Interfaces;
    using Common.Utils;

    /// <summary>
    /// Time measurements plot data handling
    /// </summary>
    public class TimeMeasPlotDataHandling : PlotDataHandling
    {
        /// <summary>
        /// declaration of Link cursors to specified positions
        /// </summary>
        private bool linkToScope = true;

        /// <summary>
        /// Determining whether to zoom to specified positions
        /// </summary>
        private bool zoom = true;               

        /// <summary>
        /// Initializes a new instance of the TimeMeasPlotDataHandling class
        /// </summary>
        /// <param name="xpoints">plot array x</param>
        /// <param name="ypoints">plot array y</param>
        public TimeMeasPlotDataHandling(double[] xpoints, double[] ypoints)
            : base(xpoints, ypoints)
        {
            // Unlike the module handler, the table is built even with null arrays.
            System.Data.DataTable table = new System.Data.DataTable("MarkerTable");
            table.Columns.Add("Index");
            table.Columns.Add("Value");
            MarkerValueTable = table;
            this.FindDataValues();
            // Indexes are found first because selection is skipped while mValueIndexes is null or
            // empty.
            this.CalculateValueIndex(Common.ValueIndex.First, this.mFirstValueIndex);
            updateMarker = true;            
        }

        /// <summary>
        /// Finds the indices of the edge objects in the list based on the indexing criteria 
        /// specified by the appropriate field in PlotInfo.
        /// </summary>
        public override void FindDataValues()
        {
            // Null or empty arrays leave mValueIndexes unchanged.
            if (mXPoints != null && mYPoints != null && mXPoints.Length > 0 && mYPoints.Length > 0)
            {
                IList<int> indexList = new List<int>();
                // Every sample is selectable, so for n points the indexes run from 0 to n - 1.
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
            // The selected sample index is sent as the position; Skew uses it to look up start and
            // stop edges.
            positions[0] = this.mCurrentValueIndex;
            if (this.MMeas != null)
            {
                this.MMeas.LinkCursorOnScope(cursors, sources, positions, this.zoom, false);
            }
        }

        /// <summary>
        /// Overrides the base CalculateValueIndex.
        /// This function will be called by UI when user clicks on previous / next button inside plotdetail window
        /// </summary>
        /// <param name="peakIndex">the current value index</param>
        /// <param name="CurrentIndex">the next value index</param>
        /// <returns>returns circular current index</returns>
        public override int CalculateValueIndex(Common.ValueIndex peakIndex, int CurrentIndex)
        {
            // Unlike the module handler, the base index step is not called and an empty index
            // array is also rejected.
            if (mValueIndexes != null && mValueIndexes.Length > 0)
            {
                int index = this.CalculateCircularIndex(peakIndex, CurrentIndex);
                this.MarkerValueTable.Rows.Clear();
                // The index is shown 1-based beside the formatted y value.
                this.MarkerValueTable.Rows.Add((index + 1), GetFormattedValue(mYPoints[index]));
            }
            else
            {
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
