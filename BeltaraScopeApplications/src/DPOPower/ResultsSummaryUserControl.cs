/*
 * Shows a summary table of measurement results in a read-only grid and keeps the grid's selected
 * row in step with the shared measurement manager's selected measurement. A rebuild asks the
 * navigation handler to fill summaryTable, binds it to the grid, and then selects the row named by
 * the manager's SelectedMeasurementDisplayName. Going the other way, a row the user picks is
 * written back into the manager's selection properties. The isRebinding flag keeps the selections
 * made during a rebuild from being written back. Property-change notifications handled by
 * HandlePropertyChanged trigger a full rebuild.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Beltara.Scope.Applications;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.Plots;
using System.ComponentModel;
using Beltara.Scope.Controls;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class ResultsSummaryUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "ResultsSummaryUserControl";

        private const string mMainResultsPanelName = "MainResultsPanel";
        private IMeasurementResult config;
        /// <summary>
        /// Shared singleton. It is passed to the table builder, read for the current selection
        /// after each rebuild, and written when the user picks a row.
        /// </summary>
        private IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;
        /// <summary>
        /// Supplies BuildSummaryTable. The parameterless constructor leaves it null, so
        /// ResetSummaryResultsUserControl must set it before any rebuild runs.
        /// </summary>
        private ResultsNavigationEH eventHandler;
        /// <summary>
        /// Built by reference through BuildSummaryTable and set back to null on construction and
        /// reset. UpdatActiveMeasurement uses Rows.Find on it, which looks up by primary key, so
        /// the built table needs a key whose values are the names searched for.
        /// </summary>
        private DataTable summaryTable;
        /// <summary>
        /// True only from just before the grid is rebound until the manager's selection has been
        /// reapplied.
        /// </summary>
        private bool isRebinding;
        #region Constructor

        /// <summary>
        /// When defaultdisplay is true, the grid shows the default Summary of a fresh
        /// BaseMeasurementResult and the builder is not called. Otherwise the table is built and
        /// the manager's selection is shown.
        /// </summary>
        public ResultsSummaryUserControl(IMeasurementResult result, ResultsNavigationEH EH, bool defaultdisplay, string activemeasurementname)
            : base(result)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ResultsSummaryUserControl...", "Enter");
            this.InitializeComponent();
            this.Initialize();
            this.summaryTable = null;
            this.config = new BaseMeasurementResult();
            this.eventHandler = EH;
            if (defaultdisplay)
            {
                this.UpdateSummaryTableDef();
            }
            else
            {
                this.UpdateResultsDataGrid();
            }
            DebugTracer.WriteDebug(CLASS_NAME, "ResultsSummaryUserControl...", "exit");
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Sets no event handler or table, so the control stays empty until
        /// ResetSummaryResultsUserControl is called.
        /// </summary>
        public ResultsSummaryUserControl()
        {
            DebugTracer.WriteDebug(CLASS_NAME, CLASS_NAME, "Enter");
            this.InitializeComponent();
            this.Initialize();
            DebugTracer.WriteDebug(CLASS_NAME, CLASS_NAME, "Exit");
        }

        #endregion

        #region Methods
        /// <summary>
        /// Reuses an existing control for a new result. It registers for that result's updates and
        /// clears summaryTable so the builder starts from null, then picks the default or built
        /// display in the same way as the main constructor.
        /// </summary>
        public void ResetSummaryResultsUserControl(IMeasurementResult result, ResultsNavigationEH EH, bool defaultdisplay, string activemeasurementname)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ResetSummaryResultsUserControl", "Enter");
            this.Initialize();
            this.summaryTable = null;
            this.RegisterForResultsUpdatedEvent(result);
            this.eventHandler = EH;
            if (defaultdisplay)
            {
                this.UpdateSummaryTableDef();
            }
            else
            {
                this.UpdateResultsDataGrid();
            }
            DebugTracer.WriteDebug(CLASS_NAME, "ResetSummaryResultsUserControl", "Exit");
        }
        /// <summary>
        /// Hides and disables the label inherited from the base panel, which would otherwise sit
        /// over the grid.
        /// </summary>
        private void Initialize()
        {
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;            
        }
        
        public string SelectedMeasurementDsiplayName
        {
            get { return mstrSelectedMeasurementDsiplayName; }
            set { mstrSelectedMeasurementDsiplayName = value; }
        }
        private string mstrSelectedMeasurementDsiplayName;

        private void mSelectedMeasurementList_SelectionChanged(object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "mSelectedMeasurementList_SelectionChanged", "Enter");
            // The grid is full-row and single-select, so at most one row is selected. The count
            // check skips the moments when the data source is swapped and no row is selected; the
            // rows the grid selects while it is rebound and set back to the manager's selection are
            // not the user's choice either.
            if (this.mSelectedMeasurementList.SelectedRows.Count > 0 && !this.isRebinding)
            {
                DataGridViewCell presentCell = this.mSelectedMeasurementList.SelectedRows[0].Cells[0];
                // The first column holds the measurement name, and that name is the value stored
                // as the manager's selection.
                SelectedMeasurementDsiplayName = presentCell.Value.ToString();
                this.mMeasurementManager.SelectedMeasurementSummaryTable = SelectedMeasurementDsiplayName;//selected name in deafult summary table state.
                this.mMeasurementManager.SelectedMeasurementDisplayName = SelectedMeasurementDsiplayName;
            }
            DebugTracer.WriteDebug(CLASS_NAME, "mSelectedMeasurementList_SelectionChanged", "Enter");
        }

        private void UpdateResultsDataGrid()
        {
            DebugTracer.WriteDebug("UpdateResultsDataGrid", "Going for updating table ---->>>>>>>>>> ", "entry");

            this.UpdateSummaryTable();
            DebugTracer.WriteDebug("UpdateResultsDataGrid", "done updating table ---->>>>>>>>>> ", "exit");

        }

        private void UpdateSummaryTable()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSummaryTable", "Enter");

            // The table is passed by reference so the builder can create it when summaryTable is
            // null or replace it.
            this.eventHandler.BuildSummaryTable(this.mMeasurementManager, ref this.summaryTable);

            // Set before DataSource changes, because rebinding and reselecting raise
            // SelectionChanged, and those events must not overwrite the manager's selection.
            this.isRebinding = true;
            if (this.summaryTable != null)
            {
                this.mSelectedMeasurementList.DataSource = this.summaryTable;
            }
            else
            {
                // With no built table, summaryTable stays null, so the reselection below does
                // nothing.
                this.mSelectedMeasurementList.DataSource = new BaseMeasurementResult().Summary;
            }
            this.mSelectedMeasurementList.Invalidate();

            string measurementselected = mMeasurementManager.SelectedMeasurementDisplayName;
            this.UpdatActiveMeasurement(measurementselected);
            this.isRebinding = false;
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSummaryTable", "Exit");
        }

        /// <summary>
        /// Property change event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property name leads to the same full rebuild.
            string propertyname = e.PropertyName;
            this.UpdateSummaryTable();
        }
        #endregion
       /// <summary>
       /// Binds the given table directly. It leaves summaryTable unchanged, so a later reselection
       /// still searches the previously built table.
       /// </summary>
       public void UpdateSummaryTable(DataTable summaryTable)
        {
            this.mSelectedMeasurementList.DataSource = summaryTable;
        }
        public void UpdateSummaryTableDef()
        {
            this.mSelectedMeasurementList.DataSource = new BaseMeasurementResult().Summary; 
        }

        /// <summary>
        /// Gives every formatted cell a tooltip holding its own text, so values cut off by the
        /// fill-width columns can still be read.
        /// </summary>
        private void mSelectedMeasurementList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewCell cell = this.mSelectedMeasurementList.Rows[e.RowIndex].Cells[e.ColumnIndex];
            cell.ToolTipText = e.Value.ToString();
        }

        /// <summary>
        /// Finds the row by key, then counts its position in summaryTable.Rows to get the grid
        /// index. This matches only while the grid shows that table in its own row order. For
        /// example, if Find returns the third table row, the index reaches 2 and grid row 2 is
        /// selected. If no row matches, nothing changes.
        /// </summary>
        public void UpdatActiveMeasurement(string measselectedname)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "Enter");
            if (this.mSelectedMeasurementList.Rows.Count > 0 && this.summaryTable != null)
            {
                DataRow activerow = this.summaryTable.Rows.Find(measselectedname);
                int index = 0;
                if (activerow != null)
                {
                    foreach (DataRow row in this.summaryTable.Rows)
                    {

                        if (row == activerow)
                        {
                            // Stops if the grid has fewer rows than the table position, instead of
                            // indexing past the end.
                            if (index >= this.mSelectedMeasurementList.Rows.Count)
                            {
                                break;
                            }
                            this.mSelectedMeasurementList.Rows[index].Selected = true;
                            // Setting CurrentCell as well as Selected moves the focus rectangle
                            // and scrolls the row into view.
                            this.mSelectedMeasurementList.CurrentCell = this.mSelectedMeasurementList.Rows[index].Cells[0];
                            break;
                        }
                        index++;
                    }
                }
            }
            DebugTracer.WriteDebug(CLASS_NAME, "UpdatActiveMeasurement", "Exit");
        }

    }
}
