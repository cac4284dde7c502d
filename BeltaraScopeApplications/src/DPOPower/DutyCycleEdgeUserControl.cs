/*
 * Builds the edge panel for a duty-cycle measurement. The configuration constructor turns on the
 * base's edge-type and polarity button pads and adds a thin vertical line between them. It then
 * moves both pads and the line to fixed spots. The parameterless constructor adds none of this,
 * and the line has to be created before the constructor can reposition it.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>Edge for Duty Cycle in the <see cref=" PWA " />.</summary>
    public class DutyCycleEdgeUserControl : EdgeUserControl
    {
        #region Instance Members
        /// <summary>
        /// Vertical divider line. Only the constructor that takes a configuration assigns it, so it
        /// stays null when the parameterless constructor is used.
        /// </summary>
        private BeltaraLine beltaraLine1;
        #endregion
        #region Class Constants
        /// <summary>Constant class component for <see cref=" DutyCycleEdgeUserControl " />.</summary>
        private const string CLASS_NAME = "DutyCycleEdgeUserControl";
        #endregion Class Constants

        #region constructors
        /// <summary>
        /// Initializes a new instance of the DutyCycleEdgeUserControl class.
        /// </summary>
        public DutyCycleEdgeUserControl()
        {
        }
        
        /// <summary>
        /// Initializes the Beltara Line Object.
        /// </summary>
        private void IntitializeBeltaraLine()
        {
            // The line is created and added to the base's main panel before its properties are
            // set. The location and size set below are later overwritten by the configuration
            // constructor.
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mMainPanel.Controls.Add(this.beltaraLine1);

            // White (255, 255, 255), drawn as a solid vertical line.
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SolidLine;
            this.beltaraLine1.Location = new System.Drawing.Point(220, 50);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 110);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 54;
        }

        /// <summary>
        /// Initializes a new instance of the DutyCycleEdgeUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public DutyCycleEdgeUserControl(IConfiguration configuration)
            : base(configuration)
        {
            EnableEdgeTypeDisplays();
            // This has to run before the lines below, because they dereference beltaraLine1 to
            // move and resize it.
            IntitializeBeltaraLine();
            EnablePolarityDisplays();
            
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_polarityButtonPad.Location = new System.Drawing.Point(103, 28);            
            // Puts the 1 by 100 pixel divider at x 95, between the edge-type pad at x 3 and the
            // polarity pad at x 103. BringToFront keeps it above the pads.
            this.beltaraLine1.Location = new System.Drawing.Point(95, 36);
            this.beltaraLine1.BringToFront();
            this.beltaraLine1.Size = new System.Drawing.Size(1, 100);           
        }
        #endregion constructors
    }
}
