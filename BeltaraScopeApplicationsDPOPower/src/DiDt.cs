/*
 * Adds a di/dt (current slope) switching-analysis measurement to the scope application. The
 * constructor registers the measurement's plot types, configuration and result types, and its
 * current source. Execute reads the edge options (percentage or absolute reference levels plus
 * hysteresis) and the global probe and cursor-gating settings into a Settings bag. It then runs a
 * new didtAlgorithmPWR and copies the per-edge values and edge index arrays into the
 * RiseFallEdgesResults. That algorithm object, kept in measObj, is the shared state read later by
 * RunPlots and LinkCursorOnScope. PreExecute applies the expression from GetMathExpression on the
 * channel given to SetMathChannel, and ClearScopeParameters removes it.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Support;
    using Beltara.Scope.Applications.Common.Interfaces;

    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.Controller;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using System.Collections;
    using System.Reflection;
    using Beltara.Scope.Support.Achilles;
    using Beltara.Scope.Applications.Common.UserInterface;

    /// <summary>
    /// This class is an placehold for taking the measurement class and put here to properly 
    /// expose the functionality through the user interface
    /// </summary>
    [Location(5, 0)]
    public class DiDt : BaseBeltaraMeasurement
    {
        #region Constructors 

        /// <summary>
        /// Initializes a new instance of the DiDt class.
        /// </summary>
        public DiDt()
            : base()
        {
            // The display name and the PI name are set to the same text.
            mMeasurementName = "di/dt";
            mMeasurementPIName = "di/dt";

            // isMathApplicable marks the measurement as one that uses a scope math channel, which
            // GetMathExpression and PreExecute supply.
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;
            isMathApplicable =true;

            // Both time-trend entries share PlotType.TimeTrend and differ only by display name.
            // RunPlots and PlotMappedName match on these exact strings, so renaming one means
            // changing them too.
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Rise Edge(s)-Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.TimeTrend, "Fall Edge(s)-Time Trend"));
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.Histogram, "Histogram"));
            }

            //Clear the base class selected sources and add current source channel.
            if (mSelectedSources != null)
            {
                // Whatever sources the base constructor added are dropped, leaving only the
                // current source taken from the deskew probe list. GetMathExpression and
                // LinkCursorOnScope later read it as mSelectedSources[0].
                mSelectedSources.Clear();
                this.SetCurrentSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList); 
            }

            // Order matters here: GetConfigPanel stores IndexOf(configType) as ActiveConfigIndex,
            // so DiDtOptions is index 0 and Global is index 1.
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(ConfigurationType.DiDtOptions);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            // Both result types are served by GetResultsPanel, each with its own cached panel.
            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
                 
            }

            // This single entry is MeasConfigurationData[0], read by GetConfigPanel, by
            // PropertyValuesToString, and by Execute, which casts it back to
            // OptionConfigWithRefHighAndLow.
            if (this.MeasConfigurationData != null)
            {
                this.MeasConfigurationData.Add(new OptionConfigWithRefHighAndLow(ConfigurationType.DiDtOptions));
            }

            // This entry is MeasResultData[0], refilled by Execute and bound to both results
            // panels.
            if (this.MeasResultData != null)
            {
                this.MeasResultData.Add(new RiseFallEdgesResults());
            }

            // GetConfigPanel builds nothing unless mlistPanelControls and mHandleConfigPanel are
            // non-null, so they are created here. The results panels share the same creator.
            mconfigpanelCreator = new BaseUICreator();
            mlistPanelControls = new List<Control>();
            mHandleConfigPanel = new Control();
            listResultsPanelControls = new List<Control>();
            _mHandleResultsPanel = new Control();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
        }

        #endregion

        #region Variables 

        private const String CLASS_NAME = "DiDt";

        /// <summary>
        /// Cached options panel: built on first request, rebuilt in place on later ones.
        /// </summary>
        UserControl _mDiDtUc = null;
        UserControl mMeasResUC = null;

        /// <summary>
        /// Control list and handle passed by ref to the UI creator when the detailed results panel
        /// is built or rebuilt.
        /// </summary>
        List<Control> listResultsPanelControls = null;
        Control _mHandleResultsPanel = null;

        /// <summary>
        /// The "More" results panel, with its own control list and handle below, cached the same
        /// way as the detailed panel.
        /// </summary>
        UserControl mMeasResMoreUC = null;

        List<Control> listResultsPanelControlsMore = null;
        Control _mHandleResultsMorePanel = null;

        /// <summary>
        /// Algorithm from the latest run that went ahead. Execute replaces it, and RunPlots and
        /// LinkCursorOnScope read its arrays. It is null until Execute first gets past the stop
        /// check.
        /// </summary>
        didtAlgorithmPWR measObj;
        #endregion

        #region Properties 
        #endregion

        #region Public Methods 

        /// <summary>
        /// Builds the math expression from the first selected source's name and stores it in
        /// mMathExpression for PreExecute and ClearScopeParameters. At least one source must be
        /// selected.
        /// </summary>
        public override string GetMathExpression()
        {
            string inputUnits = mSelectedSources[0].SourceName.ToString();
            string outputExpression = string.Empty;
            // A name containing "ref" in any case is treated as a reference waveform and gets
            // plain DIFF. Other sources are wrapped in AVG, so source CH3 yields "AVG(DIFF(CH3))".
            if (!inputUnits.ToLower().Contains("ref"))
            {
                outputExpression = "AVG(DIFF(" + inputUnits + "))";
            }
            else
            {
                outputExpression = "DIFF(" + inputUnits + ")";
            }

            mMathExpression = outputExpression;
            return mMathExpression;
        }

        /// <summary>
        /// Sets the assigned math channel
        /// </summary>
        public override void SetMathChannel(string channel)
        {
            // PreExecute writes the expression to this channel, and ClearScopeParameters clears it
            // from the same channel.
            this.AssignedMathChannel = channel;
        }
     

        /// <summary>
        /// GetConfigPanel method.
        /// </summary>
        /// <returns>UserControl</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            // Stays null for any config type other than the two handled, or when the holder
            // objects are null.
            UserControl uc = null;
            if ((this.mlistPanelControls != null) && (this.mHandleConfigPanel != null))
            {
                switch (configType)
                {
                    case  ConfigurationType.DiDtOptions:
                  
                    // The first request builds the panel from MeasConfigurationData[0]. Later
                    // requests rebuild the existing panel through the same ref holders instead of
                    // creating a new one.
                    if (_mDiDtUc == null)
                    {
                        _mDiDtUc = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref _mDiDtUc, ref mlistPanelControls, ref this.mHandleConfigPanel);
                    }
                    else
                    {
                        _mDiDtUc = mconfigpanelCreator.RecreateConfigPanelUI(ref _mDiDtUc, ref mlistPanelControls, ref this.mHandleConfigPanel);
                    }
                    uc = _mDiDtUc;
                    break;

                        case ConfigurationType.Global:
                        // The global panel is created anew on each request and not cached.
                        uc = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;

                }
            }
            // Set even when no panel was produced; a type missing from mSupportedConfigurations
            // gives -1.
            this.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);

            return uc;
        }

        /// <summary>
        /// GetResultsPanel method.
        /// </summary>
        /// <returns>UserControl</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl uc = null;
            // Results panels are offered only after a Success status. Stopped, NotAvailable, Error
            // and None all return null.
            if (this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.More:

                        // The More panel is cached like the options panel: created once, then
                        // rebuilt through RecreateConfigPanelUI.
                        if (mMeasResMoreUC == null)
                        {
                            mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0], ref mMeasResMoreUC, ref this.listResultsPanelControlsMore, ref this._mHandleResultsMorePanel);

                        }
                        else
                        {
                            mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref this.listResultsPanelControlsMore, ref this._mHandleResultsMorePanel);
                        }
                        uc = mMeasResMoreUC;
                        break;

                        case ResultsType.DetailedResults:
                        if (mMeasResUC == null)
                        {
                            mMeasResUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0], ref mMeasResUC, ref this.listResultsPanelControls, ref this._mHandleResultsPanel);
                         
                        }
                        else
                        {
                            // Only this branch calls ResultsUpdated on the result data after
                            // rebuilding. The More branch does not.
                            mMeasResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResUC, ref this.listResultsPanelControls, ref this._mHandleResultsPanel);
                            this.MeasResultData[0].ResultsUpdated();
                        }
                        uc = mMeasResUC;
                        break;
                }
            }
            return uc;
        }

        /// <summary>
        /// Maps one measured edge to the two scope cursors and, optionally, a zoom around it.
        /// cursors[0] true selects rising edges and false selects falling edges. positions[0] is
        /// the edge number used to index the begin and end arrays, so 2 picks the third edge. The
        /// edge arrays come from measObj, so a prior Execute is needed.
        /// </summary>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink, CursorPosition pos)
        {
            // Cursor linking only runs in SingleRun or FreeRun sequence mode; in any other mode the
            // call does nothing.
            if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.FreeRun)
            {
            // A removal request acts only while a link is active. It turns the cursors off, then
            // the zoom if one was set, and returns without linking again.
            if(removeLink && cursorLinked)
            {
                ScopeUtility.SetCursorStatus("OFF");
                cursorLinked = false;
                if(cursorZoomed)
                {
                    ScopeUtility.SetZoomState("OFF");
                    cursorZoomed = false;
                }
                return;
            }

            // Any null array leaves the scope unchanged.
            if(cursors == null || sources == null || positions == null)
                return;

            // This writes into the caller's array, forcing its first entry to 0.
            sources[0] = 0; // only attach to main sources

            double[] select;
            double[] select2;
            double horCur1Value;
            double horCur2Value;
            double horPos;
            // This starting value is always overwritten by the calculation below.
            double horZoomScale = 100;
            double cur1Val;
            double cur2Val;

            if(cursors[0])
            {
                select = measObj.RiseEdgeBeginArray;
                select2 = measObj.RiseEdgeEndArray;
                // Begin and end entries are sample indices. Casting to int drops any fractional
                // part before they are used as positions.
                cur1Val = (int)select[(int)positions[0]];
                cur2Val = (int)select2[(int)positions[0]];
            }
            else
            {
                select = measObj.FallEdgeBeginArray;
                select2 = measObj.FallEdgeEndArray;
                cur1Val = (int)select[(int)positions[0]];
                cur2Val = (int)select2[(int)positions[0]];
            }

            // The base helper converts the sample indices to cursor positions on source 0 before
            // the indices are rescaled below.
            horCur1Value = GetVerticalCursorPosition(cur1Val, 0);
            horCur2Value = GetVerticalCursorPosition(cur2Val, 0);

            // Indices become percentages of the record length. For example, begin 2000 and end
            // 2500 in a 10000-sample record give 20 and 25.
            cur1Val = (cur1Val * 100) / this.recordLengths[0];
            cur2Val = (cur2Val * 100) / this.recordLengths[0];

            // With 20 and 25, the zoom centre is 22.5 percent and the scale is 100 / 5 = 20,
            // divided by 4 to give 5.
            horPos = (cur1Val + cur2Val)/2.0f;
            horZoomScale = (100 / (cur2Val - cur1Val));
            horZoomScale = horZoomScale / 4;

            // Cursors are placed in split mode on WFMsources[0]. cursorLinked is set so a later
            // removeLink call turns them off.
            ScopeUtility.SetCursorStatus("ON");
            ScopeUtility.SetCursorSources(this.WFMsources[0], true, true);
            ScopeUtility.SetCursorFunction("CURSORsplit");
            ScopeUtility.SetCursor1Position(horCur1Value);
            ScopeUtility.SetCursor2Position(horCur2Value);
            cursorLinked = true;

            if (zoom)
            {
                // Zoom goes on, centred on the edge, with vertical scale 1 and position 0 on the
                // selected source. cursorZoomed is recorded so that removal also turns the zoom
                // off.
                ScopeUtility.SetZoomState("ON");
                ScopeUtility.SetZoomHorPositionPerc(horPos);
                ScopeUtility.SetZoomHorScale(horZoomScale);
                ScopeUtility.StZoomVerticalScale((int)mSelectedSources[0].SourceName , 1);
                ScopeUtility.SetZoomVertPosition(0 ,(int)mSelectedSources[0].SourceName);
                cursorZoomed = true;
            }

        }
    }
        /// <summary>
        /// Apply Pre Execute stage on scope.
        /// </summary>
        /// <returns>Status of execution</returns>
        public override bool PreExecute()
        {
            // Failures are logged and swallowed, and true is returned in every case.
            // ScopeParametersChanged is set only if the apply call did not throw, so
            // ClearScopeParameters undoes only an expression that was applied.
            try
            {
                ScopeUtility.ApplyMathExpression(AssignedMathChannel, mMathExpression);                   
                ScopeParametersChanged = true;

            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
            }

            return true;
        }
        
        /// <summary>
        /// Remove changes applied on scope during measurement.
        /// </summary>
        public override void ClearScopeParameters()
        {
            {
                // The flag is reset only after a successful clear. If clearing throws, the flag
                // stays set and a later call tries again.
                if (this.ScopeParametersChanged)
                {
                    try
                    {
                        ScopeUtility.ClearMathExpression(AssignedMathChannel, mMathExpression);
                        this.ScopeParametersChanged = false;
                    }
                    catch (Exception ex)
                    {
                        DebugTracer.WriteError(this.GetType().ToString(), "ClearScopeParameters", ex.Message);
                    }
                }
            }
        }
        
        /// <summary>
        /// Method to execute the measurement on the input waveforms
        /// </summary>
        /// <param name="inputWFMs">Input waveforms</param>
        /// <param name="status">Status of the execution</param>
        /// <returns>Result collection</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // rColl starts empty with status None. If a stop is already requested, that empty
            // collection is returned with status None.
            DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Entry");
            IResultCollection rColl = new ResultCollection();
            status = ResultStatus.None;
            DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Stop - " + this.IsStopRequested().ToString());
            // Only proceed if stop has not been requested
            if (!this.IsStopRequested())
            {
                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Stop - " + this.IsStopRequested().ToString());
                // A new algorithm object is created on every run that goes ahead, so the edge arrays
                // used later by RunPlots and LinkCursorOnScope belong to the results shown.
                measObj = new didtAlgorithmPWR();

                // If the first configuration is not the option type, no measurement runs: status
                // becomes Error and the empty collection is returned.
                OptionConfigWithRefHighAndLow optionConfig = this.MeasConfigurationData[0] as OptionConfigWithRefHighAndLow;
                if (optionConfig != null)
                {
                    string refLevelType = optionConfig.EdgeSourceUnit;
                    double refLevelMid, refLevelHigh, refLevelLow, hysteresis;

                    // Only the exact text "Percentage" selects the percentage fields. Any other
                    // unit value, null included, falls to the absolute fields.
                    if (refLevelType == "Percentage")
                    {
                        refLevelMid = optionConfig.RefLevelPercentage;
                        refLevelHigh = optionConfig.RefHighPercentageValue;
                        refLevelLow = optionConfig.RefLowPercentageValue;
                        hysteresis = optionConfig.HysteresisValuePercentage;
                    }
                    else
                    {
                        refLevelMid = optionConfig.RefLevelAbsolute;
                        refLevelHigh = optionConfig.RefHighAbsoluteValue;
                        refLevelLow = optionConfig.RefLowAbsoluteValue;
                        hysteresis = optionConfig.HysteresisValueAbsolute;
                    }

                    // refLevelType carries the raw unit string, so the algorithm sees which set of
                    // levels was chosen.
                    ISettings settings = new Settings();
                    settings["reflevelhigh"] = refLevelHigh;
                    settings["reflevellow"] = refLevelLow;
                    settings["refLevelType"] = refLevelType;
                    settings["refLevelMid"] = refLevelMid;
                    settings["hysteresis"] = hysteresis;

                    INormalizedVector inputData = inputWFMs[0];
                    MeasurementGlobalConfiguration MeasGlobalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                    // Without cursor gating, the window runs from 1 to the sample count. With
                    // gating on, both ends come from the scope's current cursor positions.
                    double cur1 = 1; double cur4 = Convert.ToDouble(inputData.Count);
                    bool iscursor = false;
                    if (MeasGlobalConfig.CursorGating.Equals(CursorGating.ON))
                    {
                        iscursor = true;
                        cur1 = ScopeUtility.GetCursor1Position();
                        cur4 = ScopeUtility.GetCursor2Position();
                    }

                    settings["iscursor"] = iscursor;
                    settings["cursor1position"] = cur1;
                    settings["cursor2position"] = cur4;

                    // Probe type, transfer impedance, scale factor, range and current channel are
                    // copied from the global probe settings.
                    measObj.ProbeType = MeasGlobalConfig.ProbeSetting.CurrentProbe.ToString();
                    measObj.ShuntTransferImpedence = MeasGlobalConfig.ProbeSetting.TransferImpedance;
                    measObj.ProbeScaleFactor = MeasGlobalConfig.ProbeSetting.ScaleFactor;
                    measObj.Am503sType = MeasGlobalConfig.ProbeSetting.ProbeType;
                    measObj.Am503sRange = MeasGlobalConfig.ProbeSetting.Range;
                    measObj.CurrentChannel = MeasGlobalConfig.ProbeSetting.CurrentSource;

                    try
                    {
                        // CheckLevels sees the same settings and inputs before the algorithm runs.
                        // An exception from it or from the algorithm lands in the catch with
                        // status Error.
                        this.CheckLevels(settings, inputWFMs);
                        rColl = new ResultCollection();
                        measObj.CurrentWaveform = inputData;
                        measObj.Settings = settings;

                        // The cancellation token lets a stop end the run early. The stop check
                        // that follows then reports Stopped instead of Success.
                        measObj.Execute(this.measurementCancellationTokenSource);
                        rColl = measObj.Output;

                        if (IsStopRequested())
                        {
                            status = ResultStatus.Stopped;
                        }
                        else
                        {
                            status = ResultStatus.Success;
                        }

                        DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Results - " + this.IsStopRequested().ToString());
                    }
                    catch (Exception ex)
                    {
                        status = ResultStatus.Error;
                        DebugTracer.WriteDebug(typeof(DiDt).ToString(), "Execute", ex.ToString());
                        // The exception message is expected to hold a numeric error code. Any
                        // other message is reported as the generic code 100.
                        this.NotifyError(ex);
                    }
                    finally
                    {
                        // detailedStatus is created once and then reused on later runs.
                        if (this.detailedStatus == null)
                        {
                            this.detailedStatus = new MeasurementResultStateDetails();
                        }

                        // A null collection or a NaN mean is reported as NotAvailable with an empty
                        // collection. This takes precedence over a stop request, so the edge
                        // results are not refreshed.
                        if (rColl == null || Double.IsNaN(rColl.Mean))
                        {
                            status = ResultStatus.NotAvailable;
                            rColl = new ResultCollection();
                            DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                        }
                        else if (this.IsStopRequested())
                        {
                            // In FreeRun mode a stop request leaves the status as set in the
                            // try block, and the detailed edge results are not refreshed.
                            if (measSequnceMode != SequenceMode.FreeRun)
                            {
                                if (rColl.Count == 0)
                                {
                                    rColl = new ResultCollection();
                                }
                                status = ResultStatus.Stopped;
                                this.detailedStatus.Result = status;
                            }
                        }
                        else
                        {
                            DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                            // Rising and falling edges share one numbering and alternate. If the
                            // first edge rises, rises get 1, 3, 5 and falls get 2, 4, 6. Otherwise
                            // falls get 1, 3, 5 and rises get 2, 4, 6.
                            int RiseIndex = 0;
                            int FallIndex = 1;

                            if (measObj.firstedgeRising)
                            {
                                RiseIndex = 1;
                                FallIndex = 2;
                            }
                            else
                            {
                                RiseIndex = 2;
                                FallIndex = 1;
                            }

                            // The result object is cleared before refilling, so edges from an
                            // earlier run do not remain.
                            RiseFallEdgesResults rslt = MeasResultData[0] as RiseFallEdgesResults;
                            rslt.MeasurementName = this.MeasurementDisplayName;
                            rslt.ClearUpResults(ClearType.Clear, this.MeasurementDisplayName);
                            rslt.Units = "A/s";

                            for (int i = 0; i < measObj.risingEdgesValues.Length; i++)
                            {
                                rslt.AddRiseFallEdgesResults(EdgesType.Rising, RiseIndex, measObj.risingEdgesValues[i]);
                                RiseIndex = RiseIndex + 2;
                            }

                            for (int i = 0; i < measObj.fallingEdgesValues.Length; i++)
                            {
                                rslt.AddRiseFallEdgesResults(EdgesType.Falling, FallIndex, measObj.fallingEdgesValues[i]);
                                FallIndex = FallIndex + 2;
                            }

                            // The edge index arrays, record length and edge source are stored with
                            // the results next to the per-edge values.
                            rslt.RiseEdgeBeginIndexArray = measObj.RiseEdgeBeginArray;
                            rslt.RiseEdgeEndIndexArray = measObj.RiseEdgeEndArray;
                            rslt.FallEdgeBeginIndexArray = measObj.FallEdgeBeginArray;
                            rslt.FallEdgeEndIndexArray = measObj.FallEdgeEndArray;
                            rslt.RecordLength = (int)inputData.Count;
                            rslt.EdgeChannel = inputWFMs[0].SourceName;
                        }

                        // This part of the finally block runs on every path, errors included. It
                        // publishes the status and collection, marks Mean, Std and PktoPk as
                        // NotAvailable, updates the summary and starts cursor linking with the
                        // inputs.
                        mMeasurementStatus = status;
                        mResult = rColl;
                        this.detailedStatus.Mean = ResultStatus.NotAvailable;
                        this.detailedStatus.Std = ResultStatus.NotAvailable;
                        this.detailedStatus.PktoPk = ResultStatus.NotAvailable;
                        this.detailedStatus.Result = status;

                        this.mMeasurementStatus = status;
                        this.UpdateExecutionResultSummary();
                        this.InitiateCursorLinking(inputWFMs);
                    }

                    return rColl;
                }
                else
                {
                    status = ResultStatus.Error;
                }
            }

            return rColl;
        }

        public override bool GetConfigsForAutoset()
        {
            // Autoset is asked for at least 10 cycles and a record length capped at 500000, with
            // the record length check enabled. The method returns true in every case.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }
        
        /// <summary>
        /// Clean up method
        /// </summary>
        /// <param name="cleanUpType"></param>
        /// <returns></returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base clear runs first. Status then returns to None and the math expression is
            // removed from the scope. An exception sets status to Error and returns false.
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
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        /// <summary>
        /// Dispatches on the display names registered in the constructor. It returns false for any
        /// other name or when the last status was not Success.
        /// </summary>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool success = false;

            if (plotInfo != null && this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Rise Edge(s)-Time Trend":
                        success = UpdatePlots(plotInfo.DisplayName, measObj.RiseXArr, measObj.risingEdgesValues, "Edge Time", "DiDt Value Magnitude", "s", "A/s");
                    break;
                    case "Fall Edge(s)-Time Trend":
                        // The fall trend plots FallingPlotArray, an array separate from the
                        // fallingEdgesValues that Execute stores in the results.
                        success = UpdatePlots(plotInfo.DisplayName, measObj.FallXArr, measObj.FallingPlotArray, "Edge Time", "DiDt Value Magnitude", "s", "A/s");
                    break;
                    case "Histogram":
                        success = UpdatePlots(plotInfo.DisplayName, measObj.HistXArray, measObj.HistYArray, "di/dt Values", "Frequency", "A/s", "");
                    break;
                }
            }
            return success;
        }

        #region Protected Methods 
        /// <summary>
        /// The Dispose method performs application-defined tasks associated with
        /// freeing, releasing, or resetting resources.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag keeps repeat calls from acting twice. Panels, control lists and
            // handles are freed, and the math expression removed, only when disposing is true. The
            // base Dispose is called either way.
            if (!this.disposed)
            {
                if (disposing)
                {
                    base.DisposeUserControl(_mDiDtUc);
                    base.DisposeUserControl(mMeasResUC);
                    base.DisposeUserControl(listResultsPanelControls);

                    base.DisposeUserControl(_mHandleResultsPanel);

                    base.DisposeUserControl(mMeasResMoreUC);
                    base.DisposeUserControl(listResultsPanelControlsMore);

                    base.DisposeUserControl(_mHandleResultsMorePanel);

                    this.ClearScopeParameters();
                }

                base.Dispose(disposing);
            }
        }
        #endregion

        #region Private Methods 

        protected override string PropertyValuesToString(StringBuilder builder)
        {
            // Adds the source and edge unit to the report, then the reference level and hysteresis
            // for the chosen unit. A unit other than Percentage or Absolute adds only the first
            // two entries.
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this,true);
                IConfiguration confi=UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder,confi, "EdgeSourceUnit",true);

                var dataValue = confi.GetProperty("EdgeSourceUnit") as string;
                if (dataValue.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, confi, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, confi, "HysteresisValuePercentage", false);
                }
                else if (dataValue.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, confi, "RefLevelAbsolute",true);
                    UtilityClass.AddConfigForReport(builder, confi , "HysteresisValueAbsolute", false);
                }


            }

            // With a null builder, the method returns an empty string.
            string logString = string.Empty;

            if (builder != null)
            {
                logString = builder.ToString();
            }
            return logString;
        }

        public override bool HasDetailedResults()
        {
            // Always true, matching the DetailedResults type registered in the constructor.
            return true;
        }

        public override string PlotMappedName(string plotname)
        {
            // Matching is a case-insensitive substring test, checked in the order rise, fall,
            // histogram, and the first match wins. "RiseEdgeTrend" maps to the rise trend, and a
            // name matching none of them gives an empty string.
            if (plotname.ToLower().Contains("riseedge"))
            {
                return "Rise Edge(s)-Time Trend";
            }

            if (plotname.ToLower().Contains("falledge"))
            {
                return "Fall Edge(s)-Time Trend";
            }

            if (plotname.ToLower().Contains("histogram"))
            {
                return "Histogram";
            }

            return string.Empty;
        }
        #endregion

        #endregion
    }
}
