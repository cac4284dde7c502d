/*
 * Sets up the inherited reference-level and hysteresis displays in volts. The constructor enables
 * the edge-source unit drop-down, passes the stored EdgeSourceUnit to the base visibility handler
 * and repositions the paired absolute and percent displays. The two Update overrides set each
 * MPKModel's range, resolution and units, seed its value from configuration when a value is
 * present, attach the model through Tag and subscribe the display to
 * HandleBeltaraDisplayChangeValue.
 */
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.CommonControls;
namespace Beltara.Scope.Applications.DPOPower
{
    public class InductanceOptionsUserControl : OptionsUserControl
    {
        private System.ComponentModel.IContainer components;
        public InductanceOptionsUserControl(IConfiguration config) : base(config)
        {
            InitControls();
        }
        private void InitControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;
            // Convert.ToString turns a missing (null) setting into an empty string, so the
            // visibility handler always receives a string.
            string configname = System.Convert.ToString(GetConfiguration("EdgeSourceUnit"));
            HandleBeltaraDisplayVisibility(configname);
            this.m_edgeSourceUnitsDropDown.Location = new System.Drawing.Point(23, 10);
            // Each absolute display and its percent counterpart share one position, so they
            // overlap in place.
            this.m_refLevelBeltaraDisplayAbs.Location = new System.Drawing.Point(5, 74);
            this.m_refLevelBeltaraDisplayPercent.Location = new System.Drawing.Point(5, 74);
            this.m_hysBeltaraDisplayAbs.Location = new System.Drawing.Point(6, 143);
            this.m_hysBeltaraDisplayPercent.Location = new System.Drawing.Point(6, 143);
        }
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            this.mpkModelRefAbs.Min = -5990.0;
            this.mpkModelRefAbs.Max = 5990.0;
            this.mpkModelRefAbs.CoarseResolution = 0.001;
            this.mpkModelRefAbs.Units = "V";
            this.mpkModelRefAbs.IsFineResolution = true;
            object o = GetConfiguration("RefLevelAbsolute");
            if (o != null)
            {
                double v = System.Convert.ToDouble(o);
                this.mpkModelRefAbs.Value = v;
            }
            this.m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Min);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Max);
            this.m_refLevelBeltaraDisplayAbs.Tag = this.mpkModelRefAbs;
            this.m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // Runs only after range, units and value are set, so the shown string reflects them.
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            this.mpkModelRefPercnt.Min = (double)(1.0);
            this.mpkModelRefPercnt.Max = (double)(99.0);
            this.mpkModelRefPercnt.CoarseResolution = (double)(0.1);
            mpkModelRefPercnt.Units = "%";
            mpkModelRefPercnt.IsFineResolution = true;
            // Percent level ranges from 1 to 99 in 0.1 steps; a missing setting keeps the model's
            // prior value.
            object refLevelPrcntConfig = GetConfiguration("RefLevelPercentage");
            if (refLevelPrcntConfig != null)
            {
                double refLevelPrcntConfigValue = System.Convert.ToDouble(refLevelPrcntConfig);
                this.mpkModelRefPercnt.Value = refLevelPrcntConfigValue;
            }
            this.m_refLevelBeltaraDisplayPercent.MinValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Min);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Max);
            this.m_refLevelBeltaraDisplayPercent.Tag = this.mpkModelRefPercnt;
            this.m_refLevelBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelRefPercnt.Process();
            this.m_refLevelBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }
        protected override void UpdateHysBeltaraDisplay()
        {
            this.m_hysBeltaraDisplayAbs.Tag = this.mpkModelHysAbs;
            this.mpkModelHysAbs.Min = (double)(0);
            this.mpkModelHysAbs.Max = 3000.0;
            this.mpkModelHysAbs.CoarseResolution = 0.01;
            this.mpkModelHysAbs.Value = 0.0;
            object hysConfig = GetConfiguration("HysteresisValueAbsolute");
            if (hysConfig != null)
            {
                double hysConfigValue = System.Convert.ToDouble(hysConfig);
                mpkModelHysAbs.Value = hysConfigValue;
            }
            mpkModelHysAbs.Units = "V";
            mpkModelHysAbs.IsFineResolution = true;
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            // Each call adds another subscription, so repeated calls would run the handler more
            // than once per edit.
            m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            // Percent hysteresis ranges from 1 to 50 in whole steps and is seeded from
            // HysteresisValuePercentage when present.
            mpkModelHysPercnt.Min = (double)(1.0);
            mpkModelHysPercnt.Max = (double)(50);
            mpkModelHysPercnt.CoarseResolution = (double)(1.0);
            mpkModelHysPercnt.Units = "%";
            mpkModelHysPercnt.IsFineResolution = true;
            object percentConfig = GetConfiguration("HysteresisValuePercentage");
            if (percentConfig != null)
            {
                double percentConfigValue = System.Convert.ToDouble(percentConfig);
                mpkModelHysPercnt.Value = percentConfigValue;
            }
            m_hysBeltaraDisplayPercent.MinValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Max);
            m_hysBeltaraDisplayPercent.Tag = this.mpkModelHysPercnt;
            m_hysBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }
        #region IDisposable Members
        /// <summary>
        /// components is never assigned and InitializeComponent is empty, so disposal reduces to
        /// the base call.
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
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
