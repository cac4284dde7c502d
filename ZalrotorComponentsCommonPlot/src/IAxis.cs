using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The axis types.
    /// </summary>
    public enum AxisType
    {
        /// <summary>
        /// Members take implicit values 0 to 3 in declaration order, so inserting or reordering a
        /// member changes the stored number of every member after it. UNDEFINED is last and is the
        /// value for an axis that is not X, Y or Z.
        /// </summary>
        X_AXIS,
        Y_AXIS,
        Z_AXIS,
        UNDEFINED
    }

    /// <summary>
    /// Defines an axis interface.
    /// </summary>
    public interface IAxis : IDisposable
    {
        /// <summary>
        /// Gets or sets the scale property for the axis.
        /// </summary>
        IAxisScale Scale { get; set; }

        /// <summary>
        /// Gets or sets the axis renderer.
        /// </summary>
        IAxisRenderer Renderer { get; set; }

        /// <summary>
        /// Gets the plot that owns this axis.
        /// </summary>
        IPlot Plot { get; }

        /// <summary>
        /// Gets the bounding box for this axis on the plot area.
        /// </summary>
        Rectangle BoundingBox { get; set; }
        
        /// <summary>
        /// Gets the data cursor manager.
        /// </summary>
        IDataCursorManager DataCursorManager { get; }

        /// <summary>
        /// Gets the maximum value to be plotted on this axis based on the data being plotted.
        /// </summary>
        double DataMax { get; }

        /// <summary>
        /// Gets the minimum value to be plotted on this axis based on the data being plotted.
        /// </summary>
        double DataMin { get; }
        
        /// <summary>
        /// Gets the maximum pixel position on this axis.
        /// </summary>
        double PixelMax { get; }
        
        /// <summary>
        /// Gets the minimul pixel position on this axis.
        /// </summary>
        double PixelMin { get; }

        /// <summary>
        /// Gets the axis size.  An X axis will return height.  A Y axis will return width.
        /// </summary>
        double Size { get; set; }

        /// <summary>
        /// Gets or sets the label used on this axis.
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// Initializes the axis.
        /// </summary>
        /// <param name="_plot">Sets the plot for this axis.</param>
        void InitPlot(IPlot _plot);
        
        /// <summary>
        /// Initializes the axis.
        /// </summary>
        /// <param name="_axisScale">Sets the IAxisScale for this axis.</param>
        /// <param name="_axisRenderer">Sets the IAxisRenderer for this axis.</param>
        /// <param name="_dataCursorManager">Sets the IDataCursorManager for this axis.</param>
        void Init(IAxisScale _axisScale, IAxisRenderer _axisRenderer, IDataCursorManager _dataCursorManager);

        /// <summary>
        /// Gets the bounding rectangle on the axis area that is drawn for the specified IDataCursor.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor.</param>
        /// <returns>A RectangleF instance that represents the bounding rectangle for drawing the IDataCursor.</returns>
        RectangleF GetDataCursorBounds(IDataCursor _dataCursor);

        /// <summary>
        /// Checks if the specified valid is within range for this axis.
        /// </summary>
        /// <param name="_data">The data value to check.</param>
        /// <returns>True if the specified value is within range.  False, otherwise.</returns>
        bool IsValidData(double _data);

        /// <summary>
        /// Checks if the specified pixel position is within range for this axis.
        /// </summary>
        /// <param name="_position">The pixel position on this axis to check.</param>
        /// <returns>True if the specified value is within range.  False, otherwise.</returns>
        bool IsValidPixelPosition(double _position);

        /// <summary>
        /// Gets the axis type.
        /// </summary>
        AxisType AxisType { get; }

        /// <summary>
        /// Event raised when axis has been updated.
        /// </summary>
        event EventHandler Updated;
    }
}
