#region

using System;
using System.Data;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.CommonControls;

#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Class for the user control class of HPFSwitchFinderresults.
    /// </summary>
    public partial class HPFSwitchFinderResultsUserControl : BaseResultsUserControl
    {
        #region constants

        /// <summary>
        /// Constant string for CursorTable property name
        /// </summary>
        private const string CursorTablePropertyName = "CursorTable";

        /// <summary>
        /// Constant string for SelectedIndex property name
        /// </summary>
        private const string SelectedIndexPropName = "SelectedIndex";

        /// <summary>
        /// Constant string for ZoomSwitchFinder property name
        /// </summary>
        private const string ZoomPropertyName = "ZoomSwitchFinder";

        /// <summary>
        /// Tab index of the HPF Switch Finder
        /// </summary>
        private const int HPFSwitchFinderTabIndex = 3;

        #endregion constants

        #region fields

        /// <summary>
        /// Instance of measurement Result.
        /// </summary>
        protected IMeasurementResult mResult;

        /// <summary>
        /// Interface IScope Utilities instance
        /// </summary>
        private IScopeUtils scopeUtils = new ScopeUtilities();

        /// <summary>
        /// Data table instance for Cursor Table
        /// </summary>
        private DataTable CursorTable = new DataTable();

        /// <summary>
        /// Double variable for on time
        /// </summary>
        private double onTime;

        /// <summary>
        /// Double variable for energy
        /// </summary>
        private double energy;

        #endregion fields

        #region constructor

        /// <summary>
        /// Constructor for HPF SWitch Finder.
        /// </summary>
        /// <param name="result"></param>
        public HPFSwitchFinderResultsUserControl(IMeasurementResult result) : base(result)
        {
            // Controls must exist before Initialize hides the labels, and mResult must be assigned
            // before any of the calls below use it.
            InitializeComponent();
            Initialize();
            mResult = result;
            // The switching controller runs before the zoom and pair-button setup, since both of
            // those act on the same result.
            scopeUtils.SwitchingController(mResult);
            UpdateZoomChkBox();
            InitializePairButtonState();
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// Initializes the state of the HPF Pair buttons to default values.
        /// </summary>
        private void InitializePairButtonState()
        {
            // Setting ProcStatus to "start" makes the ProcStatus branch of HandlePropertyChanged
            // show the updating label until the result reports "done".
            mResult.SetProperty("ProcStatus", "start");
            // Both buttons stay disabled while SwitchFinder runs, so no pair step can be clicked
            // before its applicability is known.
            mPrevPairButton.Enabled = false;
            mNextPairButton.Enabled = false;
            bool isPrevApplicable, isNextApplicable;
            scopeUtils.SwitchFinder(mResult, out isPrevApplicable, out isNextApplicable,
                out CursorTable, out onTime, out energy);
            // The enabled state comes only from SwitchFinder's out flags; the "done" status later
            // overwrites it from MoreNextStatus and MorePrevStatus.
            mPrevPairButton.Enabled = isPrevApplicable;
            mNextPairButton.Enabled = isNextApplicable;
        }

        /// <summary>
        /// Sets the result page labels to default
        /// </summary>
        private void Initialize()
        {
            beltaraLabel1.Enabled = false;
            beltaraLabel1.Visible = false;
            updatingLabel.Visible = false;
        }

        /// <summary>
        /// Updates the value of zoom check box from ISDB 
        /// and also update the zoom state
        /// </summary>
        private void UpdateZoomChkBox()
        {
            object value = GetConfiguration(ZoomPropertyName);
            // The cast assumes the stored zoom configuration is a non-null bool; a missing value
            // would throw here during construction.
            mZoomSwitchFinderChkBtn.Checked =(bool)value;
            int currentTabIndex = PowerMeasurementManager.Instance.CurrentTabIndexHPF;
            UpdateZoomState((bool) value, currentTabIndex);
        }

        /// <summary>
        /// Updates the zoom state.
        /// </summary>
        /// <param name="zoomState">Zoom state.</param>
        /// <param name="currentTab">Current tab.</param>
        private void UpdateZoomState(bool zoomState, int currentTab)
        {
            // only update the zoom state if the current tab is HPF Switch Finder
            if (currentTab == HPFSwitchFinderTabIndex)
            {
                // zoomMgr.state takes the strings "ON" and "OFF", not a boolean.
                if (zoomState)
                    CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "ON";
                else
                    CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "OFF";
            }
        }

        /// <summary>
        /// Sets the zoom checkbox value
        /// </summary>
        private void SetZoomState(bool value)
        {
            mZoomSwitchFinderChkBtn.Checked = value;
        }

        /// <summary>
        /// Handles property changes. 
        /// </summary>
        /// <param name="sender">sender objject</param>
        /// <param name="e">property change eventargs</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Property change notifications can arrive off the UI thread, so the handler re-posts
            // itself to the control's thread before touching any controls.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate()
                                                  {
                                                      HandlePropertyChanged(sender, e);
                                                  }));
                return;
            }

            // A property with no configuration value is ignored entirely, including ProcStatus and
            // MeasurementName changes.
            var propertyValue = GetConfiguration(propertyName);
            if (propertyValue != null)
            {

                if (propertyName == ZoomPropertyName)
                {
                    var zoomState = Convert.ToBoolean(propertyValue);
                    // Only the checkbox is updated here; the zoom manager state is not pushed, so
                    // a configuration change does not echo back through SetConfiguration.
                    SetZoomState(zoomState);
                    return;
                }
                else if (propertyName == CursorTablePropertyName)
                {
                    // Cursor table changes need no UI update in this panel.
                    return;
                }
                else if (propertyName == "MeasurementName")
                {
                    // A new measurement name repeats the whole constructor sequence so the panel
                    // rebuilds against the renamed measurement.
                    Initialize();
                    scopeUtils.SwitchingController(mResult);
                    UpdateZoomChkBox();
                    InitializePairButtonState();
                    return;
                }
                else if (propertyName == "ProcStatus")
                {
                    // Buttons and labels are refreshed only once processing reports "done"; any
                    // other status just shows the updating label.
                    if (mResult.GetProperty(propertyName).ToString() == "done")
                    {
                        mNextPairButton.Enabled = (bool)mResult.GetProperty("MoreNextStatus");
                        mPrevPairButton.Enabled = (bool)mResult.GetProperty("MorePrevStatus");

                        // OnTime and Energy are read as preformatted strings, and the seconds and
                        // joules units are appended here.
                        onLabel.Text = (string)mResult.GetProperty("OnTime") + "s";
                        energyLabel.Text = (string)mResult.GetProperty("Energy") + "J";
                        updatingLabel.Visible = false;
                    }
                    else
                    {
                        updatingLabel.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Prev Pair button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevPairButton_Load(object sender, EventArgs e)
        {
            // Both buttons are enabled immediately; the true limits arrive with the "done" status,
            // and the applicability out value is not used.
            mResult.SetProperty("ProcStatus", "start");
            mNextPairButton.Enabled = true;
            mPrevPairButton.Enabled = true;
            bool isPrevCursorApplicable;
            scopeUtils.SwitchingPreviousCursorPlacer(mResult, out isPrevCursorApplicable, out CursorTable,
                out onTime, out energy);
        }

        /// <summary>
        /// Next Pair button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NextPairButton_Load(object sender, EventArgs e)
        {
            // This mirrors the previous-pair handler: status reset first, and button limits
            // corrected when processing completes.
            mResult.SetProperty("ProcStatus", "start");
            mPrevPairButton.Enabled = true;
            mNextPairButton.Enabled = true;
            bool isNextCursorApplicable;
            scopeUtils.SwitchingNextCursorPlacer(mResult, out isNextCursorApplicable, out CursorTable, out onTime,
                out energy);
        }

        /// <summary>
        /// Zoom checkbox click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoomCheckBox_Click(object sender, EventArgs e)
        {
            // A null sender skips saving the setting and re-placing cursors, so only the zoom
            // manager state is applied.
            if(sender != null)
            {
                SetConfiguration(ZoomPropertyName, mZoomSwitchFinderChkBtn.Checked);
                scopeUtils.SwitchingCursorPlacer(mResult);
            }
            // The HPF tab index is passed directly, so a click always applies zoom regardless of
            // the tab currently tracked by the manager.
            UpdateZoomState(mZoomSwitchFinderChkBtn.Checked, HPFSwitchFinderTabIndex);
        }

        /// <summary>
        /// On time label click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label3_Click(object sender, EventArgs e)
        {
           
        }
        #endregion
    }
}
