/*
 * Runs a voltage harmonics measurement on the first input waveform and serves its results,
 * configuration panels, plots and report text. The constructor seeds the configuration list with
 * the line frequency settings at index 0 and the plot details settings at index 1, and a single
 * results object at index 0. Later methods find these by position. GetConfigsForAutoset turns the
 * line frequency settings into acquisition settings. Execute builds a new algorithm object, runs
 * it, stores its tables and sets the measurement status. That status gates the results panels and
 * RunPlots. The plot methods read their arrays from the algorithm object kept by the last Execute,
 * so Execute must run before any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.Plots;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Support;
using ConfigType = Beltara.Scope.Applications.Common.ConfigurationType;

using System.Text;



namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// The voltage harmonics introductory description.
    /// </summary>
    [LocationAttribute(28, 0)]
    public class VoltageHarmonics : BaseInputMeasurement
    {

        /// <summary>
        /// Measurement object
        /// </summary>
        VoltageHarmonicsAlgorithmClass measObj;

        #region Member variables
        #region GlobalConfigPanel
        /// <summary>
        /// Contains reference to the line freq UI
        /// </summary>
        UserControl m_LineFreqUC;

        /// <summary>
        /// Reference to the configuration panel control.
        /// </summary>
        Control m_HandleLineFreqConfigPanel;

        /// <summary>
        /// Member to store the list of control controls on the panel.
        /// </summary>
        List<Control> m_ListLineFreqPanelControls;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the VoltageHarmonics class.
        /// </summary>
        public VoltageHarmonics()
        {
            mMeasurementName = "Voltage Harmonics";
            mMeasurementPIName = "Voltage Harmonics";
            mMeasurementCategory = MeasurementCategory.InputAnalysis;
            
            // When a source list exists, it is reset and refilled with voltage sources from the
            // deskew probe list, so only these sources can be chosen.
            if(mSelectedSources!=null)
            {
                mSelectedSources.Clear();
                string[] _probeList;
                _probeList = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList;
                SetVoltageSource(_probeList);
            }
            // The order of these two entries matters: Execute, GetConfigsForAutoset, RunPlots and
            // UpdatePlotInfo read index 0 as LineFrequencyConfig and index 1 as
            // HarmonicsPlotDetailsConfig.
            if (MeasConfigurationData != null)
            {
                MeasConfigurationData.Clear();
                MeasConfigurationData.Add(new LineFrequencyConfig());
                MeasConfigurationData.Add(new HarmonicsPlotDetailsConfig());

            }
            // GetConfigPanel stores the position of a type in this list as ActiveConfigIndex, so
            // LineFrequencyConfig maps to 0 and Global to 1.
            mSupportedConfigurations.Clear();
            mSupportedConfigurations.Add(ConfigType.LineFrequencyConfig);
            mSupportedConfigurations.Add(ConfigType.Global);
          
            if (MeasResultData != null)
            {
                // The results object is labelled with the display name when one is set, and with
                // the fixed measurement name otherwise; Execute and GetResultsPanel both expect it
                // at index 0.
                if (MeasurementDisplayName != null)
                {
                    MeasResultData.Add(new VoltageHarmonicsResults(MeasurementDisplayName));
                }
                else
                {
                    MeasResultData.Add(new VoltageHarmonicsResults(mMeasurementName));
                }
            }

            // These panel handles and control lists are passed by reference to the panel creator;
            // GetConfigPanel builds the line frequency panel only when its two members are
            // non-null.
            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();
            mlistMoreResultsPanelControls = new List<Control>();
            mHandleMoreResultsPanel = new Control();

            m_ListLineFreqPanelControls = new List<Control>();
            m_HandleLineFreqConfigPanel = new Control();
        }
        #endregion
        #region Override methods
         /// <summary>
         /// Methods to get results panel.
         /// </summary>
         /// <param name="resultsType">type of result: Basic/Advanced</param>
         /// <returns>result panel</returns>
         public override UserControl GetResultsPanel(ResultsType resultsType)
         {
             // No panel is returned unless the last Execute ended in Success, and result types
             // other than More and DetailedResults also give null.
             UserControl resultPanel = null;

             if (mMeasurementStatus == ResultStatus.Success)
             {
                 switch (resultsType)
                 {
                     case ResultsType.More:
                         // The first request builds the panel from the results at index 0; later
                         // requests rebuild the same panel through the stored control list and
                         // handle, so it shows the newest tables.
                         if (mMeasResMoreUC == null)
                         {
                             mMeasResMoreUC = (UserControl)mconfigpanelCreator.CreateResultspanelUI(resultsType, MeasResultData[0],
                                 ref mMeasResMoreUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                         }
                         else
                         {
                             mMeasResMoreUC = (UserControl)mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC,
                                 ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                         }
                         resultPanel = mMeasResMoreUC;
                         break;
                     case ResultsType.DetailedResults:
                         // Like the More branch, the detailed panel is created once and then
                         // rebuilt on each later request.
                         if (mMeasDetailedResUC == null)
                         {
                             // The DetailedResults request is served by the DetailedResults_VH layout.
                             mMeasDetailedResUC = (UserControl)mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_VH, MeasResultData[0],
                                 ref mMeasDetailedResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                         }
                         else
                         {
                             mMeasDetailedResUC = (UserControl)mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailedResUC,
                                 ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                         }
                         resultPanel = mMeasDetailedResUC;
                         break;
                 }
             }

             return resultPanel;
         }
        /// <summary>
        /// Executes the measurement
        /// </summary>
        /// <param name="inputWFMs">Source waveform.</param>
        /// <param name="status">Measurement status.</param>
        /// <returns>Measurement measResult</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {

            DebugTracer.WriteDebug(GetType().ToString(), "Execute", "Entry");
            status = ResultStatus.None;
            

            //Run algo 
            measObj = new VoltageHarmonicsAlgorithmClass();
            // Only the first waveform is analysed, and a fresh algorithm object replaces any
            // earlier one, so the plot methods always see the latest run.
            measObj.VoltageWaveform = inputWFMs[0];
            LineFrequencyConfig lineFreqConf = MeasConfigurationData[0] as LineFrequencyConfig;
            MeasurementGlobalConfiguration _globalConfig=MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            // The frequency type is matched as a lower-case substring. In auto mode the frequency
            // is measured from the waveform and written back into the configuration as
            // AutoLineFrequency. Custom mode uses the user frequency, and any other type uses the
            // fixed line frequency.
            if (lineFreqConf.FreqType.ToLower().Contains("auto"))
            {
                measObj.SignalFrequency = measObj.getsignalFrequency(measObj.VoltageWaveform);
                lineFreqConf.AutoLineFrequency = measObj.SignalFrequency;
                IsLINEFrequercyTypeAuto = true;
                measObj.IsLINEFrequercyTypeAuto = true;
            }
            else if (lineFreqConf.FreqType.ToLower().Contains("custom"))
            {
                measObj.SignalFrequency = lineFreqConf.Frequency;
            }
            else
            {
                measObj.SignalFrequency = lineFreqConf.LineFrequency;
            }
            // The harmonic order is cast to int, so any fractional part is dropped.
            measObj.HarmonicOrder = (int)lineFreqConf.HarmonicsOrder;
            
            // Gating is enabled only when the global cursor gating setting is ON, and the two
            // cursor positions are passed on in either case.
            measObj.CursorGating = _globalConfig.CursorGating == CursorGating.ON;
            measObj.Cursor1Pos = _globalConfig.Cursor1Position;
            measObj.Cursor2Pos = _globalConfig.Cursor2Position;
            // The product of frequency and harmonic order, times 2.2, is compared against the
            // reciprocal of the waveform spacing. For example, 60 Hz at order 40 gives 2400 and
            // then 5280. A spacing of 0.0001 gives 10000, so no error is raised. A spacing of
            // 0.0002 gives 5000, so error 1831 is notified and the measurement still runs.
            double NaturalFrequency = measObj.SignalFrequency * measObj.HarmonicOrder;
            double RequiredSampleSpacing = NaturalFrequency * 2.2;
            if (RequiredSampleSpacing > (1 / inputWFMs[0].Horizontal.Spacing))
            {
                NotifyError(1831);

            }
            // Failures of the algorithm are reported but not rethrown, so the finally block below
            // always builds a result and status.
            try
            {

                DebugTracer.WriteDebug(GetType().ToString(), "Execute", "Running measurement");
                measObj.Execute();
                status=ResultStatus.Success;
                DebugTracer.WriteDebug(GetType().ToString(), "Execute", "Running measurement done");
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(typeof(CurrentHarmonics).ToString(), "Execute", e.ToString());
                // The error number is read from the exception message; a message that is not an
                // integer is reported as the generic code 100.
                NotifyError(e);
            }
            finally
            {
                  DebugTracer.WriteDebug(GetType().ToString(),"Execute", "Updating results");
                // A missing output or a NaN mean is replaced by an empty collection, so the count
                // check further down reports NotAvailable instead of failing on null.
                if (measObj.Output == null ||
                    Double.IsNaN(measObj.Output.Mean))
                {
                     measObj.Output = new ResultCollection();
                     status=ResultStatus.Warning;
                }
                else
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                    status = ResultStatus.Success;
                    // The display name is copied onto the stored results every run, so a rename
                    // shows up in the results panels.
                    VoltageHarmonicsResults measResList = MeasResultData[0] as VoltageHarmonicsResults;
                    measResList.MeasurementDisplayName = MeasurementDisplayName;
                    // All three tables must be present before any are handed on; otherwise the
                    // stored results keep their previous tables and the status is marked Warning.
                    if (measObj.ResultTableDb != null && measObj.ResultTableVolt != null && measObj.SmallResultTable!=null)
                    {
                        measResList.MeasurementName = MeasurementName;
                        measResList.AddDataTables(measObj.ResultTableDb, measObj.ResultTableVolt,measObj.SmallResultTable);
                    }
                    else
                    {
                        status = ResultStatus.Warning;
                    }
                }
                // The algorithm output, possibly the empty replacement, is what Execute returns.
                mResult = measObj.Output;

                // The detail record is created on first use and reused afterwards. Standard
                // deviation, peak-to-peak, minimum and maximum are always marked NotAvailable for
                // this measurement.
                if (detailedStatus == null)
                {
                    detailedStatus = new MeasurementResultStateDetails();
                }
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Minimum = ResultStatus.NotAvailable;
                detailedStatus.Maximum = ResultStatus.NotAvailable;

                // This check overrides the status chosen above: any non-empty output becomes
                // Success and an empty one NotAvailable, so a Warning set earlier does not last
                // past here.
                if (measObj.Output.Count > 0)
                {
                    status = ResultStatus.Success;
                }
                else
                {
                    status = ResultStatus.NotAvailable;
                }
                detailedStatus.Result = mMeasurementStatus;
                // mMeasurementStatus takes the final status; GetResultsPanel and RunPlots act only
                // when it is Success.
                mMeasurementStatus = status;
                detailedStatus.Result = mMeasurementStatus;
                UpdateExecutionResultSummary();

                // The overview table receives THD-F and THD-R with a percent sign and RMS with a
                // volt sign, each formatted by GetFormattedValue with 4 as its second argument,
                // even when the run failed.
                HarmonicsPlotDetailsConfig harmonicsPlotTab = MeasConfigurationData[1] as HarmonicsPlotDetailsConfig;
               harmonicsPlotTab.UpdateOverviewTableResults((UtilityClass.GetFormattedValue(measObj.THD_F, 4)) + "%",
                UtilityClass.GetFormattedValue(measObj.THD_R, 4) + "%", UtilityClass.GetFormattedValue(measObj.RMS, 4) + "V");
            }

            DebugTracer.WriteDebug(GetType().ToString(), "Execute", "Exit");

            return mResult;
        }

        /// <summary>
        /// Runs the Plots .
        /// </summary>
        /// <param name="plotInfo">The plot information.</param>
        /// <returns>whether plots ran or not.</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(GetType().ToString(), "RunPlots", "Entry");
            // The result is false unless a plot is given, the last run succeeded, the display name
            // is the bar graph and the unit index is one of the two cases below.
            bool bStatus = false;
            if (plotInfo != null && mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Harmonics Bar Graph":
                        // The vertical scale dropdown index is cast straight to HarmonicsUnits, so
                        // the dropdown order must match the enum order.
                        HarmonicsUnits _yUnit = (HarmonicsUnits)vertScaleDropDownIndex;
                        // The axes and view are set on the plot info before the unit is chosen.
                        // The decibel case then passes the dB array to UpdatePlots.
                        plotInfo.X_Axis = measObj.HarmonicFreqIndex;
                        plotInfo.Y_Axis = measObj.HarmonicArrayAmp;
                        plotInfo.HarmonicsView = (MeasConfigurationData[1] as HarmonicsPlotDetailsConfig).HarmonicsView;
                        switch (_yUnit)
                        {

                            // Both units plot against the harmonic index on X in yellow. Only the
                            // amplitude array and the unit label, RmsV or dBuV, differ.
                            case HarmonicsUnits.RMSVolts:
                                bStatus = UpdatePlots(plotInfo.DisplayName, measObj.HarmonicFreqIndex
                                    , measObj.HarmonicArrayAmp, "Harmonics Index",
                                    "Harmonics Amplitude", string.Empty, "RmsV", MeasurementName,
                                    Color.Yellow);
                                break;
                            case HarmonicsUnits.Decibels:
                                bStatus = UpdatePlots(plotInfo.DisplayName, measObj.HarmonicFreqIndex
                                    , measObj.HarmonicArraydB, "Harmonics Index",
                                    "Harmonics Amplitude", string.Empty, "dBuV", MeasurementName,
                                    Color.Yellow);
                                break;
                        }
                        break; 
                }
            }
            DebugTracer.WriteDebug(GetType().ToString(), "RunPlots", "Exit");
            return bStatus;
        }
        /// <summary>
        /// Gets the plot details panel.
        /// </summary>
        /// <param name="plotInfo">The plot information.</param>
        /// <returns>
        /// PlotDetailPanel control
        /// </returns>
        public override UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            UserControl tabpage = null;
          // Only the bar graph has a details panel; any other display name returns null at once.
          switch(plotInfo.DisplayName)
            {
                case "Harmonics Bar Graph":
                    HarmonicsUnits _yUnit = HarmonicsUnits.RMSVolts;
                    // The unit is read from the plot's Y units instead of the dropdown: any text
                    // containing dbu, in any case, selects decibels, and anything else selects RMS
                    // volts.
                    if (plotInfo.Y_Units.ToLower().Contains("dbu"))
                    {
                        _yUnit = HarmonicsUnits.Decibels;
                    }
                    double[] bararrayIndex = null;
                    double[] _yArray = null;
                    switch (_yUnit)
                    {
                        case HarmonicsUnits.RMSVolts:
                            bararrayIndex = measObj.HarmonicFreqIndex;
                            _yArray = measObj.HarmonicArrayAmp;
                            break;

                        case HarmonicsUnits.Decibels:
                            bararrayIndex = measObj.HarmonicFreqIndex;
                            _yArray = measObj.HarmonicArraydB;
                            break;

                        default:
                            tabpage = null;
                            break;
                    }
                    // A panel is built only when both arrays exist, so calling this before a run
                    // that filled them returns null.
                    if (bararrayIndex != null && _yArray != null)
                    {
                        plotInfo.X_Axis = bararrayIndex;
                        plotInfo.Y_Axis = _yArray;
                        // The bar graph details handler receives the plotted arrays together with
                        // the marker value and distortion tables of the last run, and the
                        // HarmonicsView setting is looked up from the configuration list.
                        tabpage= BasePlotUICreator.GetPlotDetailsPanel(plotInfo, new CurrentHarmonicsPlotDataHandling(bararrayIndex, _yArray,
                            measObj.ResultTableMarkerValues,measObj.ResultsHarmonicDist,false,0),
                         PlotDetailedPalnels.BarGraph, UtilityClass.GetConfiguration("HarmonicsView",MeasConfigurationData));
                        
                    }
                    break;
                default:
                    return null;
            }
              
            return tabpage;

                   
        }
        /// <summary>
        /// Updates the plot information.
        /// </summary>
        /// <param name="plotInfo">The plot information.</param>
        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            // Every selected plot whose title matches the given plot is redrawn, and the return
            // value of UpdatePlots is discarded. Unlike RunPlots, the measurement status is not
            // checked.
            foreach ( var result in mSelectedPlotInfo)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Harmonics Bar Graph":

                        if (result.PlotTitle == plotInfo.PlotTitle)
                        {
                            HarmonicsUnits _yUnit = HarmonicsUnits.RMSVolts;
                            // As in GetPlotDetailsPanel, the unit comes from the Y units text, not
                            // from the dropdown index.
                            if (plotInfo.Y_Units.ToLower().Contains("dbu"))
                            {
                                _yUnit = HarmonicsUnits.Decibels;
                            }

                            // The harmonics view from the plot details settings at index 1 is
                            // copied onto the matching plot before it is redrawn.
                            result.HarmonicsView = (MeasConfigurationData[1] as HarmonicsPlotDetailsConfig).HarmonicsView;

                            switch (_yUnit)
                            {
                                
                                
                                case HarmonicsUnits.RMSVolts:
                                    UpdatePlots(plotInfo.DisplayName, measObj.HarmonicFreqIndex
                                    , measObj.HarmonicArrayAmp, "Harmonics Index",
                                    "Harmonics Amplitude", string.Empty, "RmsV", MeasurementName,
                                    Color.Yellow);
                                break;
                            case HarmonicsUnits.Decibels:
                                UpdatePlots(plotInfo.DisplayName, measObj.HarmonicFreqIndex
                                    , measObj.HarmonicArraydB, "Harmonics Index",
                                    "Harmonics Amplitude", string.Empty, "dBuV", MeasurementName,
                                    Color.Yellow);
                                    break;
                            }
                        }
                        break; 
                }
            }
        }

        /// <summary>
        /// Gets the config for autoset.
        /// </summary>
        /// <returns>
        /// true when the autoset configuration is set.
        /// </returns>
        public override bool GetConfigsForAutoset()
        {
            
            // The settings at index 0 are assumed to be LineFrequencyConfig, as set up in the
            // constructor.
            LineFrequencyConfig lineFreqConf = MeasConfigurationData[0] as LineFrequencyConfig;
            int harmonicsOrder = (int)lineFreqConf.HarmonicsOrder;

            // Custom is matched here by exact, case-sensitive comparison, while Execute matches it
            // as a lower-case substring.
            if (lineFreqConf.FreqType == "Custom")
            {
                signalFrequency = lineFreqConf.Frequency;
            }
            else
            {
                signalFrequency = lineFreqConf.LineFrequency;
            }

            // For fixed or custom frequency, the sample rate is set to three times frequency times
            // order. The record length is cycles times that rate divided by frequency, which comes
            // to cycles times 3 times order. For example, 50 Hz at order 50 gives a rate of 7500
            // and 15 × 150 = 2250 samples.
            if (!lineFreqConf.FreqType.ToLower().Contains("auto"))
            {

                double NaturalFrequency = signalFrequency * harmonicsOrder;
                double maxNyquist = NaturalFrequency * 3;

                int Samples = 5000;
                int cycles = 15;
                
                //if line frequency below 22 hz, use recordlength=40*cycles
                if (signalFrequency < 22)
                { cycles = 40; }

                Samples = (int)(cycles * (maxNyquist / signalFrequency));

                // The same computed length is used as both record length and maximum record
                // length, and the measurement-specific autoset and record length check are turned
                // on.
                AutosetFunction.GetInstance().SampleRate = maxNyquist;

                AutosetFunction.GetInstance().Recordlength = Samples;
                AutosetFunction.GetInstance().SignalFrequency = signalFrequency;
                AutosetFunction.GetInstance().MaxRecordLength = Samples;
                AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;
                AutosetFunction.GetInstance().RecordLengthCheck = true;

            }
            else
            {
                // In auto mode the frequency is unknown before acquisition, so only a minimum
                // cycle count and a record length cap of 500000 are set.
                mIsLINEFrequercyTypeAuto = true;
                //defining min number of cycles
                AutosetFunction.GetInstance().MinNumberOfCycles = 15;
                AutosetFunction.GetInstance().MaxRecordLength = 500000;
                AutosetFunction.GetInstance().RecordLengthCheck = true;


            }
            return true;

        }

        /// <summary>
        /// Gets the plot keys.
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPlotKeys()
        {
            // A new single-entry list is built on each call.
            IList<string> pltKeys = new List<string>();
            pltKeys.Add("HarmonicValues");
            return pltKeys;
        }

        /// <summary>
        /// determines whether measurement has detailed results 
        /// </summary>
        /// <returns> whether it has detailedresults or not</returns>
        public override bool HasDetailedResults()
        {
            return true;
        }

        /// <summary>
        /// Methods to get config panel.
        /// </summary>
        /// <param name="configType">type of config: Measctrl/Input detailed/Global</param>
        /// <returns>Config panel</returns>
        public override UserControl GetConfigPanel(ConfigType configType)
        {
            UserControl configPanel = null;
            // No panel is built if either the line frequency control list or the panel handle is
            // null.
            if (m_ListLineFreqPanelControls != null && m_HandleLineFreqConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigType.Global:
                        // The global panel is created anew on every request, while the line
                        // frequency panel is created once and rebuilt on later requests.
                        configPanel = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                    case ConfigType.LineFrequencyConfig:
                        if (m_LineFreqUC == null)
                        {
                            m_LineFreqUC = (UserControl)mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref m_LineFreqUC,
                                ref m_ListLineFreqPanelControls, ref m_HandleLineFreqConfigPanel);
                        }
                        else
                        {
                            m_LineFreqUC = (UserControl)mconfigpanelCreator.RecreateConfigPanelUI(ref m_LineFreqUC,
                                ref m_ListLineFreqPanelControls, ref m_HandleLineFreqConfigPanel);
                        }
                        configPanel = m_LineFreqUC;
                        break;
                }
            }

            // ActiveConfigIndex is updated even when no panel was built; a type not in the
            // supported list gives -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return configPanel;
        }

        /// <summary>
        /// Releases the unmanaged resources used by programmatic pipelines and
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged
        /// resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing. The line frequency panel, its
            // handle and its controls are released only on an explicit dispose, and the base class
            // always gets the call.
            if (!disposed)
            {
                if (disposing)
                {
                    DisposeUserControl(m_LineFreqUC);
                    DisposeUserControl(m_HandleLineFreqConfigPanel);
                    DisposeUserControl(m_ListLineFreqPanelControls);
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Converts measurement's property values to string
        /// </summary>
        /// <param name="builder">string builder for string</param>
        /// <returns>returns measurements property info as string</returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this as IMeasurement, true);
                // The line frequency settings are found by name here, not by index.
                IConfiguration _lineFreqConfig = UtilityClass.GetConfiguration("LineFrequency",MeasConfigurationData) ;
                string _freqType = _lineFreqConfig.GetProperty("FreqType").ToString();
                // A case-sensitive match on Fixed reports the fixed line frequency; any other
                // type, auto included, reports the user line frequency. The harmonic order is
                // reported in both cases.
                if (_freqType.Contains("Fixed"))
                {
                    UtilityClass.AddConfigForReport(builder, _lineFreqConfig, "LineFrequency", true);
                }
                else
                {
                    UtilityClass.AddConfigForReport(builder, _lineFreqConfig, "UserLineFrequency", true);
                }
                UtilityClass.AddConfigForReport(builder, _lineFreqConfig, "HarmonicsOrder", true);
                
            }
            // A null builder yields an empty string; otherwise the text is the whole builder,
            // including anything it held before this call.
            string output = string.Empty;
            if (builder != null)
            {
                output = builder.ToString();
            }
            
            return output;
        }
        /// <summary>
        /// Updates the plot name.
        /// </summary>
        /// <param name="plotname">The plotname.</param>
        /// <returns>String for Plot Name</returns>
        public override string PlotMappedName(string plotname)
        {
            // Any name containing bargraph in any case, such as HarmonicsBarGraph, maps to the
            // display name the plot methods switch on; all other names map to an empty string.
            if (plotname.ToLower().Contains("bargraph"))
            {
                return "Harmonics Bar Graph";
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
