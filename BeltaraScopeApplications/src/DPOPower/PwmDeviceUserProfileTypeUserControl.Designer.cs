namespace Beltara.Scope.Applications.DPOPower
{
    partial class PwmDeviceUserProfileTypeUserControl
    {/// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pwmTypeBeltaraButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.pwmDeviceBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_deviceModeBeltaraButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_deviceTypeBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_rdsOnVceSatBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_useProfileCheckBox = new System.Windows.Forms.CheckBox();
            this.m_pfcCheckBox = new System.Windows.Forms.CheckBox();
            this.m_useProfileSetupBeltaraButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_userProfileVerBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_userProfileHorBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_pfcSelectionNoteBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.asteriskForPFCBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_userProfileHorBeltaraLine);
            this.mMainPanel.Controls.Add(this.m_deviceTypeBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_userProfileVerBeltaraLine);
            this.mMainPanel.Controls.Add(this.m_deviceModeBeltaraButtonPad);
            this.mMainPanel.Controls.Add(this.pwmDeviceBeltaraLine);
            this.mMainPanel.Controls.Add(this.m_pwmTypeBeltaraButtonPad);
            this.mMainPanel.Controls.Add(this.m_rdsOnVceSatBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_useProfileCheckBox);
            this.mMainPanel.Controls.Add(this.m_pfcCheckBox);
            this.mMainPanel.Controls.Add(this.m_useProfileSetupBeltaraButton);
            this.mMainPanel.Controls.Add(this.m_pfcSelectionNoteBeltaraLabel);
            this.mMainPanel.Controls.Add(this.asteriskForPFCBeltaraLabel);
            // 
            // m_pwmTypeBeltaraButtonPad
            // 
            this.m_pwmTypeBeltaraButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Select;
            this.m_pwmTypeBeltaraButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_pwmTypeBeltaraButtonPad.ButtonImageList = null;
            this.m_pwmTypeBeltaraButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Off;
            this.m_pwmTypeBeltaraButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fixed", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Variable", new System.Drawing.Point(0, 50), true, "")});
            this.m_pwmTypeBeltaraButtonPad.Caption = "PWM Type";
            this.m_pwmTypeBeltaraButtonPad.CurrentPage = 0;
            this.m_pwmTypeBeltaraButtonPad.EnabledEx = true;
            this.m_pwmTypeBeltaraButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pwmTypeBeltaraButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_pwmTypeBeltaraButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_pwmTypeBeltaraButtonPad.Name = "m_pwmTypeBeltaraButtonPad";
            this.m_pwmTypeBeltaraButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_pwmTypeBeltaraButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_pwmTypeBeltaraButtonPad.TabIndex = 23;
            this.m_pwmTypeBeltaraButtonPad.Text = "PWR:Config:PwmDeviceUserPrfType:Pwm:ButtonPad";
            this.m_pwmTypeBeltaraButtonPad.UICurrentEnum = 0;
            this.m_pwmTypeBeltaraButtonPad.UICurrentStringValue = null;
            this.m_pwmTypeBeltaraButtonPad.UIParamID = null;
            this.m_pwmTypeBeltaraButtonPad.UIParamIndex = 0;
            this.m_pwmTypeBeltaraButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(pwmTypeBeltaraButtonPad_ButtonClicked);
            // 
            // pwmDeviceBeltaraLine
            // 
            this.pwmDeviceBeltaraLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pwmDeviceBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.pwmDeviceBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.pwmDeviceBeltaraLine.Location = new System.Drawing.Point(95, 34);
            this.pwmDeviceBeltaraLine.Name = "pwmDeviceBeltaraLine";
            this.pwmDeviceBeltaraLine.Size = new System.Drawing.Size(1, 104);
            this.pwmDeviceBeltaraLine.SQEName = "";
            this.pwmDeviceBeltaraLine.TabIndex = 56;
            // 
            // m_deviceModeBeltaraButtonPad
            // 
            this.m_deviceModeBeltaraButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Select;
            this.m_deviceModeBeltaraButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_deviceModeBeltaraButtonPad.ButtonImageList = null;
            this.m_deviceModeBeltaraButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Off;
            this.m_deviceModeBeltaraButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Auto", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("User", new System.Drawing.Point(0, 50), true, "")});
            this.m_deviceModeBeltaraButtonPad.Caption = "Device";
            this.m_deviceModeBeltaraButtonPad.CurrentPage = 0;
            this.m_deviceModeBeltaraButtonPad.EnabledEx = true;
            this.m_deviceModeBeltaraButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_deviceModeBeltaraButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_deviceModeBeltaraButtonPad.Location = new System.Drawing.Point(101, 28);
            this.m_deviceModeBeltaraButtonPad.Name = "m_deviceModeBeltaraButtonPad";
            this.m_deviceModeBeltaraButtonPad.Size = new System.Drawing.Size(112, 104);
            this.m_deviceModeBeltaraButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_deviceModeBeltaraButtonPad.TabIndex = 57;
            this.m_deviceModeBeltaraButtonPad.Text = "PWR:Config:PwmDeviceUserPrfType:Device:ButtonPad";
            this.m_deviceModeBeltaraButtonPad.UICurrentEnum = 0;
            this.m_deviceModeBeltaraButtonPad.UICurrentStringValue = null;
            this.m_deviceModeBeltaraButtonPad.UIParamID = null;
            this.m_deviceModeBeltaraButtonPad.UIParamIndex = 0;
            this.m_deviceModeBeltaraButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(deviceModeBeltaraButtonPad_ButtonClicked);
            // 
            // m_deviceTypeBeltaraDropDown
            // 
            this.m_deviceTypeBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_deviceTypeBeltaraDropDown.Caption = "Type";
            this.m_deviceTypeBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Display;
            this.m_deviceTypeBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_deviceTypeBeltaraDropDown.GrayedItems = new bool[] {
        false};
            this.m_deviceTypeBeltaraDropDown.Items = new string[] {
        null};
            this.m_deviceTypeBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Display;
            this.m_deviceTypeBeltaraDropDown.Location = new System.Drawing.Point(330, 20);
            this.m_deviceTypeBeltaraDropDown.Name = "m_swlTypeBeltaraDropDown";
            this.m_deviceTypeBeltaraDropDown.SelectedIndex = 0;
            this.m_deviceTypeBeltaraDropDown.ShowGrayedListItems = true;
            this.m_deviceTypeBeltaraDropDown.Size = new System.Drawing.Size(102, 43);
            this.m_deviceTypeBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.LARGE;
            this.m_deviceTypeBeltaraDropDown.TabIndex = 59;
            this.m_deviceTypeBeltaraDropDown.Tag = "";
            this.m_deviceTypeBeltaraDropDown.Text = "TypeDropDown";
            this.m_deviceTypeBeltaraDropDown.UICurrentEnum = 0;
            this.m_deviceTypeBeltaraDropDown.UICurrentEnumIndex = 0;
            this.m_deviceTypeBeltaraDropDown.UICurrentNumericValue = 0;
            this.m_deviceTypeBeltaraDropDown.UICurrentStringValue = "";
            this.m_deviceTypeBeltaraDropDown.UIParamID = null;
            this.m_deviceTypeBeltaraDropDown.UIParamIndex = -1;
            this.m_deviceTypeBeltaraDropDown.ValueItems = null;
            this.m_deviceTypeBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(deviceTypeBeltaraDropDown_ChangeString);
            // 
            // m_rdsOnVceSatBeltaraDisplay
            // 
            this.m_rdsOnVceSatBeltaraDisplay.AppControl = true;
            this.m_rdsOnVceSatBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_rdsOnVceSatBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_rdsOnVceSatBeltaraDisplay.Caption = "RDS(On)";
            this.m_rdsOnVceSatBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Both;
            this.m_rdsOnVceSatBeltaraDisplay.CoarseIncrementDelta = "";
            this.m_rdsOnVceSatBeltaraDisplay.FineIncrementDelta = "";
            this.m_rdsOnVceSatBeltaraDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rdsOnVceSatBeltaraDisplay.IncDecButtonEnable = false;
            this.m_rdsOnVceSatBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_rdsOnVceSatBeltaraDisplay.Location = new System.Drawing.Point(310, 76);
            this.m_rdsOnVceSatBeltaraDisplay.MaxValue = "1000000";
            this.m_rdsOnVceSatBeltaraDisplay.MinValue = "50";
            this.m_rdsOnVceSatBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.LOW_RES;
            this.m_rdsOnVceSatBeltaraDisplay.Name = "m_rdsOnBeltaraDisplay";
            this.m_rdsOnVceSatBeltaraDisplay.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.LargeEntry;
            this.m_rdsOnVceSatBeltaraDisplay.ShowCaption = true;
            this.m_rdsOnVceSatBeltaraDisplay.Size = new System.Drawing.Size(127, 36);
            this.m_rdsOnVceSatBeltaraDisplay.TabIndex = 15;
            this.m_rdsOnVceSatBeltaraDisplay.Text = "PWR:Config:PwmDeviceUserPrfType:RdsOn:BeltaraDisplay";
            this.m_rdsOnVceSatBeltaraDisplay.UICurrentStringValue = "10";
            this.m_rdsOnVceSatBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(HandleBeltaraDisplayOnDisplayMouseDown);
            this.m_rdsOnVceSatBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // 
            // m_useProfileCheckBox
            // 
            this.m_useProfileCheckBox.AutoSize = true;
            this.m_useProfileCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_useProfileCheckBox.Location = new System.Drawing.Point(330, 127);
            this.m_useProfileCheckBox.Name = "m_useProfileBeltaraCheckButton";
            this.m_useProfileCheckBox.TabIndex = 45;
            this.m_useProfileCheckBox.Text = "Use Profile";
            this.m_useProfileCheckBox.Click += new System.EventHandler(userProfileBeltaraCheckButton_Click);
            // 
            // m_pfcCheckBox
            // 
            this.m_pfcCheckBox.AutoSize = true;
            this.m_pfcCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_pfcCheckBox.Location = new System.Drawing.Point(10, 155);
            this.m_pfcCheckBox.Name = "m_pfcCheckBox";
            this.m_pfcCheckBox.TabIndex = 45;
            this.m_pfcCheckBox.Text = "PFC Type";
            this.m_pfcCheckBox.Click += new System.EventHandler(m_pfcCheckBox_Click);
            this.m_pfcSelectionNoteBeltaraLabel.Arrow = false;
            this.m_pfcSelectionNoteBeltaraLabel.AutoSize = true;
            this.m_pfcSelectionNoteBeltaraLabel.ForeColor = System.Drawing.Color.Black;
            this.m_pfcSelectionNoteBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pfcSelectionNoteBeltaraLabel.Invert = false;
            this.m_pfcSelectionNoteBeltaraLabel.Location = new System.Drawing.Point(9, 207);
            this.m_pfcSelectionNoteBeltaraLabel.Name = "m_pfcSelectionNoteBeltaraLabel";
            this.m_pfcSelectionNoteBeltaraLabel.Size = new System.Drawing.Size(600, 20);
            this.m_pfcSelectionNoteBeltaraLabel.TabIndex = 46;
            this.m_pfcSelectionNoteBeltaraLabel.Text = "*Acquires atleast one cycle of input line frequency and turns on cursor gating.";
            this.asteriskForPFCBeltaraLabel.Arrow = false;
            this.asteriskForPFCBeltaraLabel.AutoSize = true;
            this.asteriskForPFCBeltaraLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.asteriskForPFCBeltaraLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asteriskForPFCBeltaraLabel.Invert = false;
            this.asteriskForPFCBeltaraLabel.LineWidth = ((short)(1));
            this.asteriskForPFCBeltaraLabel.Location = new System.Drawing.Point(82, 156);
            this.asteriskForPFCBeltaraLabel.Name = "asteriskForPFCBeltaraLabel";
            this.asteriskForPFCBeltaraLabel.Size = new System.Drawing.Size(20, 10);
            this.asteriskForPFCBeltaraLabel.TabIndex = 46;
            this.asteriskForPFCBeltaraLabel.Text = "*";
            this.asteriskForPFCBeltaraLabel.BringToFront();
            // 
            // m_useProfileSetupBeltaraButton
            // 
            this.m_useProfileSetupBeltaraButton.BackColor = System.Drawing.Color.Transparent;
            this.m_useProfileSetupBeltaraButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Plain;
            this.m_useProfileSetupBeltaraButton.ButtonText = "Setup";
            this.m_useProfileSetupBeltaraButton.Caption = "";
            this.m_useProfileSetupBeltaraButton.CaptionID = "";
            this.m_useProfileSetupBeltaraButton.CaptionIndex = -1;
            this.m_useProfileSetupBeltaraButton.DrawingMargin = 4;
            this.m_useProfileSetupBeltaraButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.m_useProfileSetupBeltaraButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.LETTER;
            this.m_useProfileSetupBeltaraButton.EnumStrings = null;
            this.m_useProfileSetupBeltaraButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_useProfileSetupBeltaraButton.ImageColor = System.Drawing.Color.White;
            this.m_useProfileSetupBeltaraButton.ImageColorParamID = "";
            this.m_useProfileSetupBeltaraButton.ImageColorParamIndex = -1;
            this.m_useProfileSetupBeltaraButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Static;
            this.m_useProfileSetupBeltaraButton.IndexEnumString = -1;
            this.m_useProfileSetupBeltaraButton.Location = new System.Drawing.Point(360, 145);
            this.m_useProfileSetupBeltaraButton.Name = "m_useProfileSetupBeltaraButton";
            this.m_useProfileSetupBeltaraButton.Size = new System.Drawing.Size(59, 32);
            this.m_useProfileSetupBeltaraButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_useProfileSetupBeltaraButton.TabIndex = 5;
            this.m_useProfileSetupBeltaraButton.Text = "Setup";
            this.m_useProfileSetupBeltaraButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_useProfileSetupBeltaraButton.UICurrentStringValue = null;
            this.m_useProfileSetupBeltaraButton.UIParamID = null;
            this.m_useProfileSetupBeltaraButton.UIParamIndex = 0;
            this.m_useProfileSetupBeltaraButton.VectorImageSource = null;
            this.m_useProfileSetupBeltaraButton.Click += new System.EventHandler(UseProfileSetupBeltaraPushButton_Click);
            // 
            // m_userProfileVerBeltaraLine
            // 
            this.m_userProfileVerBeltaraLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.m_userProfileVerBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_userProfileVerBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.m_userProfileVerBeltaraLine.Location = new System.Drawing.Point(292, 20);
            this.m_userProfileVerBeltaraLine.Name = "userProfileVerBeltaraLine";
            this.m_userProfileVerBeltaraLine.Size = new System.Drawing.Size(1, 154);
            this.m_userProfileVerBeltaraLine.SQEName = "";
            this.m_userProfileVerBeltaraLine.TabIndex = 58;
            // 
            // m_userProfileHorBeltaraLine
            // 
            this.m_userProfileHorBeltaraLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.m_userProfileHorBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_userProfileHorBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.m_userProfileHorBeltaraLine.Location = new System.Drawing.Point(252, 104);
            this.m_userProfileHorBeltaraLine.Name = "userProfileHorBeltaraLine";
            this.m_userProfileHorBeltaraLine.Size = new System.Drawing.Size(42, 2);
            this.m_userProfileHorBeltaraLine.SQEName = "";
            this.m_userProfileHorBeltaraLine.TabIndex = 61;
            // 
            // PwmDeviceUserProfileTypeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PwmDeviceUserProfileTypeUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_pwmTypeBeltaraButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_deviceModeBeltaraButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine pwmDeviceBeltaraLine;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_deviceTypeBeltaraDropDown;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_rdsOnVceSatBeltaraDisplay;
        private System.Windows.Forms.CheckBox m_useProfileCheckBox;
        private System.Windows.Forms.CheckBox m_pfcCheckBox;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_useProfileSetupBeltaraButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_userProfileVerBeltaraLine;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_userProfileHorBeltaraLine;

        protected Zalrotor.Scope.Applications.AILClassLibrary.MPKModel m_rdsOnVceSatMpkModel;
        protected System.Windows.Forms.PictureBox msgPictureBox;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_pfcSelectionNoteBeltaraLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel asteriskForPFCBeltaraLabel;
        #endregion

    }
}
