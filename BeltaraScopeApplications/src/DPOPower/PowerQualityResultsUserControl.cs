/*
 * Shows a power quality result as a name label above two read-only grids bound to a current table
 * and a voltage table taken from the result's configuration. The constructor and every property
 * change reload all three from configuration, with changes moved onto the UI thread first. After
 * each reload the current grid is resized to fit its rows exactly, and the whole control grows
 * with it.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Summary description for PowerQualityResultsUserControl.
    /// </summary>
    public class PowerQualityResultsUserControl : BaseResultsUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.IContainer components;
        private BeltaraLabel MeasurementName;
        private DataGridView mCurrent;
        private DataGridView mVoltage;

        public PowerQualityResultsUserControl(global::Beltara.Scope.Applications.Common.Interfaces.IMeasurementResult result): base(result)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            // Visibility is set before the data is bound, and the current table is bound before
            // the resize that depends on its row count.
            Initialize();
            SetCurrentTable();
            SetVoltageTable();
            SetMeasmntName();
        }

        private void Initialize()
        {
            // Hides the label inherited from the base control, which this panel does not use.
            beltaraLabel1.Enabled = false;
            beltaraLabel1.Visible = false;
            MeasurementName.Enabled = true;
            MeasurementName.Visible = true;
            mCurrent.Enabled = true;
            mCurrent.Visible = true;
            mVoltage.Enabled = true;
            mVoltage.Visible = true;
        }
        /// <summary>
        /// Set the Measurement Name.
        /// </summary>
        private void SetMeasmntName()
        {
            object value = GetConfiguration("MeasurementName");
            if (value != null)
            {
                MeasurementName.Text = value.ToString();
            }
        }
        ///
        /// Set the voltage table.
        ///
        private void SetVoltageTable()
        {
            object value = GetConfiguration("VoltageTable");
            // The as cast gives null for a missing or non-DataTable value, which empties the grid
            // instead of throwing.
            this.mVoltage.DataSource = value as DataTable;
        }
        ///
        /// Set the current table.
        ///

        private void SetCurrentTable()
        {
            object value = GetConfiguration("CurrentTable");
            this.mCurrent.DataSource = value as DataTable;
            //when Current Table is assigned add row based on the its count.
            AdjustHeightOfTableBasedOnRowNumber();
        }

        /// <summary>
        /// Method Adjust Height Of Table Based On Row Number
        /// </summary>
        private void AdjustHeightOfTableBasedOnRowNumber()
        {
            // The height is the header height plus each row's height. For example, a 23 pixel
            // header and four 22 pixel rows give 111. The grid has no scroll bars, so it must be
            // this tall to show every row.
            int tableHeight = mCurrent.ColumnHeadersHeight;

            // calculate row sum height
            foreach (DataGridViewRow dataRow in mCurrent.Rows)
            {
                //Add the current row's height to the total height.
                tableHeight += dataRow.Height;
            }
            mCurrent.Height = tableHeight;

            //Adjust Height of this control based on Table Height.
            this.Height = mCurrent.Height + 100;
        }


        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // BeginInvoke reposts the call on the UI thread, and the return stops this thread from
            // touching the grids.
            if (this.InvokeRequired)
            {
                // We are not on the main thread. Invoke the handler on the main thread instead.
                BeginInvoke((MethodInvoker)(() => HandlePropertyChanged(sender, e)));
                return;
            }

            // The changed property's name is not checked: every notification rebinds both grids
            // and the label.
            SetCurrentTable();
            SetVoltageTable();
            SetMeasmntName();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mVoltage = new System.Windows.Forms.DataGridView();
            this.mCurrent = new System.Windows.Forms.DataGridView();
            this.MeasurementName = new BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mVoltage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.Add(this.mCurrent);
            this.mMainPanel.Controls.Add(this.mVoltage);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mVoltage, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mCurrent, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            // 
            // mVoltage
            // 
            this.mVoltage.AllowUserToAddRows = false;
            this.mVoltage.AllowUserToDeleteRows = false;
            this.mVoltage.AllowUserToResizeColumns = false;
            this.mVoltage.AllowUserToResizeRows = false;
            this.mVoltage.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mVoltage.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mVoltage.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mVoltage.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mVoltage.EnableHeadersVisualStyles = false;
            this.mVoltage.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mVoltage.Location = new System.Drawing.Point(52, 39);
            this.mVoltage.MultiSelect = false;
            this.mVoltage.Name = "mVoltage";
            this.mVoltage.ReadOnly = true;
            this.mVoltage.RowHeadersVisible = false;
            this.mVoltage.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mVoltage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mVoltage.ShowEditingIcon = false;
            this.mVoltage.Size = new System.Drawing.Size(204, 130);
            this.mVoltage.TabIndex = 20;
            // 
            // mCurrent
            // 
            this.mCurrent.AllowUserToAddRows = false;
            this.mCurrent.AllowUserToDeleteRows = false;
            this.mCurrent.AllowUserToResizeColumns = false;
            this.mCurrent.AllowUserToResizeRows = false;
            this.mCurrent.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mCurrent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mCurrent.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mCurrent.EnableHeadersVisualStyles = false;
            this.mCurrent.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mCurrent.Location = new System.Drawing.Point(374, 39);
            this.mCurrent.MultiSelect = false;
            this.mCurrent.Name = "mCurrent";
            this.mCurrent.ReadOnly = true;
            this.mCurrent.RowHeadersVisible = false;
            this.mCurrent.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mCurrent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mCurrent.ShowEditingIcon = false;
            this.mCurrent.Size = new System.Drawing.Size(204, 130);
            this.mCurrent.TabIndex = 16;
            // 
            // MeasurementName
            // 
            this.MeasurementName.Arrow = false;
            this.MeasurementName.AutoSize = true;
            this.MeasurementName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MeasurementName.Invert = false;
            this.MeasurementName.LineWidth = ((short)(1));
            this.MeasurementName.Location = new System.Drawing.Point(272, 9);
            this.MeasurementName.Name = "MeasurementName";
            this.MeasurementName.Size = new System.Drawing.Size(119, 15);
            this.MeasurementName.TabIndex = 24;
            this.MeasurementName.Text = "MeasurementName";
            this.MeasurementName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PowerQualityResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PowerQualityResultsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mVoltage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCurrent)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
    }
}
