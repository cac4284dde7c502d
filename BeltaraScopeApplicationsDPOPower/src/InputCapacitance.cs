namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.PowerPlots;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.Controller;
    using Beltara.Scope.Applications.DPOPower.InputAnalysis;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using Beltara.Scope.Support;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Class for Input Capacitance Measurement.
    /// </summary>
    [Location(20, 0)] 
    public class InputCapacitance : BaseBeltaraMeasurement
    {
        #region Private Members

        /// <summary>
        /// Measurement class name
        /// </summary>
        private const string CLASS_NAME = "Input Capacitance";

        /// <summary>
        /// Configuration panel UI
        /// </summary>
        private UserControl _mInRushCurrentUc = null;


        /// <summary>
        /// It represents the UI which holds the Detailed Results panel controls
        /// </summary>
        private UserControl mMeasDetailResUC = null;

        /// <summary>
        /// It represents the list which holds the Detailed Results panel controls
        /// </summary>
        private List<Control> mlistDetailResultsPanelControls = null;

        /// <summary>
        /// It represents a handle to the Detailed Results panel.
        /// </summary>
        private Control mHandleDetailResultsPanel = null;

        /// <summary>
        /// It represents the UI which holds the More Results panel controls
        /// </summary>
        private UserControl mMeasMoreResUC = null;

        /// <summary>
        /// It represents the list which holds the More Results panel controls
        /// </summary>
        private List<Control> mlistMoreResultsPanelControls = null;

        /// <summary>
        /// It represents a handle to the More Results panel.
        /// </summary>
        private Control mHandleMoreResultsPanel = null;



        /// <summary>
        /// Measurement data and results
        /// </summary>
        private InrushCurrrentData dataObj;

        /// <summary>
        /// Algo instance variable for running the algorithm
        /// </summary>
        private CapacitanceAlgorithmClass measObj;

        #endregion

        #region constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InputCapacitance()
        {
            this.mMeasurementName = CLASS_NAME;
            this.mMeasurementPIName = CLASS_NAME;
            this.mMeasurementCategory = MeasurementCategory.InputAnalysis;

            if (this.mSelectedSources != null)
            {
                this.mSelectedSources.Clear();
                // The source list is cleared and filled again with voltage and current sources
                // from the global deskew probe list.
                this.SetVoltageAndCurrentSources(
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance()
                        .DeskewStaticConfig.ProbeList);
            }

            //Configurations
            if (this.mSupportedConfigurations != null)
            {
                this.mSupportedConfigurations.Add(ConfigurationType.InRushCurrent);
                this.mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            //Plots: RunPlots draws the instantaneous capacitance.
            if (this.mSuportedPlotTypes != null)
            {
                this.mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Capacitance"));
            }

            //Results
            if (this.mSupportedResults != null)
            {
                this.mSupportedResults.Add(ResultsType.DetailedResults);
                this.mSupportedResults.Add(ResultsType.More);
            }
            //Adding configuration info
            if (this.MeasConfigurationData != null)
            {
                // This entry becomes MeasConfigurationData[0], which Execute, PreExecute and the
                // configuration panel all read.
                this.MeasConfigurationData.Add(new InRushCurrentConfig(ConfigurationType.InRushCurrent));
            }

            //Panel controls
            this.mconfigpanelCreator = new BaseUICreator();
            this.mlistPanelControls = new List<Control>();
            this.mHandleConfigPanel = new Control();
            // Create Results info class
            if (this.MeasResultData != null)
            {
                // This entry becomes MeasResultData[0], which Execute fills as
                // InRushCurrentResults.
                this.MeasResultData.Add(new InRushCurrentResults());
            }

            //Detailed Results panel controls
            this.mlistDetailResultsPanelControls = new List<Control>();
            this.mHandleDetailResultsPanel = new Control();

            //More Results panel controls
            this.mlistMoreResultsPanelControls = new List<Control>();
            this.mHandleMoreResultsPanel = new Control();
        }

        #endregion

        #region Config panel UI creation and recreation

        /// <summary>
        /// Gets the UI panel corresponding to the settings based on the panel type.
        /// </summary>
        /// <param name="configType">Configurations panel UI</param>
        /// <returns>UserControl - panel UI </returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl retVal = null;

            if ((this.mlistPanelControls != null) && (this.mHandleConfigPanel != null))
            {
                switch (configType)
                {
                    case ConfigurationType.Global:
                        retVal = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;

                    case ConfigurationType.InRushCurrent:
                        // The configuration panel is built once and then recreated from the stored
                        // control list and handle on later requests.
                        if (this._mInRushCurrentUc == null)
                        {
                            this._mInRushCurrentUc = this.mconfigpanelCreator.CreateConfigpanelUI(
                                configType,
                                this.MeasConfigurationData[0],
                                ref this._mInRushCurrentUc,
                                ref this.mlistPanelControls,
                                ref this.mHandleConfigPanel);
                        }
                        else
                        {
                            this._mInRushCurrentUc = this.mconfigpanelCreator.RecreateConfigPanelUI(
                                ref this._mInRushCurrentUc,
                                ref this.mlistPanelControls,
                                ref this.mHandleConfigPanel);
                        }

                        retVal = this._mInRushCurrentUc;
                        break;
                }
            }

            // IndexOf returns -1 for types not in the supported list, such as Common. The active
            // index then becomes -1.
            this.ActiveConfigIndex = this.mSupportedConfigurations.IndexOf(configType);

            return retVal;
        }

        #endregion

        #region Results panel UI creation and recreation

        /// <summary>
        /// Gets the results UI panel
        /// </summary>
        /// <param name="resultsType">Results panel UI</param>
        /// <returns>UserControl- results Panel UI</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retVal = null;

            // Results panels are returned only for a Success status. In every other status this
            // method returns null.
            if (this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    // Detailed results
                    case ResultsType.DetailedResults:
                        if (this.mMeasDetailResUC == null)
                        {
                            this.mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(
                                    ResultsType.DetailedResults_IRC,
                                    this.MeasResultData[0],
                                    ref this.mMeasDetailResUC,
                                    ref this.mlistDetailResultsPanelControls,
                                    ref this.mHandleDetailResultsPanel);
                        }
                        else
                        {
                            //Recreate Results only if the results panel 
                            //controls are not null
                            if ((this.mHandleDetailResultsPanel != null)
                                    && (this.mlistDetailResultsPanelControls != null))
                            {
                                this.mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(
                                    ref mMeasDetailResUC,
                                    ref mlistDetailResultsPanelControls,
                                    ref mHandleDetailResultsPanel);
                            }
                            // An existing panel is recreated and the results are told they were
                            // updated, so the reused panel shows the latest values.
                            this.MeasResultData[0].ResultsUpdated();
                        }

                        retVal = this.mMeasDetailResUC;
                        break;

                    // More results
                    case ResultsType.More:
                        if (this.mMeasMoreResUC == null)
                        {
                            this.mMeasMoreResUC = mconfigpanelCreator.CreateResultspanelUI(
                                resultsType,
                                this.MeasResultData[0],
                                ref this.mMeasMoreResUC,
                                ref this.mlistMoreResultsPanelControls,
                                ref this.mHandleMoreResultsPanel);
                        }
                        else
                        {
                            //Recreate Results only if the More results panel 
                            //controls are not null
                            if ((this.mHandleMoreResultsPanel != null)
                                    && (this.mlistMoreResultsPanelControls != null))
                            {
                                this.mMeasMoreResUC = mconfigpanelCreator.RecreateConfigPanelUI(
                                    ref mMeasMoreResUC,
                                    ref mlistMoreResultsPanelControls,
                                    ref mHandleMoreResultsPanel);
                            }

                            this.MeasResultData[0].ResultsUpdated();
                        }

                        retVal = this.mMeasMoreResUC;
                        break;
                }
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Performs the scope cursor operations.
        /// </summary>
        /// <param name="cursors">Cursor on/off status</param>
        /// <param name="sources">Sources of cursors</param>
        /// <param name="positions">Positions of cursors</param>
        /// <param name="zoom">Whether zoom should happen or not</param>
        /// <param name="removeLink">
        /// Boolean indicating whether selected value to be removed is in linked state or not
        /// </param>
        public override void LinkCursorOnScope(
            bool[] cursors,
            int[] sources,
            double[] positions,
            bool zoom,
            bool removeLink)
        {
            // Cursor linking applies only while a More Results computation or a row selection is
            // in progress. In every other sequence mode this method does nothing, including the
            // unlink request from ClearScopeParameters.
            if (measSequnceMode == (SequenceMode.SingleRun)
                || measSequnceMode == (SequenceMode.FreeRun))
            {
                // An unlink request turns the scope cursors off only if this measurement linked
                // them. Zoom is switched off only when this measurement turned it on, so the
                // user's own zoom state is left alone.
                if (removeLink && cursorLinked)
                {
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;

                    // If zoomed, set zoom off
                    if (cursorZoomed)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;
                    }

                    return;
                }
                else
                {
                    // ClearScopeParameters passes null arrays with removeLink set. When nothing is
                    // linked, the call ends here without touching the scope.
                    if (cursors == null || sources == null || positions == null)
                    {
                        // nothing to cursor/zoom.
                        return;
                    }
                }

                // positions[0] is used as a row index into StartIndexes and StopIndexes. Both
                // sample indexes are then turned into percentages of recordLengths[1]. For
                // example, start 1000 and stop 3000 in a 10000-point record give 10% and 30%. The
                // zoom centre is then 20%, the span is 20, and the horizontal zoom scale is (100 /
                // 20) / 2 = 2.5.
                double _center = 0;
                double _cursorRecordLength = 0;

                #region Cursor calculation
                //Get start index
                double _startTimeIndex = dataObj.StartIndexes[(int)positions[0]];
                //Get end index
                double _endTimeIndex = dataObj.StopIndexes[(int)positions[0]];
                //Calculate the start cursor position
                double _cursor1Position = this.GetVerticalCursorPosition(_startTimeIndex, 1);
                //Calculate the End cursor position
                double _cursor2Position = this.GetVerticalCursorPosition(_endTimeIndex, 1);

                //Convert the start index to equivalent point in % according record length
                _startTimeIndex = (_startTimeIndex * 100d)
                                    / recordLengths[1];

                //Convert the end index to equivalent point in % according record length
                _endTimeIndex = (_endTimeIndex * 100d)
                                    / recordLengths[1];

                // Get the center and scale if zoom is true
                _center = (_startTimeIndex + _endTimeIndex) / 2d;

                // Get the record length of the cursors
                _cursorRecordLength = _endTimeIndex - _startTimeIndex;

                // get the record percentage
                _cursorRecordLength =
                    (100d / _cursorRecordLength) / 2d;

                #endregion

                #region Turn Cursors ON and Set Cursor Positions

                // Set cursor status
                ScopeUtility.SetCursorStatus("ON");

                // Set cursors source
                ScopeUtility.SetCursorSources(
                    this.WFMsources[1],
                    true,
                    true);

                //Set cursor type to "Split Waveforms"
                ScopeUtility.SetCursorFunction("CURSORsplit");

                //Set cursor1 and cursor2 position
                ScopeUtility.SetCursor1Position(_cursor1Position);
                // Both cursors are placed before the linked flag is set. A later unlink request
                // relies on that flag to know the cursors are on.
                ScopeUtility.SetCursor2Position(_cursor2Position);

                // From here on, a removeLink call will switch the cursors off again.
                cursorLinked = true;

                #endregion

                #region Perform Zoom

                // The zoom is centred on the selected interval and sized from the span worked out
                // above. The vertical zoom is set on the first selected source at scale 1 and
                // position 0.
                if (zoom)
                {
                    // set the zoom on
                    ScopeUtility.SetZoomState("ON");

                    // zoom position on the middle for both channels
                    ScopeUtility.SetZoomHorPositionPerc(_center);

                    // horizontal scale
                    ScopeUtility.SetZoomHorScale(_cursorRecordLength);

                    // vertical scale
                    ScopeUtility.StZoomVerticalScale(
                            (int)mSelectedSources[0].SourceName,
                            1d);

                    // vertical position to be 0.0volts
                    ScopeUtility.SetZoomVertPosition(
                            0d,
                            (int)mSelectedSources[0].SourceName);

                    // This flag records that the zoom is owned by this measurement, so unlinking
                    // can turn it off.
                    cursorZoomed = true;
                }
                #endregion
            }
        }

        /// <summary>
        /// Clears the zoom and cursors of scope.
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Null arrays with removeLink set take the unlink path only. Cursors and zoom go off
            // only if they were linked by this measurement.
            this.LinkCursorOnScope(null, null, null, false, true);
        }

        #region ExectueAlgorithm - Begin

        /// <summary>
        /// Executes the Algorithm.
        /// </summary>
        /// <param name="inputWFMs">List of Input waveforms</param>
        /// <param name="status">Status to be updated</param>
        /// <returns>List of Measured values</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // New data and algorithm objects are created on every run, so nothing from a previous
            // execution carries over into the cursor or plot data.
            dataObj = new InrushCurrrentData(1);
            measObj = new CapacitanceAlgorithmClass();

                InRushCurrentConfig inrushCurrentConfig =
                    this.MeasConfigurationData[0] as InRushCurrentConfig;

                MeasurementGlobalConfiguration globalConfig
                = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

                // The global cursor gating setting and the cursor positions are copied into the
                // algorithm before it runs.
                if (globalConfig.CursorGating == CursorGating.ON)
                {
                    this.measObj.CursorGating = true;
                }
                else
                {
                    this.measObj.CursorGating = false;
                }

                this.measObj.Cursor1Pos = globalConfig.Cursor1Position;
                this.measObj.Cursor2Pos = globalConfig.Cursor2Position;

                // The first configuration entry must be the InRushCurrentConfig added in the
                // constructor. Any other type makes Execute report an exception and return null.
                if (inrushCurrentConfig != null)
                {
                    IResultCollection endResults = new ResultCollection();
                    Settings newSettings = new Settings();

                    // Set all parameters here
                    dataObj.VoltageWaveform = inputWFMs[0];
                    // inputWFMs[0] is taken as voltage and inputWFMs[1] as current, so the caller
                    // must keep this order.
                    dataObj.CurrentWaveform = inputWFMs[1];

                    this.measObj.EdgeRefUnits = inrushCurrentConfig.EdgeSourceUnit;
                    this.measObj.Reference_pct = inrushCurrentConfig.RefLevelPercentage;
                    this.measObj.Reference_abs = inrushCurrentConfig.RefLevelAbsolute;
                    this.measObj.Hysterisys_pct = inrushCurrentConfig.HysteresisValuePercentage;
                    this.measObj.Hysteresys_abs = inrushCurrentConfig.HysteresisValueAbsolute;

                    // The status starts as NotAvailable and is overwritten in the try, catch and
                    // finally blocks. The finally block has the final say.
                    status = ResultStatus.NotAvailable;
                    try
                    {
                            measObj.RunCapacitance(dataObj);
                            status = ResultStatus.Success;
                    }
                    catch (Exception ex)
                    {
                        status = ResultStatus.Error;
                        DebugTracer.WriteDebug(
                                CLASS_NAME, "Execute", ex.ToString());
                        NotifyError(ex);
                    }
                    finally
                    {
                        // Do not update results if measurement returns NaN.
                        if (dataObj.Output == null || Double.IsNaN(dataObj.Output.Mean))
                        {
                            DebugTracer.WriteDebug(
                                this.GetType().Name,
                                "Execute",
                                "Measurement returned no results");

                            // A missing output or a NaN mean is replaced with an empty collection.
                            // This keeps mResult non-null, so VUnits can be set below.
                            dataObj.Output = new ResultCollection();
                            status = ResultStatus.NotAvailable;
                        }
                        else
                        {

                            DebugTracer.WriteDebug(
                                this.GetType().Name,
                                "Execute",
                                "Updating detailed results");
                            // Any non-NaN mean marks the run Success here, even if the try block
                            // ended in the catch.
                            status = ResultStatus.Success;
                            InRushCurrentResults detailedResult =
                                           this.MeasResultData[0] as InRushCurrentResults;
                            detailedResult.MeasurementName = MeasurementDisplayName;
                            detailedResult.AddPeakResultsCapacitance(
                                    dataObj.getResultTableCapacitance(), "F");
                        }

                        // The negative-peak prompt is raised only outside FreeRun and only
                        // when the voltage source name does not contain "ref". Answering OK throws
                        // the results away.
                        if (this.measSequnceMode != SequenceMode.FreeRun
                            && !inputWFMs[0].SourceName.ToLower().Contains("ref"))
                        {
                            if (this.measObj.NegativePeak
                                && ScopeUtility.Notifier(1796)
                                            == Zalrotor.Scope.UI.Constants.ErrorDialogResult.OK)
                            {
                                status = ResultStatus.NotAvailable;
                                dataObj.Output = new ResultCollection();
                            }
                        }

                        // The status and output are stored before the summary is updated, because
                        // UpdateExecutionResultSummary is called after them.
                        this.mMeasurementStatus = status;
                        this.mResult = dataObj.Output;
                        this.mResult.VUnits = "F";

                        //Updating the detailed measurement results
                        if (this.detailedStatus == null)
                        {
                            // The detailed status object is created lazily on the first run and
                            // reused afterwards.
                            this.detailedStatus = new MeasurementResultStateDetails();
                        }

                        this.detailedStatus.Result = this.mMeasurementStatus;

                        this.UpdateExecutionResultSummary();
                    }

                    // Cursor linking starts after the finally block, so it sees the final status
                    // and output.
                    this.InitiateCursorLinking(inputWFMs);
                    // The returned collection is created empty. The measured values are available
                    // through mResult and the detailed results instead.
                    return endResults;
                }
                else
                {
                    status = ResultStatus.Error;
                    return null;
                }
        }
        #endregion
        #region GetConfigsForAutoset
        /// <summary>
        /// To obtain the settings to be perfomed Autoset
        /// </summary>
        /// <returns>boolean</returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset must capture at least 10 cycles and keep the record length at or below 5e5
            // points, with the record length check turned on.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 5e5;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }
        #endregion
        #region preExecute
        public override bool PreExecute()
        {
            bool flag = true;

            // No autoset is done during a More Results computation, and the method returns true in
            // that case.
            if (PowerMeasurementManager.Instance.SeqMode != SequenceMode.SingleRun.ToString())
            {
                InRushCurrentConfig inrushconfig = this.MeasConfigurationData[0] as InRushCurrentConfig;
                double _detCurrent = inrushconfig.ExpInRushCurrent;
                if (!mSelectedSources[0].SourceType.ToString().ToLower().Contains("ref") &&
                    mSelectedSources[1].SourceType == SourceChannelType.Live)
                {
                    // The current source's name is converted to a number and used as an index into
                    // sourceChannels to get the channel passed to autoset.
                    string currentChanel = DPOPWRConstants.sourceChannels[Convert.ToInt16(mSelectedSources[1].SourceName)];

                    SourceAutoSet sourceAutoset1 = new SourceAutoSet();
                    // The expected inrush current from the configuration sets the autoset target
                    // for the current channel.
                    flag = sourceAutoset1.CurrentInrushAutoset(currentChanel, _detCurrent);
                }//if either source is a ref, or the current source is not a live channel, autoset should not happen
                else
                {
                    // If either source is a reference waveform, or the current source is not a live
                    // channel, autoset is skipped and the method returns false.
                    flag = false;
                }
            }
            return flag;
        }
        #endregion

        #region ExectueAlgorithm - End

        #region ClearResults
        /// <summary>
        /// Clears the Results.
        /// </summary>
        /// <param name="cleanUpType">Type of cleanup</param>
        /// <returns>Whether the results have been cleared successfully or not</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base class clears its state first, and then this measurement's status is reset
            // to NotAvailable.
            base.ClearResults(cleanUpType);
            try
            {
                this.mMeasurementStatus = ResultStatus.NotAvailable;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(
                        this.GetType().Name,
                        "ClearResults",
                        "Exception -\n" + ex.ToString());

                this.mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }
        #endregion

        #endregion

        #region Plotting Function

        /// <summary>
        /// Runs all the plots.
        /// </summary>
        /// <param name="plotInfo">Plot information</param>
        /// <returns>Whether plots are updated successfully</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool retVal = false;

            // Plots are drawn only after a Success run, because dataObj holds the plot data only
            // after Execute.
            if (plotInfo != null
                    && this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Capacitance":
                        retVal = this.UpdatePlots(
                            plotInfo.DisplayName,
                            dataObj.PlotDataX,
                            dataObj.Capacitance,
                            "Time",
                            "Capacitance",
                            "s",
                            "F");
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Updates the plots info of input capacitance measurement
        /// </summary>
        /// <param name="plotInfo">Refers Plot object</param>
        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            foreach (IPlotInfo plotToBeRefreshed in this.mSelectedPlotInfo)
            {
                // A selected plot is redrawn only when its title matches and its Y units differ
                // from those in plotInfo.
                if (plotInfo.DisplayName == "Capacitance")
                {
                    if ((plotToBeRefreshed.PlotTitle == plotInfo.PlotTitle)
                      && plotToBeRefreshed.Y_Units != plotInfo.Y_Units)
                        {
                            this.UpdatePlots(plotInfo.DisplayName,
                                          plotInfo.X_Axis,
                                          plotInfo.Y_Axis,
                                          "Time",
                                          "Capacitance",
                                          "s",
                                          "F");

                        }
                }
            }
        }
        #endregion Plotting Function

        #region IBase Member

        /// <summary>
        /// The Method to Dispose the Controls
        /// </summary>
        /// <param name="disposing">Bool indicating to dispose or not</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed guard makes repeated calls harmless. Controls are released only when
            // disposing is true.
            if (!disposed)
            {
                if (disposing)
                {

                    this.DisposeUserControl(this._mInRushCurrentUc);

                        #region Detailed results panel handling
                        this.DisposeUserControl(this.mMeasDetailResUC);
                        this.DisposeUserControl(this.mlistDetailResultsPanelControls);
                        this.DisposeUserControl(this.mHandleDetailResultsPanel);
                        #endregion

                        #region More results panel handling
                        this.DisposeUserControl(this.mMeasMoreResUC);
                        this.DisposeUserControl(this.mlistMoreResultsPanelControls);
                        this.DisposeUserControl(this.mHandleMoreResultsPanel);
                        #endregion

                        // Disposing also unlinks any scope cursors and zoom this measurement set.
                        this.ClearScopeParameters();

                    
                }

                base.Dispose(disposing);
            }
        }

        #endregion

        #region IDiagnosticInformation Members

        /// <summary>
        /// Converts the PropertyValuesCollection to a String.
        /// </summary>
        /// <param name="builder">StringBuilder</param>
        /// <returns>A instance of String class that represents the information
        /// in property values collection </returns>
        protected override String PropertyValuesToString(StringBuilder builder)
        {
            if (null != builder)
            {
                // Channel information
                UtilityClass.AddSourceForReport(builder, this, true);

                // Configurations
                IConfiguration config = UtilityClass.GetConfiguration("ExpInRushCurrent", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, config, "ExpInRushCurrent", true);

                IConfiguration edgeConfig = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, edgeConfig, "EdgeSourceUnit", true);

                // EdgeSourceUnit is read from the configuration found under ExpInRushCurrent. The
                // reference and hysteresis values reported then follow the Percentage or Absolute
                // choice.
                string selState = (config.GetProperty("EdgeSourceUnit")) as string;

                if (selState.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, config, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, config, "HysteresisValuePercentage", false);
                }
                else if (selState.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, config, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, config, "HysteresisValueAbsolute", false);
                }
            }

            // With a null builder, an empty string is returned.
            string retVal = string.Empty;
            if (null != builder)
            {
                retVal = builder.ToString();
            }

            return retVal;
        }
        #endregion

        public override bool HasDetailedResults()
        {
            // This measurement always reports that it has detailed results.
            return true;
        }
    }
}
