/*
 * Picks one segment at a time out of a captured waveform and reports that segment's peak in a
 * one-row marker table. The constructor keeps the full x and y arrays along with parallel start
 * and stop index arrays that bound each segment. It then resets navigation and calls
 * CalculateValueIndex, which copies the selected segment into Xpoint and Ypoint and fills the
 * table. plotArrayCount is the segment number these methods share.
 */
using System;
using System.Linq;
using System.Data;
using Beltara.Scope.Applications.Common;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
    /// <summary>
    /// Represents the CapacitancePlotDataHandling object which inherits the common plot data handling object
    /// </summary>
    public class CapacitancePlotDataHandling : PlotDataHandling
    {
        #region Private Members

        private double[] peaks;

        private double[] tempXArray;
        private double[] tempYArray;
        private int[] startIndexes;
        private int[] stopIndexes;
        public string PlotType
        {
            get { return this.plotType; }
            set { this.plotType = value; }
        }
        /// <summary>
        /// Defaults to "all" until a caller sets PlotType.
        /// </summary>
        private string plotType = "all";
        #endregion

        /// <summary>
        /// Initializes a new instance of the CapacitancePlotDataHandling class
        /// </summary>
        public CapacitancePlotDataHandling(double[] xpoints, double[] ypoints, double[] peaks, int[] startIndex, int[] stopIndex)
            : base(xpoints, ypoints)
        {
            // If any checked array is null, nothing is stored, so CalculateValueIndex later does
            // nothing because startIndexes stays null.
            if (xpoints != null && ypoints != null &&
                xpoints != null && startIndex != null && stopIndex != null)
            {
                DataTable markervalue = new DataTable("Marker Table");

                markervalue.Columns.Add("Time Stamp");
                markervalue.Columns.Add("Peak Value");
                this.peaks = peaks;
                this.tempXArray = xpoints;
                this.tempYArray = ypoints;
                this.startIndexes = startIndex;
                this.stopIndexes = stopIndex;
                this.MarkerValueTable = markervalue;
                // FindDataValues must run before CalculateValueIndex so that the first marker is
                // built from segment 0.
                FindDataValues();
                CalculateValueIndex(ValueIndex.First, mFirstValueIndex);
                updateMarker = false;
                updateCursors = false;
                // Setting this to zero again after the first marker is built means the next call
                // starts from segment 0.
                plotArrayCount = 0;
            }
        }

        /// <summary>
        /// Restores mXPoints and mYPoints to the full arrays kept by the constructor.
        /// </summary>
        public override void Reset()
        {
                this.mXPoints = tempXArray;
                this.mYPoints = tempYArray;
        }

        public override void FindDataValues()
        {
                plotArrayCount =0;
                mValueIndexState = ValueIndex.First;  

            
        }
        public override int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex)
        {

            if (this.startIndexes!=null && this.stopIndexes!=null)
            {
                // Passing the segment count as the limit makes the circular navigation wrap across
                // segments rather than across samples.
                CurrentIndex = base.CalculateCircularIndex(peakIndex, CurrentIndex,startIndexes.Length);
                this.UpdateMarkerTable();
            }
            
            // Returns the current segment number, not a sample index.
            return plotArrayCount; 


        }


       
        /// <summary>
        /// Method to get marker and its index
        /// </summary>
        private void UpdateMarkerTable()
        {
            if (this.MarkerValueTable != null)
            {
                this.MarkerValueTable.Rows.Clear();
                // The stop index is exclusive. For example, start 10 and stop 25 give 15 samples,
                // at positions 10 to 24.
                int arrayindex = stopIndexes[plotArrayCount] - startIndexes[plotArrayCount];

                // Zero-length segments, and segments whose stop index is not inside the array,
                // leave the table empty.
                if (arrayindex != 0 && stopIndexes[plotArrayCount] < tempXArray.Length)
                {
                    double[] timeArray = new double[arrayindex];
                    double[] voltage = new double[arrayindex];
                    Array.ConstrainedCopy(tempXArray, startIndexes[plotArrayCount], timeArray, 0, arrayindex);
                    Array.ConstrainedCopy(tempYArray, startIndexes[plotArrayCount], voltage, 0, arrayindex);
                    // The segment's x samples go to Xpoint and its y samples to Ypoint, so the
                    // marker row takes the largest y value in the segment and the x value at that
                    // position.
                    this.Xpoint = timeArray;
                    this.Ypoint = voltage;
                    if (!(timeArray.Length == 0) & !(voltage.Length == 0))
                    {
                        double maxValue = voltage.Max();
                        // When the peak value occurs more than once, Array.IndexOf takes the
                        // earliest sample.
                        double xvalue = timeArray[Array.IndexOf(voltage, maxValue)];
                        this.MarkerValueTable.Rows.Add(GetFormattedValue(xvalue), GetFormattedValue(maxValue));
                    }
                }

            }
        }
    }
}
