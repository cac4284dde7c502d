/*
 * Computes resistance over a cursor-gated span of sample indices, either as voltage divided by
 * current at each sample (static) or as the change in voltage divided by the change in current
 * between neighbouring samples (dynamic). Samples that give no value are filled by linear
 * interpolation between the nearest good values. Execute runs validation and gating, calls
 * ComputeResistance, and stores the series with a matching time base for plotting. The static
 * scripting entry point configures an instance from settings and copies its results into the
 * caller's collection.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Beltara.Scope.Support;

#region *** Algorithm ***
/// <summary>
/// This algorithm calculates the static or dynamic resistance.
/// </summary>
/// 
namespace Beltara.Scope.Applications.DPOPower.SwitchingAnalysis
{
    public class DynamicResistanceAlgorithm : BasePowerAlgorithm
    {
        /// <summary>
        /// True selects V/I per sample. False selects ΔV/ΔI between consecutive samples.
        /// </summary>
        private bool staticResistance = true;
        private double[] plotDataY;
        private double[] plotDataX;

        public bool StaticResistance
        {
            get { return staticResistance; }
            set { staticResistance = value; }
        }



        public double[] PlotDataY
        {
            get { return plotDataY; }
        }

        public double[] PlotDataX
        {
            get { return plotDataX; }
        }

        /// <summary>
        /// Execute function for DynamicResistanceAlgorithm.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            // Validation and cursor gating run first because they set mStartIndex and mStopIndex,
            // which ComputeResistance uses.
            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);

            ValidateAndApplyCursorGating(mVoltageWaveform);

            MeasurementStatus measStatus = MeasurementStatus.Fail;

            // ComputeResistance returns null when start and stop are equal, which leaves the
            // status as Fail.
            double[] result = ComputeResistance(mStartIndex, mStopIndex);
            if (result != null)
            {
                // Fixed edge settings of 50% reference and 5% hysteresis, applied before the
                // period gating call.
                mEdgeUnits = "percentage";
                mReference_pct = 50;
                mHysteresys_pct = 5.0;

                ValidateAndApplyEdgeRefUnits(mVoltageWaveform);

                ValidateAndApplyCursorGatingOnPeriods(mVoltageWaveform, mReference_abs, mHysteresys_abs);

                plotDataY = result;
                double dT = mVoltageWaveform.Horizontal.Spacing;
                // The time base uses mStartIndex and mStopIndex as they stand after the period
                // gating calls.
                plotDataX = CreatePlotTimeBase(dT, mStartIndex, mStopIndex);

                mOutput.Commit();
                measStatus = MeasurementStatus.Pass;
            }
            return measStatus;
        }

        private double[] CreatePlotTimeBase(double dt, int startIndex, int stopIndex)
        {
            // Times count from sample 0, not from the start index. With dt = 1e-9, start 100 and
            // stop 103, the result is 100e-9, 101e-9 and 102e-9. A stop below start gives a
            // negative array length, which throws.
            double[] dataX = new double[stopIndex - startIndex];
            for (int i = startIndex; i < stopIndex; i++)
                dataX[i - startIndex] = dt * i;

            return dataX;
        }


        /// <summary>
        /// Creates the results collection of the resistance.
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="context"></param>
        /// <param name="output"></param>
        /// <param name="voltageWaveform"></param>
        /// <param name="currentWaveform"></param>
        [BeltaraScriptableAttribute()]
        public static void DynamicResisnatceAlgorithm(ISettings settings, IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            DynamicResistanceAlgorithm algo = new DynamicResistanceAlgorithm();

            // Without settings, the instance keeps its own gating defaults.
            if (settings != null)
            {
                algo.CursorGating = settings.GetBoolean("test", "iscursor", false);
                algo.Cursor1Pos = (double)settings.GetNumber("test", "cursor1position", 0.0);
                algo.Cursor2Pos = (double)settings.GetNumber("test", "cursor2position", 0.0);
            }

            algo.mVoltageWaveform = voltageWaveform;
            algo.mCurrentWaveform = currentWaveform;
            MeasurementStatus measStatus = algo.Execute();

            if (measStatus == MeasurementStatus.Pass)
            {
                // The algorithm makes a new output collection, so its results are copied into the
                // caller's.
                if (output != null)
                {
                    foreach (Result r in algo.mOutput)
                        output.Add(r);
                    output.Commit();
                }
                // Reassigning the parameter changes only the local copy, so callers see results
                // only through the copy made above.
                output = algo.mOutput;
                output.Commit();
            }
            else
            {
                Trace.Write("measurement failed");
            }
        }

        public double[] ComputeResistance(int startIndex, int stopIndex)
        {
            double[] voltageData = mVoltageWaveform.ToArray();
            double[] currentData = mCurrentWaveform.ToArray();

            double samplingInt = mVoltageWaveform.Horizontal.Spacing;

            // The span length is taken as an absolute value, but both loops step forward from
            // startIndex.
            int len = Math.Abs(stopIndex - startIndex);
            double[] resistance = null;

            if (len > 0)
            {
                double deltaI = 0;
                double deltaV = 0;
                double currValue = 0;

                int indexStart = startIndex;
                int indexStop = startIndex + 1;

                int noStaticSampleCounter = 0;
                int nonZeroSampleCounter = 0;

                // One slot per sample, but both loops fill only the first len - 1. The last slot
                // is completed after interpolation.
                resistance = new double[len];
                // Only non-zero raw values are added here, so the result collection holds the
                // values from before interpolation.
                mOutput = new ResultCollection();

                if (!staticResistance)
                {
                    for (int i = 0; i < len - 1; ++i)
                    {
                        deltaV = voltageData[indexStop] - voltageData[indexStart];
                        deltaI = currentData[indexStop] - currentData[indexStart];

                        // A pair with no change in voltage or current leaves its slot at 0 for
                        // interpolation to fill.
                        if (deltaI != 0 && deltaV != 0)
                        {
                            currValue = deltaV / deltaI;
                            resistance[i] = Math.Abs(currValue);
                            ++nonZeroSampleCounter;
                            mOutput.Add(new Result(0, 0, 0, resistance[i]));
                        }
                        indexStop++;
                        indexStart++;
                    }

                    int percentSamples = 0;
                    noStaticSampleCounter = len - nonZeroSampleCounter;
                    // Integer percentage of slots left empty. With len = 100 and 15 filled slots,
                    // 85 are empty, which gives 85 and throws "1819". A full 100 throws "1818".
                    percentSamples = (noStaticSampleCounter * 100) / len;
                    if (percentSamples == 100)
                    {
                        // Exception if in dynamic mode and all sample values are static.
                        // Have to switch to static mode.
                        throw new Exception("1818");
                    }
                    else if (percentSamples > 80)
                    {
                        // Exception if in dynamic mode and more than 80% of sample  values are static.
                        // This may produce invalid measurement.
                        throw new Exception("1819");
                    }
                }
                else
                {
                    // Static Mode
                    for (int i = 0; i < len - 1; ++i)
                    {
                        // A sample with zero voltage or zero current leaves its slot at 0 for
                        // interpolation to fill.
                        if (voltageData[i + startIndex] != 0 && currentData[i + startIndex] != 0)
                        {
                            currValue = voltageData[i + startIndex] / currentData[i + startIndex];
                            resistance[i] = Math.Abs(currValue);
                            mOutput.Add(new Result(0, 0, 0, resistance[i]));
                        }
                    }
                }

                // Compute linear interpolation for zero resistance values
                ComputeLinearResistanceInterpolation(len, resistance);

                // Interpolation starts at index 1, so an empty first slot takes its neighbour's
                // value. An empty last slot does the same.
                if (resistance[0] == 0)
                    resistance[0] = resistance[1];

                if (resistance[len - 1] == 0)
                    resistance[len - 1] = resistance[len - 2];

            }
            return resistance;
        }

        /// <summary>
        /// Fills each run of zero slots from index 1 to length - 2 with a straight line between the
        /// value just before the run and the next non-zero value. When the run reaches the last
        /// slot still at zero, that slot first takes the value before the run.
        /// </summary>
        private void ComputeLinearResistanceInterpolation(int length, double[] resistance)
        {
            double resistanceSlope = 0;
            int i = 0;

            // Correct zero resitance
            for (i = 1; i < length - 1; i++)
            {
                if (resistance[i] == 0)
                {
                    int correctionIndexStart = i;
                    i++;
                    // Find next non zero occurance
                    while (resistance[i] == 0 && i < length - 1)
                        i++;

                    int correctionIndexStop = i;

                    // A run reaching an unfilled last slot holds the last good value.
                    if (resistance[correctionIndexStop] == 0)
                        resistance[correctionIndexStop] = resistance[correctionIndexStart - 1];

                    // Example: r[2] = 10, r[3] = r[4] = 0 and r[5] = 16 give a window of 3 and a
                    // slope of 2. r[3] becomes 2 × (3 − 5) + 16 = 12, and r[4] becomes 14.
                    double timeWindow = correctionIndexStop - (correctionIndexStart - 1);
                    double resistanceDelta = resistance[correctionIndexStop] - resistance[correctionIndexStart - 1];
                    resistanceSlope = resistanceDelta / timeWindow;

                    if (resistanceDelta == 0)
                    {
                        // Filling with value at correction stop
                        for (i = correctionIndexStart; i < correctionIndexStop; i++)
                        {
                            resistance[i] = resistance[correctionIndexStop];
                        }
                    }
                    else
                    {
                        for (i = correctionIndexStart; i < correctionIndexStop; i++)
                        {
                            resistance[i] = resistanceSlope * (i - correctionIndexStop) + resistance[correctionIndexStop];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the first sample and replaces every later one with its forward difference divided
        /// by the sampling interval. Data [1, 3, 6] with an interval of 0.5 gives [1, 4, 6].
        /// </summary>
        private static double[] Differentiate(double[] data, double samlingInt)
        {
            double[] diffData = new double[data.Length];
            double[] result = new double[data.Length];
            result[0] = data[0];

            for (int i = 1; i < diffData.Length; i++)
                result[i] = (data[i] - data[i - 1]) / (samlingInt);

            return result;
        }
    }


        #endregion *** Algorithm ***

}
