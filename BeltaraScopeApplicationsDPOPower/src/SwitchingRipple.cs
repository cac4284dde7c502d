using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Beltara.Scope.Support;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Subclass of the BaseBeltaraMeasurement class. This class measures the Switching Ripple in the measurement
    /// </summary>    
    [LocationAttribute(22, 0)]
    public class SwitchingRipple: BaseBeltaraMeasurement
    {
        /// <summary>
        /// Class name.
        /// </summary>
        private const string CLASS_NAME = "SwitchingRipple";

        /// <summary>
        /// This member holds the Config panel.
        /// </summary>
        UserControl _mSwitchingRippleUc = null;

        /// <summary>
        /// This holds specific Results Usercontrol
        /// </summary>
        private UserControl mMeasDetailResUC = null;
        private List<Control> mlistDetailResultsPanelControls = null;
        private Control mHandleDetailResultsPanel = null;

        /// <summary>
        /// This holds specific Results Usercontrol
        /// </summary>
        private UserControl mMeasResMoreUC = null;
        private List<Control> listResultsPanelControlsMore = null;
        private Control _mHandleResultsMorePanel = null;

        /// <summary>
        /// This data member holds the Switching Ripple algorithm
        /// </summary>
        private SwitchingRippleAlgorithmClass measObj = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SwitchingRipple()
        {
            // Initialize the mandatory members.
            mMeasurementName = "Switching Ripple";
            mMeasurementPIName = "Switching Ripple";
            mMeasurementCategory = MeasurementCategory.OutputAnalysis;

            // Add the source needed and supported configs for this measurement.
            // Sources.
            if (mSelectedSources != null)
            {
                // The source list is cleared before the voltage source is added from the probe
                // list, so only that voltage source is selected.
                mSelectedSources.Clear();
                SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);                
            }

            // Supported configurations.
            if (mSupportedConfigurations!= null)
            {
                mSupportedConfigurations.Add(ConfigurationType.SwitchingRippleFreq);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            // Supported results.
            if (MeasResultData!= null)
            {
                // One result object is added at index 0. Execute and the results panels read
                // MeasResultData[0].
                MeasResultData.Add(new RippleResults());
            }

            if (mSupportedResults!= null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            // Initialize default configurations.
            if (MeasConfigurationData!= null)
            {
                // The configuration at index 0 must be a SwitchingRippleConfig. Execute returns
                // Error otherwise, and autoset throws.
                MeasConfigurationData.Add(new SwitchingRippleConfig());
            }

            // Create the config panel creator.
            mconfigpanelCreator = new BaseUICreator();

            // Initialize the config panel lists and handles.
            mlistPanelControls = new List<Control>();
            mHandleConfigPanel = new Control();

            // Initialize the results panel lists and handles.
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();

        }

        /// <summary>
        /// Returns the configuration panel. Also recalls the earlier configuration values.
        /// </summary>
        /// <param name="configType"></param>
        /// <returns></returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl uc = null;

            if (mlistPanelControls != null && mHandleConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigurationType.Global:
                        {
                            uc = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                            break;
                        }
                    case ConfigurationType.SwitchingRippleFreq:
                        {
                            if (_mSwitchingRippleUc == null)
                            {
                                // The panel is built once and then recreated from the stored
                                // controls and handle. That way the earlier configuration values
                                // come back when the panel is shown again.
                                _mSwitchingRippleUc = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref _mSwitchingRippleUc, ref mlistPanelControls, ref mHandleConfigPanel);
                            }
                            else
                            {
                                _mSwitchingRippleUc = mconfigpanelCreator.RecreateConfigPanelUI(ref _mSwitchingRippleUc, ref mlistPanelControls, ref mHandleConfigPanel);
                            }

                            uc = _mSwitchingRippleUc;
                            break;
                        }                  
                }
            }

            // ActiveConfigIndex is set even when no panel is returned. PanelConfig is not in the
            // supported list, so it gives -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);

            return uc;
        }


        /// <summary>
        /// Returns the results panel for a result type.
        /// </summary>
        /// <param name="resultsType"></param>
        /// <returns></returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl uc = null;

            // Result panels are returned only after a normal run, and null is returned in every
            // other state.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        {
                            if (mMeasDetailResUC == null)
                            {
                                mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_SR, MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            else
                            {
                                if (mHandleDetailResultsPanel != null && mlistDetailResultsPanelControls != null)
                                {
                                    mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                                }
                                // An existing detail panel is told that the results changed, so it
                                // shows the latest run.
                                MeasResultData[0].ResultsUpdated();
                            }
                            uc = mMeasDetailResUC;
                            break;
                        }
                    case ResultsType.More:
                        {
                            if (mMeasResMoreUC == null)
                            {
                                mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.More, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            else
                            {
                                mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            uc = mMeasResMoreUC;
                            break;
                        }                   
                }
            }

            return uc;
        }


        /// <summary>
        /// Execute method for the Switching Ripple measurement
        /// </summary>
        /// <param name="inputWFMs"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // Trace Log file
            DebugTracer.WriteDebug(CLASS_NAME, "Execute", "enterting execute");

            // A new algorithm object is created on every run, so ClearResults acts only on the
            // most recent run's object.
            measObj = new SwitchingRippleAlgorithmClass();
            SwitchingRippleConfig config = this.MeasConfigurationData[0] as SwitchingRippleConfig;

            // get global settings instance
            MeasurementGlobalConfiguration instance = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            // Probe settings are copied from the global configuration on every run, so changes
            // made between runs take effect.
            measObj.ProbeType = instance.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = instance.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = instance.ProbeSetting.ScaleFactor;
            measObj.Am503sType = instance.ProbeSetting.ProbeType;
            measObj.Am503sRange = instance.ProbeSetting.Range;
            measObj.CurrentChannel = instance.ProbeSetting.CurrentSource;

            if (config != null)
            {                
                //Assign input Wfm           
                measObj.SwitchingFrequency = config.SwitchingRippleFreq;
                // Only the first input waveform is read. The list must hold at least one waveform.
                measObj.VoltageWaveform = inputWFMs[0];

                // Error is only a starting value, and the try, catch and finally blocks each
                // overwrite it.
                status = ResultStatus.Error;

                try
                {
                    measObj.Execute();

                    this.mResult = measObj.Output;
                    status = ResultStatus.Success;

                    RippleResults rippleResults = MeasResultData[0] as RippleResults;
                    rippleResults.MeasurementName = MeasurementDisplayName;
                    rippleResults.ClearUpResults(ClearType.Clear, MeasurementDisplayName);
                    rippleResults.AddRippleResults(config.SwitchingRippleFreq, mResult.PeakToPeak, mResult.VUnits);
                }
                catch (Exception ex)
                {
                    status = ResultStatus.Error;
                   
                    DebugTracer.WriteDebug(typeof(SwitchingRipple).ToString(), "Execute", ex.ToString());
                    // The exception message is parsed as an integer error code. A message that is
                    // not numeric is reported as the generic code 100.
                    NotifyError(ex);
                }
                finally
                {
                    // The finally block re-evaluates the status and overrides whatever the try or
                    // catch set. A null output or a NaN mean is always reported as NotAvailable,
                    // even after an algorithm exception.
                    if ((measObj.Output == null) || double.IsNaN(measObj.Output.Mean))
                    {
                        DebugTracer.WriteDebug(typeof(SwitchingRipple).ToString(), "Execute", "Measurement returned no results");
                        status = ResultStatus.NotAvailable;
                        // An empty collection replaces a null output, so callers and results
                        // panels never receive null from a run that had a configuration.
                        measObj.Output = new ResultCollection();
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }

                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                    // The status is stored before the summary update, so
                    // UpdateExecutionResultSummary sees this run's outcome.
                    mMeasurementStatus = status;
                    mResult = measObj.Output;

                    if (detailedStatus == null)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }

                    // Population is always set to Error here, whatever the run produced. Only
                    // Result reflects the actual status.
                    detailedStatus.Population = ResultStatus.Error;

                    if (detailedStatus == null)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }

                    detailedStatus.Result = mMeasurementStatus;

                    UpdateExecutionResultSummary();

                    // Short records get a fixed 350 ms pause before returning, and that pause
                    // blocks the calling thread. Records of 100,000 points or more return at once.
                    if (measObj.VoltageWaveform.ToArray().Length < 100000)
                    {
                        System.Threading.Thread.Sleep(350);
                    }
                }
                
                return mResult;
            }
            else
            {
                status = ResultStatus.Error;
                return null;
            }
        }


        /// <summary>
        /// This methods gets autoset configuration for measurement
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            // The config is used without a null check, so a configuration of another type throws
            // here.
            SwitchingRippleConfig config = this.MeasConfigurationData[0] as SwitchingRippleConfig;

            // Sample rate is set to 1000 times the switching frequency, so 100 kHz switching gives
            // 100 MS/s.
            AutosetFunction.GetInstance().SampleRate = config.SwitchingRippleFreq * 1000;
            // Record length covers ten switching periods at that rate: 10 * 100e6 / 100e3 =
            // 1,000,000 points, which reduces to 10 * 1000 = 10,000 points for any nonzero
            // frequency. A zero frequency makes the rate zero and the division undefined.
            AutosetFunction.GetInstance().Recordlength = 10*AutosetFunction.GetInstance().SampleRate*1/config.SwitchingRippleFreq;
            AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;

            int sourceIndex = 0;

            // Only Ch1 to Ch4 are mapped. Any other source name keeps index 0 and tunes channel
            // 1's autoset entry.
            switch (mSelectedSources[0].SourceName)
            {
                case SourceName.Ch1:
                    sourceIndex = 0;
                    break;
                case SourceName.Ch2:
                    sourceIndex = 1;
                    break;
                case SourceName.Ch3:
                    sourceIndex = 2;
                    break;
                case SourceName.Ch4:
                    sourceIndex = 3;
                    break;
            }


            // The channel slot is created on demand so the vertical-scale limits below can be set
            // on it.
            if (AutosetFunction.GetInstance().channels[sourceIndex] == null)
            {
                AutosetFunction.GetInstance().channels[sourceIndex] = new Channel();
            }

            // The waveform is asked to span 5.5 to 6.5 vertical divisions.
            AutosetFunction.GetInstance().channels[sourceIndex].MinNumberOfDevisionsForVerticalScale = 5.5;
            AutosetFunction.GetInstance().channels[sourceIndex].MaxNumberOfDevisionsForVerticalScale = 6.5;
            // Record length is capped at 500,000 points, and RecordLengthCheck turns on the length
            // check.
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// A method to clear the results of the measurement
        /// </summary>
        /// <param name="cleanUpType"></param>
        /// <returns></returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base clear runs first and sits outside the try, so any exception it throws
            // reaches the caller.
            base.ClearResults(cleanUpType);
            try
            {
                if (measObj != null)
                {
                    measObj.ClearResults();
                }

                // After a clear, the status is Error rather than Success, so GetResultsPanel
                // returns null until the next successful run.
                mMeasurementStatus = ResultStatus.Error;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Only the config panel and the More Results panel, its controls and its
                    // handle are disposed here.
                    DisposeUserControl(_mSwitchingRippleUc as UserControl);
                    DisposeUserControl(mMeasResMoreUC);
                    DisposeUserControl(listResultsPanelControlsMore);
                    DisposeUserControl(_mHandleResultsMorePanel);
                }
                // The base dispose runs only on the first call, after the panels above have been
                // released.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// A method for getting report
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);
                              
                // The switching frequency is looked up by name, and that name must match the
                // configuration property name.
                IConfiguration configList = UtilityClass.GetConfiguration("SwitchingRippleFreq", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, configList, "SwitchingRippleFreq", true);
            }

            // A null builder gives an empty string.
            string propertyString = string.Empty;
            if (builder != null)
            {
                propertyString = builder.ToString();
            }
            return propertyString;
        }        
    }
}
