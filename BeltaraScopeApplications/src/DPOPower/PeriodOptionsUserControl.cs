/*
 * Sets up the options panel for a period measurement on top of the shared options base. The
 * configuration constructor shows the edge-source units drop-down and passes the configured unit
 * to the base's visibility handler. The two overrides run the base refresh first. They then narrow
 * the reference-level and hysteresis models to fixed ranges and push each model's formatted value
 * and bounds into the matching display.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>Options for Period in the <see cref=" PWA " />.</summary>
    public class PeriodOptionsUserControl : OptionsUserControl
    {
        #region Class Constants
        /// <summary>Constant class component for <see cref=" PeriodOptionsUserControl " />.</summary>
        private const string CLASS_NAME = "PeriodOptionsUserControl";
        #endregion Class Constants

        #region constructors
        /// <summary>
        /// Initializes a new instance of the PeriodOptionsUserControl class.
        /// </summary>
        public PeriodOptionsUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PeriodOptionsUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public PeriodOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // Called after the base constructor has run, so the drop-down, models and displays
            // used here already exist.
            InitControls();
        }

        #endregion constructors

        #region ClassMembers
        /// <summary>
        /// InitControls method.
        /// </summary>
        /// <returns>void.</returns>
        private void InitControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            // The stored EdgeSourceUnit value is converted to a string and passed to the base
            // method, which chooses which displays are visible.
            string selectedValue = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(selectedValue);
        }

        /// <summary>To Update RefLevelBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            base.UpdateRefLevelBeltaraDisplay();
            // Fixed ranges are -5990 through 5990 for the absolute reference level and 1 through
            // 99 for the percentage. Bounds are assigned before each Value.
            mpkModelRefAbs.Min = -5990d;
            mpkModelRefAbs.Max = 5990d;
            // The configuration must hold boxed doubles under these names, because the unboxing
            // cast throws on null or on any other type.
            mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");
            mpkModelRefPercnt.Min = 1d;
            mpkModelRefPercnt.Max = 99d;
            mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // Then, update the actual Ref Level BeltaraDisplay
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            // The display's min and max text come from the model's own bounds, so changing Min or
            // Max above is enough to change what the display reports.
            m_refLevelBeltaraDisplayAbs.MinValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Min);
            m_refLevelBeltaraDisplayAbs.MaxValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Max);
            m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
            m_refLevelBeltaraDisplayPercent.MinValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Min);
            m_refLevelBeltaraDisplayPercent.MaxValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Max);
        }

        /// <summary>To Update HysBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateHysBeltaraDisplay()
        {
            base.UpdateHysBeltaraDisplay();

            // First update the HysteresisModels
            mpkModelHysAbs.Min = 0d;
            // Only the bounds are replaced, at 0 to 3000 absolute and 1 to 50 percent. Value is
            // not assigned here, so the models keep whatever they already hold.
            mpkModelHysAbs.Max = 3000d;
            mpkModelHysPercnt.Min = 1d;
            mpkModelHysPercnt.Max = 50d;

            // Then, update the actual Hys
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            // The absolute and percentage hysteresis displays each receive the processed value and
            // both formatted limits.
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);

            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #endregion ClassMembers
    }
}
