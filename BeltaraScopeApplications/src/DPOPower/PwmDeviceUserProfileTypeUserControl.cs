/*
 * A configuration-bound user control for PWM and switching-device settings. It shows the PWM type,
 * the device mode (Auto or User), the device type with its Rds(On) or Vce(Sat) value, and the Use
 * Profile and PFC flags. Reads run from configuration into the controls through the Update
 * methods, called by Initialize and by HandlePropertyChanged with bProcessEvents cleared. The
 * click and change handlers run the other way: they check that flag and call SetConfiguration. A
 * single MPKModel, kept in the display's Tag, holds the units, resolution and range for whichever
 * device type is active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots.SourceConfiguration;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;

using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class PwmDeviceUserProfileTypeUserControl : BaseUserControl
    {
        /// <summary>
        /// Same bounds as the literal minimum and maximum that UpdateDeviceTypeValueChange applies
        /// for each device type.
        /// </summary>
        public const double RdsOnMinValue = 0.000;
        public const double RdsOnMaxValue = 100.00;
        public const double VCESatMinValue = 0.001;
        public const double VCESatMaxValue = 100.00;

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PwmDeviceUserProfileTypeUserControl()
        {
            // Designer path: no MPKModel is created and Initialize is not run, so
            // m_rdsOnVceSatMpkModel stays null on this route.
            InitializeComponent();
        }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public PwmDeviceUserProfileTypeUserControl(IConfiguration config)
            : base(config)
        {
            InitializeComponent();

            // The model must exist before Initialize, because UpdateDeviceTypeValueChange writes
            // units, resolution and range into it.
            m_rdsOnVceSatMpkModel = new MPKModel();
            m_rdsOnVceSatMpkModel.CoarseResolution = 0.01;
            m_rdsOnVceSatMpkModel.IsFineResolution = true;
            // The display's Tag carries the model so that HandleBeltaraDisplayChangeValue can read
            // the entered value back from the sending display.
            m_rdsOnVceSatBeltaraDisplay.Tag = m_rdsOnVceSatMpkModel;

            SetPFCHelp();
            Initialize();
        }

        /// <summary>
        /// Adds a help icon beside the PFC check box at runtime, using the "icon_help" image from
        /// SWLOnOffLevelUserControl's resources; clicking it opens the gate-voltage recommendation.
        /// </summary>
        private void SetPFCHelp()
        {
            ComponentResourceManager res =
                               new ComponentResourceManager(typeof(SWLOnOffLevelUserControl));

            this.msgPictureBox = new System.Windows.Forms.PictureBox();

            this.msgPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.msgPictureBox.Image = ((System.Drawing.Image)(res.GetObject("icon_help")));
            // Placed just right of the asterisk label at (82,156) on the PFC check box row.
            this.msgPictureBox.Location = new System.Drawing.Point(91, 156);
            this.msgPictureBox.Name = "msgPictureBox";
            this.msgPictureBox.Size = new System.Drawing.Size(15, 15);
            this.msgPictureBox.SizeMode =
                     System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.msgPictureBox.TabIndex = 1;
            this.msgPictureBox.TabStop = false;
            this.mMainPanel.Controls.Add(this.msgPictureBox);
            this.msgPictureBox.Visible = true;
            this.msgPictureBox.Enabled = true;
            // Keeps the icon above the overlapping asterisk label and check box.
            this.msgPictureBox.BringToFront();
            this.msgPictureBox.Click +=
                         new EventHandler(On_msgPictureBox_Click);
        }

        private void Initialize()
        {
            try
            {
                // Cleared so that selections pushed into controls here do not echo back through
                // the handlers as SetConfiguration calls; the finally block restores it even if a
                // step throws.
                bProcessEvents = false;
                // Order matters: index 0 is MOSFET and index 1 is IGBT, matching the index mapping
                // in UpdateDeviceTypeValueChange. Any underscore in the IGBT name is shown as " /
                // ", so the change handler tests only for the MOSFET text and treats anything else
                // as IGBT.
                m_deviceTypeBeltaraDropDown.Items = new string[]
                    {PowerConstants.DeviceType.MOSFET.ToString(),
                     PowerConstants.DeviceType.IGBT.ToString().Replace("_"," / ")};
                m_deviceTypeBeltaraDropDown.SelectedIndex = 0;

                UpdatePWMType("PWMType");
                // UseProfile must be loaded before DeviceMode, because UpdateDeviceMode reads the
                // check box state that UpdateUseProfileStatus sets.
                UpdateUseProfileStatus("UseProfile");
                UpdatePFCStatus("PFC");
                UpdateDeviceMode("DeviceMode");
                UpdateDeviceTypeValueChange("DeviceType");
                SetAutoLevelling();
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining updates and is only traced.
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
            finally
            {
                bProcessEvents = true;
            }
        }

        /// <summary>
        /// While "IsAutoLevelled" is true the PFC check box is locked; its checked state is left as
        /// it was.
        /// </summary>
        private void SetAutoLevelling()
        {
            if ((bool)this.GetConfiguration("IsAutoLevelled"))
            {
                m_pfcCheckBox.Enabled = false;
            }
            else
            {
                m_pfcCheckBox.Enabled = true;

            }
        }

        private void On_msgPictureBox_Click(object sender, EventArgs e)
        {
            // Each click builds a new message window with the fixed gate-voltage text.
            SWLAutoLevelsMessage message = new SWLAutoLevelsMessage();

            message.message.Text = "Recommended to setup Gate-\nVoltage(Vg) in source configuration \nfor PFC Type Edge analysis.";

            message.ReduceSizeOfBox(2);
            message.Show();
        }
        #endregion

        #region Support methods
        /// <summary>
        /// Re-targets the shared model and display to the configured device type. For IGBT, the
        /// caption becomes "Vce(Sat)" in volts, with a 0.001 resolution, a range of 0.001 to 100,
        /// and the value taken from "VCeSat". For MOSFET, it becomes "Rds(On)" in ohms, with a 0.01
        /// resolution, a range of 0 to 100, and the value taken from "RdsOn".
        /// HandleBeltaraDisplayChangeValue picks its configuration key from these caption strings,
        /// so the two must stay in sync.
        /// </summary>
        private void UpdateDeviceTypeValueChange(string propertyName)
        {
            double minValue = 0.00;
            double maxValue = 0.00;
            double value = 0.00;
            PowerConstants.DeviceType deviceType =
                            (PowerConstants.DeviceType)this.GetConfiguration(propertyName);
            // Any device type other than MOSFET selects index 1.
            m_deviceTypeBeltaraDropDown.SelectedIndex = (deviceType == PowerConstants.DeviceType.MOSFET) ? 0 : 1;

            if (deviceType == PowerConstants.DeviceType.IGBT)
            {
                m_rdsOnVceSatBeltaraDisplay.Caption = "Vce(Sat)";
                m_rdsOnVceSatMpkModel.Units = "V";
                m_rdsOnVceSatMpkModel.CoarseResolution = 0.001;
                minValue = 0.001;
                maxValue = 100.00;
                value = (double)this.GetConfiguration("VCeSat");
            }
            else if (deviceType == PowerConstants.DeviceType.MOSFET)
            {
                m_rdsOnVceSatBeltaraDisplay.Caption = "Rds(On)";
                m_rdsOnVceSatMpkModel.Units = "ohm";
                m_rdsOnVceSatMpkModel.CoarseResolution = 0.01;
                minValue = 0.00;
                maxValue = 100;
                value = (double)this.GetConfiguration("RdsOn");
            }
            // If the type is neither MOSFET nor IGBT, the caption is unchanged and zero is used
            // for the range and the value.
            SetMinMaxValue(minValue, maxValue, value);
        }

        /// <summary>
        /// Pushes the range into the model first, then formats the display's limit strings and
        /// current value through that model, so both reflect the units set just before.
        /// </summary>
        private void SetMinMaxValue(double min, double max, double value)
        {
            m_rdsOnVceSatMpkModel.Min = min;
            m_rdsOnVceSatMpkModel.Max = max;
            m_rdsOnVceSatMpkModel.Value = value;
            m_rdsOnVceSatBeltaraDisplay.MinValue = m_rdsOnVceSatMpkModel.ConstructMinMaxWithUnits((m_rdsOnVceSatMpkModel.Min));
            m_rdsOnVceSatBeltaraDisplay.MaxValue = m_rdsOnVceSatMpkModel.ConstructMinMaxWithUnits((m_rdsOnVceSatMpkModel.Max));
            m_rdsOnVceSatBeltaraDisplay.UICurrentStringValue = m_rdsOnVceSatMpkModel.ProcessValue(value);
        }

        /// <summary>
        /// Use Profile swaps the numeric display for the Setup button. Auto mode then hides both
        /// whatever the flag is; for example, UseProfile true with Auto leaves neither visible.
        /// </summary>
        private void UpdateUseProfileStatus(string propertyName)
        {
            bool useProfile = (bool)this.GetConfiguration(propertyName);
            PowerConstants.DeviceMode deviceMode = (PowerConstants.DeviceMode)this.GetConfiguration("DeviceMode");
            m_useProfileCheckBox.Checked = useProfile;

            if (useProfile)
            {
                m_useProfileSetupBeltaraButton.Visible = true;
                m_rdsOnVceSatBeltaraDisplay.Visible = false;
            }
            else
            {
                m_rdsOnVceSatBeltaraDisplay.Visible = true;
                m_useProfileSetupBeltaraButton.Visible = false;
            }
            if (deviceMode == PowerConstants.DeviceMode.Auto)
            {
                m_useProfileSetupBeltaraButton.Visible = false;
                m_rdsOnVceSatBeltaraDisplay.Visible = false;
            }
        }
        private void UpdatePFCStatus(string propertyName)
        {
            bool pfc = (bool)this.GetConfiguration(propertyName);
            m_pfcCheckBox.Checked = pfc;
            SetCursorGatingBasedOnPFCState();
        }

        /// <summary>
        /// In User mode, the numeric display shows only while Use Profile is unchecked and the
        /// Setup button only while it is checked. Both depend on the check box state already
        /// loaded.
        /// </summary>
        private void UpdateDeviceMode(string propertyName)
        {
            PowerConstants.DeviceMode deviceMode = (PowerConstants.DeviceMode)this.GetConfiguration("DeviceMode");
            bool isDeviceVisible = (deviceMode == PowerConstants.DeviceMode.User) ? true : false;
            // The enum name is passed as the button to select, which corresponds to the "Auto" and
            // "User" texts given to this pad in the designer.
            SelectBeltaraButtonFromBeltaraButtonPad(m_deviceModeBeltaraButtonPad, deviceMode.ToString(), true);
            m_deviceTypeBeltaraDropDown.Visible = isDeviceVisible;
            m_useProfileCheckBox.Visible = isDeviceVisible;
            m_rdsOnVceSatBeltaraDisplay.Visible = ((deviceMode == PowerConstants.DeviceMode.User) && m_useProfileCheckBox.Checked == false) ? true : false;
            m_useProfileSetupBeltaraButton.Visible = ((deviceMode == PowerConstants.DeviceMode.User) && m_useProfileCheckBox.Checked) ? true : false;
            m_userProfileHorBeltaraLine.Visible = isDeviceVisible;
            m_userProfileVerBeltaraLine.Visible = isDeviceVisible;
        }

        private void UpdatePWMType(string propertyName)
        {
            PowerConstants.PWMType pwmType = (PowerConstants.PWMType)this.GetConfiguration(propertyName);
            SelectBeltaraButtonFromBeltaraButtonPad(m_pwmTypeBeltaraButtonPad, pwmType.ToString(), true);
        }

        /// <summary>
        /// Serves both "RdsOn" and "VCeSat" changes. The value is formatted with the model's
        /// current units, whichever device type is active.
        /// </summary>
        private void UpdateRdsVceBeltaraDisplayValue(string propName)
        {
            double state = (double)this.GetConfiguration(propName);
            m_rdsOnVceSatBeltaraDisplay.UICurrentStringValue = m_rdsOnVceSatMpkModel.ProcessValue(state);
        }

        /// <summary>
        /// Gives the shared MPK controller ownership of the touched display as MPK 0. It binds the
        /// display to index 1 of "extAppMgr.MPKvalues" with no keyboard; failures are only traced.
        /// </summary>
        private void UpdateMPKControllerUpperWithBeltaraDisplay(BeltaraDisplay beltaraDisplay)
        {
            try
            {
                MPKController mpkCtrl = MPKController.GetInstance();
                int MPKId = -1;
                int MPKIndex = -1;
                MPKId = 0;
                MPKIndex = 1;
                mpkCtrl.BuddyAvailable = true;
                mpkCtrl.KeyBoardNeeded = false;
                mpkCtrl.AssignOwner(beltaraDisplay, MPKId);
                beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                beltaraDisplay.BuddyParamIndex = MPKIndex;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// The saved number comes from the MPKModel in the display's Tag, not from the string
        /// argument. The caption decides the key: "Rds(On)" writes "RdsOn" and "Vce(Sat)" writes
        /// "VCeSat".
        /// </summary>
        protected void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null && bProcessEvents)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string strValue = (string)objValue;

                if (m_rdsOnVceSatBeltaraDisplay.Caption == "Rds(On)")
                {
                    MPKModel mpkModelUpper = beltaraDisplay.Tag as MPKModel;
                    SetConfiguration("RdsOn", mpkModelUpper.Value);
                }
                else if (m_rdsOnVceSatBeltaraDisplay.Caption == "Vce(Sat)")
                {
                    MPKModel mpkModelUpper = beltaraDisplay.Tag as MPKModel;
                    this.SetConfiguration("VCeSat", mpkModelUpper.Value);
                }
            }
        }
        protected void pwmTypeBeltaraButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null && bProcessEvents)
            {
                // Only a button whose text equals "Fixed" maps to Fixed; every other button maps
                // to Variable.
                PowerConstants.PWMType pwmType = ((BeltaraRadioButton)pObjParent).ButtonText == PowerConstants.PWMType.Fixed.ToString() ?
                                        PowerConstants.PWMType.Fixed : PowerConstants.PWMType.Variable;

                DebugTracer.WriteDebug("TypeUserControl", "deviceModeBeltaraButtonPad_ButtonClicked", "Selected value: " + pwmType.ToString());

                this.SetConfiguration("PWMType", pwmType);
            }
        }

        protected void deviceModeBeltaraButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null && bProcessEvents)
            {
                // Only the "Auto" button text maps to Auto; any other maps to User.
                PowerConstants.DeviceMode deviceMode = ((BeltaraRadioButton)pObjParent).ButtonText == PowerConstants.DeviceMode.Auto.ToString() ?
                                        PowerConstants.DeviceMode.Auto : PowerConstants.DeviceMode.User;
                DebugTracer.WriteDebug("TypeUserControl", "deviceModeBeltaraButtonPad_ButtonClicked", "Selected value: " + deviceMode.ToString());
                this.SetConfiguration("DeviceMode", deviceMode);
            }
        }

        private void userProfileBeltaraCheckButton_Click(object sender, EventArgs e)
        {
            if (sender != null && bProcessEvents)
            {
                // A check box toggles Checked before raising Click, so this reads the state the
                // user just chose.
                bool useProfile = m_useProfileCheckBox.Checked;
                DebugTracer.WriteDebug("TypeUserControl", "userProfileBeltaraCheckButton_Click", "Selected value: " + useProfile.ToString());
                this.SetConfiguration("UseProfile", useProfile);
            }
        }

        private void m_pfcCheckBox_Click(object sender, EventArgs e)
        {
            if (sender != null && bProcessEvents)
            {
                bool pfc = m_pfcCheckBox.Checked;
                DebugTracer.WriteDebug("TypeUserControl", "pfcCheckBox_Click", "Selected value: " + pfc.ToString());
                // The configuration is written before cursor gating is applied; gating follows the
                // check box itself, not the stored value.
                this.SetConfiguration("PFC", pfc);
                SetCursorGatingBasedOnPFCState();
            }
        }

        private void SetCursorGatingBasedOnPFCState()
        {
            SetCursorGatingBasedOnPFCState(m_pfcCheckBox.Checked);
        }

        /// <summary>
        /// Gating is only ever switched ON here; a false state leaves the global cursor gating
        /// setting as it is.
        /// </summary>
        private void SetCursorGatingBasedOnPFCState(bool state)
        {
            MeasurementGlobalConfiguration mgc = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            if (state)
            {
                mgc.SetProperty("CursorGating", PowerConstants.CursorGating.ON);//setting cursor gating to true.
            }
        }

        private void deviceTypeBeltaraDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            if (p_objParent != null && bProcessEvents)
            {
                // Any text other than the MOSFET name, including the " / " form of IGBT, maps to
                // IGBT.
                PowerConstants.DeviceType deviceType =
                                p_strValue == PowerConstants.DeviceType.MOSFET.ToString() ? PowerConstants.DeviceType.MOSFET : PowerConstants.DeviceType.IGBT;

                DebugTracer.WriteDebug("TypeUserControl", "swlTypeBeltaraDropDown_ChangeString", "Selected value: " + p_strValue.ToString());
                this.SetConfiguration("DeviceType", deviceType);
            }
        }
        #endregion

        #region Implemented abstract and virtual methods
        protected override void HandlePropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Cleared so that controls updated from configuration do not write back. The base
            // handler runs first, and property names not listed are ignored.
            bProcessEvents = false;
            base.HandlePropertyChanged(sender, e);

            switch(e.PropertyName)
            {
                case "PWMType":
                    UpdatePWMType(e.PropertyName);
                    break;
                case "DeviceMode":
                    this.UpdateDeviceMode(e.PropertyName);
                    break;
                case "DeviceType":
                    UpdateDeviceTypeValueChange(e.PropertyName);
                    break;
                case "UseProfile":
                    this.UpdateUseProfileStatus(e.PropertyName);
                    break;
                case "PFC":
                    UpdatePFCStatus(e.PropertyName);
                    break;
                case "RdsOn":
                case "VCeSat":
                    UpdateRdsVceBeltaraDisplayValue(e.PropertyName);
                    break;
                case "IsAutoLevelled":
                    SetAutoLevelling();
                    break;
            }
            bProcessEvents = true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Seeds the setup dialog from configuration according to the device type: four
        /// coefficients and a minimum for IGBT, or one coefficient and a minimum for MOSFET. The
        /// values are written back only on OK. The write branch tests the title, which is derived
        /// from the same device type, so it matches the read branch.
        /// </summary>
        protected virtual void UseProfileSetupBeltaraPushButton_Click(object sender, EventArgs e)
        {
            PowerConstants.DeviceType deviceType = (PowerConstants.DeviceType)GetConfiguration("DeviceType");
            string title = deviceType == PowerConstants.DeviceType.IGBT ? "Vce(Sat)" : "Rds(On)";
            CurrentVarianceSetupOCW ocw = new CurrentVarianceSetupOCW(title);
            if (deviceType == PowerConstants.DeviceType.IGBT)
            {
                ocw.VCEMin = (double)GetConfiguration("VCEMin");
                ocw.A_Coefficient = (double)GetConfiguration("ACoefficient");
                ocw.B_Coefficient = (double)GetConfiguration("BCoefficient");
                ocw.C_Coefficient = (double)GetConfiguration("CCoefficient");
                ocw.D_Coefficient = (double)GetConfiguration("DCoefficient");

            }
            else
            {
                ocw.RDSMin = (double)GetConfiguration("RDSMin");
                ocw.Coefficient = (double)GetConfiguration("RDSCoEfficient");
            }
            if (ocw.ShowDialog() == DialogResult.OK)
            {
                if (title == "Vce(Sat)")
                {
                    SetConfiguration("VCEMin", ocw.VCEMin);
                    SetConfiguration("ACoefficient", ocw.A_Coefficient);
                    SetConfiguration("BCoefficient", ocw.B_Coefficient);
                    SetConfiguration("CCoefficient", ocw.C_Coefficient);
                    SetConfiguration("DCoefficient", ocw.D_Coefficient);
                }
                else
                {
                    SetConfiguration("RDSMin", ocw.RDSMin);
                    SetConfiguration("RDSCoEfficient", ocw.Coefficient);
                }
            }

            // Dispose OCW (if necessary)
            if (ocw != null && ocw.IsDisposed == false)
            {
                // The dialog is disposed after it closes whether or not OK was pressed.
                ocw.Dispose();
                ocw = null;
            }
        }

        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // The sender is cast with as, so a non-display sender reaches the MPK setup as null,
            // and any resulting exception is traced there.
            BeltaraDisplay propertyDisplay = sender as BeltaraDisplay;
            UpdateMPKControllerUpperWithBeltaraDisplay(propertyDisplay);
        }
        #endregion


    }
}
