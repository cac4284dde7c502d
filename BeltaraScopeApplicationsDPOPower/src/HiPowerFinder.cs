/*
 * Computes a power measurement by multiplying a voltage source and a current source in a scope
 * math channel. It then runs HighPowerFinderAlgorithmPWR over the voltage, current and edge
 * waveforms and stores the power summary and peaks for two result panels. The three configuration
 * objects added in the constructor are read by list position (0 PWM type, 1 on/off level, 2 edge
 * options) in most methods. GetMathExpression builds the expression that PreExecute applies to the
 * math channel, and PreExecute marks the scope as changed so ClearScopeParameters, ClearResults
 * and Dispose can remove it later. Config and result panels are built on first request and
 * recreated through the same panel creator on later requests.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Support;
using ExecutionEngine = Beltara.Scripting.ExecutionEngine;



namespace Beltara.Scope.Applications.DPOPower
{
    [Location(1, 0)]
    public class HiPowerFinder : BaseBeltaraMeasurement
    {
        #region Member routines and declaration

        private const string CLASS_NAME = "HiPowerFinder";

        # region User Control members

        /// <summary>
        /// Each of these stays null until its panel is first requested; after that it is passed
        /// back to the panel creator for recreation and disposed in Dispose.
        /// </summary>
        private UserControl mPwmTypeUC;
        private UserControl mOnOffLevelUC;
        private UserControl mEdgeSourceUC;
        private UserControl mMeasDetailResUC;
        private UserControl mMeasMoreResUC;

        /// <summary>
        /// Each list and handle pair travels by ref with its user control into the panel creator,
        /// which can fill or replace it; the two result pairs start null and are only set by the
        /// creator.
        /// </summary>
        private List<Control> mlistDetailResultsPanelControls = null;
        private Control mHandleDetailResultsPanel = null;
        private List<Control> mlistMoreResultsPanelControls = null;
        private Control mHandleMoreResultsPanel = null;
        private List<Control> mlistPwmTypePanelControls = null;
        private Control mHandlePwmTypeConfigPanel = null;
        private List<Control> mlistOnOffLevelPanelControls = null;
        private Control mHandleOnOffLevelConfigPanel = null;
        private List<Control> mlistEdgeSourcePanelControls = null;
        private Control mHandleEdgeSourceConfigPanel = null;

        #endregion

        /// <summary>
        /// Replaced with a new instance on every Execute call; its outputs are read in Execute's
        /// finally block to fill the detailed results.
        /// </summary>
        HighPowerFinderAlgorithmPWR measObj;
        #endregion

        /// <summary>
        /// Creates an instance of HiPowerFinder.
        /// </summary>
        public HiPowerFinder()
        {
            mMeasurementName = "Hi-Power Finder";
            mMeasurementPIName = "Hi-Power Finder";
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;
            // The measurement's power product is formed in a scope math channel, so the math
            // channel path applies.
            isMathApplicable = true;

            // The source list is rebuilt from the global deskew probe list; Execute treats input
            // waveform 0 as voltage and 1 as current.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                base.SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            if (base.MeasConfigurationData != null)
            {
                // The order of these adds fixes the indices that SetMathChannel, PreExecute,
                // GetConfigPanel and Execute use: 0 PWM type, 1 on/off level (which holds
                // MathDestination), 2 edge options. Reordering them would make those methods read
                // the wrong object.
                base.MeasConfigurationData.Add(new HiPowerFinderPWMTypeConfig());
                base.MeasConfigurationData.Add(new HiPowerFinderOnOffLevelConfig());
                base.MeasConfigurationData.Add(new OptionConfig(ConfigurationType.Edges));
            }

            if (mSupportedConfigurations != null)
            {
                // GetConfigPanel sets ActiveConfigIndex from the position in this list, so for
                // example OnOffLevel maps to 1 and Global to 3.
                mSupportedConfigurations.Add(ConfigurationType.PWMType);
                mSupportedConfigurations.Add(ConfigurationType.OnOffLevel);
                mSupportedConfigurations.Add(ConfigurationType.Edges);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            if (base.MeasResultData != null)
            {
                // The single results object at index 0 backs both the detailed and the More
                // panels, and Execute refills it after each passing run.
                base.MeasResultData.Add(new HiPowerFinderResults());
            }
            mconfigpanelCreator = new BaseUICreator();

           // Only the config panel lists and handles are allocated here, which satisfies the null
           // guard in GetConfigPanel; the result panel pairs are left for the creator to fill.
           mlistPwmTypePanelControls = new List<Control>();
            mHandlePwmTypeConfigPanel = new Control();
            mlistOnOffLevelPanelControls = new List<Control>();
            mHandleOnOffLevelConfigPanel = new Control();

            mlistEdgeSourcePanelControls = new List<Control>();
            mHandleEdgeSourceConfigPanel = new Control();
        }

        #region Public Interface

        /// <summary>
        /// Sets the assigned math channel
        /// </summary>
        /// <param name="channel">The math channel to assigned to the measurement.</param>
        public override void SetMathChannel(string channel)
        {
            // The channel is also written into the on/off level configuration because PreExecute
            // and Execute read MathDestination back from there rather than from the base field.
            base.AssignedMathChannel = channel;
            //Set the Math channel information
            this.MeasConfigurationData[1].SetProperty("MathDestination", base.AssignedMathChannel);
        }

        /// <summary>
        /// Gets the math expression for the measurement based on the selected sources
        /// </summary>
        /// <returns></returns>
        public override string GetMathExpression()
        {
            // Reset first so that an empty source name on either side yields an empty expression.
            // With sources named CH1 and CH2 the result is "CH1*CH2". At least two selected
            // sources must exist, or the indexing throws.
            mMathExpression = string.Empty;

            if ((!string.IsNullOrEmpty(mSelectedSources[0].SourceName.ToString())) &&
                (!string.IsNullOrEmpty(mSelectedSources[1].SourceName.ToString())))
            {
                mMathExpression = mSelectedSources[0].SourceName.ToString() + "*" + mSelectedSources[1].SourceName.ToString();
            }

            return mMathExpression;
        }

        /// <summary>
        /// Used to clear any scope changes made by this measurement
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Only acts after PreExecute or Execute has set the flag. The flag is cleared only
            // when removal succeeds, so a failed removal is tried again on the next call; errors
            // are traced and not rethrown.
            if (ScopeParametersChanged)
            {
                try
                {
                    ScopeUtility.ClearMathExpression(base.AssignedMathChannel, mMathExpression);                   
                    ScopeParametersChanged = false;
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteError(this.GetType().ToString(), "ClearScopeParameters", ex.Message);
                }
            }
        }

        /// <summary>
        /// used to execute operations which need to be done before execute in a front end (UI for example)
        /// </summary>
        /// <returns>true of false to indicate if pre execute was successful</returns>
        public override bool PreExecute()
        {
            try
            {
                // Setting the math channel address on the scope
                base.AssignedMathChannel = (String)this.MeasConfigurationData[1].GetProperty("MathDestination");
                ScopeUtility.ApplyMathExpression(base.AssignedMathChannel, mMathExpression);
                // Set only after the apply call returns, so a failed apply leaves the flag
                // unchanged; the method still returns true because errors are only traced.
                ScopeParametersChanged = true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
            }

            return true;
        }


        /// <summary>
        /// Used to get the user control corresponding to the type of configuration specified
        /// </summary>
        /// <param name="configType">Type of configuration</param>
        /// <returns>UserControl</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl ret = null;

            // If any config list or handle is null the switch is skipped and null is returned,
            // although ActiveConfigIndex is still updated below.
            if ((mlistPwmTypePanelControls != null) && (mHandlePwmTypeConfigPanel != null) &&
               (mlistOnOffLevelPanelControls != null) && (mHandleOnOffLevelConfigPanel != null) &&
               (mlistEdgeSourcePanelControls != null) && (mHandleEdgeSourceConfigPanel != null))
            {
                switch (configType)
                {
                    case ConfigurationType.PWMType:                        
                        // The first request builds the panel from configuration index 0; later
                        // requests reuse the stored list and handle through RecreateConfigPanelUI
                        // instead of building again. The other two config cases follow the same
                        // pattern with indices 1 and 2.
                        if (mPwmTypeUC == null)
                        {
                            mPwmTypeUC = this.mconfigpanelCreator.CreateConfigpanelUI(configType, base.MeasConfigurationData[0], ref mPwmTypeUC, ref mlistPwmTypePanelControls, ref mHandlePwmTypeConfigPanel);
                        }
                        else
                        {
                            mPwmTypeUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mPwmTypeUC, ref mlistPwmTypePanelControls, ref mHandlePwmTypeConfigPanel);
                        }
                        ret = mPwmTypeUC;
                        break;

                    case ConfigurationType.OnOffLevel:                        
                        if (mOnOffLevelUC == null)
                        {
                            mOnOffLevelUC = this.mconfigpanelCreator.CreateConfigpanelUI(configType, base.MeasConfigurationData[1], ref mOnOffLevelUC, ref mlistOnOffLevelPanelControls, ref mHandleOnOffLevelConfigPanel);
                        }
                        else
                        {
                            mOnOffLevelUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mOnOffLevelUC, ref mlistOnOffLevelPanelControls, ref mHandleOnOffLevelConfigPanel);
                        }
                        ret = mOnOffLevelUC;
                        break;

                    case ConfigurationType.Edges:                        
                        if (mEdgeSourceUC == null)
                        {
                            mEdgeSourceUC = this.mconfigpanelCreator.CreateConfigpanelUI(configType, base.MeasConfigurationData[2], ref mEdgeSourceUC, ref mlistEdgeSourcePanelControls, ref mHandleEdgeSourceConfigPanel);
                        }
                        else
                        {
                            mEdgeSourceUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mEdgeSourceUC, ref mlistEdgeSourcePanelControls, ref mHandleEdgeSourceConfigPanel);
                        }
                        ret = mEdgeSourceUC;
                        break;

                    case ConfigurationType.Global:
                        // The global panel is built on every call and does not use any of the
                        // cached controls.
                        ret = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }
            // Set even when no panel was produced; a type that is not in the supported list gives
            // -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return ret;
        }


        /// <summary>
        /// Used to get a panel displaying the results of the measurement of requested results type
        /// </summary>
        /// <param name="resultsType">Type of results for which the panel is required</param>
        /// <returns>UserControl</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl ret = null;

            // Result panels are only produced after a run whose status was Success; Stopped,
            // NotAvailable, Fail and None all give null.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (mMeasDetailResUC == null)
                        {
                            // Both result types render the same results object and differ only in
                            // the layout type passed, HPF0 here and HPF1 for More.
                            mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_HPF0, MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                        }
                        else
                        {
                            // On later calls the panel is recreated only if the creator filled the
                            // handle and list, but ResultsUpdated is called either way so the
                            // panel shows the latest Execute output.
                            if ((mHandleDetailResultsPanel != null) && (mlistDetailResultsPanelControls != null))
                            {
                                mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            MeasResultData[0].ResultsUpdated();
                        }
                        ret = mMeasDetailResUC;
                        break;
                    case ResultsType.More:
                        if (mMeasMoreResUC == null)
                        {
                            mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_HPF1, MeasResultData[0], ref mMeasMoreResUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                        }
                        else
                        {
                            if ((mHandleMoreResultsPanel != null) && (mlistMoreResultsPanelControls != null))
                            {
                                mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasMoreResUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                            }
                            MeasResultData[0].ResultsUpdated();
                        }
                        ret = mMeasMoreResUC;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Executes the measurement determined based on the list of input wfms passed in
        /// </summary>
        /// <param name="inputWFMs"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // A fresh algorithm object per run keeps outputs from an earlier run out of this one.
            measObj = new HighPowerFinderAlgorithmPWR();
            // If any of the three casts fails, the whole body is skipped and the method ends with
            // Fail and null, without updating mResult or the stored status.
            HiPowerFinderPWMTypeConfig pwmConfig = MeasConfigurationData[0] as HiPowerFinderPWMTypeConfig;
            HiPowerFinderOnOffLevelConfig oolConfig = MeasConfigurationData[1] as HiPowerFinderOnOffLevelConfig;
            OptionConfig optionConfig = MeasConfigurationData[2] as OptionConfig;

            if ((optionConfig != null) && (oolConfig != null) && (pwmConfig != null))
            {
                string refLevelType = optionConfig.EdgeSourceUnit;
                double refLevel, hysteresis;
                // Any unit other than "Percentage" selects the absolute reference level and
                // hysteresis.
                if (refLevelType == "Percentage")
                {
                    refLevel = optionConfig.RefLevelPercentage;
                    hysteresis = optionConfig.HysteresisValuePercentage;
                }
                else
                {
                    refLevel = optionConfig.RefLevelAbsolute;
                    hysteresis = optionConfig.HysteresisValueAbsolute;
                }

                // Execute also takes the math channel from configuration index 1, so it matches
                // what PreExecute applied.
                base.AssignedMathChannel = oolConfig.MathDestination;
                bool isFilterEnabled = optionConfig.FilterCurrent;

                string deviceChannel = oolConfig.OnOffLevelDeviceType;
                string levelUnits = oolConfig.OnOffLevelUnit;
                string mathChannel = oolConfig.MathDestination;

                double vLevel, iLevel;
                // Same rule as the edge levels: only "Percentage" picks the percentage pair, and
                // anything else picks the absolute pair.
                if (levelUnits == "Percentage")
                {
                    vLevel = oolConfig.V_LevelPercentage;
                    iLevel = oolConfig.I_LevelPercentage;
                }
                else
                {
                    vLevel = oolConfig.V_LevelAbsolute;
                    iLevel = oolConfig.I_LevelAbsolute;
                }


                // The algorithm receives all its settings through this table by key, so the key
                // strings below must match the names it reads.
                ISettings symbolTable = new Settings();
                IResultCollection results = new ResultCollection();
                INormalizedVector voltageWFM = inputWFMs[0];
                INormalizedVector currentWFM = inputWFMs[1];

                // Edges are found on the voltage waveform by default. With voltage gating on, the
                // third input waveform is used instead and "vglevel" is added, so inputWFMs then
                // needs three entries; without gating that key is absent.
                INormalizedVector edgeWFM = voltageWFM;
                bool gatevoltage = pwmConfig.VoltageGateEnable;
                if (gatevoltage)
                {
                    double vglevel = pwmConfig.VoltageGateLevel;
                    symbolTable["vglevel"] = vglevel;
                    edgeWFM = inputWFMs[2];
                }
                symbolTable["deviceChannel"] = deviceChannel;
                symbolTable["levelUnits"] = levelUnits;
                symbolTable["vLevel"] = vLevel;
                symbolTable["iLevel"] = iLevel;

                symbolTable["refLevelType"] = refLevelType;
                symbolTable["refLevel"] = refLevel;

                symbolTable["hysteresis"] = hysteresis;
                symbolTable["isFilterEnabled"] = isFilterEnabled;
                symbolTable["isgatevoltage"] = gatevoltage;

                MeasurementGlobalConfiguration measurementInstance = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                // Without cursor gating the fixed positions 1.0 and 100.0 are still passed, with
                // "iscursorenabled" false.
                double cursorGate1 = 1.0;
                double cursorGate2 = 100.0;
                bool cursorOn = false;
                if (measurementInstance.CursorGating == CursorGating.ON)
                {
                    cursorOn = true;
                    cursorGate1 = ScopeUtility.GetCursor1Position();
                    cursorGate2 = ScopeUtility.GetCursor2Position();
                }
                symbolTable["iscursorenabled"] = cursorOn;
                symbolTable["cursor1position"] = cursorGate1;
                symbolTable["cursor2position"] = cursorGate2;

                // Current probe settings are copied from the global configuration onto the
                // algorithm before it runs.
                measObj.ProbeType = measurementInstance.ProbeSetting.CurrentProbe.ToString();
                measObj.ShuntTransferImpedence = measurementInstance.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = measurementInstance.ProbeSetting.ScaleFactor;
                measObj.Am503sType = measurementInstance.ProbeSetting.ProbeType;
                measObj.Am503sRange = measurementInstance.ProbeSetting.Range;
                measObj.CurrentChannel = measurementInstance.ProbeSetting.CurrentSource;


                // Status starts at None so that the finally block and the caller see a defined
                // value even if the first check throws.
                status = ResultStatus.None;

                try
                {

                    // Both checks run before the algorithm, so a rejection from either lands in
                    // the catch block with status Fail.
                    base.CheckWfmLengths(inputWFMs);
                    base.CheckLevels(symbolTable, inputWFMs);

                    measObj.VoltageWaveform = voltageWFM;
                    measObj.CurrentWaveform = currentWFM;
                    measObj.EdgeWaveform = edgeWFM;
                    measObj.Settings = symbolTable;

                    measObj.Execute(measurementCancellationTokenSource);

                    results = measObj.Output;
                    // A stop requested while the algorithm was running still yields its output,
                    // but the run is marked Stopped rather than Success.
                    if (base.IsStopRequested())
                    {
                        status = ResultStatus.Stopped;
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }
                }
                catch (Exception ex)
                {
                    status = ResultStatus.Fail;
                    DebugTracer.WriteError(typeof(HiPowerFinder).ToString(), "Execute", ex.ToString());
                    // The exception message is taken as an error code when it parses as an
                    // integer. For example, "205" gives 205, while a non-numeric message makes
                    // TryParse yield 0, which maps to 100, as does "0".
                    int errorcode = 100;
                    Int32.TryParse(ex.Message, out errorcode);
                    errorcode = (errorcode == 0) ? 100 : errorcode;
                    base.NotifyError(errorcode);
                }
                finally
                {
                    // Created on first use so the status can be recorded whichever path the run
                    // took.
                    if (detailedStatus == null)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }

                    // A null output, or a NaN mean when no stop is pending, overrides any earlier
                    // status (Fail included) with NotAvailable and an empty collection.
                    if (results == null || (double.IsNaN(results.Mean) && !base.IsStopRequested()))
                    {
                        status = ResultStatus.NotAvailable;
                        results = new ResultCollection();
                    }
                    else if (base.IsStopRequested())
                    {
                        // While a stop is pending, runs outside free-run mode discard their output
                        // and report Stopped. In free-run mode the output and the status set
                        // earlier are kept.
                        if (SequenceMode.FreeRun != measSequnceMode)
                        {
                            results = new ResultCollection();
                            status = ResultStatus.Stopped;
                        }
                    }
                    else
                    {

                        DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                        // The detailed results are rebuilt from scratch on each passing run:
                        // Clear runs first, so peaks from a previous acquisition never mix with
                        // the new ones.
                        HiPowerFinderResults localResults = this.MeasResultData[0] as HiPowerFinderResults;
                        localResults.MeasurementName = this.MeasurementDisplayName;
                        localResults.ClearUpResults(ClearType.Clear, this.MeasurementDisplayName);
                        // Maximum and minimum are reported in watts together with the cycle count.
                        localResults.AddSummaryResults(measObj.Maximum, "W", measObj.Minimum, "W", measObj.NumberOfCycles);
                        localResults.AddPeakResults(measObj.TopPeakValues);
                        localResults.LastPeakIndex = measObj.LastPeakIndex;
                        localResults.NoOfPeaks = measObj.NoOfPeaks;
                        localResults.PowerArray = measObj.PowerArray;
                        // Scale is the current waveform's horizontal sample spacing; the sample
                        // count is truncated to int for RecordLength.
                        localResults.Scale = currentWFM.Horizontal.Spacing;
                        localResults.RecordLength = (int)currentWFM.Count;
                        localResults.IChannel = inputWFMs[1].SourceName;
                        localResults.PeakIndexArraySorted = measObj.PeakIndexArraySorted;
                        localResults.PeakIndexArrayActual = measObj.PeakIndexArrayActual;
                        localResults.FirstPeak = measObj.FirstPeak;
                        // The math channel name is stored in lower case.
                        localResults.MathChannel = mathChannel.ToLower();
                        localResults.HorzTimes = measObj.HorzTimes;
                    }


                    // These become the values that GetResultsPanel and later callers see.
                    mResult = results;
                    mMeasurementStatus = status;
                    detailedStatus.Result = status;
                    UpdateExecutionResultSummary();
                }

                // Set even after a failed run, so a later ClearScopeParameters still tries to
                // remove the math expression.
                ScopeParametersChanged = true;

                return results;
            }

            // Reached only when a configuration object at index 0, 1 or 2 is missing or of another
            // type.
            status = ResultStatus.Fail;
            return null;
        }

        /// <summary>
        /// used to send autoset configurations required for the measurement
        /// </summary>
        /// <returns>true or false to indicate if the configurations were successfully sent</returns>
        public override bool GetConfigsForAutoset()
        {
            // The autoset singleton receives this measurement's acquisition needs: at least 10
            // cycles, sample rate and minimum sampling rate of 10000000, maximum record length
            // 500000, with both the sampling rate and record length checks enabled.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 10000000;
            AutosetFunction.GetInstance().MinSamplingRate = 10000000;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// cleans up all the cleanUpType results for the measurement 
        /// </summary>
        /// <param name="cleanUpType">type of results to be cleared</param>
        /// <returns>true or false to indicate if the operation was successful</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base clears first. The status then drops to None so GetResultsPanel returns null
            // until the next successful run, and the applied math expression is removed.
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
                ClearScopeParameters();
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Fail;
                return false;
            }
        }

        #endregion

        #region Private Methods



        protected override void Dispose(bool disposing)
        {
            // The disposed guard keeps the controls from being disposed twice; base.Dispose runs
            // whether or not disposing is true.
            if (!disposed)
            {
                if (disposing)
                {
                    // Clean-up code for measurement specific UI controls
                    // Common configpanel comes from base class - no need to clean here
                    DisposeUserControl(mPwmTypeUC);
                    DisposeUserControl(mOnOffLevelUC);
                    DisposeUserControl(mEdgeSourceUC);
                    DisposeUserControl(mlistDetailResultsPanelControls);
                    DisposeUserControl(mHandleDetailResultsPanel);
                    DisposeUserControl(mlistMoreResultsPanelControls);
                    DisposeUserControl(mHandleOnOffLevelConfigPanel);
                    DisposeUserControl(mlistPwmTypePanelControls);
                    DisposeUserControl(mHandlePwmTypeConfigPanel);
                    DisposeUserControl(mlistOnOffLevelPanelControls);
                    DisposeUserControl(mMeasDetailResUC);
                    DisposeUserControl(mlistEdgeSourcePanelControls);
                    DisposeUserControl(mHandleEdgeSourceConfigPanel);
                    DisposeUserControl(mMeasMoreResUC);
                    DisposeUserControl(mHandleMoreResultsPanel);

                    // Removes the applied math expression if the flag shows the scope was changed.
                    ClearScopeParameters();
                }
                base.Dispose(disposing);
            }
        }

        #endregion

		#region Interface String Creation Methods

        /// <summary>
        /// Returns the string of name-value pairs corresponding to all the configuration and results
        ///     as required for methods related to interfaces
        /// </summary>
        /// <returns></returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            // Report order: sources, then the edge unit with its matching level and hysteresis
            // pair, then PWM type, then the on/off unit with its matching current and voltage
            // levels, then device type and math destination. A unit that is neither "Percentage"
            // nor "Absolute" reports only the unit line.
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);

                // Configurations are found by property name rather than by index, unlike the rest
                // of the class.
                IConfiguration irFallEdgeConfig = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, irFallEdgeConfig, "EdgeSourceUnit", true);
                if ((irFallEdgeConfig.GetProperty("EdgeSourceUnit") as string).Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, irFallEdgeConfig, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, irFallEdgeConfig, "HysteresisValuePercentage", true);
                }
                else if ((irFallEdgeConfig.GetProperty("EdgeSourceUnit") as string).Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, irFallEdgeConfig, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, irFallEdgeConfig, "HysteresisValueAbsolute", true);
                }

                IConfiguration irHPFConfig = UtilityClass.GetConfiguration("PWMType", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, irHPFConfig, "PWMType", true);


                IConfiguration irOnOffLevelConfig = UtilityClass.GetConfiguration("OnOffLevelUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "OnOffLevelUnit", true);
               
                if ((irOnOffLevelConfig.GetProperty("OnOffLevelUnit") as string).Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "I_LevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "V_LevelPercentage", true); 
                }
                else if ((irOnOffLevelConfig.GetProperty("OnOffLevelUnit") as string).Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "I_LevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "V_LevelAbsolute", true); 
                }

                UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "OnOffLevelDeviceType",true); 
                UtilityClass.AddConfigForReport(builder, irOnOffLevelConfig, "MathDestination", true);               

            }

            // A null builder yields an empty string.
            string ret = string.Empty;
            if (builder != null)
            {
                ret = builder.ToString();
            }

            return ret;
        }


        /// <summary>
        /// Both checks return true, matching the DetailedResults and More result types registered
        /// in the constructor.
        /// </summary>
        public override bool HasDetailedResults()
        {
            return true;
        }

        public override bool HasMoreDetailedResults()
        {
            return true;
        }
        #endregion
    }
}
