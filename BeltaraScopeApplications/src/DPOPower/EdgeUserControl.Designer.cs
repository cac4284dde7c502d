namespace Beltara.Scope.Applications.DPOPower
{
    partial class EdgeUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_edgeTypeButtonPad;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_polarityButtonPad;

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
            this.m_edgeTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_polarityButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_edgeTypeButtonPad);
            this.mMainPanel.Controls.Add(this.m_polarityButtonPad);
            // 
            // m_edgeTypeButtonPad
            // 
            this.m_edgeTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.RadioButton;
            this.m_edgeTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_edgeTypeButtonPad.ButtonImageList = null;
            this.m_edgeTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
            this.m_edgeTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Rise", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fall", new System.Drawing.Point(0, 50), true, "")});
            this.m_edgeTypeButtonPad.Caption = "Edge Type";
            this.m_edgeTypeButtonPad.CurrentPage = 0;
            this.m_edgeTypeButtonPad.EnabledEx = true;
            this.m_edgeTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgeTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(98, 54);
            this.m_edgeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_edgeTypeButtonPad.Size = new System.Drawing.Size(115, 104);
            this.m_edgeTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_edgeTypeButtonPad.TabIndex = 22;
            this.m_edgeTypeButtonPad.Text = "PWR:Config:EdgeType:ButtonPad";
            this.m_edgeTypeButtonPad.UICurrentEnum = ((long)(0));
            this.m_edgeTypeButtonPad.UICurrentStringValue = null;
            this.m_edgeTypeButtonPad.UIParamID = null;
            this.m_edgeTypeButtonPad.UIParamIndex = 0;
            this.m_edgeTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_edgeTypeButtonPad_ButtonClicked);
            // 
            // m_polarityButtonPad
            // 
            this.m_polarityButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.RadioButton;
            this.m_polarityButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_polarityButtonPad.ButtonImageList = null;
            this.m_polarityButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Text;
            this.m_polarityButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Positive", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Negative", new System.Drawing.Point(0, 0), true, "")});
            this.m_polarityButtonPad.Caption = "Polarity";
            this.m_polarityButtonPad.CurrentPage = 0;
            this.m_polarityButtonPad.EnabledEx = true;
            this.m_polarityButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_polarityButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.m_polarityButtonPad.Location = new System.Drawing.Point(243, 54);
            this.m_polarityButtonPad.Name = "m_polarityButtonPad";
            this.m_polarityButtonPad.Size = new System.Drawing.Size(103, 104);
            this.m_polarityButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_polarityButtonPad.TabIndex = 2;
            this.m_polarityButtonPad.Text = "PWR:Config:Polarity:ButtonPad";
            this.m_polarityButtonPad.UICurrentEnum = ((long)(0));
            this.m_polarityButtonPad.UICurrentStringValue = null;
            this.m_polarityButtonPad.UIParamID = null;
            this.m_polarityButtonPad.UIParamIndex = 0;
            this.m_polarityButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_polarityButtonPad_ButtonClicked);
            // 
            // EdgeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
