/*
 * Measures inrush current. It converts the edge reference and hysteresis between absolute and
 * percent units, splits the current waveform into regions between crossings of that reference, and
 * keeps a peak for each region. RunInrush drives the flow: it validates the waveform, applies
 * units and cursor gating, and gets start and stop sample indexes from FindRegionsexp, which
 * builds them from the scripting engine's edge list. It then copies each span with CalculatePeaks,
 * and CreatePlotDataInrush picks the gated peaks and concatenates the kept spans into plot data.
 * Results go to the shared mOutput collection and to the InrushCurrrentData object passed in.
 * FindRegions is a separate threshold scanner over raw arrays, and the scriptable static entry
 * reports only the current's maximum and minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    public class InrushCurrentAlgorithmClass : BasePowerAlgorithm
    {
        #region APIs
        /// <summary>
        /// Units containing "abs" (any case) mean the absolute values are checked and then
        /// converted to percent of the waveform span; any other units convert percent to absolute.
        /// Example: min -2, max 8, delta 10, reference 50% gives 50*10/100 + (-2) = 3, and
        /// hysteresis 5% gives 0.5.
        /// </summary>
        public override void ValidateAndApplyEdgeRefUnits(INormalizedVector waveform)
        {
            double min = waveform.ToArray().Min();
            double max = waveform.ToArray().Max();
            double delta = max - min;
            if (mEdgeUnits.ToLower().Contains("abs"))
            {
                if (mReference_abs > 0.9 * max || mHysteresys_abs > 0.5 * delta)
                { throw new Exception("1786"); }// Hysteresis absolute must be less than 50%, reference absolute must be less than 90% of max
                mReference_pct = (mReference_abs - min) * 100.0 / delta;
                mHysteresys_pct = mHysteresys_abs * 100 / delta;
            }
            else
            {
                mReference_abs = mReference_pct * delta / 100.0 + min;
                mHysteresys_abs = mHysteresys_pct * delta / 100.0;
            }
        }
        /// <summary>
        /// Units and gating must be applied before FindRegionsexp and CreatePlotDataInrush run,
        /// because those methods read mReference_abs, mHysteresys_abs, mStartIndex and mStopIndex
        /// set by these calls.
        /// </summary>
        public void RunInrush(InrushCurrrentData obj)
        {
            mVoltageWaveform = obj.VoltageWaveform;
            mCurrentWaveform = obj.CurrentWaveform;
            ValidateWaveform(mCurrentWaveform);
            ValidateAndApplyEdgeRefUnits(mCurrentWaveform);
            ValidateAndApplyCursorGating(mCurrentWaveform);
            // The sample spacing turns sample indexes into time stamps for each copied span.
            double df = mCurrentWaveform.Horizontal.Spacing;
            double[] i_data = mCurrentWaveform.ToArray();
            double max = mCurrentWaveform.ToArray().Max();
            double min = mCurrentWaveform.ToArray().Min();
            double delta = mCurrentWaveform.ToArray().Min();
            int[] i_starts;
            int[] i_ends;
            CycleType[] i_cycleType;
            // The returned edges are passed on to plot-data creation; the start and stop arrays
            // are parallel, one entry per region.
            var sourceEdges=FindRegionsexp(mCurrentWaveform, mReference_abs, mHysteresys_abs, out  i_starts, out  i_ends, out  i_cycleType, mStartIndex, mStopIndex);
           
            // With no regions found, error 1778 is raised when cursor gating is on; the next check
            // raises 1779 when it is off.
            if ((i_ends.Length == 0) || (i_starts.Length == 0 && CursorGating))
            {
                throw new Exception("1778");
            }
            if ((i_ends.Length == 0) || (i_starts.Length == 0 && !CursorGating))
            {
                throw new Exception("1779");
            }

            IList<double[]> CycleData = new List<double[]>();
            IList<double[]> CycleTimeStamps = new List<double[]>();
            if (i_starts != null && i_ends != null)
            {
                obj.StartIndexes = i_starts;
                obj.StopIndexes = i_ends;
                for (int k = 0; k < i_starts.Length; k++)
                {
                    // Zero-length regions are skipped; FindRegionsexp returns one such region (0
                    // to 0) when it finds no edges and the lower threshold is not below the data.
                    if (i_starts[k] != i_ends[k])
                    {

                        CalculatePeaks(i_starts[k], i_ends[k], i_data, out double[] cycleDataInrush, out double[] timeStampInrush, df);
                        CycleData.Add(cycleDataInrush);
                        CycleTimeStamps.Add(timeStampInrush);


                    }
                }
                obj.StartIndexes = i_starts;
                obj.StopIndexes = i_ends;
                obj.InrushCycles = CycleData;
                obj.TimeBaseInrushCycles = CycleTimeStamps;

                int[] peakIndexes;
                
                double[] peaks, PlotX, PlotY;
                CreatePlotDataInrush(obj.InrushCycles, sourceEdges, mCurrentWaveform, obj.StartIndexes, obj.StopIndexes,mCurrentWaveform.Horizontal.Spacing, out PlotY, out PlotX, out peaks, out peakIndexes, out double[] means);
                obj.Output = new ResultCollection();
                IList<double> peakValues1 = new List<double>(peaks);
                // mOutput is not cleared here, so on a reused instance new peaks are appended
                // after any earlier results.
                if (mOutput == null)
                    mOutput = new ResultCollection();
                for (int i1 = 0; i1 < peakValues1.Count; i1++)
                {
                    // Each kept peak becomes the value of a Result whose other three arguments are
                    // zero.
                    mOutput.Add(new Result(0.0, 0.0, 0.0, peakValues1[i1]));
                }
                mOutput.VUnits = mCurrentWaveform.Vertical.Units;
                peaks = peakValues1.ToArray();
                obj.Output = mOutput;
                obj.PeakValues = peaks;
                obj.PeakIndexes = peakIndexes;
                obj.PlotDataX = PlotX;
                obj.PlotDataY = PlotY;
                obj.Meas_status = true;
            }
            else
                obj.Meas_status = false;
        }

        /// <summary>
        /// Copies samples from startIndex up to but not including StopIndex into a new vector with
        /// the same spacing; 100 to 150 gives 50 samples. A StopIndex below startIndex makes the
        /// array length negative and throws, and a range past the data makes ConstrainedCopy throw.
        /// </summary>
        public INormalizedVector WaveformChop(INormalizedVector waveform, int startIndex, int StopIndex)
        {
            if (waveform == null)
                return null;
            double df = waveform.Horizontal.Spacing;
            double[] chopData = new double[StopIndex - startIndex];
            double[] data = waveform.ToArray();
            Array.ConstrainedCopy(data, startIndex, chopData, 0, StopIndex - startIndex);
            INormalizedVector chopWfm = new NormalizedVector(chopData);
            chopWfm.Horizontal.Spacing = df;
            return chopWfm;
        }
        /// <summary>
        /// Reference and hysteresis are written with the invariant culture, so the script key
        /// always uses a period as the decimal separator whatever the machine's locale. The edge
        /// list from the scripting engine is then turned into regions, and the type output is left
        /// null on every return path.
        /// </summary>
        public IEdges FindRegionsexp(INormalizedVector waveform, double reference, double hyst,
            out int[] start_indexes, out int[] stop_indexes, out CycleType[] type, int startIndex, int stopIndex)
        {
            start_indexes = null;
            stop_indexes = null;
            type = null;            
            string newKey = "[MREF = " + reference.ToString(CultureInfo.InvariantCulture) + ",HYSTREF = " + hyst.ToString(CultureInfo.InvariantCulture) + "]source1.edges";            
            var edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(newKey, new object[] { waveform });            
            IList<int> start_indexes_list = new List<int>();
            IList<int> stop_indexes_list = new List<int>();
            IList<CycleType> type_list = new List<CycleType>();
            var startvalue = waveform.Horizontal.IndexToValue(startIndex);
            var stopvalue = waveform.Horizontal.IndexToValue(stopIndex);
            // No edges, and the lower threshold lies below every sample: the whole record counts
            // as one region from 0 to Count.
            if (edges.Count == 0 && (reference - hyst) < waveform.ToArray().Min())
            {
                start_indexes_list.Add(0);
                stop_indexes_list.Add((int)waveform.Count);
                start_indexes = start_indexes_list.ToArray();
                stop_indexes = stop_indexes_list.ToArray();
                return edges;
            }
            // No edges otherwise: a single empty region 0 to 0 is returned.
            if (edges.Count == 0)
            {
                start_indexes_list.Add(0);
                stop_indexes_list.Add(0);
                start_indexes = start_indexes_list.ToArray();
                stop_indexes = stop_indexes_list.ToArray();
                return edges;
            }
            // One edge: the region runs from that edge's Begin time, converted to an index, to the
            // end of the record.
            if (edges.Count == 1)
            {
                start_indexes_list.Add((int)waveform.Horizontal.ValueToIndex(edges[0].Begin));
                stop_indexes_list.Add((int)waveform.Count);
                start_indexes = start_indexes_list.ToArray();
                stop_indexes = stop_indexes_list.ToArray();
                return edges;
            }
            // When the first edge falls, the signal starts high, so a leading region from sample 0
            // to that edge's Focus is added.
            if (edges.FirstEdgeDirection == EdgeDirection.Falling)
            {
                start_indexes_list.Add(0);
                stop_indexes_list.Add((int)waveform.Horizontal.ValueToIndex(edges[0].Focus));
            }
            // Each pair of neighbouring edge Focus times bounds a region, so N edges give N-1
            // regions.
            for (int i = 0; i < edges.Count - 1; i++)
            {
                start_indexes_list.Add((int)waveform.Horizontal.ValueToIndex(edges[i].Focus));
                stop_indexes_list.Add((int)waveform.Horizontal.ValueToIndex(edges[i + 1].Focus));            
            }
            // A trailing region from the last edge to the end is added when the last edge is
            // rising. Rising-first with an odd count, for example rising, falling, rising with 3
            // edges, ends on a rising edge; so does falling-first with an even count.
            if (((edges.FirstEdgeDirection == EdgeDirection.Rising) && ((edges.Count % 2) == 1))
                || ((edges.FirstEdgeDirection == EdgeDirection.Falling) && ((edges.Count % 2) == 0))
                )
            {
                start_indexes_list.Add((int)waveform.Horizontal.ValueToIndex(edges[edges.Count - 1].Focus));
                stop_indexes_list.Add((int)waveform.Count);
            }
            start_indexes = start_indexes_list.ToArray();
            stop_indexes = stop_indexes_list.ToArray();

            return edges;
        }

        /// <summary>
        /// Copies the samples from startIndex up to but not including stopIndex. Their time stamps
        /// are df times the absolute index, so they are measured from sample 0; start 10, stop 13
        /// and df 1e-6 give 10e-6, 11e-6 and 12e-6.
        /// </summary>
        private void CalculatePeaks(int startIndex, int stopIndex, Double[] currentData, out double[] cycleData, out double[] timeStamp, double df)
        {
            double[] tempData = new double[stopIndex - startIndex];
            double[] tempTimeStamps = new double[stopIndex - startIndex];
            for (int i = startIndex; i < stopIndex; i++)
            {
                tempData[i - startIndex] = currentData[i];
                    tempTimeStamps[i - startIndex] = df * i;
             }
            cycleData = tempData; timeStamp = tempTimeStamps;
        }
        /// <summary>
        /// For each span, the peak is the sample with the largest magnitude, keeping its sign. For
        /// {-5, 3}, the max 3 is not above |-5|, so the peak is -5. IndexOf finds its first
        /// occurrence within the span.
        /// </summary>
        public void CreatePlotDataInrush(IList<double[]> values, IEdges edges,
            INormalizedVector waveform, int[] startIndex, int[] stopIndex, double dt,
            out double[] yData, out double[] xData, out double[] peaks, out int[] peakIndexes, out double[] means)
        {
            IList<double> yvals = new List<double>(), xvals = new List<double>();
            IList<double> peaklist = new List<double>(), meanlist = new List<double>();
            IList<int> peakIndexlist = new List<int>();
            double total;

            // This works as a latch. Spans before the first in-range peak above reference plus
            // hysteresis are dropped, and from that span on every in-range span is kept even if
            // its peak is lower.
            bool isLimitcrossed = true;
            for (int i = 0; i < values.Count; i++)
            {
                double[] sub = values[i];
                if (stopIndex[i] != startIndex[i] && sub.Length != 0)
                {
                    if (sub.Max() > Math.Abs(sub.Min()))
                        total = sub.Max();
                    else
                        total = sub.Min();
                    int peakid = Array.IndexOf(sub, total);
                    // The peak's absolute index, span start plus offset, must lie within the gated
                    // range, both ends included.
                    if (startIndex[i] + peakid >= mStartIndex && startIndex[i] + peakid <= mStopIndex)
                    {
                        if (total > (mReference_abs + mHysteresys_abs))
                        {
                            if (isLimitcrossed)
                                isLimitcrossed = false;
                        }
                        if (!isLimitcrossed)
                        {
                            peaklist.Add(total);
                            // The index is offset into the concatenated plot data, which holds the
                            // kept cycles one after the other.
                            peakIndexlist.Add(peakid + yvals.Count);
                            for (int j = 0; j < sub.Length; j++)
                            {
                                yvals.Add(sub[j]);
                                // X values are absolute times from sample 0, so the concatenated
                                // plot keeps each span at its place on the time axis.
                                xvals.Add((startIndex[i] + j) * dt);
                            }
                        }
                    }
                }
            }
            yData = yvals.ToArray();
            xData = xvals.ToArray();
            peaks = peaklist.ToArray();
            means = meanlist.ToArray();
            peakIndexes = peakIndexlist.ToArray();
        }

        /// <summary>
        /// Scans a raw array against a fixed reference with a hysteresis band. The band's
        /// half-width is the largest absolute sample times hyst, so hyst is a fraction. Error 1777
        /// is raised if even the largest magnitude is below the reference. Null or empty input
        /// returns all three outputs as null.
        /// </summary>
        public void FindRegions(Double[] i_data, double reference, double hyst,
            out int[] start_indexes, out int[] stop_indexes, out CycleType[] type)
        {
            if (i_data == null || i_data.Length == 0)
            {
                start_indexes = null;
                stop_indexes = null;
                type = null;
                return;
            }
            double max = i_data.Max();
            double min = Math.Abs(i_data.Min());
            max = Math.Max(max, min);
            double h = max * hyst;
            double l = reference;

            if (max < reference)
                throw new Exception("1777");
            IList<int> pstarts = new List<int>(), pends = new List<int>();
            IList<int> nstarts = new List<int>(), nends = new List<int>();

            for (int i = 0; i < i_data.Length; i++)
            {
                // Each positive pulse start is the midpoint between the first sample above l-h and
                // the first at or above l+h. Its end is the midpoint between the first sample at
                // or below l+h and the first at or below l-h. Example: l 5, h 1, data 0, 4.5, 5,
                // 6.5, 6.5, 5.5, 3.5 gives start (1+3)/2 = 2 and end (5+6)/2 = 5.
                int start = 0, end = 0;
                if (i_data[i] > l - h)
                {
                    //Pulse
                    start = i;
                    i++;
                    while (i < i_data.Length && i_data[i] < l + h)
                        i++;
                    end = i;
                    pstarts.Add((start + end) / 2);
                    while (i < i_data.Length && i_data[i] > l + h)
                        i++;
                    start = i;
                    i++;
                    while (i < i_data.Length && i_data[i] > l - h)
                        i++;
                    end = i;

                    pends.Add((start + end) / 2);
                }
            }
            // Negative pulses are found the same way, mirrored against -(l-h) and -(l+h).
            for (int i = 0; i < i_data.Length; i++)
            {
                int start = 0, end = 0;
                if (i_data[i] < -1 * (l - h))
                {
                    //Pulse
                    start = i;
                    i++;
                    while (i < i_data.Length && i_data[i] > -1 * (l + h))
                        i++;
                    end = i;
                    nstarts.Add((start + end) / 2);
                    while (i < i_data.Length && i_data[i] < -1 * (l + h))
                        i++;
                    start = i;
                    i++;
                    while (i < i_data.Length && i_data[i] < -1 * (l - h))
                        i++;
                    end = i;

                    nends.Add((start + end) / 2);
                }
            }

            // Only the first n positive and negative pulses are paired, so entries past 2n in the
            // start and stop arrays stay zero. Each pair's earlier and later indexes are written
            // in order.
            int n = Math.Min(pstarts.Count, nstarts.Count);
            type = new CycleType[n * 2];
            start_indexes = new int[pstarts.Count + nstarts.Count];
            stop_indexes = new int[pstarts.Count + nstarts.Count];

            for (int i = 0; i < n; i++)
            {
                start_indexes[2 * i] = Math.Min(pstarts[i], nstarts[i]);
                start_indexes[2 * i + 1] = Math.Max(pstarts[i], nstarts[i]);
                stop_indexes[2 * i] = Math.Min(pends[i], nends[i]);
                stop_indexes[2 * i + 1] = Math.Max(pends[i], nends[i]);
                // The Negetive mark goes on the first slot of a pair when the positive pulse
                // starts first, and on the second slot otherwise. Slots not marked keep the enum's
                // default value.
                if (pstarts[i] < nstarts[i])
                    type[2 * i] = CycleType.Negetive;
                else if (pstarts[i] > nstarts[i])
                    type[2 * i + 1] = CycleType.Negetive;
            }
        }

        #endregion
        /// <summary>
        /// Inrush current measurement: reports the maximum and minimum of the current waveform
        /// </summary>
        /// <param name="settings">defines measurement settings context</param>
        /// <param name="context">defines measurement data context</param>
        /// <param name="output">receives the results</param>
        /// <param name="voltageWaveform">defines voltage Waveform</param>
        /// <param name="currentWaveform">defines current Waveform</param>
        [BeltaraScriptable("InrushCurrentAlgorithm")]
        public static void InrushCurrentAlgorithm(ISettings settings, IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)//Single Analysis
        {
            // A null or empty waveform of either kind is reported as error 1004 before any work is
            // done.
            if ((voltageWaveform == null) || (currentWaveform == null) ||
                (voltageWaveform.Count == 0) || (currentWaveform.Count == 0)
               )
                throw new Exception("1004");
            if (output == null)
                output = new ResultCollection();
            output.Clear();
            InrushCurrentAlgorithmClass sa = new InrushCurrentAlgorithmClass();

            double[] current = currentWaveform.ToArray();
            double max = current.Max();
            double min = current.Min();
            // The maximum is added first and the minimum second, both in the current waveform's
            // vertical units.
            output.Add(new Result(0.0, 0.0, 0.0, max));
            output.Add(new Result(0.0, 0.0, 0.0, min));
            output.VUnits = currentWaveform.Vertical.Units;
            output.Commit();
        }
    }



}
