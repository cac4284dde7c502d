/*
 * Sets up a current-harmonics input measurement on a voltage and current waveform pair. The
 * constructor registers a standard configuration, a probe-impedance configuration and a
 * harmonics-table configuration. The rest of the class reads these back by position 0, 1 and 2, so
 * the order of those Add calls is a rule every method depends on. GetConfigPanel and
 * GetResultsPanel build each panel on first request and rebuild the cached control on later
 * requests through a shared BaseUICreator. GetCHConfigs copies the settings and the two waveforms
 * into a fresh CurrentHarmonicsData, which the plot methods read afterwards. GetConfigsForAutoset
 * derives sample rate and record length for the autoset singleton, HandlePropertyChanged keeps the
 * impedance table and harmonic order in step across configurations, and PropertyValuesToString
 * writes the settings into a report.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Support;

using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using BeltaraDataSources.Interface;
using Beltara.Scope.Applications.DPOPower.Plots;
using System.Data;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Holds one cached UserControl per panel kind, together with the handle control and
    /// child-control list that the UI creator fills and reuses; subclasses reach all of these
    /// through protected fields.
    /// </summary>
    public class BaseInputMeasurement : BaseBeltaraMeasurement
    {
        #region Constructors
        public BaseInputMeasurement()
            : base()
        {

            // The null checks let the constructor survive a base class that leaves these
            // collections unset, but every later MeasConfigurationData[n] access assumes this
            // block ran.
            if (this.MeasConfigurationData != null)
            {
                this.MeasConfigurationData.Add(new StandardConfig());
                // Indexing [0] right after the first Add assumes the list was empty when the base
                // constructor returned; the same holds for [1] below.
                this.MeasConfigurationData[0].PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanged);

                this.MeasConfigurationData.Add(new IProbeImpedanceConfig());
                this.MeasConfigurationData[1].PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanged);
                // The harmonics-table configuration gets no PropertyChanged handler, so edits to
                // it never reach HandlePropertyChanged; it is only written to from there.
                this.MeasConfigurationData.Add(new HarmonicsTableConfig());

            }

            if (mSupportedConfigurations != null)
            {
                // GetConfigPanel sets ActiveConfigIndex from the position of a type in this list,
                // so these entries must stay in step with the order the UI expects.
                mSupportedConfigurations.Add(ConfigurationType.Standard);
                mSupportedConfigurations.Add(ConfigurationType.IProbeImpedance);
                mSupportedConfigurations.Add(ConfigurationType.HarmonicsTable);
                mSupportedConfigurations.Add(ConfigurationType.Global);
            }


            if (mSuportedPlotTypes != null)
            {
                // The display name must match the string case in GetPlotDetailsPanel, RunPlots and
                // UpdatePlotInfo, which dispatch on it.
                mSuportedPlotTypes.Add(new PlotTypeClass(PlotType.BarGraph, "Harmonics Bar Graph"));
            }

            if (this.MeasPlotConfigurationData != null)
            {
                // RunPlots and UpdatePlotInfo read MeasPlotConfigurationData[0] as
                // HarmonicsPlotDetailsConfig, so this must remain the first plot configuration.
                this.MeasPlotConfigurationData.Add(new HarmonicsPlotDetailsConfig());

            }

            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);

            }

            // Empty lists and placeholder handle controls are created so that GetConfigPanel's
            // guard passes and the fields can be handed by ref to the UI creator; the
            // results-panel lists and handles stay null here and are first passed by ref to
            // CreateResultspanelUI.
            m_ListStandardPanelControls = new List<System.Windows.Forms.Control>();
            m_HandleStandardConfigPanel = new System.Windows.Forms.Control();

            m_ListIProbeImpedencePanelControls = new List<System.Windows.Forms.Control>();
            m_HandleIProbeImpedanceConfigPanel = new System.Windows.Forms.Control();

            m_ListHarmonicPanelControls = new List<System.Windows.Forms.Control>();
            m_HandleHarmonicConfigPanel = new System.Windows.Forms.Control();



            // A single creator builds and rebuilds every configuration and results panel of this
            // measurement.
            mconfigpanelCreator = new Controller.BaseUICreator();
        }
        #endregion Constructors

        #region Members

        /// <summary>
        /// Replaced by each GetCHConfigs call; the plot methods dereference it without a check, so
        /// they need GetCHConfigs to have run first.
        /// </summary>
        protected CurrentHarmonicsData chDataModel;
        /// <summary>
        /// Equals 1 / ln 10, so multiplying a natural log by it gives a base-10 log; CreatDataTable
        /// uses it to turn ratios into decibels.
        /// </summary>
        private double LN_2_LOG = 1 / Math.Log(10);
        protected bool isPreExecuteDone = false;



        private string mStdtype = "";
        /// <summary>
        /// Each panel kind keeps three fields: the UserControl, a handle control and a list of
        /// child controls, all passed together by ref to the creator.
        /// </summary>
        protected UserControl m_StandardUC;
        protected System.Windows.Forms.Control m_HandleStandardConfigPanel;
        protected List<System.Windows.Forms.Control> m_ListStandardPanelControls;

        protected UserControl m_IProbeImpedanceUC;
        protected System.Windows.Forms.Control m_HandleIProbeImpedanceConfigPanel;
        protected List<System.Windows.Forms.Control> m_ListIProbeImpedencePanelControls;

        protected UserControl m_HarmonicUC;
        protected System.Windows.Forms.Control m_HandleHarmonicConfigPanel;
        protected List<System.Windows.Forms.Control> m_ListHarmonicPanelControls;

        protected UserControl mMeasDetailedResUC;
        protected List<System.Windows.Forms.Control> mlistDetailResultsPanelControls;
        protected System.Windows.Forms.Control mHandleDetailResultsPanel;

        protected UserControl mMeasResMoreUC;
        protected List<System.Windows.Forms.Control> mlistMoreResultsPanelControls;
        protected System.Windows.Forms.Control mHandleMoreResultsPanel;

        /// <summary>
        /// Set to true by GetConfigsForAutoset when the line frequency type contains "auto";
        /// nothing in this class sets it back to false.
        /// </summary>
        protected bool mIsLINEFrequercyTypeAuto = false;
        /// <summary>
        /// Derived in GetConfigsForAutoset from the position of StandardType within
        /// DPOPWRConstants.CurrHarmType.
        /// </summary>
        protected CURRENT_HARMONICS_TYPE currentHarmonicsType;
        /// <summary>
        /// Stays at 50.0 until GetCHConfigs or GetConfigsForAutoset overwrites it.
        /// </summary>
        protected double signalFrequency = 50.0;
        #endregion Members


        #region Properties

        public string StandardTypeConfig
        {
            get { return mStdtype; }
            set { mStdtype = value; }
        }
        /// <summary>
        /// Exposes the flag that GetConfigsForAutoset sets when the line frequency is detected
        /// automatically.
        /// </summary>
        public bool IsLINEFrequercyTypeAuto
        {
            get { return mIsLINEFrequercyTypeAuto; }
            set { mIsLINEFrequercyTypeAuto = value; }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// For Standard, IProbeImpedance and HarmonicsTable the first call creates the panel from
        /// the matching configuration and caches it; later calls rebuild the cached control through
        /// RecreateConfigPanelUI instead of creating a new one. A Global panel is built anew on
        /// every call and not cached. Any other type returns null, and ActiveConfigIndex is updated
        /// even when no panel was built.
        /// </summary>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl panelToDisplay = null;
            // The guard checks only the standard-panel fields, yet it gates all four cases.
            if (this.m_ListStandardPanelControls != null && this.m_HandleStandardConfigPanel != null)
            {
                switch (configType)
                {
                    case ConfigurationType.Standard:
                        {
                            if (this.m_StandardUC == null)
                            {
                                // The UserControl, list and handle are passed by ref so the
                                // creator can replace them; the returned control is stored back
                                // into the same field.
                                this.m_StandardUC = this.mconfigpanelCreator.CreateConfigpanelUI(configType,
                                    this.MeasConfigurationData[0], ref  this.m_StandardUC,
                                    ref this.m_ListStandardPanelControls, ref this.m_HandleStandardConfigPanel);
                            }
                            else
                            {
                                this.m_StandardUC = this.mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_StandardUC,
                                    ref this.m_ListStandardPanelControls, ref this.m_HandleStandardConfigPanel);
                            }
                            panelToDisplay = this.m_StandardUC;
                        }
                        break;
                    case ConfigurationType.IProbeImpedance:
                        {

                            if (this.m_IProbeImpedanceUC == null)
                            {
                                this.m_IProbeImpedanceUC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[1],
                                     ref this.m_IProbeImpedanceUC, ref this.m_ListIProbeImpedencePanelControls, ref this.m_HandleIProbeImpedanceConfigPanel);
                            }
                            else
                            {
                                this.m_IProbeImpedanceUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_IProbeImpedanceUC,
                                    ref this.m_ListIProbeImpedencePanelControls, ref this.m_HandleIProbeImpedanceConfigPanel);
                            }
                            panelToDisplay = this.m_IProbeImpedanceUC;
                        }
                        break;


                    case ConfigurationType.HarmonicsTable:
                        {
                            if (this.m_HarmonicUC == null)
                            {
                                this.m_HarmonicUC = mconfigpanelCreator.CreateConfigpanelUI(configType, this.MeasConfigurationData[2],
                                     ref this.m_HarmonicUC, ref this.m_ListHarmonicPanelControls, ref this.m_HandleHarmonicConfigPanel);
                            }
                            else
                            {
                                this.m_HarmonicUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.m_HarmonicUC,
                                    ref this.m_ListHarmonicPanelControls, ref this.m_HandleHarmonicConfigPanel);
                            }
                            panelToDisplay = this.m_HarmonicUC;
                        }
                        break;
                    case ConfigurationType.Global:
                        // Not stored in a field, so Dispose does not release this panel.
                        panelToDisplay = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                        break;
                }
            }
            ActiveConfigIndex = this.mSupportedConfigurations.IndexOf(configType);
            return panelToDisplay;
        }

        // input measurements 
        protected void GetCHConfigs(IList<Beltara.Scope.Support.INormalizedVector> inputWFMs, bool istpq)  //assuming list are in the order of voltage, current
        {

            this.chDataModel = new CurrentHarmonicsData(istpq);



            StandardConfig stdConfig = this.MeasConfigurationData[0] as StandardConfig;

            HarmonicsTableConfig harmonicsTableConfig = this.MeasConfigurationData[2] as HarmonicsTableConfig;
            IProbeImpedanceConfig impedConfig = this.MeasConfigurationData[1] as IProbeImpedanceConfig;
            // The harmonics-table order is copied into the standard configuration first, so the
            // model, the standard configuration and the table all agree on the same order.
            stdConfig.HarmonicsOrder = harmonicsTableConfig.HarmonicOrder;
            this.chDataModel.HarmonicOrder = (int)stdConfig.HarmonicsOrder;

            this.chDataModel.CurrentHarmonicsIProbeTableEnabled = impedConfig.UseImpedance;
            string strStandTye = stdConfig.StandardType;

            // In auto mode the frequency is measured on the current waveform and written into
            // LineFrequencyValue, so the next line picks it up; otherwise the stored value is used
            // unchanged.
            if (stdConfig.FreqType.ToLower().Contains("auto"))
            {
                BaseHarmonicAlgorithms BHarmFnd = new BaseHarmonicAlgorithms();
                signalFrequency = BHarmFnd.getsignalFrequency(inputWFMs[1]);
                stdConfig.LineFrequencyValue = signalFrequency;
            }
            signalFrequency = stdConfig.LineFrequencyValue;
            this.chDataModel.SignalFrequency = stdConfig.LineFrequencyValue;

            // Signal type codes are 0 for "61000-3-2", 1 for "AM14" and 2 for any other standard;
            // ClassName is set only for the first two, while other standards copy the harmonic
            // order into MILHarmonics instead.
            if (strStandTye.Equals("61000-3-2") || strStandTye.Equals("AM14"))
            {
                this.chDataModel.ClassName = harmonicsTableConfig.Class;
                this.chDataModel.CHSignalType = strStandTye.Equals("61000-3-2") ? 0 : 1;
            }
            else
            {
                stdConfig.MILHarmonics = chDataModel.HarmonicOrder;
                this.chDataModel.CHSignalType = 2;
            }
            
            // The sample rate of the voltage waveform (1 / Spacing) must reach 2.2 times the
            // highest harmonic frequency. Example: 50 Hz and order 40 give 2000 Hz, needing 4400
            // samples per second. Below that, error 1831 is reported, but the method does not
            // return and still fills the model.
            double hmg = signalFrequency * chDataModel.HarmonicOrder;
            double sample = hmg * 2.2;
            if (sample > 1.0 / inputWFMs[0].Horizontal.Spacing)
            {
                this.NotifyError(1831);
            }
            this.chDataModel.LimitAmpDataTable = harmonicsTableConfig.LimitsDataTable;
            this.chDataModel.InputPower = harmonicsTableConfig.InputPower;
            this.chDataModel.InputpowerFactor = harmonicsTableConfig.PowerFactor;
            this.chDataModel.InputFandamentalCurrent = harmonicsTableConfig.FundamentalCurrent;

            this.chDataModel.HarmonicFilterEnabled = harmonicsTableConfig.Filter;

            // The limits-table mode comes from the shared SupportingClass instance, not from this
            // measurement's configurations.
            this.chDataModel.Mode = SupportingClass.Instance.CHLimitsTableState;
            this.chDataModel.CurrentHarmonicsIProbeTableEnabled = impedConfig.UseImpedance;
            // The impedance table values are copied only when the probe table is enabled;
            // otherwise the model keeps whatever its constructor set.
            if (this.chDataModel.CurrentHarmonicsIProbeTableEnabled)
            {
                this.chDataModel.ImpedanceTable = impedConfig.ImpedanceTableValues;
            }


            // The waveforms are assigned last, after all settings, in the same
            // voltage-then-current order as the input list.
            this.chDataModel.VoltageWaveform = inputWFMs[0];

            this.chDataModel.CurrentWaveform = inputWFMs[1];


        }


        /// <summary>
        /// Returns null unless the last measurement status is Success. More and DetailedResults are
        /// both built from MeasResultData[0] on the first request and rebuilt on later ones; any
        /// other results type returns null.
        /// </summary>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl panelToDisplay = null;
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.More:
                        {

                            if (this.mMeasResMoreUC == null)
                            {
                                this.mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(resultsType, this.MeasResultData[0],
                                         ref this.mMeasResMoreUC, ref mlistMoreResultsPanelControls, ref mHandleMoreResultsPanel);
                            }
                            else
                            {
                                this.mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasResMoreUC,
                                    ref this.mlistMoreResultsPanelControls, ref this.mHandleMoreResultsPanel);
                            }
                            panelToDisplay = this.mMeasResMoreUC;
                        }
                        break;

                    case ResultsType.DetailedResults:
                        {
                            if (this.mMeasDetailedResUC == null)
                            {
                                // The DetailedResults request is built as the detailed harmonic
                                // results panel.
                                this.mMeasDetailedResUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.DetailedResults_CH, this.MeasResultData[0], ref this.mMeasDetailedResUC,
                                     ref mlistDetailResultsPanelControls, ref mHandleDetailResultsPanel);
                            }
                            else
                            {
                                this.mMeasDetailedResUC = mconfigpanelCreator.RecreateConfigPanelUI(ref this.mMeasDetailedResUC,
                                    ref this.mlistDetailResultsPanelControls, ref this.mHandleDetailResultsPanel);
                            }
                            panelToDisplay = this.mMeasDetailedResUC;
                        }
                        break;
                }
            }
            return panelToDisplay;
        }
       
        /// <summary>
        /// Always returns true and works in one of two ways. With a fixed line frequency it
        /// computes a sample rate and record length and hands both to the AutosetFunction
        /// singleton. In auto mode it only sets a minimum cycle count and a record-length cap.
        /// </summary>
        public override bool GetConfigsForAutoset()
        {
            StandardConfig stdConfig = this.MeasConfigurationData[0] as StandardConfig;

            // LineFrequency is the starting value, and it is kept for any standard placed after
            // MIL in CURRENT_HARMONICS_TYPE.
            signalFrequency = stdConfig.LineFrequency;
            // Array.IndexOf returns -1 when StandardType is not listed, and that -1 is still cast
            // to the enum.
            int standardselection = Array.IndexOf(DPOPWRConstants.CurrHarmType, stdConfig.StandardType);
            currentHarmonicsType = (CURRENT_HARMONICS_TYPE)standardselection;

            int hm = (int)stdConfig.HarmonicsOrder;
            if (!stdConfig.LineFrequencyType.ToLower().Contains("auto"))
            {
                // Standards placed before MIL in the enum choose between the user and the fixed
                // frequency through FreqType; MIL makes the same choice through MILFreqType and
                // MILLineFrequency.
                if (standardselection < (int)CURRENT_HARMONICS_TYPE.MIL)
                {
                    int stdtypeSelection = Array.IndexOf(DPOPWRConstants.CurrHarmFreqType, stdConfig.FreqType);
                    if (stdtypeSelection == (int)FREQ_Setup.User)
                    {
                        signalFrequency = stdConfig.UserLineFrequency;
                    }
                    else
                    {
                        signalFrequency = stdConfig.LineFrequency;
                    }
                }
                else if (standardselection == (int)CURRENT_HARMONICS_TYPE.MIL)
                {
                    int stdtypeSelection = Array.IndexOf(DPOPWRConstants.CurrHarmFreqType, stdConfig.MILFreqType);
                    if (stdtypeSelection == (int)FREQ_Setup.User)
                    {
                        signalFrequency = stdConfig.UserLineFrequency;
                    }
                    else
                    {
                        signalFrequency = stdConfig.MILLineFrequency;
                    }
                }
                // The sample rate is three times the highest harmonic frequency, and sample /
                // signalFrequency is therefore always 3 × order. Example: 50 Hz and order 40 give
                // 6000 samples per second, with a ratio of 120.
                double hmg = signalFrequency * hm;
                double sample = hmg * 3.0;
                int MinNumOfCycles;
                // This starting value is overwritten in both branches below.
                int RecLen = 5000;
                // AM14 uses four cycles, or ten below 22 Hz, times the 3 × order ratio, and then
                // twenty times that. Example at 50 Hz and order 40: MinNumOfCycles = 4 × 120 =
                // 480, RecLen = 20 × 480 = 9600.
                if (stdConfig.StandardType.ToString() == "AM14")
                {
                    int ct = 2;
                    int n = 20;
                    int half = 2 * ct;
                    if (signalFrequency < 22.0)
                    {
                        half = 10;
                    }
                    MinNumOfCycles = (int)(half * (sample / signalFrequency));
                    RecLen = n * MinNumOfCycles;
                }
                else
                {
                    // Other standards use 15 times the ratio, or 40 times below 22 Hz. Example at
                    // 50 Hz and order 40: RecLen = 15 × 120 = 1800.
                    int n = 15;
                    if (signalFrequency < 22.0)
                    {
                        n = 40;
                    }
                    RecLen = (int)(n * (sample / signalFrequency));
                }
                AutosetFunction.GetInstance().SampleRate = sample;
                AutosetFunction.GetInstance().Recordlength = RecLen;

                AutosetFunction.GetInstance().SignalFrequency = signalFrequency;
                // The cap is set equal to the computed record length, so autoset cannot go beyond
                // it.
                AutosetFunction.GetInstance().MaxRecordLength = RecLen;
                AutosetFunction.GetInstance().MeasurementSpecificAutoset = true;
                AutosetFunction.GetInstance().RecordLengthCheck = true;
            }
            else
            {
                // In auto mode no sample rate or record length is set; AM14 asks for at least 80
                // cycles and other standards for 15, with a cap of 500000 points.
                mIsLINEFrequercyTypeAuto = true;
                if (stdConfig.StandardType.ToString() == "AM14")
                {
                    AutosetFunction.GetInstance().MinNumberOfCycles = 80;
                }
                else
                {
                    AutosetFunction.GetInstance().MinNumberOfCycles = 15;
                }

                AutosetFunction.GetInstance().MaxRecordLength = 500000;
                AutosetFunction.GetInstance().RecordLengthCheck = true;
            }
            return true;
        }

        /// <summary>
        /// Holds the frequency most recently chosen by GetCHConfigs or GetConfigsForAutoset.
        /// </summary>
        public double SignalFrequency
        {
            get { return signalFrequency; }
            set { signalFrequency = value; }
        }
        public CURRENT_HARMONICS_TYPE CurrentHarmonicsType
        {
            get { return currentHarmonicsType; }
            set { currentHarmonicsType = value; }
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Subscribed to configurations 0 and 1, and dispatches only on the property name, not on
        /// the sender. StandardType, MILHarmonics and ImpedanceTable reload the selected impedance
        /// table and store it as ImpedanceTableValues with one row per harmonic. HarmonicsOrder
        /// pushes the order into configurations 1 and 2. A null property name does nothing.
        /// </summary>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != null)
            {
                switch (e.PropertyName)
                {
                    case "StandardType": // Impedance 
                        {
                            #region
                            // The table length is 40 harmonics, except for "MIL 1399", which uses
                            // the MILHarmonics setting.
                            string strStanderd = (string)((IPropertyInfo)this.MeasConfigurationData[0]).GetProperty("StandardType");
                            int harmOrder = 40;
                            if (strStanderd.Equals("MIL 1399"))
                            {
                                harmOrder = System.Convert.ToInt32(((Beltara.Scope.Applications.Common.Interfaces.IPropertyInfo)(this.MeasConfigurationData[0])).GetProperty("MILHarmonics"));
                            }
                            else
                            {
                                harmOrder = 40;
                            }
                            CHImpedanceTableSaveRecall ctrecall = new CHImpedanceTableSaveRecall();
                            string filstr = (string)((IPropertyInfo)this.MeasConfigurationData[1]).GetProperty("ImpedanceTable");
                            // The first six characters of the ImpedanceTable string are dropped
                            // and the rest is parsed as the table number. A string shorter than
                            // six characters makes Substring throw, and a non-numeric remainder
                            // makes Convert.ToInt32 throw.
                            string fnam = filstr.Substring(6);
                            int selstd = System.Convert.ToInt32(fnam);
                            ctrecall.recallDataFromFile(selstd);
                            // CreatDataTable reads the first harmOrder entries of DataArray, so
                            // the recalled array must hold at least that many values.
                            DataTable tbl = CreatDataTable(ctrecall.DataArray, harmOrder);
                            ((IPropertyInfo)this.MeasConfigurationData[1]).SetProperty("ImpedanceTableValues", tbl);
                            // Choosing "User" resets the harmonics table and class to the first
                            // entries of their constant lists; StanderdSelected is then updated
                            // for every standard.
                            if (strStanderd.Equals("User"))
                            {
                                ((IPropertyInfo)this.MeasConfigurationData[2]).SetProperty("HarmonicTable", DPOPWRConstants.CurrHarmHarmonicsTable[0]);
                                ((IPropertyInfo)this.MeasConfigurationData[2]).SetProperty("Class", DPOPWRConstants.CurrHarmClasses[0]);
                            }
                            ((IPropertyInfo)this.MeasConfigurationData[2]).SetProperty("StanderdSelected", strStanderd);
                            break;
                        }
                    #endregion

                    // Takes the order directly from MILHarmonics, without checking which standard
                    // is selected, and rebuilds the impedance table to that length.
                    case "MILHarmonics":
                        {
                            #region
                            int harmOrder = System.Convert.ToInt32(((Beltara.Scope.Applications.Common.Interfaces.IPropertyInfo)(this.MeasConfigurationData[0])).GetProperty("MILHarmonics"));

                            CHImpedanceTableSaveRecall ctrecall = new CHImpedanceTableSaveRecall();
                            string filstr = (string)((IPropertyInfo)this.MeasConfigurationData[1]).GetProperty("ImpedanceTable");
                            string fnam = filstr.Substring(6);
                            int selstd = System.Convert.ToInt32(fnam);
                            ctrecall.recallDataFromFile(selstd);
                            DataTable tbl = CreatDataTable(ctrecall.DataArray, harmOrder);
                            ((IPropertyInfo)this.MeasConfigurationData[1]).SetProperty("ImpedanceTableValues", tbl);
                            break;
                        }
                    #endregion

                    // Rebuilds the impedance table exactly as the StandardType case does, but
                    // leaves the harmonics-table configuration untouched.
                    case "ImpedanceTable":
                        {
                            #region
                            string strStanderd = (string)((IPropertyInfo)this.MeasConfigurationData[0]).GetProperty("StandardType");
                            int harmOrder = 40;
                            if (strStanderd.Equals("MIL 1399"))
                            {
                                harmOrder = System.Convert.ToInt32(((Beltara.Scope.Applications.Common.Interfaces.IPropertyInfo)(this.MeasConfigurationData[0])).GetProperty("MILHarmonics"));
                            }
                            else
                            {
                                harmOrder = 40;
                            }
                            CHImpedanceTableSaveRecall ctrecall = new CHImpedanceTableSaveRecall();
                            string filstr = (string)((IPropertyInfo)this.MeasConfigurationData[1]).GetProperty("ImpedanceTable");
                            string fnam = filstr.Substring(6);
                            int selstd = System.Convert.ToInt32(fnam);
                            ctrecall.recallDataFromFile(selstd);
                            DataTable tbl = CreatDataTable(ctrecall.DataArray, harmOrder);
                            ((IPropertyInfo)this.MeasConfigurationData[1]).SetProperty("ImpedanceTableValues", tbl);
                            break;
                        }
                    #endregion
                    // The order is read as a double and truncated to int before it is written to
                    // the impedance and harmonics-table configurations.
                    case "HarmonicsOrder":
                        {
                            #region
                            //Harmonic Order Config
                            double hrm = (double)((Beltara.Scope.Applications.Common.Interfaces.IPropertyInfo)(this.MeasConfigurationData[0])).GetProperty("HarmonicsOrder");
                            ((IPropertyInfo)this.MeasConfigurationData[1]).SetProperty("HarmonicOrder", (int)hrm);
                           ((IPropertyInfo)this.MeasConfigurationData[2]).SetProperty("HarmonicOrder", (int)hrm);

                            break;
                        }
                        #endregion

                }
            }
        }
     
        /// <summary>
        /// Builds one row per harmonic from 1 to count, holding the harmonic number, the ratio and
        /// 20·log10(ratio), floored at 0 and rounded to four places. Example: a ratio of 2 gives
        /// 6.0206 dB; 0.5 gives -6.02, stored as 0; a ratio of 0 gives negative infinity, also
        /// stored as 0. A count of 0 returns an empty table with its three columns, and a ratio
        /// array shorter than count throws.
        /// </summary>
        protected DataTable CreatDataTable(double[] ratio, int count)
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("Harmonic", typeof(int));
            tbl.Columns.Add("Ratio", typeof(double));
            tbl.Columns.Add("dB", typeof(double)); 
            for (int i = 1; i <= count; i++)
            {
                int ind = i;
                Double val = ratio[i - 1];
                Double dB = Math.Max(0, 20 * Math.Log(val) * LN_2_LOG);
                dB = Math.Round(dB, 4);
                tbl.Rows.Add(new object[] { ind, val, dB });
            }
            return tbl;
        }
        #endregion Protected Methods

        #region Plot Methods

        /// <summary>
        /// Handles only "Harmonics Bar Graph" and returns null for any other name. A Y_Units value
        /// containing "dbu" (case-insensitive) selects decibel data; anything else selects RMS
        /// amplitude. Both the axes written back to plotInfo and the arrays given to the panel come
        /// from chDataModel, so GetCHConfigs must have run.
        /// </summary>
        public override UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            UserControl panel = null;

            string name = plotInfo.DisplayName;
            HarmonicsUnits units;
            double[] x_arr;
            double[] y_arr;
            HarmonicsTableConfig harmonicsTableConfig;
            StandardConfig stdConfig;
            bool enFilter;
            int order;
            switch (name)
            {
                case "Harmonics Bar Graph":
                    {
                        units = HarmonicsUnits.RmsA;
                        if (plotInfo.Y_Units.ToLower().Contains("dbu"))
                        {
                            units = HarmonicsUnits.dBA;
                        }
                        plotInfo.X_Axis = chDataModel.HarmonicFreqIndex;
                        plotInfo.Y_Axis = chDataModel.GetPlotArrayY((int)units);
                        x_arr = null;
                        y_arr = null;
                        switch (units)
                        {
                            case HarmonicsUnits.RmsA:
                                x_arr = chDataModel.HarmonicFreqIndex;
                                y_arr = chDataModel.HarmonicArrayAmp;
                                break;
                            case HarmonicsUnits.dBA:
                                x_arr = chDataModel.HarmonicFreqIndex;
                                y_arr = chDataModel.HarmonicArraydB;

                                break;
                            default:
                                panel = null;
                                break;
                        }
                        if (x_arr != null && y_arr != null)
                        {
                            
                            harmonicsTableConfig = this.MeasConfigurationData[2] as HarmonicsTableConfig;
                            stdConfig = this.MeasConfigurationData[0] as StandardConfig;
                            enFilter = false;
                            // The harmonic filter setting reaches the panel only for AM14; every
                            // other standard shows unfiltered data.
                            if (stdConfig.StandardType == "AM14")
                            {
                                enFilter = harmonicsTableConfig.Filter;
                            }
                            order = (int)stdConfig.HarmonicsOrder;
                            // Marker values, harmonic distortion results, the harmonic order and
                            // the "HarmonicsView" plot configuration all go into the panel
                            // alongside the chosen arrays.
                            panel = BasePlotUICreator.GetPlotDetailsPanel(plotInfo, new CurrentHarmonicsPlotDataHandling(x_arr, y_arr,
                                chDataModel.ResultTableMarkerValues, chDataModel.ResultsHarmonicDist, enFilter,order), PlotDetailedPalnels.BarGraph, UtilityClass.GetConfiguration("HarmonicsView", MeasPlotConfigurationData));
                        }
                    }
                    break;
                default:
                    return null;
            }
            return panel;
        }

        /// <summary>
        /// Returns true only for bar-graph plots, and false for a null plotInfo.
        /// </summary>
        public override bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            bool retValue = false;
            if (plotInfo != null)
            {
                switch (plotInfo.PlotType)
                {
                    case PlotType.BarGraph:
                        retValue = true;
                        break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Draws nothing and returns false unless the measurement succeeded. Unlike the details
        /// panel, the unit comes from vertScaleDropDownIndex cast to HarmonicsUnits rather than
        /// from Y_Units. The result of UpdatePlots is returned, so any other plot name or unit
        /// gives false.
        /// </summary>
        public override bool RunPlots(IPlotInfo plotInfo)
        {
            bool retValue = false;

            if (plotInfo != null && mMeasurementStatus == ResultStatus.Success)
            {
                UpdatePlotTitles();

                // The class name and signal-type text from the model are appended to the title
                // after UpdatePlotTitles has run.
                plotInfo.PlotTitle = plotInfo.PlotTitle + " (" + this.chDataModel.ClassName + ", " + this.chDataModel.CHSignalTypeString + ")";

                string name = plotInfo.DisplayName;
                HarmonicsUnits units;
                switch (name)
                {
                    case "Harmonics Bar Graph":
                        {
                            units = (HarmonicsUnits)vertScaleDropDownIndex;
                            plotInfo.X_Axis = chDataModel.HarmonicFreqIndex;
                            plotInfo.Y_Axis = chDataModel.GetPlotArrayY((int)units);
                            plotInfo.HarmonicsView = (this.MeasPlotConfigurationData[0] as HarmonicsPlotDetailsConfig).HarmonicsView;
                            switch (units)
                            {
                                case HarmonicsUnits.RmsA:
                                    retValue = UpdatePlots(plotInfo.DisplayName, this.chDataModel.GetPlotArrayAmpX(), this.chDataModel.GetPlotArrayAmpY(), "Harmonics Index", "Harmonics Amplitude",
                                        "", "RmsA", this.chDataModel.GetPlotKeys(), this.chDataModel.GetPlotColors(), false, null, null);
                                    break;
                                case HarmonicsUnits.dBA:
                                    retValue = UpdatePlots(plotInfo.DisplayName, this.chDataModel.GetPlotArraydBX(), this.chDataModel.GetPlotArraydBY(), "Harmonics Index", "Harmonics Amplitude",
                                        "", "dBuA", this.chDataModel.GetPlotKeys(), this.chDataModel.GetPlotColors(), false, null, null);
                                    break; ;
                            }
                        }
                        break;

                    default:
                        return retValue;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Refreshes every selected plot whose title matches the given one. The axes are written to
        /// the plotInfo argument and HarmonicsView to the matching selected entry; the unit is
        /// taken from Y_Units, as in GetPlotDetailsPanel. UpdatePlots runs once per match, and its
        /// result is ignored.
        /// </summary>
        public override void UpdatePlotInfo(IPlotInfo plotInfo)
        {
            HarmonicsUnits units;
            foreach (IPlotInfo pltInfo in this.mSelectedPlotInfo)
            {
                switch (plotInfo.DisplayName)
                {
                    case "Harmonics Bar Graph":
                        if (pltInfo.PlotTitle == plotInfo.PlotTitle)
                        {
                            units = HarmonicsUnits.RmsA;
                            if (plotInfo.Y_Units.ToLower().Contains("dbu"))
                            {
                                units = HarmonicsUnits.dBA;
                            }
                            plotInfo.X_Axis = chDataModel.HarmonicFreqIndex;
                            plotInfo.Y_Axis = chDataModel.GetPlotArrayY((int)units);

                            pltInfo.HarmonicsView = (this.MeasPlotConfigurationData[0] as HarmonicsPlotDetailsConfig).HarmonicsView;

                            switch (units)
                            {
                                case HarmonicsUnits.RmsA:
                                    UpdatePlots(plotInfo.DisplayName, this.chDataModel.GetPlotArrayAmpX(), this.chDataModel.GetPlotArrayAmpY(), "Harmonics Index", "Harmonics Amplitude",
                                        "", "RmsA", this.chDataModel.GetPlotKeys(), this.chDataModel.GetPlotColors(), false, null, null);
                                    break;
                                case HarmonicsUnits.dBA:
                                    UpdatePlots(plotInfo.DisplayName, this.chDataModel.GetPlotArraydBX(), this.chDataModel.GetPlotArraydBY(), "Harmonics Index", "Harmonics Amplitude",
                                        "", "dBuA", this.chDataModel.GetPlotKeys(), this.chDataModel.GetPlotColors(), false, null, null);
                                    break; ;
                            }
                        }
                        break;

                }
            }
        }



        #endregion Plot Methods

        #region dispose methods
        /// <summary>
        /// Releases every cached panel, its handle control and its child-control list, but only on
        /// an explicit dispose and only once; the base Dispose runs on the first call whether or
        /// not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    DisposeUserControl(m_StandardUC);
                    DisposeUserControl(m_HandleStandardConfigPanel);
                    DisposeUserControl(m_ListStandardPanelControls);

                    DisposeUserControl(m_IProbeImpedanceUC);
                    DisposeUserControl(m_HandleIProbeImpedanceConfigPanel);
                    DisposeUserControl(m_ListIProbeImpedencePanelControls);

                    DisposeUserControl(m_HarmonicUC);
                    DisposeUserControl(m_HandleHarmonicConfigPanel);
                    DisposeUserControl(m_ListHarmonicPanelControls);

                    DisposeUserControl(mMeasDetailedResUC);
                    DisposeUserControl(mlistDetailResultsPanelControls);
                    DisposeUserControl(mHandleDetailResultsPanel);

                    DisposeUserControl(mMeasResMoreUC);
                    DisposeUserControl(mlistMoreResultsPanelControls);
                    DisposeUserControl(mHandleMoreResultsPanel);

                }
                base.Dispose(disposing);
            }
        }


        #endregion dispose methods


        #region Report Methods
        /// <summary>
        /// Writes the source first, then only the settings that apply to the selected standard: MIL
        /// frequency and harmonics for standards containing "MIL", the user frequency for those
        /// containing "Us", and the line frequency otherwise, with the harmonic order in every
        /// case. Configurations are found by property name rather than by position. Returns the
        /// builder's text, or an empty string when builder is null.
        /// </summary>
        protected override string PropertyValuesToString(System.Text.StringBuilder builder)
        {
            if (builder != null)
            {
                UtilityClass.AddSourceForReport(builder, this, true);
                IConfiguration stdConfig = UtilityClass.GetConfiguration("MILLineFrequency", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, stdConfig, "StandardType", true);
                string stndSetup = ((IPropertyInfo)stdConfig).GetProperty("StandardType").ToString();
                if (stndSetup.Contains("MIL"))
                {
                    UtilityClass.AddConfigForReport(builder, stdConfig, "MILLineFrequency", true);
                    UtilityClass.AddConfigForReport(builder, stdConfig, "MILHarmonics", true);
                    UtilityClass.AddConfigForReport(builder, stdConfig, "HarmonicsOrder", true);
                }
                else if (stndSetup.Contains("Us"))
                {
                    UtilityClass.AddConfigForReport(builder, stdConfig, "UserLineFrequency", true);
                    UtilityClass.AddConfigForReport(builder, stdConfig, "HarmonicsOrder", true);
                }
                else
                {
                    UtilityClass.AddConfigForReport(builder, stdConfig, "LineFrequency", true);
                    UtilityClass.AddConfigForReport(builder, stdConfig, "HarmonicsOrder", true);
                }

                IConfiguration ImpConfig = UtilityClass.GetConfiguration("UseImpedance", this.MeasConfigurationData);
                bool UseImp = (bool)((IPropertyInfo)ImpConfig).GetProperty("UseImpedance");
                // The impedance table name is reported only when the impedance table is in use.
                if (UseImp==true)
                {
                    UtilityClass.AddConfigForReport(builder, ImpConfig, "ImpedanceTable", true);
                }

                IConfiguration HarConfig = UtilityClass.GetConfiguration("HarmonicTable", this.MeasConfigurationData);
                UtilityClass.AddConfigForReport(builder, HarConfig, "Class", true);
                UtilityClass.AddConfigForReport(builder, HarConfig, "HarmonicTable", true);
                string clas = ((IPropertyInfo)HarConfig).GetProperty("Class").ToString();

                // ClassC adds input power, power factor and fundamental current; ClassD adds only
                // input power; any other class adds nothing more.
                if (clas == "ClassC")
                {
                    UtilityClass.AddConfigForReport(builder, HarConfig, "InputPower", true);
                    UtilityClass.AddConfigForReport(builder, HarConfig, "PowerFactor", true);
                    UtilityClass.AddConfigForReport(builder, HarConfig, "FundamentalCurrent", true);
                }
                else if (clas == "ClassD")
                {
                    UtilityClass.AddConfigForReport(builder, HarConfig, "InputPower", true);
                }



            }
            string retValue = string.Empty;
            if (builder != null)
            {
                retValue = builder.ToString();
            }
            return retValue;
        }
        #endregion Report Methods
    }
}
