namespace Beltara.Scope.Applications.DPOPower
{
    partial class LineFrequencyUserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_LineFrequencyButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_CustomLineFrequencyBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_HarmonicsOrderBeltaraDisplay;

        /// <summary>
        /// The required method for Designer support.
        /// IMPORTANT: This method cannot be changed under code editor 
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LineFrequencyButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_CustomLineFrequencyBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_HarmonicsOrderBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_LineFrequencyButtonPad);
            this.mMainPanel.Controls.Add(this.m_CustomLineFrequencyBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_HarmonicsOrderBeltaraDisplay);
            // 
            // m_LineFrequencyButtonPad
            // 
            this.m_LineFrequencyButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.SelectMode;
            this.m_LineFrequencyButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_LineFrequencyButtonPad.ButtonImageList = null;
            this.m_LineFrequencyButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.ShowText;
            this.m_LineFrequencyButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Auto", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Custom", new System.Drawing.Point(0, 0), true, "")});
            this.m_LineFrequencyButtonPad.Caption = "Line Frequency";
            this.m_LineFrequencyButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LineFrequencyButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.RowWise;
            this.m_LineFrequencyButtonPad.Location = new System.Drawing.Point(180, 10);
            this.m_LineFrequencyButtonPad.Name = "m_LineFrequencyButtonPad";
            this.m_LineFrequencyButtonPad.Size = new System.Drawing.Size(125, 180);
            this.m_LineFrequencyButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.CustomSize;
            this.m_LineFrequencyButtonPad.TabIndex = 20;
            this.m_LineFrequencyButtonPad.Text = "PWR:Config:Harmonics:LineFrequency:LineFrequency:ButtonPad";
            this.m_LineFrequencyButtonPad.UICurrentEnum = ((long)(0));
            this.m_LineFrequencyButtonPad.UICurrentStringValue = null;
            this.m_LineFrequencyButtonPad.UIParamID = null;
            this.m_LineFrequencyButtonPad.UIParamIndex = 0;
            this.m_LineFrequencyButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_LineFrequencyButtonPad_ButtonClicked);
            // 
            // m_CustomLineFrequencyBeltaraDisplay
            // 
            this.m_CustomLineFrequencyBeltaraDisplay.AppControl = true;
            this.m_CustomLineFrequencyBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_CustomLineFrequencyBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_CustomLineFrequencyBeltaraDisplay.Caption = "Frequency";
            this.m_CustomLineFrequencyBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Explicit;
            this.m_CustomLineFrequencyBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CustomLineFrequencyBeltaraDisplay.IncDecButtonEnable = false;
            this.m_CustomLineFrequencyBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_CustomLineFrequencyBeltaraDisplay.Location = new System.Drawing.Point(0, 184);
            this.m_CustomLineFrequencyBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.MPKConnection_InBuilt;
            this.m_CustomLineFrequencyBeltaraDisplay.Name = "m_CustomLineFrequencyBeltaraDisplay";
            this.m_CustomLineFrequencyBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_CustomLineFrequencyBeltaraDisplay.TabIndex = 29;
            this.m_CustomLineFrequencyBeltaraDisplay.Text = "PWR:Config:Harmonics:LineFrequency:LineFrequency:BeltaraDisplay";
            this.m_CustomLineFrequencyBeltaraDisplay.UIParamIndex = 0;
            this.m_CustomLineFrequencyBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_HarmonicsOrderBeltaraDisplay
            // 
            this.m_HarmonicsOrderBeltaraDisplay.AppControl = true;
            this.m_HarmonicsOrderBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_HarmonicsOrderBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_HarmonicsOrderBeltaraDisplay.Caption = "Harmonics Order";
            this.m_HarmonicsOrderBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Explicit;
            this.m_HarmonicsOrderBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_HarmonicsOrderBeltaraDisplay.IncDecButtonEnable = false;
            this.m_HarmonicsOrderBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_HarmonicsOrderBeltaraDisplay.Location = new System.Drawing.Point(314, 1);
            this.m_HarmonicsOrderBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.MPKConnection_InBuilt;
            this.m_HarmonicsOrderBeltaraDisplay.Name = "m_HarmonicsOrderBeltaraDisplay";
            this.m_HarmonicsOrderBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_HarmonicsOrderBeltaraDisplay.TabIndex = 29;
            this.m_HarmonicsOrderBeltaraDisplay.Text = "PWR:Config:Harmonics:LineFrequency:HarmonicsOrder:BeltaraDisplay";
            this.m_HarmonicsOrderBeltaraDisplay.UIParamIndex = 0;
            this.m_HarmonicsOrderBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // LineFrequencyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
