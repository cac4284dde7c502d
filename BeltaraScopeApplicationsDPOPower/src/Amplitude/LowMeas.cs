/*
 * Implements the Low amplitude measurement by running an AmplitudeAlgorithm with its IsLow flag
 * set on the first input waveform. Execute creates a fresh algorithm object and fills it from the
 * AmplitudeEdgeConfig and OptionConfig held in MeasConfigurationData and from the global cursor
 * settings. It then runs the object, and in its finally block turns the output into the status,
 * stored result and detailed status it returns. The constructor points the voltage source at the
 * probe list from the global configuration singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;

namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    [Location(26)]
    public class LowMeas : BaseAmplitudeHighLowMeas
    {
        # region constructor

        public LowMeas()
            : base()
        {
            mMeasurementName = "Low";
            mMeasurementPIName = "Low";
            mMeasurementCategory = Common.MeasurementCategory.Amplitude;
            // Runs only with a source list from the base class, emptied first so the global probe
            // list replaces its entries.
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
        /// Execute the amplitude measurement
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Entry");

            // Replaced on each call so no setting or output from an earlier run carries over.
            measObj = new AmplitudeAlgorithm();
            // Only the first waveform is used; a null or empty list throws here, before the try
            // block.
            measObj.VoltageWaveform = inputWFMs[0];

            // Index 0 must be an AmplitudeEdgeConfig and index 1 an OptionConfig. With any other
            // type the as cast yields null, and the reads below throw.
            AmplitudeEdgeConfig amplitudeConfig = MeasConfigurationData[0] as AmplitudeEdgeConfig;
            OptionConfig optionconfig = MeasConfigurationData[1] as OptionConfig;
            MeasurementGlobalConfiguration measurementGlobalConfiguration =
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            measObj.Method = amplitudeConfig.Method;
            // A fractional centre percentage is truncated, so 50.8 becomes 50.
            measObj.PercentOfUItoSample = (int)amplitudeConfig.CenterInPercent;
            measObj.Reference_abs = (optionconfig.RefLevelAbsolute);
            measObj.Hysteresys_abs = (optionconfig.HysteresisValueAbsolute);
            measObj.Reference_pct = (optionconfig.RefLevelPercentage);
            measObj.Hysterisys_pct = (optionconfig.HysteresisValuePercentage);
            measObj.EdgeRefUnits = (optionconfig.EdgeSourceUnit);
            // This flag sets this measurement apart; HighMeas sets HighMeasurement and
            // High_LowMeas sets High_low on the same algorithm type.
            measObj.IsLow = true;

            // True only for the ON setting; cursor positions are copied regardless.
            measObj.CursorGating = measurementGlobalConfiguration.CursorGating == PowerConstants.CursorGating.ON;
            measObj.Cursor1Pos = measurementGlobalConfiguration.Cursor1Position;
            measObj.Cursor2Pos = measurementGlobalConfiguration.Cursor2Position;

            base.ApplyPrefConfigs();

            try
            {
                measObj.Execute();
                IResultCollection output = measObj.Output;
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
                // Logged and passed to NotifyError; status is left for the finally block, which
                // sets it on every path.
                DebugTracer.WriteError(this.GetType().ToString(), "Execute", ex.Message);
                // The error code is parsed from the exception text; a non-numeric message is
                // reported as the generic code 100.
                this.NotifyError(ex);
            }
            finally
            {
                // The finally block overrides the earlier status: a missing output or a NaN mean
                // always reports Error with an empty result collection.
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

                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                // The status and result come from the finally block's check, not from the try
                // block, and are stored before UpdateExecutionResultSummary is called.
                this.mMeasurementStatus = status;
                this.mResult = measObj.Output;
                // Created on first use and reused, with only its Result overwritten.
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
            // The checks are case-insensitive and 'timetrend' is checked first, so
            // 'Ch1_timetrend_histogram' gives 'Time Trend'. Unmatched names give an empty string.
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
