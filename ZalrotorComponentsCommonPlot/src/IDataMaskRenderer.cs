using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the IDataMaskRenderer interface.
    /// </summary>
    public interface IDataMaskRenderer : IDisposable
    {
        /// <summary>
        /// Gets the IPlot owning this IDataMaskRenderer.
        /// </summary>
        IPlot Plot { get; }

        /// <summary>
        /// Redraw the IDataMasks.
        /// </summary>
        /// <param name="_graphics">The graphics context to use for redrawing.</param>
        void Invalidate(Graphics _graphics);

        /// <summary>
        /// Gets or sets the mask transparency.  This value must be between 0.0 and 1.0.  1.0 being full transparency,
        /// 0.0 being no transparency.
        /// </summary>
        double Transparency { get; set; }
    }
}
