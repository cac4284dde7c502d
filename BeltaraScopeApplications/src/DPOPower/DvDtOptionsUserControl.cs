/*
 * Configures the option panel for a measurement whose absolute levels are in volts. It fills the
 * reference level, hysteresis, reference-high and reference-low displays, and each pairs an
 * absolute display with a percentage one. Every display is prepared in the same order: Tag set to
 * its model, then range, coarse resolution, value and units, then the model's Process output as
 * text, the shared change handler, and min and max labels from the model limits. Absolute ranges
 * are wide: ±5990 V for levels and 0..3000 V for hysteresis. Reference-high and reference-low
 * values are read only when present, while the reference-level and hysteresis percentages are cast
 * unchecked.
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
    public class DvDtOptionsUserControl : OptionConfigWithRefHighAndLowUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs with the configuration before InitControls, so the inherited
        /// drop-down and settings are in place when this body runs.
        /// </summary>
        public DvDtOptionsUserControl(IConfiguration configuration) : base(configuration)
        {
            InitControls();
        }

        protected override void InitializeRefValues()
        {
            // These defaults use REF_HIGH_ABSOLUTE_10 where the amp-based panel uses
            // REF_HIGH_ABSOLUTE_5. The text is written directly, without model formatting or range
            // limits.
            m_RefHighPercentageBeltaraDisplay.UICurrentStringValue = REF_HIGH_PERCENTAGE_90.ToString();
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = REF_HIGH_ABSOLUTE_10.ToString();
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = REF_LOW_PERCENTAGE_10.ToString();
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = REF_LOW_ABSOLUTE_1.ToString();
        }

        private void InitControls()
        {
            // Always enable and make visible the drop down in DvDt
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            // Convert.ToString yields an empty string for a missing setting, so the visibility
            // handler never receives null.
            String unit = Convert.ToString(GetConfiguration("EdgeSourceUnit"));

            // The inherited handler decides from this unit string which of the absolute or
            // percentage displays are shown.
            this.HandleBeltaraDisplayVisibility(unit);
        }

        /// <summary>
        /// Process the reference level beltara display 
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            m_refLevelBeltaraDisplayAbs.Tag = mpkModelRefAbs;
            // The absolute reference level starts at a literal 5 V rather than a configured value,
            // within -5990..5990 with a 0.0001 coarse step.
            this.mpkModelRefAbs.Min = -5990;
            this.mpkModelRefAbs.Max = 5990;
            this.mpkModelRefAbs.CoarseResolution = 0.0001;
            this.mpkModelRefAbs.Value = 5;
            this.mpkModelRefAbs.Units = "V";
            this.mpkModelRefAbs.IsFineResolution = true;
            // The text comes from Process after value, units and resolution are in place. The
            // limit labels below are built from the same Min and Max, giving -5990 V and 5990 V.
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Min);
            m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Max);


            m_refLevelBeltaraDisplayPercent.Tag = mpkModelRefPercnt;
            this.mpkModelRefPercnt.Min = 1;
            this.mpkModelRefPercnt.Max = 99;
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            // This cast is unguarded: a missing RefLevelPercentage throws NullReferenceException,
            // and a value not boxed as double throws InvalidCastException.
            double refLevelPercentValue = (double)GetConfiguration("RefLevelPercentage");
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
            m_hysBeltaraDisplayAbs.Tag = mpkModelHysAbs;
            this.mpkModelHysAbs.Min = 0;
            // Absolute hysteresis allows 0..3000 V and always starts at 0.15 V. Only the
            // percentage side is configured.
            this.mpkModelHysAbs.Max = 3000;
            this.mpkModelHysAbs.CoarseResolution = 0.001;
            this.mpkModelHysAbs.Value = 0.15;
            this.mpkModelHysAbs.Units = "V";
            this.mpkModelHysAbs.IsFineResolution = true;
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_hysBeltaraDisplayAbs.MinValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);


            m_hysBeltaraDisplayPercent.Tag = mpkModelHysPercnt;
            this.mpkModelHysPercnt.Min = 1;
            this.mpkModelHysPercnt.Max = 50;
            this.mpkModelHysPercnt.CoarseResolution = 1;
            // Like the reference-level percentage, HysteresisValuePercentage is cast without a
            // null check, so it must exist as a boxed double.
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
            m_RefHighAbsoluteBeltaraDisplay.Tag = mpkModelRefHighAbs;
            this.mpkModelRefHighAbs.Min = -5990;
            this.mpkModelRefHighAbs.Max = 5990;
            this.mpkModelRefHighAbs.CoarseResolution = 0.001;

            // When the setting is missing, the model's Value is left untouched, so Process shows
            // whatever value the model already held. A present value must still be a boxed double
            // for the cast.
            Object RefHighAbs = (GetConfiguration("RefHighAbsoluteValue"));
            if (RefHighAbs != null)
            {
                double refHighValueAbs = (double)RefHighAbs;
                this.mpkModelRefHighAbs.Value = refHighValueAbs;
            }
            this.mpkModelRefHighAbs.Units = "V";
            this.mpkModelRefHighAbs.IsFineResolution = true;
            m_RefHighAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefHighAbs.Process();
            m_RefHighAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefHighAbsoluteBeltaraDisplay.MinValue = this.mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Min);
            m_RefHighAbsoluteBeltaraDisplay.MaxValue = this.mpkModelRefHighAbs.ConstructMinMaxWithUnits(mpkModelRefHighAbs.Max);

            this.m_RefHighPercentageBeltaraDisplay.Tag = mpkModelRefHighPercnt;
            this.mpkModelRefHighPercnt.Min = 1;
            this.mpkModelRefHighPercnt.Max = 99;
            this.mpkModelRefHighPercnt.CoarseResolution = 0.01;

            // The same guard applies here: with no stored RefHighPercentageValue, the percentage
            // model keeps its earlier Value and has no explicit fallback.
            Object RefHighValuePercent = (GetConfiguration("RefHighPercentageValue"));
            if (RefHighValuePercent != null)
            {
                double refHighValuePercent = (double)RefHighValuePercent;
                this.mpkModelRefHighPercnt.Value = refHighValuePercent;
            }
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
            m_RefLowAbsoluteBeltaraDisplay.Tag = mpkModelRefLowAbs;
            this.mpkModelRefLowAbs.Min = -5990;
            this.mpkModelRefLowAbs.Max = 5990;
            this.mpkModelRefLowAbs.CoarseResolution = 0.001;

            // A missing RefLowAbsoluteValue likewise leaves the absolute low model's existing
            // Value in place.
            Object RefLowValueAbs = (GetConfiguration("RefLowAbsoluteValue"));
            if (RefLowValueAbs != null)
            {
                double refLowValueAbs = (double)RefLowValueAbs;
                this.mpkModelRefLowAbs.Value = refLowValueAbs;
            }

            this.mpkModelRefLowAbs.Units = "V";
            this.mpkModelRefLowAbs.IsFineResolution = true;
            m_RefLowAbsoluteBeltaraDisplay.UICurrentStringValue = mpkModelRefLowAbs.Process();
            m_RefLowAbsoluteBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefLowAbsoluteBeltaraDisplay.MinValue = this.mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Min);
            m_RefLowAbsoluteBeltaraDisplay.MaxValue = this.mpkModelRefLowAbs.ConstructMinMaxWithUnits(mpkModelRefLowAbs.Max);

            m_RefLowPercentageBeltaraDisplay.Tag = mpkModelRefLowPercnt;
            this.mpkModelRefLowPercnt.Min = 1;
            this.mpkModelRefLowPercnt.Max = 99;
            this.mpkModelRefLowPercnt.CoarseResolution = 0.01;
            // Of the four guarded settings, only this one has an else branch, so its display has a
            // defined starting value even when absent. That fallback equals the model's Min.
            Object RefLowValuePercent = (GetConfiguration("RefLowPercentageValue"));
            if (RefLowValuePercent != null)
            {
                double refLowValuePercentage = (double)RefLowValuePercent;
                this.mpkModelRefLowPercnt.Value = refLowValuePercentage;
            }
            else
            {
                // Without a stored low percentage, the display starts at 1.
                this.mpkModelRefLowPercnt.Value = 1;
            }
            this.mpkModelRefLowPercnt.Units = "%";
            this.mpkModelRefLowPercnt.IsFineResolution = true;
            m_RefLowPercentageBeltaraDisplay.UICurrentStringValue = mpkModelRefLowPercnt.Process();
            m_RefLowPercentageBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            m_RefLowPercentageBeltaraDisplay.MinValue = this.mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Min);
            m_RefLowPercentageBeltaraDisplay.MaxValue = this.mpkModelRefLowPercnt.ConstructMinMaxWithUnits(mpkModelRefLowPercnt.Max);
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when disposing is true and a container exists.
            // base.Dispose is always called afterwards.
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
