/*
 * Shows, for the measurement selected in an externally supplied grid, a tab strip naming that
 * measurement's supported configurations and, beneath it, the controls of the configuration panel
 * for the current tab. The constructor builds the tab strip and then adds an empty host panel
 * named MainConfigPanel. UpdateConfigTabs takes the grid's first selected row, stores it as the
 * manager's selected index, rebuilds the tab names, restores the measurement's active tab and then
 * calls ShowActiveConfigPanel, which moves the chosen panel's child controls into the host. A tab
 * change re-runs ShowActiveConfigPanel. SelectedMeasurementGridCtrl must be assigned before
 * UpdateConfigTabs, ShowActiveConfigPanel or SetHelpContext run, and its row order must match the
 * manager's ActiveMeasurements, because row indexes are used as list indexes.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.UI.Constants;
using Beltara.Scope.UI.Interface;
using System.Collections.ObjectModel;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Framework;
using Zalrotor.Scope.UI.Interface;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Also draws itself through IImageManager, so screen images include both its child controls
    /// and the selection grid.
    /// </summary>
    public class ConfigNavigationBasePane : NavigationBasePane,
        IImageManager
    {

        // Member Variable Declarations

        private const string CLASS_NAME = "SelectNavigationBasePane";
        /// <summary>
        /// Key by which ShowActiveConfigPanel finds the host panel again in Controls;
        /// AddMainConfigPanel gives the host this name.
        /// </summary>
        private const string mMainConfigPanelName = "MainConfigPanel";
        private System.Windows.Forms.DataGridView mSelectedMeasurementGridCtrl;
        private BeltaraTab mCategoryTab;
        public System.Windows.Forms.DataGridView SelectedMeasurementGridCtrl
        {
            get
            {
                return this.mSelectedMeasurementGridCtrl;
            }
            set
            {
                this.mSelectedMeasurementGridCtrl = value;
            }
        }
        /// <summary>
        /// Singleton manager whose ActiveMeasurements, selected index and help context this pane
        /// reads and writes.
        /// </summary>
        IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;

        public ConfigNavigationBasePane()
            :
            base()
        {
            // Double buffering with all painting in WM_PAINT reduces flicker while config controls
            // are swapped.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint
            | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
            | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.InitializeComponent();


            // Create mMainConfigPanel here itself as Measuremnt is added with initial values
            this.AddMainConfigPanel();
        }

        /// <summary>
        /// The host is a BaseUserControl over a fresh BaseMeasurementConfiguration, used only as a
        /// container for other panels' controls; its x of 299 is the tab strip's x 226 plus its
        /// width 73, so it sits just right of the tabs.
        /// </summary>
        private void AddMainConfigPanel()
        {
            IConfiguration testConfig = new BaseMeasurementConfiguration();
            System.Windows.Forms.UserControl testUserControl = new BaseUserControl(testConfig);
            testUserControl.Name = mMainConfigPanelName;
            testUserControl.Location = new System.Drawing.Point(299, 7);
            testUserControl.Size = new System.Drawing.Size(467, 230);
            testUserControl.BackColor = System.Drawing.Color.Transparent;
            testUserControl.Visible = true;
            this.Controls.Add(testUserControl);
        }

        public void UpdateConfigTabs()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateConfigTabs", "ENTRY");
            // Calls from other threads re-queue on the UI thread and return at once, so the update
            // happens later and asynchronously.
            if (InvokeRequired)
            {
                BeginInvoke((System.Windows.Forms.MethodInvoker)delegate()
                {
                    UpdateConfigTabs();
                });
                return;
            }


            // Clearing up front means that with no selected row the tab strip is left empty.
            this.mCategoryTab.TabText.Clear();

            if (this.SelectedMeasurementGridCtrl.SelectedRows != null && this.SelectedMeasurementGridCtrl.SelectedRows.Count > 0)
            {
                // Only the first selected row counts; its index is used directly into
                // ActiveMeasurements.
                int configIndex = this.SelectedMeasurementGridCtrl.SelectedRows[0].Index;

                mMeasurementManager.SelectedMeasurementIndex = configIndex;
                // A new selection refreshes this pane again from the manager's event (the grid's
                // selection handler); the tabs it filled in are replaced here, not added to.
                this.mCategoryTab.TabText.Clear();
                IMeasurement activeMeasurement = mMeasurementManager.ActiveMeasurements[configIndex];

                if (activeMeasurement != null)
                {
                    ReadOnlyCollection<ConfigurationType> supportedconfigList = activeMeasurement.SupportedConfigurations;
                    if (supportedconfigList != null && supportedconfigList.Count > 0)
                    {
                        ConfigurationPanelsTypeToNameMapping mapper = ConfigurationPanelsTypeToNameMapping.GetConfigurationPanelsTypeToNameMappingObject();
                        string selectedMeasurementName = mMeasurementManager.SelectedMeasurementDisplayName;
                        ContextSensitiveHelpController helpMapper = new ContextSensitiveHelpController();

                        if (supportedconfigList != null)
                        {
                            foreach (ConfigurationType config in supportedconfigList)
                            {
                                // One tab per supported configuration in list order, so tab
                                // position i stands for SupportedConfigurations[i];
                                // ShowActiveConfigPanel and SetHelpContext rely on that mapping.
                                this.mCategoryTab.TabText.Add(new BeltaraTabItem(mapper.GetConfigPanelName(config)));
                            }
                        }

                        if (this.mCategoryTab.TabText.Count > 0)
                        {
                            // Restores the measurement's remembered configuration, e.g.
                            // ActiveConfigIndex 2 with three configurations selects the third tab.
                            this.mCategoryTab.CurrentTab = activeMeasurement.ActiveConfigIndex;
                            this.mCategoryTab.Visible = true;
                        }

                        // The current tab position maps back to a configuration type, which with
                        // the measurement name picks the help context.
                        ConfigurationType config_Type = activeMeasurement.SupportedConfigurations[mCategoryTab.CurrentTab];
                        if (activeMeasurement != null && activeMeasurement.MeasurementName != null)
                        {
                            mMeasurementManager.SetActiveHelp(null, helpMapper.FindContextID(activeMeasurement.MeasurementName, config_Type));
                        }

                    }
                }
            }
            // Show selected configuration panel
            ShowActiveConfigPanel();
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateConfigTabs", "EXIT");
        }

        /// <summary>
        /// Looks up the selected measurement, asks it for the panel of the current tab's
        /// configuration, refreshes it, sets help and moves the panel's controls into the host.
        /// </summary>
        private void ShowActiveConfigPanel()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ShowActiveConfigPanel", "ENTRY");
            ContextSensitiveHelpController helpMapper = new ContextSensitiveHelpController();                       
           
            // Layout is suspended while controls are swapped; ResumeLayout is placed after the
            // catch so it runs even when an exception is logged.
            this.SuspendLayout();
            try
            {
                if (SelectedMeasurementGridCtrl.SelectedRows != null && SelectedMeasurementGridCtrl.SelectedRows.Count > 0)
                {
                    System.Windows.Forms.UserControl actConfigPanel = null;
                    int measIndex = this.SelectedMeasurementGridCtrl.SelectedRows[0].Index;
                    IMeasurement meas = mMeasurementManager.ActiveMeasurements[measIndex];

                    if (meas != null && meas.SupportedConfigurations.Count > 0)
                    {
                        ConfigurationType config_Type = meas.SupportedConfigurations[this.mCategoryTab.CurrentTab];
                        actConfigPanel = meas.GetConfigPanel(config_Type);
                        // Only subclasses of BaseUserControl are refreshed from the configuration;
                        // other panel types are shown as they are.
                        if (actConfigPanel.GetType().IsSubclassOf(typeof(BaseUserControl)))
                        {
                            BaseUserControl temp = actConfigPanel as BaseUserControl;                            
                            // Update all the controls with latest values from EM config
                            temp.UpdateAllTheControls();
                        }
                        mMeasurementManager.SetActiveHelp(null, helpMapper.FindContextID(meas.MeasurementName, config_Type));
                        SetHelpContext(helpMapper.FindContextID(meas.MeasurementName, config_Type));
                    }

                    // unload previous control.
                    if (actConfigPanel != null)
                    {
                        // The previous panel's controls are removed from the host before the new
                        // ones are added.
                        this.Controls[mMainConfigPanelName].Controls.Clear();
                        // Controls are copied to an array first because adding a control to the
                        // host reparents it and removes it from actConfigPanel.Controls, which
                        // would change the collection while it is being enumerated; afterwards
                        // actConfigPanel no longer holds them.
                        System.Windows.Forms.Control[] items = new System.Windows.Forms.Control[actConfigPanel.Controls.Count];
                        actConfigPanel.Controls.CopyTo(items, 0);
                        foreach (System.Windows.Forms.Control item in items)
                        {
                            this.Controls[mMainConfigPanelName].Controls.Add(item);
                        }

                    }
                }

            }
            catch (System.Exception ex)
            {
                // Any failure is logged and swallowed, so the host may be left cleared or partly
                // filled.
                DebugTracer.WriteError(CLASS_NAME, "ShowActiveConfigPanel", "Exception: " + ex.ToString());
            }
            this.ResumeLayout();
            DebugTracer.WriteDebug(CLASS_NAME, "ShowActiveConfigPanel", "EXIT");
        }

        /// <summary>
        /// Wired to the tab strip's OnTabChange in InitializeComponent.
        /// </summary>
        private void OnConfigCategoryTabChange(object sender, System.EventArgs e)
        {
            ShowActiveConfigPanel();
        }


        /// <summary>
        /// sets the help conxtext on the tabName
        /// </summary>
        /// <param name="tabName"></param>
        private void SetHelpContext(string tabName)
        {
            // The string is passed to the manager as the help ID, with null as the first argument.
            mMeasurementManager.SetActiveHelp(null, tabName);
        }


        /// <summary>
        /// Set the current confguration panel
        /// </summary>
        public void SetCurrentConfigPanel()
        {
            // Public entry point to re-show the panel for the current selection and tab without
            // rebuilding the tabs.
            ShowActiveConfigPanel();
        }

        /// <summary>
        /// Sets the help context for the currently selected measurement.
        /// </summary>
        public void SetHelpContext()
        {
            ContextSensitiveHelpController helpMapper = new ContextSensitiveHelpController();
            // Does nothing when no row is selected.
            if (mSelectedMeasurementGridCtrl.SelectedRows.Count > 0)
            {
                int selectedMeasIndex = this.SelectedMeasurementGridCtrl.SelectedRows[0].Index;
                IMeasurement meas = mMeasurementManager.ActiveMeasurements[selectedMeasIndex];
                if (meas.SupportedConfigurations.Count > 0)
                {
                    ConfigurationType config_Type = meas.SupportedConfigurations[this.mCategoryTab.CurrentTab];
                    if (meas != null && meas.MeasurementName != null)
                    {
                        mMeasurementManager.SetActiveHelp(null, helpMapper.FindContextID(meas.MeasurementName, config_Type));
                    }
                }

            }
        }

        /// <summary>
        ///Draws the screen image for all controls contained in the controls panel.
        /// </summary>
        /// <param name="p_objGrx">Graphics context in which the image is to be drawn.</param>
        /// <param name="p_eDrawMode">ColorKeyValue - Flag used to indicate whether the color key value is to be used.</param>
        bool IImageManager.DrawScreenImage(System.Drawing.Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            // A hidden pane draws nothing yet still reports success.
            if (this.Visible == false)
            {
                return true;
            }
            foreach (System.Windows.Forms.Control item in this.Controls)
            {
                // Each child control, including the host panel and tab strip, is drawn by its own
                // PanelImageManager.
                PanelImageManager panelImageManager = new PanelImageManager();
                panelImageManager.DrawTheScreenImage(p_objGrx, item, p_eDrawMode);
            }

            if (mSelectedMeasurementGridCtrl != null && mSelectedMeasurementGridCtrl.Visible)
            {
                // The grid is rendered into an offscreen bitmap of its own size, then drawn into
                // p_objGrx at the screen coordinates of its client area.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(mSelectedMeasurementGridCtrl.Width, mSelectedMeasurementGridCtrl.Height);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, mSelectedMeasurementGridCtrl.Width, mSelectedMeasurementGridCtrl.Height);
                mSelectedMeasurementGridCtrl.DrawToBitmap(bitmap, rect);
                System.Drawing.Rectangle rectangle = mSelectedMeasurementGridCtrl.RectangleToScreen(mSelectedMeasurementGridCtrl.ClientRectangle);
                p_objGrx.DrawImage(bitmap, rectangle);
            }

            // The method returns true on every path.
            return true;
        }

        /// <summary>
        /// Only forwards to the base class; nothing is released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Creates the tab strip and hooks its tab-change event; the constructor calls this before
        /// AddMainConfigPanel, so the tabs are added to Controls ahead of the host.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mCategoryTab = new BeltaraTab();
            this.SuspendLayout();
            // 
            // mCategoryTab
            // 
            this.mCategoryTab.BackColor = System.Drawing.Color.Transparent;
            this.mCategoryTab.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCategoryTab.ForeColor = System.Drawing.Color.Black;
            this.mCategoryTab.Location = new System.Drawing.Point(226, 19);
            this.mCategoryTab.Name = "mCategoryTab";
            this.mCategoryTab.Size = new System.Drawing.Size(73, 10);
            this.mCategoryTab.SQEName = "BeltaraTab";
            this.mCategoryTab.TabIndex = 4;
            this.mCategoryTab.TabSize = new System.Drawing.Size(68, 35);
            this.mCategoryTab.Text = "beltaraTab1";
            this.mCategoryTab.OnTabChange += new BeltaraTab.TabChange(this.OnConfigCategoryTabChange);
            // 
            // ConfigNavigationBasePane
            // 
            this.Controls.Add(this.mCategoryTab);
            this.Name = "ConfigNavigationBasePane";
            this.Size = new System.Drawing.Size(821, 258);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
