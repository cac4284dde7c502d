/*
 * Derives magnetic core properties from a sampled voltage and current pair: peak flux density B,
 * remanence Br, coercive force Hc, maximum field strength H and ripple current, plus B-H plot
 * arrays. The scriptable entry point reads its options from the "test" settings section and can
 * fold secondary winding currents into the current by turns ratio. It finds edges on the edge
 * waveform through scripting-engine edge expressions and turns their times into sample indices.
 * findingCompleteCycles then picks one current peak per edge pair, and consecutive peaks bound the
 * cycles that calculateBH integrates into B and scales into H. calculateBH passes the converted
 * arrays to findZeroCrossing, which selects the cycle with the largest B, reads Br and Hc there
 * and stores the results and that cycle number in fields. plotDataConversion reads that stored
 * cycle number, so it has to run after calculateBH.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Results of the latest magneticPropertyAlgorithm call stay in the fields below and are read
    /// through the properties and the two plot-array getters.
    /// </summary>
    public class magneticPropertyAlgorithmPWR : BasePowerAlgorithm
    {
        // magnetic property algorithm
        int maxBCycle;

        /// <summary>
        /// Largest B of the chosen cycle, already in tesla or gauss and including the per-cycle B
        /// offset added in calculateBH.
        /// </summary>
        double peakSaturFluxDensity;
        /// <summary>
        /// B read one sample before the H zero crossings of the chosen cycle; of the two candidates
        /// the one with the larger magnitude is kept, sign included.
        /// </summary>
        double remnanceFluxDensity;
        /// <summary>
        /// H read one sample before the B zero crossings of the chosen cycle, larger magnitude of
        /// two; left at 1 when the B range spans zero but the search does not find exactly two
        /// crossings.
        /// </summary>
        double coerciveForce;
        /// <summary>
        /// Largest H within the chosen cycle, exposed as Hmax.
        /// </summary>
        double maxCoerciveForce;

        /// <summary>
        /// Largest current peak-to-peak range seen over all cycles, in the input current units,
        /// taken before that cycle's samples are scaled to H.
        /// </summary>
        double rippleCurrent;
        /// <summary>
        /// Each flag is set true only when findZeroCrossing finds exactly two zero crossings of the
        /// matching quantity in the chosen cycle.
        /// </summary>
        bool isRemnance;
        bool isCoercive;

        /// <summary>
        /// Last ID passed to a plot-array getter, cast to StateForPlot.
        /// </summary>
        private StateForPlot state;

        /// <summary>
        /// Unprocessed voltage and current samples copied at the start of the entry point.
        /// </summary>
        double[] volWfmPlot;
        double[] currWfmPlot;
        /// <summary>
        /// H (x) and B (y) of every analysed cycle, concatenated by plotDataConversion.
        /// </summary>
        double[] xArray;
        double[] yArray;
        /// <summary>
        /// H (x) and B (y) of the single cycle with the largest B.
        /// </summary>
        double[] bPeakXArray;
        double[] bPeakYArray;

        bool instance;
        /// <summary>
        /// Both units change to Gauss and Oe inside calculateBH when settings ask for CGS; BUnit is
        /// then written to the output as its vertical unit.
        /// </summary>
        public string BUnit { get { return this.bUnit; } set { this.bUnit = value; } } //T and ampere-turns/meter
        public string HUnit { get { return this.hUnit; } set { this.hUnit = value; } }

        /// <summary>
        /// ID is cast to StateForPlot: all returns B of every cycle, bpeak returns B of the
        /// largest-B cycle, any other value returns null. Arrays are null before the first
        /// completed run.
        /// </summary>
        public double[] GetPlotArrayY(int ID)
        {
            state = (StateForPlot)ID;
            switch (state)
            {
                case StateForPlot.all:
                    return yArray;
                case StateForPlot.bpeak:
                    return bPeakYArray;
                default:
                    return null;
            }
        }
        public double[] VolWfmPlot { get { return this.volWfmPlot; } set { this.volWfmPlot = value; } }
        public double[] CurrWfmPlot { get { return this.currWfmPlot; } set { this.currWfmPlot = value; } }
        /// <summary>
        /// Counterpart of GetPlotArrayY returning H; the same ID gives x values that pair sample by
        /// sample with that call's y values.
        /// </summary>
        public double[] GetPlotArrayX(int ID)
        {
            state = (StateForPlot)ID;
            switch (state)
            {
                case StateForPlot.all:
                    return xArray;
                case StateForPlot.bpeak:
                    return bPeakXArray;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Read these after a completed run. Br and Hc are meaningful only when isRem and isCoerc
        /// are true; no code here resets them, so they otherwise keep what an earlier run or the
        /// defaults left there.
        /// </summary>
        public double Bpeak { get { return this.peakSaturFluxDensity; } }
        public double Br { get { return this.remnanceFluxDensity; } }
        public double Hc { get { return this.coerciveForce; } }
        public double Hmax { get { return this.maxCoerciveForce; } }
        public double IRipp { get { return this.rippleCurrent; } }
        public bool isRem { get { return this.isRemnance; } }
        public bool isCoerc { get { return this.isCoercive; } }
        public double[] XArray { get { return this.xArray; } }
        public double[] YArray { get { return this.yArray; } }
        public double[] BPeakXArray { get { return this.bPeakXArray; } set { this.bPeakXArray = value; } }
        public double[] BPeakYArray { get { return this.bPeakYArray; } set { this.bPeakYArray = value; } }

        /// <summary>
        /// Unit is held here, but the calculation reads its unit system from the magpropunits
        /// setting; FilePath is overwritten by the entry point when it writes the net current file.
        /// </summary>
        string bUnit = "T", hUnit = "AT/m", mUnit = "si", mFilePath = "";
        bool sequenceModeFreeRun;
        /// <summary>
        /// Constructor
        /// </summary>
        public magneticPropertyAlgorithmPWR()
        {
            if (!instance)
            {
                instance = true;
            }
        }

        /// <overloads>Unit</overloads>
        ///<param name ="info">System Unit in SI or CGS</param>
        public string Unit { get { return mUnit; } set { mUnit = value; } }

        /// <overloads>Path</overloads>
        ///<param name ="info">Path of the file to be operated on.</param>
        public string FilePath { get { return mFilePath; } set { mFilePath = value; } }

        /// <summary>
        /// When true, the entry point skips writing the net current waveform file.
        /// </summary>
        public bool SequenceModeFreeRun { get { return this.sequenceModeFreeRun; } set { this.sequenceModeFreeRun = value; } }
        /// <summary>
        /// Script Entry Point
        /// </summary>
        [BeltaraScriptable("magneticPropertyAlgorithm")]
        public void magneticPropertyAlgorithm(ISettings settings, IRange context, IResultCollection output,
                                                    INormalizedVector voltageWaveform, INormalizedVector currentWaveform,
                                                    INormalizedVector edgeWaveform, List<INormalizedVector> tempList,
                                                    List<int> turnsList)
        {
            // UI Settings;
            double referenceMagnitude;//Reference Level
            double hysteresis;
            // Only the case of all three inputs being null is caught here; the error code travels
            // as the exception message.
            if (currentWaveform == null && voltageWaveform == null && edgeWaveform == null)
            {
                output.Add(new Result(0, 0, 0, "null waveform"));
                throw new Exception("1004");
            }

            // VolWfmPlot and CurrWfmPlot keep these unprocessed samples; the plot arrays built at
            // the end are separate arrays.
            volWfmPlot = voltageWaveform.ToArray();
            currWfmPlot = currentWaveform.ToArray();

            // "Multiple" here makes tempList and turnsList take part in building the current.
            String numTurnsTestType = settings.GetString("test", "numwindings", "Single") as String;

            String referenceType = settings.GetString("test", "refleveltype", "Percentage") as String; // Percentage or Voltage
            // With refleveltype Percentage both numbers are percentages of the edge waveform's
            // range; otherwise they go into the edge expression unchanged.
            referenceMagnitude = (double)settings.GetNumber("test", "reflevel", 50);
            hysteresis = (double)settings.GetNumber("test", "hysteresis", 10);

            Boolean edgeSourceIsCurrent = settings.GetBoolean("test", "edgesourceiscurr", true);

            // Peak-to-peak of the edge waveform; samples from -2 to 3 give 5.
            double edgewfmrange = Enumerable.Max(edgeWaveform.ToArray()) - Enumerable.Min(edgeWaveform.ToArray());
            bool iscursor = settings.GetBoolean("test", "iscursor", false);
            // Cursor positions are treated as percentages of the record length, see the conversion
            // below.
            double cursor1position = (double)settings.GetNumber("test", "cursor1position", 1);
            double cursor2position = (double)settings.GetNumber("test", "cursor2position", voltageWaveform.Count - 1);
            int voltageWfmCount = (int)voltageWaveform.Count;
            double[] voltageWfmDoubleArr = voltageWaveform.ToArray();
            double[] currentWfmDoubleArr = currentWaveform.ToArray();
            double[] currentTempWfmDoubleArr = currentWfmDoubleArr;
            int index = 0;
            // Each secondary waveform in tempList is added with its own turn count taken from
            // turnsList at the same position, so turnsList needs at least as many entries as
            // tempList.
            if (numTurnsTestType == "Multiple")
            {
                foreach (INormalizedVector secWfm in tempList)
                {
                    // AddWaveform writes into the array it is given, so currentWfmDoubleArr and
                    // currentTempWfmDoubleArr end up as the same, updated array.
                    AddWaveform(settings, turnsList[index], currentWfmDoubleArr, secWfm, out currentTempWfmDoubleArr);
                    currentWfmDoubleArr = currentTempWfmDoubleArr;
                    index++;
                }
                currentWfmDoubleArr = currentTempWfmDoubleArr;
            }

            #region Writing into .wfm file
            // The net current is saved only in Multiple mode and outside free-run; any exception
            // from the folder or file work is caught and not rethrown, so the analysis carries on.
            try
            {
                if (!sequenceModeFreeRun)
                {
                    if (numTurnsTestType == "Multiple")
                    {
                        FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                    "Zalrotor", "BeltaraApplications", "Advanced Power Analysis", "MagneticProperty");

                        if (!Directory.Exists(FilePath))
                        {
                            Directory.CreateDirectory(FilePath);
                        }

                        // Fixed file name joined with a backslash, so the path uses the Windows
                        // separator.
                        FilePath = FilePath + "\\NetMagCurrent.wfm";
                        // The summed samples are copied into a NormalizedVector because
                        // Writer.Write takes that type.
                        INormalizedVector wfmVector = new NormalizedVector();
                        int iCount = currentWfmDoubleArr.Length;

                        wfmVector.Count = iCount;

                        for (int i = 0; i < iCount; i++)
                        {
                            wfmVector[i] = currentWfmDoubleArr[i];
                        }

                        if (!String.IsNullOrEmpty(FilePath))
                        {
                            // An older file is removed so the writer starts from an empty target.
                            if (System.IO.File.Exists(FilePath))
                                System.IO.File.Delete(FilePath);

                            Writer.Write(wfmVector, FilePath);
                        }
                        wfmVector = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            #endregion
            // Sample window used to select edges, defaulting to the whole record; with cursors at
            // 20 and 80 on 10000 samples it becomes 2000 to 8000.
            int temp = 1;
            int countDiff = (int)voltageWaveform.Count - 1;
            //Arranging Data when Cursors are applied on the Screen
            if (iscursor)
            {
                temp = (int)(cursor1position * voltageWfmCount) / 100;
                countDiff = (int)(cursor2position * voltageWfmCount) / 100;
            }
            #region Findout the hysteresis Voltage
            double referencevalue;
            double hysteresisvalue;
            IEdges edgesFinding;
            double[] edgeRefalreadyTaken;
            bool istemp = false;
            // Example: edge waveform from -2 to 3 with reflevel 50 and hysteresis 10 gives a
            // reference of 0.5 and a hysteresis of 0.5; edges are then found at 0.5, at 0 and at
            // 1.0.
            if (referenceType == "Percentage")
            {
                referencevalue = (referenceMagnitude * edgewfmrange) / 100 + Enumerable.Min(edgeWaveform.ToArray());
                hysteresisvalue = (hysteresis * edgewfmrange) / 100;

                string edgestring = "[MREF= " + referencevalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + hysteresisvalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                edgesFinding = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring, edgeWaveform);

                // Lower level, reference minus hysteresis, used to refine falling edges.
                referencevalue = referencevalue - hysteresisvalue;
                string edgestring1 = "[MREF= " + referencevalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + hysteresisvalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                IEdges edgefindingF = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring1, edgeWaveform);

                // Adding twice the hysteresis moves from the lower level to reference plus
                // hysteresis, used to refine rising edges.
                referencevalue = referencevalue + 2 * hysteresisvalue;
                string edgeringstring2 = "[MREF= " + referencevalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + hysteresisvalue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                IEdges edgeFindingRise = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgeringstring2, edgeWaveform);

                // Any of the three searches finding no edge stops the run with code 1795.
                if (edgesFinding.Count == 0 || edgefindingF.Count == 0 || edgeFindingRise.Count == 0)
                {
                    throw new Exception("1795");
                }

                //converting to edges
                EdgeDirection[] directions = edgesFinding.Direction.ToArray();
                // Pairing by position needs all three searches to return the same count; each
                // falling edge time then becomes the midpoint of the main and lower-level times,
                // e.g. 1.0e-3 s and 1.2e-3 s give 1.1e-3 s.
                edgeRefalreadyTaken = new double[edgesFinding.Count];
                List<int> EdgeCount = new List<int>() { edgesFinding.Count, edgefindingF.Count, edgeFindingRise.Count };

                if (Enumerable.Count(Enumerable.Distinct(EdgeCount)) == 1)
                {
                    for (int j = 0; j < edgesFinding.Count; j++)
                    {
                        if (directions[j].ToString() == "Falling")
                        {
                            // A companion time of exactly zero sets istemp, which later discards
                            // every midpoint and falls back to the raw edge times.
                            if (edgefindingF[j].Value != 0)
                            {
                                edgeRefalreadyTaken[j] = ((edgesFinding[j].Value - edgefindingF[j].Value) / 2) + (edgefindingF[j].Value);
                            }
                            else
                            {
                                istemp = true;
                                edgeRefalreadyTaken[j] = edgesFinding[j].Value;
                            }
                        }
                    }
                    for (int i = 0; i < edgesFinding.Count; i++)
                    {
                        if (directions[i].ToString() == "Rising")
                        {

                            // Rising edges use the upper-level search for the midpoint in the same
                            // way.
                            if (edgeFindingRise[i].Value != 0)
                            {

                                edgeRefalreadyTaken[i] = (edgesFinding[i].Value - edgeFindingRise[i].Value) / 2 + (edgeFindingRise[i].Value);
                            }
                            else
                            {
                                istemp = true;
                                edgeRefalreadyTaken[i] = edgesFinding[i].Value;
                            }
                        }
                    }
                }
                else
                {
                    // Counts differ, so entries cannot be paired by position; the raw edge times
                    // are used.
                    edgeRefalreadyTaken = edgesFinding.ToArray();
                }
            }
            else
            {
                // Absolute level: reflevel and hysteresis are passed as given, and a single search
                // supplies the edge times.
                string edgestring = "[MREF= " + referenceMagnitude.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + hysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                edgesFinding = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring, edgeWaveform);
                edgeRefalreadyTaken = edgesFinding.ToArray();
            }

            // One unusable companion edge is enough to replace the whole corrected set with the
            // raw main edge times.
            if (istemp)
            {
                edgeRefalreadyTaken = edgesFinding.ToArray();
            }
            //Converted to edges
            double[] edges = new double[edgesFinding.Count + 1];
            int maxxCycleStartIndex = 0;
            int maxxCycleEndIndex = edges.Length - 1;
            for (int j = 0; j < edgesFinding.Count; j++)
            {
                edges[j] = voltageWaveform.Horizontal.ValueToIndex(edgeRefalreadyTaken[j]);//To Find the counter from the Edgedata(0.0,0.2 value)
            }

            // In cursor mode, a first edge lying after both window bounds means no edge falls in
            // the window, reported as 1801.
            if (edges[0] > temp && edges[0] > countDiff)
            {
                if (iscursor)
                {
                    throw new Exception("1801");
                }
            }
            // Start becomes the first edge past temp whose predecessor lies before it, end the
            // last edge before countDiff; e.g. edges 500, 1500, 2500, 3500 with window 1000 to
            // 3000 give start 1 and end 2.
            for (int i = 1; i < edges.Length; i++)
            {

                if (edges[i] > temp && edges[i - 1] < temp)
                {
                    maxxCycleStartIndex = i;
                }
                // Reaching a non-positive entry, normally the spare trailing slot, makes the
                // previous edge the end.
                if (edges[i] > 0)//peak
                {
                    if ((edges[i] > countDiff) && (edges[i - 1] < countDiff))
                    {
                        maxxCycleEndIndex = i - 1;
                        break;
                    }
                }
                else
                {
                    maxxCycleEndIndex = i - 1;
                    break;
                }

            }

            // In cursor mode, an end edge lying before both bounds means the window holds no
            // usable edge, reported as 1801.
            if (edges[maxxCycleEndIndex] < temp && edges[maxxCycleEndIndex] < countDiff)
            {
                if (iscursor)
                {
                    throw new Exception("1801");
                }
            }

            // Without cursors the scan result is replaced by the full set of detected edges.
            if (!iscursor)
            {
                maxxCycleStartIndex = 0;
                maxxCycleEndIndex = edgesFinding.Count - 1;
            }
            //Find out startStopindex with the help of edgeDirection
            double[] maximumCycleRange = new double[maxxCycleEndIndex - maxxCycleStartIndex + 1];
            EdgeDirection[] directions1 = new EdgeDirection[maxxCycleEndIndex - maxxCycleStartIndex + 1];
            int k = 0;
            for (int i = maxxCycleStartIndex; i <= maxxCycleEndIndex; i++)
            {
                maximumCycleRange[k] = edges[i];
                directions1[k] = edgesFinding.Direction[i];
                k++;
            }
            edges = maximumCycleRange;
            // An empty selection stops the run with code 1795.
            int numberOfCycles1 = edges.Length;
            if (numberOfCycles1 == 0)
            {
                throw new Exception("1795");
            }
            #endregion

            //To find out the max peaks which occurs in single Cycle
            #region Cycle Algorithm to detect the max peaks which occurs in GoldenWFM
            double[] peakIndexArray;
            int numberOfCycles;
            // findingCompleteCycles also shifts some entries of edges by one sample in place;
            // edges and maximumCycleRange are the same array here, so calculateBH receives the
            // shifted values.
            findingCompleteCycles(settings, directions1, edges, voltageWfmDoubleArr, currentWfmDoubleArr, out peakIndexArray, out numberOfCycles);
            #endregion

            double[] resultValues;
            double currSlope = 0.0;

            //To Calculate B-H Plot
            calculateBH(settings, voltageWaveform, voltageWfmDoubleArr, currentWfmDoubleArr, edgesFinding, maximumCycleRange, peakIndexArray,
                            numberOfCycles, out resultValues, out voltageWfmDoubleArr, out currentWfmDoubleArr);


            // Entry 0 of resultValues is the peak B of the chosen cycle, whatever the variable
            // name suggests.
            currSlope = resultValues[0];

            // The same value is added once per cycle.
            for (int j = 0; j < numberOfCycles; j++)
            {
                output.Add(new Result(0, 0, 0, currSlope));
            }

            output.VUnits = bUnit;
            output.Commit();

            // plotDataConversion depends on maxBCycle, which findZeroCrossing inside calculateBH
            // has just set.
            plotDataConversion(voltageWfmDoubleArr, currentWfmDoubleArr, peakIndexArray, numberOfCycles);

        }
        #region inbuiltFunctions
        /* integration function
         * 
         */
        public static void Integrate(INormalizedVector waveform, out double[] voltageIntegralData)
        {
            double[] arrayData = waveform.ToArray();
            double[] intArray = new double[arrayData.Length];

            double resolution = waveform.Horizontal.Spacing;
            voltageIntegralData = new double[arrayData.Length];

            double sum = 0;
            for (int i = 0; i < intArray.Length; i++)
            {
                sum = sum + (0.5 * resolution * arrayData[i]);
                voltageIntegralData[i] = sum;

            }
        }

        /// <summary>
        /// Pairs window edges two by two and stores, for each pair, the sample index of the largest
        /// current between them; consecutive stored indices bound the cycles used by calculateBH.
        /// Returns false with a null array and zero cycles when either waveform is null.
        /// </summary>
        public bool findingCompleteCycles(ISettings settings, EdgeDirection[] directions, double[] edgeBuffer, double[] voltWfm, double[] currWfm,
                                            out double[] peakIndexArray, out int numberOfCycles)
        {
            if ((currWfm != null) && (voltWfm != null))
            {
                bool iscursor = settings.GetBoolean("test", "iscursor", false);
                bool edgeSourceIsCurrent = settings.GetBoolean("test", "edgesourceiscurr", true);
                bool ispfc = settings.GetBoolean("test", "ispfc", false);
                int startforCurr;
                int stopforCurr;
                int startMain = 0;
                if (directions[0].ToString() == "Rising")
                {
                    startMain = 1;//starting after first falling edge
                }
                else
                {
                    startMain = 2;//starting after rising-falling edge
                }
                // Ede becomes 2 for an odd number of window edges and 1 for an even number; only
                // the falling-first, non-current branch reads it.
                int Ede = edgeBuffer.Length % 2;
                if (Ede == 1)
                {
                    Ede = 2;
                }
                else
                {
                    Ede = 1;
                }

                // Example: 9 edges starting with a rising one give a start of 0 and (9 - 0) / 2 -
                // 1 = 3 cycles; 8 edges starting with a falling one give a start of 1 and (8 - 1)
                // / 2 - 1 = 2 cycles.
                if (edgeSourceIsCurrent)
                {
                    if (directions[0].ToString() == "Rising")
                    {
                        startforCurr = 0;
                        stopforCurr = (edgeBuffer.Length - startforCurr) / 2;
                        numberOfCycles = stopforCurr - 1;
                        startMain = 0;
                    }
                    else
                    {
                        startforCurr = 1;
                        stopforCurr = (edgeBuffer.Length - startforCurr) / 2;
                        numberOfCycles = stopforCurr - 1;
                        startMain = 1;//starting after FALLING edge
                    }
                }
                else
                {
                    // The cycle count here uses an offset of one edge while the pairing itself
                    // still starts at entry 0.
                    if (directions[0].ToString() == "Rising")
                    {
                        startMain = 1;
                        stopforCurr = (edgeBuffer.Length - startMain) / 2;
                        numberOfCycles = stopforCurr - 1;
                        startMain = 0;//starting after FALLING edge
                    }
                    else
                    {
                        if (Ede == 1)
                        {
                            startforCurr = 1;
                            stopforCurr = (edgeBuffer.Length - startforCurr) / 2;
                        }
                        else
                        {
                            startforCurr = 2;
                            stopforCurr = (edgeBuffer.Length - startforCurr) / 2;
                        }
                        numberOfCycles = stopforCurr - 1;
                        startMain = 1;
                    }
                }
                int startArrayIndex = 0;
                int stopArrayIndex = 0;
                // Fewer than one complete cycle: 1803 when cursors limit the data, 1804 for the
                // whole record.
                if (numberOfCycles <= 0)
                {
                    if (iscursor)
                    {
                        throw new Exception("1803");//this portion of wfm is not good for processing
                    }
                    else
                    {
                        throw new Exception("1804");//given wfm is not good to process
                    }
                }

                int edgeBufferLength = edgeBuffer.Length;
                // Sized for the edge count; only as many entries as there are edge pairs get
                // filled, the rest stay 0.
                peakIndexArray = new double[edgeBufferLength];
                int maxcycleIndex;
                int edgeStartIndex = (int)edgeBuffer[startMain];//updating the edge index
                startArrayIndex = startMain;
                // Walks edge pairs (start, start + 1); with 9 edges from entry 0 the pairs are
                // 0-1, 2-3, 4-5 and 6-7, the last edge has no partner, and 4 peaks bound 3 cycles.
                for (; startArrayIndex < edgeBufferLength; startArrayIndex += 2)
                {
                    if (startArrayIndex + 2 <= edgeBufferLength)
                    {
                        // Each pair after the first has its start edge moved one sample later, and
                        // that value is written back into edgeBuffer, which the caller keeps
                        // using.
                        if (startArrayIndex != startMain)
                        {
                            edgeStartIndex = (int)edgeBuffer[startArrayIndex];
                            edgeBuffer[startArrayIndex] = edgeStartIndex + 1;
                        }
                        double val;
                        // finds the maximum peak between 2 edges and the maximum value and the current value
                        calculateMax(currWfm, (int)edgeBuffer[startArrayIndex], (int)edgeBuffer[startArrayIndex + 1], out maxcycleIndex, out val);
                        if (stopArrayIndex == 1757)
                        {
                            System.Console.Write("Here");
                        }
                        peakIndexArray[stopArrayIndex] = maxcycleIndex;
                        stopArrayIndex++;
                    }

                }

                return true;
            }
            else
            {
                numberOfCycles = 0;
                peakIndexArray = null;
                return false;
            }
        }

        // calculate max and min
        public bool calculateMax(double[] inpWfm, int startIndex, int stopIndex, out int maxIndex, out double maxData)
        {
            if (inpWfm != null)
            {
                maxData = inpWfm[startIndex];
                maxIndex = startIndex;   //To find out the maximum value from the particular cycle

                for (int i = startIndex; i < stopIndex; i++)    //Find Max Peak in given data
                {
                    if (maxData < inpWfm[i])
                    {
                        maxData = inpWfm[i];
                        maxIndex = i;
                    }
                }
                return true;
            }
            else
            {
                maxIndex = int.MinValue;
                maxData = double.MinValue;
                return false;
            }

        }

        // gives the average value
        public static bool calculateAvg(INormalizedVector inpWaveform, int startIndex, int stopIndex, out double avgData, out double maxValue, out double minValue)
        {
            if (inpWaveform != null)
            {
                double total = 0;

                maxValue = inpWaveform[startIndex];
                minValue = inpWaveform[startIndex];

                double tempVariable;
                for (int i = startIndex; i <= stopIndex; i++)
                {
                    tempVariable = inpWaveform[i];
                    total += tempVariable;
                    if (maxValue < tempVariable)
                    {
                        maxValue = tempVariable;
                    }
                    if (minValue > tempVariable)
                    {
                        minValue = tempVariable;
                    }
                }
                avgData = total / ((stopIndex - startIndex) + 1);
                return true;
            }
            else
            {
                avgData = 0;
                maxValue = double.MinValue;
                minValue = double.MaxValue;
                return false;
            }
        }
        /// <summary>
        /// Array overload used throughout calculateBH and findZeroCrossing; the loop visits
        /// startIndex through stopIndex - 1, so maximum and minimum exclude the stop sample.
        /// </summary>
        public static bool calculateAvg(double[] inpWaveform, int startIndex, int stopIndex, out double avgData, out double maxValue, out double minValue)
        {
            if (inpWaveform != null)
            {
                double total = 0;

                maxValue = inpWaveform[startIndex];
                minValue = inpWaveform[startIndex];

                double tempVariable;
                for (int i = startIndex; i < stopIndex; i++)
                {
                    tempVariable = inpWaveform[i];
                    total += tempVariable;
                    if (maxValue < tempVariable)
                    {
                        maxValue = tempVariable;
                    }
                    if (minValue > tempVariable)
                    {
                        minValue = tempVariable;
                    }
                }
                avgData = total / ((stopIndex - startIndex) + 1);
                return true;
            }
            else
            {
                avgData = 0;
                maxValue = double.MinValue;
                minValue = double.MaxValue;
                return false;
            }
        }

        /// <summary>
        /// Converts the cycles bounded by consecutive peakIndexArray entries into B and H, so it
        /// needs numberOfCycles + 1 valid peaks. Per cycle it integrates the DC-free voltage,
        /// centres the integral, adds a B offset derived from a flux-versus-current slope, then
        /// divides flux by N·A and multiplies current by N/l. Returns false with null outputs when
        /// the current array or voltage waveform is null.
        /// </summary>
        public bool calculateBH(ISettings settings, INormalizedVector voltageWaveform, double[] voltWfm, double[] currWfm, IEdges edges,
                                    double[] edgeBuffer, double[] peakIndexArray, int numberOfCycles, out double[] returnValuesBH, out double[] voltWfmOut, out double[] currWfmOut)
        {
            if (currWfm != null && voltageWaveform != null)
            {
                //User Input
                double noOfTurnsPrimary = (double)settings.GetNumber("test", "noOfTurnsprimary", 1);//primary Turns
                string magPropUnits = settings.GetString("test", "magpropunits", "SI") as String; //CGS:SI
                // CGS switches the shared unit fields, which the entry point then reports.
                if (magPropUnits == "CGS")
                {
                    bUnit = "Gauss";
                    hUnit = "Oe";
                }
                double crossSectionArea = (double)settings.GetNumber("test", "crosssectionarea", 1);
                double length = (double)settings.GetNumber("test", "length", 1);
                bool edgeSourceIsCurrent = settings.GetBoolean("test", "edgesourceiscurr", true);

                double[][] scaleAndOffset = new double[numberOfCycles][];
                for (int j = 0; j < numberOfCycles; j++)
                {
                    scaleAndOffset[j] = new double[2];
                }
                double currentSlope = 0.0;

                double[] maxVoltOfCycle = new double[numberOfCycles];
                double[] minVoltOfCycle = new double[numberOfCycles];

                // CGS inputs are taken as cm² and cm and brought to m² and m before use.
                if (magPropUnits == "CGS")
                {
                    crossSectionArea *= 1E-4;
                    length *= 1E-2;
                }

                // Example: 10 turns, 1e-4 m² and 0.05 m give N·A = 1e-3 and N/l = 200, so 0.5 A
                // becomes 100 A/m.
                double valueToMultiple = noOfTurnsPrimary * crossSectionArea;
                double valueToDivide = noOfTurnsPrimary / length;
                double currMaxInSingleCycle = 0.0;
                double maxValueInSingleCycle = 0.0;
                int encounteredFirst = 0;
                double maxValueInSingleCycle1 = 0;
                // Starts from a fresh copy of the voltage waveform, so the array passed in as
                // voltWfm is not read.
                voltWfm = voltageWaveform.ToArray();
                double avgData;
                double maxValueInsingleCycle;
                double minValueInsingleCycle;
                double storevalue = 0;
                // The mean voltage between the first and last peak is subtracted across that span,
                // removing DC so the integral does not drift; a sample of 1.0 V with a mean of 0.2
                // V becomes 0.8 V.
                calculateAvg(voltWfm, (int)peakIndexArray[0], (int)peakIndexArray[numberOfCycles], out avgData, out maxValueInsingleCycle, out minValueInsingleCycle);
                double diffvalue = 0;
                double avgvaluesaved = avgData;
                double minvaluesaved = maxValueInsingleCycle;
                double maxvaluesaved = minValueInsingleCycle;
                int count;
                for (count = (int)peakIndexArray[0]; count < (int)peakIndexArray[numberOfCycles]; count++)
                    {
                        diffvalue = voltWfm[count] - avgvaluesaved;
                        voltWfm[count] = diffvalue;
                    }
                double[] tempvolt = new double[voltWfm.Length]; //It is used to temporarily storing the change in Voltage Waveform

                #region Integrate,scaling and offsetting for all Cycles
                // integrates the voltage, scaling factors are done in this loop.
                for (int cycleCtr = 0; cycleCtr < numberOfCycles; cycleCtr++)
                {
                    // The voltage and current at the cycle's end peak are saved because this cycle
                    // overwrites that sample, while the next cycle starts its integration from it;
                    // both are put back at the end of the loop body.
                    int currIndex = (int)peakIndexArray[cycleCtr + 1];//To draw the line when the Edge Semantic is not 50% and in the case of Falling
                    maxValueInSingleCycle = voltWfm[currIndex];
                    currMaxInSingleCycle = currWfm[currIndex];
                    double[] values;
                    // Overwrites this cycle's span of voltWfm with the running trapezoid integral
                    // of voltage over time and returns the same array as tempvolt.
                    performContinuousIntegration(voltWfm, voltageWaveform, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], out values, out tempvolt);

                    scaleAndOffset[cycleCtr][0] = values[0];
                    scaleAndOffset[cycleCtr][1] = values[1];
                    voltWfm = tempvolt;

                    #region Variable Other Required
                    double[] returnValues;
                    double maxValueInSingleCycle123, minValueInSingleCycle123, avgValues;
                    int peakIndex = (int)peakIndexArray[cycleCtr];
                    int peakIndex1 = (int)peakIndexArray[cycleCtr + 1];

                    // The mean of the integrated cycle is subtracted across the cycle so the flux
                    // swings about zero; an integral from 0 to 4e-4 V·s with mean 2e-4 becomes
                    // -2e-4 to 2e-4.
                    calculateAvg(voltWfm, peakIndex, peakIndex1, out avgValues, out maxValueInSingleCycle123, out minValueInSingleCycle123);
                    returnValues = new double[2];
                    double changedValues = 0, assignvalues1 = 0, assignvalues2 = 0;
                    double avgvalue = avgValues, maxvalue = maxValueInSingleCycle123, minvalue = minValueInSingleCycle123;
                    double maxMinDiff = avgvalue - minvalue, maxMaxDiff = maxvalue - avgvalue;
                    int count1 = 38400;

                    double sf = (maxMinDiff + maxMaxDiff) / count1;

                    double os = (maxMinDiff - maxMaxDiff) / 2;

                    returnValues[0] = sf;

                    returnValues[1] = os;

                    for (count = peakIndex; count <= peakIndex1; count++)
                    {
                        changedValues = voltWfm[count];
                        assignvalues2 = changedValues - avgvalue;
                        voltWfm[count] = assignvalues2;
                    }

                    scaleAndOffset[cycleCtr][0] =returnValues[0];
                    scaleAndOffset[cycleCtr][1] = returnValues[1];
                    #endregion
                    #region peakSaturFluxDensity & currentSlope
                    // Current-edge case: thresholds sit at mid-range of the cycle's current, 10%
                    // of the range either side; current from -1 to 3 A gives 1 A with limits 0.6
                    // and 1.4 A.
                    if (edgeSourceIsCurrent)
                    {
                        double iEddy = 10.0;
                        double iMax = 0.0, iMin = 0.0, iAverage = 0.0;
                        calculateAvg(currWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], out iAverage, out iMax, out iMin);
                        double iQuad = iMax - iMin;
                        // storevalue keeps the largest current range across cycles and later
                        // becomes the ripple current.
                        if (encounteredFirst == 0)
                        {
                            storevalue = iQuad;
                            encounteredFirst = 1;

                        }
                        else
                        {
                            encounteredFirst = 1;
                            if (storevalue < iQuad)
                            {
                                storevalue = iQuad;
                            }
                        }


                        double iThreshold = iMin + (50 * iQuad) / 100.0;
                        double iLower = iThreshold - (iEddy * iQuad) / 100;
                        double iUpper = iThreshold + (iEddy * iQuad) / 100;
                        iEddy = iQuad / 10.0;
                        // The first two window edges, offset by the cycle's starting peak, seed
                        // the searches; which one seeds the falling search depends on the
                        // direction of the first detected edge.
                        bool bFlag = edges.FirstEdgeDirection.ToString().Equals("Rising");
                        int startPoint = 0, endPoint = 0;
                        if (!bFlag)
                        {
                            startPoint = (int)(edgeBuffer[0] + peakIndexArray[cycleCtr]);
                            endPoint = (int)(edgeBuffer[1] + peakIndexArray[cycleCtr]);
                        }
                        else
                        {
                            startPoint = (int)(edgeBuffer[1] + peakIndexArray[cycleCtr]);
                            endPoint = (int)(edgeBuffer[0] + peakIndexArray[cycleCtr]);
                        }
                        int tempFallCurrentStartIndex, tempFallCurrentStopIndex;
                        int tempRiseCurrentStartIndex, tempRiseCurrentStopIndex;
                        // Each search widens from its seed to the samples that pass the upper and
                        // lower limits, giving the transition segment; a seed outside the cycle
                        // yields the whole cycle.
                        findStartStopIndicesForFall(currWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], endPoint,
                            iLower, iUpper, out tempFallCurrentStartIndex, out tempFallCurrentStopIndex);
                        findStartStopIndicesForRise(currWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], startPoint,
                            iLower, iUpper, out tempRiseCurrentStartIndex, out tempRiseCurrentStopIndex);

                        // Fewer than three samples in a transition segment stops the run with code
                        // 1740.
                        if (tempFallCurrentStopIndex - tempFallCurrentStartIndex < 3)
                        {
                            throw new Exception("1740");
                        }

                        // Least-squares slope of integrated flux against current over each
                        // transition; the larger of the falling and rising slopes is used.
                        calculateSlope(currWfm, voltWfm, tempFallCurrentStartIndex, tempFallCurrentStopIndex, out assignvalues2);

                        if (tempRiseCurrentStopIndex - tempRiseCurrentStartIndex < 3)
                        {
                            throw new Exception("1740");
                        }

                        calculateSlope(currWfm, voltWfm, tempRiseCurrentStartIndex, tempRiseCurrentStopIndex, out assignvalues1);

                        if (assignvalues2 > assignvalues1)
                        {
                            currentSlope = assignvalues2;
                        }
                        else
                        {
                            currentSlope = assignvalues1;
                        }
                    }
                    else
                    {
                        // Voltage-edge case: the slope is fitted over the whole cycle, again
                        // requiring at least three samples.
                        if (peakIndexArray[cycleCtr + 1] - peakIndexArray[cycleCtr] < 3)
                        {
                            throw new Exception("1740");
                        }
                        calculateSlope(currWfm, voltWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], out currentSlope);
                    }
                    double maxValue1 = 0, minValue1 = 0, avgCurrentInThisCycle;

                    // The full-cycle current range is also offered to storevalue.
                    calculateAvg(currWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], out avgCurrentInThisCycle, out maxValue1, out minValue1);
                    double present = maxValue1 - minValue1;

                    if (encounteredFirst == 0)
                    {
                        storevalue = present;
                        encounteredFirst = 1;

                    }
                    else
                    {
                        encounteredFirst = 1;
                        if (storevalue < present)
                        {
                            storevalue = present;
                        }
                    }



                    // B offset for the cycle: slope times mean current is the flux at the mean
                    // current, divided by N·A; slope 2e-3, mean 0.5 A and N·A 1e-3 give 1 T, or
                    // 10000 G in CGS.
                    if (magPropUnits == "CGS")
                    {
                        maxVoltOfCycle[cycleCtr] = ((currentSlope * avgCurrentInThisCycle) / valueToMultiple) * 10000;
                    }
                    else
                    {
                        maxVoltOfCycle[cycleCtr] = (currentSlope * avgCurrentInThisCycle) / valueToMultiple;//B and H offset
                    }
                    double peakSaturFluxDensity1 = 0.0;
                    double currentValues1 = 0;
                    int count2;

                    // SI: B = integrated voltage / (N·A) + offset and H = current · N / l over the
                    // cycle, end peak included.
                    if (magPropUnits == "SI")
                    {
                        for (count2 = (int)peakIndexArray[cycleCtr]; count2 <= peakIndexArray[cycleCtr + 1]; count2++)
                        {
                            peakSaturFluxDensity1 = voltWfm[count2] / valueToMultiple;
                            peakSaturFluxDensity1 += maxVoltOfCycle[cycleCtr];
                            voltWfm[count2] = peakSaturFluxDensity1;

                            currentValues1 = currWfm[count2] * valueToDivide;
                            currWfm[count2] = currentValues1;

                        }
                    }
                    else
                    {
                        // CGS: 10000 turns tesla into gauss and 4π/1000 turns A/m into oersted, so
                        // 100 A/m becomes about 1.257 Oe.
                        for (count2 = (int)peakIndexArray[cycleCtr]; count2 <= peakIndexArray[cycleCtr + 1]; count2++)
                        {
                            peakSaturFluxDensity1 = voltWfm[count2] / valueToMultiple * 10000;
                            peakSaturFluxDensity1 += maxVoltOfCycle[cycleCtr];
                            voltWfm[count2] = peakSaturFluxDensity1;
                            currentValues1 = currWfm[count2] * valueToDivide * (4 * System.Math.PI / 1000);
                            currWfm[count2] = currentValues1;
                        }
                    }

                    // The fifth argument receives the maximum, so minVoltOfCycle[cycleCtr] holds
                    // this cycle's largest B; findZeroCrossing picks the cycle from these values.
                    calculateAvg(voltWfm, (int)peakIndexArray[cycleCtr], (int)peakIndexArray[cycleCtr + 1], out avgValues, out minVoltOfCycle[cycleCtr], out maxValueInSingleCycle1);

                    // Restores the end-peak samples saved at the top of the loop so the next cycle
                    // starts from raw voltage and current.
                    voltWfm[(int)peakIndexArray[cycleCtr + 1]] = maxValueInSingleCycle;
                    currWfm[(int)peakIndexArray[cycleCtr + 1]] = currMaxInSingleCycle;
                   
                    #endregion
                }//Integration,Scaling and offset ends for all Cycles

                #endregion

                #region Find Zero in BH
                // findZeroCrossing replaces this array with its own and fills entries 0 to 3;
                // entry 4 receives the ripple current.
                returnValuesBH = new double[5];
                findZeroCrossing(settings, voltWfm, currWfm, peakIndexArray, edgeBuffer, minVoltOfCycle, out returnValuesBH);
                returnValuesBH[4] = storevalue;
                rippleCurrent = storevalue;
                voltWfmOut = voltWfm;
                currWfmOut = currWfm;
                #endregion
                return true;
            }
            else
            {
                voltWfmOut = null; currWfmOut = null; returnValuesBH = null;
                return false;
            }
        }

        /// <summary>
        /// Throws "Improper Waveform" when the indices are fewer than 10 samples apart, e.g. 100
        /// and 105.
        /// </summary>
        public static void checkForTenSamplesBtwEdges(int startarrayindex, int stoparrayindex)
        {
            if ((stoparrayindex - startarrayindex) < 10)
            {
                throw new System.Exception("Improper Waveform");
            }
        }

        // used to integrate, using the trapeziod method.
        public static bool performContinuousIntegration(double[] inpWaveform, INormalizedVector inpwfm, int startIndex, int stopIndex, out double[] scaleOffset, out double[] changedVoltWfm)
        {
            if (inpWaveform != null)
            {
                scaleOffset = new double[2];
                double total = 0;
                double tempVariable = 0;
                double tempOldVariable = 0;
                double maxsf = 0;
                double minsf = 0;
                double spacing = inpwfm.Horizontal.Spacing;

                tempVariable = inpWaveform[startIndex];
                tempOldVariable = inpWaveform[startIndex + 1];
                total += ((tempVariable + tempOldVariable) * spacing) / 2;
                maxsf = total;
                minsf = total;
                for (int i = (startIndex + 1); i <= stopIndex; i++)
                {
                    tempVariable = inpWaveform[i];
                    tempOldVariable = inpWaveform[i - 1];
                    total += ((tempVariable + tempOldVariable) * spacing) / 2;
                    if (total > maxsf)
                    {
                        maxsf = total;
                    }
                    if (total < minsf)
                    {
                        minsf = total;
                    }
                }

                int count1 = 38400;

                double sf = (maxsf - minsf) / count1;
                scaleOffset[0] = sf;

                // Offset is the negated midpoint of the first-pass extremes; a range from 1e-4 to
                // 5e-4 gives -3e-4.
                double os = -((maxsf + minsf) / 2);
                scaleOffset[1] = os;

                // Second pass: startIndex becomes 0 and each later sample holds the sum up to the
                // segment after it, while stopIndex keeps its input; spacing 1 and inputs
                // [x,2,4,6] give [0,3,8,6].
                total = 0;

                double temp = total;
                inpWaveform[startIndex] = temp;
                for (int i = startIndex + 2; i <= stopIndex; i++)
                {
                    tempVariable = inpWaveform[i];
                    tempOldVariable = inpWaveform[i - 1];
                    total += ((tempVariable + tempOldVariable) * spacing) / 2;
                    inpWaveform[i - 1] = total;
                }
                changedVoltWfm = inpWaveform;
                return true;
            }
            else
            {
                scaleOffset = null;
                changedVoltWfm = null;
                return false;
            }
        }

        // find the start stop for fall
        public static bool findStartStopIndicesForFall(double[] inpWaveform, int wfmCycleStartIndex, int wfmCycleStopIndex,
            int edgeIndex, double lowLevel, double highLevel, out int tempFallCurrentStartIndex, out int tempFallCurrentStopIndex)
        {
            if (inpWaveform != null)
            {
                int fallCurrentStartIndex = edgeIndex;
                int fallCurrentStopIndex = edgeIndex;

                if ((edgeIndex > wfmCycleStartIndex) && (edgeIndex < wfmCycleStopIndex))
                {
                    while ((inpWaveform[fallCurrentStopIndex] < highLevel) && (fallCurrentStopIndex > wfmCycleStartIndex))
                    {
                        fallCurrentStopIndex--;
                    }
                    while ((inpWaveform[fallCurrentStartIndex] > lowLevel) && (fallCurrentStartIndex < wfmCycleStopIndex))
                    {
                        fallCurrentStartIndex++;
                    }
                    tempFallCurrentStartIndex = fallCurrentStopIndex;
                    tempFallCurrentStopIndex = fallCurrentStartIndex;
                }
                else
                {
                    tempFallCurrentStartIndex = wfmCycleStartIndex;
                    tempFallCurrentStopIndex = wfmCycleStopIndex;
                }
                return true;
            }
            else
            {
                tempFallCurrentStartIndex = int.MinValue;
                tempFallCurrentStopIndex = int.MinValue;
                return false;
            }
        }
        //find the start stop of rise
        public static bool findStartStopIndicesForRise(double[] inpWaveform, int wfmCycleStartIndex, int wfmCycleStopIndex, int edgeIndex,
            double lowLevel, double highLevel, out int tempRiseCurrentStartIndex, out int tempRiseCurrentStopIndex)
        {
            if (inpWaveform != null)
            {
                int riseCurrentStopIndex = edgeIndex;
                int riseCurrentStartIndex = edgeIndex;

                if ((edgeIndex > wfmCycleStartIndex) && (edgeIndex < wfmCycleStopIndex))
                {
                    while ((inpWaveform[riseCurrentStopIndex] < highLevel) && (riseCurrentStopIndex < wfmCycleStopIndex))
                    {
                        riseCurrentStopIndex++;
                    }
                    while ((inpWaveform[riseCurrentStartIndex] > lowLevel) && (riseCurrentStartIndex > wfmCycleStartIndex))
                    {
                        riseCurrentStartIndex--;
                    }
                    tempRiseCurrentStartIndex = riseCurrentStartIndex;
                    tempRiseCurrentStopIndex = riseCurrentStopIndex;
                }
                else
                {
                    tempRiseCurrentStartIndex = wfmCycleStartIndex;
                    tempRiseCurrentStopIndex = wfmCycleStopIndex;
                }
                return true;
            }
            else
            {
                tempRiseCurrentStartIndex = int.MinValue;
                tempRiseCurrentStopIndex = int.MinValue;
                return false;
            }
        }

        // Calculate the slope 
        public static bool calculateSlope(double[] xAxisWfm, double[] yAxisWfm, int startIndex, int stopIndex, out double finalSlope)
        {
            if (xAxisWfm != null && yAxisWfm != null)
            {
                double xvalue = 0;
                double yvalue = 0;
                double sumX = 0;
                double sumY = 0;
                double xy = 0;
                double xx = 0;
                int ctr = stopIndex - startIndex;
                for (int i = startIndex; i < stopIndex; i++)
                {
                    xvalue = xAxisWfm[i];
                    yvalue = yAxisWfm[i];
                    sumX += xvalue;
                    sumY += yvalue;
                    xy += (xvalue * yvalue);
                    xx += (xvalue * xvalue);
                }
                // If every x is equal the denominator is zero, and double division gives infinity
                // or NaN rather than an exception.
                finalSlope = ((ctr * xy - (sumX * sumY)) / (ctr * xx - (sumX * sumX)));
                return true;
            }
            else
            {
                finalSlope = double.MinValue;
                return false;
            }
        }

        // find the edges, and applying the algorithm to the current and voltage waveforms.
        public bool findZeroCrossing(ISettings settings, double[] voltageWaveform, double[] currentWaveform, double[] peakIndexArray,
            double[] edgeBuffer, double[] cycleBmaxValue, out double[] returnValuesZ)
        {
            if (voltageWaveform != null && currentWaveform != null)
            {

                String referenceType = settings.GetString("test", "refleveltype", "Percentage") as String;// Percentage or Voltage

                double referenceValue = (double)settings.GetNumber("test", "reflevel", 50);
                double referenceHysteresis = (double)settings.GetNumber("test", "hysteresis", 10);
                returnValuesZ = new double[5];
                double peakMaxBvalue;
                double peakMaxTOBValue = double.MinValue;
                // Stores the winning cycle number in the maxBCycle field, which plotDataConversion
                // reads later.
                calculateMax(cycleBmaxValue, 0, cycleBmaxValue.Length, out maxBCycle, out peakMaxBvalue);//finds the cycle on which max B is found
                double arrayValue = peakIndexArray[maxBCycle];//start 1st Index of max B cycle
                double endPeakValue = peakIndexArray[0];//start 1st Index
                double peakIndex = peakIndexArray[maxBCycle + 1];//stop2nd Index of maxB
                double peakStartValue = peakIndexArray[0];//start 1st Index-Again
                double minCurrOfMaxBCycle, avgCurrOfMaxBCycle, maxCurrOfMaxBCycle;
                calculateAvg(currentWaveform, (int)peakIndexArray[maxBCycle], (int)peakIndexArray[maxBCycle + 1], out avgCurrOfMaxBCycle, out maxCurrOfMaxBCycle, out minCurrOfMaxBCycle);

                double minVoltOfMaxBCycle, avgVoltOfMaxBCycle, maxVoltOfMaxBCycle;
                calculateAvg(voltageWaveform, (int)peakIndexArray[maxBCycle], (int)peakIndexArray[maxBCycle + 1], out avgVoltOfMaxBCycle, out maxVoltOfMaxBCycle, out minVoltOfMaxBCycle);//all for voltage

                //To find out the peak flux density
                peakSaturFluxDensity = maxVoltOfMaxBCycle;
                maxCoerciveForce = maxCurrOfMaxBCycle;

                // Remanence needs H to change sign within the chosen cycle.
                if (minCurrOfMaxBCycle < 0 && maxCurrOfMaxBCycle > 0)
                {
                    double offsetOfTempCurrent = 0;
                    // Hysteresis is 10% of the H range, cut to half the smaller side when that
                    // side is smaller; H from -20 to 200 gives 22, then 10.
                    double remnanceHysteresis = (maxCurrOfMaxBCycle - minCurrOfMaxBCycle) * 0.1;
                    double temp1 = 0;
                    if (maxCurrOfMaxBCycle < remnanceHysteresis)
                    {
                        remnanceHysteresis = maxCurrOfMaxBCycle / 2;
                    }
                    else if (System.Math.Abs(minCurrOfMaxBCycle) < remnanceHysteresis)
                    {
                        remnanceHysteresis = System.Math.Abs(minCurrOfMaxBCycle) / 2;
                    }
                    int peakBCycleIndex = maxBCycle + 1;
                    // The cycle's H is copied to the front of a record-length vector, so edge
                    // positions found on it are relative to the cycle start and the start peak is
                    // added back below.
                    INormalizedVector tempCurrWfm = new NormalizedVector();
                    double startIndex = peakIndexArray[peakBCycleIndex];
                    double liveIndex = peakIndexArray[maxBCycle];
                    tempCurrWfm.Count = currentWaveform.Length;
                    int k1 = 0;
                    //tempCurrWfm holds the current of the cycle with maximum B
                    for (int i = (int)peakIndexArray[maxBCycle]; i < peakIndexArray[peakBCycleIndex]; i++)
                    {
                        tempCurrWfm[k1] = currentWaveform[i];
                        k1++;
                    }

                    // edge event-to calculate cross over points when the current hits 0 mark in the cycle which we want to evaluate
                    string edgestring = "[MREF= " + offsetOfTempCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + remnanceHysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                    IEdges edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring, tempCurrWfm);
                    referenceValue = referenceValue - referenceHysteresis;

                    string edgestring1 = "[MREF= " + offsetOfTempCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + remnanceHysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                    IEdges edges1 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring1, tempCurrWfm);
                    referenceValue = referenceValue + 2 * referenceHysteresis;
                    //Edges for Rising
                    string edgestring2 = "[MREF= " + offsetOfTempCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + remnanceHysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]" + "source1" + ".edges";
                    IEdges edges2 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgestring2, tempCurrWfm);
                    EdgeDirection[] directions1 = edges.Direction.ToArray();
                    // Corrected positions are midpoints between matching entries of the three
                    // searches, as in the entry point.
                    double[] correctEdgePos = new double[edges.Count];
                    for (int m = 0; m < edges.Count; m++)
                    {
                        if (directions1[m].ToString() == "Falling")
                        {
                            correctEdgePos[m] = ((edges[m].Value - edges1[m].Value) / 2) + edges1[m].Value;
                        }

                    }

                    for (int n = 0; n < edges.Count; n++)
                    {
                        if (directions1[n].ToString() == "Rising")
                        {
                            correctEdgePos[n] = ((edges[n].Value - edges2[n].Value) / 2) + edges2[n].Value;
                        }
                    }

                    double[] edgeBufferArr = new double[edges.Count];
                    for (int n = 0; n < edges.Count; n++)
                    {
                        edgeBufferArr[n] = tempCurrWfm.Horizontal.ValueToIndex(correctEdgePos[n]);//finds out the edge buffer
                    }
                    // Br is read only when exactly two H crossings are found.
                    if (edges.Count == 2)
                    {
                        int beginIndex = (int)(edgeBufferArr[0] + peakIndexArray[maxBCycle]);
                        int endIndex = (int)(edgeBufferArr[1] + peakIndexArray[maxBCycle]);

                        temp1 = voltageWaveform[beginIndex];
                        peakMaxTOBValue = voltageWaveform[endIndex];
                        // Both calls pass stop 1, so the downward scan can reach sample 2 of the
                        // record; the returned index is the lowest one in that span whose H lies
                        // on the other side of zero, and B is read one sample before it.
                        findNearestZeroIndex(currentWaveform, 0, beginIndex, 1, "Falling", out beginIndex);
                        findNearestZeroIndex(currentWaveform, 0, endIndex, 1, "Rising", out endIndex);

                        temp1 = voltageWaveform[beginIndex - 1];
                        peakMaxTOBValue = voltageWaveform[endIndex - 1];
                        // The candidate farther from zero becomes Br with its sign; -0.8 and 0.7
                        // give -0.8.
                        if (System.Math.Abs(peakMaxTOBValue) > System.Math.Abs(temp1))
                        {
                            remnanceFluxDensity = peakMaxTOBValue;
                        }
                        else
                        {
                            remnanceFluxDensity = temp1;
                        }
                        isRemnance = true;
                    }
                    else
                    {
                        isRemnance = false;
                    }
                }
                else
                {
                    isRemnance = false;
                }

                // Coercive force needs B to change sign within the chosen cycle; its hysteresis
                // follows the same 10% rule as for H.
                if (minVoltOfMaxBCycle < 0 && maxVoltOfMaxBCycle > 0)
                {
                    double referenceValue1 = 0;
                    double hysteresiscoercive = (maxVoltOfMaxBCycle - minVoltOfMaxBCycle) * 0.1;
                    coerciveForce = 1; //Initializing the Value to 1
                    double maxCurrIndex1 = 0, maxCurr1 = 0;
                    if (maxVoltOfMaxBCycle < hysteresiscoercive)
                    {
                        hysteresiscoercive = maxVoltOfMaxBCycle / 2;
                    }
                    else if (System.Math.Abs(minVoltOfMaxBCycle) < hysteresiscoercive)
                    {
                        hysteresiscoercive = System.Math.Abs(minVoltOfMaxBCycle) / 2;
                    }
                    int peakBCycleIndex = maxBCycle + 1;
                    INormalizedVector tempVoltWaveform = new NormalizedVector();
                    // Vector length is the cycle span plus one, while the copy loop fills one
                    // fewer sample.
                    int widthAllocation = (int)(peakIndexArray[peakBCycleIndex] - peakIndexArray[maxBCycle] + 1);
                    tempVoltWaveform.Count = widthAllocation;
                    int k1 = 0;
                    for (int i = (int)peakIndexArray[maxBCycle]; i < peakIndexArray[peakBCycleIndex]; i++)
                    {
                        tempVoltWaveform[k1] = voltageWaveform[i];
                        k1++;
                    }
                    // Level and hysteresis are written with a % suffix here, unlike the other edge
                    // expressions in this class.
                    string edgeString = "[MREF = " + referenceValue1.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,HYSTREF = " + hysteresiscoercive.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%]" + "source1" + ".edges";
                    IEdges edgeCoercive = (IEdges)BeltaraScriptingEngineEx.Evaluate(edgeString, tempVoltWaveform);
                    double[] coerciveEdgeArr = edgeCoercive.ToArray();
                    double[] coerciveEdgeBufferArr = new double[edgeCoercive.Count];
                    for (int n = 0; n < edgeCoercive.Count; n++)
                    {
                        coerciveEdgeBufferArr[n] = tempVoltWaveform.Horizontal.ValueToIndex(coerciveEdgeArr[n]);
                    }

                    // Hc is read only when exactly two B crossings are found.
                    if (edgeCoercive.Count == 2)
                    {
                        int index = 0, index1 = 0;
                        index = (int)(coerciveEdgeBufferArr[0] + peakIndexArray[maxBCycle]);
                        index1 = index;
                        maxCurrIndex1 = currentWaveform[index];
                        maxCurr1 = maxCurrIndex1;
                        // Starting from the first crossing, index ends at the crossing with the
                        // higher H and index1 at the one with the lower H; crossings past the end
                        // of the record are skipped.
                        for (int n = 0; n < edgeCoercive.Count; n++)
                        {
                            if (peakIndexArray[maxBCycle] + coerciveEdgeBufferArr[n] < currentWaveform.Length)
                            {
                                if (currentWaveform[(int)(peakIndexArray[maxBCycle] + coerciveEdgeBufferArr[n])] > maxCurrIndex1)
                                {
                                    maxCurrIndex1 = currentWaveform[(int)(peakIndexArray[maxBCycle] + coerciveEdgeBufferArr[n])];
                                    index = (int)(coerciveEdgeBufferArr[n] + peakIndexArray[maxBCycle]);
                                }
                                if (currentWaveform[(int)(peakIndexArray[maxBCycle] + coerciveEdgeBufferArr[n])] < maxCurr1)
                                {
                                    maxCurr1 = currentWaveform[(int)(peakIndexArray[maxBCycle] + coerciveEdgeBufferArr[n])];
                                    index1 = (int)(coerciveEdgeBufferArr[n] + peakIndexArray[maxBCycle]);
                                }
                            }
                        }

                        // The same downward search as for remanence, now on B, with H read one
                        // sample before each result.
                        findNearestZeroIndex(voltageWaveform, 0, index, 1, "Rising", out index);
                        findNearestZeroIndex(voltageWaveform, 0, index1, 1, "Falling", out index1);
                        maxCurr1 = currentWaveform[index1 - 1];
                        maxCurrIndex1 = currentWaveform[index - 1];
                        // The H value farther from zero becomes Hc, keeping its sign.
                        if (System.Math.Abs(maxCurr1) > System.Math.Abs(maxCurrIndex1))
                        {
                            coerciveForce = maxCurr1;
                        }
                        else
                        {
                            coerciveForce = maxCurrIndex1;
                        }
                        isCoercive = true;
                    }
                    else
                    {
                        isCoercive = false;
                    }
                }
                else
                {
                    isCoercive = false;
                }
                // Entry 4 is not set here; calculateBH writes the ripple current into it.
                returnValuesZ[0] = maxVoltOfMaxBCycle;
                peakSaturFluxDensity = maxVoltOfMaxBCycle;
                returnValuesZ[1] = remnanceFluxDensity;
                returnValuesZ[2] = coerciveForce;
                returnValuesZ[3] = maxCurrOfMaxBCycle;
                maxCoerciveForce = maxCurrOfMaxBCycle;
                return true;
            }
            returnValuesZ = null;
            return false;
        }

        // find the index with the least differential (closest to zero)
        public bool findNearestZeroIndex(INormalizedVector inpWaveform, double value, int start, int stop, string slopestate, out int index)
        {
            if (inpWaveform != null && stop < start)
            {
                double diff = inpWaveform[start];
                index = start;
                if (slopestate == "Falling" && diff <= 0)
                {
                    for (int i = start - 1; i > stop; i--)
                    {
                        diff = inpWaveform[i];
                        if (value < diff)
                        {
                            index = i;
                        }
                    }
                }
                else if (slopestate == "Rising" && diff >= 0)
                {
                    for (int i = start - 1; i > stop; i--)
                    {
                        diff = inpWaveform[i];
                        if (value > diff)
                        {
                            index = i;
                        }
                    }
                }
                return true;
            }
            index = int.MinValue;
            return false;
        }

        // finds the indeces
        public bool findNearestZeroIndex(double[] inpWaveform, double value, int start, int stop, string slopestate, out int index)
        {
            if (inpWaveform != null && stop < start)
            {
                double diff = inpWaveform[start];
                index = start;
                if (slopestate == "Falling" && diff <= 0)
                {
                    for (int i = start - 1; i > stop; i--)
                    {
                        diff = inpWaveform[i];
                        if (value < diff)
                        {
                            index = i;
                        }
                    }
                }
                else if (slopestate == "Rising" && diff >= 0)
                {
                    for (int i = start - 1; i > stop; i--)
                    {
                        diff = inpWaveform[i];
                        if (value > diff)
                        {
                            index = i;
                        }
                    }
                }
                return true;
            }
            index = int.MinValue;
            return false;
        }
        /// <summary>
        /// Builds the plot arrays from the converted B and H: one concatenation of all cycles and
        /// one copy of the largest-B cycle, which needs maxBCycle from an earlier findZeroCrossing.
        /// </summary>
        public void plotDataConversion(double[] voltWfm, double[] currWfm, double[] peakIndexArray, int numberOfCycles)
        {
            double tempVariable = 0;
            double maxValue = 0;
            double minValue = 0;
            double maxCurr = 0;
            double minCurr = 0;
            double tempVariable1 = 0;
            maxValue = voltWfm[(int)peakIndexArray[0]];
            minValue = maxValue;
            maxCurr = currWfm[(int)peakIndexArray[0]];
            minCurr = maxCurr;
            for (int i = 0; i < numberOfCycles; i++)
            {
                for (int j = (int)peakIndexArray[i]; j <= peakIndexArray[i + 1]; j++)
                {
                    tempVariable = voltWfm[j];
                    if (tempVariable > maxValue)
                    {
                        maxValue = tempVariable;
                    }
                    if (tempVariable < minValue)
                    {
                        minValue = tempVariable;
                    }
                    tempVariable1 = currWfm[j];
                    if (tempVariable1 > maxCurr)
                    {
                        maxCurr = tempVariable1;
                    }
                    if (tempVariable1 < minCurr)
                    {
                        minCurr = tempVariable1;
                    }
                }
            }
            int distanceCurr = 0;
            int a = 0;
            // Counts plot samples: the first cycle contributes peak 0 through peak 1 - 1, later
            // cycles start one past their starting peak; peaks 100, 200, 300 give 100 to 199 and
            // 201 to 299, 199 samples.
            for (int x = 0; x < numberOfCycles; x++)
            {
                int newIndex = a + (int)peakIndexArray[x];
                while (newIndex < peakIndexArray[x + 1])
                {
                    a = 1;
                    distanceCurr++;
                    newIndex++;
                }
            }
            int cycWidth = (int)(peakIndexArray[maxBCycle + 1] - peakIndexArray[maxBCycle]);
            // Local arrays with the same names as the fields; the fields VolWfmPlot and
            // CurrWfmPlot are not changed here.
            double[] currWfmPlot = new double[distanceCurr];
            double[] volWfmPlot = new double[distanceCurr];

            int tempCounter = 0;
            a = 0;
            // Second pass fills the arrays in the same order the count loop walked.
            for (int x = 0; x < numberOfCycles; x++)
            {
                int newIndex = a + (int)peakIndexArray[x];
                while (newIndex < peakIndexArray[x + 1])
                {
                    a = 1;
                    tempVariable = voltWfm[newIndex];
                    volWfmPlot[tempCounter] = tempVariable;
                    tempVariable1 = currWfm[newIndex];
                    currWfmPlot[tempCounter] = tempVariable1;
                    newIndex++;
                    tempCounter++;
                }
            }
            // The largest-B cycle covers its start peak up to, but not including, its end peak.
            double[] curWfmPlot2 = new double[cycWidth];
            double[] volWfmPlot2 = new double[cycWidth];
            tempCounter = 0;
            for (int i = (int)peakIndexArray[maxBCycle]; i < peakIndexArray[maxBCycle + 1]; i++)
            {
                tempVariable = voltWfm[i];
                volWfmPlot2[tempCounter] = tempVariable;
                tempVariable1 = currWfm[i];
                curWfmPlot2[tempCounter] = tempVariable1;
                tempCounter++;
            }

            // B becomes the y data and H the x data.
            yArray = volWfmPlot;
            xArray = currWfmPlot;
            bPeakYArray = volWfmPlot2;
            bPeakXArray = curWfmPlot2;
        }

        /// <summary>
        /// currWfm refers to the same array as inpWfm, so the input is changed in place; each
        /// sample gains the secondary sample times Ns/Np, e.g. 1 A plus 2 A times 5/10 gives 2 A.
        /// secWfm needs at least as many samples as inpWfm.
        /// </summary>
        private void AddWaveform(ISettings settings, int numSecTurns, double[] inpWfm, INormalizedVector secWfm, out double[] currWfm)
        {
            double noOfTurnsprimary = settings.GetNumber("test", "noOfTurnsprimary", 1);
            double noOfTurnsSecondary = (double)numSecTurns;
            currWfm = inpWfm;
            for (int i = 0; i < inpWfm.Length; i++)
            {
                currWfm[i] = inpWfm[i] + ((noOfTurnsSecondary / noOfTurnsprimary) * secWfm[i]);
            }
        }
        #endregion
    }
}
