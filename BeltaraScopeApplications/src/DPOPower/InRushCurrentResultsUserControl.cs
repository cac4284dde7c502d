/*
 * Shows an in-rush current result panel: a bold name label and a read-only, single-row-select grid
 * bound to a table taken from base class configuration under "PeakTable". The constructor builds
 * the controls, hides the inherited label, fills name and table, and sizes the grid to its rows.
 * Property-change notifications repeat the fills on the UI thread. Clicking a grid cell looks up
 * the named measurement in PowerMeasurementManager and links the scope cursor to the clicked row
 * index.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Framework;
using Zalrotor.Scope.UI.Framework.ResultsControl;

using Zalrotor.Scope.UI.Framework.MessageNotifier;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData;




namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// InRushCurrentResultsUserControl
    /// </summary>
    public partial class InRushCurrentResultsUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "InRushCurrentResultsUserControl";    // Class Name

        //references
        protected IMeasurementResult mResult;

        /// <summary>
        /// Row index of the last clicked cell, written by the click handler and passed on as the
        /// first cursor location.
        /// </summary>
        private int peakResultTableSelectedIndex;

        private IScopeUtils scopeUtils = new ScopeUtilities();
        

        #region Constructor
        /// <summary>
        /// InRushCurrentResultsUserControl constructor
        /// </summary>
        /// <param name="result"></param>
        public InRushCurrentResultsUserControl(IMeasurementResult result) : base(result)
        {
            // InitializeComponent must run first, since Initialize and SetPeakTable use the
            // controls it creates.
            InitializeComponent();
            Initialize();

            mResult = result;
            SetPeakTable();
        }
        #endregion // constructor

        #region private methods
        private void Initialize()
        {
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;

            SetMeasmntName();

            this.mPeakResultsTable.Enabled = true;
            this.mPeakResultsTable.Visible = true;
        }

        private void SetMeasmntName()
        {
            object measmntNameObject = GetConfiguration("MeasurementName");

            if (measmntNameObject != null)
            {
                this.MeasurementName.Text = measmntNameObject.ToString();
            }
        }

        private void SetPeakTable()
        {
            object peakTableObject = GetConfiguration("PeakTable");

            if (peakTableObject != null)
            {
                // A non-null object that is not a DataTable becomes null through the as cast, so
                // the grid is unbound rather than kept on its old source.
                DataTable peakTable = peakTableObject as DataTable;
                this.mPeakResultsTable.DataSource = peakTable;
            }
            // Runs even when no table was found, so the grid is sized to whatever rows it
            // currently holds.
            AdjustHeightOfTableBasedOnRowNumber();
        }
        private void AdjustHeightOfTableBasedOnRowNumber()
        {
            // Header height plus every row height: a 25-pixel header and three 22-pixel rows give
            // 91, used as is when the main panel is taller, while any sum above the panel height
            // fixes the grid at 150 and leaves the rest to the vertical scroll bar.
            int totalHeight = this.mPeakResultsTable.ColumnHeadersHeight;
            foreach (DataGridViewRow row in this.mPeakResultsTable.Rows)
            {
                totalHeight += row.Height;
            }
            if (totalHeight > this.mMainPanel.Height)
            {
                this.mPeakResultsTable.Height = 150;
                return;
            }
            else
            {
                this.mPeakResultsTable.Height = totalHeight;
            }

        }
 
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications may come from another thread, so the call is queued onto the UI thread
            // with BeginInvoke and rerun there, where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    HandlePropertyChanged(sender, e);
                };
                this.BeginInvoke(method);
            }
            else
            {
                SetPeakTable();
                SetMeasmntName();
            }
        }

        #endregion // end of private methods

        #region UI control event handlers

        private void mPeakResultsTableIndex_Changed(object sender, EventArgs e)
        {
            try
            {
                // Any exception here, such as from an empty selection, is caught below and only
                // traced.
                if (this.mPeakResultsTable.SelectedRows[0].Index < 0)
                    this.peakResultTableSelectedIndex = 0;
                else
                    this.peakResultTableSelectedIndex = this.mPeakResultsTable.SelectedCells[0].RowIndex;

                // The label text doubles as the lookup key, so it must hold the configured
                // measurement name.
                IMeasurement measurement = PowerMeasurementManager.Instance.GetMeasurement(this.MeasurementName.Text);

                if (measurement != null)
                {
                    bool[] visible = new bool[4];
                    int[] markerIndices = new int[4];                    
                    double[] cursorLocation = new double[4];
                    // Only the first cursor location carries the row index; the visibility flags
                    // stay false and the marker indices zero, as the arrays default.
                    cursorLocation[0] = this.peakResultTableSelectedIndex;
                    
                    measurement.LinkCursorOnScope(visible, markerIndices, cursorLocation, true, false, CursorPosition.Cycle);
                }
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(CLASS_NAME, "mPeakResultsTableIndex_Changed", ex.Message);
            }
        }

        #endregion // end of UI control event handlers
    }

}
