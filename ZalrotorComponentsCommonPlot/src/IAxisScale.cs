using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines an axis scale interface.
    /// </summary>
    public interface IAxisScale : IDisposable
    {
        /// <summary>
        /// Gets or sets the number of line intervals across the static axis range.
        /// </summary>
        int NumberOfGraticuleDivisions { get; set; }

        /// <summary>
        /// Gets the axis this IAxisScale instance is used with.
        /// </summary>
        IAxis Axis { get; }

        /// <summary>
        /// Gets or sets the data units for the IAxisScale.
        /// </summary>
        String DataUnit { get; set; }

        /// <summary>
        /// Convert the specified pixel position to a scaled data value using the IAxisScale.
        /// </summary>
        /// <param name="_pixel">The pixel position on the IAxis.</param>
        /// <returns>The scaled voltage value.</returns>
        double Pixel2DataVal(double _pixel);

        /// <summary>
        /// Convert the specified data value to a pixel position on the IAxis.
        /// </summary>
        /// <param name="_dataVal">The scaled data value.</param>
        /// <returns>A double representing the pixel position.</returns>
        double DataVal2Pixel(double _dataVal);

        /// <summary>
        /// Sets the axis used by this IAxisScale object.
        /// </summary>
        /// <param name="_axis">The IAxis to use with this IAxisScale object.</param>
        void InitAxis(IAxis _axis);
        
        /// <summary>
        /// Gets or sets the maximum value for the axis.
        /// </summary>
        double Max { get; set; }

        /// <summary>
        /// Gets or sets the minimum value for the axis.
        /// </summary>
        double Min { get; set; }

        /// <summary>
        /// Gets or sets the data offset value from the initial data scale.
        /// </summary>
        double DataOffset { get; set; }

        /// <summary>
        /// Gets or sets the pixel offset value from the axis from the original axis position.
        /// </summary>
        double PixelOffset { get; set; }

        /// <summary>
        /// Zooms in at the plot center.
        /// </summary>
        void ZoomIn();
        
        /// <summary>
        /// Zooms out at the plot center.
        /// </summary>
        void ZoomOut();

        /// <summary>
        /// Resets the display so it is no longer zoomed in or out.
        /// </summary>
        void ResetDisplay();

        /// <summary>
        /// Gets or sets the zoom factor.  The factor is intended to be a percentage.  Default should be 1.0 or 100%.
        /// This property affects the display only, not the underlying stored data.
        /// </summary>
        double ZoomFactor { get; set; }

        /// <summary>
        /// Gets the zoom value.  The value is either 1 (for 100%) by default, or a multiple of that
        /// as the user zooms in and out.
        /// </summary>
        double ZoomValue { get; }

        /// <summary>
        /// Sets the axis view min and max values.  This doesn't change the underlying data.
        /// This method can be used as an alternative for zooming and panning of the axis.
        /// </summary>
        /// <param name="_min">The minimum value to show.</param>
        /// <param name="_max">The maximum value to show.</param>
        void SetMinMax(double _min, double _max);

        /// <summary>
        /// Event that is fired when this axis scale needs to be updated.
        /// </summary>
        event EventHandler Updated;
    }
}
