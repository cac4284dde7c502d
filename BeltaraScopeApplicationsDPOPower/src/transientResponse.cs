/*
 * Measures a transient response on a sampled waveform and keeps no state between calls.
 * computeStartnStopIndices takes a 1-based edge number and a buffer of edge sample positions. It
 * bounds a search window halfway to the neighbouring edges, derives start, mid and stop levels
 * from that window's min, max and percentages, and calls the four directional index walkers to
 * find where the waveform crosses those levels. The two-element pair it returns has the layout
 * findSlopeForDiffLevels reads as its index range for a least-squares slope.
 * computePercentageValues maps an absolute level onto the percent scale those reference
 * percentages use.
 */
using System;
using System.Linq;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Defines the <see cref="transientResponse" />.
    /// </summary>
    public class transientResponse
    {
        /// <summary>
        /// The computePercentageValues.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="tempRefLevelMidInV">The tempRefLevelMidInV<see cref="double"/>.</param>
        /// <param name="tempRefLevelMid">The tempRefLevelMid<see cref="double"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool computePercentageValues(INormalizedVector inpWaveform, double tempRefLevelMidInV, out double tempRefLevelMid)
        {
            // Converts an absolute level into a percent of the whole waveform's min-to-max range;
            // for example min 0, max 5 and a level of 2.5 give (2.5 - 0) / 5 * 100 = 50. Levels
            // outside the range give values below 0 or above 100.
            if (inpWaveform != null)
            {
                double waveformMax = 0.0;
                double waveformMin = 0.0;
                double waveformAmpl = 0.0;
                waveformMax = inpWaveform.ToArray().Max();
                waveformMin = inpWaveform.ToArray().Min();
                waveformAmpl = waveformMax - waveformMin;
                // A flat waveform makes the amplitude zero; because the division is in double, the
                // result is then infinite or NaN rather than an exception.
                tempRefLevelMid = (tempRefLevelMidInV - waveformMin) / waveformAmpl;
                tempRefLevelMid = tempRefLevelMid * 100;
                return true;
            }
            else
            {
                // A null waveform yields false with the output set to 0.
                tempRefLevelMid = 0;
                return false;
            }
        }

        //------------------------------------------------------------------------------------
        /// <summary>
        /// The computeStartnStopIndices.
        /// </summary>
        /// <param name="firstSlope">The firstSlope<see cref="string"/>.</param>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="edgeNumber">The edgeNumber<see cref="int"/>.</param>
        /// <param name="edgeBuffer">The edgeBuffer<see cref="double[]"/>.</param>
        /// <param name="refInfo">The refInfo<see cref="double[]"/>.</param>
        /// <param name="testarr">The testarr<see cref="double[]"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool computeStartnStopIndices(string firstSlope, INormalizedVector inpWaveform, int edgeNumber,
            double[] edgeBuffer, double[] refInfo, out double[] testarr)
        {
            // Any null input returns false with a null output. edgeNumber is 1-based and must lie
            // between 1 and edgeBuffer.Length, because edgeBuffer[edgeNumber - 1] is read before
            // the try block below.
            if (inpWaveform != null && edgeBuffer != null && refInfo != null)
            {
                double waveformRefLevelStart, waveformRefLevelMid, waveformRefLevelStop;
                int edgeTypeNum = 0;
                // Edges alternate in direction, so the parity of the edge number picks the slope:
                // halving an odd number leaves 0.5 against its rounded value, and halving an even
                // one leaves nothing. With firstSlope "Rising", edge 3 gives 1.5 against 2 and is
                // rising (0), while edge 4 gives 2 against 2 and is falling (1); "Falling" swaps
                // these. Any other firstSlope string leaves edgeTypeNum at 0 and is handled as
                // rising.
                double tempEdgeNumber = edgeNumber / 2.0;
                double edgeRefNum = (long)(Math.Round(tempEdgeNumber));
                if ((firstSlope == "Rising") && (Math.Abs(tempEdgeNumber - edgeRefNum) > 1e-15))
                {
                    edgeTypeNum = 0;
                }
                else if ((firstSlope == "Rising") && (Math.Abs(tempEdgeNumber - edgeRefNum) < 1e-15))        
                {
                    edgeTypeNum = 1;
                }
                else if ((firstSlope == "Falling") && (Math.Abs(tempEdgeNumber - edgeRefNum) > 1e-15)) 
                {
                    edgeTypeNum = 1;

                }
                else if ((firstSlope == "Falling") && (Math.Abs(tempEdgeNumber - edgeRefNum) < 1e-15)) 
                {
                    edgeTypeNum = 0;
                }

                int noOfEdges = edgeBuffer.Length;

                int responseSearchStart = 0;
                int responseSearchStop = 0;

                // The window starts halfway between the previous edge and this one. For the first
                // edge it starts at half the edge position but never below 1, which stops the
                // backward walkers from reading index -1 when they step down to the window start.
                // Example: edgeBuffer {100, 300, 500} gives (300 + 100) / 2 = 200 for edge 2 and
                // 50 for edge 1. The (int) cast applies before the integer division.
                if ((edgeNumber - 1) == 0)
                {
                    responseSearchStart = (Math.Max(((int)edgeBuffer[edgeNumber - 1] / 2), 1));
                }
                else
                {
                    responseSearchStart = (int)(edgeBuffer[edgeNumber - 1] + edgeBuffer[edgeNumber - 2]) / 2;
                }

                // The window ends halfway to the next edge, so edge 2 above ends at (500 + 300) /
                // 2 = 400. For the last edge it ends at Count - 2, one short of the final sample,
                // because the forward walkers read the sample after indexStop.
                if (edgeNumber == noOfEdges)
                {
                    responseSearchStop = ((int)inpWaveform.Count - 2);
                }
                else
                {
                    responseSearchStop = (int)(edgeBuffer[edgeNumber] + edgeBuffer[edgeNumber - 1]) / 2;
                }

                // The window's own max and min serve as top and base for the reference levels, so
                // the levels follow this edge's swing rather than the whole record.
                double segmentMax = inpWaveform[responseSearchStart];
                double segmentMin = inpWaveform[responseSearchStart];
                double vi = 0.0;

                for (int i = responseSearchStart; i <= responseSearchStop; i++)
                {
                    vi = inpWaveform[i];
                    if (segmentMax < vi)
                    {
                        segmentMax = vi;
                    }

                    if (segmentMin > vi)
                    {
                        segmentMin = vi;
                    }
                }

                double segmentVTop = segmentMax;
                double segmentVBase = segmentMin;
                // refInfo holds the start, mid and stop percentages in elements 0, 1 and 2. With
                // base 0, top 5 and refInfo {10, 50, 90}, the levels are 0.5, 2.5 and 4.5.
                waveformRefLevelStart = segmentVBase + refInfo[0] / 100 * (segmentVTop - segmentVBase);
                waveformRefLevelStop = segmentVBase + refInfo[2] / 100 * (segmentVTop - segmentVBase);
                waveformRefLevelMid = segmentVBase + refInfo[1] / 100 * (segmentVTop - segmentVBase);

                try
                {
                    // On a rising edge the start index is first placed at the stop level. A stop
                    // level above mid is reached by walking forward from the edge sample, and one
                    // below mid by walking back toward the window start. The second walk then goes
                    // forward from that index toward the window end. It stops at the first sample
                    // that is not below the start level or no longer rises.
                    if (edgeTypeNum == 0)
                    {
                        if (waveformRefLevelStop > waveformRefLevelMid)
                        {
                            calculateIndexMovingFwdOnRisingEdge(inpWaveform,
                                (int)edgeBuffer[edgeNumber - 1], responseSearchStop, waveformRefLevelStop,
                                true, out responseSearchStart);

                        }
                        else
                        {
                            calculateIndexMovingBkdOnRisingEdge(inpWaveform,
                                (int)edgeBuffer[edgeNumber - 1], responseSearchStart, waveformRefLevelStop,
                                true, out responseSearchStart);
                        }

                        calculateIndexMovingFwdOnRisingEdge(inpWaveform,
                            responseSearchStart, responseSearchStop, waveformRefLevelStart,
                            false, out responseSearchStop);

                    }
                    else if (edgeTypeNum == 1)
                    {
                        // On a falling edge the roles are mirrored: a start level below mid is
                        // reached forward from the edge sample and otherwise backward. The second
                        // walk then goes forward until a sample is no longer above the stop level
                        // or no longer falls.
                        if (waveformRefLevelStart < waveformRefLevelMid)
                        {
                            calculateIndexMovingFwdOnFallingEdge(inpWaveform,
                                (int)edgeBuffer[edgeNumber - 1], responseSearchStop, waveformRefLevelStart,
                                true, out responseSearchStart);
                        }
                        else
                        {
                            calculateIndexMovingBkdOnFallingEdge(inpWaveform,
                                (int)edgeBuffer[edgeNumber - 1], responseSearchStart, waveformRefLevelStart,
                                true, out responseSearchStart);
                        }

                        calculateIndexMovingFwdOnFallingEdge(inpWaveform,
                            responseSearchStart, responseSearchStop, waveformRefLevelStop,
                            false, out responseSearchStop);
                    }

                }
                catch
                {
                    // Any exception from the walks, such as an index out of range, is replaced by
                    // this one, so callers see only its message and never the original type.
                    throw new Exception("1747"); //Input waveform contains no response for the edge number chosen "
                }

                // The indices are returned as doubles, element 0 the start and element 1 the stop,
                // in the layout findSlopeForDiffLevels reads.
                testarr = new double[2];
                testarr[0] = responseSearchStart;
                testarr[1] = responseSearchStop;
                return true;
            }
            else
            {
                testarr = null;
                return false;
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// The calculateIndexMovingFwdOnFallingEdge.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="indexRef">The indexRef<see cref="int"/>.</param>
        /// <param name="indexStop">The indexStop<see cref="int"/>.</param>
        /// <param name="refLevelValue">The refLevelValue<see cref="double"/>.</param>
        /// <param name="isStart">The isStart<see cref="bool"/>.</param>
        /// <param name="index">The index<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool calculateIndexMovingFwdOnFallingEdge(INormalizedVector inpWaveform, int indexRef,
            int indexStop, double refLevelValue, bool isStart, out int index)
        {
            // Walks forward from indexRef while samples stay above refLevelValue and keep falling
            // or stay level, both within 1e-15. Each pass records the previous position in index,
            // so after the final +1 the result is the first sample that fails the test. Example:
            // samples {5, 4, 3, 2, 1}, indexRef 0, indexStop 4 and level 2.5 exit at position 3
            // with index 2, giving 3, the first sample at or below 2.5.
            if (inpWaveform != null)
            {
                index = 0;
                double wfmLevel = 0.0;
                double wfmNextLevel = 0.0;
                do
                {
                    index = indexRef;// index returns the last best value and does not store the updated indexRef.
                    indexRef++;
                    // If indexRef starts at or past indexStop, the loop breaks at once and the
                    // result is indexRef + 1.
                    if (indexRef > indexStop)
                    {
                        break;
                    }
                    wfmLevel = inpWaveform[indexRef];
                    // Reads one sample past indexRef even when indexRef equals indexStop, so
                    // indexStop + 1 must be a valid sample.
                    wfmNextLevel = inpWaveform[indexRef+1];

                } while ((wfmLevel > refLevelValue && wfmLevel - refLevelValue > 1e-15
                 && (indexRef+1 <= indexStop) && (wfmLevel > wfmNextLevel || Math.Abs(wfmLevel - wfmNextLevel) < 1e-15)));

                index =index + 1;
                return true;
            }
            else
            {
                index = 0;
                return false;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// The calculateIndexMovingBkdOnRisingEdge.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="indexRef">The indexRef<see cref="int"/>.</param>
        /// <param name="indexStop">The indexStop<see cref="int"/>.</param>
        /// <param name="refLevelvalue">The refLevelvalue<see cref="double"/>.</param>
        /// <param name="isStart">The isStart<see cref="bool"/>.</param>
        /// <param name="index">The index<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool calculateIndexMovingBkdOnRisingEdge(INormalizedVector inpWaveform, int indexRef,
            int indexStop, double refLevelvalue, bool isStart, out int index)
        {
            // Walks backward from indexRef toward the lower bound indexStop while samples stay
            // above refLevelvalue and the sample before is no higher, tracing a rising edge
            // downward. Here index lags one step above indexRef, so the final -1 returns the first
            // sample that fails. Example: samples {1, 2, 3, 4, 5}, indexRef 4, indexStop 0 and
            // level 2.5 exit at position 1 with index 2, giving 1, the first sample below 2.5.
            if (inpWaveform != null)
            {
                index = 0;
                double wfmLevel = 0.0;
                double wfmNextLevel = 0.0;
                do
                {
                    index = indexRef;
                    indexRef--;
                    if (indexRef < indexStop)
                    {
                        break;
                    }
                    wfmLevel = inpWaveform[indexRef];
                    // Reads one sample below indexRef, so indexStop must be at least 1; for the
                    // first edge the window start is clamped to 1 to meet this.
                    wfmNextLevel = inpWaveform[indexRef-1];

                }
                while ((wfmLevel > refLevelvalue && wfmLevel - refLevelvalue > 1e-15
                 && (indexRef-1 >= indexStop) && (wfmLevel > wfmNextLevel || Math.Abs(wfmLevel - wfmNextLevel) < 1e-15)));

                index =index - 1;
                return true;
            }
            else
            {
                index = 0;
                return false;
            }
        }

        //---------------------------------------------------------------------------
        /// <summary>
        /// The calculateIndexMovingFwdOnRisingEdge.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="indexRef">The indexRef<see cref="int"/>.</param>
        /// <param name="indexStop">The indexStop<see cref="int"/>.</param>
        /// <param name="refLevelValue">The refLevelValue<see cref="double"/>.</param>
        /// <param name="isStart">The isStart<see cref="bool"/>.</param>
        /// <param name="index">The index<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool calculateIndexMovingFwdOnRisingEdge(INormalizedVector inpWaveform, int indexRef,
            int indexStop, double refLevelValue, bool isStart, out int index)
        {
            // Mirrors the forward falling walk. It continues while samples stay below
            // refLevelValue by more than 1e-15 and the next sample is no lower. It returns the
            // first sample at or above the level or the first that stops rising, or indexStop if
            // neither comes first. Example: samples {1, 2, 3, 4}, indexRef 0, indexStop 3 and
            // level 2.5 give 2.
            if (inpWaveform != null)
            {
                index = 0;
                double wfmLevel = 0.0;
                double wfmNextLevel = 0.0;
                do
                {
                    index = indexRef; // index returns the last best value and does not store the updated indexRef.
                    indexRef++;
                    if (indexRef > indexStop)
                    {
                        break;
                    }
                    wfmLevel = inpWaveform[indexRef];
                    wfmNextLevel = inpWaveform[indexRef+1];

                }
                while ((wfmLevel < refLevelValue && refLevelValue - wfmLevel > 1e-15
                 && (indexRef+1 <= indexStop) && (wfmNextLevel > wfmLevel || Math.Abs(wfmNextLevel - wfmLevel) < 1e-15)));

                index =index + 1;
                return true;
            }
            else
            {
                index = 0;
                return false;
            }
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// The calculateIndexMovingBkdOnFallingEdge.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="indexRef">The indexRef<see cref="int"/>.</param>
        /// <param name="indexStop">The indexStop<see cref="int"/>.</param>
        /// <param name="refLevelValue">The refLevelValue<see cref="double"/>.</param>
        /// <param name="isStart">The isStart<see cref="bool"/>.</param>
        /// <param name="index">The index<see cref="int"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool calculateIndexMovingBkdOnFallingEdge(INormalizedVector inpWaveform, int indexRef,
            int indexStop, double refLevelValue, bool isStart, out int index)
        {
            // Walks backward toward indexStop while samples stay below refLevelValue and the
            // sample before is no lower, tracing a falling edge back upward. The final -1 turns
            // the lagging index into the first sample that reaches the level. Example: samples {5,
            // 4, 3, 2, 1}, indexRef 4, indexStop 0 and level 3.5 give 1. indexStop must be at
            // least 1 here as well.
            if (inpWaveform != null)
            {
                index = 0;
                double wfmLevel = 0.0;
                double wfmNextLevel = 0.0;
                do
                {
                    index = indexRef;
                    indexRef--;
                    if (indexRef < indexStop)
                    {
                        break;
                    }
                    wfmLevel = inpWaveform[indexRef];
                    wfmNextLevel = inpWaveform[indexRef-1];

                }
                while ((wfmLevel < refLevelValue && refLevelValue - wfmLevel > 1e-15
                    && (indexRef-1 >= indexStop) && (wfmLevel < wfmNextLevel || Math.Abs(wfmNextLevel - wfmLevel) < 1e-15)));

                index =index - 1;
                return true;
            }
            else
            {
                index = 0;
                return false;
            }
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// The findSlopeForDiffLevels.
        /// </summary>
        /// <param name="inpWaveform">The inpWaveform<see cref="INormalizedVector"/>.</param>
        /// <param name="indexValues">The indexValues<see cref="double[]"/>.</param>
        /// <param name="finalSlope">The finalSlope<see cref="double"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool findSlopeForDiffLevels(INormalizedVector inpWaveform, double[] indexValues, out double finalSlope)
        {
            // Fits a least-squares line to the samples from indexValues[0] to indexValues[1]
            // inclusive and returns its slope, sum((X - Xbar)(Y - Ybar)) / sum((X - Xbar)^2),
            // where X is the horizontal value. A null input gives false and a slope of 0.
            if (inpWaveform != null && indexValues != null)
            {
                double Xbar = 0.0, Ybar = 0.0, X = 0.0, Y = 0.0, horizontalSpacing = 0.0, deltaHorVal = 0.0;
                double DifferenceSum = 0.0, SquareXbar = 0.0;
                int indexStart = (int)(indexValues[0]);
                int indexStop = (int)(indexValues[1]);
                horizontalSpacing = inpWaveform.Horizontal.Spacing;
                // The offset of sample 0 is added to every X, so it cancels in X - Xbar and leaves
                // the slope unchanged; only the spacing scales the result.
                deltaHorVal = Math.Abs((0 - inpWaveform.Horizontal.IndexToValue(0)));
                int indexVals = indexStop - indexStart + 1;
                // Example: spacing 0.5 and samples 0, 1, 2 holding 0, 1, 2 give X values 0, 0.5
                // and 1 plus the offset. The two sums come to 1 and 0.5, so the slope is 2.
                for (int k = 1; k <= indexVals; k++)
                {
                    X = horizontalSpacing * (indexStart + k - 1) + deltaHorVal;
                    Y = inpWaveform[indexStart + k - 1];
                    Xbar = Xbar + X;
                    Ybar = Ybar + Y;
                }
                Xbar = Xbar / indexVals;
                Ybar = Ybar / indexVals;
                for (int k = 1; k <= indexVals; k++)
                {
                    X = horizontalSpacing * (indexStart + k - 1) + deltaHorVal;
                    Y = inpWaveform[indexStart + k - 1];
                    DifferenceSum = DifferenceSum + (X - Xbar) * (Y - Ybar);
                    SquareXbar = SquareXbar + (X - Xbar) * (X - Xbar);
                }
                // A range of one sample makes both sums zero, and a stop below the start leaves
                // the count at zero or less, so the result is NaN rather than an exception.
                finalSlope = DifferenceSum / SquareXbar;
                return true;
            }
            else
            {
                finalSlope = 0;
                return false;
            }
        }
        // -------------------------------------------------------------------------------------
    }
}
