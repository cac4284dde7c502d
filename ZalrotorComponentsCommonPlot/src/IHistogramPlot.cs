namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a histogram plot (implemented by <see cref="HistogramPlot"/>).
    /// </summary>
    public interface IHistogramPlot : IPlot
    {
    }
}
