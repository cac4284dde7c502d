/*
 * Copies the given mask points into a two-column table bound to the grid, then redraws the plot
 * whenever the table or the chosen scale changes. Cell edits, row deletions and scale changes all
 * lead to ShowMaskPlot, which rebuilds the plot from the rows still in the table. IsValidForScale
 * decides both whether anything is drawn and whether a scale switch is taken. Callers read
 * LinearLogState, IsMaskEdited and MaskTable after OK; validMask is computed once, from the points
 * and scale given to the constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Components.Common.Plot;

namespace Beltara.Scope.Applications.Common.Framework.UI
{
    /// <summary>
    /// OCW that previews the SOA mask polygon on a voltage/current plot in linear or log scale.
    /// The points can be edited in the table; MaskTable then holds the edited points and
    /// IsMaskEdited is set. A mask is valid when it has points and, in log scale, only positive
    /// coordinates.
    /// </summary>
    public class MaskPreviewOCW : BaseOCW
    {
        /// <summary>
        /// Bound to the grid as its DataSource, so edits in the grid change these rows directly.
        /// </summary>
        private DataTable mMaskTable;
        private bool mIsMaskEdited = false;
        /// <summary>
        /// Holds one of the DPOPWRConstants.LinearLog entries; index 0 is treated as linear and
        /// every other value as log.
        /// </summary>
        private string mLinearLogState;

        /// <summary>
        /// Tells whether the mask given can be shown in the scale given.
        /// </summary>
        public bool validMask;

        public MaskPreviewOCW(IDataCoordinate[] maskPoints, string linearLogState)
        {
            InitializeComponent();

            // A null or empty state falls back to linear.
            mLinearLogState = string.IsNullOrEmpty(linearLogState) ? DPOPWRConstants.LinearLog[0] : linearLogState;
            mMaskTable = new DataTable("Mask");
            mMaskTable.Columns.Add("X (V)", typeof(double));
            mMaskTable.Columns.Add("Y (A)", typeof(double));
            if (maskPoints != null)
            {
                foreach (IDataCoordinate point in maskPoints)
                {
                    mMaskTable.Rows.Add(point.X, point.Y);
                }
            }
            // Computed only here; later edits and scale changes do not update it.
            validMask = IsValidForScale(mLinearLogState);

            this.maskGridView.DataSource = mMaskTable;
            // The radio buttons are set before their handler is attached, so this start-up state
            // does not run the scale handler.
            this.logRadioButton.Checked = (mLinearLogState != DPOPWRConstants.LinearLog[0]);
            this.linearRadioButton.Checked = !this.logRadioButton.Checked;
            // Only the linear button is subscribed; clicking either button changes its Checked
            // state, so one handler sees both switches.
            this.linearRadioButton.CheckedChanged += new EventHandler(this.scaleRadioButton_CheckedChanged);
            this.maskGridView.CellValueChanged += new DataGridViewCellEventHandler(this.maskGridView_CellValueChanged);
            this.maskGridView.UserDeletedRow += new DataGridViewRowEventHandler(this.maskGridView_UserDeletedRow);
            ShowMaskPlot();
        }

        #region Properties

        /// <summary>
        /// Scale chosen in the preview, one of DPOPWRConstants.LinearLog.
        /// </summary>
        public string LinearLogState
        {
            get { return mLinearLogState; }
        }

        /// <summary>
        /// Set once a point was changed or deleted in the table.
        /// </summary>
        public bool IsMaskEdited
        {
            get { return mIsMaskEdited; }
        }

        /// <summary>
        /// Mask points, one row per point: X then Y.
        /// </summary>
        public DataTable MaskTable
        {
            get { return mMaskTable; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// An empty table is invalid in either scale. In log scale every non-deleted row needs both
        /// X and Y above zero; for example a point (0, 5) makes log invalid while linear still
        /// accepts it.
        /// </summary>
        private bool IsValidForScale(string linearLogState)
        {
            if (mMaskTable.Rows.Count == 0)
            {
                return false;
            }
            if (linearLogState == DPOPWRConstants.LinearLog[0])
            {
                return true;
            }
            foreach (DataRow row in mMaskTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && (Convert.ToDouble(row[0]) <= 0 || Convert.ToDouble(row[1]) <= 0))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the mask polygon through the plot library in the chosen scale.
        /// </summary>
        private void ShowMaskPlot()
        {
            // The plot is cleared first, so an empty or invalid mask leaves the preview blank
            // instead of showing the previous polygon.
            this.plotContainer.ClearAll();

            System.Collections.Generic.List<IDataCoordinate> points = new System.Collections.Generic.List<IDataCoordinate>();
            foreach (DataRow row in mMaskTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row[0] != DBNull.Value && row[1] != DBNull.Value)
                {
                    points.Add(new DataCoordinate(Convert.ToDouble(row[0]), Convert.ToDouble(row[1]), 0));
                }
            }
            // Rows with an empty cell are skipped, so a mask whose rows are all incomplete draws
            // nothing.
            if (points.Count == 0 || !IsValidForScale(mLinearLogState))
            {
                return;
            }

            bool isLog = (mLinearLogState != DPOPWRConstants.LinearLog[0]);
            ScaleType scaleType = isLog ? ScaleType.Logarithmic : ScaleType.Linear;
            IPlot plot = PlotFactory.CreatePlot(new PlotDataSource(), new XYPlotRendererEx(), null,
                new AxisRendererEx(), new AxisRendererEx(), "Mask Preview", "V", "A", string.Empty,
                "Voltage", "Current", string.Empty, scaleType, scaleType, ScaleType.Linear);
            // In log scale both axes are given a LogarithmicScaleEx instance in place of the scale
            // the factory set up.
            if (isLog)
            {
                plot.XAxis.Scale = new LogarithmicScaleEx();
                plot.YAxis.Scale = new LogarithmicScaleEx();
            }
            string maskUid = plot.DataMaskManager.AddDataMask(points.ToArray(), true);
            plot.DataMaskManager.GetDataMask(maskUid).FillColor = Color.Red;
            // The mask counts in the plot's data range, and the axis limits are then taken from
            // the mask's own extents, so the polygon fills the view.
            plot.DataMaskManager.IncludeInPlotDataRange = true;
            plot.XAxis.Scale.SetMinMax(plot.DataMaskManager.XMax, plot.DataMaskManager.XMin);
            plot.YAxis.Scale.SetMinMax(plot.DataMaskManager.YMax, plot.DataMaskManager.YMin);

            this.plotContainer.AddPlot(plot);
            this.plotContainer.RefreshDisplay();
        }

        private void scaleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The target state is read from the linear button, whose Checked value has already
            // changed when this event fires.
            string linearLogState = this.linearRadioButton.Checked ? DPOPWRConstants.LinearLog[0] : DPOPWRConstants.LinearLog[1];
            // A scale that cannot show the mask is not taken.
            if (!IsValidForScale(linearLogState))
            {
                // The handler is detached while the buttons are put back to the current scale, so
                // restoring them does not call this method again.
                this.linearRadioButton.CheckedChanged -= new EventHandler(this.scaleRadioButton_CheckedChanged);
                this.linearRadioButton.Checked = (mLinearLogState == DPOPWRConstants.LinearLog[0]);
                this.logRadioButton.Checked = !this.linearRadioButton.Checked;
                this.linearRadioButton.CheckedChanged += new EventHandler(this.scaleRadioButton_CheckedChanged);
                return;
            }
            // The new scale is stored only after the check passes; the plot is then redrawn in it.
            mLinearLogState = linearLogState;
            ShowMaskPlot();
        }

        private void maskGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            mIsMaskEdited = true;
            ShowMaskPlot();
        }

        private void maskGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // AcceptChanges removes the rows marked as deleted, so Rows.Count and the validity
            // check count only the remaining points.
            mMaskTable.AcceptChanges();
            mIsMaskEdited = true;
            ShowMaskPlot();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited, so its value reaches the table before
            // AcceptChanges and before the caller reads MaskTable.
            this.maskGridView.EndEdit();
            mMaskTable.AcceptChanges();
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows Form Designer generated code

        private MultiPlotContainer2D plotContainer;
        private Panel plotPanel;
        private DataGridView maskGridView;
        private RadioButton linearRadioButton;
        private RadioButton logRadioButton;
        private Button okButton;

        private void InitializeComponent()
        {
            this.plotContainer = new Zalrotor.Components.Common.Plot.MultiPlotContainer2D();
            this.plotPanel = new System.Windows.Forms.Panel();
            this.maskGridView = new System.Windows.Forms.DataGridView();
            this.linearRadioButton = new System.Windows.Forms.RadioButton();
            this.logRadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.maskGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // plotPanel: the plot container fills its parent, so it gets a panel of its own
            // 
            this.plotPanel.Location = new System.Drawing.Point(12, 12);
            this.plotPanel.Size = new System.Drawing.Size(420, 300);
            this.plotPanel.Controls.Add(this.plotContainer);
            // 
            // plotContainer
            // 
            this.plotContainer.Name = "plotContainer";
            this.plotContainer.Size = new System.Drawing.Size(420, 300);
            this.plotContainer.TabIndex = 0;
            // 
            // maskGridView
            // 
            this.maskGridView.AllowUserToAddRows = false;
            this.maskGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.maskGridView.Location = new System.Drawing.Point(444, 12);
            this.maskGridView.Name = "maskGridView";
            this.maskGridView.RowHeadersVisible = false;
            this.maskGridView.Size = new System.Drawing.Size(200, 240);
            this.maskGridView.TabIndex = 1;
            // 
            // linearRadioButton
            // 
            this.linearRadioButton.Location = new System.Drawing.Point(444, 262);
            this.linearRadioButton.Name = "linearRadioButton";
            this.linearRadioButton.Size = new System.Drawing.Size(70, 20);
            this.linearRadioButton.TabIndex = 2;
            this.linearRadioButton.Text = "Linear";
            // 
            // logRadioButton
            // 
            this.logRadioButton.Location = new System.Drawing.Point(520, 262);
            this.logRadioButton.Name = "logRadioButton";
            this.logRadioButton.Size = new System.Drawing.Size(70, 20);
            this.logRadioButton.TabIndex = 3;
            this.logRadioButton.Text = "Log";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(569, 289);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // MaskPreviewOCW
            // 
            this.ClientSize = new System.Drawing.Size(656, 324);
            this.Controls.Add(this.plotPanel);
            this.Controls.Add(this.maskGridView);
            this.Controls.Add(this.linearRadioButton);
            this.Controls.Add(this.logRadioButton);
            this.Controls.Add(this.okButton);
            this.Name = "MaskPreviewOCW";
            this.Text = "Mask Preview";
            ((System.ComponentModel.ISupportInitialize)(this.maskGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
