using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common;
using System.ComponentModel;
using System.Data;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
    /// <summary>
    /// Represents the SpectralAnalysisPlotDataHandling object which inherits the common plot data handling object
    /// </summary>
    public class SpectralAnalysisPlotDataHandling :
        PlotDataHandling
    {
        #region public override methods

        /// <summary>
        /// Initializes a new instance of the SpectralAnalysisPlotDataHandling class
        /// </summary>
        public SpectralAnalysisPlotDataHandling
            (double[] xpoints, double[] ypoints, 
            string verticalUnit, int verticalIndex)
            : base(xpoints, ypoints)
        {
            {
                DataTable markervalue = new DataTable("MarkerTable");
                markervalue.Columns.Add("Frequency");
                markervalue.Columns.Add("Amplitude");
                this.MarkerValueTable = markervalue;
            }

            this.FindDataValues();
            this.updateMarker = true;
            this.updateCursors = false;

            if (verticalIndex == 0)
            {
                this.VScaleDropDownValue = verticalUnit + "Rms";
            }
            else
            {
                this.VScaleDropDownValue = "dB";
            }
        }


        /// <summary>
        /// Finds the data values
        /// </summary>
        public override void FindDataValues()
        {
            if (this.mXPoints != null
                && this.mYPoints != null
                && this.mXPoints.Length != 0
                && this.mYPoints.Length != 0)
            {
                IList<int> tempPeakIndexList = new List<int>();
                IList<double> tempAmplArray = new List<double>();

                // Sample 0 is always the first entry in the peak list, ahead of the searched
                // peaks.
                tempPeakIndexList.Add(0);
                tempAmplArray.Add(this.mYPoints[0]);

                if (tempPeakIndexList.Count == 0)
                {
                    tempAmplArray.Add(this.mYPoints.Max());
                    tempPeakIndexList.Add(Array.IndexOf(this.mYPoints ,this.mYPoints.Max())); 
                }

                //create the background worker
                BackgroundWorker searchWork = new BackgroundWorker();
                searchWork.DoWork += delegate(object o, DoWorkEventArgs args)
                {
                    //apart from start and stop point, it can only has max 500 peaks
                    double max = 0;
                    IList<double> tempYArray = this.mYPoints.ToArray();
                    double minamplitude = tempYArray.Min();
                    //for the first, it is assumed to be 0
                    tempYArray[0] = minamplitude;
                    int currentMaxIndex = 0;

                    tempAmplArray[0] = 0;

                    // Together with the seed at sample 0 this gives at most 500 entries, for
                    // example 499 peaks plus the seed.
                    int thresholdCount = Math.Min(500, this.mYPoints.ToArray().Length);

                    for (int i = 1; i < thresholdCount; i++)
                    {
                        max = tempYArray.Max();
                        currentMaxIndex = tempYArray.IndexOf(max);
                        tempPeakIndexList.Add(currentMaxIndex);
                        tempAmplArray.Add(max);
                        // Each found maximum is set to the minimum so the next pass finds the next
                        // largest; with ties IndexOf returns the earliest.
                        tempYArray[currentMaxIndex] = minamplitude;
                    }
                };

                // The value indexes are set only once the search ends, so until then
                // CalculateValueIndex finds them null and leaves the marker unchanged.
                searchWork.RunWorkerCompleted += delegate(object o, RunWorkerCompletedEventArgs args)
                {
                    //update each array 
                    this.mValueIndexes = tempPeakIndexList.ToArray();

                    this.CalculateValueIndex(ValueIndex.First, this.mValueIndexes[this.mFirstValueIndex]);
                };

                searchWork.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Calculate the index in the peak array
        /// </summary>
        /// <remarks>
        /// This function is used to determine the next value index to read, based on the
        /// current index, and the button that was pressed to change the index.
        /// </remarks>
        /// <param name="peakIndex">Index of the next peak to be found if the ValueIndex
        /// peak action is requested.</param>
        /// <param name="CurrentIndex">CurrentIndex in the sorted array of data </param>
        /// <returns>index in the data</returns>
        public override int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex)
        {
            if (this.mValueIndexes != null)
            {
                int first = this.mFirstValueIndex;

                // Not used afterwards.
                int valueIndex = (this.mValueIndexes.ToList()).IndexOf(CurrentIndex); 

                this.CalculateCircularIndex(peakIndex, CurrentIndex);

                if (this.MarkerValueTable.Rows.Count < 1)
                {
                    // The marker row shows the current sample's frequency in Hz and its amplitude
                    // in the unit chosen in the constructor, Rms or dB.
                    this.MarkerValueTable.Rows.Add
                        (string.Format("{0}{1}", GetFormattedValue(this.mXPoints[this.mCurrentValueIndex]), "Hz"),
                        string.Format("{0}{1}", GetFormattedValue(this.mYPoints[this.mCurrentValueIndex]), this.VScaleDropDownValue));

                }
                else
                {
                    this.MarkerValueTable.Rows[0][0] = string.Format("{0}{1}", GetFormattedValue(this.mXPoints[this.mCurrentValueIndex]), "Hz");
                    this.MarkerValueTable.Rows[0][1] = string.Format("{0}{1}", GetFormattedValue(this.mYPoints[this.mCurrentValueIndex]), this.VScaleDropDownValue);
                }
            }
            else
            {
                return this.mCurrentValueIndex;
            }

            return this.mCurrentValueIndex;
        }

        /// <summary>
        /// Handles the save plot.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public override void HandleSavePlot(string filePath)
        {
            // call the Dumparray function here
            this.DumpArray(string.Empty, string.Empty, string.Empty, mXPoints, mYPoints, filePath);
        }

        #endregion public override methods
    }
}
