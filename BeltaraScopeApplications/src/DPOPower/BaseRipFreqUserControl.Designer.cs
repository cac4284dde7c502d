namespace Beltara.Scope.Applications.DPOPower
{
    partial class BaseRipFreqUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objRippleFreqButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_objRippleFreqDisplay;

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

        private void InitializeComponent()
        {
            this.m_objRippleFreqButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objRippleFreqDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_objRippleFreqButtonPad);
            this.mMainPanel.Controls.Add(this.m_objRippleFreqDisplay);
            // 
            // m_objRippleFreqButtonPad
            // 
            this.m_objRippleFreqButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.RadioButton;
            this.m_objRippleFreqButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objRippleFreqButtonPad.ButtonImageList = null;
            this.m_objRippleFreqButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
            this.m_objRippleFreqButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("50Hz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("60Hz", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("400Hz", new System.Drawing.Point(0, 0), true, "")});
            this.m_objRippleFreqButtonPad.Caption = "Ripple Freq";
            this.m_objRippleFreqButtonPad.CurrentPage = 0;
            this.m_objRippleFreqButtonPad.Enabled = false;
            this.m_objRippleFreqButtonPad.EnabledEx = true;
            this.m_objRippleFreqButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objRippleFreqButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_objRippleFreqButtonPad.Location = new System.Drawing.Point(175, 28);
            this.m_objRippleFreqButtonPad.Name = "m_objRippleFreqButtonPad";
            this.m_objRippleFreqButtonPad.Size = new System.Drawing.Size(99, 165);
            this.m_objRippleFreqButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_objRippleFreqButtonPad.TabIndex = 20;
            this.m_objRippleFreqButtonPad.Text = "PWR:Config:BaseRipple:RippleFreq:ButtonPad";
            this.m_objRippleFreqButtonPad.UICurrentEnum = ((long)(0));
            this.m_objRippleFreqButtonPad.UICurrentStringValue = null;
            this.m_objRippleFreqButtonPad.UIParamID = null;
            this.m_objRippleFreqButtonPad.UIParamIndex = 0;
            this.m_objRippleFreqButtonPad.Visible = false;
            this.m_objRippleFreqButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.LineRipple_BeltaraButtonPadButtonClicked);
            // 
            // m_objRippleFreqDisplay
            // 
            this.m_objRippleFreqDisplay.AppControl = true;
            this.m_objRippleFreqDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objRippleFreqDisplay.BuddyISDBPrecisionFormat = "";
            this.m_objRippleFreqDisplay.Caption = "Switching Ripple Frequency";
            this.m_objRippleFreqDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UserDefined;
            this.m_objRippleFreqDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objRippleFreqDisplay.IncDecButtonEnable = false;
            this.m_objRippleFreqDisplay.ISDBPrecisionFormat = "";
            this.m_objRippleFreqDisplay.Location = new System.Drawing.Point(180, 80);
            this.m_objRippleFreqDisplay.MaxValue = "1000000";
            this.m_objRippleFreqDisplay.MinValue = "50";
            this.m_objRippleFreqDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Buddy;
            this.m_objRippleFreqDisplay.Name = "RippleFreqDisplay";
            this.m_objRippleFreqDisplay.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Keypad;
            this.m_objRippleFreqDisplay.Size = new System.Drawing.Size(122, 50);
            this.m_objRippleFreqDisplay.TabIndex = 15;
            this.m_objRippleFreqDisplay.Text = "PWR:Config:BaseRipple:RippleFreq:BeltaraDisplay";
            this.m_objRippleFreqDisplay.UICurrentStringValue = "100000";
            this.m_objRippleFreqDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            this.m_objRippleFreqButtonPad.Visible = false;
            this.m_objRippleFreqButtonPad.Enabled = false;
            // 
            // BaseRipFreqUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseRipFreqUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
