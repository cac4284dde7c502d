namespace Beltara.Scope.Applications.DPOPower
{
	using System.Windows.Forms;
	using Beltara.Scope.Applications.Common.Interfaces;
	using Beltara.Scope.Applications.DPOPower.PowerData;

	/// <summary>Edge for Pulse and Duty Cycle in the <see cref=" PWA " />.</summary>
	public class PulseWidthEdgeUserControl : EdgeUserControl
	{
		#region Class Constants
		/// <summary>Constant class component for <see cref=" PulseWidthEdgeUserControl " />.</summary>
		private const string CLASS_NAME = "PulseWidthEdgeUserControl";
		#endregion Class Constants

		#region constructors
		/// <summary>
		/// Initializes a new instance of the PulseWidthEdgeUserControl class.
		/// </summary>
		public PulseWidthEdgeUserControl()
		{
		}

		/// <summary>
		/// Initializes a new instance of the PulseWidthEdgeUserControl class.
		/// </summary>
		/// <param name="configuration">Measurement Configuration</param>
		public PulseWidthEdgeUserControl(IConfiguration configuration)
			: base(configuration)
		{
			// The pulse width panel shows only polarity. The edge type pad is moved to the same
			// spot but not enabled here.
			EnablePolarityDisplays();
			SetPolarityControlPosition(1, 1);
			// Both pads share the point (3, 28). This works only while just one of them is
			// visible.
			this.m_polarityButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_edgeTypeButtonPad.Location = new System.Drawing.Point(3, 28);
		}

		#endregion constructors
	}
}
