/*
 * Runs a frequency measurement on a voltage waveform and provides its configuration panels, result
 * panels, time-trend plot and scope cursor linking. The constructor registers two configuration
 * entries in a fixed order: options at index 0 and edge settings at index 1. Execute,
 * GetConfigPanel and the report builder all depend on that order. Execute copies those settings,
 * plus the global cursor-gating and probe settings, into a fresh FrequencyAlgorithms object, runs
 * it, and stores its output in Hz together with a status. Result panels and plots are offered only
 * when that stored status is Success, and cursor linking reads the cycle indexes from the last
 * run's algorithm object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.ModulationAnalysis;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using Beltara.BeltaraVisaNet;

namespace Beltara.Scope.Applications.DPOPower
{
    [LocationAttribute(10,0)]
    public class Frequency : BaseModulationMeas
    {
        #region Private Variables

        /// <summary>
        /// Serves as the measurement name and the PI name, and is passed to UpdatePlots as the
        /// x-axis name.
        /// </summary>
        private const string CLASS_NAME = "Frequency";
        /// <summary>
        /// Options panel, built on the first request from MeasConfigurationData[0] and rebuilt on
        /// later requests. Its control list and handle below are passed by reference to the UI
        /// creator.
        /// </summary>
        private UserControl mOptionsUC;
        /// <summary>
        /// Edge panel, handled the same way as the options panel but bound to
        /// MeasConfigurationData[1].
        /// </summary>
        private UserControl mEdgeUC;
        private List<Control> mlistEdgeTypePanelControls;
        private Control mHandleEdgeTypeConfigPanel;
        private List<Control> mlistOptionsPanelControls;
        private Control mHandleOptionsConfigPanel;
        /// <summary>
        /// Detailed results panel, built only after a successful run and laid out with the
        /// DetailedResults_MA type.
        /// </summary>
        private UserControl mMeasDetailResUC;
        private List<Control> mlistDetailResultsPanelControls;
        private Control mHandleDetailResultsPanel;
        private UserControl mMeasMoreResUC;
        private List<Control> mlistMoreResultsPanelControls;
        private Control mHandleMoreResultsPanel;
        /// <summary>
        /// Algorithm object from the most recent Execute, replaced on every run. LinkCursorOnScope
        /// and RunPlots read it and expect Execute to have run first; ClearResults skips it while
        /// it is null.
        /// </summary>
        private FrequencyAlgorithms measObj;

        #endregion Private Variables

        #region Constructors

        public Frequency()
        {
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            mMeasurementCategory = MeasurementCategory.ModulationAnalysis;
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "ENTRY");

            #region Find the Voltage Source

                // The voltage source is chosen from the deskew probe list in the global
                // configuration, replacing any sources already selected.
                if (mSelectedSources != null)
                {
                    mSelectedSources.Clear();

                    #region Use the Deskew List to find the Voltage Source

                        SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);

                    #endregion

                }

            #endregion

            #region Configuration

                // GetConfigPanel answers these three types, and it also accepts
                // ConfigurationType.Default, which it maps to the options panel.
                if (mSupportedConfigurations != null)
                {
                    mSupportedConfigurations.Add(ConfigurationType.FrequencyEdge);
                    mSupportedConfigurations.Add(ConfigurationType.FrequencyOptions);
                    mSupportedConfigurations.Add(ConfigurationType.Global);
                }
                #region Load Default Configurations

                    // Order matters: the options config must be at index 0 and the edge config at
                    // index 1, because GetConfigPanel and Execute index MeasConfigurationData by
                    // position.
                    if (MeasConfigurationData != null)
                    {
                        MeasConfigurationData.Add(new OptionConfig(ConfigurationType.FrequencyOptions));
                        MeasConfigurationData.Add(new ModulationAnalysisEdgeConfig());
                    }

                #endregion

                #region Setup Supported Graphs

                if (mSuportedPlotTypes != null)
                {

                    mSuportedPlotTypes.Clear();
                    // The display name "Time Trend" must match what PlotMappedName returns for
                    // plot menu names such as "TimeTrend1".
                    mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));

                }

                #endregion

            #endregion Configuration

            #region GUI Variables

                // The control lists and handle controls are created here so that the null checks
                // in GetConfigPanel and GetResultsPanel pass. They are later handed by reference
                // to the UI creator, which can replace them.
                mconfigpanelCreator = new Controller.BaseUICreator();
                mlistEdgeTypePanelControls = new List<Control>();
                mHandleEdgeTypeConfigPanel = new System.Windows.Forms.Control();
                mlistOptionsPanelControls = new List<Control>();
                mHandleOptionsConfigPanel = new System.Windows.Forms.Control();

            #endregion GUI variables

            #region Results

                // These are the two result types that GetResultsPanel builds panels for.
                if (mSupportedResults != null)
                {
                    mSupportedResults.Add(ResultsType.DetailedResults);
                    mSupportedResults.Add(ResultsType.More);
                }
                #region Load Default Results

                    if (MeasResultData != null)
                    {
                        // The single result entry at index 0, which both result panels bind to.
                        MeasResultData.Add(new BaseMeasurementResult());
                    }

                #endregion

                #region Results GUI

                mlistDetailResultsPanelControls = new List<Control>();
                mHandleDetailResultsPanel = new System.Windows.Forms.Control();
                mlistMoreResultsPanelControls = new List<Control>();
                mHandleMoreResultsPanel = new System.Windows.Forms.Control();

                #endregion

            #endregion

            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "EXIT");
        }

        #endregion

        #region API Methods

        /// <summary>
        /// Creates a user control to configure frequency measurement parameters.
        /// </summary>
        /// <param name="configType">Configuration panel type</param>
        /// <returns>UserControl object if configPanel is created</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "GetConfigPanel", "ENTRY");
            UserControl retConfigPanel = null;
            // Both the edge pair and the options pair must be non-null for any panel, including
            // the global one, to be returned; otherwise null comes back.
            if ((mlistEdgeTypePanelControls != null) && (mHandleEdgeTypeConfigPanel != null))
            {
                if ((mlistOptionsPanelControls != null) && (mHandleOptionsConfigPanel != null))
                {
                    switch (configType)
                    {
                        // Default is treated the same as FrequencyOptions, so the options panel is the
                        // default.
                        case ConfigurationType.Default:
                        case ConfigurationType.FrequencyOptions:
                            // The first request builds the panel bound to the options config at
                            // index 0. Later requests rebuild it from its saved control list and
                            // handle instead of creating it from the config again.
                            if (mOptionsUC == null)
                                mOptionsUC = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref mOptionsUC, ref mlistOptionsPanelControls, ref mHandleOptionsConfigPanel);
                            else
                                mOptionsUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mOptionsUC, ref mlistOptionsPanelControls, ref mHandleOptionsConfigPanel);
                            retConfigPanel = mOptionsUC;
                            break;

                        // Same lazy build and rebuild as the options panel, but bound to the edge
                        // config at index 1.
                        case ConfigurationType.FrequencyEdge:
                            if (mEdgeUC == null)
                                mEdgeUC = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[1], ref mEdgeUC, ref mlistEdgeTypePanelControls, ref mHandleEdgeTypeConfigPanel);
                            else
                                mEdgeUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mEdgeUC, ref mlistEdgeTypePanelControls, ref mHandleEdgeTypeConfigPanel);
                            retConfigPanel = mEdgeUC;
                            break;
                        // The global panel is not cached, so a new one is requested on every call.
                        case ConfigurationType.Global:
                            retConfigPanel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                            break;
                    }
                }
               
            }
            if (retConfigPanel == null)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "No ConfigPanel is created", "EXIT");
            }
            DebugTracer.WriteDebug(this.GetType().Name, "GetConfigPanel", "EXIT");
            return retConfigPanel;
        }

        /// <summary>
        /// Creates a user control to displays the measurement result.
        /// </summary>
        /// <param name="resultsType">Result panel type</param>
        /// <returns>UserControl object if the result panel is created</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retMeasUC = null;

            // Result panels exist only after a successful run; any other status, or an unsupported
            // results type, returns null.
            if ((mMeasurementStatus == ResultStatus.Success))
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        // The detail panel is created with the DetailedResults_MA layout rather than
                        // the plain DetailedResults type that was requested.
                        if (mMeasDetailResUC == null)
                            mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_MA, MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                        else
                        {
                            // The null check guards only the rebuild call. ResultsUpdated on the
                            // next line runs on every repeat request and refreshes the bound
                            // result.
                            if (mHandleDetailResultsPanel != null && mlistDetailResultsPanelControls != null)
                            mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            MeasResultData[0].ResultsUpdated();
                        }
                        retMeasUC = mMeasDetailResUC;
                        break;
                    case ResultsType.More:
                        // The More panel keeps the requested type unchanged and binds to the same
                        // result entry as the detailed panel.
                        if (mMeasMoreResUC == null)
                            mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0], ref mMeasMoreResUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                        else
                        {
                            if (mHandleMoreResultsPanel != null && mlistMoreResultsPanelControls != null)
                            mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasMoreResUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                            MeasResultData[0].ResultsUpdated();
                        }
                        retMeasUC = mMeasMoreResUC;
                        break;
                }
            }

            return retMeasUC;
        }

        /// <summary>
        /// Executes the Frequency algorithm and stores the results.
        /// </summary>
        /// <param name="inputWFMs">List of Voltage and/or Current waveforms. Order does matter.</param>
        /// <param name="status">Execution status</param>
        /// <returns>Always null; the results are kept in the measurement</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // A new algorithm object is created for each run, so nothing from the previous run's
            // algorithm state carries over.
            measObj = new FrequencyAlgorithms();
            // Only the first waveform is used, and it is treated as the voltage waveform.
            measObj.VoltageWaveform = inputWFMs[0];
            // These as-casts rely on the constructor's config order. If the order did not match,
            // they would yield null and the property reads below would throw before the try block
            // is reached.
            OptionConfig refPoints = MeasConfigurationData[0] as OptionConfig;
            ModulationAnalysisEdgeConfig edgeCongif = MeasConfigurationData[1] as ModulationAnalysisEdgeConfig;
            MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // Both the percentage and the absolute reference and hysteresis values are passed,
            // whichever unit is selected.
            measObj.EdgeRefUnits = refPoints.EdgeSourceUnit;
            measObj.Reference_pct = refPoints.RefLevelPercentage;
            measObj.Reference_abs = refPoints.RefLevelAbsolute;
            measObj.Hysterisys_pct = refPoints.HysteresisValuePercentage;
            measObj.Hysteresys_abs = refPoints.HysteresisValueAbsolute;
            measObj.EdgeType = edgeCongif.EdgeType;
            #region Look for 'Cursor Gating', 'Cursor' Positions 

            // The global setting is reduced to a bool, so any value other than CursorGating.ON
            // turns gating off. The cursor positions are passed even when gating is off.
            if (globalConfig.CursorGating == CursorGating.ON)
            {
                measObj.CursorGating = true;
            }
            else
            {
                measObj.CursorGating = false;
            }
            measObj.Cursor1Pos = globalConfig.Cursor1Position;
            measObj.Cursor2Pos = globalConfig.Cursor2Position;

            #endregion
            #region Probe Settings

                // Probe settings are copied from the global probe configuration, with the current
                // probe passed as its string name.
                measObj.ProbeType = globalConfig.ProbeSetting.CurrentProbe.ToString();
                measObj.ShuntTransferImpedence = globalConfig.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = globalConfig.ProbeSetting.ScaleFactor;
                measObj.Am503sType = globalConfig.ProbeSetting.ProbeType;
                measObj.Am503sRange = globalConfig.ProbeSetting.Range;
                measObj.CurrentChannel = globalConfig.ProbeSetting.CurrentSource;
            #endregion

            try
            {
                measObj.Execute();
                status = ResultStatus.Success;
            }
            catch (Exception e)
            {
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(CurrentHarmonics).ToString(), "Execute", e.ToString());
                // The exception message is converted to an int as an error code. A message that is
                // not numeric is reported as the generic code 100.
                this.NotifyError(e);
            }
            finally
            {
                #region Check the Results

                    // This check runs in finally, so it always overrides the status set in try or
                    // catch. A thrown algorithm that still leaves a valid Output with a non-NaN
                    // Mean ends up as Success, and a missing Output or a NaN Mean always ends as
                    // Fail.
                    if (measObj.Output == null || double.IsNaN(measObj.Output.Mean))
                    {
                        measObj.Output = new ResultCollection();
                        status = ResultStatus.Fail;
                    }
                    else
                    {
                        DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                        status = ResultStatus.Success;
                    }

                #endregion

                #region Save the Results

                    // The status saved here is the one decided by the Output check above, and it
                    // is what GetResultsPanel and RunPlots test for Success.
                    mMeasurementStatus = status;
                    // On failure this is the empty ResultCollection created above, so a completed
                    // Execute always leaves mResult non-null.
                    mResult = measObj.Output;
                    // The units are set to Hz here, overriding whatever the algorithm filled in.
                    mResult.VUnits = "Hz";
                    if (detailedStatus == null)
                    {
                        detailedStatus = new MeasurementResultStateDetails();
                    }
                    detailedStatus.Result = mMeasurementStatus;
                    UpdateExecutionResultSummary();
                    InitiateCursorLinking(inputWFMs);

                #endregion

            }
            return null;
        }

        /// <summary>
        /// Executes to link the measurement results to the oscilloscope
        /// </summary>
        /// <param name="cursors">Cursors state</param>
        /// <param name="sources">Measurement sources</param>
        /// <param name="positions">Positions</param>
        /// <param name="zoom">Zoom</param>
        /// <param name="removeLink">Removes an existing link</param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // Linking and unlinking happen only in single-run or free-run sequence mode; in any
            // other mode the call does nothing.
            if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.FreeRun)
            {
                // Removal turns off the cursors, and the zoom only if this measurement turned it
                // on, then returns without placing cursors. When removeLink is true but nothing is
                // linked, control falls through, and null arrays stop it at the validation below.
                if (removeLink && cursorLinked)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;
                    if (cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;
                    }
                    return;
                }
                #region Validate Input Parameters

                if (cursors == null || sources == null || positions == null)
                    return;

                #endregion
                #region Place the Cursors

                double cursor1Pos = 0.0;
                double cursor2Pos = 0.0;
                double horPos = 0.0;
                double horScale = 100.0;

                // positions[0] is truncated to an int and used as a cycle index into the start and
                // stop sample-index arrays from the last run. If either array is null, no cursors
                // are placed and cursorLinked keeps its value.
                if (measObj.StartIndexes != null && measObj.StopIndexes != null)
                {
					double actualCursor1Pos = measObj.StartIndexes[(int)positions[0]];
					double actualCursor2Pos = measObj.StopIndexes[(int)positions[0]];

                    // The scope cursor positions come from the raw sample indexes of source 0,
                    // before those indexes are converted to percentages below.
                    cursor1Pos = GetVerticalCursorPosition(actualCursor1Pos, 0);
                    cursor2Pos = GetVerticalCursorPosition(actualCursor2Pos, 0);                    
                    
                    // The indexes become percentages of the first record length; for example,
                    // start 2000 and stop 3000 in a 10000-point record give 20 and 30.
                    actualCursor1Pos = actualCursor1Pos * 100 / recordLengths[0];
                    actualCursor2Pos = actualCursor2Pos * 100 / recordLengths[0];

                    // The zoom is centred midway between the cursors: for 20 and 30, horPos is 25
                    // and horScale is 100 / 10 / 2 = 5.
                    horPos = (actualCursor1Pos + actualCursor2Pos) / 2;
                    horScale = 100.0 / (actualCursor2Pos - actualCursor1Pos) / 2;

                    ScopeUtility.SetCursorStatus("ON");
                    // Both cursors are placed on the first waveform source and set to split mode.
                    ScopeUtility.SetCursorSources(WFMsources[0], true , true);
                    ScopeUtility.SetCursorFunction("CURSORsplit");
                    ScopeUtility.SetCursor1Position(cursor1Pos);
                    ScopeUtility.SetCursor2Position(cursor2Pos);

                    cursorLinked = true;
                    // The zoom uses vertical scale 1 and vertical position 0 on the first selected
                    // source's channel. Setting cursorZoomed lets a later removal turn the zoom
                    // off.
                    if (zoom)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(horPos);
                        ScopeUtility.SetZoomHorScale(horScale);
                        ScopeUtility.StZoomVerticalScale((int)(mSelectedSources[0].SourceName), 1);
                        ScopeUtility.SetZoomVertPosition(0, (int)(mSelectedSources[0].SourceName));
                        cursorZoomed = true;
                    }
                }

                #endregion


            }
        }

        /// <summary>
        /// Clears the Scope paramters after the measurement results are displayed.
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Reuses the removal path: with removeLink true, it undoes a cursor link and zoom made
            // by this measurement, and when nothing is linked the null arrays make it return
            // without change.
            this.LinkCursorOnScope(null, null, null, false, true);
        }

        /// <summary>
        /// Sets the autose recomandations for this measurement
        /// </summary>
        /// <returns>True if the operation was succesufll</returns>
        public override bool GetConfigsForAutoset()
        {
            // Asks autoset for at least 10 cycles, a record length capped at 500000 and
            // record-length checking turned on; the method always returns true.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// Clears the measurement results, all internal data structures and results
        /// </summary>
        /// <returns>True if the operation was succesufll</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // Base results are cleared first, and the algorithm's results are cleared only if
            // Execute has created an algorithm object.
            base.ClearResults(cleanUpType);

            try
            {
                if (measObj != null)
                    measObj.ClearResults();

                // NotAvailable makes GetResultsPanel return null and RunPlots return false until
                // the next successful Execute.
                mMeasurementStatus = ResultStatus.NotAvailable;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                // A failure while clearing leaves the status at Error, which also blocks the
                // result panels and plots.
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Controls how/when/if results are plotted
        /// </summary>
        /// <param name="plotInfo">Class containting which result to plot and how</param>
        /// <returns>True if plotting successfull.</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool ret = false;

            // A trend needs more than one value in the current acquisition. With one or none, the
            // user is notified and false is returned before plotInfo is looked at.
            if (this.ResultStatisticsInfo.PopulationCurrentAcq <= 1)
            {
                ScopeUtility.Notifier(1836);
                return ret;
            }

            if (plotInfo != null && mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        // The trend arrays are read through the PeriodAlgorithmPWR type of the
                        // algorithm object, with x as time in seconds and y as frequency in Hz.
                        ret = UpdatePlots(plotInfo.DisplayName,
                                          ((PeriodAlgorithmPWR)measObj).XArray,
                                          ((PeriodAlgorithmPWR)measObj).YArray,
                                          "Time",
                                          CLASS_NAME,//nameX
                                          "s",
                                          "Hz");
                        break;
                }
            }

            // The plot data handle is updated only after a plot was drawn, so a null plotInfo
            // never reaches it.
            if (ret)
            {
                UpdatePlotDataHandle(plotInfo);
            }

            return ret;
        }

        /// <summary>
        /// Clean up routine
        /// </summary>
        /// <param name="disposing">Dispose flag</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // When disposing, every cached panel, control list and handle is released first,
                // and then any scope cursor link or zoom is removed. base.Dispose runs whenever
                // this object is not yet marked disposed, whether or not disposing is true.
                if (disposing)
                {
                    // dispose managed resources
                    DisposeUserControl(mOptionsUC );
                    DisposeUserControl(mEdgeUC);
                    DisposeUserControl(mlistEdgeTypePanelControls);
                    DisposeUserControl(mHandleEdgeTypeConfigPanel);
                    DisposeUserControl(mlistOptionsPanelControls);
                    DisposeUserControl(mHandleOptionsConfigPanel);
                    DisposeUserControl(mMeasDetailResUC);
                    DisposeUserControl(mlistDetailResultsPanelControls);
                    DisposeUserControl(mHandleDetailResultsPanel);
                    DisposeUserControl(mMeasMoreResUC);
                    DisposeUserControl(mlistMoreResultsPanelControls);
                    DisposeUserControl(mHandleMoreResultsPanel);

                    // This has an effect only in single-run or free-run mode and only when a link
                    // exists.
                    ClearScopeParameters();
                }

                base.Dispose(disposing);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the report text: the source, then the edge source unit, then only the reference
        /// level and hysteresis of the selected unit, then the edge type. With a null builder
        /// nothing is added and an empty string is returned.
        /// </summary>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);

                IConfiguration configValue = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, configValue, "EdgeSourceUnit", true);

                string found = ((IPropertyInfo)(configValue)).GetProperty("EdgeSourceUnit") as string;
                // Units other than Percentage or Absolute add no reference or hysteresis lines to
                // the report.
                if (found.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, configValue, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, configValue, "HysteresisValuePercentage", true);
                }
                else if (found.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, configValue, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, configValue, "HysteresisValueAbsolute", true);
                }

                IConfiguration edgeConfigInfo = UtilityClass.GetConfiguration("EdgeType", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeConfigInfo, "EdgeType", true);   
           }
            string retStr = string.Empty;
            if (builder != null)
            {
                retStr = builder.ToString();
            }
            return retStr;
        }
        #endregion

        #region IPlotsExtensions Members
        /// <summary>
        /// Only Time Trend, the single plot type registered in the constructor, has a details
        /// panel; a null plotInfo or any other type gives false.
        /// </summary>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool plotResult = false;
            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        plotResult = true;
                        break;
                }
            }
            return plotResult;
        }
        /// <summary>
        /// Plot menu names are for example 'TimeTrend1', 'TimeTrend2',.. etc
        ///  this method resolves that name into the string 'Time Trend' and returns it if it matches one of the supported plot types.
        /// </summary>
        /// <param name="plotname">Plot name in Plot menu</param>
        /// <returns>Resolved name if match found, empty otherwise</returns>
        public override string PlotMappedName(string plotname)
        {
            // Matching is case-insensitive and by substring, so "TimeTrend2" maps to "Time Trend",
            // the display name registered in the constructor.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
