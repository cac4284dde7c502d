/*
 * Measures a voltage level for each cycle of a waveform, taken from a window between pairs of
 * detected edges. Measurement gates the waveform to the cursors and finds edges on the gated copy
 * with a scripted edge expression. For each edge pair, computeIndiciesPair places a window centred
 * between the edges. The window's samples are reduced to one level, by mean or by histogram peak,
 * and UpdateResults records it. computeIndiciesPair writes into the shared index_st_sp buffer, so
 * each caller copies both indices before the next call. The three mode flags pick which half cycle
 * is measured, or measure both halves and keep their difference.
 */
namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Beltara.Scope.Support.PowerConstants;
    using Beltara.Scope.Support;

    public class AmplitudeAlgorithm : BasePowerAlgorithm
    {
        /// <summary>
        /// Parallel lists rebuilt by each Measurement call: one level and one window-centre time
        /// per kept cycle, copied into PlotArrayY and PlotArrayX at the end.
        /// </summary>
        IList<double> amplitudeArray;
        IList<double> timeArray;
        double percentOfUItoSample;
        private bool high_lowMeasuement;
        private bool lowMeas;
        private bool highMeasurement;
        private int minSamplesPerUI = 50;
        /// <summary>
        /// Two-slot buffer written by computeIndiciesPair: slot 0 is the first sample of the window
        /// and slot 1 the last, both inclusive. Every call overwrites it.
        /// </summary>
        private int[] index_st_sp = new int[2];
        /// <summary>
        /// Window start and stop times for each kept cycle, appended by UpdateResults in step with
        /// amplitudeArray.
        /// </summary>
        private IList<double> amplitudeStartIndexList;
        private IList<double> amplitudeStopIndexList;
        private double[] plotArrayX;
        private double[] plotArrayY;
        /// <summary>
        /// Compared with "mean" after lower-casing, so "Mean" also selects averaging; any other
        /// text selects the histogram-peak reduction.
        /// </summary>
        private string method = "mean";
        /// <summary>
        /// Used as the exception message whenever the waveform has too few edges.
        /// </summary>
        private string NOT_ENOUGH_EDGES = "1795";
        /// <summary>
        /// Read as a percentage of the edge-to-edge span: 50 keeps the middle half of each span. No
        /// range check is made on set.
        /// </summary>
        public double PercentOfUItoSample
        {
            get
            {
                return percentOfUItoSample;
            }
            set
            {
                percentOfUItoSample = value;
            }
        }

        /// <summary>
        /// The three mode flags are kept mutually exclusive on set; setting one true clears the
        /// other two, and setting one false leaves the other two as they are.
        /// </summary>
        public bool High_low
        {
            get
            {
                return high_lowMeasuement;
            }
            set
            {
                lowMeas &= !value;
                highMeasurement &= !value;
                high_lowMeasuement = value;
            }
        }

        public bool IsLow
        {
            get
            {
                return lowMeas;
            }
            set
            {
                high_lowMeasuement &= !value;
                highMeasurement &= !value;
                lowMeas = value;
            }
        }

        public bool HighMeasurement
        {
            get
            {
                return highMeasurement;
            }
            set
            {
                lowMeas &= !value;
                high_lowMeasuement &= !value;
                highMeasurement = value;
            }
        }

        public string Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
            }
        }

        public double[] PlotArrayX
        {
            get
            {
                return plotArrayX;
            }
            set
            {
                plotArrayX = value;
            }
        }

        public double[] PlotArrayY
        {
            get
            {
                return plotArrayY;
            }
            set
            {
                plotArrayY = value;
            }
        }

        /// <summary>
        /// Failures inside Measurement surface as exceptions, so any status that is returned is
        /// Pass.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            Measurement();
            return MeasurementStatus.Pass;
        }

        /// <summary>
        /// Returns the index of the first largest value, counting only values above zero; a null
        /// array, or one with nothing above zero, gives 0.
        /// </summary>
        private int MaxIndex(double[] input)
        {
            int index = 0;
            if (input != null)
            {
                double max = 0;
                for (int i = 0; i < input.Length; i++)
                {
                    if (input[i] > max)
                    {
                        max = input[i];
                        index = i;
                    }
                }
            }

            return index;
        }

        public double Sum(double[] input)
        {
            double sum = 0;
            if (input != null)
            {
                for (int i = 0; i < input.Length; i++)
                {
                    sum = sum + input[i];
                }
            }

            return sum;
        }

        /// <summary>
        /// The result time is the average of the window's start and stop times: a window from
        /// 2.0e-3 to 2.4e-3 is stamped 2.2e-3. In high-low mode the caller passes the second half
        /// cycle's window.
        /// </summary>
        private void UpdateResults(double ampVal, INormalizedVector src, int index1, int index2)
        {
            if (mOutput == null)
            {
                mOutput = new ResultCollection();
            }

            // Cycles whose window falls past the end of the waveform are dropped, so result, time,
            // start and stop lists stay the same length.
            if ((index1 < src.Count) && (index2 < src.Count))
            {
                amplitudeArray.Add(ampVal);
                timeArray.Add((Convert.ToDouble(src.Horizontal.IndexToValue(index1)) + Convert.ToDouble(src.Horizontal.IndexToValue(index2))) / 2);
                mOutput.Add(new Result(0, 0, 0, ampVal));
                amplitudeStartIndexList.Add(Convert.ToDouble(src.Horizontal.IndexToValue(index1)));
                amplitudeStopIndexList.Add(Convert.ToDouble(src.Horizontal.IndexToValue(index2)));
            }
        }

        /// <summary>
        /// Copies samples start through end inclusive, so 1125 to 1175 gives 51 values. Returns
        /// null if the waveform is null or either index is at or past Count.
        /// </summary>
        private double[] GetSrcValuesbetweenStAndStopIndicies(INormalizedVector srcWfm, int start, int end)
        {
            double[] dslice = null;
            if ((srcWfm != null) && ((start < srcWfm.Count) && (end < srcWfm.Count)) && ((start < srcWfm.Count) && (end < srcWfm.Count)))
            {
                dslice = new double[(Math.Abs((end - start)) + 1)];
                int counter = 0;
                for (int i = start; i <= end; i++)
                {
                    dslice[counter] = srcWfm[i];
                    counter++;
                }
            }

            return dslice;
        }

        /// <summary>
        /// Example: edges at gated indices 100 and 200, 50 percent and mStartIndex 1000 give delta
        /// 100, width 50 and midpoint 1150, so the window is 1125 (ceiling of 1125) to 1175 (floor
        /// of 1175). The returned array is the shared buffer itself.
        /// </summary>
        private int[] computeIndiciesPair(IEdges edge1, int index)
        {
            double edge_2_edge_1_Delta_idx;
            double time_low_portion;
            double midPoint_Idx;
            double index_start_t_low;
            double index_stop_t_low;
            double idx_1;
            idx_1 = VoltageWaveform.Horizontal.ValueToIndex(edge1[index].Value);
            double idx_2 = VoltageWaveform.Horizontal.ValueToIndex(edge1[index + 1].Value);
            edge_2_edge_1_Delta_idx = idx_2 - idx_1;
            time_low_portion = edge_2_edge_1_Delta_idx * (percentOfUItoSample / 100);
            // The edges are times on the gated copy, whose sample 0 is sample mStartIndex of the
            // waveform, so the window is moved by mStartIndex to index the waveform itself.
            double idx_3 = VoltageWaveform.Horizontal.ValueToIndex(edge1[index].Value) + mStartIndex;
            midPoint_Idx = edge_2_edge_1_Delta_idx / 2 + idx_3;
            index_start_t_low = Math.Ceiling(midPoint_Idx - time_low_portion / 2);
            index_stop_t_low = Math.Floor(midPoint_Idx + time_low_portion / 2);
            index_st_sp[0] = (int)(index_start_t_low);
            index_st_sp[1] = (int)(index_stop_t_low);
            return index_st_sp;
        }

        [BeltaraScriptable("Measurement")]
        private void Measurement()
        {
            ValidateWaveform(mVoltageWaveform);
            ValidateAndApplyCursorGating(mVoltageWaveform);

            if (!ValidateWaveformEdges(mVoltageWaveform))
            {
                throw new Exception(NOT_ENOUGH_EDGES);
            }

            INormalizedVector src = CreateGatedWaveforms(mVoltageWaveform, mStartIndex, mStopIndex);

            IEdges edges1 = null;
            ValidateAndApplyEdgeRefUnits(src);
            // Invariant culture keeps a period as the decimal separator in the expression whatever
            // the machine locale is.
            string code = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
            // Edges are found on the gated waveform src; computeIndiciesPair turns them into
            // indices of the ungated waveform, from which the samples are read.
            edges1 = (IEdges)(BeltaraScriptingEngineEx.Evaluate(code, src));

            // Return if there are no edges
            if (edges1.Count == 0)
            {
                throw new Exception(NOT_ENOUGH_EDGES);
            }

            // set the direction
            EdgeDirection mDirection = edges1.FirstEdgeDirection;
            // Low mode skips the first edge when it is rising, and high mode skips it when it is
            // falling. The first window then starts after a falling edge for low mode and after a
            // rising edge for high mode.
            int startHere = 0;
            if (((lowMeas == true) && (mDirection == EdgeDirection.Rising))
                || ((highMeasurement == true) && (mDirection == EdgeDirection.Falling)))
            {
                startHere = startHere + 1;
            }

            int histthreshold = 10;
            double[] amplitudeValues;
            double amplitude = 0;
            double ampHighCycle;

            int index_st = index_st_sp[0];
            int index_sp = index_st_sp[1];
            // Lists are recreated on each run, so results never accumulate across runs.
            amplitudeArray = new List<double>();
            timeArray = new List<double>();
            amplitudeStartIndexList = new List<double>();
            amplitudeStopIndexList = new List<double>();
            // Steps by two so each iteration starts a new full cycle; the loop needs edge j+1, and
            // the high-low branch needs edge j+2 (through computeIndiciesPair(j+1)).
            for (int j = startHere; j < (edges1.Count - (high_lowMeasuement ? 2 : 1)); j = j + 2)
            {
                // The return value is ignored; the indices are read back from the shared buffer
                // just below. Example: with five edges and startHere 0, both plain and high-low
                // mode visit j = 0 and 2, and the high-low pass at j = 2 uses edges 2, 3 and 4.
                computeIndiciesPair(edges1, j);
                index_st = index_st_sp[0];
                index_sp = index_st_sp[1];
                // As for the second half cycle below, a window of zero or negative width is
                // interpolated instead.
                if ((index_sp - index_st) > 0)
                {
                    amplitudeValues = GetSrcValuesbetweenStAndStopIndicies(mVoltageWaveform, index_st, index_sp);
                }
                else
                {
                    amplitudeValues = PerformInterpolation(edges1, j, 10d, src, index_st, index_sp, minSamplesPerUI);
                }

                if (method.ToLower().Equals("mean"))
                {
                    amplitude = Sum(amplitudeValues);
                    amplitude = amplitude / amplitudeValues.Length;
                }
                else
                {
                    // In histogram mode the level is the x value of the fullest bin, so it follows
                    // the most common sample value rather than the average.
                    CreateHistogram(amplitudeValues, histthreshold, out histarrayX, out histArrayY);
                    int maxIndex = MaxIndex(histArrayY);
                    amplitude = histarrayX[maxIndex];
                }

                if (high_lowMeasuement == true)
                {
                    computeIndiciesPair(edges1, j + 1);
                    index_st = index_st_sp[0];
                    index_sp = index_st_sp[1];
                    if ((index_sp - index_st) > 0)
                    {
                        amplitudeValues = GetSrcValuesbetweenStAndStopIndicies(mVoltageWaveform, index_st, index_sp);
                    }
                    else
                    {
                        // Do the interpolation and compute Maximum Amplitude
                        int edgeValue2Process = j + 1;
                        amplitudeValues = PerformInterpolation(edges1, edgeValue2Process, 10d, src, index_st, index_sp, minSamplesPerUI);
                    }

                    if (method.ToLower().Equals("mean"))
                    {
                        ampHighCycle = Sum(amplitudeValues);
                        ampHighCycle = ampHighCycle / amplitudeValues.Length;
                    }
                    else
                    {
                        CreateHistogram(amplitudeValues, histthreshold, out histarrayX, out histArrayY);
                        int maxIndex = MaxIndex(histArrayY);
                        ampHighCycle = histarrayX[maxIndex];
                    }
                    // Taking the absolute difference makes the result independent of which half
                    // cycle came first.
                    amplitude = Math.Abs((amplitude - ampHighCycle));
                }

                // Add the amplitude to the output
                UpdateResults(amplitude, mVoltageWaveform, index_st, index_sp);
            }

            // After the loop, the plot arrays are snapshots of the lists, and a final 10-bin
            // histogram is built over all measured levels.
            mOutput.VUnits = mVoltageWaveform.Vertical.Units;
            PlotArrayX = timeArray.ToArray();
            PlotArrayY = amplitudeArray.ToArray();
            CreateHistogram(PlotArrayY, 10, out histarrayX, out histArrayY);
        }
    }
}
