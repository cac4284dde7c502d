/*
 * Manages the Ref High and Ref Low reference-level inputs of a power options panel. Each level has
 * an absolute (V) display and a percentage (%) display, and at most one pair is visible at a time.
 * Construction builds the four displays, gives each an MPKModel with its range and units stored in
 * the display's Tag, hides them all, then shows the pair that matches the stored edge source unit.
 * Edits go out through HandleBeltaraDisplayChangeValue, which writes the edited model's value to
 * the configuration under that display's key. Configuration changes come back through
 * HandlePropertyChanged, which redraws the matching display, switches the visible pair or passes
 * reference level, hysteresis and filter values to inherited setters.
 */
#region using

using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.ComponentModel;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Core.UICore.FrameWork;
using Zalrotor.Scope.Applications.AILClassLibrary;



#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// A Config measurement used commonly across all Power suite of applications. It adds
    /// Ref High and Ref Low BeltaraDisplays in absolute and percentage units.
    /// </summary>
    public class OptionConfigWithRefHighAndLowUserControl : OptionsUserControl
    {
        #region Protected Members

        /// <summary>
        /// One model per reference display. All four are created in InitRefControls and each is
        /// attached to its display's Tag, which is how HandleBeltaraDisplayChangeValue finds it.
        /// They stay null until then.
        /// </summary>
        protected MPKModel mpkModelRefHighAbs;
        protected MPKModel mpkModelRefHighPercnt;
        protected MPKModel mpkModelRefLowAbs;
        protected MPKModel mpkModelRefLowPercnt;

        /// <summary>
        /// Default reference levels of the derived panels, named by their values.
        /// </summary>
        protected const double REF_HIGH_PERCENTAGE_90 = 90;
        protected const double REF_HIGH_ABSOLUTE_5 = 5;
        protected const double REF_HIGH_ABSOLUTE_10 = 10;
        protected const double REF_LOW_PERCENTAGE_10 = 10;
        protected const double REF_LOW_ABSOLUTE_1 = 1;
        protected const double REF_ABSOLUTE_5 = 5;
        #endregion Protected Members

        #region Private Members

        /// <summary>
        /// This var is set after all the initialization are complete.
        /// </summary>
        private bool Initialized = false;

        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The percentage and absolute displays of one level sit at the same location, so the
        /// visibility methods show one of each pair and hide the other. Their Text values identify
        /// them in SetRefBeltaraDisplay, so they must stay distinct.
        /// </summary>
        protected BeltaraDisplay m_RefHighPercentageBeltaraDisplay;
        protected BeltaraDisplay m_RefHighAbsoluteBeltaraDisplay;
        protected BeltaraDisplay m_RefLowPercentageBeltaraDisplay;
        protected BeltaraDisplay m_RefLowAbsoluteBeltaraDisplay;
        protected BeltaraLine m_seperatingLine;

        #endregion

        #region Contructors

        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public OptionConfigWithRefHighAndLowUserControl()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OptionConfigWithRefHighAndLowUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // InitializeComponent has to run first, because every later step reads or changes the
            // displays it creates.
            InitializeComponent();
            // InitializeRefValues runs before InitRefControls creates the models, so an override
            // sees all four model fields still null.
            InitializeRefValues();
            InitRefControls();
            // Until this flag is set, HandlePropertyChanged hands every change to the base class
            // and leaves the reference displays alone.
            Initialized = true;
        }

        #endregion

        #region Measurement Specific Initializations

        private void InitRefControls()
        {
            // The models are created here, ahead of the Update...BeltaraDisplay calls, because
            // those calls set the models' ranges, attach them to the displays' Tag and read them
            // back.
            mpkModelRefHighAbs = new MPKModel();
            mpkModelRefHighPercnt = new MPKModel();
            mpkModelRefLowAbs = new MPKModel();
            mpkModelRefLowPercnt = new MPKModel();
            RefHighBeltaraDisplayInitialize();
            RefLowBeltaraDisplayInitialize();
            // All four displays are hidden only after their models are loaded. SetRefDefaults then
            // shows the pair for the stored unit, and if no unit is stored, all four stay hidden.
            SetRefHighBeltaraDisplayState();
            SetRefLowBeltaraDisplayState();
            SetRefDefaults();
        }

        /// <summary>
        /// Empty hook for derived panels. The constructor calls it after InitializeComponent and
        /// before the models exist.
        /// </summary>
        protected virtual void InitializeRefValues()
        {
        }
        #endregion

        #region BeltaraDisplay Control Specific Initializations

        /// <summary>
        /// InitializeRefBeltaraDisplay
        /// </summary>
        private void RefHighBeltaraDisplayInitialize()
        {
            // UpdateRefHighBeltaraDisplay is virtual, so during construction a derived override
            // runs here before the derived class's own constructor body has run.
            UpdateRefHighBeltaraDisplay();
        }

        private void RefLowBeltaraDisplayInitialize()
        {
            UpdateRefLowBeltaraDisplay();
        }

        private void SetRefHighBeltaraDisplayState()
        {
            m_RefHighPercentageBeltaraDisplay.Enabled = false;
            m_RefHighPercentageBeltaraDisplay.Visible = false;
            m_RefHighAbsoluteBeltaraDisplay.Enabled = false;
            m_RefHighAbsoluteBeltaraDisplay.Visible = false;
        }
        private void SetRefLowBeltaraDisplayState()
        {
            m_RefLowPercentageBeltaraDisplay.Enabled = false;
            m_RefLowPercentageBeltaraDisplay.Visible = false;
            m_RefLowAbsoluteBeltaraDisplay.Enabled = false;
            m_RefLowAbsoluteBeltaraDisplay.Visible = false;
        }
        private void SetRefDefaults()
        {
            object unit = GetConfiguration("EdgeSourceUnit");
            if (unit != null)
            {
                // The direct cast requires a stored unit to be a string.
                string unt = (string)unit;
                int inx = FindItemInDropDown(m_edgeSourceUnitsDropDown, unt);
                // Only the reference displays follow the stored unit here; the dropdown's selected
                // index is left as it is.
                HandleRefBeltaraDisplayVisibility(inx);
            }

            // Only the percentage values are reloaded here. The absolute values were already read
            // into their models in UpdateRefHighBeltaraDisplay and UpdateRefLowBeltaraDisplay.
            UpdateForPercent();
        }

        /// <summary>
        /// Shows the stored absolute values through their models. A key with no stored value leaves
        /// that display unchanged.
        /// </summary>
        private void UpdateForAbs()
        {

            object obj = GetConfiguration("RefHighAbsoluteValue");
            if (obj != null)
            {
                SetRefHighAbsoluteBeltaraDisplayValue(Convert.ToDouble(obj));
            }
            object lowObj = GetConfiguration("RefLowAbsoluteValue");
            if (lowObj != null)
            {
                SetRefLowAbsoluteBeltaraDisplayValue(Convert.ToDouble(lowObj));
            }
        }
        /// <summary>
        /// Works like UpdateForAbs, but for the two percentage keys.
        /// </summary>
        private void UpdateForPercent()
        {
            object obj = GetConfiguration("RefHighPercentageValue");
            if (obj != null)
            {
                SetRefHighPercentageBeltaraDisplayValue(Convert.ToDouble(obj));
            }
            object lowObj = GetConfiguration("RefLowPercentageValue");
            if (lowObj != null)
            {
                SetRefLowPercentageBeltaraDisplayValue(Convert.ToDouble(lowObj));
            }
        }

        protected void HandleRefBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // The sender is expected to be an BeltaraDisplay, because only the four reference
            // displays subscribe this handler.
            string title = (sender as BeltaraDisplay).Text;
            SetRefBeltaraDisplay(title);
        }
        /// <summary>
        /// Assigns the MPK knobs to the high and low reference tekdisplays of the touched unit.
        /// </summary>
        /// <param name="text"></param>
        private void SetRefBeltaraDisplay(string text)
        {
            MPKController mpkcontroller = MPKController.GetInstance();
            int owner = -1;
            int buddy = -1;

            // The percentage pair is tested first. A text that matches neither pair assigns
            // nothing, and owner and buddy stay at -1.
            if (m_RefHighPercentageBeltaraDisplay.Text.Equals(text) || m_RefLowPercentageBeltaraDisplay.Text.Equals(text))
            {
                // Whichever display of the pair was touched, Ref High always becomes owner index 0
                // and Ref Low buddy index 1, and each display's BuddyParamIndex names the other's
                // index. Example: touching Ref Low % gives high % index 0 with buddy 1, and low %
                // index 1 with buddy 0.
                owner = 0;
                buddy = 1;
                mpkcontroller.BuddyAvailable = true;
                mpkcontroller.KeyBoardNeeded = false;
                mpkcontroller.AssignOwner(m_RefHighPercentageBeltaraDisplay, owner);
                m_RefHighPercentageBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                m_RefHighPercentageBeltaraDisplay.BuddyParamIndex = buddy;
                mpkcontroller.AssignOwner(m_RefLowPercentageBeltaraDisplay, buddy);
                m_RefLowPercentageBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                m_RefLowPercentageBeltaraDisplay.BuddyParamIndex = owner;
            }
            else if (m_RefHighAbsoluteBeltaraDisplay.Text.Equals(text) || m_RefLowAbsoluteBeltaraDisplay.Text.Equals(text))
            {
                // Same cross-linked pairing, for the absolute displays.
                owner = 0;
                buddy = 1;
                mpkcontroller.BuddyAvailable = true;
                mpkcontroller.KeyBoardNeeded = false;
                mpkcontroller.AssignOwner(m_RefHighAbsoluteBeltaraDisplay, owner);
                m_RefHighAbsoluteBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                m_RefHighAbsoluteBeltaraDisplay.BuddyParamIndex = buddy;
                mpkcontroller.AssignOwner(m_RefLowAbsoluteBeltaraDisplay, buddy);
                m_RefLowAbsoluteBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                m_RefLowAbsoluteBeltaraDisplay.BuddyParamIndex = owner;
            }
        }
        /// <summary>
        /// The raw value goes through the model's ProcessValue, and the text it returns is what the
        /// display shows. The other three setters work the same way, each with its own model.
        /// </summary>
        protected void SetRefHighAbsoluteBeltaraDisplayValue(double refvalue)
        {
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefHighAbs.ProcessValue(refvalue);
        }

        protected void SetRefLowAbsoluteBeltaraDisplayValue(double refvalue)
        {
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefLowAbs.ProcessValue(refvalue);
        }

        protected void SetRefHighPercentageBeltaraDisplayValue(double refvalue)
        {
            m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefHighPercnt.ProcessValue(refvalue);
        }
        protected void SetRefLowPercentageBeltaraDisplayValue(double refvalue)
        {
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefLowPercnt.ProcessValue(refvalue);
        }

        /// <summary>
        /// Matches the unit text exactly, so case matters. After the base call, any other text
        /// leaves the reference displays as they were.
        /// </summary>
        protected void HandleRefBeltaraDisplayVisibility(string sourceUnit)
        {
            base.HandleBeltaraDisplayVisibility(sourceUnit);
            if (sourceUnit.ToString() == "Absolute")
            {
                DisableRefPercentageBeltaraDisplays();
                EnableRefAbsoluteBeltaraDisplays();
            }
            else if (sourceUnit.ToString() == "Percentage")
            {
                EnableRefPercentageBeltaraDisplays();
                DisableRefAbsoluteBeltaraDisplays();
            }
        }

        /// <summary>
        /// These four methods change Enabled and Visible together, so a hidden display does not
        /// stay enabled beneath the one that shares its location.
        /// </summary>
        protected void DisableRefPercentageBeltaraDisplays()
        {
            m_RefHighPercentageBeltaraDisplay.Enabled = false;
            m_RefHighPercentageBeltaraDisplay.Visible = false;

            m_RefLowPercentageBeltaraDisplay.Enabled = false;
            m_RefLowPercentageBeltaraDisplay.Visible = false;
        }

        protected void EnableRefPercentageBeltaraDisplays()
        {
            m_RefHighPercentageBeltaraDisplay.Enabled = true;
            m_RefHighPercentageBeltaraDisplay.Visible = true;

            m_RefLowPercentageBeltaraDisplay.Enabled = true;
            m_RefLowPercentageBeltaraDisplay.Visible = true;
        }

        protected void DisableRefAbsoluteBeltaraDisplays()
        {
            m_RefHighAbsoluteBeltaraDisplay.Enabled = false;
            m_RefHighAbsoluteBeltaraDisplay.Visible = false;

            m_RefLowAbsoluteBeltaraDisplay.Enabled = false;
            m_RefLowAbsoluteBeltaraDisplay.Visible = false;
        }

        protected void EnableRefAbsoluteBeltaraDisplays()
        {
            m_RefHighAbsoluteBeltaraDisplay.Enabled = true;
            m_RefHighAbsoluteBeltaraDisplay.Visible = true;

            m_RefLowAbsoluteBeltaraDisplay.Enabled = true;
            m_RefLowAbsoluteBeltaraDisplay.Visible = true;
        }

        protected virtual void UpdateRefHighBeltaraDisplay()
        {
            // The absolute range is 1 to 10 V with coarse steps of 0.001. The designer's MinValue
            // and MaxValue strings are replaced below with the model's formatted limits.
            mpkModelRefHighAbs.Min = 1;
            mpkModelRefHighAbs.Max = 10;
            mpkModelRefHighAbs.CoarseResolution = 0.001;
            mpkModelRefHighAbs.Units = "V";
            mpkModelRefHighAbs.IsFineResolution = true;
            // When no value is stored, the model keeps the Value it already had, and Process below
            // shows that value.
            object obj = GetConfiguration("RefHighAbsoluteValue");
            if (obj != null)
            {
                double val = Convert.ToDouble(obj);
                mpkModelRefHighAbs.Value = val;
            }
            m_RefHighAbsoluteBeltaraDisplay.MinValue = mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Min);
            m_RefHighAbsoluteBeltaraDisplay.MaxValue = mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Max);
            m_RefHighAbsoluteBeltaraDisplay.Tag = mpkModelRefHighAbs;
            // Each call of this method adds one more subscription, so calling it again would run
            // the handler once per call.
            m_RefHighAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefHighAbs.Process();

            // The percentage range is 1 to 90 % with coarse steps of 0.1.
            mpkModelRefHighPercnt.Min = 1;
            mpkModelRefHighPercnt.Max = 90;
            mpkModelRefHighPercnt.CoarseResolution = 0.1;
            mpkModelRefHighPercnt.Units = "%";
            mpkModelRefHighPercnt.IsFineResolution = true;
            object objpercent = GetConfiguration("RefHighPercentageValue");
            if (objpercent != null)
            {
                double val1 = Convert.ToDouble(objpercent);
                mpkModelRefHighPercnt.Value = val1;
            }
            m_RefHighPercentageBeltaraDisplay.MinValue = mpkModelRefHighPercnt.ConstructMinMaxWithUnits(mpkModelRefHighPercnt.Min);
            m_RefHighPercentageBeltaraDisplay.MaxValue = mpkModelRefHighPercnt.ConstructMinMaxWithUnits(mpkModelRefHighPercnt.Max);
            m_RefHighPercentageBeltaraDisplay.Tag = mpkModelRefHighPercnt;
            m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefHighPercnt.Process();
            m_RefHighPercentageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Mirrors UpdateRefHighBeltaraDisplay for the two low displays, with the same ranges,
        /// units and resolutions.
        /// </summary>
        protected virtual void UpdateRefLowBeltaraDisplay()
        {
            mpkModelRefLowAbs.Min = 1;
            mpkModelRefLowAbs.Max = 10;
            mpkModelRefLowAbs.CoarseResolution = 0.001;
            mpkModelRefLowAbs.Units = "V";
            mpkModelRefLowAbs.IsFineResolution = true;
            object obj = GetConfiguration("RefLowAbsoluteValue");
            if (obj != null)
            {
                double val = Convert.ToDouble(obj);
                mpkModelRefLowAbs.Value = val;
            }
            m_RefLowAbsoluteBeltaraDisplay.MinValue = mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Min);
            m_RefLowAbsoluteBeltaraDisplay.MaxValue = mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Max);
            m_RefLowAbsoluteBeltaraDisplay.Tag = mpkModelRefLowAbs;
            m_RefLowAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefLowAbs.Process();

            mpkModelRefLowPercnt.Min = 1;
            mpkModelRefLowPercnt.Max = 90;
            mpkModelRefLowPercnt.CoarseResolution = 0.1;
            mpkModelRefLowPercnt.Units = "%";
            mpkModelRefLowPercnt.IsFineResolution = true;
            object objpercent = GetConfiguration("RefLowPercentageValue");
            if (objpercent != null)
            {
                double val1 = Convert.ToDouble(objpercent);
                mpkModelRefLowPercnt.Value = val1;
            }
            m_RefLowPercentageBeltaraDisplay.MinValue = mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Min);
            m_RefLowPercentageBeltaraDisplay.MaxValue = mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Max);
            m_RefLowPercentageBeltaraDisplay.Tag = mpkModelRefLowPercnt;
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefLowPercnt.Process();
            m_RefLowPercentageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }
        #endregion

        #region Common Handlers

        /// <summary>
        /// Used when the unit changes in the configuration. An unknown unit that gives a negative
        /// index selects the first dropdown item, but the reference displays keep their state,
        /// because HandleRefBeltaraDisplayVisibility only acts on 0 and 1.
        /// </summary>
        protected void SetEdgeSourceUnitValueAcross(string unit)
        {
            int index = FindItemInDropDown(m_edgeSourceUnitsDropDown, unit);
            HandleRefBeltaraDisplayVisibility(index);
            m_edgeSourceUnitsDropDown.SelectedIndex = index > -1 ? index : 0;
        }
        #endregion

        #region Realtime Config Update
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Before construction finishes, changes go to the base class only. After that, the
            // base handler is not called at all, so this switch has to cover every property the
            // panel reacts to.
            if (!Initialized)
            {
                base.HandlePropertyChanged(sender, e);
                return;
            }
            string Id = e.PropertyName;
            // The value is read back from the measurement configuration instead of taken from the
            // event, and a null result skips every case.
            object obj = (mMeasurementConfiguration as IPropertyInfo).GetProperty(Id);
            if (obj != null)
            {
                switch (e.PropertyName)
                {
                    case "RefHighAbsoluteValue":
                        double HighAbsoluteVal = Convert.ToDouble(obj);
                        SetRefHighAbsoluteBeltaraDisplayValue(HighAbsoluteVal);
                        break;
                    case "RefHighPercentageValue":
                        double HighVal = Convert.ToDouble(obj);
                        SetRefHighPercentageBeltaraDisplayValue(HighVal);
                        break;
                    case "RefLowAbsoluteValue":
                        double LowAbsolute = Convert.ToDouble(obj);
                        SetRefLowAbsoluteBeltaraDisplayValue(LowAbsolute);
                        break;
                    case "RefLowPercentageValue":
                        double LowVal = Convert.ToDouble(obj);
                        SetRefLowPercentageBeltaraDisplayValue(LowVal);
                        break;
                    // A unit change also switches which reference pair is visible.
                    case "EdgeSourceUnit":
                        string unit = Convert.ToString(obj);
                        SetEdgeSourceUnitValueAcross(unit);
                        break;
                    // Reference level, hysteresis and filter properties go to inherited setters.
                    case "RefLevelAbsolute":
                        double refValAbs = Convert.ToDouble(obj);
                        SetRefBeltaraDisplayValueAbs(refValAbs);
                        break;
                    case "RefLevelPercentage":
                        double refValPer = Convert.ToDouble(obj);
                        SetRefBeltaraDisplayValuePercent(refValPer);
                        break;
                    case "HysteresisValuePercentage":
                        double hysValPer = Convert.ToDouble(obj);
                        SetHysBeltaraDisplayValuePercent(hysValPer);
                        break;
                    case "HysteresisValueAbsolute":
                        double hysValAbs = Convert.ToDouble(obj);
                        SetHysBeltaraDisplayValueAbs(hysValAbs);
                        break;
                    // FilterCurrent passes the property name, not the value read above.
                    case "FilterCurrent":
                        SetSignalConditionCheckBoxCheckBox(e.PropertyName);
                        break;
                    // Any other property is ignored.
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Private Method
        protected override void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {

            // The base handler runs first for every display; the code below only adds storing of
            // the four reference values.
            base.HandleBeltaraDisplayChangeValue(parent, objValue);
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string value = (string)objValue;


                // A display with no UIParamID, or an empty value text, stores nothing.
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && value.Length > 0)
                {
                    // The models are found through Tag, which was set in the
                    // Update...BeltaraDisplay methods. A display without a model attached writes
                    // nothing.
                    MPKModel model = (beltaraDisplay as Control).Tag as MPKModel;
                    string key = null;
                    double dblValue = 0;

                    if (model != null)
                    {
                        dblValue = Convert.ToDouble(model.Value);
                        // The stored number is the model's Value, not the text passed in. The key
                        // is chosen by the display's identity, so a display outside these four
                        // that carries a model in its Tag writes nothing here.
                        if (beltaraDisplay == m_RefHighPercentageBeltaraDisplay)
                        {
                            key = "RefHighPercentageValue";
                            SetConfiguration(key, dblValue);
                        }
                        else if (beltaraDisplay == m_RefHighAbsoluteBeltaraDisplay)
                        {
                            key = "RefHighAbsoluteValue";
                            SetConfiguration(key, dblValue);
                        }
                        else if (beltaraDisplay == m_RefLowPercentageBeltaraDisplay)
                        {
                            key = "RefLowPercentageValue";
                            SetConfiguration(key, dblValue);
                        }
                        else if (beltaraDisplay == m_RefLowAbsoluteBeltaraDisplay)
                        {
                            key = "RefLowAbsoluteValue";
                            SetConfiguration(key, dblValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// To handle the visibility of absolute and percentage tekdisplays
        /// </summary>
        /// <param name="index"></param>
        protected void HandleRefBeltaraDisplayVisibility(int index)
        {
            // Index 0 shows the percentage pair and index 1 the absolute pair. Any other index,
            // such as a negative one from a failed lookup, only runs the base call.
            base.HandleBeltaraDisplayVisibility(index);
            if (index == 0)
            {
                EnableRefPercentageBeltaraDisplays();
                DisableRefAbsoluteBeltaraDisplays();
            }
            else if (index == 1)
            {
                EnableRefAbsoluteBeltaraDisplays();
                DisableRefPercentageBeltaraDisplays();
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// UnsubscribeConfigChangedEvent runs whether or not disposing is true, and before the base
        /// class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnsubscribeConfigChangedEvent();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: creates the four reference displays and a vertical separator and adds
        /// them to the inherited mMainPanel. Both Ref High displays sit at (172, 10) on MPK1, and
        /// both Ref Low displays at (170, 75) on MPK2. The ranges and values set here are replaced
        /// once the models are loaded, and each display's mouse-down goes to
        /// HandleRefBeltaraDisplayOnDisplayMouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_RefHighPercentageBeltaraDisplay = new BeltaraDisplay();
            this.m_RefHighAbsoluteBeltaraDisplay = new BeltaraDisplay();
            this.m_RefLowPercentageBeltaraDisplay = new BeltaraDisplay();
            this.m_RefLowAbsoluteBeltaraDisplay = new BeltaraDisplay();
            this.m_seperatingLine = new BeltaraLine();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_RefHighPercentageBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_RefHighAbsoluteBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_RefLowPercentageBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_RefLowAbsoluteBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_seperatingLine);
            // 
            // m_RefHighPercentageBeltaraDisplay
            // 
            this.m_RefHighPercentageBeltaraDisplay.AppControl = true;
            this.m_RefHighPercentageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_RefHighPercentageBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_RefHighPercentageBeltaraDisplay.Caption = "Ref High";
            this.m_RefHighPercentageBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_RefHighPercentageBeltaraDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RefHighPercentageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_RefHighPercentageBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_RefHighPercentageBeltaraDisplay.Location = new System.Drawing.Point(172, 10);
            this.m_RefHighPercentageBeltaraDisplay.MaxValue = "90";
            this.m_RefHighPercentageBeltaraDisplay.MinValue = "1";
            this.m_RefHighPercentageBeltaraDisplay.MPKConnection = MPKConnectionType.MPK1;
            this.m_RefHighPercentageBeltaraDisplay.Name = "refHighBeltaraDisplay";
            this.m_RefHighPercentageBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.MPK;
            this.m_RefHighPercentageBeltaraDisplay.Size = new System.Drawing.Size(120, 50);
            this.m_RefHighPercentageBeltaraDisplay.TabIndex = 30;
            this.m_RefHighPercentageBeltaraDisplay.Text = "PWR:Config:Units:RefHighPer:BeltaraDisplay";
            this.m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = "90";
            this.m_RefHighPercentageBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleRefBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_RefHighAbsoluteBeltaraDisplay
            // 
            this.m_RefHighAbsoluteBeltaraDisplay.AppControl = true;
            this.m_RefHighAbsoluteBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_RefHighAbsoluteBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_RefHighAbsoluteBeltaraDisplay.Caption = "Ref High";
            this.m_RefHighAbsoluteBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_RefHighAbsoluteBeltaraDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RefHighAbsoluteBeltaraDisplay.IncDecButtonEnable = false;
            this.m_RefHighAbsoluteBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_RefHighAbsoluteBeltaraDisplay.Location = new System.Drawing.Point(172, 10);
            this.m_RefHighAbsoluteBeltaraDisplay.MaxValue = "10";
            this.m_RefHighAbsoluteBeltaraDisplay.MinValue = "1";
            this.m_RefHighAbsoluteBeltaraDisplay.MPKConnection = MPKConnectionType.MPK1;
            this.m_RefHighAbsoluteBeltaraDisplay.Name = "refHighBeltaraDisplay";
            this.m_RefHighAbsoluteBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.MPK;
            this.m_RefHighAbsoluteBeltaraDisplay.Size = new System.Drawing.Size(120, 50);
            this.m_RefHighAbsoluteBeltaraDisplay.TabIndex = 30;
            this.m_RefHighAbsoluteBeltaraDisplay.Text = "PWR:Config:Units:RefHighAbs:BeltaraDisplay";
            this.m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = "10";
            this.m_RefHighAbsoluteBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleRefBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_RefLowPercentageBeltaraDisplay
            // 
            this.m_RefLowPercentageBeltaraDisplay.AppControl = true;
            this.m_RefLowPercentageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_RefLowPercentageBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_RefLowPercentageBeltaraDisplay.Caption = "Ref Low";
            this.m_RefLowPercentageBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_RefLowPercentageBeltaraDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RefLowPercentageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_RefLowPercentageBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_RefLowPercentageBeltaraDisplay.Location = new System.Drawing.Point(170, 75);
            this.m_RefLowPercentageBeltaraDisplay.MaxValue = "90";
            this.m_RefLowPercentageBeltaraDisplay.MinValue = "1";
            this.m_RefLowPercentageBeltaraDisplay.MPKConnection = MPKConnectionType.MPK2;
            this.m_RefLowPercentageBeltaraDisplay.Name = "refLowBeltaraDisplay";
            this.m_RefLowPercentageBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.MPK;
            this.m_RefLowPercentageBeltaraDisplay.Size = new System.Drawing.Size(120, 50);
            this.m_RefLowPercentageBeltaraDisplay.TabIndex = 30;
            this.m_RefLowPercentageBeltaraDisplay.Text = "PWR:Config:Units:RefLowPer:BeltaraDisplay";
            this.m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = "1";
            this.m_RefLowPercentageBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleRefBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_RefLowAbsoluteBeltaraDisplay
            // 
            this.m_RefLowAbsoluteBeltaraDisplay.AppControl = true;
            this.m_RefLowAbsoluteBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_RefLowAbsoluteBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_RefLowAbsoluteBeltaraDisplay.Caption = "Ref Low";
            this.m_RefLowAbsoluteBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_RefLowAbsoluteBeltaraDisplay.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_RefLowAbsoluteBeltaraDisplay.IncDecButtonEnable = false;
            this.m_RefLowAbsoluteBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_RefLowAbsoluteBeltaraDisplay.Location = new System.Drawing.Point(170, 75);
            this.m_RefLowAbsoluteBeltaraDisplay.MaxValue = "10";
            this.m_RefLowAbsoluteBeltaraDisplay.MinValue = "1";
            this.m_RefLowAbsoluteBeltaraDisplay.MPKConnection = MPKConnectionType.MPK2;
            this.m_RefLowAbsoluteBeltaraDisplay.Name = "refLowBeltaraDisplay";
            this.m_RefLowAbsoluteBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.MPK;
            this.m_RefLowAbsoluteBeltaraDisplay.Size = new System.Drawing.Size(120, 50);
            this.m_RefLowAbsoluteBeltaraDisplay.TabIndex = 29;
            this.m_RefLowAbsoluteBeltaraDisplay.Text = "PWR:Config:Units:refLowAbs:BeltaraDisplay";
            this.m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = "1";
            this.m_RefLowAbsoluteBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleRefBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_seperatingLine
            // 
            this.m_seperatingLine.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_seperatingLine.LineDirection = EnumLineDirection.Vertical;
            this.m_seperatingLine.LineType = EnumLineType.Solid;
            this.m_seperatingLine.Location = new System.Drawing.Point(168, 21);
            this.m_seperatingLine.Name = "m_seperatingLine";
            this.m_seperatingLine.Size = new System.Drawing.Size(1, 190);
            this.m_seperatingLine.SQEName = "";
            this.m_seperatingLine.TabIndex = 31;
            // 
            // OptionConfigWithRefHighAndLowUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OptionConfigWithRefHighAndLowUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
