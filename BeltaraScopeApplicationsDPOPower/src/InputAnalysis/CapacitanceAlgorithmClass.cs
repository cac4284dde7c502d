using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
using Utilities;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    public class CapacitanceAlgorithmClass : BasePowerAlgorithm
    {
        #region Private Data Members

        private InrushCurrentAlgorithmClass inrush;
        double reference;
        double hyst;
        bool meas_status;
        bool negativePeak;
        #endregion

        #region Constructor and Properties
        /// <summary>
        /// Constructor for the capacitance algorithm class.
        /// </summary>
        public CapacitanceAlgorithmClass()
        {

        }

        public double Reference { set { reference = value; } get { return reference; } }
        public double Hysterysis { set { hyst = value; } get { return hyst; } }
        public bool Meas_status { set { meas_status = value; } get { return meas_status; } }
        public bool NegativePeak { set { negativePeak = value; } get { return negativePeak; } }
        #endregion

        #region Public Methods



        /// <summary>
        /// This method checks the edge as well as the reference units. This gets the absolute value
        /// from the percent value as well as the perecent value from the absolute value
        /// </summary>
        /// <param name="waveform">This is the waveform in the wavecollection that contains the data
        /// and the maximum and minimums</param>
        public override void ValidateAndApplyEdgeRefUnits(INormalizedVector waveform)
        {
            double min = waveform.ToArray().Min();
            double max = waveform.ToArray().Max();
            double R = max - min;
            if (this.mEdgeUnits.ToLower().Contains("abs"))
            {
                // In absolute units, a reference above 90% of the maximum or a hysteresis above
                // half the range is rejected. Otherwise the percentages are derived from the
                // absolute values.
                if (((this.mReference_abs > 0.9 * max)) || ((this.mHysteresys_abs > 0.5 * R)))
                {
                    throw new Exception("1786");
                }
                // The percent is measured from the minimum over the range R. For example, min -1,
                // max 3, reference 1 gives (1 - -1) * 100 / 4 = 50%. A flat waveform (R = 0)
                // divides by zero.
                this.mReference_pct = ((this.mReference_abs - min) * 100) / R;

                this.mHysteresys_pct = (this.mHysteresys_abs * 100) / R;

            }

            else
            {
                // This is the reverse mapping: 50% with min -1 and R 4 gives 1. Hysteresis is a
                // span, so it is scaled by R without the min offset.
                this.mReference_abs = ((this.mReference_pct * R) / 100) + min;
                this.mHysteresys_abs = (this.mHysteresys_pct * R) / 100;

            }


        }
        #region Capacitance
        public void RunCapacitance(InrushCurrrentData obj)
        {
            this.mVoltageWaveform = obj.VoltageWaveform;
            this.mCurrentWaveform = obj.CurrentWaveform;
            this.ValidateWaveform(mVoltageWaveform, mCurrentWaveform);

            // Reference and hysteresis must be in absolute units before FindRegionsexp runs,
            // because the region search uses the absolute values.
            this.ValidateAndApplyEdgeRefUnits(this.mCurrentWaveform);
            this.ValidateAndApplyCursorGating(this.mVoltageWaveform);

            inrush = new InrushCurrentAlgorithmClass();

            double[] capData = this.mCurrentWaveform.ToArray();
            double[] volData = this.mVoltageWaveform.ToArray();
            obj.PeakToPeakCurrent = capData.Max() - capData.Min();
            IEdges edges;
            int[] startIndex;
            int[] stopIndex;
           CycleType[] cycleTypes;
            /*This will return a valid wave form that fits the specified parameters*/

           /*  this part can be confusing, learning and basic understanding of c# is
            *  required to fit the waveform shapes, please read the comments carefully
            */

            edges = inrush.FindRegionsexp(mCurrentWaveform, mReference_abs, mHysteresys_abs,out startIndex,out stopIndex,out cycleTypes,mStartIndex,mStopIndex);
            // Either an empty stop list or an empty start list throws. The error code depends on
            // whether cursor gating is on, so the second check is only reached when the first did
            // not fire.
            if (stopIndex.Length == 0 || (startIndex.Length == 0 && this.CursorGating)) // if the stopIndex is empty and cursor gating is true
            {
                throw new Exception("1778");
            }
            if (stopIndex.Length == 0 || (startIndex.Length == 0 && !this.CursorGating)) // if the stopIndex is empty and cursor gating is false
            {
                throw new Exception("1779");
            }
            IList<double[]> InstCapacitance = new List<double[]>();
            IList<double[]> InstCharge = new List<double[]>();
            IList<double[]> AccCharge = new List<double[]>();
            IList<double[]> TimeBase = new List<double[]>();
            IList<int> startIndexes = new List<int>();
            IList<int> StopIndexes = new List<int>();
            if (startIndex != null && stopIndex != null)
            {
                /*Here the in result the start and the stop is assigned to the output so that
                 *if can be accessed later*/

               
                obj.StartIndexes = startIndex;
                obj.StopIndexes= stopIndex;
                /*In This part the data is analyzed to find the regions and prepare the buffers to calculate the result*/
               
                for (int i = 0; i < startIndex.Length; i++)
                {
                    // If stop does not exceed start, the length is zero or negative. A negative
                    // length throws OverflowException before the empty-region reset below can run.
                    double[] Valid_data = new double[stopIndex[i] - startIndex[i]];
                    for (int j = startIndex[i]; j < stopIndex[i]; j++)
                    {
                        Valid_data[j - startIndex[i]] = capData[j];
                    }
                    // An empty region is collapsed to 0..0. It is still passed on, producing empty
                    // arrays, but it is not kept in the final start and stop index lists.
                    if (Valid_data.Length <= 0)
                    {
                         /* Makes the start and stop index 0 if the region is empty*/
                        startIndex[i] = 0;
                        stopIndex[i] = 0;
                    }

                    double[] timeBase;
                    double[] InstCharge1;
                    double[] AccCharge1;
                    double[] InstCapacitance1;

                    FindRegionCapacitance(capData, volData, startIndex[i], stopIndex[i], mVoltageWaveform.Horizontal.Spacing, out InstCapacitance1, out InstCharge1, out AccCharge1, out timeBase);

                    // Collects the instantaneous charge, accumulated charge and instantaneous capacitance for the region.
                    InstCharge.Add(InstCharge1);
                    AccCharge.Add(AccCharge1);
                    InstCapacitance.Add(InstCapacitance1);
                    TimeBase.Add(timeBase);

                    /* Adds the start and stop indexes if the region is not empty*/
                    if (startIndex[i] != stopIndex[i])
                    {
                        startIndexes.Add(startIndex[i]);
                        StopIndexes.Add(stopIndex[i]);
                    }

                }
                /*Passes the value of instantaneous capacitance and the instantaneous and accumulated charge to the output*/
                obj.InstCap = InstCapacitance;
                obj.InstCharge = InstCharge;
                obj.AccCharge = AccCharge;
                obj.InstCap = InstCapacitance;
                obj.TimeBase = TimeBase;
                // These are the raw arrays assigned above, not the filtered lists. This check
                // fails only when the detector returned no regions at all.
                if (obj.StartIndexes.Length == 0 || obj.StopIndexes.Length == 0)
                {
                    throw new Exception ("1795");

                }
                double[] plotData;
                double[] plotDataX;
                double[] peaks ;
                int[] peakIndexes;
                double[] means;
               
                       
                /* This part calculates the capacitance plot data, the peaks and the mean values
                 * that will be displayed in the waveview. */
                calculatePeakofRegion(obj.InstCap, edges, mCurrentWaveform, startIndex, stopIndex, mVoltageWaveform.Horizontal.Spacing, out plotData, out plotDataX, out peaks, out peakIndexes,out means);
                /*This is used to draw capacitance in the waveview.*/
                obj.Capacitance = plotData;
                obj.PlotDataX = plotDataX;

                /* This is used to find the peakValue and the peakIndex which will be used
                 * to mark in the instantaneous capacitance graph*/
                obj.PeakIndexes = peakIndexes;
                obj.PeakValues = peaks;
                obj.MeanValues = means;

                /*
                 * Calculating the X axis for the other plots.
                 */
                double[] xAxis = new double[capData.Length];
                double deltaX = obj.CurrentWaveform.Horizontal.Spacing;
               
                for (int i = 0; i < capData.Length; i++)
                {
                    // The x axis starts at 0 at the first sample. It does not use the waveform's
                    // horizontal offset the way IndexToValue does in calculatePeakofRegion.
                    xAxis[i] = deltaX * i;
                }


                /* This part simply adds the mean capacitance values to the output,
                 * This will be used in the top measurmenet result list*/
                IResultCollection tomerge = new ResultCollection();
                for (int i=0;i<obj.MeanValues.Length;i++)
                {
                    // Negative means are still reported. They also set the negativePeak flag,
                    // which is never reset inside this method, so it stays set across later runs.
                    if (obj.MeanValues[i] >= 0)
                    {
                        tomerge.Add(new Result(0, 0, 0, obj.MeanValues[i]));
                    }
                    else
                    {
                        this.negativePeak = true;
                        tomerge.Add(new Result(0, 0, 0, obj.MeanValues[i]));
                    }
                }

                // The output index arrays are replaced with the filtered lists, so they match the
                // order of the peaks and means.
                obj.StartIndexes = startIndexes.ToArray();
                obj.StopIndexes = StopIndexes.ToArray();

                this.mOutput = tomerge;


                obj.Output = this.mOutput;
                obj.XAxis = xAxis;
                obj.Meas_status = true;
            }
            else
            {
                obj.Meas_status = false;
            }
        }
        public void calculatePeakofRegion(IList<double[]> values, IEdges edges,  INormalizedVector waveform, int[] startIndex, int[] stopIndex, double dt, out double[] yData, out double[] xData, out double[] peaks, out int[] peakIndexes,out double[] means)
        {
            List<double> aggregatedILst = new List<double>();
            List<double> aggregatedTList = new List<double>();
            List<double> peakList = new List<double>();
            List<int> peakIndexesList = new List<int>();
            List<double> mean = new List<double>();


            /*  This part of the code finds the max value in the given
             *  double array instantaneous capacitance, the instantaneous capacitance 
             *  is only considered for the required range of the data.
             */

            foreach (double[] valu in values)
            {
                 // The region position is found by searching the list for this array with IndexOf.
                 // That finds the first matching reference, so each region must be a distinct
                 // array for its start and stop indexes to line up.
                 if (stopIndex[values.IndexOf(valu)] != startIndex[values.IndexOf(valu)] )
                {
                    // A region of one sample has no sample interval, so no capacitance.
                    if (valu.Length > 1)
                    {
                        double peak = valu.Max();
                        int peakIndex = Array.IndexOf(valu, peak);
                        peakList.Add(peak);
                        // The peak index is offset by the number of points already collected, so
                        // it points into the concatenated plot data rather than into the region.
                        peakIndexesList.Add(peakIndex + aggregatedILst.Count);
                       double average=0;
                        for (int j = startIndex[values.IndexOf(valu)]; j < stopIndex[values.IndexOf(valu)] - 1; j++)
                        {
                            double value = valu[j - startIndex[values.IndexOf(valu)]];
                            // NaN or infinite values still go into the sum, so one of them turns
                            // the region mean into NaN or infinity. They are left out of the plot
                            // data only.
                            average = average + value;
                            if (!double.IsNaN(value) && !double.IsInfinity(value))
                            {
                                aggregatedILst.Add(value);
                                double time = waveform.Horizontal.IndexToValue(j);
                                aggregatedTList.Add(time);
                            }

                        }
                        // The trailing slot that FindRegionCapacitance never fills is left out of
                        // the plot data and the mean. A region with values 4, 6, 0 gives a mean of
                        // 10 / 2.
                        average = average / (stopIndex[values.IndexOf(valu)] - startIndex[values.IndexOf(valu)] - 1);
                        mean.Add(average);

                    }
                }
            }



            /* The collected data is transformed and returned through the output.*/
            yData = aggregatedILst.ToArray();
            xData = aggregatedTList.ToArray();
            peaks = peakList.ToArray();
            means = mean.ToArray();
            peakIndexes = peakIndexesList.ToArray();
        }
        #endregion

       



        /* This computes the instantaneous and accumulated charge and the instantaneous capacitance.
         * This creates a buffer for each region/area to allocate the values to the port*/
        public void FindRegionCapacitance(double[] i_data, double[] v_data, int start_index, int stop_index, double dt, out double[] inst_capacitance, out double[] inst_charge, out double[] acc_charge, out double[] time_base)
        {
            // Each output buffer has stop_index - start_index slots, but the loop stops one sample
            // short because the trapezoid reads i_data[i + 1]. So the last slot of every buffer
            // stays 0. For example, start 10 and stop 14 gives 4 slots, and only slots 0 to 2 are
            // filled.
            double[] Inst_cap = new double[stop_index - start_index];
            double[] Inst_charge = new double[stop_index - start_index];
            double[] ACC_charge = new double[stop_index - start_index];

            double[] Time_base = new double[stop_index - start_index];
            double charge = 0;
            double acc_ch=0;

            for (int i = start_index; i < stop_index - 1; i++)
            {
                
                    // Trapezoidal charge for one sample interval: the mean of two adjacent current
                    // samples times dt. Currents of 2 A and 4 A with dt = 1e-6 s give 3e-6 C.
                    charge = ((i_data[i] + i_data[i + 1]) / 2 * dt);
                    acc_ch = acc_ch + charge;
                    Inst_charge[i - start_index] = charge;
                    ACC_charge[i - start_index] = acc_ch;                
                    // Capacitance is the charge accumulated since the region start over the
                    // voltage at the same sample, i + 1 (C = Q / V). Where the voltage is exactly
                    // zero, capacitance is skipped and the slot keeps its initial 0, which avoids
                    // infinity. A voltage that is merely near zero can still give a very large value.
                    if (v_data[i + 1] != 0)
                    {
                        Inst_cap[i - start_index] = acc_ch / v_data[i + 1];
                        // Time_base receives the same charge / voltage value as Inst_cap, not a
                        // time.
                        Time_base[i - start_index] = charge / v_data[i + 1];
                    }
            }

            inst_capacitance = Inst_cap;
            inst_charge = Inst_charge;
            acc_charge = ACC_charge;
            time_base = Time_base;
        }
        private double[] CreatePlotDataCapacitance(IList<double[]> arrayList, int[] startIndex, int[] stopIndex, int length)
        {
            double[] data = new double[length];
            for (int i = 0; i < arrayList.Count; i++)
            {
                double[] powers = arrayList[i];
                // This writes into the full-length buffer at absolute sample positions.
                // Overlapping regions overwrite earlier ones, and every stop index must be at most
                // length.
                for (int j = startIndex[i]; j < stopIndex[i]; j++)
                {
                    data[j] = powers[j - startIndex[i]];
                }
            }

            return data;

        }
        /* In this part the given data for the particular region is not transformed to the required shape
         * of x and y axis instead it is transformed a little bit to find the required max value for the given
         * region. This avoids some rework*/
        public void CreatePlotDataCap(IList<double[]> arrayList, int[] startIndex, int[] stopIndex, double dt, out double[] yData, out double[] xData, out double[] peaks, out int[] peakIndexes)
        {
            List<double> new_buffer1 = new List<double>();
            List<double> new_buffer2 = new List<double>();
            List<double> peak = new List<double>();
            List<int> peakIndex = new List<int>();

            /*  This part of the code finds the value with the largest magnitude in each
             *  given double array, only considered for the required range of the data.
             */

            foreach (double[] arr in arrayList)
            {
                if (arr.Length > 0)
                {
                    double maxValue;
                    // The extreme with the larger magnitude is chosen. On a tie the minimum wins,
                    // so -5 is chosen over 5.
                    if (arr.Max() > Math.Abs(arr.Min()))
                    {
                        maxValue = arr.Max();
                    }
                    else
                    {
                        maxValue = arr.Min();
                    }

                    int index = Array.IndexOf(arr, maxValue);
                    peak.Add(maxValue);
                    // As in calculatePeakofRegion, the index is offset into the concatenated
                    // output.
                    peakIndex.Add(index + new_buffer1.Count);
                    for (int j = startIndex[arrayList.IndexOf(arr)]; j < stopIndex[arrayList.IndexOf(arr)]; j++)
                    {
                        new_buffer1.Add(arr[j - startIndex[arrayList.IndexOf(arr)]]);
                        // Time here is the sample index times dt from zero, with no horizontal
                        // offset.
                        double x = j * dt;
                        new_buffer2.Add(x);

                    }

                }
            }



            /* The collected data is transformed and returned through the output.*/
            yData = new_buffer1.ToArray();
            xData = new_buffer2.ToArray();
            peaks = peak.ToArray();
            peakIndexes = peakIndex.ToArray();
        }
       
        #endregion
        
    }


}
