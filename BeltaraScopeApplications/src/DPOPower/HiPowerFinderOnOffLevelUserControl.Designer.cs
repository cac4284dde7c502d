namespace Beltara.Scope.Applications.DPOPower
{
    partial class HiPowerFinderOnOffLevelUserControl
    {
        private global::System.ComponentModel.IContainer components = null;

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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Beltara.Scope.Applications.DPOPower.HiPowerFinderOnOffLevelUserControl));
            this.m_on_offLevelUnitsDropDown = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_on_offLevelDeviceDropDown = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_voltageLevelBeltaraDisplayPercent = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_currentLevelBeltaraDisplayPercent = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_voltageLevelBeltaraDisplayAbs = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_currentLevelBeltaraDisplayAbs = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_Math_Dest_DropDown = new global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_pChannelSelectionNoteBeltaraLabel = new global::Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mSchematicButton = new global::Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.asteriskForDeviceBeltaraLabel = new global::Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mMainPanel
            //
            this.mMainPanel.Controls.Add(this.m_on_offLevelUnitsDropDown);
            this.mMainPanel.Controls.Add(this.m_on_offLevelDeviceDropDown);
            this.mMainPanel.Controls.Add(this.m_voltageLevelBeltaraDisplayPercent);
            this.mMainPanel.Controls.Add(this.m_currentLevelBeltaraDisplayPercent);
            this.mMainPanel.Controls.Add(this.m_voltageLevelBeltaraDisplayAbs);
            this.mMainPanel.Controls.Add(this.m_currentLevelBeltaraDisplayAbs);
            this.mMainPanel.Controls.Add(this.m_Math_Dest_DropDown);
            this.mMainPanel.Controls.Add(this.m_pChannelSelectionNoteBeltaraLabel);
            this.mMainPanel.Controls.Add(this.mSchematicButton);
            this.mMainPanel.Controls.Add(this.asteriskForDeviceBeltaraLabel);
            
            // m_on_offLevelUnitsDropDown
            this.m_on_offLevelUnitsDropDown.BackColor = global::System.Drawing.Color.Transparent;
            this.m_on_offLevelUnitsDropDown.Caption = "Units";
            this.m_on_offLevelUnitsDropDown.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_on_offLevelUnitsDropDown.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_on_offLevelUnitsDropDown.GrayedItems = null;
            this.m_on_offLevelUnitsDropDown.Items = new string[] { "Percentage", "Absolute" };
            this.m_on_offLevelUnitsDropDown.ListItemSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_on_offLevelUnitsDropDown.Location = new global::System.Drawing.Point(25, 10);
            this.m_on_offLevelUnitsDropDown.Name = "m_on_offLevelUnitsDropDown";
            this.m_on_offLevelUnitsDropDown.SelectedIndex = 0;
            this.m_on_offLevelUnitsDropDown.ShowGrayedListItems = true;
            this.m_on_offLevelUnitsDropDown.Size = new global::System.Drawing.Size(120, 50);
            this.m_on_offLevelUnitsDropDown.SizeMode = global::Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SmallCaptionOutside;
            this.m_on_offLevelUnitsDropDown.TabIndex = 0;
            this.m_on_offLevelUnitsDropDown.Text = "Units";
            this.m_on_offLevelUnitsDropDown.UICurrentEnum = 0;
            this.m_on_offLevelUnitsDropDown.UICurrentEnumIndex = 0;
            this.m_on_offLevelUnitsDropDown.UICurrentNumericValue = null;
            this.m_on_offLevelUnitsDropDown.UICurrentStringValue = null;
            this.m_on_offLevelUnitsDropDown.UIParamID = null;
            this.m_on_offLevelUnitsDropDown.UIParamIndex = -1;
            this.m_on_offLevelUnitsDropDown.ValueItems = null;
            this.m_on_offLevelUnitsDropDown.ChangeString += new global::Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleBeltaraDropDownChange);
            
            // m_on_offLevelDeviceDropDown
            this.m_on_offLevelDeviceDropDown.BackColor = global::System.Drawing.Color.Transparent;
            this.m_on_offLevelDeviceDropDown.Caption = "Device";
            this.m_on_offLevelDeviceDropDown.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_on_offLevelDeviceDropDown.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_on_offLevelDeviceDropDown.GrayedItems = null;
            this.m_on_offLevelDeviceDropDown.Items = new string[] { "N-Channel", "P-Channel" };
            this.m_on_offLevelDeviceDropDown.ListItemSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_on_offLevelDeviceDropDown.Location = new global::System.Drawing.Point(180, 10);
            this.m_on_offLevelDeviceDropDown.Name = "m_on_offLevelDeviceDropDown";
            this.m_on_offLevelDeviceDropDown.SelectedIndex = 0;
            this.m_on_offLevelDeviceDropDown.ShowGrayedListItems = true;
            this.m_on_offLevelDeviceDropDown.Size = new global::System.Drawing.Size(120, 50);
            this.m_on_offLevelDeviceDropDown.SizeMode = global::Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SmallCaptionOutside;
            this.m_on_offLevelDeviceDropDown.TabIndex = 0;
            this.m_on_offLevelDeviceDropDown.Text = "Device";
            this.m_on_offLevelDeviceDropDown.UICurrentEnum = 0;
            this.m_on_offLevelDeviceDropDown.UICurrentEnumIndex = 0;
            this.m_on_offLevelDeviceDropDown.UICurrentNumericValue = null;
            this.m_on_offLevelDeviceDropDown.UICurrentStringValue = null;
            this.m_on_offLevelDeviceDropDown.UIParamID = null;
            this.m_on_offLevelDeviceDropDown.UIParamIndex = -1;
            this.m_on_offLevelDeviceDropDown.ValueItems = null;
            this.m_on_offLevelDeviceDropDown.ChangeString += new global::Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleBeltaraDropDownChange);

            this.m_Math_Dest_DropDown.BackColor = global::System.Drawing.Color.Transparent;
            this.m_Math_Dest_DropDown.Caption = "Math Destination";
            this.m_Math_Dest_DropDown.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_Math_Dest_DropDown.Font = new global::System.Drawing.Font("Arial", 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Math_Dest_DropDown.GrayedItems = null;
            this.m_Math_Dest_DropDown.Items = new string[] { "Math1", "Math2", "Math3", "Math4"};
            this.m_Math_Dest_DropDown.ListItemSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ControlDefault;
            this.m_Math_Dest_DropDown.Location = new global::System.Drawing.Point(180, 78);
            this.m_Math_Dest_DropDown.Name = "m_Math_Dest_DropDown";
            this.m_Math_Dest_DropDown.SelectedIndex = 0;
            this.m_Math_Dest_DropDown.ShowGrayedListItems = true;
            this.m_Math_Dest_DropDown.Size = new global::System.Drawing.Size(124, 49);
            this.m_Math_Dest_DropDown.SizeMode = global::Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SmallCaptionOutside;
            this.m_Math_Dest_DropDown.TabIndex = 0;
            this.m_Math_Dest_DropDown.Text = "Math Destination";
            this.m_Math_Dest_DropDown.UICurrentEnum = 0;
            this.m_Math_Dest_DropDown.UICurrentEnumIndex = 0;
            this.m_Math_Dest_DropDown.UICurrentNumericValue = null;
            this.m_Math_Dest_DropDown.UICurrentStringValue = null;
            this.m_Math_Dest_DropDown.UIParamID = null;
            this.m_Math_Dest_DropDown.UIParamIndex = -1;
            this.m_Math_Dest_DropDown.ValueItems = null;
            this.m_Math_Dest_DropDown.ChangeString += new global::Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleMathDestDropDownChange);
            
            // m_voltageLevelBeltaraDisplayPercent
            this.m_voltageLevelBeltaraDisplayPercent.AppControl = true;
            this.m_voltageLevelBeltaraDisplayPercent.BackColor = global::System.Drawing.Color.Transparent;
            this.m_voltageLevelBeltaraDisplayPercent.BuddyISDBPrecisionFormat = "";
            this.m_voltageLevelBeltaraDisplayPercent.Caption = "V-Level";
            this.m_voltageLevelBeltaraDisplayPercent.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Custom;
            this.m_voltageLevelBeltaraDisplayPercent.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_voltageLevelBeltaraDisplayPercent.IncDecButtonEnable = false;
            this.m_voltageLevelBeltaraDisplayPercent.ISDBPrecisionFormat = "";
            this.m_voltageLevelBeltaraDisplayPercent.Location = new global::System.Drawing.Point(10, 78);
            this.m_voltageLevelBeltaraDisplayPercent.MaxValue = "90";
            this.m_voltageLevelBeltaraDisplayPercent.MinValue = 0.0001D.ToString();
            this.m_voltageLevelBeltaraDisplayPercent.MPKConnection = global::Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Interface1;
            this.m_voltageLevelBeltaraDisplayPercent.Name = "m_voltageLevelBeltaraDisplayPercent";
            this.m_voltageLevelBeltaraDisplayPercent.Popup = global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Expandable;
            this.m_voltageLevelBeltaraDisplayPercent.Size = new global::System.Drawing.Size(120, 50);
            this.m_voltageLevelBeltaraDisplayPercent.TabIndex = 28;
            this.m_voltageLevelBeltaraDisplayPercent.Text = "PWR:Config:Units:VoltageLevelPerc:BeltaraDisplay";
            this.m_voltageLevelBeltaraDisplayPercent.UICurrentStringValue = "5";
            this.m_voltageLevelBeltaraDisplayPercent.OnDisplayMouseDown += new global::Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            
            // m_voltageLevelBeltaraDisplayAbs
            this.m_voltageLevelBeltaraDisplayAbs.AppControl = true;
            this.m_voltageLevelBeltaraDisplayAbs.BackColor = global::System.Drawing.Color.Transparent;
            this.m_voltageLevelBeltaraDisplayAbs.BuddyISDBPrecisionFormat = "";
            this.m_voltageLevelBeltaraDisplayAbs.Caption = "V-Level";
            this.m_voltageLevelBeltaraDisplayAbs.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Custom;
            this.m_voltageLevelBeltaraDisplayAbs.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_voltageLevelBeltaraDisplayAbs.IncDecButtonEnable = false;
            this.m_voltageLevelBeltaraDisplayAbs.ISDBPrecisionFormat = "";
            this.m_voltageLevelBeltaraDisplayAbs.Location = new global::System.Drawing.Point(10, 78);
            this.m_voltageLevelBeltaraDisplayAbs.MaxValue = "5990";
            this.m_voltageLevelBeltaraDisplayAbs.MinValue = "-5990";
            this.m_voltageLevelBeltaraDisplayAbs.MPKConnection = global::Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Interface1;
            this.m_voltageLevelBeltaraDisplayAbs.Name = "m_voltageLevelBeltaraDisplayAbs";
            this.m_voltageLevelBeltaraDisplayAbs.Popup = global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Expandable;
            this.m_voltageLevelBeltaraDisplayAbs.Size = new global::System.Drawing.Size(120, 50);
            this.m_voltageLevelBeltaraDisplayAbs.TabIndex = 28;
            this.m_voltageLevelBeltaraDisplayAbs.Text = "PWR:Config:Units:VoltageLevelAbs:BeltaraDisplay";
            this.m_voltageLevelBeltaraDisplayAbs.UICurrentStringValue = "5";
            this.m_voltageLevelBeltaraDisplayAbs.OnDisplayMouseDown += new global::Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            
            // m_currentLevelBeltaraDisplayPercent
            this.m_currentLevelBeltaraDisplayPercent.AppControl = true;
            this.m_currentLevelBeltaraDisplayPercent.BackColor = global::System.Drawing.Color.Transparent;
            this.m_currentLevelBeltaraDisplayPercent.BuddyISDBPrecisionFormat = "";
            this.m_currentLevelBeltaraDisplayPercent.Caption = "I-Level";
            this.m_currentLevelBeltaraDisplayPercent.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Custom;
            this.m_currentLevelBeltaraDisplayPercent.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_currentLevelBeltaraDisplayPercent.IncDecButtonEnable = false;
            this.m_currentLevelBeltaraDisplayPercent.ISDBPrecisionFormat = "";
            this.m_currentLevelBeltaraDisplayPercent.Location = new global::System.Drawing.Point(10, 145);
            this.m_currentLevelBeltaraDisplayPercent.MaxValue = "90";
            this.m_currentLevelBeltaraDisplayPercent.MinValue = 0.0001D.ToString();
            this.m_currentLevelBeltaraDisplayPercent.MPKConnection = global::Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Interface2;
            this.m_currentLevelBeltaraDisplayPercent.Name = "m_currentLevelBeltaraDisplayPercent";
            this.m_currentLevelBeltaraDisplayPercent.Popup = global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Expandable;
            this.m_currentLevelBeltaraDisplayPercent.Size = new global::System.Drawing.Size(120, 50);
            this.m_currentLevelBeltaraDisplayPercent.TabIndex = 29;
            this.m_currentLevelBeltaraDisplayPercent.Text = "PWR:Config:Units:CurrentLevelPerc:BeltaraDisplay";
            this.m_currentLevelBeltaraDisplayPercent.UICurrentStringValue = "5";
            this.m_currentLevelBeltaraDisplayPercent.OnDisplayMouseDown += new global::Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            
            // m_currentLevelBeltaraDisplayAbs
            this.m_currentLevelBeltaraDisplayAbs.AppControl = true;
            this.m_currentLevelBeltaraDisplayAbs.BackColor = global::System.Drawing.Color.Transparent;
            this.m_currentLevelBeltaraDisplayAbs.BuddyISDBPrecisionFormat = "";
            this.m_currentLevelBeltaraDisplayAbs.Caption = "I-Level";
            this.m_currentLevelBeltaraDisplayAbs.CaptionSource = global::Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Custom;
            this.m_currentLevelBeltaraDisplayAbs.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_currentLevelBeltaraDisplayAbs.IncDecButtonEnable = false;
            this.m_currentLevelBeltaraDisplayAbs.ISDBPrecisionFormat = "";
            this.m_currentLevelBeltaraDisplayAbs.Location = new global::System.Drawing.Point(10, 145);
            this.m_currentLevelBeltaraDisplayAbs.MaxValue = "100";
            this.m_currentLevelBeltaraDisplayAbs.MinValue = "-100";
            this.m_currentLevelBeltaraDisplayAbs.MPKConnection = global::Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Interface2;
            this.m_currentLevelBeltaraDisplayAbs.Name = "m_currentLevelBeltaraDisplayAbs";
            this.m_currentLevelBeltaraDisplayAbs.Popup = global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Expandable;
            this.m_currentLevelBeltaraDisplayAbs.Size = new global::System.Drawing.Size(120, 50);
            this.m_currentLevelBeltaraDisplayAbs.TabIndex = 29;
            this.m_currentLevelBeltaraDisplayAbs.Text = "PWR:Config:Units:CurrentLevelAbs:BeltaraDisplay";
            this.m_currentLevelBeltaraDisplayAbs.UICurrentStringValue = "1";
            this.m_currentLevelBeltaraDisplayAbs.OnDisplayMouseDown += new global::Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            
            //m_pChannelSelectionNoteBeltaraLabel
            this.m_pChannelSelectionNoteBeltaraLabel.Arrow = false;
            this.m_pChannelSelectionNoteBeltaraLabel.AutoSize = true;
            this.m_pChannelSelectionNoteBeltaraLabel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_pChannelSelectionNoteBeltaraLabel.Font = new global::System.Drawing.Font("Arial", 9.57F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_pChannelSelectionNoteBeltaraLabel.Invert = false;
            this.m_pChannelSelectionNoteBeltaraLabel.LineWidth = ((short)(1));
            this.m_pChannelSelectionNoteBeltaraLabel.Location = new global::System.Drawing.Point(20, 205);
            this.m_pChannelSelectionNoteBeltaraLabel.Name = "m_dcSignalSelectionNoteBeltaraLabel";
            this.m_pChannelSelectionNoteBeltaraLabel.Size = new global::System.Drawing.Size(20, 300);
            this.m_pChannelSelectionNoteBeltaraLabel.TabIndex = 46;
            this.m_pChannelSelectionNoteBeltaraLabel.Text = "* Ensure voltage and current signals are positive.";
            this.m_pChannelSelectionNoteBeltaraLabel.Visible = false;
            this.m_pChannelSelectionNoteBeltaraLabel.Enabled = false;

            
            // mSchematicButton
            this.mSchematicButton.BackColor = global::System.Drawing.Color.Transparent;
            this.mSchematicButton.ButtonLabel = global::Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Show;
            this.mSchematicButton.ButtonMode = global::Zalrotor.Scope.UI.CommonControls.ButtonTypes.Momentary;
            this.mSchematicButton.ButtonText = "Schematic";
            this.mSchematicButton.Caption = "Schematic";
            this.mSchematicButton.CaptionID = "";
            this.mSchematicButton.CaptionIndex = -1;
            this.mSchematicButton.DrawingMargin = 4;
            this.mSchematicButton.DrawingSize = new global::System.Drawing.Size(8, 8);
            this.mSchematicButton.DrawingType = global::Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.Bitmap;
            this.mSchematicButton.EnumStrings = null;
            this.mSchematicButton.Font = new global::System.Drawing.Font("Arial", 9F, global::System.Drawing.FontStyle.Bold);
            this.mSchematicButton.ImageColor = global::System.Drawing.Color.White;
            this.mSchematicButton.ImageColorParamID = "";
            this.mSchematicButton.ImageColorParamIndex = -1;
            this.mSchematicButton.ImageColorSource = global::Zalrotor.Scope.UI.CommonControls.ImageColorSource.Default;
            this.mSchematicButton.IndexEnumString = -1;
            this.mSchematicButton.Location = new global::System.Drawing.Point(205, 162);
            this.mSchematicButton.Name = "mSchematicButton";
            this.mSchematicButton.Size = new global::System.Drawing.Size(65, 32);
            this.mSchematicButton.SizeMode = global::Zalrotor.Scope.UI.CommonControls.ControlSizeOption.SmallCaption;
            this.mSchematicButton.TabIndex = 41;
            this.mSchematicButton.Text = "PWR:Schematic:Button";
            this.mSchematicButton.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.mSchematicButton.UICurrentStringValue = null;
            this.mSchematicButton.UIParamID = null;
            this.mSchematicButton.UIParamIndex = 0;
            this.mSchematicButton.VectorImageSource = null;
            this.mSchematicButton.Click += new global::System.EventHandler(this.schematicButton_Click);

            //asteriskForDeviceBeltaraLabel
            this.asteriskForDeviceBeltaraLabel.Arrow = false;
            this.asteriskForDeviceBeltaraLabel.AutoSize = true;
            this.asteriskForDeviceBeltaraLabel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.asteriskForDeviceBeltaraLabel.Font = new global::System.Drawing.Font("Arial", 9.57F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asteriskForDeviceBeltaraLabel.Invert = false;
            this.asteriskForDeviceBeltaraLabel.LineWidth = ((short)(1));
            this.asteriskForDeviceBeltaraLabel.Location = new global::System.Drawing.Point(260, 18);
            this.asteriskForDeviceBeltaraLabel.Name = "asteriskForDeviceBeltaraLabel";
            this.asteriskForDeviceBeltaraLabel.Size = new global::System.Drawing.Size(20, 12);
            this.asteriskForDeviceBeltaraLabel.TabIndex = 46;
            this.asteriskForDeviceBeltaraLabel.Text = "*";
            this.asteriskForDeviceBeltaraLabel.Visible = true;
            this.asteriskForDeviceBeltaraLabel.Enabled = true;
            this.asteriskForDeviceBeltaraLabel.BringToFront();

            //
            // HiPowerFinderOnOffLevelUserControl
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HiPower Finder On/Off User Control";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_on_offLevelUnitsDropDown;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_on_offLevelDeviceDropDown;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_Math_Dest_DropDown;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_voltageLevelBeltaraDisplayPercent;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_voltageLevelBeltaraDisplayAbs;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_currentLevelBeltaraDisplayPercent;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_currentLevelBeltaraDisplayAbs;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_pChannelSelectionNoteBeltaraLabel;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraPushButton mSchematicButton;
        protected global::Zalrotor.Scope.UI.CommonControls.BeltaraLabel asteriskForDeviceBeltaraLabel;
    }
}
