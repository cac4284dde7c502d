/*
 * Keeps the report settings held by a measurement manager in sync with the pane's checkboxes, file
 * chooser and comment button, and turns user actions into report-state changes. Initialize reads
 * the current state through measManager, fills the controls and subscribes to ReportStateChanged
 * and ReportOperation. After that, ReportStateChanged keeps the controls updated. Checkbox clicks
 * and the Save, Save As, Append and View handlers write through CallChangeState, which goes to
 * PowerMeasurementManager.Instance, while reads go through measManager. The pane never writes
 * report files itself: it requests them by setting ActionType, after any path update and overwrite
 * notifier. ReportOperation events route back into SaveReport and SaveReportAs, so outside code
 * triggers the same paths as the buttons.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Proxies;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.UserDataService;
using Zalrotor.Scope.Applications.UtilityDialog;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;

using BeltaraButton = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
using BeltaraLabel = Zalrotor.Scope.UI.CommonControls.BeltaraLabel;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class ReportNavigationBasePane : Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane, Zalrotor.Scope.UI.Interface.IImageManager
    {
        #region data members

        /// <summary>
        /// Source of report state and events. It is null when the parameterless constructor is
        /// used; Initialize then skips loading state and subscribing.
        /// </summary>
        private Beltara.Scope.Applications.Common.Interfaces.IMeasurementManager measManager;  

        #endregion

        #region constructor

        /// <summary>
        /// Leaves measManager null, so construction only builds the controls and sets the paint
        /// styles.
        /// </summary>
        public ReportNavigationBasePane()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Initialize reads from the manager only when it is non-null; the null check here only
        /// traces and does not stop construction.
        /// </summary>
        public ReportNavigationBasePane(IMeasurementManager measManager)
        {
            DebugTracer.WriteDebug(GetType().Name, "ctor", "ENTRY");
            this.measManager = measManager;
            if (this.measManager == null)
            {
                DebugTracer.WriteDebug(GetType().Name, "ctor", "measManager is Null");
            }
            // InitializeComponent must run before Initialize, because Initialize sets Checked on
            // the checkboxes and configures beltaraFileChooser, and those controls are created in
            // InitializeComponent.
            InitializeComponent();
            
            Initialize();
            DebugTracer.WriteDebug(GetType().Name, "ctor", "EXIT");
        }
        #endregion

        #region private methods
        /// <summary>
        /// Sets the paint styles first, then returns early with no manager. Otherwise it loads the
        /// file path, subscribes to the manager's events, and copies each stored flag into its
        /// checkbox and the stored comment into the button caption.
        /// </summary>
        private void Initialize()
        {
            // DoubleBuffer together with AllPaintingInWmPaint and UserPaint makes the control
            // paint into an off-screen buffer, which reduces flicker; ResizeRedraw repaints the
            // whole control when it is resized.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            if (measManager == null)
            {
                return;
            }

            // Convert.ToString turns a null state into an empty string. The path goes to
            // InitializeFileChooser, which also creates its parent directory if it is missing.
            string saveReportPath = Convert.ToString(measManager.GetReportState(ReportConfigType.CurrentFilePath.ToString()));
            InitializeFileChooser(saveReportPath, BeltaraFileChooser.FileDialogTypes.SaveFile, "Select a Report to Save and/or Append");

            // Later changes arrive through these two handlers: state changes update the controls,
            // and operations re-enter SaveReport or SaveReportAs.
            measManager.ReportStateChanged += new EventHandler<ReportStateChangedArgs>(HandleMeasurementManager_ReportStateChangedEvent);
            measManager.ReportOperation += new EventHandler<ReportOperationArgs>(HandleMeasurementManager_ReportOperationEvent);

            // Set the checkbox states
            bool autoIncrReportNameState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.AutoIncrementReportName.ToString()));
            // Setting Checked in code does not raise the Click event these checkboxes are wired
            // to, so loading state here does not call CallChangeState and write the value back.
            reportsAutoIncrRptName.Checked = autoIncrReportNameState;

            bool viewReportState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.ViewReportAfterGenerating.ToString()));
            reportViewAfterGen.Checked = viewReportState;

            bool summaryPassFailState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludePassFailRes.ToString()));
            reportsSummaryPassFail.Checked = summaryPassFailState;

            bool detailedResultsState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludeDetailedResult.ToString()));
            reportsDetailedResults.Checked = detailedResultsState;

            bool imagesReportState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludePlotImage.ToString()));
            rerpotsPlotImages.Checked = imagesReportState;

            bool userCommentsReportState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludeUserComment.ToString()));
            reportsUserComments.Checked = userCommentsReportState;

            bool setupReportState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludeSetpConfig.ToString()));
            reportsSetupConfig.Checked = setupReportState;

            bool appUserConfigReportState = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.IncludeCompleteAppConfig.ToString()));
            rerpotsAppConfig.Checked = appUserConfigReportState;

            // Only whether the stored comment is blank matters here; it picks the caption and the
            // text is not shown.
            string reportCommentsState = Convert.ToString(measManager.GetReportState(ReportConfigType.UserComment.ToString()));
            ChangeCommentButtonCaption(reportCommentsState);

        }

        /// <summary>
        /// Changes the comment button caption based on the comments input or not.
        /// </summary>
        /// <param name="comment"></param>
        private void ChangeCommentButtonCaption(string comment)
        {
            // IsNullOrWhiteSpace alone covers null, empty and whitespace-only text. So null, ""
            // and "   " all give "Add Comment", while "ok" gives "Edit Comment".
            if (string.IsNullOrEmpty(comment) || string.IsNullOrWhiteSpace(comment))
            {
                this.commentsButton.Caption = "Add Comment";
            }
            else
            {
                this.commentsButton.Caption = "Edit Comment";
            }
        }

        /// <summary>
        /// Handles the BaseMeasurementManagers ReportStateChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleMeasurementManager_ReportStateChangedEvent(object sender, ReportStateChangedArgs e)
        {
            // Events with a null sender or null args are ignored and no control changes.
            if (sender != null && e != null)
            {
                object value = e.PropertyValue;
                // Each flag property maps to one checkbox. As in Initialize, setting Checked here
                // does not raise Click, so an update from the manager is not echoed back to it.
                switch (e.ReportProperty)
                {
                    case ReportConfigType.AutoIncrementReportName:
                        SetCheckBoxState(this.reportsAutoIncrRptName, value);
                        break;

                    case ReportConfigType.ViewReportAfterGenerating:
                        SetCheckBoxState(this.reportViewAfterGen, value);
                        break;

                    case ReportConfigType.IncludePassFailRes:
                        SetCheckBoxState(this.reportsSummaryPassFail, value);
                        break;

                    case ReportConfigType.IncludeDetailedResult:
                        SetCheckBoxState(this.reportsDetailedResults, value);
                        break;

                    case ReportConfigType.IncludePlotImage:
                        SetCheckBoxState(this.rerpotsPlotImages, value);
                        break;

                    case ReportConfigType.IncludeUserComment:
                        SetCheckBoxState(this.reportsUserComments, value);
                        break;

                    case ReportConfigType.IncludeSetpConfig:
                        SetCheckBoxState(this.reportsSetupConfig, value);
                        break;

                    case ReportConfigType.IncludeCompleteAppConfig:
                        SetCheckBoxState(this.rerpotsAppConfig, value);
                        break;

                    // A new path reconfigures the chooser in SaveFile mode and may create the
                    // path's directory.
                    case ReportConfigType.CurrentFilePath:
                        string reportPath = Convert.ToString(value);
                        InitializeFileChooser(reportPath, BeltaraFileChooser.FileDialogTypes.SaveFile, "Select a Report to Save and/or Append");    
                        break;

                    case ReportConfigType.UserComment:          
                        string comments = Convert.ToString(value);
                        ChangeCommentButtonCaption(comments);
                        break;

                    // ActionType is listed so it is explicitly ignored. Unlisted properties fall
                    // out of the switch with no change.
                    case ReportConfigType.ActionType:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Performing an action to Save or Append a report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleMeasurementManager_ReportOperationEvent(object sender, ReportOperationArgs e)
        {
            // Only Save and SaveAs are handled here; any other action value leaves the pane
            // unchanged.
            if (e.ReportAction == ReportActionType.Save)
            {
                SaveReport();
            }
            else if (e.ReportAction == ReportActionType.SaveAs)
            {
                // ReportName is used as a full file path: it is tested with File.Exists and then
                // stored as CurrentFilePath.
                SaveReportAs(e.ReportName);
            }     
        }

        /// <summary>
        /// Changes the CheckBox state.
        /// </summary>
        /// <param name="checkbox"></param>
        /// <param name="state"></param>
        private void SetCheckBoxState(CheckBox checkbox, object state)
        {
            // Convert.ToBoolean gives false for null and parses "True" or "False" strings
            // case-insensitively. Any other string throws FormatException, which propagates to the
            // caller.
            checkbox.Checked = Convert.ToBoolean(state);
        }

        /// <summary>
        /// Initailzes BeltaraFileChooser for 'Save' operations only.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="mode"></param>
        private void InitializeFileChooser(string filePath, BeltaraFileChooser.FileDialogTypes mode, string title)
        {
            // Applies the dialog mode and the on-screen keyboard title, ensures the file's
            // directory exists, and only then sets FileDirPath. For example, for a path ending in
            // "Reports\Run1\report.mht", a missing "Run1" folder is created, along with any
            // missing parent folders, before the chooser shows the path.
            beltaraFileChooser.DialogType = mode;
            beltaraFileChooser.BeltaraKeyBoardTitle = title;

            string path = Path.GetDirectoryName(filePath);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            beltaraFileChooser.FileDirPath = filePath;
        }

        /// <summary>
        /// Disable controls during report generation.
        /// </summary>
        private void UpdateUIOnReportGeneration(bool isReportGenerationInProgress)
        {
            // A true flag shows the wait cursor and disables the controls; false restores the
            // default cursor and enables them. Every checkbox, the file chooser, and the Save,
            // Append, Save As and View buttons follow the flag; the comments button is not
            // changed.
            this.Cursor = isReportGenerationInProgress ? Cursors.WaitCursor : Cursors.Default;
            bool areControlsEnabled = !isReportGenerationInProgress;
            this.reportViewAfterGen.Enabled          = areControlsEnabled;
            this.reportsAutoIncrRptName.Enabled      = areControlsEnabled;
            this.rerpotsPlotImages.Enabled           = areControlsEnabled;
            this.reportsDetailedResults.Enabled      = areControlsEnabled;
            this.reportsSummaryPassFail.Enabled      = areControlsEnabled;
            this.rerpotsAppConfig.Enabled            = areControlsEnabled;
            this.reportsSetupConfig.Enabled          = areControlsEnabled;
            this.reportsUserComments.Enabled         = areControlsEnabled;
            this.beltaraFileChooser.Enabled              = areControlsEnabled;
            this.saveButton.Enabled                  = areControlsEnabled;
            this.appendPushButton.Enabled            = areControlsEnabled;
            this.saveAsPushButton.Enabled            = areControlsEnabled;
            this.viewPushButton.Enabled              = areControlsEnabled;
        }
        #endregion

        #region public methods

        /// <summary>
        /// A CheckBox toggles Checked before raising Click, so each of these handlers reads the new
        /// state and sends it under the matching ReportConfigType.
        /// </summary>
        private void reportsSetupConfig_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportsSetupConfig.Checked;
            CallChangeState(ReportConfigType.IncludeSetpConfig, reportState);
        }

        private void rerpotsAppConfig_Click(object sender, EventArgs e)
        {
            bool reportState = this.rerpotsAppConfig.Checked;
            CallChangeState(ReportConfigType.IncludeCompleteAppConfig, reportState);
        }

        private void reportsSummaryPassFail_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportsSummaryPassFail.Checked;
            CallChangeState(ReportConfigType.IncludePassFailRes, reportState);
        }

        private void reportsDetailedResults_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportsDetailedResults.Checked;
            CallChangeState(ReportConfigType.IncludeDetailedResult, reportState);
        }

        private void rerpotsPlotImages_Click(object sender, EventArgs e)
        {
            bool reportState = this.rerpotsPlotImages.Checked;
            CallChangeState(ReportConfigType.IncludePlotImage, reportState);
        }

        private void reportsAutoIncrRptName_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportsAutoIncrRptName.Checked;
            CallChangeState(ReportConfigType.AutoIncrementReportName, reportState);
        }

        private void reportViewAfterGen_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportViewAfterGen.Checked;
            CallChangeState(ReportConfigType.ViewReportAfterGenerating, reportState);
        }

        /// <summary>
        /// Changes the state of the report form co-ordinator.
        /// </summary>
        /// <param name="reportConfigType"></param>
        /// <param name="state"></param>
        public void CallChangeState(ReportConfigType reportConfigType, object state)
        {
            // The enum member's name is the key, for example "IncludePlotImage". Setting
            // ActionType this way is how every Save, Save As, Append and View request leaves the
            // pane.
            PowerMeasurementManager.Instance.ChangeReportState(reportConfigType.ToString(), state);
        }

        /// <summary>
        /// Overwrites/Saves a report, without a dialog.
        /// </summary>
        public void SaveReport()
        {
            // Runs the same path as the Save button, including the auto-increment shortcut and the
            // overwrite notifier.
            HandleSaveButtonClick(this, new EventArgs());
        }

        /// <summary>
        /// Save a report "As" another name.
        /// </summary> 
        /// <param name="fileName">Name of the file to save to.</param>
        public void SaveReportAs(string fileName)
        {
            // If the target exists, it shows non-timed notifier 509 and continues only when that
            // returns OK. The path is always stored before ActionType, so it is already updated
            // when the SaveAs action is issued.
            if (File.Exists(fileName))
            {
                ErrorDialogResult result = ScopeUtility.NonTimedNotifier(509);
                if (result == ErrorDialogResult.OK)
                {
                    // Change the path to the new path
                    CallChangeState(ReportConfigType.CurrentFilePath, fileName);
                    this.CallChangeState(ReportConfigType.ActionType, ReportActionType.SaveAs);
                }
            }
            else
            {
                // Change the path to the new path
                CallChangeState(ReportConfigType.CurrentFilePath, fileName);
                this.CallChangeState(ReportConfigType.ActionType, ReportActionType.SaveAs);
            }
        }

        #endregion

        #region event callbacks

        private void HandleSaveButtonClick(object sender, EventArgs e)
        { 
            // With auto-increment on, Save is requested at once and no existence check or notifier
            // is shown.
            bool autoIncrRptName = Convert.ToBoolean(measManager.GetReportState(ReportConfigType.AutoIncrementReportName.ToString()));

            if (autoIncrRptName)
            {
                this.CallChangeState(ReportConfigType.ActionType, ReportActionType.Save);
                return;
            }

            // Without auto-increment, an existing file at the current path needs an OK from
            // notifier 509 before Save is requested; a missing file is saved with no prompt.
            string filePath = Convert.ToString(measManager.GetReportState(ReportConfigType.CurrentFilePath.ToString()));

            // Check if file already exist
            if (File.Exists(filePath))
            {
                ErrorDialogResult result = ScopeUtility.NonTimedNotifier(509);

                if (result == ErrorDialogResult.OK)
                {
                    this.CallChangeState(ReportConfigType.ActionType, ReportActionType.Save);
                }
            }
            else
            {
                this.CallChangeState(ReportConfigType.ActionType, ReportActionType.Save);
            }         
        }

        private void HandleAppendButtonClick(object sender, EventArgs e)
        {
            // Append is requested with no check on the current path.
            this.CallChangeState(ReportConfigType.ActionType, ReportActionType.Append);
        }

        /// <summary>
        /// The previous path is read first so the catch block can restore it. If storing the
        /// chooser's path throws, a TextBox sender with non-blank text supplies the path instead.
        /// Otherwise the chooser is reset to the old path.
        /// </summary>
        private void beltaraFileChooser_OnFilePathChange(object obj, EventArgs e)
        {
            // Save the old path before setting then new file path.
            string oldPath = Convert.ToString(measManager.GetReportState(ReportConfigType.CurrentFilePath.ToString()));

            try
            {
                CallChangeState(ReportConfigType.CurrentFilePath, beltaraFileChooser.FileDirPath);
            }
            catch
            {
                // Due to the scope's auto-complete feature, we have do some work if we do get an exception.                
                TextBox textBox = obj as TextBox;
            
                string currentValue = string.Empty;
                if (textBox != null && !string.IsNullOrWhiteSpace(textBox.Text))
                {
                    currentValue = textBox.Text;
                    CallChangeState(ReportConfigType.CurrentFilePath, currentValue);
                }
                else
                {
                    // There was nothing in the text box so revert to the old path.
                    InitializeFileChooser(oldPath, BeltaraFileChooser.FileDialogTypes.SaveFile, "Select a Report to Save and/or Append");
                }
            }
        }

        private void HandleSaveAsButtonClicked(object sender, EventArgs e)
        {
            // The as cast gives null for a non-string state; a null or blank path opens no dialog.
            string filePath = measManager.GetReportState(ReportConfigType.CurrentFilePath.ToString()) as string;
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                // OverwritePrompt is off, so the only overwrite question comes from the
                // File.Exists check below, and the user is asked once. CheckPathExists is off, so
                // the dialog accepts a folder that does not exist yet.
                SaveFileDialog dialog = new SaveFileDialog();

                dialog.Title = "Save As";
                dialog.InitialDirectory = Path.GetDirectoryName(filePath);
                dialog.FileName = Path.GetFileName(filePath);
                dialog.Filter = "Report files (*.mht)|*.mht";
                dialog.FilterIndex = 1;
                dialog.CheckPathExists = false;
                dialog.OverwritePrompt = false;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // This uses the same confirm-then-store order as SaveReportAs: path first,
                    // then the SaveAs action, and only after OK when the file exists.
                    if (File.Exists(dialog.FileName))
                    {
                        ErrorDialogResult result = ScopeUtility.NonTimedNotifier(509);

                        if (result == ErrorDialogResult.OK)
                        {
                            // Change the path to the new path
                            CallChangeState(ReportConfigType.CurrentFilePath, dialog.FileName);
                            this.CallChangeState(ReportConfigType.ActionType, ReportActionType.SaveAs);
                        }
                    }
                    else
                    {
                        // Change the path to the new path
                        CallChangeState(ReportConfigType.CurrentFilePath, dialog.FileName);
                        this.CallChangeState(ReportConfigType.ActionType, ReportActionType.SaveAs);
                    }               
                }
            }
        }
        
        /// <summary>
        /// Event handler that is called when then view push button is clicked on UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleViewButtonClicked(object sender, EventArgs e)
        {
            // File.Exists returns false for null, so a missing file or a non-string path shows
            // notifier 513 instead of requesting View.
            String targetPage = measManager.GetReportState(ReportConfigType.CurrentFilePath.ToString()) as string;

            // Check if the file already exist
            if (File.Exists(targetPage))
            {
                // Send notification to change report UI mode
                this.CallChangeState(ReportConfigType.ActionType, ReportActionType.View);
            }
            else
            {
                ScopeUtility.Notifier(513);
            }
        }

        /// <summary>
        /// As with the other checkboxes, Checked already holds the toggled value when Click fires.
        /// </summary>
        private void reportsUserComments_Click(object sender, EventArgs e)
        {
            bool reportState = this.reportsUserComments.Checked;
            // Send notification to enable or disable user comments in report
            CallChangeState(ReportConfigType.IncludeUserComment, reportState);
        }

        private void HandleCommentsButtonClick(object sender, EventArgs e)
        {
            // Edits the stored comment in a modal dialog seeded with the current text. Only OK
            // stores the new text, and this write goes through measManager.ChangeReportState
            // rather than CallChangeState. Cancel or any other result leaves the comment
            // unchanged.
            string userComments = Convert.ToString(measManager.GetReportState(ReportConfigType.UserComment.ToString()));

            ReportCommentOcw reportCommentOcw = new ReportCommentOcw(userComments);
            DialogResult result = reportCommentOcw.ShowDialog();
            switch (result)
            {
                case DialogResult.OK:
                    measManager.ChangeReportState(ReportConfigType.UserComment.ToString(), reportCommentOcw.Comment);
                    break;
                case DialogResult.Cancel:
                    break;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its Comment has been read.
            if (reportCommentOcw != null && !reportCommentOcw.IsDisposed)
            {
                reportCommentOcw.Dispose();
                reportCommentOcw = null;
            }
        } 
        #endregion
    } // End of the class
} // End of the namespace
