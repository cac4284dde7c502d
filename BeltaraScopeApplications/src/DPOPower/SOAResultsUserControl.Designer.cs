namespace Beltara.Scope.Applications.DPOPower
{
    partial class SOAResultsUserControl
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
            this.m_viewResultsBeltaraPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.MeasurementName = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_overlayBeltaraPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.maskStatusLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.maskStatusLabel);
            this.mMainPanel.Controls.Add(this.m_overlayBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.Add(this.m_viewResultsBeltaraPushButton);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.m_viewResultsBeltaraPushButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            this.mMainPanel.Controls.SetChildIndex(this.m_overlayBeltaraPushButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.maskStatusLabel, 0);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Location = new System.Drawing.Point(241, 92);
            this.beltaraLabel1.Visible = false;
            // 
            // m_viewResultsBeltaraPushButton
            // 
            this.m_viewResultsBeltaraPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_viewResultsBeltaraPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NonLongShifted;
            this.m_viewResultsBeltaraPushButton.ButtonText = "Plot";
            this.m_viewResultsBeltaraPushButton.Caption = "";
            this.m_viewResultsBeltaraPushButton.CaptionID = "";
            this.m_viewResultsBeltaraPushButton.CaptionIndex = -1;
            this.m_viewResultsBeltaraPushButton.DrawingMargin = 4;
            this.m_viewResultsBeltaraPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.m_viewResultsBeltaraPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.m_viewResultsBeltaraPushButton.EnumStrings = null;
            this.m_viewResultsBeltaraPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_viewResultsBeltaraPushButton.ImageColor = System.Drawing.Color.White;
            this.m_viewResultsBeltaraPushButton.ImageColorParamID = "";
            this.m_viewResultsBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_viewResultsBeltaraPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.PW_Color;
            this.m_viewResultsBeltaraPushButton.IndexEnumString = -1;
            this.m_viewResultsBeltaraPushButton.Location = new System.Drawing.Point(229, 92);
            this.m_viewResultsBeltaraPushButton.Name = "m_viewResultsBeltaraPushButton";
            this.m_viewResultsBeltaraPushButton.Size = new System.Drawing.Size(71, 28);
            this.m_viewResultsBeltaraPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonSmall;
            this.m_viewResultsBeltaraPushButton.TabIndex = 0;
            this.m_viewResultsBeltaraPushButton.Text = "PWR:Result:PowerDevice:SOAPanel:ViewResults:beltaraPushButton";
            this.m_viewResultsBeltaraPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_viewResultsBeltaraPushButton.UICurrentStringValue = null;
            this.m_viewResultsBeltaraPushButton.UIParamID = null;
            this.m_viewResultsBeltaraPushButton.UIParamIndex = 0;
            this.m_viewResultsBeltaraPushButton.VectorImageSource = null;
            this.m_viewResultsBeltaraPushButton.Click += new System.EventHandler(this.m_viewResultsBeltaraPushButton_Click);
            // 
            // MeasurementName
            // 
            this.MeasurementName.Arrow = false;
            this.MeasurementName.AutoSize = true;
            this.MeasurementName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeasurementName.Invert = false;
            this.MeasurementName.LineWidth = ((short)(1));
            this.MeasurementName.Location = new System.Drawing.Point(300, 11);
            this.MeasurementName.Name = "MeasurementName";
            this.MeasurementName.Size = new System.Drawing.Size(32, 15);
            this.MeasurementName.TabIndex = 24;
            this.MeasurementName.Text = "SOA";
            // 
            // m_overlayBeltaraPushButton
            // 
            this.m_overlayBeltaraPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_overlayBeltaraPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NonLongShifted;
            this.m_overlayBeltaraPushButton.ButtonText = "Overlay";
            this.m_overlayBeltaraPushButton.Caption = "";
            this.m_overlayBeltaraPushButton.CaptionID = "";
            this.m_overlayBeltaraPushButton.CaptionIndex = -1;
            this.m_overlayBeltaraPushButton.DrawingMargin = 4;
            this.m_overlayBeltaraPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.m_overlayBeltaraPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.m_overlayBeltaraPushButton.EnumStrings = null;
            this.m_overlayBeltaraPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_overlayBeltaraPushButton.ImageColor = System.Drawing.Color.White;
            this.m_overlayBeltaraPushButton.ImageColorParamID = "";
            this.m_overlayBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_overlayBeltaraPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.PW_Color;
            this.m_overlayBeltaraPushButton.IndexEnumString = -1;
            this.m_overlayBeltaraPushButton.Location = new System.Drawing.Point(356, 92);
            this.m_overlayBeltaraPushButton.Name = "m_overlayBeltaraPushButton";
            this.m_overlayBeltaraPushButton.Size = new System.Drawing.Size(67, 28);
            this.m_overlayBeltaraPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonSmall;
            this.m_overlayBeltaraPushButton.TabIndex = 25;
            this.m_overlayBeltaraPushButton.Text = "PWR:Result:PowerDevice:SOAPanel:Overlay:BeltaraPushButton";
            this.m_overlayBeltaraPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_overlayBeltaraPushButton.UICurrentStringValue = null;
            this.m_overlayBeltaraPushButton.UIParamID = null;
            this.m_overlayBeltaraPushButton.UIParamIndex = 0;
            this.m_overlayBeltaraPushButton.VectorImageSource = null;
            this.m_overlayBeltaraPushButton.Click += new System.EventHandler(this.m_overlayBeltaraPushButton_Click);
            // 
            // maskStatusLabel
            // 
            this.maskStatusLabel.Arrow = false;
            this.maskStatusLabel.AutoSize = true;
            this.maskStatusLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maskStatusLabel.Invert = false;
            this.maskStatusLabel.LineWidth = ((short)(1));
            this.maskStatusLabel.Location = new System.Drawing.Point(263, 55);
            this.maskStatusLabel.Name = "maskStatusLabel";
            this.maskStatusLabel.Size = new System.Drawing.Size(0, 15);
            this.maskStatusLabel.Text = "";
            this.maskStatusLabel.TabIndex = 26;
            // 
            // SOAResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_viewResultsBeltaraPushButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel MeasurementName;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_overlayBeltaraPushButton;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel maskStatusLabel;
        

    }
}
