/*
 * Holds shared state and helpers for harmonic analysis of a waveform by a direct DFT. initDftCoef,
 * reached through initialize, must run first: it sizes the per-harmonic output arrays and fills
 * one period of sine and cosine tables. CalculateHarmonics reads those tables to fill the
 * amplitude, dB, phase and percent arrays for each harmonic. TotalHarmonicDistortionFR turns a
 * list of harmonic amplitudes into RMS and two distortion ratios, ValidateRLFs checks that the
 * gated record is long enough, and getsignalFrequency estimates frequency from a period
 * measurement.
 */
namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    using System;
    using System.Linq;
    using Beltara.Scope.Support;

    public class BaseHarmonicAlgorithms : BasePowerAlgorithm
    {
        /// <summary>
        /// Equals 1/ln 10, so Math.Log(x) * LN_2_LOG is log10(x), which the dB conversion relies
        /// on.
        /// </summary>
        protected internal double LN_2_LOG = (1 / Math.Log(10));
        protected internal double[] harmonicArraydB; /* Output1 */
        protected internal double[] harmonicArrayAmp; /* Output3 */
        protected internal double[] phaseArrayAmp; /* Output4 */
        protected internal double[] harmonicArrayAmpPer; /* Output5 */
        /// <summary>
        /// Number of whole cycles ValidateRLFs requires inside the cursor gate.
        /// </summary>
        protected internal double mMinNoOfCycle = 10;
        private double signalFrequency = 50;
        private int samplesInMeas;
        private int harmonicOrder = 40;
        protected internal int dftN;
        protected internal double[] cosCoef;
        protected internal double[] sinCoef;
        protected internal double[] phase;
        protected internal double[] measReal;
        protected internal double[] measImag;
        protected double mTHD_F;
        protected double mTHD_R;
        protected double mRMS;
        protected double mTHD_F_Current;
        protected double mTHD_F_Voltage;
        private double rmsV = 0;
        private double rmsA = 0;
        protected double calculatedFrequency;
        public double[] HarmonicArraydB
        {
            get
            {
                return harmonicArraydB;
            }
        }

        public double[] HarmonicArrayAmp
        {
            get
            {
                return harmonicArrayAmp;
            }
        }

        public int SamplesInMeas
        {
            get
            {
                return samplesInMeas;
            }
            set
            {
                samplesInMeas = value;
            }
        }

        public double MinNoOfCycle
        {
            get
            {
                return mMinNoOfCycle;
            }
            set
            {
                mMinNoOfCycle = value;
            }
        }

        public double SignalFrequency
        {
            get
            {
                return signalFrequency;
            }
            set
            {
                signalFrequency = value;
            }
        }

        public double THD_F
        {
            get
            {
                return mTHD_F;
            }
            set
            {
                mTHD_F = value;
            }
        }

        public double THD_R
        {
            get
            {
                return mTHD_R;
            }
            set
            {
                mTHD_R = value;
            }
        }

        public double RMS
        {
            get
            {
                return mRMS;
            }
            set
            {
                mRMS = value;
            }
        }

        public double THD_F_Current
        {
            get
            {
                return mTHD_F_Current;
            }
            set
            {
                mTHD_F_Current = value;
            }
        }

        public double THD_F_Voltage
        {
            get
            {
                return mTHD_F_Voltage;
            }
            set
            {
                mTHD_F_Voltage = value;
            }
        }

        public double RMSVoltage
        {
            get
            {
                return rmsV;
            }
            set
            {
                rmsV = value;
            }
        }

        public double RMSCurrent
        {
            get
            {
                return rmsA;
            }
            set
            {
                rmsA = value;
            }
        }

        public int HarmonicOrder
        {
            get
            {
                return harmonicOrder;
            }
            set
            {
                harmonicOrder = value;
            }
        }
             
        /// <summary>
        /// Frequency is truncated to an int before it is passed on.
        /// </summary>
        public virtual void initialize(double Frequency, int harmonicOrder, int NSample, int freIndex)
        {
            initDftCoef((int)Frequency, harmonicOrder, NSample, freIndex);
        }

        /// <summary>
        /// All arrays are reallocated on every call, so values from an earlier analysis are lost.
        /// phia is the angle step for bin freIndex: dftN 1000 and freIndex 10 give a step of about
        /// 0.0628 rad, ten cycles over the table.
        /// </summary>
        public virtual void initDftCoef(double frequency, int harmonicOrder, int Nsample, int freIndex)
        {
            this.harmonicArraydB = new double[harmonicOrder];
            this.harmonicArrayAmp = new double[harmonicOrder];
            this.phaseArrayAmp = new double[harmonicOrder];
            this.harmonicArrayAmpPer = new double[harmonicOrder];
            this.measReal = new double[harmonicOrder];
            this.measImag = new double[harmonicOrder];
            double phia;

            for (int i = 0; i < harmonicOrder; i++)
            {
                // Starting at 1e-9 rather than 0 leaves each harmonic a small nonzero value until
                // CalculateHarmonics overwrites it.
                measReal[i] = 1e-9;
                measImag[i] = 1e-9;
            }

            string freq = frequency.ToString();
            dftN = Nsample;
            phia = 2 * Math.PI * freIndex / dftN;
            sinCoef = new double[dftN];
            cosCoef = new double[dftN];
            for (int i = 0; i < dftN; i++)
            {
                sinCoef[i] = Math.Sin(i * phia);
                cosCoef[i] = Math.Cos(i * phia);
            }
        }

        /// <summary>
        /// For harmonic i, samples StartIndex to StopIndex-1 are correlated with the tables at i
        /// times bin freIndex. k advances by i per sample and wraps by a single dftN, which keeps
        /// it in range only while i is at most dftN. Phase is measured from StartIndex, where k is
        /// 0. initDftCoef must run first with at least this harmonicOrder, and zTable needs
        /// harmonicOrder entries when impedance is enabled.
        /// </summary>
        protected internal virtual void CalculateHarmonics(INormalizedVector InputWavform, int harmonicOrder, bool impedanceEnabled, double[] zTable, int StartIndex, int StopIndex)
        {
            double[] data = InputWavform.ToArray();
            int i, j, k;
            double tsumi, tsumr, h, mag, rms, rfr;
            double _0707 = 0.707;
            double impedance = 0;
            int numSamples = StopIndex - StartIndex;

            phase = new double[harmonicOrder];
            for (i = 1; i <= harmonicOrder; i++)
            {
                tsumi = 0;
                tsumr = 0;
                k = 0;
                for (j = StartIndex; j < StopIndex; j++)
                {
                    tsumr += cosCoef[k] * data[j];
                    tsumi += (-sinCoef[k]) * data[j];
                    k += i;
                    if (dftN <= k)
                    {
                        k = k - dftN;
                    }
                }

                // Apply Impedance
                if (impedanceEnabled == true)
                {
                    impedance = zTable[(i - 1)];
                }
                else
                {
                    impedance = 1;
                }

                // Replacing an exact zero keeps the division inside Atan finite.
                if (tsumr == 0)
                {
                    tsumr = 1e-20;
                }

                // Math.Atan covers only -90 to 90 degrees, and the two corrections move results
                // with a negative real part across. For example, tsumr -1 and tsumi -1 give 45 -
                // 180 = -135 degrees.
                phase[i - 1] = Math.Atan(tsumi / tsumr);

                if ((tsumr < 0) && (tsumi < 0))
                {
                    phase[i - 1] = phase[i - 1] - Math.PI;
                }

                if ((tsumr < 0) && (tsumi > 0))
                {
                    phase[i - 1] = phase[i - 1] + Math.PI;
                }

                h = (phase[i - 1] * 180 / Math.PI);
                _0707 = phase[i - 1];
                phaseArrayAmp[i - 1] = h;

                // Apply impedance
                measReal[i - 1] = impedance * tsumr / numSamples;
                measImag[i - 1] = impedance * tsumi / numSamples;

                mag = measReal[i - 1] * measReal[i - 1] + measImag[i - 1] * measImag[i - 1];
                rms = 2 * mag;
                rfr = Math.Sqrt(rms);
                // dB is 20 * log10(rfr) + 120, floored at 0, so an amplitude of 1 gives 120 dB and
                // 1e-6 gives 0 dB.
                h = Math.Max(0, (Math.Log(rfr) * LN_2_LOG * 20 + 120));
                harmonicArraydB[i - 1] = h;
                harmonicArrayAmp[i - 1] = rfr;
                // Percent of the first harmonic, so entry 0 is 100 unless its amplitude is 0.
                harmonicArrayAmpPer[i - 1] = harmonicArrayAmp[i - 1] / harmonicArrayAmp[0] * 100;
            }
        }

        /// <summary>
        /// Validates whether the cursor gated portion 
        /// of the input waveform, has required number 
        /// of samples to perform the measurement
        /// </summary>
        public void ValidateRLFs()
        {
            // Apply the cursor gating for waveform
            ValidateAndApplyCursorGating(mVoltageWaveform);

            // Calculate the number of Samples
            SamplesInMeas = mStopIndex - mStartIndex;

            // Verify if the minimum samples/cycles requirement met
            int minSamples = (int)(MinNoOfCycle * (1 / (SignalFrequency * mVoltageWaveform.Horizontal.Spacing)));
            // 1 / (frequency * spacing) is the number of samples per cycle: 10 cycles at 50 Hz
            // with 10 microsecond spacing need 20000 samples. The error code is used as the
            // exception message.
            if ((SamplesInMeas < minSamples) || (SamplesInMeas <= 0))
            {
                throw new Exception("1776");
            }
        }

        /// <summary>
        /// Entry 0 is taken as the fundamental. For [1, 0.1], RMS is sqrt(1.01) = 1.005, THD_F is
        /// 0.1 / 1 = 10 percent and THD_R is 0.1 / 1.005 = 9.95 percent. An empty array throws at
        /// array[0].
        /// </summary>
        public void TotalHarmonicDistortionFR(double[] array)
        {
            double sum;
            double sumTotal = 0;
            for (int i = 0; i < array.Length; i++)
            {
                sum = array[i] * array[i];
                sumTotal = sumTotal + sum;
            }

            if (sumTotal >= 0)
            {
                RMS = Math.Sqrt(sumTotal);
            }

            sum = sumTotal - array[0] * array[0];
            if (sum >= 0)
            {
                THD_F = ((Math.Sqrt(sum)) / array[0]) * 100;
            }

            if ((sum >= 0) && (sumTotal > 0))
            {
                THD_R = ((Math.Sqrt(sum)) / (Math.Sqrt(sumTotal))) * 100;
            }
        }

        public double CalculatedFrequency
        {
            get
            {
                return this.calculatedFrequency;
            }
            set
            {
                this.calculatedFrequency = value;
            }
        }

        /// <summary>
        /// Runs a period measurement on the waveform and takes frequency as 1 / mean period. When
        /// the mean is 0, the previous calculatedFrequency is returned unchanged.
        /// </summary>
        public double getsignalFrequency(INormalizedVector waveform)
        {
            PeriodAlgorithmPWR period = new PeriodAlgorithmPWR();
            period.VoltageWaveform = waveform;
            period.Execute();
            if (period.Output.Mean != 0)
            {
                calculatedFrequency = 1 / period.Output.Mean;
            }
            return calculatedFrequency;
        }
    }
}
