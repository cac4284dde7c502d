namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a plot container that draws all its plots on one 2D plot control.
    /// </summary>
    public interface IMultiPlotContainer2D : IMultiPlotContainer
    {
        /// <summary>
        /// Gets the 2D plot control that the plots draw on.
        /// </summary>
        PlotCtrl2D PlotControl2D { get; }
    }
}
