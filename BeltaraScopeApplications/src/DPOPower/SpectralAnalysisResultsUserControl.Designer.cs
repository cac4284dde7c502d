namespace Beltara.Scope.Applications.DPOPower
{
    partial class SpectralAnalysisResultsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_label;
        private System.Windows.Forms.DataGridView mSpectralAnalysisTable;


        private System.Windows.Forms.DataGridView mSpectralAnalysisSpecificdataGrid;
        private System.Windows.Forms.LinkLabel logFileLink;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel logLabel;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mSpectralAnalysisTable = new System.Windows.Forms.DataGridView();
            this.m_label = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mSpectralAnalysisSpecificdataGrid = new System.Windows.Forms.DataGridView();
            this.logFileLink = new System.Windows.Forms.LinkLabel();
            this.logLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpectralAnalysisTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpectralAnalysisSpecificdataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mSpectralAnalysisSpecificdataGrid);
            this.mMainPanel.Controls.Add(this.m_label);
            this.mMainPanel.Controls.Add(this.mSpectralAnalysisTable);
            this.mMainPanel.Controls.Add(this.logFileLink);
            this.mMainPanel.Controls.Add(this.logLabel);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mSpectralAnalysisTable, 0);
            this.mMainPanel.Controls.SetChildIndex(this.m_label, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mSpectralAnalysisSpecificdataGrid, 0);
            this.mMainPanel.Controls.SetChildIndex(this.logFileLink, 0);
            this.mMainPanel.Controls.SetChildIndex(this.logLabel, 0);
           
            // 
            // mSpectralAnalysisTable
            // 
            this.mSpectralAnalysisTable.AllowUserToAddRows = false;
            this.mSpectralAnalysisTable.AllowUserToDeleteRows = false;
            this.mSpectralAnalysisTable.AllowUserToResizeColumns = true;
            this.mSpectralAnalysisTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.mSpectralAnalysisTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.mSpectralAnalysisTable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSpectralAnalysisTable.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            this.mSpectralAnalysisTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.mSpectralAnalysisTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSpectralAnalysisTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mSpectralAnalysisTable.EnableHeadersVisualStyles = false;


            this.mSpectralAnalysisTable.GridColor = System.Drawing.SystemColors.GradientActiveCaption;

            this.mSpectralAnalysisTable.Location = new System.Drawing.Point(76, 35);
            this.mSpectralAnalysisTable.MultiSelect = false;
            this.mSpectralAnalysisTable.Name = "mSpectralAnalysisTable";
            this.mSpectralAnalysisTable.ReadOnly = true;
            this.mSpectralAnalysisTable.RowHeadersVisible = false;

            this.mSpectralAnalysisTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.mSpectralAnalysisTable.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mSpectralAnalysisTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mSpectralAnalysisTable.ShowEditingIcon = false;
            this.mSpectralAnalysisTable.Size = new System.Drawing.Size(217, 55);
            this.mSpectralAnalysisTable.TabIndex = 26;

            // 
            // m_label
            // 
            this.m_label.Arrow = false;
            this.m_label.AutoSize = true;
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.m_label.Invert = false;
            this.m_label.LineWidth = ((short)(1));
            this.m_label.Location = new System.Drawing.Point(30, 8);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(327, 24);
            this.m_label.TabIndex = 27;
            this.m_label.Text = "Measurement Name";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mSpectralAnalysisSpecificdataGrid
            // 
            this.mSpectralAnalysisSpecificdataGrid.AllowUserToAddRows = false;
            this.mSpectralAnalysisSpecificdataGrid.AllowUserToDeleteRows = false;
            this.mSpectralAnalysisSpecificdataGrid.AllowUserToResizeColumns = true;
            this.mSpectralAnalysisSpecificdataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.mSpectralAnalysisSpecificdataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.mSpectralAnalysisSpecificdataGrid.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSpectralAnalysisSpecificdataGrid.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mSpectralAnalysisSpecificdataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mSpectralAnalysisSpecificdataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSpectralAnalysisSpecificdataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mSpectralAnalysisSpecificdataGrid.EnableHeadersVisualStyles = false;

            this.mSpectralAnalysisSpecificdataGrid.GridColor = System.Drawing.SystemColors.GradientActiveCaption;

            this.mSpectralAnalysisSpecificdataGrid.Location = new System.Drawing.Point(368, 35);
            this.mSpectralAnalysisSpecificdataGrid.MultiSelect = false;
            this.mSpectralAnalysisSpecificdataGrid.Name = "mSpectralAnalysisSpecificdataGrid";
            this.mSpectralAnalysisSpecificdataGrid.ReadOnly = true;
            this.mSpectralAnalysisSpecificdataGrid.RowHeadersVisible = false;

            this.mSpectralAnalysisSpecificdataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.mSpectralAnalysisSpecificdataGrid.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mSpectralAnalysisSpecificdataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mSpectralAnalysisSpecificdataGrid.ShowEditingIcon = false;
            this.mSpectralAnalysisSpecificdataGrid.Size = new System.Drawing.Size(227, 120);
            this.mSpectralAnalysisSpecificdataGrid.TabIndex = 28;


            // 
            // logFileLink
            // 
            this.logFileLink.ActiveLinkColor = System.Drawing.Color.Black;
            this.logFileLink.AutoSize = true;
            this.logFileLink.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.logFileLink.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logFileLink.LinkColor = System.Drawing.Color.Black;
            this.logFileLink.Location = new System.Drawing.Point(125, 180);
            this.logFileLink.Name = "logFileLink";
            this.logFileLink.Size = new System.Drawing.Size(200, 50);
            this.logFileLink.TabIndex = 5;
            this.logFileLink.TabStop = true;
            this.logFileLink.Text = "StatisticsLog:";
            this.logFileLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.logFileLink_LinkClicked);
            // 
            // logLabel
            // 
            this.logLabel.Arrow = false;
            this.logLabel.AutoSize = true;
            this.logLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logLabel.Invert = false;
            this.logLabel.LineWidth = ((short)(1));
            this.logLabel.Location = new System.Drawing.Point(30, 180);
            this.logLabel.Name = "logLabel";
            this.logLabel.Size = new System.Drawing.Size(0, 15);
            this.logLabel.MaximumSize = new System.Drawing.Size(100, 45);
            this.logLabel.TabIndex = 9;

            // SpectralAnalysisResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SpectralAnalysisResultsUserControl";

            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpectralAnalysisTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpectralAnalysisSpecificdataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        
    }
}
