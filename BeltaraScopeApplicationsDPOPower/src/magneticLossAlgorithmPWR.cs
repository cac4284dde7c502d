/*
 * Computes the average power of a voltage and current pair, optionally inside a cursor window, and
 * reports it in watts. The scripted entry cuts both arrays to the window. calculateLoss then
 * measures the voltage period, keeps the whole periods that fit, and averages v·i over them, also
 * filling RMS and peak fields on the instance.
 */
using System;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    public class magneticLossAlgorithmPWR : BasePowerAlgorithm
    {
        #region Private Members
        /// <summary>
        /// These fields hold the values from the last calculateLoss call; only the power is
        /// returned.
        /// </summary>
        private double rmsV;
        private double rmsA;
        private double peakV;
        private double peakA;
        private double vVal;
        private double aVal;
        private double vSumSq;
        private double aSumSq;
        private double pSum;
        private double cycleFrequency;
        private int samplesInMeas;
        private bool instance;

        #endregion

        public magneticLossAlgorithmPWR()
        {
            if (!this.instance)
            {
                this.instance = true;
            }
        }

        [BeltaraScriptable("magneticLossAlgorithm")]
        public void magneticLossAlgorithm(ISettings settings, IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            // Only when both waveforms are null is a text result added and "1004" thrown.
            if ((currentWaveform == null) && (voltageWaveform == null))
            {
                output.Add(new Result(0, 0, 0, "null waveform"));
                throw new System.Exception("1004");
            }

            #region Preconditioning All Inputs
            
            bool isCursor = settings.GetBoolean("test", "iscursor", false);

            double cursor1position = settings.GetNumber("test", "cursor1position", 1);
            double cursor2position = settings.GetNumber("test", "cursor2position", 100);

            int len = (int)voltageWaveform.Count;
            double[] voltageArray;
            double[] currentArray;
            if (isCursor)
            {
                if (cursor1position == cursor2position)
                {
                    throw new Exception("1806");
                }
                // Cursor order does not matter because the smaller position starts the window. The
                // product is truncated before dividing by 100: 12.5 and 60.3 on 1000 samples give
                // indices 125 and 603. Distinct positions can still truncate to the same index,
                // which leaves empty arrays, and calculateLoss then throws when it reads element
                // 0.
                int startIndex = (int)(Math.Min(cursor1position, cursor2position) * len) / 100;
                int stopIndex = (int)(Math.Max(cursor1position, cursor2position) * len) / 100;
                int arrlength = stopIndex - startIndex;
                voltageArray = new double[arrlength];
                currentArray = new double[arrlength];

                int j = 0;
                for (int i = startIndex; i < stopIndex; i++)
                {
                    voltageArray[j] = voltageWaveform[i];
                    currentArray[j] = currentWaveform[i];
                    j++;
                }
            }
            else
            {
                voltageArray = voltageWaveform.ToArray();
                currentArray = currentWaveform.ToArray();
            }
            double trueP;
            calculateLoss(voltageArray,voltageWaveform, currentArray, currentWaveform, out trueP);

            #endregion

            output.Add(new Result(0, 0, 0, trueP));
            output.VUnits = "W";
            output.Commit();
        }


        public bool calculateLoss(double[] voltWfm, INormalizedVector voltageWaveform,double[] currWfm,INormalizedVector currentWaveform, out double trueP)
        {
            if ((voltageWaveform != null) && (currentWaveform != null))
            {
                IResultCollection period = new ResultCollection();
                // The period is measured on the full voltage waveform even when a cursor window is
                // used; cycleFrequency is its reciprocal.
                period = (IResultCollection)BeltaraScriptingEngineEx.Evaluate("source1.period", voltageWaveform);
                cycleFrequency = (1 / period.Mean);
                uint length = (uint)voltWfm.Length;
                double sampleSpacing = voltageWaveform.Horizontal.Spacing;

                // Samples per period come from the mean period and the sample spacing; only the
                // whole periods that fit in the array are kept.
                double sampleLength = period.Mean / sampleSpacing;

                // Example: a mean period of 10 µs at 10 ns spacing gives 1000 samples per period,
                // so a 4500-sample array holds 4 whole periods and 4000 samples are used.
                double numOfCycles = Math.Floor(length / sampleLength);
                            
                samplesInMeas = (int)(sampleLength * numOfCycles);
                // When no period is found or the array holds less than one whole period, the whole
                // array is used.
                if (period.Count == 0 || samplesInMeas < 1)
                    samplesInMeas = (int)length;
                aSumSq = 0;
                vSumSq = 0;
                pSum = 0;
                // Peaks are seeded with the first samples, so they are correct even when every
                // value is negative.
                peakV = voltWfm[0];
                peakA = currWfm[0];

                for (int i = 0; i < samplesInMeas; i++)
                {
                    vVal = voltWfm[i];
                    aVal = currWfm[i];
                    vSumSq = vSumSq + (vVal * vVal);
                    aSumSq = aSumSq + (aVal * aVal);
                    pSum = pSum + (vVal * aVal);
                    if (vVal > peakV)
                        peakV = vVal;
                    if (aVal > peakA)
                        peakA = aVal;

                }
                double noOfSamples = voltageWaveform.Horizontal.Spacing;
                rmsV = Math.Sqrt(vSumSq / samplesInMeas);
                rmsA = Math.Sqrt(aSumSq / samplesInMeas);
                // True power is the mean of v·i over whole periods only, so a partial trailing
                // cycle does not bias the loss; with no whole period the full array is used.
                trueP = pSum / samplesInMeas;

                return true;
            }
            // Null waveforms give false, with Double.MinValue as the power.
            trueP = Double.MinValue;
            return false;
        }
    }
}
