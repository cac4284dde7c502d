#region Using directives

using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// This class provides the user interface for Deskew Real Type
    /// </summary>
    public partial class DeskewRealPreferencesPanel : UserControl
    {
        #region Ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="DeskewRealPreferencesPanel"/> class.
        /// </summary>
        public DeskewRealPreferencesPanel()
        {
            // This must run first, because the designer creates the displays that the following
            // calls configure.
            InitializeComponent();

            // Each display gets its MPKModel in Tag here, and SetBeltaraDisplayValue and the
            // change handler both read it from Tag, so these calls must come before
            // SetValueFromModel. Edges range from 1 to 100 in steps of 1 and start at 1.
            BeltaraDisplayInitalize(m_edgesBeltaraDisplay, 1, 100, 1, 1, string.Empty);
            m_edgesBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            // Reference levels run from 0 to 100 percent and start at 50.
            BeltaraDisplayInitalize(m_fromReflevelBeltaraDisplay, 0, 100, 1, 50, "%");
            m_fromReflevelBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            // Hysteresis runs from 0 to 25 percent and starts at 5.
            BeltaraDisplayInitalize(m_fromHysBeltaraDisplay, 0, 25, 1, 5, "%");
            m_fromHysBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            BeltaraDisplayInitalize(m_toRefLevelBeltaraDisplay, 0, 100, 1, 50, "%");
            m_toRefLevelBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            BeltaraDisplayInitalize(m_toHysBeltaraDisplay, 0, 25, 1, 5, "%");
            m_toHysBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            // The configuration values replace the defaults set above.
            this.SetValueFromModel();
        }

        /// <summary>
        /// Set the BeltaraControls value from model.
        /// </summary>
        public void SetValueFromModel()
        {
            string strFromSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromSource;
            // The index into DeskewSources is used directly as the drop-down index, so both lists
            // must keep the same order.
            int intFromIndex = Array.IndexOf<string>(DPOPWRConstants.DeskewSources, strFromSource);
            // IndexOf gives -1 for an unknown source, and the length check covers a DeskewSources
            // array longer than the four drop-down items.
            if (intFromIndex != -1 && m_fromSourceDropDown.Items.Length > intFromIndex)
            {
                m_fromSourceDropDown.SelectedIndex = intFromIndex;
            }
            else
            {
                m_fromSourceDropDown.SelectedIndex = 0;
                // The fallback is written back so that the configuration and the drop-down agree.
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromSource = "Ch1";
            }

            // The same variables are reused for the To source, and its fallback is also Ch1.
            strFromSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToSource;
            intFromIndex = Array.IndexOf<string>(DPOPWRConstants.DeskewSources, strFromSource);
            if (intFromIndex != -1 && m_toSourceDropDown.Items.Length > intFromIndex)
            {
                m_toSourceDropDown.SelectedIndex = intFromIndex;
            }
            else
            {
                m_toSourceDropDown.SelectedIndex = 0;
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToSource = "Ch1";
            }
            double dblValue = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromRefLevel;
            this.SetBeltaraDisplayValue(m_fromReflevelBeltaraDisplay, dblValue);

            dblValue = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromHysteresis;
            this.SetBeltaraDisplayValue(m_fromHysBeltaraDisplay, dblValue);

            dblValue = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToRefLevel;
            this.SetBeltaraDisplayValue(m_toRefLevelBeltaraDisplay, dblValue);

            dblValue = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToHysteresis;
            this.SetBeltaraDisplayValue(m_toHysBeltaraDisplay, dblValue);

            dblValue = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.Edge;
            this.SetBeltaraDisplayValue(m_edgesBeltaraDisplay, dblValue);

            string strSlope = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.Slope;
            // The stored slope is matched to the button text, so it must be exactly "Rise" or
            // "Fall" for a button to be checked.
            this.SelectBeltaraButtonFromBeltaraButtonPad(m_slopeTypeButtonPad, strSlope, true);

            string strSourceType = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.SourceType;
            this.SelectBeltaraButtonFromBeltaraButtonPad(m_sourceTypeButtonPad, strSourceType, true);

            // The enabled state follows the restored source type, just as it does after a click.
            HandleCtrlsVisiblityOnType(strSourceType);
        }

        /// <summary>
        /// Selects the specified ButtonPad Control
        /// </summary>
        /// <param name="btnPadcontrol">The Control</param>
        /// <param name="valuetoset">string to be set</param>
        /// <param name="state">true - checked and false - unchecked</param>
        protected void SelectBeltaraButtonFromBeltaraButtonPad(BeltaraButtonPad btnPadcontrol, string valuetoset, bool state)
        {
            // Only radio-button children are examined. The match is exact and case-sensitive, and
            // no button changes when nothing matches.
            foreach (Control myControl in btnPadcontrol.Controls)
            {
                if (myControl is BeltaraRadioButton)
                {
                    BeltaraRadioButton radioBtn = (BeltaraRadioButton)myControl;

                    if (radioBtn.ButtonText.Equals(valuetoset))
                    {
                        // This call sets or clears only the matching button. Other buttons are
                        // left as they are.
                        radioBtn.Checked = state;
                    }
                }
            }
        }

        /// <summary>
        /// Sets BeltaraDisplay values from Display.
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay Control</param>
        /// <param name="freqvalue">Double Value</param>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double freqvalue)
        {
            // Tag must hold the MPKModel set by BeltaraDisplayInitalize, or mpkModel is null and
            // the next line throws.
            MPKModel mpkModel = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = mpkModel.ProcessValue(freqvalue);
        }

        /// <summary>
        /// Handles BeltaraDisplays intialization .
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay to be Intialized.</param>
        /// <param name="min">Min Value of type double.</param>
        /// <param name="max">Max Value of type double.</param>
        /// <param name="res">Resolution Value of type double.</param>
        /// <param name="value">Actual Value of type double.</param>
        /// <param name="unit">Unit Value of type string.</param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel displayMPKModel = new MPKModel();
            beltaraDisplay.Tag = displayMPKModel;
            displayMPKModel.Min = min;
            displayMPKModel.Max = max;
            displayMPKModel.CoarseResolution = res;
            displayMPKModel.Value = value;
            displayMPKModel.Units = unit;
            displayMPKModel.IsFineResolution = true;
            // The display text is taken from the model, so it carries the units and resolution set
            // above.
            beltaraDisplay.UICurrentStringValue = displayMPKModel.Process();
            beltaraDisplay.MinValue = displayMPKModel.ConstructMinMaxWithUnits(displayMPKModel.Min);
            beltaraDisplay.MaxValue = displayMPKModel.ConstructMinMaxWithUnits(displayMPKModel.Max);
        }

        /// <summary>
        /// Handles Beltara Display On Display Mouse Down.
        /// </summary>
        /// <param name="sender">Object Type(Beltara Display).</param>
        /// <param name="e">MouseEventArgs Object.</param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // The designer Text strings are unique per display and are used to identify the
            // pressed one.
            string strText = (sender as BeltaraDisplay).Text;
            this.SetBeltaraDisplay(strText);
        }

        /// <summary>
        /// Helper Method for Beltara Display On Display Mouse Down.
        /// </summary>
        /// <param name="text">string Type(Control Name).</param>
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpkCtrl = MPKController.GetInstance();
            int intCurrentstate = -1;
            int intIndex = -1;
            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();
            if (m_fromReflevelBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_fromReflevelBeltaraDisplay;
            }
            else if (m_fromHysBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_fromHysBeltaraDisplay;
            }
            else if (m_toRefLevelBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_toRefLevelBeltaraDisplay;
            }
            else if (m_toHysBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_toHysBeltaraDisplay;
            }
            else if (m_edgesBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_edgesBeltaraDisplay;
            }

            // These values are the same whichever display was pressed.
            intCurrentstate = 0;
            intIndex = 1;

            mpkCtrl.BuddyAvailable = true;
            mpkCtrl.KeyBoardNeeded = false;
            // The display becomes the owner of the controller before its buddy parameter is set.
            mpkCtrl.AssignOwner(beltaraDisplay, intCurrentstate);

            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = intIndex;
        }
        #endregion

        #region Beltara Events

        /// <summary>
        /// Handles the Beltara Display object's value changed event.
        /// </summary>
        /// <param name="parent">The parent Beltara Display object.</param>
        /// <param name="objValue">The value of the changed control. Type = String</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // Null arguments and empty strings are ignored without writing anything.
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string strValue = (string)objValue;
                // A change is stored only while the display has a non-empty UIParamID.
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && strValue.Length > 0)
                {
                    // The stored number comes from the MPKModel in Tag, not from the string. The
                    // string is only checked for being non-empty.
                    double inputtedIntValue = (beltaraDisplay.Tag as MPKModel).Value;

                    if (beltaraDisplay == m_fromReflevelBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromRefLevel = inputtedIntValue;
                    }
                    else if (beltaraDisplay == m_fromHysBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromHysteresis = inputtedIntValue;
                    }
                    else if (beltaraDisplay == m_toRefLevelBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToRefLevel = inputtedIntValue;
                    }
                    else if (beltaraDisplay == m_toHysBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToHysteresis = inputtedIntValue;
                    }
                    else if (beltaraDisplay == m_edgesBeltaraDisplay)
                    {
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5
                        // gives 2 and 3.5 gives 4.
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.Edge = Convert.ToInt32(inputtedIntValue);
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Notifies a change of string.
        /// </summary>
        /// <param name="p_objParent">The object.</param>
        /// <param name="p_strValue">The string value.</param>
        private void ToSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The item text is stored as it is. SetValueFromModel resets any value not found in
            // DeskewSources back to Ch1.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.ToSource = p_strValue;
        }

        /// <summary>
        /// Notifies a change of string.
        /// </summary>
        /// <param name="p_objParent">The object.</param>
        /// <param name="p_strValue">The string value.</param>
        private void FromSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.FromSource = p_strValue;
        }

        /// <summary>
        /// Handles the ButtonClicked Event of the Slope Button Pad.
        /// </summary>
        /// <param name="pObjParent">The parent.</param>
        /// <param name="pObjValue">The value.</param>
        private void SlopeTypeButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // The sender must be the clicked BeltaraRadioButton, or this cast throws.
                string strButtonText = ((BeltaraRadioButton)(pObjParent)).ButtonText;
                // The button text is stored, and SetValueFromModel matches it back to a button by
                // the same text.
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.Slope = strButtonText;
            }
        }

        /// <summary>
        /// Handles the ButtonClicked Event of the SourceType Button Pad.
        /// </summary>
        /// <param name="pObjParent">The parent.</param>
        /// <param name="pObjValue">The value.</param>
        private void SourceTypeButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string strButtonText = ((BeltaraRadioButton)(pObjParent)).ButtonText;
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ObjDeskewRealTime.SourceType = strButtonText;

                // The threshold controls change state right away, without reloading from the
                // model.
                HandleCtrlsVisiblityOnType(strButtonText);
            }
        }

        /// <summary>
        /// Enables or disables the threshold controls depending on the source type.
        /// </summary>
        /// <param name="deskewType">The source type.</param>
        private void HandleCtrlsVisiblityOnType(string deskewType)
        {
            bool enabledSet;

            // Only the exact text "Internal" disables the controls. "External", null or any other
            // value enables them.
            if (deskewType == "Internal")
            {
                enabledSet = false;
            }
            else
            {
                enabledSet = true;
            }

            // The source drop-downs and the source pad stay enabled in both cases.
            m_edgesBeltaraDisplay.Enabled = enabledSet;
            m_fromHysBeltaraDisplay.Enabled = enabledSet;
            m_fromReflevelBeltaraDisplay.Enabled = enabledSet;
            m_toHysBeltaraDisplay.Enabled = enabledSet;
            m_toRefLevelBeltaraDisplay.Enabled = enabledSet;
            m_slopeTypeButtonPad.Enabled = enabledSet;
        }
        #endregion
    }
}
