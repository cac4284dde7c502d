/*
 * A settings panel that edits the convertor type, frequency, maximum voltage, trigger or reference
 * level and maximum turn-on time held in the shared configuration, and keeps its displays in step
 * with that configuration. The constructor builds the controls, gives each numeric display an
 * MPKModel in its Tag that fixes its range, step and unit, then loads the current values through
 * SetDefault. Edits go out through HandleBeltaraDisplayChangeValue and the convertor button
 * handler to SetConfiguration, and HandlePropertyChanged pulls changed properties back into the
 * displays. The max voltage and trigger displays each show one of several stored values, chosen by
 * the Convertor string and the SourceIsLive flag, and the trigger display swaps its caption
 * between Trigger Level and Ref Level to match. Pressing a display makes it the owner of the
 * shared MPKController instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class TOTInputUserControl : BaseUserControl
    {
        /// <summary>
        /// Unit strings for the display models; FrequencyUnit, VoltageUnit and TimeUnit are the
        /// ones passed to BeltaraDisplayInitalize.
        /// </summary>
        private const string Hertz = "Hz";
        private const string FrequencyUnit = "Hz";
        private const string Volt = "V";
        private const string VoltageUnit = "V";
        private const string Second = "s";
        private const string TimeUnit = "s";


        /// <summary>
        /// Frequency display limits, applied through its MPKModel: 1 Hz to 1000000 Hz with a 0.01
        /// Hz coarse step.
        /// </summary>
        private const double FrequencyMin = 1;
        private const double FrequencyNax = 1000000;
        private const double FrequencyRes = 0.01;

        /// <summary>
        /// Voltage limits used by both the max voltage and the trigger level displays: 1 V to 500 V
        /// with a 0.01 V coarse step.
        /// </summary>
        private const double MaxVoltageMin = 1;
        private const double MaxVoltageMax = 500;
        private const double MaxVoltageRes = 0.01;

        /// <summary>
        /// Turn-on time limits: 0.000001 s (one microsecond) up to 5 s, with a one-microsecond
        /// coarse step.
        /// </summary>
        private const double MaxTOTMin = 0.000001;
        private const double MaxTOTMax = 5;
        private const double MaxTOTRes = 0.000001;

        /// <summary>
        /// InitializeComponent must run first, since every later call touches the designer-created
        /// controls. The State calls only force Enabled and Visible on; SetDefault later disables
        /// the frequency display again unless the convertor is AC-DC.
        /// </summary>
        public TOTInputUserControl(IConfiguration configuration)
            :base(configuration)
        {
            InitializeComponent();
            ConvertorButtonPadState();

            FrequencyBeltaraDisplayInitalize();
            FrequencyBeltaraDisplayState();
            BeltaraLine1State();
            SourceBeltaraLabelState();

            MaxVoltageInitalize();
            MaxVoltageState();

            TriggerLevelInitalize();

            BeltaraLine2State();

            BeltaraMaxTurnOnTimeInitalize();
            BeltaraMaxTurnOnTimeState();

            // Every display must be initialised before this call. SetDefault and the change
            // handlers cast each display's Tag to an MPKModel, and only BeltaraDisplayInitalize
            // sets that Tag.
            SetDefault();
        }

        #region private methods

        private void ConvertorButtonPadState()
        {
            m_convertorButtonPad.Enabled = true;
            m_convertorButtonPad.Visible = true;
        }

        /// <summary>
        /// The frequency display is enabled here unconditionally; SetDefault and the Convertor
        /// branch of HandlePropertyChanged then leave it enabled only while the convertor is AC-DC.
        /// </summary>
        private void FrequencyBeltaraDisplayState()
        {
            m_frequencyBeltaraDisplay.Enabled = true;
            m_frequencyBeltaraDisplay.Visible = true;
        }

        private void MaxVoltageState()
        {       
            m_maxVoltageBeltaraDisplay.Enabled = true;
            m_maxVoltageBeltaraDisplay.Visible = true;          
        }

        private void BeltaraLine1State()
        {
            beltaraLine1.Enabled = true;
            beltaraLine1.Visible = true;
        }

        private void SourceBeltaraLabelState()
        {
            m_sourceLabel.Enabled = true;
            m_sourceLabel.Visible = true;
        }

        /// <summary>
        /// Fixes the frequency display to 1..1000000 Hz with a starting value of 50 Hz, which
        /// SetDefault then replaces with the configured Frequency, and routes edits to the shared
        /// change handler.
        /// </summary>
        private void FrequencyBeltaraDisplayInitalize()
        {
            BeltaraDisplayInitalize(m_frequencyBeltaraDisplay, FrequencyMin, FrequencyNax, FrequencyRes, 50, FrequencyUnit);
            m_frequencyBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void MaxVoltageInitalize()
        {
            // Starts at 230 V; SetDefault then shows MaxVoltageACDC or MaxVoltageDCDC depending on
            // the convertor.
            BeltaraDisplayInitalize(m_maxVoltageBeltaraDisplay, MaxVoltageMin, MaxVoltageMax, MaxVoltageRes, 230, VoltageUnit);
            m_maxVoltageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void TriggerLevelInitalize()
        {
            // The trigger display reuses the max voltage limits, so trigger and reference levels
            // are also held to 1..500 V with a 230 V starting value.
            BeltaraDisplayInitalize(m_triggerLevelBeltaraDisplay, MaxVoltageMin, MaxVoltageMax, MaxVoltageRes, 230, VoltageUnit);
            m_triggerLevelBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// The caption tells which stored value the trigger display holds: Trigger Level for the
        /// live-source keys, Ref Level for the ForRef keys. Every path in this class that writes a
        /// trigger value calls one of these two right after it.
        /// </summary>
        private void SetTriggerValueLabel()
        {
            m_triggerLevelBeltaraDisplay.Caption = "Trigger Level";
        }

        private void SetRefLevelLabel()
        {
            m_triggerLevelBeltaraDisplay.Caption = "Ref Level";
        }

        /// <summary>
        /// Loads the trigger display from one of four keys: SourceIsLive picks the live or the
        /// reference key, Convertor picks AC-DC or DC-DC, and any convertor string other than
        /// exactly AC-DC falls to the DC-DC key. Example: a live source with AC-DC reads
        /// TriggerLevelACDC and shows Trigger Level; a reference with DC-DC reads
        /// TriggerLevelDCDCForRef and shows Ref Level.
        /// </summary>
        private void TriggerLevelState()
        {
            // This is an unboxing cast, so the stored SourceIsLive value must be a bool.
            bool mIsLive = (bool)mMeasurementConfiguration.GetProperty("SourceIsLive");

            string convertor = (string)GetConfiguration("Convertor");


            if (mIsLive == true)
            {
                    DebugTracer.WriteDebug(this.GetType().Name, "TriggerLevelState", "IsLive");

                    double value = (convertor == "AC-DC" ?
                        (double)GetConfiguration("TriggerLevelACDC") :
                        (double)GetConfiguration("TriggerLevelDCDC"));
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                    SetTriggerValueLabel();
                
            }
            else
            { 

                    DebugTracer.WriteDebug(this.GetType().Name, "TriggerLevelState", "IsRef");
                    double value = (convertor == "AC-DC" ?
                        (double)GetConfiguration("TriggerLevelACDCForRef") :
                        (double)GetConfiguration("TriggerLevelDCDCForRef"));
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                    SetRefLevelLabel();
             
            }
            m_triggerLevelBeltaraDisplay.Enabled = true;
            m_triggerLevelBeltaraDisplay.Visible = true;

        }

        private void BeltaraLine2State()
        {
            beltaraLine2.Enabled = true;
            beltaraLine2.Visible = true;
        }

        private void BeltaraMaxTurnOnTimeInitalize()
        {
            BeltaraDisplayInitalize(m_maxTurnOnTimeBeltaraDisplay, MaxTOTMin, MaxTOTMax, MaxTOTRes, 0.2, TimeUnit);
            m_maxTurnOnTimeBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void BeltaraMaxTurnOnTimeState()
        {       
            m_maxTurnOnTimeBeltaraDisplay.Enabled = true;
            m_maxTurnOnTimeBeltaraDisplay.Visible = true;           
        }

        /// <summary>
        /// Gives each display its own MPKModel in Tag; that model holds the display's limits, step,
        /// unit and numeric value, and every later read or write recovers it by casting Tag. Tag
        /// can be set before the fields are filled because MPKModel is a reference type and Tag
        /// holds the same object.
        /// </summary>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel mpkModel = new MPKModel();
            beltaraDisplay.Tag = mpkModel;
            mpkModel.Min = min;
            mpkModel.Max = max;
            mpkModel.CoarseResolution = res;
            mpkModel.Value = value;
            mpkModel.Units = unit;

            mpkModel.IsFineResolution = true;
            // Process formats the model's current Value into the display string, so the Initalize
            // callers' starting values (50, 230, 0.2) are what appear until SetDefault runs.
            beltaraDisplay.UICurrentStringValue = mpkModel.Process();
            // Min and Max are formatted with their units for the display's MinValue and MaxValue,
            // separately from the current value.
            beltaraDisplay.MinValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Min);
            beltaraDisplay.MaxValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Max);
        }

        /// <summary>
        /// Brings every control into line with the configuration: checks the matching convertor
        /// button, enables frequency only for AC-DC, then loads max voltage, trigger level,
        /// frequency and turn-on time. The convertor and trigger steps repeat the Convertor branch
        /// of HandlePropertyChanged, so a change to these keys must be made in both places.
        /// </summary>
        private void SetDefault()
        {
            // Only the BeltaraRadioButton children of the pad are looked at. A button is checked
            // when its ButtonText equals the configured Convertor, and since the pad's items are
            // DC-DC and AC-DC, at most one matches; no button is cleared here.
            foreach (Control control in m_convertorButtonPad.Controls)
            {
                if (control is BeltaraRadioButton)
                {
                    BeltaraRadioButton btn = (BeltaraRadioButton)control;

                    string value = (string)GetConfiguration("Convertor");
                    if (btn.ButtonText.Equals(value))
                    {
                        btn.Checked = true;
                    }
                }
            }

            string convertor = (string)GetConfiguration("Convertor");

            // Frequency is editable only for AC-DC; for DC-DC or any other string the display
            // stays visible but disabled.
            if(convertor.Equals("AC-DC"))
            {
                m_frequencyBeltaraDisplay.Enabled = true;
            }
            else
            {
                m_frequencyBeltaraDisplay.Enabled = false;
            }


            // Any convertor value other than AC-DC reads the DC-DC key.
            double value_volt = (convertor == "AC-DC" ?
                (double)GetConfiguration("MaxVoltageACDC") :
                (double)GetConfiguration("MaxVoltageDCDC"));
            SetBeltaraDisplayValue(m_maxVoltageBeltaraDisplay, value_volt);

            // Same live or reference and convertor choice as TriggerLevelState, including the
            // caption switch.
            bool mIsLive = (bool)mMeasurementConfiguration.GetProperty("SourceIsLive");

            if (mIsLive == true)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "SetDefault", "IsLive");

                double value = (convertor == "AC-DC" ?
                    (double)GetConfiguration("TriggerLevelACDC") :
                    (double)GetConfiguration("TriggerLevelDCDC"));
                SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                SetTriggerValueLabel();

            }
            else
            {

                DebugTracer.WriteDebug(this.GetType().Name, "SetDefault", "IsRef");
                double value = (convertor == "AC-DC" ?
                    (double)GetConfiguration("TriggerLevelACDCForRef") :
                    (double)GetConfiguration("TriggerLevelDCDCForRef"));
                SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                SetRefLevelLabel();

            }


            // Frequency and turn-on time have one key each and are loaded whatever the convertor;
            // the frequency value is shown even while its display is disabled.
            double value_freq = (double)GetConfiguration("Frequency");
            SetBeltaraDisplayValue(m_frequencyBeltaraDisplay, value_freq);

            double value_to = (double)GetConfiguration("MaxTurnOnTime");
            SetBeltaraDisplayValue(m_maxTurnOnTimeBeltaraDisplay, value_to);


        }

        

        #endregion

        #region event handlers
        /// <summary>
        /// Writes an edited display value back to configuration. Nothing happens unless both
        /// arguments are non-null, the display has a non-empty UIParamID and the new string is
        /// non-empty. The number written comes from the display's MPKModel Value, not from parsing
        /// objValue, so what is stored is whatever the model holds when the event fires.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                // parent is cast directly, so this handler expects a BeltaraDisplay sender; all
                // four displays subscribe in their Initalize methods.
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string value = (string)objValue;
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0)
                {
                    if (value.Length > 0)
                    {
                        double numberWithScale = (beltaraDisplay.Tag as MPKModel).Value;

                        if (beltaraDisplay == m_frequencyBeltaraDisplay)
                        {
                            SetConfiguration("Frequency", numberWithScale);
                        }
                        else if (beltaraDisplay == m_maxVoltageBeltaraDisplay)
                        {
                            // Max voltage is written under the key of the current convertor; a
                            // convertor string other than AC-DC or DC-DC writes nothing here,
                            // whereas the load paths fall back to the DC-DC key.
                            string convertor = (string)GetConfiguration("Convertor");
                            if (convertor == "AC-DC")
                            {
                                SetConfiguration("MaxVoltageACDC", numberWithScale);
                            }
                            else if (convertor == "DC-DC")
                            {
                                SetConfiguration("MaxVoltageDCDC", numberWithScale);
                            }
                        }
                        else if (beltaraDisplay == m_triggerLevelBeltaraDisplay)
                        {
                            string convertor = (string)GetConfiguration("Convertor");
                            // Four-way choice: Convertor picks AC-DC or DC-DC and SourceIsLive,
                            // read here through GetConfiguration, picks the live key or the ForRef
                            // key, and the caption is reset to match. Example: DC-DC with a
                            // reference source writes TriggerLevelDCDCForRef and shows Ref Level.
                            bool isLive = (bool)GetConfiguration("SourceIsLive");

                            if (convertor == "AC-DC")
                            {
                                if (isLive)
                                {
                                    DebugTracer.WriteDebug(this.GetType().Name, "HandleBeltaraDisplayChangeValue", "IsLive ACDC");
                                    SetConfiguration("TriggerLevelACDC", numberWithScale);
                                    SetTriggerValueLabel();
                                }
                                else
                                {
                                    DebugTracer.WriteDebug(this.GetType().Name, "HandleBeltaraDisplayChangeValue", "IsRef ACDC");
                                    SetConfiguration("TriggerLevelACDCForRef", numberWithScale);
                                    SetRefLevelLabel();
                                }
                            }
                            else if (convertor == "DC-DC")
                            {
                                if (isLive)
                                {
                                    DebugTracer.WriteDebug(this.GetType().Name, "HandleBeltaraDisplayChangeValue", "IsLive DCDC");
                                    SetConfiguration("TriggerLevelDCDC", numberWithScale);
                                    SetTriggerValueLabel();
                                }
                                else
                                {
                                    DebugTracer.WriteDebug(this.GetType().Name, "HandleBeltaraDisplayChangeValue", "IsRef DCDC");
                                    SetConfiguration("TriggerLevelDCDCForRef", numberWithScale);
                                    SetRefLevelLabel();
                                }
                            }
                        }
                        else if (beltaraDisplay == m_maxTurnOnTimeBeltaraDisplay)
                        {
                            SetConfiguration("MaxTurnOnTime", numberWithScale);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the pressed display by its Text, which the designer sets to a different
        /// PWR:Config:TOTInput string for each display, and passes that text to SetBeltaraDisplay.
        /// </summary>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string tmpText = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(tmpText);
        }

        /// <summary>
        /// Finds the display whose Text equals the given string and makes it the owner of the
        /// shared MPKController instance under category 0, with buddy parameter extAppMgr.MPKvalues
        /// at index 1. If no Text matches, the new BeltaraDisplay created as the starting value is
        /// the one assigned.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController controller = MPKController.GetInstance();
            int category = -1;
            int index = -1;
            BeltaraDisplay tekdisplay = new BeltaraDisplay();
            if (m_frequencyBeltaraDisplay.Text.Equals(text))
            {
                tekdisplay = m_frequencyBeltaraDisplay;
            }
            else if (m_maxVoltageBeltaraDisplay.Text.Equals(text))
            {
                tekdisplay = m_maxVoltageBeltaraDisplay;

            }
            else if (m_triggerLevelBeltaraDisplay.Text.Equals(text))
            {
                tekdisplay = m_triggerLevelBeltaraDisplay;

            }
            else if (m_maxTurnOnTimeBeltaraDisplay.Text.Equals(text))
            {
                tekdisplay = m_maxTurnOnTimeBeltaraDisplay;
            }

            category = 0;
            index = 1;
            controller.BuddyAvailable = true;
            controller.KeyBoardNeeded = false;
            controller.AssignOwner(tekdisplay, category);
            tekdisplay.BuddyParamID = "extAppMgr.MPKvalues";
            tekdisplay.BuddyParamIndex = (int)index;
        }

        /// <summary>
        /// Stores the clicked button's ButtonText, DC-DC or AC-DC from the designer's item list, as
        /// the Convertor setting. It does not touch the displays; the updates for a new convertor
        /// are made in the Convertor branch of HandlePropertyChanged.
        /// </summary>
        protected void m_convertorButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string value = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("TOTConvertorEventHandler", "Convertor_BeltaraButtonPadButtonClicked", "BeltaraRadioButton Name: " + value + ", Selected value: " + pObjValue.ToString());
                SetConfiguration("Convertor", value);
            }
        }

        /// <summary>
        /// Formats the value through the display's own MPKModel. The display must have been set up
        /// by BeltaraDisplayInitalize, or the Tag is null and this throws.
        /// </summary>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double freqvalue)
        {
            MPKModel mpk = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = mpk.ProcessValue(freqvalue);
        }

        /// <summary>
        /// Mirrors a configuration change into the matching display. The new value is read from
        /// mMeasurementConfiguration by the event's property name rather than taken from the event
        /// args. Keys tied to one convertor or to live or reference mode update a display only when
        /// they are the ones in effect, so those displays show the active value; Frequency and
        /// MaxTurnOnTime are applied on every change, and unlisted names are ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            object propertyValue = mMeasurementConfiguration.GetProperty(propertyName);

            #region Convertor

            // A convertor change re-checks the radio button, sets the frequency enabled state and
            // reloads both convertor-dependent displays, the same steps SetDefault takes.
            if (propertyName == "Convertor")
            {
                foreach (Control eachControl in m_convertorButtonPad.Controls)
                {
                    if (eachControl is BeltaraRadioButton)
                    {
                        BeltaraRadioButton rb = (BeltaraRadioButton)eachControl;
                        // propertyValue is an object, so only a string equal to a button's text
                        // checks that button.
                        if (rb.ButtonText.Equals(propertyValue))
                        {
                            rb.Checked = true;
                        }
                    }
                }

                string str = (string)GetConfiguration("Convertor");

                if (str.Equals("AC-DC"))
                {
                    m_frequencyBeltaraDisplay.Enabled = true;
                }
                else
                {
                    m_frequencyBeltaraDisplay.Enabled = false;
                }

                // Maxvoltage 

                double value_volt = (str == "AC-DC" ?
                                    (double)GetConfiguration("MaxVoltageACDC") :
                                    (double)GetConfiguration("MaxVoltageDCDC"));
                SetBeltaraDisplayValue(m_maxVoltageBeltaraDisplay, value_volt);

                bool mIsLive = (bool)mMeasurementConfiguration.GetProperty("SourceIsLive");

                if (mIsLive == true)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "Convertor Changed and IsLive");

                    double value = (str == "AC-DC" ?
                        (double)GetConfiguration("TriggerLevelACDC") :
                        (double)GetConfiguration("TriggerLevelDCDC"));
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                    SetTriggerValueLabel();


                }
                else
                {

                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "Convertor Changed and IsRef");
                    double value = (str == "AC-DC" ?
                        (double)GetConfiguration("TriggerLevelACDCForRef") :
                        (double)GetConfiguration("TriggerLevelDCDCForRef"));
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                    SetRefLevelLabel();
                }


            }

            #endregion

            #region Frequency

            else if (propertyName == "Frequency")
            {
                double frequency = (double)propertyValue;
                SetBeltaraDisplayValue(m_frequencyBeltaraDisplay, frequency);
            }

            #endregion

            #region MaxVoltage

            else if (propertyName == "MaxVoltageACDC")
            {
                // The new value is shown only while AC-DC is selected; under DC-DC the display
                // keeps showing MaxVoltageDCDC.
                string str = (string)GetConfiguration("Convertor");
                if (str == "AC-DC")
                {
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_maxVoltageBeltaraDisplay, volt);
                }
            }
            else if (propertyName == "MaxVoltageDCDC")
            {
                string str = (string)GetConfiguration("Convertor");
                if (str == "DC-DC")
                {
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_maxVoltageBeltaraDisplay, volt);
                }
            }

            #endregion

            #region TriggerLevelACDC

            else if (propertyName == "TriggerLevelACDC")
            {
                DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelACDC to Change");
                string convertor = (string)GetConfiguration("Convertor");
                // A trigger key is shown only when both its convertor and its mode match. Example:
                // TriggerLevelACDC changing while DC-DC is selected, or while the source is a
                // reference, leaves the display alone.
                if (convertor == "AC-DC" && (bool)mMeasurementConfiguration.GetProperty("SourceIsLive") == true)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelACDC Changed");
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, volt);
                    SetTriggerValueLabel();
                }
            }
            else if (propertyName == "TriggerLevelDCDC")
            {
                DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelDCDC to Change");
                string convertor = (string)GetConfiguration("Convertor");
                if (convertor == "DC-DC" && (bool)mMeasurementConfiguration.GetProperty("SourceIsLive") == true)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelDCDC Changed");
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, volt);
                    SetTriggerValueLabel();
                }
            }
            else if (propertyName == "TriggerLevelACDCForRef")
            {
                DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelACDCForRef to Change");
                string convertor = (string)GetConfiguration("Convertor");
                if (convertor == "AC-DC" && (bool)mMeasurementConfiguration.GetProperty("SourceIsLive") == false)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelACDCForRef Changed");
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, volt);
                    SetRefLevelLabel();
                }
            }
            else if (propertyName == "TriggerLevelDCDCForRef")
            {
                DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelDCDCForRef to Change");
                string convertor = (string)GetConfiguration("Convertor");
                if (convertor == "DC-DC" && (bool)mMeasurementConfiguration.GetProperty("SourceIsLive") == false)
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "TriggerLevelDCDCForRef Changed");
                    double volt = (double)propertyValue;
                    SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, volt);
                    SetRefLevelLabel();
                }
            }

            #endregion

            #region MaxTurnon

            else if (propertyName == "MaxTurnOnTime")
            {
                double time = (double)propertyValue;
                SetBeltaraDisplayValue(m_maxTurnOnTimeBeltaraDisplay, time);
            }
            else if (propertyName == "SourceIsLive")
            {
                // Switching between live and reference swaps the trigger display to the other
                // stored key for the current convertor and changes its caption; max voltage has no
                // live or reference variant and is left as it is.
                string convertor = (string)GetConfiguration("Convertor");


                if ((bool)propertyValue == true)
                {    
                        DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "SourceIsLive Changed to Live");
                        double value = (convertor == "AC-DC" ?
                            (double)GetConfiguration("TriggerLevelACDC") :
                            (double)GetConfiguration("TriggerLevelDCDC"));
                        SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                        SetTriggerValueLabel();
                    
                }
                else
                {

                        DebugTracer.WriteDebug(this.GetType().Name, "HandlePropertyChanged", "SourceIsLive Changed to Ref");
                        double value = (convertor == "AC-DC" ?
                            (double)GetConfiguration("TriggerLevelACDCForRef") :
                            (double)GetConfiguration("TriggerLevelDCDCForRef"));
                        SetBeltaraDisplayValue(m_triggerLevelBeltaraDisplay, value);
                        SetRefLevelLabel();
                    
                }
            }

            #endregion
        }

        #endregion
    }
}
