/*
 * Cycle Max measurement. It selects voltage sources at construction. On each Execute it builds a
 * fresh min/max algorithm with the cycle max flag set and feeds it the first waveform, the signal
 * type, the edge levels, cursor gating and the probe settings. It then stores the algorithm's
 * output as the result. Execute relies on the base class order of MeasConfigurationData: signal
 * type at 0 and options at 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    [LocationAttribute(30, 00)]
    public class CycleMaxMeas : BaseAmplitudeminMaxMeas
    {
        /// <summary>
        /// ctor
        /// </summary>
        public CycleMaxMeas()
            : base()
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Ctor", "Entry");

            mMeasurementName = "Cycle Max";
            this.mMeasurementPIName =
                "Cycle Max";
            mMeasurementCategory = MeasurementCategory.Amplitude;

            if (mSelectedSources != null)
            {
                // The default sources are replaced by voltage sources taken from the global deskew
                // probe list.
                mSelectedSources.Clear();
                SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            DebugTracer.WriteDebug(this.GetType().ToString(), "Ctor", "Exit");
        }

        #region Execute
        /// <summary>
        /// Executes Amplitude Max, Min measurements
        /// </summary>
        /// <param name="inputWFMs"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Entry");
            // A new algorithm object is created on each call, so results from an earlier run are
            // not carried over.
            measObj = new AmplitudeMinMaxAlgorithm();

            if (inputWFMs != null)
            {
                // Only the first waveform is used; with a null list the algorithm is given no
                // waveform.
                measObj.VoltageWaveform = inputWFMs[0];
            }

            SignalTypeConfig signalTypeConfig = MeasConfigurationData[0] as SignalTypeConfig;

            OptionConfig amplitudeOptionConfig = MeasConfigurationData[1] as OptionConfig;

            MeasurementGlobalConfiguration globalconfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            measObj.AmplitudeSignalType = signalTypeConfig.SignalType;

            // Both the absolute pair and the percentage pair are passed, and EdgeRefUnits carries
            // the chosen unit alongside them.
            measObj.Reference_abs = amplitudeOptionConfig.RefLevelAbsolute;
            measObj.Hysteresys_abs = amplitudeOptionConfig.HysteresisValueAbsolute;

            measObj.Reference_pct = amplitudeOptionConfig.RefLevelPercentage;
            measObj.Hysterisys_pct = amplitudeOptionConfig.HysteresisValuePercentage;

            measObj.EdgeRefUnits = amplitudeOptionConfig.EdgeSourceUnit;
            // Set to true on every run of this measurement.
            measObj.CycleMax = true;
            // Gating is on only when the global setting is CursorGating.ON; the cursor positions
            // are passed either way.
            measObj.CursorGating = globalconfig.CursorGating == CursorGating.ON ? true : false;
            measObj.Cursor1Pos = globalconfig.Cursor1Position;
            measObj.Cursor2Pos = globalconfig.Cursor2Position;


            // Runs after measObj is assigned, because ApplyPrefConfigs writes the probe settings
            // into it.
            ApplyPrefConfigs();

            try
            {

                measObj.Execute();

                // A stop request gives Stopped, otherwise Success; the output check in the finally
                // block then sets the final status.
                if (IsStopRequested())
                {
                    status = ResultStatus.Stopped;
                }
                else
                {
                    status = ResultStatus.Success;
                }
            }
            catch (BeltaraAppException exp)
            {
                Convert.ToInt32(exp.Message);

            }
            catch (Exception exp)
            {
                // Other exceptions are logged, and control continues into the finally block, which
                // sets the status from the output.
                DebugTracer.WriteError(this.GetType().ToString(), "Execute", exp.Message);
            }
            finally
            {
                // The result is Success only when the output exists and its mean is a number.
                // Otherwise the status is None and an empty result collection is stored, so
                // callers never receive a null result.
                if ((null == measObj.Output) ||
                  (double.IsNaN(measObj.Output.Mean)))
                {
                    status = ResultStatus.None;
                    measObj.Output = new ResultCollection();
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                }
                else
                    status = ResultStatus.Success;

                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                // The status and result are stored on every path, including after an exception,
                // and mResult is what Execute returns.
                mMeasurementStatus = status;
                mResult = measObj.Output;
                if (detailedStatus == null)
                    detailedStatus = new MeasurementResultStateDetails();

                detailedStatus.Result = mMeasurementStatus;

                UpdateExecutionResultSummary();

            }
            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Exit");
            return mResult;
        }
        #endregion

        /// <summary>
        /// Maps the plot name to incoming string
        /// </summary>
        /// <param name="plotname"></param>
        /// <returns></returns>
        public override string PlotMappedName(string plotname)
        {
            // Matching is case-insensitive and by substring, so "PlotTimeTrend" maps to "Time
            // Trend". Time trend is checked first, and a name matching neither gives an empty
            // string.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }
            else if (plotname.ToLower().Contains("histogram"))
            {
                return "Histogram";
            }
            else
            {
                return string.Empty;
            }

        }

    }
}
