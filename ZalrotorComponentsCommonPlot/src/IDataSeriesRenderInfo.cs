using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the data series rendering information.
    /// </summary>
    public interface IDataSeriesRenderInfo : IDisposable
    {
        /// <summary>
        /// Gets or sets whether to show the series in the plot.
        /// </summary>
        bool ShowSeries { get; set; }

        /// <summary>
        /// Gets or sets the series color in the plot.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Gets or sets the series line thickness in pixels.
        /// </summary>
        float LineWidth { get; set; }

        /// <summary>
        /// Gets or sets whether to show data marks for a given data point.
        /// </summary>
        bool ShowDataMarks { get; set; }

        /// <summary>
        /// Initialize the data series with the IDataSeries.
        /// </summary>
        /// <param name="_dataSeries">The IDataSeries owner.</param>
        void Init(IDataSeries _dataSeries);

        /// <summary>
        /// Event for when the series renderinfo properties have been changed.
        /// </summary>
        event EventHandler InfoChanged;

        /// <summary>
        /// Check whether the specified data index has a data mark on it.
        /// </summary>
        /// <param name="_dataIndex">The data index.</param>
        /// <returns>True if the data index has a mark on it.  False, otherwise.</returns>
        bool IsDataMarkIndex(int _dataIndex);

        /// <summary>
        /// Gets the current set of data mark indices.
        /// </summary>
        /// <param name="_startIndex">The data series start index.</param>
        /// <param name="_endIndex">The data series end index.</param>
        /// <param name="_indices">An array of data mark indices.</param>
        void GetDataMarkIndices(int _startIndex, int _endIndex, out int[] _indices);

        /// <summary>
        /// Adds data mark indices of interest to the bitmask of indices that already exist.
        /// </summary>
        /// <param name="_dataIndices">An array of data indices to add.</param>
        void AddDataMarkIndices(int[] _dataIndices);

        /// <summary>
        /// Removes data mark indices of interest from the bitmask of indices that already exist.
        /// </summary>
        /// <param name="_dataIndices">An array of data indices to remove.</param>
        void RemoveDataMarkIndices(int[] _dataIndices);

        /// <summary>
        /// Clears all pre-existing data mark indices.
        /// </summary>
        void ClearDataMarkIndices();

        /// <summary>
        /// Gets or sets the data mark symbol.
        /// </summary>
        IDataHighlightMark DataMarker { get; set; }
    }
}
