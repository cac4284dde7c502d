using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Event handler delegate for the key event.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="eventArgs">The event argument.</param>
    public delegate void PlotKeyEventHander(object sender, PlotKeyEventArgs eventArgs);
}
