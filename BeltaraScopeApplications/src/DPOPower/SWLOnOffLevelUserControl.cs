/*
 * Extends the on/off level control with an auto-level checkbox and a help icon, moves the
 * inherited controls to new grid slots, and keeps the checkbox and the reference-level ABS
 * controls in step with the "AutoLevel" configuration property. Clicking the checkbox writes that
 * property. A property-change notification, or UpdateAllTheControls, reads it back and enables or
 * disables the ABS controls. Choosing a unit switches between the percentage displays and the
 * absolute displays.
 */
using System.Windows.Forms;
using System.Drawing;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.ComponentModel;

namespace Beltara.Scope.Applications.DPOPower
{
    public class SWLOnOffLevelUserControl : HiPowerFinderOnOffLevelUserControl
    {
        /// <summary>
        /// This key is used for reading the configuration, writing it, and matching property-change
        /// notifications, so all three stay tied to one property.
        /// </summary>
        private const string AutoLevelPropertyName = "AutoLevel";
        protected CheckBox isAutolevelsCheckBox;
        protected PictureBox msgPictureBox;
        /// <summary>
        /// The order matters: the checkbox must exist before SetAutoLevel sets its Checked state,
        /// and SetAutoLevel runs last so the initial state comes from the configuration.
        /// </summary>
        public SWLOnOffLevelUserControl(IConfiguration configutration) : base(configutration)
        {
            SetAutoHelp();
            InitializeAutoLevelsCheckBox();
            ResetOtherControlsPositions();
            SetAutoLevel();
        }

        /// <summary>
        /// The AutoLevel state is reapplied after the base refresh, so the ABS enable state that
        /// the base sets cannot override it.
        /// </summary>
        public override void UpdateAllTheControls()
        {
            base.UpdateAllTheControls();
            SetAutoLevel();
        }

        /// <summary>
        /// Each voltage pair and each current pair (percent and absolute) shares one slot, because
        /// HandleBeltaraDisplayVisibility enables only one display of each pair for a given unit.
        /// </summary>
        private void ResetOtherControlsPositions()
        {
            SetUserControlPosition(m_on_offLevelUnitsDropDown, 3, 1, 5, 2);

            SetUserControlPosition(m_voltageLevelBeltaraDisplayPercent, 3, 1, 5, 3);
            SetUserControlPosition(m_voltageLevelBeltaraDisplayAbs, 3, 1, 5, 3);

            SetUserControlPosition(m_currentLevelBeltaraDisplayPercent, 3, 1, 5, 4);
            SetUserControlPosition(m_currentLevelBeltaraDisplayAbs, 3, 1, 5, 4);

            SetUserControlPosition(m_on_offLevelDeviceDropDown, 7, 5, 5, 1);

            SetUserControlPosition(m_Math_Dest_DropDown, 7, 5, 7, 3);
            // After grid placement the math destination drop-down is moved a further 7 pixels
            // down.
            Point updatedLocation = m_Math_Dest_DropDown.Location;
            m_Math_Dest_DropDown.Location = new Point(updatedLocation.X, updatedLocation.Y + 7);

            SetUserControlPosition(mSchematicButton, 7, 5, 5, 4);

            asteriskForDeviceBeltaraLabel.Location = new Point(319, 22);
        }

        private void SetAutoHelp()
        {
            // The help image is loaded from the resources attached to this control type under the
            // key "icon_help".
            ComponentResourceManager helpMessageResources = new ComponentResourceManager(typeof(SWLOnOffLevelUserControl));
            this.msgPictureBox = new PictureBox();
            this.msgPictureBox.BackColor = Color.Transparent;
            this.msgPictureBox.Image = ((Image)(helpMessageResources.GetObject("icon_help")));
            this.msgPictureBox.Location = new Point(175, 25);
            this.msgPictureBox.Name = "msgPictureBox";
            this.msgPictureBox.Size = new Size(15, 15);
            this.msgPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.msgPictureBox.TabIndex = 1;
            this.msgPictureBox.TabStop = false;
            this.mMainPanel.Controls.Add(this.msgPictureBox);
            this.msgPictureBox.Visible = true;
            this.msgPictureBox.Enabled = true;
            // This raises the icon in the panel's z-order so that controls added earlier do not
            // cover it.
            this.msgPictureBox.BringToFront();
            this.msgPictureBox.Click += new System.EventHandler(this.On_msgPictureBox_Click);
        }

        private void InitializeAutoLevelsCheckBox()
        {
            this.isAutolevelsCheckBox = new CheckBox();
            this.isAutolevelsCheckBox.AutoSize = true;
            this.isAutolevelsCheckBox.Font = new Font("Arial", 9.0F, FontStyle.Bold);
            this.isAutolevelsCheckBox.Location = new Point(15, 25);
            this.isAutolevelsCheckBox.Name = "isAutolevelsCheckBox";
            this.isAutolevelsCheckBox.TabIndex = 45;
            this.isAutolevelsCheckBox.Text = "Autocalc loss without Vg";
            this.isAutolevelsCheckBox.Click += new System.EventHandler(this.IsAutolevelsCheckBox_Click);
            this.mMainPanel.Controls.Add(this.isAutolevelsCheckBox);
            // The checkbox starts unchecked; the SetAutoLevel call in the constructor then sets
            // the real value from the configuration.
            isAutolevelsCheckBox.Checked = false;
        }

        private void SetAutoLevel()
        {
            // The stored value must be a boxed bool, because a null or non-bool value makes this
            // cast throw.
            if ((bool) GetConfiguration(AutoLevelPropertyName))
            {
                this.DisableRefLevelABSControls();
                isAutolevelsCheckBox.Checked = true;
            }
            else
            {
                this.EnableRefLevelABSControls();
                isAutolevelsCheckBox.Checked = false;
            }
        }

        private void On_msgPictureBox_Click(object sender, System.EventArgs e)
        {
            SWLAutoLevelsMessage autoLevelsMessageDialog = new SWLAutoLevelsMessage();
            // Show is non-modal, so each click opens a further dialog without blocking the
            // control.
            autoLevelsMessageDialog.Show();
        }

        private void IsAutolevelsCheckBox_Click(object sender, System.EventArgs e)
        {
            // Clicks are ignored while bProcessEvents is false. This method only writes the
            // configuration; the ABS controls are updated in HandlePropertyChanged or
            // SetAutoLevel.
            if (sender != null && bProcessEvents)
            {
                bool selectedState = isAutolevelsCheckBox.Checked;
                DebugTracer.WriteDebug("TypeUserControl", "pfcCheckBox_Click", "Selected value: "+ selectedState.ToString());
                SetConfiguration(AutoLevelPropertyName, selectedState);
            }
        }

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // The base handles the notification first; the value is then read from
            // mMeasurementConfiguration rather than from the event. Unlike SetAutoLevel, this path
            // leaves the checkbox unchanged.
            base.HandlePropertyChanged(sender, e);
            object propertyValue = mMeasurementConfiguration.GetProperty(propertyName);
            if ((propertyValue != null) && (propertyName == AutoLevelPropertyName))
            {
                if ((bool)propertyValue)
                {
                    this.DisableRefLevelABSControls();
                }
                else
                {
                    this.EnableRefLevelABSControls();
                }
            }
        }

        protected override void SetOnOffLevelUnitValue(string unit)
        {
            // Example: a unit that is not in the list gives -1, which changes no display and falls
            // back to selecting item 0.
            int matchingItemIndex = FindItemInDropDown(m_on_offLevelUnitsDropDown, unit);
            HandleBeltaraDisplayVisibility(matchingItemIndex);
            m_on_offLevelUnitsDropDown.SelectedIndex = (matchingItemIndex > -1) ? matchingItemIndex : 0;
        }

        /// <summary>
        /// Index 0 selects the percentage displays and index 1 the absolute ones. Index 1 also
        /// disables the ABS reference-level controls whatever the AutoLevel value, and any other
        /// index changes nothing.
        /// </summary>
        private void HandleBeltaraDisplayVisibility(int index)
        {
            if (index == 0)
            {
                this.EnablePercentageBeltaraDisplays();
                this.DisableAbsBeltaraDisplays();
            }
            else if (index == 1)
            {
                this.EnableAbsBeltaraDisplays();
                this.DisablePercentageBeltaraDisplays();
                DisableRefLevelABSControls();
            }
        }
    }
}
