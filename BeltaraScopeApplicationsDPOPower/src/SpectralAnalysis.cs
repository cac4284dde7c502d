/*
 * Runs one spectral measurement on the first input waveform and turns its output into result
 * panels, a spectrum plot, report text and an optional CSV log of the spectral peaks. PreExecute
 * runs first. When the spectral filter is enabled it sends instrument commands that load a filter
 * file into a math channel. Execute then copies the configuration, probe and cursor-gating
 * settings into a new SpectralAnalysisAlgorithmClass, runs it and stores its output.
 * GetResultsPanel, RunPlots and the plot panels read that stored state afterwards. The CSV log
 * shares the DataLogPath and LogFile fields between SetUpLogFile and LogSpectralPeaks, and the
 * sequence mode decides whether a run appends to the current file or starts a new one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zalrotor.Scope.UI.Constants;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.Controller;
using System.Windows.Forms;
using System.Data;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Applications.DPOPower.Plots;
using Beltara.Scope.Support;
using Zalrotor.Scope.ApplSupport;
using System.Reflection;
using Beltara.Scope.Applications.Common.UserInterface;
using BeltaraVISANet;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Spectral Analysis is a Power measurement class which inherits BaseBeltaraMeasurement. It calculates measurement and updates plots.
    /// </summary>
    [Location(23, 0)]
    public class SpectralAnalysis : BaseBeltaraMeasurement
    {
        #region Variables

        /// <summary>
        /// Index for results tab on detailed results panel.
        /// </summary>
        private const int detailedResultsTabIndex = 0;

        /// <summary>
        /// Class name.
        /// </summary>
        private const string CLASS_NAME = "SPECTRALANALYSIS";
        #region SpectralResults PanelList And User Control Creation memeber variables

        /// <summary>
        /// For Results panel item list
        /// </summary>
        private List<Control> listResultsPanelControls;

        /// <summary>
        /// Handle for Results panel
        /// </summary>
        private Control _mHandleResultsPanel;

        /// <summary>
        /// Measurment results
        /// </summary>
        private UserControl mMeasResUC;

        /// <summary>
        /// For input results more panel item list
        /// </summary>
        private List<Control> listResultsPanelControlsMore;

        /// <summary>
        /// Handle for Results More panel
        /// </summary>
        private Control _mHandleResultsMorePanel;

        /// <summary>
        /// measurment more results
        /// </summary>
        private UserControl mMeasResMoreUC;

        /// <summary>
        /// Number of the log file most recently picked by SetUpLogFile, taken from GetCurrentCount
        /// and appended to the measurement name to form the file name.
        /// </summary>
        private int count;
        /// <summary>
        /// Writer that SetUpLogFile opens in append mode and LogSpectralPeaks closes once the
        /// header and peak rows are written.
        /// </summary>
        private StreamWriter LogFile;

        /// <summary>
        /// Path of the current log file
        /// </summary>
        private string dataLogPath = "";

        /// <summary>
        /// Selected spectral filter
        /// </summary>
        private string slectedPoEFilter = "";

        /// <summary>
        /// Gets or sets the path of the current log file
        /// </summary>
        public String DataLogPath
        {
            // An empty value makes the next SetUpLogFile call choose a new numbered file.
            // LogSpectralPeaks empties it again after single runs, so other sequence modes keep
            // appending to the same file.
            get
            {
                return dataLogPath;
            }
            set
            {
                dataLogPath = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected spectral filter
        /// </summary>
        public String SecletdPoEFilter
        {
            // Execute sets this from the configured filter type while the spectral filter is on,
            // and then uses it as the row label of the filtered peak-to-peak result.
            get
            {
                return slectedPoEFilter;
            }
            set
            {
                slectedPoEFilter = value;
            }
        }
        
        #endregion

        #region Input Panel List And UserControl memeber variables

        /// <summary>
        /// For input panel item list
        /// </summary>
        private List<Control> mListInputPanelControls;

        /// <summary>
        /// Handle Config panel
        /// </summary>
        private Control mHandleInputConfigPanel;
        
        /// <summary>
        /// Input panel
        /// </summary>
        private UserControl mInputUC;


        #endregion
        /// <summary>
        /// Object for SpectrumMag
        /// </summary>
        private SpectralAnalysisAlgorithmClass measObj;
        #endregion
        #region constructor
        /// <summary>
        /// ctor for Spectral Analysis
        /// </summary>
        public SpectralAnalysis()
        {
            // Both the internal and the display names start as "Spectral Analysis".
            // GetCurrentCount and SetUpLogFile also build the log file names from
            // mMeasurementName.
            mMeasurementName = "Spectral Analysis";
            mMeasurementPIName = "Spectral Analysis";
            mMeasurementCategory = MeasurementCategory.OutputAnalysis;
            // Any sources already present are dropped, and the voltage source is taken from the
            // probe list in the global deskew configuration.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageSource(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            if (mSupportedConfigurations != null)
            {
                // GetConfigPanel stores the position of the requested type in this list as
                // ActiveConfigIndex, so the order of these additions matters.
                mSupportedConfigurations.Add(ConfigurationType.SpectralAnalysisInput);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }
            if (MeasConfigurationData != null)
            {
                // Every other method reads MeasConfigurationData[0] and casts it to
                // SpectralAnalysisConfig, so this entry is expected to sit at index 0.
                MeasConfigurationData.Add(new SpectralAnalysisConfig());
            }
            if (mSuportedPlotTypes != null)
            {
                // The "Spectrum" display name registered here is the key matched by RunPlots,
                // UpdatePlotInfo, GetPlotDetailsPanel and PlotMappedName.
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.FrequencyDomain, "Spectrum"));
            }
            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
            if (MeasResultData != null)
            {
                // Execute, GetResultsPanel and GetMiscResultsDetailsWithDataTableNameAndXMLPaths
                // all read MeasResultData[0] as this SpectralAnalysisResults.
                MeasResultData.Add(new SpectralAnalysisResults());
            }
            // One creator builds the global, input and results panels alike. Each panel keeps its
            // own control list and handle, which are passed by ref so the creator can fill or
            // replace them.
            mconfigpanelCreator = new BaseUICreator();
            //for Input
            mListInputPanelControls = new List<Control>();
            mHandleInputConfigPanel = new Control();
            //For results
            listResultsPanelControls = new List<Control>();
            _mHandleResultsPanel = new Control();
            //For Results-More
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
        }

        #endregion

        #region Functions

        ///  <summary>
        /// To Setup Log file
        ///  </summary>
        public void SetUpLogFile()
        {
            // The log folder lives under the user profile and is created on first use. The
            // trailing separator lets a file name be appended to it directly.
            string userDirPath = System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);

            string logFolder = userDirPath + "\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\SpectralAnalysis\\";

            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }

            // A new file number is chosen when no path is held yet or the run is single or
            // unsequenced. In any other sequence mode the held path is reused, so later runs
            // append to the same CSV.
            if (DataLogPath.Equals(string.Empty) || measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.None)
            {
                count = GetCurrentCount(logFolder, ".csv");
                DataLogPath = logFolder + mMeasurementName + count.ToString() + ".csv";
            }
            
            // The second argument opens in append mode, so reusing a path adds rows after the
            // earlier runs' rows instead of overwriting them.
            LogFile = new StreamWriter(DataLogPath, true);
        }

        private int GetCurrentCount(string logFolder, string fileType)
        {
            // Scans the folder for files with the given extension and returns one more than the
            // highest number found directly after the measurement name. An empty folder gives 1.
            DirectoryInfo di = new DirectoryInfo(logFolder);
            FileInfo[] rgFiles = di.GetFiles("*" + fileType);

            int count = 0;

            foreach (FileInfo fi in rgFiles)
            {
                string fileName = fi.Name;
                // Only names longer than measurement name plus extension can hold a number. For
                // example, "Spectral Analysis7.csv" is 22 characters against 17 + 4.
                if (fileName.Length > mMeasurementName.Length + fileType.Length)
                {
                    if (fileName.Contains(mMeasurementName))
                    {
                        // The number is taken as the text between the name prefix and the
                        // extension. For "Spectral Analysis7.csv" that is Substring(17, 22 - 21),
                        // which is "7". Text that does not parse as an integer is skipped.
                        String str = fileName.Substring(mMeasurementName.Length, fileName.Length - (mMeasurementName.Length + fileType.Length));
                        int num;
                        if (int.TryParse(str, out num))
                        {
                            if (count < num)
                            {
                                count = num;
                            }
                        }
                    }
                }
            }
            // With files numbered 3 and 7 present this returns 8, so a new file never reuses an
            // existing number.
            return count + 1;
        }
        #region BaseBeltaraMeasurement Members 

        #region IsScopePlotRequired
        /// <summary>
        /// For spectral analysis, the scope plot to be always displayed
        /// </summary>
        /// <param name="plotInfo">PlotInfo object to update</param>
        /// <returns>true if scope plot is required</returns>
        public override bool IsScopePlotRequired(IPlotInfo plotInfo) 
        {
            return true;
        }
        #endregion

        #region GetConfigPanel
        /// <summary>
        /// Function to get the configuration panel
        /// </summary>
        /// <param name="configType">Type of configuration</param>
        /// <returns>Configuration panel</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType) 
        {
            // This returns null for configuration types other than Global and
            // SpectralAnalysisInput, or when the panel lists are missing.
            UserControl retUI = null;           // store the UI

            // Both the control list and the panel handle must exist, otherwise no panel is built
            // and null is returned.
            if (mListInputPanelControls != null && mHandleInputConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigurationType.Global:
                        {
                            // create the UI and update the global config data
                            retUI = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        }
                        break;
                    case ConfigurationType.SpectralAnalysisInput:
                        {
                            if (mInputUC == null)
                            {
                                // The first request builds the input panel from the configuration
                                // at index 0. Later requests rebuild the same user control from
                                // its stored list and handle, not from scratch.
                                mInputUC = mconfigpanelCreator.CreateConfigpanelUI(configType, MeasConfigurationData[0], ref mInputUC, ref mListInputPanelControls, ref mHandleInputConfigPanel);
                            }
                            else
                            {
                                mInputUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mInputUC, ref mListInputPanelControls, ref mHandleInputConfigPanel);
                            }
                            retUI = mInputUC;

                        }
                        break;

                    // All UI shall be shown in measurement specific UI only
                    default:
                        break;
                }
            }
            // This runs even when no panel was built. For a type missing from
            // mSupportedConfigurations, IndexOf yields -1.
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return retUI;
        }
        #endregion

        #region GetResultsPanel
        /// <summary>
        /// Function to get the measurement results
        /// </summary>
        /// <param name="resultsType">resultsType object</param>
        /// <returns>results panel</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retUI = null;           // store the UI
            // Results panels are only offered after a successful Execute. Any other status returns
            // null.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:

                        {
                            if (mMeasResUC == null)
                            {
                                // The detailed tab is built with the DetailedResults_SA0 layout,
                                // though it is cached under DetailedResults.
                                mMeasResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_SA0, MeasResultData[0], ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);

                            }
                            else
                            {
                                mMeasResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);
                                // When the cached detailed panel is reused, the results object is
                                // told its values changed so the rebuilt panel shows the latest
                                // run. The More panel is rebuilt without this call.
                                MeasResultData[0].ResultsUpdated();
                            }
                            retUI = mMeasResUC;

                        }
                        break;

                    case ResultsType.More:
                        {
                            if (mMeasResMoreUC == null)
                            {
                                mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.More, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);

                            }
                            else
                            {
                                mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                            }
                            retUI = mMeasResMoreUC;
                        }
                        break;

                }
            }
              return retUI;                     
        }
        #endregion

        #region Execute
        /// <summary>
        /// Function to update the measurement results
        /// </summary>
        /// <param name="inputWFMs">Input Wfms for measurement specific calculation</param>
        /// <param name="status">Result Status</param>
        /// <returns>result</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {

            // Create the measurement object.
            measObj = null;
            // Each run gets a new algorithm object. This replaces the arrays that the plot and
            // results methods read from the previous run.
            measObj = new SpectralAnalysisAlgorithmClass();
            SpectralAnalysisConfig config = MeasConfigurationData[0] as SpectralAnalysisConfig;
      
            double bandwidth = config.FrequencyStart;
            double mode = config.FrequencyStop;
            bool doAutoSetup = config.AutoSetup;
            bool dcBlock = config.DCBlock;
            String windowType = config.WindowType;
            double gatedLength = 0.0;
            // Filter settings reach the algorithm only when the spectral filter is enabled,
            // otherwise its own defaults apply.
            if (config.SpectralFilter == true)
            {
                measObj.FilterCheckbox = config.SpectralFilter;
                measObj.SelectedPoEFilter = config.SpectralFilterType;
            }
            if (config.SpectralFilter == true)
            {
                string uptechsrc = inputWFMs[0].SourceName;
                // The filter name is kept on this object because the results table later labels
                // the filtered peak-to-peak row with it.
                SecletdPoEFilter = config.SpectralFilterType;
                string mathch1 = config.MathDestination;
                
            }
            // The resolution bandwidth is the inverse of the record duration. For example, a 1 µs
            // spacing over 100000 points gives 1 / 0.1 s = 10 Hz. The computed value overwrites
            // config.RBW, so autoset later sees it.
            if (inputWFMs[0].Horizontal.Spacing > 0 & inputWFMs[0].ToArray().Length > 0)
            {
                config.RBW = 1/(inputWFMs[0].Horizontal.Spacing*inputWFMs[0].ToArray().Length);
            }
            // If the spacing or length check fails, the previously stored config.RBW is used
            // unchanged.
            measObj.ResolutionBandwidth = config.RBW;
            measObj.StartFrequency = config.FrequencyStart;
            measObj.StopFrequency = config.FrequencyStop;
            measObj.Window = config.WindowType;
            measObj.DcBlock = config.DCBlock;
            // Reference waveforms are detected by a case-insensitive "ref" in the source name.
            // This also decides below whether the frequency-resolution dialog can be shown.
            if (inputWFMs[0].SourceName.ToLower().Contains("ref"))
            {
                measObj.IsARefSource = true;
            }
            double maxfreqvalueformeasurement = 0.0;
            // This is the Nyquist limit rounded from the sample rate. A 1 µs spacing gives
            // round(1e6) / 2 = 500000 Hz.
            maxfreqvalueformeasurement = Math.Round(1 / inputWFMs[0].Horizontal.Spacing) / 2;
            // Only reference sources get this check. A start frequency above the limit is reset to
            // 0 and a notification is raised.
            if (measObj.IsARefSource && measObj.StartFrequency > maxfreqvalueformeasurement)
            {
                measObj.StartFrequency = 0;
                ScopeUtility.Notifier(1856);
            }
            SpectralResolutionBandwidth Rbw = SpectralResolutionBandwidth.GetRBW();
            Settings settingobj = new Settings();
            // Only the first input waveform is analysed, and its vertical units label every
            // amplitude result and the plot.
            measObj.VoltageWaveform = inputWFMs[0];
            measObj.VerticalUnit = measObj.VoltageWaveform.Vertical.Units;

            MeasurementGlobalConfiguration globalConfigObject = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // ValidateAndApplyCursorGating is called in both branches. With gating on, the
            // analysed length is the distance between the indexes it sets from the two cursor
            // positions.
            if (globalConfigObject.CursorGating == CursorGating.ON)
            {
                measObj.CursorGating = true;
                measObj.Cursor1Pos = globalConfigObject.Cursor1Position;
                measObj.Cursor2Pos = globalConfigObject.Cursor2Position;
                measObj.ValidateAndApplyCursorGating(measObj.VoltageWaveform);
                gatedLength = measObj.StopIndex - measObj.StartIndex;
            }
            else
            {
                measObj.CursorGating = false;
                measObj.ValidateAndApplyCursorGating(measObj.VoltageWaveform);
                // Without gating, the whole waveform count is taken as the analysed length.
                gatedLength = measObj.VoltageWaveform.Count;
            }
           
            // The current-probe settings from the global configuration are passed through to the
            // algorithm unchanged.
            measObj.ProbeType = globalConfigObject.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = globalConfigObject.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = globalConfigObject.ProbeSetting.ScaleFactor;
            measObj.Am503sType = globalConfigObject.ProbeSetting.ProbeType;
            measObj.Am503sRange = globalConfigObject.ProbeSetting.Range;
            measObj.CurrentChannel = globalConfigObject.ProbeSetting.CurrentSource;
            // The analysed span is capped at 12500000 points past StartIndex, the same value used
            // as MaxRecordLength in GetConfigsForAutoset.
            if (gatedLength > 12500000)
            {
                // limit the number of points used for the measurement
                ScopeUtility.Notifier(1829);
                measObj.StopIndex = (int)(measObj.StartIndex + 12500000.0);
            }
            // Execute the measurement
            status = ResultStatus.None;
            // A failure in the algorithm is logged and reported here. The finally block still
            // builds the results from whatever output exists.
            try
            {
                measObj.Execute();
                mMeasurementStatus = ResultStatus.Success;
            }
            catch (Exception e)
            {
                mMeasurementStatus = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(SpectralAnalysis).ToString(), "Execute", e.ToString());
                NotifyError(e);
            }
            finally
            {
                // A missing output or a NaN mean counts as no result. The empty collection keeps
                // the returned value and mResult from ever being null.
                if (measObj.Output == null || Double.IsNaN(measObj.Output.Mean))
                {
                    status = ResultStatus.None;
                    measObj.Output = new ResultCollection();
                }
                else
                {
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                    // The frequency-resolution prompt is only possible for live sources outside
                    // FreeRun. Reference sources and free-running acquisition succeed without
                    // asking.
                    if (!inputWFMs[0].SourceName.ToLower().Contains("ref") && measSequnceMode != SequenceMode.FreeRun)
                    {
                        // The prompt is wrapped in IsTimed(false) and IsTimed(true) calls.
                        ScopeUtility.IsTimed(false);
                        if (!measObj.FreqResolutionMatch)
                        {
                            // On a resolution mismatch the user is asked. Cancel discards the
                            // output and leaves the status None, while any other answer keeps the
                            // results.
                            if (ErrorDialogResult.Cancel == ScopeUtility.Notifier(1794))
                            {
                                status = ResultStatus.None;
                                measObj.Output = new ResultCollection();
                            }
                            else
                            {
                                status = ResultStatus.Success;
                            }
                        }
                        else
                        {
                            status = ResultStatus.Success;
                        }

                        ScopeUtility.IsTimed(true);
                    }
                    else
                    {
                        status = ResultStatus.Success;
                    }
                    
                    // The result rows are rebuilt even when the user cancelled above, because only
                    // the status and output were reset.
                    SpectralAnalysisResults spectralResult = MeasResultData[0] as SpectralAnalysisResults;
                    spectralResult.MeasurementName = MeasurementDisplayName;
                    // Earlier peaks are cleared before adding, so the table holds only this run's
                    // peaks, in the algorithm's sorted order.
                    spectralResult.ClearUpResults(ClearType.Clear, this.MeasurementDisplayName);
                    // The loop length comes from SortedArrayFreq, so the amplitude array must be
                    // at least as long.
                    for (int j = 0; j < measObj.SortedArrayFreq.Length; j++)
                    {
                        spectralResult.AddTopPeakValues(measObj.SortedArrayFreq[j], measObj.SortedArrayAmpl[j], measObj.VoltageWaveform.Vertical.Units);
                    }
                    
                    // The log path starts empty for each run and is only filled when logging
                    // succeeds. The misc-results report reads both IsLog and this path.
                    spectralResult.IsLog = config.IsLog;
                    spectralResult.LogPath = "";
                    if (config.IsLog)
                    {
                        try
                        {
                            // A logging failure is reported without changing the measurement
                            // status. LogSpectralPeaks rethrows every error as an exception whose
                            // message is "1828".
                            spectralResult.LogPath = LogSpectralPeaks(measObj.SortedArrayFreq, measObj.SortedArrayAmpl, measObj.SortedArraydB, measObj.ResolutionBandwidth, measObj.DCRMS);
                        }
                        catch (Exception logEx)
                        {
                            DebugTracer.WriteDebug(typeof(SpectralAnalysis).ToString(), "Execute", logEx.ToString());
                            NotifyError(logEx);
                        }
                    }
                    // These arrays feed the spectrum plot in the results object and are replaced
                    // on every successful run.
                    spectralResult.SpectralPlotMagnitude_Amp = measObj.AmplitudeArray;
                    spectralResult.SpectralPlotFrequency = measObj.FrequencyArray;
                    // The RBW row shows the value the algorithm actually used, which may differ
                    // from the configured one.
                    spectralResult.AddToResultTable("RBW", measObj.ResolutionBandwidth, "Hz");
                    // Peak-to-peak and DC rows are labelled with the waveform units followed by
                    // "Rms".
                    spectralResult.AddToResultTable("Pk-Pk (no filter)", measObj.peakToPeak, measObj.VoltageWaveform.Vertical.Units + "Rms");
                    spectralResult.AddToResultTable("DC", measObj.DCRMS, measObj.VoltageWaveform.Vertical.Units + "Rms");
                    if (config.SpectralFilter == true)
                    {
                        // The filtered peak-to-peak row uses the plain waveform units and appears
                        // only when the spectral filter is enabled.
                        spectralResult.AddToResultTable(SecletdPoEFilter, measObj.PoEFilterdPeaktoPeak, measObj.VoltageWaveform.Vertical.Units);
                    }
                }   
                // The status settled in this block replaces the Error set in the catch block. An
                // error with no usable output therefore ends up as None.
                mMeasurementStatus = status;
                // The stored result is the same object that is returned, including the empty
                // collection when there was no usable output.
                mResult = measObj.Output;
                // The details object is created once and reused. Every run overwrites all five of
                // its states.
                if (detailedStatus == null)
                {
                    detailedStatus = new MeasurementResultStateDetails();
                }
                // The per-statistic states are fixed to NotAvailable. Only the overall Result
                // reflects this run.
                detailedStatus.Minimum = ResultStatus.NotAvailable;
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Mean = ResultStatus.NotAvailable;
                // Only the overall Result state carries this run's outcome, so Success, None or an
                // Error left from the catch with usable output.
                detailedStatus.Result = mMeasurementStatus;
                UpdateExecutionResultSummary();
            }
            // This is never null, because the finally block replaces a missing output.
            return measObj.Output;
        }
        #endregion

        #region PreExecute
        /// <summary>
        /// Runs before Execute. It returns false straight away when the spectral filter is off, and
        /// returns true only after all three instrument commands were written without an exception.
        /// </summary>
        public override bool PreExecute()
        {  
            string val =  "";
            // Only the first selected source is used. Its name text becomes the argument of the
            // filter definition sent below.
            SourceName Channel = SelectedSources[0].SourceName;
            val = SelectedSources[0].SourceName.ToString();
            SpectralAnalysisConfig config = MeasConfigurationData[0] as SpectralAnalysisConfig;

            if (config.SpectralFilter == false)
            {
                return false;
            }
            string SelectedFilter = config.SpectralFilterType;
            string  FilterDestnation = config.MathDestination;
            // The filter file is found by name under the public profile folder, as the selected
            // filter type plus the ".flt" extension.
            string SourceFile = @"C:\Users\Public\Zalrotor\BeltaraApplications\Advanced Power Analysis\SpectralPoEFilters\" + SelectedFilter + ".flt";
            try
            {
                // The math expression is applied before the VISA session opens. A failure here
                // skips the instrument commands and returns false.
                ScopeUtility.ApplyMathExpression(AssignedMathChannel, MathExpression);
               
                             string rs = "" + "GPIB8::1::INSTR";//get the instrument visa property
                VISA visa = null;

                try
                {
                    // The session opens on a fixed resource string. The finally block closes it
                    // whether or not the writes succeed.
                    visa = new VISA();
                    visa.Open(rs);
                    if (visa != null)
                    {
                        // The fifth character of the math destination becomes the filter slot
                        // suffix, so "MATH2" gives '2'. A destination shorter than five characters
                        // throws, and the outer catch turns that into false.
                        char check = FilterDestnation[4];
                        String stress = check.ToString();
                        

                        string st ="MATHArbflt" + stress + ":FILepath?";
                         st = "MATHArbflt" + stress + ":";
                        // The first command points the filter slot at the .flt file, with the path
                        // in single quotes.
                        st = st + "FILepath " + "\'" + SourceFile + "\'";//set the source file
                        visa.Write(st);
                        st = "";
                        // The second command defines the destination math channel as the numbered
                        // filter applied to the selected source.
                        st = FilterDestnation+":" +"DEFine 'Arbflt"+stress +"(" + val + ")'";//set the siurce for FIR process
                        visa.Write(st);
                        st =  "";
                        // The last command switches the math channel on, so it must follow the
                        // definition.
                        st = "SELect:" + FilterDestnation + " " + "ON";
                        visa.Write(st);// select math
                    }
                }
                finally
                {
                    // Closing here means the session is released even when a write throws. The
                    // exception then reaches the outer catch.
                    if (visa != null)
                        visa.Close();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, and the caller sees false, the same as when the
                // filter is off.
                DebugTracer.WriteError(GetType().ToString(), "PreExecute", e.Message);
                return false;
            }
            return true;
        }
        #endregion

		#region LogSpectralPeaks 
		/// <summary>
		///  public function to Log the Spectral Peaks in .cvs format.
		/// </summary>
        /// <param name="Freq">Frequency Double Type.</param>
        /// <param name="magnitude">magnitude Double Type.</param>
        /// <param name="dBVal">dbValue Double Type.</param>
        /// <param name="rbw">rbw Double Type.</param>
        /// <returns> Return the Log file path.</returns>
		///  
		public string LogSpectralPeaks(Double [] Freq, Double[] magnitude, Double[] dBVal, Double rbw,Double DcRms)
		{
            // Writes one CSV with a header row and one row per peak, and returns the full path of
            // the file written. Every failure becomes an exception with the message "1828", and
            // the path is lost in that case.
            string logFilename = "";
			try
			{
                // SetUpLogFile decides whether this writes to a new file or appends to the current
                // one, and it opens LogFile.
                SetUpLogFile();
                // The header holds four column titles followed by the RBW and DC RMS values, so
                // each run's block records its own settings when several runs append to one file.
                LogFile.Write("Freq(Hz),");
                LogFile.Write("Value(RMS),");
                LogFile.Write("Value(dB),");
                LogFile.Write("RBW " + rbw.ToString() + "Hz,");
                LogFile.WriteLine("DC(RMS) " + DcRms.ToString() + ",");
                // Each row holds frequency, magnitude and dB value. magnitude and dBVal must be at
                // least as long as Freq.
                for (int i = 0; i < Freq.Length; i++)
                {
                    LogFile.Write(Freq[i].ToString() + ",");        
                    LogFile.Write(magnitude[i].ToString() + ",");
                    LogFile.WriteLine(dBVal[i].ToString()); 
                }
                // The name is read from the underlying file stream before closing, because the
                // writer cannot be queried once it is closed.
                logFilename = ((FileStream)LogFile.BaseStream).Name;

                LogFile.Close();

                // Clearing the path after single or unsequenced runs makes the next log go to a
                // new numbered file. Other modes keep the path so later runs append.
                if (measSequnceMode == SequenceMode.SingleRun || measSequnceMode == SequenceMode.None)
                {
                    DataLogPath = "";
                }
			}
            catch (Exception)
			{
                throw new Exception("1828");
			}
			return logFilename;
		}
		#endregion LogSpectralPeaks 
		
        #region GetConfigsForAutoset
        /// <summary>
        /// Gets the configs for autoset
        /// </summary>
        /// <returns>bool</returns>
        public override bool GetConfigsForAutoset()
        {
            // Fills the shared autoset instance from the configuration: a sample rate, a record
            // length and a 12500000-point limit. The spectral filter branch then overrides the
            // rate and length.
            SpectralAnalysisConfig config = MeasConfigurationData[0] as SpectralAnalysisConfig;
            // An empty RBW list gives a fixed setup of 2.5 times the stop frequency and 100000
            // points.
            if (config.RBWValueList.Length< 1)
            {
                AutosetFunction.GetInstance().SampleRate = config.FrequencyStop * 2.5;
                AutosetFunction.GetInstance().Recordlength = 100000;
                AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;
                AutosetFunction.GetInstance().RecordLengthCheck = true;
                AutosetFunction.GetInstance().MaxRecordLength = 12500000;
            }
            else
            {
                if (config.RBW > 0)
                {
                    // The sample rate is the first supported rate of at least twice the stop
                    // frequency. A 1 MHz stop gives 2.44 MHz, and with a 10 Hz RBW the length is
                    // ceil(2.44e6 / 10) + 1 = 244001 points.
                    AutosetFunction.GetInstance().SampleRate = ScopeSupportedFs(config.FrequencyStop);
                    AutosetFunction.GetInstance().Recordlength = Math.Ceiling(AutosetFunction.GetInstance().SampleRate / config.RBW) + 1;
                }
                else
                {
                    // A zero or negative RBW cannot set the length, so this branch falls back to
                    // 2.5 times the stop frequency and 100000 points.
                    AutosetFunction.GetInstance().SampleRate = 2.5 * config.FrequencyStop;
                    AutosetFunction.GetInstance().Recordlength = 100000;
                }
                AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;
                AutosetFunction.GetInstance().RecordLengthCheck = true;
                AutosetFunction.GetInstance().MaxRecordLength = 12500000;
            }
            //Condition for Lte Spectral Filter measurement
            if (config.SpectralFilter == true)
            {
                // With the spectral filter on, the rate and length above are replaced by fixed
                // values of 3.125 MS/s and 500000 points, and the sampling-rate check is enabled.
                AutosetFunction.GetInstance().SpectPoECondition = true;
                AutosetFunction.GetInstance().DefaultSamplingRate = 3.125E6;
                AutosetFunction.GetInstance().SampleRate = 3.125E6;
                AutosetFunction.GetInstance().MinSamplingRate = 3.125E6;              
                AutosetFunction.GetInstance().Recordlength = 500000;
                AutosetFunction.GetInstance().SamplingrateCheck = true;
                AutosetFunction.GetInstance().DefaultRecordLength = 500000;
            }
            // These two flags end up true on every path.
            AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            //Condition for Lte Spectral Filter measurement ends
            return true;
        }

        /// <summary>
        /// Computes and returns scope supported frequency.
        /// </summary>
        /// <param name="stopFrequency">Stop frequency</param>
        /// <returns>Frequency - double</returns>
        public double ScopeSupportedFs(double stopFrequency)
        {
            // Returns the smallest rate in the table that is at least twice the stop frequency. A
            // 1 MHz stop skips 1.95E6 and returns 2.44E6.
            double freq = 0;
            List<double> recordLengthList = new List<double>();
            List<double> displayedRecLengthList = new List<double>();
            double[] tmpFS = { 50.0, 62.5, 78.13, 100.0, 125.0, 156.25, 200.0, 250.0, 312.5, 390.63, 400.0, 500.0, 625.0, 781.25,
				1.0E3, 1.25E3, 1.56E3, 2.0E3, 2.5E3, 3.13E3, 3.91E3, 4.0E3, 5.0E3, 6.25E3, 7.81E3, 10.0E3, 12.5E3, 15.63E3, 20.0E3,
				25.0E3, 31.25E3, 39.06E3, 50.0E3, 62.5E3, 78.13E3, 100.0E3, 125.0E3, 156.25E3, 200.0E3, 244.14E3, 250.0E3, 312.5E3,
				390.63E3, 500.0E3, 625.0E3, 781.25E3, 1.0E6, 1.22E6, 1.25E6, 1.56E6, 1.95E6, 2.44E6, 2.5E6, 3.13E6, 3.91E6, 
				4.88E6, 5.0E6, 6.25E6, 7.81E6, 9.77E6, 12.5E6, 15.63e6,19.53e6, 25.0E6, 31.25e6, 39.06E6, 62.5E6, 78.13E6, 125E6, 156.25E6,
                250.0E6, 312.5E6, 625.0E6, 781.25E6, 1.25E9, 1.56E9, 3.13E9, 6.25E9, 12.5E9, 25E9, 50E9,100E9 };  //Sample rates supported by ASL
            int k = 0;
            // The table is in ascending order, so the first entry that reaches 2 × stopFrequency
            // ends the search.
            while (tmpFS[k] < (2*stopFrequency))
            {
                if (k >= tmpFS.Length)
                {
                    break;
                }
                k++;
            }
            freq = tmpFS[k];
            return freq;
        }
        #endregion

        #region ClearResults
        /// <summary>
        /// Clears the results
        /// </summary>
        /// <param name="cleanUpType">type of cleanup</param>
        /// <returns>true/false - bool</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base results are cleared before the algorithm object. Status returns to None
            // unless the clear throws.
            base.ClearResults(cleanUpType);
            try
            {
                // The algorithm object exists only after the first Execute, so the null check
                // allows clearing before any run.
                if (measObj != null )
                {
                    measObj.ClearResults();
                }
                // A successful clear leaves the status None, so GetResultsPanel and RunPlots
                // return nothing until the next successful Execute.
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                // A failure during the clear leaves the status Error and returns false. The base
                // results have already been cleared at this point.
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }
        #endregion

        #region UpdatePlotInfo
        // <summary>
        /// To get the measurement specific plot based on measurement selection. To update axis.
        /// </summary>
        /// <param name="plotInfo">instance of IPlotInfo </param>
        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            string plotname = string.Empty;
            // The switch tests the plotInfo argument, not the loop item, so the Spectrum plot is
            // redrawn once for each entry in mSelectedPlotInfo.
            foreach (IPlotInfo plotData in mSelectedPlotInfo)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Spectrum":
                        {
                            // The selected vertical-scale index is cast to SpectralUnits for the
                            // plot name and also picks which Y array GetPlotArrayY returns.
                            plotname = ((SpectralUnits)vertScaleDropDownIndex).ToString();

                            UpdatePlots(plotInfo.DisplayName, measObj.FrequencyArray, measObj.GetPlotArrayY(vertScaleDropDownIndex), "Frequency", "Amplitude", "Hz", plotname);
                        }
                        break;
                    default:
                        break;
                }

            }
        }
        #endregion

        #region RunPlots
        /// <summary>
        /// To update all the measurement specific plots.
        /// </summary>
        /// <param name="plotInfo">PlotInfo Object to update</param>
        /// <returns>true if plots updated</returns>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool retStatus = false;
            // Plots are drawn only after a successful run, because they read the arrays held by
            // the current algorithm object.
            if (plotInfo != null && mMeasurementStatus == ResultStatus.Success)
            {

                switch (plotInfo.DisplayName)
                {
                    case "Spectrum":
                        {
                            string plotname = "";
                            // RunPlots reads the index through the VertScaleDropDownIndex
                            // property, whereas UpdatePlotInfo reads the vertScaleDropDownIndex
                            // field.
                            plotname = ((SpectralUnits)VertScaleDropDownIndex).ToString();
                            retStatus = UpdatePlots(plotInfo.DisplayName, measObj.FrequencyArray, measObj.GetPlotArrayY(VertScaleDropDownIndex), "Frequency", "Amplitude", "Hz", plotname);
                        }
                        break;
                    default:
                        break;
                }
            }
            return retStatus;
        }
        #endregion 

        #region Dispose
        /// <summary>
		/// Dispose method for releasing resources.
		/// </summary>
		/// <param name="disposing">Boolean variable to check any previous disposing actions.</param>
		protected override void Dispose(bool disposing)
		{
			// The disposed flag makes repeated calls do nothing. The managed controls are released
			// only when disposing is true.
			if (!disposed)
			{
				if (disposing)
				{
					//dispose input panel
					DisposeUserControl(mInputUC);
					DisposeUserControl(mListInputPanelControls);
					DisposeUserControl(mHandleInputConfigPanel);

					DisposeUserControl(mMeasResUC);
					DisposeUserControl(listResultsPanelControls);
					DisposeUserControl(_mHandleResultsPanel);
					DisposeUserControl(mMeasResMoreUC);
					DisposeUserControl(listResultsPanelControlsMore);
					DisposeUserControl(_mHandleResultsMorePanel);
				}
				// Base disposal runs on both paths, after this class's controls have been
				// released.
				base.Dispose(disposing);
			}
		}
		#endregion

        #region PropertyValuesToString

        /// <summary>
        /// Function to return the specific configurations and parameters of measurement which will be required while generating reports.
        /// </summary>
        /// <param name="builder">StringBuilder object</param>
        /// <returns>Reports string</returns>
        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (null != builder)
            {
                // The report starts with the source, then the start and stop frequencies, the DC
                // block and auto setup states. Filter details or window type and RBW come last,
                // depending on the SpectralFilter flag.
                UtilityClass.AddSourceForReport(builder, this, true);
                IConfiguration configHandle = UtilityClass.GetConfiguration("FrequencyStart", MeasConfigurationData); 
                UtilityClass.AddConfigForReport(builder, configHandle, "FrequencyStart", true);
                UtilityClass.AddConfigForReport(builder, configHandle, "FrequencyStop", true);
                string tempStr = "";
                // The casts assume these properties return boxed booleans from the configuration
                // found by the "FrequencyStart" property.
                if ((bool)configHandle.GetProperty("DCBlock"))
                {
                    tempStr = "DC Block: Enabled; ";
                }
                else
                {
                    tempStr = "DC Block: Disabled; ";
                }
                UtilityClass.AddContentForReport(builder, tempStr);
                string autoSetup = "";
                if ((bool)configHandle.GetProperty("AutoSetup"))
                {                   
                    autoSetup = "Auto Setup: Enabled";
                }
                else
                {
                    autoSetup = "Auto Setup: Disabled";
                }
                UtilityClass.AddContentForReport(builder, autoSetup);
                // With the filter on, the report names the filter type and math destination
                // instead of the window type and RBW.
                if ((bool)configHandle.GetProperty("SpectralFilter"))
                {
                    UtilityClass.AddContentForReport(builder, "; SpectralFilter: Enabled; ");
                    UtilityClass.AddConfigForReport(builder, configHandle, "SpectralFilterType", true);
                    UtilityClass.AddConfigForReport(builder, configHandle, "MathDestination", true);
                }
                else
                {
                    UtilityClass.AddSeparatorForReport(builder);
                    UtilityClass.AddConfigForReport(builder, configHandle, "WindowType", true);
                    UtilityClass.AddConfigForReport(builder, configHandle, "RBW", true);
                    UtilityClass.AddContentForReport(builder, "SpectralFilter: Disabled");
                }
            }            
            string returnResult = string.Empty;
            if (builder != null)
            {
                returnResult = builder.ToString();
            }
            return returnResult;
        }
        #endregion

        #region GetMiscResultsDetailsWithDataTableNameAndXMLPaths
        /// <summary>
        /// To get the miscellaneous results details. Example the information about max, min, freq detected results
        /// </summary>
        /// <param name="appSpecialFolder">the application special folder path</param>
        /// <returns>The misc details in DataTable name and XML path format</returns>
        public override System.Collections.Generic.IDictionary<string, string> GetMiscResultsDetailsWithDataTableNameAndXMLPaths(string appSpecialFolder)
        {
            string xmlPath = "";
            System.Collections.Generic.IDictionary<string, string> nameAndXMLPaths = new System.Collections.Generic.Dictionary<string, string>();
            System.Data.DataTable table = null;
            SpectralAnalysisResults result = MeasResultData[0] as SpectralAnalysisResults;
            // The log table exists only when the last run logged its peaks, so otherwise the
            // dictionary comes back empty.
            if (null != result && result.IsLog)
            {
                table = new DataTable("ResultsLog");
                table.Columns.Add("ResultsLog", typeof(string));
                table.Columns.Add("FilePath", typeof(string));
                table.Rows.Add("File Name", result.LogPath);
            }
            if (null != table)
            {
                // The table name is prefixed with the display name, and the XML file for the
                // report is written under the given special folder.
                string dataTableName = MeasurementDisplayName + "_" + table.TableName;
                if (!nameAndXMLPaths.ContainsKey(dataTableName))
                {                    
                    UtilityClass.CreateXMLForReport(dataTableName, table, appSpecialFolder, out xmlPath);
                    nameAndXMLPaths.Add(dataTableName, xmlPath);
                }
            }
            return nameAndXMLPaths;
        }
        #endregion

        #region GetPlotDetailsPanel
        /// <summary>
        /// To get the plot control.
        /// </summary>
        /// <param name="plotInfo">the plot related details</param>
        /// <returns>Plot UserControl</returns>
        public override System.Windows.Forms.UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            System.Windows.Forms.UserControl plotControl;
            switch (plotInfo.DisplayName)
            {
                case "Spectrum":
                    {
                        // The plot panel is built from the plot axes, the algorithm's vertical
                        // unit and the current vertical-scale index. It therefore needs an
                        // algorithm object from an earlier Execute.
                        plotControl = DPOPower.UIFactory.BasePlotUICreator.GetPlotDetailsPanel(plotInfo, new DPOPower.Plots.SpectralAnalysisPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis, measObj.VerticalUnit, VertScaleDropDownIndex),
                                                                                       PlotDetailedPalnels.SpectralPlot, null);
                    }
                    break;

                default:
                    return null;
            }
            return plotControl;
        }
        #endregion

        #region isPlotDetailsPanelAvailable
        /// <summary>
        /// To check if plot details panel is available for the plot.
        /// </summary>
        /// <param name="plotInfo">Plot Info object that contains the plot related information</param>
        /// <returns>Flag to indicate if plot details panel is available for the plot given</returns>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool isAvailable = false;
            if (null != plotInfo)
            {
                // Only frequency-domain plots, which is the one plot type registered in the
                // constructor, report a details panel.
                switch(plotInfo.PlotType)
                {
                    case PlotType.FrequencyDomain:
                        isAvailable = true;
                        break;
                        
                }
            }
            return isAvailable;
        }
        #endregion

        #region HasDetailedResults
        /// <summary>
        /// To tell if a measurement has detailed results or not. Based on this boolean flag, the GUI might request the measurement for a list of MeasResult data.
        /// </summary>
        /// <returns>True if the measurement has detailed results otherwise false</returns>
        public override bool HasDetailedResults()
        {
            return true;
        }
        #endregion
        #region PlotMappedName
        public override string PlotMappedName(string plotname)
        {
            // The match is a case-insensitive "spectrum" anywhere in the name, mapped to the
            // registered display name. Any other name gives an empty string.
            if (plotname.ToLower().Contains("spectrum"))
            {
                return "Spectrum";
            }
            return string.Empty;
        }
        #endregion
        #region Set Source 
        public override void SetSource(int sourceIndex, SourceName sourceName)
        {
            // The configuration is re-derived after every source change, so the reference and
            // auto-setup flags follow the new selection.
            base.SetSource(sourceIndex, sourceName);
            UpdateConfigurations();
        }
        #endregion
        #endregion

        private void UpdateConfigurations()
        {
            SpectralAnalysisConfig config = MeasConfigurationData[0] as SpectralAnalysisConfig;
            // The first enabled source whose name contains "ref", in any case, marks the
            // configuration as a reference source and turns auto setup off. The method then
            // returns at once.
            foreach (SourceChannel source in mSelectedSources)
            {
                if (source.Enabled)
                {
                    string tempStr = source.SourceName.ToString();
                    if (tempStr.ToLower().Contains("ref"))
                    {
                        config.SetProperty("IsRefSource", true);
                        config.SetProperty("AutoSetup", false);
                        return;
                    }
                }
            }
            // When no enabled source is a reference, the flags are reset so auto setup is on
            // again.
            config.SetProperty("IsRefSource", false);
            config.SetProperty("AutoSetup", true);
        }
        #endregion
    }
}
