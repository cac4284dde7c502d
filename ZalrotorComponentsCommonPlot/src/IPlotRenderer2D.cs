using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The plot title position.
    /// </summary>
    public enum Position
    {
        /// <summary>
        /// Shared by the title and the legend. There are nine cells of a 3x3 grid, listed row by
        /// row from the top, so the value divided by 3 gives the row and the value modulo 3 gives
        /// the column. For example, MiddleRight is 5, which gives row 1 and column 2. Reordering
        /// the members breaks that arithmetic.
        /// </summary>
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// Defines a renderer for drawing a 2D plot.
    /// </summary>
    public interface IPlotRenderer2D : IDisposable
    {
        /// <summary>
        /// Initializes the plot.
        /// </summary>
        /// <param name="_plot">The IPlot for this IPlotRenderer2D.</param>
        void InitPlot(IPlot _plot);

        /// <summary>
        /// Gets or sets the brush used to paint the plot title text.
        /// </summary>
        Brush TitleBrush { get; set; }

        /// <summary>
        /// Gets or sets the brush used to paint the legend background.
        /// </summary>
        Brush LegendBackground { get; set; }

        /// <summary>
        /// Gets or sets the font used for the plot legend.
        /// </summary>
        Font LegendFont { get; set; }

        /// <summary>
        /// Gets or sets the brush used to paint the plot title background.
        /// </summary>
        Brush TitleBackground { get; set; }

        /// <summary>
        /// Gets or sets the font used for the plot title.
        /// </summary>
        Font TitleFont { get; set; }

        /// <summary>
        /// Gets or sets the plot legend position.
        /// </summary>
        Position LegendPosition { get; set; }

        /// <summary>
        /// Gets or sets whether to show the plot legend.
        /// </summary>
        bool ShowLegend { get; set; }

        /// <summary>
        /// Gets or sets whether to show the plot title.
        /// </summary>
        bool ShowTitle { get; set; }

        /// <summary>
        /// Gets the plot title position.
        /// </summary>
        Position TitlePosition { get; }

        /// <summary>
        /// Gets the the title size.
        /// </summary>
        int TitleSize { get; }

        /// <summary>
        /// Gets the IPlot instance.
        /// </summary>
        IPlot Plot { get; }

        /// <summary>
        /// Redraw the plot.
        /// </summary>
        /// <param name="_graphics">The rendering context.</param>
        void Invalidate(Graphics _graphics);

        /// <summary>
        /// Gets or sets the plot background brush.
        /// </summary>
        Brush BackgroundBrush { get; set; }

        /// <summary>
        /// Gets or sets the color used to draw the series.  Note that this is used only if the series
        /// doesn't yet have a color set for it.  If a color is already set, the plot might not use the
        /// color scheme specified here.
        /// </summary>
        Color[] PenColors { get; set; }

        /// <summary>
        /// Gets or sets the IPlotLegendRenderer to use.
        /// </summary>
        IPlotLegendRenderer LegendRenderer { get; set; }

        /// <summary>
        /// Gets or sets the IDataMaskRenderer to use for 2D plots.
        /// </summary>
        IDataMaskRenderer MaskRenderer { get; set; }

        /// <summary>
        /// Gets or sets the IPlotTitleRenderer to use.
        /// </summary>
        IPlotTitleRenderer TitleRenderer { get; set; }

        /// <summary>
        /// Gets or sets whether the border should be displayed around the plot data area.
        /// </summary>
        bool ShowBorder { get; set; }

        /// <summary>
        /// Gets or sets the border pen used to draw the outline around the plot data area.
        /// </summary>
        Pen BorderPen { get; set; }

        /// <summary>
        /// Gets or sets the color of text on the plot legend
        /// </summary>
        Color LegendTextColor { get; set; }
    }
}
