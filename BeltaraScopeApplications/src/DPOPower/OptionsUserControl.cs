/*
 * Keeps a panel of edge settings in step with a measurement configuration store: a reference level
 * and a hysteresis, each in a percentage form and an absolute form, plus a unit choice and a
 * filter flag. Values come in through GetConfiguration when the control is built and in
 * UpdateAllTheControls. They also come in through HandlePropertyChanged whenever the store reports
 * a change, and each number is formatted by its own MPKModel before it reaches its display. Edits
 * go back out through HandleBeltaraDisplayChangeValue, the unit drop-down and the filter checkbox,
 * and each writes one configuration key with SetConfiguration. The constructor builds the
 * controls, then the models, then configures the displays and hides every control. Last, it
 * reapplies the stored values, and that step can make one display pair visible again according to
 * the stored unit.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Each of the four MPKModel fields serves exactly one display. The percentage and absolute
    /// displays of a setting sit at the same location, so switching visibility by unit decides
    /// which one the user sees.
    /// </summary>
    public class OptionsUserControl : BaseUserControl
    {
        /// <summary>
        /// These are configuration keys read with GetConfiguration and written with
        /// SetConfiguration. HandlePropertyChanged switches on the same strings, so renaming a key
        /// means changing both sides as well as the stored data.
        /// </summary>
        private const string PROP_REFLEVEL_PERCENT = "RefLevelPercentage";
        private const string PROP_REFLEVEL_ABSOLUTE = "RefLevelAbsolute";
        private const string PROP_HYSTERESIS_ABSOLUTE = "HysteresisValueAbsolute";
        private const string PROP_HYSTERESIS_PERCENT = "HysteresisValuePercentage";
        private const string PROP_EDGE_SOURCE_UNIT = "EdgeSourceUnit";
        private const double RefLevelAbsoluteRes = 0.01;

        #region Not used Controls

        /// <summary>
        /// Every field below is created in InitializeComponent and then hidden by the Set...State
        /// methods in the constructor. Only the four displays can become visible again, and only
        /// through SetEdgeSourceUnitValue.
        /// </summary>
        protected BeltaraDropDown m_edgeSourceUnitsDropDown;
        protected BeltaraDisplay m_refLevelBeltaraDisplayPercent;
        protected BeltaraDisplay m_refLevelBeltaraDisplayAbs;
        protected BeltaraDisplay m_hysBeltaraDisplayPercent;
        protected BeltaraDisplay m_hysBeltaraDisplayAbs;
        protected BeltaraLabel m_objMaskLabel;
        protected BeltaraPushButton m_objEditorButton;
        protected BeltaraLabel m_objUtilityLabel;
        protected BeltaraPushButton m_objOverlayButton;
        protected BeltaraLine m_objBeltaraLine1;
        protected BeltaraLine m_objBeltaraLine2;
        protected CheckBox m_objfilterCurrentCheckBox;
        protected CheckBox m_objEnableCheckBox;

        #endregion // Not used Controls

        /// <summary>
        /// InitializeComponent is not called here, so all control and MPKModel fields stay null and
        /// any method that touches them would throw.
        /// </summary>
        public OptionsUserControl()
        {
        }
        public OptionsUserControl(IConfiguration configutration)
            : base(configutration)
        {
            // This must come first, because every later step dereferences the control fields it
            // creates.
            InitializeComponent();
            // The models must exist before the two Initialize calls below, since
            // UpdateBeltaraDisplay writes Min, Max, resolution and units straight into them.
            this.mpkModelRefAbs = new MPKModel();
            this.mpkModelRefPercnt = new MPKModel();
            this.mpkModelHysAbs = new MPKModel();
            this.mpkModelHysPercnt = new MPKModel();
            RefLevelBeltaraDisplayInitialize();
            HysBeltaraDisplayInitialize();

            // These calls hide every control, including both display pairs. SetDefaults runs after
            // them, so a stored unit that matches a drop-down item can re-show one pair.
            SetBeltaraDropDownState();
            SetRefLevelBeltaraDisplayState();
            SetHysBeltaraDisplayState();
            SetMaskLbl_EditorBtnState();
            SetUtilityLbl_OverlayBtnState();
            SetBeltaraLine1State();
            SetBeltaraLine2State();
            SetFilterCurrentChkBoxState();
            SetEnableChkBoxState();

            // Reapplies the stored unit and the percentage and absolute values.
            SetDefaults();
            // The cast inside requires "FilterCurrent" to hold a bool in the configuration; a null
            // or another type makes the constructor throw.
            UpdateSignalConditionCheckBox("FilterCurrent");
        }
        /// <summary>
        /// Rereads the stored unit and all four numbers so the displays match the configuration
        /// after outside changes. The filter checkbox is not refreshed by this path.
        /// </summary>
        public override void UpdateAllTheControls()
        {
            SetDefaults();
        }

        #region Initialization
        private void RefLevelBeltaraDisplayInitialize()
        {
            UpdateRefLevelBeltaraDisplay();
        }
        private void HysBeltaraDisplayInitialize()
        {
            UpdateHysBeltaraDisplay();
        }
        private void SetBeltaraDropDownState()
        {
            this.m_edgeSourceUnitsDropDown.Enabled = false;
            this.m_edgeSourceUnitsDropDown.Visible = false;
        }

        private void SetRefLevelBeltaraDisplayState()
        {
            this.m_refLevelBeltaraDisplayPercent.Enabled = false;
            this.m_refLevelBeltaraDisplayPercent.Visible = false;
            this.m_refLevelBeltaraDisplayAbs.Enabled = false;
            this.m_refLevelBeltaraDisplayAbs.Visible = false;
        }
        private void SetHysBeltaraDisplayState()
        {
            this.m_hysBeltaraDisplayPercent.Enabled = false;
            this.m_hysBeltaraDisplayPercent.Visible = false;
            this.m_hysBeltaraDisplayAbs.Enabled = false;
            this.m_hysBeltaraDisplayAbs.Visible = false;
        }
        private void SetMaskLbl_EditorBtnState()
        {
            this.m_objMaskLabel.Enabled = false;
            this.m_objMaskLabel.Visible = false;
            this.m_objEditorButton.Enabled = false;
            this.m_objEditorButton.Visible = false;
        }
        private void SetUtilityLbl_OverlayBtnState()
        {
            this.m_objUtilityLabel.Enabled = false;
            this.m_objUtilityLabel.Visible = false;
            this.m_objOverlayButton.Enabled = false;
            this.m_objOverlayButton.Visible = false;
        }
        private void SetBeltaraLine1State()
        {
            this.m_objBeltaraLine1.Visible = false;
            this.m_objBeltaraLine1.Enabled = false;
        }
        private void SetBeltaraLine2State()
        {
            this.m_objBeltaraLine2.Enabled = false;
            this.m_objBeltaraLine2.Visible = false;
        }
        private void SetFilterCurrentChkBoxState()
        {
            this.m_objfilterCurrentCheckBox.Enabled = false;
            this.m_objfilterCurrentCheckBox.Visible = false;
        }
        private void SetEnableChkBoxState()
        {
            this.m_objEnableCheckBox.Enabled = false;
            this.m_objEnableCheckBox.Visible = false;
        }
        #endregion // Initialization

        #region General Helper Methods

        private void SetDefaults()
        {
            UpdateControls();
        }
        private void UpdateControls()
        {
            // The unit is applied first so the right pair is visible before values are written.
            // Both the percentage and the absolute values are refreshed whichever pair shows, so a
            // later unit switch shows current numbers.
            UpdateUnit();
            UpdateForPercent();
            UpdateForAbs();
        }
        private void UpdateUnit()
        {
            // A null result means the key is unset, which leaves both the drop-down and the
            // display visibility unchanged. A non-null value that is not a string makes the cast
            // throw.
            object sourceunit = GetConfiguration(PROP_EDGE_SOURCE_UNIT);
            if (sourceunit != null)
            {
                string sourceunitval = (string)sourceunit;
                SetEdgeSourceUnitValue(sourceunitval);
            }
        }
        private void UpdateForAbs()
        {
            //update refLevel			
            object refLevelVal = GetConfiguration(PROP_REFLEVEL_ABSOLUTE);
            if (refLevelVal != null)
            {
                SetRefBeltaraDisplayValueAbs(Convert.ToDouble(refLevelVal));
            }
            //update Hys			
            object hysVal = GetConfiguration(PROP_HYSTERESIS_ABSOLUTE);
            if (hysVal != null)
            {
                SetHysBeltaraDisplayValueAbs(Convert.ToDouble(hysVal));
            }
        }
        private void UpdateForPercent()
        {
            //update refLevel			
            object refLevelVal = GetConfiguration(PROP_REFLEVEL_PERCENT);
            if (refLevelVal != null)
            {
                SetRefBeltaraDisplayValuePercent(Convert.ToDouble(refLevelVal));
            }
            //update Hys			
            object hysVal = GetConfiguration(PROP_HYSTERESIS_PERCENT);
            if (hysVal != null)
            {
                SetHysBeltaraDisplayValuePercent(Convert.ToDouble(hysVal));
            }
        }

        /// <summary>
        /// In this string overload, matching is exact and case-sensitive, and any other text leaves
        /// both pairs as they are.
        /// </summary>
        protected virtual void HandleBeltaraDisplayVisibility(String sourceUnit)
        {
            if (sourceUnit.ToString() == "Absolute" )
            {
                DisablePercentageBeltaraDisplays();
                EnableAbsBeltaraDisplays();
            }
            else if (sourceUnit.ToString() == "Percentage")
            {
                EnablePercentageBeltaraDisplays();
                DisableAbsBeltaraDisplays();
            }
        }

        protected virtual void HandleBeltaraDisplayOnDisplayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The sender's Text, not its identity, selects which pair gets linked, so the Text
            // values of the four displays must stay distinct.
            string text = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(text);
        }

        #region Beltara Display Helpers
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpkController = MPKController.GetInstance();
            int firstParamIndex = -1;
            int buddyParamIndex = -1;
            // The percentage pair is tested first. Both pairs use the same indices: the reference
            // level display owns MPK parameter 0 with buddy 1, and the hysteresis display owns 1
            // with buddy 0, so each display can reach the other's value. Pressing either display
            // of a pair links both, and text matching no display links nothing.
            if (m_refLevelBeltaraDisplayPercent.Text.Equals(text) || m_hysBeltaraDisplayPercent.Text.Equals(text))
            {
                firstParamIndex = 0;
                buddyParamIndex = 1;
                SetBuddyForBeltaraDisplay(m_refLevelBeltaraDisplayPercent, mpkController, firstParamIndex, buddyParamIndex);
                SetBuddyForBeltaraDisplay(m_hysBeltaraDisplayPercent, mpkController, buddyParamIndex, firstParamIndex);
            }
            else if (m_refLevelBeltaraDisplayAbs.Text.Equals(text) || m_hysBeltaraDisplayAbs.Text.Equals(text))
            {
                firstParamIndex = 0;
                buddyParamIndex = 1;
                SetBuddyForBeltaraDisplay(m_refLevelBeltaraDisplayAbs, mpkController, firstParamIndex, buddyParamIndex);
                SetBuddyForBeltaraDisplay(m_hysBeltaraDisplayAbs, mpkController, buddyParamIndex, firstParamIndex);
            }

        }
        private void SetBuddyForBeltaraDisplay(BeltaraDisplay display, MPKController mpk, int paramIndex, int buddyParamIndex)
        {
            mpk.BuddyAvailable = true;
            mpk.KeyBoardNeeded = false;
            mpk.AssignOwner(display, paramIndex);
            display.BuddyParamID = "extAppMgr.MPKvalues";
            // The buddy index is always the other display's parameter index, mirroring paramIndex.
            display.BuddyParamIndex = buddyParamIndex;
        }

        #endregion // Beltara Display Helpers
        private void UpdateSignalConditionCheckBox(string propertyName)
        {
            // This is an unboxing cast, so the stored value must be a bool. A null value throws
            // NullReferenceException and any other type throws InvalidCastException.
            m_objfilterCurrentCheckBox.Checked = (bool)GetConfiguration(propertyName);
        }
        protected void SetSignalConditionCheckBoxCheckBox(string propertyName)
        {
            UpdateSignalConditionCheckBox(propertyName);
        }

        #endregion // General Helper Methods

        #region Event Handlers

        private void m_objEditorButton_Click(object sender, EventArgs e)
        {
        }

        private void m_objOverlayButton_Click(object sender, EventArgs e)
        {
        }

        private void m_filterCurrentCheckBox_Click(object sender, EventArgs e)
        {
            // Stores the checkbox state as a boxed bool, which is the form
            // UpdateSignalConditionCheckBox expects when it reads the key back.
            this.SetConfiguration("FilterCurrent", (object)m_objfilterCurrentCheckBox.Checked);
        }

        private void m_objEnableCheckBox_Click(object sender, EventArgs e)
        {
        }

        protected virtual void HandleBeltaraDropDownChange(Object pobjParent, string p_strValue)
        {
            DebugTracer.WriteDebug("OptionsUserControl", "m_UnitsDropDown_ChangeString", " dropdown value changed value :" + p_strValue);
            // This handler only stores the chosen item text and does not change display visibility
            // itself. Visibility changes in SetEdgeSourceUnitValue, which HandlePropertyChanged
            // calls for this key.
            SetConfiguration(PROP_EDGE_SOURCE_UNIT, p_strValue);
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Property changes may arrive on another thread. The handler re-queues itself with
            // BeginInvoke and returns, so the switch below runs asynchronously on the control's
            // own thread.
            if (InvokeRequired)
            {
                MethodInvoker invoker = delegate()
                {
                    this.HandlePropertyChanged(sender, e);
                };

                this.BeginInvoke(invoker);
                return;
            }
            string propName = e.PropertyName;
            // The value is read back from the store by name, not taken from the event args. A null
            // value skips every case, so clearing a key leaves the display showing its previous
            // value.
            object objVal = this.mMeasurementConfiguration.GetProperty(propName);
            if (objVal != null)
            {
                switch (propName)
                {
                    case PROP_EDGE_SOURCE_UNIT:
                        string sourceUnitVal = Convert.ToString(objVal);
                        SetEdgeSourceUnitValue(sourceUnitVal);
                        break;
                    case PROP_REFLEVEL_ABSOLUTE:
                        double absRefLvlval = Convert.ToDouble(objVal);
                        SetRefBeltaraDisplayValueAbs(absRefLvlval);
                        break;
                    case PROP_REFLEVEL_PERCENT:
                        double percRefLvlval = Convert.ToDouble(objVal);
                        SetRefBeltaraDisplayValuePercent(percRefLvlval);
                        break;
                    case PROP_HYSTERESIS_PERCENT:
                        double hysPercntval = Convert.ToDouble(objVal);
                        SetHysBeltaraDisplayValuePercent(hysPercntval);
                        break;
                    case PROP_HYSTERESIS_ABSOLUTE:
                        double hysAbsval = Convert.ToDouble(objVal);
                        SetHysBeltaraDisplayValueAbs(hysAbsval);
                        break;
                    case "FilterCurrent":
                        // Unlike the numeric cases, which convert objVal, this case rereads the
                        // key through GetConfiguration and unboxes it as bool.
                        UpdateSignalConditionCheckBox(e.PropertyName);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// This is wired to each display's ChangeValue event in UpdateBeltaraDisplay. Nothing is
        /// saved when either argument is null, when the display has no UIParamID, when the typed
        /// text is empty, when Tag is not an MPKModel, or when the sender is not one of the four
        /// display fields.
        /// </summary>
        protected virtual void HandleBeltaraDisplayChangeValue(Object parent, Object objValue)
        {
            if (parent != null && objValue != null)
            {
                BeltaraDisplay parentControl = (BeltaraDisplay)parent;
                // objValue must be a string or this cast throws. Its text is only checked for
                // being non-empty; the number actually saved is the model's Value from Tag,
                // converted to double.
                string userValue = (string)objValue;

                if (parentControl.UIParamID != null && parentControl.UIParamID.Length > 0 && userValue.Length > 0)
                {
                    MPKModel mpk = parentControl.Tag as MPKModel;
                    string configuration = null;
                    double value = 0;
                    if (mpk != null)
                    {
                        if (parentControl == m_refLevelBeltaraDisplayPercent)
                        {
                            value = Convert.ToDouble(mpk.Value);
                            configuration = PROP_REFLEVEL_PERCENT;
                            SetConfiguration(configuration, value);
                        }
                        else if (parentControl == m_refLevelBeltaraDisplayAbs)
                        {
                            value = Convert.ToDouble(mpk.Value);
                            configuration = PROP_REFLEVEL_ABSOLUTE;
                            SetConfiguration(configuration, value);
                        }
                        else if (parentControl == m_hysBeltaraDisplayPercent)
                        {
                            configuration = PROP_HYSTERESIS_PERCENT;
                            value = Convert.ToDouble(mpk.Value);
                            SetConfiguration(configuration, value);

                        }
                        else if (parentControl == m_hysBeltaraDisplayAbs)
                        {
                            configuration = PROP_HYSTERESIS_ABSOLUTE;
                            value = Convert.ToDouble(mpk.Value);
                            SetConfiguration(configuration, value);
                        }
                    }
                }
            }
        }

        #endregion // Event Handlers

        #region BeltaraDisplay Setup Methods
        protected virtual void UpdateRefLevelBeltaraDisplay()
        {
            // The absolute reference level spans -5990 to 5990 V in steps of 0.0001. The
            // percentage reference level spans 1 to 99 % in steps of 0.1.
            UpdateBeltaraDisplay(m_refLevelBeltaraDisplayAbs, mpkModelRefAbs, -5990, 5990, 0.0001, "V", PROP_REFLEVEL_ABSOLUTE);
            UpdateBeltaraDisplay(m_refLevelBeltaraDisplayPercent, mpkModelRefPercnt, 1, 99, 0.1, "%", PROP_REFLEVEL_PERCENT);
        }
        protected virtual void UpdateHysBeltaraDisplay()
        {
            // Absolute hysteresis spans 0 to 3000 V in steps of 0.001; percentage hysteresis spans
            // 1 to 50 % in whole steps.
            UpdateBeltaraDisplay(m_hysBeltaraDisplayAbs, mpkModelHysAbs, 0, 3000, 0.001, "V", PROP_HYSTERESIS_ABSOLUTE);
            UpdateBeltaraDisplay(m_hysBeltaraDisplayPercent, mpkModelHysPercnt, 1, 50, 1, "%", PROP_HYSTERESIS_PERCENT);
        }
        /// <summary>
        /// Configures the model first, then loads the stored value into it so Process formats that
        /// value rather than the model's default. A missing key leaves the model's current value.
        /// The model is kept in the display's Tag, which is where HandleBeltaraDisplayChangeValue
        /// looks for it. Each call adds another ChangeValue subscription, so it runs once per
        /// display, as the constructor does.
        /// </summary>
        private void UpdateBeltaraDisplay(BeltaraDisplay display, MPKModel mpk, double min, double max, double resolution, string units, string configuration)
        {
            mpk.Min = min;
            mpk.Max = max;
            mpk.CoarseResolution = resolution;
            mpk.Units = units;
            mpk.IsFineResolution = true;

            object res = GetConfiguration(configuration);
            if (res != null)
            {
                double val = Convert.ToDouble(res);
                mpk.Value = val;
            }
            // These MinValue and MaxValue strings come from the model's own formatting and replace
            // the values set in InitializeComponent.
            display.MinValue = mpk.ConstructMinMaxWithUnits(mpk.Min);
            display.MaxValue = mpk.ConstructMinMaxWithUnits(mpk.Max);
            display.Tag = mpk;
            display.UICurrentStringValue = mpk.Process();
            display.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);

        }
        #endregion // BeltaraDisplay Setup Methods

        #region Edge Source UI Methods

        #region Edge Condition and Time Displays
        protected void SetHysBeltaraDisplayValuePercent(double freqvalue)
        {
            // Formatting goes through the matching model, so the text follows that model's units
            // and resolution.
            m_hysBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelHysPercnt.ProcessValue(freqvalue);
        }
        protected void SetRefBeltaraDisplayValuePercent(double freqvalue)
        {
            m_refLevelBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelRefPercnt.ProcessValue(freqvalue);
        }
        protected void SetHysBeltaraDisplayValueAbs(double freqvalue)
        {
            m_hysBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelHysAbs.ProcessValue(freqvalue);
        }
        protected void SetRefBeltaraDisplayValueAbs(double freqvalue)
        {
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelRefAbs.ProcessValue(freqvalue);
        }

        #endregion // Edge Condition and Time Displays

        #region Edge Source DropDown

        protected void SetEdgeSourceUnitValue(String unit)
        {
            // For example, "Absolute" gives index 1, which shows the absolute pair and selects
            // item 1. An unknown unit gives -1, which leaves visibility unchanged while the
            // selection falls back to item 0.
            int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, unit);
            HandleBeltaraDisplayVisibility(index);
            m_edgeSourceUnitsDropDown.SelectedIndex = (index > -1) ? index : 0;
        }

        //Edge Source unit Beltara Dropdown
        protected int FindItemInDropDown(BeltaraDropDown p_dropDown, String p_findItem)
        {
            // A linear search that returns the first exact, case-sensitive match. It returns -1
            // when the list is empty or nothing matches, including when the search text is null.
            string[] items = p_dropDown.Items;
            int index = -1;
            for (int itemIndex = 0; itemIndex < items.Length; itemIndex++)
            {
                if (items[itemIndex].Equals(p_findItem))
                {
                    index = itemIndex;
                    break;
                }
            }
            return index;
        }

        #endregion // Edge Source DropDown

        #endregion // Edge Source UI Methods

        /// <summary>
        /// The index mapping follows the Items order set in InitializeComponent, "Percentage" then
        /// "Absolute", so reordering Items would swap which pair shows. Any other index changes
        /// nothing.
        /// </summary>
        protected virtual void HandleBeltaraDisplayVisibility(int index)
        {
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

        private IContainer components;

        #region Helper Methods
        protected void EnableAbsBeltaraDisplays()
        {
            // Each Enable or Disable helper touches both displays of one unit, which keeps the
            // reference level and the hysteresis shown in the same unit.
            this.m_refLevelBeltaraDisplayAbs.Enabled = true;
            this.m_refLevelBeltaraDisplayAbs.Visible = true;
            this.m_hysBeltaraDisplayAbs.Enabled = true;
            this.m_hysBeltaraDisplayAbs.Visible = true;

        }
        protected virtual void DisablePercentageBeltaraDisplays()
        {
            this.m_hysBeltaraDisplayPercent.Enabled = false;
            this.m_hysBeltaraDisplayPercent.Visible = false;
            this.m_refLevelBeltaraDisplayPercent.Enabled = false;
            this.m_refLevelBeltaraDisplayPercent.Visible = false;
        }

        protected virtual void EnablePercentageBeltaraDisplays()
        {
            this.m_hysBeltaraDisplayPercent.Enabled = true;
            this.m_hysBeltaraDisplayPercent.Visible = true;
            this.m_refLevelBeltaraDisplayPercent.Enabled = true;
            this.m_refLevelBeltaraDisplayPercent.Visible = true;
        }

        protected void DisableAbsBeltaraDisplays()
        {
            this.m_refLevelBeltaraDisplayAbs.Enabled = false;
            this.m_refLevelBeltaraDisplayAbs.Visible = false;
            this.m_hysBeltaraDisplayAbs.Enabled = false;
            this.m_hysBeltaraDisplayAbs.Visible = false;
        }
        #endregion // Helper Methods

        #region Class Members
        protected MPKModel mpkModelRefAbs;
        protected MPKModel mpkModelRefPercnt;
        protected MPKModel mpkModelHysAbs;
        protected MPKModel mpkModelHysPercnt;
        #endregion // Class Members

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on explicit disposal, and the base class
            // then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The percentage and absolute displays of each setting
        /// share a location, (10, 78) for the reference level and (10, 145) for hysteresis, so only
        /// one of each pair should be visible at a time. The order of the drop-down Items sets the
        /// indices that HandleBeltaraDisplayVisibility(int) relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_objMaskLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objEditorButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objUtilityLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objOverlayButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_edgeSourceUnitsDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_refLevelBeltaraDisplayPercent = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_hysBeltaraDisplayPercent = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_refLevelBeltaraDisplayAbs = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_hysBeltaraDisplayAbs = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.m_objfilterCurrentCheckBox = new System.Windows.Forms.CheckBox();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_edgeSourceUnitsDropDown);
            this.mMainPanel.Controls.Add(this.m_refLevelBeltaraDisplayPercent);
            this.mMainPanel.Controls.Add(this.m_hysBeltaraDisplayPercent);
            this.mMainPanel.Controls.Add(this.m_refLevelBeltaraDisplayAbs);
            this.mMainPanel.Controls.Add(this.m_hysBeltaraDisplayAbs);
            this.mMainPanel.Controls.Add(this.m_objMaskLabel);
            this.mMainPanel.Controls.Add(this.m_objEditorButton);
            this.mMainPanel.Controls.Add(this.m_objUtilityLabel);
            this.mMainPanel.Controls.Add(this.m_objOverlayButton);
            this.mMainPanel.Controls.Add(this.m_objBeltaraLine1);
            this.mMainPanel.Controls.Add(this.m_objBeltaraLine2);
            this.mMainPanel.Controls.Add(this.m_objfilterCurrentCheckBox);
            this.mMainPanel.Controls.Add(this.m_objEnableCheckBox);
            // 
            // m_objMaskLabel
            // 
            this.m_objMaskLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objMaskLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objMaskLabel.Location = new System.Drawing.Point(25, 30);
            this.m_objMaskLabel.Name = "m_objMaskLabel";
            this.m_objMaskLabel.Size = new System.Drawing.Size(80, 20);
            this.m_objMaskLabel.TabIndex = 42;
            this.m_objMaskLabel.Text = "Mask";
            // 
            // m_objEditorButton
            // 
            this.m_objEditorButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objEditorButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.SWITCH;
            this.m_objEditorButton.ButtonText = "Editor";
            this.m_objEditorButton.Caption = "";
            this.m_objEditorButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objEditorButton.Location = new System.Drawing.Point(5, 60);
            this.m_objEditorButton.Name = "m_objEditorButton";
            this.m_objEditorButton.Size = new System.Drawing.Size(80, 30);
            this.m_objEditorButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ALL_PROC;
            this.m_objEditorButton.TabIndex = 44;
            this.m_objEditorButton.Text = "PWR:Config:MaskEditor:Button";
            this.m_objEditorButton.UICurrentStringValue = null;
            this.m_objEditorButton.UIParamID = null;
            this.m_objEditorButton.UIParamIndex = 0;
            this.m_objEditorButton.VectorImageSource = null;
            this.m_objEditorButton.Click += new System.EventHandler(this.m_objEditorButton_Click);
            // 
            // m_objUtilityLabel
            // 
            this.m_objUtilityLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objUtilityLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objUtilityLabel.Location = new System.Drawing.Point(25, 125);
            this.m_objUtilityLabel.Name = "m_objUtilityLabel";
            this.m_objUtilityLabel.Size = new System.Drawing.Size(80, 30);
            this.m_objUtilityLabel.TabIndex = 46;
            this.m_objUtilityLabel.Text = "Utility";
            // 
            // m_objOverlayButton
            // 
            this.m_objOverlayButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objOverlayButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.SWITCH;
            this.m_objOverlayButton.ButtonText = "Overlay";
            this.m_objOverlayButton.Caption = "";
            this.m_objOverlayButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objOverlayButton.Location = new System.Drawing.Point(5, 165);
            this.m_objOverlayButton.Name = "m_objOverlayButton";
            this.m_objOverlayButton.Size = new System.Drawing.Size(80, 30);
            this.m_objOverlayButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ALL_PROC;
            this.m_objOverlayButton.TabIndex = 47;
            this.m_objOverlayButton.Text = "PWR:Config:Utility:Overlay:Button";
            this.m_objOverlayButton.UICurrentStringValue = null;
            this.m_objOverlayButton.UIParamID = null;
            this.m_objOverlayButton.UIParamIndex = 0;
            this.m_objOverlayButton.VectorImageSource = null;
            this.m_objOverlayButton.Click += new System.EventHandler(this.m_objOverlayButton_Click);
            // 
            // m_objBeltaraLine1
            // 
            this.m_objBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_objBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.m_objBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.BRIGHTLINE;
            this.m_objBeltaraLine1.Location = new System.Drawing.Point(127, 19);
            this.m_objBeltaraLine1.Name = "m_objBeltaraLine1";
            this.m_objBeltaraLine1.Size = new System.Drawing.Size(1, 165);
            this.m_objBeltaraLine1.SQEName = "";
            this.m_objBeltaraLine1.TabIndex = 21;
            // 
            // m_edgeSourceUnitsDropDown
            // 
            this.m_edgeSourceUnitsDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeSourceUnitsDropDown.Caption = "Units";
            this.m_edgeSourceUnitsDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.STRING;
            this.m_edgeSourceUnitsDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeSourceUnitsDropDown.GrayedItems = null;
            this.m_edgeSourceUnitsDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_edgeSourceUnitsDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.STRING;
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(27, 10);
            this.m_edgeSourceUnitsDropDown.Name = "unitsDropDown";
            this.m_edgeSourceUnitsDropDown.SelectedIndex = 0;
            this.m_edgeSourceUnitsDropDown.ShowGrayedListItems = true;
            this.m_edgeSourceUnitsDropDown.Size = new System.Drawing.Size(120, 50);
            this.m_edgeSourceUnitsDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NONE;
            this.m_edgeSourceUnitsDropDown.TabIndex = 0;
            this.m_edgeSourceUnitsDropDown.Text = "Units";
            this.m_edgeSourceUnitsDropDown.UICurrentEnum = 0L;
            this.m_edgeSourceUnitsDropDown.UICurrentEnumIndex = 0L;
            this.m_edgeSourceUnitsDropDown.UICurrentNumericValue = null;
            this.m_edgeSourceUnitsDropDown.UICurrentStringValue = null;
            this.m_edgeSourceUnitsDropDown.UIParamID = null;
            this.m_edgeSourceUnitsDropDown.UIParamIndex = -1;
            this.m_edgeSourceUnitsDropDown.ValueItems = null;
            this.m_edgeSourceUnitsDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleBeltaraDropDownChange);
            // 
            // m_refLevelBeltaraDisplayPercent
            // 
            this.m_refLevelBeltaraDisplayPercent.AppControl = true;
            this.m_refLevelBeltaraDisplayPercent.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplayPercent.BuddyISDBPrecisionFormat = "";
            this.m_refLevelBeltaraDisplayPercent.Caption = "Edge RefLevel";
            this.m_refLevelBeltaraDisplayPercent.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ENUM;
            this.m_refLevelBeltaraDisplayPercent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refLevelBeltaraDisplayPercent.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplayPercent.ISDBPrecisionFormat = "";
            this.m_refLevelBeltaraDisplayPercent.Location = new System.Drawing.Point(10, 78);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = "99";
            this.m_refLevelBeltaraDisplayPercent.MinValue = "1";
            this.m_refLevelBeltaraDisplayPercent.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ISDB;
            this.m_refLevelBeltaraDisplayPercent.Name = "refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplayPercent.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.KEYPAD;
            this.m_refLevelBeltaraDisplayPercent.Size = new System.Drawing.Size(120, 50);
            this.m_refLevelBeltaraDisplayPercent.TabIndex = 28;
            this.m_refLevelBeltaraDisplayPercent.Text = "PWR:Config:Units:RefLevelPercent:BeltaraDisplay";
            this.m_refLevelBeltaraDisplayPercent.UICurrentStringValue = "50";
            this.m_refLevelBeltaraDisplayPercent.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_refLevelBeltaraDisplayAbs
            // 
            this.m_refLevelBeltaraDisplayAbs.AppControl = true;
            this.m_refLevelBeltaraDisplayAbs.BackColor = System.Drawing.Color.Transparent;
            this.m_refLevelBeltaraDisplayAbs.BuddyISDBPrecisionFormat = "";
            this.m_refLevelBeltaraDisplayAbs.Caption = "Ref Level";
            this.m_refLevelBeltaraDisplayAbs.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ENUM;
            this.m_refLevelBeltaraDisplayAbs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_refLevelBeltaraDisplayAbs.IncDecButtonEnable = false;
            this.m_refLevelBeltaraDisplayAbs.ISDBPrecisionFormat = "";
            this.m_refLevelBeltaraDisplayAbs.Location = new System.Drawing.Point(10, 78);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = "5990";
            this.m_refLevelBeltaraDisplayAbs.MinValue = "-5990";
            this.m_refLevelBeltaraDisplayAbs.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.ISDB;
            this.m_refLevelBeltaraDisplayAbs.Name = "refLevelBeltaraDisplay";
            this.m_refLevelBeltaraDisplayAbs.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.KEYPAD;
            this.m_refLevelBeltaraDisplayAbs.Size = new System.Drawing.Size(120, 50);
            this.m_refLevelBeltaraDisplayAbs.TabIndex = 28;
            this.m_refLevelBeltaraDisplayAbs.Text = "PWR:Config:Units:RefLevelAbs:BeltaraDisplay";
            this.m_refLevelBeltaraDisplayAbs.UICurrentStringValue = "0";
            this.m_refLevelBeltaraDisplayAbs.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_hysBeltaraDisplayPercent
            // 
            this.m_hysBeltaraDisplayPercent.AppControl = true;
            this.m_hysBeltaraDisplayPercent.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplayPercent.BuddyISDBPrecisionFormat = "";
            this.m_hysBeltaraDisplayPercent.Caption = "Hysteresis";
            this.m_hysBeltaraDisplayPercent.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ENUM;
            this.m_hysBeltaraDisplayPercent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hysBeltaraDisplayPercent.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplayPercent.ISDBPrecisionFormat = "";
            this.m_hysBeltaraDisplayPercent.Location = new System.Drawing.Point(10, 145);
            this.m_hysBeltaraDisplayPercent.MaxValue = "50";
            this.m_hysBeltaraDisplayPercent.MinValue = "1";
            this.m_hysBeltaraDisplayPercent.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.APPMGR;
            this.m_hysBeltaraDisplayPercent.Name = "hysBeltaraDisplay";
            this.m_hysBeltaraDisplayPercent.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.KEYPAD;
            this.m_hysBeltaraDisplayPercent.Size = new System.Drawing.Size(120, 50);
            this.m_hysBeltaraDisplayPercent.TabIndex = 29;
            this.m_hysBeltaraDisplayPercent.Text = "PWR:Config:Units:HysteresisPercent:BeltaraDisplay";
            this.m_hysBeltaraDisplayPercent.UICurrentStringValue = "5";
            this.m_hysBeltaraDisplayPercent.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_hysBeltaraDisplayAbs
            // 
            this.m_hysBeltaraDisplayAbs.AppControl = true;
            this.m_hysBeltaraDisplayAbs.BackColor = System.Drawing.Color.Transparent;
            this.m_hysBeltaraDisplayAbs.BuddyISDBPrecisionFormat = "";
            this.m_hysBeltaraDisplayAbs.Caption = "Hysteresis";
            this.m_hysBeltaraDisplayAbs.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ENUM;
            this.m_hysBeltaraDisplayAbs.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hysBeltaraDisplayAbs.IncDecButtonEnable = false;
            this.m_hysBeltaraDisplayAbs.ISDBPrecisionFormat = "";
            this.m_hysBeltaraDisplayAbs.Location = new System.Drawing.Point(10, 145);
            this.m_hysBeltaraDisplayAbs.MaxValue = "3000";
            this.m_hysBeltaraDisplayAbs.MinValue = "0";
            this.m_hysBeltaraDisplayAbs.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.APPMGR;
            this.m_hysBeltaraDisplayAbs.Name = "hysBeltaraDisplay";
            this.m_hysBeltaraDisplayAbs.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.KEYPAD;
            this.m_hysBeltaraDisplayAbs.Size = new System.Drawing.Size(120, 50);
            this.m_hysBeltaraDisplayAbs.TabIndex = 29;
            this.m_hysBeltaraDisplayAbs.Text = "PWR:Config:Units:HysteresisAbs:BeltaraDisplay";
            this.m_hysBeltaraDisplayAbs.UICurrentStringValue = "0";
            this.m_hysBeltaraDisplayAbs.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_objBeltaraLine2
            // 
            this.m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.BRIGHTLINE;
            this.m_objBeltaraLine2.Location = new System.Drawing.Point(250, 19);
            this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
            this.m_objBeltaraLine2.Size = new System.Drawing.Size(1, 165);
            this.m_objBeltaraLine2.SQEName = "";
            this.m_objBeltaraLine2.TabIndex = 21;
            // 
            // m_objfilterCurrentCheckBox
            // 
            this.m_objfilterCurrentCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objfilterCurrentCheckBox.Location = new System.Drawing.Point(190, 35);
            this.m_objfilterCurrentCheckBox.Name = "m_filterCurrentCheckBox";
            this.m_objfilterCurrentCheckBox.TabIndex = 45;
            this.m_objfilterCurrentCheckBox.Text = "Filter Current";
            this.m_objfilterCurrentCheckBox.Click += new System.EventHandler(this.m_filterCurrentCheckBox_Click);
            // 
            // m_objEnableCheckBox
            // 
            this.m_objEnableCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_objEnableCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objEnableCheckBox.Location = new System.Drawing.Point(150, 116);
            this.m_objEnableCheckBox.Name = "m_objEnableCheckBox";
            this.m_objEnableCheckBox.Size = new System.Drawing.Size(315, 161);
            this.m_objEnableCheckBox.TabIndex = 62;
            this.m_objEnableCheckBox.Text = "Enable Gating";
            this.m_objEnableCheckBox.Click += new System.EventHandler(this.m_objEnableCheckBox_Click);
            // 
            // OptionsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OptionsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
