using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerConstants;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    ///  * Power Quality - 
    ///  * Calculates power quality of a device (	True Power 	Apparent Power 	Reactive Power 	Power Factor	Current True RMS 	Voltage True RMS	Frequency	Phase Angle	Voltage Crest Factor 	Current Crest Factor)
    ///  * using a voltage waveform and a current waveform.
    /// </summary>
    [Location(16)]
    public class PowerQuality : BaseBeltaraMeasurement
    {
        #region "Variables"

        /// <summary>
        /// Name of the measurement class
        /// </summary>
        private const string CLASS_NAME = "Power Quality";

        /// <summary>
        /// Measurement result panel
        /// </summary>
        private UserControl mMeasResUC;
        List<Control> listResultsPanelControls;
        Control _mHandleResultsPanel;

        private UserControl mMeasResMoreUC;
        List<Control> listResultsPanelControlsMore;
        Control _mHandleResultsMorePanel;
        /// <summary>
        /// The power measurement object
        /// </summary>
        PWRQualityAlgorithmClass measObj;

        #endregion
        #region "Constructor"

        /// <summary>
        /// CTOR -> Intializing the variables used
        /// </summary>
        public PowerQuality()
        {
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            mMeasurementCategory = MeasurementCategory.InputAnalysis;  //The category of the measurement
            #region "Set Sources"
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                this.SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            #endregion
            #region "Set Plots"
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Clear();
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "V*I Power Waveform"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "ʃ (V*I) Energy Waveform"));
            }
            #endregion
            #region "Set Config"
            //Populate Supported Configurations
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }
            #endregion
            #region "Set Results"
            //Populate Supported Result Pannel type
            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
            if (MeasResultData != null)
            {
                //Add measurement results to measurement result list
                MeasResultData.Add(new PowerQualityResults());
            }
            #endregion
            #region "Initialize Panels"
            //Intialize the configuration creator object and control List
            mconfigpanelCreator = new BaseUICreator();
            mlistPanelControls = new List<Control>();
            mHandleConfigPanel = new Control();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
            #endregion
        }
        #endregion
        #region "Methods"
        #region "Configuration Panel"
        /// <summary>
        ///  * Create an instance of Configurations Panel UI.
        ///  * It can return Global Configurations Panel UI or 
        ///  * Configuration Panel UI basing on the config type.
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

            }
            
            // The active index is set even when configType is not in the list, in which case
            // IndexOf gives -1. Any type other than the two handled above returns null.
            base.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return myVoltShuntUc;
        }

        #endregion

        #region "Results Panel"
        /// <summary>
        ///  * Create an instance of Results Panel UI.
        ///  * Results Panel UI depends upon the measurement,
        ///  * on the selected sources and Results Panel type.
        /// </summary>
        /// <param name="resultsType"></param>
        /// <returns></returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl measResUC = null;
            // Panels are built only after a completed run. For any other status the method returns
            // null, and so do result types not handled below.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.More:
                        {
                            // The first call builds the panel from MeasResultData[0]. Later calls
                            // rebuild it from the controls and handle kept by reference, so both
                            // the list and the handle must stay alive between calls.
                            if (mMeasResMoreUC == null)
                            {
                                mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_PQ1, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            else
                            {
                                mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            measResUC = mMeasResMoreUC;
                            break;
                        }
                    case ResultsType.DetailedResults:
                        {
                            if (mMeasResUC == null)
                            {
                                // The standard results panel is built with the DetailedResults_PQ0
                                // layout, not with DetailedResults.
                                mMeasResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_PQ0, MeasResultData[0], ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);
                            }
                            else
                            {
                                mMeasResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);
                            }
                            // The results are flagged as updated after the panel is built or
                            // rebuilt, so the panel shows the latest values.
                            MeasResultData[0].ResultsUpdated();
                            measResUC = mMeasResUC;
                            break;
                        }
                }
            }
            return measResUC;
        }
        #endregion

        #region "Autoset Configurations Methods"
        /// <summary>
        /// It Returns all the configurations used in AutoSet
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            //Need Config for 10 cycles
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }
        #endregion

        #region "Execute"

        #region "Execute"

        /// <summary>
        /// Calculate the Power factor value based on the waveform(s) input
        /// </summary>
        /// <returns>Output </returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            measObj = new PWRQualityAlgorithmClass();
            // The inputs are positional: index 0 must be the voltage waveform and index 1 the
            // current. A list with fewer than two entries throws before the try block is reached.
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.CurrentWaveform = inputWFMs[1];
            measObj.VoltageChannelType = inputWFMs[0].SourceName;
            measObj.CurrentChannelType = inputWFMs[1].SourceName;

            MeasurementGlobalConfiguration measurementGlobalConfigurationInstance = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            if (measurementGlobalConfigurationInstance.CursorGating == CursorGating.ON)
            {
                measObj.CursorGating = true;
            }
            else
            {
                measObj.CursorGating = false;
            }
            measObj.Cursor1Pos = measurementGlobalConfigurationInstance.Cursor1Position;
            measObj.Cursor2Pos = measurementGlobalConfigurationInstance.Cursor2Position;

            status = ResultStatus.None;
            try
            {
                // Algorithm call
                measObj.Execute();

                status = ResultStatus.Success;
            }
            catch (Exception ex)
            {
                status = ResultStatus.Error; 
                DebugTracer.WriteDebug(typeof(PowerQuality).ToString(), "Execute", ex.ToString());
                NotifyError(ex);
            }
            finally
            {
                //If the output of the algorithm is null, then return an empty result collection
                if (measObj.Output == null || double.IsNaN(measObj.Output.Mean))
                {
                    // An empty collection is stored in place of null so that mResult, and the
                    // value returned, is never null when Execute returns.
                    measObj.Output = new ResultCollection();
                    status = ResultStatus.Error;
                }
                else
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                    status = ResultStatus.Success;
                
                    #region "Update Results"
                    // MeasResultData[0] is the PowerQualityResults added in the constructor. The
                    // 'as' cast leaves it null if that slot ever holds some other type, and the
                    // next line would then throw.
                    PowerQualityResults powerResults = MeasResultData[0] as PowerQualityResults;
                    powerResults.MeasurementName = this.MeasurementDisplayName;
                    // RMS Voltage & RMS Current Results
                    powerResults.ClearUpResults(ClearType.Clear, MeasurementDisplayName);

                    powerResults.AddVIResults(measObj.RMSVoltage, "V", measObj.RMSCurrent, "A", measObj.frequency, "Hz", measObj.currentCrestFactor, measObj.voltageCrestFactor);
                    powerResults.AddPowerResults(measObj.apparantPower, "VA", measObj.truePower, "W", measObj.ReactivePower, "VAR", measObj.powerFactor, measObj.PhaseAngle, "°");
                    #endregion // "Update Results"
                }

            #region "Update Measurement results"
            // All post processing for the results to be handled here
                // Update Output
                mMeasurementStatus = status;
                mResult = measObj.Output;

                //This is done currently for all senarios.... instead of setting the overall and spliting... the it is directly applied to all
                //the algorithm under question is Power Quality and Ripple... as they have a common custom algo class.
                
                if (detailedStatus == null)
                {
                    detailedStatus = new MeasurementResultStateDetails();
                }
                // Std, peak-to-peak, minimum and maximum are marked NotAvailable on every run,
                // since this measurement gives only single derived values and no statistics for
                // them.
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Minimum = ResultStatus.NotAvailable;
                detailedStatus.Maximum = ResultStatus.NotAvailable;
                detailedStatus.Result = status;

                UpdateExecutionResultSummary();

            #endregion
            }
            return mResult;
        }
        #endregion
        #endregion

        #region "Clear Results"
        /// <summary>
        /// Clear results for the measurement
        /// </summary>
        /// <returns></returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);
            try
            {
                if (measObj != null)
                {
                    measObj.ClearResults();
                }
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
        #endregion

        #region Results Plots
        /// <summary>
        /// Method to execute and run the plots
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool result = false;            
            //If Plot info is valid then call method to manage plots
            if ((plotInfo != null) && (mMeasurementStatus == ResultStatus.Success))
            {                


                switch (plotInfo.DisplayName)
                {
                    case "V*I Power Waveform":
                        result = this.UpdatePlots(plotInfo.DisplayName, measObj.plottingArrayx, measObj.plottingArrayPower, "Time", "Power", "s", "W");
                        break;
                    case "ʃ (V*I) Energy Waveform":
                        result = this.UpdatePlots(plotInfo.DisplayName, measObj.plottingArrayx, measObj.plottingArrayEnergy, "Time", "Energy", "s", "W-s");
                        break;
                }
            }
            return result;
        }
        #endregion // "Results Plots"

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Both panel sets are disposed, along with the control lists and handles used
                    // to rebuild them.
                    this.DisposeUserControl(mMeasResUC);
                    this.DisposeUserControl(listResultsPanelControls);
                    this.DisposeUserControl(_mHandleResultsPanel);

                    this.DisposeUserControl(mMeasResMoreUC);
                    this.DisposeUserControl(listResultsPanelControlsMore);
                    this.DisposeUserControl(_mHandleResultsMorePanel);
                }
                base.Dispose(disposing);
            }
        }
        
        public override bool HasDetailedResults()
        {
            return true;
        }

        public override string PlotMappedName(string plotname)
        { 
            // The match is case-insensitive and looks for a substring. A name containing neither
            // key gives an empty string.
            if (plotname.ToLower().Contains("powertimetrend"))
                return "V*I Power Waveform";
            else if (plotname.ToLower().Contains("energytimetrend"))
                return "ʃ (V*I) Energy Waveform";

            return string.Empty;
        }
        #endregion
    }

  


}
