/*
 * Implements the Cycle PkPk amplitude measurement on an AmplitudeMinMaxAlgorithm with its
 * CyclePkPK flag set. Execute spreads its work over two helpers and itself. ApplyConfigurations
 * creates and configures the algorithm object in the measObj field, and Execute then sets the flag
 * and runs it. UpdateMeasurementStatus, called from the finally block, publishes the output or an
 * empty collection and returns the status. The constructor selects the probe list from the global
 * configuration singleton as the voltage source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    [Location(31)]
    public class CyclePkPk : BaseAmplitudeminMaxMeas
    {
        #region Constructor

        public CyclePkPk()
            : base()
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Ctor", "Entry");

            mMeasurementName = "Cycle PkPk";
            mMeasurementPIName = "Cycle PkPk";
            mMeasurementCategory = MeasurementCategory.Amplitude;


            // Skipped when the base class left no source list; otherwise the list is emptied so
            // the global probe list replaces its entries.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                this.SetVoltageSource(MeasurementGlobalConfiguration
                                         .GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            DebugTracer.WriteDebug(this.GetType().ToString(), "Ctor", "Exit");

        }

        #endregion

        #region Methods

        /// <summary>
        /// Execute the amplitude measurement - pk-pk, min or max
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteError(this.GetType().ToString(), "Execute", "Entry");

            // This call must come first, because it replaces measObj and the flag set below has to
            // land on the new object.
            ApplyConfigurations(inputWFMs);

            try
            {
                // The flag is set after configuration, so it is also set on the bare object that
                // ApplyConfigurations leaves for an empty input list.
                measObj.CyclePkPK = true;
                measObj.Execute();

            }
            catch (BeltaraAppException evt)
            {
                int eventdetail = Convert.ToInt32(evt.Message);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the finally block still computes a status from
                // whatever output the algorithm holds.
                DebugTracer.WriteError(this.GetType().ToString(), "Execute", ex.Message);
            }
            finally
            {
                // No stop request is checked, and UpdateMeasurementStatus returns only Success or
                // Error.
                status = UpdateMeasurementStatus();
            }

            DebugTracer.WriteError(this.GetType().ToString(), "Execute", "Exit");

            return this.mResult;
        }

        /// <summary>
        /// Publishes the algorithm output as the result, or an empty collection with Error when
        /// the output is missing or its mean is NaN.
        /// </summary>
        private ResultStatus UpdateMeasurementStatus()
        {
            ResultStatus resultstatus = default(ResultStatus);
            // On error only mResult is replaced with an empty collection; measObj.Output itself is
            // left as the algorithm set it.
            if ((measObj.Output == null) || (double.IsNaN(measObj.Output.Mean)))
            {
                this.mResult = new ResultCollection();

                resultstatus = ResultStatus.Error;
            }
            else
            {
                this.mResult = measObj.Output;
                resultstatus = ResultStatus.Success;
            }

            DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
            this.mMeasurementStatus = resultstatus;
            // Created on first use and kept for later runs, with only its Result overwritten each
            // time.
            if (this.detailedStatus == null)
            {
                this.detailedStatus = new MeasurementResultStateDetails();
            }

            detailedStatus.Result = mMeasurementStatus;
            this.UpdateExecutionResultSummary();

            return resultstatus;
        }

        /// <summary>
        /// Creates a new algorithm object from the first waveform, the SignalTypeConfig at index 0
        /// and the OptionConfig at index 1 of MeasConfigurationData, and the global cursor
        /// settings. An as cast to the wrong type yields null, and the property reads then throw.
        /// </summary>
        private void ApplyConfigurations(IList<INormalizedVector> inputWFMs)
        {
            // An empty list returns early with a fresh algorithm object that has no waveform,
            // so Execute reports no result from an earlier run.
            if (null != inputWFMs)
            {
                if (inputWFMs.Count < 1)
                {
                    measObj = new AmplitudeMinMaxAlgorithm();
                    return;
                }
            }

            measObj = new AmplitudeMinMaxAlgorithm();

            measObj.VoltageWaveform = inputWFMs[0];

            PowerData.Configurations.SignalTypeConfig sigtypeconfig = MeasConfigurationData[0] as
                                                                    PowerData.Configurations.SignalTypeConfig;
            PowerData.Configurations.OptionConfig optionconfig = MeasConfigurationData[1] as
                PowerData.Configurations.OptionConfig;
            MeasurementGlobalConfiguration measurementGlobalConfiguration =
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            measObj.AmplitudeSignalType = sigtypeconfig.SignalType;
            measObj.EdgeRefUnits = optionconfig.EdgeSourceUnit;
            measObj.Reference_abs = optionconfig.RefLevelAbsolute;
            measObj.Hysteresys_abs = optionconfig.HysteresisValueAbsolute;
            measObj.Reference_pct = optionconfig.RefLevelPercentage;
            measObj.Hysterisys_pct = optionconfig.HysteresisValuePercentage;
            // Gating is on only when the global setting equals ON; both cursor positions are
            // copied regardless.
            measObj.CursorGating = measurementGlobalConfiguration.CursorGating == PowerConstants.CursorGating.ON;
            measObj.Cursor1Pos = measurementGlobalConfiguration.Cursor1Position;
            measObj.Cursor2Pos = measurementGlobalConfiguration.Cursor2Position;

            ApplyPrefConfigs();
        }

        /// <summary>
        /// Convert plot names from internal to public format
        /// </summary>
        public override string PlotMappedName(string plotname)
        {
            // The name is lowercased before matching, so 'HISTOGRAM_1' gives 'Histogram'. The
            // time-trend test wins when both words appear, and other names map to an empty string.
            if (plotname.ToLower().Contains("timetrend"))
                return "Time Trend";
            else if (plotname.ToLower().Contains("histogram"))
                return "Histogram";
            else
                return string.Empty;
        }
        #endregion
    }
}
