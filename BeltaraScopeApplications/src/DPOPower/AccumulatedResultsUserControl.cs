/*
 * Shows accumulated measurement results in a read-only grid and keeps the grid's selected row in
 * step with the measurement manager's selected measurement. On each PropertyChanged from the
 * registered measurement result, the ResultsNavigationEH handler builds accumulatedResultsTable,
 * the table is bound to the grid, and the row named by the manager's
 * SelectedMeasurementDisplayName is selected again. A user click goes the other way and writes the
 * clicked row's measurement name back to the manager. The isRebinding flag keeps selections made
 * during a rebuild from being written back. The handler must be set before any rebuild runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.ModulesCW;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Grid view of accumulated results placed in the base control's main panel; the base's message
    /// label is hidden by Initialize.
    /// </summary>
    public class AccumulatedResultsUserControl : BaseResultsUserControl
    {
		#region Member Variables
        private const string CLASS_NAME = "AccumulatedResultsUserControl";

		private const string mMainResultsPanelName = "MainResultsPanel";
        IMeasurementResult config;
        /// <summary>
        /// Builds the table on each rebuild; UpdateAccumulatedResultsTable calls it without a null
        /// check, so it must be assigned before a rebuild runs.
        /// </summary>
        private ResultsNavigationEH eventHandler;
        /// <summary>
        /// Last table left by eventHandler and searched by UpdatActiveMeasurement; while it is null
        /// no reselection is attempted.
        /// </summary>
        private DataTable accumulatedResultsTable;
        /// <summary>
        /// True from just before the grid's DataSource is replaced until the selection has been
        /// restored; SelectionChanged ignores the grid while it is set.
        /// </summary>
        private bool isRebinding;
	    private string mstrSelectedMeasurementDsiplayName;
        /// <summary>
        /// Shared singleton; the selected measurement name is both read from it and written to it,
        /// so other users of the manager see grid clicks.
        /// </summary>
        private IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;
        #endregion

        #region Properties
        /// <summary>
        /// Only stores the value; the selection code reads and writes
        /// mMeasurementManager.SelectedMeasurementDisplayName instead.
        /// </summary>
        public string SelectedMeasurementDsiplayName
        {
		    get
	        {
                return this.mstrSelectedMeasurementDsiplayName;
            }
	        set
	        {
        		this.mstrSelectedMeasurementDsiplayName = value;
	        }
        }

        #endregion

		#region Constructor
      /// <summary>
        /// Constructor
        /// </summary>
        public AccumulatedResultsUserControl(IMeasurementResult result, ResultsNavigationEH EH, bool defaultdisplay, string activemeasurementname) : base(result)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AccumulatedResultsUserControl...", "Enter");
         
            InitializeComponent();
            Initialize();
            accumulatedResultsTable = null;

            config = new BaseMeasurementResult();
            // Assigned before the branch below because the non-default path calls the handler.
            eventHandler = EH;

            // True binds a fresh BaseMeasurementResult's AccumulatedResults without calling the
            // handler; false builds the table through the handler and reselects the manager's
            // measurement.
            if (defaultdisplay == true)
            {
                UpdateAccumulatedResultsTableDef();
            }
            else
            {
                UpdateResultsDataGrid();
            }

            DebugTracer.WriteDebug(CLASS_NAME, "AccumulatedResultsUserControl...", "Exit");

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AccumulatedResultsUserControl()
        {
            // No result is subscribed and eventHandler stays null;
            // ResetAccumulatedResultsUserControl supplies both before a rebuild can run.
            DebugTracer.WriteDebug(CLASS_NAME, CLASS_NAME, "Enter");

            InitializeComponent();

            Initialize();

            DebugTracer.WriteDebug(CLASS_NAME, CLASS_NAME, "Exit");
        }
        #endregion

        #region Public Methods


        /// <summary>
        /// Reuses the control for another result and handler. The old table is dropped, so the
        /// builder receives null through ref, and the new result's PropertyChanged is subscribed;
        /// the base keeps only this latest result, so Dispose detaches from it alone.
        /// </summary>
        public void ResetAccumulatedResultsUserControl(IMeasurementResult result, ResultsNavigationEH EH, bool defaultdisplay, string activemeasurementname)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ResetAccumulatedResultsUserControl", "Enter");
            Initialize();
            accumulatedResultsTable = null;
            RegisterForResultsUpdatedEvent(result);
            eventHandler = EH;

            if (defaultdisplay == true)
            {
                UpdateAccumulatedResultsTableDef();
            }
            else
            {
                UpdateResultsDataGrid();
            }
            DebugTracer.WriteDebug(CLASS_NAME, "ResetAccumulatedResultsUserControl", "Exit");
        }
        #endregion

        #region Private Methods

        private void Initialize()
        {
              // Hides the base's "Results Not Available" label; this view shows the grid instead.
              this.beltaraLabel1.Enabled = false;
              this.beltaraLabel1.Visible = false;
        }

        /// <summary>
        /// Runs both for user clicks and for selections the grid makes itself while binding or in
        /// UpdatActiveMeasurement; MultiSelect is off and FullRowSelect on, so SelectedRows[0] is
        /// the only selected row.
        /// </summary>
        private void mSelectedMeasurementList_SelectionChanged(object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "mSelectedMeasurementList_SelectionChanged", "Enter");
            // The rows the grid selects while it is rebound are not the user's choice.
            if (mSelectedMeasurementList.SelectedRows.Count > 0 && !isRebinding)
            {
                // The clicked grid row index is used, so the grid row order and the
                // ActiveMeasurements order are assumed to match.
                int measurementIndex = mSelectedMeasurementList.SelectedRows[0].Index;
                mMeasurementManager.SelectedMeasurementDisplayName = mMeasurementManager.ActiveMeasurements[measurementIndex].MeasurementDisplayName; ;
                
            }
            DebugTracer.WriteDebug(CLASS_NAME, "mSelectedMeasurementList_SelectionChanged", "Exit");
        }

        private void UpdateResultsDataGrid()
        {
            DebugTracer.WriteDebug("UpdateResultsDataGrid", "Going for updating table ---->>>>>>>>>> ", "entry");

            UpdateAccumulatedResultsTable();

            DebugTracer.WriteDebug("UpdateResultsDataGrid", "done updating table ---->>>>>>>>>> ", "exit");

        }


        /// <summary>
        /// Rebuild the accumulated results table and show it in the grid
        /// </summary>
        private void UpdateAccumulatedResultsTable()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateAccumulatedResultsTable", "Enter");

             // The handler fills the field through ref, and whatever it leaves there, null
             // included, decides which source is bound below.
             eventHandler.BuildAccumulatedResultsTable(mMeasurementManager, ref accumulatedResultsTable);
             // Set before DataSource changes because binding raises SelectionChanged with rows the
             // user did not choose.
             isRebinding = true;
              if (accumulatedResultsTable != null)
                 mSelectedMeasurementList.DataSource = accumulatedResultsTable;
             else
                 mSelectedMeasurementList.DataSource = new BaseMeasurementResult().AccumulatedResults;

             // A new DataSource replaces the grid's rows, so the manager's current name is
             // selected again; isRebinding is still true here, so this selection is not written
             // back.
             String measselectedname = mMeasurementManager.SelectedMeasurementDisplayName;
                UpdatActiveMeasurement(measselectedname);
             isRebinding = false;
             DebugTracer.WriteDebug(CLASS_NAME, "UpdateAccumulatedResultsTable", "Exit");
       

        }


        #endregion

        /// <summary>
        /// Any property change, whatever its name, rebuilds the whole table; the base handler is
        /// not called.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string configName = e.PropertyName;
            UpdateAccumulatedResultsTable();
        }


        #region Public Methods

        /// <summary>
        /// Show the given accumulated results table in the grid
        /// </summary>
        /// <param name="accumulatedResultsTable"></param>
        public void UpdateAccumulatedResultsTable(DataTable accumulatedResultsTable)
        {
            // The parameter shadows the field, so accumulatedResultsTable keeps the last built
            // table and later reselection searches that one; isRebinding is not set here.
            mSelectedMeasurementList.DataSource = accumulatedResultsTable;
        }
        /// <summary>
        /// Binds a fresh BaseMeasurementResult's AccumulatedResults and leaves
        /// accumulatedResultsTable unchanged.
        /// </summary>
        public void UpdateAccumulatedResultsTableDef()
        {            
            mSelectedMeasurementList.DataSource = new BaseMeasurementResult().AccumulatedResults;
        }
        #endregion

        private void mSelectedMeasurementList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Copies each cell's value text into its tooltip as the cell is formatted.
            DataGridViewCell cell = mSelectedMeasurementList.Rows[e.RowIndex].Cells[e.ColumnIndex];
            cell.ToolTipText = e.Value.ToString();

        }

        /// <summary>
        /// Selects the grid row at the same position as the table row keyed by measselectedname.
        /// Rows.Find searches the table's primary key, so the table the handler builds needs one.
        /// Example: if the match is the third table row, i reaches 2 and grid row 2 is selected and
        /// made current, provided the grid has at least three rows. No match, an empty grid or a
        /// null table leaves the selection unchanged.
        /// </summary>
        public void UpdatActiveMeasurement( string measselectedname)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "Enter");
            if (mSelectedMeasurementList.Rows.Count > 0 && accumulatedResultsTable != null)
            {
                DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "Selected measurement " + measselectedname);
                DataRow dataRow = accumulatedResultsTable.Rows.Find(measselectedname);
                if (null != dataRow)
                {
                    int i = 0;
                    foreach (DataRow row in accumulatedResultsTable.Rows)
                    {
                        DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "accumulatedResultsTable rows" + row.ToString());

                        // Compares row references, so the position counted in i is the found row's
                        // index in the table.
                        if (row == dataRow)
                        {
                            if (i < mSelectedMeasurementList.Rows.Count)
                            {
                                mSelectedMeasurementList.Rows[i].Selected = true;
                                mSelectedMeasurementList.CurrentCell = mSelectedMeasurementList.Rows[i].Cells[0];

                            }
                            break;
                        }
                        i++;
                    }
                }
            }
            DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "Exit");

          }



        /// <summary>
        /// base.Dispose also removes the PropertyChanged handler from the measurement result.
        /// </summary>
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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.mSelectedMeasurementList = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new DataGridViewTextBoxColumn();
            this.Max = new DataGridViewTextBoxColumn();
            this.Mean = new DataGridViewTextBoxColumn();
            this.StdDevn = new DataGridViewTextBoxColumn();
            this.PeaktoPeak = new DataGridViewTextBoxColumn();
            this.Result = new DataGridViewTextBoxColumn();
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
            this.mSelectedMeasurementList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mSelectedMeasurementList.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.mSelectedMeasurementList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mSelectedMeasurementList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSelectedMeasurementList.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.mSelectedMeasurementList.EnableHeadersVisualStyles = false;
            this.mSelectedMeasurementList.GridColor = SystemColors.GradientActiveCaption;
            this.mSelectedMeasurementList.Location = new Point(11, 14);
            this.mSelectedMeasurementList.MultiSelect = false;
            this.mSelectedMeasurementList.Name = "mSelectedMeasurementList";
            this.mSelectedMeasurementList.ReadOnly = true;
            this.mSelectedMeasurementList.RowHeadersVisible = false;
            this.mSelectedMeasurementList.ScrollBars = ScrollBars.Vertical;
            this.mSelectedMeasurementList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mSelectedMeasurementList.Size = new Size(640, 189);
            this.mSelectedMeasurementList.TabIndex = 13;
            this.mSelectedMeasurementList.CellFormatting += new DataGridViewCellFormattingEventHandler(this.mSelectedMeasurementList_CellFormatting);
            this.mSelectedMeasurementList.SelectionChanged += new EventHandler(this.mSelectedMeasurementList_SelectionChanged);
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
            this.dataGridViewButtonColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewButtonColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewButtonColumn1.Width = 80;
            // 
            // Max
            // 
            this.Max.HeaderText = "Max";
            this.Max.Name = "Max";
            this.Max.ReadOnly = true;
            this.Max.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Mean
            // 
            this.Mean.HeaderText = "Mean";
            this.Mean.Name = "Mean";
            this.Mean.ReadOnly = true;
            this.Mean.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // StdDevn
            // 
            this.StdDevn.HeaderText = "StdDevn";
            this.StdDevn.Name = "StdDevn";
            this.StdDevn.ReadOnly = true;
            this.StdDevn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PeaktoPeak
            // 
            this.PeaktoPeak.HeaderText = "PeaktoPeak";
            this.PeaktoPeak.Name = "PeaktoPeak";
            this.PeaktoPeak.ReadOnly = true;
            this.PeaktoPeak.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Result
            // 
            this.Result.HeaderText = "Result";
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            this.Result.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Rest of the settings are from base class BaseResultsUserControl
            // 
            // AccumulatedResultsUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedMeasurementList)).EndInit();
            this.ResumeLayout(false);
        }



        #endregion

        #region Fields

        /// <summary>
        /// Columns set up in InitializeComponent with their headers, widths and sort settings.
        /// </summary>
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewButtonColumn1;
        DataGridViewTextBoxColumn Max;
        DataGridViewTextBoxColumn Mean;
        DataGridViewTextBoxColumn StdDevn;
        DataGridViewTextBoxColumn PeaktoPeak;
        DataGridViewTextBoxColumn Result;
        IContainer components = null;
        #endregion

        private DataGridView mSelectedMeasurementList;
    }
}
