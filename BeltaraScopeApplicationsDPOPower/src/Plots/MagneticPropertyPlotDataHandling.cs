using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
    /// <summary>
    /// Represents the MagneticPropertyPlotDataHandling object which inherits the common plot data handling object
    /// </summary>
    public class MagneticPropertyPlotDataHandling :
        PlotDataHandling
    {
        #region table creation here
        #endregion
        #region

        /// <summary>
        /// Pass the Voltage waveform Sample to the plotData.
        /// </summary>
        private double[] VolWfm;

        /// <summary>
        /// Pass the Current waveform Sample to the plotData.
        /// </summary>
        private double[] CurrWfm;

        private string magPermeability;

        public string MagneticPermeability
        {
            get { return this.magPermeability; }
            set { this.magPermeability = value; }
        }
        private string DefineUnit = "si";

        ///<summary>
        /// Initializes a new instance of the MagneticPropertyPlotDataHandling class
        /// </summary>
        public MagneticPropertyPlotDataHandling(double[] xpoints, double[] ypoints, double[] volWfm,
            double[] currWfm, string Unit)
            : base(xpoints, ypoints)
        {
            DataTable markervalue = new DataTable("MarkerTable");

            markervalue.Columns.Add("ΔB");
            markervalue.Columns.Add("ΔH");
            markervalue.Columns.Add("Permeability");

            DefineUnit = Unit;
            VolWfm = volWfm;
            CurrWfm = currWfm;

            this.MarkerValueTable = markervalue;
        }

        #endregion
        #region public override methods

        /// <summary>
        /// Calculate the permeability between start and stop cursors
        /// </summary>
        /// <param name="start">start cursor value in Volt.</param>
        /// <param name="stop">stop cursor value in Volt.</param>
        /// <returns>Calculated value of Permeability between B-H cursors.</returns>
        public override List<string> CalculatePermeability(int start, int stop)
        {
            List<string> perVal = CalculatePermeabilityAlgo(start, stop);
            // The third entry is the permeability text, which is empty when the cursors are fewer
            // than three samples apart.
            this.MagneticPermeability = perVal[2];

            if (this.MMeas != null)
            {
                // cast the MMeas to MagneticProperty and call the UpdateResults()
                MagneticProperty prop = this.MMeas as MagneticProperty;

                // The cast gives null unless MMeas is a MagneticProperty, and then this call
                // throws.
                prop.UpdateResultsWithPermeability(perVal);
            }

            return perVal;
        }

        /// <summary>
        /// Uses start and stop values to calculate permeability
        /// </summary>
        /// <param name="start">start index of the curve fetching the permeability</param>
        /// <param name="stop">stop index of the curve fetching the permeability</param>
        /// <returns>List containing the values of permeability at every cursor movement.</returns>
        private List<string> CalculatePermeabilityAlgo(int start, int stop)
        {
            List<string> result = new List<string>(3);

            // in case singular values
            if (mYPoints != null && mYPoints.Length > 1 && mXPoints.Length > 1 &&
                mYPoints.Length > start &&
                mYPoints.Length > stop &&
                mXPoints.Length > start &&
                mXPoints.Length > stop
                )
            {
                string delta_B, Deltat_H;

                if (this.DefineUnit == "si")
                {
                    delta_B = GetFormattedValue(Math.Abs(mYPoints[stop] - mYPoints[start])) + "T";
                    Deltat_H = GetFormattedValue(Math.Abs(mXPoints[stop] - mXPoints[start])) + "AT/m";
                }
                else
                {
                    delta_B = GetFormattedValue(Math.Abs(mYPoints[stop] - mYPoints[start])) + "Gauss";
                    Deltat_H = GetFormattedValue(Math.Abs(mXPoints[stop] - mXPoints[start])) + "Oe";
                }

                string magPermeability = "";

                // add to the result
                result.Add(delta_B);
                result.Add(Deltat_H);

                #region if the starting - stopping of cursors are beyond the cycle region
                int arraySize = VolWfm.Length;
                // Integer division runs before the conversion, e.g. 1001 samples give 500.
                double valueRange = arraySize / 2; // Half cycle of the mag prop waveform
                #endregion

                // calculate the permeability
                double n = 1;

                // Cursors may arrive in either order and are swapped so the fit runs from low to
                // high index.
                if (stop > start)
                {
                    n = stop - start;
                }
                else
                {
                    int temp = stop;
                    stop = start;
                    start = temp;
                    n = stop - start;
                }

                // Fewer than three samples apart is too few for a fit, so the permeability is left
                // empty while the deltas are kept.
                if (n < 3)
                {
                    magPermeability = "";
                    result.Add(magPermeability);
                    return result;
                }

                double slope = this.calculateSlope(this.mXPoints, this.mYPoints, start, stop);

                if (this.DefineUnit == "si")
                {
                    // In SI units the slope dB/dH is divided by the permeability of free space,
                    // 4π×10⁻⁷, giving relative permeability; for example, a slope of 0.01257 gives
                    // about 10000.
                    slope = Math.Abs(slope / (4.0 * Math.PI * 1e-7));
                }
                else
                {
                    slope = Math.Abs(slope);
                }

                magPermeability = GetFormattedValue(slope);

                // slop = dB/dH
                result.Add(magPermeability);
            }
            else
            {
                if (this.DefineUnit == "si")
                {
                    result.Add("0T");
                    result.Add("0AT/m");
                    result.Add("0");
                }
                else
                {
                    result.Add("0Gauss");
                    result.Add("0Oe");
                    result.Add("0");
                }
            }

            return result;
        }

        /// <summary>
        /// Handle the click event on plot area.
        /// </summary>
        /// <param name="x">the horizontal value from the click point on plotArea</param>
        /// <param name="y">the vertical value from the click point on plotArea</param>
        public override void HandleClick(double x, double y)
        {
            if (this.MMeas != null)
            {
                double xPoint = x;
                double yPoint = y;
                double[] inXPoints = this.mXPoints;
                double[] inYPoints = this.mYPoints;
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
                    double pointError = Math.Abs((currentY - xPoint) / currentY);
                    //mapping with index
                    pointError = pointError * 100;
                    xDiffList[counterX] = pointError;
                    counterX++;
                }
                //find the minimum from list
                var minval = xDiffList.Min();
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
                if (checkXdistance == false)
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


                    // Cursor 1 moves the start index and cursor 2 the stop index; any other value
                    // keeps both and only recomputes.
                    if (this.MMeas.CursorSelected == 1)
                    {
                        startindex = bufferIndex;
                    }
                    else if (this.MMeas.CursorSelected == 2)
                    {
                        stopindex = bufferIndex;
                    }

                    this.MMeas.StartIndexMagProp = startindex;
                    this.MMeas.StopIndexMagProp = stopindex;
                    List<string> tnpPermeability = CalculatePermeability(startindex, stopindex);

                    // One row is reused and updated in place once it exists, so the table never
                    // grows past one row.
                    if (this.MarkerValueTable.Rows.Count < 1)
                    {
                        this.MarkerValueTable.Rows.Add
                            (tnpPermeability[0],
                            tnpPermeability[1],
                            tnpPermeability[2]);
                    }
                    else
                    {
                        this.MarkerValueTable.Rows[0][0] = tnpPermeability[0];
                        this.MarkerValueTable.Rows[0][1] = tnpPermeability[1];
                        this.MarkerValueTable.Rows[0][2] = tnpPermeability[2];
                    }
                }
                else if (checkXdistance == false && checkYdistance == false)
                {
                    ScopeUtility.Notifier(800);
                }
            }
        }

        /// <summary>
        /// Calculates the slope 
        /// </summary>
        /// <param name="currentWaveform">array Containing Current values.</param>
        /// <param name="voltageWaveform">array containing Voltage values.</param>
        /// <param name="startIndex">Start index of the array.</param>
        /// <param name="stopIndex">Stop index of the array.</param>
        /// <param name="minIndex">index in case of trough.</param>
        /// <param name="maxIndex">Minimum index in the array.</param>
        /// <returns>with calculated slope.</returns>
        private double calculateSlopeAntiClockWise(double[] currentWaveform, double[] voltageWaveform, int startIndex, int stopIndex, int minIndex,
            int maxIndex)
        {
            double x = 0;
            double y = 0;
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXY = 0;
            double sumOfXX = 0;
            // Counts the samples from minIndex to maxIndex plus those from startIndex to
            // stopIndex.
            int n = maxIndex - minIndex + stopIndex - startIndex + 1;
            int i;

            for (i = startIndex; i >= maxIndex; i++)
            {
                x = currentWaveform[i];
                y = voltageWaveform[i];
                sumOfX += x;
                sumOfY += y;
                sumOfXY += x * y;
                sumOfXX += x * x;
            }
            for (i = minIndex; i <= stopIndex; i++)
            {
                x = currentWaveform[i];
                y = voltageWaveform[i];
                sumOfX += x;
                sumOfY += y;
                sumOfXY += x * y;
                sumOfXX += x * x;
            }

            double result = ((n * sumOfXY) - (sumOfX * sumOfY)) / ((n * sumOfXX) - (sumOfX * sumOfX));
            return result;
        }

        /// <summary>
        /// Least-squares slope of y on x over startIndex to stopIndex inclusive; with x constant
        /// across the range the divisor is zero.
        /// </summary>
        private double calculateSlope(double[] currentWaveform, double[] voltageWaveform, int startIndex, int stopIndex)
        {
            double x = 0;
            double y = 0;
            double sumOfX = 0;
            double sumOfY = 0;
            double sumOfXY = 0;
            double sumOfXX = 0;
            // Inclusive count, e.g. indexes 10 to 20 give 11 samples.
            int n = stopIndex - startIndex + 1;
            int i;

            for (i = startIndex; i <= stopIndex; i++)
            {
                x = currentWaveform[i];
                y = voltageWaveform[i];
                sumOfX += x;
                sumOfY += y;
                sumOfXY += x * y;
                sumOfXX += x * x;
            }

            double result = ((n * sumOfXY) - (sumOfX * sumOfY)) / ((n * sumOfXX) - (sumOfX * sumOfX));
            return result;
        }

        #endregion public override methods
    }
}
