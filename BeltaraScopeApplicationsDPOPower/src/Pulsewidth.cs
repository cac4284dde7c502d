/*
 * Sets up a pulse-width measurement for the power analysis framework and turns its results into
 * scope panels, plots and cursor links. The constructor fixes the order of configurations and
 * results that later methods index into: the edge config at 0, the option config at 1, and one
 * result object. Execute copies those configs and the global probe and cursor settings into a new
 * PulseWidthAlgorithmPWR, runs it, and stores its Output as the current result. GetResultsPanel,
 * RunPlots and LinkCursorOnScope then read that result and the arrays the algorithm object kept,
 * so they rely on Execute having run. ClearScopeParameters and Dispose turn off any cursor or zoom
 * link the measurement left on the scope.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

using Beltara.Scope.Support;
using Beltara.Scope.Support.Utility;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;


using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Modulation analysis datas for the Pulse Width measurement
    /// </summary> 
    [Location(7, 0)]
    public class PulseWidth : BaseModulationMeas
    {
        #region Private Variables
        /// <summary>
        /// User control Local variable for option Config
        /// </summary>
        private UserControl m_pulseWidthOptionsPanel = null;
        /// <summary>
        /// frame Local variable for option Config
        /// All controls related to Option config panel are added to the frame 
        /// </summary>
        private Control m_pulseWidthOptionsPanelControl = null;
        /// <summary>
        /// list Local variable for option Config
        /// </summary>
        private List<Control> m_pulseWidthOptionsPanelControlsList;
        /// <summary>
        /// User control Local variable for Edge PopUp    
        /// </summary>
        private UserControl m_pulseWidthEdgePanel = null;  
        /// <summary>
        /// frame Local variable for Edge PopUp
        /// </summary>    
        private Control m_pulseWidthEdgeControl = null;
        /// <summary>
        /// List Local variable for Edge PopUp     
        /// </summary>
        private List<Control> m_pulseWidthEdgePanelControlsList;
        /// <summary>
        /// User control Local variable for Detailed Pop Up  
        /// </summary>
        private UserControl mMeasDetailResUC = null;
        /// <summary>
        /// list Local variable for Detailed Pop Up
        /// </summary>
        private List<Control> mlistDetailResultsPanelControls;

        /// <summary>
        /// frame Local variable for Detailed Pop Up
        /// </summary>
        private Control mHandleDetailResultsPanel = null;

        /// <summary>
        /// User control Local variable for More results dialog
        /// </summary>
        private UserControl mMeasMoreResUC = null;

        /// <summary>
        /// list Local variable for More results dialog
        /// </summary>
        private List<Control> mlistMoreResultsPanelControls;

        /// <summary>
        /// frame Local variable for More results dialog
        /// </summary>
        private Control mHandleMoreResultsPanel = null;
        /// <summary>
        /// Replaced by a new instance on every Execute call. LinkCursorOnScope and RunPlots read
        /// its index and plot arrays, so they see only the data from the most recent run.
        /// </summary>
        private PulseWidthAlgorithmPWR measObj;
        #endregion

        /// <summary>
        /// Constructor for Pulse Width Algorithms
        /// </summary>
        public PulseWidth()
            : base()
        {
            #region Initializing MeasurementInfo Values
            // The display name and the name used by the programmatic interface are both set to the
            // same text.
            mMeasurementName = "Pulse Width";
            mMeasurementPIName = "Pulse Width";
            mMeasurementCategory = MeasurementCategory.ModulationAnalysis;
            // The inherited source list is cleared and then refilled from the probe list in the
            // global deskew configuration.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Clear();
                // Time Trend is the only plot offered, which matches RunPlots,
                // isPlotDetailsPanelAvailable and PlotMappedName.
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));
            }
            #endregion  Initializing MeasurementInfo Values

            #region Creating BaseUICreator
            // One UI creator serves every config and results panel of this measurement.
            mconfigpanelCreator = new DPOPower.Controller.BaseUICreator();
            m_pulseWidthOptionsPanelControlsList = new List<Control>();
            m_pulseWidthEdgePanelControlsList = new List<Control>();
            #endregion Creating BaseUICreator

            #region Adding Configuration
            // The order of these additions matters: GetConfigPanel and Execute reach the edge
            // config as MeasConfigurationData[0] and the option config as
            // MeasConfigurationData[1].
            if (MeasConfigurationData != null)
            {
                MeasConfigurationData.Add(new ModulationAnalysisEdgeConfig());
                // The defaults select Percentage mode, with a 50 percent reference level and 5
                // percent hysteresis. The absolute pair is stored as well, and
                // PropertyValuesToString reports only the pair that matches the unit.
                OptionConfig optionconfig = new OptionConfig(ConfigurationType.PulseWidthOptions);
                optionconfig.EdgeSourceUnit = "Percentage";
                optionconfig.RefLevelPercentage = 50;
                optionconfig.HysteresisValuePercentage = 5;
                optionconfig.RefLevelAbsolute = 0;
                optionconfig.HysteresisValueAbsolute = 6;
                MeasConfigurationData.Add(optionconfig);
            }

            if (mSupportedConfigurations != null)
            {
                // The position in this list becomes ActiveConfigIndex in GetConfigPanel:
                // PulseWidthEdge is 0, PulseWidthOptions is 1 and Global is 2.
                mSupportedConfigurations.Add(ConfigurationType.PulseWidthEdge);
                mSupportedConfigurations.Add(ConfigurationType.PulseWidthOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);

            }
            #endregion Adding Configuration

            #region Adding Results
            if (mSupportedResults != null)
            {
                // These two result types are the ones GetResultsPanel handles. Any other type
                // returns null.
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
            if (MeasResultData != null)
            {
                // Both results panels are bound to this single result object at MeasResultData[0].
                MeasResultData.Add(new BaseMeasurementResult());
            }

            // The lists and frame controls are created here so the rebuild path in GetResultsPanel
            // gets non-null references to pass by ref.
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();
            mlistMoreResultsPanelControls = new List<Control>();
            mHandleMoreResultsPanel = new Control();

            #endregion Adding Results
        }


        #region Public Members

        /// <summary>
        /// Get Configuration Panel, which will pop up when 
        /// user clicks on the Configuration button for this measurement
        /// </summary>
        /// <param name="configType"></param>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            // Stays null when configType has no case below or when either cached control list is
            // null.
            UserControl panel = null;
            if (m_pulseWidthOptionsPanelControlsList != null && m_pulseWidthEdgePanelControlsList != null)
            {
                switch (configType)
                {
                    case ConfigurationType.PulseWidthEdge:
                        // The first request builds the panel from the edge config. Later requests
                        // rebuild it from the cached panel, control list and frame, which are all
                        // passed by ref so the creator can replace them.
                        if (null == m_pulseWidthEdgePanel)
                        {
                            m_pulseWidthEdgePanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                             this.MeasConfigurationData[0], ref m_pulseWidthEdgePanel, ref m_pulseWidthEdgePanelControlsList, ref m_pulseWidthEdgeControl);
                        }
                        else
                        {
                            m_pulseWidthEdgePanel = this.mconfigpanelCreator.RecreateConfigPanelUI(ref m_pulseWidthEdgePanel, ref m_pulseWidthEdgePanelControlsList, ref m_pulseWidthEdgeControl);
                        }
                        panel = m_pulseWidthEdgePanel;
                        break;
                    case ConfigurationType.PulseWidthOptions:
                        if (null == m_pulseWidthOptionsPanel)
                        {
                            // Built from the option config at index 1, following the same
                            // create-once-then-rebuild pattern as the edge panel.
                            m_pulseWidthOptionsPanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                            this.MeasConfigurationData[1], ref m_pulseWidthOptionsPanel, ref m_pulseWidthOptionsPanelControlsList, ref m_pulseWidthOptionsPanelControl);
                        }
                        else
                        {
                            m_pulseWidthOptionsPanel = this.mconfigpanelCreator.RecreateConfigPanelUI(ref m_pulseWidthOptionsPanel, ref m_pulseWidthOptionsPanelControlsList, ref m_pulseWidthOptionsPanelControl);
                        }
                        panel = m_pulseWidthOptionsPanel;
                        break;
                    case ConfigurationType.Global:
                        // The global panel is created again on every request and is not cached in
                        // a field.
                        panel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }
            // This is set even when no panel was returned. A type missing from
            // mSupportedConfigurations makes IndexOf return -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return panel;
        }

        /// <summary>
        /// Get Results Panel for statistics and Detailed Results
        /// </summary>
        /// <param name="resultsType"></param>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl panel = null;
            // Panels are offered only after a successful Execute. Otherwise the caller receives
            // null.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (mMeasDetailResUC == null)
                        {
                            // The detailed panel is built with the DetailedResults_MA type rather
                            // than the requested type, while the More panel passes resultsType
                            // through unchanged.
                            mMeasDetailResUC = this.mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_MA,
                                MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls,
                                ref mHandleDetailResultsPanel);
                        }
                        else
                        {
                            // The rebuild is skipped if either cached reference is null, and the
                            // existing panel is returned as it is.
                            if (mHandleDetailResultsPanel != null && mlistDetailResultsPanelControls != null)
                            {
                                mMeasDetailResUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC,
                                    ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            // Only the reuse path calls ResultsUpdated, so a rebuilt panel shows
                            // the latest result values. A newly created panel takes its data from
                            // creation.
                            MeasResultData[0].ResultsUpdated();
                        }
                        panel = mMeasDetailResUC;
                        break;
                    case ResultsType.More:

                        if (mMeasMoreResUC == null)
                        {
                            mMeasMoreResUC = this.mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0],
                                ref mMeasMoreResUC, ref mlistMoreResultsPanelControls,
                                ref mHandleMoreResultsPanel);
                        }
                        else
                        {
                            if (mHandleMoreResultsPanel != null && mlistMoreResultsPanelControls != null)
                            {
                                mMeasMoreResUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasMoreResUC,
                                    ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                            }
                            MeasResultData[0].ResultsUpdated();
                        }
                        panel = mMeasMoreResUC;
                        break;
                }
            }
            return panel;
        }

        /// <summary>
        /// Main Execution Function.
        /// </summary>
        /// <param name="inputWFMs"></param>
        /// <param name="status"></param>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            //clearing object varables
            this.measObj = new DPOPower.PulseWidthAlgorithmPWR();
            //fetching Configs to perform algo:
            ModulationAnalysisEdgeConfig edgeConfigObj = this.MeasConfigurationData[0] as ModulationAnalysisEdgeConfig;
            // The configuration order set in the constructor is relied on here: index 0 is the
            // edge config and index 1 is the option config. If either cast fails, the method
            // reports Fail and returns null.
            OptionConfig ptConfigObj = this.MeasConfigurationData[1] as OptionConfig;
            // This singleton supplies the cursor gating mode and the probe settings that are
            // copied below.
            MeasurementGlobalConfiguration curmeasurementConfiguration = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            if (null != edgeConfigObj && null != ptConfigObj)
            {
                // polularing the algo with necessary Inputs:
                measObj.VoltageWaveform = inputWFMs[0];
                measObj.EdgeRefUnits = ptConfigObj.EdgeSourceUnit;
                measObj.EdgeRefUnits = ptConfigObj.EdgeSourceUnit;
                // Both the percentage pair and the absolute pair are passed on whatever the unit,
                // together with the unit string itself.
                measObj.Reference_pct = ptConfigObj.RefLevelPercentage;
                measObj.Reference_abs = ptConfigObj.RefLevelAbsolute;
                measObj.Hysterisys_pct = ptConfigObj.HysteresisValuePercentage;
                measObj.Hysteresys_abs = ptConfigObj.HysteresisValueAbsolute;
                measObj.EdgePolarity = edgeConfigObj.Polarity;
                


                string selectedEdge =
                    edgeConfigObj.EdgeType;
                Beltara.Scope.Support.Settings settings = new Beltara.Scope.Support.Settings();
                // This is only a starting value. The try, catch and finally blocks below always
                // assign the final status.
                status = ResultStatus.None;
                
                // With gating ON, the current scope cursor positions are passed so the algorithm
                // can limit its span. With gating off, CursorGating keeps whatever value the new
                // algorithm object starts with.
                if (curmeasurementConfiguration.CursorGating.Equals(
                Beltara.Scope.Applications.DPOPower.PowerConstants.CursorGating.ON))
                {
                    measObj.CursorGating = true;
                    measObj.Cursor1Pos = ScopeUtility.GetCursor1Position();
                    measObj.Cursor2Pos = ScopeUtility.GetCursor2Position();
                }
                // The probe settings for the current channel are copied from the global
                // configuration on every run.
                measObj.ProbeType = curmeasurementConfiguration.ProbeSetting.CurrentProbe.ToString();
                measObj.ShuntTransferImpedence = curmeasurementConfiguration.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = curmeasurementConfiguration.ProbeSetting.ScaleFactor;
                measObj.Am503sType = curmeasurementConfiguration.ProbeSetting.ProbeType;
                measObj.Am503sRange = curmeasurementConfiguration.ProbeSetting.Range;
                measObj.CurrentChannel = curmeasurementConfiguration.ProbeSetting.CurrentSource;
                #region Execution
                try
                {
                    // Any exception thrown here is caught, so Execute itself does not throw from
                    // the algorithm run.
                    measObj.Execute();
                    status = ResultStatus.Success;
                }
                catch (System.Exception ex)
                {
                    status = ResultStatus.Fail;

                    // The trace is tagged with the MagneticProperty type name, not the name of
                    // this class.
                    DebugTracer.WriteDebug(typeof(DPOPower.MagneticProperty).ToString(), "Execute", ex.ToString());
                    // The exception message is parsed as an integer error code. A message that is
                    // not numeric is reported as the generic code 100.
                    NotifyError(ex);
                }
                finally
                {
                    // This runs after both success and failure, so the status chosen in try or
                    // catch is replaced here. A run that threw but left a valid Output still ends
                    // as Success, and a missing or NaN mean always ends as Error with an
                    // empty collection.
                    if (measObj.Output == null || double.IsNaN(measObj.Output.Mean))
                    {
                        // An empty collection replaces a missing output, so mResult is never null
                        // on this path.
                        measObj.Output = new ResultCollection();
                        status = ResultStatus.Error;
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }
                    #endregion Execution

                    #region Setting Status & Update Execution info
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");

                    mMeasurementStatus = status;
                    // mResult holds the value returned at the end of the method, and
                    // GetResultsPanel checks the status stored with it.
                    mResult = measObj.Output;
                    mMeasurementStatus = status;
                    // The summary is updated first, and then the cursor link is set up for the
                    // same input waveforms.
                    this.UpdateExecutionResultSummary();
                    InitiateCursorLinking(inputWFMs);
                    #endregion Setting Status & Update Execution info
                }
                return mResult;
            }
            // This is reached only when a config cast fails. mResult and mMeasurementStatus keep
            // the values from the previous run.
            status = ResultStatus.Fail;
            return null;
        }
        /// <summary>
        /// used to link cursors to the measurement
        /// </summary>
        /// <param name="cursors"></param>
        /// <param name="sources"></param>
        /// <param name="positions"></param>
        /// <param name="zoom"></param>
        /// <param name="removeLink"></param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // Cursor linking and unlinking act only in SingleRun or FreeRun mode. In any other
            // mode the call does nothing, including a removal request.
            if ((measSequnceMode == SequenceMode.SingleRun) || (measSequnceMode == SequenceMode.FreeRun))
            {
                //if cursorunlink true then remove cursor link
                if (removeLink && cursorLinked)
                {
                    //Switch off cursors and removing link
                    ScopeUtility.SetCursorStatus("OFF");
                    // Clearing the flag means a second removal call sends no further scope
                    // commands.
                    cursorLinked = false;
                    //If cursor is zoomed
                    if (cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;
                    }
                    return;
                }

                // A removal call on a measurement that was never linked, such as the one from
                // ClearScopeParameters, passes null arrays and stops here.
                if (!(cursors != null && sources != null && positions != null))
                    return;

                double cur1Pos = 0;
                double cur2Pos = 0;
                double focusPos = 0;
                // These defaults apply when the index arrays are null, and in that case no cursor
                // command is sent.
                double focusScale = 100.0;

                double tmp1 = 0, tmp2 = 0;

                if (measObj.StartIndexes != null && measObj.StopIndexes != null)
                {
                    // positions[0] is truncated to an int and used as the index of the pulse. The
                    // stored start-of-cycle offset turns the algorithm's indexes into record
                    // samples: a start index of 120 with an offset of 1000 gives sample 1120.
                    int _startIndex = measObj.StartIndexes[(int)positions[0]] + measObj.SavedStartOfCycleCursorPos;
                    int _stopIndex = measObj.StopIndexes[(int)positions[0]] + measObj.SavedStartOfCycleCursorPos;
                    // If either sample is at or past SigLength, tmp1 and tmp2 stay 0 and both
                    // cursors are placed at sample 0.
                    if (_startIndex < measObj.SigLength && _stopIndex < measObj.SigLength)
                    {
                        tmp1 = _startIndex;
                        tmp2 = _stopIndex;
                    }

                    //assigning positions
                    cur1Pos = GetVerticalCursorPosition(tmp1, (int)0);
                    // Both cursors are converted to positions on the first source, index 0.
                    cur2Pos = GetVerticalCursorPosition(tmp2, (int)0);

                    // The sample indexes are rescaled to a percentage of the first record length:
                    // sample 1120 in a 10000-sample record gives 11.2.
                    tmp1 = tmp1 * 100 / recordLengths[0];
                    tmp2 = tmp2 * 100 / recordLengths[0];

                    // The zoom is centred on the midpoint of the pulse. The scale is 100 divided
                    // by twice the span, so 11.2 and 13.2 give a focus of 12.2 and a scale of 25.
                    focusPos = (tmp1 + tmp2) / 2;
                    focusScale = 100 / (tmp2 - tmp1) / 2;
                    
                    ScopeUtility.SetCursorStatus("ON");
                    // The cursors are attached to the first waveform source.
                    ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                    ScopeUtility.SetCursorFunction("CURSORsplit");

                    ScopeUtility.SetCursor1Position(cur1Pos);
                    ScopeUtility.SetCursor2Position(cur2Pos);

                    // The flag is set before the optional zoom, so a later removal switches the
                    // cursors off even when zoom was not requested.
                    cursorLinked = true;
                    //If zoom is true
                    if (zoom)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(focusPos);
                        ScopeUtility.SetZoomHorScale(focusScale);
                        // The vertical zoom scale and position are set for the first selected
                        // source.
                        ScopeUtility.StZoomVerticalScale((int)mSelectedSources[0].SourceName, 1);
                        ScopeUtility.SetZoomVertPosition(0, (int)mSelectedSources[0].SourceName);
                        //set this flag to true, so that this signal can be removed back
                        cursorZoomed = true;
                    }
                }
            }
        }
        /// <summary>
        /// used to remove links from scope
        /// </summary>
        public override void ClearScopeParameters()
        {
            // The null arrays with removeLink set to true go straight to the removal branch, so
            // only an existing link in SingleRun or FreeRun mode is undone.
            LinkCursorOnScope(null, null, null, false, true);
        }

        /// <summary>
        /// To set the minimum record length and cycles to be acquired to satisfy
        /// measurement analysis requirements.
        /// </summary>
        public override bool GetConfigsForAutoset()
        {
            // Autoset must acquire at least 10 cycles with a record length of no more than 500000.
            // The method always returns true.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// Clear the Measurement results
        /// </summary>
        /// <param name="cleanUpType"></param>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base results are cleared first, and only then is the status reset. The status
            // reset makes GetResultsPanel return null until the next successful Execute.
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (System.Exception ex)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Fail;
                return false;
            }
        }

        /// <summary>
        /// Runs the requested plot for the measurement results
        /// </summary>
        /// <returns></returns>
        public override bool RunPlots(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            bool retVal = false;
            // Plotting needs more than one value in the current acquisition. With one value or
            // none, the user is notified and false is returned.
            if (base.ResultStatisticsInfo.PopulationCurrentAcq <= 1)
            {
                ScopeUtility.Notifier(1836);
                return retVal;
            }
            if (plotInfo == null)
                return retVal;
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.PlotType)
                {
                    case Beltara.Scope.Applications.Common.PlotType.TimeTrend:
                        // X holds the edge index and Y holds the pulse width in seconds, both
                        // taken from the last algorithm run.
                        retVal = base.UpdatePlots(plotInfo.DisplayName, measObj.XArray, measObj.YArray, " Edge Index", "Pulse Width value", "", "s");
                        break;
                }
            }
            if (retVal)
            {
                // The plot data handle is updated only when the plot was produced.
                UpdatePlotDataHandle(plotInfo);
            }
            return retVal;
        }

        /// <summary>		
        /// Override in child classes		
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a repeated Dispose call do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    //Disposing local variables
                    base.DisposeUserControl(m_pulseWidthOptionsPanel);
                    base.DisposeUserControl(m_pulseWidthOptionsPanelControl);
                    base.DisposeUserControl(m_pulseWidthOptionsPanelControlsList);
                    base.DisposeUserControl(m_pulseWidthEdgePanel);
                    base.DisposeUserControl(m_pulseWidthEdgeControl);
                    base.DisposeUserControl(m_pulseWidthEdgePanelControlsList);
                    base.DisposeUserControl(mMeasDetailResUC);
                    base.DisposeUserControl(mlistDetailResultsPanelControls);
                    base.DisposeUserControl(mHandleDetailResultsPanel);
                    base.DisposeUserControl(mMeasMoreResUC);
                    base.DisposeUserControl(mlistMoreResultsPanelControls);
                    base.DisposeUserControl(mHandleMoreResultsPanel);
                    // After the cached controls are disposed, any cursor or zoom link is undone on
                    // the scope.
                    this.ClearScopeParameters();
                }
                // The base class is disposed whether the call came from Dispose or from the
                // finalizer.
                base.Dispose(disposing);
            }
        }
        #endregion

        /// <summary>
        /// Builds the report text from the source, the edge unit, the level and hysteresis pair
        /// that matches that unit, and the edge polarity. The configs are found by property name
        /// rather than by index. A unit other than Percentage or Absolute adds no level values.
        /// </summary>
        protected override string PropertyValuesToString(System.Text.StringBuilder builder)
        {

            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);
                IConfiguration edgeConfigObj = UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeConfigObj, "EdgeSourceUnit", true);
                string unit = edgeConfigObj.GetProperty("EdgeSourceUnit") as string;
                if (unit.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, edgeConfigObj, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, edgeConfigObj, "HysteresisValuePercentage", true);
                }
                else if (unit.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, edgeConfigObj, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, edgeConfigObj, "HysteresisValueAbsolute", true);
                }
                IConfiguration polarityConfigObj= UtilityClass.GetConfiguration("Polarity", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, polarityConfigObj, "Polarity", true);
            }
            string retStr = string.Empty;
            // A null builder gives an empty string.
            if (builder != null)
                retStr = builder.ToString();
            return retStr;
        }
        /// <summary>
        /// Only Time Trend plots have a details panel. A null plotInfo gives false.
        /// </summary>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool retVal = false;
            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        retVal = true;
                        break;
                }
            }
            return retVal;
        }
        public override string PlotMappedName(string plotname)
        {
            // The match is case-insensitive and looks for the text anywhere in the name. Any other
            // name maps to an empty string.
            if (plotname.ToLower().Contains("timetrend"))
                return "Time Trend";   
            return string.Empty;
        }

    }
}
