namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Enumeration for the plot source.
    /// </summary>
    public enum PlotEventSource
    {
        /// <summary>
        /// Identifies whether an event came from the 2D or the 3D plot control.
        /// </summary>
        Plot2D,
        Plot3D
    }
}
