/*
 * Measures a device's safe operating area by plotting current against voltage and, when a mask is
 * enabled, counting how many points of that trace hit a user-defined polygon mask. Execute copies
 * the two input waveforms, the cursor gating and the global current-probe settings into a new
 * algorithm object and runs it. With the mask enabled, it then renders an XY plot whose renderer
 * reports the hit count, and that count becomes the status text, the hit table and the value of
 * each result entry. The results panels and RunPlots act only after a run recorded as Success. One
 * overlay plot info and an instance counter are static, so all SOA instances share them, and the
 * overlay is torn down only when the last instance is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.Plots;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Applications.DPOPower.SwitchingAnalysis;
using Beltara.Scope.Support;
using BeltaraVISANet;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Components.VisualComponents.AxisRenderer;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Safe operating area measurement with mask testing
    /// </summary>
    [Location(2, 0)]
    public class SOA : BaseBeltaraMeasurement
    {
        #region PRIVATE MEMBERS

        private const string CLASS_NAME = "SOA";
        /// <summary>
        /// The More results panel is kept as three pieces passed by ref to the UI creator: the user
        /// control, its child control list and a handle control. The detail results and mask config
        /// panels below follow the same pattern, and each set is reused through a Recreate call
        /// after its first creation.
        /// </summary>
        private UserControl mMeasResMoreUC;
        private List<Control> listResultsPanelControlsMore;
        private Control _mHandleResultsMorePanel;
        private UserControl mMeasDetailResUC;
        private List<Control> mlistDetailResultsPanelControls;
        private Control mHandleDetailResultsPanel;
        private IConfiguration mPlotDetailsConfigControl;
        /// <summary>
        /// Counts Success runs whose mask test found hits; it rises by one per such run and is not
        /// reset anywhere in this class.
        /// </summary>
        private int maskFailureCount;
        private UserControl m_maskPanel;
        private Control m_maskPanelControl;
        private List<Control> m_maskPanelControlsList;
        /// <summary>
        /// Hit count from the last rendered plot or mask event; Execute writes it into each result
        /// entry, so it decides between Success and Warning.
        /// </summary>
        private double maskHits;
        /// <summary>
        /// Replaced on every Execute and null before the first one, so RunPlots, UpdatePlotInfo and
        /// UpdateMaskUI, which read it, depend on a run having happened.
        /// </summary>
        private SOAAlgorithmClass measObj;
        /// <summary>
        /// Mask vertices copied from the mask config in Execute; index i of maskx and masky
        /// together form one point, and both are rebuilt only when the mask is enabled and has
        /// values.
        /// </summary>
        private double[] maskx;
        private double[] masky;
        private MaskConfig maskconfig;
        /// <summary>
        /// Linear or log choice read from the mask config on each Execute; any text containing
        /// "lin", in any case, means a linear mask.
        /// </summary>
        private string maskConfigLinearLog;
        /// <summary>
        /// Shared by all SOA instances: created by the first constructor call and disposed when
        /// soaObjectCount returns to 0.
        /// </summary>
        private static IMultiGraphPlotInfo m_overlayPlotInfo = null;
        /// <summary>
        /// Number of SOA instances constructed and not yet disposed, raised in
        /// CreateOverlayPlotInfo and lowered in DisposeOverlayPlot.
        /// </summary>
        private static int soaObjectCount = 0;
        /// <summary>
        /// While non-empty, NotifyUpdatePlotInfo uses this event name for overlay notices in place
        /// of the one passed in; UpdatePlotInfo sets it only around its overlay UpdatePlots call,
        /// and being static it is seen by every instance.
        /// </summary>
        private static string plotUpdateEvent = string.Empty;

        #endregion

        #region ENCAPSULATED MEMBERS
        /// <summary>
        /// Number of Mask Hits
        /// </summary>
        public double MaskHitNumber
        {
            // Set from the renderer after plotting or from a mask-hit event, and forced to 0 when
            // the mask is disabled.
            get { return maskHits; }
            set { maskHits = value; }

        } 
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor to initialize the member variables 
        /// </summary>
        public SOA()
        {
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;

            #region CONFIGURATIONS

            // Index 0 of the configuration list holds the MaskConfig; GetConfigPanel, Execute and
            // the mask message code all read MeasConfigurationData[0] and cast it to MaskConfig.
            if (MeasConfigurationData != null)
            {
                MeasConfigurationData.Add(new MaskConfig());
            }

            // MaskConfig is added before Global, so the index that GetConfigPanel stores in
            // ActiveConfigIndex is lower for the mask panel than for the global one.
            if (mSupportedConfigurations != null)
            {
                mSupportedConfigurations.Add(ConfigurationType.MaskConfig);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            #endregion

            #region PLOTS

            // Plot types registered by the base are cleared so the only selectable plot is the
            // mask-type "SOA Graph"; RunPlots, UpdatePlotInfo and GetPlotDetailsPanel switch on
            // that display name string.
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Clear();
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.Mask, "SOA Graph"));
            }

            #endregion

            #region SELECTED SOURCES

            // Sources are rebuilt from the global deskew probe list; Execute later treats the
            // first input waveform as voltage and the second as current.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            #endregion

            #region RESULTS

            // DetailedResults and More are the two result kinds for which GetResultsPanel builds
            // panels.
            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            // Adding Measresults class object to the MeasResultData list for having single reference to results
            if (MeasResultData != null)
            {
                // The single SOAResults object sits at index 0, named after the display name when
                // there is one and after the class name otherwise; every later MeasResultData[0]
                // access expects it there.
                if (MeasurementDisplayName != null)
                {
                    MeasResultData.Add((SOAResults)(new SOAResults(MeasurementDisplayName)));
                }
                else
                {
                    MeasResultData.Add((SOAResults)(new SOAResults(mMeasurementName)));
                }
            }

            #endregion

            #region USERCONTROL CREATOR

            //intialize the simple UIcreator class object for storing the 
            // configuration and results panel controls
            mconfigpanelCreator = new BaseUICreator();
            // The lists and handle controls start non-null because they are passed by ref to the
            // UI creator and later handed to DisposeUserControl in Dispose.
            m_maskPanelControlsList = new List<Control>();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();
            #endregion

            #region INITIALIZATION : OVERLAY PLOT

            // Registers this instance with the shared overlay; it runs once per instance so the
            // decrement in DisposeOverlayPlot balances it.
            CreateOverlayPlotInfo();

            // One plot details config object serves both SOA plots; it starts with a blank mask
            // status, which UpdateMaskUI rewrites after each mask evaluation.
            mPlotDetailsConfigControl = new SOAPlotDetailsConfig();
            ((IPropertyInfo)mPlotDetailsConfigControl).SetProperty("MaskStatus", " ");

            #endregion
        }

        /// <summary>
        /// Create common overlay plot info for all switching analysis measurements
        /// </summary>
        private void CreateOverlayPlotInfo()
        {
            //Create static overlay plot info only once for all switching analysis objectss
            if (m_overlayPlotInfo == null)
            {
                // The one-point axes are placeholders that give the overlay data before any plot
                // is saved into it; InitOverlayPlot puts the same placeholders back when both axes
                // are null.
                m_overlayPlotInfo = new BaseMultiGraphPlotInfo(PlotType.Mask, "SOA Overlay");
                m_overlayPlotInfo.PlotTitle = "SOA Overlay";
                m_overlayPlotInfo.X_Axis = new double[] { 1 };
                m_overlayPlotInfo.Y_Axis = new double[] { 1 };
                m_overlayPlotInfo.X_Label = "Voltage";
                m_overlayPlotInfo.Y_Label = "Current";
                m_overlayPlotInfo.X_Units = "V";
                m_overlayPlotInfo.Y_Units = "A";
            }

            // DisposeOverlayPlot sets mSavedPlots to null together with the overlay, so a later
            // instance recreates the list here.
            if (mSavedPlots == null)
            {
                mSavedPlots = new List<String>();
            }

            // Counted even when the overlay already existed, so the count matches the instances
            // constructed and not yet disposed.
            soaObjectCount++; 
        }

        #endregion

        #region GET CONFIG PANEL
        /// <summary>
        /// To create the configuration panel based on the ConfigurationType (i. e MASK)
        /// </summary>
        /// <param name="configType">Configuration type class object</param>
        /// <returns>UserControl Object for further rendering</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl _userControl = null;

            switch (configType)
            {
                // A default ConfigurationType value is handled as a request for the mask panel.
                case default(ConfigurationType):
                case ConfigurationType.MaskConfig:
                    // The first request builds the panel from the mask config; later requests
                    // rebuild it from the saved control and child list through
                    // RecreateConfigPanelUI.
                    if (null == m_maskPanel)
                    {
                        m_maskPanel = mconfigpanelCreator.CreateConfigpanelUI(configType,
                            MeasConfigurationData[0],
                            ref m_maskPanel, ref m_maskPanelControlsList, ref m_maskPanelControl);
                    }
                    else
                    {
                        m_maskPanel = mconfigpanelCreator.RecreateConfigPanelUI(ref m_maskPanel,
                        ref m_maskPanelControlsList, ref m_maskPanelControl);
                    }
                    _userControl = m_maskPanel;
                    break;

                case ConfigurationType.Global:
                    // The global panel is not cached in this class; it is requested from the
                    // creator each time.
                    _userControl = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                    break;
            }

            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);

            return _userControl;
        }
        #endregion

        #region GET RESULTS PANEL

        /// <summary>
        /// To create the results panel based on the ResultsType (i. e. Details)
        /// </summary>
        /// <param name="resultsType">Results type class object</param>
        /// <returns>UserControl Object for further rendering</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl _userControl = null;
            // Panels are returned only after a run recorded as Success; any other status,
            // including None after ClearResults, gives null. A run reported as Warning still
            // records Success, so its panels are shown.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (null == mMeasDetailResUC)
                        {
                            // The detail panel uses the SOA-specific results layout and is bound
                            // to this measurement once, when it is created.
                            mMeasDetailResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_SOA,
                            MeasResultData[0], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);

                            ((SOAResultsUserControl)mMeasDetailResUC).Initialize(this);
                        }
                        else
                        {
                            // On later requests the panel is rebuilt only when its handle and
                            // control list exist, and the results object is told to refresh either
                            // way.
                            if (mHandleDetailResultsPanel != null && mlistDetailResultsPanelControls != null)
                            {
                                mMeasDetailResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC,
                                         ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }

                            // Update Results
                            MeasResultData[0].ResultsUpdated(); 
                        }
                        _userControl = mMeasDetailResUC;
                        break;

                    case ResultsType.More:
                        if (null == mMeasResMoreUC)
                        {
                            // The More panel follows the same create-once, recreate-later pattern
                            // but needs no Initialize call.
                            mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.More,
                            MeasResultData[0], ref mMeasResMoreUC,
                            ref listResultsPanelControlsMore,
                            ref _mHandleResultsMorePanel);
                        }
                        else
                        {
                            mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC,
                            ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        }
                        _userControl = mMeasResMoreUC;
                        break;
                }
            }

            return _userControl;
        }
        #endregion

        #region EXECUTE

        /// <summary>
        /// To execute the main functionality of the "Switching Operating Area" measurement wherein the source waveforms are corrected
        /// using the de-skew values and the values are calculated using the source waveforms.
        /// Results are populated using the source waveform arrays and the calculations and are written to the result object.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            VISA Visa = new VISA();
            
            // The status text is emptied first, so a run with the mask off or one that fails
            // before a message is built publishes an empty status.
            MaskStatus = string.Empty;
            // A new algorithm object per run keeps state from one run out of the next.
            measObj = new SOAAlgorithmClass();//Instance of the Measurement Class
            maskconfig = MeasConfigurationData[0] as MaskConfig;
            Settings setting = new Settings();
            Range rangeV = new Range();
            
            // The shared results object is renamed to the current display name on each run, so a
            // renamed measurement shows its new name.
            BaseMeasurementResult measResultObj = MeasResultData[0] as BaseMeasurementResult;
            measResultObj.MeasurementName = this.MeasurementDisplayName; 

            /*In Each case there are two datasets available.
             * 1. Mask hit data
             * 2. Overlay Data
             */
            maskConfigLinearLog = maskconfig.LinearLog;
            // Text containing "lin" in any case selects a linear mask; anything else is treated as
            // log. The display scale index is reset to match, so each run starts with mask and
            // display on the same scale, which is the scale condition RunPlots checks.
            measObj.Linearmask = maskConfigLinearLog.ToLower().Contains("lin") ? true : false;
            vertScaleDropDownIndex = measObj.Linearmask == true ? (int)VertScaleIndex.Linear : (int)VertScaleIndex.Log;

            MeasurementGlobalConfiguration measGlobalConfigurationObj =MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // The input order is fixed: the first vector is voltage and the second is current.
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.CurrentWaveform = inputWFMs[1];

            // With gating ON, the two scope cursor positions are read at run time and passed to
            // the algorithm; otherwise the new algorithm object keeps its own defaults.
            if (measGlobalConfigurationObj.CursorGating.Equals(PowerConstants.CursorGating.ON))
            {

                measObj.CursorGating = true;
                measObj.Cursor1Pos = ScopeUtility.GetCursor1Position() ;
                measObj.Cursor2Pos =  ScopeUtility.GetCursor2Position();
            }

            // The current-probe settings are copied so the algorithm works with the probe type,
            // transfer impedance, scale factor, range and channel chosen in the global
            // configuration.
            measObj.ProbeType = measGlobalConfigurationObj.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = measGlobalConfigurationObj.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = measGlobalConfigurationObj.ProbeSetting.ScaleFactor;
            measObj.Am503sType = measGlobalConfigurationObj.ProbeSetting.ProbeType;
            measObj.Am503sRange = measGlobalConfigurationObj.ProbeSetting.Range;
            measObj.CurrentChannel = measGlobalConfigurationObj.ProbeSetting.CurrentSource;
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.CurrentWaveform = inputWFMs[1];

            // The mask reaches the algorithm only when it is enabled and non-empty, with both
            // arrays filled from the same MaskValues entries. With points (0,10), (100,10) and
            // (100,0), maskx becomes {0,100,100} and masky becomes {10,10,0}.
            if (maskconfig.EnableMask  && maskconfig.MaskValues.Count > 0)
            {
                maskx = new double [maskconfig.MaskValues.Count];
                masky = new double [maskconfig.MaskValues.Count];
                for (int i = 0; i < maskconfig.MaskValues.Count; i++)
                {
                    maskx[i] = maskconfig.MaskValues[i].MaskX;
                    masky[i] = maskconfig.MaskValues[i].MaskY;
                }
                measObj.XArray_mask = maskx;
                measObj.YArray_mask = masky;
                measObj.Mask = maskconfig.EnableMask;
            }

            // Status starts as None; only the catch block and the finally block change it.
            status = ResultStatus.None;
            try
            {
                //Execute block
                measObj.Execute(); 

                // With the mask enabled, the hit count comes from rendering in InitialPlotHits.
                // With it disabled, the count is forced to 0 and the status text stays empty.
                if (maskconfig.EnableMask == true)
                {
                    InitialPlotHits();
                }
                else
                {
                    MaskHitNumber = 0;
                    UpdateMaskStatus(false);
                }
            }
            catch (Exception ex)
            {
                // An exception from the algorithm or the plot step marks the run as Error and is
                // reported, but the finally block still builds a result collection and a status.
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(SOA).ToString(), "Execute", ex.ToString());
                // The exception message is taken as an error code when it parses as one, else 100.
                NotifyError(ex);
            }
            finally
            {

                #region ADD RESULTS AND STATUS

                //if output is Null or the mask is invalid, set the measurement status as no results
                if ((measObj.Output == null) || (measObj.MaskValid == false))
                {
                    // A missing output or an invalid mask is replaced by an empty collection and
                    // reported as NotAvailable, even after an Error was set in the catch block;
                    // Success is set only when no exception occurred, so an Error run with valid
                    // output stays Error.
                    measObj.Output = new ResultCollection();                
                    status = ResultStatus.NotAvailable;
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Measurement returned no results");
                }
                else if (status != ResultStatus.Error)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");                     
                    status = ResultStatus.Success;
                }

                // The stored status is taken before the Warning check below, so a run that ends as
                // Warning is still stored as Success, and its panels and plots stay available.
                mMeasurementStatus = status;

                //create a measurementresultstatedetails object
                detailedStatus = new MeasurementResultStateDetails();

                if (status.Equals(ResultStatus.Success))
                {
                    // PopulationofSOA entries are added, each with maskHits as its last argument.
                    // For example, 4 entries with 3 hits give four values of 3, so the Minimum is
                    // 3 and the run is reported as Warning.
                    for (int i = 0; i < measObj.PopulationofSOA; i++)
                    {
                        measObj.Output.Add(new Result(0, 0, 0, maskHits));
                    }
                    measObj.Output.Commit();
                    mResult = measObj.Output;
                    if (maskconfig.MaskValues.Count > 0 && maskconfig.EnableMask)
                    {
                        // Every added value equals maskHits, so the Minimum is above 0 exactly
                        // when at least one hit was counted and at least one entry was added. In
                        // that case the run is reported as Warning and the cumulative failure
                        // counter grows.
                        if (measObj.Output.Minimum > 0)
                        {
                            maskFailureCount++;
                            status = ResultStatus.Warning;
                        }
                        else
                        {
                            status = ResultStatus.Success;
                        }
                    }
                    else
                    {
                        // Without an active mask there is no pass or fail test, so min, max and
                        // mean are marked NotAvailable while the overall result stays Success.
                        detailedStatus.Minimum = ResultStatus.NotAvailable;
                        detailedStatus.Maximum = ResultStatus.NotAvailable;
                        detailedStatus.Mean = ResultStatus.NotAvailable;
                    }
                }
                else
                {
                    // Runs that did not reach Success mark the same three statistics NotAvailable.
                    detailedStatus.Minimum = ResultStatus.NotAvailable;
                    detailedStatus.Maximum = ResultStatus.NotAvailable;
                    detailedStatus.Mean = ResultStatus.NotAvailable;
                }
                // This assignment repeats the one made above for Success runs. It also covers
                // the no-results path, where Output is the empty collection created earlier.
                mResult = measObj.Output;
                DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating summary table");
                // Standard deviation and peak-to-peak are marked NotAvailable on every path.
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;

                // The overall result carries the final status, so Warning appears here even though
                // mMeasurementStatus holds Success.
                detailedStatus.Result = status;
                // Publishes the current status text to the results object; with the mask on,
                // InitialPlotHits has already built it.
                UpdateMaskStatusHintMessage();

                UpdateExecutionResultSummary();

                // Cursor linking and overlay initialization run after every run, including failed
                // ones.
                InitiateCursorLinking(inputWFMs);

                // Initialize
                InitOverlayPlot();
                #endregion
            }

            // A run that reaches this return always gives a non-null collection, at worst the
            // empty one built in the finally block.
            return mResult;//return the results to the scope engine

        }

        /// <summary>
        /// Asks the scope, with one SELECT query each, whether any of the four reference waveforms
        /// is on, and returns true when any reply is exactly "1"; all four queries are sent even
        /// when an earlier one already returned "1".
        /// </summary>
        private bool CheckWhetherReferenceWaveformsAreOn(VISA visa)
        {
            string strRes1 = "";
            string strRes2 = "";
            string strRes3 = "";
            string strRes4 = "";


            visa.Query("SELECT:Ref1?", out strRes1);
            visa.Query("SELECT:Ref2?", out strRes2);
            visa.Query("SELECT:Ref3?", out strRes3);
            visa.Query("SELECT:Ref4?", out strRes4);

            if (strRes1.Equals("1") ||
                strRes2.Equals("1") ||
                strRes3.Equals("1") ||
                strRes4.Equals("1"))
                return true;
            else
                return false;
        }


        /// <summary>
        /// Renders the voltage-current trace against the mask and takes the renderer's hit count;
        /// if either mask array or either waveform is null or empty, it returns without changing
        /// MaskHitNumber.
        /// </summary>
        private void InitialPlotHits()
        {
            //Check for the maskx and masky array values
            if ((maskx == null || maskx.Length <= 0) || (masky == null || masky.Length <= 0))
            {
                return;
            }

            // Each mask vertex becomes a coordinate with z set to 0; masky must be at least as
            // long as maskx, which Execute ensures by sizing both arrays from the same count.
            List<IDataCoordinate> ltMask = new List<IDataCoordinate>();

            int index = 0;
            for (index = 0; index < maskx.Length; index++)
            {
                IDataCoordinate coordinate = new DataCoordinate(maskx[index], masky[index], 0);
                ltMask.Add(coordinate);
            }

            // The specified mask and the waveform should be in the same scale either for linear or log display
            // Create plot rendering with data source
            double[] maskvoltWvfm = measObj.VoltageWaveform.ToArray();
            double[] maskCurrWFm = measObj.CurrentWaveform.ToArray();
            // No time values are supplied; the series pairs each voltage sample with the current
            // sample at the same index.
            double[] time = null;

            if (maskvoltWvfm == null || maskCurrWFm == null || maskvoltWvfm.Length <= 0 || maskCurrWFm.Length <= 0)
            {
                return;
            }

            IPlotDataSource plotDataSource = new PlotDataSource();
            IDataSeries dataSeriesSourceA = new PlotDataSeries();
            dataSeriesSourceA.Update(ref maskvoltWvfm, ref maskCurrWFm, ref time);
            // The trace is drawn as yellow lines of width 2 with data marks, over a red mask.
            dataSeriesSourceA.RenderInfo.ShowDataMarks = true;
            dataSeriesSourceA.RenderInfo.LineWidth = 2;
            dataSeriesSourceA.RenderInfo.Color = Color.Yellow;
            plotDataSource.AddDataSeries(dataSeriesSourceA);

            XYPlotRendererEx xyPlotRendererEx;
            IPlot plot;

            // Only an exact match with the first LinearLog constant gives linear axes; any other
            // value gives log axes, which also get LogarithmicScaleEx scales assigned. This is an
            // exact comparison, not the "lin" substring test used in Execute.
            if (maskconfig.LinearLog == PowerConstants.DPOPWRConstants.LinearLog[0])
            {
                plot = PlotFactory.CreatePlot(
                plotDataSource,
                new XYPlotRendererEx(),
                null,
                new AxisRendererEx(),
                new AxisRendererEx(),
                "Mask Plot",
                "Voltage",
                "Current",
                null,
                null,
                null,
                null,
                ScaleType.Linear,
                ScaleType.Linear,
                ScaleType.Linear);
            }
            else
            {
                plot = PlotFactory.CreatePlot(
                    plotDataSource,
                    new XYPlotRendererEx(),
                    null,
                    new AxisRendererEx(),
                    new AxisRendererEx(),
                    "Mask Plot",
                    "Voltage",
                    "Current",
                    null,
                    null,
                    null,
                    null,
                    ScaleType.Logarithmic,
                    ScaleType.Logarithmic,
                    ScaleType.Logarithmic);

                plot.XAxis.Scale = new LogarithmicScaleEx();
                plot.YAxis.Scale = new LogarithmicScaleEx();
            }

            xyPlotRendererEx = plot.Renderer2D as XYPlotRendererEx;

            // Initially only display the static XMask and YMask configured
            string maskUid = plot.DataMaskManager.AddDataMask(ltMask.ToArray(), true);
            IDataMask dataMask = plot.DataMaskManager.GetDataMask(maskUid);
            dataMask.FillColor = Color.Red;
            plot.Renderer2D.MaskRenderer.Transparency = 0.3;
            plot.DataMaskManager.IncludeInPlotDataRange = true;

            // Display Mask High Light Area

            xyPlotRendererEx.IsHighLightMaskHits = true;
            xyPlotRendererEx.PlotStyle = XYPlotStyle.Lines;
            plot.XAxis.Renderer.ShowCursors = false;
            plot.YAxis.Renderer.ShowCursors = false;
            plot.XAxis.Label = "Voltage";
            plot.YAxis.Label = "Current";
            // Both axes are limited to the mask's X and Y extents from the data mask manager; on
            // log axes the limits are set through the LogarithmicScaleEx cast and skipped if the
            // scale is another type.
            if (maskconfig.LinearLog == PowerConstants.DPOPWRConstants.LinearLog[0])
            {
                double maxX = plot.DataMaskManager.XMax;
                double minX = plot.DataMaskManager.XMin;
                double maxY = plot.DataMaskManager.YMax;
                double minY = plot.DataMaskManager.YMin;
                plot.XAxis.Scale.SetMinMax(maxX, minX);
                plot.YAxis.Scale.SetMinMax(maxY, minY);
            }
            else
            {
                double maxX = plot.DataMaskManager.XMax;
                double minX = plot.DataMaskManager.XMin;
                double maxY = plot.DataMaskManager.YMax;
                double minY = plot.DataMaskManager.YMin;
                LogarithmicScaleEx logScale = plot.XAxis.Scale as LogarithmicScaleEx;
                if (logScale != null)
                {
                    logScale.SetMinMax(maxX, minX);
                }

                logScale = plot.YAxis.Scale as LogarithmicScaleEx;
                if (logScale != null)
                {
                    logScale.SetMinMax(maxY, minY);
                }
            }
            // Rendering is skipped when a stop has been requested; the hit count is still read
            // from the renderer, which then has not generated a bitmap for this data.
            if (IsStopRequested() == false)
            {
                xyPlotRendererEx.GenerateBitmap();
            }
            MaskHitNumber = xyPlotRendererEx.MaskHitNumber;
            // The count is turned into status text and pushed to the UI straight away.
            CreateMaskHitsMessage(MaskHitNumber);
        }

        /// <summary>
        /// Builds the status text from the hit count, with a prefix taken from MaskScale (not
        /// LinearLog): text containing the second LinearLog constant, in any case, gives Log, and
        /// anything else gives Linear. For example, 5 hits on a log mask give the Log prefix, a
        /// space, MaskFailed, 5 and MaskFailedHIts, while 0 hits give the prefix and MaskPassed.
        /// </summary>
        private void CreateMaskHitsMessage(double maskHits)
        {
            string strVertScale = string.Empty;
            MaskConfig config = MeasConfigurationData[0] as MaskConfig;
            if (config.MaskScale.ToLower().Contains(PowerConstants.DPOPWRConstants.LinearLog[1].ToLower()))
            {
                strVertScale = ConstantStrings.Log + " ";
            }
            else
            {
                strVertScale = ConstantStrings.Linear + " ";
            }

            // Any positive count fails, so even a single hit is reported as a mask failure.
            if (maskHits > 0)
            {
                MaskStatus = strVertScale + ConstantStrings.MaskFailed + maskHits + ConstantStrings.MaskFailedHIts;
            }
            else
            {
                MaskStatus = strVertScale + ConstantStrings.MaskPassed;
            }
            UpdateMaskStatus(true);
        }

        /// <summary>
        /// This function is used to update the Mask stats for Rise Edge. 
        /// </summary>
        /// <param name="sender"> XYPlotRenderer Ex</param>
        /// <param name="Event"> PlotStateEventArgs</param>
        private void HandleMaskHits(object sender, PlotStateEventArgs Event)
        {
            // Takes the hit count from the event's plot info and rebuilds the same text as
            // CreateMaskHitsMessage; the maskHits read in the message is the field behind
            // MaskHitNumber, so it holds the count just set.
            if (Event.PlotInfo != null)
            {
                MaskHitNumber = Event.PlotInfo.MaskHits;
                string strVertScale = string.Empty;
                MaskConfig config = MeasConfigurationData[0] as MaskConfig;
                if (config.MaskScale.ToLower().Contains(PowerConstants.DPOPWRConstants.LinearLog[1].ToLower()))
                {
                    strVertScale = ConstantStrings.Log + " ";
                }
                else
                {
                    strVertScale = ConstantStrings.Linear + " ";
                }

                if (MaskHitNumber > 0)
                {
                    MaskStatus = strVertScale + ConstantStrings.MaskFailed + maskHits + ConstantStrings.MaskFailedHIts;
                }
                else
                {
                    MaskStatus = strVertScale + ConstantStrings.MaskPassed;
                }
            }
            // The UI update also runs when the event has no plot info, and then republishes the
            // previous status.
            UpdateMaskStatus(true);

            // The handler removes itself from the sending renderer, so each subscription is
            // handled once; a new delegate removes it because delegates with the same target and
            // method compare equal. The sender must be an XYPlotRendererEx or the cast throws.
            XYPlotRendererEx xyPlotRendererEx = (XYPlotRendererEx)sender;
            xyPlotRendererEx.maskHitsEvent -= (new EventHandler<PlotStateEventArgs>(this.HandleMaskHits));

        }

        #endregion

        #region LINKING CURSOR ON SCOPE
        /// <summary>
        /// Select and Link Cursors on Scop
        /// Linking cursor On scope we can link only one wave form at a time
        /// </summary>
        /// <param name="cursors">Selected Cursors</param>
        /// <param name="sources">Selected Sources</param>
        /// <param name="positions">Cursor Position</param>
        /// <param name="zoom">True if you want to zoom</param>
        /// <param name="removeLink">True to remove the cursor link</param>
        public override void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
            // Cursor linking acts only in single run and free run modes; in any other mode the
            // call does nothing.
            if (measSequnceMode == SequenceMode.SingleRun ||
                  measSequnceMode == SequenceMode.FreeRun)
            {
                // A remove request turns the scope cursors off, and zoom too if this class zoomed,
                // only when a link exists, and then returns without linking again.
                if (removeLink == true && cursorLinked == true)
                {
                    ScopeUtility.SetCursorStatus(ConstantStrings.OFF);
                    if (cursorZoomed == true)
                    {
                        ScopeUtility.SetZoomState(ConstantStrings.OFF);
                    }
                    return;
                }
                // A null cursors, sources or positions array ends the call without any scope
                // change.
                if (cursors == null || sources == null || positions == null)
                    return;

                bool result = true;
                // Only cursor 1 is placed: the combined test reduces to cursors[0], so a request
                // with only cursors[1] set changes nothing.
                result = cursors[0] || cursors[1];
                if (result && cursors[0])
                {
                    // Cursor 1 is placed in split mode on the first waveform source, at
                    // positions[0] converted for sources[0] by GetVerticalCursorPosition.
                    ScopeUtility.SetCursorSources(WFMsources[0], true, true);
                    ScopeUtility.SetCursorFunction(ConstantStrings.CursorSplit);
                    ScopeUtility.SetCursor1Position(GetVerticalCursorPosition(positions[0], sources[0]));
                    ScopeUtility.SetCursorStatus(ConstantStrings.ON);
                    if (zoom == true)
                    {

                        ScopeUtility.SetZoomState(ConstantStrings.ON);
                        // The zoom position is the cursor's share of the record in percent:
                        // position 250000 in a 500000-point record gives 50.
                        ScopeUtility.SetZoomHorPositionPerc((positions[0] / recordLengths[0]) * 100);
                        ScopeUtility.SetZoomHorScale(AutosetFunction.GetInstance().SWZoomScale);
                        cursorZoomed = true;
                    }
                    // The linked and zoomed flags tell ClearScopeParameters and later remove
                    // requests what to turn off.
                    cursorLinked = true;
                }
            }
        }
        #endregion

        #region AUTOSET INTERFACE
        /// <summary>
        /// Autoset InterFace Function
        /// </summary>
        /// <returns>True on Success</returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset asks for at least 10 cycles at 10 MS/s with records of at most 500000
            // points, which at that rate span 50 ms; the sample rate and record length checks are
            // both enabled.
            AutosetFunction autoset = AutosetFunction.GetInstance();
            autoset.MinNumberOfCycles = 10;
            autoset.SampleRate = 1e+07;
            autoset.MinSamplingRate = 1e+07;
            autoset.MaxRecordLength = 500000;
            autoset.SamplingrateCheck = true;
            autoset.RecordLengthCheck = true;

            return true;
        }
        #endregion

        #region CLEARRESULTS

        /// <summary>
        /// This Function Clears all the results 
        /// and updates the results UI and plot UI
        /// </summary>
        /// <returns>On successful clearing, sets the status as None and returns true</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base clears first; this class then only resets its status to None, which makes
            // GetResultsPanel and RunPlots return nothing until the next successful run.
            base.ClearResults(cleanUpType);

            try
            {
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        #endregion

        #region RUN PLOTS

        /// <summary>
        /// This Function runs the plot corresponding to the plot type selected
        /// </summary>
        /// <param name="plotInfo">Plot Info object</param>
        /// <returns>On run plot successful, return true else false</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool isRunPlotSuccess = false;
            if ((null != plotInfo) && (mMeasurementStatus == ResultStatus.Success))
            {
                #region SWITCH CASE FOR DIFFERENT PLOT TYPES

                switch (plotInfo.DisplayName)
                {
                    case "SOA Graph":
                        // Mask hits are highlighted only with a valid mask whose scale matches the
                        // display: a linear mask on the linear display or a log mask on the log
                        // display.
                        bool enableMaskHits = measObj.MaskValid && ((measObj.Linearmask && vertScaleDropDownIndex == (int)VertScaleIndex.Linear)
                                    || (!measObj.Linearmask && vertScaleDropDownIndex == (int)VertScaleIndex.Log));
                        IPlotInfo otherPlotInfo = GetPlotInfo(plotInfo.DisplayName);
                        // The plot info holds the display scale as "LinearScale" or "Log", and its
                        // axes are fetched from the algorithm for that same scale index.
                        otherPlotInfo.Plot_Scale = (vertScaleDropDownIndex == (int)VertScaleIndex.Linear) ? "LinearScale" : "Log";
                        // The plot info holds the plotted points: the details panel reads them (marker, Save).
                        otherPlotInfo.X_Axis = measObj.GetMaskHitColllectionX(this.VertScaleDropDownIndex);
                        otherPlotInfo.Y_Axis = measObj.GetMaskHitColllectionY(this.VertScaleDropDownIndex);

                        // The mask arrays come from the current algorithm object, which received
                        // them only when the mask was enabled and had values.
                        isRunPlotSuccess = UpdatePlots(plotInfo.DisplayName, otherPlotInfo.X_Axis, otherPlotInfo.Y_Axis, "Voltage", "Current", "V", "A", measObj.PlotId, measObj.PlotColors, enableMaskHits, measObj.XArray_mask, measObj.YArray_mask);
                        // The half-second sleep blocks the calling thread after each graph update.
                        Thread.Sleep(500);

                        break;
                }

                #endregion
            }

            return isRunPlotSuccess;
        }

        #endregion

        #region UPDATE MASK STATUS
        /// <summary>
        /// Update the Mask Status
        /// </summary>
        private void UpdateMaskStatus(bool InitialUpdate)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "UpdateMaskStatus", "Enter");

            UpdateMaskStatusHintMessage();

            // The hit count is truncated to int, so a value of 2.7 is passed as 2.
            UpdateMaskUI((int)MaskHitNumber, MaskStatus);

            DebugTracer.WriteDebug(this.GetType().Name, "UpdateMaskStatus",
                "Exit with Message " + MaskStatus);
        }

        /// <summary>
        /// Hint message for mask status.
        /// </summary>
        private void UpdateMaskStatusHintMessage()
        {
            // The as-cast skips the update when index 0 is not an SOAResults.
            SOAResults soaResult = MeasResultData[0] as SOAResults;

            if (soaResult != null)
            {
                soaResult.SetProperty("MaskStatusHintMessage", MaskStatus);
            }
        }

        /// <summary>
        /// Update Mask UI Values for Mask Status and Mask Table
        /// </summary>
        /// <param name="MaskHitNumber">Number of Mask Hits</param>
        /// <param name="maskstatus">Mask Status</param>
        private void UpdateMaskUI(int MaskHitNumber, string maskstatus)
        {
            SOAResults soaResult = MeasResultData[0] as SOAResults;
            // The hit table is regenerated from the algorithm object, so this needs a prior
            // Execute. The status text goes to the plot details config that both SOA plot panels
            // share.
            soaResult.MaskHitsTable = measObj.GetMaskHitsTable(MaskHitNumber);
            if (mPlotDetailsConfigControl != null)
            {
                SOAPlotDetailsConfig plotConfig = mPlotDetailsConfigControl as SOAPlotDetailsConfig;
                plotConfig.SetProperty("MaskStatus", maskstatus);
                DebugTracer.WriteDebug(this.GetType().Name, "UpdateMaskStatus ", maskstatus);
            }
        }

        #endregion

        #region UPDATE PLOT INFO

        /// <summary>
        /// Update Plot Details Config Control
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            switch (plotInfo.DisplayName)
            {
                case "SOA Graph":
                    // The display scale is taken from the plot's Y units: exactly "Log-Log" means
                    // log and anything else means linear. The axes are then fetched again for that
                    // scale.
                    vertScaleDropDownIndex = (plotInfo.Y_Units == "Log-Log") ?
                           (int)VertScaleIndex.Log : (int)VertScaleIndex.Linear;
                    plotInfo.X_Axis = measObj.GetMaskHitColllectionX(this.VertScaleDropDownIndex);
                    plotInfo.Y_Axis = measObj.GetMaskHitColllectionY(this.VertScaleDropDownIndex);
                    // Highlighting uses the same match rule as RunPlots, written as a comparison
                    // of the mask's linearity with whether the display is linear.
                    UpdatePlots(plotInfo.DisplayName, plotInfo.X_Axis, plotInfo.Y_Axis, "Voltage", "Current", "V", "A", measObj.PlotId, measObj.PlotColors, measObj.MaskValid && measObj.Linearmask == (vertScaleDropDownIndex == (int)VertScaleIndex.Linear), measObj.XArray_mask, measObj.YArray_mask);
                    break;
                case "SOA Overlay":
                    // The event name is set only for this call, so NotifyUpdatePlotInfo reports
                    // the overlay change as "UpdateMeasPlot", and is then cleared so later overlay
                    // notices keep their own names. The overlay is drawn with its stored data,
                    // details and colors, without mask highlighting.
                    plotUpdateEvent = "UpdateMeasPlot";
                    this.UpdatePlots(plotInfo.DisplayName, plotInfo.X_Axis, plotInfo.Y_Axis, "Voltage", "Current", "V", "A", plotInfo.PlotDetails, plotInfo.GraphColor, false, null, null);
                    plotUpdateEvent = string.Empty;
                    break;
            }

            // Sleeps half a second for every plot name, including names that match neither case.
            Thread.Sleep(500);
        }
        #endregion

        #region RELEASE RESOURCES

        protected override void Dispose(Boolean disposing)
        {
            // The disposed flag prevents repeated cleanup. Managed cleanup runs only when
            // disposing is true, so a call with disposing false does not lower the shared instance
            // count.
            if (disposed == false)
            {
                if (disposing)
                {
                    #region USER CONTROL CLEAN UP

                    //to clear all the userconyrols on the config pannel
                    this.DisposeUserControl(m_maskPanelControlsList);

                    //to clear the mask panel user control for scroll bar
                    this.DisposeUserControl(m_maskPanelControl);
                    this.DisposeUserControl(mHandleDetailResultsPanel);
                    this.DisposeUserControl(mlistDetailResultsPanelControls);
                    this.DisposeUserControl(mMeasDetailResUC); 
                    this.DisposeUserControl(mlistDetailResultsPanelControls);
                    this.DisposeUserControl(mHandleDetailResultsPanel);
                    this.DisposeUserControl(mMeasResMoreUC);

                    #endregion

                    #region DISPOSE PLOT INFO

                    // Lowers the shared instance count; the overlay is removed only when this is
                    // the last instance.
                    DisposeOverlayPlot();

                    #endregion

                    // Turns off any cursor link or zoom that this instance set on the scope.
                    ClearScopeParameters();
                }

                base.Dispose(disposing);
            }
        }

        #endregion

        #region CLEAR SCOPE PARAMETERS

        public override void ClearScopeParameters()
        {
            // Touches the scope only when this instance linked cursors, and touches zoom only when
            // it also zoomed.
            if (cursorLinked == true)
            {
                ScopeUtility.SetCursorStatus("OFF");
                if (cursorZoomed == true)
                {
                    ScopeUtility.SetZoomState("OFF");
                }
            }
        }

        #endregion

        #region DISPOSE PLOT INFO

        /// <summary>
        /// Dispose overlay plot info if it is existing
        /// </summary>
        private void DisposeOverlayPlot()
        {
            // This counter is static and shared: it counts the SOA instances not yet disposed. The
            // shared overlay is removed when the count returns to 0 on dispose, with the last one.
            soaObjectCount--;

            // Once the last instance is gone, plot viewers are told to remove the overlay before
            // the saved plot names are cleared and the overlay is disposed. Both references are
            // then set to null, so a later constructor creates them again.
            if (m_overlayPlotInfo != null && soaObjectCount == 0)
            {
                NotifyUpdatePlotInfo(m_overlayPlotInfo, "Remove Plot");

                mSavedPlots.Clear();

                m_overlayPlotInfo.Dispose();

                mSavedPlots = null;
                m_overlayPlotInfo = null;
            }
        }

        #endregion

        #region GET PLOT DETAILS CONFIG

        /// <summary>
        /// Returns Actual plot details panel based on plot type
        /// </summary>
        /// <param name="plotInfo">Plot info object</param>
        /// <returns>Returns plot details panel object corresponding to plot type</returns>
        public override UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            // Both SOA plots share mPlotDetailsConfigControl, so the mask status written by
            // UpdateMaskUI appears in either panel; the graph uses the SOA-specific data handling
            // and the overlay the generic one. Any other name gives null.
            switch (plotInfo.DisplayName)
            {
                case "SOA Graph":
                    return BasePlotUICreator.GetPlotDetailsPanel(plotInfo,
                                new SOAPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis), PlotDetailedPalnels.SOAPlot, mPlotDetailsConfigControl);
                case "SOA Overlay":
                    return BasePlotUICreator.GetPlotDetailsPanel(plotInfo,
                                new PlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis), PlotDetailedPalnels.SOAOverlay, mPlotDetailsConfigControl);
            }

            return null;
        }

        /// <summary>
        /// Checks whether plot details panel is available or not
        /// </summary>
        /// <param name="plotInfo">Plot Info Object</param>
        /// <returns>true - if plot details panel are available, false otherwise</returns>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool retStatus = false;

            if (plotInfo != null)
            {
                // Both the SOA Graph and the overlay have the Mask plot type, so both report a
                // details panel; a null plot info gives false.
                switch (plotInfo.PlotType)
                {
                    case PlotType.Mask:
                        retStatus = true;
                        break;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Overridden to get overlay plot info
        /// </summary>
        /// <param name="displayName">Display Name</param>
        /// <returns>Return new plot info</returns>
        public override IPlotInfo GetPlotInfo(string displayName)
        {
            IPlotInfo plotInfo = null;

            if (displayName == "SOA Overlay")
            {
                // The shared overlay is stamped with this instance's display name on each request,
                // so with several SOA instances the name from the latest request is the one it
                // carries.
                m_overlayPlotInfo.MeasName = MeasurementDisplayName;

                plotInfo = m_overlayPlotInfo;
            }
            else
            {
                plotInfo = base.GetPlotInfo(displayName);
            }

            return plotInfo;
        }

        /// <summary>
        /// Overridden to hold the event type at overlay plot
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        /// <param name="plotStateEvent">Plot state event</param>
        protected override void NotifyUpdatePlotInfo(IPlotInfo plotInfo, string plotStateEvent)
        {
            switch (plotInfo.DisplayName)
            {
                case "SOA Overlay":
                    // For overlay notices, a pending event name set by UpdatePlotInfo replaces the
                    // one passed in; notices for other plots pass through unchanged.
                    plotStateEvent = (plotUpdateEvent != string.Empty) ? plotUpdateEvent : plotStateEvent;
                    break;
            }

            base.NotifyUpdatePlotInfo(plotInfo, plotStateEvent);
        }

        /// <summary>
        /// Remove all saved plots (to clear overlay in DPO4K when in Autoset or Single modes)
        /// </summary>
        /// <param name="clearType">Clear up type </param>
        /// <returns>return true</returns>
        public override bool RemoveAllPlotInfo(ClearType clearType)
        {
            if (clearType == ClearType.Clear)
            {
                // Only a full Clear empties the saved plot names and the shared overlay data,
                // which affects all SOA instances; other clear types go straight to the base.
                mSavedPlots.Clear();

                m_overlayPlotInfo.Clear();
            }

            return base.RemoveAllPlotInfo(clearType);
        }

        /// <summary>
        /// HasDetailedResults specifies if measurement has more results
        /// </summary>
        /// <returns>True or False</returns>
        public override bool HasDetailedResults()
        {
            // Always reports detailed results, matching the DetailedResults kind registered in the
            // constructor.
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes an overlay plot
        /// </summary>
        private void InitOverlayPlot()
        {
            if (m_overlayPlotInfo != null)
            {
                // The one-point placeholders are put back only when both axes are null, so an
                // overlay that holds data is left as it is.
                if ((m_overlayPlotInfo.X_Axis == null) && (m_overlayPlotInfo.Y_Axis == null))
                {
                    m_overlayPlotInfo.X_Axis = new double[] { 1 };
                    m_overlayPlotInfo.Y_Axis = new double[] { 1 };
                }
            }
        }
        #endregion
        public override void UpdateMaskHits(IPlotInfo plotInfo)
        {
            // Republishes the current hit count and status text to the results object and plot
            // details without recomputing them.
            UpdateMaskStatus(false);
        }

        /// <summary>
        /// Execute whether plot type has to run or not
        /// </summary>
        /// <param name="plotInfo">Plot info</param>
        /// <returns>True or False</returns>
        public override bool IsScopePlotRequired(IPlotInfo plotInfo)
        {
            // A title containing "overlay" in any case is drawn without the scope plot step; a
            // null plot info returns true.
            if (plotInfo != null && plotInfo.PlotTitle.ToLower().Contains("overlay"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Save Mapped Plot Name
        /// </summary>
        /// <param name="plotname">Plot name</param>
        /// <returns>SOA graph name for rise edge plots, otherwise empty</returns>
        public override string PlotMappedName(string plotname)
        {
            // A name containing "riseedge" in any case maps to the SOA Graph, so "SOA_RiseEdge_2"
            // gives "SOA Graph"; any other name gives an empty string.
            if (plotname.ToLower().Contains("riseedge"))
            {
                return "SOA Graph";
            }
            return string.Empty;
        }
    }
}
