using System;

namespace Beltara.Scope.Applications.DPOPower.Plots
{
	/// <summary>
	/// Delegate for Plot clicked event
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	public delegate void PlotClickedEventHandler(object sender, EventArgs e);
}
