/*
 * Implements the Cycle Min amplitude measurement by running an AmplitudeMinMaxAlgorithm with its
 * CycleMin flag set on the first input waveform. The constructor names the measurement and selects
 * the probe list from the global configuration singleton as its voltage source. Execute builds a
 * new algorithm object on each call and configures it from MeasConfigurationData and the global
 * cursor settings. It then runs the object, and in its finally block derives the status, the
 * stored result and the detailed status it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    [Location(29)]
    public class CycleMinMeas : BaseAmplitudeminMaxMeas
    {
        #region Constructor

        public CycleMinMeas()
            : base()
        {
            mMeasurementName = "Cycle Min";
            mMeasurementPIName = "Cycle Min";
            mMeasurementCategory = Common.MeasurementCategory.Amplitude;

            // Runs only when the base class has supplied a source list; clearing it first makes
            // the global probe list replace any entries already there.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                this.SetVoltageSource(DPOPower.MeasurementGlobalConfiguration
                                        .GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Execute the amplitude measurement - pk-pk, min or max
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Entry");

            // A fresh object on each call keeps the settings and output of an earlier run out of
            // this one.
            measObj = new AmplitudeMinMaxAlgorithm();

            // A null list leaves VoltageWaveform unassigned; otherwise only the first entry is
            // used, and an empty list throws here before the try block.
            if (inputWFMs != null)
            {
                measObj.VoltageWaveform = inputWFMs[0];

            }

            // Index 0 must hold a SignalTypeConfig and index 1 an OptionConfig; for any other type
            // the as cast gives null, and the property reads below throw outside the try block.
            PowerData.Configurations.SignalTypeConfig sigtypeconfig = MeasConfigurationData[0] as
                                                                    PowerData.Configurations.SignalTypeConfig;
            PowerData.Configurations.OptionConfig optionconfig = MeasConfigurationData[1] as
                PowerData.Configurations.OptionConfig;
            MeasurementGlobalConfiguration measurementGlobalConfiguration =
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            measObj.AmplitudeSignalType = sigtypeconfig.SignalType;
            measObj.Reference_abs = (optionconfig.RefLevelAbsolute);
            measObj.Hysteresys_abs = (optionconfig.HysteresisValueAbsolute);
            measObj.Reference_pct = (optionconfig.RefLevelPercentage);
            measObj.Hysterisys_pct = (optionconfig.HysteresisValuePercentage);
            measObj.EdgeRefUnits = (optionconfig.EdgeSourceUnit);
            // This is the one setting that differs from CyclePkPk, which configures the same
            // algorithm type but sets CyclePkPK instead.
            measObj.CycleMin = true;
            // True only when the global setting equals ON; the cursor positions are copied either
            // way.
            measObj.CursorGating = measurementGlobalConfiguration.CursorGating == PowerConstants.CursorGating.ON;
            measObj.Cursor1Pos = measurementGlobalConfiguration.Cursor1Position;
            measObj.Cursor2Pos = measurementGlobalConfiguration.Cursor2Position;

            base.ApplyPrefConfigs();

            try
            {

                measObj.Execute();

                if (base.IsStopRequested())
                {
                    status = ResultStatus.Stopped;
                }
                else
                {
                    status = ResultStatus.Success;
                }
            }
            catch (BeltaraAppException evt)
            {
                int eventdetail = Convert.ToInt32(evt.Message);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here; status is left to the finally block, which
                // assigns it on every path.
                DebugTracer.WriteError(this.GetType().ToString(), "Execute", ex.Message);
            }
            finally
            {
                // The finally block decides the final status, overriding the Stopped or Success
                // set in the try block: a missing output or a NaN mean always reports Error
                // with an empty result collection.
                if ((measObj.Output == null) || (double.IsNaN(measObj.Output.Mean)))
                {
                    status = ResultStatus.Error;
                    measObj.Output = new ResultCollection();
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                }
                else
                {
                    status = ResultStatus.Success;
                }

                DebugTracer.WriteDebug(this.GetType().Name, "Execute",
                    "Updating detailed results");
                this.mMeasurementStatus = status;
                this.mResult = measObj.Output;
                // Created on first use and reused by later runs, with only its Result overwritten.
                if (this.detailedStatus == null)
                {
                    this.detailedStatus = new MeasurementResultStateDetails();
                }

                detailedStatus.Result = mMeasurementStatus;
                this.UpdateExecutionResultSummary();
            }

            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Exit");

            return this.mResult;
        }

        /// <summary>
        /// Convert plot names from internal to public format
        /// </summary>
        public override string PlotMappedName(string plotname)
        {
            // Both tests are case-insensitive substring checks, with time trend first:
            // 'Vout_TimeTrend' gives 'Time Trend', a name holding both words also gives 'Time
            // Trend', and anything else gives an empty string. A null name throws at ToLower.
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
