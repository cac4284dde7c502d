/*
 * Runs a turn-on time measurement on one input voltage waveform, with the display prefix "V", and
 * up to three output channels that are switched "On" in the output configuration. PreExecute reads
 * the input and output configurations, adds each enabled output to Sources with a prefix from
 * "Source1" to "Source3", and sends a VISA command for each new one. Unless the sequence mode is
 * FreeRun or a Ref source is selected, it then runs an autoset with voltage and time limits.
 * Execute matches the incoming waveforms to those sources by name and passes a trigger level and
 * per-output peak voltages to the algorithm object. It stores one text line per output slot as
 * detailed results, and its finally block removes the added sources again. The config and results
 * panels are built on first request and recreated later, and they read the configuration and
 * result lists filled in the constructor by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Support;
using ISDBClient;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using BeltaraVISANet;

namespace Beltara.Scope.Applications.DPOPower
{
    [Location(24, 0)]
    public class TurnOnTime : BaseBeltaraMeasurement
    {

        #region variables

        /// <summary>
        /// Used as the trace tag only in Execute's catch block; the other traces in this class use
        /// the type name instead.
        /// </summary>
        private const string CLASS_NAME = "TurnOnTime";

        //Config panel related variables
        UserControl mInputUC;
        UserControl mOutputUC;
        /// <summary>
        /// These lists and handle controls are passed by ref to the panel creator, which fills them
        /// when a panel is created and reuses them when it is recreated; Dispose later releases
        /// each of them.
        /// </summary>
        List<Control> mlistInputPanelControls;
        Control mHandleInputConfigPanel;
        List<Control> mListOutputPanelControls;
        Control mHandleOutputConfigPanel;
        UserControl mMeasDetailResUC;
        List<Control> mlistDetailResultsPanelControls;
        Control mHandleDetailResultsPanel;
        UserControl mMeasResMoreUC;
        List<Control> listResultsPanelControlsMore;
        Control _mHandleResultsMorePanel;

        /// <summary>
        /// Replaced on every Execute call; its OutResults are read back after the algorithm runs to
        /// build the per-output result strings.
        /// </summary>
        turnOnTimeAlgorithmPWR newObj;
        #endregion

        #region constructor and class methods

        /// <summary>
        /// TurnOnTime constructor
        /// </summary>
        public TurnOnTime()
        {
            #region General Definition
            // FreeRun mode is not offered for this measurement.
            ApplicableSeqModes.Remove(SequenceMode.FreeRun);
            // The measurement starts with exactly one selected source, Ch1, as a live channel
            // prefixed "V"; Execute treats the source with this prefix as the input voltage
            // waveform.
            isMathApplicable = false;
            this.mMeasurementName = "Turn On Time";
            this.mMeasurementPIName = "Turn On Time";
            this.mMeasurementCategory = MeasurementCategory.OutputAnalysis;
            mSelectedSources.Clear();
            mSelectedSources.Add(new SourceChannel(SourceName.Ch1, "V", SourceChannelType.Live));
            mSelectedSources[0].DisplayPrefix = "V";

            if(mSupportedConfigurations!=null)
            {
                // The order of these three entries matters: GetConfigPanel stores the position of
                // the requested type in this list as ActiveConfigIndex.
                mSupportedConfigurations.Add(ConfigurationType.Input);
                mSupportedConfigurations.Add(ConfigurationType.Output);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            if(this.MeasConfigurationData!=null)
            {
                // Input config is added before output config; GetConfigPanel reads them back by
                // position, using entry 0 for the Input panel and entry 1 for the Output panel.
                this.MeasConfigurationData.Add(new TOTInputConfig());
                this.MeasConfigurationData.Add(new TOTOutputConfig());
            }


            if(this.MeasResultData!=null)
            {
                // The single results object here is the only entry that the detailed and "More"
                // results panels read.
                this.MeasResultData.Add(new TurnOnTimeResults());
            }
            
            //End: Common Measurement definition within the measurement
            #endregion

            #region Declaration
            this.mconfigpanelCreator = new BaseUICreator();

            // The output panel list and handle are not created here; they start as null and are
            // passed by ref to the panel creator on the first Output request.
            this.mlistInputPanelControls = new List<Control>();
            this.mHandleInputConfigPanel = new Control();

            this.mlistDetailResultsPanelControls = new List<Control>();   
            this.mHandleDetailResultsPanel = new Control();

            this.listResultsPanelControlsMore = new List<Control>();
            this._mHandleResultsMorePanel = new Control();
            #endregion

            //Define Results
            if(mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
        }

        /// <summary>
        /// Returns the configuration panel for the measurement.
        /// </summary>
        /// <param name="configType">configType- configpanelType is the type of config panel requested.</param>
        /// <returns>UserControl</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl retUC = null;
            // Common functionality for creating a config panel based on configuration type
            if (mlistInputPanelControls != null ||
                mHandleInputConfigPanel != null)
            {
                // Each panel is built once and kept; later requests rebuild it from the stored
                // control list and handle, so the same UserControl instance is returned across
                // calls.
                switch (configType)
                {
                    //Config1
                    case ConfigurationType.Input:
                        if (mInputUC == null)
                        {
                            mInputUC= mconfigpanelCreator.CreateConfigpanelUI((ConfigurationType)configType, this.MeasConfigurationData[0], ref mInputUC, ref mlistInputPanelControls, ref mHandleInputConfigPanel);
                        }
                        else
                        {
                            mInputUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mInputUC, ref mlistInputPanelControls, ref mHandleInputConfigPanel);
                        }
                        retUC = mInputUC;
                        break;

                    //Config2
                    case ConfigurationType.Output:
                        if (mOutputUC == null)
                        {
                            mOutputUC = mconfigpanelCreator.CreateConfigpanelUI((ConfigurationType)configType, this.MeasConfigurationData[1], ref mOutputUC, ref mListOutputPanelControls, ref mHandleOutputConfigPanel);
                        }
                        else
                        {
                            mOutputUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mOutputUC, ref mListOutputPanelControls, ref mHandleOutputConfigPanel);
                        }
                        retUC = mOutputUC;
                        break;

                    // The global panel is not cached; a fresh one is created on every request.
                    case ConfigurationType.Global:
                        retUC = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }
            // Set the active config index to indicate to other classes, which 
            // configuration is valid.
            this.ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);

            return retUC;
        }

        /// <summary>
        /// Returns the relevant results panels of the measurements.
        /// </summary>
        /// <param name="resultsType">ResultsType - results type for which control is requested.</param>
        /// <returns>returns the UserControl containing results.</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl retUC = null;
            // Panels are only produced after a successful run; in any other status this method
            // returns null.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (this.mMeasDetailResUC == null)
                        {
                            // The detailed results sit at the index given by ResultsType.DetailedResults,
                            // and the "More" panel uses entry 0. Both depend on the single
                            // TurnOnTimeResults added in the constructor.
                            this.mMeasDetailResUC = this.mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_TOT, this.MeasResultData[(int)ResultsType.DetailedResults], ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                        }
                        else
                        {
                            if (this.mHandleDetailResultsPanel != null && this.mlistDetailResultsPanelControls != null)
                            {
                                this.mMeasDetailResUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasDetailResUC, ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            // On a repeat request the results object is told it was updated so the
                            // recreated panel shows the latest run.
                            this.MeasResultData[(int)ResultsType.DetailedResults].ResultsUpdated();
                        }

                        retUC = this.mMeasDetailResUC;
                        break;

                    case ResultsType.More:
                        if (this.mMeasResMoreUC == null)
                        {
                            this.mMeasResMoreUC = this.mconfigpanelCreator.CreateResultspanelUI(ResultsType.More, this.MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        }
                        else
                        {
                            // Unlike the detailed branch, the recreate here happens without
                            // checking the handle and control list for null.
                            this.mMeasResMoreUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        }
                        retUC = this.mMeasResMoreUC;
                        break;
                }
            }
            return retUC;
        }

        public override bool GetConfigsForAutoset()
        {
            // Sets shared limits on the single autoset instance: at least 10 cycles, records of at
            // most 500000 points, with the record length check turned on. These stay in effect for
            // later autoset calls.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            return true;
        }

        #region Pre/Execute

        public override bool PreExecute()
        {
            bool retVal = true;
            bool shouldChangeScopeSettings = true;
            // A source whose name contains "Ref" marks a saved reference waveform; then neither
            // the stop notice nor the autoset below is run.
            foreach (SourceChannel src in this.mSelectedSources)
            {
                if (src.SourceName.ToString().Contains("Ref"))
                {
                    shouldChangeScopeSettings = false;
                    break;
                }
            }

            if (shouldChangeScopeSettings && PowerMeasurementManager.Instance.SeqMode != SequenceMode.FreeRun.ToString())
            {
                ScopeUtility.Notifier((int)UserMessageCodes.GPANotifyToStop);
            }
            var newWFMList = new List<SourceChannel>();

            try
            {
                var waveFormList = new List<string>();
                var outSourcesList = new List<string>();
                var maxVoltageList = new List<double>();
                //Getting necessary data from config panels
                TOTOutputConfig Oconfig = MeasConfigurationData[(int)ConfigIndex.OutputConfig] as TOTOutputConfig;
                TOTInputConfig Iconfig = MeasConfigurationData[(int)ConfigIndex.InputConfig] as TOTInputConfig;

                waveFormList.Clear();

                //Adding waveforms according to the configured user inputs
                if (Oconfig.Source1State == "On")
                {
                    waveFormList.Add("WFM" + Oconfig.Source1.ToLower());
                    outSourcesList.Add(Oconfig.Source1.ToLower());
                    maxVoltageList.Add(Oconfig.MaxVoltageSource1 / 2);
                }
                if (Oconfig.Source2State == "On")
                {
                    waveFormList.Add("WFM" + Oconfig.Source2.ToLower());
                    outSourcesList.Add(Oconfig.Source2.ToLower());
                    maxVoltageList.Add(Oconfig.MaxVoltageSource2/ 2);
                }
                if (Oconfig.Source3State == "On")
                {
                    waveFormList.Add("WFM" + Oconfig.Source3.ToLower());
                    outSourcesList.Add(Oconfig.Source3.ToLower());
                    maxVoltageList.Add(Oconfig.MaxVoltageSource3/ 2);
                }

                // With no enabled output, the user is notified and processing is asked to stop;
                // the rest of this method still runs.
                if (waveFormList.Count == 0)
                {
                    ScopeUtility.Notifier((int)UserMessageCodes.NoWfmExecErr);
                    PowerMeasurementManager.Instance.StopProcessing();
                }

                // Prefixes already in Sources are recorded so a repeated PreExecute does not add
                // the same output twice.
                List<string> existingSources = new List<string>();
                foreach(SourceChannel ss in this.Sources)
	            {
                    existingSources.Add(ss.DisplayPrefix);
	            }
                string VisaResourceStr = "GPIB8::1::INSTR";
                VISA query = null;
                try
                {
                    query = new VISA();
                    query.Open(VisaResourceStr);

                    //Adding sources based on the configured user inputs
                    for (int i = 0; i < DPOPWRConstants.channelList.Length; i++)
                    {
                        if (waveFormList.Contains(DPOPWRConstants.channelList[i]))
                        {
                            SourceName srcName = (SourceName)i;
                            // The prefix number is the position among enabled outputs, not the
                            // configuration slot. If only Source2 is "On", its channel gets the
                            // prefix "Source1".
                            string displayPrefix = "Source" + (waveFormList.IndexOf(DPOPWRConstants.channelList[i]) + 1);

                            if (!existingSources.Contains(displayPrefix))
                            {
                                SourceChannelType srcType;
                                if (srcName.ToString().Contains("Ref"))
                                {
                                    srcType = SourceChannelType.Ref;
                                }
                                else
                                {
                                    srcType = SourceChannelType.Live;
                                }
                                Sources.Add(new SourceChannel(srcName, displayPrefix, srcType));
                                // Sends a SELECT command naming the channel in uppercase with ON.
                                // This is sent only for sources added in this call.
                                query.Write("SELECT:" + srcName.ToString().ToUpper() + " ON");
                            }

                        }
                    }
                }
                finally
                {
                    // The VISA session is closed even if a write fails; that exception then
                    // reaches the outer catch and is only traced.
                    if (query != null)
                    {
                        query.Close();
                    }
                }

                //Getting autoset limits from the input configuration
                double[] maxVoltageArray = new double[3];
                maxVoltageArray[0] = Iconfig.MaxTurnOnTime;
                // Only the exact string "AC-DC" takes this branch; every other value uses the
                // DC-DC settings below.
                if(Iconfig.Convertor == "AC-DC") 
                {
                    var Iconfigtemp = Iconfig.MaxVoltageACDC;
                    maxVoltageArray[1] = Math.Floor(Iconfigtemp / 4);
                    if (Iconfig.SourceIsLive)
                    {
                        maxVoltageArray[2] = Iconfig.TriggerLevelACDC;
                    }else
                    {
                        maxVoltageArray[2] = Iconfig.TriggerLevelACDCForRef;
                    }
                    

                    // A trigger level above the input maximum voltage can't be reached, so the
                    // user is told which limit was broken (live or reference) and processing is
                    // asked to stop.
                    if (maxVoltageArray[2] > Iconfigtemp)
                    {
                        if (Iconfig.SourceIsLive)
                        {
                            ScopeUtility.Notifier((int)UserMessageCodes.TriggerLevelExceeded);
                        }
                        else
                        {
                            ScopeUtility.Notifier((int)UserMessageCodes.TriggerLevelForRefExceeded);
                        }
                        
                        PowerMeasurementManager.Instance.StopProcessing();
                        
                    }
                }
                else 
                {
                    var Iconfigtemp = Iconfig.MaxVoltageDCDC;
                    maxVoltageArray[1] = Math.Floor(Iconfigtemp / 4);
                    if (Iconfig.SourceIsLive)
                    {
                        maxVoltageArray[2] = Iconfig.TriggerLevelDCDC;
                    }
                    else
                    {
                        maxVoltageArray[2] = Iconfig.TriggerLevelDCDCForRef;
                    }

                    if (maxVoltageArray[2] > Iconfigtemp)
                    {
                        if (Iconfig.SourceIsLive)
                        {
                            ScopeUtility.Notifier((int)UserMessageCodes.TriggerLevelExceeded);
                        }
                        else
                        {
                            ScopeUtility.Notifier((int)UserMessageCodes.TriggerLevelForRefExceeded);
                        }
                        PowerMeasurementManager.Instance.StopProcessing();
                    }
                }

                SourceAutoSet sourceAutoSet = new SourceAutoSet();


                // No Autoset in case of FreeRun Mode of UI
                if (PowerMeasurementManager.Instance.SeqMode != SequenceMode.FreeRun.ToString())
                {
                    // Dont perform Autoset in case Ref source is selected
                    if (shouldChangeScopeSettings)
                    {
                        sourceAutoSet.TurnOnTimeAutoset(this.Sources, maxVoltageList, outSourcesList, maxVoltageArray);
                    }
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(GetType().Name, "PreExecute", "Exception -\n" + e.ToString());
            }
            retVal = true;
            DebugTracer.WriteDebug(GetType().Name, "PreExecute", "EXIT");
            return retVal;
        }

        
        public override void ClearAdditionalSources()
        {
            // Removes every selected source except the first, working from the end so removals
            // don't shift the indexes still to visit. A list with zero or one entry is left
            // unchanged.
            for (int cnt = mSelectedSources.Count - 1; cnt > 0; cnt--)
            {
                mSelectedSources.RemoveAt(cnt);
            }
        }

        /// <summary>
        /// Sets the Source by the index to the sourcename. 
        /// </summary>
        /// <param name="sourceIndex">integer - - Source index.</param>
        /// <param name="sourceName">SourceName - - Case insensitive source name. Source is a string like Ch1, CH2, Math1 etc.</param>
        /// <remarks>This method doesn't create MATH functions, only the sources.</remarks>
        public override void SetSource(int sourceIndex, SourceName sourceName)
        {
            if (mSelectedSources != null)
            {
                //Delete All Element before sourceIndex
                ClearAdditionalSources();

                if (sourceIndex >= 0 && sourceIndex < mSelectedSources.Count)
                {
                    // The type is set from the new name before the name itself is assigned, and
                    // then the display names and plot titles are refreshed.
                    mSelectedSources[sourceIndex].SourceType = Common.MeasurementUtility.GetSourceChannelType(sourceName);
                    mSelectedSources[sourceIndex].SourceName = sourceName;
                    this.UpdateSourceDisplayName();
                    UpdatePlotTitles();
                }
            }
        }

        public override bool HasValidateSourceTypes()
        {
            List<string> sourceTypeList = new List<string>();
            string sourceType;
            foreach (SourceChannel src in this.SelectedSources)
            {
                // Names containing "Ch" or "Ma" count as live and all others as Ref. The single |
                // and & operators evaluate both sides, which gives the same result here.
                if (src.SourceName.ToString().Contains("Ch") | src.SourceName.ToString().Contains("Ma"))
                {
                    sourceType = "Live";
                }
                else
                {
                    sourceType = "Ref";
                }
                sourceTypeList.Add(sourceType);
            }

            // Mixing live and Ref sources is rejected: the extra sources are dropped and false is
            // returned. An empty selection returns true.
            if (sourceTypeList.Contains("Ref") & sourceTypeList.Contains("Live"))
            {
                ClearAdditionalSources();
                return false;
            }

            return true;
        }
        public override string[] GetadditionalIOSources()
        {
            // Always returns three entries, the configured channel names Source1 to Source3,
            // whether each output is "On" or not.
            this.mAdditionalSources = new string[3];
            for (int i = 0; i < 3; i++)
            {
                mAdditionalSources[i] = (string)this.MeasConfigurationData[(int)ConfigIndex.OutputConfig].GetProperty("Source"+(i+1).ToString());
            }
            return mAdditionalSources;
        }

        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Entry");
            // Reads the second input waveform only to trace its name, so at least two waveforms
            // are expected here.
            string tempECh1 = (inputWFMs[1].SourceName).ToString();
            DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", tempECh1);
            
            newObj = new turnOnTimeAlgorithmPWR();
            TOTInputConfig Iconfig = MeasConfigurationData[(int)ConfigIndex.InputConfig] as TOTInputConfig;
            TOTOutputConfig Oconfig = MeasConfigurationData[(int)ConfigIndex.OutputConfig] as TOTOutputConfig;

            if (Iconfig != null)
            {
                double triggerLevel;

                // Unlike PreExecute, which tests for "AC-DC", this switch tests for "DC-DC", so
                // any other value takes the AC-DC trigger levels here.
                switch (Iconfig.Convertor) // switch based on the value of convertor because AC - DC and DC - DC have the same parameter name but different values
                {
                    case "DC-DC":
                        if (Iconfig.SourceIsLive) { triggerLevel = Iconfig.TriggerLevelDCDC; }
                        else { triggerLevel = Iconfig.TriggerLevelDCDCForRef; }
                        break;

                   default:
                        if (Iconfig.SourceIsLive) { triggerLevel = Iconfig.TriggerLevelACDC; }
                        else { triggerLevel = Iconfig.TriggerLevelACDCForRef; }
                        break;
                }

                IResultCollection results = new ResultCollection();
                ISettings fSettings = new Settings();
                // The algorithm receives its parameters through these keys: "triggerlevel", and
                // "outpeak1" to "outpeak3" for each output matched below.
                fSettings["triggerlevel"] = triggerLevel;
                INormalizedVector voltageData = null;
                List<INormalizedVector> opData = new List<INormalizedVector>();
                DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Going to foreach for sources");
                // Each source is compared with each incoming waveform. opData keeps the order of
                // Sources, and if several waveforms match the "V" source, the last match is kept.
                foreach (SourceChannel srcStr in Sources)
                {
                    for (int i = 0; i < inputWFMs.Count; i++)
                    {
                        // Only the source prefixed "V" becomes the input voltage waveform.
                        // Prefixes "Source1" to "Source3" become outputs. Names are compared whatever
                        // their case.
                        if (srcStr.DisplayPrefix == "V" && string.Equals(srcStr.SourceName.ToString(), inputWFMs[i].SourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            voltageData = inputWFMs[i];
                        }
                

                        if (srcStr.DisplayPrefix == "Source1" && string.Equals(srcStr.SourceName.ToString(), inputWFMs[i].SourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            opData.Add(inputWFMs[i]);
                            // The peak comes from the configuration slot with the same number as
                            // the prefix, and the prefix numbers follow the order of enabled
                            // outputs set in PreExecute.
                            fSettings["outpeak1"] = Oconfig.MaxVoltageSource1;
                        }
                        if (srcStr.DisplayPrefix == "Source2" && string.Equals(srcStr.SourceName.ToString(), inputWFMs[i].SourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            opData.Add(inputWFMs[i]);
                            fSettings["outpeak2"] = Oconfig.MaxVoltageSource2;
                        }
                        if (srcStr.DisplayPrefix == "Source3" && string.Equals(srcStr.SourceName.ToString(), inputWFMs[i].SourceName, StringComparison.OrdinalIgnoreCase))
                        {
                            opData.Add(inputWFMs[i]);
                            fSettings["outpeak3"] = Oconfig.MaxVoltageSource3;
                        }
                    }

                }
                // The first matched output waveform, if any, is traced. This line runs before the try
                // block.
                string tempEch1 = opData.Count > 0 ? opData[0].SourceName.ToString() : string.Empty;
                DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Exited foreach for sources", tempEch1);
                // Stays None unless the steps below set Success or Error.
                status = ResultStatus.None;
                {
                    try
                    {
                        // Check each waveform length
                        foreach (INormalizedVector nV in inputWFMs)
                        {
                            // An empty waveform ends the run through the catch block, with the
                            // message set to the numeric code for inconsistent waveform lengths.
                            if (nV.Count == 0)
                                throw (new System.Exception(String.Format("{0}", (int)UserMessageCodes.InconsistentWfmLengths)));
                        }
                        DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Going to algorithm");
                        // Results are written into the shared collection and into
                        // newObj.OutResults; the second argument is passed as null.
                        newObj.turnOnTimeAlgorithm(fSettings, null, results, voltageData, opData);
                        DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Exited algorithm");

                        var lstResults = new List<string>();
                        string str;
                        // resultCounter advances only for enabled outputs, so OutResults is read
                        // in the order of enabled outputs. For example, with Source1 off and
                        // Source2 on, Source2 reads OutResults[0].
                        int resultCounter = 0;
                        if (Oconfig.Source1State == "On")
                        {
                            str = "Turn-On Time of " + Oconfig.MaxVoltageSource1 + "V at " + Oconfig.Source1 + " is " + UtilityClass.GetFormattedValue(newObj.OutResults[resultCounter], NumberSystemFormat.UnitBaseFormat) + "s";
                            lstResults.Add(str);
                            resultCounter++;
                        }
                        else 
                        {
                            // Disabled slots still add a "Not Used" entry, so the list always
                            // holds three lines in Source1 to Source3 order.
                            str = "Not Used";
                            lstResults.Add(str);
                        }
                        if (Oconfig.Source2State == "On")
                        {
                            str = "Turn-On Time of " + Oconfig.MaxVoltageSource2 + "V at " + Oconfig.Source2 + " is " + UtilityClass.GetFormattedValue(newObj.OutResults[resultCounter], NumberSystemFormat.UnitBaseFormat) + "s";
                            lstResults.Add(str);
                            resultCounter++;
                        }
                        else
                        {
                            str = "Not Used";
                            lstResults.Add(str);
                        }
                        if (Oconfig.Source3State == "On")
                        {
                            str = "Turn-On Time of " + Oconfig.MaxVoltageSource3 + "V at " + Oconfig.Source3+ " is " + UtilityClass.GetFormattedValue(newObj.OutResults[resultCounter], NumberSystemFormat.UnitBaseFormat) + "s";
                            lstResults.Add(str);
                            resultCounter++;
                        }
                        else
                        {
                            str = "Not Used";
                            lstResults.Add(str);
                        }

                        // A NaN mean is treated as "no measurement"; only a real mean clears the
                        // old detailed results and stores the three new lines.
                        if (!double.IsNaN(results.Mean))
                        {
                            DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Going to detailed");
                            TurnOnTimeResults MURes = MeasResultData[(int)ResultsType.DetailedResults] as TurnOnTimeResults;
                            MURes.ClearUpResults(ClearType.Clear, this.MeasurementDisplayName);
                            MURes.MeasurementName = MeasurementDisplayName;
                            MURes.AddTurnOnTimesResults(lstResults);
                            DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Detailed done");
                            status = ResultStatus.Success;
                        }
                        else
                        {
                            status = ResultStatus.Error;
                            DebugTracer.WriteDebug(typeof(TurnOnTime).ToString(), "Execute", "Measurement returned no results");
                        }

                    }
                    catch (Exception ex)
                    {
                        status = ResultStatus.Error;

                        DebugTracer.WriteDebug(CLASS_NAME, "Execute", ex.ToString());
                        // Exceptions thrown here carry a UserMessageCodes value as their message;
                        // other exceptions are reported as the generic code 100.
                        NotifyError(ex);
                    }
                    finally
                    {
                        // Runs after success and after failure alike, so the measurement always
                        // returns to its single input source.
                        ClearAdditionalSources();

                        // Clear the values in results collection if they are NAN 
                        // To ensure the measurement item is not shown in Session File report.
                        if (double.IsNaN(results.Mean))
                        {
                            // Swapping in an empty collection keeps a NaN result out of the
                            // session report; the returned value and mResult are this new
                            // collection.
                            results = new ResultCollection();
                        }
                        mResult = results;
                        if (detailedStatus == null)
                        {
                            detailedStatus = new MeasurementResultStateDetails();
                        }
                        // Only the overall status is reported for this measurement; the standard
                        // deviation and peak-to-peak states are always marked not available.
                        detailedStatus.Std = ResultStatus.NotAvailable;
                        detailedStatus.PktoPk = ResultStatus.NotAvailable;
                        detailedStatus.Result = status;
                        mMeasurementStatus = status;                        
                        UpdateExecutionResultSummary();

                        //remove added sources when differnet sources are selected for this time.
                        int deleteIndex;
                        // Removes each source whose prefix contains "source" in any case, which
                        // are the outputs added by PreExecute. The "V" input source stays, so the
                        // next PreExecute starts from the input alone.
                        while(true)
                        {
                            deleteIndex = this.Sources.ToList().FindIndex(d=>d.DisplayPrefix.ToLower().Contains("source"));
                            if (deleteIndex == -1)
                            {
                                break;
                            }

                            this.Sources.RemoveAt(deleteIndex);
                        }
                    }
                                       
                }
                return results;
            }
            // Reached only when the input configuration is missing or not a TOTInputConfig; no
            // results are produced.
            status = ResultStatus.Error; // IConfiguration is null
            return null;
        }


        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base class clears its part first; this override only resets the status, which
            // also hides the results panels until the next successful run.
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overridden Dispose function to free memory explicitly before the object goes out of scope.
        /// </summary>
        /// <param name="disposing">bool - disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag keeps a second call from releasing the panels again; the base
            // Dispose runs once, on the first call.
            if (!disposed)
            {
                if (disposing)
                {
                    this.DisposeUserControl(mInputUC);
                    this.DisposeUserControl(mHandleOutputConfigPanel);
                    this.DisposeUserControl(mHandleInputConfigPanel);
                    this.DisposeUserControl(mListOutputPanelControls);
                    this.DisposeUserControl(mOutputUC);
                    this.DisposeUserControl(mlistInputPanelControls);
                    this.DisposeUserControl(mMeasDetailResUC);
                    this.DisposeUserControl(mlistDetailResultsPanelControls);
                    this.DisposeUserControl(mHandleDetailResultsPanel);
                    this.DisposeUserControl(mMeasResMoreUC);
                    this.DisposeUserControl(listResultsPanelControlsMore);
                    this.DisposeUserControl(_mHandleResultsMorePanel);
                }
                base.Dispose(disposing);

            }
        }

        protected override string PropertyValuesToString(System.Text.StringBuilder builder)
        {
            if (builder != null)
            {
                // The report lists the sources, then the converter type and the input settings for
                // that type, then each output only if it is "On".
                UtilityClass.AddSourceForReport(builder, this, true);

                //Input configuration
                IConfiguration inputConfig = UtilityClass.GetConfiguration("Convertor", MeasConfigurationData);

                UtilityClass.AddConfigForReport(builder, inputConfig, "Convertor", true);

                string convertor = inputConfig.GetProperty("Convertor") as string;
                
                // The cast needs SourceIsLive to be present as a bool on the input configuration.
                bool isLive = (bool)inputConfig.GetProperty("SourceIsLive");

                // A converter value other than "AC-DC" or "DC-DC" reports neither voltage nor
                // trigger settings, but MaxTurnOnTime is still added.
                if (convertor == "AC-DC")
                {
                    // Frequency is reported only for AC-DC.
                    UtilityClass.AddConfigForReport(builder, inputConfig, "Frequency", true);
                    UtilityClass.AddConfigForReport(builder, inputConfig, "MaxVoltageACDC", true);
                    if (isLive)
                    {
                        UtilityClass.AddConfigForReport(builder, inputConfig, "TriggerLevelACDC", true);
                    }
                    else
                    {
                        UtilityClass.AddConfigForReport(builder, inputConfig, "TriggerLevelACDCForRef", true);
                    }
                }
                else if (convertor == "DC-DC")
                {
                    UtilityClass.AddConfigForReport(builder, inputConfig, "MaxVoltageDCDC", true);
                    if (isLive)
                    {
                        UtilityClass.AddConfigForReport(builder, inputConfig, "TriggerLevelDCDC", true);
                    }
                    else
                    {
                        UtilityClass.AddConfigForReport(builder, inputConfig, "TriggerLevelDCDCForRef", true);
                    }
                }

                UtilityClass.AddConfigForReport(builder, inputConfig, "MaxTurnOnTime", true);

                //Output Configurations
                IConfiguration outputconfig1 = UtilityClass.GetConfiguration("Source1State", MeasConfigurationData);

                // Each output is reported as its state, channel name and peak voltage, and only
                // when its state is "On".
                string Source1State = outputconfig1.GetProperty("Source1State") as string;

                if (Source1State == "On")
                {
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source1State", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source1", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "MaxVoltageSource1", true);
                }

                string Source2State = outputconfig1.GetProperty("Source2State") as string;

                if (Source2State == "On")
                {
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source2State", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source2", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "MaxVoltageSource2", true);
                }

                string Source3State = outputconfig1.GetProperty("Source3State") as string;

                if (Source3State == "On")
                {
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source3State", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "Source3", true);
                    UtilityClass.AddConfigForReport(builder, outputconfig1, "MaxVoltageSource3", true);
                }
            }

            string retString = string.Empty;
            // A null builder gives an empty string and nothing is written.
            if (builder != null)
            {
                retString = builder.ToString();
            }

            return retString;
        }

        #endregion

        #endregion

        public override bool HasDetailedResults()
        {
            return true;
        }
        /// <summary>
        /// Keeps the SourceIsLive input setting matched to the type of the first selected source,
        /// so the live or reference trigger level is picked later. For example, a Ref first source
        /// with SourceIsLive true sets it to false.
        /// </summary>
        public override void SourcesChanged()
        {
            TOTInputConfig Iconfig = MeasConfigurationData[(int)ConfigIndex.InputConfig] as TOTInputConfig;
            bool IsSourceLive = (bool)Iconfig.GetProperty("SourceIsLive");
            // The property is written only when it differs from the source type, so a call that
            // changes nothing leaves the configuration untouched.
            if (mSelectedSources[0].SourceType == SourceChannelType.Live && IsSourceLive == false)
            {
                Iconfig.SetProperty("SourceIsLive", true);
            }
            else if (mSelectedSources[0].SourceType != SourceChannelType.Live)
            {
                if (IsSourceLive == true)
                {
                    Iconfig.SetProperty("SourceIsLive", false);
                }                
            }
        }

       
    }
}
