/*
 * Shows a measurement's rising and falling edge results in two read-only tables and links the row
 * a user picks to a cursor on the scope waveform. The constructor binds both tables from
 * DataTables that the base configuration holds under fixed names, then selects the first rising
 * row and links the cursor for it. A property change from the base class repeats that rebind and
 * reselection on the UI thread. Clicking a row in either table goes through UpdateCursors, which
 * finds the measurement by the text of the MeasurementName label, links the cursor at that row
 * index and clears the selection in the other table. Sorting is kept off on every bind, so a row
 * index passed to the cursor is the row's position in the table as delivered.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    ///  Panel UI for pane 'Edge Results User Control'
    /// </summary>
    public class EdgeResultsUserControl : BaseResultsUserControl
    {
        #region Private Constants
        
        /// <summary>
        /// property name
        /// </summary>
        private const string RiseSelectedIndexPropName = "RiseSelectedIndex";

        /// <summary>
        /// property name
        /// </summary>
        private const string FallSelectedIndexPropName = "FallSelectedIndex";


        #endregion Private Constants
        #region members
        /// <summary>
        /// Result 
        /// </summary>
        protected Common.Interfaces.IMeasurementResult mResult;

        /// <summary>
        /// Row index last chosen in the rising table, written through the out parameter of
        /// UpdateCursors; it is 0 when no row is selected.
        /// </summary>
        private int m_nRiseCurrentItemIndex;

        /// <summary>
        /// Row index last chosen in the falling table, set the same way from FallEdgeIndex_Changed.
        /// </summary>
        private int m_nFallCurrentItemIndex;

        /// <summary>
        /// Instance of utilities
        /// </summary>
        private IScopeUtils scopeUtils = new ScopeUtilities();
        
        #endregion members
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeResultsUserControl"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        public EdgeResultsUserControl(Common.Interfaces.IMeasurementResult result)
            : base(result)
        {
            // The designer code must run first, because Initialize and the binding steps below use
            // the grids and labels it creates.
            InitializeComponent();
            Initialize();
            mResult = result;

            // Both tables are bound before the cursor setup, so the first rising row exists to be
            // selected when the table has rows.
            SetFallingEdges();
            SetRisingEdges();
            SetInitialCursorsPosition();
        }

        private void SetInitialCursorsPosition()
        {
            // The label text is set before UpdateCursors runs, because UpdateCursors looks up the
            // measurement by that text.
            SetMeasmntName();
            // With an empty rising table nothing is selected, so UpdateCursors only sets the index
            // to 0 and links no cursor.
            if (mRisingEdges.Rows.Count > 0)
            {
                mRisingEdges.Rows[0].Selected = true;
            }
            UpdateCursors(mRisingEdges, mFallingEdges, out m_nRiseCurrentItemIndex, true);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            //Hide the label since the frequency value is spread across the table
            this.beltaraLabel1.Enabled = false;
            // beltaraLabel1 belongs to the base panel. It is hidden here rather than removed.
            this.beltaraLabel1.Visible = false;
            // beltaraLabel3 is the "Rising Edges" heading above the rising table.
            this.beltaraLabel3.Enabled = true;
            this.beltaraLabel3.Visible = true;
            //Enable the risig and Falling table and make it display
            this.mRisingEdges.Enabled = true;
            this.mRisingEdges.Visible = true;
            this.mFallingEdges.Enabled = true;
            this.mFallingEdges.Visible = true;
        }
       
        #endregion Constructor

        private void SetMeasmntName()
        {
            // When no name is configured the label keeps its earlier text, at first the designer
            // default "MeasurementName".
            object mName = GetConfiguration("MeasurementName");
            if (mName != null)
            {
                this.MeasurementName.Text = mName.ToString();
            }
        }
        /// <summary>
        /// Set the values in the Rise gridview from controller
        /// </summary>
        private void SetRisingEdges()
        {
            // The configuration key names the DataTable that holds the rising edge rows.
            UpdateGridView("RisingEdgesTable", mRisingEdges);
        }

        /// <summary>
        /// Set the values in the Fall gridview from controller
        /// </summary>
        private void SetFallingEdges()
        {
            UpdateGridView("FallingEdgesTable", mFallingEdges);
        }

        /// <summary>
        /// Updates the grid view.
        /// </summary>
        /// <param name="dataSourceName">Name of the data source.</param>
        /// <param name="gridView">The grid view.</param>
        private void UpdateGridView(string dataSourceName, DataGridView gridView)
        {
            // Stays null when the key is missing or the stored value is not a DataTable, because
            // of the as cast below.
            DataTable dataTable = null;

            // validation.
            if (string.IsNullOrWhiteSpace(dataSourceName) || gridView == null)
            {
                return;
            }

            // A null result still reaches the grid below, so the grid is left unbound before the
            // method returns.
            dataTable = base.GetConfiguration(dataSourceName) as DataTable;

            // update datasource.
            bool isFirstBinding = gridView.DataSource == null;
            // isFirstBinding is read before this assignment, and a null table leaves DataSource
            // null, so the handler is wired on the first call that brings a real table, not simply
            // the first call.
            gridView.DataSource = dataTable;

            if (dataTable == null)
            {
                return;
            }

            // subscribe events
            if (isFirstBinding)
            {
                // From here on, every rebind of this grid clears its selection and turns sorting
                // off again.
                gridView.DataBindingComplete +=
                    new DataGridViewBindingCompleteEventHandler(this.HandleGridView_DataBindingComplete);
                
                //making the grid view columns non sortable
                for (int i = 0; i < gridView.Columns.Count; i++)
                {
                    gridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                return;
            }
            else
            {
                gridView.DataSource = dataTable;
                // Forces the grid to repaint with the new rows.
                gridView.Invalidate();
            }
        }

        /// <summary>
        /// Handles the GridView_ Data Binding Complete event.
        /// </summary>
        private void HandleGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // validation.
            if (sender == null)
            {
                // Only a DataGridView sender is expected; the handler is attached to the two grids
                // in UpdateGridView.
                return;
            }

            (sender as DataGridView).ClearSelection();

            // A rebind may create the columns anew, sortable again, so sorting is turned off after
            // every bind as well.
            foreach (DataGridViewColumn column in (sender as DataGridView).Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Handles the index change event of the Rising Grid
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RiseEdgeIndex_Changed(object sender, EventArgs e)
        {
            try
            {
                // A click on a rising row links the cursor with the rising flag set and clears any
                // falling selection.
                UpdateCursors(mRisingEdges, mFallingEdges, out m_nRiseCurrentItemIndex, true);
            }
            catch(Exception ex)
            {
                // The error is logged and swallowed, so a failed cursor link does not escape the
                // click handler.
                DebugTracer.WriteError("EdgeResultsUserControl", "RiseEdgeIndex_Changed", ex.Message);
            }
        }

        /// <summary>
        /// Updates the cursors.
        /// </summary>
        /// <param name="gridView1">The mRisingEdges.</param>
        /// <param name="gridView2">The mFallingEdges.</param>
        /// <param name="index">The index.</param>
        /// <param name="risingEdge">if set to <c>true</c> [rising edge].</param>
        private void UpdateCursors(DataGridView gridView1, DataGridView gridView2, out int index, bool risingEdge)
        {
            DebugTracer.WriteError("EdgeResultsUserControl", "UpdateCursors", "Entry");
            // The measurement is found by the label text; a name that no measurement matches gives
            // null, and no cursor is linked.
            string name = this.MeasurementName.Text;
            Common.Interfaces.IMeasurement pMeasurement = PowerMeasurementManager.Instance.GetMeasurement(name);

            // With nothing selected the index is 0 and no cursor is linked, yet the other table is
            // still cleared below.
            if(gridView1.SelectedRows.Count <= 0)
            {
                index = 0;
            }
            else
            {
                if (gridView1.SelectedRows[0].Index < 0)
                {
                    index = 0;
                }
                else
                {
                    // With full-row selection and MultiSelect off, at most one row is selected;
                    // clicking the third row gives index 2.
                    index = System.Convert.ToInt32(gridView1.SelectedCells[0].RowIndex);
                }

                // Only slot 0 of each four-slot array is set; the other slots keep their defaults
                // of false and 0.
                bool[] useCursors = new bool[4];
                useCursors[0] = risingEdge;

                double[] cursorPositions = new double[4];
                // For example, falling row 2 sends useCursors[0] false and cursorPositions[0] 2.
                cursorPositions[0] = index;

                int[] linenumbers = new int[4];              

                // No measurement matches the label text when the results still carry the name
                // of an earlier run (the measurement has been renamed since); no cursor is linked.
                if (pMeasurement != null)
                {
                    pMeasurement.LinkCursorOnScope(useCursors, linenumbers, cursorPositions, true, false, Common.CursorPosition.Cycle);
                }
            }

            // Clearing the other table keeps a selection in only one table at a time.
            gridView2.ClearSelection();
            DebugTracer.WriteError("EdgeResultsUserControl", "UpdateCursors", "Exit");
        }

        /// <summary>
        /// Event in which the Falling Edge index changes
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FallEdgeIndex_Changed(object sender, EventArgs e)
        {
            try
            {
                UpdateCursors(mFallingEdges, mRisingEdges, out m_nFallCurrentItemIndex, false);
            }
            catch (Exception ex)
            {
                // Errors from the falling table are logged at debug level and swallowed.
                DebugTracer.WriteDebug("EdgeResultsUserControl", "FallEdgeIndex_Changed", ex.Message);
            }
        }

        /// <summary>
        /// Handles the property changed event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Validation
            if (InvokeRequired)
            {
                // When called off the UI thread, the handler posts itself to the UI thread and
                // returns; on that second pass InvokeRequired is false.
                MethodInvoker invoker = () =>
                                            {
                                                HandlePropertyChanged(sender, e);
                                            };

                // casuses deadlock, hence BeginInvoke.
                BeginInvoke(invoker);
                return;
            }

            // Rebinding may raise DataBindingComplete, which clears both selections, so the call
            // below selects the first rising row again and relinks the cursor.
            UpdateGridView("FallingEdgesTable", mFallingEdges);
            UpdateGridView("RisingEdgesTable", mRisingEdges);
            // Fixing issue around - after exit from the dialog, rising/falling edge not sleceted
            SetInitialCursorsPosition();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Removing a handler that was never added, as when a table was never bound, has no
            // effect.
            UnsubscribeDataBindingEvents(mRisingEdges);
            UnsubscribeDataBindingEvents(mFallingEdges);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Unsubscribes the data binding events.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        private void UnsubscribeDataBindingEvents(DataGridView gridView)
        {
            // validation.
            if (gridView == null || gridView.IsDisposed)
            {
                // Grids that are already disposed are skipped.
                return;
            }

            // Unsusbscribe events
            gridView.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(HandleGridView_DataBindingComplete);    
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
            this.mFallingEdges = new System.Windows.Forms.DataGridView();
            this.mRisingEdges = new System.Windows.Forms.DataGridView();
            this.beltaraLabel3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.FELabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.MeasurementName = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.hintLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFallingEdges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRisingEdges)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.MeasurementName);
            this.mMainPanel.Controls.Add(this.FELabel);
            this.mMainPanel.Controls.Add(this.beltaraLabel3);
            this.mMainPanel.Controls.Add(this.mRisingEdges);
            this.mMainPanel.Controls.Add(this.mFallingEdges);
            this.mMainPanel.Controls.Add(this.hintLabel);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mFallingEdges, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mRisingEdges, 0);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel3, 0);
            this.mMainPanel.Controls.SetChildIndex(this.FELabel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.MeasurementName, 0);
            // 
            // mFallingEdges
            // 
            this.mFallingEdges.AllowUserToAddRows = false;
            this.mFallingEdges.AllowUserToResizeColumns = false;
            this.mFallingEdges.AllowUserToResizeRows = false;
            this.mFallingEdges.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mFallingEdges.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.mFallingEdges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mFallingEdges.EnableHeadersVisualStyles = false;
            this.mFallingEdges.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mFallingEdges.Location = new System.Drawing.Point(374, 39);
            this.mFallingEdges.MultiSelect = false;
            this.mFallingEdges.Name = "mFallingEdges";
            this.mFallingEdges.ReadOnly = true;
            this.mFallingEdges.RowHeadersVisible = false;
            this.mFallingEdges.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mFallingEdges.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mFallingEdges.Size = new System.Drawing.Size(221, 152);
            this.mFallingEdges.TabIndex = 16;
            this.mFallingEdges.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FallEdgeIndex_Changed);
            // 
            // mRisingEdges
            // 
            this.mRisingEdges.AllowUserToAddRows = false;
            this.mRisingEdges.AllowUserToResizeColumns = false;
            this.mRisingEdges.AllowUserToResizeRows = false;
            this.mRisingEdges.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mRisingEdges.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.mRisingEdges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mRisingEdges.EnableHeadersVisualStyles = false;
            this.mRisingEdges.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mRisingEdges.Location = new System.Drawing.Point(54, 39);
            this.mRisingEdges.MultiSelect = false;
            this.mRisingEdges.Name = "mRisingEdges";
            this.mRisingEdges.ReadOnly = true;
            this.mRisingEdges.RowHeadersVisible = false;
            this.mRisingEdges.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mRisingEdges.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mRisingEdges.Size = new System.Drawing.Size(221, 152);
            this.mRisingEdges.TabIndex = 20;
            this.mRisingEdges.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.RiseEdgeIndex_Changed);
            // 
            // beltaraLabel3
            // 
            this.beltaraLabel3.Arrow = false;
            this.beltaraLabel3.AutoSize = true;
            this.beltaraLabel3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beltaraLabel3.Invert = false;
            this.beltaraLabel3.LineWidth = ((short)(1));
            this.beltaraLabel3.Location = new System.Drawing.Point(110, 21);
            this.beltaraLabel3.Name = "beltaraLabel3";
            this.beltaraLabel3.Size = new System.Drawing.Size(77, 15);
            this.beltaraLabel3.TabIndex = 22;
            this.beltaraLabel3.Text = "Rising Edges";
            // 
            // FELabel
            // 
            this.FELabel.Arrow = false;
            this.FELabel.AutoSize = true;
            this.FELabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FELabel.Invert = false;
            this.FELabel.LineWidth = ((short)(1));
            this.FELabel.Location = new System.Drawing.Point(439, 21);
            this.FELabel.Name = "FELabel";
            this.FELabel.Size = new System.Drawing.Size(78, 15);
            this.FELabel.TabIndex = 23;
            this.FELabel.Text = "Falling Edges";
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
            // hintLabel
            // 
            this.hintLabel.Arrow = false;
            this.hintLabel.AutoSize = true;
            this.hintLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hintLabel.Invert = false;
            this.hintLabel.LineWidth = ((short)(1));
            this.hintLabel.Location = new System.Drawing.Point(24, 195);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(77, 15);
            this.hintLabel.TabIndex = 22;
            this.hintLabel.Text = "Hint: select values in the table to link with time domain waveform";
            this.hintLabel.Visible = true;
            this.hintLabel.Enabled = true;
            // 
            // EdgeResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "EdgeResultsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFallingEdges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRisingEdges)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to the "FallingEdgesTable" DataTable from the configuration; a cell click sends
        /// its row to the cursor.
        /// </summary>
        private System.Windows.Forms.DataGridView mFallingEdges;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel3;
        private System.Windows.Forms.DataGridView mRisingEdges;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel FELabel;
        /// <summary>
        /// Its text is the key used to find the measurement for cursor linking.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel MeasurementName;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel hintLabel;

        #endregion Component Designer generated code
    }
}
