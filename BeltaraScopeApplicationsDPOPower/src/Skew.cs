namespace Beltara.Scope.Applications.DPOPower
{
    #region Using directives ----------------------------------------------

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Common;
    using Common.Interfaces;
    using Common.Utils;
    using DPOPower.Controller;
    using Plots;
    using PowerData.Configurations;
    using Support;
    using Support.Algorithm.Utility;
    using Time;
    using UIFactory;
    #endregion

    /// <summary>
    /// Class for handling the Skew measurement logic
    /// </summary>
    [LocationAttribute(11, 0)]
    public class Skew : BaseBeltaraMeasurement
    {
        #region Private variables

        /// <summary>
        /// variable to cache a user control which displays the skew edge panel settings
        /// </summary>
        private UserControl m_skewEdgePanel;

        /// <summary>
        /// List of controls in the skew edge panel
        /// </summary>
        private List<Control> m_skewEdgePanelControlsList;

        /// <summary>
        /// private variable to cache the skew edge panel control
        /// </summary>
        private Control m_skewEdgeControl;

        /// <summary>
        /// variable to cache a user control which displays the skew options panel settings
        /// </summary>
        private UserControl m_skewOptionsPanel;

        /// <summary>
        /// List of controls in the skew options panel
        /// </summary>
        private List<Control> m_skewOptionsPanelControlsList;

        /// <summary>
        /// private variable to cache the skew options panel control
        /// </summary>
        private Control m_skewOptionsControl;

        /// <summary>
        /// Private variable to hold measurement object
        /// </summary>
        private SkewAlgorithm measObj;
        #endregion

        #region public methods
        /// <summary>
        /// Constructor
        /// </summary>
        public Skew()
        {
            mMeasurementName = "Skew";
            mMeasurementPIName = "Skew";
            mMeasurementCategory = Common.MeasurementCategory.Time;
            // Configuration order matters: edge settings at index 0 and options at index 1 are
            // read by position in Execute and GetConfigPanel.
            if (MeasConfigurationData != null)
            {
                MeasConfigurationData.Add(new SkewEdgeConfig());
                OptionConfig config = new OptionConfig(ConfigurationType.SkewOptions);
                // Defaults start in percentage mode with a 50% reference level and 5% hysteresis.
                config.EdgeSourceUnit = "Percentage";
                config.RefLevelPercentage = 50;
                config.HysteresisValuePercentage = 5;
                config.RefLevelAbsolute = 0;
                config.HysteresisValueAbsolute = 6;
                MeasConfigurationData.Add(config);
            }

            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(ConfigurationType.SkewEdge);
                mSupportedConfigurations.Add(ConfigurationType.SkewOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            if (mSuportedPlotTypes != null)
            {
                // The base plot types are replaced, leaving only time trend and histogram.
                mSuportedPlotTypes.Clear();                
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.BarGraph, "Histogram"));
            }

            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();              
                // Sources come from the deskew probe list, giving voltage then current as the two
                // inputs.
                this.SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            mconfigpanelCreator = new BaseUICreator();
            m_skewEdgePanelControlsList = new List<Control>();
            m_skewOptionsPanelControlsList = new List<Control>();
        }

        /// <summary>
        /// It's required to collect minimum number of cycles to display the measurement results.
        /// This function is used to set the minimum number of cycles and max record length for autoset
        /// </summary>
        /// <returns>Returns true</returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset must capture at least 10 cycles within a 500000-point record.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// Gets the configuration panel based on the configuration type specified
        /// </summary>
        /// <param name="configType">enum ConfigurationType specifying the type of configuration panel to retrieve</param>
        /// <returns>user control for the respective configuration</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl configUserControl = null;

            // The switch runs only while the edge control list exists, that is until disposal
            // clears it.
            if (m_skewEdgePanelControlsList != null)
            {
                switch (configType)
                {
                    case ConfigurationType.SkewEdge:
                        if (this.m_skewEdgePanel == null)
                        {
                            // The first request builds the panel; later requests rebuild it from
                            // the cached controls.
                            this.m_skewEdgePanel = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[0], ref this.m_skewEdgePanel, ref this.m_skewEdgePanelControlsList, ref this.m_skewEdgeControl);
                        }
                        else
                        {
                            this.m_skewEdgePanel = mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_skewEdgePanel, ref this.m_skewEdgePanelControlsList, ref this.m_skewEdgeControl);
                        }

                        configUserControl = this.m_skewEdgePanel;
                        break;

                    case ConfigurationType.SkewOptions:
                        if (this.m_skewOptionsPanel == null)
                        {
                            this.m_skewOptionsPanel = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[1], ref this.m_skewOptionsPanel, ref this.m_skewOptionsPanelControlsList, ref this.m_skewOptionsControl);
                        }
                        else
                        {
                            this.m_skewOptionsPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_skewOptionsPanel, ref this.m_skewOptionsPanelControlsList, ref this.m_skewOptionsControl);
                        }

                        configUserControl = this.m_skewOptionsPanel;
                        break;

                    case ConfigurationType.Global:
                        configUserControl = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }

            // The active index follows the order of mSupportedConfigurations, so edge is 0,
            // options 1 and global 2.
            this.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return configUserControl;
        }

        /// <summary>
        /// This is the actual function which is used to invoke the logic and compute the skew
        /// </summary>
        /// <param name="inputWFMs">The wfm inputs for the measurement</param>
        /// <param name="status">The measurement results status</param>
        /// <returns>returns the skew result collection</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            this.measObj = new SkewAlgorithm();
            Settings palSettings = new Settings();
            Range range = new Range();

            MeasurementGlobalConfiguration measurementGlobalConfiguration = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            // Voltage must be input 0 and current input 1.
            this.measObj.VoltageWaveform = inputWFMs[0];
            this.measObj.CurrentWaveform = inputWFMs[1];

            // Cursor positions are read only when gating is on; otherwise the algorithm gets none.
            if (measurementGlobalConfiguration.CursorGating.Equals(PowerConstants.CursorGating.ON))
            {
                this.measObj.CursorGating = true;
                this.measObj.Cursor1Pos = ScopeUtility.GetCursor1Position();
                this.measObj.Cursor2Pos = ScopeUtility.GetCursor2Position();
            }

            this.measObj.ProbeType = measurementGlobalConfiguration.ProbeSetting.CurrentProbe.ToString();
            this.measObj.ShuntTransferImpedence = measurementGlobalConfiguration.ProbeSetting.TransferImpedance;
            
            this.measObj.ProbeScaleFactor = measurementGlobalConfiguration.ProbeSetting.ScaleFactor;
            this.measObj.Am503sType = measurementGlobalConfiguration.ProbeSetting.ProbeType;
            this.measObj.Am503sRange = measurementGlobalConfiguration.ProbeSetting.Range;
            this.measObj.CurrentChannel = measurementGlobalConfiguration.ProbeSetting.CurrentSource;          
            SkewEdgeConfig skewEdgeConfig = this.MeasConfigurationData[0] as SkewEdgeConfig;
            //// Apply Edge related selections
            this.measObj.FromEdge = skewEdgeConfig.FromEdge;
            this.measObj.ToEdge = skewEdgeConfig.ToEdge;

            // Apply option
            OptionConfig optionCfg = this._measConfigurationData[1] as OptionConfig;
            this.measObj.EdgeRefUnits = optionCfg.EdgeSourceUnit;
            this.measObj.Hysteresys_abs = optionCfg.HysteresisValueAbsolute;
            this.measObj.Hysterisys_pct = optionCfg.HysteresisValuePercentage;
            this.measObj.Reference_abs = optionCfg.RefLevelAbsolute;
            this.measObj.Reference_pct = optionCfg.RefLevelPercentage;
            // Assign the the Input signals
            this.measObj.VoltageWaveform = inputWFMs[0];
            this.measObj.CurrentWaveform = inputWFMs[1];
            try
            {
                this.measObj.Execute();
            }
            catch (Exception exception)
            {
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(Skew).ToString(), "Execute", exception.ToString());
                // The exception message is taken as a numeric code when it parses as one, else 100.
                this.NotifyError(exception);
            }
            finally
            {
               // A missing output or a NaN mean counts as failed, and an empty collection is put
               // in place so later readers never see null.
               if (measObj.Output == null || double.IsNaN(measObj.Output.Mean))
               {
                   measObj.Output = new ResultCollection();
                   status = ResultStatus.Fail;
                   DebugTracer.WriteDebug(base.GetType().Name, "Execute", "Measurement returned no results");
               }
               else
               {
                   DebugTracer.WriteDebug(base.GetType().Name, "Execute", "Updating detailed results");
                   status = ResultStatus.Success;
               }

               mResult = measObj.Output as IResultCollection;
               mMeasurementStatus = status;

                DebugTracer.WriteDebug(base.GetType().Name, "Execute", "Updating summary table");

               if (detailedStatus == null)
               {
                   detailedStatus = new MeasurementResultStateDetails();
               }

               // The peak-to-peak state stays pending; only the overall result carries the status.
               detailedStatus.PktoPk = ResultStatus.None;
               detailedStatus.Result = status;
               mMeasurementStatus = status;

               this.UpdateExecutionResultSummary();
               
                // Cursor linking runs in finally, so it follows every run, failed or not.
                this.InitiateCursorLinking(inputWFMs);
            }
             
            return mResult;
        }

        /// <summary>
        /// Run plots for the given plotType
        /// </summary>
        /// <param name="plotInfo">Plot Information</param>
        /// <returns>true on succesfull plot</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool result = false;
            // At most one value in the current acquisition gives nothing to plot, so the user is
            // notified instead.
            if (this.ResultStatisticsInfo.PopulationCurrentAcq <= 1)
            {
                //// If Population count is 0, should not plot.
                ScopeUtility.Notifier(1836);
            }
            else if (plotInfo != null && this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        result = this.UpdatePlots(plotInfo.DisplayName, this.measObj.PlotArrayX, this.measObj.PlotArrayY, "Time", "Skew", "s", "s");
                        break;

                    case PlotType.BarGraph:
                        // Histogram x values are skew in seconds and y values are counts, so the y
                        // unit is empty.
                        result = result = this.UpdatePlots(plotInfo.DisplayName, this.measObj.HistArrayX, this.measObj.HistArrayY, "Skew Values", "Frequency", "s", string.Empty);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the plot details of plot type passed
        /// </summary>
        /// <param name="plotInfo">Information about the plot</param>
        /// <returns>Returns the plot detailed user control interface</returns>
        public override UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            string plotName = plotInfo.DisplayName;
            switch (plotName)
            {
                case "Time Trend":
                    // Only the time trend has a details panel; the histogram returns null here.
                    return BasePlotUICreator.GetPlotDetailsPanel(plotInfo, new TimeMeasPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis), Common.PlotDetailedPalnels.TimeMeasPlot, null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Determines if plot details panel is available for the selected plot
        /// </summary>
        /// <param name="plotInfo">Plot Info for which details panel is to be found out</param>
        /// <returns>true if plot details panel is available; false otherwise</returns>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool result = false;

            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.TimeTrend:
                        result = true;
                        break;
                }
            }

            return result;
        }
               
        /// <summary>
        /// Links the Scope's cursors to a given source and position
        /// </summary>
        /// <param name="cursors">indicates the cursors selected</param>
        /// <param name="sources">indicates the sources selected</param>
        /// <param name="positions">indicates the cursor positions</param>      
        /// <param name="zoom">indicates if zoom is to be set</param>
        /// <param name="removeLink">if true, un-links the cursors</param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // Cursors are linked only in start-cycle or start-measurement sequence modes; other
            // modes do nothing.
            if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.FreeRun)
            {
                // Unlinking happens only if a link exists, and zoom is turned off only if it was
                // turned on by linking.
                if (removeLink && cursorLinked)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;
                    if (cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;
                    }
                }
                else if (cursors != null && sources != null && positions != null)
                {
                    double source1 = 0;
                    double source2 = 0;
                    double middlePointDefined = 0;
                    // Without edge indexes from a run there is nothing to place cursors on.
                    if (this.measObj.SkewStartIndex == null || this.measObj.SkewStopIndex == null)
                    {
                        return;
                    }

                    double source1CursorIndex = 0, source2CursorIndex = 0;
                    // Edge indexes are relative to the cycle start, so the saved start position is
                    // added to get record indexes.
                    int startCursorIndex = (int)this.measObj.SkewStartIndex[(int)positions[0]] + this.measObj.SavedStartOfCycleCursorPos;
                    int endCursorIndex = (int)this.measObj.SkewStopIndex[(int)positions[0]] + this.measObj.SavedStartOfCycleCursorPos;

                    // If either index falls past the signal length, both cursors stay at index 0.
                    if (startCursorIndex < this.measObj.SigLength && endCursorIndex < this.measObj.SigLength)
                    {
                        source1CursorIndex = startCursorIndex;
                        source2CursorIndex = endCursorIndex;
                    }

                    source1 = this.GetVerticalCursorPosition(source1CursorIndex, 0);
                    source2 = this.GetVerticalCursorPosition(source2CursorIndex, 0);
                    // Equal positions give zero width, which would divide by zero in the zoom
                    // scale below.
                    if (source1 == source2)
                    {
                        return;
                    }

                    middlePointDefined = (source1 + source2) / 2;
                    double horScale = Math.Abs(source2 - source1);

                    // The zoom window is twice the cursor span: a 1 µs span over a 100 µs record
                    // gives a zoom factor of 50.
                    horScale *= 2;
                    horScale = (recordLengths[0] * spacings[0]) / horScale;
                    // The midpoint is shifted by the zero index and turned into a percentage of
                    // the record length.
                    middlePointDefined = ((middlePointDefined + (zeroIndexes[0] * spacings[0])) / (recordLengths[0] * spacings[0])) * 100;
                    ScopeUtility.SetCursorStatus("ON");
                    // Cursor 1 follows the first waveform source and cursor 2 the second, matching
                    // the voltage and current edges.
                    ScopeUtility.SetCursorSources(WFMsources[0], true, false);
                    ScopeUtility.SetCursorSources(WFMsources[1], false, true);
                    ScopeUtility.SetCursorFunction("CURSORsplit");
                    ScopeUtility.SetCursor1Position(source1);
                    ScopeUtility.SetCursor2Position(source2);
                    this.cursorLinked = true;

                    if (zoom)
                    {
                        ScopeUtility.SetZoomState("ON");
                        ScopeUtility.SetZoomHorPositionPerc(middlePointDefined);
                        ScopeUtility.SetZoomHorScale(horScale);
                        ScopeUtility.StZoomVerticalScale((int)this.mSelectedSources[0].SourceName, 1);
                        ScopeUtility.SetZoomVertPosition(0, (int)this.mSelectedSources[0].SourceName);
                        this.cursorZoomed = true;
                    }
                }
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Dispose method which clears the panel memory on closing the UI
        /// </summary>
        /// <param name="disposing">true if managed objects should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls skip the control cleanup.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // dispose of the managed and unmanaged resources used
                    this.DisposeUserControl(this.m_skewEdgePanel);
                    this.DisposeUserControl(this.m_skewEdgeControl);
                    this.DisposeUserControl(this.m_skewEdgePanelControlsList);
                    this.DisposeUserControl(this.m_skewOptionsPanel);
                    this.DisposeUserControl(this.m_skewOptionsControl);
                    this.DisposeUserControl(this.m_skewOptionsPanelControlsList);
                    this.ClearScopeParameters();
                }

                ////Call base class implementation
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Generally used for
        /// - dispose if any objects were allocated in Execute in the full range mode
        /// - setting lastExecuted flag to false.
        /// </summary>
        /// <param name="cleanUpType">Next measurement Mode</param>
        /// <returns>true</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base cleanup runs before the algorithm's results are cleared.
            base.ClearResults(cleanUpType);
            try
            {
                if (this.measObj != null)
                {
                    this.measObj.ClearResults();
                }

                // The status becomes unknown so RunPlots refuses to plot until the next successful
                // run.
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

        /// <summary>Logger function, returns all values to string</summary>
        /// <param name="builder">By ref string builder which is passed from the base class</param>
        /// <returns>A string object which contains all configurable values of this class</returns>
        protected override string PropertyValuesToString(System.Text.StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);

                IConfiguration options = UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, options, "EdgeSourceUnit");
                string opt = ((IPropertyInfo)options).GetProperty("EdgeSourceUnit") as string;
                // Only the reference and hysteresis values of the selected unit are reported.
                if (opt.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, options, "RefLevelPercentage");
                    UtilityClass.AddConfigForReport(builder, options, "HysteresisValuePercentage", true);
                }
                else if (opt.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, options, "RefLevelAbsolute");
                    UtilityClass.AddConfigForReport(builder, options, "HysteresisValueAbsolute", true);
                }

                IConfiguration edgeConfig = UtilityClass.GetConfiguration("FromEdge", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeConfig, "FromEdge");
                edgeConfig = UtilityClass.GetConfiguration("ToEdge", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeConfig, "ToEdge");
            }

            string str = string.Empty;
            if (builder != null)
            {
                str = builder.ToString();
            }

            return str;
        }

        /// <summary>
        /// Determines whether scope plot is required to be updated.
        /// </summary>
        /// <param name="plotInfo">plot details</param>
        /// <returns>true if processed successfully</returns>
        public override bool IsScopePlotRequired(IPlotInfo plotInfo)
        {
            return true;
        }

        /// <summary>
        /// Returns the MappedName of the plot name
        /// </summary>
        /// <param name="plotname">Plot Name</param>
        /// <returns>Mapped PlotName</returns>
        public override string PlotMappedName(string plotname)
        {
            // Matching is case-insensitive and by substring; unknown names map to an empty string.
            if (plotname.ToLower().Contains("timetrend"))
            {
                return "Time Trend";
            }
            else if (plotname.ToLower().Contains("histogram"))
            {
                return "Histogram";
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion
    }
}
