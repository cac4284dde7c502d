namespace Beltara.Scope.Applications.DPOPower
{
    partial class MagneticPropertyResultsUserControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mMagneticPropertyTable = new System.Windows.Forms.DataGridView();
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMagneticPropertyTable)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_label);
            this.mMainPanel.Controls.Add(this.mMagneticPropertyTable);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mMagneticPropertyTable, 0);
            this.mMainPanel.Controls.SetChildIndex(this.m_label, 0);
            // 
            // mMagneticPropertyTable
            // 
            this.mMagneticPropertyTable.AllowUserToAddRows = false;
            this.mMagneticPropertyTable.AllowUserToDeleteRows = false;
            this.mMagneticPropertyTable.AllowUserToResizeColumns = false;
            this.mMagneticPropertyTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.mMagneticPropertyTable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.mMagneticPropertyTable.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mMagneticPropertyTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mMagneticPropertyTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mMagneticPropertyTable.EnableHeadersVisualStyles = false;
            this.mMagneticPropertyTable.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mMagneticPropertyTable.Location = new System.Drawing.Point(211, 35);
            this.mMagneticPropertyTable.MultiSelect = false;
            this.mMagneticPropertyTable.Name = "mMagneticPropertyTable";
            this.mMagneticPropertyTable.ReadOnly = true;
            this.mMagneticPropertyTable.RowHeadersVisible = false;
            this.mMagneticPropertyTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mMagneticPropertyTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mMagneticPropertyTable.Size = new System.Drawing.Size(192, 153);
            this.mMagneticPropertyTable.TabIndex = 26;
            // 
            // m_label
            // 
            this.m_label.Arrow = false;
            this.m_label.AutoSize = true;
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_label.Invert = false;
            this.m_label.LineWidth = 1;
            this.m_label.Location = new System.Drawing.Point(241, 6);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(217, 24);
            this.m_label.TabIndex = 27;
            this.m_label.Text = "Measurement Name";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MagneticPropertyResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MagneticPropertyResultsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMagneticPropertyTable)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
        private System.Windows.Forms.DataGridView mMagneticPropertyTable;
    }
}
