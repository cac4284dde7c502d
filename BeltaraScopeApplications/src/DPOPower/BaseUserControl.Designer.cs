namespace Beltara.Scope.Applications.DPOPower
{
    partial class BaseUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected Zalrotor.Scope.UI.CommonControls.BeltaraPanel mMainPanel;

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
            UnsubscribeConfigChangedEvent();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mMainPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.mMainPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMainPanel.Location = new System.Drawing.Point(0, 0);
            this.mMainPanel.Name = "mMainPanel";
            this.mMainPanel.Size = new System.Drawing.Size(467, 230);
            this.mMainPanel.TabIndex = 0;
            this.mMainPanel.Text = "beltaraPanel1";
            // 
            // BaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainPanel);
            this.Name = "BaseUserControl";
            this.Size = new System.Drawing.Size(467, 230);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
