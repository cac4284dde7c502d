namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Event handler delegate for the focus change event.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="eventArgs">The event argument.</param>
    public delegate void PlotFocusEventHandler(object sender, PlotFocusEventArgs eventArgs);
}
