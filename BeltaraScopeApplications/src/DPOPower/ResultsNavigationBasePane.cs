using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Pane of the Results tab. Its tab strip holds "Summary" and "Accumulated" for all active
    /// measurements, then one tab per results type of the selected measurement; the chosen view is
    /// shown inside a fixed main panel and refreshed on the manager's results events.
    /// </summary>
    public class ResultsNavigationBasePane : NavigationBasePane,
        IImageManager
    {
        // Member Variable Declarations

        private const string CLASS_NAME = "ResultsNavigationBasePane";
        /// <summary>
        /// Key used to look the host panel up again through this.Controls.
        /// </summary>
        private const string mMainResultsPanelName = "MainResultsPanel";
        private const int SUMMARY_TAB = 0;
        private const int ACCUMULATED_TAB = 1;
        private BeltaraTab mResultsTab;
        private ResultsNavigationEH mEventHandler = new ResultsNavigationEH();
        private ResultsSummaryUserControl mSummaryResultsPanel;
        private AccumulatedResultsUserControl mAccumulatedResultsPanel;
        private BaseResultsUserControl mNoResultsPanel;
        private bool mIsUpdating = false;
        private volatile bool mIsRefreshPosted = false;

        /// <summary>
        /// Taken once per pane from the shared PowerMeasurementManager instance.
        /// </summary>
        IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;

        public ResultsNavigationBasePane()
            :
            base()
        {
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint
            | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
            | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.InitializeComponent();
            this.AddMainResultsPanel();

            mSummaryResultsPanel = new ResultsSummaryUserControl(null, mEventHandler, true, string.Empty);
            mAccumulatedResultsPanel = new AccumulatedResultsUserControl(null, mEventHandler, true, string.Empty);
            mNoResultsPanel = new BaseResultsUserControl();

            mMeasurementManager.WorkerMeasSummaryResultsChanged += HandleMeasurementManager_ResultsChanged;
            mMeasurementManager.WorkerMeasAccumulatedResultsChanged += HandleMeasurementManager_ResultsChanged;
            mMeasurementManager.MeasResultsUpdated += HandleMeasurementManager_ResultsChanged;
            mMeasurementManager.ClearResultsOperation += HandleMeasurementManager_ResultsChanged;

            UpdateResultsPanel();
        }

        /// <summary>
        /// Creates the host panel that ShowActiveResultsPanel fills.
        /// </summary>
        private void AddMainResultsPanel()
        {
            System.Windows.Forms.Panel mainPanel = new System.Windows.Forms.Panel();
            mainPanel.Name = mMainResultsPanelName;
            mainPanel.Location = new System.Drawing.Point(110, 7);
            mainPanel.Size = new System.Drawing.Size(690, 240);
            mainPanel.BackColor = System.Drawing.Color.Transparent;
            mainPanel.Visible = true;
            this.Controls.Add(mainPanel);
        }

        /// <summary>
        /// Results events of the manager arrive on the worker's thread; the refresh runs on the UI
        /// thread.
        /// </summary>
        private void HandleMeasurementManager_ResultsChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                // A free run reports every pass; one refresh waiting on the UI thread covers them
                // all, so the UI thread is not flooded.
                if (mIsRefreshPosted)
                {
                    return;
                }
                mIsRefreshPosted = true;
                BeginInvoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    mIsRefreshPosted = false;
                    UpdateResultsPanel();
                });
                return;
            }

            UpdateResultsPanel();
        }

        /// <summary>
        /// Rebuilds the tab strip for the selected measurement and shows the active view.
        /// </summary>
        public void UpdateResultsPanel()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateResultsPanel", "ENTRY");
            if (InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    UpdateResultsPanel();
                });
                return;
            }

            // Rebinding the summary grid writes the selection back to the manager, which can
            // report it here again; that nested call is skipped.
            if (mIsUpdating)
            {
                return;
            }
            mIsUpdating = true;

            try
            {
                int currentTab = this.mResultsTab.CurrentTab;
                this.mResultsTab.TabText.Clear();
                this.mResultsTab.TabText.Add(new BeltaraTabItem("Summary"));
                this.mResultsTab.TabText.Add(new BeltaraTabItem("Accumulated"));

                IMeasurement meas = GetSelectedMeasurement();
                if (meas != null && meas.SupportedResults != null)
                {
                    foreach (ResultsType resultsType in meas.SupportedResults)
                    {
                        this.mResultsTab.TabText.Add(new BeltaraTabItem(GetResultsPanelName(resultsType)));
                    }
                }

                // The view last chosen stays chosen while the new measurement has that many tabs.
                if (currentTab < 0 || currentTab >= this.mResultsTab.TabText.Count)
                {
                    currentTab = SUMMARY_TAB;
                }
                this.mResultsTab.CurrentTab = currentTab;
                this.mResultsTab.Visible = true;

                ShowActiveResultsPanel();
            }
            finally
            {
                mIsUpdating = false;
            }
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateResultsPanel", "EXIT");
        }

        /// <summary>
        /// Tab caption of a measurement's results panel.
        /// </summary>
        private static string GetResultsPanelName(ResultsType resultsType)
        {
            return (resultsType == ResultsType.More) ? "More" : "Details";
        }

        private IMeasurement GetSelectedMeasurement()
        {
            IMeasurement meas = null;
            int index = mMeasurementManager.SelectedMeasurementIndex;
            if (index >= 0 && index < mMeasurementManager.ActiveMeasurements.Count)
            {
                meas = mMeasurementManager.ActiveMeasurements[index];
            }
            return meas;
        }

        /// <summary>
        /// Loads the view of the current tab into the host panel and sets help for it.
        /// </summary>
        private void ShowActiveResultsPanel()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ShowActiveResultsPanel", "ENTRY");
            this.SuspendLayout();
            try
            {
                Control mainPanel = this.Controls[mMainResultsPanelName];
                IMeasurement meas = GetSelectedMeasurement();
                string measName = (meas != null) ? meas.MeasurementDisplayName : string.Empty;
                int currentTab = this.mResultsTab.CurrentTab;

                mainPanel.Controls.Clear();
                if (currentTab == SUMMARY_TAB)
                {
                    mainPanel.Controls.Add(mSummaryResultsPanel);
                    mSummaryResultsPanel.ResetSummaryResultsUserControl(null, mEventHandler, false, measName);
                }
                else if (currentTab == ACCUMULATED_TAB)
                {
                    mainPanel.Controls.Add(mAccumulatedResultsPanel);
                    mAccumulatedResultsPanel.ResetAccumulatedResultsUserControl(null, mEventHandler, false, measName);
                }
                else if (meas != null)
                {
                    ResultsType resultsType = meas.SupportedResults[currentTab - ACCUMULATED_TAB - 1];
                    System.Windows.Forms.UserControl actResultsPanel = meas.GetResultsPanel(resultsType);
                    if (actResultsPanel != null)
                    {
                        // The child controls are reparented into the host panel; the measurement
                        // puts them back into its own panel when it is asked for it again.
                        Control[] items = new Control[actResultsPanel.Controls.Count];
                        actResultsPanel.Controls.CopyTo(items, 0);
                        foreach (Control item in items)
                        {
                            mainPanel.Controls.Add(item);
                        }
                    }
                    else
                    {
                        // Before a run the measurement has no results panel.
                        mainPanel.Controls.Add(mNoResultsPanel);
                    }
                }
                SetHelpContext();
            }
            catch (System.Exception ex)
            {
                DebugTracer.WriteError(CLASS_NAME, "ShowActiveResultsPanel", "Exception: " + ex.ToString());
            }
            this.ResumeLayout();
            DebugTracer.WriteDebug(CLASS_NAME, "ShowActiveResultsPanel", "EXIT");
        }

        /// <summary>
        /// Raised by the tab strip when the user picks another view.
        /// </summary>
        private void OnResultsTabChange(object sender, System.EventArgs e)
        {
            ShowActiveResultsPanel();
        }

        /// <summary>
        /// Sets the help context for the selected measurement and the current view.
        /// </summary>
        public void SetHelpContext()
        {
            ContextSensitiveHelpController helpMapper = new ContextSensitiveHelpController();
            IMeasurement meas = GetSelectedMeasurement();
            if (meas != null && meas.MeasurementName != null)
            {
                int currentTab = this.mResultsTab.CurrentTab;
                if (currentTab > ACCUMULATED_TAB && currentTab - ACCUMULATED_TAB - 1 < meas.SupportedResults.Count)
                {
                    ResultsType resultsType = meas.SupportedResults[currentTab - ACCUMULATED_TAB - 1];
                    mMeasurementManager.SetActiveHelp(null, helpMapper.FindContextID(meas.MeasurementName, resultsType));
                }
                else
                {
                    mMeasurementManager.SetActiveHelp(null, helpMapper.FindContextID_SummaryResults(meas.MeasurementName));
                }
            }
        }

        /// <summary>
        ///Draws the screen image for all controls contained in the pane.
        /// </summary>
        /// <param name="p_objGrx">Graphics context in which the image is to be drawn.</param>
        /// <param name="p_eDrawMode">ColorKeyValue - Flag used to indicate whether the color key value is to be used.</param>
        bool IImageManager.DrawScreenImage(System.Drawing.Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            if (this.Visible == false)
            {
                return true;
            }
            foreach (System.Windows.Forms.Control item in this.Controls)
            {
                PanelImageManager panelImageManager = new PanelImageManager();
                panelImageManager.DrawTheScreenImage(p_objGrx, item, p_eDrawMode);
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mMeasurementManager.WorkerMeasSummaryResultsChanged -= HandleMeasurementManager_ResultsChanged;
                mMeasurementManager.WorkerMeasAccumulatedResultsChanged -= HandleMeasurementManager_ResultsChanged;
                mMeasurementManager.MeasResultsUpdated -= HandleMeasurementManager_ResultsChanged;
                mMeasurementManager.ClearResultsOperation -= HandleMeasurementManager_ResultsChanged;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.mResultsTab = new BeltaraTab();
            this.SuspendLayout();
            // 
            // mResultsTab
            // 
            this.mResultsTab.BackColor = System.Drawing.Color.Transparent;
            this.mResultsTab.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mResultsTab.ForeColor = System.Drawing.Color.Black;
            this.mResultsTab.Location = new System.Drawing.Point(37, 19);
            this.mResultsTab.Name = "mResultsTab";
            this.mResultsTab.Size = new System.Drawing.Size(73, 10);
            this.mResultsTab.SQEName = "BeltaraTab";
            this.mResultsTab.TabIndex = 4;
            this.mResultsTab.TabSize = new System.Drawing.Size(68, 35);
            this.mResultsTab.Text = "beltaraTab1";
            this.mResultsTab.OnTabChange += new BeltaraTab.TabChange(this.OnResultsTabChange);
            // 
            // ResultsNavigationBasePane
            // 
            this.Controls.Add(this.mResultsTab);
            this.Name = "ResultsNavigationBasePane";
            this.Size = new System.Drawing.Size(821, 258);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
