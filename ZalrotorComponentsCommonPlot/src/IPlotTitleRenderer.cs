using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a renderer for drawing the plot title.
    /// </summary>
    public interface IPlotTitleRenderer : IDisposable
    {
        /// <summary>
        /// Initialize the plot for this IPlotTitleRenderer.
        /// </summary>
        /// <param name="_plot">The IPlot for this IPlotTitleRenderer.</param>
        void InitPlot(IPlot _plot);

        /// <summary>
        /// Invalidate the plot title.
        /// </summary>
        void Invalidate(Graphics _graphics);
    }
}
