/*
 * Measures ripple on a single voltage waveform at a configured line frequency. The constructor
 * registers one voltage source from the deskew probe list, a LineRippleFreq and a Global
 * configuration, a LineRippleConfig, a RippleResults, and the detailed and More result panels.
 * Execute copies the global probe settings and the configured frequency into a fresh
 * LineRippleAlgorithmClass, runs it, and on a non-NaN mean writes the peak-to-peak value into the
 * RippleResults. GetResultsPanel builds panels from that result only while the status is Success,
 * so Execute must succeed before any result panel is returned. GetConfigsForAutoset derives the
 * sample rate and record length from the same line frequency.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower
{
    
    /// <summary>
    /// Each panel is kept in a field once built and rebuilt on later calls, rather than created
    /// again.
    /// </summary>
    [Location(21)]
    public class LineRipple : BaseBeltaraMeasurement
    {
        #region "Variables"
        /// <summary>
        /// Name of the measurement class
        /// </summary>
        private const string CLASS_NAME = "LineRipple";

        /// <summary>
        /// Measurement configuration panel without Trig
        /// </summary>
        UserControl _mLineRippleUc;

        /// <summary>
        /// The UC to display detailed results
        /// </summary>
        UserControl mMeasDetailResUC;
        /// <summary>
        /// The control list and handle are passed by ref to the UI creator, so that it can fill
        /// them when the detailed panel is built and regroup the same controls when the panel is
        /// rebuilt.
        /// </summary>
        List<Control> mlistDetailResultsPanelControls;
        Control mHandleDetailResultsPanel;
        
        /// <summary>
        /// The More panel keeps its own control list and handle, separate from the detailed
        /// panel's.
        /// </summary>
        private UserControl mMeasResMoreUC;
        List<Control> listResultsPanelControlsMore;
        Control _mHandleResultsMorePanel;
        /// <summary>
        /// A new instance replaces this one on every Execute, so it always holds the output of the
        /// most recent run.
        /// </summary>
        LineRippleAlgorithmClass measObj;

        #endregion

        #region "Constructor"

        /// <summary>
        /// CTOR-LineRipple()
        /// </summary>
        public LineRipple()
        {
            mMeasurementName = "Line Ripple";
            mMeasurementPIName = "Line Ripple";
            mMeasurementCategory = MeasurementCategory.OutputAnalysis;  //The category of the measurement

            #region Changes for de-skew, Holding on to Probes
            
            // Clearing first means the voltage source taken from the probe list replaces any
            // sources that were already present, rather than being added to them.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                this.SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            #endregion // "Changes for de-skew"

            //Populate Supported Configurations
            if (mSupportedConfigurations != null)
            {
                // Order matters: GetConfigPanel sets ActiveConfigIndex from this list's IndexOf,
                // so LineRippleFreq is index 0 and Global is index 1.
                mSupportedConfigurations.Add(ConfigurationType.LineRippleFreq);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            //Add Measurement results to list.
            if (MeasResultData != null)
            {
                // Execute and GetResultsPanel both read MeasResultData[0] and expect it to be this
                // RippleResults.
                MeasResultData.Add(new RippleResults());
            }

            //Populate Supported ResultPannel type
            if (mSupportedResults != null)
            {                
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            //Add Measurement configurations to list.
            if (MeasConfigurationData != null)
            {
                // Execute and GetConfigsForAutoset read MeasConfigurationData[0] as a
                // LineRippleConfig.
                MeasConfigurationData.Add(new LineRippleConfig());
            }
            #region "Initialize Panels"
            //Intialize the configuration creator object and control List
            mconfigpanelCreator = new BaseUICreator();
            // GetConfigPanel builds the LineRippleFreq panel only when this list and the handle
            // below are non-null, which these assignments ensure.
            mlistPanelControls = new List<Control>();
            mHandleConfigPanel = new Control();

            //Intialize the configuration creator object and control List
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();

            //Intialize the configuration creator object and control List
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
            #endregion
        }
        #endregion

        #region "Methods"

        #region "Results panel"

        #region GetResultsPanel
        /// <summary>
        /// Create an instance of Results Panel UI.
        /// It can return Results without  trigger or 
        /// Results Panel UI basing on the results type.
        /// </summary>
        /// <returns></returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl measResUC = null;
            // When the last run did not succeed, no panel is returned and the caller receives null
            // for either results type.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        {
                            if (mMeasDetailResUC == null)
                            {
                                // The detailed panel is built with the DetailedResults_LR layout,
                                // not with the generic DetailedResults type that the caller
                                // passes.
                                mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_LR, MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            else
                            {
                                if (mHandleDetailResultsPanel != null && mlistDetailResultsPanelControls != null)
                                {
                                    // On reuse, the existing control list and handle are used to
                                    // regroup the same controls into the panel instead of creating
                                    // new ones.
                                    mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                                }
                                // Only the reuse path calls ResultsUpdated; the first build and
                                // the More branch do not call it.
                                MeasResultData[0].ResultsUpdated();
                            }

                            measResUC = mMeasDetailResUC;

                            break;
                        }
                    case ResultsType.More:
                        {
                            // Measurement voltage and current results
                            if (mMeasResMoreUC == null)
                            {
                                // The More panel is built from the same RippleResults object as
                                // the detailed panel, with the caller's results type.
                                mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            else
                            {
                                mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            measResUC = mMeasResMoreUC;
                            break;
                        }
                }
            }
            return measResUC;
        }
        #endregion
        #endregion

        #region "Configuration Panel"
        #region GetConfigPanel
        /// <summary>
        /// Create an instance of Configurations Panel UI.
        /// It can return Global Configurations Panel UI or 
        /// Configuration Panel UI basing on the config type.
        /// </summary>
        /// <returns></returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl myVoltShuntUc = null;

            switch (configType)
            {
                case ConfigurationType.Global:
                    {
                        //Return the Global Configurations Panel UI
                        myVoltShuntUc = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                    }

                case ConfigurationType.LineRippleFreq:
                    {
                        //If configurationPanel is null then create an instance of configurationPanel or
                        //Let the user group the controls again to get back the UI Bundle
                    if (_mLineRippleUc == null)
                    {
                        // If the handle or list were null, _mLineRippleUc would stay null and the
                        // method would return null for this type.
                        if (mHandleConfigPanel != null && mlistPanelControls != null)
                        {
                            _mLineRippleUc = (UserControl)mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref _mLineRippleUc, ref mlistPanelControls, ref mHandleConfigPanel);
                        }
                    }
                    else
                    {
                        if (mHandleConfigPanel != null && mlistPanelControls != null)
                        {
                            _mLineRippleUc = mconfigpanelCreator.RecreateConfigPanelUI(ref _mLineRippleUc, ref mlistPanelControls, ref mHandleConfigPanel);
                        }
                    }
                    myVoltShuntUc = _mLineRippleUc;
                    break;
                }
            }
            // Any configType missing from the supported list gives -1 here, and the switch above
            // leaves the returned panel null.
            base.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return myVoltShuntUc;
        }
        #endregion
        #endregion

        #region "Execute"

        #region "Execute"

        /// <summary>
        /// Calculate the Mean, SD, Population, Max values 
        /// based on the configurations set by the user.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "Execute", "ENTRY");
            //configuration parameters
            LineRippleConfig measConfig = MeasConfigurationData[0] as LineRippleConfig;
            // The probe settings come from the shared global configuration and are read again on
            // every run, so changes made between runs take effect.
            MeasurementGlobalConfiguration measPowerConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            measObj = new LineRippleAlgorithmClass();
            measObj.ProbeType = measPowerConfig.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = measPowerConfig.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = measPowerConfig.ProbeSetting.ScaleFactor;
            measObj.Am503sType = measPowerConfig.ProbeSetting.ProbeType;
            measObj.Am503sRange = measPowerConfig.ProbeSetting.Range;
            measObj.CurrentChannel = measPowerConfig.ProbeSetting.CurrentSource;
            DebugTracer.WriteDebug(CLASS_NAME, "Execute", "measObj");
            // Without a LineRippleConfig the algorithm is never run: status is Error, null is
            // returned, and mMeasurementStatus is left as it was.
            if (measConfig != null)
            {
                //Sources
                measObj.VoltageWaveform = inputWFMs[0];
                // The frequency set here is also the one later stored with the peak-to-peak
                // result.
                measObj.LineFrequency = measConfig.LineRippleFreq;
                DebugTracer.WriteDebug(CLASS_NAME, "Execute", " measObj.LineFrequency ");

                try
                {
                    // Algorithm call
                    measObj.Execute();

                    DebugTracer.WriteDebug(CLASS_NAME, "Execute", "   measObj.Execute()");

                    mResult = new ResultCollection();
                    // The empty collection created on the line above is replaced at once by the
                    // algorithm's output.
                    mResult = measObj.Output;

                    // A NaN mean is treated the same as a missing output, that is, as a failed
                    // run.
                    if (mResult != null && !double.IsNaN(mResult.Mean))
                    {
                        mMeasurementStatus = ResultStatus.Success;

                        RippleResults rippleResults = MeasResultData[0] as RippleResults;
                        rippleResults.MeasurementName = MeasurementDisplayName;
                        // Clearing before adding leaves only this run's values in the results, not
                        // values from earlier runs.
                        rippleResults.ClearUpResults(ClearType.Clear, MeasurementDisplayName);
                        // The stored values are the configured line frequency, the peak-to-peak
                        // value and its voltage units.
                        rippleResults.AddRippleResults(measConfig.LineRippleFreq, mResult.PeakToPeak, mResult.VUnits);
                    }
                    else
                    {
                        mMeasurementStatus = ResultStatus.Error;
                        DebugTracer.WriteDebug(typeof(LineRipple).ToString(), "Execute", "Measurement returned no results");

                    }
                }
                catch (Exception ex)
                {
                    //Status has to be explicitly updated
                    mMeasurementStatus = ResultStatus.Error;
                    DebugTracer.WriteDebug(typeof(LineRipple).ToString(), "Execute", ex.ToString());
                    // The error code is read from the exception message as an integer. A
                    // non-numeric message is reported as the generic code 100.
                    NotifyError(ex);
                }
                finally
                {
                    //If the output of the algorithm is null, then return an empty result collection
                    if (measObj.Output == null || double.IsNaN(measObj.Output.Mean))
                    {
                        // The finally block decides the final status from the output again. It
                        // overrides whatever the try block set, and this also covers the case
                        // where Execute threw.
                        status = ResultStatus.Error;
                        measObj.Output = new ResultCollection();
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }

                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                    // Update Output
                    mMeasurementStatus = status;
                    // On error the output was replaced with an empty ResultCollection above, so a
                    // run that reaches this point returns a non-null collection.
                    mResult = measObj.Output;

                    if (detailedStatus == null)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }
                    // Population is always reported as not available for this measurement, while
                    // the overall result follows the run status.
                    detailedStatus.Population = ResultStatus.NotAvailable;
                    detailedStatus.Result = mMeasurementStatus;

                    UpdateExecutionResultSummary();

                    // The delay applies only to waveforms with fewer than 100000 points. Longer
                    // records return without waiting.
                    if (measObj.VoltageWaveform.ToArray().Length < 100000)
                    {
                        //Putting the thread to sleep until the Acquisition is complete. Need to be there as the Plot is taking some time to update as well.
                        System.Threading.Thread.Sleep(350);
                    }
                }
                return mResult;
            }
            else
            {
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(CLASS_NAME, "Execute", "exit");
                return null;
            }
        }
        #endregion // Execute

        #endregion
        /// <summary>
        /// Clear results for the measurement
        /// </summary>
        /// <returns></returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base class clears first; this class then only resets the status, which makes
            // GetResultsPanel return null until the next successful Execute.
            base.ClearResults(cleanUpType);
            try
            {
                // measObj and its output are left in place; only the status is reset.
                mMeasurementStatus = ResultStatus.None;

                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag lets Dispose run more than once without disposing the same
            // controls again.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Managed panels and their control lists are disposed only on an explicit
                    // dispose, not when called from a finalizer.
                    this.DisposeUserControl(_mLineRippleUc);
                    this.DisposeUserControl(mMeasResMoreUC);
                    this.DisposeUserControl(listResultsPanelControlsMore);
                    this.DisposeUserControl(_mHandleResultsMorePanel);
                }
                base.Dispose(disposing);
            }
        }
       
        /// <summary>
        /// It Returns all the configurations used in AutoSet
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            // The line frequency configured for the measurement drives the autoset values below.
            LineRippleConfig lineRConfigs = MeasConfigurationData[0] as LineRippleConfig;
            //Compute needed values and update to Autoset
            AutosetFunction.GetInstance().SampleRate = 1000 * lineRConfigs.LineRippleFreq;
            // SampleRate was set on the line before, so this works out to 10 line cycles. For
            // example, at 60 Hz the sample rate is 60000 and the record length is 10 × 60000 / 60
            // = 10000 points.
            AutosetFunction.GetInstance().Recordlength = 10 * AutosetFunction.GetInstance().SampleRate * 1 / lineRConfigs.LineRippleFreq;

            //Set the Flag that requires the Clear acquire to be called.
            AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;

            //Channel Setup
            int chNumber = 0;
            // Maps the first selected source to a zero-based channel index. Any source other than
            // Ch1 to Ch4 leaves the index at 0, the Ch1 entry.
            switch (mSelectedSources[0].SourceName)
            {
                case SourceName.Ch1:
                    {
                        chNumber = 0;
                        break;
                    }
                case SourceName.Ch2:
                    {
                        chNumber = 1;
                        break;
                    }
                case SourceName.Ch3:
                    {
                        chNumber = 2;
                        break;
                    }
                case SourceName.Ch4:
                    {
                        chNumber = 3;
                        break;
                    }
            }

            // The channel entry is created on first use, so the scale limits below always have a
            // target.
            if (AutosetFunction.GetInstance().channels[chNumber] == null)
            {
                AutosetFunction.GetInstance().channels[chNumber] = new Channel();
            }
            // Autoset is asked to fit the signal in 5.5 to 6.5 vertical divisions.
            AutosetFunction.GetInstance().channels[chNumber].MinNumberOfDevisionsForVerticalScale = 5.5;
            AutosetFunction.GetInstance().channels[chNumber].MaxNumberOfDevisionsForVerticalScale = 6.5;

            // The record length is capped at 500000 points, with the record length check turned
            // on.
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;          
            return true;
        }

        #region "LabResult Logging"
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (null != builder)
            {
                // The report lists the selected sources first, then the LineRippleFreq
                // configuration value.
                UtilityClass.AddSourceForReport(builder, this, true);
                IConfiguration configuration = UtilityClass.GetConfiguration("LineRippleFreq", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, configuration, "LineRippleFreq", true);
            }
            // A null builder gives an empty string instead of an exception.
            string measProperties = string.Empty;
            if (null != builder)
            {
                measProperties = builder.ToString();
            }
            return measProperties;
        }
        #endregion// LabResult Logging

        #endregion
    }
}
