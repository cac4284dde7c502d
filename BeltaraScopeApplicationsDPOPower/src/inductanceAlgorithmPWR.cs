/*
 * Estimates an inductance from a voltage and a current waveform and builds averaged one-cycle plot
 * data, using a third waveform only to find switching edges. The scripted entry finds edge times
 * at a reference level, turns them into sample indices, and between pairs of edges finds the
 * current minimum that starts each cycle. consideringAllDataPointfForInductanceCalculation fits
 * the running voltage integral against current over the whole record by least squares, and that
 * slope in henries is the single result. integration and calculatePlotData then integrate the
 * voltage over the detected cycles and average current and integral across cycles into XArray and
 * YArray. Any failure from the edge index check onward is rethrown as the coded exception "1740".
 */
using System;
using Beltara.Scope.Support;
using BeltaraVISANet;
using Zalrotor.Scope.ISDBClient;
using System.Collections.Generic;
using System.Linq;

namespace Beltara.Scope.Applications.DPOPower
{
    public class inductanceAlgorithmPWR : BasePowerAlgorithm
    {
        private bool instance;
        /// <summary>
        /// Averaged current for each sample offset within a cycle, filled by calculatePlotData;
        /// null until it runs.
        /// </summary>
        private double[] xArray;
        /// <summary>
        /// Averaged voltage integral, matching xArray index by index.
        /// </summary>
        private double[] yArray;
        /// <summary>
        /// Comes from the "srcchannel" setting (default "ref1"), which must be read before
        /// integration runs because integration uses it to choose where the vertical scale comes
        /// from.
        /// </summary>
        private string srcChannel;

        public inductanceAlgorithmPWR()
        {
            if (!this.instance)
            {
                this.instance = true;
            }
        }

        public double[] XArray
        {
            get { return xArray; }
        }

        public double[] YArray
        {
            get { return yArray; }
        }

        [BeltaraScriptable("inductanceAlgorithm")]
        public void inductanceAlgorithm(ISettings settings, IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform, INormalizedVector edgeWaveform)
        {

            // The early return happens only when all three waveforms are null; it adds a text
            // result without committing the collection.
            if ((currentWaveform == null) && (voltageWaveform == null) && (edgeWaveform == null))
            {
                output.Add(new Result(0, 0, 0, "null waveform"));
                Console.Write("Empty Waveform");
                return;
            }

            #region Preconditioning All Inputs

            string referenceType = settings.GetString("test", "refleveltype", "Percentage");
            double referenceLevel = settings.GetNumber("test", "reflevel", 50);
            double hysteresis = settings.GetNumber("test", "hysteresis", 10);
            


            IEdges edges;
            
            srcChannel = settings.GetString("test", "srcchannel", "ref1");

            double minMaxDiffInInputWaveform = edgeWaveform.ToArray().Max() - edgeWaveform.ToArray().Min();
            double[] edgeBuffer;
            // In percentage mode, the level and hysteresis are fractions of the edge waveform's
            // min-to-max span. Example: a 0 to 10 V waveform with reflevel 50 and hysteresis 10
            // gives a 5 V level with 1 V hysteresis, plus two extra edge searches at 4 V and 6 V.
            if (referenceType == "Percentage")
            {
                double mrefMaxAmp = (referenceLevel * minMaxDiffInInputWaveform / 100) + edgeWaveform.ToArray().Min();
                double mrefHysMaxAmp = (hysteresis * minMaxDiffInInputWaveform / 100);


                string mrefArg = "[MREF= " + mrefMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + mrefHysMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
                edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(mrefArg, edgeWaveform);
                 

                mrefMaxAmp = mrefMaxAmp - mrefHysMaxAmp;
                string mrefArgFall = "[MREF= " + mrefMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + mrefHysMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
                IEdges fallingEdge = (IEdges)BeltaraScriptingEngineEx.Evaluate(mrefArgFall, edgeWaveform);
                
                mrefMaxAmp = mrefMaxAmp + 2 * mrefHysMaxAmp;

                string mrefArgRisi = "[MREF= " + mrefMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + mrefHysMaxAmp.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
                IEdges risingEdge = (IEdges)BeltaraScriptingEngineEx.Evaluate(mrefArgRisi, edgeWaveform);

                // If any of the three searches finds no edge, "1795" is thrown; this throw is
                // outside the try below, so it reaches the caller unchanged.
                if (edges.Count == 0 || fallingEdge.Count == 0 || risingEdge.Count == 0)
                {
                    throw new Exception("1795");
                }
                
                EdgeDirection[] fn = edges.Direction.ToArray();
              
                edgeBuffer = new double[edges.Count];
                List<int> numConstraint = new List<int>() { edges.Count, fallingEdge.Count, risingEdge.Count };
                // Midpoints are used only when all three searches found the same number of edges,
                // so index i refers to the same transition in each; otherwise the raw edge times
                // are kept.
                if (numConstraint.Distinct().Count() == 1)
                {
                    for (int iii = 0; iii < edges.Count; iii++)
                    {
                        if ((fn[iii]).ToString() == "Falling")
                        {
                            // A falling edge's time becomes the midpoint of its crossings at the
                            // reference level and at the lower level, so 1.0 µs and 1.2 µs give
                            // 1.1 µs. Rising edges use the upper level the same way. Directions
                            // are matched by name, so an edge with any other direction keeps 0.
                            edgeBuffer[iii] = (((double)(edges[iii]).Value - (double)(fallingEdge[iii]).Value) / 2.0) + (double)(fallingEdge[iii]).Value;
                        }
                    }
                    for (int iii = 0; iii < edges.Count; iii++)
                    {
                        if ((fn[iii]).ToString() == "Rising")
                        {
                            edgeBuffer[iii] = (((double)(edges[iii]).Value - (double)(risingEdge[iii]).Value) / 2.0) + (double)(risingEdge[iii]).Value;
                        }
                    }
                }
                else
                {
                    edgeBuffer = edges.ToArray();
                }
            }
            else
            {
                // In any other mode, the reflevel and hysteresis settings are used as absolute
                // values.
                string mrefArg = "[MREF= " + referenceLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + hysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
                edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(mrefArg, edgeWaveform);
                edgeBuffer = edges.ToArray();
            }

            double[] indexTim = new double[edges.Count];
            for (int iiii = 0; iiii < edges.Count; iiii++)
            {
                // Edge times become fractional sample indices of the edge waveform; the cycle
                // search works on these indices, not on times.
                indexTim[iiii] = edgeWaveform.Horizontal.ValueToIndex(edgeBuffer[iiii]);
            }
            int sizeOfEdge = indexTim.Length;

            #endregion
            #region Calculate Inductance
            try
            {
                // Needs at least three edges, with the first two more than two samples apart;
                // otherwise the method returns without a result. With fewer than two edges,
                // reading indexTim[1] throws, and the catch below turns that into "1740".
                if (((indexTim[1]) - indexTim[0] > 2) && sizeOfEdge > 2)
                {
                    double numberOfSamples = edgeWaveform.Count;

                    double[] returnValues;
                    int[] maxEdgeIndexBuffer;
                    try
                    {
                        // A false return leaves returnValues null, so the read below throws and
                        // also ends in "1740".
                        calculatingNumberofDataPointsinaCycle(edges, indexTim, currentWaveform, out returnValues, out maxEdgeIndexBuffer);
                    }
                    catch (Exception)
                    {
                        throw new System.Exception("1740");
                    }

                    double[] voltArray;
                    // oneCycleSamples receives the number of cycles counted, and testMinDataPoints
                    // the largest spacing in samples between consecutive current minima.
                    double oneCycleSamples = returnValues[0];
                    double testMinDataPoints = returnValues[1];

                    // The widest cycle must span more than 10 samples; a narrower one gives no
                    // result and no exception.
                    if (testMinDataPoints > 10)
                    {


                        double finalInductance;
                        try
                        {
                            // The inductance uses the whole record, while the detected cycles only
                            // shape the plot arrays. The result is added and committed only after
                            // the plot data is built, so a failure there leaves the collection
                            // untouched.
                            consideringAllDataPointfForInductanceCalculation(voltageWaveform, currentWaveform, out finalInductance);

                            double[] currentWfm = currentWaveform.ToArray();
                            integration(voltageWaveform, currentWaveform, maxEdgeIndexBuffer, (int)oneCycleSamples, out voltArray);
                            calculatePlotData(voltArray, currentWfm, maxEdgeIndexBuffer, (int)oneCycleSamples, (int)testMinDataPoints);
                            output.Add(new Result(0, 0, 0, finalInductance));
                            output.VUnits = "H";
                            output.Commit();
                        }
                        catch (Exception)
                        {
                            throw new System.Exception("1740");
                        }

                    }// if testMinDataPoints
                }
            }
            catch (Exception)
            {
                throw new System.Exception("1740");
            }
            #endregion
        }

        /// <summary>
        /// Counts complete cycles from the current minima found between edge pairs and reports the
        /// widest spacing between them. Here edgeBuffer holds sample indices, not times. Returns
        /// false with null outputs when the current is null or there are no edges.
        /// </summary>
        public static bool calculatingNumberofDataPointsinaCycle(IEdges edges, double[] edgeBuffer, INormalizedVector currentWaveform, out double[] returnValues, out int[] maxEdgeIndexBuffer)
        {
            if (currentWaveform != null && (edgeBuffer.Length != 0) && (edges.Count != 0))
            {
                returnValues = new double[2];
                maxEdgeIndexBuffer = new int[edgeBuffer.Length];
                #region Local variables
                int i = -1;

                int indexEvenNumber = 0;
                int indexOddNumber = 0;

                int secondIndex = 0;

                int startIndex;
                double prev_indexDiff = 0;
                #endregion

                // When the first edge is rising, pairing starts at the second edge, so the first
                // interval examined begins at a falling edge.
                if ((edges.FirstEdgeDirection).ToString() == "Rising")
                {
                    startIndex = 1;
                }
                else
                    startIndex = 0;

                // If this fails, the buffer comes back null and the next line throws, which the
                // caller turns into "1740".
                findPeakMinValue(edgeBuffer, startIndex, currentWaveform, out maxEdgeIndexBuffer);


                // The widest spacing starts as the gap between the first two minima.
                prev_indexDiff = maxEdgeIndexBuffer[1] - maxEdgeIndexBuffer[0];

                int stepSize = edgeBuffer.Length;
                double finalDestinationEdge = edgeBuffer[stepSize - 1];


                i = 0;
                // Counting stops when a minimum comes within two samples of the last edge or the
                // next slot is still 0. At most half the slots are filled, so the unfilled zeros
                // end the loop. Example: edges at 10, 60, 110, 160 and 210 with a falling first
                // edge give minima m0 in 10–60 and m1 in 110–160, then zeros. That counts one
                // cycle, with spacing m1 − m0.
                while ((maxEdgeIndexBuffer[i] < finalDestinationEdge - 2) && (maxEdgeIndexBuffer[i + 1] != 0))
                {
                    if (prev_indexDiff < (maxEdgeIndexBuffer[(i + 1)] - maxEdgeIndexBuffer[i]))
                    {
                        prev_indexDiff = maxEdgeIndexBuffer[(i + 1)] - maxEdgeIndexBuffer[i];
                    }
                    indexOddNumber = indexOddNumber + 1;
                    secondIndex = secondIndex + 2;
                    i = i + 1;
                }
                double oneCuttleSamples = indexOddNumber;

                returnValues[0] = oneCuttleSamples;
                returnValues[1] = prev_indexDiff;
                return true;

            }
            returnValues = null;
            maxEdgeIndexBuffer = null;
            return false;


        }

        /// <summary>
        /// For each pair of edges, starting at startIndex and stepping two edges at a time, finds
        /// the sample with the lowest current and stores its index in the next slot. Edge positions
        /// are rounded up. Any exception, such as an index beyond the record, is written to the
        /// console and gives false with a null buffer.
        /// </summary>
        public static bool findPeakMinValue(double[] edgeBuffer, int startIndex, INormalizedVector currentWaveform, out int[] maxEdgeIndexBuffer)
        {
            try
            {

                maxEdgeIndexBuffer = new int[edgeBuffer.Length];

                int x1 = 0, x2 = 0, xmin = 0, xms1 = 0, i = 0, j = 0, j1 = 0, k = 0, k1 = 0;
                double minFinalValue = 0, yminTemp = 0;
                int stpSize = (int)edgeBuffer.Length;
                int startidx, stopIndex;

                for (i = 0; i < maxEdgeIndexBuffer.Length; i++)
                {
                    maxEdgeIndexBuffer[i] = 0;
                }



                k1 = 0;
                i = 0;
                // i and k both advance two edges per pair while k1 advances one slot, so pair n
                // fills slot n.
                while ((i + startIndex) < (stpSize - 1)) //for trigger point
                {

                    x1 = (int)Math.Ceiling(edgeBuffer[startIndex + k]);
                    x2 = (int)Math.Ceiling(edgeBuffer[startIndex + 1 + k]);

                    startidx = x1 + 1;
                    stopIndex = x2;

                    xms1 = xmin;
                    // The scan is seeded with current[x1] and then checks samples x1 + 1 through
                    // x2. Edges at 10.3 and 60.0 give x1 = 11 and x2 = 60.
                    minFinalValue = currentWaveform[x1];

                    j = x1;
                    while (j < stopIndex)
                    {
                        yminTemp = currentWaveform[startidx];
                        if (yminTemp < minFinalValue)
                        {
                            minFinalValue = yminTemp;
                            xmin = startidx;
                        }

                        startidx++;
                        j++;
                    }
                    // xmin carries over from the previous pair, so an unchanged value means no
                    // sample was lower than the seed; the interval's midpoint is used instead, (11
                    // + 60) / 2 = 35 in the example.
                    if (xmin == xms1)
                        xmin = (x1 + x2) / 2;

                    // A pair whose later edge rounds to 0 leaves its slot at 0.
                    if (x2 != 0)
                    {
                        maxEdgeIndexBuffer[k1] = xmin;
                    }

                    k = k + 2;
                    k1 = k1 + 1;
                    i = i + 2;
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                maxEdgeIndexBuffer = null;
                return false;
            }
        }

        /// <summary>
        /// Fits the running voltage integral against current by least squares and returns the
        /// slope, which equals L when the integral is L · i + c. Example: an integral of 0.002 · i
        /// + c at every sample gives 0.002 H. Returns false with 0 when either waveform is null.
        /// </summary>
        public static bool consideringAllDataPointfForInductanceCalculation(INormalizedVector voltageWaveform, INormalizedVector currentWaveform, out double finalInductance)
        {
            if ((currentWaveform != null) && (voltageWaveform != null))
            {
                int i = 0;
                double x1, x2;
                double sumcd_t = 0, sumid_t = 0, sumcd = 0, sumid = 0, avgd_t = 0,
                avgid = 0, summ_t = 0;
                double totalIntegField = 0, area = 0, time_Inc = 0;
                double rstVolt, fChrg, minValue, maxValue;
                int nom_vstep = (int)voltageWaveform.Count;
                double endTerminal;

                time_Inc = voltageWaveform.Horizontal.Spacing;

                int startTerminal = 0; ;
                endTerminal = nom_vstep - 1;

                fChrg = ((voltageWaveform[startTerminal]) + (voltageWaveform[startTerminal + 1])) / 2 * time_Inc;
                rstVolt = fChrg + ((voltageWaveform[startTerminal + 1]) + (voltageWaveform[startTerminal])) / 2 * time_Inc;
                maxValue = rstVolt;
                i = startTerminal;
                while (i < endTerminal)
                {
                    area = fChrg + ((voltageWaveform[i + 1]) + (voltageWaveform[i])) / 2 * time_Inc;
                    fChrg = area;
                    if (area > rstVolt)
                        rstVolt = area;

                    if (area < maxValue)
                        maxValue = area;

                    area = 0;
                    i++;
                }

                double[] voltValues = voltageWaveform.ToArray();

                fChrg = 0;
                i = startTerminal;
                // Turns voltValues into the running trapezoidal integral in place. Element i holds
                // the area up to sample i + 1, and the last element keeps its raw voltage and is
                // left out of the fit.
                while (i < endTerminal)
                {
                    area = fChrg + ((voltValues[i + 1]) + (voltValues[i])) / 2 * time_Inc;
                    fChrg = area;
                    voltValues[i] = fChrg;
                    area = 0;
                    i++;
                }

                int startPoint = 0;
                int endPoint = nom_vstep - 1;
                int numPointsToConsider = endPoint - startPoint;

                for (i = startPoint; i < endPoint; i++)
                {
                    x1 = currentWaveform[i];
                    x2 = voltValues[i];
                    sumid = sumid + x1;
                    summ_t = summ_t + x2;
                }

                // Means over the N − 1 points used in the fit.
                sumid = sumid / numPointsToConsider;
                summ_t = summ_t / numPointsToConsider;

                for (i = startPoint; i < endPoint; i++)
                {
                    x1 = currentWaveform[i];
                    x2 = voltValues[i];
                    sumcd_t = sumcd_t + ((x1 - sumid) * (x2 - summ_t));
                    sumcd = sumcd + ((x1 - sumid) * (x1 - sumid));
                }
                // The slope is the covariance of current and integral divided by the variance of
                // current. A constant current makes the denominator 0, and the double division
                // then gives a non-finite value rather than an exception.
                finalInductance = sumcd_t / sumcd;
                return true;
            }
            finalInductance = 0;
            return false;

        }

        /// <summary>
        /// Case-sensitive: only lowercase "ch1" to "ch4" map to 1 to 4, so "CH2" falls back to 1.
        /// </summary>
        private int ChannelnameTONumber(string channel)
        {
            // Method to retrieve the Channel Number from Channel Name (eg. Ch1 - 1)
            int chNum = 1;
            switch (channel)
            {
                case "ch1":
                    chNum = 1;
                    break;

                case "ch2":
                    chNum = 2;
                    break;
                case "ch3":
                    chNum = 3;
                    break;
                case "ch4":
                    chNum = 4;
                    break;
                default:
                    chNum = 1;
                    break;

            }
            return chNum;
        }

        /// <summary>
        /// Converts the voltage to 16-bit codes using the source channel's scale. It then
        /// integrates by the trapezoid rule from the first current minimum to one sample past the
        /// minimum at index numberOfCycles, storing running values as codes in place. Finally it
        /// decodes every index into voltArray with the integral's step and offset.
        /// </summary>
        private void integration(INormalizedVector voltageWaveform, INormalizedVector currentWaveform, int[] maxEdgeIndexBuffer, int numberOfCycles,  out double[] voltArray)
        {
            voltArray = voltageWaveform.ToArray();
            double lsb = 0;
            double offsetInNtv = 0;
            // A "ref" source is read over a VISA session closed in finally; other sources use the
            // stored gain and position at index channel number − 1.
            if (srcChannel.ToLower().Contains("ref"))
            {
                VISA session = null;
                try
                {
                    session = new VISA();
                    string address = "GPIB8::1::INSTR";
                    session.Open(address);
                    session.Write("data:source " + srcChannel);
                    session.Query("wfmoutpre:ymult?", out lsb);
                    session.Query("wfmoutpre:yoff?", out offsetInNtv);
                }
                finally
                {
                    if (session != null)
                        session.Close();
                }
            }
            else
            {
                int srcChNumber = ChannelnameTONumber(srcChannel) - 1;
                CISDBParameter ch1VerticalScale = CISDBClient.ISDBParameter["signalPathMgr.UIgain"];
                lsb = (ch1VerticalScale[srcChNumber].dValue) * (390.625 / 2500) * 0.01;
                CISDBParameter ch1VerticalOffset = CISDBClient.ISDBParameter["signalPathMgr.UIposition"];
                offsetInNtv = (ch1VerticalOffset[srcChNumber].SyncdValue) / 0.00015625;
            }
            offsetInNtv = offsetInNtv * lsb;
            short[] ntvVoltarray = new short[voltArray.Length];
            for (int ii = 0; ii < ntvVoltarray.Length; ii++)
            {
                ntvVoltarray[ii] = (short)((voltArray[ii] + offsetInNtv) / lsb);
            }


            #region for life cycle
            double time_Inc = 0;
            double x1, x2, maxValue, minValue;
            double sumcd_t = 0, sumid_t = 0, sumcd = 0, sumid = 0, avgd_t = 0, avgid = 0, summ_t = 0;
            double totalIntegField, area;
            double dispValue = 0;
            double nom_vstep = voltageWaveform.Count;

            time_Inc = voltageWaveform.Horizontal.Spacing;


            int startTerminal = maxEdgeIndexBuffer[0];
            // With one counted cycle and minima [35, 135], the window runs from 35 to 136, and the
            // loops below read samples up to index 136.
            int endTerminal = maxEdgeIndexBuffer[numberOfCycles] + 1;

            area = (voltageWaveform[startTerminal] + voltageWaveform[startTerminal + 1]) / 2 * time_Inc;
            // x1 starts at twice the first trapezoid and ends as the smallest running value, while
            // maxValue ends as the largest.
            x1 = area + ((voltageWaveform[startTerminal + 1]) + (voltageWaveform[startTerminal])) / 2 * time_Inc;
            maxValue = x1;
            for (int i = startTerminal; i < endTerminal; i++)
            {
                x2 = area + ((voltageWaveform[i + 1]) + (voltageWaveform[i])) / 2 * time_Inc;
                area = x2;
                if (x2 > maxValue)
                    maxValue = x2;

                if (x2 < x1)
                    x1 = x2;

                x2 = 0;
            }
            int  vPeak2Peak = 38400;
            // The span is split into 38400 steps and centred on zero so codes fit a short.
            // Example: running values from −0.1 to 0.3 give vOneLsb = 0.4/38400 and vOffset =
            // −0.1, so 0.3 is stored as 0.2 / vOneLsb = 19200.
            double vOneLsb = (maxValue - x1) / vPeak2Peak;
            double vOffset = -(maxValue + x1) / 2;

            area = 0;
            for (int i = startTerminal; i < endTerminal; i++)
            {
                area = area + (((ntvVoltarray[i + 1] * lsb - offsetInNtv) + (ntvVoltarray[i] * lsb - offsetInNtv)) / 2 * time_Inc);
                // Index i is replaced only after i and i + 1 have both been read, and i + 1 is
                // still a voltage code, so the in-place update is consistent.
                ntvVoltarray[i] = (short)((area + vOffset) / (vOneLsb));
            }
            for (int i = 0; i < ntvVoltarray.Length; i++)
            {
                voltArray[i] = ntvVoltarray[i] * vOneLsb - vOffset;
            }
            #endregion
        }

        /// <summary>
        /// For each offset i below minNumberOfDataPoints, averages current and integral at
        /// maxEdgeIndexBuffer[k] + i over the first numberOfCycles minima. Example: numberOfCycles
        /// 2 with minima starting 35 and 135 make point 0 the mean of samples 35 and 135. The
        /// averages overwrite the start of both input arrays. This is consistent because every read
        /// at offset i is at index i or later, and index i is written only after its reads.
        /// </summary>
        public void calculatePlotData(double[] voltWfm, double[] currWfm, int[] maxEdgeIndexBuffer, int numberOfCycles, int minNumberOfDataPoints)
        {
            List<double> listOfCrrWfm = new List<double>();
            List<double> listOfVltWfm = new List<double>();

            int i,k;
            double VTempValue;
            double CTempValue;
            double sumOfCurrWfmValues=0;
            double sumOfVoltWfmValues=0;
            double avgOfVoltWfmValues=0;
            double avgOfCurrWfmValues=0;
            double avgCurrWfmValue = 0;
            double avgVoltWfmValue = 0;
            double totalMaxEdges = numberOfCycles;

            for (i = 0; i < minNumberOfDataPoints; i++)
            {

                for (k = 0; k < totalMaxEdges; k++)
                {
                    CTempValue = currWfm[maxEdgeIndexBuffer[k] + i];
                    VTempValue = voltWfm[maxEdgeIndexBuffer[k] + i];
                    sumOfCurrWfmValues = sumOfCurrWfmValues + CTempValue;
                    sumOfVoltWfmValues = sumOfVoltWfmValues + VTempValue;
                }
                avgOfCurrWfmValues = (sumOfCurrWfmValues / totalMaxEdges);
                avgOfVoltWfmValues = (sumOfVoltWfmValues / totalMaxEdges);
                avgCurrWfmValue = avgOfCurrWfmValues;
                avgVoltWfmValue = avgOfVoltWfmValues;
                currWfm[i] = avgCurrWfmValue;
                voltWfm[i] = avgVoltWfmValue;
                sumOfCurrWfmValues = 0;
                avgCurrWfmValue = 0;
                avgVoltWfmValue = 0;
                sumOfVoltWfmValues = 0;
            }

            for (int index = 0; index < minNumberOfDataPoints; index++)
            {
                listOfCrrWfm.Add(currWfm[index]);
                listOfVltWfm.Add(voltWfm[index]);
            }
            // XArray ends up holding the averaged current and YArray the averaged voltage
            // integral, each minNumberOfDataPoints long.
            this.xArray = listOfCrrWfm.ToArray();
            this.yArray = listOfVltWfm.ToArray();
        }
    }
}
