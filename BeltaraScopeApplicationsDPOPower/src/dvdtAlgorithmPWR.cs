/*
 * Computes voltage slew rate (dV/dt) on each edge of a voltage waveform. ExecuteAlgorithm hands
 * the inherited settings and voltage waveform to dvdtAlgorithm with a new result collection.
 * dvdtAlgorithm gets edges from the scripting engine at percent or absolute reference levels,
 * drops a trailing edge with zero begin and end, and converts edge times to sample indices. With
 * cursors enabled, it keeps only edges inside their window. Each kept edge is measured through
 * transientResponse; the slope is written to the output in V/s, sorted into rising or falling
 * arrays by sign, and finally binned into a histogram.
 */
using System;
using System.Linq;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    /**
     * This class performs the DV/DT computation on the normalized vector.
     * */
    public class dvdtAlgorithmPWR : BasePowerAlgorithm
    {
        /// <summary>
        /// Positive slopes in edge order, sized by the rise count.
        /// </summary>
        double[] risingArray = null;
        /// <summary>
        /// Slopes of zero or below with their sign kept; fallPlotArray holds their magnitudes.
        /// </summary>
        double[] fallingArray = null;
        //for plotting
        private double[] fallPlotArray;
        /// <summary>
        /// First and second values from computeStartnStopIndices for each positively sloped edge;
        /// the fall pair holds the same for the others.
        /// </summary>
        private double[] riseEdgeBeginArray = null;
        private double[] riseEdgeEndArray = null;
        private double[] fallEdgeBeginArray = null;
        private double[] fallEdgeEndArray = null;

        //To Plot Histogram
        double[] histXArray;
        double[] histYArray;
        /// <summary>
        /// Instance field: each object reports the direction of the first kept edge from its own
        /// last run.
        /// </summary>
        private bool isRisingFirst = false;
        private bool instance = false;
        /// <summary>
        /// X values of the per-edge plot: 1-based edge numbers matching dvDtValue.
        /// </summary>
        private double[] edgeIndex;
        private double[] dvDtValue;
        /// <summary>
        /// Begin times, in horizontal units, of edges whose slope came out positive; fallXArr holds
        /// those of the rest.
        /// </summary>
        private double[] riseXArr;
        private double[] fallXArr;

        public dvdtAlgorithmPWR()
        {

            if (!instance)
            {
                instance = true;

            }

        }
        public double[] RiseXArr
        {
            get { return riseXArr; }
            set { riseXArr = value; }
        }
        public double[] FallXArr
        {
            get { return fallXArr; }
            set { fallXArr = value; }
        }
        //To access histXArray for histogram plotting.
        public double[] HistXArray
        {
            get { return histXArray; }
        }
        //To access histYArray for histogram plotting.
        public double[] HistYArray
        {
            get { return histYArray; }
        }

        //To access risingEdge array for powerplot.
        public double[] risingEdgesValues
        {
            get { return (risingArray); }
        }
        //To access riseEdgeBegin for powerplot.
        public double[] RiseEdgeBeginArray
        {
            get { return (riseEdgeBeginArray); }
        }
        //To access riseEdgeEnd for powerplot.
        public double[] RiseEdgeEndArray
        {
            get { return (riseEdgeEndArray); }
        }

        //To access fallEdgeBegin for powerplot.
        public double[] FallEdgeBeginArray
        {
            get { return (fallEdgeBeginArray); }
        }
        //To access fallEdgeEnd for powerplot.
        public double[] FallEdgeEndArray
        {

            get { return (fallEdgeEndArray); }
        }

        public bool firstedgeRising
        {
            get { return isRisingFirst; }
        }
        //To access fallingEdges array for powerplot.
        public double[] fallingEdgesValues
        {
            get { return (fallingArray); }
        }

        //To access fallPlotarray for powerplot.
        public double[] FallingPlotArray
        {
            get { return (fallPlotArray); }
        }

        //To access YArray for powerplot.
        public double[] getYArray
        {
            get { return (dvDtValue); }
        }
        /// <summary>
        /// This method calculates the DV/DT
        /// </summary>
        /// <param name="settings">an instance of the ISettings interface</param>
        /// <param name="context">not used in the algorithm</param>
        /// <param name="output">an instance of the ResultCollection class</param>
        /// <param name="voltageWaveform">an instance of the INormalized vector interface</param>
        [BeltaraScriptable("dvdtAlgorithm")]
        public void dvdtAlgorithm(ISettings settings, IRange context, IResultCollection output,
            INormalizedVector voltageWaveform)
        {
            // Settings and output must not be null. An empty waveform records a text result and
            // throws "1004".
            if (voltageWaveform.Count == 0)
            {
                output.Add(new Result(0, 0, 0, "null waveform"));
                throw new Exception("1004");
            }

            // Settings come from the "test" section. Only the exact string "Percentage" picks
            // percent levels; any other value picks absolute ones.
            string refType = settings.GetString("test", "refleveltype", "Percentage");

            double midRefLevel = (double)(settings.GetNumber("test", "reflevelmid", 50));
            double hysteresis = (double)(settings.GetNumber("test", "hysteresis", 10.00));
            double upperRefLevel = (double)(settings.GetNumber("test", "reflevelhigh", 90));
            double lowerRefLevel = (double)(settings.GetNumber("test", "reflevellow", 10));

            bool cursor = settings.GetBoolean("test", "iscursor", false);

            // When iscursor is true, cursor positions are treated as percentages of the record.
            double leftcursor = (double)(settings.GetNumber("test", "cursor1position", 1));
            double rightcursor = (double)(settings.GetNumber("test", "cursor2position", (double)(voltageWaveform.Count - 1)));
            int totalsampleCount = (int)(voltageWaveform.Count);
            double refPercentage = 50;//This is for protecting from a NaN Value in the edge evaluate API.
            double refAmplitude = 0.0;
            IEdges edgeData;
            // A stop request before this point skips the measurement, but the units, commit and
            // histogram after the block still run.
            if (!IsStopRequested())
            {
                if (refType == "Percentage")
                {
                    refPercentage = midRefLevel;

                    // Builds an edge expression with histogram-based percent levels.
                    // Invariant-culture formatting keeps a period as the decimal separator, so
                    // 12.5 never becomes 12,5.
                    string expression = "[EdgeMethod = \"Histogram\", HPCT= " + upperRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%," +
                                                                "MPCT= " + midRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%," +
                                                                "LPCT= " + lowerRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%," +
                                                                "HYSTPCT= " + hysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%]source1.edges";
                    edgeData =
                        (IEdges)(BeltaraScriptingEngineEx.Evaluate(expression, voltageWaveform));

                }

                else
                {
                    refAmplitude = midRefLevel;
                    transientResponse temp = new transientResponse();

                    // Absolute mode converts the absolute mid level to a percentage for levels[1];
                    // the absolute high and low values go into the expression and levels
                    // unchanged.
                    temp.computePercentageValues(voltageWaveform, refAmplitude, out refPercentage);

                    string expression1 = "[HREF = " + upperRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",MREF = " + midRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",LREF = " + lowerRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                                               ",HYSTREF = " + hysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
                    edgeData =
                        (IEdges)(BeltaraScriptingEngineEx.Evaluate(expression1, voltageWaveform));
                }
                if (edgeData.Count == 0)
                {
                    
                    throw new Exception("1795");
                }
                // If the last edge has zero begin and end times and more than one edge exists, the
                // count is reduced by one before use.
                if ((edgeData[edgeData.Count - 1].Begin == 0) & (edgeData[edgeData.Count - 1].End == 0) & ((edgeData.Count - 1) > 0))
                {
                    // Every later use of edgeData.Count sees the reduced count.
                    edgeData.Count = edgeData.Count - 1;
                }
                double[] levels = new double[3];
                levels[0] = upperRefLevel;
                levels[1] = refPercentage;
                levels[2] = lowerRefLevel;


                int leftCursor = 1;
                int rightCursor = (int)voltageWaveform.Count - 1;
                if (cursor == true)
                {
                    // Converts percent to an index with integer truncation: 2000 samples with
                    // cursors at 10 and 62.5 give 200 and 1250.
                    leftCursor = (int)(leftcursor * totalsampleCount) / 100;
                    rightCursor = (int)(rightcursor * totalsampleCount) / 100;
                }

                double[] edgeArr = edgeData.ToArray();

                double[] edgeindices = new double[edgeData.Count];

                int startedgeNumber = 0, stopedgeNumber = (int)(edgeindices.Length - 1);
                for (int count = 0; count < edgeData.Count; count++)
                {
                    // Edge times become sample indices so they can be compared with the cursor
                    // indices.
                    edgeindices[count] = voltageWaveform.Horizontal.ValueToIndex(edgeArr[count]);
                }

                // If every edge lies after both cursors, there is nothing to measure in the
                // window; this is error "1801" when cursors are enabled.
                if (edgeindices[0] > leftCursor && edgeindices[0] > rightCursor)
                {
                    if (cursor == true)
                    {
                        throw new Exception("1801");
                    }
                }

                // An edge whose predecessor lies left of the left cursor becomes the start, and
                // the edge before the first crossing of the right cursor becomes the stop. With
                // indices 50, 400, 900, 1500 and cursors 200 and 1250, start is 1 and stop is 2.
                for (int count = 1; count < edgeindices.Length; count++)
                {

                    if (edgeindices[count] > leftCursor && edgeindices[count - 1] < leftCursor)
                    {
                        startedgeNumber = count;
                    }

                    // An index of zero or less ends the scan, so only the edges before it are
                    // kept.
                    if (edgeindices[count] <= 0)
                    {
                        stopedgeNumber = count - 1;

                        break;
                    }
                    else
                    {
                        if (edgeindices[count] > rightCursor && edgeindices[count - 1] < rightCursor)
                        {
                            stopedgeNumber = count - 1;

                            break;
                        }
                    }
                }

                // A stop edge still left of both cursors leaves the window empty, which is error
                // "1801" when cursors are enabled.
                if ((edgeindices[stopedgeNumber] < leftCursor && edgeindices[stopedgeNumber] < rightCursor))
                {
                    if (cursor == true)
                    {
                        throw new Exception("1801");
                    }
                }

                // With cursors disabled, every edge is kept regardless of what the scan found.
                if (cursor == false)
                {
                    startedgeNumber = 0;
                    stopedgeNumber = (int)(edgeData.Count - 1);
                }

                // Copies kept indices and directions into zero-based arrays while counting edges;
                // any direction other than Fall counts as rising.
                double[] fordvdti3modified = new double[(stopedgeNumber - startedgeNumber) + 1];
                EdgeDirection[] fordvdtdirectons3 =
                    new EdgeDirection[(stopedgeNumber - startedgeNumber) + 1];

                int rcount = 0, fcount = 0, plotvalue2 = 0; ;
                for (int loop = startedgeNumber; loop <= stopedgeNumber; loop++)
                {
                    if ((edgeData.Direction[loop] == EdgeDirection.Fall))
                    {
                        fcount += 1;
                    }
                    else
                    {
                        rcount += 1;
                    }
                    fordvdti3modified[plotvalue2] = edgeindices[loop];
                    fordvdtdirectons3[plotvalue2] = edgeData.Direction[loop];
                    plotvalue2 += 1;
                }

                edgeindices = fordvdti3modified;
                int eData = edgeindices.Length;

                if (eData == 0)
                {
                    throw new Exception("1795");
                }

                //To Compute DV/DT
                int loopCounter = 1;
                // Array for X coordinates of dvdt;
                edgeIndex = new double[eData];
                //Y coordinates of dvdt
                dvDtValue = new double[eData];

                int risingEdgeCount = 0;//for Intializing
                int fallingEdgeCount = 0;

                // The direction name of the first kept edge is passed to computeStartnStopIndices
                // for every edge.
                string check = (fordvdtdirectons3[0]).ToString();
                if (check == "Rising")
                {
                    isRisingFirst = true;
                }
                else
                {
                    isRisingFirst = false;
                }

                // With cursors disabled, the counts come from the Rise and Fall collections of the
                // edge data instead of from the copy loop.
                if (cursor == false)
                {
                    rcount = edgeData.Rise.Count();
                    fcount = edgeData.Fall.Count();
                }

                // These arrays are filled by the sign of the slope, not by edge direction. The
                // bounds checks in the loop skip any slope past the counted size, though it still
                // appears in dvDtValue and the output.
                risingArray = new double[rcount];
                riseXArr = new double[rcount];
                riseEdgeBeginArray = new double[rcount];
                riseEdgeEndArray = new double[rcount];
                fallingArray = new double[fcount];
                fallXArr = new double[fcount];
                fallEdgeBeginArray = new double[fcount];
                fallEdgeEndArray = new double[fcount];
                fallPlotArray = new double[fcount];


                // Edges are numbered from 1. A stop request breaks out of the loop and leaves
                // later slots of edgeIndex and dvDtValue at 0.
                for (; loopCounter <= eData; loopCounter++)
                {
                    if (IsStopRequested())
                    {
                        break;
                    }

                    double[] edgeSamples;
                    transientResponse temp = new transientResponse();
                    
                    // A new transientResponse per edge finds the start and stop samples of edge
                    // loopCounter from the kept indices and the three levels; the slope between
                    // them becomes dvDt.
                    temp.computeStartnStopIndices(check, voltageWaveform, loopCounter, edgeindices, levels, out  edgeSamples);
                    double dvDt;
                    temp.findSlopeForDiffLevels(voltageWaveform, edgeSamples, out dvDt);
                    if ((dvDt > 0))
                    {
                        if (risingEdgeCount < rcount)
                        {
                            // startedgeNumber + loopCounter - 1 turns the 1-based kept-edge number
                            // back into a position in the edge data, e.g. start 1 and loopCounter
                            // 2 give edge 2.
                            riseXArr[risingEdgeCount] = edgeData[startedgeNumber + loopCounter - 1].Begin;
                            riseEdgeBeginArray[risingEdgeCount] = edgeSamples[0];
                            riseEdgeEndArray[risingEdgeCount] = edgeSamples[1];
                            risingArray[risingEdgeCount++] = dvDt;

                        }
                    }
                    else
                    {

                        if (fallingEdgeCount < fcount)
                        {
                            fallXArr[fallingEdgeCount] = edgeData[startedgeNumber + loopCounter - 1].Begin;
                            fallEdgeBeginArray[fallingEdgeCount] = edgeSamples[0];
                            fallEdgeEndArray[fallingEdgeCount] = edgeSamples[1];
                            fallingArray[fallingEdgeCount] = dvDt;
                            // Zero slopes take this branch too. The plot array stores magnitudes,
                            // so -3e5 V/s is plotted as 3e5.
                            fallPlotArray[fallingEdgeCount] = Math.Abs(dvDt);
                            fallingEdgeCount++;

                        }
                    }

                    edgeIndex[loopCounter - 1] = loopCounter;
                    dvDtValue[loopCounter - 1] = dvDt;
                    // Each result holds the edge number and its slope.
                    output.Add(new Result(0, 0, loopCounter, dvDt));
                }
            }
            output.VUnits = "V/s";
            output.Commit();
            int bins = 1000;
            // The 1000-bin histogram covers all per-edge slopes and writes directly into the
            // histogram fields.
            CreateHistogram(dvDtValue, bins, out histXArray, out  histYArray);
        }

        /// <summary>
        /// Runs dvdtAlgorithm with a new collection. If a stop is already requested, the existing
        /// mOutput is returned.
        /// </summary>
        protected override IResultCollection ExecuteAlgorithm()
        {
            if (!IsStopRequested())
            {
                ISettings settings = this.Settings;
                INormalizedVector currentWaveform = mVoltageWaveform;
                mOutput = new ResultCollection();
                dvdtAlgorithm(settings, null, mOutput, currentWaveform);
            }

            return mOutput;
        }

    }
}
