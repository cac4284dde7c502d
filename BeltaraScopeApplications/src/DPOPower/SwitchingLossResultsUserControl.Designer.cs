namespace Beltara.Scope.Applications.DPOPower
{
    partial class SwitchingLossResultsUserControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MeasurementName = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.logLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.logFileLink = new System.Windows.Forms.LinkLabel();
            this.mSwitchingLossResultsTable = new System.Windows.Forms.DataGridView();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSwitchingLossResultsTable)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mSwitchingLossResultsTable);
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.Add(this.logLabel);
            this.mMainPanel.Controls.Add(this.logFileLink);
            this.mMainPanel.Controls.SetChildIndex(this.logLabel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.logFileLink, 0);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mSwitchingLossResultsTable, 0);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Location = new System.Drawing.Point(223, 114);
            // 
            // MeasurementName
            // 
            this.MeasurementName.Arrow = false;
            this.MeasurementName.AutoSize = true;
            this.MeasurementName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeasurementName.Invert = false;
            this.MeasurementName.LineWidth = ((short)(1));
            this.MeasurementName.Location = new System.Drawing.Point(260, 9);
            this.MeasurementName.Name = "MeasurementName";
            this.MeasurementName.Size = new System.Drawing.Size(119, 15);
            this.MeasurementName.TabIndex = 24;
            this.MeasurementName.Text = "MeasurementName";
            this.MeasurementName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // logLabel
            // 
            this.logLabel.Arrow = false;
            this.logLabel.AutoSize = true;
            this.logLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logLabel.Invert = false;
            this.logLabel.LineWidth = ((short)(1));
            this.logLabel.Location = new System.Drawing.Point(25, 178);
            this.logLabel.Name = "logLabel";
            this.logLabel.Size = new System.Drawing.Size(0, 15);
            this.logLabel.MaximumSize = new System.Drawing.Size(616, 45);
            this.logLabel.TabIndex = 9;
            // 
            // logFileLink
            // 
            this.logFileLink.ActiveLinkColor = System.Drawing.Color.Black;
            this.logFileLink.AutoSize = true;
            this.logFileLink.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.logFileLink.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logFileLink.LinkColor = System.Drawing.Color.Black;
            this.logFileLink.Location = new System.Drawing.Point(25, 193);
            this.logFileLink.Name = "logFileLink";
            this.logFileLink.Size = new System.Drawing.Size(616, 25);
            this.logFileLink.TabIndex = 5;
            this.logFileLink.TabStop = true;
            this.logFileLink.Text = "SwitchingLoss";
            this.logFileLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.logFileLink_LinkClicked);
            // 
            // mSwitchingLossResultsTable
            // 
            this.mSwitchingLossResultsTable.AllowUserToAddRows = false;
            this.mSwitchingLossResultsTable.AllowUserToDeleteRows = false;
            this.mSwitchingLossResultsTable.AllowUserToResizeRows = false;
            this.mSwitchingLossResultsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mSwitchingLossResultsTable.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mSwitchingLossResultsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mSwitchingLossResultsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSwitchingLossResultsTable.EnableHeadersVisualStyles = false;
            this.mSwitchingLossResultsTable.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mSwitchingLossResultsTable.Location = new System.Drawing.Point(23, 34);
            this.mSwitchingLossResultsTable.MultiSelect = false;
            this.mSwitchingLossResultsTable.Name = "mSwitchingLossResultsTable";
            this.mSwitchingLossResultsTable.ReadOnly = true;
            this.mSwitchingLossResultsTable.RowHeadersVisible = false;
            this.mSwitchingLossResultsTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mSwitchingLossResultsTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mSwitchingLossResultsTable.Size = new System.Drawing.Size(616, 142);
            this.mSwitchingLossResultsTable.TabIndex = 32;
            // 
            // SwitchingLossResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSwitchingLossResultsTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel MeasurementName;
        private System.Windows.Forms.DataGridView mSwitchingLossResultsTable;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel logLabel;
        private System.Windows.Forms.LinkLabel logFileLink;
    }
}
