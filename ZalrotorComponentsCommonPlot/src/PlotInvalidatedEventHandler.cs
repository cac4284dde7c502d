namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Event handler delegate for the invalidated event.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="eventArgs">The event argument.</param>
    public delegate void PlotInvalidatedEventHander(object sender, PlotInvalidatedEventArgs eventArgs);
}
