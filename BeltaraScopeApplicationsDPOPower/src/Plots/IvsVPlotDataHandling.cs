using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
  /// <summary>
    /// Represents the IvsVPlotDataHandling object which inherits the common plot data handling object.
  /// </summary>
    internal class IvsVPlotDataHandling : 
        PlotDataHandling
    {
        #region public override methods

        /// <summary>
        /// Initializes a new instance of the IvsVPlotDataHandling class
        /// </summary>
        /// <param name="xpoints">Array of Xpoints to be plotted.</param>
        /// <param name="ypoints">Array of Ypoints to be plotted.</param>
        public IvsVPlotDataHandling
            (double[] xpoints, double[] ypoints): base(xpoints, ypoints)
        {
            
            {
                DataTable markervalue = new DataTable("MarkerTable");
                markervalue.Columns.Add("Parameter");
                markervalue.Columns.Add("Value");
                this.MarkerValueTable = markervalue;
            }
            this.updateMarker = true;
            this.updateCursors = false;
        }

        /// <summary>
        /// Handle the click event on plot area.
        /// </summary>
        /// <param name="x">the horizontal value from the click point on plotArea</param>
        /// <param name="y">the vertical value from the click point on plotArea</param>
        public override void HandleClick(double x, double y)
        {
            double xPoint = x;
            double yPoint = y;
            double[] inXPoints = this.mXPoints;
            double[] inYPoints = this.mYPoints;
            // Read but not used; MMeas must still be set, or this throws.
            int startindex = this.MMeas.StartIndexMagProp;
            int stopindex = this.MMeas.StopIndexMagProp;

            double[] xDiffList = new double[inXPoints.Length];
            double[] yDiffList = new double[inYPoints.Length];
            List<int> xIndexList = new List<int>();
            List<int> yIndexList = new List<int>();

            bool checkXdistance = false;
            int Xcount = 0;
            int counterX = 0;
            foreach (double val in inXPoints)
            {
                //all x points into the list of difference
                double currentY = (double)val;
                // Distance is relative to each sample, so a sample of exactly zero divides by zero
                // and gives infinity or NaN.
                double pointError = Math.Abs((currentY - xPoint) / currentY);
                //mapping with index
                pointError = pointError * 100;
                xDiffList[counterX] = pointError;
                counterX++;
            }
            //find the minimum from list
            var minval = xDiffList.Min();
            // Every sample tied for the smallest x error is a candidate; the first whose y lies
            // within 10% of the click wins.
            xIndexList = Enumerable.Range(0, xDiffList.Length).Where(i => xDiffList[i] == minval).ToList();

            foreach (int index in xIndexList)
            {
                double er = Math.Abs((inYPoints[index] - yPoint) / inYPoints[index]);
                if (er < 0.1)
                {
                    checkXdistance = true;
                    break;
                }
                ++Xcount;
            }

            //Fins the closest point in Y range.
            bool checkYdistance = false;
            int Ycount = 0;
            // The y-first search runs only when no candidate from the x search matched.
            if (checkXdistance==false)
            {
                counterX = 0;
                foreach (double val in inYPoints)
                {
                    //all y points into the list of difference
                    double currentY = (double)val;
                    double pointError = Math.Abs((currentY - yPoint) / currentY);
                    //mapping with index
                    pointError = pointError * 100;
                    yDiffList[counterX] = pointError;
                    counterX++;
                }

            //find the minimum from list
            minval = yDiffList.Min();
            yIndexList = Enumerable.Range(0, yDiffList.Length).Where(i => yDiffList[i] == minval).ToList();

            foreach (int index in yIndexList)
            {
                double er = Math.Abs((inXPoints[index] - xPoint) / inXPoints[index]);
                if (er < 0.1)
                {
                    checkYdistance = true;
                    break;
                }
                Ycount++;
            }
            }


            if ((checkXdistance == true) || (checkYdistance == true))
            {
                //  Index closest to Voltage on X-axis 
                //  For get index of closest point on the curve
                int bufferIndex = 0;
                if (checkXdistance == true)
                {
                    bufferIndex = xIndexList[Xcount];
                }
                else if (checkYdistance == true)
                {
                    bufferIndex = yIndexList[Ycount];
                }

                double xValue = this.mXPoints[bufferIndex];
                double yValue = this.mYPoints[bufferIndex];
                xValue = this.mXPoints[bufferIndex];
                yValue = this.mYPoints[bufferIndex];

                this.MarkerValueTable.Rows.Clear();
                this.MarkerValueTable.Rows.Add("Current", GetFormattedValue(xValue));
                this.MarkerValueTable.Rows.Add(Constants.INTEGRAL_SYMBOL+"Voltage", GetFormattedValue(yValue));
            }
            else if (checkXdistance == false && checkYdistance == false)
            {
                // Neither search found a point within 10% on the other axis, so the user is
                // notified and the table is left as is.
                ScopeUtility.Notifier(800);
            }
        }

        #endregion public override methods
    }
}
