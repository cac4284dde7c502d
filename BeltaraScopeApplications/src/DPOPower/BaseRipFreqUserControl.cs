/*
 * Presents two ripple-frequency settings bound to the measurement configuration. A radio pad
 * offers 50, 60 or 400 Hz and is stored as the double property "LineRippleFreq". A keypad-driven
 * display edits "SwitchingRippleFreq". Edits flow out through SetConfiguration, and configuration
 * changes flow back in through HandlePropertyChanged. The display's MPKModel lives in its Tag,
 * where initialization, the change handler and SetBeltaraDisplayValue all find it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class BaseRipFreqUserControl : BaseUserControl
    {
        private const string HertzUnits = "Hz";

        #region Constant
		
		/// <summary>
		/// Display range is 50 Hz to 1,000,000 Hz with a 10 Hz coarse step; FrequencyMin also
		/// serves as the 50 Hz line ripple value and as the fallback of both line ripple
		/// conversions.
		/// </summary>
		private const double FrequencyMin = 50;
		private const double FrequencyMax = 1000000f;
		private const double FrequencyRes = 10f;

		private const string FrequencyUnits = "Hz";

		#endregion


        public BaseRipFreqUserControl(IConfiguration configuration)
            : base(configuration)
        {
            InitializeComponent();

            // The MPK model must be attached to the display's Tag before SetDefaults runs, because
            // SetBeltaraDisplayValue reads the model from the Tag.
            BeltaraDisplayInitialize();
            // Hides and disables both controls, including the display that the designer leaves
            // visible.
            SetBeltaraButtonPadState();
            SetBeltaraDisplayState();

            // With no configuration, or a property returning null, the controls keep their initial
            // values, e.g. the display's 100000.
            SetDefaults();
        }

        private void SetBeltaraDisplayState()
        {
            m_objRippleFreqDisplay.Enabled = false;
            m_objRippleFreqDisplay.Visible = false;
        }

        private void SetBeltaraButtonPadState()
        {
            m_objRippleFreqButtonPad.Enabled = false;
            m_objRippleFreqButtonPad.Visible = false;
        }


        /// <summary>
        /// Stores a new MPKModel in Tag and seeds it with the range, the 10 Hz step, fine
        /// resolution and 100000 Hz. It then shows that value, hooks the change handler and sets
        /// the range captions from the model with units.
        /// </summary>
        private void BeltaraDisplayInitialize()
        {
            MPKModel MPKModelObj = new MPKModel();
            m_objRippleFreqDisplay.Tag = MPKModelObj;

            MPKModelObj.Min = FrequencyMin;
            MPKModelObj.Max = FrequencyMax;
            MPKModelObj.CoarseResolution = FrequencyRes;

            MPKModelObj.Value = 100000;
            MPKModelObj.Units = FrequencyUnits;
            MPKModelObj.IsFineResolution = true;

            m_objRippleFreqDisplay.UICurrentStringValue = MPKModelObj.Process();
            
			m_objRippleFreqDisplay.ChangeValue += HandleBeltaraDisplayChangeValue;

            m_objRippleFreqDisplay.MinValue = MPKModelObj.ConstructMinMaxWithUnits(MPKModelObj.Min);
            m_objRippleFreqDisplay.MaxValue = MPKModelObj.ConstructMinMaxWithUnits(MPKModelObj.Max);
	
									}

        private void SetDefaults()
        {
            object ConfigDataObj = GetConfiguration("LineRippleFreq");
            if (ConfigDataObj != null)
            {
                // The unboxing cast requires the stored value to be a boxed double; a boxed float
                // or int would throw InvalidCastException.
                Double sFreq = (Double)ConfigDataObj;
				String sSetFreq = GetLineRippleinString(sFreq);

                if (sSetFreq != null)
                {
                    // Checks the pad button whose text exactly equals the string, e.g. "60Hz".
                    SetValueForBeltaraButtonPad(sSetFreq);
                }
            }

            ConfigDataObj = GetConfiguration("SwitchingRippleFreq");
            if (ConfigDataObj != null)
            {
                SetBeltaraDisplayValue((Double)ConfigDataObj);
            }
        }

        private void SetValueForBeltaraButtonPad(string lineRippleinString)
        {
            SelectBeltaraButtonFromBeltaraButtonPad(m_objRippleFreqButtonPad, lineRippleinString, true);
        }

        /// <summary>
        /// Writes the display's value back to configuration. Events with a null sender or value, an
        /// empty string or an empty UIParamID are ignored, and only this control's own display is
        /// stored.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
						if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplayparent = (BeltaraDisplay)parent;
                string strParserVal = (string)objValue;

                string strUIParamID = beltaraDisplayparent.UIParamID;

                if (strUIParamID != null && strUIParamID.Length > 0 && strParserVal.Length > 0)
                {
                    MPKModel display = beltaraDisplayparent.Tag as MPKModel;
                    // The stored number is taken from the MPKModel in Tag, not parsed from
                    // strParserVal, which only serves as a non-empty check.
                    double val = display.Value;

                    if (beltaraDisplayparent == m_objRippleFreqDisplay)
                    {
                        this.SetConfiguration("SwitchingRippleFreq", val);
                    }
                }
            }
        }
        protected void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string sDisplayVale = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay();
        }

        private void SetBeltaraDisplay()
        {
            MPKController gMPK = MPKController.GetInstance();
            int index = 0;
            gMPK.BuddyAvailable = true;//certain controls with display share MPK
            gMPK.KeyBoardNeeded = false;//no KB wanted.
            // Slot 0 is used both for the owner assignment and for BuddyParamIndex, pairing the
            // display with the MPK values entry at that index.
            gMPK.AssignOwner(m_objRippleFreqDisplay, index);//assign this display to default MPK.

            m_objRippleFreqDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            m_objRippleFreqDisplay.BuddyParamIndex = index;
        }
        //If you are changing control windows dynamically, this becomes necessary.
        //This happens since the Common Keyboard may have gotten assigned to another control.
        //Temperarily assign the keyboard to the selected control.
        #region "BeltaraButtonPad Hanlders"

        protected void LineRipple_BeltaraButtonPadButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // The sender is the clicked BeltaraRadioButton; its text, e.g. "400Hz", becomes
                // 400.0 and is stored as LineRippleFreq.
                string strName = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("LineRippleEventHandler", "LineRipple_BeltaraButtonPadButtonClicked", "BeltaraRadioButton Name: " + strName + ", Selected value: " + pObjValue.ToString());

                Double sFreq = GetLineRippleinDouble(strName);
                SetConfiguration("LineRippleFreq", sFreq);
            }
        }
        /// <summary>
        /// Maps button text to hertz with a case-insensitive, current-culture comparison, so "60hz"
        /// gives 60; unknown text or null gives 50.
        /// </summary>
        private double GetLineRippleinDouble(string frequency)
        {
			if (string.Compare(frequency, "50Hz", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				return FrequencyMin;
			else if (string.Compare(frequency, "60Hz", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				return 60.0f;
			else if (string.Compare(frequency, "400Hz", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				return 400.0f;
           
            return FrequencyMin;
        }

        /// <summary>
        /// Inverse of GetLineRippleinDouble using exact equality: only 50, 60 and 400 map to their
        /// labels, and any other value, e.g. 55 or NaN, yields "50Hz".
        /// </summary>
        private string GetLineRippleinString(double frequency)
        {
						if (Math.Abs(frequency - FrequencyMin) == 0)
				return "50Hz";
			else if (Math.Abs(frequency - 60.0f) == 0)
				return "60Hz";
			else if (Math.Abs(frequency - 400.0f) == 0)
				return "400Hz";
			
            return "50Hz";
        }

        #endregion

        #region "PowerConfigurationProperty Events Handler(s)"

        /// <summary>
        /// Re-reads the changed property and refreshes the matching control; other property names
        /// are ignored. LineRippleFreq must hold a boxed double here, while a null
        /// SwitchingRippleFreq is skipped.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string sPropertyName = e.PropertyName;
            object ConfigDataObj = mMeasurementConfiguration.GetProperty(sPropertyName);

            if (sPropertyName == "LineRippleFreq")
            {
                String sRippleFreq = GetLineRippleinString((Double)ConfigDataObj);
                SelectBeltaraButtonFromBeltaraButtonPad(m_objRippleFreqButtonPad, sRippleFreq, true);
            }
            else if (sPropertyName == "SwitchingRippleFreq" && (ConfigDataObj != null))
            {
                Double RippleFreq = (Double)ConfigDataObj;
                SetBeltaraDisplayValue(RippleFreq);
            }
        }

        /// <summary>
        /// Relies on the MPKModel that BeltaraDisplayInitialize placed in Tag and shows the value
        /// as that model formats it.
        /// </summary>
        private void SetBeltaraDisplayValue(double freqvalue)
        {
			MPKModel display = m_objRippleFreqDisplay.Tag as MPKModel;
			
			m_objRippleFreqDisplay.UICurrentStringValue = display.ProcessValue(freqvalue);
								} 
		#endregion
	}
}
