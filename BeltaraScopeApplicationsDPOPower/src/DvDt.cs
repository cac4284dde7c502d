/*
 * Measures the slope (dv/dt) of a voltage waveform's rising and falling edges and wires that
 * measurement into the scope application's configuration, results, plot, report and cursor-linking
 * framework. Before a run, GetMathExpression builds a differentiating expression and PreExecute
 * loads it onto the assigned math channel. Execute feeds the waveform and the level and cursor
 * settings to a new dvdtAlgorithmPWR object. It then copies the per-edge values into the shared
 * RiseFallEdgesResults entry. That algorithm object stays in a field, so RunPlots and
 * LinkCursorOnScope read the arrays from the most recent Execute. ClearScopeParameters and Dispose
 * remove the math expression again, using the ScopeParametersChanged flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    #region DvDt Class

    /// <summary>
    /// Implements the measurement's specific behavior.
    /// </summary>
    [Location(4, 0)]
    public class DvDt : BaseBeltaraMeasurement
    {
        #region Data
        /// <summary>
        /// Name written to the debug trace when Execute catches an exception.
        /// </summary>
        private const string CLASS_NAME = "DvDt";
        /// <summary>
        /// Options configuration panel: it is built on the first GetConfigPanel request and rebuilt
        /// on later ones.
        /// </summary>
        UserControl _mDvDtUc = null;
        /// <summary>
        /// Detailed results panel, plus the control list and handle control that the UI creator
        /// fills through ref parameters when it builds or rebuilds the panel.
        /// </summary>
        UserControl mMeasResUC = null;
        List<Control> listResultsPanelControls = null;
        private Control _mHandleResultsPanel;

        /// <summary>
        /// The same three pieces for the More results panel. They are kept apart from the detailed
        /// set so that the two panels never share controls.
        /// </summary>
        UserControl mMeasResMoreUC = null;
        List<Control> listResultsPanelControlsMore = null;
        private Control _mHandleResultsMorePanel;
        /// <summary>
        /// Algorithm object from the last Execute. It stays null until the first run, and RunPlots
        /// and LinkCursorOnScope read its edge arrays.
        /// </summary>
        private dvdtAlgorithmPWR measObj;
        #endregion

        #region Methods
        /// <summary>
        /// Constructor of the DvDt class.
        /// </summary>
        public DvDt()
        {
            //Initializing the base class all members.
            this.mMeasurementName = "dv/dt";
            // The same text is used for the display name and the PI name.
            this.mMeasurementPIName = "dv/dt";
            this.mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;
            // Marks the measurement as running through a scope math channel, which
            // GetMathExpression, SetMathChannel and PreExecute then set up.
            this.isMathApplicable = true;
            /* Supported Plot types -- Filling the Listed data */
            if (mSuportedPlotTypes != null)
            {

                // RunPlots and PlotMappedName match these display strings exactly, so renaming one
                // here means changing it in both places.
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Rise Edge(s)-Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Fall Edge(s)-Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.Histogram, "Histogram"));
            }


            /*
             * Select the input sources -- Filling list of DefaultSource type
             */

            if (mSelectedSources != null)
            {
                // Clears any default sources before the voltage source is chosen from the probe
                // list in the global deskew configuration.
                mSelectedSources.Clear();
                base.SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            /*
             * Select the number of configuration tabs required -- Adding elements to list enum element
             */
            if (mSupportedConfigurations != null)
            {
                // The order of this list sets the index that GetConfigPanel stores in
                // ActiveConfigIndex.
                mSupportedConfigurations.Add(ConfigurationType.DvDtOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            /*
             * Addition of configuration data based on the supported configuration tabs
             */
            if (this.MeasConfigurationData != null)
                this.MeasConfigurationData.Add(new OptionConfigWithRefHighAndLow(ConfigurationType.DvDtOptions));

            /*
             * Select the number of result tabs required --
             */
            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
            // Execute, GetResultsPanel and the panel builders all use element 0 of MeasResultData,
            // so this must remain the first entry.
            if (this.MeasResultData != null)
                this.MeasResultData.Add(new RiseFallEdgesResults());

            /*
             * Create the interface so that the BaseUICreator can reuse
             */
            mconfigpanelCreator = new BaseUICreator();
            // The list and handle controls are created empty here so that GetConfigPanel's null
            // check passes. The UI creator fills them later by reference.
            mlistPanelControls = new List<Control>();
            mHandleConfigPanel = new System.Windows.Forms.Control();

            listResultsPanelControls = new List<Control>();
            _mHandleResultsPanel = new System.Windows.Forms.Control();

            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new System.Windows.Forms.Control();
        }

        /// <summary>
        /// Builds the math expression that differentiates the selected source.
        /// </summary>
        /// <returns>The math expression</returns>
        public override string GetMathExpression()
        {
            // Only the first selected source is used. Sources whose name contains "ref" (in any
            // case) get a plain DIFF, and all others are wrapped in AVG. For example, a source
            // named CH1 gives "AVG(DIFF(CH1))" and REF2 gives "DIFF(REF2)".
            string sourceName = mSelectedSources[0].SourceName.ToString();
            string expression = string.Empty;
            if (!sourceName.ToLower().Contains("ref"))
            {
                expression = "AVG(DIFF(" + sourceName + "))";
            }
            else
            {
                expression = "DIFF(" + sourceName + ")";
            }
            // The stored expression is what PreExecute applies and ClearScopeParameters removes,
            // so this method has to run before PreExecute.
            mMathExpression = expression;
            return mMathExpression;
        }

        /// <summary>
        /// Sets the math channel assigned to this measurement.
        /// </summary>
        /// <param name="channel">The math channel</param>
        public override void SetMathChannel(string channel)
        {
            // PreExecute and ClearScopeParameters use this as the target channel for the
            // expression.
            this.AssignedMathChannel = channel;
        }

        #region Abstract Method Implementation

        /// <summary>
        /// Method that returns the IConfigurationPanel object for a given configuration type.
        /// </summary>
        /// <param name="configType">The configuration type needed.</param>
        /// <returns>The IConfigurationPanel object for the given configType.</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl retPanel = null;
            // If the list or handle control were ever null, no panel is built and the method
            // returns null.
            if (this.mlistPanelControls != null && this.mHandleConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigurationType.DvDtOptions:

                        // The first request builds the panel from configuration entry 0. Later
                        // requests rebuild the same UserControl from the stored control list, so
                        // the user's edits stay in place.
                        if (_mDvDtUc == null)
                        {

                            _mDvDtUc = mconfigpanelCreator.CreateConfigpanelUI(configType,
                                this.MeasConfigurationData[0], ref _mDvDtUc, ref mlistPanelControls,
                                ref mHandleConfigPanel);
                        }
                        else
                        {

                            _mDvDtUc = mconfigpanelCreator.RecreateConfigPanelUI(ref _mDvDtUc,
                                ref mlistPanelControls, ref mHandleConfigPanel);

                        }
                        retPanel = _mDvDtUc;

                        break;
                    case ConfigurationType.Global:
                        // A new global panel is requested on every call, without caching.
                        retPanel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                    default:
                        break;
                }
            }
            // This runs even when no panel was produced. A type that is not in
            // mSupportedConfigurations sets the index to -1.
            this.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return retPanel;
        }
        /// <summary>
        /// Returns null unless the last Execute ended in Success, and also for any results type
        /// other than More or DetailedResults. Each panel is built once and rebuilt on later calls,
        /// in the same way as GetConfigPanel.
        /// </summary>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retPanel = null;
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                        case ResultsType.More:
                        if (mMeasResMoreUC == null)
                        {
                            mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(resultsType,
                               this.MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore,
                                ref _mHandleResultsMorePanel);
                        }
                        else
                        {
                            mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC,
                                ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);



                        }
                        retPanel = mMeasResMoreUC;


                        break;

                    case ResultsType.DetailedResults:

                        if (mMeasResUC == null)
                        {
                            mMeasResUC = mconfigpanelCreator.CreateResultspanelUI(resultsType,
                               this.MeasResultData[0], ref mMeasResUC, ref listResultsPanelControls,
                                ref _mHandleResultsPanel);
                        }
                        else
                        {
                            mMeasResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResUC,
                                ref listResultsPanelControls, ref _mHandleResultsPanel);



                        }


                        // Only the DetailedResults panel pushes the result data to its controls on
                        // each request.
                        this.MeasResultData[0].ResultsUpdated();


                        retPanel = mMeasResUC;

                        break;


                }

            }
            return retPanel;

        }

        /// <summary>
        /// Loads the math expression onto the assigned channel before acquisition. The flag is set
        /// only if the call does not throw, so ClearScopeParameters then knows there is something
        /// to undo. The method returns true even when applying fails; the failure is only traced.
        /// </summary>
        public override bool PreExecute()
        {
            try
            {

                ScopeUtility.ApplyMathExpression(this.AssignedMathChannel, mMathExpression);
                ScopeParametersChanged = true;
            }
            catch (Exception ex)
            {
                Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
            }
            return true;
        }
        /// <summary>
        /// Removes the math expression only if PreExecute applied it. The flag is reset only on
        /// success, so a failed clear is tried again on the next call.
        /// </summary>
        public override void ClearScopeParameters()
        {
            if (ScopeParametersChanged)
            {
                try
                {

                    ScopeUtility.ClearMathExpression(this.AssignedMathChannel, mMathExpression);
                    ScopeParametersChanged = false;
                }
                catch (Exception ex)
                {
                    Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteError(this.GetType().ToString(), "ClearScopeParameters", ex.Message);
                }
            }
        }


        /// <summary>
        /// Runs the slope algorithm on the first input waveform. If configuration entry 0 is not an
        /// OptionConfigWithRefHighAndLow, the method returns null with status Error. Otherwise it
        /// always returns a collection, possibly empty, and publishes status, summary and cursor
        /// links through the finally block.
        /// </summary>
        public override IResultCollection Execute(IList<Beltara.Scope.Support.INormalizedVector> inputWFMs, out ResultStatus status)
        {

            // A new algorithm instance is made for every run. Plots and cursor linking read this
            // instance afterwards, so they always show the last run.
            measObj = new dvdtAlgorithmPWR();
            OptionConfigWithRefHighAndLow config = MeasConfigurationData[0] as OptionConfigWithRefHighAndLow;
            if (config != null)
            {
                ISettings settings = new Settings();
                IResultCollection results = new ResultCollection();
                string refLevelType = config.EdgeSourceUnit;
                double refLevelMid;
                double refHighLevel;
                double refLowLevel;
                double hystVal;

                // Any unit other than "Percentage" selects the absolute values here. The report
                // method, by contrast, checks for "Absolute" by name.
                if (refLevelType == "Percentage")
                {
                    refLevelMid = config.RefLevelPercentage;
                    refHighLevel = config.RefHighPercentageValue;
                    refLowLevel = config.RefLowPercentageValue;
                    hystVal = config.HysteresisValuePercentage;
                }
                else
                {
                    refLevelMid = config.RefLevelAbsolute;
                    refHighLevel = config.RefHighAbsoluteValue;
                    refLowLevel = config.RefLowAbsoluteValue;
                    hystVal = config.HysteresisValueAbsolute;
                }

                settings["reflevelhigh"] = refHighLevel;
                settings["reflevellow"] = refLowLevel;
                settings["refLevelType"] = refLevelType;
                settings["refLevelMid"] = refLevelMid;
                settings["hysteresis"] = hystVal;

                INormalizedVector inputsignal = inputWFMs[0];



                MeasurementGlobalConfiguration measGlbConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                // Without cursor gating, the gate covers the whole record, from 1 up to the sample
                // count. With gating on, the current scope cursor positions replace these bounds.
                double cursor1position = 1.0;
                double cursor2position = inputsignal.Count;
                bool iscursor = false;
                if (measGlbConfig.CursorGating.Equals(CursorGating.ON))
                {
                    iscursor = true;
                    cursor1position = ScopeUtility.GetCursor1Position();
                    cursor2position = ScopeUtility.GetCursor2Position();

                }

                settings["iscursor"] = iscursor;
                settings["cursor1position"] = cursor1position;
                settings["cursor2position"] = cursor2position;



                // The current-probe settings from the global configuration are copied onto the
                // algorithm before it runs.
                measObj.ProbeType = measGlbConfig.ProbeSetting.CurrentProbe.ToString();

                measObj.ShuntTransferImpedence = measGlbConfig.ProbeSetting.TransferImpedance;
                measObj.ProbeScaleFactor = measGlbConfig.ProbeSetting.ScaleFactor;
                measObj.Am503sType = measGlbConfig.ProbeSetting.ProbeType;
                measObj.Am503sRange = measGlbConfig.ProbeSetting.Range;
                measObj.CurrentChannel = measGlbConfig.ProbeSetting.CurrentSource;

                // This initial value is overwritten in the try block or the catch block.
                status = ResultStatus.None;


                /*-----------------------------------TRY Execute -------------------------------------*/

                try
                {

                    // The levels are checked before the algorithm runs. An exception thrown here
                    // skips the execution and lands in the catch block.
                    CheckLevels(settings, inputWFMs);
                    measObj.VoltageWaveform = inputsignal;


                    measObj.Settings = settings;
                    measObj.Execute(measurementCancellationTokenSource);
                    // results keeps its initial empty collection if anything before this line
                    // throws.
                    results = measObj.Output;
                    if (IsStopRequested())
                        status = ResultStatus.Stopped;
                    else
                        status = ResultStatus.Success;
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Results - " + IsStopRequested());


                }
                catch (Exception e)
                {
                    status = ResultStatus.Error;
                    DebugTracer.WriteDebug(CLASS_NAME, "Execute", e.ToString());
                    // The exception message is read as a numeric error code. A message that is not
                    // a number is reported as the generic code 100.
                    NotifyError(e);

                }
                finally
                {


                    /*---------------------- FInally - CHECK RESULTS ARE NULL ----------------------------------------*/

                    if (detailedStatus == null)
                        detailedStatus = new MeasurementResultStateDetails();

                    // A null result, or a NaN mean on a run that was not stopped, is treated as an
                    // error, and an empty collection is returned in its place.
                    if (results == null || (double.IsNaN(results.Mean) && IsStopRequested() == false))
                    {

                        status = ResultStatus.Error;
                        results = new ResultCollection();
                    }

                    else if (IsStopRequested())
                    {
                        // In FreeRun mode a stop keeps the status set inside the try block. In
                        // other modes the status is forced to Stopped, and a result with no
                        // entries is replaced by a new empty collection.
                        if (this.measSequnceMode != SequenceMode.FreeRun)
                        {
                            if (results.Count == 0)
                                results = new ResultCollection();
                            status = ResultStatus.Stopped;
                            detailedStatus.Result = status;
                        }
                    }
                    else
                    {
                        DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                        // Edges are numbered in time order by alternating odd and even numbers. If
                        // the first edge is rising, rising edges get 1, 3, 5 and falling edges 2,
                        // 4, 6. Otherwise falling edges get 1, 3, 5 and rising edges 2, 4, 6.
                        int i = 0;
                        int j = 1;
                        if (!double.IsNaN(results.Mean))
                        {
                            if (measObj.firstedgeRising == true)
                            {
                                i = 1;
                                j = 2;
                            }
                            else
                            {
                                i = 2;
                                j = 1;
                            }
                            status = ResultStatus.Success;
                            RiseFallEdgesResults mResult = this.MeasResultData[0] as RiseFallEdgesResults;
                            mResult.MeasurementName = MeasurementDisplayName;
                            // Old rows are cleared before the new edge values are added, so the
                            // detailed panel only shows this run.
                            mResult.ClearUpResults(ClearType.Clear, MeasurementDisplayName);

                            mResult.Units = "V/s";

                            for (int index = 0; index < measObj.risingEdgesValues.Length; index++)
                            {
                                mResult.AddRiseFallEdgesResults(EdgesType.Rising, i, measObj.risingEdgesValues[index]);
                                i = i + 2;


                            }
                            for (int index = 0; index < measObj.fallingEdgesValues.Length; index++)
                            {
                                mResult.AddRiseFallEdgesResults(EdgesType.Falling, j, measObj.fallingEdgesValues[index]);
                                j = j + 2;


                            }

                            // The begin and end sample indices, the record length and the source
                            // are stored with the values, so that the results view can position
                            // each edge.
                            mResult.RiseEdgeBeginIndexArray = measObj.RiseEdgeBeginArray;
                            mResult.RiseEdgeEndIndexArray = measObj.RiseEdgeEndArray;
                            mResult.FallEdgeBeginIndexArray = measObj.FallEdgeBeginArray;
                            mResult.FallEdgeEndIndexArray = measObj.FallEdgeEndArray;
                            mResult.RecordLength =(int) inputsignal.Count;
                            mResult.EdgeChannel = inputWFMs[0].SourceName;

                        }

                    }
                    // The result and status are stored on every path, including errors and stops,
                    // because GetResultsPanel and RunPlots check mMeasurementStatus for Success.
                    this.mResult = results;
                    this.mMeasurementStatus = status;
                    // Mean, Std and PktoPk are always marked NotAvailable. Only the overall result
                    // state carries this run's status.
                    detailedStatus.Mean = ResultStatus.NotAvailable;
                    detailedStatus.Std = ResultStatus.NotAvailable;
                    detailedStatus.PktoPk = ResultStatus.NotAvailable;
                    detailedStatus.Result = status;
                    mMeasurementStatus = status;

                    UpdateExecutionResultSummary();
                    // Cursor linking is started after every run, whatever the outcome.
                    InitiateCursorLinking(inputWFMs);
                }
                return results;
            }

            status = ResultStatus.Error;
            return null;
        }

        /// <summary>
        /// Method to link/unlink cursor on Scope for the given measurement.
        /// </summary>
        /// <param name="cursors">Positions</param>
        /// <param name="sources">Sources. Since cursor linking is not supported for sub measurements
        /// The base measurements have to call cursor linking on all other sub results with result index
        /// in turn and do the cursor linking on top of this.DUe to this sources is a ref
        /// </param>
        /// <param name="positions">The result index in the results array </param>
        /// <param name="zoom"></param>
        /// <param name="removeLink"></param>
        /// <param name="pos"></param>
        /// 
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink, CursorPosition pos)
        {
            //cursor linking is done only if sequence mode is single or reacquire
            if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.FreeRun)
            {
                //if cursor is not linked just return
                if (removeLink == true && cursorLinked == true)
                {
                    // Unlinking turns off the cursors and, if this measurement zoomed, the zoom
                    // too, and then returns without linking anything.
                    ScopeUtility.SetCursorStatus("OFF");
                    cursorLinked = false;

                    //if it was zoomed remove that too
                    if (cursorZoomed == true)
                    {
                        ScopeUtility.SetZoomState("OFF");
                        cursorZoomed = false;

                    }
                    return;
                }

                //At this point we need valid cursor positions to link cursor, hence check for valid cursor positions
                if (cursors == null || sources == null || positions == null)
                    return;

                // This measurement is functional on WFM[0] only. 
                // Source(0) determines the WFM index which has to be taken according to the Sequence of Execution.
                // Results index basically defines the Device Group Index (System Parameter).
                sources[0] = 0;


                // cursors[0] chooses between the rising-edge and falling-edge arrays, and
                // positions[0] is the edge number used to index them. Both arrays come from the
                // last Execute.
                double[] BeginIndexArray;
                double[] EndIndexArray;

                double position1 = 0;
                double position2 = 0;
                double zoompos = 0;
                double zoomscale = 100.0;

                double cursor1IndexPosition;
                double cursor2IndexPosition;
                if (cursors[0])
                {
                    BeginIndexArray = measObj.RiseEdgeBeginArray;
                    EndIndexArray = measObj.RiseEdgeEndArray;
                    cursor1IndexPosition = (int)(BeginIndexArray[(int)positions[0]]);
                    cursor2IndexPosition = (int)(EndIndexArray[(int)positions[0]]);
                }
                else
                {

                    BeginIndexArray = measObj.FallEdgeBeginArray;
                    EndIndexArray = measObj.FallEdgeEndArray;
                    cursor1IndexPosition = (int)(BeginIndexArray[(int)positions[0]]);
                    cursor2IndexPosition = (int)(EndIndexArray[(int)positions[0]]);
                }


                // The sample indices are turned into vertical cursor positions on waveform 0
                // before they are rescaled to percentages below.
                position1 = GetVerticalCursorPosition(cursor1IndexPosition, (int)sources[0]);
                position2 = GetVerticalCursorPosition(cursor2IndexPosition, (int)sources[0]);

                // The sample indices become a percentage of the record length. For example, with a
                // record of 10000 samples and an edge from 2000 to 2500, the cursors sit at 20%
                // and 25%. The zoom is then centered at 22.5%, and its scale is 100 / 5 / 4 = 5,
                // so the edge fills about a quarter of the zoomed view.
                cursor1IndexPosition = (cursor1IndexPosition * 100.0) / recordLengths[0];
                cursor2IndexPosition = (cursor2IndexPosition * 100.0) / recordLengths[0];

                zoompos = ((cursor1IndexPosition + cursor2IndexPosition)) / 2;
                zoomscale = (100.0 / (cursor2IndexPosition - cursor1IndexPosition)) / 4;
       
                // Split cursors are placed on the measured source at the begin and end of the
                // edge.
                ScopeUtility.SetCursorStatus("ON");
                ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                ScopeUtility.SetCursorFunction("CURSORsplit");
                ScopeUtility.SetCursor1Position(position1);
                ScopeUtility.SetCursor2Position(position2);
                cursorLinked = true;

                // When zoom is requested, the horizontal zoom is centered on the edge and the
                // selected source's vertical zoom is set to scale 1 and position 0.
                if (zoom)
                {
                    ScopeUtility.SetZoomState("ON");
                    ScopeUtility.SetZoomHorPositionPerc(zoompos);
                    ScopeUtility.SetZoomHorScale(zoomscale);
                    ScopeUtility.StZoomVerticalScale((int)this.mSelectedSources[0].SourceName, 1);
                    ScopeUtility.SetZoomVertPosition(0, (int)this.mSelectedSources[0].SourceName);
                    cursorZoomed = true;
                }


            }

        }
        /// <summary>
        /// Hook method for configs to be set up the auto set function
        /// </summary>
        /// <returns></returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset is asked for at least 10 cycles, within a record length limit of 500000 that
            // it must check.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000.0;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        /// <summary>
        /// Calls the base clear first, then resets the status so the panels and plots report
        /// nothing, and removes the math expression. An exception marks the status as Error and
        /// returns false.
        /// </summary>
        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
                ClearScopeParameters();
                return true;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }

        }
        #endregion Abstract Method Implementation

        #region Plots Related Methods
        /// <summary>
        /// Run the plots 
        /// </summary>
        /// <param name="plotInfo"></param>
        /// <returns></returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            // Returns false when plotInfo is null, when the last run did not succeed, or when the
            // display name matches none of the three names registered in the constructor.
            bool retVal = false;
            if (plotInfo != null)
            {
                if (mMeasurementStatus == ResultStatus.Success)
                {
                    switch (plotInfo.DisplayName)
                    {

                        case "Rise Edge(s)-Time Trend":
                            {
                                // The rise trend plots risingEdgesValues against RiseXArr.
                                retVal = UpdatePlots(plotInfo.DisplayName, measObj.RiseXArr, measObj.risingEdgesValues, "Edge Time", "DvDt Value Magnitude", "s",
                                    "V/s"); break;
                            }
                        case "Fall Edge(s)-Time Trend":
                            {
                                // The fall trend takes its Y data from FallingPlotArray, not from
                                // fallingEdgesValues, which fills the detailed results.
                                retVal = UpdatePlots(plotInfo.DisplayName, measObj.FallXArr, measObj.FallingPlotArray
,"Edge Time", "DvDt Value Magnitude", "s", "V/s"); break;
                            }
                        case "Histogram":
                            {
                                // The histogram's X axis is in V/s and its Y axis is an unlabeled
                                // count.
                                retVal = UpdatePlots(plotInfo.DisplayName, measObj.HistXArray, measObj.HistYArray,
                                    "dv/dt Values", "Frequency", "V/s", "");

                                break;
                            }

                    }
                }
            }
            return retVal;
        }


        #endregion Plots Related Methods


        /// <summary>
        /// Protected dispose method to dispose unmanaged resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The disposed guard makes repeated calls harmless. Controls are released only on an
            // explicit dispose, while the base dispose runs in both cases.
            if (!disposed)
            {
                if (disposing)
                {

                    base.DisposeUserControl(_mDvDtUc);

                    base.DisposeUserControl(mMeasResUC);

                    base.DisposeUserControl(listResultsPanelControls);


                    base.DisposeUserControl(_mHandleResultsPanel);

                    base.DisposeUserControl(mMeasResMoreUC);

                    base.DisposeUserControl(listResultsPanelControlsMore);


                    base.DisposeUserControl(this._mHandleResultsMorePanel);


                    // Removes any math expression this measurement left on the scope channel.
                    ClearScopeParameters();
                }
                base.Dispose(disposing);
            }
        }



        /// <summary>
        /// Overriden method for use in report geneartion
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            // Adds the source and the unit, then the reference level and hysteresis for the chosen
            // unit. Any unit other than "Percentage" or "Absolute" adds nothing after the unit,
            // and a null builder gives an empty string.
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);

                IConfiguration config = UtilityClass.GetConfiguration("EdgeSourceUnit", MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, config, "EdgeSourceUnit", true);
                string refLevelType = config.GetProperty("EdgeSourceUnit") as string;
                if (refLevelType.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, config, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, config, "HysteresisValuePercentage", false);
                }
                else if (refLevelType.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, config, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, config, "HysteresisValueAbsolute", false);
                }
            }
            string properties = string.Empty;
            if (builder != null)
            {
                properties = builder.ToString();
            }
            return properties;
        }

        /// <summary>
        /// Always reports that detailed results exist, whatever state the last run ended in.
        /// </summary>
        public override bool HasDetailedResults()
        {
            return true;
        }


        /// <summary>
        /// Maps a plot name onto one of the three registered display names using a case-insensitive
        /// substring test, and returns an empty string when none matches. The keys have no spaces,
        /// so "RiseEdgeTrend" maps to the rise plot but "Rise Edge" does not.
        /// </summary>
        public override string PlotMappedName(string plotname)
        {
            if (plotname.ToLower().Contains("riseedge"))
            {
                return "Rise Edge(s)-Time Trend";
            }
            else if (plotname.ToLower().Contains("falledge"))
            {
                return "Fall Edge(s)-Time Trend";
            }

            else if (plotname.ToLower().Contains("histogram"))
            {
                return "Histogram";
            }
            else
            {
                return String.Empty;
            }
        }
        #endregion
    }
    #endregion
}
