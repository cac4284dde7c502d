using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Enumeration for the different data highlight symbols available.
    /// </summary>
    public enum DataHighlightSymbol
    {
        /// <summary>
        /// Draw a cross over data points in plot.
        /// </summary>
        CROSS,

        /// <summary>
        /// Draw plus over data points in plot.
        /// </summary>
        PLUS,

        /// <summary>
        /// Draw diamonds over data points in plot.
        /// </summary>
        DIAMOND,

        /// <summary>
        /// Draw circles over data points in plot.
        /// </summary>
        CIRCLE,

        /// <summary>
        /// Draw rectangles over data points in plot.
        /// </summary>
        RECTANGLE,

        /// <summary>
        /// Draw image over data points in plot.
        /// </summary>
        IMAGE,

        /// <summary>
        /// No symbol drawn.
        /// </summary>
        NONE,
    }

    /// <summary>
    /// Defines a data mark interface.
    /// </summary>
    public interface IDataHighlightMark
    {
        /// <summary>
        /// Gets or sets the IDataHighlightMark symbol.
        /// </summary>
        DataHighlightSymbol Symbol { get; set; }

        /// <summary>
        /// Gets or sets the symbol size.
        /// </summary>
        double Size { get; set; }

        /// <summary>
        /// Gets or sets the image for the symbol.
        /// </summary>
        Image Image { get; set; }

        /// <summary>
        /// Gets or sets the symbol border thickness.  The border is the outline around
        /// the symbol area.
        /// </summary>
        double BorderThickness { get; set; }

        /// <summary>
        /// Gets or sets the symbol border color.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the color for filling in the symbol area.
        /// </summary>
        Color FillColor { get; set; }
    }
}
