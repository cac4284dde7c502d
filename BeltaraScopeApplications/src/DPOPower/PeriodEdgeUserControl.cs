namespace Beltara.Scope.Applications.DPOPower
{
	using System.Windows.Forms;
	using Beltara.Scope.Applications.Common.Interfaces;
	using Beltara.Scope.Applications.DPOPower.PowerData;

    /// <summary>Edge for Period in the <see cref=" PWA " />.</summary>
	public class PeriodEdgeUserControl : EdgeUserControl
	{
		#region Class Constants
        /// <summary>Constant class component for <see cref=" PeriodEdgeUserControl " />.</summary>
        private const string CLASS_NAME = "PeriodEdgeUserControl";
		#endregion Class Constants

		#region constructors
        /// <summary>
        /// Initializes a new instance of the PeriodEdgeUserControl class.
        /// </summary>
        public PeriodEdgeUserControl()
		{
		}

        /// <summary>
        /// Initializes a new instance of the PeriodEdgeUserControl class.
        /// </summary>
        /// <param name="configuration">Measurement Configuration</param>
        public PeriodEdgeUserControl(IConfiguration configuration)
			: base(configuration)
		{
			// The period panel shows only the edge type. The polarity pad keeps its base layout.
			EnableEdgeTypeDisplays();
			SetEdgeTypeControlPosition(1, 1);
            // Overrides any location applied by SetEdgeTypeControlPosition, so this line must come
            // after that call.
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(3, 28);
		}
		#endregion constructors
	}
}
