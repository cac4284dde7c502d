/*
 * Builds a plot with linear X and Y axes, their data cursors aligned bottom and left, a bar graph
 * renderer and a data mask manager, titled "Bar Graph".
 */
namespace Zalrotor.Components.Common.Plot
{
    public class BarGraphPlot : Plot, IBarGraphPlot
    {
        public BarGraphPlot(IPlotDataSource _dataSrc)
            : base(_dataSrc)
        {
            xAxis = new XAxis();
            xAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Bottom, 2, 2));

            yAxis = new YAxis();
            yAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Left, 2, 2));

            Init(xAxis, yAxis, null, new BarGraphRenderer(), null, new DataMaskManager(), "Bar Graph");
        }
    }
}
