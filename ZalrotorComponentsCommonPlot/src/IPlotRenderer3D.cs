using System;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a renderer for drawing a 3D plot.
    /// </summary>
    public interface IPlotRenderer3D : IDisposable
    {
        /// <summary>
        /// Gets or sets whether to show the axes.
        /// </summary>
        bool ShowAxes { get; set; }

        /// <summary>
        /// Gets or sets the viewport instance.
        /// </summary>
        Viewport3D ViewPort { get; set; }

        /// <summary>
        /// Gets or sets the Model3DGroup instance.
        /// </summary>
        Model3DGroup ModelGroup { get; set; }

        /// <summary>
        /// Gets or sets the grid size in 3D coordinate system.
        /// </summary>
        double GridSize { get; set; }

        /// <summary>
        /// Gets or sets the X axis max.
        /// </summary>
        double XAxisMax { get; set; }

        /// <summary>
        /// Gets or sets the X axis min.
        /// </summary>
        double XAxisMin { get; set; }

        /// <summary>
        /// Gets or sets the Y axis max.
        /// </summary>
        double YAxisMax { get; set; }

        /// <summary>
        /// Gets or sets the Y axis min.
        /// </summary>
        double YAxisMin { get; set; }

        /// <summary>
        /// Gets or sets the Z axis max.
        /// </summary>
        double ZAxisMax { get; set; }

        /// <summary>
        /// Gets or sets the Z axis min.
        /// </summary>
        double ZAxisMin { get; set; }

        /// <summary>
        /// Plot the 3D data.
        /// </summary>
        /// <param name="_plot">The IPlot whose data is plotted.</param>
        void PlotData(IPlot _plot);

        /// <summary>
        /// Gets or sets the surface image.
        /// </summary>
        Bitmap SurfaceImage { get; set; }

        /// <summary>
        /// Gets or sets the X axis label.
        /// </summary>
        string XAxisLabel { get; set; }

        /// <summary>
        /// Gets or sets the Y axis label.
        /// </summary>
        string YAxisLabel { get; set; }

        /// <summary>
        /// Gets or sets the Z axis label.
        /// </summary>
        string ZAxisLabel { get; set; }

        /// <summary>
        /// Gets or sets whether to enable metallic finishing on 3D plot surface.
        /// </summary>
        bool EnableMetallicFinishing { get; set; }

    }
}
