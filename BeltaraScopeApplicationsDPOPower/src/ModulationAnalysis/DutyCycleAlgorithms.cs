/*
 * Measures the duty cycle of each signal cycle. Measurement validates and gates the waveform, asks
 * the scripting engine for the edges crossing the reference level with hysteresis, then walks them
 * three at a time to find each cycle's on-time as a percent of its period. Execute wraps
 * Measurement, marking the status Fail and rethrowing on error. The static DutyCycleAlgorithm
 * feeds settings and a waveform into a fresh instance, runs it and copies its results into the
 * caller's collection. Duty and Time are filled only by a Measurement that keeps at least one
 * cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower;
namespace Beltara.Scope.Applications.DPOPower.ModulationAnalysis
{
    public class DutyCycleAlgorithms : BasePowerAlgorithm
    {
        /// <summary>
        /// Compared case-insensitively with "positive" in Measurement; any other text, including
        /// null, selects negative duty.
        /// </summary>
        private string polarity;
        /// <summary>
        /// Set from edgeTypeStr at the start of each Measurement; it decides which edge direction
        /// opens a cycle.
        /// </summary>
        private EdgeDirection edgeType;
        private string edgeTypeStr;

        /// <summary>
        /// Duty holds percent values and Time the start time of the matching cycle, index for
        /// index; both stay null until a Measurement keeps at least one cycle.
        /// </summary>
        double[] duty;
        double[] time;

        public DutyCycleAlgorithms()
        {            
        }
        public string Polarity
        {
            get { return polarity; }
            set { polarity = value; }
        }

        public string EdgeType
        {
            get { return edgeTypeStr; }
            set { edgeTypeStr = value; }
        }

        public double[] Duty
        {
            get { return duty; }          
        }

        public double[] Time
        {
            get { return time; }           
        }

        /// <summary>
        /// Executes the input waveform on DutyCycle Value
        /// </summary>
        public override MeasurementStatus Execute()
        {
            try
            {
                // Perform Duty Cycle measurement on the input waveform.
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
        /// This algorithm calculates the Duty cycle on the input waveform
        /// based on the inputs provided by the user.
        /// The inputs to the algorithm are digitized input waveforms, edge polarity,
        /// Hysteresys, Reference and GatingMode inputs.
        /// This measurement returns a normalized vector collection containing the
        /// Durty cycle values measured on the input waveform.
        /// </summary>
        public static void DutyCycleAlgorithm(ISettings m_settings, IRange m_context, IResultCollection m_output, INormalizedVector m_voltageWaveform)
        {
            // A null or empty waveform returns at once and leaves the output collection untouched.
            if (m_voltageWaveform == null || m_voltageWaveform.Count == 0)
            {
                return;
            }
            DutyCycleAlgorithms objDuty = new DutyCycleAlgorithms();// Call the algorithm by receiving the parameters.
            // Polarity and EdgeType are not set here, so Measurement falls back to negative duty
            // with cycles opened by falling edges.
            if (m_settings != null)
            {
                // When a key is absent, the settings default to 3 percent hysteresis and a 50
                // percent reference.
                objDuty.Hysterisys_pct = (double)m_settings.GetNumber("", "hystpct", 3.0);
                objDuty.Reference_pct = (double)m_settings.GetNumber("", "ref", 50.0);
            }

            objDuty.mVoltageWaveform = m_voltageWaveform;
            // Execute rethrows measurement errors, so a waveform without usable cycles raises
            // "1795" out of this method before any result is copied.
            objDuty.Execute();
            // The measurement makes a new output collection, so its results are copied into the
            // caller's.
            if (m_output != null)
            {
                foreach (Result r in objDuty.mOutput)
                    m_output.Add(r);
                m_output.Commit();
            }
            m_output = objDuty.mOutput;
            m_output.Commit();
        }


        /// <summary>
        /// Calculates durty cycle.
        /// </summary>
        /// <exception cref="Exception">
        /// 1795: No waveform available
        /// </exception>
        public void Measurement()
        {
            ValidateWaveform(mVoltageWaveform);
            ValidateAndApplyEdgeRefUnits(mVoltageWaveform);
            ValidateAndApplyCursorGating(mVoltageWaveform);
            INormalizedVector waveform = mVoltageWaveform;

            DutyCycle dType = DutyCycle.negative;
            // Any polarity other than "positive" (case-insensitive) counts as negative, including
            // an empty or null string.
            if (polarity != null && polarity.ToLower() == "positive")
            {
                dType = DutyCycle.positive;
            }
            else
            {
                dType = DutyCycle.negative;
            }
            if (edgeTypeStr != null && edgeTypeStr.ToLower().Contains("ris"))
                edgeType = EdgeDirection.rising;
            else
                edgeType = EdgeDirection.falling;
            // The levels are formatted with the invariant culture, so the expression text uses a
            // decimal point whatever the current locale is.
            string expr = ("[MREF=" + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) +",HYSTREF=" + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges");
            var pulsewidth = (IEdges)BeltaraScriptingEngineEx.Evaluate(expr, waveform);
            
            IList<double> yArray = new List<double>();
            IList<double> xArray = new List<double>();
            mOutput = new ResultCollection();
            double pw, ne, ne1;
            double dRate = waveform.Horizontal.Spacing;            
            int remainder = 0;
            // remainder makes the loop begin on an edge of the selected direction; if the first
            // edge found runs the other way, it is skipped.
            if (pulsewidth.FirstEdgeDirection == edgeType)
            {
                remainder = 0;
            }
            else
            {
                remainder = 1;
            }
            IList<int> tPosition = new List<int>();
            IList<int> tNegation = new List<int>();
            tPosition.Clear();
            tNegation.Clear();
            // Each step reads three consecutive edges: pw opens the cycle, ne is the opposite edge
            // inside it, and ne1, of pw's direction, closes it. Stepping by two makes each closing
            // edge the next cycle's opening one, and the bound keeps i + 2 in range.
            for (int i = remainder; i < pulsewidth.Count - 2; i += 2)
            {
                //By using mStartIndex & mStopIndex convert the digitizing algorithm to GATED mode.
                waveform.Horizontal.ValueToIndex(pulsewidth[i].Focus);
                pw = pulsewidth[i].Focus;
                waveform.Horizontal.ValueToIndex(pulsewidth[i + 1].Focus);
                ne = pulsewidth[i + 1].Focus;
                waveform.Horizontal.ValueToIndex(pulsewidth[i + 2].Focus);
                ne1 = pulsewidth[i + 2].Focus;
                int tStart = (int)mVoltageWaveform.Horizontal.ValueToIndex(pw);
                int tStop = (int)mVoltageWaveform.Horizontal.ValueToIndex(ne1);
                // A cycle is kept only when its opening and closing edges both lie inside the
                // inclusive gate bounds; a cycle crossing a gate bound is dropped.
                if (tStart >= mStartIndex && tStart <= mStopIndex && tStop >= mStartIndex && tStop <= mStopIndex)
                {
                    double sDuty = 0.0;
                    // On-time over period: with rising edges at 0 and 10 and a falling edge at 3,
                    // positive duty is 3 / 10 = 30 percent and negative duty is 7 / 10 = 70
                    // percent. Cycles opened by falling edges swap the two formulas.
                    if ((edgeType == EdgeDirection.rising) && (dType == DutyCycle.positive))
                    {
                        sDuty = (ne - pw) / (ne1 - pw);
                    }
                    else if ((edgeType == EdgeDirection.falling) && (dType == DutyCycle.positive))
                    {
                        sDuty = (ne1 - ne) / (ne1 - pw);
                    }
                    else if ((edgeType == EdgeDirection.rising) && (dType == DutyCycle.negative))
                    {
                        sDuty = (ne1 - ne) / (ne1 - pw);
                    }
                    else if ((edgeType == EdgeDirection.falling) && (dType == DutyCycle.negative))
                    {
                        sDuty = (ne - pw) / (ne1 - pw);
                    }
                    sDuty *= 100.0;
                    yArray.Add(sDuty);
                    // Time records the time of the cycle's opening edge.
                    xArray.Add(pw);
                    tPosition.Add((int)mVoltageWaveform.Horizontal.ValueToIndex(pw));
                    tNegation.Add((int)mVoltageWaveform.Horizontal.ValueToIndex(ne1));
                    mOutput.Add(new Result(0, 0, 0, sDuty));
                }
            }
            // The index arrays are replaced only when a cycle was kept; with none they are left as
            // they were, and the exception below follows.
            if (mOutput.Count > 0)
            {
                startIndexes = tPosition.ToArray();
                tPosition.Clear();
                stopIndexes = tNegation.ToArray();
                tNegation.Clear();
            }
            // An empty result after gating gets the same "1795" code as a waveform without edges.
            if (yArray.Count == 0)
                throw new Exception("1795");

            duty = yArray.ToArray();
            time = xArray.ToArray();
        }
    }
}
