/*
 * Builds a settings panel for a current-harmonics measurement. The panel has a standard selector,
 * two line-frequency pads placed at the same spot, a hidden custom-frequency display and a
 * harmonics-order display. The constructor creates the controls and sets their first visibility.
 * It then attaches an MPKModel to each display through its Tag, and SetDefault loads the stored
 * configuration into the controls. Button clicks and display changes write values back through
 * SetConfiguration. Configuration changes come back through HandlePropertyChanged, which re-checks
 * radio buttons, swaps between the MIL 1399 layout and the other layout, and resets the harmonics
 * range. HandlePropertyChanged ends every time by recomputing whether the custom-frequency display
 * is shown. The standard type is also copied into SupportingClass.Instance.CHLimitsTableStandard,
 * which other code can read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.Utils;

using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Standard User Control
    /// </summary>
    public class StandardUserControl : BaseUserControl
    {
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The checked button text of this pad is the StandardType value; the text "MIL 1399"
        /// switches the panel to the MIL layout.
        /// </summary>
        private BeltaraButtonPad m_TypeButtonPad;
        /// <summary>
        /// Line-frequency pad for the non-MIL standards, with Auto, 50Hz, 60Hz and Custom buttons.
        /// </summary>
        private BeltaraButtonPad m_TypeLineFrequencyButtonPad;
        /// <summary>
        /// MIL line-frequency pad with Auto, 60Hz, 400Hz and Custom buttons. It has the same
        /// location and size as the non-MIL pad, and HandleTypePropertyChanged shows one of them
        /// while hiding the other.
        /// </summary>
        private BeltaraButtonPad m_TypeMILLineFrequencyButtonPad;
        /// <summary>
        /// Custom line-frequency entry with a range of 1 to 4000 Hz. It is shown only while a
        /// Custom button is checked in whichever line-frequency pad is active.
        /// </summary>
        private BeltaraDisplay m_CustomInputFrequencyBeltaraDisplay;
        
        /// <summary>
        /// Vertical white separator lines; they only affect layout.
        /// </summary>
        private BeltaraLine beltaraLine;
        private BeltaraLine beltaraLine2;
        /// <summary>
        /// Pad with the buttons "50" and "100"; a click stores the number parsed from the button
        /// text under MILHarmonics.
        /// </summary>
        private BeltaraButtonPad m_MILHarmonicsButtonPad;
        /// <summary>
        /// Harmonics-order display; its range is 40 to 100 for most standards and 50 to 100 for MIL
        /// 1399.
        /// </summary>
        private BeltaraDisplay m_HarmonicsBeltaraDisplay;

        /// <summary>
        /// Configuration keys; they are passed to GetConfiguration and SetConfiguration and are
        /// compared with the PropertyName of change events.
        /// </summary>
        private string PropertyNameMILLineFrequency = "MILLineFrequency";
        private string PropertyNameUserLineFrequency = "UserLineFrequency";
        private string PropertyNameMILHarmonics = "MILHarmonics";
        private string PropertyNameNumOfHarmonics = "HarmonicsOrder";

        /// <summary>
        /// Each model belongs to one display through its Tag. BeltaraDisplayInitalize rewrites the
        /// range and value on this same instance, so the display and its handlers keep sharing one
        /// object.
        /// </summary>
        private MPKModel mpkLineFreqModel = new MPKModel();
        private MPKModel mpkHarmonicsOrderModel = new MPKModel();

        /// <summary>
        /// Constructor receives an IConfiguration property bag
        /// </summary>
        /// <param name="configuration">Configuration object</param>
        public StandardUserControl(Beltara.Scope.Applications.Common.Interfaces.IConfiguration configuration)
            : base(configuration)
        {
            // Must run first, because every setup call below uses the controls that it creates.
            InitializeComponent();
            TypeBeltaraButtonPadState();
            // The non-MIL line-frequency pad starts visible and the MIL pad starts hidden;
            // HandleTypePropertyChanged swaps them later.
            LineFrequencyButtonPadState();
            MILLineFrequencyButtonPadState();
            MILHarmonicsButtonPadState();
            // The displays get their MPK models before SetDefault runs. SetBeltaraDisplayValue
            // reads the model from Tag and would fail without it.
            InitalizeUserInputFrequencyBeltaraDisplay();
            // The harmonics display starts with a range of 40 to 100 and a value of 40; SetDefault
            // then replaces the value.
            InitalizeHarmonicsOrderBeltaraDisplay();
            // SetDefault does not change visibility, so the custom display stays hidden here. It
            // is shown later by a property change or a Custom click.
            CustomInputFrequencyBeltaraDisplayState();
            SetDefault();

        }

        /// <summary>
        /// Sets up the MIL Harmonics BeltaraButton pad
        /// </summary>
        private void MILHarmonicsButtonPadState()
        {
            // The MIL harmonics pad starts hidden and disabled.
            this.m_MILHarmonicsButtonPad.Visible = false;
            this.m_MILHarmonicsButtonPad.Enabled = false;
        }

        /// <summary>
        /// Sets up the MIL Line Frequency BeltaraButton pad
        /// </summary>
        private void MILLineFrequencyButtonPadState()
        {
            // Enabled but hidden, so HandleTypePropertyChanged only needs to make it visible when
            // MIL 1399 is chosen.
            m_TypeMILLineFrequencyButtonPad.Enabled = true;
            m_TypeMILLineFrequencyButtonPad.Visible = false;
        }

        /// <summary>
        /// Sets up the Type BeltaraButton pad
        /// </summary>
        private void TypeBeltaraButtonPadState()
        {
            m_TypeButtonPad.Enabled = true;
            m_TypeButtonPad.Visible = true;
        }

        /// <summary>
        /// Sets up the Line Frequency BeltaraButton pad
        /// </summary>
        private void LineFrequencyButtonPadState()
        {
            m_TypeLineFrequencyButtonPad.Enabled = true;
            m_TypeLineFrequencyButtonPad.Visible = true;
        }

        /// <summary>
        /// Sets up the Line Frequency BeltaraDisplay
        /// </summary>
        private void InitalizeUserInputFrequencyBeltaraDisplay()
        {
            // The range is 1 to 4000 Hz, the coarse step is 0.00001 and the start value is 50 Hz.
            BeltaraDisplayInitalize(m_CustomInputFrequencyBeltaraDisplay, mpkLineFreqModel, 1.0, 4000.0, 0.00001, 50.0, "Hz");
            // Edits made in this display reach HandleBeltaraDisplayChangeValue, which stores them
            // under UserLineFrequency.
            m_CustomInputFrequencyBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Sets up the Harmonics Order BeltaraDisplay
        /// </summary>
        private void InitalizeHarmonicsOrderBeltaraDisplay()
        {
            // The range is 40 to 100, the step is 1, the start value is 40 and there is no unit.
            BeltaraDisplayInitalize(m_HarmonicsBeltaraDisplay, mpkHarmonicsOrderModel, 40, 100, 1, 40, "");
            // Edits made in this display are stored under HarmonicsOrder by
            // HandleHarmonicsOrderBeltaraDisplayChangeValue.
            m_HarmonicsBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleHarmonicsOrderBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Sets up the custom frequency entry BeltaraDisplay disabled and hidden by default
        /// </summary>
        private void CustomInputFrequencyBeltaraDisplayState()
        {
            m_CustomInputFrequencyBeltaraDisplay.Enabled = false;
            m_CustomInputFrequencyBeltaraDisplay.Visible = false;
        }

        /// <summary>
        /// Sets up the harmonics order BeltaraDisplay enabled and visible
        /// </summary>
        private void HarmonicsBeltaraDisplayState()
        {
            m_HarmonicsBeltaraDisplay.Enabled = true;
            m_HarmonicsBeltaraDisplay.Visible = true;
        }

        /// <summary>
        /// Applies the configured values to the controls.
        /// </summary>
        private void SetDefault()
        {

            // The standard is read first because later branches test its text to choose which
            // frequency pad gets the selection. It is also published to the shared
            // CHLimitsTableStandard.
            string propStandardTypeValue = Convert.ToString(GetConfiguration("StandardType"));
            SetValueForButtonPad(m_TypeButtonPad, propStandardTypeValue);
            SupportingClass.Instance.CHLimitsTableStandard = propStandardTypeValue;

            // FreqType is matched by lower-case substring: text containing "auto" is tested first,
            // then "custom", and anything else is treated as a fixed frequency. The cast requires
            // the stored value to be a string.
            string propFreqType = (string)GetConfiguration("FreqType");
            if (propFreqType.ToLower().Contains("auto"))
            {
                // In the auto case the same CurrHarmFreqType entry is checked on both pads, so the
                // selection is already in place whichever pad becomes visible later.
                SetValueForButtonPad(m_TypeMILLineFrequencyButtonPad, DPOPWRConstants.CurrHarmFreqType[2]);
                SetValueForButtonPad(m_TypeLineFrequencyButtonPad, DPOPWRConstants.CurrHarmFreqType[2]);
            }
            else if (propFreqType.ToLower().Contains("custom"))
            {
                // In the custom case only the pad that matches the standard is marked. The stored
                // frequency is loaded into the hidden custom display so that it shows the right
                // value once it is made visible.
                double lineFreq = Convert.ToDouble(GetConfiguration("LineFrequencyValue"));
                // This uses a case-insensitive substring test, so "MIL 1399" matches.
                // HandleTypePropertyChanged instead compares the exact text "MIL 1399".
                if (propStandardTypeValue.ToLower().Contains("mil"))
                {
                    SetValueForButtonPad(m_TypeMILLineFrequencyButtonPad, DPOPWRConstants.CurrHarmFreqType[1]); //CUSTOM
                }
                else
                {
                    SetValueForButtonPad(m_TypeLineFrequencyButtonPad, DPOPWRConstants.CurrHarmFreqType[1]); //CUSTOM
                }

                SetBeltaraDisplayValue(m_CustomInputFrequencyBeltaraDisplay, lineFreq);
            }
            else
            {
                double lineValue = Convert.ToDouble(GetConfiguration("LineFrequencyValue"));
                // Builds the button text from the number. For example, 60 gives "60Hz" and 400
                // gives "400Hz". A value such as 50.5 gives "50.5Hz", which matches no button, so
                // nothing gets checked.
                string strFreq = lineValue + "Hz";
                if (propStandardTypeValue.ToLower().Contains("mil"))
                {
                    SetValueForButtonPad(m_TypeMILLineFrequencyButtonPad, strFreq);
                }
                else
                {
                    SetValueForButtonPad(m_TypeLineFrequencyButtonPad, strFreq);
                }
            }

            // The range of the harmonics display stays at 40 to 100 here whatever the standard;
            // only HandleTypePropertyChanged changes the range.
            double HarmonicsOrderValue = Convert.ToDouble(GetConfiguration(PropertyNameNumOfHarmonics));
            SetBeltaraDisplayValue(m_HarmonicsBeltaraDisplay, HarmonicsOrderValue);

        }

        /// <summary>
        /// Sets the value selected for the buttonpad
        /// </summary>
        /// <param name="beltaraButtonPad"> Button pad where value is to be found</param>
        /// <param name="selectedValue"> Value to be highlighted in the button pad</param>
        public void SetValueForButtonPad(BeltaraButtonPad beltaraButtonPad, string selectedValue)
        {
            // Only BeltaraRadioButton children whose ButtonText equals the value exactly, with
            // case counting, are checked. With no match the pad is left as it was, and nothing in
            // this loop unchecks the other buttons.
            foreach (Control button in beltaraButtonPad.Controls)
            {
                if (button is BeltaraRadioButton)
                {
                    BeltaraRadioButton beltaraRadioButton = (BeltaraRadioButton)button;
                    if (beltaraRadioButton.ButtonText.Equals(selectedValue))
                    {
                        beltaraRadioButton.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the current value selected from the buttonpad
        /// </summary>
        /// <param name="beltaraButtonPad"> Button pad to look for the currently selected value</param>
        /// <returns>Returns a string value of the currently selected button</returns>
        public string GetValueForButtonPad(BeltaraButtonPad beltaraButtonPad)
        {
            // Returns the text of the first checked radio button in the order of Controls, or null
            // when none is checked; callers test for that null.
            foreach (Control button in beltaraButtonPad.Controls)
            {
                if (button is BeltaraRadioButton)
                {
                    BeltaraRadioButton beltaraRadioButton = (BeltaraRadioButton)button;
                    if (beltaraRadioButton.Checked == true)
                    {
                        return beltaraRadioButton.ButtonText;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Initalize BeltaraDisplay parameters with given inputs
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay</param>
        /// <param name="mpkModel">MpkModel</param>
        /// <param name="min">BeltaraDisplay min value</param>
        /// <param name="max">BeltaraDisplay max value</param>
        /// <param name="res">BeltaraDisplay coarse resolution, used for left and right arrow of knob</param>
        /// <param name="value">beltaraDisplay value</param>
        /// <param name="unit">beltaraDisplay unit</param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, MPKModel mpkModel, double min, double max, double res, double value, string unit)
        {
            // Tag carries the model. The change handlers and SetBeltaraDisplayValue cast Tag to
            // MPKModel, so every display they serve must pass through this method first.
            beltaraDisplay.Tag = mpkModel;
            // All fields are set before Process runs, so the display string reflects the new range
            // and value. Calling this again on the same model changes its range in place.
            mpkModel.Min = min;
            mpkModel.Max = max;
            mpkModel.CoarseResolution = res;
            mpkModel.Value = value;
            mpkModel.Units = unit;
            mpkModel.IsFineResolution = true;
            // The shown value comes from Process, and the min and max captions are built with the
            // units of the model.
            beltaraDisplay.UICurrentStringValue = mpkModel.Process();
            beltaraDisplay.MinValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Min);
            beltaraDisplay.MaxValue = mpkModel.ConstructMinMaxWithUnits(mpkModel.Max);
        }

        /// <summary>
        /// Saves the selected standard type to the configuration
        /// </summary>
        /// <param name="pObjParent">Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton</param>
        /// <param name="pObjValue">Pass value</param>
        protected void m_TypeButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            // A null sender is ignored. Otherwise the sender must be a BeltaraRadioButton, and
            // pObjValue must not be null because the trace message calls ToString on it.
            if (pObjParent != null)
            {
                string radioButtonText = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("StandardUserControl", "m_TypeButtonPad_ButtonClicked"
                                    , "BeltaraRadioButton Name: " + radioButtonText
                                    + ", Selected value: " + pObjValue.ToString());
                // This only writes the configuration. The swap to the MIL or non-MIL layout
                // happens in HandleTypePropertyChanged once HandlePropertyChanged reports the
                // StandardType change.
                SetConfiguration("StandardType", radioButtonText);              
            }
        }

        /// <summary>
        /// Saves the selected line frequency type and value to the configuration
        /// </summary>
        /// <param name="pObjParent">Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton</param>
        /// <param name="pObjValue">Pass value</param>
        protected void m_LineFrequencyButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string radioButtonText = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("StandardUserControl", "m_LineFrequencyButtonPad_ButtonClicked"
                                    , "BeltaraRadioButton Name: " + radioButtonText
                                    + ", Selected value: " + pObjValue.ToString());
                // Uses the same lower-case substring order as SetDefault: "auto" first, then
                // "custom", and anything else is treated as fixed.
                if (radioButtonText.ToLower().Contains("auto"))
                {
                    SetConfiguration("FreqType", "Auto");  
                }
                else if (radioButtonText.ToLower().Contains("custom"))
                {
                    // The custom display is shown at once here, instead of waiting for the
                    // property change to call SetCustomBeltaraDisplayVisibility.
                    m_CustomInputFrequencyBeltaraDisplay.Enabled = true;
                    m_CustomInputFrequencyBeltaraDisplay.Visible = true;
                    SetConfiguration("FreqType", "Custom");
                }
                else
                {
                    // The number is the text before the first 'H'. For example, "50Hz" splits into
                    // "50", which gives 50.0. The value is written before FreqType is set to
                    // Fixed.
                    double value = Convert.ToDouble(radioButtonText.Split('H')[0]);
                    SetConfiguration("LineFrequency", value);
                    SetConfiguration("FreqType", "Fixed");
                }                
            }
        }

        /// <summary>
        /// Saves the selected MIL line frequency type and value to the configuration
        /// </summary>
        /// <param name="pObjParent">Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton</param>
        /// <param name="pObjValue">Pass value</param>
        protected void m_TypeMILLineFrequencyButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string radioButtonText = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("StandardUserControl", "m_TypeMILLineFrequencyButtonPad_ButtonClicked"
                                    , "BeltaraRadioButton Name: " + radioButtonText
                                    + ", Selected value: " + pObjValue.ToString());
                // The MIL pad writes its own keys, MILFreqType and MILLineFrequency, so it never
                // touches the non-MIL frequency settings.
                if (radioButtonText.ToLower().Contains("auto"))
                {
                    SetConfiguration("MILFreqType", "Auto");
                }
                else if (radioButtonText.ToLower().Contains("custom"))
                {
                    m_CustomInputFrequencyBeltaraDisplay.Enabled = true;
                    m_CustomInputFrequencyBeltaraDisplay.Visible = true;
                    SetConfiguration("MILFreqType", "Custom");
                }
                else
                {
                    // For example, "400Hz" splits into "400", which gives 400.0 stored under
                    // MILLineFrequency.
                    double value = Convert.ToDouble(radioButtonText.Split('H')[0]);
                    SetConfiguration(PropertyNameMILLineFrequency, value);
                    SetConfiguration("MILFreqType", "Fixed");
                }                
            }
        }

        /// <summary>
        /// Saves the selected MIL harmonics count to the configuration
        /// </summary>
        /// <param name="pObjParent">Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton</param>
        /// <param name="pObjValue">Pass value</param>
        protected void m_MILHarmonicsButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string radioButtonText = ((BeltaraRadioButton)pObjParent).ButtonText;
                DebugTracer.WriteDebug("StandardUserControl", "m_MILHarmonicsButtonPad_ButtonClicked"
                                    , "BeltaraRadioButton Name: " + radioButtonText
                                    + ", Selected value: " + pObjValue.ToString());
                // The button text is the whole number, so "50" gives 50.0 and "100" gives 100.0.
                double value = Convert.ToDouble(radioButtonText);
                SetConfiguration(PropertyNameMILHarmonics, value);
            }
        }

        /// <summary>
        /// Handle on display mouse down event of beltaraDisplay 
        /// </summary>
        /// <param name="sender">Zalrotor.Scope.UI.CommonControls.BeltaraDisplay</param>
        /// <param name="e"></param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The sender's Text is the identifier string set in InitializeComponent, and
            // SetBeltaraDisplay uses it to find which display was pressed.
            string text = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(text);
        }

        /// <summary>
        /// Sets the appropriate buddy parameter based on which BeltaraDisplay caption is clicked
        /// </summary>
        /// <param name="text">caption of the selected BeltaraDisplay</param>
        private void SetBeltaraDisplay(string text)
        {
            // Hands the shared MPK controller to the pressed display. Both displays use the same
            // owner index and the same buddy parameter index.
            MPKController aMPKController = MPKController.GetInstance();
            int index = -1;
            int mpkIndex = -1;
            // If the text matches neither display, this fresh display, which has no parent,
            // becomes the owner.
            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();

            if (m_CustomInputFrequencyBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_CustomInputFrequencyBeltaraDisplay;
            }
            else if (m_HarmonicsBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_HarmonicsBeltaraDisplay;
            }
            // Both displays use the same fixed indices: owner index 0 and buddy parameter index 1.
            index = 0;
            mpkIndex = 1;

            // The controller flags are set before AssignOwner hands it the display, and the buddy
            // parameter is set after that.
            aMPKController.BuddyAvailable = true;
            aMPKController.KeyBoardNeeded = false;
            aMPKController.AssignOwner(beltaraDisplay, index);
            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = mpkIndex;
        }

        /// <summary>
        /// Handle the propery changed event of beltaraDisplay 
        /// </summary>
        /// <param name="parent">Zalrotor.Scope.UI.CommonControls.BeltaraDisplay</param>
        /// <param name="objValue">Beltara display value</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // The handler acts only when the sender and value are present, the display has a
            // non-empty UIParamID and the display text is not empty.
            DebugTracer.WriteDebug("StandardUserControl", "HandleBeltaraDisplayChangeValue", "beltaraDisplay value changed" + objValue.ToString());

            if (parent != null && objValue != null)
            {
                BeltaraDisplay localDisplay = (BeltaraDisplay)parent;
                if (localDisplay.UIParamID != null && localDisplay.UIParamID.Length > 0)
                {
                    string display = (string)objValue;
                    if (display.Length > 0)
                    {
                        // The stored number comes from the model in Tag, not from the objValue
                        // string; that string only serves as a non-empty check.
                        double val = (localDisplay.Tag as MPKModel).Value;

                        // This identity check limits writes to the custom-frequency display, which
                        // is stored under UserLineFrequency.
                        if (localDisplay == m_CustomInputFrequencyBeltaraDisplay)
                        {
                            SetConfiguration(PropertyNameUserLineFrequency, val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handle the Harmonics Order property changed event of beltaraDisplay 
        /// </summary>
        /// <param name="parent">Zalrotor.Scope.UI.CommonControls.BeltaraDisplay</param>
        /// <param name="objValue">Beltara display value</param>
        private void HandleHarmonicsOrderBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // Uses the same gates as HandleBeltaraDisplayChangeValue, but only the harmonics
            // display writes, and it writes to HarmonicsOrder.
            DebugTracer.WriteDebug("StandardUserControl", "HandleHarmonicsOrderBeltaraDisplayChangeValue", "Harmonics Order beltaraDisplay value changed" + objValue.ToString());

            if (parent != null && objValue != null)
            {
                BeltaraDisplay localDisplay = (BeltaraDisplay)parent;
                if (localDisplay.UIParamID != null && localDisplay.UIParamID.Length > 0)
                {
                    string display = (string)objValue;
                    if (display.Length > 0)
                    {
                        // The number comes from the model in Tag, which BeltaraDisplayInitalize
                        // may have reset when the standard changed.
                        double val = (localDisplay.Tag as MPKModel).Value;

                        if (localDisplay == m_HarmonicsBeltaraDisplay)
                        {
                            SetConfiguration(PropertyNameNumOfHarmonics, val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set the beltaraDisplay value along with range
        /// </summary>
        /// <param name="beltaraDisplay">Beltara display Control</param>
        /// <param name="value">Number value</param>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double value)
        {
            //Get the MPK model of the tekdisplay
            MPKModel model = beltaraDisplay.Tag as MPKModel;
            //Set the tekdisplay value
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(value);
        }

        /// <summary>
        /// Handle the  property changed
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        private void HandleTypePropertyChanged(string propertyName)
        {
            bool isCustomSelected = false;
            // The new StandardType is read from the configuration, so the cast requires the stored
            // value to be a string.
            object propValue = mMeasurementConfiguration.GetProperty(propertyName);
            string value=(string)propValue;

            // Updates the shared limits-table standard and the checked type button before the
            // layout is switched.
            SupportingClass.Instance.CHLimitsTableStandard = value;
            SetValueForButtonPad(m_TypeButtonPad, value);

            // This is an exact, case-sensitive comparison. A value like "mil 1399" passes the
            // "mil" test in SetDefault but takes the non-MIL branch here.
            if (value == "MIL 1399")
            {
                m_TypeMILLineFrequencyButtonPad.Enabled = true;
                m_TypeMILLineFrequencyButtonPad.Visible = true;
                m_TypeLineFrequencyButtonPad.Enabled = false;
                m_TypeLineFrequencyButtonPad.Visible = false;
             
                // The Custom test checks the MIL pad, which is the one now visible; the text is
                // compared with case counting.
                string selectedValue=GetValueForButtonPad(m_TypeMILLineFrequencyButtonPad);
                if (selectedValue != null && selectedValue.Contains("Custom"))
                {
                    isCustomSelected = true;
                }

                // The MIL range is 50 to 100, and a stored order below 50 is raised to 50 on the
                // display only. For example, a stored 40 shows as 50 and a stored 75 shows as 75.
                // The configuration itself is not rewritten here.
                double value2 = Convert.ToDouble(GetConfiguration(PropertyNameNumOfHarmonics));
                if (value2 < 50)
                {
                    BeltaraDisplayInitalize(m_HarmonicsBeltaraDisplay, mpkHarmonicsOrderModel, 50, 100, 1, 50, "");
                }
                else
                {
                    BeltaraDisplayInitalize(m_HarmonicsBeltaraDisplay, mpkHarmonicsOrderModel, 50, 100, 1, value2, "");
                }
                     
            }
            else
            {
                //When switching from MIL to any other standards, we need to enable Line frequency parameter and its buttons and disable MILLine frequency parameter.
                //Also, disable and hide MIL harmonics buttonpad
                m_TypeLineFrequencyButtonPad.Enabled = true;
                // The non-MIL pad is shown and then read for a Custom selection.
                m_TypeLineFrequencyButtonPad.Visible = true;
               
                string selectedValue = GetValueForButtonPad(m_TypeLineFrequencyButtonPad);
                if (selectedValue != null && selectedValue.Contains("Custom"))
                {
                    isCustomSelected = true;
                }
                // The MIL pads are hidden so that only the non-MIL pad occupies the shared
                // location.
                m_TypeMILLineFrequencyButtonPad.Enabled = false;
                m_TypeMILLineFrequencyButtonPad.Visible = false;

                m_MILHarmonicsButtonPad.Enabled = false;
                m_MILHarmonicsButtonPad.Visible = false;

                // The non-MIL range goes back to 40 to 100 and keeps the stored order unchanged;
                // for example, 50 stays 50.
                double value2 = Convert.ToDouble(GetConfiguration(PropertyNameNumOfHarmonics));
                BeltaraDisplayInitalize(m_HarmonicsBeltaraDisplay, mpkHarmonicsOrderModel, 40, 100, 1, value2, "");
            }


            // The custom display follows the Custom selection of whichever line-frequency pad was
            // just made active.
            if (isCustomSelected)
            {
                m_CustomInputFrequencyBeltaraDisplay.Enabled = true;
                m_CustomInputFrequencyBeltaraDisplay.Visible = true;
                
            }
            else
            {
                m_CustomInputFrequencyBeltaraDisplay.Enabled = false;
                m_CustomInputFrequencyBeltaraDisplay.Visible = false;                
            }
                       
        }

        /// <summary>
        /// updates the custom tekdisplay visiblity based on which button is custom is selected
        /// </summary>
        private void SetCustomBeltaraDisplayVisibility()
        {
            // Reads the standard from the checked type button, not from the configuration, and
            // then reads the matching frequency pad.
            string standard = GetValueForButtonPad(m_TypeButtonPad);
            string selectedvalue = string.Empty;
            if (standard == "MIL 1399")
            {
                selectedvalue = GetValueForButtonPad(m_TypeMILLineFrequencyButtonPad);
            }
            else
            {
                selectedvalue = GetValueForButtonPad(m_TypeLineFrequencyButtonPad);          
            }

            // A null or empty selection hides the custom display. Here "custom" is matched without
            // regard to case.
            if (!string.IsNullOrEmpty(selectedvalue) && selectedvalue.ToLower().Contains("custom"))
            {
                m_CustomInputFrequencyBeltaraDisplay.Enabled = true;
                m_CustomInputFrequencyBeltaraDisplay.Visible = true;
            }
            else
            {
                m_CustomInputFrequencyBeltaraDisplay.Enabled = false;
                m_CustomInputFrequencyBeltaraDisplay.Visible = false;
            }                
        }

        /// <summary>
        /// Handles line frequency property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        private void HandleFixedLineFrequencyPropertyChanged(string propertyName)
        {
            // Turns the stored frequency into button text, so 60 becomes "60Hz". The Auto and
            // Custom buttons are not touched, and a value with no matching button leaves the
            // selection unchanged.
            object propValue = mMeasurementConfiguration.GetProperty(propertyName);
            string value = Convert.ToString(propValue);
            value += "Hz";           

            SetValueForButtonPad(this.m_TypeLineFrequencyButtonPad, value);
        }

        /// <summary>
        /// Handles MIL line frequency property changed event.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        private void HandleFixedMILLineFrequencyPropertyChanged(string propertyName)
        {
            // Same conversion for the MIL pad, whose fixed buttons are "60Hz" and "400Hz".
            object propValue = mMeasurementConfiguration.GetProperty(propertyName);
            string value = Convert.ToString(propValue);
            value += "Hz"; 

            SetValueForButtonPad(this.m_TypeMILLineFrequencyButtonPad, value);
        }
                     
        #region IUserControl methods

        /// <summary>
        /// Handles property changed event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">PropertyChangedEventArgs object.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // propValue is used only in the MILHarmonics branch; the other handlers read the
            // property again themselves.
            string propertyName = e.PropertyName;
            object propValue = mMeasurementConfiguration.GetProperty(propertyName);

            if (propertyName == "StandardType")
            {
                HandleTypePropertyChanged(propertyName);
            }
            else if (propertyName == "LineFrequency")
            {
                HandleFixedLineFrequencyPropertyChanged(propertyName);
            }
            else if (propertyName == PropertyNameMILLineFrequency)
            {
                HandleFixedMILLineFrequencyPropertyChanged(propertyName);
            }
            else if (propertyName == PropertyNameMILHarmonics)
            {
                // For example, a stored 50.0 converts to "50", which matches the "50" button.
                string value = Convert.ToString(propValue);
                SetValueForButtonPad(this.m_MILHarmonicsButtonPad, value);
            }
            

            // Runs after every property change, including ones that no branch above handles, such
            // as UserLineFrequency or HarmonicsOrder. This keeps the custom display in step with
            // the checked pads.
            SetCustomBeltaraDisplayVisibility();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.beltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_TypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_TypeLineFrequencyButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_CustomInputFrequencyBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_TypeMILLineFrequencyButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_MILHarmonicsButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_HarmonicsBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.beltaraLine);
            this.mMainPanel.Controls.Add(this.m_TypeButtonPad);
            this.mMainPanel.Controls.Add(this.m_TypeLineFrequencyButtonPad);
            this.mMainPanel.Controls.Add(this.m_CustomInputFrequencyBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_TypeMILLineFrequencyButtonPad);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.m_MILHarmonicsButtonPad);
            this.mMainPanel.Controls.Add(this.m_HarmonicsBeltaraDisplay);
            // 
            // m_TypeButtonPad
            // 
            this.m_TypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Auto;
            this.m_TypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_TypeButtonPad.ButtonImageList = null;
            this.m_TypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_TypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("61000-3-2", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AM14", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("MIL 1399", new System.Drawing.Point(0, 0), true, "")});
            this.m_TypeButtonPad.Caption = "Type";
            this.m_TypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalList;
            this.m_TypeButtonPad.Location = new System.Drawing.Point(3, 10);
            this.m_TypeButtonPad.Name = "m_TypeButtonPad";
            this.m_TypeButtonPad.Size = new System.Drawing.Size(120, 140);
            this.m_TypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.FiveByOne;
            this.m_TypeButtonPad.TabIndex = 20;
            this.m_TypeButtonPad.Text = "PWR:Config:CurrentHarmonics:Standard:Type:ButtonPad";
            this.m_TypeButtonPad.UICurrentEnum = ((long)(0));
            this.m_TypeButtonPad.UICurrentStringValue = null;
            this.m_TypeButtonPad.UIParamID = null;
            this.m_TypeButtonPad.UIParamIndex = 0;
            this.m_TypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_TypeButtonPad_ButtonClicked);
            // 
            // beltaraLine
            // 
            this.beltaraLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.beltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.beltaraLine.Location = new System.Drawing.Point(88, 34);
            this.beltaraLine.Name = "beltaraLine";
            this.beltaraLine.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine.SQEName = "";
            this.beltaraLine.TabIndex = 40;
            // 
            // m_TypeLineFrequencyButtonPad
            // 
            this.m_TypeLineFrequencyButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Auto;
            this.m_TypeLineFrequencyButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_TypeLineFrequencyButtonPad.ButtonImageList = null;
            this.m_TypeLineFrequencyButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_TypeLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Auto", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Custom", new System.Drawing.Point(0, 0), true, "")});
            this.m_TypeLineFrequencyButtonPad.Caption = "Line Frequency";
            this.m_TypeLineFrequencyButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TypeLineFrequencyButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalList;
            this.m_TypeLineFrequencyButtonPad.Location = new System.Drawing.Point(105, 10);
            this.m_TypeLineFrequencyButtonPad.Name = "m_TypeLineFrequencyButtonPad";
            this.m_TypeLineFrequencyButtonPad.Size = new System.Drawing.Size(125, 180);
            this.m_TypeLineFrequencyButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.FiveByOne;
            this.m_TypeLineFrequencyButtonPad.TabIndex = 20;
            this.m_TypeLineFrequencyButtonPad.Text = "PWR:Config:CurrentHarmonics:Standard:LineFrequency:ButtonPad";
            this.m_TypeLineFrequencyButtonPad.UICurrentEnum = ((long)(0));
            this.m_TypeLineFrequencyButtonPad.UICurrentStringValue = null;
            this.m_TypeLineFrequencyButtonPad.UIParamID = null;            
            this.m_TypeLineFrequencyButtonPad.BringToFront();
            this.m_TypeLineFrequencyButtonPad.UIParamIndex = 0;
            this.m_TypeLineFrequencyButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_LineFrequencyButtonPad_ButtonClicked);
            // 
            // m_TypeMILLineFrequencyButtonPad
            // 
            this.m_TypeMILLineFrequencyButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Auto;
            this.m_TypeMILLineFrequencyButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_TypeMILLineFrequencyButtonPad.ButtonImageList = null;
            this.m_TypeMILLineFrequencyButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_TypeMILLineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Auto", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("400Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Custom", new System.Drawing.Point(0, 0), true, "")});
            this.m_TypeMILLineFrequencyButtonPad.Caption = "Line Frequency";
            this.m_TypeMILLineFrequencyButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_TypeMILLineFrequencyButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalList;
            this.m_TypeMILLineFrequencyButtonPad.Location = new System.Drawing.Point(105, 10);
            this.m_TypeMILLineFrequencyButtonPad.Name = "m_TypeMILLineFrequencyButtonPad";
            this.m_TypeMILLineFrequencyButtonPad.Size = new System.Drawing.Size(125, 180);
            this.m_TypeMILLineFrequencyButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.FiveByOne;
            this.m_TypeMILLineFrequencyButtonPad.TabIndex = 20;
            this.m_TypeMILLineFrequencyButtonPad.Text = "PWR:Config:CurrentHarmonics:Standard:MILLineFrequency:ButtonPad";
            this.m_TypeMILLineFrequencyButtonPad.UICurrentEnum = ((long)(0));
            this.m_TypeMILLineFrequencyButtonPad.UICurrentStringValue = null;
            this.m_TypeMILLineFrequencyButtonPad.UIParamID = null;
            this.m_TypeMILLineFrequencyButtonPad.UIParamIndex = 0;
            this.m_TypeMILLineFrequencyButtonPad.BringToFront();
            this.m_TypeMILLineFrequencyButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_TypeMILLineFrequencyButtonPad_ButtonClicked);
            // 
            // m_CustomInputFrequencyBeltaraDisplay
            // 
            this.m_CustomInputFrequencyBeltaraDisplay.AppControl = true;
            this.m_CustomInputFrequencyBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_CustomInputFrequencyBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_CustomInputFrequencyBeltaraDisplay.Caption = "Frequency";
            this.m_CustomInputFrequencyBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CaptionProp;
            this.m_CustomInputFrequencyBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CustomInputFrequencyBeltaraDisplay.IncDecButtonEnable = false;
            this.m_CustomInputFrequencyBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_CustomInputFrequencyBeltaraDisplay.Location = new System.Drawing.Point(100, 184);
            this.m_CustomInputFrequencyBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.InitialConnection;
            this.m_CustomInputFrequencyBeltaraDisplay.Name = "m_UserInputFrequencyBeltaraDisplay";
            this.m_CustomInputFrequencyBeltaraDisplay.Size = new System.Drawing.Size(120, 40);         
            this.m_CustomInputFrequencyBeltaraDisplay.TabIndex = 29;
            this.m_CustomInputFrequencyBeltaraDisplay.Text = "PWR:Config:CurrentHarmonics:Standard:UserInputFrequency:BeltaraDisplay";
            this.m_CustomInputFrequencyBeltaraDisplay.UIParamIndex = 0;
            this.m_CustomInputFrequencyBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            this.m_CustomInputFrequencyBeltaraDisplay.BringToFront();
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.beltaraLine2.Location = new System.Drawing.Point(222, 34);
            this.beltaraLine2.BringToFront();
            this.beltaraLine2.Name = "beltaraLine2+";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 40;
            // 
            // m_MILHarmonicsButtonPad
            // 
            this.m_MILHarmonicsButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Auto;
            this.m_MILHarmonicsButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_MILHarmonicsButtonPad.ButtonImageList = null;
            this.m_MILHarmonicsButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_MILHarmonicsButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("100", new System.Drawing.Point(0, 0), true, "")});
            this.m_MILHarmonicsButtonPad.Caption = "Harmonics";
            this.m_MILHarmonicsButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MILHarmonicsButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.VerticalList;
            this.m_MILHarmonicsButtonPad.Location = new System.Drawing.Point(230, 25);
            this.m_MILHarmonicsButtonPad.Name = "m_MILHarmonicsButtonPad";
            this.m_MILHarmonicsButtonPad.Size = new System.Drawing.Size(125, 140);
            this.m_MILHarmonicsButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.OneByOne;
            this.m_MILHarmonicsButtonPad.TabIndex = 20;
            this.m_MILHarmonicsButtonPad.Text = "PWR:Config:CurrentHarmonics:Standard:MILHarmonics:ButtonPad";
            this.m_MILHarmonicsButtonPad.UICurrentEnum = ((long)(0));
            this.m_MILHarmonicsButtonPad.UICurrentStringValue = null;
            this.m_MILHarmonicsButtonPad.UIParamID = null;
            this.m_MILHarmonicsButtonPad.UIParamIndex = 0;
            this.m_MILHarmonicsButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_MILHarmonicsButtonPad_ButtonClicked);
            // 
            // m_HarmonicsBeltaraDisplay
            // 
            this.m_HarmonicsBeltaraDisplay.AppControl = true;
            this.m_HarmonicsBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_HarmonicsBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_HarmonicsBeltaraDisplay.Caption = "Harmonics Order";
            this.m_HarmonicsBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CaptionProp;
            this.m_HarmonicsBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HarmonicsBeltaraDisplay.IncDecButtonEnable = false;
            this.m_HarmonicsBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_HarmonicsBeltaraDisplay.Location = new System.Drawing.Point(230, 7);
            this.m_HarmonicsBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.InitialConnection;
            this.m_HarmonicsBeltaraDisplay.Name = "m_HarmonicsBeltaraDisplay";
            this.m_HarmonicsBeltaraDisplay.Size = new System.Drawing.Size(120, 40);          
            this.m_HarmonicsBeltaraDisplay.TabIndex = 29;
            this.m_HarmonicsBeltaraDisplay.Text = "PWR:Config:CurrentHarmonics:Standard:Harmonics:BeltaraDisplay";
            this.m_HarmonicsBeltaraDisplay.UIParamIndex = 0;
            this.m_HarmonicsBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // StandardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
