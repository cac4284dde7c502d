namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The histogram plot.
    /// </summary>
    public class HistogramPlot : Plot, IHistogramPlot
    {
        /// <summary>
        /// Initialize the histogram plot with appropriate axis type and graph attribute.
        /// </summary>
        /// <param name="_dataSrc">The data source used by the plot.</param>
        public HistogramPlot(IPlotDataSource _dataSrc)
            : base(_dataSrc)
        {
            // The histogram uses linear scales on both axes, with data cursors on the bottom and
            // left edges.
            xAxis = new XAxis();
            xAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Bottom, 2, 2));
            yAxis = new YAxis();
            yAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Left, 2, 2));
            // No third axis; the 3D view uses the XY data renderer and the plot is titled
            // "Histogram".
            Init(xAxis, yAxis, null,  
                    new HistogramPlotRenderer(Position.TopCenter),
                    new XYData3DRenderer(),                                                          
                    new DataMaskManager(), "Histogram");
        }
    }
}
