/*
 * Edits on/off level settings kept in the measurement configuration: a units choice, a device
 * type, a math destination, and voltage and current levels held in both percentage and absolute
 * form. Configuration values come in through SetDefaults, at construction and on refresh, and
 * through HandlePropertyChanged when a property changes; each value is routed to the matching
 * dropdown or display setter. User edits go out through the dropdown and display change handlers,
 * which call SetConfiguration with the same property-name keys. Each level display is paired with
 * an MPKModel that holds its range, resolution and units and formats its text, and the units
 * choice decides which pair of displays is shown. Touching a level display hands its
 * voltage/current pair to the shared MPKController, and the schematic button opens a PDF chosen by
 * device type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class HiPowerFinderOnOffLevelUserControl : BaseUserControl
    {
        /// <summary>
        /// Keys for GetConfiguration and SetConfiguration, used for reads, writes and the
        /// HandlePropertyChanged switch, so changing one changes which configuration property the
        /// control follows in every direction.
        /// </summary>
        private const string OnOffLevelUnitPropertyName = "OnOffLevelUnit";
        private const string DeviceTypePropertyName = "OnOffLevelDeviceType";
        private const string VoltLevelPercntPropertyName = "V_LevelPercentage";
        private const string CurrLevelPercntPropertyName = "I_LevelPercentage";
        private const string VoltLevelAbsPropertyName = "V_LevelAbsolute";
        private const string CurrLevelAbsPropertyName = "I_LevelAbsolute";
        private const string MathDestPropertyName = "MathDestination";

        /// <summary>
        /// Buddy parameter ID that SetBeltaraDisplay gives to both displays of a pair, together
        /// with the index of the other display.
        /// </summary>
        private const string MpkBuddyParamId = "extAppMgr.MPKvalues";
        /// <summary>
        /// Opened through OpenSchematic when the device dropdown's current value contains
        /// "P-Channel"; the N-Channel file is opened for any other value.
        /// </summary>
        private const string PChannelSchematicPath = "C:\\Program Files\\BeltaraApplications\\Advanced Power Analysis\\PChannel.pdf";
        private const string NChannelSchematicPath = "C:\\Program Files\\BeltaraApplications\\Advanced Power Analysis\\NChannel.pdf";

        /// <summary>
        /// One model per level display. UpdateBeltaraDisplay sets its range, resolution and units
        /// and stores it in that display's Tag, and the Set...Value methods format display text
        /// through it.
        /// </summary>
        protected MPKModel mpkModelCurrLevelAbs;
        protected MPKModel mpkModelCurrLevelPercnt;
        protected MPKModel mpkModelVoltLevelAbs;
        protected MPKModel mpkModelVoltLevelPercnt;

        public HiPowerFinderOnOffLevelUserControl(IConfiguration configutration)
            : base(configutration)
        {
            // Controls must exist before the models are set up, and the models must exist before
            // the two Initialize calls, which write Min, Max and Value into them; SetDefaults then
            // formats the stored values through those configured models.
            InitializeComponent();
            mpkModelCurrLevelAbs = new MPKModel();
            mpkModelCurrLevelPercnt = new MPKModel();
            mpkModelVoltLevelAbs = new MPKModel();
            mpkModelVoltLevelPercnt = new MPKModel();
            CurrentLevelBeltaraDisplayInitialize();
            VoltageLevelBeltaraDisplayInitialize();
            SetDefaults();
            // The designer leaves the asterisk visible, so hiding it here makes it appear only
            // after HandleBeltaraDropDownChange sees a P-Channel choice.
            asteriskForDeviceBeltaraLabel.Visible = false;
        }

        public override void UpdateAllTheControls()
        {
            // Re-reads everything from configuration but does not run UpdateBeltaraDisplay again,
            // so a refresh adds no further ChangeValue handlers.
            base.UpdateAllTheControls();
            SetDefaults();
        }

        private void VoltageLevelBeltaraDisplayInitialize()
        {
            UpdateVoltageLevelBeltaraDisplay();
        }

        private void CurrentLevelBeltaraDisplayInitialize()
        {
            UpdateCurrentLevelBeltaraDisplay();
        }

        private void SetDefaults()
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            // UpdateUnit sets the units dropdown and visibility first; both value sets are then
            // loaded whichever pair is visible, so switching units later shows the other pair's
            // stored value.
            UpdateUnit();
            UpdateForPercent();
            UpdateForAbs();

            object unit = GetConfiguration(OnOffLevelUnitPropertyName);
            // "Absolute" maps to index 1 and shows the absolute pair, "Percentage" maps to 0; any
            // other string leaves the visibility UpdateUnit already chose.
            if (unit.ToString() == "Absolute")
            {
                HandleBeltaraDisplayVisibility(1);
            }
            else if (unit.ToString() == "Percentage")
            {
                HandleBeltaraDisplayVisibility(0);
            }

            object deviceType = GetConfiguration(DeviceTypePropertyName);
            // A stored device type that matches no item falls back to index 0, "N-Channel". Only
            // the selection changes here; the note label is toggled in HandlePropertyChanged and
            // the asterisk in HandleBeltaraDropDownChange.
            int deviceIndex = FindItemInDropDown(m_on_offLevelDeviceDropDown, Convert.ToString(deviceType));
            m_on_offLevelDeviceDropDown.SelectedIndex = deviceIndex > -1 ? deviceIndex : 0;

            object mathDest = GetConfiguration(MathDestPropertyName);
            SetMathDestination(mathDest.ToString());
        }

        private void UpdateUnit()
        {
            // A null value is skipped, leaving the dropdown at its designer index 0; a non-null
            // value must be a string for the cast.
            object unit = GetConfiguration(OnOffLevelUnitPropertyName);
            if (unit != null)
            {
                SetOnOffLevelUnitValue((string)unit);
            }
        }

        private void UpdateForAbs()
        {
            // Each level is loaded only when present, so a missing key leaves that display at the
            // text set by UpdateBeltaraDisplay.
            object voltageLevel = GetConfiguration(VoltLevelAbsPropertyName);
            if (voltageLevel != null)
            {
                SetVoltageLevelBeltaraDisplayValueAbs(Convert.ToDouble(voltageLevel));
            }
            object currentLevel = GetConfiguration(CurrLevelAbsPropertyName);
            if (currentLevel != null)
            {
                SetCurrentLevelBeltaraDisplayValueAbs(Convert.ToDouble(currentLevel));
            }
        }

        private void UpdateForPercent()
        {
            object voltageLevel = GetConfiguration(VoltLevelPercntPropertyName);
            if (voltageLevel != null)
            {
                SetVoltageLevelBeltaraDisplayValuePercent(Convert.ToDouble(voltageLevel));
            }
            object currentLevel = GetConfiguration(CurrLevelPercntPropertyName);
            if (currentLevel != null)
            {
                SetCurrentLevelBeltaraDisplayValuePercent(Convert.ToDouble(currentLevel));
            }
        }

        protected void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // Displays are told apart by their designer Text, a distinct identifier string for
            // each of the four displays.
            BeltaraDisplay display = sender as BeltaraDisplay;
            if (display != null)
            {
                SetBeltaraDisplay(display.Text);
            }
        }

        private void SetBeltaraDisplay(string text)
        {
            MPKController controller = MPKController.GetInstance();
            const int voltageIndex = 0;
            const int currentIndex = 1;

            // Either member of a pair selects the whole pair: voltage goes to controller index 0
            // and current to index 1, and each display's BuddyParamIndex names the other, so
            // voltage has buddy 1 and current has buddy 0.
            if (m_voltageLevelBeltaraDisplayPercent.Text.Equals(text) || m_currentLevelBeltaraDisplayPercent.Text.Equals(text))
            {
                controller.BuddyAvailable = true;
                controller.KeyBoardNeeded = false;
                controller.AssignOwner(m_voltageLevelBeltaraDisplayPercent, voltageIndex);
                m_voltageLevelBeltaraDisplayPercent.BuddyParamID = MpkBuddyParamId;
                m_voltageLevelBeltaraDisplayPercent.BuddyParamIndex = currentIndex;
                controller.AssignOwner(m_currentLevelBeltaraDisplayPercent, currentIndex);
                m_currentLevelBeltaraDisplayPercent.BuddyParamID = MpkBuddyParamId;
                m_currentLevelBeltaraDisplayPercent.BuddyParamIndex = voltageIndex;
                return;
            }

            // Same pairing for the absolute displays; a Text matching neither pair leaves the
            // controller untouched.
            if (m_voltageLevelBeltaraDisplayAbs.Text.Equals(text) || m_currentLevelBeltaraDisplayAbs.Text.Equals(text))
            {
                controller.BuddyAvailable = true;
                controller.KeyBoardNeeded = false;
                controller.AssignOwner(m_voltageLevelBeltaraDisplayAbs, voltageIndex);
                m_voltageLevelBeltaraDisplayAbs.BuddyParamID = MpkBuddyParamId;
                m_voltageLevelBeltaraDisplayAbs.BuddyParamIndex = currentIndex;
                controller.AssignOwner(m_currentLevelBeltaraDisplayAbs, currentIndex);
                m_currentLevelBeltaraDisplayAbs.BuddyParamID = MpkBuddyParamId;
                m_currentLevelBeltaraDisplayAbs.BuddyParamIndex = voltageIndex;
            }
        }

        protected virtual void HandleBeltaraDropDownChange(object pobjParent, string p_strValue)
        {
            // The Units and Device dropdowns both use this handler; SetDropDown tells them apart
            // by their Text captions.
            BeltaraDropDown dropDown = pobjParent as BeltaraDropDown;
            if (dropDown != null)
            {
                SetDropDown(dropDown.Text, p_strValue);
            }

            // "Percentage" also contains "P", so this check keeps the asterisk tied to the device
            // dropdown alone; a sender that is not a dropdown also returns here.
            if (dropDown != m_on_offLevelDeviceDropDown)
            {
                return;
            }

            // "P-Channel" contains an uppercase P and "N-Channel" does not; Contains is
            // case-sensitive. BringToFront keeps the asterisk above the other panel controls.
            if (p_strValue.Contains("P"))
            {
                asteriskForDeviceBeltaraLabel.Visible = true;
                asteriskForDeviceBeltaraLabel.BringToFront();
                return;
            }
            asteriskForDeviceBeltaraLabel.Visible = false;
        }

        protected virtual void HandleMathDestDropDownChange(object pobjParent, string p_strValue)
        {
            // Stores the selected string as it is, for example "Math3"; HandlePropertyChanged maps
            // it back to an index through SetMathDestination.
            BeltaraDropDown dropDown = pobjParent as BeltaraDropDown;
            if (dropDown != null)
            {
                SetConfiguration(MathDestPropertyName, p_strValue);
            }
        }

        private void SetDropDown(string text, string value)
        {
            // Matches the designer captions "Units" and "Device"; a dropdown with any other Text
            // writes nothing.
            if (m_on_offLevelUnitsDropDown.Text.Equals(text))
            {
                DebugTracer.WriteDebug("HiPower Finder On/Off User Control", "m_on_offLevelUnitsDropDown_ChangeString", "Units dropdown changed value :" + value);
                SetConfiguration(OnOffLevelUnitPropertyName, value);
                return;
            }
            if (m_on_offLevelDeviceDropDown.Text.Equals(text))
            {
                DebugTracer.WriteDebug("HiPower Finder On/Off User Control", "m_on_offLevelDeviceDropDown_ChangeString", "Device dropdown changed value :" + value);
                SetConfiguration(DeviceTypePropertyName, value);
            }
        }

        /// <summary>
        /// Only Enabled changes, not visibility, and HandleBeltaraDisplayVisibility sets Enabled
        /// again on the next units change.
        /// </summary>
        public void DisableRefLevelABSControls()
        {
            m_voltageLevelBeltaraDisplayAbs.Enabled = false;
            m_currentLevelBeltaraDisplayAbs.Enabled = false;
        }

        public void EnableRefLevelABSControls()
        {
            m_voltageLevelBeltaraDisplayAbs.Enabled = true;
            m_currentLevelBeltaraDisplayAbs.Enabled = true;
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can be raised off the UI thread; BeginInvoke queues a rerun on the
            // control's thread and returns without waiting, so controls are only touched on their
            // own thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => HandlePropertyChanged(sender, e)));
                return;
            }

            string propertyName = e.PropertyName;
            // The value is read from the configuration when handled, not taken from the event
            // arguments; a null value is ignored, leaving the control unchanged.
            object value = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(propertyName);
            if (value == null)
            {
                return;
            }

            switch (propertyName)
            {
                case OnOffLevelUnitPropertyName:
                    SetOnOffLevelUnitValue(Convert.ToString(value));
                    break;
                case DeviceTypePropertyName:
                    int deviceIndex = FindItemInDropDown(m_on_offLevelDeviceDropDown, Convert.ToString(value));
                    m_on_offLevelDeviceDropDown.SelectedIndex = deviceIndex > -1 ? deviceIndex : 0;
                    // Index 0 covers both "N-Channel" and an unmatched value, and both hide the
                    // note; "P-Channel" shows it.
                    if (m_on_offLevelDeviceDropDown.SelectedIndex == 0)
                    {
                        DisablePChannelSelectionNoteBeltaraLabel();
                    }
                    else
                    {
                        EnablePChannelSelectionNoteBeltaraLabel();
                    }
                    break;
                case VoltLevelAbsPropertyName:
                    SetVoltageLevelBeltaraDisplayValueAbs(Convert.ToDouble(value));
                    break;
                case VoltLevelPercntPropertyName:
                    SetVoltageLevelBeltaraDisplayValuePercent(Convert.ToDouble(value));
                    break;
                case CurrLevelPercntPropertyName:
                    SetCurrentLevelBeltaraDisplayValuePercent(Convert.ToDouble(value));
                    break;
                case CurrLevelAbsPropertyName:
                    SetCurrentLevelBeltaraDisplayValueAbs(Convert.ToDouble(value));
                    break;
                // Property names not listed here fall through and change nothing.
                case MathDestPropertyName:
                    SetMathDestination(Convert.ToString(value));
                    break;
            }
        }

        protected virtual void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent == null || objValue == null)
            {
                return;
            }

            BeltaraDisplay display = (BeltaraDisplay)parent;
            string newValue = (string)objValue;
            // Edits are ignored unless the display has a non-empty UIParamID and the new text is
            // non-empty.
            if (display.UIParamID == null || display.UIParamID.Length <= 0 || newValue.Length <= 0)
            {
                return;
            }

            // The Tag is set to the display's model in UpdateBeltaraDisplay.
            MPKModel model = display.Tag as MPKModel;
            if (model == null)
            {
                return;
            }

            // Stays null for any display other than the four level displays, in which case nothing
            // is written.
            string propertyName = null;
            if (display == m_voltageLevelBeltaraDisplayPercent)
            {
                propertyName = VoltLevelPercntPropertyName;
            }
            else if (display == m_voltageLevelBeltaraDisplayAbs)
            {
                propertyName = VoltLevelAbsPropertyName;
            }
            else if (display == m_currentLevelBeltaraDisplayPercent)
            {
                propertyName = CurrLevelPercntPropertyName;
            }
            else if (display == m_currentLevelBeltaraDisplayAbs)
            {
                propertyName = CurrLevelAbsPropertyName;
            }

            if (propertyName != null)
            {
                // The number written is the model's Value converted to double, not a parse of the
                // text passed in.
                double level = Convert.ToDouble(model.Value);
                SetConfiguration(propertyName, level);
            }
        }

        protected virtual void UpdateVoltageLevelBeltaraDisplay()
        {
            // Absolute voltage spans -5990 to 5990 V with coarse resolution 0.001; percentage
            // spans 0.0001 to 90 % with 0.1. The designer's MinValue and MaxValue are replaced by
            // strings the model builds.
            UpdateBeltaraDisplay(m_voltageLevelBeltaraDisplayAbs, mpkModelVoltLevelAbs, -5990d, 5990d, 0.001, "V", VoltLevelAbsPropertyName);
            UpdateBeltaraDisplay(m_voltageLevelBeltaraDisplayPercent, mpkModelVoltLevelPercnt, 0.0001, 90d, 0.1, "%", VoltLevelPercntPropertyName);
        }

        protected virtual void UpdateCurrentLevelBeltaraDisplay()
        {
            // Absolute current spans -100 to 100 Amp at 0.001; the percentage current display uses
            // a coarse resolution of 1, coarser than the voltage percentage's 0.1.
            UpdateBeltaraDisplay(m_currentLevelBeltaraDisplayAbs, mpkModelCurrLevelAbs, -100d, 100d, 0.001, "Amp", CurrLevelAbsPropertyName);
            UpdateBeltaraDisplay(m_currentLevelBeltaraDisplayPercent, mpkModelCurrLevelPercnt, 0.0001, 90d, 1d, "%", CurrLevelPercntPropertyName);
        }

        private void UpdateBeltaraDisplay(BeltaraDisplay display, MPKModel mpk, double min, double max, double resolution, string units, string configuration)
        {
            // Range, resolution and units are set before Value and before any text is built from
            // the model.
            mpk.Min = min;
            mpk.Max = max;
            mpk.CoarseResolution = resolution;
            mpk.Units = units;
            mpk.IsFineResolution = true;

            object value = GetConfiguration(configuration);
            // When the key is missing the model keeps its previous Value, and the text below is
            // built from that.
            if (value != null)
            {
                mpk.Value = Convert.ToDouble(value);
            }

            display.MinValue = mpk.ConstructMinMaxWithUnits(mpk.Min);
            display.MaxValue = mpk.ConstructMinMaxWithUnits(mpk.Max);
            // HandleBeltaraDisplayChangeValue returns early for any display whose Tag is not an
            // MPKModel, so this assignment is what lets edits reach the configuration.
            display.Tag = mpk;
            display.UICurrentStringValue = mpk.Process();
            // Each call adds another subscription. Running this again for the same display would
            // raise HandleBeltaraDisplayChangeValue once per call.
            display.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        protected void SetCurrentLevelBeltaraDisplayValuePercent(double value)
        {
            // Formats through the model configured for this display, so the text follows that
            // model's units and resolution; UpdateControls and HandlePropertyChanged call these
            // setters.
            m_currentLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelCurrLevelPercnt.ProcessValue(value);
        }

        protected void SetVoltageLevelBeltaraDisplayValuePercent(double value)
        {
            m_voltageLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelVoltLevelPercnt.ProcessValue(value);
        }

        protected void SetCurrentLevelBeltaraDisplayValueAbs(double value)
        {
            m_currentLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelCurrLevelAbs.ProcessValue(value);
        }

        protected void SetVoltageLevelBeltaraDisplayValueAbs(double value)
        {
            m_voltageLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelVoltLevelAbs.ProcessValue(value);
        }

        protected virtual void SetOnOffLevelUnitValue(string unit)
        {
            // "Absolute" gives 1 and shows the absolute pair; an unknown string gives -1, which
            // leaves visibility unchanged while the dropdown falls back to index 0, "Percentage".
            int index = FindItemInDropDown(m_on_offLevelUnitsDropDown, unit);
            HandleBeltaraDisplayVisibility(index);
            m_on_offLevelUnitsDropDown.SelectedIndex = index > -1 ? index : 0;
        }

        protected void SetMathDestination(string mathDest)
        {
            // An unmatched destination falls back to index 0, "Math1".
            int index = FindItemInDropDown(m_Math_Dest_DropDown, mathDest);
            m_Math_Dest_DropDown.SelectedIndex = index > -1 ? index : 0;
        }

        protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            // Exact, case-sensitive match returning the first hit; "absolute" gives -1, and so
            // does a null search value, since Equals(null) is false.
            string[] items = p_dropDown.Items;
            for (int index = 0; index < items.Length; index++)
            {
                if (items[index].Equals(p_findItem))
                {
                    return index;
                }
            }
            return -1;
        }

        private void HandleBeltaraDisplayVisibility(int index)
        {
            // The absolute and percentage displays share designer locations, so one pair is shown
            // while the other is hidden to keep them from overlapping. Indexes other than 0 and 1
            // change nothing.
            if (index == 0)
            {
                EnablePercentageBeltaraDisplays();
                DisableAbsBeltaraDisplays();
            }
            else if (index == 1)
            {
                EnableAbsBeltaraDisplays();
                DisablePercentageBeltaraDisplays();
            }
        }

        protected void EnableAbsBeltaraDisplays()
        {
            m_voltageLevelBeltaraDisplayAbs.Enabled = true;
            m_voltageLevelBeltaraDisplayAbs.Visible = true;
            m_currentLevelBeltaraDisplayAbs.Enabled = true;
            m_currentLevelBeltaraDisplayAbs.Visible = true;
        }

        protected void DisablePercentageBeltaraDisplays()
        {
            m_voltageLevelBeltaraDisplayPercent.Enabled = false;
            m_voltageLevelBeltaraDisplayPercent.Visible = false;
            m_currentLevelBeltaraDisplayPercent.Enabled = false;
            m_currentLevelBeltaraDisplayPercent.Visible = false;
        }

        protected void EnablePercentageBeltaraDisplays()
        {
            m_voltageLevelBeltaraDisplayPercent.Enabled = true;
            m_voltageLevelBeltaraDisplayPercent.Visible = true;
            m_currentLevelBeltaraDisplayPercent.Enabled = true;
            m_currentLevelBeltaraDisplayPercent.Visible = true;
        }

        protected void DisableAbsBeltaraDisplays()
        {
            m_voltageLevelBeltaraDisplayAbs.Enabled = false;
            m_voltageLevelBeltaraDisplayAbs.Visible = false;
            m_currentLevelBeltaraDisplayAbs.Enabled = false;
            m_currentLevelBeltaraDisplayAbs.Visible = false;
        }

        public void EnablePChannelSelectionNoteBeltaraLabel()
        {
            // HandlePropertyChanged calls this when the device index is not 0.
            m_pChannelSelectionNoteBeltaraLabel.Visible = true;
            m_pChannelSelectionNoteBeltaraLabel.Enabled = true;
        }

        public void DisablePChannelSelectionNoteBeltaraLabel()
        {
            m_pChannelSelectionNoteBeltaraLabel.Visible = false;
            m_pChannelSelectionNoteBeltaraLabel.Enabled = false;
        }

        protected void schematicButton_Click(object sender, EventArgs e)
        {
            // A new Process is made on each click but is started only when the chosen file exists.
            Process process = new Process();
            // Any value not containing "P-Channel" opens the N-Channel schematic.
            if (m_on_offLevelDeviceDropDown.UICurrentStringValue.Contains("P-Channel"))
            {
                try
                {
                    OpenSchematic(process, PChannelSchematicPath);
                }
                catch (Exception ex)
                {
                    // Failures are only written to the debug trace; nothing is shown to the user.
                    DebugTracer.WriteDebug("HiPowerFinderOnOffLevelUserControl", "schematicButton_Click", "Problem opening schematic file" + ex.Message);
                }
            }
            else
            {
                try
                {
                    OpenSchematic(process, NChannelSchematicPath);
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteDebug("HiPowerFinderOnOffLevelUserControl", "schematicButton_Click", "Could not find schematic file" + ex);
                }
            }
        }

        private static void OpenSchematic(Process process, string path)
        {
            // A missing file returns silently with no trace entry. UseShellExecute hands the PDF
            // to the shell, which opens it with the program associated with that file type.
            if (File.Exists(path))
            {
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = path;
                process.Start();
            }
        }
    }
}
