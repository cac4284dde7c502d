using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;

namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.ModulationAnalysis;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using Beltara.Scope.Support;

    /// <summary>
    /// Class that is used for the execution of the Duty Cycle measurement and the related activities such as setting up the UI, scope controls, results, etc.
    /// </summary>
    [Location(8, 0)]
    public class DutyCycle : BaseModulationMeas
    {
        #region Private Fields

        /// <summary>
        /// Handle to UserControl DutyCycleOption UI.
        /// </summary>
        private UserControl m_dutyCycleOptionsPanel;

        /// <summary>
        /// Instance of control
        /// </summary>
        private Control m_dutyCycleOptionsPanelControl;

        /// <summary>
        /// Handle to List of Controls in DutyCycleOption UI. 
        /// </summary>
        private List<Control> m_dutyCycleOptionsPanelControlsList;

        /// <summary>
        /// Handle to UserControl DutyCycleEdge UI.
        /// </summary>
        private UserControl m_dutyCycleEdgePanel;

        /// <summary>
        /// Instance of control
        /// </summary>
        private Control m_dutyCycleEdgeControl;

        /// <summary>
        /// Handle to List of Controls in DutyCycleEdge UI. 
        /// </summary>
        private List<Control> m_dutyCycleEdgePanelControlsList;

        /// <summary>
        /// Handle to UserControl Measurement Details UI.
        /// </summary>
        private UserControl mMeasDetailResUC;

        /// <summary>
        /// Handle to List of Controls in the Measurement Results UI.
        /// </summary>
        private List<Control> mlistDetailResultsPanelControls;

        /// <summary>
        /// Places all the results with heading as 'Measurement'
        /// </summary>
        private Control mHandleDetailResultsPanel;

        /// <summary>
        /// Handle to UserControl Measurement Details UI.
        /// </summary>
        private UserControl mMeasMoreResUC;

        /// <summary>
        /// Handle to List of Controls in the Measurement Results UI.
        /// </summary>
        private List<Control> mlistMoreResultsPanelControls;

        /// <summary>
        /// Places all the results with heading as 'Measurement'
        /// </summary>
        private Control mHandleMoreResultsPanel;

        /// <summary>
        /// The instance of the Duty Cycle algorithm used for the measurement compatible calculation and results
        /// </summary>
        private DutyCycleAlgorithms measObj;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DutyCycle class. Instantiates a DutyCycle Object.
        /// </summary>
        public DutyCycle()
            : base()
        {
            // Setting the Measurement name which will displayed in the UI
            this.mMeasurementName = "Duty Cycle";
            this.mMeasurementPIName = "Duty Cycle";
            this.mMeasurementCategory = MeasurementCategory.ModulationAnalysis;

            if (this.mSuportedPlotTypes != null)
            {
                this.mSuportedPlotTypes.Clear();
                this.mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));
            }

            if (this.mSelectedSources != null)
            {
                this.mSelectedSources.Clear();
                // Sources are cleared and then set from the global probe list, so the measurement
                // starts with the voltage source taken from that configuration.
                this.SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            // assigning defult class to configuration creator object
            this.mconfigpanelCreator = new Controller.BaseUICreator();

            // new List of controls Object creation
            this.m_dutyCycleOptionsPanelControlsList = new List<Control>();
            this.m_dutyCycleEdgePanelControlsList = new List<Control>();

            // Creates an instance of Edge config panel.
            if (this.MeasConfigurationData != null)
            {
                // The order of these adds matters: the edge config must sit at index 0 and the
                // option config at index 1, because GetConfigPanel and Execute read them by those
                // positions.
                this.MeasConfigurationData.Add(new ModulationAnalysisEdgeConfig());

                // Creates an instance of modulation option config panel.
                OptionConfig dutyCycleConfig = new OptionConfig(ConfigurationType.DutyCycleOptions);
                // Defaults use percentage units: 50 % reference with 5 % hysteresis; the absolute
                // pair, 0 reference and 6 hysteresis, only applies when the unit is switched to
                // absolute.
                dutyCycleConfig.EdgeSourceUnit = "Percentage";
                dutyCycleConfig.RefLevelPercentage = 50.0;
                dutyCycleConfig.HysteresisValuePercentage = 5;
                dutyCycleConfig.RefLevelAbsolute = 0.0;
                dutyCycleConfig.HysteresisValueAbsolute = 6;

                this.MeasConfigurationData.Add(dutyCycleConfig);
            }

            // Adding the supported Configuration types one by one
            if (this.mSupportedConfigurations != null)
            {
                // ActiveConfigIndex is taken from the position in this list, so the order here
                // sets the index each panel reports.
                this.mSupportedConfigurations.Add(ConfigurationType.DutyCycleEdge);
                this.mSupportedConfigurations.Add(ConfigurationType.DutyCycleOptions);
                this.mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            // Adding the supported Result types
            if (this.mSupportedResults != null)
            {
                this.mSupportedResults.Add(ResultsType.DetailedResults);
                this.mSupportedResults.Add(ResultsType.More);
            }

            // Adding the Results Information
            if (this.MeasResultData != null)
            {
                // A single result entry is kept at index 0, which both result panels read.
                this.MeasResultData.Add(new BaseMeasurementResult());
            }

            // new List of controls Object creation
            this.mlistDetailResultsPanelControls = new List<Control>();
            this.mHandleDetailResultsPanel = new Control();
            this.mlistMoreResultsPanelControls = new List<Control>();
            this.mHandleMoreResultsPanel = new Control();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// To create and return the Control used for the particular configuration selected
        /// </summary>
        /// <param name="configType">Type of Configuartions Supported</param>
        /// <returns>The corresponding UserControl set for configuration</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl configUIPanel = null;

            // No panel is built unless both control lists exist; in that case null is returned but
            // the active index is still set.
            if (this.m_dutyCycleOptionsPanelControlsList != null && this.m_dutyCycleEdgePanelControlsList != null)
            {
                switch (configType)
                {
                    // Duty Cycle Edge Panel is created when the measurement is first initiated
                    case ConfigurationType.DutyCycleEdge:
                        // The edge panel is built once from the config at index 0 and rebuilt from
                        // its stored controls on later calls, so user edits stay in the same
                        // config object.
                        if (this.m_dutyCycleEdgePanel == null)
                        {
                            this.m_dutyCycleEdgePanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[0], ref this.m_dutyCycleEdgePanel, ref this.m_dutyCycleEdgePanelControlsList, ref this.m_dutyCycleEdgeControl);
                        }
                        else
                        {
                            this.m_dutyCycleEdgePanel = this.mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_dutyCycleEdgePanel, ref this.m_dutyCycleEdgePanelControlsList, ref this.m_dutyCycleEdgeControl);
                        }

                        configUIPanel = this.m_dutyCycleEdgePanel;
                        break;

                    // Duty Cycle Option Panel is created when the measurement is first initiated
                    case ConfigurationType.DutyCycleOptions:
                        if (this.m_dutyCycleOptionsPanel == null)
                        {
                            this.m_dutyCycleOptionsPanel = this.mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[1], ref this.m_dutyCycleOptionsPanel, ref this.m_dutyCycleOptionsPanelControlsList, ref this.m_dutyCycleOptionsPanelControl);
                        }
                        else
                        {
                            this.m_dutyCycleOptionsPanel = this.mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_dutyCycleOptionsPanel, ref this.m_dutyCycleOptionsPanelControlsList, ref this.m_dutyCycleOptionsPanelControl);
                        }

                        configUIPanel = this.m_dutyCycleOptionsPanel;
                        break;

                    // Global configuration Panel is created when the measurement is first initiated
                    case ConfigurationType.Global:
                        configUIPanel = this.mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;

                    default:
                        break;

                }
            }

            // IndexOf returns -1 for a type not in the supported list.
            this.ActiveConfigIndex = this.mSupportedConfigurations.IndexOf(configType);
            return configUIPanel;
        }

        /// <summary>
        /// To obtain the UI displayed when the Measurement results page is selected.
        /// </summary>
        /// <param name="resultsType">Type of Results to be returned</param>
        /// <returns>The corresponding UserControl to be displayed on the User Interface</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl resultUIPanel = null;

            // Result panels are only given out after a valid run; for any other status null is
            // returned.
            if (this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    // Details tab, which is by default visible when the Results tab is selected
                    case ResultsType.DetailedResults:
                        if (this.mMeasDetailResUC == null)
                        {
                            // For the first time user control has to be created
                            this.mMeasDetailResUC = this.mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_MA, this.MeasResultData[0], ref this.mMeasDetailResUC, ref this.mlistDetailResultsPanelControls, ref this.mHandleDetailResultsPanel);
                        }
                        else
                        {
                            // The user control will be simple recreated with the existing measurement results
                            if (this.mHandleDetailResultsPanel != null && this.mlistDetailResultsPanelControls != null)
                            {
                                this.mMeasDetailResUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasDetailResUC, ref this.mlistDetailResultsPanelControls, ref this.mHandleDetailResultsPanel);
                            }

                            // On reuse the shown values are refreshed from the last results, since
                            // the panel itself is only recreated.
                            this.MeasResultData[0].ResultsUpdated();
                        }

                        resultUIPanel = this.mMeasDetailResUC;
                        break;

                    // More results tab shows all results and minimum and maximum values
                    case ResultsType.More:
                        if (this.mMeasMoreResUC == null)
                        {
                            // For the first time user control has to be created
                            this.mMeasMoreResUC = this.mconfigpanelCreator.CreateResultspanelUI(resultsType, this.MeasResultData[0], ref this.mMeasMoreResUC, ref this.mlistMoreResultsPanelControls, ref this.mHandleMoreResultsPanel);
                        }
                        else
                        {
                            // The user control will be simple recreated with the existing measurement results
                            if (this.mHandleMoreResultsPanel != null && this.mlistMoreResultsPanelControls != null)
                            {
                                this.mMeasMoreResUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasMoreResUC, ref this.mlistMoreResultsPanelControls, ref this.mHandleMoreResultsPanel);
                            }

                            this.MeasResultData[0].ResultsUpdated();
                        }

                        resultUIPanel = this.mMeasMoreResUC;
                        break;
                }
            }

            return resultUIPanel;
        }

        /// <summary>
        /// Measurement execution happens in this Method.
        /// </summary>
        /// <param name="inputWFMs">Input Waveforms</param>
        /// <param name="status">Status of measurement Execution</param>
        /// <returns>Returns the results after measurement execution</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // Both configs are read by position and cast with as; a different order in the
            // constructor would make them null here and fail on first use.
            ModulationAnalysisEdgeConfig lModulationAnalysisEdgeConfig = this.MeasConfigurationData[0] as ModulationAnalysisEdgeConfig;
            OptionConfig lModulationOptionConfig = this.MeasConfigurationData[1] as OptionConfig;

            MeasurementGlobalConfiguration measurementGlobalConfiguration = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // A new algorithm object is made for every run, so no state from an earlier
            // acquisition carries over; cursor linking later reads this run's indexes.
            this.measObj = new DutyCycleAlgorithms();
            this.measObj.EdgeRefUnits = lModulationOptionConfig.EdgeSourceUnit;
            this.measObj.Reference_pct = lModulationOptionConfig.RefLevelPercentage;
            this.measObj.Reference_abs = lModulationOptionConfig.RefLevelAbsolute;
            this.measObj.Hysterisys_pct = lModulationOptionConfig.HysteresisValuePercentage;
            this.measObj.Hysteresys_abs = lModulationOptionConfig.HysteresisValueAbsolute;
            this.measObj.Polarity = lModulationAnalysisEdgeConfig.Polarity;
            this.measObj.EdgeType = lModulationAnalysisEdgeConfig.EdgeType;

            if (measurementGlobalConfiguration.CursorGating == CursorGating.ON)
            {
                this.measObj.CursorGating = true;
            }
            else
            {
                this.measObj.CursorGating = false;
            }

            this.measObj.Cursor1Pos = measurementGlobalConfiguration.Cursor1Position;
            this.measObj.Cursor2Pos = measurementGlobalConfiguration.Cursor2Position;
            this.measObj.ProbeType = measurementGlobalConfiguration.ProbeSetting.CurrentProbe.ToString();
            this.measObj.ShuntTransferImpedence = measurementGlobalConfiguration.ProbeSetting.TransferImpedance;
            this.measObj.ProbeScaleFactor = measurementGlobalConfiguration.ProbeSetting.ScaleFactor;
            this.measObj.Am503sType = measurementGlobalConfiguration.ProbeSetting.ProbeType;
            this.measObj.Am503sRange = measurementGlobalConfiguration.ProbeSetting.Range;
            this.measObj.CurrentChannel = measurementGlobalConfiguration.ProbeSetting.CurrentSource;

            // Only the first input waveform is used, as the voltage signal.
            this.measObj.VoltageWaveform = inputWFMs[0];

            try
            {
                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "doing measurement");
                this.measObj.Execute();
                status = ResultStatus.Success;
            }
            catch (Exception e)
            {
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(CurrentHarmonics).ToString(), "Execute", e.ToString());
                // The exception message is parsed as an error code number; a message that is not a
                // number is reported as the generic code 100.
                this.NotifyError(e);
            }
            finally
            {
                // The finally block decides the final status from the output alone, so a thrown
                // run with no output, or a NaN mean, ends as NotAvailable with an empty result
                // collection, overwriting the earlier status.
                if (this.measObj.Output == null || double.IsNaN(this.measObj.Output.Mean))
                {
                    status = ResultStatus.NotAvailable;
                    this.measObj.Output = new ResultCollection();
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                }
                else
                {
                    status = ResultStatus.Success;
                }

                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                this.mMeasurementStatus = status;
                this.mResult = this.measObj.Output;
                // Duty cycle is a ratio, so the result unit is always forced to percent regardless
                // of the input units.
                this.mResult.VUnits = "%";

                if (this.detailedStatus == null)
                {
                    this.detailedStatus = new MeasurementResultStateDetails();
                }

                this.detailedStatus.Result = this.mMeasurementStatus;
                this.UpdateExecutionResultSummary();

                // Cursor linking is started after the status and results are stored, since linking
                // reads the algorithm's start and stop indexes.
                this.InitiateCursorLinking(inputWFMs);
            }

            // Results are passed on through mResult and the status summary, not through the return
            // value.
            return null;
        }

        /// <summary>
        /// Cursor linking on Scope
        /// </summary>
        /// <param name="cursors">Cursors</param>
        /// <param name="sources">Sources</param>
        /// <param name="positions">Cursor positions</param>
        /// <param name="zoom">Indicates whether to be zoomed or not</param>
        /// <param name="removeLink">Indicates whether to remove the link or not</param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // Scope cursors and zoom are only changed in SingleRun or FreeRun sequence mode; other
            // modes leave the scope as it is.
            if (this.measSequnceMode == SequenceMode.SingleRun || this.measSequnceMode == SequenceMode.FreeRun)
            {
                // Removal turns off cursors, and zoom only if this measurement turned it on, then
                // returns without placing anything.
                if (removeLink && this.cursorLinked)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    this.cursorLinked = false;
                    if (this.cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        this.cursorZoomed = false;
                    }

                    return;
                }

                if (cursors == null || sources == null || positions == null)
                {
                    return;
                }

                double cursor1Pos = 0;
                double cursor2Pos = 0;
                double zoomHorPosition = 0;
                double zoomHorScale = 100;

                double startpos = 0;
                double stoppos = 0;

                if (this.measObj.StartIndexes != null && this.measObj.StopIndexes != null)
                {
                    // positions[0] holds the chosen cycle number; if it is past the end of either
                    // index array, start and stop stay 0 and the cursors go to the record start.
                    if (positions[0] < this.measObj.StartIndexes.Length && positions[0] < this.measObj.StopIndexes.Length)
                    {
                        startpos = this.measObj.StartIndexes[(int)positions[0]];
                        stoppos = this.measObj.StopIndexes[(int)positions[0]];
                    }

                    cursor1Pos = this.GetVerticalCursorPosition(startpos, 0);
                    cursor2Pos = this.GetVerticalCursorPosition(stoppos, 0);
                    // Sample indexes become percent of record length, e.g. sample 2000 of a 10000
                    // record gives 20.
                    startpos = startpos * 100 / recordLengths[0];
                    stoppos = stoppos * 100 / recordLengths[0];

                    // Zoom is centred on the cycle and scaled to show it at half screen width:
                    // start 20 % and stop 30 % give centre 25 and scale (100 / 10) / 2 = 5.
                    zoomHorPosition = (startpos + stoppos) / 2;
                    // When start equals stop the difference is 0 and the scale becomes infinite.
                    zoomHorScale = (100 / (stoppos - startpos)) / 2;

                    ScopeUtility.SetCursorStatus("ON");
                    ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                    ScopeUtility.SetCursorFunction("CURSORsplit");
                    ScopeUtility.SetCursor1Position(cursor1Pos);
                    ScopeUtility.SetCursor2Position(cursor2Pos);
                    this.cursorLinked = true;
                    if (zoom)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(zoomHorPosition);
                        ScopeUtility.SetZoomHorScale(zoomHorScale);
                        ScopeUtility.StZoomVerticalScale((int)this.mSelectedSources[0].SourceName, 1);
                        ScopeUtility.SetZoomVertPosition(0, (int)this.mSelectedSources[0].SourceName);
                        this.cursorZoomed = true;
                    }

                }
            }
        }

        /// <summary>
        /// Clearing the Scope
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Passing nulls with removeLink set only takes the removal path, turning off linked
            // cursors and zoom.
            this.LinkCursorOnScope(null, null, null, false, true);
        }

        /// <summary>
        /// Gets the default setting values
        /// </summary>
        /// <returns>Returns the Autoset Function</returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset asks for at least 10 cycles with record length capped at 500000 samples and
            // the length check turned on.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;

            return true;
        }

        /// <summary>
        /// Clears the Results
        /// </summary>
        /// <param name="cleanUpType">Type of Clean up</param>
        /// <returns>Returns true is result is successfull else false</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base is cleared first; if clearing the algorithm throws, the status becomes
            // Error and false is returned.
            base.ClearResults(cleanUpType);
            try
            {
                if (this.measObj != null)
                {
                    this.measObj.ClearResults();
                }

                this.mMeasurementStatus = ResultStatus.NotAvailable;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                this.mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Shows the Plot
        /// </summary>
        /// <param name="plotInfo">Ploy Info</param>
        /// <returns>Indicates the result if true or false</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
		{
            bool drawPlot = false;
            // A trend needs more than one result in the current acquisition; with one or none a
            // notification is raised and no plot is drawn.
            if (this.ResultStatisticsInfo.PopulationCurrentAcq <= 1)
            {
                ScopeUtility.Notifier(1836);
            }
            else if (plotInfo != null && this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        drawPlot = this.UpdatePlots(plotInfo.DisplayName, this.measObj.Time, this.measObj.Duty, "Time", "Duty Cycle", "s", "%");
                        break;
                }

                if (drawPlot)
                {
                    // The plot data model is refreshed only after a successful draw, so the
                    // details panel matches the drawn trend.
                    this.UpdatePlotDataHandle(plotInfo);
                }
            }

            return drawPlot;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// To release all resources.
        /// </summary>
        /// <param name="disposing">Indicates disposing as true or false</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // The same DisposeUserControl call is given panels, single controls and
                    // control lists alike.
                    this.DisposeUserControl(this.m_dutyCycleOptionsPanel);
                    this.DisposeUserControl(this.m_dutyCycleOptionsPanelControl);
                    this.DisposeUserControl(this.m_dutyCycleOptionsPanelControlsList);

                    this.DisposeUserControl(this.m_dutyCycleEdgePanel);
                    this.DisposeUserControl(this.m_dutyCycleEdgeControl);
                    this.DisposeUserControl(this.m_dutyCycleEdgePanelControlsList);

                    this.DisposeUserControl(this.mMeasDetailResUC);
                    this.DisposeUserControl(this.mlistDetailResultsPanelControls);
                    this.DisposeUserControl(this.mHandleDetailResultsPanel);

                    this.DisposeUserControl(this.mMeasMoreResUC);
                    this.DisposeUserControl(this.mlistMoreResultsPanelControls);
                    this.DisposeUserControl(this.mHandleMoreResultsPanel);

                    // Cursors and zoom placed on the scope by this measurement are turned off as
                    // it is released.
                    this.ClearScopeParameters();

                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Provides a list of all the property values that are stored as part of the Measurements Configuration, 
        /// Results and Plot Details
        /// </summary>
        /// <param name="builder">String Builder instance.</param>
        /// <returns>Returns sorted string</returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (builder != null)
            {
                // Adding Older Source to Report
                UtilityClass.AddSourceForReport(builder, this, true);

                IConfiguration configuration = UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, configuration, "EdgeSourceUnit", true);
                string reportValue = configuration.GetProperty("EdgeSourceUnit") as string;
                // Only the reference and hysteresis pair that matches the selected unit goes into
                // the report; any other unit value adds neither pair.
                if (reportValue.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, configuration, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, configuration, "HysteresisValuePercentage", true);
                }
                else if (reportValue.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, configuration, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, configuration, "HysteresisValueAbsolute", true);
                }

                IConfiguration eType = UtilityClass.GetConfiguration("EdgeType", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, eType, "EdgeType", true);
                UtilityClass.AddConfigForReport(builder, eType, "Polarity", true);
            }

            return builder != null ? builder.ToString() : string.Empty;
        }
        #endregion

        /// <summary>
        /// Returns whether Plot Detail Panel is available or not
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        /// <returns>Returns true if Panel is availble else false</returns>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool status = false;
            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        status = true;
                        break;
                }
            }

            return status;
        }

        /// <summary>
        /// Mapping of Plot Names
        /// </summary>
        /// <param name="plotname">Plot Names</param>
        /// <returns>Returns mapped Plot Names</returns>
        public override string PlotMappedName(string plotname)
        {
            // The match ignores case and needs "timetrend" as one word; any other name maps to an
            // empty string.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }

            return string.Empty;
        }
    }
}
