namespace Beltara.Scope.Applications.DPOPower
{
    partial class AmplitudeEdgeUserControl
    {
        /// <summary> 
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
            this.m_methodDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_centerBeltaraDisplayPercent = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_centerLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_methodDropDown);
            this.mMainPanel.Controls.Add(this.m_centerBeltaraDisplayPercent);
            this.mMainPanel.Controls.Add(this.m_centerLabel);
            // 
            // m_centerLabel
            // 
            this.m_centerLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_centerLabel.Font = new System.Drawing.Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
            this.m_centerLabel.Location = new System.Drawing.Point(26, 71);
            this.m_centerLabel.Name = "m_centerLabel";
            this.m_centerLabel.Size = new System.Drawing.Size(80, 30);
            this.m_centerLabel.TabIndex = 46;
            this.m_centerLabel.Text = "of the signal";

            // 
            // m_methodDropDown
            // 
            this.m_methodDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_methodDropDown.Caption = "Methods";
            this.m_methodDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Local;
            this.m_methodDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_methodDropDown.GrayedItems = null;
            this.m_methodDropDown.Items = new string[] {
            "Mean",
            "Mode"};
            this.m_methodDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Local;
            this.m_methodDropDown.Location = new System.Drawing.Point(153, 13);
            this.m_methodDropDown.Name = "methodDropDown";
            this.m_methodDropDown.SelectedIndex = 0;
            this.m_methodDropDown.ShowGrayedListItems = true;
            this.m_methodDropDown.Size = new System.Drawing.Size(130, 50);
            this.m_methodDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Value128x50;
            this.m_methodDropDown.TabIndex = 0;
            this.m_methodDropDown.Text = "AmplitudeEdgeMethod";
            this.m_methodDropDown.UICurrentEnum = ((long)(0));
            this.m_methodDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_methodDropDown.UICurrentNumericValue = null;
            this.m_methodDropDown.UICurrentStringValue = null;
            this.m_methodDropDown.UIParamID = null;
            this.m_methodDropDown.UIParamIndex = -1;
            this.m_methodDropDown.ValueItems = null;
            this.m_methodDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleBeltaraDropDownChange);
            // 
            // m_centerBeltaraDisplayPercent
            // 
            this.m_centerBeltaraDisplayPercent.AppControl = true;
            this.m_centerBeltaraDisplayPercent.BackColor = System.Drawing.Color.Transparent;
            this.m_centerBeltaraDisplayPercent.BuddyISDBPrecisionFormat = "";
            this.m_centerBeltaraDisplayPercent.Caption = "Measure the Center";
            this.m_centerBeltaraDisplayPercent.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Short;
            this.m_centerBeltaraDisplayPercent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_centerBeltaraDisplayPercent.IncDecButtonEnable = false;
            this.m_centerBeltaraDisplayPercent.ISDBPrecisionFormat = "";
            this.m_centerBeltaraDisplayPercent.Location = new System.Drawing.Point(5, 15);
            this.m_centerBeltaraDisplayPercent.MaxValue = 100D.ToString();
            this.m_centerBeltaraDisplayPercent.MinValue = 1D.ToString();
            this.m_centerBeltaraDisplayPercent.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Right;
            this.m_centerBeltaraDisplayPercent.Name = "centerBeltaraDisplayPercentage";
            this.m_centerBeltaraDisplayPercent.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Numeric;
            this.m_centerBeltaraDisplayPercent.Size = new System.Drawing.Size(120, 50);
            this.m_centerBeltaraDisplayPercent.TabIndex = 28;
            this.m_centerBeltaraDisplayPercent.Text = "PWR:Config:Units:CenterPercent:BeltaraDisplay";
            this.m_centerBeltaraDisplayPercent.UICurrentStringValue = 10D.ToString();
            this.m_centerBeltaraDisplayPercent.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
 
            // 
            // AmplitudeEdgeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AmplitudeEdgeUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_methodDropDown;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_centerBeltaraDisplayPercent;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_centerLabel;
    }
}
