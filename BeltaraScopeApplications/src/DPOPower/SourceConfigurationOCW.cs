using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Threading.Tasks;
using System.Reflection;



namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Class encapsulates the UI elements & all the associated events which are part of source configuration OCW.
    /// </summary>
    public class SourceConfigurationOCW : BaseOCW  
    {
        #region Constants

        /// <summary>
        /// True only inside InitializeOCW(IMeasurement), and reset in its finally block. The
        /// voltage, current and gate button handlers and the voltage tab handler check it, so
        /// nothing is written to the manager while the selectors are being filled.
        /// </summary>
        private bool isInitializingInProgress = false;
        #endregion Constants

        #region Data

        /// <summary>
        /// Collapsed window size. The math setup handlers compare only its height (448) with the
        /// current height to decide whether to expand to 776x453 or collapse back to this.
        /// </summary>
        private Size m_origOCWSize = new Size(776, 448);
        /// <summary>
        /// Panel size paired with m_origOCWSize. The expanded layout uses 712x378 instead.
        /// </summary>
        private Size m_sourceConfigPanelSize = new Size(712, 396);
        /// <summary>
        /// These six strings must match the m_mathDefDropDown items set in InitializeComponent
        /// exactly. m_DefMathDropDown_ChangeString and SetScopeUser compare against them with
        /// case-sensitive Equals, so an item renamed in one place stops matching.
        /// </summary>
        private readonly String SCOPE_USER = "Scope User";
        private readonly String CH1_MINUS_CH2 = "Ch1-Ch2";
        private readonly String CH3_MINUS_CH4 = "Ch3-Ch4";
        private readonly String CH1_INTO_CH2 = "Ch1*Ch2";
        private readonly String CH3_INTO_CH4 = "Ch3*Ch4";
        private readonly String USER_DEFINED = "User Defined";
        /// <summary>
        /// Read by the three math setup handlers when the window is already expanded: true re-shows
        /// the math controls without resizing, false collapses the window.
        /// </summary>
        private Boolean m_iprobeSettingsVisible = false;
        #endregion Data

        #region Controls
        private BeltaraPushButton mOKButton;
        private BeltaraLabel mVoltageLabel;
        private BeltaraLabel mCurrentLabel;
        private BeltaraLabel mGateLabel;
        private BeltaraDisplay mGateVoltageLevel;
        private System.Windows.Forms.CheckBox mGateVoltageEnable;
        private BeltaraLabel mMathEditSourceLabel;
        private BeltaraInputSelector mVoltageInputSelector;
        private BeltaraInputSelector mCurrentInputSelector;
        private BeltaraInputSelector mGateInputSelector;
        private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel m_sourceConfigPanel;
        private BeltaraPushButton beltaraPushButton1;
        private BeltaraPushButton mMathApplyButton;
        private BeltaraPushButton mMathClearButton;
        private BeltaraLine m_beltaraLine1;
        private BeltaraLine m_beltaraLine2;
        private BeltaraLine m_beltaraLine3;
        private BeltaraLine m_iProbeBeltaraLine5;
        private BeltaraLine m_iprobeBeltaraLine4;
        private BeltaraLine m_mathBeltaraLine2;
        private System.Windows.Forms.TextBox m_mathEditTextBox;
        protected BeltaraDropDown m_mathDefDropDown;
        private BeltaraLabel m_objNotApplicableLabel;
        private BeltaraPushButton undoButton;
        private BeltaraPushButton vertNHorizButton;
        private BeltaraPushButton horizButton;
        private BeltaraPushButton vertButton;
        private BeltaraPushButton autoZeroButton;
        private BeltaraPushButton deGaussButton;
        private BeltaraPushButton applyAllButton;
        private BeltaraLabel beltaraLabel1;
        private BeltaraLabel beltaraLabelApplyAll;
        private BeltaraLine beltaraLine1;
        private BeltaraLine deGaussBeltaraLine;
        protected BeltaraDropDown selectMeasDropDown;
        private BeltaraLine beltaraLine2;
        private BeltaraLine m_mathIprobeBeltaraLine1;
        private BeltaraLabel beltaraLabel2;
        private System.ComponentModel.Container components;
        #endregion Controls
         
        #region Declarations
        /// <summary>
        /// Set by InitializeOCW(IDictionary). UpdateInputSelector reads one entry per source type
        /// from it.
        /// </summary>
        IDictionary<PWR_SourceTypes, SourceConfigData> sourceConfigInfo;
        /// <summary>
        /// Measurement the window currently shows, set by InitializeOCW(IMeasurement).
        /// HandleBeltaraDisplayChangeValue and mGateVoltageEnable_Click read its configuration
        /// list, so they need it set first. Dispose clears it.
        /// </summary>
        IMeasurement meas;
       
        #endregion
        /// <summary>
        /// Constructor. 
        /// </summary>
        public SourceConfigurationOCW()
        {
            // Must come before Initialize, which reads and changes the controls created here.
            InitializeComponent();
            Initialize();
            
        }

        /// <summary>
        /// Initilaize the constructor.
        /// </summary>
        private void Initialize()
        {
            #region DoubleBuffer Style Flags


            // Double buffering, with all painting done in WM_PAINT by the control itself, reduces
            // flicker when the window is resized between its collapsed and expanded sizes.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            #endregion
            // Replaces the designer's 776x538 client size and 712x486 panel size with the
            // collapsed layout.
            this.Size = m_origOCWSize;
            m_sourceConfigPanel.Size = m_sourceConfigPanelSize;
            // The gate selector and the math editing controls start disabled. InitializeOCW and
            // the math drop-down handler enable them when they apply.
            mGateInputSelector.Enabled = false;
            mGateLabel.Enabled = false;
            m_mathEditTextBox.ReadOnly = true;
            mMathClearButton.Enabled = false;
            mMathApplyButton.Enabled = false;

            // Added functionality
            mVoltageInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify(mVoltageInputSelector_OnButtonClick);
            // The selector events are wired here rather than in InitializeComponent. Each selector
            // gets a button handler that writes to the manager and a tab handler that checks Ref
            // sources.
            mVoltageInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify(mVoltageInputSelector_OnTabClick);
            mCurrentInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify(m_currentInputSelector_OnButtonClick);
            mCurrentInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify(m_currentInputSelector_OnTabClick);
            mGateInputSelector.OnButtonClick += new BeltaraInputSelector.ButtonClickNotify(m_gateInputSelector_OnButtonClick);
            mGateInputSelector.OnTabClick += new BeltaraInputSelector.TabClickNotify(m_gateInputSelector_OnTabClick);
            // Range -100 V to 100 V, coarse step 0.001, start value 1.5 V. That start value
            // matches the default BaseTopLevelValue in InitializeOCW.
            BeltaraDisplayInitalize(mGateVoltageLevel, -100d, 100d, .001, 1.5, "V");
			// Each value change on the gate level display is written into the measurement's
			// configuration by HandleBeltaraDisplayChangeValue.
			mGateVoltageLevel.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // Gate level and its checkbox stay disabled unless InitializeOCW finds a
            // VoltageGateEnable property and AutoLevel is not set.
            mGateVoltageLevel.Enabled = false;
            mGateVoltageEnable.Enabled = false;

            // Setup Dropdown with measurements and select current measurement.
            selectMeasDropDown.ChangeString -= new ChangeStringHandler(selectMeasDropDown_ChangeString);
            // The line above removed the handler the designer attached, so filling Items and
            // SelectedIndex below does not re-run InitializeOCW through
            // selectMeasDropDown_ChangeString.
            IMeasurementManager mgr = PowerMeasurementManager.Instance;
            IList<IMeasurement> lst = mgr.ActiveMeasurements;
            // Names are listed in ActiveMeasurements order, so a drop-down index equals a
            // measurement index. SelectedMeasurementIndex and ValidateInputSources rely on that.
            string[] arr = new string[lst.Count];
            for (int i = 0; i < lst.Count; i++)
            {
                arr[i] = lst[i].MeasurementDisplayName;
            }

            this.selectMeasDropDown.Items = arr;
            // Starts on the measurement the manager has marked as selected.
            this.selectMeasDropDown.SelectedIndex = mgr.SelectedMeasurementIndex;
            // Re-attached after filling. One removal plus one addition leaves exactly one
            // subscription.
            this.selectMeasDropDown.ChangeString += new ChangeStringHandler(selectMeasDropDown_ChangeString);

            // The manager is a singleton that outlives this window. Dispose removes this
            // subscription so the manager stops holding and calling a disposed form.
            mgr.WorkerStateChanged += new EventHandler<WorkerStateEventArgs>(HandleMeasManager_WorkerStateChangedEvent);


            // Lets Escape and Alt+F4 run the same validation as OK.
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(SourceConfigurationOCW_KeyDown);
        }

        void SourceConfigurationOCW_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape or Alt+F4 validates instead of closing directly. Marking the key handled
            // stops further processing of it, so the window closes only if ValidateInputSources
            // succeeds.
            if (e.KeyData == Keys.Escape || (e.Alt && (e.KeyCode == Keys.F4)))
            {
                this.ValidateInputSources();
                e.Handled = true;
            }
        }



        #region WorkerState Methods

        /// <summary>
        /// Handler for Worker State Changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HandleMeasManager_WorkerStateChangedEvent(object sender, WorkerStateEventArgs e)
        {
            #region Sanity Check
            // Null sender or arguments are ignored.
            if (sender != null && e != null)
            {
                // The event may come from a worker thread. In that case BeginInvoke re-posts this
                // same handler with the same arguments to the UI thread and returns at once, so
                // the raising thread does not wait for the UI.
                if (!InvokeRequired)
                    switch (e.NewState)
                    {
                        // A source autoset disables the autoset, degauss and auto-zero buttons.
                        // Returning to idle enables them again. Other states leave them as they
                        // are.
                        case WorkerState.SourceAutoset:
                            UpdateOnSourceAutoset(true);
                            break;
                        case WorkerState.Idle:
                        case WorkerState.JustBeforeIdle:
                            UpdateOnSourceAutoset(false);
							break;
						default:
							break;
					}
				else
				{
                    // Asynchronous marshal. The second run sees InvokeRequired false and reaches
                    // the switch.
                    BeginInvoke(new EventHandler<WorkerStateEventArgs>(HandleMeasManager_WorkerStateChangedEvent), new object[] 
                        { sender, e });
				}
			}
			#endregion
		}

        /// <summary>
        /// true while the autoset runs: the buttons are disabled and the wait cursor is shown.
        /// false enables them again.
        /// </summary>
        private void UpdateOnSourceAutoset(bool isAutosetInProgress)
        {
            // Changed the cursor while Autoset in progress
            this.Cursor = isAutosetInProgress ? Cursors.WaitCursor : Cursors.Default;
            // The six buttons toggled here are the ones that start manager actions. Apply and OK
            // are left as they are.
            vertButton.Enabled = !isAutosetInProgress;
            horizButton.Enabled = !isAutosetInProgress;
            vertNHorizButton.Enabled = !isAutosetInProgress;
            undoButton.Enabled = !isAutosetInProgress;
            deGaussButton.Enabled = !isAutosetInProgress;
            autoZeroButton.Enabled = !isAutosetInProgress;
        }

        #endregion WorkerState Methods

        private void InitBeltaraDisplays()
        {
        }

        /// <summary>
        /// The designer's MinValue "1" and MaxValue "50" are replaced here by the model's limits
        /// formatted with units.
        /// </summary>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            // The model is kept in Tag; HandleBeltaraDisplayChangeValue and SetBeltaraDisplayValue read it
            // back from there, so every display they handle must go through this method first.
            MPKModel mtestModel = new MPKModel();
            beltaraDisplay.Tag = mtestModel;
            mtestModel.Min = min;
            mtestModel.Max = max;
            mtestModel.CoarseResolution = res;
            mtestModel.Value = value;
            mtestModel.Units = unit;
            mtestModel.IsFineResolution = true;
            // Process formats the model's current value, for example 1.5 with unit V, into the
            // string the display shows.
            beltaraDisplay.UICurrentStringValue = mtestModel.Process();
            beltaraDisplay.MinValue = mtestModel.ConstructMinMaxWithUnits(mtestModel.Min);
            beltaraDisplay.MaxValue = mtestModel.ConstructMinMaxWithUnits(mtestModel.Max);

        }
        
		/// <summary>
		/// Passes the display's Text (the designer identifier string, not the shown value) to
		/// SetBeltaraDisplay, which matches on it.
		/// </summary>
		private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
		{
			string strName = (sender as BeltaraDisplay).Text;
			SetBeltaraDisplay(strName);
		}

		private void SetBeltaraDisplay(string text)
		{
			// MPKController is a singleton. Assigning an owner hands its knob to the chosen
			// display.
			MPKController mpkController = MPKController.GetInstance();
			int beltaraDispKnobID = -1;
			int beltaraDispUniqueID = -1;
			// If the text matches no known display, the knob is assigned to this new unattached
			// BeltaraDisplay instead of a visible one.
			BeltaraDisplay objSourceSelBeltaraDisplay = new BeltaraDisplay();
			// The match is on Text, and mGateVoltageLevel is the only display checked.
			if (mGateVoltageLevel.Text.Equals(text))
			{
				objSourceSelBeltaraDisplay = mGateVoltageLevel;
			}
			// Knob 0 and buddy index 1 are fixed, whatever display was chosen.
			beltaraDispKnobID = 0;
			beltaraDispUniqueID = 1;

			mpkController.BuddyAvailable = true;
			// The knob drives the value, with the keyboard turned off and buddy updates on.
			mpkController.KeyBoardNeeded = false;
			mpkController.AssignOwner(objSourceSelBeltaraDisplay, beltaraDispKnobID);
			// Ties the display to the parameter id and index that the knob writes.
			objSourceSelBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
			objSourceSelBeltaraDisplay.BuddyParamIndex = beltaraDispUniqueID;
		}

		/// <summary>
		/// Writes the gate level into the measurement configuration when the display changes. Both
		/// arguments must be non-null, objValue must be a string and parent a BeltaraDisplay for
		/// the casts to succeed.
		/// </summary>
		private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
		{
			if (parent != null && objValue != null)
			{
				BeltaraDisplay objBeltaraDisplay = (BeltaraDisplay)parent;
                String stringValue = (String)objValue;
				// Needs a non-empty UIParamID on the display and a non-empty value string.
				// Otherwise nothing is written.
				if (objBeltaraDisplay.UIParamID != null && objBeltaraDisplay.UIParamID.Length > 0 && stringValue.Length > 0)
				{
					double value;
					// The number comes from the MPKModel kept in Tag, not from parsing the string.
					// The display must have gone through BeltaraDisplayInitalize.
					value = ((MPKModel)objBeltaraDisplay.Tag).Value;
					if (objBeltaraDisplay == mGateVoltageLevel)
					{
						// Uses meas, so InitializeOCW(IMeasurement) must already have run.
						List<IConfiguration> configList = meas.MeasConfigurationData;
						PropertyInfo property = null;
						IConfiguration con = null;
						// The first configuration object whose type has a VoltageGateEnable
						// property is taken as the holder of the gate settings. VoltageGateLevel
						// is written to that same object.
						foreach (IConfiguration conf in configList)
						{
							property = conf.GetType().GetProperty("VoltageGateEnable");
							if (property != null)
							{
								con = conf;
								break;
							}
						}
						// If no configuration has VoltageGateEnable, the level is not stored
						// anywhere.
						if (property != null) con.SetProperty("VoltageGateLevel", value);
					}

				}
			}
		}

        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay,double freqvalue)
		{
			// Needs the MPKModel that BeltaraDisplayInitalize stored in Tag. ProcessValue turns
			// the number into the display string.
			MPKModel mpkmodel = beltaraDisplay.Tag as MPKModel;
			beltaraDisplay.UICurrentStringValue = mpkmodel.ProcessValue(freqvalue);

		}

        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
        }
        
        /// <summary>
        /// Disposes designer components and detaches from the singleton manager before calling the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
			{
                // components is null unless the designer created a container.
                if (components != null)
                    {
                        components.Dispose();
                    }
                   
                    // Removing with a new delegate works because delegates compare equal by target
                    // and method, so this removes the subscription added in Initialize.
                    IMeasurementManager manager = PowerMeasurementManager.Instance;
                    if (manager != null)
                        manager.WorkerStateChanged -= new EventHandler<WorkerStateEventArgs>(HandleMeasManager_WorkerStateChangedEvent);
                    meas = null;


            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires their click and change handlers. Initialize
        /// then overrides the sizes and adds the selector and display handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_sourceConfigPanel = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.selectMeasDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.undoButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.vertNHorizButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.horizButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.vertButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.deGaussButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.autoZeroButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.applyAllButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.deGaussBeltaraLine = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabelApplyAll = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_mathIprobeBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objNotApplicableLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_iProbeBeltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_iprobeBeltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mMathApplyButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mMathClearButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mMathEditSourceLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_mathBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_mathEditTextBox = new System.Windows.Forms.TextBox();
            this.m_mathDefDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mGateLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mGateInputSelector = new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector();
            this.m_beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mCurrentLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mCurrentInputSelector = new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mVoltageLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mVoltageInputSelector = new Zalrotor.Scope.UI.CommonControls.BeltaraInputSelector();
            this.mGateVoltageEnable = new System.Windows.Forms.CheckBox();
            this.mGateVoltageLevel = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mOKButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraPushButton1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_sourceConfigPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_sourceConfigPanel
            // 
            this.m_sourceConfigPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_sourceConfigPanel.Caption = "Source Configuration";
            this.m_sourceConfigPanel.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.OCW;
            this.m_sourceConfigPanel.Controls.Add(this.beltaraLabel2);
            this.m_sourceConfigPanel.Controls.Add(this.selectMeasDropDown);
            this.m_sourceConfigPanel.Controls.Add(this.beltaraLine2);
            this.m_sourceConfigPanel.Controls.Add(this.undoButton);
            this.m_sourceConfigPanel.Controls.Add(this.vertNHorizButton);
            this.m_sourceConfigPanel.Controls.Add(this.horizButton);
            this.m_sourceConfigPanel.Controls.Add(this.vertButton);
            this.m_sourceConfigPanel.Controls.Add(this.mGateVoltageEnable);
            this.m_sourceConfigPanel.Controls.Add(this.mGateVoltageLevel);
            this.m_sourceConfigPanel.Controls.Add(this.applyAllButton);
            this.m_sourceConfigPanel.Controls.Add(this.deGaussButton);
            this.m_sourceConfigPanel.Controls.Add(this.autoZeroButton);
            this.m_sourceConfigPanel.Controls.Add(this.deGaussBeltaraLine);
            this.m_sourceConfigPanel.Controls.Add(this.beltaraLabel1);
            this.m_sourceConfigPanel.Controls.Add(this.beltaraLabelApplyAll);
            this.m_sourceConfigPanel.Controls.Add(this.beltaraLine1);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathIprobeBeltaraLine1);
            this.m_sourceConfigPanel.Controls.Add(this.m_iProbeBeltaraLine5);
            this.m_sourceConfigPanel.Controls.Add(this.m_iprobeBeltaraLine4);
            this.m_sourceConfigPanel.Controls.Add(this.mMathApplyButton);
            this.m_sourceConfigPanel.Controls.Add(this.mMathClearButton);
            this.m_sourceConfigPanel.Controls.Add(this.mMathEditSourceLabel);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathBeltaraLine2);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathEditTextBox);
            this.m_sourceConfigPanel.Controls.Add(this.m_mathDefDropDown);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine3);
            this.m_sourceConfigPanel.Controls.Add(this.mGateLabel);
            this.m_sourceConfigPanel.Controls.Add(this.mGateInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine2);
            this.m_sourceConfigPanel.Controls.Add(this.mCurrentLabel);
            this.m_sourceConfigPanel.Controls.Add(this.mCurrentInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.m_beltaraLine1);
            this.m_sourceConfigPanel.Controls.Add(this.mVoltageLabel);
            this.m_sourceConfigPanel.Controls.Add(this.mVoltageInputSelector);
            this.m_sourceConfigPanel.Controls.Add(this.mOKButton);
            this.m_sourceConfigPanel.Location = new System.Drawing.Point(32, 32);
            this.m_sourceConfigPanel.Name = "m_sourceConfigPanel";
            this.m_sourceConfigPanel.ShowDropShadow = true;
            this.m_sourceConfigPanel.Size = new System.Drawing.Size(712, 486);
            this.m_sourceConfigPanel.TabIndex = 2;
            this.m_sourceConfigPanel.Text = "PWR:SourceConfiguration:Panel";
            // 
            // beltaraLabel2
            // 
            this.beltaraLabel2.Arrow = false;
            this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel2.Invert = false;
            this.beltaraLabel2.LineWidth = ((short)(1));
            this.beltaraLabel2.Location = new System.Drawing.Point(21, 31);
            this.beltaraLabel2.Name = "beltaraLabel2";
            this.beltaraLabel2.Size = new System.Drawing.Size(131, 22);
            this.beltaraLabel2.TabIndex = 66;
            this.beltaraLabel2.Text = "Select Measurement";
            // 
            // selectMeasDropDown
            // 
            this.selectMeasDropDown.BackColor = System.Drawing.Color.Transparent;
            this.selectMeasDropDown.Caption = "";
            this.selectMeasDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.selectMeasDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectMeasDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.selectMeasDropDown.Location = new System.Drawing.Point(151, 28);
            this.selectMeasDropDown.Name = "selectMeasDropDown";
            this.selectMeasDropDown.SelectedIndex = 0L;
            this.selectMeasDropDown.ShowGrayedListItems = true;
            this.selectMeasDropDown.Size = new System.Drawing.Size(180, 22);
            this.selectMeasDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown;
            this.selectMeasDropDown.TabIndex = 55;
            this.selectMeasDropDown.Text = "PWR:SourceConfiguration:SelectMeas:Dropdown";
            this.selectMeasDropDown.UICurrentEnum = 0L;
            this.selectMeasDropDown.UICurrentEnumIndex = 0L;
            this.selectMeasDropDown.UICurrentNumericValue = (object)(0);
            this.selectMeasDropDown.UICurrentStringValue = "";
            this.selectMeasDropDown.UIParamID = null;
            this.selectMeasDropDown.UIParamIndex = -1;
            this.selectMeasDropDown.ValueItems = null;
            this.selectMeasDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.selectMeasDropDown_ChangeString);
            // 
            // mGateVoltageLevel
            // 
            this.mGateVoltageLevel.AppControl = true;
            this.mGateVoltageLevel.BackColor = System.Drawing.Color.Transparent;
            this.mGateVoltageLevel.BuddyISDBPrecisionFormat = "";
            this.mGateVoltageLevel.Caption = "Vg Level";
            this.mGateVoltageLevel.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UILabel;
            this.mGateVoltageLevel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mGateVoltageLevel.IncDecButtonEnable = false;
            this.mGateVoltageLevel.ISDBPrecisionFormat = "";
            this.mGateVoltageLevel.Location = new System.Drawing.Point(580, 195);
            this.mGateVoltageLevel.MaxValue = "50";
            this.mGateVoltageLevel.MinValue = "1";
            this.mGateVoltageLevel.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Dedicated;
            this.mGateVoltageLevel.Name = "mGateVoltageLevel";
            this.mGateVoltageLevel.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.Keypad;
            this.mGateVoltageLevel.Size = new System.Drawing.Size(120, 50);
            this.mGateVoltageLevel.TabIndex = 29;
            this.mGateVoltageLevel.Text = "PWR:SourceConfiguration:GateVoltageLevel:BeltaraDisplay";
            this.mGateVoltageLevel.UICurrentStringValue = "5";
            this.mGateVoltageLevel.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // mGateVoltageEnable
            // 
            this.mGateVoltageEnable.BackColor = System.Drawing.Color.Transparent;
            this.mGateVoltageEnable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mGateVoltageEnable.Location = new System.Drawing.Point(547, 70);
            this.mGateVoltageEnable.Name = "App:SourceConfiguration:GateVoltageEnable:Checkbox";
            this.mGateVoltageEnable.Size = new System.Drawing.Size(20, 24);
            this.mGateVoltageEnable.TabIndex = 35;
            this.mGateVoltageEnable.Click += new System.EventHandler(this.mGateVoltageEnable_Click);
            // 
            // applyAllButton
            // 
            this.applyAllButton.BackColor = System.Drawing.Color.Transparent;
            this.applyAllButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.applyAllButton.ButtonText = "Apply";
            this.applyAllButton.Caption = "";
            this.applyAllButton.CaptionID = "";
            this.applyAllButton.CaptionIndex = -1;
            this.applyAllButton.DrawingMargin = 4;
            this.applyAllButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.applyAllButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.applyAllButton.EnumStrings = null;
            this.applyAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.applyAllButton.ImageColor = System.Drawing.Color.White;
            this.applyAllButton.ImageColorParamID = "";
            this.applyAllButton.ImageColorParamIndex = -1;
            this.applyAllButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.applyAllButton.IndexEnumString = -1;
            this.applyAllButton.Location = new System.Drawing.Point(342, 26);
            this.applyAllButton.Name = "applyAllButton";
            this.applyAllButton.Size = new System.Drawing.Size(65, 28);
            this.applyAllButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.applyAllButton.TabIndex = 64;
            this.applyAllButton.Text = "App:SourceConfiguration:ApplyToAll:Button";
            this.applyAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.applyAllButton.UICurrentStringValue = null;
            this.applyAllButton.UIParamID = null;
            this.applyAllButton.UIParamIndex = 0;
            this.applyAllButton.VectorImageSource = null;
            this.applyAllButton.Click += new System.EventHandler(this.applyAllButton_Click);
			// 
			// beltaraLine2
			// 
			this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
			this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
			this.beltaraLine2.Location = new System.Drawing.Point(3, 58);
			this.beltaraLine2.Name = "beltaraLine2";
			this.beltaraLine2.Size = new System.Drawing.Size(705, 1);
			this.beltaraLine2.SQEName = "";
			this.beltaraLine2.TabIndex = 65;
			// 
			// undoButton
			// 
			this.undoButton.BackColor = System.Drawing.Color.Transparent;
			this.undoButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
			this.undoButton.ButtonText = "Undo";
			this.undoButton.Caption = "";
			this.undoButton.CaptionID = "";
			this.undoButton.CaptionIndex = -1;
			this.undoButton.DrawingMargin = 4;
			this.undoButton.DrawingSize = new System.Drawing.Size(8, 8);
			this.undoButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
			this.undoButton.EnumStrings = null;
			this.undoButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.undoButton.ImageColor = System.Drawing.Color.White;
			this.undoButton.ImageColorParamID = "";
			this.undoButton.ImageColorParamIndex = -1;
			this.undoButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
			this.undoButton.IndexEnumString = -1;
			this.undoButton.Location = new System.Drawing.Point(570, 295);
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(65, 28);
			this.undoButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
			this.undoButton.TabIndex = 64;
			this.undoButton.Text = "App:SourceConfiguration:Undo:Button";
			this.undoButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.undoButton.UICurrentStringValue = null;
			this.undoButton.UIParamID = null;
			this.undoButton.UIParamIndex = 0;
			this.undoButton.VectorImageSource = null;
			this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // vertNHorizButton
            // 
            this.vertNHorizButton.BackColor = System.Drawing.Color.Transparent;
            this.vertNHorizButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.vertNHorizButton.ButtonText = "Vert & Horiz";
            this.vertNHorizButton.Caption = "";
            this.vertNHorizButton.CaptionID = "";
            this.vertNHorizButton.CaptionIndex = -1;
            this.vertNHorizButton.DrawingMargin = 4;
            this.vertNHorizButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.vertNHorizButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.vertNHorizButton.EnumStrings = null;
            this.vertNHorizButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.vertNHorizButton.ImageColor = System.Drawing.Color.White;
            this.vertNHorizButton.ImageColorParamID = "";
            this.vertNHorizButton.ImageColorParamIndex = -1;
            this.vertNHorizButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.vertNHorizButton.IndexEnumString = -1;
            this.vertNHorizButton.Location = new System.Drawing.Point(470, 295);
            this.vertNHorizButton.Name = "vertNHorizButton";
            this.vertNHorizButton.Size = new System.Drawing.Size(65, 28);
            this.vertNHorizButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.vertNHorizButton.TabIndex = 64;
            this.vertNHorizButton.Text = "App:SourceConfiguration:VertNHoriz:Button";
            this.vertNHorizButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vertNHorizButton.UICurrentStringValue = null;
            this.vertNHorizButton.UIParamID = null;
            this.vertNHorizButton.UIParamIndex = 0;
            this.vertNHorizButton.VectorImageSource = null;
            this.vertNHorizButton.Click += new System.EventHandler(this.vertNHorizButton_Click);
            // 
            // horizButton
            // 
            this.horizButton.BackColor = System.Drawing.Color.Transparent;
            this.horizButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.horizButton.ButtonText = "Horiz Res";
            this.horizButton.Caption = "";
            this.horizButton.CaptionID = "";
            this.horizButton.CaptionIndex = -1;
            this.horizButton.DrawingMargin = 4;
            this.horizButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.horizButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.horizButton.EnumStrings = null;
            this.horizButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.horizButton.ImageColor = System.Drawing.Color.White;
            this.horizButton.ImageColorParamID = "";
            this.horizButton.ImageColorParamIndex = -1;
            this.horizButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.horizButton.IndexEnumString = -1;
            this.horizButton.Location = new System.Drawing.Point(377, 295);
            this.horizButton.Name = "horizButton";
            this.horizButton.Size = new System.Drawing.Size(65, 28);
            this.horizButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.horizButton.TabIndex = 64;
            this.horizButton.Text = "App:SourceConfiguration:Horiz:Button";
            this.horizButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.horizButton.UICurrentStringValue = null;
            this.horizButton.UIParamID = null;
            this.horizButton.UIParamIndex = 0;
            this.horizButton.VectorImageSource = null;
            this.horizButton.Click += new System.EventHandler(this.horizButton_Click);
            // 
            // vertButton
            // 
            this.vertButton.BackColor = System.Drawing.Color.Transparent;
            this.vertButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.vertButton.ButtonText = "Vert Scale";
            this.vertButton.Caption = "";
            this.vertButton.CaptionID = "";
            this.vertButton.CaptionIndex = -1;
            this.vertButton.DrawingMargin = 4;
            this.vertButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.vertButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.vertButton.EnumStrings = null;
            this.vertButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.vertButton.ImageColor = System.Drawing.Color.White;
            this.vertButton.ImageColorParamID = "";
            this.vertButton.ImageColorParamIndex = -1;
            this.vertButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.vertButton.IndexEnumString = -1;
            this.vertButton.Location = new System.Drawing.Point(274, 295);
            this.vertButton.Name = "vertButton";
            this.vertButton.Size = new System.Drawing.Size(65, 28);
            this.vertButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.vertButton.TabIndex = 64;
            this.vertButton.Text = "App:SourceConfiguration:Vert:Button";
            this.vertButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.vertButton.UICurrentStringValue = null;
            this.vertButton.UIParamID = null;
            this.vertButton.UIParamIndex = 0;
            this.vertButton.VectorImageSource = null;
            this.vertButton.Click += new System.EventHandler(this.vertButton_Click);
            // 
            // autoZeroButton
            // 
            this.autoZeroButton.BackColor = System.Drawing.Color.Transparent;
            this.autoZeroButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.autoZeroButton.ButtonText = "Auto Zero";
            this.autoZeroButton.Caption = "";
            this.autoZeroButton.CaptionID = "";
            this.autoZeroButton.CaptionIndex = -1;
            this.autoZeroButton.DrawingMargin = 4;
            this.autoZeroButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.autoZeroButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.autoZeroButton.EnumStrings = null;
            this.autoZeroButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.autoZeroButton.ImageColor = System.Drawing.Color.White;
            this.autoZeroButton.ImageColorParamID = "";
            this.autoZeroButton.ImageColorParamIndex = -1;
            this.autoZeroButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.autoZeroButton.IndexEnumString = -1;
            this.autoZeroButton.Location = new System.Drawing.Point(30, 295);
            this.autoZeroButton.Name = "autoZeroButton";
            this.autoZeroButton.Size = new System.Drawing.Size(65, 28);
            this.autoZeroButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.autoZeroButton.TabIndex = 64;
            this.autoZeroButton.Text = "App:SourceConfiguration:autoZero:Button";
            this.autoZeroButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.autoZeroButton.UICurrentStringValue = null;
            this.autoZeroButton.UIParamID = null;
            this.autoZeroButton.UIParamIndex = 0;
            this.autoZeroButton.VectorImageSource = null;
            this.autoZeroButton.Click += new System.EventHandler(this.autoZeroButton_Click);
            // 
            // deGaussButton
            // 
            this.deGaussButton.BackColor = System.Drawing.Color.Transparent;
            this.deGaussButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.deGaussButton.ButtonText = "DeGauss";
            this.deGaussButton.Caption = "";
            this.deGaussButton.CaptionID = "";
            this.deGaussButton.CaptionIndex = -1;
            this.deGaussButton.DrawingMargin = 4;
            this.deGaussButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.deGaussButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.deGaussButton.EnumStrings = null;
            this.deGaussButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.deGaussButton.ImageColor = System.Drawing.Color.White;
            this.deGaussButton.ImageColorParamID = "";
            this.deGaussButton.ImageColorParamIndex = -1;
            this.deGaussButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.deGaussButton.IndexEnumString = -1;
            this.deGaussButton.Location = new System.Drawing.Point(120, 295);
            this.deGaussButton.Name = "degaussButton";
            this.deGaussButton.Size = new System.Drawing.Size(80, 28);
            this.deGaussButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Standard;
            this.deGaussButton.TabIndex = 64;
            this.deGaussButton.Text = "App:SourceConfiguration:DeGauss:Button";
            this.deGaussButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.deGaussButton.UICurrentStringValue = null;
            this.deGaussButton.UIParamID = null;
            this.deGaussButton.UIParamIndex = 0;
            this.deGaussButton.VectorImageSource = null;
            this.deGaussButton.Click += new System.EventHandler(this.deGaussButton_Click);
            // 
            // deGaussBeltaraLine
            // 
            this.deGaussBeltaraLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.deGaussBeltaraLine.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.deGaussBeltaraLine.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.deGaussBeltaraLine.Location = new System.Drawing.Point(235, 270);
            this.deGaussBeltaraLine.Name = "deGaussBeltaraLine";
            this.deGaussBeltaraLine.Size = new System.Drawing.Size(1, 60);
            this.deGaussBeltaraLine.SQEName = "";
            this.deGaussBeltaraLine.TabIndex = 66;
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Arrow = false;
            this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel1.Invert = false;
            this.beltaraLabel1.LineWidth = ((short)(1));
            this.beltaraLabel1.Location = new System.Drawing.Point(406, 269);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new System.Drawing.Size(100, 16);
            this.beltaraLabel1.TabIndex = 63;
            this.beltaraLabel1.Text = "Source Autoset";
            // 
            // beltaraLabelApplyAll
            // 
            this.beltaraLabelApplyAll.Arrow = false;
            this.beltaraLabelApplyAll.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabelApplyAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabelApplyAll.Invert = false;
            this.beltaraLabelApplyAll.LineWidth = ((short)(1));
            this.beltaraLabelApplyAll.Location = new System.Drawing.Point(415, 35);
            this.beltaraLabelApplyAll.Name = "beltaraLabelApplyAll";
            this.beltaraLabelApplyAll.Size = new System.Drawing.Size(330, 16);
            this.beltaraLabelApplyAll.TabIndex = 63;
            this.beltaraLabelApplyAll.Text = "Applies Sources to all Measurements";
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(4, 260);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(705, 1);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 62;
            // 
            // m_mathIprobeBeltaraLine1
            // 
            this.m_mathIprobeBeltaraLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mathIprobeBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_mathIprobeBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_mathIprobeBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_mathIprobeBeltaraLine1.Location = new System.Drawing.Point(1, 334);
            this.m_mathIprobeBeltaraLine1.Name = "m_mathIprobeBeltaraLine1";
            this.m_mathIprobeBeltaraLine1.Size = new System.Drawing.Size(705, 1);
            this.m_mathIprobeBeltaraLine1.SQEName = "";
            this.m_mathIprobeBeltaraLine1.TabIndex = 61;
            this.m_mathIprobeBeltaraLine1.Visible = false;
            // 
            // m_objNotApplicableLabel
            // 
            this.m_objNotApplicableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_objNotApplicableLabel.Arrow = false;
            this.m_objNotApplicableLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_objNotApplicableLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objNotApplicableLabel.Invert = false;
            this.m_objNotApplicableLabel.LineWidth = ((short)(1));
            this.m_objNotApplicableLabel.Location = new System.Drawing.Point(40, 24);
            this.m_objNotApplicableLabel.Name = "m_objNotApplicableLabel";
            this.m_objNotApplicableLabel.Size = new System.Drawing.Size(264, 32);
            this.m_objNotApplicableLabel.TabIndex = 49;
            this.m_objNotApplicableLabel.Text = "No configuration parameters are applicable for the current selection.";
            // 
            // m_iProbeBeltaraLine5
            // 
            this.m_iProbeBeltaraLine5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iProbeBeltaraLine5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_iProbeBeltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_iProbeBeltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_iProbeBeltaraLine5.Location = new System.Drawing.Point(280, 374);
            this.m_iProbeBeltaraLine5.Name = "m_iProbeBeltaraLine5";
            this.m_iProbeBeltaraLine5.Size = new System.Drawing.Size(20, 1);
            this.m_iProbeBeltaraLine5.SQEName = "";
            this.m_iProbeBeltaraLine5.TabIndex = 59;
            this.m_iProbeBeltaraLine5.Visible = false;
            // 
            // m_iprobeBeltaraLine4
            // 
            this.m_iprobeBeltaraLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iprobeBeltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_iprobeBeltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_iprobeBeltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_iprobeBeltaraLine4.Location = new System.Drawing.Point(272, 342);
            this.m_iprobeBeltaraLine4.Name = "m_iprobeBeltaraLine4";
            this.m_iprobeBeltaraLine4.Size = new System.Drawing.Size(1, 70);
            this.m_iprobeBeltaraLine4.SQEName = "";
            this.m_iprobeBeltaraLine4.TabIndex = 58;
            this.m_iprobeBeltaraLine4.Visible = false;
            // 
            // mMathApplyButton
            // 
            this.mMathApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mMathApplyButton.BackColor = System.Drawing.Color.Transparent;
            this.mMathApplyButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ContentButton;
            this.mMathApplyButton.ButtonText = "Apply";
            this.mMathApplyButton.Caption = "";
            this.mMathApplyButton.CaptionID = "";
            this.mMathApplyButton.CaptionIndex = -1;
            this.mMathApplyButton.DrawingMargin = 4;
            this.mMathApplyButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mMathApplyButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.mMathApplyButton.EnumStrings = null;
            this.mMathApplyButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mMathApplyButton.ImageColor = System.Drawing.Color.White;
            this.mMathApplyButton.ImageColorParamID = "";
            this.mMathApplyButton.ImageColorParamIndex = -1;
            this.mMathApplyButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.mMathApplyButton.IndexEnumString = -1;
            this.mMathApplyButton.Location = new System.Drawing.Point(585, 374);
            this.mMathApplyButton.Name = "mMathApplyButton";
            this.mMathApplyButton.Size = new System.Drawing.Size(65, 28);
            this.mMathApplyButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mMathApplyButton.TabIndex = 50;
            this.mMathApplyButton.Text = "PWR:SourceConfiguration:Math:Define:Apply:Button";
            this.mMathApplyButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mMathApplyButton.UICurrentStringValue = null;
            this.mMathApplyButton.UIParamID = null;
            this.mMathApplyButton.UIParamIndex = 0;
            this.mMathApplyButton.VectorImageSource = null;
            this.mMathApplyButton.Visible = false;
            this.mMathApplyButton.Click += new System.EventHandler(this.m_mathApplyButton_Click);
            // 
            // mMathClearButton
            // 
            this.mMathClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mMathClearButton.BackColor = System.Drawing.Color.Transparent;
            this.mMathClearButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.mMathClearButton.ButtonText = "Clear";
            this.mMathClearButton.Caption = "";
            this.mMathClearButton.CaptionID = "";
            this.mMathClearButton.CaptionIndex = -1;
            this.mMathClearButton.DrawingMargin = 4;
            this.mMathClearButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mMathClearButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.mMathClearButton.EnumStrings = null;
            this.mMathClearButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mMathClearButton.ImageColor = System.Drawing.Color.White;
            this.mMathClearButton.ImageColorParamID = "";
            this.mMathClearButton.ImageColorParamIndex = -1;
            this.mMathClearButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.mMathClearButton.IndexEnumString = -1;
            this.mMathClearButton.Location = new System.Drawing.Point(497, 374);
            this.mMathClearButton.Name = "mMathClearButton";
            this.mMathClearButton.Size = new System.Drawing.Size(65, 28);
            this.mMathClearButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mMathClearButton.TabIndex = 49;
            this.mMathClearButton.Text = "PWR:SourceConfiguration:Math:Define:Clear:Button";
            this.mMathClearButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mMathClearButton.UICurrentStringValue = null;
            this.mMathClearButton.UIParamID = null;
            this.mMathClearButton.UIParamIndex = 0;
            this.mMathClearButton.VectorImageSource = null;
            this.mMathClearButton.Visible = false;
            this.mMathClearButton.Click += new System.EventHandler(this.m_mathClearButton_Click);
            // 
            // mMathEditSourceLabel
            // 
            this.mMathEditSourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mMathEditSourceLabel.Arrow = false;
            this.mMathEditSourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.mMathEditSourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mMathEditSourceLabel.Invert = false;
            this.mMathEditSourceLabel.LineWidth = ((short)(1));
            this.mMathEditSourceLabel.Location = new System.Drawing.Point(281, 358);
            this.mMathEditSourceLabel.Name = "mMathEditSourceLabel";
            this.mMathEditSourceLabel.Size = new System.Drawing.Size(128, 16);
            this.mMathEditSourceLabel.TabIndex = 48;
            this.mMathEditSourceLabel.Text = "Edit Math Definition";
            this.mMathEditSourceLabel.Visible = false;
            // 
            // m_mathBeltaraLine2
            // 
            this.m_mathBeltaraLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mathBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_mathBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_mathBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_mathBeltaraLine2.Location = new System.Drawing.Point(161, 350);
            this.m_mathBeltaraLine2.Name = "m_mathBeltaraLine2";
            this.m_mathBeltaraLine2.Size = new System.Drawing.Size(1, 70);
            this.m_mathBeltaraLine2.SQEName = "";
            this.m_mathBeltaraLine2.TabIndex = 47;
            this.m_mathBeltaraLine2.Visible = false;
            // 
            // m_mathEditTextBox
            // 
            this.m_mathEditTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mathEditTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_mathEditTextBox.Location = new System.Drawing.Point(185, 382);
            this.m_mathEditTextBox.Name = "m_mathEditTextBox";
            this.m_mathEditTextBox.Size = new System.Drawing.Size(288, 21);
            this.m_mathEditTextBox.TabIndex = 46;
            this.m_mathEditTextBox.Visible = false;
            this.m_mathEditTextBox.DoubleClick += new System.EventHandler(this.m_editMathtextBox_DoubleClick);
            // 
            // m_mathDefDropDown
            // 
            this.m_mathDefDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mathDefDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_mathDefDropDown.Caption = "Define Math";
            this.m_mathDefDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_mathDefDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_mathDefDropDown.GrayedItems = new bool[] {
        false,
        false,
        false,
        false,
        false,
        false};
            this.m_mathDefDropDown.Items = new string[] {
        "Scope User",
        "Ch1-Ch2",
        "Ch3-Ch4",
        "Ch1*Ch2",
        "Ch3*Ch4",
        "User Defined"};
            this.m_mathDefDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_mathDefDropDown.Location = new System.Drawing.Point(24, 358);
            this.m_mathDefDropDown.Name = "m_mathDefDropDown";
            this.m_mathDefDropDown.SelectedIndex = 0L;
            this.m_mathDefDropDown.ShowGrayedListItems = true;
            this.m_mathDefDropDown.Size = new System.Drawing.Size(114, 44);
            this.m_mathDefDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDown;
            this.m_mathDefDropDown.TabIndex = 45;
            this.m_mathDefDropDown.Text = "PWR:SourceConfiguration:Math:Define:ComboBox";
            this.m_mathDefDropDown.UICurrentEnum = 0L;
            this.m_mathDefDropDown.UICurrentEnumIndex = 0L;
            this.m_mathDefDropDown.UICurrentNumericValue = (object)(0);
            this.m_mathDefDropDown.UICurrentStringValue = "";
            this.m_mathDefDropDown.UIParamID = null;
            this.m_mathDefDropDown.UIParamIndex = -1;
            this.m_mathDefDropDown.ValueItems = null;
            this.m_mathDefDropDown.Visible = false;
            this.m_mathDefDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_DefMathDropDown_ChangeString);
            // 
            // m_beltaraLine3
            // 
            this.m_beltaraLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine3.Location = new System.Drawing.Point(1, 428);
            this.m_beltaraLine3.Name = "m_beltaraLine3";
            this.m_beltaraLine3.Size = new System.Drawing.Size(705, 1);
            this.m_beltaraLine3.SQEName = "";
            this.m_beltaraLine3.TabIndex = 21;
            // 
            // mGateLabel
            // 
            this.mGateLabel.Arrow = false;
            this.mGateLabel.BackColor = System.Drawing.Color.Transparent;
            this.mGateLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mGateLabel.Invert = false;
            this.mGateLabel.LineWidth = ((short)(1));
            this.mGateLabel.Location = new System.Drawing.Point(569, 73);
            this.mGateLabel.Name = "mGateLabel";
            this.mGateLabel.Size = new System.Drawing.Size(110, 16);
            this.mGateLabel.TabIndex = 20;
            this.mGateLabel.Text = "Gate Voltage(Vg)";
            // 
            // mGateInputSelector
            // 
            this.mGateInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.mGateInputSelector.CurrentButton = null;
            this.mGateInputSelector.Location = new System.Drawing.Point(493, 97);
            this.mGateInputSelector.Name = "mGateInputSelector";
            this.mGateInputSelector.SetTabsVisible = true;
            this.mGateInputSelector.Size = new System.Drawing.Size(198, 98);
            this.mGateInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mGateInputSelector.TabIndex = 19;
            this.mGateInputSelector.Text = "PWR:SourceConfig:Gate:InputSelector";
            this.mGateInputSelector.UICurrentEnumIndex = 0L;
            this.mGateInputSelector.UICurrentNumericValue = (object)(null);
            this.mGateInputSelector.UICurrentStringValue = null;
            this.mGateInputSelector.UIParamIndex = -1;
            // 
            // m_beltaraLine2
            // 
            this.m_beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine2.Location = new System.Drawing.Point(475, 65);
            this.m_beltaraLine2.Name = "m_beltaraLine2";
            this.m_beltaraLine2.Size = new System.Drawing.Size(1, 185);
            this.m_beltaraLine2.SQEName = "";
            this.m_beltaraLine2.TabIndex = 18;
            // 
            // mCurrentLabel
            // 
            this.mCurrentLabel.Arrow = false;
            this.mCurrentLabel.BackColor = System.Drawing.Color.Transparent;
            this.mCurrentLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mCurrentLabel.Invert = false;
            this.mCurrentLabel.LineWidth = ((short)(1));
            this.mCurrentLabel.Location = new System.Drawing.Point(339, 73);
            this.mCurrentLabel.Name = "mCurrentLabel";
            this.mCurrentLabel.Size = new System.Drawing.Size(56, 16);
            this.mCurrentLabel.TabIndex = 16;
            this.mCurrentLabel.Text = "Current";
            // 
            // mCurrentInputSelector
            // 
            this.mCurrentInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.mCurrentInputSelector.CurrentButton = null;
            this.mCurrentInputSelector.Location = new System.Drawing.Point(256, 97);
            this.mCurrentInputSelector.Name = "mCurrentInputSelector";
            this.mCurrentInputSelector.SetTabsVisible = true;
            this.mCurrentInputSelector.Size = new System.Drawing.Size(198, 98);
            this.mCurrentInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mCurrentInputSelector.TabIndex = 15;
            this.mCurrentInputSelector.Text = "PWR:SourceConfig:Current:InputSelector";
            this.mCurrentInputSelector.UICurrentEnumIndex = 0L;
            this.mCurrentInputSelector.UICurrentNumericValue = (object)(null);
            this.mCurrentInputSelector.UICurrentStringValue = null;
            this.mCurrentInputSelector.UIParamIndex = -1;
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.m_beltaraLine1.Location = new System.Drawing.Point(235, 65);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 185);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 14;
            // 
            // mVoltageLabel
            // 
            this.mVoltageLabel.Arrow = false;
            this.mVoltageLabel.BackColor = System.Drawing.Color.Transparent;
            this.mVoltageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mVoltageLabel.Invert = false;
            this.mVoltageLabel.LineWidth = ((short)(1));
            this.mVoltageLabel.Location = new System.Drawing.Point(101, 73);
            this.mVoltageLabel.Name = "mVoltageLabel";
            this.mVoltageLabel.Size = new System.Drawing.Size(51, 16);
            this.mVoltageLabel.TabIndex = 12;
            this.mVoltageLabel.Text = "Voltage";
            // 
            // mVoltageInputSelector
            // 
            this.mVoltageInputSelector.BackColor = System.Drawing.Color.Transparent;
            this.mVoltageInputSelector.CurrentButton = null;
            this.mVoltageInputSelector.Location = new System.Drawing.Point(18, 97);
            this.mVoltageInputSelector.Name = "mVoltageInputSelector";
            this.mVoltageInputSelector.SetTabsVisible = true;
            this.mVoltageInputSelector.Size = new System.Drawing.Size(198, 98);
            this.mVoltageInputSelector.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mVoltageInputSelector.TabIndex = 1;
            this.mVoltageInputSelector.Text = "PWR:SourceConfiguration:Voltage:InputSelector";
            this.mVoltageInputSelector.UICurrentEnumIndex = 0L;
            this.mVoltageInputSelector.UICurrentNumericValue = (object)(null);
            this.mVoltageInputSelector.UICurrentStringValue = null;
            this.mVoltageInputSelector.UIParamIndex = -1;
            // 
            // mOKButton
            // 
            this.mOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mOKButton.BackColor = System.Drawing.Color.Transparent;
            this.mOKButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.mOKButton.ButtonText = "OK";
            this.mOKButton.Caption = "";
            this.mOKButton.CaptionID = "";
            this.mOKButton.CaptionIndex = -1;
            this.mOKButton.DrawingMargin = 4;
            this.mOKButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mOKButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.mOKButton.EnumStrings = null;
            this.mOKButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mOKButton.ImageColor = System.Drawing.Color.White;
            this.mOKButton.ImageColorParamID = "";
            this.mOKButton.ImageColorParamIndex = -1;
            this.mOKButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.mOKButton.IndexEnumString = -1;
            this.mOKButton.Location = new System.Drawing.Point(617, 438);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new System.Drawing.Size(65, 28);
            this.mOKButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.mOKButton.TabIndex = 0;
            this.mOKButton.Text = "PWR:SourceConfiguration:OK:Button";
            this.mOKButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mOKButton.UICurrentStringValue = null;
            this.mOKButton.UIParamID = null;
            this.mOKButton.UIParamIndex = 0;
            this.mOKButton.VectorImageSource = null;
            this.mOKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // beltaraPushButton1
            // 
            this.beltaraPushButton1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraPushButton1.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.beltaraPushButton1.ButtonText = "PushButton";
            this.beltaraPushButton1.Caption = "Label";
            this.beltaraPushButton1.CaptionID = "";
            this.beltaraPushButton1.CaptionIndex = -1;
            this.beltaraPushButton1.DrawingMargin = 4;
            this.beltaraPushButton1.DrawingSize = new System.Drawing.Size(8, 8);
            this.beltaraPushButton1.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.ImageOnly;
            this.beltaraPushButton1.EnumStrings = null;
            this.beltaraPushButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraPushButton1.ImageColor = System.Drawing.Color.White;
            this.beltaraPushButton1.ImageColorParamID = "";
            this.beltaraPushButton1.ImageColorParamIndex = -1;
            this.beltaraPushButton1.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.UILabel;
            this.beltaraPushButton1.IndexEnumString = -1;
            this.beltaraPushButton1.Location = new System.Drawing.Point(0, 0);
            this.beltaraPushButton1.Name = "beltaraPushButton1";
            this.beltaraPushButton1.Size = new System.Drawing.Size(65, 55);
            this.beltaraPushButton1.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.beltaraPushButton1.TabIndex = 0;
            this.beltaraPushButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.beltaraPushButton1.UICurrentStringValue = null;
            this.beltaraPushButton1.UIParamID = null;
            this.beltaraPushButton1.UIParamIndex = 0;
            this.beltaraPushButton1.VectorImageSource = null;
            // 
            // SourceConfigurationOCW
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(776, 538);
            this.Controls.Add(this.m_sourceConfigPanel);
            this.Name = "SourceConfigurationOCW";
            this.Text = "SourceConfigurationOCW";
            this.Controls.SetChildIndex(this.m_sourceConfigPanel, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.m_sourceConfigPanel.ResumeLayout(false);
            this.m_sourceConfigPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Toggles the math definition area for the voltage source. At the collapsed height (448)
        /// it expands to height 453, shows the math controls, captions the drop-down and resets it
        /// to Scope User. When already expanded it either re-shows the controls (iprobe flag set)
        /// or collapses. For example, a first click gives 448 to 453, and a second click sees 453
        /// with the flag false and returns to 448.
        /// </summary>
        private void VoltageMathSetupButton_Click(object sender, EventArgs e)
        {
            // The three iprobe lines are hidden first, on every path. m_mathIprobeBeltaraLine1 is
            // then shown again on the expanding paths.
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            // Only the height is compared, so any other height, including one set elsewhere,
            // counts as expanded.
            if (this.Size.Height.Equals(m_origOCWSize.Height))
            {
                this.Size = new Size(776, 453);
                m_sourceConfigPanel.Size = new Size(712, 378);
                m_mathDefDropDown.Visible = true;
                mMathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                mMathApplyButton.Visible = true;
                mMathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;
                m_iprobeSettingsVisible = false;
                // Caption follows the voltage selector's current button string, for example
                // "Define Chan1".
                m_mathDefDropDown.Caption = "Define " + mVoltageInputSelector.CurrentButton;
                // Each expansion starts the math drop-down on Scope User, which leaves the text
                // box read-only and both math buttons disabled.
                this.SetScopeUser();
            }
            else
            {
                if (m_iprobeSettingsVisible)
                {
                    m_mathDefDropDown.Visible = true;
                    mMathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    mMathApplyButton.Visible = true;
                    mMathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    m_iprobeSettingsVisible = false;
                }
                else
                {
                    this.Size = m_origOCWSize;
                    m_sourceConfigPanel.Size = m_sourceConfigPanelSize;
                    m_mathDefDropDown.Visible = false;
                    mMathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    mMathApplyButton.Visible = false;
                    mMathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Same three-way toggle as the voltage handler. The caption is taken from the current
        /// selector instead.
        /// </summary>
        private void CurrentMathSetupButton_Click(object sender, EventArgs e)
        {
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            if (this.Size.Height.Equals(m_origOCWSize.Height))
            {
                this.Size = new Size(776, 453);
                m_sourceConfigPanel.Size = new Size(712, 378);
                m_mathDefDropDown.Visible = true;
                mMathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                mMathApplyButton.Visible = true;
                mMathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;
                m_iprobeSettingsVisible = false;
                m_mathDefDropDown.Caption = "Define " + mCurrentInputSelector.CurrentButton;
                this.SetScopeUser();
            }
            else
            {
                if (m_iprobeSettingsVisible)
                {
                    m_mathDefDropDown.Visible = true;
                    mMathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    mMathApplyButton.Visible = true;
                    mMathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    m_iprobeSettingsVisible = false;
                }
                else
                {
                    this.Size = m_origOCWSize;
                    m_sourceConfigPanel.Size = m_sourceConfigPanelSize;
                    m_mathDefDropDown.Visible = false;
                    mMathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    mMathApplyButton.Visible = false;
                    mMathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;
                }
            }
        }

        /// <summary>
        /// Same toggle again, but the caption is left as it was, so it keeps whatever the last
        /// voltage or current expansion set.
        /// </summary>
        private void m_gateMathSetupButton_Click(object sender, EventArgs e)
        {
            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            if (this.Size.Height.Equals(m_origOCWSize.Height))
            {
                this.Size = new Size(776, 453);
                m_sourceConfigPanel.Size = new Size(712, 378);
                m_mathDefDropDown.Visible = true;
                mMathEditSourceLabel.Visible = true;
                m_mathEditTextBox.Visible = true;
                mMathApplyButton.Visible = true;
                mMathClearButton.Visible = true;
                m_mathIprobeBeltaraLine1.Visible = true;
                m_mathBeltaraLine2.Visible = true;
                m_iprobeSettingsVisible = false;
                this.SetScopeUser();
            }
            else
            {
                if (m_iprobeSettingsVisible)
                {
                    m_mathDefDropDown.Visible = true;
                    mMathEditSourceLabel.Visible = true;
                    m_mathEditTextBox.Visible = true;
                    mMathApplyButton.Visible = true;
                    mMathClearButton.Visible = true;
                    m_mathIprobeBeltaraLine1.Visible = true;
                    m_mathBeltaraLine2.Visible = true;
                    m_iprobeSettingsVisible = false;
                }
                else
                {
                    this.Size = m_origOCWSize;
                    m_sourceConfigPanel.Size = m_sourceConfigPanelSize;
                    m_mathDefDropDown.Visible = false;
                    mMathEditSourceLabel.Visible = false;
                    m_mathEditTextBox.Visible = false;
                    mMathApplyButton.Visible = false;
                    mMathClearButton.Visible = false;
                    m_mathIprobeBeltaraLine1.Visible = false;
                    m_mathBeltaraLine2.Visible = false;
                }
            }
        }
       
       
        private void IProbeSettingsButton_Click(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// OK only validates. ValidateInputSources closes the window when every active measurement
        /// passes.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.ValidateInputSources();
        }
       
        /// <summary>
        /// On success it closes the window and notifies a measurement that its sources changed. On
        /// failure it shows a notifier for the kind of error and keeps the window open.
        /// </summary>
        private void ValidateInputSources()
        {
            bool ok;
            string errorMessage;
            bool isRefLive, isConflict;
            int measIndex;
            // measIndex is the zero-based position of the first failing measurement, or the number
            // of active measurements when all pass.
            ok = this.IsOKButtonValidated(out errorMessage, out isRefLive, out isConflict, out measIndex);
            if(ok){
                // Close runs before SourcesChanged. With all passing, measIndex - 1 is the last
                // active measurement: three measurements give index 3, so GetMeasurement(2) is
                // used.
                Close();
                 PowerMeasurementManager.Instance.GetMeasurement(measIndex - 1).SourcesChanged();
            }
            else
             {
                 // Code 1007 reports a Ref and live mix, and 1008 a repeated source. errorMessage
                 // carries the measurement's display name.
                 if (isRefLive)
                     ScopeUtility.Notifier(1007, errorMessage);
                 else if(isConflict)
                     ScopeUtility.Notifier(1008, errorMessage);
             }
             // After a failure this points the drop-down at the measurement that failed.
             selectMeasDropDown.SelectedIndex = measIndex;
        }

        /// <summary>
        /// Walks the active measurements in order and checks the first three selected sources of
        /// each. It stops at the first measurement that mixes Ref with live sources or repeats a
        /// source. For example, Ch1 then Ref1 sets refLive, and Ch1 then Ch1 sets conflict.
        /// </summary>
        private bool IsOKButtonValidated(out string msrmntName,out bool refLive, out bool conflict,out int index)
        {
            bool ok = true;
            refLive = false;
            conflict = false;
            List<string> refChecker = new List<string>();
            List<string> srcChecker = new List<string>();
            msrmntName = "";
            index = 0;

            foreach (IMeasurement meas in PowerMeasurementManager.Instance.ActiveMeasurements)
            {
                // Both checkers are cleared per measurement, so sources are only compared within
                // one measurement.
                refChecker.Clear();
                srcChecker.Clear();
                int counter = 0;
                foreach (SourceChannel src in meas.SelectedSources) {
                    // counter runs 1, 2, 3 for the checked sources. A fourth or later selected
                    // source is skipped.
                    counter++;
                    if (counter < 4)
                    {
                        string temp;
                        // A name containing "Ch" or "Ma" (channels and Math) counts as live, and
                        // anything else, such as RefN, as Ref. The single | evaluates both tests,
                        // with the same result as ||.
                        if (src.SourceName.ToString().Contains("Ch") | src.SourceName.ToString().Contains("Ma"))
                        {
                            temp = "Live";
                            refChecker.Add(temp);
                        }
                        else
                        {
                            temp = "Ref";
                            refChecker.Add(temp);
                        }
                        // Checked after each addition, so the mix is caught at the source that
                        // introduces it. That source is not checked for duplicates.
                        if (refChecker.Contains("Ref") & refChecker.Contains("Live"))
                        {
                            msrmntName = meas.MeasurementDisplayName.ToString();
                            ok = false;
                            refLive = true;
                            // This leaves only the inner loop. The ok test below then leaves the
                            // outer loop.
                            break;
                        }
                        else
                        // compare member sources
                            if (!srcChecker.Contains(src.SourceName.ToString()))
                                srcChecker.Add(src.SourceName.ToString());
                            else
                            {
                                ok = false;
                                conflict = true;
                                msrmntName = meas.MeasurementDisplayName.ToString();
                                break;
                            }
                    }
                }
                if (ok == false) break;
                // Counts only measurements that passed, which makes index the failing position on
                // failure.
                index++;
            }
            return ok;
        }

        /// <summary>
        /// True when the voltage and gate selectors are compatible by first letter: both C, both R,
        /// both M, or one M and one C. For example "Chan1" with "Math2" gives true, and "Ref1" with
        /// "Chan3" gives false.
        /// </summary>
        private bool CurrentVgCheck()
        {
            // Both CurrentButton values must be non-null, because StartsWith is called on them.
            if (((mVoltageInputSelector.CurrentButton.StartsWith("C") && mGateInputSelector.CurrentButton.StartsWith("C")) || (mVoltageInputSelector.CurrentButton.StartsWith("R") && mGateInputSelector.CurrentButton.StartsWith("R")) || (mVoltageInputSelector.CurrentButton.StartsWith("M") && mGateInputSelector.CurrentButton.StartsWith("C")) || (mVoltageInputSelector.CurrentButton.StartsWith("C") && mGateInputSelector.CurrentButton.StartsWith("M")) || (mVoltageInputSelector.CurrentButton.StartsWith("M") && mGateInputSelector.CurrentButton.StartsWith("M"))))
                return true;
            return false;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Hides the window and reports Cancel as its dialog result.
            Visible = false;
            DialogResult = DialogResult.Cancel;
        }
        
        private void SourceConfigurationOCW_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                this.UpdateUI();
            }
        }

        private void SourceConfigurationOCW_Closing(object sender, CancelEventArgs e)
        {
            Console.Write("");
        }

        private void SourceConfigurationOCW_Closed(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        public void UpdateUI()
        {
            
        }

        /// <summary>
        /// The close button goes through OK, so the window stays open while validation fails.
        /// </summary>
        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            OKButton_Click(p_objCloseButton, p_objEventArg);
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {

                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the math text box and buttons for the chosen definition. Scope User makes the text
        /// box read-only and disables both buttons without changing the text. The four fixed
        /// formulas copy themselves into the box, stay read-only and enable only Apply. User
        /// Defined makes the box editable and enables both buttons. Any other string changes
        /// nothing.
        /// </summary>
        private void m_DefMathDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            string value = p_strValue;

            // The comparisons are case-sensitive against the fields, which mirror the designer's
            // item list.
            if (SCOPE_USER.Equals(value))
            {
                m_mathEditTextBox.ReadOnly = true;
                mMathClearButton.Enabled = false;
                mMathApplyButton.Enabled = false;
            }
            else if (CH1_MINUS_CH2.Equals(value))
            { 
                m_mathEditTextBox.Text = CH1_MINUS_CH2;
                m_mathEditTextBox.ReadOnly = true;
                mMathClearButton.Enabled = false;
                mMathApplyButton.Enabled = true;
            }
            else if (CH1_INTO_CH2.Equals(value))
            {
                m_mathEditTextBox.Text = CH1_INTO_CH2;
                m_mathEditTextBox.ReadOnly = true;
                mMathClearButton.Enabled = false;
                mMathApplyButton.Enabled = true;
            }
            else if (CH3_MINUS_CH4.Equals(value))
            {
                m_mathEditTextBox.Text = CH3_MINUS_CH4;
                m_mathEditTextBox.ReadOnly = true;
                mMathClearButton.Enabled = false;
                mMathApplyButton.Enabled = true;
            }
            else if (CH3_INTO_CH4.Equals(value))
            {
                m_mathEditTextBox.Text = CH3_INTO_CH4;
                m_mathEditTextBox.ReadOnly = true;
                mMathClearButton.Enabled = false;
                mMathApplyButton.Enabled = true;
            }
            else if (USER_DEFINED.Equals(value))
            {
                // Text is left as it was, so the last fixed formula stays in the box as a starting
                // point for editing.
                m_mathEditTextBox.ReadOnly = false;
                mMathClearButton.Enabled = true;
                mMathApplyButton.Enabled = true;
            }
        }

        private void m_editMathtextBox_DoubleClick(object sender, EventArgs e)
        {

        }

        private void m_mathClearButton_Click(object sender, EventArgs e)
        {
            // Clears only the text box. The drop-down selection and button states are unchanged.
            m_mathEditTextBox.Text = "";
        }

        private void m_mathApplyButton_Click(object sender, EventArgs e)
        {
            ApplyMathSuccess();
        }

        private bool ApplyMathSuccess()
        {
            return true;
        }

        private void m_beltaraVPIButton_Click(object sender, EventArgs e)
        {
        }

        private void m_TCPButton_Click(object sender, EventArgs e)
        {
        }

        private void m_shuntButton_Click(object sender, EventArgs e)
        {
        }

        private void m_customButton_Click(object sender, EventArgs e)
        {
        }

        private void m_AM503SButton_Click(object sender, EventArgs e)
        {
        }

        private void ValidateMathSetupEnabled(BeltaraInputSelector p_BeltaraInputSelector, BeltaraPushButton p_BeltaraPushButton)
        {
        }

#region Event Handlers
        /// <summary>
        /// Sends the voltage choice to the manager under key "V" with the clicked item's name.
        /// </summary>
        private void mVoltageInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            #region Sanity Check
            // The isInitializingInProgress test keeps selector changes made by InitializeOCW from
            // being sent back to the manager.
            if (sender != null && e != null && isInitializingInProgress == false)
            {

                PowerMeasurementManager.Instance.UpdateSourceConfig("V", e.ItemName);
            }
            #endregion

        }

        private void mVoltageInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // Tab changes are only checked outside initialization. The current and gate tab
            // handlers have no such test.
            if(!isInitializingInProgress)
            ValidateInputsInSource(sender);
        }

        /// <summary>
        /// Warns when the Ref tab is chosen on a measurement that does not accept Ref sources.
        /// Applicability is read from the manager's current measurement, not from meas.
        /// </summary>
        private void ValidateInputsInSource(object sender)
        {
            bool IsRefApplicable=PowerMeasurementManager.Instance.GetMeasurement().IsRefApplicable;
            BeltaraInputSelector beltaraInputSelector = (BeltaraInputSelector)sender;
            // Both sides of the single & are always evaluated, so CurrentTab is compared even when
            // Ref sources are applicable.
            if (!IsRefApplicable & (beltaraInputSelector.CurrentTab.Equals("Ref")))
            {
                // Displaying messagebox before closing the OCW
                Zalrotor.Scope.UI.Error.BeltaraMessageNotifier.GetNotifier.ShowFatal(Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.getParentForm(), "Ref Sources not applicable for this measurement");
                // After the message, the current button is assigned its own value again.
                String temp = beltaraInputSelector.CurrentButton;
                beltaraInputSelector.CurrentButton = temp;
            }
        }

        private void m_currentInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            #region Sanity Check
            if (sender != null && e != null && isInitializingInProgress == false)
            {
                // Key "I" marks the current source for the manager.
                PowerMeasurementManager.Instance.UpdateSourceConfig("I", e.ItemName);
            }
            #endregion
        }

        private void m_currentInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // The field is passed instead of sender, so ValidateInputsInSource always casts a
            // BeltaraInputSelector.
            ValidateInputsInSource(this.mCurrentInputSelector);
        }

        private void m_gateInputSelector_OnButtonClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            #region Sanity Check
            if (sender != null && e != null && isInitializingInProgress == false)
            {
                // Key "Vg" marks the gate source. mGateVoltageEnable_Click uses the same key.
                PowerMeasurementManager.Instance.UpdateSourceConfig("Vg", e.ItemName);
            }
            #endregion
        }

        private void m_gateInputSelector_OnTabClick(object sender, BeltaraInputSelector.ClickArg e)
        {
            // Unlike the voltage tab handler, this also runs while isInitializingInProgress is
            // set.
            ValidateInputsInSource(this.mGateInputSelector);
        }
#endregion

        private void ValidateSourceTypes()
        {
        }

        private void ValidateMathSetups()
        {
        }
        
        /// <summary>
        /// Resets to the collapsed layout with the math and iprobe controls hidden and the iprobe
        /// flag cleared, then shows the window modally. ShowDialog does not return until the window
        /// closes.
        /// </summary>
        public void ShowOCW()
        {
            this.Size = m_origOCWSize;
            m_sourceConfigPanel.Size = m_sourceConfigPanelSize;
            m_mathDefDropDown.Visible = false;
            mMathEditSourceLabel.Visible = false;
            m_mathEditTextBox.Visible = false;
            mMathApplyButton.Visible = false;
            mMathClearButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_mathBeltaraLine2.Visible = false;

            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            m_iprobeSettingsVisible = false;

            ValidateMathSetups();
            ValidateSourceTypes();

            this.ShowDialog();
        }

        private void m_probeTypeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
        }

        private void m_rangeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
        }

        /// <summary>
        /// Linear search with case-sensitive Equals. Returns the first matching index, or -1 when
        /// nothing matches. With the designer items, "Scope User" gives 0 and "Ch3*Ch4" gives 4.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            string[] items = p_dropDown.Items;
            int foundIndex = -1;

            for (int i = 0; i <= items.Length - 1; i++)
            {
                if (items[i].Equals(p_findItem))
                {
                    foundIndex = i;
                    break;
                }
            }

            return foundIndex;
        }

        private void SetScopeUser()
        {
            string value = SCOPE_USER;
            int foundIndex = FindItemInDropDown(m_mathDefDropDown, value);
            // Falls back to the first item when "Scope User" is missing from the list.
            m_mathDefDropDown.SelectedIndex = foundIndex > -1 ? foundIndex : 0;
        }

        /// <summary>
        /// Gives the same collapsed layout that ShowOCW sets up, without showing the window.
        /// </summary>
        private void HideAllExceptInputSelectors()
        {
            this.Size = m_origOCWSize;
            m_sourceConfigPanel.Size = m_sourceConfigPanelSize;

            m_mathIprobeBeltaraLine1.Visible = false;
            m_iprobeBeltaraLine4.Visible = false;
            m_iProbeBeltaraLine5.Visible = false;
            m_iprobeSettingsVisible = false;

            m_mathDefDropDown.Visible = false;
            mMathEditSourceLabel.Visible = false;
            m_mathEditTextBox.Visible = false;
            mMathApplyButton.Visible = false;
            mMathClearButton.Visible = false;
            m_mathIprobeBeltaraLine1.Visible = false;
            m_mathBeltaraLine2.Visible = false;
        }

        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // Both outputs are empty strings, so no help file or context is offered for this
            // window.
            p_strHelpFileName = string.Empty;
            p_ContextID = string.Empty;
        }


        
       /// <summary>
       /// Used to Initialize OCW
       /// </summary>
        /// <param name="sourceConfigInfo"></param>
        public void InitializeOCW(IDictionary<PWR_SourceTypes, SourceConfigData> sourceConfigInfo)
        {
            // A null dictionary leaves the stored dictionary and the selectors as they were.
            if (sourceConfigInfo != null)
            {
                // Stored before the updates below, because UpdateInputSelector reads the field,
                // not a parameter.
                this.sourceConfigInfo = sourceConfigInfo;
                this.UpdateInputSelector(mVoltageInputSelector, PWR_SourceTypes.Voltage);
                this.UpdateInputSelector(mCurrentInputSelector, PWR_SourceTypes.Current);
                this.UpdateInputSelector(mGateInputSelector, PWR_SourceTypes.VoltageGate);
            }
        }

        /// <summary>
        /// Updates Input Selector. Based on input disables or enables the input selection.
        /// </summary>
        /// <param name="inputSelector">BeltaraInputSelector</param>
        /// <param name="pwr_SourceType">Source enum</param>
        private void UpdateInputSelector(BeltaraInputSelector inputSelector, PWR_SourceTypes pwr_SourceType)
        {
            // Source types with no entry or a null entry leave their selector unchanged. Unlike
            // the IMeasurement overload, this path does not set isInitializingInProgress.
            if (inputSelector != null && sourceConfigInfo != null && sourceConfigInfo.ContainsKey(pwr_SourceType))
            {
                SourceConfigData data = sourceConfigInfo[pwr_SourceType];
                if (data != null)
                {
                    // IsApplicable enables or disables the selector, and Source becomes its
                    // selected button.
                    inputSelector.Enabled = data.IsApplicable;
                    inputSelector.CurrentButton = data.Source;
                }
            }
        }

        /// <summary>
        /// Loads one measurement into the window. A null measurement changes nothing.
        /// </summary>
        public void InitializeOCW(IMeasurement meas)
        {
            if (meas != null)
            {
                // The flag is set before any selector is touched and cleared in finally, even if
                // reflection or a conversion below throws.
                isInitializingInProgress = true;
                try
                {
                    this.meas = meas;
                    
                    // Everything starts disabled. Only the prefixes found among the selected
                    // sources turn controls back on.
                    mVoltageInputSelector.Enabled = false;
                    mCurrentInputSelector.Enabled = false;
                    mGateInputSelector.Enabled = false;
                    mVoltageLabel.Enabled = false;
                    mCurrentLabel.Enabled = false;
                    mGateLabel.Enabled = false;
                    IList<SourceChannel> sources = meas.SelectedSources;
                    foreach (SourceChannel source in sources)
                    {
                        // The prefix match ignores case, so "v" and "V" both count. If several
                        // sources share a prefix, the last one decides the button.
                        if (source.DisplayPrefix.ToUpper().Equals("V"))
                        {
                            mVoltageLabel.Enabled = true;
                            mVoltageInputSelector.Enabled = true;
                            this.mVoltageInputSelector.CurrentButton = GetStringForSourceName(source.SourceName);
                        }
                        else
                            if (source.DisplayPrefix.ToUpper().Equals("I"))
                            {
                                mCurrentLabel.Enabled = true;
                                mCurrentInputSelector.Enabled = true;
                                this.mCurrentInputSelector.CurrentButton = GetStringForSourceName(source.SourceName);
                            }
                    }

                    List<IConfiguration> configList = meas.MeasConfigurationData;
                    PropertyInfo property = null, propAutoLevel = null;
                    bool isAutoLevelSet = false;
                    bool isPulseTop = false;
                    // Default 1.5 V is used when no configuration has VoltageGateEnable.
                    double BaseTopLevelValue = 1.5;

                    
                    // One pass finds both properties. The null tests make the first configuration
                    // with each property win, and the two can be different objects.
                    foreach (IConfiguration config in configList)
                    {
                        if (property == null)
                        {
                            property = config.GetType().GetProperty("VoltageGateEnable");
                            if (property != null)
                            {
                                isPulseTop = Convert.ToBoolean(property.GetValue(config, null));
                                // The configuration that has VoltageGateEnable must also have
                                // VoltageGateLevel, or GetProperty returns null and GetValue
                                // throws.
                                BaseTopLevelValue = Convert.ToDouble(config.GetType().GetProperty("VoltageGateLevel").GetValue(config, null));
                            }
                        }
                        if (propAutoLevel == null)
                        {
                            propAutoLevel = config.GetType().GetProperty("AutoLevel");
                            if (propAutoLevel != null)
                            {
                                isAutoLevelSet = Convert.ToBoolean(propAutoLevel.GetValue(config, null));
                            }
                        }
                    }


                        // Gate controls open only when a VoltageGateEnable property exists and
                        // AutoLevel is false or missing. The checkbox is then enabled, and the
                        // selector and level follow the stored enable value.
                        if (property != null && isAutoLevelSet==false)
                        {
                            mGateVoltageEnable.Enabled = true;
                            this.mGateInputSelector.Enabled = isPulseTop;
                            this.mGateLabel.Enabled = true;
                            this.mGateVoltageLevel.Enabled = isPulseTop;
                            // Setting Checked from code does not raise Click, so
                            // mGateVoltageEnable_Click does not run here.
                            this.mGateVoltageEnable.Checked = isPulseTop;
                            this.SetBeltaraDisplayValue(this.mGateVoltageLevel, BaseTopLevelValue);
                            sources = meas.Sources;

                            foreach (SourceChannel source in sources)
                            {
                             if (source.DisplayPrefix == "Vg")
                                    this.mGateInputSelector.CurrentButton = GetStringForSourceName(source.SourceName);
                            }
                            
                        }
                        else
                        {
                            mGateVoltageEnable.Enabled = false;
                            this.mGateInputSelector.Enabled = false;
                            this.mGateLabel.Enabled = false;
                            this.mGateVoltageLevel.Enabled = false;
                            this.mGateVoltageEnable.Checked = false;
                        }
                        IMeasurementManager mgr = PowerMeasurementManager.Instance;
                        // Sets the action buttons from whether the manager is already processing,
                        // so they also match a job that started before the window opened.
                        UpdateOnSourceAutoset(mgr.IsWorkerProcessing());
                    }
              finally {
                       isInitializingInProgress = false;
                     }
            }
        }


        /// <summary>
        /// Maps Ch1 to Ch4 to "Chan1" to "Chan4", and Ref and Math names to their enum names, for
        /// example Ref2 gives "Ref2". Any other value falls back to "Chan1". GetSourceNameForString
        /// accepts these strings back.
        /// </summary>
        private string GetStringForSourceName(SourceName sourceName)
        {
            string sourceString = "Chan1";

            switch (sourceName)
            {
                case SourceName.Ch1:
                    sourceString = "Chan1";
                    break;

                case SourceName.Ch2:
                    sourceString = "Chan2";
                    break;

                case SourceName.Ch3:
                    sourceString = "Chan3";
                    break;

                case SourceName.Ch4:
                    sourceString = "Chan4";
                    break;

                case SourceName.Ref1:
                case SourceName.Ref2:
                case SourceName.Ref3:
                case SourceName.Ref4:
                case SourceName.Math1:
                case SourceName.Math2:
                case SourceName.Math3:
                case SourceName.Math4:
                    sourceString = sourceName.ToString();
                    break;
            }

            return sourceString;
        }

        /// <summary>
        /// Finds the measurement by the chosen display name, loads it, then records the drop-down
        /// index in the manager. The index is stored even when the lookup returns null, which
        /// InitializeOCW ignores.
        /// </summary>
        private void selectMeasDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            IMeasurementManager mgr = PowerMeasurementManager.Instance;
            IMeasurement meas = mgr.GetMeasurement(p_strValue);
            this.InitializeOCW(meas);

            mgr.SelectedMeasurementIndex = (int)selectMeasDropDown.SelectedIndex;


        }

        /// <summary>
        /// Each action button forwards its PreRequisiteType to the manager. The WorkerStateChanged
        /// handler disables these buttons while the manager reports SourceAutoset.
        /// </summary>
        private void vertButton_Click(object sender, EventArgs e)
        {
            PerformPreRequisite(PreRequisiteType.VertAutoSet);
        }

        private void deGaussButton_Click(object sender, EventArgs e)
        {
           
            PerformPreRequisite(PreRequisiteType.DeGauss);
        }

        private void autoZeroButton_Click(object sender, EventArgs e)
        {
          PerformPreRequisite(PreRequisiteType.AutoZero);
        }

        private void horizButton_Click(object sender, EventArgs e)
        {
            PerformPreRequisite(PreRequisiteType.HorizontalAutoSet);
        }

        private void vertNHorizButton_Click(object sender, EventArgs e)
        {
            PerformPreRequisite(PreRequisiteType.VertNHorizAutoSet);
        }

        private void undoButton_Click(object sender, EventArgs e)
        {

            PerformPreRequisite(PreRequisiteType.UndoAutoSet);

        }

        /// <summary>
        /// Switches gate voltage on or off for the measurement. The Sources list changed here
        /// belongs to the manager's current measurement, while the VoltageGateEnable configuration
        /// is taken from meas.
        /// </summary>
        private void mGateVoltageEnable_Click(object sender, EventArgs e)
		{
			IMeasurement selectedMeas = PowerMeasurementManager.Instance.GetMeasurement();
			// Checking enables the level and selector, sets VoltageGateEnable true, appends a live
			// Ch3 source with prefix "Vg" and reports Vg=Ch3 to the manager.
			if (mGateVoltageEnable.Checked)
			{
				mGateVoltageLevel.Enabled = true;
				mGateInputSelector.Enabled = true;

				List<IConfiguration> configList = meas.MeasConfigurationData;

				PropertyInfo property = null;
				IConfiguration con = null;
				foreach (IConfiguration config in configList)
				{
					property = config.GetType().GetProperty("VoltageGateEnable");
					if (property != null)
					{
						con = config;
						break;
					}
				}

				if (property != null) con.SetProperty("VoltageGateEnable", true);
				selectedMeas.Sources.Add(new SourceChannel(SourceName.Ch3, "Vg", SourceChannelType.Live));
				PowerMeasurementManager.Instance.UpdateSourceConfig("Vg", "Ch3");
				// Enum.Parse turns "Ch3" into SourceName.Ch3, and GetStringForSourceName turns
				// that into the button string "Chan3".
				this.mGateInputSelector.CurrentButton = (string)GetStringForSourceName((SourceName)Enum.Parse(typeof(SourceName), "Ch3"));
			}
			else
			{
				mGateVoltageLevel.Enabled = false;
				mGateInputSelector.Enabled = false;
				// Unchecking removes the third entry of Sources, which is where the "Vg" source
				// added above sits when two sources come before it. The list must hold at least
				// three entries.
				selectedMeas.Sources.RemoveAt(2);
				List<IConfiguration> configList = meas.MeasConfigurationData;

				PropertyInfo property = null;
				IConfiguration con = null;

				foreach (IConfiguration config in configList)
				{
					property = config.GetType().GetProperty("VoltageGateEnable");
					if (property != null)
					{
						con = config;
						break;
					}
				}

				if (property != null) con.SetProperty("VoltageGateEnable", false);
				// SourceDisplayName must contain "Vg", because string.Remove throws when IndexOf
				// returns -1. Everything from the first "Vg" to the end is dropped, so "V I Vg"
				// becomes "V I ".
				int index = selectedMeas.SourceDisplayName.IndexOf("Vg");
				string measDataSelectedSourcesString = selectedMeas.SourceDisplayName.Remove(index);

				selectedMeas.SourceDisplayName = measDataSelectedSourcesString;                           
				// Both branches report Vg=Ch3 to the manager.
				PowerMeasurementManager.Instance.UpdateSourceConfig("Vg", "Ch3");
			}

		}

		private void applyAllButton_Click(object sender, EventArgs e)
		{
            // Runs ApplyLikeSources on a thread-pool task and returns at once. Its bool result and
            // any exception are not observed here.
            Task.Factory.StartNew<bool>(() => PowerMeasurementManager.Instance.ApplyLikeSources());
        }

        /// <summary>
        /// Exact, case-sensitive match. "ch1" or "Chan1 " give Undefined, while "Chan3" and "Ch3"
        /// both give Ch3. Ref and Math accept only the "RefN" and "MathN" forms.
        /// </summary>
        public SourceName GetSourceNameForString(string source)
        {
            // A blank or unrecognised string yields Undefined. Both the "ChN" and "ChanN"
            // spellings are accepted for channels.
            SourceName sourceName = SourceName.Undefined;

            if (!string.IsNullOrWhiteSpace(source))
            {
                switch (source)
                {
                    case "Ch1":
                    case "Chan1":
                        sourceName = SourceName.Ch1;
                        break;

                    case "Ch2":
                    case "Chan2":
                        sourceName = SourceName.Ch2;
                        break;

                    case "Ch3":
                    case "Chan3":
                        sourceName = SourceName.Ch3;
                        break;

                    case "Ch4":
                    case "Chan4":
                        sourceName = SourceName.Ch4;
                        break;

                    case "Ref1":
                        sourceName = SourceName.Ref1;
                        break;

                    case "Ref2":
                        sourceName = SourceName.Ref2;
                        break;

                    case "Ref3":
                        sourceName = SourceName.Ref3;
                        break;

                    case "Ref4":
                        sourceName = SourceName.Ref4;
                        break;

                    case "Math1":
                        sourceName = SourceName.Math1;
                        break;

                    case "Math2":
                        sourceName = SourceName.Math2;
                        break;

                    case "Math3":
                        sourceName = SourceName.Math3;
                        break;

                    case "Math4":
                        sourceName = SourceName.Math4;
                        break;
                }
            }

            return sourceName;
        }

        /// <summary>
        /// Calls the Common code with respect to the preRequisiteType passed
        /// </summary>
        /// <param name="preRequisiteType">PreReq Type Passed</param>
        private void PerformPreRequisite(PreRequisiteType preRequisiteType)
        {
            // All six action buttons reach the manager through this one call, with only the
            // PreRequisiteType differing.
            PowerMeasurementManager.Instance.ProcessMeasurements(preRequisiteType);
        }

    }
}
