using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a renderer for drawing the plot legend.
    /// </summary>
    public interface IPlotLegendRenderer : IDisposable
    {
        /// <summary>
        /// Initialize the plot for this IPlotLegendRenderer.
        /// </summary>
        /// <param name="_plot">The IPlot for this IPlotLegendRenderer.</param>
        void InitPlot(IPlot _plot);

        /// <summary>
        /// Invalidate the legend.
        /// </summary>
        void Invalidate(Graphics _graphics);
    }
}
