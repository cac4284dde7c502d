/*
 * Sets up the options panel for a duty-cycle measurement on top of the shared options base. The
 * configuration constructor shows the edge-source units drop-down and passes the configured unit
 * to the base's visibility handler. Both overrides let the base refresh first. They then put fixed
 * limits on the reference-level and hysteresis models and copy each model's formatted value and
 * limits into its display.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>Options for Duty Cycle in the <see cref=" PWA " />.</summary>
    public class DutyCycleOptionsUserControl : OptionsUserControl
    {
        #region Class Constants
        /// <summary>Constant class component for <see cref=" DutyCycleOptionsUserControl " />.</summary>
        private const string CLASS_NAME = "DutyCycleOptionsUserControl";
        #endregion Class Constants

        #region constructors
        /// <summary>
        /// Initializes a new instance of the DutyCycleOptionsUserControl class.
        /// </summary>
        public DutyCycleOptionsUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DutyCycleOptionsUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public DutyCycleOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // Runs after the base constructor, so the base's controls and models already exist
            // when they are touched here.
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

            // The configured unit is turned into a string and handed to the base method, which
            // decides which displays are shown.
            string selectedValue = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(selectedValue);
        }

        /// <summary>To Update RefLevelBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            base.UpdateRefLevelBeltaraDisplay();
            // The absolute reference level is limited to -5990 through 5990 and the percentage to
            // 1 through 99. Each pair of bounds is set before its Value is assigned.
            mpkModelRefAbs.Min = -5990d;
            mpkModelRefAbs.Max = 5990d;
            // These unboxing casts need the configuration to hold boxed doubles. Any other type
            // throws an InvalidCastException, and null throws a NullReferenceException.
            mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");
            mpkModelRefPercnt.Min = 1d;
            mpkModelRefPercnt.Max = 99d;
            mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // Then, update the actual Ref Level BeltaraDisplay
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            // ConstructMinMaxWithUnits formats each bound as text, so the display shows the limits
            // just set, for example 1 and 99 for the percentage.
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
            // Only the hysteresis bounds change here: 0 to 3000 absolute and 1 to 50 percent. No
            // configuration value is read, so the models keep the values they already hold.
            mpkModelHysAbs.Max = 3000d;
            mpkModelHysPercnt.Min = 1d;
            mpkModelHysPercnt.Max = 50d;

            // Then, update the actual Hys
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            // The absolute and percentage hysteresis displays each take the model's formatted
            // value plus its two formatted bounds.
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #endregion ClassMembers
    }
}
