using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
    /// <summary>
    /// Handles the updates to the UI when an XY plot is displayed.
    /// </summary>
    public class SOAPlotDataHandling : PlotDataHandling
    {
        #region - private -
        private double[] xArray;
        private double[] yArray;
        private bool linkToScope;
        private bool zoom;
        #endregion

        #region Constructor

        /// <summary>
        /// This constructor is called when the user clicks on an xy plot.
        /// </summary>
        /// <param name="xpoints">values for the x-axis</param>
        /// <param name="ypoints">values for the y-axis</param>
        public SOAPlotDataHandling(double[] xpoints, double[] ypoints)
            : base(xpoints, ypoints)
        {
            this.linkToScope = true;
            this.zoom = true;
            this.xArray = xpoints;
            this.yArray = ypoints;

            // The table must exist with its two columns before the first UpdateTable call.
            this.CreateMarkerValueTable();
            this.updateMarker = true;
            this.updateCursors = false;

            CalculateValueIndex(ValueIndex.First,0);

            this.mCurrentValueIndex = 0;
            // The constructor starts with the first data point selected.
            this.ClickPointIndex = new int[1] {0};
            this.UpdateTable();
        }

        private void CreateMarkerValueTable()
        {
            DataTable markerValueTable = new DataTable("MarkerTable");
            markerValueTable.Columns.Add("Parameter");
            markerValueTable.Columns.Add("Value");
            this.MarkerValueTable = markerValueTable;
        }

        ~SOAPlotDataHandling()
        {

        }
        #endregion

        #region Overriden method from PlotDataHandling
        /// <summary>
        /// Used to handle a click on a plot
        /// </summary>
        /// <param name="x">x value of the clicked point</param>
        /// <param name="y">y value of the clicked point</param>
        public override void HandleClick(double x, double y)
        {
            IList<int> pointsInRange = FindPointsInRange(x, y);

            if (pointsInRange.Count > 0)
            {
                // Every matching index is kept in data order so the user can step through
                // overlapping points.
                ClickPointIndex = pointsInRange.ToArray();
                // This resets the selection to the first match and refreshes the cursor, table and
                // position text.
                CalculateValueIndex(ValueIndex.First, 0);
                this.UpdateTable();

            }
            else
            {
                // No point lies within tolerance, so the previous selection is kept.
                ScopeUtility.Notifier(800);
            }

        }

        private IList<int> FindPointsInRange(double x, double y)
        {

            // The search window is 2% of the clicked coordinate's magnitude on each axis. A click
            // at x = 100 accepts 98 to 102. A click at exactly 0 gives a zero-width window, so
            // nothing can match on that axis.
            double percentTargetX = Math.Abs(0.02 * x);
            double percentTargetY = Math.Abs(0.02 * y);

            double lowerRangeX = x - percentTargetX;
            double upperRangeX = x + percentTargetX;

            double lowerRangeY = y - percentTargetY;
            double upperRangeY = y + percentTargetY;

            IList<int> variableIndices = new List<int>();


            // We iterate through the entire data set instead of 
            // going through the selection because some points
            // overlap with others but are css selected to one 
            // point only
            if (Xpoint != null && Ypoint != null)
            {
                double[] xpoints = Xpoint;
                double[] ypoints = Ypoint;
                int count = xpoints.Length;
                for (int i = 0; i < count; i++)
                {

                    // Bounds are exclusive, so a point lying exactly on the window edge is not
                    // picked.
                    if ((xpoints[i] > lowerRangeX && xpoints[i] < upperRangeX)
                        && (ypoints[i] > lowerRangeY && ypoints[i] < upperRangeY))
                    {
                        variableIndices.Add(i);
                    }

                }
            }

            return variableIndices;
        }

        /// <summary>
        /// Used to update the UI values when a plot is clicked.
        /// </summary>
        private void UpdateTable()
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "UpdateTable", "Entry");

            if (mXPoints != null && mYPoints != null && this.MarkerValueTable != null)
            {
                // X is voltage and Y is current, so power is their product. For example, 2 and 3
                // give 6.
                double tempValV = mXPoints[ClickPointIndex[mCurrentValueIndex]];
                double tempValI = mYPoints[ClickPointIndex[mCurrentValueIndex]];
                double power = tempValV * tempValI;
                power = tempValV * tempValI;

                string strV = GetFormattedValue(tempValV);
                string strI = GetFormattedValue(tempValI);
                string strPower = GetFormattedValue(power);
                // Clearing first keeps the table at exactly three rows.
                this.MarkerValueTable.Rows.Clear();
                this.MarkerValueTable.Rows.Add(new object[] { "Voltage", strV });
                this.MarkerValueTable.Rows.Add(new object[] { "Current", strI });
                this.MarkerValueTable.Rows.Add(new object[] { "Power", strPower });
            }
            else
            {
                // A table is still provided, with columns but no rows, when there is no data to
                // show.
                CreateMarkerValueTable();
            }
            DebugTracer.WriteDebug(this.GetType().ToString(), "UpdateTable", "Exit");
        }

        /// <summary>
        /// Can be used to create the Hardware cursors on the scope
        /// based on various input parameters like postion, currently selected channels and the shape of the plot.
        /// </summary>
        private void UpdateScopeCursors()
        {

            bool[] hcursor = new bool[4];
            double[] vcursor = new double[4];
            int[] cursorType = new int[4];
            hcursor[0] = true;
            cursorType[0] = 0;

            // The cursor position is the point's index in the data, not its voltage or current.
            vcursor[0] = ClickPointIndex[mCurrentValueIndex];

            if(this.MMeas != null)
                this.MMeas.LinkCursorOnScope(hcursor, cursorType, vcursor, this.zoom, false);
        }


        /// <summary>
        /// This is called when the UI "closes" this handler.
        /// </summary>
        public override void Dispose()
        {
            // Switches the instrument cursors off when the handler is closed.
            if (MMeas != null)
                MMeas.LinkCursorOnScope(null, null, null, false, true);
        }

        /// <summary>
        /// This handles the switching of the value index. And makes sure that
        /// the value index does not get round robbed.
        /// "Needs to be redone for circular indexes"
        /// </summary>
        /// <param name="peakIndex">the kind of index change requested</param>
        /// <param name="CurrentIndex">the current index</param>
        public override int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex)
        {
            // With no matched points nothing is updated and 0 is returned.
            if (ClickPointIndex == null || ClickPointIndex.Length == 0)
                return 0;

            if (peakIndex != ValueIndex.None)
            {

                CurrentValueIndex = CalculateCircularIndex(peakIndex, CurrentIndex, ClickPointIndex.Length);
                if (linkToScope)
                {
                    UpdateScopeCursors();
                }
                this.UpdateTable();
                // The displayed position is one-based, so the second match shows "2".
                this.OnPlotClicked(new PlotClickedEventArgs((CurrentValueIndex + 1).ToString()));


            }
            else
            {
                // on "deactive", set things back as we found them so
                // that we restore the scope to the state we left it in
                CurrentValueIndex = CalculateCircularIndex(peakIndex, CurrentIndex, ClickPointIndex.Length);
                // Empty text clears the displayed position. The instrument cursors are then
                // switched off without zooming.
                OnPlotClicked(new PlotClickedEventArgs("".ToString()));
                MMeas.LinkCursorOnScope(null, // cursor array
                                     null, // cursor type array
                                     null, // value array
                                     false, // don't zoom out
                                     true ); // turn off cursors
            }
            return CurrentValueIndex;
        }

        /// <summary>
        /// Call to saving the plot
        /// </summary>
        /// <param name="filePath">file path to save to</param>
        public override void HandleSavePlot(string filePath)
        {
            DumpArray(MMeas.MeasurementName, m_plotinfo.PlotTitle, this.VScaleDropDownValue,this.mXPoints, this.mYPoints, filePath);
            if (MMeas.SavedPlots == null)
            {
                MMeas.SavedPlots = new List<string>();
            }

            // The same path is recorded only once even if the plot is saved there repeatedly.
            if (!MMeas.SavedPlots.Contains(filePath))
            {
                MMeas.SavedPlots.Add(filePath);
            }
        }
        #endregion
    }
}
