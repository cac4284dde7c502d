using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.Plots;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Support;
using BeltaraConstants;
using BeltaraScriptingEngine;
using BeltaraVISANet;

namespace Beltara.Scope.Applications.DPOPower
{
    [Location(13, 0)]
    public class MagneticProperty : BaseBeltaraMeasurement
    {
        private magneticPropertyAlgorithmPWR measObj;
        #region membervariables

        private const string CLASS_NAME = "Magnetic Property";
        /// <summary>
        /// This counter is static and names plot series, so every instance of this measurement
        /// shares and resets it.
        /// </summary>
        private static int count = 0;

        private UserControl mOptionsUC = null;
        private UserControl mSourceUC = null;
        private UserControl mPhysicalChar1UC = null;
        private UserControl mPhysicalChar2UC = null;
        List<Control> mListOptionsPanelControls;
        Control mHandleOptionsConfigPanel;
        List<Control> mListSourcePanelControls;
        Control mHandleSourceConfigPanel;
        List<Control> mListPhysicalChar1PanelControls;
        Control mHandlePhysicalChar1ConfigPanel;
        List<Control> mListPhysicalChar2PanelControls;
        Control mHandlePhysicalChar2ConfigPanel;

        private UserControl mMeasResUC = null;
        List<Control> listResultsPanelControls;
        private Control _mHandleResultsPanel;


        private UserControl mMeasResMoreUC = null;
        List<Control> listResultsPanelControlsMore;
        private Control _mHandleResultsMorePanel;

        #endregion

        public MagneticProperty()
            : base()
        {
            count = 0;
            this.mMeasurementName = CLASS_NAME;
            this.mMeasurementPIName = CLASS_NAME;
            this.mMeasurementCategory = MeasurementCategory.Magnetics;

            if (this.mSuportedPlotTypes != null)
            {
                this.mSuportedPlotTypes.Clear();
                this.mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.XY, "BH Curve"));
            }

            if (this.mSelectedSources != null)
            {
                this.mSelectedSources.Clear();
                this.SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            if (this.mSupportedConfigurations != null)
            {
               
                this.mSupportedConfigurations.Add(ConfigurationType.Source);
                this.mSupportedConfigurations.Add(ConfigurationType.PhysicalChars1);
                this.mSupportedConfigurations.Add(ConfigurationType.PhysicalChars2);
                this.mSupportedConfigurations.Add(ConfigurationType.MagneticPropertyOptions);
                this.mSupportedConfigurations.Add(ConfigurationType.Global);
            }

            if (this.MeasConfigurationData != null)
            {
                // The order here fixes the indexes used everywhere else: 0 is source, 1 is
                // PhysicalChar1, 2 is PhysicalChar2 and 3 is options.
                this.MeasConfigurationData.Add(new MagneticPropertySourceConfig());
                this.MeasConfigurationData.Add(new PhysicalChar1Config());

                 PhysicalChar2Config magConfigPhysicalChar2 = new PhysicalChar2Config();
                this.MeasConfigurationData.Add(magConfigPhysicalChar2);
                 // This handler is detached in Dispose by looking the config up at index 2.
                 magConfigPhysicalChar2.PropertyChanged += new PropertyChangedEventHandler(HandlePhyChar2ConfigPropertyChanged);

                this.MeasConfigurationData.Add(new OptionConfig(ConfigurationType.MagneticPropertyOptions));
            }

            if (this.mSupportedResults != null)
            {
                this.mSupportedResults.Add(ResultsType.DetailedResults);
                this.mSupportedResults.Add(ResultsType.More);
            }

            if (this.MeasResultData != null)
            {
                this.MeasResultData.Add(new MagneticPropertyResults());
            }
            this.mconfigpanelCreator = new BaseUICreator();

            mListOptionsPanelControls = new List<Control>();
            mHandleOptionsConfigPanel = new Control();
            mListSourcePanelControls = new List<Control>();
            mHandleSourceConfigPanel = new Control();
            mListPhysicalChar1PanelControls = new List<Control>();
            mHandlePhysicalChar1ConfigPanel = new Control();
            mListPhysicalChar2PanelControls = new List<Control>();
            mHandlePhysicalChar2ConfigPanel = new Control();
            listResultsPanelControls = new List<Control>();
            _mHandleResultsPanel = new Control();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();



        }

        protected void HandlePhyChar2ConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null && e != null)
            {
                string trigRunProp = e.PropertyName;
                if (!string.IsNullOrWhiteSpace(trigRunProp) && trigRunProp.Equals("NoOfWinding"))
                {
                    IPropertyInfo propInfo = sender as IPropertyInfo;

                    if (propInfo != null)
                    {
                        string propName = propInfo.GetProperty("NoOfWinding") as string;
                        if (!string.IsNullOrWhiteSpace(trigRunProp) && propName.Equals("Single"))
                        {
                            // Going back to a single winding removes every selected source whose
                            // prefix contains "Winding", so stale winding channels are not fed to
                            // the next run.
                            mSelectedSources.RemoveAll(m => m.DisplayPrefix.Contains("Winding"));
                        }
                    }
                }
            }
        }

        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl userControl = null;
            // Only the options lists are checked, although every case uses its own lists.
            if (mListOptionsPanelControls != null && mHandleOptionsConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigurationType.MagneticPropertyOptions:
                        if (mOptionsUC == null)
                        {
                            mOptionsUC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[3], ref mOptionsUC, ref mListOptionsPanelControls, ref mHandleOptionsConfigPanel);
                        }
                        else
                        {
                            mOptionsUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mOptionsUC, ref mListOptionsPanelControls, ref mHandleOptionsConfigPanel);
                        }
                        userControl = mOptionsUC;
                        break;

                    case ConfigurationType.Source:
                        if (mSourceUC == null)
                        {
                            mSourceUC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[0], ref mSourceUC, ref mListSourcePanelControls, ref mHandleSourceConfigPanel);
                        }
                        else
                        {
                            mSourceUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mSourceUC, ref mListSourcePanelControls, ref mHandleSourceConfigPanel);
                        }
                        userControl = mSourceUC;
                        break;
                    case ConfigurationType.PhysicalChars1:
                        if (mPhysicalChar1UC == null)
                        {
                            mPhysicalChar1UC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[1], ref mPhysicalChar1UC, ref mListPhysicalChar1PanelControls, ref mHandlePhysicalChar1ConfigPanel);
                        }
                        else
                        {
                            mPhysicalChar1UC = mconfigpanelCreator.RecreateConfigPanelUI(ref mPhysicalChar1UC, ref mListPhysicalChar1PanelControls, ref mHandlePhysicalChar1ConfigPanel);
                        }

                        userControl = mPhysicalChar1UC;
                        break;

                    case ConfigurationType.PhysicalChars2:
                        if (mPhysicalChar2UC == null)
                        {
                            mPhysicalChar2UC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[2], ref mPhysicalChar2UC, ref mListPhysicalChar2PanelControls, ref mHandlePhysicalChar2ConfigPanel);
                        }
                        else
                        {
                            mPhysicalChar2UC = mconfigpanelCreator.RecreateConfigPanelUI(ref mPhysicalChar2UC, ref mListPhysicalChar2PanelControls, ref mHandlePhysicalChar2ConfigPanel);
                        }

                        userControl = mPhysicalChar2UC;
                        break;

                    case ConfigurationType.Global:
                        userControl = this.mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }//end lists are not null
            // IndexOf returns -1 for a type that was never added.
            this.ActiveConfigIndex = this.mSupportedConfigurations.IndexOf(configType);
            return userControl;
        }


        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl userControl = null;
            if (this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                        if (mMeasResUC == null)
                        {
                            // The per-cycle panel is built with the DetailedResults_MP0 layout, and
                            // both result panels are bound to the same result object.
                            mMeasResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_MP0, this.MeasResultData[0], ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);
                        }
                        else
                        {
                            mMeasResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResUC, ref listResultsPanelControls, ref _mHandleResultsPanel);
                            this.MeasResultData[0].ResultsUpdated();
                        }

                        userControl = mMeasResUC;
                        break;

                    case ResultsType.More:
                        if (mMeasResMoreUC == null)
                        {
                            mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, this.MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        }
                        else
                        {
                            mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        }

                        userControl = mMeasResMoreUC;
                        break;

                }
            }
            return userControl;
        }


        public override void ClearAdditionalSources()
        {
            // The first two sources, voltage and current, are always kept, and everything from
            // index 2 upward is removed. The loop runs backwards so RemoveAt does not shift the
            // items still to visit.
            for (int count = this.mSelectedSources.Count - 1; count > 1; count--)
            {
                this.mSelectedSources.RemoveAt(count);
            }
        }

        public override void SetSource(int sourceIndex, SourceName sourceName)
        {
            // Extra windings are cleared before the primary source changes, so live and reference
            // channels are never mixed.
            ClearAdditionalSources();
            base.SetSource(sourceIndex, sourceName);

            MagneticPropertySourceConfig sourceMagPropField = this.MeasConfigurationData[0] as MagneticPropertySourceConfig;
            PhysicalChar2Config phyChar2ConfigField = this.MeasConfigurationData[2] as PhysicalChar2Config;
            string[] sources;
            string sel = Convert.ToString(sourceName);
            var more = (string)sourceMagPropField.GetProperty("MoreWindingsSource");
            // The source family follows the chosen primary source. If the extra-winding source is
            // of the other family, it is reset to the fourth source of the chosen one.
            if (sel.ToLower().Contains("ch"))
            {
                sources = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };
                if (!more.ToLower().Contains("ch"))
                    more = "Ch4";
            }
            else
            {
                sources = new string[] { "Ref1", "Ref2", "Ref3", "Ref4" };
                if (!more.ToLower().Contains("ref"))
                    more = "Ref4";
            }
            sourceMagPropField.SetProperty("MagPropSources", sources);
            sourceMagPropField.SetProperty("MoreWindingsSource", more);

            phyChar2ConfigField.SetProperty("MagPropSources", sources);

        }
        public override bool HasValidateSourceTypes()
        {
            List<string> lvr = new List<string>();
            string ch;
            foreach (SourceChannel channel in SelectedSources)
            {
                // Names containing "Ch" or "Ma" count as live sources; everything else counts as a
                // reference.
                if (channel.SourceName.ToString().Contains("Ch") | channel.SourceName.ToString().Contains("Ma"))
                {
                    ch = "Live";
                    lvr.Add(ch);
                }
                else
                {
                    ch = "Ref";
                    lvr.Add(ch);
                }

            }
            // A mix of live and reference sources is rejected, and the extra sources are dropped
            // as a side effect.
            if (lvr.Contains("Ref") & lvr.Contains("Live"))
            {
                ClearAdditionalSources();

                return false;
            }
            return true;
        }

        public override bool GetConfigsForAutoset()
        {
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 10000000;
            AutosetFunction.GetInstance().DefaultSamplingRate = 20000000;
            AutosetFunction.GetInstance().MinSamplingRate = 10000000;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            AutosetFunction.GetInstance().MeasName = "Magnetic";

            PhysicalChar2Config magConfigPhysicalChar2 = this.MeasConfigurationData[2] as PhysicalChar2Config;

            if (magConfigPhysicalChar2.NoOfWinding == "Multiple" && magConfigPhysicalChar2.MultiNoOfWinding == "Two")
            {
                // The source index is the last character of a name such as "Ch3" turned into a
                // number, so "Ch3" gives 3 and, minus one, the zero-based index 2. This only holds
                // for single-digit names; a non-digit gives -1.
                int t = (int)Char.GetNumericValue(magConfigPhysicalChar2.Winding2Source[magConfigPhysicalChar2.Winding2Source.Length - 1]);

                AutosetFunction.GetInstance().SCurrentSource(t - 1);

                if (!((magConfigPhysicalChar2.Winding3Source).ToLower().Contains("unused")))
                {
                    t = (int)Char.GetNumericValue(magConfigPhysicalChar2.Winding3Source[magConfigPhysicalChar2.Winding3Source.Length - 1]);
                    AutosetFunction.GetInstance().SCurrentSource(t - 1);
                }
            }
            return true;
        }

        private void TurnOnSource(string sourceName)
        {
            UtilityClass.TurnOnChannel(UtilityClass.GetChannelIndexForString(sourceName));
        }



        public override bool PreExecute()
        {
            bool returnValue = false;
            List<string> wfarr = new List<string>();

            try
            {
                PhysicalChar2Config magConfigPhysicalChar2 = this.MeasConfigurationData[2] as PhysicalChar2Config;
                wfarr.Clear();

                if (magConfigPhysicalChar2.NoOfWinding == "Multiple" && magConfigPhysicalChar2.MultiNoOfWinding == "Two")
                {
                    SourceName srcPhyChar2Source1 = ((BaseMeasurementManager)PowerMeasurementManager.Instance).GetSourceNameForString(magConfigPhysicalChar2.Winding2Source);

                    // Turn on channels
                    this.TurnOnSource(srcPhyChar2Source1.ToString());

                    SourceChannelType newSourceTypePhyChar2 = srcPhyChar2Source1.ToString().Contains("Ref") ? SourceChannelType.Ref : SourceChannelType.Live;
                    string displayPrefix2 = "Winding2Source";
                    var srcChPHyChar2 = new SourceChannel(srcPhyChar2Source1, displayPrefix2, newSourceTypePhyChar2);

                    // Ensure it is added to end of list.                
                    this.Sources.Remove(srcChPHyChar2);
                    this.Sources.Add(srcChPHyChar2);

                    // The second MultiNoOfWinding test repeats the outer condition and is always
                    // true here.
                    if (magConfigPhysicalChar2.Winding3Source != "Unused" && magConfigPhysicalChar2.MultiNoOfWinding == "Two")
                    {

                        SourceName srcPhyChar3Source1 = ((BaseMeasurementManager)PowerMeasurementManager.Instance).GetSourceNameForString(magConfigPhysicalChar2.Winding3Source);

                        // Turn on channels
                        this.TurnOnSource(srcPhyChar3Source1.ToString());

                        SourceChannelType newSourceTypePhyChar3 = srcPhyChar3Source1.ToString().Contains("Ref") ? SourceChannelType.Ref : SourceChannelType.Live;
                        string displayPrefix3 = "Winding3Source";
                        var srcChPHyChar3 = new SourceChannel(srcPhyChar3Source1, displayPrefix3, newSourceTypePhyChar3);

                        // Ensure it is added to end of list.                
                        this.Sources.Remove(srcChPHyChar3);
                        this.Sources.Add(srcChPHyChar3);
                    }

                }
                else if (magConfigPhysicalChar2.NoOfWinding == "Multiple" && magConfigPhysicalChar2.MultiNoOfWinding == "More")
                {
                    MagneticPropertySourceConfig magConfig = this.MeasConfigurationData[0] as MagneticPropertySourceConfig;
                    // In "More" mode the extra source is appended without removing it first, so
                    // Execute expects it at the end of the list.
                    magConfig.SetProperty("MultProp", 2);

                    SourceName srcPhyChar2Source1 = ((BaseMeasurementManager)PowerMeasurementManager.Instance).GetSourceNameForString(magConfig.MoreWindingsSource);

                    SourceChannelType newSourceType2 = srcPhyChar2Source1.ToString().Contains("Ref") ? SourceChannelType.Ref : SourceChannelType.Live;
                    string displayPrefix2 = "ExtraSource";
                    this.Sources.Add(new SourceChannel(srcPhyChar2Source1, displayPrefix2, newSourceType2));

                    magConfig.ShouldBeExec = true;
                }

            }
            catch (Exception e)
            {
                // Only the message is kept; the original exception type and stack trace are lost.
                throw new Exception(e.Message);
            }
            returnValue = true;

            return returnValue;


        }

        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            count = 0;
            IResultCollection results = null;
           
            bool parameterset = false;
            // Only the last selected source can be the extra winding source; anything else leaves
            // source empty, so the check below only matches an extra-winding waveform when one was
            // appended in PreExecute.
            SourceChannel srcFinal = this.mSelectedSources[this.mSelectedSources.Count - 1].DisplayPrefix.ToLower().Contains("extra") ? this.mSelectedSources[this.mSelectedSources.Count - 1] : null;
            string source = "";
            if (srcFinal != null)
            {
                source = srcFinal.SourceName.ToString();
            }

            MagneticPropertySourceConfig magnetic = this.MeasConfigurationData[0] as MagneticPropertySourceConfig;
            PhysicalChar1Config phyconfigpCharData = this.MeasConfigurationData[1] as PhysicalChar1Config;

            string more = (string)magnetic.GetProperty("MoreWindingsSource");
            IDictionary<string, int> moreWindingsInfo = (IDictionary<string, int>)magnetic.GetProperty("MoreWindingsInfo");
            foreach (KeyValuePair<string, int> pair in moreWindingsInfo)
            {
                string wfmname = pair.Key;
                int trno = pair.Value;
            }

            // The last input waveform is compared with the extra source by name, ignoring case.
            // When it matches, this pass only saves that winding to disk instead of measuring.
            bool isVal = inputWFMs[inputWFMs.Count - 1].SourceName.ToLower() == source.ToLower();
            if (isVal)
            {
                int last = inputWFMs.Count - 1;
                double[] rawdata = inputWFMs[last].ToArray();
                INormalizedVector realwfm = new NormalizedVector();
                realwfm.Count = rawdata.Length;
                for (int i = 0; i < realwfm.Count; i++)
                {
                    realwfm[i] = (double)rawdata[i];
                }
                string _atFilePath = string.Empty;
                // MoreWindingsInfo is walked to its end, so the file path used is the key of the
                // final entry. An empty dictionary leaves the path empty and skips the write.
                foreach (KeyValuePair<string, int> pair in magnetic.MoreWindingsInfo)
                {
                    _atFilePath = pair.Key;
                }

                if (!string.IsNullOrEmpty(_atFilePath))
                {
                    // Any earlier file at the same path is deleted first, so the wait loop below
                    // only ends once the new write has created the file.
                    if (File.Exists(_atFilePath))
                    {
                        File.Delete(_atFilePath);
                    }

                    Beltara.Scope.Support.Writer.Write(realwfm, _atFilePath);
                    // This spins until the file exists. If the write never creates it, the loop
                    // never ends and blocks the calling thread.
                    while (!File.Exists(_atFilePath))
                    {

                    }
                    realwfm = null;
                    INormalizedVector extrawfm = (INormalizedVector)Beltara.Scope.Support.Reader.Read(_atFilePath);
                }
                // With YesNo set to "Yes" the pass ends here as Error, after only saving the
                // winding. Another pass is expected to do the B-H measurement.
                parameterset = Convert.ToBoolean(magnetic.YesNo == "Yes");
            }
            if (parameterset)
            {
                status = ResultStatus.Error;
                magnetic.ShouldBeExec = false;
                return results;

            }
            else
            {
                List<string> sMultWinds = new List<string>();

                // Inputs 0 and 1 are the primary voltage and current, so extra windings start at
                // index 2. With only two inputs the list stays empty.
                if (inputWFMs.Count - 2 > 0)
                {
                    for (int t = 2; t < inputWFMs.Count; t++)
                    {
                        sMultWinds.Add(inputWFMs[t].SourceName);
                    }
                }

                measObj = new magneticPropertyAlgorithmPWR();
                if ((phyconfigpCharData.PhysicalCharUnit).ToLower().Contains("si"))
                    measObj.Unit = "si";
                else
                    measObj.Unit = "cgs";

                PhysicalChar1Config physicalCharObj = this.MeasConfigurationData[1] as PhysicalChar1Config;
                PhysicalChar2Config fieldValues = this.MeasConfigurationData[2] as PhysicalChar2Config;
                OptionConfig optionConfig = this.MeasConfigurationData[3] as OptionConfig;

                if (magnetic != null && physicalCharObj != null && fieldValues != null && optionConfig != null)
                {
                    string refLevelType = optionConfig.EdgeSourceUnit;
                    double refLevel, hysteresis;
                    if (refLevelType == "Percentage")
                    {
                        refLevel = optionConfig.RefLevelPercentage;
                        hysteresis = optionConfig.HysteresisValuePercentage;
                    }
                    else
                    {
                        refLevel = optionConfig.RefLevelAbsolute;
                        hysteresis = optionConfig.HysteresisValueAbsolute;
                    }


                    // Edge detection runs on current when the chosen edge source is the second
                    // input, and on voltage otherwise.
                    if (magnetic.PhyCharSource.ToUpper() == inputWFMs[1].SourceName) //Current
                    {
                        parameterset = true;
                    }

                    else
                        parameterset = false;


                    var noOfTurnsprimary = fieldValues.NoOfTurns;

                    string udnsProm = physicalCharObj.PhysicalCharUnit;

                    double area = physicalCharObj.CrossSectionArea;
                    double magLen = physicalCharObj.MagneticLength;

                    ISettings settings = new Settings();

                    settings["refLevelType"] = (refLevelType == null)?"":refLevelType;
                    settings["refLevel"] = refLevel;
                    settings["hysteresis"] = hysteresis;
                    settings["edgeSourceIsCurr"] = parameterset;
                    settings["noOfTurnsprimary"] = noOfTurnsprimary;
                    settings["magPropUnits"] = udnsProm;
                    settings["crossSectionArea"] = area;
                    settings["length"] = magLen;
                    settings["numwindings"] = fieldValues.NoOfWinding;

                    INormalizedVector v1 = inputWFMs[0];
                    INormalizedVector v2 = inputWFMs[1];

                    INormalizedVector v3;

                    status = ResultStatus.Error;

                    try
                    {
                        base.CheckWfmLengths(inputWFMs);

                        base.CheckLevels(settings, inputWFMs);

                        string moreWindingsSrc = magnetic.MoreWindingsSource;
                        double namoreWInds = magnetic.NumOfTurns;

                        // PhyCharSource is upper-cased before comparing, so the match depends on
                        // source names being upper case. Error code "1769" is parsed by the catch
                        // below into the number reported to the user.
                        if (magnetic.PhyCharSource.ToUpper() == v1.SourceName)
                        { v3 = v1; }
                        else if (magnetic.PhyCharSource.ToUpper() == v2.SourceName)
                        { v3 = v2; }
                        else
                        {
                            throw new Exception("1769");
                        }

                        List<INormalizedVector> wfms = new List<INormalizedVector>();
                        List<int> noOfTurnsAdditional = new List<int>();

                        // For the "Two" layout the winding waveforms sit at fixed input positions
                        // 2 and 3, in the order PreExecute appended them. Turns counts are cast to
                        // int, which drops any fraction.
                        if (fieldValues.NoOfWinding == "Multiple" && fieldValues.MultiNoOfWinding == "Two")
                        {
                            wfms.Add(inputWFMs[2]);
                            noOfTurnsAdditional.Add((int)fieldValues.NoOfTurnsWinding2);
                            if (fieldValues.Winding3Source != "Unused" && fieldValues.MultiNoOfWinding == "Two")
                            {
                                wfms.Add(inputWFMs[3]);
                                noOfTurnsAdditional.Add((int)fieldValues.NoOfTurnsWinding3);
                            }
                        }
                        // For "More" windings the waveforms are read back from the files saved by
                        // earlier passes. A file that reads as null is skipped together with its
                        // turns count, so the two lists stay the same length.
                        if (fieldValues.NoOfWinding == "Multiple" && fieldValues.MultiNoOfWinding != "Two")
                        {
                            foreach (KeyValuePair<string, int> pair in magnetic.MoreWindingsInfo)
                            {
                                INormalizedVector inputWFM = (INormalizedVector)Beltara.Scope.Support.Reader.Read(pair.Key);
                                if (inputWFM != null)
                                {
                                    wfms.Add(inputWFM);
                                    noOfTurnsAdditional.Add(pair.Value);
                                }
                            }
                        }

                        MeasurementGlobalConfiguration mmtGlobalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

                        // Without cursor gating the window runs from 1 to the record length of the
                        // first input.
                        double startCursor = 1;
                        double endCursor = v1.Count;
                        bool isCursorGating = false;

                        // Get cursor values
                        if (mmtGlobalConfig.CursorGating.Equals(CursorGating.ON))
                        {
                            isCursorGating = true;
                            startCursor = ScopeUtility.GetCursor1Position();
                            endCursor = ScopeUtility.GetCursor2Position();
                        }

                        measObj.ProbeType = mmtGlobalConfig.ProbeSetting.CurrentProbe.ToString();
                        measObj.ShuntTransferImpedence = mmtGlobalConfig.ProbeSetting.TransferImpedance;
                        measObj.ProbeScaleFactor = mmtGlobalConfig.ProbeSetting.ScaleFactor;
                        measObj.Am503sType = mmtGlobalConfig.ProbeSetting.ProbeType;
                        measObj.Am503sRange = mmtGlobalConfig.ProbeSetting.Range;
                        measObj.CurrentChannel = mmtGlobalConfig.ProbeSetting.CurrentSource;

                        settings["iscursor"] = isCursorGating;
                        settings["cursor1position"] = startCursor;
                        settings["cursor2position"] = endCursor;

                        measObj.SequenceModeFreeRun = this.measSequnceMode.Equals(SequenceMode.FreeRun);

                        results = new ResultCollection();

                        measObj.magneticPropertyAlgorithm(settings, null, results, v1, v2, v3, wfms, noOfTurnsAdditional);
                        if (!this.measSequnceMode.Equals(SequenceMode.FreeRun) && fieldValues.NoOfWinding == "Multiple")
                        {
                            // The recall runs on a background thread and is not awaited. It reads
                            // measObj.FilePath when the task starts, so a later Execute that
                            // replaces measObj can change which file gets recalled.
                            Task.Factory.StartNew(() => RefNetMagnetizingCurrent(measObj.FilePath));
                        }
                        status = ResultStatus.Success;
                    }
                    catch (Exception ex)
                    {
                        status = ResultStatus.Error;

                        DebugTracer.WriteDebug(typeof(MagneticProperty).ToString(), "Execute", ex.ToString());

                        // A message that is not a number, or is "0", is reported as error 100.
                        int error = 100;
                        int.TryParse(ex.Message, out error);
                        error = error == 0 ? 100 : error;

                        base.NotifyError(error);

                    }
                    finally
                    {
                        // In single-run mode the extra sources are dropped again, whether the run
                        // succeeded or failed.
                        if (this.measSequnceMode.Equals(SequenceMode.SingleRun))
                        {
                            ClearAdditionalSources();
                        }

                        // An empty or NaN mean is shown as NotAvailable with an empty collection, so
                        // the result panels still get something to show.
                        if (results == null || double.IsNaN(results.Mean))
                        {
                            DebugTracer.WriteDebug(typeof(MagneticProperty).ToString(), "Execute", "Measurement returned no results");
                            status = ResultStatus.NotAvailable;
                            results = new ResultCollection();
                        }
                        else
                        {
                            // Permeability is taken over the second half of the peak-B array, from
                            // its midpoint to its last element. For example, 200 points give
                            // indices 100 to 199.
                            base.StartIndexMagProp = this.measObj.BPeakYArray.Length / 2;
                            base.StopIndexMagProp = this.measObj.BPeakYArray.Length - 1;

                            status = ResultStatus.Success;
                            MagneticPropertyResults magResult = this.MeasResultData[0] as MagneticPropertyResults;

                            magResult.MeasurementName = base.MeasurementDisplayName;
                            magResult.ClearUpResults(ClearType.Clear, base.MeasurementDisplayName);
                            magResult.IsRemnance = this.measObj.isRem;
                            magResult.IsCoercive = this.measObj.isCoerc;


                            magResult.UpdateMagneticPropertyTable(this.measObj.Bpeak, this.measObj.BUnit, Convert.ToString(this.measObj.Br), this.measObj.BUnit, Convert.ToString(this.measObj.Hc), this.measObj.HUnit, this.measObj.Hmax, this.measObj.HUnit, this.measObj.IRipp, "A");
                        }

                        DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");

                        this.mMeasurementStatus = status;
                        this.mResult = results;

                        //add the detailed results here..
                        if (this.detailedStatus == null)
                        {
                            this.detailedStatus = new MeasurementResultStateDetails();
                        }
                        this.detailedStatus.Std = ResultStatus.NotAvailable;
                        this.detailedStatus.PktoPk = ResultStatus.NotAvailable;
                        this.detailedStatus.Result = status;
                        this.UpdateExecutionResultSummary();
                        this.UpdateMagneticPermeability();


                        DebugTracer.WriteDebug(this.GetType().Name, "Execute", "exit");

                        // Saved winding files are removed only in "More" mode, but the info
                        // dictionary is cleared every time, so each run starts with no saved
                        // windings.
                        if (fieldValues.NoOfWinding == "Multiple" && fieldValues.MultiNoOfWinding != "Two")
                        {
                            foreach (KeyValuePair<string, int> pair in magnetic.MoreWindingsInfo)
                            {
                                if (File.Exists(pair.Key))
                                {
                                    File.Delete(pair.Key);
                                }
                            }
                        }
                        magnetic.MoreWindingsInfo.Clear();
                        if (this.measSequnceMode.Equals(SequenceMode.SingleRun))
                        {
                            this.ResetSources();
                        }
                    }
                    magnetic.ShouldBeExec = false;
                }
                else
                {
                    status = ResultStatus.Error;
                }
                return results;
            }

        }

        public override void ResetSources()
        {
            while (true)
            {
                // A fresh copy is searched on each pass because RemoveAt changes the indices.
                // Extra sources are removed first, then winding sources.
                int tpos = (this.Sources.ToList()).FindIndex(d => d.DisplayPrefix.ToLower().Contains("extra"));
                if (tpos == -1)
                    break;
                this.Sources.RemoveAt(tpos);
            }
            while (true)
            {
                int tpos = (this.Sources.ToList()).FindIndex(d => d.DisplayPrefix.ToLower().Contains("winding"));
                if (tpos == -1)
                    break;
                this.Sources.RemoveAt(tpos);
            }

        }
        private bool RefNetMagnetizingCurrent(string Filepath)
        {
            PhysicalChar2Config fieldValues = this.MeasConfigurationData[2] as PhysicalChar2Config;
            // This recalls the saved waveform file into the reference slot chosen as the
            // magnetising current.
            string cmd1 = "RECALL:WAVEFORM \"" + Filepath + "\"," + fieldValues.MagnetisingCurrent;
            if (fieldValues.NoOfWinding == "Multiple")
            {
                try
                {
                    string strInstrumentAddress = "GPIB8::1::INSTR";
                    BeltaraVISANet.VISA visaChannel = null;
                    try
                    {
                        visaChannel = new BeltaraVISANet.VISA();
                        visaChannel.Open(strInstrumentAddress);
                        if (visaChannel != null)
                        {
                            visaChannel.Write(cmd1);
                        }
                    }
                    finally
                    {
                        if (visaChannel != null)
                            visaChannel.Close();
                    }
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
                    return false;
                }
            }
            return true;

        }

        private void UpdateMagneticPermeability()
        {
            MagneticPropertyPlotDataHandling magPlotobj = new MagneticPropertyPlotDataHandling(this.measObj.GetPlotArrayX(0), this.measObj.GetPlotArrayY(0), this.measObj.VolWfmPlot, this.measObj.CurrWfmPlot, this.measObj.Unit);
            magPlotobj.MMeas = this as IMeasurement;

            List<string> permresults = magPlotobj.CalculatePermeability(base.StartIndexMagProp, base.StopIndexMagProp);
            UpdateResultsWithPermeability(permresults);
        }
        public void UpdateResultsWithPermeability(List<string> permresults)
        {

            MagneticPropertyResults magResult = this.MeasResultData[0] as MagneticPropertyResults;
            // Exactly three values are expected, in the order the table takes them; any other
            // count leaves the table unchanged.
            if (magResult != null && permresults.Count == 3)
            {
                magResult.UpdateTableWithMagPermeability(permresults[0], permresults[1], permresults[2]);
            }

        }

        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);
            try
            {
                this.mMeasurementStatus = ResultStatus.Error;
                return true;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                this.mMeasurementStatus = ResultStatus.Error;
                return false;
            }

        }



        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            MagPropCycles cycle;
            foreach (IPlotInfo pl in this.mSelectedPlotInfo)
            {
                switch (plotInfo.DisplayName)
                {
                    case "BH Curve":
                        // Y_Units holds the name of a MagPropCycles member, not a unit. Cycle 0
                        // draws the full loop and the peak trace, while other cycles redraw only
                        // the peak trace.
                        cycle = (MagPropCycles)Enum.Parse(typeof(MagPropCycles), plotInfo.Y_Units);
                        plotInfo.X_Axis = this.measObj.GetPlotArrayX((int)cycle);
                        plotInfo.Y_Axis = this.measObj.GetPlotArrayY((int)cycle);
                        if (cycle == 0)
                        {
                            // Plot series are named by the shared counter, so the previous pass's
                            // series ("testN-1") is removed before "testN" is added.
                            string n = "test1" + (count - 1);
                            RemoveGraphData(plotInfo, n);
                            n = "test2" + (count - 1);
                            RemoveGraphData(plotInfo, n);
                            UpdatePlots(plotInfo.DisplayName, this.measObj.GetPlotArrayX(0), this.measObj.GetPlotArrayY(0), "Field Intensity (H)", "Flux Density (B)", measObj.HUnit, measObj.BUnit, "test1" + (count), Color.Yellow, false, null, null);
                            UpdatePlots(plotInfo.DisplayName, this.measObj.BPeakXArray, this.measObj.BPeakYArray, "Field Intensity (H)", "Flux Density (B)", measObj.HUnit, measObj.BUnit, "test2" + (count), Color.Red, false, null, null);
                            count++;
                        }
                        else
                        {
                            string m = "test1" + (count - 1);
                            RemoveGraphData(plotInfo, m);
                            UpdatePlots(plotInfo.DisplayName, this.measObj.BPeakXArray, this.measObj.BPeakYArray, "Field Intensity (H)", "Flux Density (B)", measObj.HUnit, measObj.BUnit, "test2" + (count), Color.Red, false, null, null);
                            count++;
                        }

                        break;
                }
            }
        }
        public override UserControl GetPlotDetailsPanel(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            switch (plotInfo.DisplayName)
            {

                case "BH Curve":
                    MagneticPropertyPlotDataHandling cpData = new MagneticPropertyPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis, this.measObj.VolWfmPlot,
                        this.measObj.CurrWfmPlot, this.measObj.Unit);
                    cpData.MMeas = this as IMeasurement;
                    return BasePlotUICreator.GetPlotDetailsPanel(plotInfo, cpData, PlotDetailedPalnels.MagneticsPlot, null);

                default:
                    return null;
            }
        }
        public override bool isPlotDetailsPanelAvailable(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            bool variable = false;
            if (plotInfo != null)
            {
                switch (plotInfo.DisplayName)
                {
                    case "BH Curve":
                        variable = true;
                        break;

                }
            }
            return variable;
        }
        public override bool RunPlots(Beltara.Scope.Applications.Common.Interfaces.IPlotInfo plotInfo)
        {
            bool isPlotting = false;
            if (plotInfo != null && this.mMeasurementStatus == ResultStatus.Success)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.XY:
                        // The details panel reads the whole loop from the plot info, as UpdatePlotInfo sets it for cycle 0.
                        plotInfo.X_Axis = this.measObj.GetPlotArrayX(0);
                        plotInfo.Y_Axis = this.measObj.GetPlotArrayY(0);
                        isPlotting = UpdatePlots(plotInfo.DisplayName, this.measObj.GetPlotArrayX(0), this.measObj.GetPlotArrayY(0), "Field Intensity (H)", "Flux Density (B)", measObj.HUnit, measObj.BUnit, "test1" + (count), Color.Yellow, false, null, null);
                        isPlotting = UpdatePlots(plotInfo.DisplayName, this.measObj.BPeakXArray, this.measObj.BPeakYArray, "Field Intensity (H)", "Flux Density (B)", measObj.HUnit, measObj.BUnit, "test2" + (count), Color.Red, false, null, null);
                        count++;
                        break;
                }
            }
            return isPlotting;
        }

        protected override string PropertyValuesToString(StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);
                IConfiguration eSettings = UtilityClass.GetConfiguration("EdgeSourceUnit", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, eSettings, "EdgeSourceUnit", true);
                string strTaeUnit = eSettings.GetProperty("EdgeSourceUnit") as string;

                if (strTaeUnit.Equals("Percentage"))
                {
                    UtilityClass.AddConfigForReport(builder, eSettings, "RefLevelPercentage", true);
                    UtilityClass.AddConfigForReport(builder, eSettings, "HysteresisValuePercentage", true);
                }
                else if (strTaeUnit.Equals("Absolute"))
                {
                    UtilityClass.AddConfigForReport(builder, eSettings, "RefLevelAbsolute", true);
                    UtilityClass.AddConfigForReport(builder, eSettings, "HysteresisValueAbsolute", true);
                }

                {
                    var settings = UtilityClass.GetConfiguration("PhyCharSource", this.MeasConfigurationData);
                    UtilityClass.AddConfigForReport(builder, settings, "PhyCharSource", true);
                    UtilityClass.AddConfigForReport(builder, settings, "FreqAndDuty", true);
                }

                {
                    var settings = UtilityClass.GetConfiguration("PhysicalCharUnit", this.MeasConfigurationData);
                    UtilityClass.AddConfigForReport(builder, settings, "PhysicalCharUnit", true);
                    UtilityClass.AddConfigForReport(builder, settings, "CrossSectionArea", true);
                    UtilityClass.AddConfigForReport(builder, settings, "MagneticLength", true);
                }

                {
                    var settings = UtilityClass.GetConfiguration("NoOfWinding", this.MeasConfigurationData);
                    UtilityClass.AddConfigForReport(builder, settings, "NoOfWinding", true);
                    UtilityClass.AddConfigForReport(builder, settings, "NoOfTurns", true);
                    string wndng = settings.GetProperty("NoOfWinding") as string;
                    if (wndng == "Multiple")
                    {
                        UtilityClass.AddConfigForReport(builder, settings, "MultiNoOfWinding", true);
                        UtilityClass.AddConfigForReport(builder, settings, "MagnetisingCurrent", true);
                        UtilityClass.AddConfigForReport(builder, settings, "Winding2Source", true);
                        UtilityClass.AddConfigForReport(builder, settings, "Winding3Source", true);
                        UtilityClass.AddConfigForReport(builder, settings, "NoOfTurnsWinding2", true);
                        UtilityClass.AddConfigForReport(builder, settings, "NoOfTurnsWinding3", true);
                    }

                }

            }
            string reportData = string.Empty;
            if (builder != null)
            {
                reportData = builder.ToString();
            }
            return reportData;
        }


        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.DisposeUserControl(this.mOptionsUC);
                    this.DisposeUserControl(this.mSourceUC);
                    this.DisposeUserControl(this.mPhysicalChar1UC);
                    this.DisposeUserControl(this.mPhysicalChar2UC);

                    this.DisposeUserControl(this.mListOptionsPanelControls);
                    this.DisposeUserControl(this.mHandleOptionsConfigPanel);
                    this.DisposeUserControl(this.mListSourcePanelControls);
                    this.DisposeUserControl(this.mHandleSourceConfigPanel);
                    this.DisposeUserControl(this.mListPhysicalChar1PanelControls);
                    this.DisposeUserControl(this.mHandlePhysicalChar1ConfigPanel);
                    this.DisposeUserControl(this.mListPhysicalChar2PanelControls);
                    this.DisposeUserControl(this.mHandlePhysicalChar2ConfigPanel);

                    this.DisposeUserControl(this.mMeasResUC);
                    this.DisposeUserControl(this.listResultsPanelControls);
                    this.DisposeUserControl(this._mHandleResultsPanel);

                    this.DisposeUserControl(this.mMeasResMoreUC);
                    this.DisposeUserControl(this.listResultsPanelControlsMore);
                    this.DisposeUserControl(this._mHandleResultsMorePanel);

                    ((INotifyPropertyChanged)this.MeasConfigurationData[2]).PropertyChanged -= new PropertyChangedEventHandler(this.HandlePhyChar2ConfigPropertyChanged);

                }
                base.Dispose(disposing);
            }
        }

        public override bool HasDetailedResults()
        {
            return true;
        }
        public override bool IsScopePlotRequired(IPlotInfo plotInfo)
        {
            return true;
        }


        public override string PlotMappedName(string plotname)
        {
            // Any name containing "bhplot", in any case, maps to the B-H curve; anything else
            // gives an empty string.
            if (plotname.ToLower().Contains("bhplot"))
            {
                return "BH Curve";
            }

            return string.Empty;
        }

        public override void UpdateOtherResultsOnScope()
        {
            PhysicalChar2Config fieldValues = this.MeasConfigurationData[2] as PhysicalChar2Config;
            if (fieldValues != null)
            {
                bool ret = fieldValues.NoOfWinding == "Multiple";
            }
        }

        private static object bitmapLock = new object();
    }
}
