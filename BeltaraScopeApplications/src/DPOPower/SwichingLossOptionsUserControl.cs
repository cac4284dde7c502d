/*
 * Builds the switching-loss options panel on the shared options base and keeps two added
 * checkboxes and the reference controls in step with the configuration. The configuration
 * constructor shows the units drop-down and the current-filter checkbox and switches from absolute
 * to percentage displays. It creates the Signal Condition and Log Switching Cycles checkboxes,
 * then loads their state and the auto-levelling lock. User clicks write back through
 * SetConfiguration, and HandlePropertyChanged reads changed values back in.
 */
#region Namespace

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;

using Zalrotor.Scope.UI.CommonControls;
using PowerConstants = Beltara.Scope.Applications.DPOPower.PowerConstants;
using PowerData = Beltara.Scope.Applications.DPOPower.PowerData;
#endregion Namespace

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>Options for Switching Loss <see cref=" PWA " />.</summary>
    public class SwichingLossOptionsUserControl : OptionsUserControl
    {
        #region Class Constants
        /// <summary>Constant class component for <see cref=" SwichingLossOptionsUserControl " />.</summary>
        private const string CLASS_NAME = "SwichingLossOptionsUserControl";
        /// <summary>
        /// These values are copied into the CoarseResolution of the matching model in the two
        /// Update overrides. They are 10 and 1 for the hysteresis and reference-level percentage
        /// models, and 0.01 and 0.001 for their absolute models.
        /// </summary>
        private const double HystresisResolutionForPercentage = 10;
        private const double RefLevelResolutionForPercentage = 1;
        private const double RefLevelResolutionForAbsolute = 0.001;
        private const double HystresisResolutionForAbsolute = 0.01;
        #endregion Class Constants

        /// <summary>Check box for signal conditioning.</summary>
        protected System.Windows.Forms.CheckBox m_signalConditionCheckBox;

        /// <summary>Check box for logging switching cycles.</summary>
        protected System.Windows.Forms.CheckBox isLogRequiredCheckBox;

        #region constructors
        /// <summary>
        /// Initializes a new instance of the SwichingLossOptionsUserControl class.
        /// </summary>
        public SwichingLossOptionsUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SwichingLossOptionsUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public SwichingLossOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            InitControls();
        }
        #endregion constructors

        #region ClassMembers
        /// <summary>
        /// InitControls method.
        /// </summary>
        /// <returns>void.</returns>
        private void InitControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            m_objfilterCurrentCheckBox.Enabled = true;
            m_objfilterCurrentCheckBox.Visible = true;

            DisableAbsBeltaraDisplays();
            EnablePercentageBeltaraDisplays();

            // Creation has to come first, because UpdateSignalConditionCheckBox, SetAutoLevelling
            // and SetIsLogRequired all dereference the checkbox fields it assigns.
            CreateSignalConditionCheckBox();
            UpdateSignalConditionCheckBox("SignalCondition");

            // Applied after creation, so the lock can also reach m_signalConditionCheckBox.
            SetAutoLevelling();
            SetIsLogRequired();
        }

        /// <summary>
        /// Lets the base refresh its controls, then applies the auto-levelling lock last. That way
        /// the reference controls end up enabled or disabled according to the current
        /// IsAutoLevelled value.
        /// </summary>
        public override void UpdateAllTheControls()
        {
            base.UpdateAllTheControls();
            SetAutoLevelling();
        }

        /// <summary>
        /// Enables the units drop-down, both reference-level displays, the current-filter checkbox
        /// and the Signal Condition checkbox together. DisableRefControls mirrors this exactly, so
        /// a control added to one method must also be added to the other.
        /// </summary>
        private void EnableRefControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_refLevelBeltaraDisplayPercent.Enabled = true;
            m_refLevelBeltaraDisplayAbs.Enabled = true;
            m_objfilterCurrentCheckBox.Enabled = true;
            m_signalConditionCheckBox.Enabled = true;
        }

        private void DisableRefControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = false;
            m_refLevelBeltaraDisplayPercent.Enabled = false;
            m_refLevelBeltaraDisplayAbs.Enabled = false;
            m_objfilterCurrentCheckBox.Enabled = false;
            m_signalConditionCheckBox.Enabled = false;
        }

        /// <summary>
        /// Locks the reference controls while IsAutoLevelled is true and unlocks them when it is
        /// false. The cast needs a boxed bool and throws on null or any other type.
        /// </summary>
        private void SetAutoLevelling()
        {
            if ((bool)GetConfiguration("IsAutoLevelled"))
            {                
                DisableRefControls();
            }
            else
            {                
                EnableRefControls();
            }
        }

        /// <summary>
        /// Copies the IsLogRequired flag into the checkbox; for example, false leaves it unchecked.
        /// Setting Checked from code raises CheckedChanged, not Click, so the value is not written
        /// back.
        /// </summary>
        private void SetIsLogRequired()
        {
            if ((bool)GetConfiguration("IsLogRequired"))
            {
                this.isLogRequiredCheckBox.Checked = true;
            }
            else
            {
                this.isLogRequiredCheckBox.Checked = false;
            }
        }
        /// <summary>To create SignalCondition CheckBox.</summary>
        /// <returns>void.</returns>
        private void CreateSignalConditionCheckBox()
        {
            // Builds both checkboxes in code and adds them to the base's main panel. Both sit at x
            // 190, with the log checkbox above the signal one (y 57 versus 78).
            try
            {
                this.m_signalConditionCheckBox = new System.Windows.Forms.CheckBox();
                this.m_signalConditionCheckBox.AutoSize = true;
                this.m_signalConditionCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
                this.m_signalConditionCheckBox.Location = new System.Drawing.Point(190, 78);
                this.m_signalConditionCheckBox.Name = "m_signalConditionCheckBox";
                this.m_signalConditionCheckBox.TabIndex = 45;
                this.m_signalConditionCheckBox.Text = "Signal Condition";               
                // Click is handled rather than CheckedChanged, so only user clicks reach
                // SetConfiguration. Updates made from the configuration do not echo back.
                this.m_signalConditionCheckBox.Click += new EventHandler(SignalConditionCheckBox_Click);
                this.mMainPanel.Controls.Add(this.m_signalConditionCheckBox);

                this.isLogRequiredCheckBox = new System.Windows.Forms.CheckBox();
                this.isLogRequiredCheckBox.AutoSize = true;
                this.isLogRequiredCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
                this.isLogRequiredCheckBox.Location = new System.Drawing.Point(190, 57);
                this.isLogRequiredCheckBox.Name = "isLogRequiredCheckBox";
                this.isLogRequiredCheckBox.TabIndex = 45;
                this.isLogRequiredCheckBox.Text = "Log Switching Cycles";
                this.isLogRequiredCheckBox.Click += new EventHandler(IsLogRequiredCheckBox_Click);
                this.mMainPanel.Controls.Add(this.isLogRequiredCheckBox);

            }
            catch (Exception err)
            {
                // The exception is only traced with its stack trace and is not rethrown.
                // InitControls then carries on with whichever checkbox fields were assigned.
                System.Diagnostics.Trace.WriteLine(err.StackTrace);
            }
        }

        /// <summary>To Update RefLevelBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            base.UpdateRefLevelBeltaraDisplay();
            mpkModelRefAbs.Min = -5990d;
            mpkModelRefAbs.Max = 5990d;
            // This panel also sets coarse resolutions from the class constants before each Value.
            // Both configured values must be boxed doubles, or the cast throws.
            mpkModelRefAbs.CoarseResolution = RefLevelResolutionForAbsolute;
            mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");
            mpkModelRefPercnt.Min = 1d;
            mpkModelRefPercnt.Max = 99d;
            mpkModelRefPercnt.CoarseResolution = RefLevelResolutionForPercentage;
            mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // Then, update the actual Ref Level BeltaraDisplay
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            m_refLevelBeltaraDisplayAbs.MinValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Min);
            m_refLevelBeltaraDisplayAbs.MaxValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Max);
            m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
            m_refLevelBeltaraDisplayPercent.MinValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Min);
            m_refLevelBeltaraDisplayPercent.MaxValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Max);
        }

        /// <summary>To Update HysBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateHysBeltaraDisplay()
        {
            base.UpdateHysBeltaraDisplay();

            // First update the HysteresisModels
            mpkModelHysAbs.Min = 0d;
            mpkModelHysAbs.Max = 3000d;
            // Hysteresis bounds and resolutions are replaced, but Value is not, so the models keep
            // the values they already hold.
            mpkModelHysAbs.CoarseResolution = HystresisResolutionForAbsolute;
            mpkModelHysPercnt.Min = 1d;
            mpkModelHysPercnt.Max = 50d;
            mpkModelHysPercnt.CoarseResolution = HystresisResolutionForPercentage;

            // Then, update the actual Hys
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #endregion ClassMembers
    
        /// <summary>
        /// Signal Condition Click Event Handler for OptionsDropdown
        /// </summary>
        /// <param name="sender">obj</param>
        /// <param name="e">event</param>
        private void SignalConditionCheckBox_Click(object sender, System.EventArgs e)
        {
            // When Click fires after a user click, the box has already toggled, so the new state
            // is what gets stored.
            this.SetConfiguration("SignalCondition", m_signalConditionCheckBox.Checked);
        }

        /// <summary>
        /// Writes the log checkbox state into IsLogRequired, the same flag SetIsLogRequired reads.
        /// </summary>
        private void IsLogRequiredCheckBox_Click(object sender, System.EventArgs e)
        {
            this.SetConfiguration("IsLogRequired", isLogRequiredCheckBox.Checked);
        }

        /// <summary>
        /// Lets the base handle the change first, then refreshes this panel's own controls for the
        /// three properties it owns. Any other property name falls to default and is ignored here.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);
            switch (e.PropertyName)
            {
                case "SignalCondition":
                    this.UpdateSignalConditionCheckBox(e.PropertyName);
                    break;
                case "IsLogRequired":
                    this.UpdateIsLogRequiredCheckBox(e.PropertyName);
                    break;

                // A change to IsAutoLevelled locks or unlocks the reference controls immediately,
                // not only on the next UpdateAllTheControls.
                case "IsAutoLevelled":
                    this.SetAutoLevelling();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the named flag, here SignalCondition, straight into the checkbox. It needs the
        /// checkbox already created and a boxed bool stored under that name.
        /// </summary>
        private void UpdateSignalConditionCheckBox(string propertyName)
        {
            m_signalConditionCheckBox.Checked = (bool)GetConfiguration(propertyName);
        }

        /// <summary>
        /// Follows the same pattern as UpdateSignalConditionCheckBox, for IsLogRequired.
        /// SetIsLogRequired does the same job with a fixed property name.
        /// </summary>
        private void UpdateIsLogRequiredCheckBox(string propertyName)
        {
            isLogRequiredCheckBox.Checked = (bool)GetConfiguration(propertyName);
        }

    }
}
