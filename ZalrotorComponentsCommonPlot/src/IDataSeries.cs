using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a data series interface.
    /// </summary>
    public interface IDataSeries : IDisposable
    {
        /// <summary>
        /// Gets or sets the series name.
        /// </summary>
        string Name { get; set;  }

        /// <summary>
        /// Gets or sets the IDataSeriesRenderInfo for this IDataSeries.
        /// </summary>
        IDataSeriesRenderInfo RenderInfo { get; set; }

        /// <summary>
        /// Gets the data series X axis data.
        /// </summary>
        double[] XAxisData { get; }

        /// <summary>
        /// Gets the data series Y axis data.
        /// </summary>
        double[] YAxisData { get; }

        /// <summary>
        /// Gets the data series Z axis data.  This is only valid if plotting a 3D plot.  
        /// For 2D plots, the array should be empty.
        /// </summary>
        double[] ZAxisData { get; }

        /// <summary>
        /// Gets the max data value found on the X axis.
        /// </summary>
        double XDataMax { get; }

        /// <summary>
        /// Gets the min data value found on the X axis.
        /// </summary>
        double XDataMin { get; }

        /// <summary>
        /// Gets the max data value found on the Y axis.
        /// </summary>
        double YDataMax { get; }

        /// <summary>
        /// Gets the min data value found on the Y axis.
        /// </summary>
        double YDataMin { get; }

        /// <summary>
        /// Gets the max data value found on the Z axis.
        /// </summary>
        double ZDataMax { get; }

        /// <summary>
        /// Gets the min data value found on the Z axis.
        /// </summary>
        double ZDataMin { get; }

        /// <summary>
        /// Updates the data series X/Y/Z data.
        /// </summary>
        /// <param name="_xAxisData">The X axis data.</param>
        /// <param name="_yAxisData">The Y axis data.</param>
        /// <param name="_zAxisData">The Z axis data.  For 2D plots, this array should be empty.</param>
        void Update(ref double[] _xAxisData, ref double[] _yAxisData, ref double[] _zAxisData);

        /// <summary>
        /// Event thrown when the underlying data changes.
        /// </summary>
        event EventHandler DataChanged;
    }
}
