/*
 * Computes power-quality figures from paired voltage and current waveforms: RMS values, true,
 * apparent and reactive power, power factor, phase angle, crest factors and frequency. Execute
 * runs Measurement, which validates the waveforms, applies cursor gating, and takes the frequency
 * from a PeriodAlgorithmPWR run on the voltage. It compares the voltage and current edge start
 * times to set the phase-angle sign, then calls calculateResults. That method sums over the gated
 * samples into instance fields, which the read-only properties and resultTable expose. One
 * true-power Result is appended per whole cycle, and the scriptable static entry copies that
 * output to the caller's collection.
 */
using System;
using System.Collections;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    public class PWRQualityAlgorithmClass : BasePowerAlgorithm
    {
        /// <summary>
        /// These fields hold the latest results written by calculateResults; the matching
        /// properties have empty setters, so assignments through them are ignored.
        /// </summary>
        double rmsV;
        double rmsA;
        double trueP;
        double apparP;
        double reactP;
        double peakV;
        double peakA;
        double factP;
        double phaseAngle;
        double factCV;
        double factCA;

        //Placed out of measurement function to save time
        double vVal;
        double aVal;
        double vSumSq;
        double aSumSq;
        double pSum;
        double cycleFrequency;
        int samplesInMeas;
        double[] powerPlottingArray = null;
        double[] energyPlottingArray = null;
        double[] plottingx = null;
        bool instance = false;
        public double frequency
        {
            get { return cycleFrequency; }
            set { }
        }
        public double RMSVoltage
        {
            get { return rmsV; }
            set { }
        }
        public double RMSCurrent
        {
            get { return rmsA; }
            set { }
        }
        public double truePower
        {
            get { return trueP; }
            set { }
        }
        public double apparantPower
        {
            get { return apparP; }
            set { }
        }
        public double ReactivePower
        {
            get { return reactP; }
        }
        public double peakVoltage
        {
            get { return peakV; }
            set { }
        }
        public double peakCurrent
        {
            get { return peakA; }
            set { }
        }
        public double powerFactor
        {
            get { return factP; }
            set { }
        }
        public double PhaseAngle
        {
            get { return phaseAngle; }
            set { }
        }
        public double voltageCrestFactor
        {
            get { return factCV; }
            set { }
        }
        public double currentCrestFactor
        {
            get { return factCA; }
            set { }
        }
        public double[] plottingArrayPower
        {
            get { return powerPlottingArray; }
            set { }
        }
        public double[] plottingArrayEnergy
        {
            get {return energyPlottingArray; }
            set { }
        }
        public double[] plottingArrayx
        {
            get { return plottingx; }
            set { }
        }
        /// <summary>
        /// Each read refreshes and returns the same Hashtable instance, so any table held by the
        /// caller changes after the next measurement.
        /// </summary>
        public Hashtable resultTable
        {
            get
            {
                results["vrms"] = RMSVoltage;
                results["irms"] = RMSCurrent;
                results["truepower"] = truePower;
                results["apparentpower"] = apparantPower;
                results["vcrestfactor"] = voltageCrestFactor;
                results["icrestfactor"] = currentCrestFactor;
                results["frequency"] = cycleFrequency;
                results["powerfactor"] = powerFactor;
                results["phaseangle"] = PhaseAngle;
                return results;
            }
            set { }
        }
        Hashtable results = new Hashtable();
        private static bool measrementStatus = true;
        /// <summary>
        /// The setter only accepts false, so once any instance sets it false it stays false for
        /// every instance in the process.
        /// </summary>
        public static bool status { get { return measrementStatus; } set { if (!value) measrementStatus = value; } }
        public PWRQualityAlgorithmClass()
        {
            Initializer();
        }
        private void Initializer()
        {
            if (instance == false)
            {
                instance = true;
            }
        }
        /// <summary>
        /// Needs the sample rate to exceed ten times the principal frequency, found from a 50%
        /// period measurement. At 50 Hz the threshold is 500 samples per second, and
        /// ceil(10/(50*500)) = 1 sample is the minimum record length. A null waveform returns
        /// false.
        /// </summary>
        static bool validateAcquisition(INormalizedVector waveform)
        {
            #region validateAcquistion
            if (waveform == null)
             return false;
             var principalPeriodMeasObj =
                  (IResultCollection)BeltaraScriptingEngineEx.Evaluate
                  ("[MPCT?=50%,HPCT=80%,LPCT?=20%,HYSTPCT?=3%]source1.period", new object[] { waveform });
            double principalFrequency = 1 / principalPeriodMeasObj.Mean;
            int minsample_per_principalfrequency = (int)Math.Ceiling(10 * principalFrequency);
            int minsample_per_sample = (int)Math.Ceiling(10 / (principalFrequency * minsample_per_principalfrequency));
            if (!(1 / waveform.Horizontal.Spacing > minsample_per_principalfrequency) || minsample_per_sample > waveform.Count)
            {
                return false;
            }
            return true;
            #endregion
        }

        #region Execute

        public override MeasurementStatus Execute()
        {
            #region PQMExecute
            try
            {
                Measurement();
                return MeasurementStatus.Pass;
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception carrying the same message, such as an error
                // code string.
                throw new Exception(e.Message);
            }
            #endregion
        }
        private void Measurement()
        {
            #region PQM measurement
            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);

            ValidateAndApplyCursorGating(mVoltageWaveform);
            cycleFrequency = 0;

            double cycleFrequencyRaw;
                var periodObj = new PeriodAlgorithmPWR();
                periodObj.VoltageWaveform = mVoltageWaveform;
                periodObj.CursorGating = mCursorGating;
                periodObj.Cursor1Pos = mCursor1Pos;
                periodObj.Cursor2Pos = mCursor2Pos;
                periodObj.Measurement();

                if (periodObj.Output.Count == 0)
                    throw new Exception("1703");
                // Frequency is the reciprocal of the mean period; a run with no periods fails with
                // error 1703 first.
                cycleFrequency = 1.0 / (periodObj.Output).Mean;
                cycleFrequencyRaw = cycleFrequency;
                double samplesinmeas = mVoltageWaveform.Count / periodObj.Output.Count;
                periodObj = null;

            double directionofskew = 1;
            string newKey = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
            IEdges edgesV = (IEdges)BeltaraScriptingEngineEx.Evaluate(newKey, new object[] { mVoltageWaveform });
            string newKey1 = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
            IEdges edgesI = (IEdges)BeltaraScriptingEngineEx.Evaluate(newKey1, new object[] { mCurrentWaveform });
            double startVoltage = edgesV.Begin;
            double startCurrent = edgesI.Begin;

            // The sign is +1 when the voltage's first edge comes after the current's and -1
            // otherwise; it becomes the phase angle's sign.
            if (startVoltage > startCurrent)
            {  directionofskew = 1; }
            else
            { directionofskew = -1; }

            double spacing = mVoltageWaveform.Horizontal.Spacing;
            // Counts whole cycles in the gated range. At 60 Hz with 10000 samples at 1e-5 s
            // spacing, the range lasts 0.1 s, so 6 cycles; fewer than one raises 1782.
            double density = Math.Floor(cycleFrequencyRaw * (mStopIndex - mStartIndex) * spacing);
            samplesInMeas = (int)(samplesinmeas * density);

            if (density < 1)
                throw new Exception("1782");
            //calculate results....
            status = calculateResults(mVoltageWaveform, mCurrentWaveform, mStartIndex, mStopIndex,
                        directionofskew, 1.0 / cycleFrequencyRaw);

            for (int i = 0; i < density; i++)
            {
                // One entry per whole cycle, each holding the same true power, with the running
                // output count as its third argument.
                mOutput.Add(new Result(0.0, 0.0, mOutput.Count, truePower));
            }

            mOutput.VUnits = "W";
            mOutput.Commit();
            #endregion
        }
        [BeltaraScriptable("powerQualityAlgorithm")]
        public static void PowerQualityAlgorithm(ISettings settings, IRange context, IResultCollection result, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {
            var obj = new PWRQualityAlgorithmClass();
            obj.VoltageWaveform = voltageWaveform;
            obj.CurrentWaveform = currentWaveform;
            if (settings != null)
            {
                // Gating and cursor positions come from the "test" section; defaults are gating
                // off and cursors at 1 and 100.
                obj.CursorGating = settings.GetBoolean("test", "iscursor", false);
                obj.Cursor1Pos = settings.GetNumber("test", "cursor1position", 1);
                obj.Cursor2Pos = settings.GetNumber("test", "cursor2position", 100);
            }
            MeasurementStatus status= obj.Execute();
           // Execute makes a new output collection, so its results are copied into the caller's.
           if (result != null)
           {
               foreach (Result r in obj.mOutput)
                   result.Add(r);
               result.VUnits = obj.mOutput.VUnits;
               result.Commit();
           }
           result = obj.mOutput;
        }
        #endregion
        #region calculateResults
        private bool calculateResults(INormalizedVector voltageWaveform, INormalizedVector currentWaveform, int startIndex, int stopIndex, double directionofSkew, double periodinTime)
        {
            // The sample count used for every average is the gated range length, replacing the
            // value set in Measurement.
            samplesInMeas = stopIndex - startIndex;
            energyPlottingArray = new double[samplesInMeas];
            powerPlottingArray = new double[samplesInMeas];
            plottingx = new double[samplesInMeas];

            aSumSq = 0.0;
            vSumSq = 0.0;
            pSum = 0.0;
            // Peaks start from sample 0 of the whole waveform and are only raised by larger
            // in-range samples, so only positive maxima are tracked.
            peakV = voltageWaveform[0L];
            peakA = currentWaveform[0L];

            for (int index = startIndex; index < stopIndex; ++index)
            {
                vVal = voltageWaveform[index];
                aVal = currentWaveform[index];

                powerPlottingArray[index - startIndex] = vVal * aVal;
                vSumSq += vVal * vVal;
                aSumSq += aVal * aVal;
                pSum += vVal * aVal;
                if (vVal > peakV)
                    peakV = vVal;
                if (aVal > peakA)
                    peakA = aVal;
            }

            double dt = voltageWaveform.Horizontal.Spacing;
            double e1 = 0.0;

            // Energy starts at 0 for the first sample; power 2 then 4 with dt 1 gives energy 0
            // then 3.
            for (int index = 0; index < powerPlottingArray.Length; ++index)
            {
                // Each interval adds the mean of its two neighbouring power samples times dt
                // (trapezoidal rule).
                if (index > 0)
                    e1 += dt * (powerPlottingArray[index - 1] + powerPlottingArray[index]) * 0.5;
                energyPlottingArray[index] = e1;
                plottingx[index] = voltageWaveform.Horizontal.IndexToValue(index + startIndex);
            }



            //Determination of Vrms, Irms, Watts, VA, PF, PhaseAngle
            rmsV = Math.Sqrt(vSumSq / (double)samplesInMeas);
            rmsA = Math.Sqrt(aSumSq / (double)samplesInMeas);
            trueP = pSum / (double)(samplesInMeas);
            apparP = rmsV * rmsA;
            factP = trueP / apparP;

            // Reactive power is sqrt(S² - P²), set to 0 when rounding makes the difference
            // negative. For Vrms 10 and Irms 2, S is 20; with P 16, Q is 12, the power factor is
            // 0.8 and the angle is about 36.87 degrees.
            reactP = apparP * apparP - trueP * trueP;
            if (reactP >= 0.0)
                reactP = Math.Sqrt(reactP);
            else
                reactP = 0.0;
            // The clamp keeps Acos within its domain, since rounding can push the ratio just past
            // ±1.
            if (factP > 1.0)
                factP = 1.0;
            else if (factP < -1.0)
                factP = -1.0;
            phaseAngle = directionofSkew * Math.Acos(factP) * 180 / Math.PI;
            // The angle uses the signed factor, so negative true power gives an angle above 90
            // degrees. True power and power factor are then reported as non-negative.
            trueP = Math.Abs(trueP);
            factP = trueP / apparP;

            // Crest factor is the tracked positive peak divided by RMS.
            factCV = peakV / rmsV;
            factCA = peakA / rmsA;
            
            return true;
        }
        #endregion
    }
}
