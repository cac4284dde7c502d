using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the axis renderer interface.
    /// </summary>
    public interface IAxisRenderer : IDisposable
    {
        /// <summary>
        /// Gets the IAxis that this IAxisRenderer is rendering.
        /// </summary>
        IAxis Axis { get; }

        /// <summary>
        /// Gets or sets the brush used to paint the background of the axis area.
        /// </summary>
        Brush BackgroundBrush { get; set; }

        /// <summary>
        /// Gets or sets the pen used to paint the axis.
        /// </summary>
        Pen AxisPen { get; set; }

        /// <summary>
        /// Gets or sets the pen used to paint the grid lines.
        /// </summary>
        Pen GridPen { get; set; }

        /// <summary>
        /// Gets or sets the pen used to paint the minor ticks.
        /// </summary>
        Pen MinorTickPen { get; set; }

        /// <summary>
        /// Gets or sets the pen used to paint the major ticks.
        /// </summary>
        Pen MajorTickPen { get; set; }

        /// <summary>
        /// Gets or sets the minor tick length in pixels.
        /// </summary>
        int MinorTickLength { get; set; }

        /// <summary>
        /// Gets or sets the major tick length in pixels.
        /// </summary>
        int MajorTickLength { get; set; }

        /// <summary>
        /// Renders the axis on the axis bounding box area.
        /// </summary>
        /// <param name="_graphics">The graphics context used for rendering.</param>
        void Invalidate(Graphics _graphics);

        /// <summary>
        /// Initializes the axis renderer.
        /// </summary>
        /// <param name="_axis">The IAxis to render</param>
        void InitAxis(IAxis _axis);

        /// <summary>
        /// Gets or sets the label font.
        /// </summary>
        Font LabelFont { get; set; }

        /// <summary>
        /// Gets or sets the tick mark label font.
        /// </summary>
        Font TickFont { get; set; }

        /// <summary>
        /// Gets or sets whether the grid should be displayed.
        /// </summary>
        bool ShowGrid { get; set; }

        /// <summary>
        /// Gets or sets whether the axis should be displayed.
        /// </summary>
        bool ShowAxis { get; set; }

        /// <summary>
        /// Gets or sets whether the data cursors on this axis should be displayed.
        /// </summary>
        bool ShowCursors { get; set; }

        /// <summary>
        /// Gets or sets the format used in the output value for XXX.ToString() method.
        /// </summary>
        string DataValueTextFormat { get; set; }

        /// <summary>
        /// Gets or sets the IFormatProvider used in the output value for XXX.ToString() method.
        /// </summary>
        IFormatProvider DataValueTextFormatProvider { get; set; }

        /// <summary>
        /// Gets or sets whether the metric prefix will be shown next to the tick mark labels.
        /// For example: U for micro, M for milli, K for kilo
        /// </summary>
        bool ShowMetricPrefix { get; set; }
    }
}
