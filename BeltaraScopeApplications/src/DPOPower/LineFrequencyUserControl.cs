/*
 * Builds a settings panel for line frequency and harmonics order that reads and writes the
 * measurement configuration. The constructor lays out the controls, binds each numeric display to
 * its own MPKModel through the display's Tag, and then sets the selection from the stored
 * FreqType. Button clicks write FreqType and, for fixed choices, LineFrequency. Edits to the two
 * displays write UserLineFrequency or HarmonicsOrder from the model's value. Any configuration
 * change runs HandlePropertyChanged, which shows the custom-frequency display only while the
 * checked button's text contains "custom".
 */
using System;
using System.Windows.Forms;
using Beltara.Scope.Applications.DPOPower;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;

using PowerConstants = Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara;




namespace Beltara.Scope.Applications.DPOPower
{
    public partial class LineFrequencyUserControl : BaseUserControl
    {
        #region intial fields Declaration

        /// <summary>
        /// Configuration property names written by the display change handlers; SetDefault also
        /// reads the user frequency by this name.
        /// </summary>
        string PropertyNameUserLineFrequency = "UserLineFrequency";
        string PropertyNameHarmonicsOrder = "HarmonicsOrder";
        
        // MPK model for the BeltaraDisplays
        MPKModel mpkLineFreqModel = new MPKModel();
        /// <summary>
        /// Each model is stored in its display's Tag by BeltaraDisplayInitalize, and the change
        /// handlers read the numeric value back from it rather than parsing the display text.
        /// </summary>
        MPKModel mpkHarmonicsOrderModel = new MPKModel();        

        #endregion

        #region CONSTRUCTOR
        public LineFrequencyUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // Designer setup must come first, since every later step uses the controls it creates.
            InitializeComponent();

            LineFrequencyButtonPadState();

            // The display models must be set up before SetDefault, because its custom branch
            // formats the stored frequency through the model found in the display's Tag.
            InitalizeCustomeLineFrequencyBeltaraDisplay();
            
            // The custom entry starts hidden and disabled. It is shown only by clicking Custom or
            // by the visibility check after a property change, so SetDefault's custom branch
            // leaves it hidden.
            CustomLineFrequencyBeltaraDisplayState();

            InitalizeHarmonicsOrderBeltaraDisplay();

            // The two locations set after this call replace the ones InitializeComponent assigns.
            SetDefault();
        //Update the location of the Line Frequency Button Pad
            m_LineFrequencyButtonPad.Location = new System.Drawing.Point(3, 10);
        //Update the location of the Harmonics Order Tekdisplay
            m_HarmonicsOrderBeltaraDisplay.Location = new System.Drawing.Point(125, 7);
        }

        #endregion
   

        #region Methods

        private void LineFrequencyButtonPadState()
        {
            m_LineFrequencyButtonPad.Enabled = true;
            m_LineFrequencyButtonPad.Visible = true;
        }
        private void InitalizeCustomeLineFrequencyBeltaraDisplay()
        {
            // Range is 1 to 4000 Hz with a step of 0.00001, starting at 50 Hz.
            BeltaraDisplayInitalize(m_CustomLineFrequencyBeltaraDisplay, mpkLineFreqModel, 1, 4000, 0.00001, 50, "Hz");

            m_CustomLineFrequencyBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void InitalizeHarmonicsOrderBeltaraDisplay()
        {
            // Range is 40 to 100 in steps of 1, starting at 40, with no unit.
            BeltaraDisplayInitalize(m_HarmonicsOrderBeltaraDisplay, mpkHarmonicsOrderModel, 40, 100, 1, 40, "");

            m_HarmonicsOrderBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleHarmonicsOrderBeltaraDisplayChangeValue);
        }

        private void CustomLineFrequencyBeltaraDisplayState()
        {
            m_CustomLineFrequencyBeltaraDisplay.Enabled = false;
            m_CustomLineFrequencyBeltaraDisplay.Visible = false;
        }

        /// <summary>
        /// To set the default configuration of the line frequency UI. 
        /// </summary>
        private void SetDefault()
        {
            // The cast expects a string. FreqType is matched case-insensitively by substring, so
            // "Auto" and "auto" both take the first branch, and any value that is neither auto nor
            // custom is treated as a fixed frequency.
            string freqType = (string)GetConfiguration("FreqType");
            if (freqType.ToLower().Contains("auto"))
            {             
                // The button text comes from a table entry, and it must equal a button's text
                // exactly for any button to become checked.
                this.SetValueForButtonPad(m_LineFrequencyButtonPad, PowerConstants.DPOPWRConstants.CurrHarmFreqType[2]);
            }
            else if (freqType.ToLower().Contains("custom"))
            {
                // The stored user frequency is pushed into the display before the button is
                // selected, so the entry holds the saved value once it is shown.
                SetBeltaraDisplayValue(m_CustomLineFrequencyBeltaraDisplay, Convert.ToDouble(GetConfiguration(PropertyNameUserLineFrequency)));
                this.SetValueForButtonPad(m_LineFrequencyButtonPad, PowerConstants.DPOPWRConstants.CurrHarmFreqType[1]);           
            }
            else 
            {
                double lineFreq = Convert.ToDouble(GetConfiguration("LineFrequency"));
                // Builds the button text from the number, so 60 becomes "60Hz" and checks the 60Hz
                // button. A value with no matching button, such as 55, checks nothing.
                string freqValue = Convert.ToString(lineFreq) + "Hz";
                SetValueForButtonPad(m_LineFrequencyButtonPad, freqValue);
            }
        }

        public void SetValueForButtonPad(BeltaraButtonPad beltaraButtonPad, string selectedValue)
        {
            // Only BeltaraRadioButton children are considered. The match is exact and
            // case-sensitive, and this loop does not uncheck buttons that fail to match.
            foreach (Control ctrl in beltaraButtonPad.Controls)
            {
                if (ctrl is BeltaraRadioButton)
                {
                    BeltaraRadioButton btn = (BeltaraRadioButton)ctrl;

                    if (btn.ButtonText.Equals(selectedValue))
                    {
                        btn.Checked = true;
                    }
                }
            }
        }


        public string GetValueForButtonPad(BeltaraButtonPad beltaraButtonPad)
        {
            // Returns the text of the first checked radio button in child order, or null when none
            // is checked, so callers must allow for null.
            foreach (Control ctrl in beltaraButtonPad.Controls)
            {
                if (ctrl is BeltaraRadioButton)
                {
                    BeltaraRadioButton btn = (BeltaraRadioButton)ctrl;

                    if (btn.Checked)
                    {
                        return btn.ButtonText;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Initialize method for BeltaraDisplays
        /// </summary>
        /// <param name="beltaraDisplay"></param>
        /// <param name="mpkModel"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="res"></param>
        /// <param name="value"></param>
        /// <param name="unit"></param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, MPKModel mpkModel, double min, double max, double res, double value, string unit)
        {
            // Tag links the display to its model, and SetBeltaraDisplayValue and both change
            // handlers depend on that link.
            beltaraDisplay.Tag = mpkModel;
            mpkModel.Min = min;
            mpkModel.Max = max;
            mpkModel.CoarseResolution = res;
            mpkModel.Value = value;
            mpkModel.Units = unit;
            mpkModel.IsFineResolution = true;

            // Formatting runs only after all the model fields above are set, so the text and the
            // min/max labels reflect these limits and units.
            beltaraDisplay.UICurrentStringValue = mpkModel.Process();

            beltaraDisplay.MinValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Min);
            beltaraDisplay.MaxValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Max);
        }

        protected void m_LineFrequencyButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // The sender is the clicked radio button. Its text decides the branch, and Auto
                // and Custom are matched case-insensitively.
                string btnName = ((BeltaraRadioButton)pObjParent).ButtonText;

                DebugTracer.WriteDebug("LineFrequencyUserControl", "m_LineFrequencyButtonPad_ButtonClicked", "BeltaraRadioButton Name: " + btnName + ", Selected value: " + pObjValue.ToString());

                if (btnName.ToLower().Contains("auto"))
                {
                    SetConfiguration("FreqType", "Auto");
                }
                else if (btnName.ToLower().Contains("custom"))
                {
                    // Only the custom choice shows the entry here. Hiding it for other choices is
                    // left to SetCustomBeltaraDisplayVisibility, which HandlePropertyChanged runs.
                    m_CustomLineFrequencyBeltaraDisplay.Enabled = true;
                    m_CustomLineFrequencyBeltaraDisplay.Visible = true;
                    SetConfiguration("FreqType", "Custom");
                }
                else 
                {
                    // A fixed choice parses the text before the first 'H', so "60Hz" gives "60"
                    // and then 60.0. LineFrequency is written before FreqType is set to Fixed.
                    double lineFreq = Convert.ToDouble(btnName.Split('H')[0]);
                    SetConfiguration("LineFrequency", lineFreq);

                    SetConfiguration("FreqType", "Fixed");
                }
            }
        }

        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // Both displays share this handler, and their designer-assigned Text strings tell them
            // apart.
            string buddyText = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(buddyText);
        }

        private void SetBeltaraDisplay(string text)
        {
            // Hands the chosen display to the shared MPK controller so that its input edits that
            // display.
            MPKController mpkController = MPKController.GetInstance();

            int bookMark = -1;
            int paramEntry = -1;

            // If the text matches neither display, this new unattached display is the one handed
            // to the controller.
            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();

            if (m_CustomLineFrequencyBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_CustomLineFrequencyBeltaraDisplay;
            }
            else if (m_HarmonicsOrderBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_HarmonicsOrderBeltaraDisplay;
            }

            {
                // Both displays get bookmark 0 and buddy index 1, whichever display was matched.
                bookMark = 0;
                paramEntry = 1;
            }

            mpkController.BuddyAvailable = true;
            mpkController.KeyBoardNeeded = false;
            mpkController.AssignOwner(beltaraDisplay, bookMark);
            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = paramEntry;
        }

        /// <summary>
        /// Change value handler for custom line frequency beltaraDisplay
        /// </summary>
        /// <param name="parent">parent (BeltaraDisplay) object</param>
        /// <param name="objValue">new value</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            DebugTracer.WriteDebug("LineFrequencyUserControl", "HandleBeltaraDisplayChangeValue", "beltaraDisplay value changed" + objValue.ToString());

            // Nothing is saved unless the display has a non-empty UIParamID and the new text is
            // non-empty.
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string newValue = (string)objValue;
				
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && newValue.Length > 0)                
                {
                    // The saved number is the model's Value, not the text passed in, so the model
                    // must be in Tag.
                    double value = (beltaraDisplay.Tag as MPKModel).Value;

                    if (beltaraDisplay == m_CustomLineFrequencyBeltaraDisplay)
                    {
                        SetConfiguration(PropertyNameUserLineFrequency, value);
                    }
                }
            }
        }

        /// <summary>
        /// Change value handler for Harmonics Order  beltaraDisplay
        /// </summary>
        /// <param name="parent">parent (BeltaraDisplay) object</param>
        /// <param name="objValue">new value</param>
        private void HandleHarmonicsOrderBeltaraDisplayChangeValue(object parent, object objValue)
        {
            DebugTracer.WriteDebug("LineFrequencyUserControl", "HandleHarmonicsOrderBeltaraDisplayChangeValue", "Harmonics Order beltaraDisplay value changed" + objValue.ToString());

            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string newValue = (string)objValue;

                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && newValue.Length > 0)
                {
                    // This follows the same rules as the frequency handler, but it writes
                    // HarmonicsOrder and only when the sender is the harmonics display.
                    double value = (beltaraDisplay.Tag as MPKModel).Value;

                    if (beltaraDisplay == m_HarmonicsOrderBeltaraDisplay)
                    {
                        SetConfiguration(PropertyNameHarmonicsOrder, value);
                    }
                }
            }
        }

        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double value)
        {
            MPKModel mpkModel = beltaraDisplay.Tag as MPKModel;
            // The display must carry an MPKModel in Tag, which BeltaraDisplayInitalize sets.
            beltaraDisplay.UICurrentStringValue = mpkModel.ProcessValue(value);
        }

        private void HandleFreqTypePropertyChanged(string propertyName)
        {
            bool blnBeltaraDisplayEnabled = false;

            object propertyValue = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(propertyName);

            string freqValue = this.GetValueForButtonPad(m_LineFrequencyButtonPad);

            // Unlike SetCustomBeltaraDisplayVisibility, this check is case-sensitive, so the
            // display is shown only when the checked text contains "Custom" with that exact case.
            if (freqValue != null)
            {
                if (freqValue.Contains("Custom"))
                {
                    blnBeltaraDisplayEnabled = true;
                }
            }

            if (blnBeltaraDisplayEnabled)
            {
                m_CustomLineFrequencyBeltaraDisplay.Enabled = true;
                m_CustomLineFrequencyBeltaraDisplay.Visible = true;
            }
            else
            {
                m_CustomLineFrequencyBeltaraDisplay.Enabled = false;
                m_CustomLineFrequencyBeltaraDisplay.Visible = false;
            }
        }

        private void HandleFixedLineFrequencyPropertyChanged(string propertyName)
        {
            object propValue = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(propertyName);

            string freqValue = Convert.ToString(propValue);

            freqValue = freqValue + "Hz";           
        }

        /// <summary>
        /// Enable the LineFrequencyUserControl BeltaraDispay based on the Linefrequncy BeltaraButtonPad values. 
        /// </summary>
        private void SetCustomBeltaraDisplayVisibility()
        { 
            string freqValue = this.GetValueForButtonPad(m_LineFrequencyButtonPad);
            // A null result (no button checked) hides the display, as does any text without
            // "custom" in any letter case.
            if (!string.IsNullOrEmpty(freqValue) && freqValue.ToLower().Contains("custom"))
            {
                this.m_CustomLineFrequencyBeltaraDisplay.Enabled = true;
                this.m_CustomLineFrequencyBeltaraDisplay.Visible = true;
            }
            else
            {
                this.m_CustomLineFrequencyBeltaraDisplay.Enabled = false;
                this.m_CustomLineFrequencyBeltaraDisplay.Visible = false;
            }       
        }
        #endregion

        #region Event Handlers

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;

            object value = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(propertyName);

            // This runs for every configuration property change, and only LineFrequency gets extra
            // handling before visibility is resynced.
            if (propertyName == "LineFrequency")
            {
                HandleFixedLineFrequencyPropertyChanged(propertyName);
            }

            // Visibility follows the checked button rather than the property value, so the entry
            // is hidden again once Auto or a fixed choice replaces Custom.
            SetCustomBeltaraDisplayVisibility();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never creates components, so the null check skips it, and
            // base.Dispose still runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
