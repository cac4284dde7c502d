using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the IFrameDataSeries interface.
    /// </summary>
    public interface IFrameDataSeries : IDataSeries, IDisposable
    {
        /// <summary>
        /// Gets or sets the IFrameDataSeries frame value.
        /// </summary>
        double FrameValue { get; set; }

        /// <summary>
        /// Set the IAxis data value for the given frame data series.
        /// </summary>
        /// <param name="_axisType">The IAxis type to update the data.</param>
        /// <param name="_dataValues">The data values.</param>
        void SetAxisData(AxisType _axisType, ref double[] _dataValues);
    }
}
