using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The alignment of the IDataCursor.
    /// </summary>
    public enum DataCursorAlignment
    {
        /// <summary>
        /// Top and Bottom come before Right and Left only by declaration order. The enum records
        /// which edge of the axis area the cursor is attached to.
        /// </summary>
        Top,
        Right,
        Bottom,
        Left,
    }

    /// <summary>
    /// Defines the event args required for events thrown from the IDataCursor.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="eventArgs">The event arguments.</param>
    public delegate void DataCursorEventHandler(object sender, DataCursorEventArgs eventArgs);

    /// <summary>
    /// Defines a data cursor interface.
    /// </summary>
    public interface IDataCursor : IDisposable
    {
        /// <summary>
        /// Gets or sets the IDataCursor color.
        /// </summary>
        Color Color {get; set; }

        /// <summary>
        /// Gets or sets the IDataCursor line thickness.
        /// </summary>
        double Thickness {get; set; }

        /// <summary>
        /// Gets or sets the IDataCursor name.
        /// </summary>
        String Name {get; set; }

        /// <summary>
        /// Gets or sets the IDataCursor label.
        /// </summary>
        String Label { get; set; }

        /// <summary>
        /// Gets or sets the IDataCursor tooltip.
        /// </summary>
        String Tooltip { get; set; }

        /// <summary>
        /// Gets or sets the IDataCursor position.
        /// </summary>
        PointF Position { get; set; }

        /// <summary>
        /// Event that is fired when the data cursor position has changed.
        /// </summary>
        event DataCursorEventHandler DataCursorPositionChanged;

        /// <summary>
        /// Gets an indication of the vertical or horizontal alignment.
        /// </summary>
        DataCursorAlignment Alignment { get; }

        /// <summary>
        /// Gets or sets the IDataCursor data value in units.  This value can be changed to change the visual position
        /// of the IDataCursor.
        /// </summary>
        double DataValue { get; set;  }

        /// <summary>
        /// Gets the IAxis associated for this IDataCursor.
        /// </summary>
        IAxis Axis { get; }

        /// <summary>
        /// Invalidate and draw the IDataCursor to the graphics context.
        /// </summary>
        /// <param name="_graphics">The graphics context.</param>
        void Invalidate(Graphics _graphics);

        /// <summary>
        /// Returns the IDataCursor pixel bounds.
        /// </summary>
        Rectangle Bounds {get;}
    }
}
