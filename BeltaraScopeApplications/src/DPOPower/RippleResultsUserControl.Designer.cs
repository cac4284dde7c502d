namespace Beltara.Scope.Applications.DPOPower
{
    partial class RippleResultsUserControl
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
            this.mRippleResultsTable = new System.Windows.Forms.DataGridView();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRippleResultsTable)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mRippleResultsTable);
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mRippleResultsTable, 0);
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
            this.MeasurementName.Location = new System.Drawing.Point(260, 18);
            this.MeasurementName.Name = "MeasurementName";
            this.MeasurementName.Size = new System.Drawing.Size(119, 15);
            this.MeasurementName.TabIndex = 24;
            this.MeasurementName.Text = "MeasurementName";
            this.MeasurementName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mRippleResultsTable
            // 
            this.mRippleResultsTable.AllowUserToAddRows = false;
            this.mRippleResultsTable.AllowUserToDeleteRows = false;
            this.mRippleResultsTable.AllowUserToResizeRows = false;
            this.mRippleResultsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mRippleResultsTable.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mRippleResultsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mRippleResultsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mRippleResultsTable.EnableHeadersVisualStyles = false;
            this.mRippleResultsTable.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mRippleResultsTable.Location = new System.Drawing.Point(180, 60);
            this.mRippleResultsTable.MultiSelect = false;
            this.mRippleResultsTable.Name = "mRippleResultsTable";
            this.mRippleResultsTable.ReadOnly = true;
            this.mRippleResultsTable.RowHeadersVisible = false;
            this.mRippleResultsTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mRippleResultsTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mRippleResultsTable.Size = new System.Drawing.Size(270, 80);
            this.mRippleResultsTable.TabIndex = 32;
            // 
            // RippleResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRippleResultsTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel MeasurementName;
        private System.Windows.Forms.DataGridView mRippleResultsTable;








    }
}
