namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines an eye-diagram plot (implemented by <see cref="EyeDiagramPlot"/>).
    /// </summary>
    public interface IEyeDiagramPlot : IPlot
    {
    }
}
