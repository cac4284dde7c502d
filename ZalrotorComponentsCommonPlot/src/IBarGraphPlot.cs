namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a bar-graph plot; the bar renderers draw only for such plots (implemented by <see cref="BarGraphPlot"/>).
    /// </summary>
    public interface IBarGraphPlot : IPlot
    {
    }
}
