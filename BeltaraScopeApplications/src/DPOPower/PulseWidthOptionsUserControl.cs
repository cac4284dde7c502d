/*
 * Sets up the options panel for a pulse-width measurement on top of the shared options base. The
 * configuration constructor shows the edge-source units drop-down and hands the configured unit to
 * the base's visibility handler. Each override lets the base refresh and then applies fixed ranges
 * to the reference-level and hysteresis models. Only the reference-level override also reloads
 * values from the configuration before copying formatted text into the displays.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>Options for Pulse Width in the <see cref=" PWA " />.</summary>
    public class PulseWidthOptionsUserControl : OptionsUserControl
    {
        #region Class Constants
        /// <summary>Constant class component for <see cref=" PulseWidthOptionsUserControl " />.</summary>
        private const string CLASS_NAME = "PulseWidthOptionsUserControl";
        #endregion Class Constants

        #region constructors
        /// <summary>
        /// Initializes a new instance of the PulseWidthOptionsUserControl class.
        /// </summary>
        public PulseWidthOptionsUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PulseWidthOptionsUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public PulseWidthOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // Runs once the base constructor has built the controls and models this method uses.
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

            // EdgeSourceUnit is read as text and passed to the base method, which decides which of
            // the displays are visible.
            string selectedValue = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(selectedValue);
        }

        /// <summary>To Update RefLevelBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            base.UpdateRefLevelBeltaraDisplay();
            // The absolute reference level range is -5990 to 5990, and the percentage range is 1
            // to 99. The bounds go in before each Value.
            mpkModelRefAbs.Min = -5990d;
            mpkModelRefAbs.Max = 5990d;
            // Both configuration entries have to be boxed doubles, since the cast throws on null
            // or on a different boxed type.
            mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");
            mpkModelRefPercnt.Min = 1d;
            mpkModelRefPercnt.Max = 99d;
            mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // Then, update the actual Ref Level BeltaraDisplay
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            // Each display's MinValue and MaxValue are built from the model bounds set above, so
            // the two stay consistent.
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
            // The hysteresis limits are 0 to 3000 absolute and 1 to 50 percent. No Value is set
            // here, so each model keeps its current value.
            mpkModelHysAbs.Max = 3000d;
            mpkModelHysPercnt.Min = 1d;
            mpkModelHysPercnt.Max = 50d;

            // Then, update the actual Hys
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            // Both hysteresis displays are then filled with the processed value and the two
            // formatted bounds of their model.
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);
            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #endregion ClassMembers
    }
}
