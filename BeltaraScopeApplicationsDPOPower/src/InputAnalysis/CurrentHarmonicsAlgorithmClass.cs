/*
 * Runs one harmonics measurement on the voltage and current waveforms held by dataObj, and writes
 * the results back into that same object. Execute reads the waveforms and settings from dataObj,
 * settles the signal frequency and picks one of three paths by signal type. Each path first runs a
 * PWRQualityAlgorithmClass for RMS, power and crest-factor values, then works out the current
 * spectrum, the voltage spectrum and the distortion of both. Two paths use the inherited
 * CalculateHarmonics; the AM14 path hands the work to a CurrentHarmonicsIECA14Algorithm that
 * splits the gated span into windows. dataObj must be assigned before Execute, and ClearResults
 * replaces it.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Linq;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Calculates the current and voltage harmonics of the input waveforms
    /// </summary>
    public class CurrentHarmonicsAlgorithmClass : BaseHarmonicAlgorithms
    {
        #region Public/Private Data Members
        public bool testing = false;
        private bool instance = false;
        /// <summary>
        /// Backing fields for the THD-R and line-frequency-mode properties; each measurement path
        /// stores the voltage and current THD-R here right after its TotalHarmonicDistortionFR
        /// call.
        /// </summary>
        protected double mTHD_R_Voltage;
        protected double mTHD_R_Current;
        protected bool mIsLINEFrequercyTypeAuto;

        /// <summary>
        /// Per-window current spectra, each a double[] of HarmonicOrder values, taken from the AM14
        /// helper; the other paths never touch it, so it stays empty or keeps what an earlier AM14
        /// run left.
        /// </summary>
        private ArrayList harmonicCollection = new ArrayList();
        /// <summary>
        /// Smoothed per-window spectra from the AM14 helper; the list is empty unless the harmonic
        /// filter was enabled for that run.
        /// </summary>
        private ArrayList filteredHarmonicArray = new ArrayList();
        private SignalType signalType;
        /// <summary>
        /// Result collection created fresh in Execute, filled by the chosen algorithm and handed to
        /// dataObj by SetResults.
        /// </summary>
        private IResultCollection output;

        private double truPower;
        private double apparntPower;
        private double voltageCrestFactor;
        private double currentCrestFactor;
        private double powerFactor;
        public int samplesInMeas = 0;

        /// <summary>
        /// Own copies of the current spectrum (amplitude, phase in degrees, percent of fundamental,
        /// dB), kept apart so the voltage pass that follows cannot change them.
        /// </summary>
        private double[] ClassharmonicArrayAmp;
        private double[] ClassphaseArrayAmp;
        private double[] ClassharmonicArrayAmpPer;
        private double[] ClassharmonicCurrentArraydB;
        private double[] harmonicArrayVolt;
        /// <summary>
        /// Per-order mean and peak over the AM14 windows; dataObj receives them only when the type
        /// is AM14 and the filter is enabled.
        /// </summary>
        private double[] avgFilteredHarmonics;
        private double[] peakFilteredHarmonics;
        /// <summary>
        /// Frequency in hertz and order number for each harmonic, filled as SignalFrequency·(i+1)
        /// and i+1.
        /// </summary>
        private double[] harmonicFrequencyArray;
        private double[] harmonicFreqIndexArray;

        private bool currentHarmonicsIProbeTableEnabled;
        private bool currentHarmonicFilterEnalbed;
        /// <summary>
        /// Per-order probe correction factors read from dataObj; in the AM14 path each order's
        /// amplitude is multiplied by its entry when the probe table is enabled, so the array must
        /// then hold at least HarmonicOrder values.
        /// </summary>
        private double[] impedanceArray;

        private double totalVoltageHarmonicDistortion;
        private double totalCurrentHarmonicDistortion;

        private SpectralAnalysisAlgorithmClass spectralAlgo = new SpectralAnalysisAlgorithmClass();
        public CurrentHarmonicsData dataObj;
        /// <summary>
        /// Power-quality calculator, created anew by each algorithm run that gets past its input
        /// checks; PqObj exposes the latest one and is null before any run.
        /// </summary>
        private PWRQualityAlgorithmClass pqObj;

        #endregion

        #region "Constructors / Destructor"
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public CurrentHarmonicsAlgorithmClass()
		{
            Initializer();

		}

        public double THD_R_Voltage
        {
            get { return mTHD_R_Voltage; }
            set { mTHD_R_Voltage = value; }
        }

        public double THD_R_Current
        {
            get { return mTHD_R_Current; }
            set { mTHD_R_Current = value; }
        }

        private void Initializer()
        {
           

        if(instance == false)
        {

            instance = true;
        }

        
        }

        /// <summary>
        /// When true, Execute replaces the configured SignalFrequency with the frequency measured
        /// from the current waveform.
        /// </summary>
        public bool IsLINEFrequercyTypeAuto
        {
            get { return mIsLINEFrequercyTypeAuto; }
            set { mIsLINEFrequercyTypeAuto = value; }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns the list itself, not a copy; after an AM14 run it is the helper's own list.
        /// </summary>
        public ArrayList FilteredHarmonicArray
        {
            get { return filteredHarmonicArray; }
        }

        public bool CurrentHarmonicsIProbeTableEnabled
        {
            get { return currentHarmonicsIProbeTableEnabled; }
            set { currentHarmonicsIProbeTableEnabled = value; }
        }

        public bool CurrentHarmonicFilterEnalbed
        {
            get { return currentHarmonicFilterEnalbed; }
            set { currentHarmonicFilterEnalbed = value; }
        }
        #endregion



        /// <summary>
        /// Pulls the measurement settings from dataObj into this object. Execute calls it before it
        /// settles the frequency, so the configured SignalFrequency stays in force unless auto mode
        /// overrides it. HarmonicOrder read here fixes the length of every result array.
        /// </summary>
        public void GetConfig()
        {
            currentHarmonicsIProbeTableEnabled = dataObj.CurrentHarmonicsIProbeTableEnabled;
            signalType = (SignalType)dataObj.CHSignalType;
            this.SignalFrequency = dataObj.SignalFrequency;
            impedanceArray = dataObj.GetImpedanceArray();
            currentHarmonicFilterEnalbed = dataObj.HarmonicFilterEnabled;
            this.HarmonicOrder = dataObj.HarmonicOrder;
        }

        #region "Initialization Methods"
        /// <summary>
        /// Copies the measurement results into the data object
        /// </summary>
        public void SetResults()
        {
            dataObj.HarmonicOrder = this.HarmonicOrder;
            dataObj.HarmonicArrayAmp = ClassharmonicArrayAmp;
            dataObj.PhaseArrayAmp = ClassphaseArrayAmp;
            dataObj.HarmonicArrayAmpPer = ClassharmonicArrayAmpPer;
            dataObj.HarmonicFrequencyArray = harmonicFrequencyArray;
            dataObj.HarmonicFreqIndex = harmonicFreqIndexArray;  
            dataObj.HarmonicArraydB = ClassharmonicCurrentArraydB;

            dataObj.RmsA = this.RMSCurrent;
            dataObj.RmsV = this.RMSVoltage;
            
            dataObj.TruePower = truPower;
            dataObj.ApparantPower = apparntPower;
            dataObj.PowerFactor = powerFactor;
            dataObj.HarmonicDistortionCurrent = totalCurrentHarmonicDistortion;
            dataObj.HarmonicDistortionVoltage = totalVoltageHarmonicDistortion;
            // CalcFreq reports the measured frequency even when the analysis used the configured
            // SignalFrequency.
            dataObj.CalcFreq = this.calculatedFrequency;
            dataObj.HarmoniCollection = harmonicCollection;
            dataObj.FilteredHarmoniCollection = filteredHarmonicArray;
            dataObj.Output = output;
            dataObj.THD_F_Current = THD_F_Current;
            dataObj.THD_R_Current = THD_R_Current;
            dataObj.RMS_Current = RMSCurrent;
            dataObj.THD_F_Voltage = THD_F_Voltage;
            dataObj.THD_R_Voltage = THD_R_Voltage;
            dataObj.RMS_Voltage = RMSVoltage;

            // The averaged and peak filtered spectra are published only for the AM14 type with the
            // filter on; otherwise those two arrays in dataObj are left untouched.
            if(signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && currentHarmonicFilterEnalbed)
            {
                dataObj.AvgFilteredHarmonicArrayAmp = avgFilteredHarmonics;
                dataObj.PeakFilteredHarmonicArrayAmp = peakFilteredHarmonics;
            }
            else
            {
                dataObj.HarmonicArrayAmp = ClassharmonicArrayAmp;
            }
            
        }
        #endregion

        #region "Clear methods"
        /// <summary>
        /// Clear the results from the harmonics measurements.
        /// </summary>
        /// <returns></returns>
        public override bool ClearResults()
        {
            // Replaces the data object as a whole, so the waveforms and settings it held are gone
            // too and must be supplied again before the next Execute.
            dataObj = new CurrentHarmonicsData(false);
            return true;
        }
        #endregion

        #region MEASUREMENT METHODS

        public override MeasurementStatus Execute()
        {
            mVoltageWaveform = dataObj.VoltageWaveform;
            mCurrentWaveform = dataObj.CurrentWaveform;
            // The waveforms are validated before the result collection and settings are prepared.
            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);

            output = new ResultCollection();
            GetConfig();

            getsignalFrequency(mCurrentWaveform);
            // In auto mode the measured frequency replaces the configured one, and every harmonic
            // bin and frequency label computed below follows it.
            if (IsLINEFrequercyTypeAuto)
            {
                SignalFrequency = calculatedFrequency;
            }

            // Signal types not listed here use the same path as SIGNAL_TYPE_61000_3_2.
            switch (signalType)
            {
                case SignalType.SIGNAL_TYPE_61000_3_2:
                    CurrentHarmonicsIECAlgorithm(output, mVoltageWaveform, mCurrentWaveform);
                    break;
                case SignalType.SIGNAL_TYPE_IEC_AM14:
                    CurrentHarmonicsIEC14Algorithm(output, mVoltageWaveform, mCurrentWaveform);
                    break;
                case SignalType.SIGNAL_TYPE_MIL1399:
                    CurrentHarmonicsMILAlgorithm(output, mVoltageWaveform, mCurrentWaveform);
                    break;
                default:
                    CurrentHarmonicsIECAlgorithm(output, mVoltageWaveform, mCurrentWaveform);
                    break;

            }
            // SetResults runs even when the chosen algorithm returned early for lack of waveform
            // data.
            SetResults();
            // The status is Pass whenever no exception escapes.
            return MeasurementStatus.Pass;
        }
        #endregion

        public PWRQualityAlgorithmClass PqObj
        {
            get { return this.pqObj; }
        }

        /// <summary>
        /// Calculates the current haromics in the input waveform
        /// </summary>
        /// <param name="output">Handle to the IResultCollection object to update</param>
        /// <param name="voltageWaveform">Handle to the input voltage waveform</param>
        /// <param name="currentWaveform">Handle to the input current waveform</param>
        [BeltaraScriptable("CurrentHarmonicsIECAlgorithm")]
        public void CurrentHarmonicsIECAlgorithm(IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            // A null collection is replaced only in this local parameter, so results are still
            // computed but the caller's reference sees none of them.
            if (output == null)
            {
                output = new ResultCollection();
            }

            // Missing or empty waveforms end the run with a trace message and leave every result
            // field as it was.
            if (voltageWaveform == null || currentWaveform == null || voltageWaveform.Count == 0 || currentWaveform.Count == 0)
            {
                Trace.WriteLine("no waveformavailable for current harmonics measurement");
                return;
            }

            output.Name = "CurrentHarmonicsIECAlgorithm";

            //calculate Power algorithm
            pqObj = new PWRQualityAlgorithmClass();
            pqObj.VoltageWaveform = voltageWaveform;
            pqObj.CurrentWaveform = currentWaveform;
            pqObj.CursorGating = CursorGating;
            mVoltageWaveform = voltageWaveform;
            mCurrentWaveform = currentWaveform;

            // MinNoOfCycle is set before ValidateRLFs runs, and the cursor positions are read only
            // after that call, so keep this order.
            MinNoOfCycle = 10;

            ValidateRLFs();

            pqObj.Cursor1Pos = mCursor1Pos;
            pqObj.Cursor2Pos = mCursor2Pos;

            // The power-quality run comes first because its RMS, power, crest-factor and
            // power-factor values are copied straight after it.
            pqObj.Execute();

            RMSCurrent = pqObj.RMSCurrent;
            RMSVoltage = pqObj.RMSVoltage;
            truPower = pqObj.truePower;
            apparntPower = pqObj.apparantPower;
            voltageCrestFactor = pqObj.voltageCrestFactor;
            currentCrestFactor = pqObj.currentCrestFactor;
            powerFactor = pqObj.powerFactor;

            ClassharmonicCurrentArraydB = new Double[HarmonicOrder];
            ClassphaseArrayAmp = new Double[HarmonicOrder];
            ClassharmonicArrayAmp = new Double[HarmonicOrder];
            ClassharmonicArrayAmpPer = new Double[HarmonicOrder];
            // Number of whole fundamental cycles in the measured samples, rounded: at 50 Hz with
            // 100001 samples spaced 2 µs, 50·100000·0.000002 gives 10 cycles.
            int noOfWholeCycle = (int)Math.Round(SignalFrequency * (SamplesInMeas - 1) * currentWaveform.Horizontal.Spacing);

            initialize(SignalFrequency, HarmonicOrder, SamplesInMeas, noOfWholeCycle);

            CalculateHarmonics(currentWaveform, HarmonicOrder, currentHarmonicsIProbeTableEnabled, impedanceArray, mStartIndex, mStopIndex);

            // Values are copied out before the voltage pass, because HarmonicArrayAmp is read
            // again after the second CalculateHarmonics call as the voltage spectrum.
            for (int i = 0; i < HarmonicArrayAmp.Length; i++)
            {
                ClassphaseArrayAmp[i] = phaseArrayAmp[i];
                ClassharmonicArrayAmp[i] = this.HarmonicArrayAmp[i];
                ClassharmonicCurrentArraydB[i] = harmonicArraydB[i];
                ClassharmonicArrayAmpPer[i] = harmonicArrayAmpPer[i];
            }

            // TotalHarmonicDistortionFR leaves its results in mTHD_R, mTHD_F and mRMS, which the
            // voltage call below overwrites; they are copied out at once, and RMSCurrent from
            // pqObj is replaced by the spectrum-based mRMS.
            TotalHarmonicDistortionFR(ClassharmonicArrayAmp);

            THD_R_Current = mTHD_R;
            THD_F_Current = mTHD_F;
            RMSCurrent = mRMS;
            // On this path the headline current distortion is THD-F.
            totalCurrentHarmonicDistortion = THD_F_Current;

            CalculateHarmonics(voltageWaveform, HarmonicOrder, currentHarmonicsIProbeTableEnabled, impedanceArray, mStartIndex, mStopIndex);

            this.harmonicArrayVolt = this.HarmonicArrayAmp;

            TotalHarmonicDistortionFR(harmonicArrayVolt);

            THD_F_Voltage = mTHD_F;
            THD_R_Voltage = mTHD_R;
            RMSVoltage = mRMS;
            totalVoltageHarmonicDistortion = THD_F_Voltage;

            harmonicFrequencyArray = new Double[HarmonicOrder];
            harmonicFreqIndexArray = new Double[HarmonicOrder];

            output.Clear();

            // Labels for each order: at 50 Hz, i = 2 gives 150 Hz and order 3.
            for (int i = 0; i < ClassharmonicArrayAmp.Length; i++)
            {
                harmonicFrequencyArray[i] = SignalFrequency * (i + 1);
                harmonicFreqIndexArray[i] = (i + 1);
            }

            // One result is added per pqObj output entry, each carrying the spread between the
            // largest and smallest current harmonic amplitude; extremes of 5.0 and 0.2 give 4.8.
            for (int i = 0; i < pqObj.Output.Count; ++i)
            {
                output.Add(new Result(0, 0, 0, 
                        ClassharmonicArrayAmp.Max() - ClassharmonicArrayAmp.Min()));
            }
            output.VUnits = currentWaveform.Vertical.Units;
            output.Commit();


        }


        /// <summary>
        /// Calculates the current haromics in the input waveform
        /// </summary>
        /// <param name="output">Handle to the IResultCollection object to update</param>
        /// <param name="voltageWaveform">Handle to the input voltage waveform</param>
        /// <param name="currentWaveform">Handle to the input current waveform</param>
        [BeltaraScriptable("CurrentHarmonicsIEC14Algorithm")]
        public void CurrentHarmonicsIEC14Algorithm(IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            // Unlike the other two paths, this one has no null or empty-waveform guard, so output
            // must be non-null.
            ValidateWaveform(voltageWaveform, currentWaveform);

            output.Name = "CurrentHarmonicsIEC14Algorithm";

            //calculate Power algorithm
            pqObj = new PWRQualityAlgorithmClass();
            pqObj.VoltageWaveform = voltageWaveform;
            pqObj.CurrentWaveform = currentWaveform;
            pqObj.CursorGating = CursorGating;

            // Gating is applied before the cursor positions and the mStartIndex and mStopIndex
            // span are read below.
            ValidateAndApplyCursorGating(voltageWaveform);

            pqObj.Cursor1Pos = mCursor1Pos;
            pqObj.Cursor2Pos = mCursor2Pos;

            pqObj.Execute();

            RMSCurrent = pqObj.RMSCurrent;
            RMSVoltage = pqObj.RMSVoltage;
            truPower = pqObj.truePower;
            apparntPower = pqObj.apparantPower;
            voltageCrestFactor = pqObj.voltageCrestFactor;
            currentCrestFactor = pqObj.currentCrestFactor;
            powerFactor = pqObj.powerFactor;



            CurrentHarmonicsIECA14Algorithm int14Obj = new CurrentHarmonicsIECA14Algorithm();
            // Each window spans twice NumberOfWindows1 fundamental cycles, 4 with the helper's
            // default of 2; this must be set before initialize, which sizes the windows from it.
            int14Obj.NoOfCycleOfF0 = 2 * int14Obj.NumberOfWindows1;

            // The helper analyses the gated span only; with its 15 windows the span needs at least
            // 15·dftN samples, or initialize throws "1814".
            int14Obj.SamplesInMeas = mStopIndex - mStartIndex;
            // SignalFrequency is cut to an integer here, so 49.8 Hz is handled as 49 Hz.
            int14Obj.initialize(HarmonicOrder, (int)SignalFrequency, int14Obj.SamplesInMeas, currentWaveform.Horizontal.Spacing);

            int14Obj.calculateHarmonicsA14(currentWaveform, HarmonicOrder, (int)SignalFrequency, currentHarmonicsIProbeTableEnabled, impedanceArray, currentHarmonicFilterEnalbed, mStartIndex, mStopIndex);

            // Sized by the helper's spectrum length, which its initialize set to HarmonicOrder.
            ClassphaseArrayAmp = new Double[int14Obj.HarmonicArrayAmp.Length];
            ClassharmonicArrayAmp = new Double[int14Obj.HarmonicArrayAmp.Length];
            ClassharmonicArrayAmpPer = new Double[int14Obj.HarmonicArrayAmp.Length];

            for (int i = 0; i < int14Obj.HarmonicArrayAmp.Length; i++)
            {
                ClassphaseArrayAmp[i] = int14Obj.phaseArrayAmp[i];
                ClassharmonicArrayAmp[i] = int14Obj.HarmonicArrayAmp[i];
                ClassharmonicArrayAmpPer[i] = int14Obj.harmonicArrayAmpPer[i];
            }

            // As in the other paths, the distortion results are copied out before the voltage call
            // reuses the same fields; here the headline current distortion is THD-F.
            TotalHarmonicDistortionFR(ClassharmonicArrayAmp);

            totalCurrentHarmonicDistortion = mTHD_F;
            THD_R_Current = mTHD_R;
            THD_F_Current = mTHD_F;
            RMSCurrent = mRMS;

            // The voltage spectrum is the per-order mean over the windows, computed with the same
            // window length and coefficient tables as the current pass.
            int14Obj.volCalculateHarmonics(voltageWaveform, HarmonicOrder, (int)SignalFrequency, mStartIndex, mStopIndex);
            harmonicArrayVolt = int14Obj.HarmonicArrayVolt;

            TotalHarmonicDistortionFR(harmonicArrayVolt);

            totalVoltageHarmonicDistortion = mTHD_F;
            THD_R_Voltage = mTHD_R;
            THD_F_Voltage = mTHD_F;
            RMSVoltage = mRMS;

            // These are the helper's own list instances, so this object and later dataObj share
            // them.
            filteredHarmonicArray = int14Obj.FilteredHarmonics;
            harmonicCollection = int14Obj.HarmonicCollectionaAmp;

            // With the filter on, both mean and peak come from the smoothed windows; with it off,
            // only the mean is taken, from the raw windows, and peakFilteredHarmonics keeps its
            // earlier value.
            if (currentHarmonicFilterEnalbed)
            {
                avgFilteredHarmonics = GetAvgFilteredArray(filteredHarmonicArray, HarmonicOrder);
                peakFilteredHarmonics = GetPeakFilteredArray(filteredHarmonicArray, HarmonicOrder);
            }
            else
            {
                avgFilteredHarmonics = GetAvgFilteredArray(harmonicCollection, HarmonicOrder);
            }

            output.Clear();
            harmonicFrequencyArray = new Double[HarmonicOrder];
            harmonicFreqIndexArray = new Double[HarmonicOrder];
            for (int i = 0; i < ClassharmonicArrayAmp.Length; i++)
            {
                harmonicFrequencyArray[i] = SignalFrequency * (i + 1);
                harmonicFreqIndexArray[i] = (i + 1);
            }

            for (int i = 0; i < pqObj.Output.Count; ++i)
            {
                output.Add(new Result(0, 0, 0, 
                    this.ClassharmonicArrayAmp.Max() - this.ClassharmonicArrayAmp.Min()));
            }
            output.VUnits = currentWaveform.Vertical.Units;
            output.Commit();


        }

        /// <summary>
        /// Calculates the current haromics in the input waveform
        /// </summary>
        /// <param name="output">Handle to the IResultCollection object to update</param>
        /// <param name="voltageWaveform">Handle to the input voltage waveform</param>
        /// <param name="currentWaveform">Handle to the input current waveform</param>
        [BeltaraScriptable("CurrentHarmonicsMILAlgorithm")]
        public void CurrentHarmonicsMILAlgorithm(IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            if (output == null)
            {
                output = new ResultCollection();
            }

            if (voltageWaveform == null || currentWaveform == null || voltageWaveform.Count == 0 || currentWaveform.Count == 0)
            {
                Trace.WriteLine("no waveformavailable for current harmonics measurement");
                return;
            }

            output.Name = "CurrentHarmonicsIECAlgorithm";
            Settings activeSettings = new Settings();
            Range activeRange = new Range();

            //calculate Power algorithm
            pqObj = new PWRQualityAlgorithmClass();
            pqObj.VoltageWaveform = voltageWaveform;
            pqObj.CurrentWaveform = currentWaveform;
            pqObj.CursorGating = CursorGating;
            mVoltageWaveform = voltageWaveform;
            mCurrentWaveform = currentWaveform;

            MinNoOfCycle = 10;

            ValidateRLFs();

            pqObj.Cursor1Pos = mCursor1Pos;
            pqObj.Cursor2Pos = mCursor2Pos;

            pqObj.Execute();

            RMSCurrent = pqObj.RMSCurrent;
            RMSVoltage = pqObj.RMSVoltage;
            truPower = pqObj.truePower;
            apparntPower = pqObj.apparantPower;
            voltageCrestFactor = pqObj.voltageCrestFactor;
            currentCrestFactor = pqObj.currentCrestFactor;
            powerFactor = pqObj.powerFactor;

            ClassharmonicCurrentArraydB = new Double[HarmonicOrder];
            ClassphaseArrayAmp = new Double[HarmonicOrder];
            ClassharmonicArrayAmp = new Double[HarmonicOrder];
            ClassharmonicArrayAmpPer = new Double[HarmonicOrder];
            int noOfWholeCycle = (int)Math.Round(SignalFrequency * (SamplesInMeas - 1) * mCurrentWaveform.Horizontal.Spacing);

            initialize(SignalFrequency, HarmonicOrder, SamplesInMeas, noOfWholeCycle);

            CalculateHarmonics(mCurrentWaveform, HarmonicOrder, currentHarmonicsIProbeTableEnabled, impedanceArray, mStartIndex, mStopIndex);

            for (int i = 0; i < HarmonicArrayAmp.Length; i++)
            {
                ClassphaseArrayAmp[i] = phaseArrayAmp[i];
                ClassharmonicArrayAmp[i] = this.HarmonicArrayAmp[i];
                ClassharmonicCurrentArraydB[i] = harmonicArraydB[i];
                ClassharmonicArrayAmpPer[i] = harmonicArrayAmpPer[i];
            }

            TotalHarmonicDistortionFR(ClassharmonicArrayAmp);

            THD_R_Current = mTHD_R;
            // Unlike the 61000-3-2 path, the headline current distortion here is THD-R, while the
            // voltage one below stays THD-F.
            totalCurrentHarmonicDistortion = mTHD_R;
            THD_F_Current = mTHD_F;
            RMSCurrent = mRMS;

            CalculateHarmonics(mVoltageWaveform, HarmonicOrder, currentHarmonicsIProbeTableEnabled, impedanceArray, mStartIndex, mStopIndex);

            harmonicArrayVolt = HarmonicArrayAmp;

            TotalHarmonicDistortionFR(harmonicArrayVolt);

            THD_F_Voltage = mTHD_F;
            totalVoltageHarmonicDistortion = mTHD_F;
            THD_R_Voltage = mTHD_R;
            RMSVoltage = mRMS;

            harmonicFrequencyArray = new Double[HarmonicOrder];
            harmonicFreqIndexArray = new Double[HarmonicOrder];
            output.Clear();
            for (int i = 0; i < ClassharmonicArrayAmp.Length; i++)
            {
                harmonicFrequencyArray[i] = SignalFrequency * (i + 1);
                harmonicFreqIndexArray[i] = (i + 1);
            }

            for (int i = 0; i < pqObj.Output.Count; ++i)
            {
                output.Add(new Result(0, 0, 0, 
                                this.ClassharmonicArrayAmp.Max() - this.ClassharmonicArrayAmp.Min()));
            }
            output.VUnits = currentWaveform.Vertical.Units;
            output.Commit();

        }

        /// <summary>
        /// Per-order mean over a list of double[] spectra, each at least harmonicOrder long:
        /// entries [2, 4] and [4, 8] give [3, 6], and an empty list gives all zeros because the
        /// division is skipped.
        /// </summary>
        private double[] GetAvgFilteredArray(ArrayList list, int harmonicOrder)
        {
            double[] arr = null, avgArr = new double[harmonicOrder];

            for (int i = 0; i < harmonicOrder; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    arr = (double[])list[j];
                    avgArr[i] += arr[i];
                }

                if (list.Count > 0)
                    avgArr[i] /= list.Count;
            }
            return avgArr;
        }

        /// <summary>
        /// Per-order maximum over the list, starting from zero, so an empty list or all-negative
        /// values give 0 for that order: entries [2, 9] and [5, 4] give [5, 9].
        /// </summary>
        private double[] GetPeakFilteredArray(ArrayList list, int harmonicOrder)
        {
            double[] arr = null, peakArr = new double[harmonicOrder];

            for (int i = 0; i < harmonicOrder; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    arr = (double[])list[j];

                    if (arr[i] > peakArr[i])
                        peakArr[i] = arr[i];
                }

               
            }

            return peakArr;
             

        }      
    }
}
