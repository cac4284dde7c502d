/*
 * Wraps a period measurement for the scope's modulation analysis category. The constructor
 * registers two configurations in a fixed order (an edge block at index 0 of MeasConfigurationData
 * and an options block at index 1), plus one result object at index 0 of MeasResultData.
 * GetConfigPanel and Execute read those blocks by position. Execute builds a new
 * PeriodAlgorithmPWR on every call, copies the configuration and the global probe and
 * cursor-gating settings into it, runs it, and stores its output in mResult and
 * mMeasurementStatus. The results panels, RunPlots and LinkCursorOnScope then work from that
 * status and from the arrays of the algorithm object kept in measObj, so they reflect the most
 * recent Execute. Panels are built on first request and rebuilt from their cached controls
 * afterwards, and Dispose releases those caches and turns off any cursors or zoom this class
 * switched on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using Beltara.Scope.Measurements;

namespace Beltara.Scope.Applications.DPOPower
{
    [Location(9, 00)]
    public class Period : BaseModulationMeas
    {
        #region Private Variables


        //Config UI
        private UserControl m_dutyCycleOptionsPanel = null;
        /// <summary>
        /// Handle control for the options panel; it is passed by ref to the panel creator along
        /// with the list below. The creator fills both on the first build and reuses them on every
        /// rebuild.
        /// </summary>
        private Control m_dutyCycleOptionsPanelControl = null;
        /// <summary>
        /// Child controls of the options panel, held so RecreateConfigPanelUI can rebuild the panel
        /// without reading the configuration again.
        /// </summary>
        private List<Control> m_dutyCycleOptionsPanelControlsList = null;

        /// <summary>
        /// Cached edge configuration panel; it stays null until the first PeriodEdge request in
        /// GetConfigPanel.
        /// </summary>
        private UserControl m_dutyCycleEdgePanel = null;
        /// <summary>
        /// Handle control for the edge panel, passed by ref to the creator like the options handle.
        /// </summary>
        private Control m_dutyCycleEdgeControl = null;
        /// <summary>
        /// Child controls of the edge panel. GetConfigPanel returns null for every configuration
        /// type while this list or the options list is null.
        /// </summary>
        private List<Control> m_dutyCycleEdgePanelControlsList = null;

        //Result UI
        private UserControl mMeasDetailResUC = null;
        /// <summary>
        /// Child controls of the detailed results panel; a rebuild happens only while this list and
        /// the handle below are non-null.
        /// </summary>
        private List<Control> mlistDetailResultsPanelControls = null;
        /// <summary>
        /// Handle control for the detailed results panel, created empty in the constructor and
        /// filled by the panel creator.
        /// </summary>
        private Control mHandleDetailResultsPanel = null;

        /// <summary>
        /// Cached "More" results panel and its controls, managed the same way as the detailed panel
        /// but built with the requested ResultsType.
        /// </summary>
        private UserControl mMeasMoreResUC = null;
        private List<Control> mlistMoreResultsPanelControls = null;
        private Control mHandleMoreResultsPanel = null;

        //Algorithm
        PeriodAlgorithmPWR measObj = null;

        #endregion

        #region Public functions

        #region Constructor
        /// <summary>
        /// Sets up the names, category, sources, plot type, configuration blocks, supported
        /// configuration and result types, and the empty panel caches. The order of the Add calls
        /// fixes the indexes that the other methods use.
        /// </summary>
        public Period()
        {
            // The same string is used both as the measurement name and as the PI name.
            mMeasurementName = "Period";
            mMeasurementPIName = "Period";

            DebugTracer.WriteDebug("Period", "ctor", "MeasurementType = " + MeasurementType);
            DebugTracer.WriteDebug("Period", "ctor", "AssemblyName = " + AssemblyName);

            mMeasurementCategory = MeasurementCategory.ModulationAnalysis;

            #region Configurations
            // The source list is emptied first, so it holds only the voltage sources derived from
            // the global probe list.
            if (null != mSelectedSources)
            {
                mSelectedSources.Clear();
                // The source for this measurement is the horizontal so we'll use the base helper method to set the vertical sources.
                base.SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            // Time Trend is the only plot type offered; RunPlots and isPlotDetailsPanelAvailable
            // handle only this type.
            if (null != mSuportedPlotTypes)
            {
                mSuportedPlotTypes.Clear();
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));
            }
            #endregion

            #region Configuration Settings.

            //If a measurement supports autoset, we need to create an empty ConfigPanel so that the
            //PI can see that we do have a Range block and will updates the Configuration value
            // mMeasActiveBlockTable will be updated only when exuecte command comes from the PI, but
            //in the case with Autoset, Execute() will not be called. Hence this block is needed
            mconfigpanelCreator = new BaseUICreator();
            // Both control lists must be non-null here, because GetConfigPanel checks them before
            // building any panel.
            m_dutyCycleOptionsPanelControlsList = new List<Control>();
            m_dutyCycleEdgePanelControlsList = new List<Control>();            

            //Add Measurement specific Configurations to list
            if (MeasConfigurationData != null)
            {
                // The edge configuration must be added first so it sits at index 0. GetConfigPanel
                // (PeriodEdge) and Execute both read MeasConfigurationData[0] as the edge block.
                MeasConfigurationData.Add(new ModulationAnalysisEdgeConfig());
                // The options block becomes index 1, which the PeriodOptions panel and Execute
                // read as an OptionConfig.
                OptionConfig optionConfig = new OptionConfig(ConfigurationType.PeriodOptions);

                // The defaults select percentage edge references, with a 50% reference level and
                // 5% hysteresis.
                optionConfig.EdgeSourceUnit = "Percentage";
                optionConfig.RefLevelPercentage = 50.0;
                optionConfig.HysteresisValuePercentage = 5.0;

                // The absolute pair is set as well. Execute passes all four values to the
                // algorithm, but the report string lists only the pair that matches
                // EdgeSourceUnit.
                optionConfig.RefLevelAbsolute = 0.0;
                optionConfig.HysteresisValueAbsolute = 6.0;

                MeasConfigurationData.Add(optionConfig);
            }

            //Add Supported COnfigurations to list
            if (mSupportedConfigurations != null)
            {
                // The position in this list becomes ActiveConfigIndex in GetConfigPanel:
                // PeriodEdge is 0, PeriodOptions is 1 and Global is 2.
                mSupportedConfigurations.Add(ConfigurationType.PeriodEdge);
                mSupportedConfigurations.Add(ConfigurationType.PeriodOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            // Measurement result tells about information on Detail Result and Statistical Result support.
            if (mSupportedResults != null)
            {
                // These two entries are the only types GetResultsPanel builds panels for; any
                // other type returns null.
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            if (MeasResultData != null)
            {
                // One result object serves both the detailed panel and the More panel, and each
                // panel reads MeasResultData[0].
                MeasResultData.Add(new BaseMeasurementResult());
            }

            #endregion

            //Results Initialization
            #region Results Panel Initialization
            mlistDetailResultsPanelControls = new List<Control>();
            // These empty handle controls are passed by ref to the panel creator, which fills them
            // on the first build.
            mHandleDetailResultsPanel = new Control();

            // This list and the handle below are the More panel's equivalents of the detailed
            // panel's list and handle.
            mlistMoreResultsPanelControls = new List<Control>();
            mHandleMoreResultsPanel = new Control();
            #endregion

        }// Public Constructor end

        #endregion

        #region Configuration panel
        /// <summary>
        /// Returns the panel for the requested configuration type. Edge and options panels are
        /// cached, while the global panel is built fresh on each call. Any other type returns null.
        /// </summary>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            // Child user control to attach to form
            UserControl configUserControl = null;
            // If either control list is null, no panel is built and the method returns null, but
            // ActiveConfigIndex is still updated below.
            if (m_dutyCycleOptionsPanelControlsList != null && m_dutyCycleEdgePanelControlsList != null)
            {
                switch (configType)
                {
                    case Beltara.Scope.Applications.Common.ConfigurationType.PeriodEdge:
                        // Create Configuration panels
                        if (null == m_dutyCycleEdgePanel)
                        {
                            // On the first request the panel is built from the edge configuration
                            // at index 0, and the creator fills the handle and control list
                            // through the ref arguments.
                            m_dutyCycleEdgePanel = mconfigpanelCreator.CreateConfigpanelUI(configType,
                                                                                      MeasConfigurationData[0],
                                                                                       ref m_dutyCycleEdgePanel,
                                                                                       ref m_dutyCycleEdgePanelControlsList,
                                                                                       ref m_dutyCycleEdgeControl);
                        }
                        else
                        {
                            // Later requests rebuild from the cached handle and controls instead
                            // of reading the configuration again.
                            m_dutyCycleEdgePanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_dutyCycleEdgePanel,
                                                                                          ref m_dutyCycleEdgePanelControlsList,
                                                                                         ref m_dutyCycleEdgeControl);
                        }
                        configUserControl = m_dutyCycleEdgePanel;
                        break;

                    // The options panel follows the same build-once, rebuild-after pattern, using
                    // the OptionConfig at index 1.
                    case Beltara.Scope.Applications.Common.ConfigurationType.PeriodOptions:
                        if (null == m_dutyCycleOptionsPanel)
                        {
                            m_dutyCycleOptionsPanel = mconfigpanelCreator.CreateConfigpanelUI(configType,
                                                                                      MeasConfigurationData[1],
                                                                                       ref m_dutyCycleOptionsPanel,
                                                                                       ref m_dutyCycleOptionsPanelControlsList,
                                                                                       ref m_dutyCycleOptionsPanelControl);
                        }
                        else
                        {
                            m_dutyCycleOptionsPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_dutyCycleOptionsPanel,
                                                                                          ref m_dutyCycleOptionsPanelControlsList,
                                                                                          ref m_dutyCycleOptionsPanelControl);
                        }
                        configUserControl = m_dutyCycleOptionsPanel;
                        break;

                    // The global panel is not cached; the base creator makes a new one each time.
                    case Beltara.Scope.Applications.Common.ConfigurationType.Global:
                        configUserControl = base.mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }

            // For a type that is not in mSupportedConfigurations, IndexOf returns -1, and that
            // value is stored while the method returns null.
            base.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return configUserControl;
        }
        #endregion

        #region Result panel
        /// <summary>
        /// Returns null unless the last Execute left the status at Success. After ClearResults
        /// resets the status to None, no results panel is shown.
        /// </summary>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl resultUserControl = null;

            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        
                        if (null == mMeasDetailResUC)
                        {
                            // The detail panel is built with the DetailedResults_MA layout, not the
                            // plain DetailedResults type that was requested.
                            mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(
                                                                        ResultsType.DetailedResults_MA,
                                                                        MeasResultData[0],
                                                                        ref this.mMeasDetailResUC,
                                                                        ref this.mlistDetailResultsPanelControls,
                                                                        ref this.mHandleDetailResultsPanel);
                        }
                        else
                        {
                            // A rebuild needs both the cached handle and the control list; without
                            // them the existing panel is returned as it is.
                            if (null != mHandleDetailResultsPanel && null != mlistDetailResultsPanelControls)
                            {
                                mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasDetailResUC,
                                                                                        ref this.mlistDetailResultsPanelControls,
                                                                                        ref mHandleDetailResultsPanel);
                            }
                            // ResultsUpdated is called only on the reuse path, so a panel built
                            // for the first time is not sent this notification.
                            base.MeasResultData[0].ResultsUpdated();
                        }
                        resultUserControl = this.mMeasDetailResUC;
                        break;
                    // The More panel is built with the requested ResultsType itself, unlike the
                    // detailed panel.
                    case ResultsType.More:

                        if (null == mMeasMoreResUC)
                        {
                            mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(
                                                                            resultsType,
                                                                            MeasResultData[0],
                                                                            ref this.mMeasMoreResUC,
                                                                            ref this.mlistMoreResultsPanelControls,
                                                                            ref this.mHandleMoreResultsPanel);
                        }
                        else
                        {
                            if (null != mHandleMoreResultsPanel && null != mlistMoreResultsPanelControls)
                            {
                                mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasMoreResUC,
                                                                                        ref this.mlistMoreResultsPanelControls,
                                                                                        ref mHandleMoreResultsPanel);
                            }
                            base.MeasResultData[0].ResultsUpdated();
                        }
                        resultUserControl = this.mMeasMoreResUC;
                        break;
                }
            }
            return resultUserControl;
        }
        #endregion

        #region Execute command
        /// <summary>
        /// Runs one period measurement on the first input waveform and returns the algorithm's
        /// result collection. If either configuration block is missing or has the wrong type, it
        /// returns null with status Error and leaves mResult and mMeasurementStatus unchanged.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            //Create Algorithm instance
            measObj = new PeriodAlgorithmPWR();

            // COnfigure Measurement Settings
            ModulationAnalysisEdgeConfig edgeSetting = this.MeasConfigurationData[0] as ModulationAnalysisEdgeConfig;
            // Both blocks are read with "as", so a block of another type becomes null and takes
            // the Error branch at the end instead of throwing.
            OptionConfig periodoptionsConfig = MeasConfigurationData[1] as OptionConfig;

            if ((edgeSetting != null) && (periodoptionsConfig != null))
            {
                // Only the first waveform is used. With a null list, VoltageWaveform is left at
                // whatever a new algorithm object starts with.
                if (inputWFMs != null)
                {
                    measObj.VoltageWaveform = inputWFMs[0]; //voltage
                }
                measObj.EdgeRefUnits = periodoptionsConfig.EdgeSourceUnit;
                measObj.EdgeRefUnits = periodoptionsConfig.EdgeSourceUnit;
                measObj.Reference_pct = periodoptionsConfig.RefLevelPercentage;
                measObj.Reference_abs = periodoptionsConfig.RefLevelAbsolute;
                measObj.Hysterisys_pct = periodoptionsConfig.HysteresisValuePercentage;
                measObj.Hysteresys_abs = periodoptionsConfig.HysteresisValueAbsolute;

                // The edge type comes from the edge block, while all level and hysteresis values
                // come from the options block.
                measObj.EdgeType = edgeSetting.EdgeType;
                string strv = edgeSetting.EdgeType;

                Settings scopeSettings = new Settings();
                // This starting value is always overwritten by the finally block.
                status = ResultStatus.None;


                #region Global measurement setting
                //To take care of Global measurement configuration
                MeasurementGlobalConfiguration globalMeasurementObj = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                // Cursor positions are read from the scope only when global cursor gating is ON;
                // otherwise the new algorithm object keeps its own default gating state.
                if (globalMeasurementObj.CursorGating.Equals(PowerConstants.CursorGating.ON))
                {
                    measObj.CursorGating = true;
                    measObj.Cursor1Pos = ScopeUtility.GetCursor1Position();
                    measObj.Cursor2Pos = ScopeUtility.GetCursor2Position();
                }
                // Probe settings are copied on every run because measObj is a new object each
                // time.
                measObj.ProbeType = globalMeasurementObj.ProbeSetting.CurrentProbe.ToString();
                measObj.ShuntTransferImpedence = globalMeasurementObj.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = globalMeasurementObj.ProbeSetting.ScaleFactor;
                measObj.Am503sType = globalMeasurementObj.ProbeSetting.ProbeType;
                measObj.Am503sRange = globalMeasurementObj.ProbeSetting.Range;
                measObj.CurrentChannel = globalMeasurementObj.ProbeSetting.CurrentSource;
               
                #endregion

                // Exceptions from the algorithm are caught here, so Execute returns through the
                // finally block instead of throwing to the caller.
                try
                {
                    #region Execute Algorithm
                    {
                        //Execute Algorithm
                        measObj.Execute();
                        status = ResultStatus.Success;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // The error is traced and passed to the PI through NotifyError before the
                    // finally block decides the final status.
                    status = ResultStatus.Error;
                    DebugTracer.WriteDebug(typeof(MagneticProperty).ToString(), "Execute", "" + ex.ToString());
                    /// Notify the PI about the error
                    base.NotifyError(ex);
                }
                finally
                {
                    // This block runs even after an exception. A null output or a NaN mean
                    // replaces the Error status set in the catch with NotAvailable and an empty
                    // collection. Any non-NaN mean reports Success, even after a failure.
                    if (measObj.Output == null || Double.IsNaN(measObj.Output.Mean))
                    {
                        // An empty collection replaces a missing output, so mResult is never null
                        // after the algorithm has run.
                        measObj.Output = new ResultCollection();
                        status = ResultStatus.NotAvailable;
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                    // Update the results.
                    #region Update Measurement Results
                    {
                        // This status decides whether GetResultsPanel builds panels and whether
                        // RunPlots draws anything.
                        mMeasurementStatus = status;
                        // measObj is kept in its field after this point, because RunPlots and
                        // LinkCursorOnScope read its arrays later.
                        mResult = measObj.Output;

                        // Update the statistics
                        UpdateExecutionResultSummary();

                        #region Start Measurement Zoom Plotting

                        //START ZOOM PLOTTING
                        InitiateCursorLinking(inputWFMs);
                        
                        #endregion

                    }
                    #endregion
                }

            }
            else
            {
                // No algorithm run happens on this path, so the previous mResult, the status and
                // the panels stay as they were.
                status = ResultStatus.Error;
                return null;
            }

            return mResult;
        }


        #endregion

        #region Update Scope Parameters- Cursor Linking & Un-Linking
        /// <summary>
        /// Places the two vertical cursors on the start and stop of one measured period and can
        /// zoom to it. Called with removeLink true, it turns off cursors and zoom that it switched
        /// on earlier. It acts only in SingleRun or FreeRun sequence mode.
        /// </summary>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            bool isrun = false;
            // Cursor linking and unlinking only happen in SingleRun and FreeRun
            // sequence modes. In other modes this method does nothing.
            if ((measSequnceMode == SequenceMode.SingleRun) || (measSequnceMode == SequenceMode.FreeRun))
            { isrun = true; }
            if (isrun)
            {
                // Removal needs both removeLink and an existing link. If removeLink is set but
                // nothing is linked, control falls through to the null check below, which returns
                // when the arrays are null.
                if (removeLink && cursorLinked) //nothing to be done if up already
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;
                    if (cursorZoomed)
                    {
                        // Turn off Zoom
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;
                    }
                    return;
                }

                // All three arrays are needed to link a period, so any null array ends the call
                // without changing the scope.
                if ((null == cursors) || (null == sources) || (null == positions))
                    return;

                // These defaults are used only if the algorithm produced no start or stop index
                // arrays, and in that case nothing is sent to the scope.
                double cursor1_pos = 0.0, cursor2_pos = 0.0, zoomPos = 0.0, zoomScale = 100.0;
                if ((measObj.StartIndexes != null) && (measObj.StopIndexes != null))
                {
                    // positions[0] is truncated to an int and used as an index into both arrays,
                    // which selects one period by its edge number.
                    double startIndex = measObj.StartIndexes[(int)positions[0]];
                    double stopIndex = measObj.StopIndexes[(int)positions[0]];

                    // The sample indexes are turned into cursor positions for waveform 0 before
                    // they are rescaled to percentages below.
                    cursor1_pos = GetVerticalCursorPosition(startIndex, 0); //enabling cursors
                    cursor2_pos = GetVerticalCursorPosition(stopIndex, 0);

                    // The indexes become percentages of the first record length. For example, with
                    // a record length of 1000, start 200 and stop 300 give 20% and 30%.
                    startIndex = (startIndex * 100.0 / recordLengths[0]);
                    stopIndex = (stopIndex * 100.0 / recordLengths[0]);
                    // The zoom is centred on the midpoint of the period; 20% and 30% give a zoom
                    // position of 25%.
                    zoomPos = (startIndex + stopIndex) / 2;
                    // The scale is 100 divided by the period's width in percent, then halved; a
                    // 10% wide period gives 100 / 10 / 2 = 5.
                    zoomScale = 100.0 / (stopIndex - startIndex) / 2;

                    // Split cursors are turned on for the first waveform source before the two
                    // positions are set.
                    ScopeUtility.SetCursorStatus("ON");
                    ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                    ScopeUtility.SetCursorFunction("CURSORsplit");
                    ScopeUtility.SetCursor1Position(cursor1_pos);
                    ScopeUtility.SetCursor2Position(cursor2_pos);
                    // The link is recorded before the zoom step, so a later removal turns off the
                    // cursors even when no zoom was requested.
                    cursorLinked = true;
                    if (zoom)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(zoomPos);
                        ScopeUtility.SetZoomHorScale(zoomScale);
                        // The zoomed view of the first selected source gets a vertical scale of 1
                        // and a vertical position of 0.
                        ScopeUtility.StZoomVerticalScale((int)mSelectedSources[0].SourceName, 1);
                        ScopeUtility.SetZoomVertPosition(0, (int)mSelectedSources[0].SourceName);
                        cursorZoomed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Function to clear the changes to scope at the end 
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Null arrays with removeLink set turn off the cursors and zoom only when they are
            // linked; otherwise the call ends at the null check.
            LinkCursorOnScope(null, null, null, false, true);
        }

        #endregion


        #region AUTOSET Related functions
        /// <summary>
        /// Function to Calculate the optimal configs for Autoset of this measurement
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            //minimum cycles need for each measurements
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            //calculate and set the maximum record Length
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            //Approximately only 70% of the Max record length is available for measurements after applying the filter. 10K ~ 15K of compromised data is normal
            AutosetFunction.GetInstance().RecordLengthCheck = true;

            // Always returns true after setting the autoset limits: at least 10 cycles, a maximum
            // record length of 500000, and record-length checking turned on.
            return true;
        }

        #endregion

        #region Helper Functions
        /// <summary>
        /// Clears the base results and then sets the status to None, so GetResultsPanel returns
        /// null and RunPlots draws nothing until the next successful Execute.
        /// </summary>
        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);

            // Returns false and sets the status to Error only if the status assignment throws.
            try
            {
                // Display result panel in nodata found state
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }


        /// <summary>
        /// Function to output the Graphs
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            // Returns true only when a Time Trend plot was drawn. Only in that case is the plot
            // data handle updated.
            bool status = false;

            // With one or no values in the current acquisition, no plot is attempted; notifier
            // code 1836 is raised and false is returned.
            if (ResultStatisticsInfo.PopulationCurrentAcq <= 1)
            {
                ScopeUtility.Notifier(1836);
            }
            else
            {
                // Plots are drawn only after a successful Execute; otherwise status stays false.
                if (plotInfo != null && (mMeasurementStatus == ResultStatus.Success))
                {
                    switch (plotInfo.PlotType)
                    {
                        case PlotType.TimeTrend:
                            {
                                // The trend plots the algorithm's XArray against YArray, with edge
                                // index on the x-axis and the period value in seconds on the
                                // y-axis.
                                status = UpdatePlots(plotInfo.DisplayName, measObj.XArray, measObj.YArray," Edge Index","Period value", "","s");
                                break;
                            }
                        default: break;
                    }
                }
            }

            // The handle is updated only after UpdatePlots reports success, so plotInfo is
            // non-null whenever it is reached.
            if (status)
            {
                UpdatePlotDataHandle(plotInfo);
            }
        
            return status;
        }


        #endregion

        #region Miscellaneous functions
        /// <summary>
        /// Releases the cached configuration and result panels, their handle controls and their
        /// control lists, then removes cursor and zoom links, all only on the first call with
        /// disposing true. The base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag guards against running this cleanup twice.
            if (!disposed)
            {
                if (disposing)
                {
                    // Some item only get disposed when the UI is available
                    DisposeUserControl(m_dutyCycleOptionsPanel);
                    DisposeUserControl(m_dutyCycleOptionsPanelControl);
                    DisposeUserControl(m_dutyCycleOptionsPanelControlsList);

                    DisposeUserControl(m_dutyCycleEdgePanel);
                    DisposeUserControl(m_dutyCycleEdgeControl);
                    DisposeUserControl(m_dutyCycleEdgePanelControlsList);


                    //Result UI
                    DisposeUserControl(mMeasDetailResUC);
                    DisposeUserControl(mlistDetailResultsPanelControls);
                    DisposeUserControl(mHandleDetailResultsPanel);

                    DisposeUserControl(mMeasMoreResUC);
                    DisposeUserControl(mlistMoreResultsPanelControls);
                    DisposeUserControl(mHandleMoreResultsPanel);

                    // This turns off the scope cursors and zoom if this measurement linked them,
                    // so the scope does not keep them after the object goes away.
                    ClearScopeParameters();
                }
                // Call the appropriate methods to clean up
                // unmanaged resources here.
                // If disposing is false,
                // only the following code is executed.

                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// This method will be used to uniquely identify a measurement
        /// This is mainly used for making an unique report file name by adding the measurement name and the property values
        /// </summary>
        /// <returns></returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            // Appends the source and the edge settings to the builder and returns the builder's
            // full text, which serves as the measurement's identifier for report names. A null
            // builder returns an empty string.
            if (null != builder)
            {
                // Sources are written first, ahead of the configuration values.
                UtilityClass.AddSourceForReport(builder, this, true);

                // Config block
                IConfiguration dutyCyle = UtilityClass.GetConfiguration("EdgeSourceUnit", base.MeasConfigurationData);
                // The unit is always written, and it decides which level pair follows.
                UtilityClass.AddConfigForReport(builder, dutyCyle, "EdgeSourceUnit", true);

                //... Reference Type will get added automatically if it changes..
                string sourceSimple1 = (((IPropertyInfo)dutyCyle).GetProperty("EdgeSourceUnit")) as string;
                // Only "Percentage" or "Absolute" adds a level pair; any other unit string adds
                // neither pair.
                if (sourceSimple1.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, dutyCyle, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, dutyCyle, "HysteresisValuePercentage", true);
                }
                else if (sourceSimple1.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, dutyCyle, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, dutyCyle, "HysteresisValueAbsolute", true);
                }

                // The edge type is looked up by property name, so it is found in the edge block
                // wherever that block sits in the list.
                IConfiguration edge = UtilityClass.GetConfiguration("EdgeType", base.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edge, "EdgeType", true);
            }
            // The identifier is the whole builder text, including anything the caller had already
            // placed in it.
            string identifierString = string.Empty;

            if (null != builder)
            {
                identifierString = builder.ToString();
            }
            return identifierString;
        }

        /// <summary>
        /// Returns true only for Time Trend, the single plot type this measurement registers; every
        /// other type and a null plotInfo return false.
        /// </summary>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool status = false;
            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        {
                            status = true;
                            break;
                        }

                    default: break;
                }
            }
            return status;
        }

        /// <summary>
        /// Function to map the different plotnames by differnate implementations of Loctions
        /// </summary>
        /// <param name="plotname"></param>
        /// <returns></returns>
        public override string PlotMappedName(string plotname)
        {
            // The match ignores case and checks only whether the name contains "timetrend". A
            // matching name maps to the display name registered in the constructor, and every
            // other name maps to an empty string.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }
            return string.Empty;
        }

        #endregion
        #endregion
    }
}
