/*
 * Measures harmonics over a fixed series of 15 equal windows of a gated sample span for the AM14
 * path. initialize must run first: it allocates the result arrays, chooses the window length dftN
 * from NoOfCycleOfF0, the sample rate and the fundamental, and builds the sine and cosine tables
 * that both calculation methods share. calculateHarmonicsA14 computes a current spectrum per
 * window, with optional probe scaling and smoothing, and reports the per-order maximum.
 * volCalculateHarmonics reuses the same dftN and tables on the voltage record and reports the
 * per-order mean. Results stay in fields read through the properties.
 */
using System;
using System.Collections;
using Beltara.Scope.Support;


namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Calculates the haromics in the current waveform.
    /// </summary>
    public class CurrentHarmonicsIECA14Algorithm
    {

        #region Class Constructors
        public CurrentHarmonicsIECA14Algorithm()
		{
		}

        #endregion

        #region Private Data members


        private int samplesInMeas = 0;
        /// <summary>
        /// Samples per window, set by initDftCoef; it is also the length and the wrap point of the
        /// coefficient tables.
        /// </summary>
        private int dftN;
        private double LN_2_LOG = (1 / Math.Log(10));
        /// <summary>
        /// One window's worth of sine and cosine values at the fundamental, read with a stride
        /// equal to the harmonic order.
        /// </summary>
        private double[] cosCoef;
        private double[] sinCoef;
        private double[] measReal;
        private double[] measImag;

        /// <summary>
        /// Phase in radians for the order being computed; it is overwritten by every window.
        /// </summary>
        protected internal double[] phase;
        protected internal double[] phaseArrayAmp;
        protected internal double[] phaseArrayVolt;
        protected internal double[] harmonicArrayAmpPer;
        /// <summary>
        /// Fixed window count; initDftCoef requires the span to hold this many windows.
        /// </summary>
        private int numberOfChunks = 15;
        private int NumberOfWindows = 2;

        // here chunk is analogous to window
        private int noOfCycleOfF0 ;

        private double[] harmonicArrayAmp;
        private double[] harmonicArrayVolt;
        private double[] harmonicArraydB;
        private double sampleInterval;
        /// <summary>
        /// Sample rate in hertz, rounded up from 1/spacing.
        /// </summary>
        private double samplingRateA14;

        /// <summary>
        /// Each entry is one window's double[] of per-order values; the Synchronized wrapper makes
        /// single calls on the list thread-safe.
        /// </summary>
        private ArrayList harmonicCollectionaVolt = ArrayList.Synchronized(new ArrayList(10));    //A Arraylist of ArrayList. Holds Harmonic Volatge magnitue data

        private ArrayList harmonicCollectionaAmp = ArrayList.Synchronized(new ArrayList(10));     //A Arraylist of ArrayList. Holds Harmonic Current magnitue data

        private ArrayList phaseCollectionaAmp = ArrayList.Synchronized(new ArrayList(10));

        /// <summary>
        /// Smoothed spectra, one per window, filled only when the filter is enabled.
        /// </summary>
        private ArrayList filteredHarmonics = ArrayList.Synchronized(new ArrayList(10));

        protected double THD_F_Current;
        protected double THD_F_Voltage;

        #endregion

        #region Properties

        public int NumberOfWindows1
        {
            get { return NumberOfWindows; }
            set { NumberOfWindows = value; }
        }

        public int NoOfCycleOfF0
        {
            get { return noOfCycleOfF0; }
            set { noOfCycleOfF0 = value; }
        }

        public int SamplesInMeas
        {
            get { return samplesInMeas; }
            set { samplesInMeas = value; }
        }

        public double[] HarmonicArrayAmp
        {
            get { return harmonicArrayAmp; }
        }

        public double[] HarmonicArrayVolt
        {
            get { return harmonicArrayVolt; }
        }

        public double[] HarmonicArraydB
        {
            get { return harmonicArraydB; }
        }

        public double THDFCurrent
        {
            get { return THD_F_Current; }
            set { THD_F_Current = value; }
        }

        public double THDFVoltage
        {
            get { return THD_F_Voltage; }
            set { THD_F_Voltage = value; }
        }

        public ArrayList HarmonicCollectionaVolt
        {
            get { return harmonicCollectionaVolt; }
        }

        public ArrayList HarmonicCollectionaAmp
        {
            get { return harmonicCollectionaAmp; }
        }

        public ArrayList PhaseCollectionaAmp
        {
            get { return phaseCollectionaAmp; }
        }

        public ArrayList FilteredHarmonics
        {
            get { return filteredHarmonics; }
        }
        #endregion

        #region "Initialization"

        /// <summary>
        /// Initialization method
        /// </summary>
        /// <param name="harmonicOrder"></param>
        /// <param name="frequency"></param>
        /// <param name="waveformLength"></param>
        /// <param name="sampleInterval"></param>
        public void initialize(int harmonicOrder, int frequency, int waveformLength, double sampleInterval)
        {
            // Only forwards to initDftCoef, so the same preconditions hold: NoOfCycleOfF0 must be
            // set, and waveformLength must match the span later passed to the calculations.
            initDftCoef(harmonicOrder, frequency, waveformLength,sampleInterval);
        }

        #endregion

        #region "Calculating Harmonics for Current"
        /// <summary>
        /// Calculates the current harmonics of each chunk of the waveform
        /// </summary>
        public void calculateHarmonicsA14(INormalizedVector currentWaveform, int harmonicOrder,int frequency, 
                                        bool iprobeEnabled, double[] iProbeTable, bool filterEnabled, 
                                        int StartIndex, int StopIndex)
        {
            #region "Local variables"
            int  n = (int)currentWaveform.Count;
            sampleInterval = currentWaveform.Horizontal.Spacing;

            // The whole record is copied to an array, and the gated span is then copied below so
            // that window indexes start at zero.
            double[] yy = currentWaveform.ToArray();

            int window;
            int k1;
            int k2;
            double y1;
            double y2;

            // initDftCoef must have been given this same length so that all 15 windows fit inside
            // the span.
            int chunkSize = StopIndex - StartIndex;

            double[] inPutSignal = new double[chunkSize];

            int N2; //2*N;	// N/2 chunks
            double probeTableValue;

            double xx = 0.0;
            double yyy = 0.0;
            double zz = 0.0;
            double angle = 0;

            int nodft;
            int k12;
            int k22;
            #endregion

            nodft = dftN;
            N2 = nodft;

            y2 = 0.0;
            y1 = 0.0;
            k1 = 0;

            double[] HarmonicArray = new double[harmonicOrder];

            probeTableValue = 1.0f;
            window = 0;

            for (window = 0; window < chunkSize; ++window)
            {
                inPutSignal[window] = yy[StartIndex + window];
            }

            window = 0;

            // k12 and k22 bound the current window; the first one covers samples 0 to dftN−1.
            k12 = 0;
            k22 = nodft;

            harmonicCollectionaAmp.Clear();
            double[] arrayPhase = new double[harmonicOrder];

            // HarmonicArray and arrayPhase are allocated afresh for each chunk, so every entry
            // added to the collections refers to its own arrays.
            for (int chunkIndex = 0; chunkIndex < numberOfChunks; chunkIndex++)
            {
                HarmonicArray = new double[harmonicOrder];
                arrayPhase = new double[harmonicOrder];
                window = 1;

                for (; window <= harmonicOrder; ++window)
                {
                    y2 = 0.0;
                    y1 = 0.0;
                    k1 = 0;

                    // k1 steps by the order and wraps at dftN, so the fundamental tables are read
                    // at order·k; this works because the tables span a whole number of cycles.
                    // With dftN = 8000 and order 3, k1 runs 0, 3, 6, … and 7998 + 3 wraps to 1.
                    for (k2 = k12; k2 < k22; ++k2)
                    {
                        y2 += cosCoef[k1] * inPutSignal[k2];
                        y1 -= sinCoef[k1] * inPutSignal[k2];

                        k1 += window;
                        if (k1 >= N2)
                            k1 -= N2;
                    }

                    // Index order−1 picks the factor, so the probe table needs harmonicOrder
                    // entries.
                    if (iprobeEnabled)
                    {
                        probeTableValue = iProbeTable[window - 1];
                    }
                    else
                    {
                        probeTableValue = 1.0;
                    }

                    // A zero cosine sum is nudged to 1E-20 so the arctangent below never divides
                    // by zero.
                    if (y2 == 0.0)
                    {
                        y2 = 1E-20;
                    }

                    // Atan covers only ±90°; the corrections move the angle into the left
                    // half-plane when the cosine sum is negative, for example y2 = −1 and y1 = −1
                    // give 45° − 180° = −135°.
                    phase[window - 1] = Math.Atan(y1 / y2);
                    if ((y2 < 0) & (y1 < 0))
                    {
                        phase[window - 1] = phase[window - 1] - Math.PI;
                    }

                    // y1 holds the sine sum of the current harmonic in this chunk.
                    if ((y2 < 0) & (y1 > 0.0))
                    {
                        phase[window - 1] = phase[window - 1] + Math.PI;
                    }

                    // Phases are stored in degrees.
                    angle = phase[window - 1] * 180 / Math.PI;

                    arrayPhase[window - 1] = angle;

                    xx = (probeTableValue * y2) / nodft;
                    yyy = (probeTableValue * y1) / nodft;

                    zz = ((xx * xx) + (yyy * yyy));
                    // The RMS amplitude is √2·|X|/dftN over the whole window. For example, xx = 3
                    // and yyy = 4 give √(2·25) ≈ 7.07.
                    HarmonicArray[window - 1] = (Math.Sqrt(2.0 * zz));

                }

                k12 = k22 + 1;
                k22 = k22 + nodft;

                harmonicCollectionaAmp.Add(HarmonicArray);
                phaseCollectionaAmp.Add(arrayPhase);
            }

            if (filterEnabled)
            {


                filteredHarmonics.Clear();
                // The smoothing starts from the first chunk's level, and every chunk, the first
                // one too, gives one smoothed entry.
                double[] oldAvgSubgroupHarmonic = (double[])((double[])harmonicCollectionaAmp[0]).Clone();
                var currSubHarmonics = new double[harmonicOrder];
                var tempSubHarmonics = new double[harmonicOrder];

                //average calculation based on IEC
                var τ = 8.012;
                var τMinus1 = 7.012;
                
                int length = harmonicCollectionaAmp.Count;
                for (int ii = 0; ii < length; ii++)
                {
                    currSubHarmonics = (double[])harmonicCollectionaAmp[ii];

                    
                    for (int j = 0; j < harmonicOrder; j++)
                    {
                        // Each step keeps 7.012 parts of the previous level and adds one part of
                        // the new value, over 8.012: a level of 10 followed by 18 gives (70.12 +
                        // 18)/8.012 ≈ 11.0.
                        oldAvgSubgroupHarmonic[j]=((oldAvgSubgroupHarmonic[j]*τMinus1)+currSubHarmonics[j])/ τ;
                    }

                    // A fresh copy is stored each step because oldAvgSubgroupHarmonic keeps
                    // changing; storing it directly would leave every entry holding the final
                    // value.
                    tempSubHarmonics = new double[harmonicOrder];
                    Array.Copy(oldAvgSubgroupHarmonic, 0, tempSubHarmonics, 0, harmonicOrder);

                    filteredHarmonics.Add(tempSubHarmonics);
                }
            }

            // The reported spectrum is the per-order maximum across chunks, with the phase taken
            // from the chunk that supplied that maximum. A copy of the first chunk's array is the
            // starting point, so the chunk entries averaged later keep their own values.
            harmonicArrayAmp = (double[])((double[])harmonicCollectionaAmp[0]).Clone();
            phaseArrayAmp = (double[])phaseCollectionaAmp[0];

            for (int j = 1; j < this.harmonicCollectionaAmp.Count; j++)
            {
                double[] harmonicArrayAmpChunk = (double[])harmonicCollectionaAmp[j];
                double[] phaseArrayAmpChunk = (double[])phaseCollectionaAmp[j];

                for (int m = 0; m < harmonicArrayAmpChunk.Length; m++)
                {
                    if (harmonicArrayAmp[m] < harmonicArrayAmpChunk[m])
                    {
                        this.harmonicArrayAmp[m] = harmonicArrayAmpChunk[m];
                        this.harmonicArraydB[m] = 0;
                        this.phaseArrayAmp[m] = phaseArrayAmpChunk[m];
                    }
                }
            }

            // Percentages need a non-zero fundamental: a fundamental of 2.0 and a third order of
            // 0.3 give 15%, and order 1 is always 100%. With a zero fundamental the percent array
            // keeps its earlier values.
            if (harmonicArrayAmp[0] != 0)
            {
                for (k1 = 0; k1 < harmonicOrder; ++k1)
                {
                    harmonicArrayAmpPer[k1] = harmonicArrayAmp[k1] / harmonicArrayAmp[0] * 100.0f;
                }
            }
        }

        /// <summary>
        /// Allocates every result array at harmonicOrder length, then derives dftN and fills the
        /// coefficient tables; NoOfCycleOfF0 must already be set.
        /// </summary>
        public void initDftCoef(int harmonicOrder, int frequency, int waveformLength, double sampleInterval)
        {
            harmonicArraydB = new double[harmonicOrder];
            harmonicArrayAmp = new double[harmonicOrder];
            harmonicArrayVolt = new double[harmonicOrder];
            phaseArrayAmp = new double[harmonicOrder];
            phaseArrayVolt = new double[harmonicOrder];
            harmonicArrayAmpPer = new double[harmonicOrder];

            measReal = new double[harmonicOrder];
            measImag = new double[harmonicOrder];

            int n = waveformLength;
            // Ceiling gives a whole-hertz rate even when 1/spacing is not an integer.
            samplingRateA14 = Math.Ceiling(1 / sampleInterval);


            phase = new double[harmonicOrder];

            // With 4 cycles at 100000 Hz and 50 Hz, dftN is 4·2000 = 8000; if NoOfCycleOfF0 was
            // left at 0, dftN is 0 and the check below throws.
            dftN = (int)(noOfCycleOfF0 * (samplingRateA14 / (float)frequency));
            double angle;

            int noOfWholeCycle = numberOfChunks * dftN;
            // The span must hold all numberOfChunks windows, otherwise code 1814 is thrown. A
            // longer span instead stretches dftN to the most whole fundamental cycles that n/15
            // samples hold, as the coefficient table below is made for whole cycles.
            if ((n < (noOfWholeCycle)) || (dftN <= 0))
            {
                throw new Exception("1814");
            }
            if (n > noOfWholeCycle)
            {
                // A 150000-sample span gives 150000/15 = 10000 and 10000·50/100000 = 5 whole
                // cycles, so dftN becomes 5·2000 = 10000.
                dftN = (int)(Math.Floor(n / numberOfChunks * frequency / samplingRateA14) * samplingRateA14 / frequency);
            }

            // Whole fundamental cycles in one window, rounded: for dftN = 10000 at 50 Hz and 100
            // kHz, 50·9999/100000 = 4.9995 rounds to 5. The tables then cover exactly 5 cycles and
            // wrap without a jump.
            int samplesInMeassure = (int)Math.Round(frequency * (dftN -1) * (1 / samplingRateA14));

            angle = (2.0 * Math.PI * (double)samplesInMeassure) / ((double)dftN);

            sinCoef = new double[dftN];
            cosCoef = new double[dftN];

            for (int i = 0; i < dftN; ++i)
            {
                sinCoef[i] = Math.Sin((double)i * angle);
                cosCoef[i] = Math.Cos((double)i * angle);
            }
        }

        /// <summary>
        /// Each chunk reads the next dftN gated samples, and orders run from 1 to
        /// harmonicOrder.
        /// </summary>
        public void volCalculateHarmonics(INormalizedVector voltageWaveform, double harmonicOrder, int frequency, int StartIndex, int StopIndex)
        {
            int n = (int)voltageWaveform.Count;
            sampleInterval = voltageWaveform.Horizontal.Spacing;
            // The sample rate is recomputed from the voltage record, but dftN and the tables from
            // initialize are kept, so the voltage record needs the same spacing and gated span as
            // the current pass.
            samplingRateA14 = Math.Ceiling(1 / sampleInterval);

            // samplesInMeas is set to the full record length, not the gated span.
            samplesInMeas = n;

            int window;
            int k1;
            int k2;
            double y1;
            double y2;
            int N2 = 0;

            double xx = 0.0;
            double yyy = 0.0;
            double zz = 0.0;
            double angle = 0;


            int nodft, k21, k22;


            nodft = dftN;
            k21 = 0;
            k22 = nodft;
            N2 = nodft;

            int chunkSize = StopIndex - StartIndex;

            double[] inPutSignal = new double[chunkSize];
            double[] HarmonicArray = new double[(int)harmonicOrder];

            for (window = 0; window < chunkSize; ++window)
            {
                inPutSignal[window] = voltageWaveform[StartIndex + window];
            }


            // Voltage windows sit back to back, each starting dftN samples after the previous one.
            harmonicCollectionaVolt.Clear();
            for (int chunkIndex = 0; chunkIndex < numberOfChunks; chunkIndex++)
            {
                HarmonicArray = new double[(int)harmonicOrder];
                window = 1;

                for (; window <= harmonicOrder; ++window)
                {
                    y2 = 0.0;
                    y1 = 0.0;
                    k1 = 0;
                    for (k2 = k21; k2 < k22; ++k2)
                    {
                        y2 += cosCoef[k1] * inPutSignal[k2];
                        y1 -= sinCoef[k1] * inPutSignal[k2];

                        k1 += window;	// De frequentie is window keer het grondgolf-element
                        if (k1 >= N2)	//Als k1 groter wordt dan de meet (maximale frequentie) gaat er een op+naar 0
                            k1 -= N2;
                    }

                    // Same zero guard and quadrant correction as the current pass; voltage gets no
                    // probe scaling.
                    if (y2 == 0.0)
                        y2 = 1E-20;

                    phase[window - 1] = Math.Atan(y1 / y2);
                    if ((y2 < 0) & (y1 < 0))
                        phase[window - 1] = phase[window - 1] - Math.PI;

                    if ((y2 < 0) & (y1 > 0.0))
                        phase[window - 1] = phase[window - 1] + Math.PI;

                    angle = phase[window - 1] * 180 / Math.PI;

                    // phaseArrayVolt is overwritten by each window, so after the loop it holds the
                    // last window's phases.
                    phaseArrayVolt[window - 1] = angle;

                    xx = (y2) / nodft;
                    yyy = (y1) / nodft;

                    zz = ((xx * xx) + (yyy * yyy));
                    HarmonicArray[window - 1] = (Math.Sqrt(2.0 * zz));

                }
                k21 = k21 + nodft;
                k22 = k22 + nodft;

                harmonicCollectionaVolt.Add(HarmonicArray);
            }

            // The reported voltage spectrum is the per-order mean over all windows: 14 windows at
            // 2.0 and one at 3.5 give (28 + 3.5)/15 = 2.1.
            for (k1 = 0; k1 < harmonicOrder; ++k1)
            {
                harmonicArrayVolt[k1] = 0.0;
                int length = 0;

                //calculate subgroup harmonic
                length = harmonicCollectionaVolt.Count;
                for (int ii = 0; ii < length; ii++)
                {
                    double[] arrayOfHarmonics = (double[])harmonicCollectionaVolt[ii];
                    harmonicArrayVolt[k1] += arrayOfHarmonics[k1];
                }
                harmonicArrayVolt[k1] = harmonicArrayVolt[k1] / length;
            }
        }

        #endregion
    }
}
