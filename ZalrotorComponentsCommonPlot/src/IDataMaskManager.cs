using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the IDataMaskManager interface.
    /// </summary>
    public interface IDataMaskManager : IDisposable
    {
        /// <summary>
        /// Gets the IPlot that owns this IDataMaskManager.
        /// </summary>
        IPlot Plot { get; }

        /// <summary>
        /// A list of colors to use when coloring the data masks.  By default, this shall be the standard color scheme.  If only a subset of colors shall be used, this property
        /// should be accordingly modified.
        /// </summary>
        Color[] DataMaskColorMap { get; set; }

        /// <summary>
        /// Gets the IDataMask ID list.
        /// </summary>
        String[] DataMaskIDList { get; }

        /// <summary>
        /// Gets the maximum X value of all IDataMasks.
        /// </summary>
        double XMax { get; }

        /// <summary>
        /// Gets the maximum Y value of all IDataMasks.
        /// </summary>
        double YMax { get; }

        /// <summary>
        /// Gets the maximum Z value of all IDataMasks.
        /// </summary>
        double ZMax { get; }

        /// <summary>
        /// Gets the minimum X value of all IDataMasks.
        /// </summary>
        double XMin { get; }

        /// <summary>
        /// Gets the minimum Y value of all IDataMasks.
        /// </summary>
        double YMin { get; }

        /// <summary>
        /// Gets the minimum Z value of all IDataMasks.
        /// </summary>
        double ZMin { get; }

        /// <summary>
        /// Gets or sets whether the data masks should be included in the calculated plot data range.
        /// If the data masks have values larger than the data series, setting this property to true will
        /// cause the plot data range values to include these larger values.  This will also affect auto-scaling
        /// of the plot data, if enabled.
        /// 
        /// Note: If the mask data values change, you will need to disable/enable this property to cause the 
        /// data range to update.
        /// </summary>
        bool IncludeInPlotDataRange { get; set; }

        /// <summary>
        /// Gets the IDataMask of the specified ID.
        /// </summary>
        /// <param name="_id">The IDataMask ID</param>
        /// <returns>The IDataMask, or null if the ID does not exist.</returns>
        IDataMask GetDataMask(string _id);

        /// <summary>
        /// Adds an IDataMask to the IDataMaskManager.
        /// </summary>
        /// <param name="_dataCoordinates">An array of IDataCoordinates.</param>
        /// <param name="_isReadonly">If the IDataMask shall be readonly.</param>
        /// <returns>The ID of the added IDataMask.</returns>
        string AddDataMask(IDataCoordinate[] _dataCoordinates, bool _isReadonly);

        /// <summary>
        /// Removes an IDataMask from the IDataMaskManager.
        /// </summary>
        /// <param name="_id">The string ID of the IDataMask to remove.</param>
        void RemoveDataMask(string _id);

        /// <summary>
        /// Clears all the IDataMasks from the IDataMaskManager.
        /// </summary>
        void Clear();

        /// <summary>
        /// Retreives the array of IDataMasks at the indicated pixel location.
        /// </summary>
        /// <param name="_location">The Point indicating the pixel location to look for IDataMasks.</param>
        /// <returns>An array of IDataMasks at the specified location.</returns>
        IDataMask[] GetDataMasks(Point _location);

        /// <summary>
        /// Event that is thrown when the IDataMask list has changed.
        /// </summary>
        event EventHandler DataMaskListChanged;

        /// <summary>
        /// Brings the specified IDataMask to the front for displaying purposes.
        /// </summary>
        /// <param name="_id">The IDataMask ID to bring to the front.</param>
        void BringToFront(string _id);

        /// <summary>
        /// Sends the specified IDataMask to the back for displaying purposes.
        /// </summary>
        /// <param name="_id">The IDataMask ID to send to the back.</param>
        void SendToBack(string _id);

        /// <summary>
        /// Selects the IDataMask for the given ID.  If the argument is null, de-select all selections.
        /// </summary>
        /// <param name="_id">The IDataMask ID to select.</param>
        void Select(string _id);

        /// <summary>
        /// Converts an array of data-space coordinates into pixel points for this manager's plot.
        /// The result is one Point per input coordinate, in the same order, so a mask outline can
        /// be drawn or hit-tested directly. It depends on the axes of the plot given to InitPlot,
        /// so that call must come first.
        /// </summary>
        Point[] GetPixelCoordinates(IDataCoordinate[] dataCoordinates);

        /// <summary>
        /// Initializes the plot which contains this data mask manager.
        /// </summary>
        /// <param name="_plot">The plot which owns this data mask manager.</param>
        void InitPlot(IPlot _plot);
    }
}
