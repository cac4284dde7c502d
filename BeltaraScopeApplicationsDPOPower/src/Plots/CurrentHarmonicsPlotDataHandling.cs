using System.Linq;
using System.Data;
using Beltara.Scope.Applications.Common;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
    /// <summary>
    /// Represents the CurrentHarmonicsPlotDataHandling object which inherits the common plot data handling object
    /// </summary>
    public class CurrentHarmonicsPlotDataHandling
        : PlotDataHandling
    {
        #region Private Members

        private string[] summary;

        /// <summary>
        /// Holds the Marker Table Values.
        /// </summary>
        private DataTable mMarkerValues;
        /// <summary>
        /// holds the Total Harmonic Distortion table values
        /// </summary>
        private DataTable mTotalHarmonicDistortion;

        /// <summary>
        /// holds the Total Harmonic Distortion table values
        /// </summary>
        private DataTable TotalHarmonicDistortionTable;

        /// <summary>
        /// Shows whether filter is on or off
        /// </summary>
        private bool filterEnable;

        /// <summary>
        /// Shows the harmonic order value
        /// </summary>
        private int harmonicOrder;
        
        #endregion

        /// <summary>
        /// Initializes a new instance of the CurrentHarmonicsPlotDataHandling class
        /// </summary>
        public CurrentHarmonicsPlotDataHandling(double[] xpoints, double[] ypoints, DataTable markervalues, DataTable totalharmonicdist, bool filterEnable, int harmonicOrder)
            : base(xpoints, ypoints)
        {
            if (xpoints != null && ypoints != null)
            {

                this.init();
                this.mMarkerValues = markervalues;
                this.filterEnable = filterEnable;
                this.harmonicOrder = harmonicOrder;
                this.mTotalHarmonicDistortion = totalharmonicdist;
                calcPeaksDone = false;
                FindDataValues();
                CalculateValueIndex(ValueIndex.First, mFirstValueIndex);
                updateMarker = false;
                updateCursors = false;
            }
        }
        /// <summary>
        /// Both branches add eight columns, so UpdateMarkerValueTable always fills exactly eight
        /// values per row.
        /// </summary>
        private void init()
        {
            DataTable markervalue = new DataTable("Marker Table");

            if (this.summary == null)
            {
            markervalue.Columns.Add("Harmonic (#)");
            markervalue.Columns.Add("Frequency (Hz)");
            markervalue.Columns.Add("Limit Status");


            markervalue.Columns.Add("Mag (%)");
            markervalue.Columns.Add("Mag Rms");

            markervalue.Columns.Add("Mag dBu");
            markervalue.Columns.Add("Phase (Degrees)");


            markervalue.Columns.Add("Result Summary");
            }
            else
            {
                markervalue.Columns.Add("Frequency (#)");
                markervalue.Columns.Add("Frequency (Hz)");
                markervalue.Columns.Add("Limit Status");


                markervalue.Columns.Add("Mag (%)");
                markervalue.Columns.Add("Mag Rms");

                markervalue.Columns.Add("Mag dBu");
                markervalue.Columns.Add("Phase (Degrees)");


                markervalue.Columns.Add("Result Summary");
            }

            DataTable totalharmonicdist = new DataTable("Total Harmonic Distortion");
            totalharmonicdist.Columns.Add("THD-F");
            totalharmonicdist.Columns.Add("THD-R");
            totalharmonicdist.Columns.Add("RMS");


            this.MarkerValueTable = markervalue;
            TotalHarmonicDistortionTable = totalharmonicdist;
        }

        /// <summary>
        /// Handle the interaction from user
        /// </summary>
        /// <remarks>
        /// This function is called when the user clicks on a plot for selecting a
        /// peak/marker.
        /// </remarks>
        /// <param name="x">the horizontal value from the click point on plotArea</param>
        /// <param name="y">the vertical value from the click point on plotArea</param>
        public override void HandleClick(double x, double y)
        {
            if (!calcPeaksDone)
            {
                FindDataValues();
            }

            //  Determine the coordinates of the point clicked on the graph
            int dataArrayIndex = 0;
            if (Xpoint != null)
            {
                // Scans from the right for the last sample left of the click; a click left of
                // every sample keeps index 0.
                for (int index = Xpoint.Length - 1; index >= 0; index--)
                {
                    if (x > Xpoint[index])
                    {
                        dataArrayIndex = index;
                        break;
                    }
                }

                //  Find which is nearest, the data value, or the next data value
                if (dataArrayIndex < Xpoint.Length - 1)
                {
                    // Moves to the next sample when it is closer, e.g. samples at 50 and 60 with a
                    // click at 57 select 60.
                    double nextDiff = Xpoint[dataArrayIndex + 1] - x;
                    double thisDiff = x - Xpoint[dataArrayIndex];
                    if (thisDiff > nextDiff)
                    {
                        dataArrayIndex++;
                    }
                }

                // Reaching the final value index marks the state as Last, so circular navigation
                // wraps from there.
                if (dataArrayIndex >= mValueIndexes.Length - 1)
                {
                    mValueIndexState = ValueIndex.Last;
                }
                else if (dataArrayIndex == 0)
                {
                    mValueIndexState = ValueIndex.First;
                }
                else
                {
                    mValueIndexState = ValueIndex.Next;
                }

                mCurrentValueIndex = dataArrayIndex;



                //  Get the marker result string
                UpdateMarkerValueTable();
            }
        }

        /// <summary>
        /// Update the marker value table
        /// </summary>
        private void UpdateMarkerValueTable()
        {
            // With the filter on, a second row is read harmonicOrder rows past the current one;
            // the source table must hold that many rows or the lookup throws.
            int RowIndex = harmonicOrder + mCurrentValueIndex;

            if (this.MarkerValueTable.Rows.Count > 0)
            {
                this.MarkerValueTable.Rows.Clear();
            }
            // An 8-column source is copied whole; a 5-column source is mapped into the 8-column
            // layout with "-NA-" for the limit status, magnitude percent and summary cells.
            if (mMarkerValues.Columns.Count == 8)
            {
                this.MarkerValueTable.Rows.Add(mMarkerValues.Rows[mCurrentValueIndex][0].ToString(), mMarkerValues.Rows[mCurrentValueIndex][1].ToString(), mMarkerValues.Rows[mCurrentValueIndex][2].ToString(), mMarkerValues.Rows[mCurrentValueIndex][3].ToString(), mMarkerValues.Rows[mCurrentValueIndex][4].ToString(), mMarkerValues.Rows[mCurrentValueIndex][5].ToString(), mMarkerValues.Rows[mCurrentValueIndex][6].ToString(), mMarkerValues.Rows[mCurrentValueIndex][7]);
                if (filterEnable)
                {
                    this.MarkerValueTable.Rows.Add(mMarkerValues.Rows[RowIndex][0].ToString(), mMarkerValues.Rows[RowIndex][1].ToString(), mMarkerValues.Rows[RowIndex][2].ToString(), mMarkerValues.Rows[RowIndex][3].ToString(), mMarkerValues.Rows[RowIndex][4].ToString(), mMarkerValues.Rows[RowIndex][5].ToString(), mMarkerValues.Rows[RowIndex][6].ToString(), mMarkerValues.Rows[RowIndex][7]);
                }
            }
            else if (mMarkerValues.Columns.Count == 5)
            {
                this.MarkerValueTable.Rows.Add(mMarkerValues.Rows[mCurrentValueIndex][0].ToString(), mMarkerValues.Rows[mCurrentValueIndex][1].ToString(), "-NA-", "-NA-", mMarkerValues.Rows[mCurrentValueIndex][2].ToString(), mMarkerValues.Rows[mCurrentValueIndex][3].ToString(), mMarkerValues.Rows[mCurrentValueIndex][4].ToString(), "-NA-");
            }
            if (mTotalHarmonicDistortion != null)
            {
                TotalHarmonicDistortionTable.Rows.Clear();
                // Only the first row of the distortion source is shown, so that table must hold at
                // least one row.
                DataRow Row = mTotalHarmonicDistortion.Rows[0];
                TotalHarmonicDistortionTable.ImportRow(Row);
            }
        }

        public override void FindDataValues()
        {
            if (mXPoints != null)
            {
                calcPeaksDone = true;

                // Every sample is a selectable value, so the value index equals the sample index.
                mValueIndexes = new int[mXPoints.Length];
                for (int i = 0; i < mValueIndexes.Length; i++)
                {
                    mValueIndexes[i] = i;
                }
                MSelectedDatasourceNumber = 1;
            }
            else
            {
                calcPeaksDone = false;
            }
        }

        public override int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex)
        {
            if (!calcPeaksDone)
            {
                FindDataValues();
            }

            if (mValueIndexes != null)
            {
                base.CalculateCircularIndex(peakIndex, CurrentIndex);
                UpdateMarkerValueTable();
            }
            else
            {
                return mCurrentValueIndex;
            }
            return mCurrentValueIndex;
        }
    }
}
