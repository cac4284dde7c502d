using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the IDataCursorManager interface.
    /// </summary>
    public interface IDataCursorManager : IDisposable
    {
        /// <summary>
        /// Returns the number of IDataCursor items.
        /// </summary>
        int DataCursorCount { get; }

        /// <summary>
        /// Returns the maximum number of data cursors that this DataCursorManager is allowed to contain.
        /// </summary>
        int MaxDataCursors { get; }

        /// <summary>
        /// Returns the default number of data cursors that this DataCursorManager will contain when instantiated.
        /// </summary>
        int DefaultNumberOfDataCursors { get; }

        /// <summary>
        /// Returns the IAxis owner of this IDataCursorManager.
        /// </summary>
        IAxis Axis { get; }

        /// <summary>
        /// Gets the IDataCursor of the given name.
        /// </summary>
        /// <param name="_name">The name of the IDataCursor to retrieve.</param>
        /// <returns>The IDataCursor of the given name.</returns>
        IDataCursor GetDataCursor(string _name);

        /// <summary>
        /// Gets the index for the IDataCursor of the given name.
        /// </summary>
        /// <param name="_name">The IDataCursor name.</param>
        /// <returns>The IDataCursor index.</returns>
        int GetDataCursorIndex(string _name);

        /// <summary>
        /// Gets the index for the specified IDataCursor instance.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor instance.</param>
        /// <returns>The IDataCursor index.</returns>
        int GetDataCursorIndex(IDataCursor _dataCursor);

        /// <summary>
        /// Adds the specified IDataCursor to the IDataCursor manager.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor to add.</param>
        void AddDataCursor(IDataCursor _dataCursor);

        /// <summary>
        /// Removes the specified IDataCursor from the IDataCursor manager.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor to remove.</param>
        void RemoveDataCursor(IDataCursor _dataCursor);

        /// <summary>
        /// Adds an IDataCursor to the IDataCursor manager by its name.
        /// </summary>
        /// <param name="_name">The IDataCursor name to add.</param>
        void AddDataCursor(string _name);

        /// <summary>
        /// Removes an IDataCursor from the IDataCursor manager by its name.
        /// </summary>
        /// <param name="_name">The IDataCursor name to remove.</param>
        void RemoveDataCursor(string _name);

        /// <summary>
        /// Sets the z-order of the IDataCursor in the IDataCursor manager.  Z-order is relative to the IAxis.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor whose z-order to adjust.</param>
        /// <param name="_zOrder">The IDataCursor z-order integer value.</param>
        void SetZOrder(IDataCursor _dataCursor, int _zOrder);

        /// <summary>
        /// Sets the z-order of the IDataCursor in the IDataCursor manager by its name.  Z-order is relative to the IAxis.
        /// </summary>
        /// <param name="_name">The name of the IDataCursor whose z-order to adjust.</param>
        /// <param name="_zOrder">The IDataCursor z-order integer value.</param>
        void SetZOrder(string _name, int _zOrder);

        /// <summary>
        /// Gets the z-order of the specified IDataCursor.  Z-order is relative to the IAxis.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor.</param>
        /// <returns>The IDataCursor z-order.</returns>
        int GetZOrder(IDataCursor _dataCursor);

        /// <summary>
        /// Gets the z-order of the specified IDataCursor by its name.  Z-order is relative to the IAxis.
        /// </summary>
        /// <param name="_name">The IDataCursor name.</param>
        /// <returns>The IDataCursor z-order.</returns>
        int GetZOrder(string _name);

        /// <summary>
        /// Removes all data cursors from the manager.
        /// </summary>
        void Clear();

        /// <summary>
        /// Retrieves the IDataCursor instance that is located at the specified pixel location.
        /// </summary>
        /// <param name="_location">The pixel location.</param>
        /// <returns>The IDataCursor instance.</returns>
        IDataCursor GetDataCursor(Point _location);

        /// <summary>
        /// Gets an indication of whether the specified IDataCursor instance is in this IDataCursorManager.
        /// </summary>
        /// <param name="_dataCursor">The IDataCursor instance to search for.</param>
        /// <returns>True if the IDataCursor exists in the IDataCursorManager.  False, otherwise.</returns>
        bool Contains(IDataCursor _dataCursor);

        /// <summary>
        /// Gets the IDataCursor alignment configuration.
        /// </summary>
        DataCursorAlignment Alignment { get; }

        /// <summary>
        /// Mark the IDataCursor for redraw.
        /// </summary>
        /// <param name="_graphics">The graphics context to use for redraw.</param>
        void Invalidate(Graphics _graphics);

        /// <summary>
        /// Gets the names of all the IDataCursors in the IDataCursorManager.
        /// </summary>
        /// <returns>An array of IDataCursor names.</returns>
        String[] GetDataCursorList();

        /// <summary>
        /// Gets the delta value between the two specified IDataCursors.  This method
        /// is valid only for vertical (X-Axis) data cursors.
        /// </summary>
        /// <param name="_dataCursor1">The name of the IDataCursor 1.</param>
        /// <param name="_dataCursor2">The name of the IDataCursor 2.</param>
        /// <returns>The delta value between the two cursors.</returns>
        double GetDeltaValue(string _dataCursor1, string _dataCursor2);

        /// <summary>
        /// Event that is thrown when any data cursor in this IDataCursorManager changes its position.
        /// </summary>
        event DataCursorEventHandler DataCursorPositionChanged;

        /// <summary>
        /// Initializes the IAxis for this IDataCursorManager
        /// </summary>
        /// <param name="_axis">The IAxis this IDataCursorManager will use.</param>
        void InitAxis(IAxis _axis);

        /// <summary>
        /// Gets or sets the delta cursor 1 position.  This can be null if one has not been set.
        /// </summary>
        IDataCursor DeltaCursor1 { get; set; }

        /// <summary>
        /// Gets or sets the delta cursor 2 position.  This can be null if one has not been set.
        /// If DeltaCursor1 is null, this shall also be null.
        /// </summary>
        IDataCursor DeltaCursor2 { get; set; }
    }
}
