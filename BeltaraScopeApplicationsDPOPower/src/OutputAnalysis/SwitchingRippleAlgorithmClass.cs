/*
 * Measures switching ripple on a voltage waveform as its largest deviations above and below the
 * waveform's mean. The scriptable static entry point builds an instance, reads a switching
 * frequency from settings keyed by the output collection's name, hands over the waveform and the
 * output collection, and calls Execute. Execute runs Measurement, which appends two results, sets
 * the vertical units from the waveform and commits. Execute reports Pass unless an exception
 * escapes Measurement.
 */
using System;
using System.Linq;
using Beltara.Scope.Support;
using System.Diagnostics;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis
{
    public class SwitchingRippleAlgorithmClass : BasePowerAlgorithm
    {
        /// <summary>
        /// The static entry point replaces this default with the settings value, whose own default
        /// is 10000.0.
        /// </summary>
        private double switchingFrequency = 1000.0;
        private bool m_status;

        public bool M_status
        {
            get { return m_status; }
        }
        private double[] amplitudeArray = null;
        private double[] frequencyArray = null;

        public double SwitchingFrequency
        {
            get
            {
                return switchingFrequency;
            }
            set
            {
                switchingFrequency = value;
            }
        }
        public double[] AmplitudeArray
        {
            get{return amplitudeArray;}
            set{amplitudeArray = value;}
        }

        public double[] FrequencyArray
        {
            get { return frequencyArray; }
            set { frequencyArray = value; }
        }


        /// <summary>
        /// Pass is returned whenever Measurement returns, even if its inner catch traced a failure.
        /// Only an exception thrown before that inner try, such as one from ValidateWaveform,
        /// yields Error, with its message written to the trace.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            try
            {
                Measurement();
                mStatus = MeasurementStatus.Pass;
            }
            catch (Exception e)
            {
                Trace.Write(e.Message);
                mStatus = MeasurementStatus.Error;
            }

            return mStatus;

        }
        
        private void Measurement()
        {
            // Points the current-waveform slot at the voltage waveform, so any code reading
            // mCurrentWaveform sees the same samples.
            mCurrentWaveform = mVoltageWaveform;
            ValidateWaveform(mVoltageWaveform);
            
            try
            {
                double maxAmplitude = mVoltageWaveform.ToArray().Max();
                double minAmplitude = mVoltageWaveform.ToArray().Min();

                if (mOutput == null)
                    mOutput = new ResultCollection();
                    // Only the allocation above depends on the null check; the steps from here run
                    // on every call.
                    double[] voltArray = mVoltageWaveform.ToArray();

                    IResultCollection temp = new ResultCollection();


                    // The samples go into a scratch ResultCollection only to obtain its Mean; this
                    // collection is never added to the output.
                    for (int i = 0; i < voltArray.Length; i++)
                        temp.Add(new Result(0, 0, 0, voltArray[i]));

                    double tempMean = temp.Mean;

                    // Subtracting the mean centres the samples, e.g. 4, 6, 5 have mean 5 and
                    // become -1, 1, 0.
                    for (int j = 0; j < voltArray.Length; j++)
                        voltArray[j] = voltArray[j] - tempMean;

                    // Results are appended in a fixed order: first the peak above the mean (1 in
                    // the example), then the peak below it (-1).
                    mOutput.Add(new Result(0, 0, 0, voltArray.Max()));
                    mOutput.Add(new Result(0, 0, 0, voltArray.Min()));

                    mOutput.VUnits = mVoltageWaveform.Vertical.Units;
                    mOutput.Commit();
            }
            catch (Exception e)
            {
                // Commit also runs on failure so the collection is committed either way; the error
                // is only traced, so Execute still returns Pass.
                mOutput.Commit();
                Trace.WriteLine("Error executing filter algorithm(IPP)/waveform file error "
                                              + e.Message);

            }

            
        }

        /// <summary>
        /// A null output is replaced before use because the settings lookup reads output.Name. A
        /// null or empty waveform returns early with a trace message and adds no results.
        /// </summary>
        [BeltaraScriptable("SwitchingRippleAlgorithm")]
        public static void SwitchingRippleAlgorithm(ISettings settings, IRange context, IResultCollection output,
    INormalizedVector voltageWaveform)
        {
            if (output == null)
                output = new ResultCollection();

            if (voltageWaveform == null || voltageWaveform.Count == 0)
            {
                Trace.WriteLine("switcing ripple failed due to one of these reasons" +
              "output = null || voltageWaveform = null || voltageWaveform.Count =0");
                return;
            }

             
            SwitchingRippleAlgorithmClass switchingRippleAlgorithmClass = new SwitchingRippleAlgorithmClass();
            if (settings != null)
            {
                // The settings section is the output collection's name, and 10000.0 applies when
                // the key is missing.
                switchingRippleAlgorithmClass.switchingFrequency = settings.GetNumber(output.Name, "SwitchingFrequency",
                                                                                10000.0);
            }
            switchingRippleAlgorithmClass.VoltageWaveform = voltageWaveform;
            switchingRippleAlgorithmClass.mOutput = output;
            // Execute's status is dropped; results reach the caller through the output collection
            // passed in.
            switchingRippleAlgorithmClass.Execute();
            output = switchingRippleAlgorithmClass.Output;

        }
    }
}
