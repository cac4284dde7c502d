using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// This delegate gets the IDataSeriesBar on-demand.  This is necessary because the bar series is defined by the user of the plot component,
    /// possibly not using or being aware of this component.
    /// </summary>
    /// <param name="_series">The IDataSeries to get the bar series information for.</param>
    public delegate IDataSeriesBarRenderInfo DelegateGetDataSeriesBar(IDataSeries _series);

    /// <summary>
    /// This interface returns the data series bar rendering information.  This is used when rendering a bar weighted plot.
    /// </summary>
    public interface IDataSeriesBarRenderInfo : IDataSeriesRenderInfo, IDisposable
    {
        /// <summary>
        /// Gets or sets the bar thickness.  This value is in units.
        /// </summary>
        double BarThickness { get; set; }

        /// <summary>
        /// Gets or sets the bar length.  This value is in units.  There are cases where this
        /// value may be modified internally if its current length would extend past the axis
        /// (for example, if a bar starts at the axis).
        /// </summary>
        double BarLength { get; set; }

        /// <summary>
        /// Gets the bar color.
        /// </summary>
        Color GetBarFillColor(int _dataIndex);

        /// <summary>
        /// Gets whether the bar should extend to the axis.  Bar lines are
        /// drawn from 0 (default) to the coordinate on the orthogonal axis.
        /// If this property is true, the the bars will always end at the axis.
        /// </summary>
        bool ExtendBarToAxis { get; }

        /// <summary>
        /// Gets the bar border color.
        /// </summary>
        Color GetBarBorderColor(int _dataIndex);

        /// <summary>
        /// Gets the thickness of the bar border line.
        /// </summary>
        float BorderWidth { get; }
    }
}
