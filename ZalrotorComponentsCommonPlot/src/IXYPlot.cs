namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines an XY plot (implemented by <see cref="XYPlot"/>).
    /// </summary>
    public interface IXYPlot : IPlot
    {
    }
}
