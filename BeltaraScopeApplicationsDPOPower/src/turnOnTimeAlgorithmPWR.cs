/*
 * Measures turn-on delay between an input waveform and one or more output waveforms. For each
 * output, it takes the time of the input's first rising crossing of a trigger level. It then takes
 * the time at which that output, starting from its first edge, approaches 90% of its configured
 * peak. The absolute difference, truncated to four decimals, is stored per output, and the mean
 * over all outputs is reported in seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
namespace Beltara.Scope.Applications.DPOPower
{
    public class turnOnTimeAlgorithmPWR
    {
        private bool instance = false;
        /// <summary>
        /// One delay per output waveform, in outputList order, readable after the run.
        /// </summary>
        double[] outResults;
        
        public double[] OutResults
        {
            get { return outResults; }
            set { outResults = value; }
        }

        public turnOnTimeAlgorithmPWR()
        {
            
            if (!instance)
            {
                instance = true;
                
            }

        }


        [BeltaraScriptable("turnOnTimeAlgorithm")]
        public void turnOnTimeAlgorithm(ISettings settings, IRange context, IResultCollection output,
            INormalizedVector inputWaveform, List<INormalizedVector> outputList)
        {
            
            // An empty input or an empty output list records a text result and throws "1004".
            if (inputWaveform.Count == 0 || outputList.Count == 0 )
            {

                output.Add(new Result(0, 0, 0, "null waveform"));
                throw new Exception("1004");
            }
            bool valcondition = true;
            // Sources whose name contains "ref" may have no trigger crossing without raising an
            // error; the delay is then taken from time 0. Only other sources throw "1815" when no
            // crossing is found.
            if (inputWaveform.SourceName.ToLower().Contains("ref"))
                valcondition = false;
            else
                valcondition = true;
            // The trigger level is absolute, in the input's vertical units, with a default of 230.
            double triggerLevel = settings.GetNumber("test", "triggerlevel", 230.00);

            double turnOnTime = 0;

            // Per-output delays are stored in an array with one element per output.
            outResults = new double[outputList.Count];

            double[] inputArray = inputWaveform.ToArray();
            double diff = 0;

            for (int loopCounter = 0; loopCounter < outputList.Count; loopCounter++)
            {
                // double.MinValue marks that no crossing was found. A crossing requires sample x
                // strictly below the level and sample x+1 strictly above it; the time of sample x
                // is used.
                double xInputTrigger = double.MinValue;
                for (int x = 0; x < (inputArray.Length - 1); x++)
                {
                    double a = (triggerLevel - inputArray[x + 1]);
                    double b1 = (triggerLevel - inputArray[x]);
                    if (a < 0 && b1 > 0)
                    {
                        xInputTrigger =inputWaveform.Horizontal.IndexToValue(x);
 
                        break;
                    }
                }

                if (xInputTrigger == double.MinValue)
                {
                    if (valcondition == true)
                    {
                        throw new Exception("1815");
                    }
                    // A reference input is then timed from its record's trigger point, time 0.
                    xInputTrigger = 0;
                }

                // Each output has its own peak key (outpeak1, outpeak2, ...), and the target is
                // 90% of it, e.g. a peak of 5 gives 4.5.
                double outputPeak = settings.GetNumber("test", "outpeak" + (loopCounter + 1), 5.00);

                double[] outputArray = outputList[loopCounter].ToArray();

                IEdges edgeA = (IEdges)BeltaraScriptingEngineEx.Evaluate("source1.edges", outputList[loopCounter]); ;
                // The search for the target starts at the sample of the output's first edge
                // reported by the scripting engine.
                double outputSwitchStartIndex = calculateIndexAt90PercentOnOutput(outputList[loopCounter], outputList[loopCounter].Horizontal.ValueToIndex((double)edgeA[0].Value), 0.9 * outputPeak);
                double xOutput = outputList[loopCounter].Horizontal.IndexToValue(outputSwitchStartIndex);
                // The absolute value keeps the delay positive even if the output reaches its level
                // before the input trigger.
                diff = (Math.Abs(xOutput - xInputTrigger));


                int k = 4;
                double TenPowerK = Math.Pow(10, k);
                // Truncates rather than rounds to four decimals: 0.0123456 s becomes 0.0123 s, and
                // any delay under 0.1 ms becomes 0.
                diff = ((int)(diff * TenPowerK)) / TenPowerK;
                turnOnTime += diff;
                outResults[loopCounter] = diff;
                                     
                
                
            }
            // The single reported value is the mean of the truncated per-output delays.
            turnOnTime /= outputList.Count;

            output.Add(new Result(0, 0, 0, turnOnTime));
            output.VUnits = "s";
            output.Commit();
        }

        /// <summary>
        /// Walks forward from startIndex and returns the last index still below refLevelValue; if
        /// the start sample is already above the level, it returns startIndex. Samples 1, 3, 4.4,
        /// 4.8 after start s with level 4.5 give s+2. Throws "1816" when no sample in the whole
        /// waveform reaches the level.
        /// </summary>
        private double calculateIndexAt90PercentOnOutput(INormalizedVector outputWaveform, double startIndex, double refLevelValue)
        {
            double resolution = outputWaveform.Horizontal.Spacing;
            double lastUpperLevelIndex = outputWaveform.Horizontal.IndexToValue(0);
            int xIndex = 0;
            int indexCounter = 0;
            double counterValue = 0;
            indexCounter = (int)startIndex;
            counterValue =(double) outputWaveform[indexCounter];
            if (counterValue > refLevelValue)
            {
                xIndex = indexCounter;
            }

            if (outputWaveform.ToArray().Max() < refLevelValue)
            {
                throw new Exception("1816");
            }



            do
            {
                if ((indexCounter + 1 <= outputWaveform.Count))
                {
                    if ((counterValue < refLevelValue))
                    {
                        xIndex = indexCounter;
                        counterValue = outputWaveform[++indexCounter];
                    }
                    else
                        break;
                }
                else
                    break;
            } while (counterValue < refLevelValue);
            return xIndex;
        }
    }
}
