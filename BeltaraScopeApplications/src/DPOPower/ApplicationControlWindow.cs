/*
 * Runs the main control window of the power application. It builds five navigation tabs, a
 * measurement grid, a Show Plots button, a preferences icon and an Alt+1 hotkey, and keeps them in
 * step with the shared measurement manager singleton. The manager raises events for worker state,
 * plots, errors, sequencer buttons, the active measurement list, selection, display names,
 * clearing and app state. Several of these handlers move themselves onto the UI thread with
 * BeginInvoke or Invoke before they touch any control. User actions go the other way: sequencer
 * buttons, grid edits, grid clicks and the hotkey call into the manager. Initialize must finish
 * before the first tab click, because showing a tab moves the grid and reaches into the panes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.UserInterface.Properties;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Error;
using Zalrotor.Scope.UI.Interface;

namespace Beltara.Scope.Applications.DPOPower
{
    internal class ApplicationControlWindow : BeltaraApplicationCW, IImageManager    
    {
        #region Data

        /// <summary>
        /// para holds the class name for the debug trace
        /// </summary>
        private const string CLASS_NAME = "ApplicationControlWindow";

        /// <summary>
        /// Lists the active measurements, one row each, with the display name in column 0 and the
        /// source names in column 1. CreateMasurementListDataGridCtrl builds it, and the select,
        /// configure and plots panes receive the same instance. It stays null until Initialize has
        /// run.
        /// </summary>
        private DataGridView measurementGridView;

        /// <summary>
        /// Column 0 of the grid, the only editable column; an edit there is sent to the manager as
        /// the new display name.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        /// <summary>
        /// Column 1 of the grid. It is read-only and custom-painted with a browse icon that opens
        /// the source configuration dialog.
        /// </summary>
        private DataGridViewTextBoxColumn ColSource;

        /// <summary>
        /// The five tab panes. InitializeNavigationPanes creates them and ResetNavigationPanels
        /// puts them into tabs 1 to 5 (Select, Configure, Results, Plots, Reports).
        /// </summary>
        SelectNavigationBasePane mSelectPanel;
        ConfigNavigationBasePane mConfigPanel;
        PlotsNavigationBasePane mPlotsPanel;
        ResultsNavigationBasePane mResultsPanel;
        ReportNavigationBasePane mReportsPanel;
        /// <summary>
        /// Keep references to the dialogs so that Dispose and CloseOCWs can dispose them.
        /// ShowSourceOCW creates a new source dialog on each call and disposes it once it closes.
        /// </summary>
        SourceConfigurationOCW sourceConfigOCW = null;
        PreferenceSetupOCW preferenceSetupOCW = null;

        /// <summary>
        /// Created hidden in Initialize. ShowPlotsButton makes it visible only while plot data
        /// exists, and a click asks the manager to show every plot.
        /// </summary>
        BeltaraPushButton showPlotsButton;
        Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_objPreferencesLbl;
        PictureBox m_objPrefPictureBox;

        /// <summary>
        /// Container created in Initialize for the hotkey component and disposed in Dispose when
        /// disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CodeProject.Win32.SystemHotkey systemHotkey1;

        /// <summary>
        /// Row and column of the grid cell whose tooltip is currently shown, so that mouse moves
        /// inside the same cell do not reset the text. A value of -1 means no tooltip is tracked;
        /// DeactivateToolTip restores it.
        /// </summary>
        private int prevRowIndex = -1;
        private int prevColIndex = -1;
        private ToolTip m_toolTip = new ToolTip();
        /// <summary>
        /// Grid positions used by ShowNavigationPanel: the default one on the Select tab and the
        /// modified one on the Configure and Plots tabs. Both replace the location set when the
        /// grid is created.
        /// </summary>
        private Point defaultGridControlLocation = new Point(631, 41);
        private Point modifiedGridControlLocation = new Point(100, 41);
        /// <summary>
        /// The window reaches the measurement manager singleton through this interface. Some
        /// methods cast it back to PowerMeasurementManager to use members the interface lacks.
        /// </summary>
        private Common.Interfaces.IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;
        /// <summary>
        /// True until the first Sequencing state of a run switches to the Results tab;
        /// RecallDefaultsOnSequencerPanel sets it back to true.
        /// </summary>
        bool isResultsAvailableForFirstTime = true;
        /// <summary>
        /// Last result of an error dialog. HandleConfirmer writes it, and
        /// HandleErrorResponseStateUpdated resets it to Ok on entry and returns it.
        /// </summary>
        Zalrotor.Scope.UI.Constants.ErrorDialogResult confirmerResponse = ErrorDialogResult.Ok;

        #endregion

        #region Constructor

        public ApplicationControlWindow()
        {
            // The try block catches any exception from setup, logs it and still returns, so a
            // failure part-way can leave the window without panes, grid or event subscriptions.
            DebugTracer.WriteDebug(CLASS_NAME, "ctor", "ENTRY");

            try
            {
                // Builds the title, tab captions and preferences controls first. Initialize then
                // creates the panes and the grid that the tab click below depends on.
                InitializeComponent();
                Initialize();
                // Simulates a click on the first tab so that ShowNavigationPanel places the grid
                // at its default location and sets the Select help topic before any manager event
                // arrives.
                m_objNavigationPanel.SendClickEvent(this, "NAVIGATION_PANEL1");
                // Refreshes the field from the singleton. The field initializer already read the
                // same Instance, so the subscriptions below go to the manager the rest of the
                // class uses.
                mMeasurementManager = PowerMeasurementManager.Instance;
                mMeasurementManager.WorkerStateChanged +=
                    new EventHandler<WorkerStateEventArgs>(HandleWorkerStateChangedEvent);

                mMeasurementManager.PlotStateChanged +=
                    new EventHandler<PlotStateEventArgs>(HandlePlotStateChangedEvent);

                mMeasurementManager.ErrorResponseStateUpdated +=
                    new Common.Interfaces.ErrorResponseEventHandler(HandleErrorResponseStateUpdated);

                mMeasurementManager.SequencerControlsUpdated += HandleSequencerControlsUpdated;

                mMeasurementManager.ActiveMeasurementListUpdated +=
                    new EventHandler<ActiveMeasurementEventArgs>(mMeasurementManager_ActiveMeasurementListUpdated);

                // Any change of grid selection, whether by the user or by code, refreshes the
                // configure, plots and results panes through UpdateIndividualNavigationPanes.
                measurementGridView.SelectionChanged += this.mSelectedMeasurementGridCtrl_SelectionChanged;

                mMeasurementManager.SelectedMeasurementUpdate +=
                    new EventHandler<SelectedMeasurementEventArgs>(mMeasurementManager_SelectedMeasurementIndexUpdate);

                mMeasurementManager.MeasurementDisplayNameUpdate +=
                    new EventHandler<MeasurementDisplayNameEventArgs>(mMeasurementManager_MeasurementDisplayNameEventArgs);

                mMeasurementManager.ClearResultsOperation +=
                    new EventHandler<EventArgs>(this.mMeasurementManager_ClearResultsOperationEventArgs);

                mMeasurementManager.AppStateChanged +=
                    new EventHandler<AppEventArgs>(HandleMeasurementManager_AppStateEventChanged);

                mMeasurementManager.DefaultSetupIsBeingDone +=
                    new EventHandler<EventArgs>(HandleMeasurementManager_DefaultSetupIsBeingDone);
            }
            catch (Exception e)
            {
                // Only logged; the constructor does not rethrow, so the caller still receives a
                // window object.
                DebugTracer.WriteError(CLASS_NAME, "ctor", "Exception: " + e.ToString());
            }

            DebugTracer.WriteDebug(CLASS_NAME, "ctor", "EXIT");
        }

        private AboutDialogOCW mAboutDialog;

        /// <summary>
        /// This method closes application 
        /// </summary>
        public void CloseApplication()
        {
            // Passing null for sender and arguments runs the base close-button logic as if the
            // user had clicked it.
            OnCloseButtonClick(null, null);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Copies the enabled flags for Recalc, Single and Run straight from the event. Unlike the
        /// other manager handlers it does not check InvokeRequired, so it has to be raised on the
        /// UI thread.
        /// </summary>
        protected virtual void HandleSequencerControlsUpdated(object sender, SequencerControlsEventArgs e)
        {
            this.AppSequencerControl.RecalcBtnHandle.Enabled = e.Recalc;
            this.AppSequencerControl.SingleBtnHandle.Enabled = e.Single;
            this.AppSequencerControl.RunBtnHandle.Enabled = e.Freerun;
        }

        /// <summary>
        /// Shows an error, warning or information message from the manager and returns the dialog
        /// result. On a worker thread it re-enters itself on the UI thread. A timed message is
        /// posted with BeginInvoke and returns Ok at once; any other message is sent with Invoke,
        /// which waits for the UI-thread call before confirmerResponse is read.
        /// </summary>
        protected virtual Zalrotor.Scope.UI.Constants.ErrorDialogResult HandleErrorResponseStateUpdated(object sender, 
            Common.ErrorEventArgs e)
        {            
            // Reset first, so that a null sender or event, disabled pop-ups, a missing parent form
            // or an exception all return Ok rather than an earlier result.
            this.confirmerResponse = Zalrotor.Scope.UI.Constants.ErrorDialogResult.Ok;

            if (sender != null && e != null)
            {
                // Read before the try block so that the cross-thread branch can choose between
                // BeginInvoke and Invoke.
                bool isTimedMessage = e.ErrorData.TimedMessage;
                 try
                 {
                     // With pop-ups switched off, the error is only logged through the PI error
                     // trace, and the method returns Ok without looking up a form.
                     if (false == ((PowerMeasurementManager)PowerMeasurementManager.Instance).ShowErrorPopUps)
                     {
                         DebugTracer.WriteErrorForPI(e.ErrorData.ErrorCode, e.ErrorData.ErrorDescription);

                         return this.confirmerResponse;
                     }
                    // The dialogs are parented to the host form from AILClass, and the thread
                    // check is made against that form rather than this control. If there is no
                    // form, nothing is shown and Ok is returned.
                    System.Windows.Forms.Form parentForm = AILClass.Instance.getParentForm();

                    if (parentForm != null)
                    {
                        if (!parentForm.InvokeRequired)
                        {
                            // The message is the application name, a blank line, and then the
                            // error description with the message appended directly, without a
                            // separator.
                            string message = string.Format(DPOPowerApplication.Instance.Name + 
                                " " + "\n\n{0}", e.ErrorData.ErrorDescription + e.ErrorData.Message);
                            // Confirmer with an exclamation icon is the default. Error,
                            // Debug and any unlisted type keep this default, and only
                            // Information, Warning and Fatal become notifiers.
                            ErrorDialogType dialogType = ErrorDialogType.Confirmer;
                            ErrorIcons dialogIcon = ErrorIcons.Exclamation;
                            switch (e.ErrorData.ErrorType)
                            {
                                case Common.Error.ErrorType.Information:
                                    dialogType = ErrorDialogType.Notifier;
                                    dialogIcon = ErrorIcons.Information;
                                    break;

                                case Common.Error.ErrorType.Warning:
                                    dialogType = ErrorDialogType.Notifier;
                                    dialogIcon = ErrorIcons.Warning;
                                    break;

                                case Common.Error.ErrorType.Fatal:
                                    dialogType = ErrorDialogType.Notifier;
                                    dialogIcon = ErrorIcons.Stop;
                                    break;

                                case Common.Error.ErrorType.Error:
                                    break;

                                case Common.Error.ErrorType.Debug:
                                    break;
                            }

                            // A timed message always becomes a TimedNotifier, whatever the error
                            // type chose, but it keeps the icon chosen above. The -1 argument and
                            // the trailing false are passed to the notifier unchanged.
                            if (isTimedMessage)
                            {
                                dialogType = ErrorDialogType.TimedNotifier;
                                BeltaraMessageNotifier.GetNotifier.ShowMessage(parentForm, dialogType, message, null,
                                    dialogIcon, string.Empty, string.Empty, -1,
                                    new BeltaraMessageNotifier.NotifierCloseNotify(this.HandleConfirmer), false);
                            }
                            else
                            {
                                // Non-timed messages are always shown as a confirmer; dialogType
                                // is computed but not passed here. HandleConfirmer receives the
                                // result once the dialog closes.
                                BeltaraMessageNotifier.GetNotifier.ShowConfirmer(parentForm, message,
                                    new BeltaraMessageNotifier.NotifierCloseNotify(this.HandleConfirmer));
                            }
                        }
                        else
                        {
                            // Re-enters this same handler on the UI thread with the original
                            // sender and event, so the branch above does the display.
                            Common.Interfaces.ErrorResponseEventHandler callBack = 
                                new Common.Interfaces.ErrorResponseEventHandler(this.HandleErrorResponseStateUpdated);
                            object[] args = new object[] { sender, e };
                            if (isTimedMessage)
                            {
                                 parentForm.BeginInvoke(callBack, args);
                            }
                            else
                            {
                                 parentForm.Invoke(callBack, args);
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception while building or showing the dialog is swallowed, and the
                    // caller receives Ok.
                    this.confirmerResponse = Zalrotor.Scope.UI.Constants.ErrorDialogResult.Ok;
                }
             }
            
            return this.confirmerResponse;
        }

        private void HandleConfirmer(Zalrotor.Scope.UI.Constants.ErrorDialogResult p_eResult,
            Zalrotor.Scope.UI.Constants.ErrorDialogType p_eDialogType, string p_strErrorName)
        {
            // Callback from the notifier: it records the button the user pressed, and
            // HandleErrorResponseStateUpdated then returns that value.
            this.confirmerResponse = p_eResult;
        }


        /// <summary>
        /// Keeps the Show Plots button in step with plot data. A "PlotUpdated" event always shows
        /// the button. Every other event is first forwarded to the plots pane and then sets
        /// visibility from the manager's plot data. Calls from other threads are posted back with
        /// BeginInvoke.
        /// </summary>
        private void HandlePlotStateChangedEvent(object sender, PlotStateEventArgs e)
        {
            DebugTracer.WriteDebug("ApplicationControlWindow", "HandlePlotStateChangedEvent", "ENTRY");

            if (!InvokeRequired)
            {
                if (sender != null && e != null && mMeasurementManager != null)
                {
                    if (e.Name.Equals("PlotUpdated"))
                    {
                        //for single mode
                        ShowPlotsButton(true);
                    }
                    else
                    {
                        // The plots pane updates before availability is checked, so that after
                        // "Remove Plot" HasPlots reflects the removal.
                        mPlotsPanel.HandleMeasurementManager_PlotStateChangedEvent(sender, e);
                        bool isPlotsDataAvailable = mMeasurementManager.IsPlotsDataAvailable();
                        // For a removal the pane's own plot list decides, not the manager. For
                        // example, removing the last plot makes HasPlots false and hides the
                        // button, whatever IsPlotsDataAvailable reports.
                        if (e.Name.Equals("Remove Plot"))
                            isPlotsDataAvailable = mPlotsPanel.HasPlots();

                        ShowPlotsButton(isPlotsDataAvailable);
                    }
                }
            }
            else
            {
                EventHandler<PlotStateEventArgs> callBack =
                    new EventHandler<PlotStateEventArgs>(this.HandlePlotStateChangedEvent);

                object[] args = new object[] { sender, e };

                BeginInvoke(callBack, args);
            }

            DebugTracer.WriteDebug("ApplicationControlWindow", "HandlePlotStateChangedEvent", "Exit");

        }

        /// <summary>
        /// Logs the old and new worker states and updates the sequencer panel on the UI thread; a
        /// call from any other thread is posted with BeginInvoke and the method returns.
        /// </summary>
        private void HandleWorkerStateChangedEvent(object sender, WorkerStateEventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "Worker_StateChanged", "ENTRY");

            if (InvokeRequired)
            {
                EventHandler<WorkerStateEventArgs> callBack =
                    new EventHandler<WorkerStateEventArgs>(this.HandleWorkerStateChangedEvent);

                object[] args = new object[] { sender, e };

                this.BeginInvoke(callBack, args);
            }
            else
            {
                DebugTracer.WriteDebug(CLASS_NAME, "Worker_StateChanged",
                    "OldState = " + e.OldState +
                    ", NewState = " + e.NewState);

                UpdateSequencerPanel(e);
            }
            DebugTracer.WriteDebug(CLASS_NAME, "Worker_StateChanged", "EXIT");
        }

        /// <summary>
        /// Only Sequencing, Idle and JustBeforeIdle change the panel. Any other state is logged and
        /// ignored, so the buttons keep whatever they last had.
        /// </summary>
        private void UpdateSequencerPanel(WorkerStateEventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSequencerPanel", "ENTRY - NewValue = " + e.NewState);

            switch (e.NewState)
            {
                // The first Sequencing state after a reset switches the view to the Results tab and
                // shows the progress indicator. Later ones only update the progress text.
                // All sequencer buttons are disabled while the worker runs, so that no second
                // sequence can be started.
                case WorkerState.Sequencing:
                    {
                        // Example: Single is pressed, and the first Sequencing state selects the
                        // Results tab and clears the flag. Later Sequencing states of the same run
                        // skip this block until an Idle state calls RecallDefaultsOnSequencerPanel
                        // and sets it again.
                        if (isResultsAvailableForFirstTime)
                        {
                            this.SetTab3Panel((UserControl)mResultsPanel);
                            // Both the tab-3 panel assignment and the simulated click are needed:
                            // the click runs ShowNavigationPanel, which hides the grid and sets
                            // the Results help topic.
                            this.m_objNavigationPanel.SendClickEvent(this, "NAVIGATION_PANEL3");
                            isResultsAvailableForFirstTime = false;
                        }
                        this.SmallProgressControlVisible = true;
                        this.SmallProgressControlText = "Sequencing...";
                        this.AppSequencerControl.RecalcBtnHandle.Enabled = false;
                        this.AppSequencerControl.SingleBtnHandle.Enabled = false;
                        this.AppSequencerControl.RunBtnHandle.Enabled = false;
                    }
                    break;

                // Every terminal state restores the button defaults and hides the progress
                // indicator.
                case WorkerState.Idle:
                case WorkerState.JustBeforeIdle:
                    {
                        // Both states share one restore path, so the panel is reset even if the
                        // manager reports only one of them.
                        RecallDefaultsOnSequencerPanel();
                    }
                    break;
            }
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSequencerPanel", "EXIT");
        }

        /// <summary>
        /// Restores the sequencer buttons after a run or a clear. It starts from the control's
        /// defaults. When measurements are active, it then sets each button from the modes of
        /// tempMeasurement, the measurement last seen by the active-list handler. It then hides the
        /// progress text and re-arms the switch to the Results tab. The measurement-specific
        /// override comes last, so it wins over the per-mode flags.
        /// </summary>
        private void RecallDefaultsOnSequencerPanel()
        {
            //Enabling only single mode button in sequencer panel
            //because only single mode should be enabled when there are no results to recalc
            this.AppSequencerControl.SetDefaults();

            // tempMeasurement is only filled by mMeasurementManager_ActiveMeasurementListUpdated.
            // Until that handler has run with a non-empty list, only SetDefaults applies here.
            if (mMeasurementManager.ActiveMeasurements != null && mMeasurementManager.ActiveMeasurements.Count > 0 && tempMeasurement != null)
            {
                this.AppSequencerControl.RecalcBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.ReCalc) > 0);
                this.AppSequencerControl.SingleBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.SingleRun) > 0);
                this.AppSequencerControl.RunBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.FreeRun) > 0);
            }
            this.SmallProgressControlVisible = false;
            this.SmallProgressControlText = string.Empty;
            //make the varibale true again to show result tab at the time of run
            isResultsAvailableForFirstTime = true;

            //If the results previously generated by a measurement that isn't supported
            //in Recalc mode, then disable the Recalc button
            if (mMeasurementManager.IsMeasurementSpecificDefaults())
            {
                // When the manager reports measurement-specific defaults, only Single stays
                // enabled, whatever tempMeasurement allows.
                this.AppSequencerControl.RecalcBtnHandle.Enabled = false;
                this.AppSequencerControl.SingleBtnHandle.Enabled = true;
                this.AppSequencerControl.RunBtnHandle.Enabled = false;
            }
        }

        /// <summary>
        /// Turns the given sequencer button into a guarded-radio Stop button with the stop vector
        /// image; its caption, text, mode and image are all overwritten.
        /// </summary>
        private void UpdateSequencerPanelForStop(Zalrotor.Scope.UI.CommonControls.BeltaraPushButton button)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSequencerPanelForStop", "ENTRY");

            button.ButtonText = "Stop";
            button.Caption = "Stop";
            button.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.GuardedRadio;
            button.VectorImageSource = "AppStop";

            DebugTracer.WriteDebug(CLASS_NAME, "UpdateSequencerPanelForStop", "EXIT");
        }

        /// <summary>
        /// Sets the host form's wait cursor to match IsWorkerProcessing. The property is written
        /// only when it differs, so repeated calls do not reassign it. Nothing happens if the
        /// manager or the parent form is null.
        /// </summary>
        private void UpdateCursor()
        {
            Common.Interfaces.IMeasurementManager mgr = PowerMeasurementManager.Instance;
            if (mgr != null)
            {
                bool wait = mgr.IsWorkerProcessing();
                System.Windows.Forms.Form parentForm = AILClass.Instance.getParentForm();
                if (parentForm != null)
                {
                    if (wait)
                    {
                        if (!parentForm.UseWaitCursor)
                        {
                            parentForm.UseWaitCursor = true;
                        }
                    }
                    else
                    {
                        if (parentForm.UseWaitCursor)
                        {
                            parentForm.UseWaitCursor = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This method initialize all the UI controls on the main application wondow
        /// </summary>
        private void InitializeComponent()
        {
            this.m_objPreferencesLbl = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_objPrefPictureBox = new System.Windows.Forms.PictureBox();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationControlWindow));

            //
            // m_objPreferencesLbl
            //
            this.m_objPreferencesLbl.Arrow = false;
            this.m_objPreferencesLbl.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_objPreferencesLbl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objPreferencesLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(123)))));
            this.m_objPreferencesLbl.Invert = false;
            this.m_objPreferencesLbl.LineWidth = ((short)(1));
            this.m_objPreferencesLbl.Location = new System.Drawing.Point(766, 17);
            this.m_objPreferencesLbl.Name = "m_objPreferencesLbl";
            this.m_objPreferencesLbl.Size = new System.Drawing.Size(84, 14);
            this.m_objPreferencesLbl.TabIndex = 0;
            this.m_objPreferencesLbl.Text = "Preferences"; 
            this.m_objPreferencesLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_objPreferencesLbl.BringToFront();
            // 
            // m_objPrefPictureBox
            // 
            this.m_objPrefPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.m_objPrefPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1Image")));
            this.m_objPrefPictureBox.Location = new System.Drawing.Point(847, 16);
            this.m_objPrefPictureBox.Name = "m_objPrefPictureBox";
            this.m_objPrefPictureBox.Size = new System.Drawing.Size(19, 16);
            this.m_objPrefPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_objPrefPictureBox.TabIndex = 1;
            this.m_objPrefPictureBox.TabStop = false;
            this.m_objPrefPictureBox.Click += new System.EventHandler(this.On_pictureBox1_Click_1);

            

            DebugTracer.WriteDebug(CLASS_NAME, "InitializeComponent", "ENTRY");

            this.ApplicationName = DPOPowerApplication.Instance.Name;
            m_objCWWithTitleControl.Title = DPOPowerApplication.Instance.Name;

            m_objNavigationPanel.Tab1Caption = "Select";
            m_objNavigationPanel.Tab2Caption = "Configure";
            m_objNavigationPanel.Tab3Caption = "Results";
            m_objNavigationPanel.Tab4Caption = "Plots";
            m_objNavigationPanel.Tab5Caption = "Reports";

            DebugTracer.WriteDebug(CLASS_NAME, "InitializeComponent", "EXIT");

            this.Controls.Add(this.m_objPreferencesLbl);
            this.Controls.Add(this.m_objPrefPictureBox);

            Controls.SetChildIndex(m_objCWWithTitleControl, 0);
            Controls.SetChildIndex(this.m_objPreferencesLbl, 0);
            Controls.SetChildIndex(this.m_objPrefPictureBox, 0);
            Controls.SetChildIndex(m_objNavigationPanel, 0);
        }

        /// <summary>
        /// This method initialize all the navigation pane and adds to the main control window
        /// </summary>
        private void Initialize()
        {
            // The panes must exist before ResetNavigationPanels places them into tabs, and before
            // the grid is assigned to them below.
            InitializeNavigationPanes();
            ResetNavigationPanels();

            // Run, Single, Recalc and Stop all arrive through the run-button event and are told
            // apart by item name in OnRunButtonClicked; Clear has its own event.
            this.AppSequencerControl.OnAppSeqCtrlRunBtnClick += OnRunButtonClicked;
            this.AppSequencerControl.OnAppSeqCtrlClearBtnClick += OnClearButtonClicked;
            this.AppSequencerControl.Location = new Point(896, 15);

            showPlotsButton = new BeltaraPushButton();
            showPlotsButton.BackColor = Color.Transparent;
            showPlotsButton.ButtonLabel = ButtonLabelOption.UseCaption;
            showPlotsButton.ButtonMode = ButtonTypes.Push;
            showPlotsButton.ButtonText = "";
            showPlotsButton.Caption = "Show Plots";
            showPlotsButton.FaceContents = FaceContentOption.Vector;
            showPlotsButton.Font = new Font("Arial", 9, FontStyle.Bold);
            // Placed below the sequencer control, which sits at 896,15.
            showPlotsButton.Location = new Point(891, 198);
            showPlotsButton.Name = "showPlotsButton";
            showPlotsButton.Size = new Size(79, 43);
            showPlotsButton.SizeMode = ControlSizeOption.LargeHeight;
            showPlotsButton.TabIndex = 13;
            showPlotsButton.Text = "App:Plots:NavigationBasePane:Navigate:Button";
            showPlotsButton.UICurrentStringValue = null;
            showPlotsButton.UIParamID = null;
            showPlotsButton.UIParamIndex = 0;
            showPlotsButton.VectorImageSource = "AppPlotHistogram";
            showPlotsButton.Click += new EventHandler(showPlotsButton_Click);
            // Stays hidden until ShowPlotsButton(true) is called from the plot-state handler.
            showPlotsButton.Visible = false;
            showPlotsButton.BringToFront();
            Controls.Add(showPlotsButton);


            // The grid is created here, after the panes, because the next three lines pass it to
            // them and the first tab click repositions it.
            CreateMasurementListDataGridCtrl();

            mSelectPanel.SelectedMeasurementGridCtrl = measurementGridView;
            mConfigPanel.SelectedMeasurementGridCtrl = measurementGridView;
            mPlotsPanel.SelectedMeasurementGridCtrl = measurementGridView;

            //To add SystemHotKey component
            components = new System.ComponentModel.Container();
            // The hotkey is constructed with the container above; Dispose disposes the container
            // and then the hotkey itself.
            systemHotkey1 = new CodeProject.Win32.SystemHotkey(this.components);
            // Alt+1 opens the source configuration dialog for the manager's current measurement,
            // through systemHotkey1_Pressed.
            systemHotkey1.Shortcut = Shortcut.Alt1;
            systemHotkey1.Pressed += new EventHandler(systemHotkey1_Pressed);
        }

        void systemHotkey1_Pressed(object sender, System.EventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "systemHotkey1_Pressed", "ENTRY");

            // GetMeasurement is called on the PowerMeasurementManager type without an index. If it
            // returns null, ShowSourceOCW does nothing.
            Common.Interfaces.IMeasurement meas = ((PowerMeasurementManager)PowerMeasurementManager.Instance).GetMeasurement();
            this.ShowSourceOCW(meas);

            DebugTracer.WriteDebug(CLASS_NAME, "systemHotkey1_Pressed", "EXIT");
        }

        /// <summary>
        /// Opens a new source configuration dialog for the measurement. ShowDialog blocks until it
        /// closes, and the dialog is then disposed. The field keeps the last dialog so that
        /// CloseOCWs and Dispose can reach it.
        /// </summary>
        private void ShowSourceOCW(Common.Interfaces.IMeasurement meas)
        {
            if (meas != null)
            {
                sourceConfigOCW = new SourceConfigurationOCW();
                sourceConfigOCW.InitializeOCW(meas);
                sourceConfigOCW.ShowDialog();
                sourceConfigOCW.Dispose();
            }
        }

        /// <summary>
        /// This method displays all plots windows
        /// </summary>
        /// <param name="sender">Object that represents the sender of this method</param>
        /// <param name="e">An event argument that represents the event arguments</param>
        private void showPlotsButton_Click(object sender, System.EventArgs e)
        {
            if (mMeasurementManager != null)
            {
                // The true and null arguments are passed through to the manager unchanged.
                mMeasurementManager.ShowPlots(true, null);
            }
        }

        /// <summary>
        /// This method displays 'show plot' button when Plots are available
        /// </summary>
        private void ShowPlotsButton(bool isShowPlotsButton)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ShowPlotsButton", "ENTRY for " + isShowPlotsButton.ToString());

            // Layout is suspended around the visibility change and resumed once it is done.
            // BringToFront runs only when showing, so the button sits above the grid and the
            // panes.
            this.SuspendLayout();
            showPlotsButton.Visible = isShowPlotsButton;
            if (isShowPlotsButton)
            {
                showPlotsButton.BringToFront();
            }
            this.ResumeLayout();

            DebugTracer.WriteDebug(CLASS_NAME, "ShowPlotsButton", "EXIT after " + isShowPlotsButton.ToString());
        }

        /// <summary>
        /// This method handles the event of Clear operation
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void OnClearButtonClicked(object obj, Zalrotor.Scope.Applications.UI.CommonControls.AppSequencerControl.ClickArgAppSeqCtrl e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "OnClearButtonClicked", "ENTRY");

            // Results and plots are both cleared with the full Clear type, unlike Single and Run,
            // which clear only the summary.
            mMeasurementManager.ClearMeasurementResults(ClearType.Clear);
            mMeasurementManager.ClearMeasurementPlots(ClearType.Clear);

            // While a run is active, the buttons are left alone; the worker's later Idle or
            // JustBeforeIdle state restores them through UpdateSequencerPanel instead.
            if (!mMeasurementManager.IsWorkerProcessing())
            {
                RecallDefaultsOnSequencerPanel();
            }

           DebugTracer.WriteDebug(CLASS_NAME, "OnClearButtonClicked", "EXIT");
        }

        /// <summary>
        /// This method handles the event of RUN operation
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void OnRunButtonClicked(object obj, Zalrotor.Scope.Applications.UI.CommonControls.AppSequencerControl.ClickArgAppSeqCtrl e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "OnRunButtonClicked", "ENTRY - EventName = " + e.ItemName);

            // The item name picks the sequence mode. The mode name is stored in SeqMode as a
            // string before processing starts, and names other than the four below are ignored.
            string str = e.ItemName;
            switch (str)
            {
                case "Recalc":
                    {
                        PowerMeasurementManager.Instance.SeqMode = SequenceMode.ReCalc.ToString();
                        // Recalc clears nothing before reprocessing, so it works on the results
                        // and plots that are already stored.
                        mMeasurementManager.ProcessMeasurements(SequenceMode.ReCalc);
                        break;
                    }
                case "Single":
                    {
                        PowerMeasurementManager.Instance.SeqMode = SequenceMode.SingleRun.ToString();
                        // Single clears the summary and all plots before one run.
                        mMeasurementManager.ClearMeasurementResults(ClearType.ClearSummary);
                        mMeasurementManager.ClearMeasurementPlots(ClearType.Clear);
                        mMeasurementManager.ProcessMeasurements(SequenceMode.SingleRun);
                        break;
                    }
                case "Run":
                    {
                        PowerMeasurementManager.Instance.SeqMode = SequenceMode.FreeRun.ToString();
                        // Free run resets the mask counter and clears the summary but keeps the
                        // plots.
                        mMeasurementManager.ResetMaskCounter(SequenceMode.FreeRun);
                        mMeasurementManager.ClearMeasurementResults(ClearType.ClearSummary);
                        mMeasurementManager.ProcessMeasurements(SequenceMode.FreeRun);
                        break;
                    }
                case "Stop":
                    {
                        // Stop resets the mask counter with mode None before asking the manager to
                        // stop. The buttons are restored later, when the worker reports Idle.
                        mMeasurementManager.ResetMaskCounter(SequenceMode.None);
                        mMeasurementManager.StopProcessing();
                        break;
                    }
            }

            DebugTracer.WriteDebug(CLASS_NAME, "OnRunButtonClicked", "EXIT");
        }

        /// <summary>
        /// This method set all panels on the main application control window
        /// </summary>
        private void ResetNavigationPanels()
        {
            // Each pane is cast to UserControl for the base window's tab setters. Tab order here
            // matches the captions set in InitializeComponent.
            this.SetTab1Panel((UserControl)mSelectPanel);
            this.SetTab2Panel((UserControl)mConfigPanel);
            this.SetTab3Panel((UserControl)mResultsPanel);
            this.SetTab4Panel((UserControl)mPlotsPanel);
            this.SetTab5Panel((UserControl)mReportsPanel);
        }

        /// <summary>
        /// This method initialize all the navigation panes
        /// </summary>
        private void InitializeNavigationPanes()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "InitializeNavigationPanes", "ENTRY");
            mSelectPanel = new SelectNavigationBasePane();
            mConfigPanel = new ConfigNavigationBasePane();
            mPlotsPanel = new PlotsNavigationBasePane();
            mResultsPanel = new ResultsNavigationBasePane();
            // Only the reports pane is handed the manager singleton directly.
            mReportsPanel = new ReportNavigationBasePane(PowerMeasurementManager.Instance);
            DebugTracer.WriteDebug(CLASS_NAME, "InitializeNavigationPanes", "EXIT");
        }

        #endregion

        #region IImageManager Members

        /// <summary>
        /// Draws the window for the screen image: the base image first, then the preferences label
        /// and the preferences icon, each only while it exists and is visible. It always returns
        /// true.
        /// </summary>
        bool IImageManager.DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            base.DrawScreenImage(p_objGrx, p_eDrawMode);
            if (m_objPreferencesLbl != null && m_objPreferencesLbl.Visible)
            {
                m_objPreferencesLbl.DrawScreenImage(p_objGrx, p_eDrawMode);
            }
            
            // Draw the App Icon
            if (m_objPrefPictureBox != null && m_objPrefPictureBox.Visible)
            {
                // A fresh PanelImageManager is created on each call just to draw the picture box
                // onto the given graphics.
                PanelImageManager objBackupImageMgr = new PanelImageManager();
                objBackupImageMgr.DrawPictureBox(p_objGrx, m_objPrefPictureBox);
            }
            return true;
        }

        /// <summary>
        /// Disposes the dialogs held in fields whatever the value of disposing, then the component
        /// container when disposing is true, then the hotkey, then the base window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "Dispose", "Disposing");
            if (sourceConfigOCW != null)
            {
                sourceConfigOCW.Dispose();
            }

            if (preferenceSetupOCW != null)
            {
                preferenceSetupOCW.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            this.systemHotkey1.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Runs the pane refresh on the UI thread, posting it with BeginInvoke when the selection
        /// change is raised from another thread.
        /// </summary>
        private void mSelectedMeasurementGridCtrl_SelectionChanged(object sender, System.EventArgs e)
        {
            MethodInvoker methodInvoker = null;
            if (this.InvokeRequired)
            {
                if (methodInvoker == null)
                {
                    methodInvoker = delegate()
                    {
                        this.UpdateIndividualNavigationPanes();
                    };
                }
                this.BeginInvoke(methodInvoker);
            }
            else
            {
                this.UpdateIndividualNavigationPanes();
            }
        }

        /// <summary>
        /// Each of the three panes refreshes only if it has been created. The select and reports
        /// panes are not refreshed here.
        /// </summary>
        protected virtual void UpdateIndividualNavigationPanes()
        {
            if (mConfigPanel != null)
            {
                mConfigPanel.UpdateConfigTabs();
            }

            if (mPlotsPanel != null)
            {
                mPlotsPanel.UpdatePlotsPanel();
            }

            if (mResultsPanel != null)
            {
                mResultsPanel.UpdateResultsPanel();
            }
        }

        /// <summary>
        /// Set by the active-list handler to each measurement in turn, so afterwards it holds the
        /// last one in the list. An empty list leaves the earlier value in place.
        /// </summary>
        Common.Interfaces.IMeasurement tempMeasurement;
        /// <summary>
        /// Rebuilds the grid from the manager's active measurements, restores the selected row, and
        /// sets the sequencer buttons. Rows are cleared and re-added on each call, so the grid
        /// always mirrors the list order, and the manager's index maps directly to a row.
        /// </summary>
        private void mMeasurementManager_ActiveMeasurementListUpdated(object sender, ActiveMeasurementEventArgs e)
        {
            if (InvokeRequired)
            {
                // We're not in the UI thread, so we need to call BeginInvoke
                BeginInvoke(new MethodInvoker(() => 
                    mMeasurementManager_ActiveMeasurementListUpdated(sender, e)));
                return;
            }

            // The index is read before the rows are cleared so that the same measurement can be
            // selected again after the rebuild.
            int index = mMeasurementManager.SelectedMeasurementIndex;
            bool disableSeqBtn = false;

            measurementGridView.Rows.Clear();

            foreach (Common.Interfaces.IMeasurement measurement
                in mMeasurementManager.ActiveMeasurements)
            {
                tempMeasurement = measurement;

                // A measurement with fewer than three sequence modes means at least one of Recalc,
                // Single and Run is not available. For example, one measurement with two modes
                // among five sets the flag for the whole list.
                if (measurement.ApplicableSeqModes.Count < 3)
                {
                    disableSeqBtn = true;
                }

                string tempMeasName = measurement.MeasurementDisplayName;
                // Line breaks in display names are replaced with spaces to keep each grid row one
                // line high; the name stored in the manager is not changed.
                tempMeasName = tempMeasName.Replace("\r\n", " ");
                string tempSource = measurement.SourceDisplayName;

                measurementGridView.Rows.Add(new object[] { tempMeasName, tempSource });
            }

            // The selected row is set only when the manager's index lies within the grid.
            if (index >= 0 && index < measurementGridView.Rows.Count)
            {
                measurementGridView.Rows[index].Selected = true;
                measurementGridView.CurrentCell = measurementGridView.Rows[index].Cells[0];
            }

            if (disableSeqBtn)
            {
                // When a measurement limits the modes, the buttons follow tempMeasurement, the
                // last measurement in the list, not the selected one.
                this.AppSequencerControl.RecalcBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.ReCalc) > 0);
                this.AppSequencerControl.SingleBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.SingleRun) > 0);
                this.AppSequencerControl.RunBtnHandle.Enabled =
                    (tempMeasurement.ApplicableSeqModes.Find(item =>
                    item == SequenceMode.FreeRun) > 0);
            }
            else
            {
                PowerMeasurementManager pwrMgr = (PowerMeasurementManager)mMeasurementManager;

                // If no measurement limits the modes, all three buttons are enabled, except during
                // free run, where they are left as the sequencing state set them.
                if (pwrMgr.CurrentSequenceMode != SequenceMode.FreeRun)
                {
                    this.AppSequencerControl.RecalcBtnHandle.Enabled = true;
                    this.AppSequencerControl.SingleBtnHandle.Enabled = true;
                    this.AppSequencerControl.RunBtnHandle.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Handles two property names. "ChangeSelectedMeasurementIndex" selects the row whose index
        /// is in NewValue and refreshes the panes. "ChangeMeasurmentName" writes NewValue into
        /// column 0 of the current row. Indexes outside the grid and any other property name are
        /// ignored.
        /// </summary>
        private void mMeasurementManager_SelectedMeasurementIndexUpdate(object sender, SelectedMeasurementEventArgs e)
        {
            DebugTracer.WriteDebug("ApplicaitionControlWindow", "mMeasurementManager_SelectedMeasurementIndexUpdate", "inside the event of the ofSelectedMeasurementIndexUpdate");
            switch (e.PropertyName)
            {
                case "ChangeSelectedMeasurementIndex":
                    int index = Convert.ToInt32(e.NewValue);

                    if (index >= 0 && index < measurementGridView.Rows.Count)
                    {
                        // The grid is single-select, but selecting a row by code does not
                        // deselect the other one on every platform.
                        measurementGridView.ClearSelection();
                        measurementGridView.Rows[index].Selected = true;
                        // The panes are refreshed explicitly after the row is selected, in
                        // addition to any SelectionChanged the grid raises.
                        UpdateIndividualNavigationPanes();
                    }
                    break;
                case "ChangeMeasurmentName":
                    string displayName = Convert.ToString(e.NewValue);
                    // The name goes to the row of the grid's current cell, not to a row index
                    // carried by the event.
                    measurementGridView[0, measurementGridView.CurrentCell.RowIndex].Value = displayName;
                    break;
            }//End of Switch
            DebugTracer.WriteDebug("AppliactionControlWindow", "mMeasurementManager_SelectedMeasurementIndexUpdate", "completed the selection of the SelectedMeasurementIndexUpdate");
        }
        /// <summary>
        /// This method sets measurement display name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mMeasurementManager_MeasurementDisplayNameEventArgs(object sender, MeasurementDisplayNameEventArgs e)
        {
            // Writes a new display name into column 0 of the row given by MeasIndex, but only when
            // the name is non-empty and the row exists. For example, MeasIndex 3 with two rows is
            // ignored.
            DebugTracer.WriteDebug("ApplicaitionControlWindow", "mMeasurementManager_MeasurementDisplayNameEventArgs", "inside the event of the MeasurementDisplayNameEventArgs");
            string displayName = e.NewValue;
            if ((e.MeasIndex >= 0)
                && (displayName != null)
                && (!displayName.Equals(string.Empty))
                && (measurementGridView.Rows.Count > e.MeasIndex))
            {
                measurementGridView[0, e.MeasIndex].Value = displayName;
            }
            DebugTracer.WriteDebug("AppliactionControlWindow", "mMeasurementManager_MeasurementDisplayNameEventArgs", "completed the selection of the MeasurementDisplayNameEventArgs");
        }

        /// <summary>
        /// This method handles clear results operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mMeasurementManager_ClearResultsOperationEventArgs(object sender, System.EventArgs e)
        {
            // The sequencer buttons and progress text are restored whenever the manager clears
            // results, in the same way as after a run ends.
            RecallDefaultsOnSequencerPanel();
        }

        #endregion

        /// <summary>
        /// This method creates the Datagridview control
        /// </summary>
        private void CreateMasurementListDataGridCtrl()
        {
            // Exceptions while building the grid are only traced. The grid field may then be set
            // but not added to the window, or still null.
            try
            {
                this.measurementGridView = new System.Windows.Forms.DataGridView();
                this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.ColSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.measurementGridView.AllowUserToAddRows = false;
                this.measurementGridView.AllowUserToDeleteRows = false;
                this.measurementGridView.AllowUserToResizeRows = false;
                this.measurementGridView.AutoSizeColumnsMode =
                    System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
                this.measurementGridView.BackgroundColor = System.Drawing.SystemColors.Control;
                DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
                dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
                dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.measurementGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
                this.measurementGridView.ColumnHeadersHeightSizeMode =
                    System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.measurementGridView.Columns.AddRange(
                    new System.Windows.Forms.DataGridViewColumn[] { this.dataGridViewTextBoxColumn1, this.ColSource });
                DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
                dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
                dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
                dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
                this.measurementGridView.DefaultCellStyle = dataGridViewCellStyle2;
                this.measurementGridView.EnableHeadersVisualStyles = false;
                this.measurementGridView.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
                this.measurementGridView.Location = new System.Drawing.Point(547, 6);
                // Single-row, full-row selection keeps one measurement selected at a time; the
                // click and selection handlers rely on row indexes matching the manager's list.
                this.measurementGridView.MultiSelect = false;
                this.measurementGridView.Name = "mSelectedMeasurementGridCtrl";
                DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
                dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
                dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.measurementGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
                this.measurementGridView.RowHeadersVisible = false;
                this.measurementGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.measurementGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.measurementGridView.Size = new System.Drawing.Size(217, 232);
                this.measurementGridView.TabIndex = 6;
                this.measurementGridView.ShowCellToolTips = false;
                // Clicks, painting, mouse moves and edits of the grid are handled below: the
                // browse icon, the tooltips and display-name changes.
                this.measurementGridView.CellMouseClick += 
                    new System.Windows.Forms.DataGridViewCellMouseEventHandler(mSelectedMeasurementGridCtrl_CellMouseClick);
                this.measurementGridView.CellPainting +=
                    new System.Windows.Forms.DataGridViewCellPaintingEventHandler(mSelectedMeasurementGridCtrl_CellPainting);
                
                this.measurementGridView.MouseMove += new MouseEventHandler(mSelectedMeasurementGridCtrl_MouseMove);
                this.measurementGridView.CellEndEdit += measurementGridView_CellEndEdit;

                // 
                // dataGridViewTextBoxColumn1
                // 
                this.dataGridViewTextBoxColumn1.HeaderText = "Measurement";
                this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
                this.dataGridViewTextBoxColumn1.ReadOnly = false;
                // 
                // ColSource
                // 
                this.ColSource.HeaderText = "Source(s)";
                this.ColSource.Name = "ColSource";
                this.ColSource.ReadOnly = true;
                // Sorting is turned off on every column, because a sorted grid would no longer
                // match the manager's measurement indexes.
                for (int i = 0; i < this.measurementGridView.Columns.Count; i++)
                {
                    this.measurementGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                //
                // Add datagridview to the control window
                //
                Controls.Add(this.measurementGridView);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Header edits have row index -1 and are skipped. Column 0 is always read because column 1
        /// is read-only, so only the name can be edited.
        /// </summary>
        void measurementGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string value = this.measurementGridView[0, e.RowIndex].Value as string;
                updateMeasurementDisplayName(e.RowIndex, value);
            }
        }
        
        /// <summary>
        /// Sends an edited name to the manager. If the manager returns a non-zero error code, the
        /// grid cell is reset to the stored name and the error is passed to NotifyError. An empty
        /// or null name is never sent; the cell is simply reset. A negative index does nothing.
        /// </summary>
        private void updateMeasurementDisplayName(int measIndex, string measDispName)
        {
            if (measIndex >= 0)
            {
                if (!string.IsNullOrEmpty(measDispName))
                {
                    // Only the new name is passed; the manager is not given the row index.
                    int error = mMeasurementManager.UpdateMeasurementDisplayName(
                        measDispName);
                    if (error != 0)
                    {
                        updateMeasurementDisplayNameInGrid(measIndex);
                        mMeasurementManager.NotifyError(error);
                    }
                }
                else
                {
                    updateMeasurementDisplayNameInGrid(measIndex);
                }
            }
        }

        /// <summary>
        /// Copies the manager's stored display name for this index back into column 0, undoing the
        /// user's edit in the grid.
        /// </summary>
        private void updateMeasurementDisplayNameInGrid(int measIndex)
        {
            measurementGridView[0, measIndex].Value =
                mMeasurementManager.GetMeasurement(measIndex).MeasurementDisplayName;
        }

        /// <summary>
        /// This method paints the measurement name with an icon with underlined text.
        /// As soon as cell got painted, then the paint function of this ctrl will be called by default.
        /// </summary>
        private void mSelectedMeasurementGridCtrl_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells of the Source(s) column are custom-painted; headers, column 0 and
            // null values use the default painting.
            if (e.Value != null && e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                e.PaintBackground(e.ClipBounds, true); // using true because this cntrl has single selection

                // The 15 by 15 icon sits 2 pixels from the left and 3 from the top of the cell.
                // The text starts at 19, just past the icon's right edge (2 + 15 = 17) plus a
                // 2-pixel gap. For a cell 108 wide, the text area is 89 wide.
                Rectangle imageRect = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + 3, 15, 15);
                Rectangle valueRect = new Rectangle(e.CellBounds.X + 19, e.CellBounds.Y + 4,
                        e.CellBounds.Width - 19, e.CellBounds.Height);
                string value = e.Value.ToString(); // source name
                e.Graphics.DrawImage(Resource.BrowseBtn, imageRect);
                TextFormatFlags cellflags = TextFormatFlags.EndEllipsis
                   | TextFormatFlags.PreserveGraphicsClipping;
                TextRenderer.DrawText(e.Graphics, value,
                        this.Font, valueRect, SystemColors.ControlText, cellflags);
                // Marking the event handled stops the grid from drawing the default text over the
                // icon.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles clicks on the icon area of a cell. The area is 2 to 17 across and 3 to 18 down
        /// in cell coordinates, the same as the 15 by 15 rectangle painted in CellPainting. A hit
        /// there sets the manager's selected index for any column. Only in the Source(s) column
        /// does it also open the source dialog for that row.
        /// </summary>
        private void mSelectedMeasurementGridCtrl_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // mouse clicked on Browse btn in Source(s) column
            if (e.Location.X >= 2 && e.Location.X <= 17     // icon is in 19x15 size
                && e.Location.Y >= 3 && e.Location.Y <= 18  // icon start at position 2,3 within Source column boundary
                && measurementGridView.SelectedRows != null 
                && measurementGridView.SelectedRows.Count > 0)
            {
                int index = e.RowIndex;
                // The manager's selection is updated before the dialog opens, so the source dialog
                // and the manager agree on the measurement.
                mMeasurementManager.SelectedMeasurementIndex = index;

                if (e.ColumnIndex == 1)
                {
                    Common.Interfaces.IMeasurement meas =
                        mMeasurementManager.GetMeasurement(index);
                    if (meas != null)
                    {
                        ShowSourceOCW(meas);
                    }
                }
            }  
        }

        /// <summary>
        /// This method invokes whenever mouse hovers over the measurement grid control
        /// </summary>
        /// <param name="sender">An object represents the sender of this method</param>
        /// <param name="e">An event arguments parameter </param>
        private void mSelectedMeasurementGridCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-tests the pointer to choose the tooltip. A column header shows its header text.
            // A data cell shows its value, and in column 0 the measurement's internal name in
            // brackets is added. Leaving the grid hides the tooltip. The tooltip is only replaced
            // when the pointer enters a different cell.
            DataGridView.HitTestInfo hitTestInfo = measurementGridView.HitTest(e.X, e.Y);

            //Show tooltip of HeaderText name if datagridview header recieves mouse move event
            if (hitTestInfo != null
                && (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader
                    && hitTestInfo.RowIndex == -1)
                && (hitTestInfo.RowIndex != prevRowIndex
                    || hitTestInfo.ColumnIndex != prevColIndex))
            {
                // The header tooltip is its header text, for example "Source(s)" over column 1.
                string toolTipText = measurementGridView.Columns[hitTestInfo.ColumnIndex].HeaderText;
                ShowToolTip(toolTipText);

                prevRowIndex = hitTestInfo.RowIndex;
                prevColIndex = hitTestInfo.ColumnIndex;
            }
            else if (hitTestInfo != null 
                && hitTestInfo.RowIndex != -1 
                && (hitTestInfo.RowIndex != prevRowIndex
                    || hitTestInfo.ColumnIndex != prevColIndex))
            {
                // The bounds check guards the rows and columns lookups below, because the hit test
                // can report indexes outside the data area.
                if (hitTestInfo.RowIndex >= 0 && hitTestInfo.ColumnIndex >= 0
                    && hitTestInfo.RowIndex < measurementGridView.Rows.Count
                    && hitTestInfo.ColumnIndex < measurementGridView.Columns.Count)
                {
                    string optionalText = string.Empty;
                    // Shows measurement name that is for 0th column
                    if (hitTestInfo.ColumnIndex == 0)
                    {
                        Common.Interfaces.IMeasurement tempMeasurement = 
                            mMeasurementManager.GetMeasurement(hitTestInfo.RowIndex);

                        if (tempMeasurement != null)
                        {
                            // Example: a row shown as "Loss" whose measurement name is
                            // "SwitchingLoss" gets the tooltip "Loss (SwitchingLoss)".
                            optionalText = " (" + tempMeasurement.MeasurementName + ")";
                        }
                    }

                    string toolTipText = measurementGridView.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex].Value.ToString();
                    // The below "if' is for optional text appended to 0th column
                    if (hitTestInfo.ColumnIndex == 0)
                    {
                        toolTipText += optionalText;
                    }
                    ShowToolTip(toolTipText);

                    prevRowIndex = hitTestInfo.RowIndex;
                    prevColIndex = hitTestInfo.ColumnIndex;
                }
            }
            // Hiding tool tip if mouse moves out of grid control
            else if (hitTestInfo == null
                || hitTestInfo.Type == DataGridViewHitTestType.None)
            {
                // Resets the tracked cell, so that re-entering the same cell shows its tooltip
                // again.
                DeactivateToolTip();
            }
        }

        /// <summary>
        /// This method shows tooltip
        /// </summary>
        /// <param name="toolTipText">A string represents tool tip text </param>
        private void ShowToolTip(string toolTipText)
        {
            // Re-activates the tooltip, which DeactivateToolTip turned off, before setting its
            // text on the grid.
            m_toolTip.Active = true;
            m_toolTip.SetToolTip(measurementGridView, toolTipText);
        }

        /// <summary>
        /// This method deactivates tooltip whenever mouse hovers out
        /// from measurement Grid Control
        /// </summary>
        private void DeactivateToolTip()
        {
            m_toolTip.Active = false;
            m_toolTip.RemoveAll();

            prevRowIndex = -1;
            prevColIndex = -1;
        }
        /// <summary>
        /// This method gets the width of the string based on the calling object's custome font and
        /// size
        /// </summary>
        /// <param name="value">A string parameter that specifies the string value to be measured</param>
        /// <returns></returns>
        private SizeF GetStringSize(string value)
        {
            // Measures the string in the grid's font, using a graphics object created from the
            // grid.
            Graphics graphicsObj = measurementGridView.CreateGraphics();
            SizeF size = graphicsObj.MeasureString(value, measurementGridView.Font);

            return size;
        }

        private void BringMeasSourceTableToFront()
        {
            measurementGridView.BringToFront();
        }

        #region code for showing and hiding of main panel

        /// <summary>
        /// After the base class switches tabs, the grid is placed according to the tab now active.
        /// The Select tab uses the default location. Configure and Plots use the modified location
        /// further left. Results and Reports hide the grid. The configure pane and the help topic
        /// are then updated for that tab.
        /// </summary>
        public override void ShowNavigationPanel(object sender, NavigationPanel.ClickArgNavPanel e)
        {
            base.ShowNavigationPanel(sender, e);

            string tabState = base.ActiveNavigationState;

            if (tabState.Equals("NAVIGATION_PANEL1"))
            {
                measurementGridView.Location = defaultGridControlLocation;
                measurementGridView.Visible = true;
                // Brought to the front so that the newly shown tab pane does not cover the grid.
                BringMeasSourceTableToFront();
            }
            else if (tabState.Equals("NAVIGATION_PANEL2") || tabState.Equals("NAVIGATION_PANEL4"))
            {     
                measurementGridView.Location = modifiedGridControlLocation;        
                measurementGridView.Visible = true;
                BringMeasSourceTableToFront();
            }
            else
            {
                measurementGridView.Visible = false;
            }
            SetCurrentPanel(tabState);
            SetHelpContext(tabState);
        }
        #endregion

        private void SetCurrentPanel(string panel)
        {
            // Only the Configure tab needs its pane told to set the current configuration panel
            // when the tab is shown.
            if (panel.Equals("NAVIGATION_PANEL2"))
            {
                mConfigPanel.SetCurrentConfigPanel();
            }
        }

        /// <summary>
        /// Maps each tab to its help topic in the manager. The Select and Configure tabs also
        /// update the configure pane's context, and Results updates the results pane's. Plots and
        /// Reports set only the manager topic, and unknown states change nothing.
        /// </summary>
        private void SetHelpContext(string panel)
        {
            if (panel.Equals("NAVIGATION_PANEL1"))
            {
                mMeasurementManager.SetActiveHelp(null, "SETTING_UP_THE_SOFTWARE_TO_TAKE_MEASUREMENTS_HOW_TO_SELECT_A_MEASUREMENT.htm");
                mConfigPanel.SetHelpContext();
            }
            else if (panel.Equals("NAVIGATION_PANEL2"))
            {
                mMeasurementManager.SetActiveHelp(null, "MEASUREMENT_MENUS_CONFIGURE_MEASUREMENTS_MENU_PARAMETERS.htm");
                mConfigPanel.SetHelpContext();
            }
            else if (panel.Equals("NAVIGATION_PANEL3"))
            {
                mMeasurementManager.SetActiveHelp(null, "VIEWING_RESULTS.htm");
                mResultsPanel.SetHelpContext();
            }
            else if (panel.Equals("NAVIGATION_PANEL4"))
            {
                mMeasurementManager.SetActiveHelp(null, "VIEWING_PLOTS.htm");
            }
            else if (panel.Equals("NAVIGATION_PANEL5"))
            {
                mMeasurementManager.SetActiveHelp(null, "REPORTS.htm");
            }
            
        }
        #region Preferences Handlers

        /// <summary>
        /// Opens the preferences dialog modally from the preferences icon and disposes it once it
        /// closes. This local dialog is not stored in the preferenceSetupOCW field.
        /// </summary>
        public void On_pictureBox1_Click_1(object sender, System.EventArgs e)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ctor", "ENTRY");
            PreferenceSetupOCW objPreferenceSetupOCW = new PreferenceSetupOCW();
            (objPreferenceSetupOCW).ShowDialog();
            (objPreferenceSetupOCW).Dispose();
            if (objPreferenceSetupOCW != null && !objPreferenceSetupOCW.IsDisposed)
            {
                objPreferenceSetupOCW.Dispose();
                objPreferenceSetupOCW = null;
            }
            DebugTracer.WriteDebug(CLASS_NAME, "ctor", "EXIT");
        }
        #endregion

        /// <summary>
        /// This method is to get the help context and file name
        /// </summary>
        /// <param name="p_strHelpFileName"></param>
        /// <param name="p_ContextID"></param>
        public override void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ReturnHelpInformation", "ENTRY");
            // The help file and context both come from the manager, so the topic depends on the
            // help state set by SetHelpContext.
            mMeasurementManager.ReturnHelpInformation(out p_strHelpFileName, out p_ContextID);
            DebugTracer.WriteDebug(CLASS_NAME, "ReturnHelpInformation", "EXIT");
        }
        
        private void HandleMeasurementManager_DefaultSetupIsBeingDone(object sender, EventArgs e)
        {
            // Closes the source and preferences dialogs held in fields when the manager starts a
            // default setup.
            CloseOCWs();
        }

        private void CloseOCWs()
        {
            DebugTracer.WriteDebug(this.GetType().Name, "CloseOCWs", "Entry");
            // The dialogs are disposed but the fields are not cleared, so a later Dispose reaches
            // the same objects.
            if (sourceConfigOCW != null)
            {
                sourceConfigOCW.Dispose();
            }

            if (preferenceSetupOCW != null)
            {
                preferenceSetupOCW.Dispose();
            }
            DebugTracer.WriteDebug(this.GetType().Name, "CloseOCWs", "Exit");

        }
        /// <summary>
        /// Handles three app events on the UI thread, posting itself with BeginInvoke when called
        /// from another thread. Progress data updates the small progress text, SHOW_ABOUT_OCW shows
        /// the about dialog, and SHOW_HELP_FILE opens help at the current topic. Other names and
        /// null arguments are ignored.
        /// </summary>
        private void HandleMeasurementManager_AppStateEventChanged(object sender, AppEventArgs e)
        {
            if (!InvokeRequired)
            {
                if (sender != null && e != null)
                {
                    string eventName = e.PropertyName;

                    if (!string.IsNullOrWhiteSpace(eventName) && eventName.Equals("Application Progress Data"))
                    {
                        // An empty progress value hides the progress control; any other value
                        // shows it with text.
                        if (e.NewValue.ToString().Length > 0)
                        {
                            this.SmallProgressControlVisible = true;
                            
                            // Progress text is cut to 11 characters before the ellipsis is added.
                            // For example, "Acquiring waveforms" becomes "Acquiring w..." and
                            // "Done" becomes "Done...".
                            string displayProgressText = (e.NewValue.ToString().Length > 11) ? 
                                e.NewValue.ToString().Substring(0, 11) : e.NewValue.ToString();
                            this.SmallProgressControlText = displayProgressText + "...";
                        }
                        else
                        {
                            this.SmallProgressControlVisible = false;
                        }
                    }
                    else if (eventName == AppEventArgs.SHOW_ABOUT_OCW)
                    {
                        // OK only hides the dialog; the same one is shown again.
                        if (mAboutDialog == null || mAboutDialog.IsDisposed)
                        {
                            // A new about dialog is created only the first time or after it has
                            // been disposed, with the application and the manager's version.
                            mAboutDialog = new AboutDialogOCW(DPOPowerApplication.Instance, mMeasurementManager.GetAppVersion());
                        }
                        mAboutDialog.Show();
                        mAboutDialog.BringToFront();
                    }
                    else if (eventName == AppEventArgs.SHOW_HELP_FILE)
                    {
                        // Opens the help file at the topic of the current tab and measurement.
                        string helpFileName;
                        string contextID;
                        ReturnHelpInformation(out helpFileName, out contextID);
                        DebugTracer.WriteInfo(CLASS_NAME, "ShowHelpFile", helpFileName + " : " + contextID);
                        // Help.ShowHelp opens the help file at the topic given by the context
                        // identifier, with this window as parent.
                        Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, contextID);
                    }
                }
            }
            else
            {
                EventHandler<AppEventArgs> callBack =
                    new EventHandler<AppEventArgs>(this.HandleMeasurementManager_AppStateEventChanged);

                object[] args = new object[] { sender, e };

                BeginInvoke(callBack, args);
            }
        }
    }
}
