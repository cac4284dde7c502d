namespace Beltara.Scope.Applications.DPOPower
{
    partial class ResultsSummaryUserControl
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
            this.mSelectedMeasurementList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mean = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StdDevn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeaktoPeak = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedMeasurementList)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mSelectedMeasurementList);
            this.mMainPanel.Controls.SetChildIndex(this.mSelectedMeasurementList, 0);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            // 
            // mSelectedMeasurementList
            // 
            this.mSelectedMeasurementList.AllowUserToAddRows = false;
            this.mSelectedMeasurementList.AllowUserToDeleteRows = false;
            this.mSelectedMeasurementList.AllowUserToResizeRows = false;
            this.mSelectedMeasurementList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mSelectedMeasurementList.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mSelectedMeasurementList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mSelectedMeasurementList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSelectedMeasurementList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mSelectedMeasurementList.EnableHeadersVisualStyles = false;
            this.mSelectedMeasurementList.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mSelectedMeasurementList.Location = new System.Drawing.Point(11, 14);
            this.mSelectedMeasurementList.MultiSelect = false;
            this.mSelectedMeasurementList.Name = "mSelectedMeasurementList";
            this.mSelectedMeasurementList.ReadOnly = true;
            this.mSelectedMeasurementList.RowHeadersVisible = false;
            this.mSelectedMeasurementList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mSelectedMeasurementList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mSelectedMeasurementList.Size = new System.Drawing.Size(640, 189);
            this.mSelectedMeasurementList.TabIndex = 13;
            this.mSelectedMeasurementList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.mSelectedMeasurementList_CellFormatting);
            this.mSelectedMeasurementList.SelectionChanged += new System.EventHandler(this.mSelectedMeasurementList_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Measurement";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.HeaderText = "Min";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewButtonColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewButtonColumn1.Width = 80;
            // 
            // Max
            // 
            this.Max.HeaderText = "Max";
            this.Max.Name = "Max";
            this.Max.ReadOnly = true;
            this.Max.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Mean
            // 
            this.Mean.HeaderText = "Mean";
            this.Mean.Name = "Mean";
            this.Mean.ReadOnly = true;
            this.Mean.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StdDevn
            // 
            this.StdDevn.HeaderText = "StdDevn";
            this.StdDevn.Name = "StdDevn";
            this.StdDevn.ReadOnly = true;
            this.StdDevn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PeaktoPeak
            // 
            this.PeaktoPeak.HeaderText = "PeaktoPeak";
            this.PeaktoPeak.Name = "PeaktoPeak";
            this.PeaktoPeak.ReadOnly = true;
            this.PeaktoPeak.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Result
            // 
            this.Result.HeaderText = "Result";
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ResultsSummaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ResultsSummaryUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedMeasurementList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView mSelectedMeasurementList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Max;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mean;
        private System.Windows.Forms.DataGridViewTextBoxColumn StdDevn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeaktoPeak;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;

    }
}
