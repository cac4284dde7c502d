/*
 * Turns period measurements into frequencies. It reuses the inherited period measurement, then
 * replaces each value by its reciprocal in both the result collection and YArray. Execute marks
 * the status Fail and rethrows any error. The static entry point checks the waveform and reads the
 * hysteresis and reference settings into a new instance.
 */
using System;
using Beltara.Scope.Support;


namespace Beltara.Scope.Applications.DPOPower.ModulationAnalysis
{
    public class FrequencyAlgorithms: PeriodAlgorithmPWR
    {
        public FrequencyAlgorithms()
        {
        }


        public override MeasurementStatus Execute()
        {
            try
            {
                // Perform Frequency measurement on the input waveform.
                Measurement();
                return MeasurementStatus.Pass;
            }
            catch (Exception ex)
            {
                mStatus = MeasurementStatus.Fail;
                throw ex;
            }
        }

        /// <summary>
        /// Reads the Hysteresys and Reference settings for a Frequency
        /// measurement on the input waveform.
        /// </summary>
        public static void FrequncyAlgorithm(ISettings m_settings, IRange m_context, IResultCollection m_output, INormalizedVector m_voltageWaveform)
        {
            // A null or empty waveform returns before any instance is made.
            if (m_voltageWaveform == null || m_voltageWaveform.Count == 0)
            {
                return;
            }
            FrequencyAlgorithms objFrequency = new FrequencyAlgorithms();
            if (m_settings != null)
            {
                objFrequency.Hysteresys_abs = (double)m_settings.GetNumber("", "hystpct", 3.0);
                objFrequency.Reference_pct = (double)m_settings.GetNumber("", "ref", 50.0);
            }
            return;
        }

        public override void Measurement()
        {
            // The base measurement fills Output and YArray with periods in seconds, one per cycle;
            // this loop then converts each entry to a frequency in place.
            base.Measurement();
            int outCount = this.Output.Count;
            for (int i = 0; i < outCount; i++)
            {
                // Both values must be positive to be inverted: a 0.002 s period becomes 500 Hz. A
                // zero or negative period is replaced by double.MaxValue instead of being divided.
                if (this.YArray[i] > 0.0 && (double)this.Output[i].Value > 0.0)
                {
                    this.Output[i].Value = 1.0 / (double)(this.Output[i].Value);
                    this.YArray[i] = 1.0 / (double)(this.YArray[i]);
                }
                else
                {
                    this.Output[i].Value = double.MaxValue;
                    this.YArray[i] = double.MaxValue;
                }
            }
        }

    }
}
