/*
 * Builds a two-dimensional XY plot: an X axis with bottom-aligned data cursors and a Y axis with
 * left-aligned ones, each on a linear scale, are passed with XY and 3D renderers, a mask manager
 * and a title to the base Init.
 */
namespace Zalrotor.Components.Common.Plot
{
    public class XYPlot : Plot, IXYPlot
    {
        #region ctor

        public XYPlot(IPlotDataSource _dataSrc)
            : base(_dataSrc)
        {
            xAxis = new XAxis();
            xAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Bottom, 2, 2));
            yAxis = new YAxis();
            yAxis.Init(new LinearScale(), new AxisRenderer(), new DataCursorManager(DataCursorAlignment.Left, 2, 2));
            Init(
                xAxis,
                yAxis,
                null,
                new XYPlotRenderer(),
                new XYData3DRenderer(),
                new DataMaskManager(),
                "XY Plot");
        }
        #endregion
    }
}
