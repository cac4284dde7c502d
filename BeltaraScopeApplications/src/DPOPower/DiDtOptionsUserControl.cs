/*
 * Configures the option panel for a measurement whose absolute levels are in amps. It fills the
 * reference level, hysteresis, reference-high and reference-low displays, and each of these pairs
 * an absolute display with a percentage display. Every display is wired in the same order: its Tag
 * gets its model, the model gets a range, coarse resolution, value and units, and the model's
 * Process string becomes the display text. After that the shared HandleBeltaraDisplayChangeValue
 * handler is attached and min and max labels are built with ConstructMinMaxWithUnits. Absolute
 * values come from constants, except reference low; the percentages come from the configuration
 * given to the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Application.VISADriver;
using Beltara.Scope.DataAccess;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.UserInterface;


namespace Beltara.Scope.Applications.DPOPower
{
    public class DiDtOptionsUserControl : OptionConfigWithRefHighAndLowUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor receives the configuration and finishes first, so InitControls
        /// works on inherited controls and settings that the base has already set up.
        /// </summary>
        public DiDtOptionsUserControl(IConfiguration configuration) : base(configuration)
        {
            InitControls();
        }

        /// <summary>
        /// Writes default text into the four high/low displays directly from constants as plain
        /// ToString output, without the model ranges or Process formatting that the Update methods
        /// apply.
        /// </summary>
        protected override void InitializeRefValues()
        {
            m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = REF_HIGH_PERCENTAGE_90.ToString();
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = REF_HIGH_ABSOLUTE_5.ToString();
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = REF_LOW_PERCENTAGE_10.ToString();
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = REF_LOW_ABSOLUTE_1.ToString();
        }

        private void InitControls()
        {
            // Always enable and make visible the drop down in DiDt
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            // Convert.ToString turns a missing (null) setting into an empty string instead of
            // throwing, so the visibility handler always receives a string.
            String unit = Convert.ToString(GetConfiguration("EdgeSourceUnit"));

            // Hands the stored unit to the inherited handler, which decides which displays are
            // shown.
            this.HandleBeltaraDisplayVisibility(unit);
        }

        /// <summary>
        /// Process the reference level beltara display 
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            // The absolute reference level ignores the configuration and always starts at the
            // REF_ABSOLUTE_5 constant, within -99..99 amps with a 0.0001 coarse step.
            m_refLevelBeltaraDisplayAbs.Tag = mpkModelRefAbs;
            // Now reuse for amps
            this.mpkModelRefAbs.Min = -99;
            this.mpkModelRefAbs.Max = 99;
            this.mpkModelRefAbs.CoarseResolution = 0.0001;
            this.mpkModelRefAbs.Value = REF_ABSOLUTE_5;
            this.mpkModelRefAbs.Units = "Amp";
            this.mpkModelRefAbs.IsFineResolution = true;
            // Process is called only after range, resolution, value and units are set, and its
            // returned string becomes the display text.
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // The limits shown to the user are strings built from the model's numeric Min and Max,
            // here -99 and 99 with the Amp unit.
            m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Min);
            m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Max);


            m_refLevelBeltaraDisplayPercent.Tag = mpkModelRefPercnt;
            this.mpkModelRefPercnt.Min = 1;
            this.mpkModelRefPercnt.Max = 99;
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            // The unboxing cast needs the stored setting to be a boxed double. A null throws
            // NullReferenceException and a boxed int or float throws InvalidCastException. The
            // same holds for every other unguarded GetConfiguration cast in this class.
            double refLevelPercentValue= (double)GetConfiguration("RefLevelPercentage");
            this.mpkModelRefPercnt.Value = refLevelPercentValue;
            this.mpkModelRefPercnt.Units = "%";
            this.mpkModelRefPercnt.IsFineResolution = true;
            m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
            m_refLevelBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_refLevelBeltaraDisplayPercent.MinValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Min);
            m_refLevelBeltaraDisplayPercent.MaxValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Max);
        }


        /// <summary>
        /// Process the hysteresis beltara display
        /// </summary>
        protected override void UpdateHysBeltaraDisplay()
        {
            // Absolute hysteresis always starts at 0.15 amps within 0..50. Only the percentage
            // hysteresis is read from configuration.
            m_hysBeltaraDisplayAbs.Tag = mpkModelHysAbs;
            this.mpkModelHysAbs.Min = 0;
            this.mpkModelHysAbs.Max = 50;
            this.mpkModelHysAbs.CoarseResolution = 0.001;
            this.mpkModelHysAbs.Value = 0.15;
            this.mpkModelHysAbs.Units = "Amp";
            this.mpkModelHysAbs.IsFineResolution = true;
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_hysBeltaraDisplayAbs.MinValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);


            m_hysBeltaraDisplayPercent.Tag = mpkModelHysPercnt;
            this.mpkModelHysPercnt.Min = 1;
            this.mpkModelHysPercnt.Max = 50;
            // Percent hysteresis moves in whole-percent coarse steps between 1 and 50, unlike the
            // 0.1 and 0.01 steps of the reference percentages.
            this.mpkModelHysPercnt.CoarseResolution = 1;
            double hysValuePercentage = (double)GetConfiguration("HysteresisValuePercentage");
            this.mpkModelHysPercnt.Value = hysValuePercentage;
            this.mpkModelHysPercnt.Units = "%";
            this.mpkModelHysPercnt.IsFineResolution = true;
            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_hysBeltaraDisplayPercent.MinValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }


        /// <summary>
        /// Update the Ref High BeltaraDisplay Control
        /// </summary>
        protected override void UpdateRefHighBeltaraDisplay()
        {
            // Reference-high absolute starts at the REF_HIGH_ABSOLUTE_5 constant, the same one
            // InitializeRefValues writes. Its percentage partner is read from
            // RefHighPercentageValue.
            m_RefHighAbsoluteBeltaraDisplay.Tag = mpkModelRefHighAbs;
            this.mpkModelRefHighAbs.Min = -99;
            this.mpkModelRefHighAbs.Max = 99;
            this.mpkModelRefHighAbs.CoarseResolution = 0.001;
            this.mpkModelRefHighAbs.Value = REF_HIGH_ABSOLUTE_5;
            this.mpkModelRefHighAbs.Units = "Amp";
            this.mpkModelRefHighAbs.IsFineResolution = true;
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefHighAbs.Process();
            m_RefHighAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefHighAbsoluteBeltaraDisplay.MinValue = this.mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Min);
            m_RefHighAbsoluteBeltaraDisplay.MaxValue = this.mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Max);

            this.m_RefHighPercentageBeltaraDisplay.Tag = mpkModelRefHighPercnt;
            this.mpkModelRefHighPercnt.Min = 1;
            this.mpkModelRefHighPercnt.Max = 99;
            // Reference-high and reference-low percentages use a 0.01 coarse step, finer than the
            // 0.1 step of the reference-level percentage.
            this.mpkModelRefHighPercnt.CoarseResolution = 0.01;
            double refHighValuePercentage = (double)GetConfiguration("RefHighPercentageValue");
            this.mpkModelRefHighPercnt.Value = refHighValuePercentage;
            this.mpkModelRefHighPercnt.Units = "%";
            this.mpkModelRefHighPercnt.IsFineResolution = true;
            m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefHighPercnt.Process();
            m_RefHighPercentageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefHighPercentageBeltaraDisplay.MinValue = this.mpkModelRefHighPercnt.ConstructMinMaxWithUnits(mpkModelRefHighPercnt.Min);
            m_RefHighPercentageBeltaraDisplay.MaxValue = this.mpkModelRefHighPercnt.ConstructMinMaxWithUnits(mpkModelRefHighPercnt.Max);
        }
        /// <summary>
        /// Update the Ref Low BeltaraDisplay Control
        /// </summary>
        protected override void UpdateRefLowBeltaraDisplay()
        {
            // Unlike reference high, the reference-low absolute value comes from
            // RefLowAbsoluteValue in the configuration with no null check, so that setting must
            // exist as a boxed double.
            m_RefLowAbsoluteBeltaraDisplay.Tag = mpkModelRefLowAbs;
            this.mpkModelRefLowAbs.Min = -99;
            this.mpkModelRefLowAbs.Max = 99;
            this.mpkModelRefLowAbs.CoarseResolution = 0.001;
            double refLowValueAbsolute = (double)GetConfiguration("RefLowAbsoluteValue");
            this.mpkModelRefLowAbs.Value = refLowValueAbsolute;
            this.mpkModelRefLowAbs.Units = "Amp";
            this.mpkModelRefLowAbs.IsFineResolution = true;
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefLowAbs.Process();
            m_RefLowAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefLowAbsoluteBeltaraDisplay.MinValue = this.mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Min);
            m_RefLowAbsoluteBeltaraDisplay.MaxValue = this.mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Max);

            m_RefLowPercentageBeltaraDisplay.Tag = mpkModelRefLowPercnt;
            this.mpkModelRefLowPercnt.Min = 1;
            this.mpkModelRefLowPercnt.Max = 99;
            this.mpkModelRefLowPercnt.CoarseResolution = 0.01;
            // Like the other percentage settings, RefLowPercentageValue must be present and stored
            // as a double, or the cast throws before the display is filled.
            double refLowValuePercentage = (double)GetConfiguration("RefLowPercentageValue");
            this.mpkModelRefLowPercnt.Value = refLowValuePercentage;
            this.mpkModelRefLowPercnt.Units = "%";
            this.mpkModelRefLowPercnt.IsFineResolution = true;
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefLowPercnt.Process();
            m_RefLowPercentageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefLowPercentageBeltaraDisplay.MinValue = this.mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Min);
            m_RefLowPercentageBeltaraDisplay.MaxValue = this.mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Max);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal (disposing true) and only when
            // one exists. base.Dispose runs in every case, so the inherited controls are released
            // as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CB Code Region
        private void InitializeComponent() { }
        #endregion
    }
}
