using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the data source for a IPlot.
    /// </summary>
    public interface IPlotDataSource : IDisposable
    {
        /// <summary>
        /// Add an IDataSeries to this IPlotDataSource.
        /// </summary>
        /// <param name="_series">The IDataSeries to add.</param>
        void AddDataSeries(IDataSeries _series);

        /// <summary>
        /// Remove an IDataSeries from this IPlotDataSource.
        /// </summary>
        /// <param name="_series">The IDataSeries to remove.</param>
        void RemoveDataSeries(IDataSeries _series);

        /// <summary>
        /// Remove an IDataSeries from this IPlotDataSource by its name property.
        /// </summary>
        /// <param name="_series">The IDataSeries name.</param>
        void RemoveDataSeries(string _series);

        /// <summary>
        /// Show or hide a given data series on the plot.
        /// </summary>
        /// <param name="_series">The data series to modify the visibility property.</param>
        /// <param name="_show">False to hide, true to show.</param>
        void ShowDataSeries(string _series, bool _show);

        /// <summary>
        /// Gets the count of data series that have been added to this IPlotDataSource.
        /// </summary>
        int DataSeriesCount { get; }

        /// <summary>
        /// Gets the currently selected IDataSeries in this IPlotDataSource.
        /// </summary>
        IDataSeries SelectedDataSeries { get; }

        /// <summary>
        /// Select a specific data series.
        /// </summary>
        /// <param name="_series">The data series to select by its name property.</param>
        void SelectDataSeries(string _series);

        /// <summary>
        /// Select a specific data series.
        /// </summary>
        /// <param name="_index">The index of the data series to select.</param>
        /// <remarks>Index is zero based.</remarks>
        void SelecteDataSeries(int _index);

        /// <summary>
        /// Check if the data series with the specified name has been selected.
        /// </summary>
        /// <param name="_series">The name of the data series to check.</param>
        /// <returns>True if selected.  False, otherwise.</returns>
        bool IsSelected(string _series);

        /// <summary>
        /// Check if the specified data series has been selected.
        /// </summary>
        /// <param name="_series">The data series to check.</param>
        /// <returns>True if selected.  False, otherwise.</returns>
        bool IsSelected(IDataSeries _series);

        /// <summary>
        /// Gets the nth index IDataSeries in the IPlotDataSource.
        /// Note that this index is without respect to any sorting.
        /// </summary>
        /// <param name="_index">The index of the data series.</param>
        /// <returns>The IDataSeries instance.</returns>
        IDataSeries GetDataSeries(int _index);

        /// <summary>
        /// Gets the IDataSeries with the given name.
        /// </summary>
        /// <param name="_series">The data series name.</param>
        /// <returns>The IDataSeries instance.</returns>
        IDataSeries GetDataSeries(string _series);

        /// <summary>
        /// Gets the maximum X axis valid data value.  This is used to set the upper display range of the
        /// X axis.
        /// </summary>
        double XDataMax { get; }

        /// <summary>
        /// Gets the minimum X axis valid data value.  This is used to set the lower display range of the
        /// X axis.
        /// </summary>
        double XDataMin { get; }

        /// <summary>
        /// Gets the maximum Y axis valid data value.  This is used to set the upper display range of the
        /// Y axis.
        /// </summary>
        double YDataMax { get; }

        /// <summary>
        /// Gets the minimum Y axis valid data value.  This is used to set the lower display range of the
        /// Y axis.
        /// </summary>
        double YDataMin { get; }

        /// <summary>
        /// Gets the maximum Z axis valid data value.  This is used to set the upper display range of the
        /// Z axis.
        /// </summary>
        double ZDataMax { get; }

        /// <summary>
        /// Gets the minimum Z axis valid data value.  This is used to set the lower display range of the
        /// Z axis.
        /// </summary>
        double ZDataMin { get; }

        /// <summary>
        /// Event that is raised when the data source has been updated.
        /// </summary>
        event EventHandler Updated;
    }
}
