/*
 * Edits an expected in-rush current peak in amps, alongside the reference-level and hysteresis
 * displays inherited from OptionsUserControl. Each numeric display is paired with an MPKModel
 * stored in its Tag, which holds the range, resolution and units and formats the shown string.
 * Edits flow from a display's ChangeValue event through HandleBeltaraDisplayChangeValue into
 * SetConfiguration. Configuration change notifications flow back through HandlePropertyChanged
 * into the display setters. Clicking the peak display hands the shared MPKController to it, and
 * the Initialized flag keeps notifications on the base handler until the constructor finishes.
 */
using System.ComponentModel;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;
namespace Beltara.Scope.Applications.DPOPower
{
    public class InRushCurrentUserControl : OptionsUserControl
    {
        private const string InRushCurrentPropertyName = "ExpInRushCurrent";
        /// <summary>
        /// Range and formatting model for the peak display; it is also placed in that display's
        /// Tag, which is how HandleBeltaraDisplayChangeValue finds and reads it.
        /// </summary>
        protected MPKModel mpkModelInRushCurr;
        /// <summary>
        /// Field initializers run before the base constructor, so this is already false while
        /// OptionsUserControl constructs and becomes true only at the end of this constructor.
        /// </summary>
        bool Initialized = false;
        private System.ComponentModel.IContainer components;
        private BeltaraDisplay m_ExpInRushCurrentBeltaraDisplay;
        public InRushCurrentUserControl(IConfiguration configutration)
            : base(configutration)
        {
            InitializeComponent();
            // Must come before InRushCurrBeltaraDisplayInitialize, whose
            // UpdateInRushCurrBeltaraDisplay dereferences this model; reversing them throws
            // NullReferenceException.
            mpkModelInRushCurr = new MPKModel();
            InRushCurrBeltaraDisplayInitialize();
            SetInRushCurrentDefaults();
            Initialized = true;
            // These positions replace the designer layout; each absolute display shares a spot
            // with its percent counterpart, so the two stack in the same place.
            m_ExpInRushCurrentBeltaraDisplay.Location = new System.Drawing.Point(3, 11);
            m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(125, 10);
            m_refLevelBeltaraDisplayAbs.Location = new System.Drawing.Point(108, 78);
            m_refLevelBeltaraDisplayPercent.Location = new System.Drawing.Point(108, 78);
            m_hysBeltaraDisplayAbs.Location = new System.Drawing.Point(108, 145);
            m_hysBeltaraDisplayPercent.Location = new System.Drawing.Point(108, 145);
        }
        private void InRushCurrBeltaraDisplayInitialize()
        {
            UpdateInRushCurrBeltaraDisplay();
            this.m_edgeSourceUnitsDropDown.Enabled = true;
            this.m_edgeSourceUnitsDropDown.Visible = true;
            EnablePercentageBeltaraDisplays();
            DisableAbsBeltaraDisplays();
        }
        private void SetInRushCurrentDefaults()
        {
            object objInRushCurrentBtnConfig = GetConfiguration(InRushCurrentPropertyName);
            if (objInRushCurrentBtnConfig != null)
            {
                SetInRushCurrBeltaraDisplay(System.Convert.ToDouble(objInRushCurrentBtnConfig));
            }
        }
        protected void HandlePeakBeltaraDisplayOnDisplayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BeltaraDisplay pObjBeltaraDisplay = sender as BeltaraDisplay;
            if (pObjBeltaraDisplay != null)
            {
                // Text holds the designer-assigned identifier string, not the caption, and it is
                // what SetPeakBeltaraDisplay matches against.
                string sBeltaraDisplayTitle = pObjBeltaraDisplay.Text;
                SetPeakBeltaraDisplay(sBeltaraDisplayTitle);
            }
        }
        private void SetPeakBeltaraDisplay(string text)
        {
            MPKController mpkcontroll = MPKController.GetInstance();
            int mpkindex = -1;
            int btnindex = -1;
            // Only the peak display matches; any other text leaves the controller untouched, and
            // the -1 defaults are never used.
            if (this.m_ExpInRushCurrentBeltaraDisplay.Text.Equals(text))
            {
                mpkindex = 0;
                btnindex = 1;
                // Gives the shared MPKController singleton to this display at slot 0 and binds the
                // display's buddy parameter at index 1.
                mpkcontroll.BuddyAvailable = true;
                mpkcontroll.KeyBoardNeeded = false;
                mpkcontroll.AssignOwner(this.m_ExpInRushCurrentBeltaraDisplay, mpkindex);
                this.m_ExpInRushCurrentBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                this.m_ExpInRushCurrentBeltaraDisplay.BuddyParamIndex = btnindex;
            }
        }
        /// <summary>
        /// Caps absolute hysteresis just below the value stored under propertyName. Example: a
        /// stored 5.0 gives Max 4.999; a stored hysteresis of 6.0 is then clamped to 4.999 on the
        /// model and the display, while the configuration keeps 6.0. Both reads are unboxing casts,
        /// so each value must be a boxed double.
        /// </summary>
        protected void SetHysteresisMaxAbs(string propertyName)
        {
            double configValue = (double)(GetConfiguration(propertyName));
            mpkModelHysAbs.Max = configValue - (double)0.001;
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            double hys = (double)(GetConfiguration("HysteresisValueAbsolute"));
            if (hys > configValue - 0.001)
            {
                mpkModelHysAbs.Value = configValue - 0.001;
                m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            }
        }
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // During construction every notification goes to the base handler; afterwards the base
            // is never called, so names missing from the switch below are ignored.
            if (!Initialized)
            {
                base.HandlePropertyChanged(sender, e);
                return;
            }
            string sPropertyName = e.PropertyName;
            object getPropValue = mMeasurementConfiguration.GetProperty(sPropertyName);
            // Null values are dropped, leaving the displays unchanged.
            if (getPropValue != null)
            {
                switch (sPropertyName)
                {
                    case InRushCurrentPropertyName:
                        double dblInRushCurrentConfigValue = System.Convert.ToDouble(getPropValue);
                        SetInRushCurrBeltaraDisplay(dblInRushCurrentConfigValue);
                        break;
                    case "EdgeSourceUnit":
                        string configValue = System.Convert.ToString(getPropValue);
                        SetEdgeSourceUnitValue(configValue);
                        break;
                    case "RefLevelAbsolute":
                        double dblRefLevelAbsoluteConfigValue = System.Convert.ToDouble(getPropValue);
                        SetRefBeltaraDisplayValueAbs(dblRefLevelAbsoluteConfigValue);
                        break;
                    case "RefLevelPercentage":
                        double dblRefLevelPercentageConfigValue = System.Convert.ToDouble(getPropValue);
                        SetRefBeltaraDisplayValuePercent(dblRefLevelPercentageConfigValue);
                        break;
                    case "HysteresisValuePercentage":
                        double dblHysteresisPercentageConfigValue = System.Convert.ToDouble(getPropValue);
                        SetHysBeltaraDisplayValuePercent(dblHysteresisPercentageConfigValue);
                        break;
                    case "HysteresisValueAbsolute":
                        double dblHysteresisAbsoluteConfigValue = System.Convert.ToDouble(getPropValue);
                        SetHysBeltaraDisplayValueAbs(dblHysteresisAbsoluteConfigValue);
                        break;
                }
            }
        }
       
        protected override void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // The base handler runs first for every display; this override only adds the write for
            // the peak display.
            base.HandleBeltaraDisplayChangeValue(parent, objValue);
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)(parent);
                // objValue must be a string or the cast throws; an empty string or a display
                // without a UIParamID writes nothing.
                string str = (string)objValue;
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && str.Length > 0)
                {
                    MPKModel mpkModel = beltaraDisplay.Tag as MPKModel;
                    string configName = null;
                    double strMpkValue = (double)0;
                    if (mpkModel != null)
                    {
                        if (beltaraDisplay == m_ExpInRushCurrentBeltaraDisplay)
                        {
                            // The number written is the model's Value, not the edited string,
                            // which only gates the write.
                            strMpkValue = System.Convert.ToDouble(mpkModel.Value);
                            configName = InRushCurrentPropertyName;
                        }

                        // Reference and hysteresis displays arrive here with configName still
                        // null, so this override writes nothing for them.
                        if (configName != null)
                        {
                            // raise set property event
                            SetConfiguration(configName, strMpkValue);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Each call adds another ChangeValue subscription, so in this class it runs once, through
        /// InRushCurrBeltaraDisplayInitialize. The range is -100 to 100 A in 0.01 coarse steps.
        /// </summary>
        protected virtual void UpdateInRushCurrBeltaraDisplay()
        {
            this.m_ExpInRushCurrentBeltaraDisplay.Tag = mpkModelInRushCurr;
            this.mpkModelInRushCurr.Min = (double)(-100.0);
            this.mpkModelInRushCurr.Max = (double)(100.0);
            this.mpkModelInRushCurr.CoarseResolution = 0.01;
            // Unboxing cast: the stored value must be a boxed double, otherwise this throws.
            double dblPeakConfig = (double)(GetConfiguration(InRushCurrentPropertyName));
            this.mpkModelInRushCurr.Value = dblPeakConfig;
            this.mpkModelInRushCurr.Units = "Amp";
            this.mpkModelInRushCurr.IsFineResolution = true;
            // Process runs after Min, Max, Value and Units are set, so the shown string reflects
            // all of them.
            this.m_ExpInRushCurrentBeltaraDisplay.UICurrentStringValue = mpkModelInRushCurr.Process();
            this.m_ExpInRushCurrentBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_ExpInRushCurrentBeltaraDisplay.MinValue = this.mpkModelInRushCurr.ConstructMinMaxWithUnits(this.mpkModelInRushCurr.Min);
            this.m_ExpInRushCurrentBeltaraDisplay.MaxValue = this.mpkModelInRushCurr.ConstructMinMaxWithUnits(this.mpkModelInRushCurr.Max);
        }
        protected void SetInRushCurrBeltaraDisplay(double value)
        {
            // Formats value with the peak model and shows it; used both for the stored default and
            // for later notifications.
            m_ExpInRushCurrentBeltaraDisplay.UICurrentStringValue = mpkModelInRushCurr.ProcessValue(value);
        }
        /// <summary>
        /// The absolute reference level starts at a fixed 1 A within ±100 A and reads no
        /// configuration. The percent level ranges from 1 to 99 in 0.1 steps and starts from the
        /// stored RefLevelPercentage, which must be a boxed double.
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            this.m_refLevelBeltaraDisplayAbs.Tag = this.mpkModelRefAbs;
            this.mpkModelRefAbs.Min = (double)(-100);
            this.mpkModelRefAbs.Max = (double)(100);
            this.mpkModelRefAbs.CoarseResolution = 0.001;
            this.mpkModelRefAbs.Value = (double)(1);
            this.mpkModelRefAbs.Units = "Amp";
            this.mpkModelRefAbs.IsFineResolution = true;
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            this.m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Min);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Max);
            this.m_refLevelBeltaraDisplayPercent.Tag = this.mpkModelRefPercnt;
            this.mpkModelRefPercnt.Min = (double)(1);
            this.mpkModelRefPercnt.Max = (double)(99);
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            double refLevelPrcntConfigValue = (double)GetConfiguration("RefLevelPercentage");
            this.mpkModelRefPercnt.Value = refLevelPrcntConfigValue;
            this.mpkModelRefPercnt.Units = "%";
            this.mpkModelRefPercnt.IsFineResolution = true;
            m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
            this.m_refLevelBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_refLevelBeltaraDisplayPercent.MinValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Min);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Max);
        }
        /// <summary>
        /// Absolute hysteresis starts at 0 within 0 to 100 A and ignores configuration. Percent
        /// hysteresis ranges from 1 to 50 in whole steps and starts from the stored
        /// HysteresisValuePercentage, which must be a boxed double.
        /// </summary>
        protected override void UpdateHysBeltaraDisplay()
        {
            this.m_hysBeltaraDisplayAbs.Tag = this.mpkModelHysAbs;
            this.mpkModelHysAbs.Min = (double)(0);
            this.mpkModelHysAbs.Max = (double)(100);
            this.mpkModelHysAbs.CoarseResolution = 0.001;
            this.mpkModelHysAbs.Value = (double)(0);
            this.mpkModelHysAbs.Units = "Amp";
            this.mpkModelHysAbs.IsFineResolution = true;
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            this.m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            this.m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            this.m_hysBeltaraDisplayPercent.Tag = this.mpkModelHysPercnt;
            this.mpkModelHysPercnt.Min = (double)(1);
            this.mpkModelHysPercnt.Max = (double)(50);
            this.mpkModelHysPercnt.CoarseResolution = (double)(1.0);
            double percentConfig = (double)GetConfiguration("HysteresisValuePercentage");
            this.mpkModelHysPercnt.Value = percentConfig;
            this.mpkModelHysPercnt.Units = "%";
            this.mpkModelHysPercnt.IsFineResolution = true;
            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            this.m_hysBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            this.m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #region IDisposable Members
        /// <summary>
        /// components is never assigned, so disposal passes straight to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Creates the peak display and wires its mouse-down to the MPK handoff; the constructor
        /// and UpdateInRushCurrBeltaraDisplay replace the range, value and location set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ExpInRushCurrentBeltaraDisplay = new BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mMainPanel.Controls.Add(this.m_ExpInRushCurrentBeltaraDisplay);
            this.m_ExpInRushCurrentBeltaraDisplay.AppControl = true;
            this.m_ExpInRushCurrentBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_ExpInRushCurrentBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_ExpInRushCurrentBeltaraDisplay.Caption = "Peak (Amps)";
            this.m_ExpInRushCurrentBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_ExpInRushCurrentBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ExpInRushCurrentBeltaraDisplay.IncDecButtonEnable = false;
            this.m_ExpInRushCurrentBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_ExpInRushCurrentBeltaraDisplay.Location = new System.Drawing.Point(30, 80);
            this.m_ExpInRushCurrentBeltaraDisplay.MaxValue = (100.0).ToString();
            this.m_ExpInRushCurrentBeltaraDisplay.MinValue = (-100.0).ToString();
            this.m_ExpInRushCurrentBeltaraDisplay.MPKConnection = MPKConnectionType.Buddy;
            this.m_ExpInRushCurrentBeltaraDisplay.Name = "ExpInRushCurrentBeltaraDisplay";
            this.m_ExpInRushCurrentBeltaraDisplay.Size = new System.Drawing.Size(122, 50);
            this.m_ExpInRushCurrentBeltaraDisplay.TabIndex = 15;
            this.m_ExpInRushCurrentBeltaraDisplay.Text = "PWR:Config:InRushCurrent:ExpectedInRushCurrent:BeltaraDisplay";
            this.m_ExpInRushCurrentBeltaraDisplay.UICurrentStringValue = (1.0).ToString();
            this.m_ExpInRushCurrentBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandlePeakBeltaraDisplayOnDisplayMouseDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InRushCurrentUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
