/*
 * Runs a switching-loss measurement on voltage and current waveforms and presents its results,
 * plots and scope cursors. The constructor registers three configuration objects in a fixed order
 * (0 device profile, 1 on/off level, 2 signal options), and the other members find them by those
 * indexes. Execute copies these settings and the global probe and cursor settings into a new
 * SwitchingLossAlgorithmPWR, runs it, and fills the shared SwitchingLossResults from its loss and
 * energy figures. Plot, cursor-linking and plot-details members then read that same algorithm
 * object, so Execute must have run before them. PreExecute puts the voltage-times-current math
 * expression on the scope, and ClearScopeParameters removes it again.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Threading;
    using Beltara.Scope.Support;
    using Beltara.Scope.Applications.Common;
    using DPOPower.Controller;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using Beltara.Scope.Applications.DPOPower.Plots;
    using System.Text;
    using Beltara.Scope.Applications.Common.Utils;
    using System.Data;
    using System.IO;
    using Beltara.Scope.Applications.DPOPower.UIFactory;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using System.Drawing;

    [LocationAttribute(0, 0)]
    public class SwitchingLoss : BaseBeltaraMeasurement
    {
        /// <summary>
        /// Serves as the measurement name, the PI name and the tag for debug traces.
        /// </summary>
        private const string CLASS_NAME = "Switching Loss";
        // To update the status whether the data can be plotted or not
        private bool PlotAndStatisticFlag = true;
        #region private variables:
        /// <summary>
        /// Each config panel uses a triple of fields: the panel, a handle control and a control
        /// list. They are passed by ref to BaseUICreator, which builds the panel on first use and
        /// recreates it on later uses.
        /// </summary>
        private UserControl m_typePanel;
        private Control m_typePanelControl;
        private List<Control> m_typePanelControlsList;

        /// <summary>
        /// Panel triple for the on/off level configuration at MeasConfigurationData[1].
        /// </summary>
        private UserControl m_OnOffLevelPanel;
        private Control m_OnOffLevelPanelControl;
        private List<Control> m_OnOffLevelPanelControlsList;

        /// <summary>
        /// Panel triple for the signal option configuration at MeasConfigurationData[2], built for
        /// ConfigurationType.SwitchingLossOptions.
        /// </summary>
        private UserControl m_pulseWidthOptionsPanel;
        private Control m_pulseWidthOptionsPanelControl;
        private List<Control> m_pulseWidthOptionsPanelControlsList;

        /// <summary>
        /// Panel triple for the detailed-results view; the constructor creates the list and handle,
        /// so the recreate branch in GetResultsPanel finds them non-null.
        /// </summary>
        private UserControl mMeasDetailResUC;
        private List<Control> mlistDetailResultsPanelControls;
        private Control mHandleDetailResultsPanel;

        /// <summary>
        /// Panel triple for the "More" results view, handled the same way as the detailed view.
        /// </summary>
        private UserControl mMeasMoreResUC;
        private List<Control> mlistMoreResultsPanelControls;
        private Control mHandleMoreResultsPanel;

        public int SavedStartCursor;
        public int SavedStopCursor;
        /// <summary>
        /// Made anew by each Execute; it holds settings, results, link-cursor index lists and plot
        /// arrays for the latest run.
        /// </summary>
        private SwitchingLossAlgorithmPWR measObj;
        /// <summary>
        /// Vertical scale index in force at the end of the last UpdateTrajectoryPlot, compared with
        /// the current index to decide whether the all-cycle graphs are redrawn.
        /// </summary>
        private int oldVScaleIndex;
        /// <summary>
        /// Cycle index shown after the last UpdatePlotInfo; when the vertical scale index is 1, the
        /// selected-cycle graphs are redrawn only if the cycle differs from this value or the
        /// previous scale index was not 2.
        /// </summary>
        private int oldCycleCount;

        #region Datasourse variables
        /// <summary>
        /// Graph keys given to UpdatePlots and RemoveGraphData: sources 1 and 2 hold the on and off
        /// trajectories of all cycles, and sources 3 and 4 hold those of the selected cycle.
        /// </summary>
        private String dataSourse1 = "allCyclesOn";
        private String dataSourse2 = "allCyclesOff";
        private String dataSourse3 = "selectedCycleOn";
        private String dataSourse4 = "selectedCycleOff";
        #endregion
        #endregion

        /// <summary>
        /// Fills the base class's collections with one plot type, three configuration objects, four
        /// configuration types, two result types and one results object; all later index-based
        /// access relies on this insertion order.
        /// </summary>
        public SwitchingLoss()
        {
            isMathApplicable = true;

            //Measurement Properties
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;

            //Supported plots
            if (null != mSuportedPlotTypes)
            {
                // This display name string must match the cases in GetPlotDetailsPanel and
                // UpdatePlotInfo and the value that PlotMappedName returns.
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.XYWithCursorLinking, "Switching ON & OFF Trajectory"));
            }
            //Configuration objects defined
            if (null != MeasConfigurationData)
            {
                // The order of these three adds fixes the indexes 0, 1 and 2 that GetConfigPanel,
                // Execute, PropertyChanged, UpdateAutoRefsAndOptionAbs and the
                // Get/SetConfiguration methods use.
                MeasConfigurationData.Add(new PwmDeviceUserProfileConfig());
                MeasConfigurationData.Add(new SWLOnOffLevelConfig());
                SignalOptionConfig signalOption = new SignalOptionConfig();
                signalOption.Initialize("Percentage", (double)50, 5, (double)50, 5, true); //Default value is 50% reference and 5% hysteresis
                MeasConfigurationData.Add(signalOption);

            }

            //Supported configurations
            if (null != mSupportedConfigurations)
            {
                mSupportedConfigurations.Add(ConfigurationType.PwmDeviceUserProfile);
                mSupportedConfigurations.Add(ConfigurationType.SWLOnOffLevel);
                // SwitchingLossOptions is backed by the SignalOptionConfig at index 2, and
                // GetConfigPanel builds its panel from MeasConfigurationData[2].
                mSupportedConfigurations.Add(ConfigurationType.SwitchingLossOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);

            }

            if (null != mSelectedSources)
            {
                // Any earlier selection is dropped; the sources are then rebuilt from the probe
                // list of the global deskew configuration.
                mSelectedSources.Clear();
                this.SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            m_typePanelControlsList = new List<Control>();
            m_OnOffLevelPanelControlsList = new List<Control>();
            m_pulseWidthOptionsPanelControlsList = new List<Control>();

            // One creator builds both the configuration panels and the results panels of this
            // measurement.
            mconfigpanelCreator = new BaseUICreator();

            //Results:

            //Supported results
            if (null != mSupportedResults)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            if (MeasResultData != null)
            {
                // This is the single results object, read at index 0 by GetResultsPanel, Execute
                // and GetMiscResultsDetailsWithDataTableNameAndXMLPaths.
                MeasResultData.Add(new SwitchingLossResults());
            }

            // These start non-null so that the null guards in GetResultsPanel let the recreate
            // path run once the panels exist.
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();
            mlistMoreResultsPanelControls = new List<Control>();
            mHandleMoreResultsPanel = new Control();
        }

        /// <summary>
        /// Writes the channel into the on/off level configuration's MathDestination too, because
        /// PreExecute and Execute read the channel back from there and not from this field.
        /// </summary>
        public override void SetMathChannel(string channel)
        {
            AssignedMathChannel = channel;
            ((IPropertyInfo)(MeasConfigurationData[1])).SetProperty("MathDestination",
                    AssignedMathChannel);
        }

        /// <summary>
        /// Builds a product expression from the first two selected sources, so at least two must be
        /// selected; for example, names X and Y give "X*Y". The cached mMathExpression is what
        /// PreExecute applies and ClearScopeParameters removes.
        /// </summary>
        public override string GetMathExpression()
        {
            mMathExpression = mSelectedSources[0].SourceName.ToString() + "*" + mSelectedSources[1].SourceName.ToString();
            return mMathExpression;
        }

        /// <summary>
        /// Reset WFM Cursors on Scope in SingleRun Mode
        /// </summary>
        /// <param name="cursors"></param>
        /// <param name="sources"></param>
        /// <param name="positions"></param>
        /// <param name="zoom"></param>
        /// <param name="removeLink"></param>
        /// <param name="cursorPos"></param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink, CursorPosition cursorPos = CursorPosition.OnLoss)
        {
            //do cursor linking. 
            if (SequenceMode.SingleRun == measSequnceMode || measSequnceMode == SequenceMode.FreeRun)
            {
                // A removal request acts only if a link is active: it turns the cursors off, turns
                // zoom off only if this class turned it on, and then returns without relinking.
                if (removeLink && cursorLinked)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    if (cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                    }
                    return;
                }

                // Without the cursor flags or a position there is nothing to link, so the scope is
                // left unchanged.
                if (null == cursors || null == positions)
                {
                    return;
                }
                bool isCursors = true;
                isCursors = cursors[0] || cursors[1];

                // Both cursors must be requested. positions[0] is truncated to an int and used as
                // the cycle index into the four link-cursor index lists.
                if (isCursors && cursors[0] && cursors[1])
                {
                    // These lists come from the algorithm run in Execute, so linking needs a
                    // completed measurement.
                    if (null != measObj.LinkCursorStartIndexOnList && null != measObj.LinkCursorStopIndexOffList)
                    {
                        // The split cursors are first set on the first input waveform, then moved
                        // to the math channel waveform further down, so the cursors sit on the
                        // power waveform.
                        ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                        ScopeUtility.SetCursorFunction("CURSORsplit");
                        // These defaults cover the whole cycle, from the start of the turn-on edge
                        // to the end of the turn-off edge, and stay in use if cursorPos matches
                        // none of the cases below.
                        int startIdx = measObj.LinkCursorStartIndexOnList[(int)positions[0]];
                        int stopIdx = measObj.LinkCursorStopIndexOffList[(int)positions[0]];
                        // OnLoss spans the turn-on edge. ConductionLoss spans from the end of
                        // turn-on to the start of turn-off. OffLoss spans the turn-off edge.
                        switch (cursorPos)
                        {
                            case CursorPosition.OnLoss:
                                startIdx = measObj.LinkCursorStartIndexOnList[(int)positions[0]];
                                stopIdx = measObj.LinkCursorStopIndexOnList[(int)positions[0]];
                                break;
                            case CursorPosition.ConductionLoss:
                                startIdx = measObj.LinkCursorStopIndexOnList[(int)positions[0]];
                                stopIdx = measObj.LinkCursorStartIndexOffList[(int)positions[0]];
                                break;
                            case CursorPosition.OffLoss:
                                startIdx = measObj.LinkCursorStartIndexOffList[(int)positions[0]];
                                stopIdx = measObj.LinkCursorStopIndexOffList[(int)positions[0]];
                                break;
                        }
                        ScopeUtility.SetCursorSources("WFM" + this.AssignedMathChannel, true, true);
                        // The two sample indexes are changed into cursor positions by
                        // GetVerticalCursorPosition before being sent to the scope.
                        ScopeUtility.SetCursor1Position(this.GetVerticalCursorPosition(startIdx, 0));
                        ScopeUtility.SetCursor2Position(this.GetVerticalCursorPosition(stopIdx, 0));
                        ScopeUtility.SetCursorStatus("ON");

                        //compute center point of surges' lowest base point
                        double center = (measObj.LinkCursorStartIndexOnList[(int)positions[0]] + measObj.LinkCursorStopIndexOffList[(int)positions[0]]) / 2;  //(StopIndex - StartIndex)/2 + StartIndex
                        //compute zoom scale
                        double scale = Math.Abs(measObj.LinkCursorStopIndexOffList[(int)positions[0]] - measObj.LinkCursorStartIndexOnList[(int)positions[0]]); //compute surge width of this surge
                        // Worked example: turn-on start 1000, turn-off stop 3000, record length
                        // 100000. The width 2000 is doubled to 4000, and the scale is 100000 /
                        // 4000 / 2 = 12.5.
                        scale = scale * 2;
                        scale = recordLengths[0] / scale / 2;
                        // The centre becomes a percent of the record; in the same example, 2000 *
                        // 100 / 100000 = 2.
                        center = center * 100 / recordLengths[0];
                        // Zoom is applied only on request, with vertical scale 1 and position 0 on
                        // the first selected source; cursorZoomed records it so that a later
                        // removal also turns zoom off.
                        if (zoom)
                        {
                            ScopeUtility.SetZoomState("ON");
                            ScopeUtility.SetZoomHorPositionPerc(center);
                            ScopeUtility.SetZoomHorScale(scale);
                            ScopeUtility.StZoomVerticalScale((int)(mSelectedSources[0].SourceName), 1);
                            ScopeUtility.SetZoomVertPosition(0, (int)(mSelectedSources[0].SourceName));
                            cursorZoomed = true;
                        }
                        // Set whether or not zoom was applied, so the next removal request turns
                        // the cursors off.
                        cursorLinked = true;
                    }
                }
            }
        }


        /// <summary>
        /// Operations executed before the actual run
        /// </summary>
        /// <returns>true if the necessary operations are successful</returns>
        public override bool PreExecute()
        {
            try
            {
                // Reads the destination from the on/off level configuration and applies the
                // expression last built by GetMathExpression. Setting ScopeParametersChanged lets
                // ClearScopeParameters undo the change later.
                AssignedMathChannel = (string)((IPropertyInfo)(MeasConfigurationData[1])).
                                        GetProperty("MathDestination");
                ScopeUtility.ApplyMathExpression(AssignedMathChannel, mMathExpression);
                ScopeParametersChanged = true;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the method returns true even when the math expression
                // could not be applied.
                DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
            }
            return true;
        }

        public override System.Windows.Forms.UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl retVal = null;
            // The lists are created in the constructor; if any is null, no panel is built and null
            // is returned.
            if (null != this.m_typePanelControlsList &&
                null != this.m_OnOffLevelPanelControlsList &&
                null != this.m_pulseWidthOptionsPanelControlsList)
            {
                // Each supported type maps to its configuration index: PwmDeviceUserProfile to 0,
                // SWLOnOffLevel to 1, SwitchingLossOptions to 2. Global panels are built anew on
                // every call.
                switch (configType)
                {
                    case ConfigurationType.PwmDeviceUserProfile:
                        if (this.m_typePanel == null)
                        {
                            this.m_typePanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                                this.MeasConfigurationData[0],
                                ref this.m_typePanel, ref this.m_typePanelControlsList,
                                ref this.m_typePanelControl);
                        }
                        else
                        {
                            // On later calls the same panel, list and handle are passed back, and
                            // the recreated panel replaces the stored one.
                            m_typePanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_typePanel,
                                ref m_typePanelControlsList, ref m_typePanelControl);
                        }
                        retVal = this.m_typePanel;
                        break;
                    case ConfigurationType.SWLOnOffLevel:
                        if (this.m_OnOffLevelPanel == null)
                        {
                            this.m_OnOffLevelPanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                                this.MeasConfigurationData[1],
                                ref this.m_OnOffLevelPanel, ref this.m_OnOffLevelPanelControlsList,
                                ref this.m_OnOffLevelPanelControl);
                        }
                        else
                        {
                            m_OnOffLevelPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_OnOffLevelPanel,
                                ref m_OnOffLevelPanelControlsList, ref m_OnOffLevelPanelControl);
                        }
                        retVal = this.m_OnOffLevelPanel;
                        break;
                    case ConfigurationType.SwitchingLossOptions:
                        if (this.m_pulseWidthOptionsPanel == null)
                        {
                            this.m_pulseWidthOptionsPanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                                this.MeasConfigurationData[2],
                                ref this.m_pulseWidthOptionsPanel, ref this.m_pulseWidthOptionsPanelControlsList,
                                ref this.m_pulseWidthOptionsPanelControl);

                        }
                        else
                        {
                            m_pulseWidthOptionsPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_pulseWidthOptionsPanel,
                                ref m_pulseWidthOptionsPanelControlsList, ref m_pulseWidthOptionsPanelControl);
                        }
                        retVal = this.m_pulseWidthOptionsPanel;
                        break;

                    case ConfigurationType.Global:
                        retVal = this.mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;

                }
            }
            // Set even when no panel was returned; List.IndexOf gives -1 for a type that was never
            // registered.
            this.ActiveConfigIndex = this.mSupportedConfigurations.IndexOf(configType);
            return retVal;
        }

        public override System.Windows.Forms.UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retVal = null;
            // Panels are offered only after a successful run; for any other status, including
            // Stopped, the method returns null.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (mMeasDetailResUC == null)
                        {
                            // The detailed view is built with the DetailedResults_SL layout, not
                            // the generic DetailedResults type that was requested.
                            mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_SL, MeasResultData[0],
                            ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                        }
                        else
                        {
                            if (null != mHandleDetailResultsPanel && null != mlistDetailResultsPanelControls)
                            {
                                mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC,
                                    ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            // A reused panel is told to refresh, because Execute may have replaced
                            // the values since the panel was built.
                            MeasResultData[0].ResultsUpdated();
                        }
                        retVal = mMeasDetailResUC;
                        break;
                    case ResultsType.More:
                        if (mMeasMoreResUC == null)
                        {
                            // The "More" view uses the same results object at index 0 as the
                            // detailed view, with a layout chosen by the requested type.
                            mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(resultsType,
                                        MeasResultData[0], ref mMeasMoreResUC,
                                            ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                        }
                        else
                        {
                            if (null != mHandleMoreResultsPanel && null != mlistMoreResultsPanelControls)
                            {
                                mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasMoreResUC,
                                    ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                            }
                            MeasResultData[0].ResultsUpdated();
                        }

                        retVal = mMeasMoreResUC;
                        break;
                }
            }
            return retVal;
        }

        public override System.Windows.Forms.UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            // Matched by display name; the plot data handler gets the axes that
            // UpdateTrajectoryPlot stored on plotInfo and the result table of the latest algorithm
            // run.
            switch (plotInfo.DisplayName)
            {
                case "Switching ON & OFF Trajectory":
                    return BasePlotUICreator.GetPlotDetailsPanel(plotInfo, new SwitchingLossPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis, measObj.PlotResultTable), PlotDetailedPalnels.SwitchingLossPlot, null);
                default:
                    return null;
            }
        }

        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            // Only the cursor-linked XY plot has a details panel; a null plotInfo or any other
            // plot type gives false.
            bool flag = false;
            if (null != plotInfo)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.XYWithCursorLinking:
                        {
                            flag = true;
                        }

                        break;
                    default:
                        {
                            flag = false;
                        }
                        break;
                }
            }
            return flag;
        }

        public override void UpdatePlotInfo(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            switch (plotInfo.DisplayName)
            {
                case "Switching ON & OFF Trajectory":
                    {
                        // Wraps the requested cycle into the range 0 to NoofPlotedCycles - 2; with
                        // 10 plotted cycles, an index of 9 or more goes to 0 and a negative index
                        // goes to 8.
                        if (measObj.NoofPlotedCycles - 1 <= plotInfo.CycleCount)
                        {
                            plotInfo.CycleCount = 0;
                        }
                        else if (plotInfo.CycleCount < 0)
                        {
                            plotInfo.CycleCount = measObj.NoofPlotedCycles - 2;
                        }
                        // CreatePlotStructure may adjust the index, and the returned value
                        // replaces the requested one before the plot is redrawn.
                        plotInfo.CycleCount = measObj.CreatePlotStructure(vertScaleDropDownIndex, plotInfo.CycleCount, plotInfo.DataSourceIndex);
                        UpdateTrajectoryPlot(plotInfo, false);
                        // Updated after the redraw, so UpdateTrajectoryPlot compares the new cycle
                        // with the one shown before this call.
                        oldCycleCount = plotInfo.CycleCount;
                        break;
                    }
            }
        }

        #region IMeasurement Members

        /// <summary>
        /// Forwards the error code of an algorithm warning to the scope notifier; Execute attaches
        /// it to each new algorithm object.
        /// </summary>
        private void HandleWarnings(object source, ErrorEventArgs e)
        {
            ScopeUtility.Notifier(e.ErrorCode);
        }

        /// <summary>
        /// The main method which actually executes the measurement
        /// </summary>
        /// <param name="inputWFMs">list of input wafeform handles</param>
        /// <param name="status">output status</param>
        /// <returns>Returns the computed results</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // A fresh algorithm object per run drops the previous run's results, link-cursor lists
            // and plot arrays.
            measObj = new SwitchingLossAlgorithmPWR();
            measObj.Warning += new WarningEventHandler(HandleWarnings);
            // Configurations are taken by index; index 2 is read both as an OptionConfig and as a
            // SignalOptionConfig. If either of the first three casts fails, the branch below is
            // skipped and the method returns the previous result with Error.
            PwmDeviceUserProfileConfig pwmDeviceUserProfileConfig = this.MeasConfigurationData[0] as PwmDeviceUserProfileConfig;
            HiPowerFinderOnOffLevelConfig onOffLevelConfig = this.MeasConfigurationData[1] as HiPowerFinderOnOffLevelConfig;
            OptionConfig optionConfig = this.MeasConfigurationData[2] as OptionConfig;
            SignalOptionConfig signalPolarity = this.MeasConfigurationData[2] as SignalOptionConfig;
            MeasurementGlobalConfiguration config = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            measObj.SamplingInterval = inputWFMs[0].Horizontal.Spacing;

            SWLOnOffLevelConfig onOffLevelconfig = this.MeasConfigurationData[1] as SWLOnOffLevelConfig;
            measObj.AutoLevels = onOffLevelconfig.AutoLevel;
            // PFC mode without a voltage gate raises notice 1840, but the run continues with PFC
            // enabled.
            if (pwmDeviceUserProfileConfig.PFC && !pwmDeviceUserProfileConfig.VoltageGateEnable)
            {
                ScopeUtility.Notifier(1840);
            }
            if (pwmDeviceUserProfileConfig.PFC)
            {
                measObj.IsPFCenable = true;
            }

            // All three configurations must be present; otherwise the method falls through to the
            // Error return at the end.
            if (null != optionConfig && null != onOffLevelConfig && null != pwmDeviceUserProfileConfig)
            {
                string refUnit = optionConfig.EdgeSourceUnit;
                measObj.EdgeRefUnits = refUnit;
                measObj.Reference_abs = optionConfig.RefLevelAbsolute;
                measObj.Reference_pct = optionConfig.RefLevelPercentage;
                measObj.Hysteresys_abs = optionConfig.HysteresisValueAbsolute;
                measObj.Hysterisys_pct = optionConfig.HysteresisValuePercentage;
                measObj.IsFilterEnabled = optionConfig.FilterCurrent;
                measObj.DeviceChannel = onOffLevelConfig.OnOffLevelDeviceType;
                measObj.LevelUnits = onOffLevelConfig.OnOffLevelUnit;
                measObj.VLevelPct = onOffLevelConfig.V_LevelPercentage;
                measObj.ILevelPct = onOffLevelConfig.I_LevelPercentage;
                measObj.VLevelAbs = onOffLevelConfig.V_LevelAbsolute;
                measObj.ILevelAbs = onOffLevelConfig.I_LevelAbsolute;

                bool rdsOnEnabled = false;
                bool profilesEnabled = false;
                this.AssignedMathChannel = onOffLevelConfig.MathDestination;
                // Device parameters are passed only in User mode. A MOSFET gets either a fixed
                // RdsOn or the RDSMin and coefficient profile; any other device type gets either a
                // fixed VCeSat or the VCEMin and A to D coefficients.
                if (pwmDeviceUserProfileConfig.UseProfile)
                {
                    profilesEnabled = true;
                }
                if (pwmDeviceUserProfileConfig.DeviceMode == DeviceMode.User)
                {
                    rdsOnEnabled = true;
                    if (pwmDeviceUserProfileConfig.DeviceType == DeviceType.MOSFET)
                    {
                        if (!profilesEnabled)
                        {
                            measObj.RdsOnValue = pwmDeviceUserProfileConfig.RdsOn;
                        }
                        else
                        {
                            measObj.RdsOnMinValue = pwmDeviceUserProfileConfig.RDSMin;
                            measObj.Coefficient = pwmDeviceUserProfileConfig.RDSCoEfficient;
                            measObj.RdsOnMinValue = pwmDeviceUserProfileConfig.RDSMin;
                        }
                    }
                    else
                    {
                        if (!profilesEnabled)
                        {
                            measObj.Vcesatvalue = pwmDeviceUserProfileConfig.VCeSat;
                        }
                        else
                        {
                            measObj.VCEMinValue = pwmDeviceUserProfileConfig.VCEMin;
                            measObj.CoeffAValue = pwmDeviceUserProfileConfig.ACoefficient;
                            measObj.CoeffBValue = pwmDeviceUserProfileConfig.BCoefficient;
                            measObj.CoeffCValue = pwmDeviceUserProfileConfig.CCoefficient;
                            measObj.CoeffDValue = pwmDeviceUserProfileConfig.DCoefficient;
                        }
                    }
                }

                IResultCollection mesResult = new ResultCollection();
                INormalizedVector lVoltage = null;
                INormalizedVector lCurrent = null;
                // Input 0 is taken as voltage and input 1 as current.
                if (null != inputWFMs)
                {
                    lVoltage = inputWFMs[0];
                    lCurrent = inputWFMs[1];
                }
                else
                {
                    // This throw happens before the try block below, so it reaches the caller and
                    // not the error handling in this method.
                    throw new Exception("1004");
                }

                // Edges are found on the voltage waveform unless the voltage gate is enabled; then
                // the third input becomes the edge source and the gate level is passed on.
                INormalizedVector lEdge = lVoltage;

                bool voltageGate = pwmDeviceUserProfileConfig.VoltageGateEnable;
                if (voltageGate)
                {
                    measObj.IsGateVoltage = voltageGate;
                    measObj.VgLevel = pwmDeviceUserProfileConfig.VoltageGateLevel;
                    lEdge = inputWFMs[2];
                }

                measObj.RdsOnEnabled = rdsOnEnabled;
                measObj.DeviceType = pwmDeviceUserProfileConfig.DeviceType.ToString();
                measObj.SignalConditioning = signalPolarity.SignalCondition;
                measObj.ProfileEnabled = profilesEnabled;
                // Cursor gating and both cursor positions come from the global configuration and
                // are not saved per measurement.
                measObj.CursorGating = config.CursorGating.Equals(CursorGating.ON);
                measObj.Cursor1Pos = config.Cursor1Position;
                measObj.Cursor2Pos = config.Cursor2Position;
                measObj.ProbeType = config.ProbeSetting.CurrentProbe.ToString();
                measObj.ShuntTransferImpedence = config.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = config.ProbeSetting.ScaleFactor;
                measObj.Am503sType = config.ProbeSetting.ProbeType;
                measObj.Am503sRange = config.ProbeSetting.Range;
                measObj.CurrentChannel = config.ProbeSetting.CurrentSource;

                // Stays None until the algorithm finishes or fails.
                status = ResultStatus.None;

                measObj.IsLog = signalPolarity.IsLogRequired;
                if (signalPolarity.IsLogRequired)
                {
                    // The log folder is a fixed path under the user profile and is created if
                    // missing. The file name is the display name plus ".csv", so runs with the
                    // same display name write to the same file.
                    string specialFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    string logPath = specialFolderPath + "\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SwitchingLoss\\";
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                    measObj.DataLogPath = logPath + MeasurementDisplayName + ".csv";
                }
                #region Calling Dll
                try
                {
                    measObj.VoltageWaveform = lVoltage;
                    measObj.CurrentWaveform = lCurrent;
                    measObj.EdgeWaveform = lEdge;
                    // A new output collection is given to the algorithm before it runs, and the
                    // filled collection is taken back afterwards.
                    measObj.Output = new ResultCollection();
                    measObj.Execute(measurementCancellationTokenSource);
                    mesResult = measObj.Output;

                    // A stop requested during the run marks it Stopped; the finally block then
                    // decides whether the partial result is kept.
                    if (IsStopRequested())
                    {
                        status = ResultStatus.Stopped;
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }
                }
                catch (Exception exception)
                {
                    status = ResultStatus.Error;
                    DebugTracer.WriteError(typeof(HiPowerFinder).ToString(), "Execute", exception.ToString());
                    // The exception message is treated as an error code; a non-numeric message
                    // leaves 0 after TryParse, which becomes 100. For example, a message of "1004"
                    // notifies 1004, and any text message notifies 100.
                    int errorCode = 100;
                    Int32.TryParse(exception.Message, out errorCode);
                    errorCode = errorCode == 0 ? 100 : errorCode;
                    NotifyError(errorCode);
                }
                finally
                {
                    // With auto level on, the measured levels are written back into the
                    // configurations even when the run failed.
                    if (onOffLevelconfig.AutoLevel)
                    {
                        UpdateAutoRefsAndOptionAbs();
                    }

                    if (null == this.detailedStatus)
                    {
                        this.detailedStatus = new MeasurementResultStateDetails();
                    }
                    // noData records that the result was replaced by an empty collection, so the
                    // branches below neither overwrite the status nor fill detailed results.
                    bool noData = false;
                    // A NaN mean counts as no data, but only when no stop was requested. A
                    // cancelled run keeps the Stopped status instead.
                    if (null == mesResult || double.IsNaN(mesResult.Mean))
                    {
                        if (!IsStopRequested())
                        {
                            status = ResultStatus.NotAvailable;
                            mesResult = new ResultCollection();
                            noData = true;
                        }
                    }
                    if (!noData && IsStopRequested())
                    {
                        // In SingleRun mode a stopped run keeps its partial result and status.
                        // Other modes discard it as Stopped.
                        if (measSequnceMode != SequenceMode.SingleRun)
                        {
                            mesResult = new ResultCollection();
                            status = ResultStatus.Stopped;
                        }
                    }
                    else if (!noData)
                    {
                        DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                        this.mResult = mesResult;
                        SwitchingLossResults mtResult = MeasResultData[0] as SwitchingLossResults;
                        mtResult.MeasurementName = MeasurementDisplayName;
                        mtResult.ClearUpResults(ClearType.Clear, MeasurementDisplayName);
                        PlotAndStatisticFlag = true;
                        //check after which the error 1023 has to be thrown
                        if ((0 == measObj.TonLossMin) & (0 == measObj.TonLossMax) & (0 == measObj.ToffLossMin) & (0 == measObj.ToffLossMax))
                        {
                            PlotAndStatisticFlag = false;
                        }
                        mtResult.AddPowerLossResults(measObj.TonLossMin, measObj.TonLossMax, measObj.TonLossAverage, measObj.ToffLossMin,
                            measObj.ToffLossMax, measObj.ToffLossAverage, measObj.ConductionLossMin, measObj.ConductionLossMax,
                        measObj.ConductionLossAverage, measObj.TotalLoss, "W");
                        mtResult.AddEnergyResults(measObj.TonEnergyMin, measObj.TonEnergyMax, measObj.TonEnergyAverage,
                        measObj.ToffEnergyMin, measObj.ToffEnergyMax, measObj.ToffEnergyAverage, measObj.ConductionLossEnergyMin,
                        measObj.ConductionLossEnergyMax, measObj.ConductionLossEnergyAverage, measObj.TotalEnergy, "J");
                        mtResult.IsLog = measObj.IsLog;
                        mtResult.LogPath = measObj.DataLogPath;
                        string seqModeName = measSequnceMode.ToString();
                        // Negative total loss or energy raises notice 1767, except in sequence
                        // modes whose name contains "Free".
                        if (!seqModeName.Contains("Free"))
                        {
                            if (measObj.TotalLoss < 0 || measObj.TotalEnergy < 0)
                            {
                                ScopeUtility.Notifier(1767);
                            }
                        }
                    }
                    // Every outcome stores its result and status here and in detailedStatus, so
                    // the results panels and the summary reflect the latest run.
                    this.mResult = mesResult;
                    this.mMeasurementStatus = status;
                    if (null == this.detailedStatus)
                    {
                        this.detailedStatus = new MeasurementResultStateDetails();
                    }
                    this.detailedStatus.Result = status;
                    this.mMeasurementStatus = status;
                    this.UpdateExecutionResultSummary();
                }
                #endregion
                // Reached only if no exception escaped the try block; cursor linking starts from
                // the same inputs.
                ScopeParametersChanged = true;
                InitiateCursorLinking(inputWFMs);
                return mesResult;
            }
            // Reached when a configuration object is missing or of the wrong type; the status is
            // Error and the result of the previous run is returned.
            status = ResultStatus.Error;
            return this.mResult;
        }


        /// <summary>
        /// Sets autoset acquisition targets based on the PFC flag of the device configuration, and
        /// returns true in both cases.
        /// </summary>
        public override bool GetConfigsForAutoset()
        {
            bool autosetDone = false;


            PwmDeviceUserProfileConfig pwmDeviceUserProfileConfig = this.MeasConfigurationData[0] as PwmDeviceUserProfileConfig;
            autosetDone = pwmDeviceUserProfileConfig.PFC;
            if (autosetDone)
            {
                // In PFC mode, 5.2e6 samples at 2e8 samples per second give a record of 0.026 s,
                // and at least 20000 cycles are required.
                AutosetFunction.GetInstance().DefaultSamplingRate = 2e8;
                AutosetFunction.GetInstance().DefaultRecordLength = 5.2e6; 
                AutosetFunction.GetInstance().SampleRate = 2e8;
                AutosetFunction.GetInstance().MinNumberOfCycles = 20000;
                AutosetFunction.GetInstance().MinSamplingRate = AutosetFunction.GetInstance().SampleRate;
                AutosetFunction.GetInstance().Recordlength = 5.2e6;
                AutosetFunction.GetInstance().MaxRecordLength = 5.2e6;
                AutosetFunction.GetInstance().SamplingrateCheck = true;
                AutosetFunction.GetInstance().RecordLengthCheck = true;

                return true;
            }
            // Without PFC, at least 10 cycles of 400 samples each need 4000 samples, which is well
            // within the 500000 maximum record length.
            AutosetFunction.GetInstance().DefaultSamplingRate = 1e7;
            AutosetFunction.GetInstance().DefaultRecordLength = 1e6;
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 1e7;
            AutosetFunction.GetInstance().MinSamplingRate = 1e7;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().MinNumbreOfSamplesPerCycle = 400;

            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;

            return true;
        }

        public override bool ClearResults(ClearType cleanUpType)
        {
            // Base results are cleared first; then the status is reset and the math expression is
            // removed from the scope.
            base.ClearResults(cleanUpType);
            try
            {
                this.mMeasurementStatus = ResultStatus.None;
                ClearScopeParameters();
                return true;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                // A failure to clear marks the measurement as Error and returns false, instead of
                // throwing.
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Method that clears the modifications done in ExecutionInitialize
        /// </summary>
        public override void ClearScopeParameters()
        {
            // The math expression is removed only if PreExecute or Execute put it on the scope.
            // The flag is cleared only after the removal succeeds, so a failed removal is tried
            // again on the next call.
            if (ScopeParametersChanged)
            {
                try
                {
                    ScopeUtility.ClearMathExpression(AssignedMathChannel, mMathExpression);
                    ScopeParametersChanged = false;
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteError(this.GetType().ToString(), "ClearScopeParameters", ex.Message);
                }
            }
        }

        #region Execute Plots actions

        /// <summary>
        /// To perform the necessary action when the plot is to run.
        /// </summary>
        /// <returns>
        /// Returns the success if the plot successfully run.
        /// </returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "RunPlots", "Entry");
            bool retVal = false;
            int errorCode;//For error message USer Notifaction.
            //Do not plot if it is not Plotted and statistics table is not updated.
            if (false == PlotAndStatisticFlag)
            {
                errorCode = 1023;
                ScopeUtility.Notifier(errorCode);
                return retVal;
            }

            // Only the cursor-linked XY plot is drawn, and only after a successful run; otherwise
            // false is returned without a notice.
            if ((null != plotInfo) && (ResultStatus.Success == mMeasurementStatus))
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.XYWithCursorLinking:
                        try
                        {
                            // Builds the plot arrays for the current scale index, cycle and data
                            // source; UpdateTrajectoryPlot then reads them from the algorithm
                            // object.
                            measObj.CreatePlotStructure(this.vertScaleDropDownIndex, plotInfo.CycleCount, plotInfo.DataSourceIndex);
                            retVal = UpdateTrajectoryPlot(plotInfo, retVal);

                        }
                        catch (Exception ex)
                        {
                            DebugTracer.WriteError(CLASS_NAME, "RunPlots", ex.Message);
                            // The exception message is parsed as an error code; a failed parse
                            // leaves 0, which becomes 1023.
                            Int32.TryParse(ex.Message, out errorCode);
                            if (0 >= errorCode)
                            {
                                errorCode = 1023;
                            }
                            ScopeUtility.Notifier(errorCode);
                        }
                        break;

                }
            }
            DebugTracer.WriteDebug(CLASS_NAME, "RunPlots", "Exit");
            return retVal;

        }

        /// <summary>
        /// Draws graphs chosen by vertical scale index. Index 0 shows all-cycle on and off
        /// trajectories, index 1 the selected cycle, and index 2 all-cycle graphs in gray with the
        /// selected cycle drawn over them. It returns the result of the last UpdatePlots call, or
        /// the flag passed in if no graph was drawn.
        /// </summary>
        private bool UpdateTrajectoryPlot(IPlotInfo plotInfo, bool isPlotUpdated)
        {
            IList<double[]> XPlotData = new List<double[]>();
            IList<double[]> YPlotData = new List<double[]>();
            // The plot arrays exist only after CreatePlotStructure; if they are missing, the
            // exception message "1023" becomes the notified code in RunPlots.
            if (null != measObj.XPlotsData && null != measObj.YPlotsData)
            {
                XPlotData = measObj.XPlotsData;
                YPlotData = measObj.YPlotsData;
                // The details panel saves the ON-period samples from the plot info.
                plotInfo.X_Axis = (XPlotData.Count > 0) ? XPlotData[0] : null;
                plotInfo.Y_Axis = (YPlotData.Count > 0) ? YPlotData[0] : null;
            }
            else
            {
                throw new Exception(1023.ToString());
            }

            // Index 0 removes the selected-cycle graphs before drawing the two all-cycle graphs;
            // it needs at least two array pairs.
            if (vertScaleDropDownIndex == 0 && XPlotData.Count > 1)
            {
                var plotInfoMul = (IMultiGraphPlotInfo)plotInfo;
                plotInfoMul.RemoveGraphData(dataSourse3);
                plotInfoMul.RemoveGraphData(dataSourse4);
                if (oldVScaleIndex != 2 || oldVScaleIndex != 0)
                {
                    // The negated check draws a graph only when both of its arrays are non-empty.
                    if (!IsCompleteCycleDataAvailable(XPlotData[0], YPlotData[0]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[0], YPlotData[0], "Voltage", "Current", "V", "A", dataSourse1, Color.Yellow, false);
                    }
                    // Waits 500 ms between graph updates; each branch together with the final wait
                    // blocks the calling thread for about 1 to 1.5 s.
                    System.Threading.Thread.Sleep(500);
                    if (!IsCompleteCycleDataAvailable(XPlotData[1], YPlotData[1]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[1], YPlotData[1], "Voltage", "Current", "V", "A", dataSourse2, Color.Red, false);
                    }
                }
                else
                {
                    NotifyUpdatePlotInfo(plotInfo, "Update Plots");

                }
            }
            else if (vertScaleDropDownIndex == 1 && XPlotData.Count > 1)
            {
                var plotInfoMul = (IMultiGraphPlotInfo)plotInfo;
                plotInfoMul.RemoveGraphData(dataSourse1);
                plotInfoMul.RemoveGraphData(dataSourse2);
                if (oldCycleCount != plotInfo.CycleCount || oldVScaleIndex != 2)
                {
                    if (!IsCompleteCycleDataAvailable(XPlotData[0], YPlotData[0]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[0], YPlotData[0], "Voltage", "Current", "V", "A", dataSourse3, Color.Yellow, false);
                    }
                    System.Threading.Thread.Sleep(500);
                    if (!IsCompleteCycleDataAvailable(XPlotData[1], YPlotData[1]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[1], YPlotData[1], "Voltage", "Current", "V", "A", dataSourse4, Color.Red, false);
                    }
                }
                else
                {
                    NotifyUpdatePlotInfo(plotInfo, "Update Plots");
                }
            }
            else if (vertScaleDropDownIndex == 2 && XPlotData.Count > 3 && YPlotData.Count > 3)
            {
                if (oldVScaleIndex != this.vertScaleDropDownIndex || oldVScaleIndex != 0)
                {
                    if (!IsCompleteCycleDataAvailable(XPlotData[0], YPlotData[0]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[0], YPlotData[0], "Voltage", "Current", "V", "A", dataSourse1, Color.Gray, false);
                    }
                    System.Threading.Thread.Sleep(500);
                    if (!IsCompleteCycleDataAvailable(XPlotData[1], YPlotData[1]))
                    {
                        isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[1], YPlotData[1], "Voltage", "Current", "V", "A", dataSourse2, Color.Gray, false);
                    }
                }
                // The selected-cycle graphs are drawn on every index 2 update, whatever the
                // condition above decided.
                if (!IsCompleteCycleDataAvailable(XPlotData[2], YPlotData[2]))
                {
                    isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[2], YPlotData[2], "Voltage", "Current", "V", "A", dataSourse3, Color.Yellow, false);
                }
                System.Threading.Thread.Sleep(500);
                if (!IsCompleteCycleDataAvailable(XPlotData[3], YPlotData[3]))
                {
                    isPlotUpdated = UpdatePlots(plotInfo.DisplayName, XPlotData[3], YPlotData[3], "Voltage", "Current", "V", "A", dataSourse4, Color.Red, false);
                }
            }
            // Recorded for the next call, whose branch conditions compare against it.
            oldVScaleIndex = vertScaleDropDownIndex;
            System.Threading.Thread.Sleep(500);
            return isPlotUpdated;
        }
        /// <summary>
        /// Returns true when either array is null or empty, so callers draw a pair only when this
        /// returns false.
        /// </summary>
        private bool IsCompleteCycleDataAvailable(double[] x, double[] y)
        {
            if (null == x || x.Length == 0 || null == y || y.Length == 0)
                return true;
            else
                return false;
        }
        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes every config and results panel with its handle and control list, removes the
        /// math expression, and clears the algorithm's results. The disposed flag keeps this from
        /// running twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.DisposeUserControl(this.m_typePanel);
                    this.DisposeUserControl(this.m_typePanelControl);
                    this.DisposeUserControl(this.m_typePanelControlsList);
                    this.DisposeUserControl(this.m_OnOffLevelPanel);
                    this.DisposeUserControl(this.m_OnOffLevelPanelControl);
                    this.DisposeUserControl(this.m_OnOffLevelPanelControlsList);
                    this.DisposeUserControl(this.m_pulseWidthOptionsPanel);
                    this.DisposeUserControl(this.m_pulseWidthOptionsPanelControl);
                    this.DisposeUserControl(this.m_pulseWidthOptionsPanelControlsList);
                    this.DisposeUserControl(this.mMeasDetailResUC);
                    this.DisposeUserControl(this.mlistDetailResultsPanelControls);
                    this.DisposeUserControl(this.mHandleDetailResultsPanel);
                    this.DisposeUserControl(this.mMeasMoreResUC);
                    this.DisposeUserControl(this.mlistMoreResultsPanelControls);
                    this.DisposeUserControl(this.mHandleMoreResultsPanel);
                    this.ClearScopeParameters();
                    if (null != measObj)
                    {
                        measObj.ClearResults();
                    }
                }

                base.Dispose(disposing);
            }
        }
        #endregion

        #region Report utilities
        /// <summary>
        /// Writes the report text: the sources, then the edge, device and on/off level sections.
        /// Configurations are found by property name, not by index. For a unit other than
        /// "Percentage" or "Absolute", only the unit itself is reported.
        /// </summary>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            string str = string.Empty;
            if (null != builder)
            {
                UtilityClass.AddSourceForReport(builder, this, true);
                //Vedge section
                IConfiguration edgeSection = UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeSection, "EdgeSourceUnit", true);
                string unit = (edgeSection as IPropertyInfo).GetProperty("EdgeSourceUnit") as string;
                if (unit.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, edgeSection, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, edgeSection, "HysteresisValuePercentage", true);
                }
                else if (unit.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, edgeSection, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, edgeSection, "HysteresisValueAbsolute", true);
                }
                IConfiguration powerField = UtilityClass.GetConfiguration("IsLogRequired", this.MeasConfigurationData);

                //DeviceType section
                IConfiguration deviceType = UtilityClass.GetConfiguration("PWMType", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, deviceType, "PWMType", true);
                UtilityClass.AddConfigForReport(builder, deviceType, "DeviceMode", true);
                string mode = (deviceType as IPropertyInfo).GetProperty("DeviceMode").ToString();
                // Device details appear only in User mode; the MOSFET and other branches mirror
                // the parameter choice made in Execute.
                if (mode == DeviceMode.User.ToString())
                {
                    bool isProfile = (bool)((deviceType as IPropertyInfo).GetProperty("UseProfile"));
                    UtilityClass.AddConfigForReport(builder, deviceType, "DeviceType", true);
                    string type = (deviceType as IPropertyInfo).GetProperty("DeviceType").ToString();
                    if (type == DeviceType.MOSFET.ToString())
                    {
                        if (!isProfile)
                            UtilityClass.AddConfigForReport(builder, deviceType, "RdsOn", true);
                        else
                        {
                            UtilityClass.AddConfigForReport(builder, deviceType, "RDSMin", true);
                            UtilityClass.AddConfigForReport(builder, deviceType, "RDSCoEfficient", true);
                        }
                    }
                    else
                    {
                        if (!isProfile)
                            UtilityClass.AddConfigForReport(builder, deviceType, "VCeSat", true);
                        else
                        {
                            UtilityClass.AddConfigForReport(builder, deviceType, "VCEMin", true);
                            UtilityClass.AddConfigForReport(builder, deviceType, "ACoefficient", true);
                            UtilityClass.AddConfigForReport(builder, deviceType, "BCoefficient", true);
                            UtilityClass.AddConfigForReport(builder, deviceType, "CCoefficient", true);
                            UtilityClass.AddConfigForReport(builder, deviceType, "DCoefficient", true);
                        }
                    }
                }
                //On/OffLevel section
                IConfiguration OnOffSection = UtilityClass.GetConfiguration("OnOffLevelUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, OnOffSection, "AutoLevel", true);
                UtilityClass.AddConfigForReport(builder, OnOffSection, "OnOffLevelUnit", true);
                string OnOffunit = (OnOffSection as IPropertyInfo).GetProperty("OnOffLevelUnit") as string;
                if (OnOffunit.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, OnOffSection, "I_LevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, OnOffSection, "V_LevelPercentage", true);
                }
                else if (OnOffunit.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, OnOffSection, "I_LevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, OnOffSection, "V_LevelAbsolute", true);
                }
                UtilityClass.AddConfigForReport(builder, OnOffSection, "OnOffLevelDeviceType", true);
                UtilityClass.AddConfigForReport(builder, OnOffSection, "MathDestination", true);
              
            }
            // A null builder gives an empty string.
            if (null != builder)
            {
                str = builder.ToString();
            }
            return str;
        }

        public override bool HasDetailedResults()
        {
            return true;
        }

        public override IDictionary<string, string> GetMiscResultsDetailsWithDataTableNameAndXMLPaths(string appSpecialFolder)
        {
            string dataTablePath;
            IDictionary<string, string> detailedResults = new Dictionary<string, string>();
            DataTable logResult = null;
            SwitchingLossResults measResults = (MeasResultData[0] as SwitchingLossResults);
            // A log entry is reported only when the stored results were produced with logging on;
            // the table has one row holding the CSV path set by Execute.
            if (null != measResults && measResults.IsLog)
            {
                logResult = new DataTable();
                logResult.TableName = "ConductionLossLog";
                logResult.Columns.Add("ConductionLossLog", typeof(string));
                logResult.Columns.Add("FilePath", typeof(string));
                logResult.Rows.Add("File Name", measResults.LogPath);
            }
            if (null != logResult)
            {
                // For example, a display name "SWL1" gives the key "SWL1_ConductionLossLog", which
                // maps to the XML file written under appSpecialFolder.
                string keyName = base.MeasurementDisplayName + "_" + logResult.TableName;
                if (!detailedResults.ContainsKey(keyName))
                {
                    UtilityClass.CreateXMLForReport(keyName, logResult, appSpecialFolder, out dataTablePath);
                    detailedResults.Add(keyName, dataTablePath);
                }
            }
            return detailedResults;
        }

        #endregion //Report utilities - END

        #region IMeasurementPostprocessor Members/IAppContent Members
        #region Multi-Record Control

        /// <summary>
        /// This methos return about need of scope plot - on or off.
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool IsScopePlotRequired(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            return true;
        }

        /// <summary>
        /// Method which returns plot-mapped name
        /// </summary>
        /// <param name="plotname">The PlotName</param>
        /// <returns>The Plotname mapped string</returns>
        public override string PlotMappedName(string plotname)
        {
            // Matches case-insensitively anywhere in the name; for example, "SwitchingLoss_1" maps
            // to the trajectory plot, and any other name gives an empty string.
            if (plotname.ToLower().Contains("switchingloss"))
            {
                return "Switching ON & OFF Trajectory";
            }
            return string.Empty;
        }
        #endregion
        #endregion

        /// <summary>
        /// Method which gets called whenever configuration/source is modified
        /// </summary>
        /// <param name="propertyName">Name of the changed property</param>
        public override void PropertyChanged(string propertyName)
        {
            // Only the AutoLevel property is handled; other names and null are ignored.
            if (null == propertyName) return;

            if (propertyName == "AutoLevel")
            {
                // Copies the auto-level state to the signal options and the device profile. When
                // it is enabled, PFC is forced off first, so auto level and PFC are never on
                // together after this call.
                bool autoLevel = (bool)((MeasConfigurationData[1] as IPropertyInfo).GetProperty("AutoLevel"));
                (MeasConfigurationData[2] as IPropertyInfo).SetProperty("IsAutoLevelled", autoLevel);
                //if Autolevel is TRUE then we need to confirm PFC is FALSE
                if (autoLevel)
                {
                    (MeasConfigurationData[0] as IPropertyInfo).SetProperty("PFC", false);
                }
                (MeasConfigurationData[0] as IPropertyInfo).SetProperty("IsAutoLevelled", autoLevel);
            }
        }

        /// <summary>
        /// After an auto-level run, switches the on/off levels to absolute units using the measured
        /// averages, and switches the edge reference to percent, taking the voltage value if it
        /// applies, else the current value. If neither applies, the earlier percentage is kept.
        /// </summary>
        private void UpdateAutoRefsAndOptionAbs()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateAutoRefsAndOptionAbs", "Entry");
            SWLOnOffLevelConfig onOffLevelConfig = this.MeasConfigurationData[1] as SWLOnOffLevelConfig;
            SignalOptionConfig optionConfig = this.MeasConfigurationData[2] as SignalOptionConfig;
            // Change events are turned off around these writes, so updating the levels does not
            // trigger the property-change handling; they are turned back on afterwards.
            onOffLevelConfig.raiseOnPropertyChanged = false;
            onOffLevelConfig.SetProperty("OnOffLevelUnit", "Absolute");
            onOffLevelConfig.SetProperty("I_LevelAbsolute", measObj.AvgI5perAbs);
            onOffLevelConfig.SetProperty("V_LevelAbsolute", measObj.AvgV5perAbs);
            onOffLevelConfig.raiseOnPropertyChanged = true;
            optionConfig.raiseOnPropertyChanged = false;
            optionConfig.SetProperty("EdgeSourceUnit", "Percentage");
            if (measObj.IsVRefApplicable)
            {
                optionConfig.SetProperty("RefLevelPercentage", measObj.VReference_pct);
            }
            else if (measObj.IsIRefApplicable)
            {
                optionConfig.SetProperty("RefLevelPercentage", measObj.IReference_pct);
            }
            optionConfig.raiseOnPropertyChanged = true;

            DebugTracer.WriteDebug(CLASS_NAME, "UpdateAutoRefsAndOptionAbs", "Exit");
        }

        /// <summary>
        /// Method to set a given configuration
        /// </summary>
        /// <param name="confName">The Name of <see cref="IConfiguration">IConfiguration</see> to set</param>
        /// <param name="confValue">The value of <see cref="IConfiguration">IConfiguration</see> to set</param>
        public override void SetConfiguration(string confName, object confValue)
        {
            // Only "autolevel" is handled, in any case; nulls are ignored, and a value that is not
            // a bool fails the cast with InvalidCastException.
            if (null != confName && null != confValue)
                if (confName.ToLower()
                            .Equals("autolevel"))
                {
                    if (null != MeasConfigurationData[1])
                    {
                        (MeasConfigurationData[1] as IPropertyInfo).SetProperty("AutoLevel", (bool)confValue);
                    }

                }
        }

        /// <summary>
        /// Method to retrieve the value of the given configuration name
        /// </summary>
        /// <param name="confName">The Name of <see cref="IConfiguration">IConfiguration</see> for which
        /// the value is required</param>
        /// <returns>Returns the value of the specified configuration if succesful</returns>
        public override object GetConfiguration(string confName)
        {
            // Returns the AutoLevel value of the on/off level configuration; any other name, or
            // null, also gives false.
            if (null != confName)
                if (confName.ToLower()
                            .Equals("autolevel"))
                {
                    if (null != MeasConfigurationData[1])
                    {
                        return (MeasConfigurationData[1] as IPropertyInfo).GetProperty("AutoLevel");
                    }
                }
            return false;
        }
    }
}
