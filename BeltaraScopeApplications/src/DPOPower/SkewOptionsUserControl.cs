/*
 * Sets up the options panel for a skew measurement on top of the shared options base. The
 * configuration constructor shows the edge-source units drop-down and passes the configured unit
 * to the base's visibility handler. Both overrides call the base refresh first. They then force
 * fixed ranges on the reference-level and hysteresis models and copy each model's formatted value
 * and bounds into its display.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>Options for skew in the <see cref=" PWA " />.</summary>
    public class SkewOptionsUserControl : OptionsUserControl
    {
        #region Class Constants
        /// <summary>Constant class component for <see cref=" SkewOptionsUserControl " />.</summary>
        private const string CLASS_NAME = "SkewOptionsUserControl";
        #endregion Class Constants

        #region constructors
        /// <summary>
        /// Initializes a new instance of the SkewOptionsUserControl class.
        /// </summary>
        public SkewOptionsUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SkewOptionsUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public SkewOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            // Runs after the base constructor, which has already created the controls used here.
            InitControls();
        }

        /// <summary>
        /// InitControls method.
        /// </summary>
        /// <returns>void.</returns>
        private void InitControls()
        {
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            // The configured EdgeSourceUnit is turned into a string for the base method that
            // controls which displays are visible.
            string selectedValue = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(selectedValue);
        }

        /// <summary>To Update RefLevelBeltaraDisplay.</summary>
        /// <returns>void.</returns>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            base.UpdateRefLevelBeltaraDisplay();
            // Reference level bounds are -5990 to 5990 absolute and 1 to 99 percent, set before
            // the configured values are applied.
            mpkModelRefAbs.Min = -5990d;
            mpkModelRefAbs.Max = 5990d;
            // This cast needs a boxed double stored under each name, and it throws for null or any
            // other type.
            mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");
            mpkModelRefPercnt.Min = 1d;
            mpkModelRefPercnt.Max = 99d;
            mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // Then, update the actual Ref Level BeltaraDisplay
            m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            // MinValue and MaxValue are derived from the model bounds, so each display always
            // reports the range set just above.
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
            // Hysteresis bounds become 0 to 3000 absolute and 1 to 50 percent. This method never
            // assigns Value, so the models keep the values they already hold.
            mpkModelHysAbs.Max = 3000d;

            mpkModelHysPercnt.Min = 1d;
            mpkModelHysPercnt.Max = 50d;

            // Then, update the actual Hys
            m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            // Each hysteresis display gets its model's processed value and both formatted limits.
            m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
            m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);

            m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
            m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
        }
        #endregion constructors
    }
}
