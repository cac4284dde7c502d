namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;
    using Zalrotor.Scope.Applications.AILClassLibrary;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>
    /// The Options configuration panel User Control.
    /// </summary>
    /// <remarks>This is the panel with is needed for configuring the options being added for the default measurements on panel.</remarks>
    public class AmplitudeOptionsUserControl : OptionsUserControl
    {
        #region Private Constants and Variables

        /// <summary>
        /// The class name is used for DebugTracer
        /// </summary>
        private const string CLASS_NAME = "AmplitudeOptionsUserControl";

        #endregion Private Constants and Variables
    

        /// <summary>
        /// Initializes a new instance of the <see cref="AmplitudeOptionsUserControl"/> class. 
        /// </summary>
        public AmplitudeOptionsUserControl()
        {
 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AmplitudeOptionsUserControl"/> class. 
        /// </summary>
        /// <param name="configuration">
        /// The configuration that holds all measurement configuration/settings.
        /// </param>
        public AmplitudeOptionsUserControl(IConfiguration configuration)
            : base(configuration)
        {
            this.InitControls();
        }

        /// <summary>
        /// A method used to initialise all controls automatically shown.
        /// </summary>
        private void InitControls()
        {
            this.m_edgeSourceUnitsDropDown.Enabled = true;
            this.m_edgeSourceUnitsDropDown.Visible = true;
            string edgeSourceUnit = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            this.HandleBeltaraDisplayVisibility(edgeSourceUnit); 
        }

        /// <summary>
        /// A method used to update the reference level BeltaraDisplay, and firstly should call the corresponding method in basement class.
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay()
        {
            // The base class runs first, and its limits and values are then overwritten with this
            // measurement's ranges.
            base.UpdateRefLevelBeltaraDisplay();
            this.mpkModelRefAbs.Min = -5990;
            this.mpkModelRefAbs.Max = 5990;
            this.mpkModelRefAbs.CoarseResolution = 0.001;
            // The cast to double throws if the stored value is missing or is not a boxed double.
            this.mpkModelRefAbs.Value = (double)this.GetConfiguration("RefLevelAbsolute");

            // The percentage reference ranges from 1 to 99 in steps of 0.1, so it never reaches 0
            // or 100 percent.
            this.mpkModelRefPercnt.Min = 1;
            this.mpkModelRefPercnt.Max = 99;
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            this.mpkModelRefPercnt.Value = (double)this.GetConfiguration("RefLevelPercentage");

            // The display string and limits are rebuilt after the models change; otherwise the
            // display would keep the base class ranges.
            this.m_refLevelBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelRefAbs.Process();
            this.m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Min);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Max);

            this.m_refLevelBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelRefPercnt.Process();
            this.m_refLevelBeltaraDisplayPercent.MinValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Min);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Max);
        }

        /// <summary>
        /// A method used to update the HYS BeltaraDisplay.
        /// </summary>
        protected override void UpdateHysBeltaraDisplay()
        {
            // Firstly calls the corresponding method in basement class.
            base.UpdateHysBeltaraDisplay();

            // Only the ranges are changed here; the hysteresis values set by the base class are
            // kept.
            this.mpkModelHysAbs.Min = 0;
            this.mpkModelHysAbs.Max = 3000;
            this.mpkModelHysAbs.CoarseResolution = 0.01;

            // The percentage hysteresis ranges from 1 to 50 in steps of 0.1.
            this.mpkModelHysPercnt.Min = 1;
            this.mpkModelHysPercnt.Max = 50;
            this.mpkModelHysPercnt.CoarseResolution = 0.1;
           
            // Each model's value, minimum and maximum are pushed back to its display so the shown
            // text matches the new ranges.
            this.m_hysBeltaraDisplayAbs.UICurrentStringValue = this.mpkModelHysAbs.Process();
            this.m_hysBeltaraDisplayAbs.MinValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Min);
            this.m_hysBeltaraDisplayAbs.MaxValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Max);

            this.m_hysBeltaraDisplayPercent.UICurrentStringValue = this.mpkModelHysPercnt.Process();
            this.m_hysBeltaraDisplayPercent.MinValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Min);
            this.m_hysBeltaraDisplayPercent.MaxValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Max);
            
        }

    }
}
