using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the XY plot style.
    /// </summary>
    public enum XYPlotStyle
    { 
        /// <summary>
        /// DataPoints is explicitly 0, so a renderer whose style was never set draws dots rather
        /// than lines.
        /// </summary>
        DataPoints =0,  // Draw dots at data values
        Lines,          // Draw lines between data values
    }

    /// <summary>
    /// IXYPlotRenderer interface.
    /// </summary>
    public interface IXYPlotRenderer : IPlotRenderer2D, IDisposable
    {
        /// <summary>
        /// Gets or sets the plot style.
        /// </summary>
        XYPlotStyle PlotStyle {get; set; }

        /// <summary>
        /// Gets or sets the highlight symbol to use when symbol highlighting is turned on.
        /// </summary>
        IDataHighlightMark HighlightSymbol { get; set; }

        /// <summary>
        /// Gets or sets whether to hilight the data mark at the data index.
        /// </summary>
        bool HightDataPoints { get; set; }
    }
}
