/*
 * Options panel for frequency measurements that sets fixed entry ranges for the reference level
 * and the hysteresis on top of OptionsUserControl. The constructor enables and shows the
 * edge-source units drop-down, then passes the configured "EdgeSourceUnit" to the inherited
 * HandleBeltaraDisplayVisibility. Each of the two overrides sets up a pair of displays, one
 * absolute in volts and one in percent. For each display it fills a model with a range, a
 * resolution, a unit and the current configuration value, stores the model in the display's Tag,
 * and subscribes the shared HandleBeltaraDisplayChangeValue. The base class decides when the
 * overrides run.
 */
using System;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;
using System.ComponentModel;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
namespace Beltara.Scope.Applications.DPOPower
{
	/// <summary>
	/// FrequencyOptionsUserControl - This class initializes the Options ControlWindow for Frequency.
	/// </summary>
    public class FrequencyOptionsUserControl : OptionsUserControl
	{
        private const string CLASS_NAME = "FrequencyOptionsUserControl";
        private System.ComponentModel.IContainer components = null;
        #region Constructor

        /// <summary>
        /// FrequencyOptionsUserControl constructor
        /// </summary>
        /// <param name="configuration"></param>
        public FrequencyOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // The trace uses the runtime type name, so a subclass is logged under its own name.
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "ENTRY");
            InitControls();
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "EXIT");
        }
        #endregion

        #region InitControls
        /// <summary>
        /// InitControls
        /// </summary>
        private void InitControls()
        {
            this.m_edgeSourceUnitsDropDown.Enabled = true;
            this.m_edgeSourceUnitsDropDown.Visible = true;
            // The configured unit is turned into a string and handed to the base class's
            // visibility handling for the display pairs.
            string minMaxUnits = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(minMaxUnits);
        }

        /// <summary>
        /// UpdateRefLevelBeltaraDisplay
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            // Set up a BeltaraDisplay model.
            this.m_refLevelBeltaraDisplayAbs.Tag = this.mpkModelRefAbs;
            // The absolute reference level is limited to -5990 to 5990 V, with a coarse step of
            // 0.0001 V and fine resolution switched on.
            this.mpkModelRefAbs.Min = -5990;
            this.mpkModelRefAbs.Max = 5990;
            this.mpkModelRefAbs.CoarseResolution = 0.0001;
            // This unboxing cast needs a boxed double. A boxed int or other type throws
            // InvalidCastException, and null throws NullReferenceException.
            double mRefLevelAbs = (double)GetConfiguration("RefLevelAbsolute");
            this.mpkModelRefAbs.Value = mRefLevelAbs;
            this.mpkModelRefAbs.Units = "V";
            this.mpkModelRefAbs.IsFineResolution = true;
            // Value and Units are set before Process is called, so the text it returns reflects
            // both.
            this.m_refLevelBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelRefAbs.Process();
            // Each run of this override adds another subscription, so if it runs twice, every
            // change invokes the handler twice.
            this.m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
            // The limit texts come from the model's own Min and Max, so changing the range above
            // updates them too.
            this.m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Min);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Max);
            // Populate the percent model parameters and add the change handler to the BeltaraDisplay.
            this.m_refLevelBeltaraDisplayPercent.Tag = this.mpkModelRefPercnt;
            // The percent reference level runs from 1 to 99 in coarse steps of 0.1.
            this.mpkModelRefPercnt.Min = 1;
            this.mpkModelRefPercnt.Max = 99;
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            // Same unboxing rule: the configuration value must be a boxed double.
            double mRefLevelPercnt = (double)GetConfiguration("RefLevelPercentage");
            this.mpkModelRefPercnt.Value = mRefLevelPercnt;
            this.mpkModelRefPercnt.Units = "%";
            this.mpkModelRefPercnt.IsFineResolution = true;
            this.m_refLevelBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelRefPercnt.Process();
            this.m_refLevelBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
            this.m_refLevelBeltaraDisplayPercent.MinValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Min);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Max);
        }

        /// <summary>
        /// UpdateHysBeltaraDisplay
        /// </summary>
        protected override void UpdateHysBeltaraDisplay()
        {
            // Set up a BeltaraDisplay model.
            this.m_hysBeltaraDisplayAbs.Tag = this.mpkModelHysAbs;
            // The absolute hysteresis runs from 0 to 3000 V, with a coarse step of 0.001 V.
            this.mpkModelHysAbs.Min = 0;
            this.mpkModelHysAbs.Max = 3000;
            this.mpkModelHysAbs.CoarseResolution = 0.001;
            double mHysAbs = (double)GetConfiguration("HysteresisValueAbsolute");
            this.mpkModelHysAbs.Value = mHysAbs;
            this.mpkModelHysAbs.Units = "V";
            this.mpkModelHysAbs.IsFineResolution = true;
            this.m_hysBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelHysAbs.Process();
            this.m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayAbs.MinValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Min);
            this.m_hysBeltaraDisplayAbs.MaxValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Max);
            // Populate the percent model parameters and add the change handler to the BeltaraDisplay.
            this.m_hysBeltaraDisplayPercent.Tag = this.mpkModelHysPercnt;
            // The percent hysteresis is limited to 1 to 50 with a coarse step of 1, a narrower
            // range and coarser step than the percent reference level.
            this.mpkModelHysPercnt.Min = 1;
            this.mpkModelHysPercnt.Max = 50;
            this.mpkModelHysPercnt.CoarseResolution = 1;
            double mHysPer = (double)GetConfiguration("HysteresisValuePercentage");
            this.mpkModelHysPercnt.Value = mHysPer;
            this.mpkModelHysPercnt.Units = "%";
            this.mpkModelHysPercnt.IsFineResolution = true;
            this.m_hysBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelHysPercnt.Process();
            // All four displays share this one handler; the model stored in each display's Tag is
            // what sets them apart.
            this.m_hysBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayPercent.MinValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Min);
            this.m_hysBeltaraDisplayPercent.MaxValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Max);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, and base.Dispose always
            // follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region --- InitializeComponent ---

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion // --- InitializeComponent ---
        #endregion
    }
}
