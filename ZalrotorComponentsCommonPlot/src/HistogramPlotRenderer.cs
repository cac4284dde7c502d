using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Class HistogramPlotRenderer.
    /// </summary>
    public class HistogramPlotRenderer : XYPlotRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramPlotRenderer"/> class.
        /// </summary>
        /// <param name="_titlePosition">The title position.</param>
        public HistogramPlotRenderer(Position _titlePosition = Position.TopCenter)
            : base(_titlePosition)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramPlotRenderer"/> class.
        /// </summary>
        /// <param name="_plot">The _plot.</param>
        /// <param name="_titlePosition">The _title position.</param>
        public HistogramPlotRenderer(IPlot _plot, Position _titlePosition = Position.TopCenter)
            : base(_plot, _titlePosition)
        {
        }

        /// <summary>
        /// Draws the plot.
        /// </summary>
        /// <param name="_graphics">The _graphics.</param>
        protected override void DrawPlot(Graphics _graphics)
        {
            int numDataSeries = plot.DataSource.DataSeriesCount;
            IDataSeries dataSeries = null;
            float pixelX;
            float pixelY;
            // One 3-pixel pen is shared by every series, so all bars have the same colour.
            using (Pen pen = new Pen(Color.CornflowerBlue, 3))
            {
                for (int i = 0; i < numDataSeries; i++)
                {
                    dataSeries = plot.DataSource.GetDataSeries(i);
                    if (dataSeries != null)
                    {
                        // A series without RenderInfo is never drawn.
                        if (dataSeries.RenderInfo != null && dataSeries.RenderInfo.ShowSeries)
                        {
                            // YAxisData is indexed with the same j, so it must hold at least as
                            // many values as XAxisData.
                            for (int j = 0; j < dataSeries.XAxisData.Length; j++)
                            {
                                pixelX = (float)plot.XAxis.Scale.DataVal2Pixel(dataSeries.XAxisData[j]);
                                pixelY = (float)plot.YAxis.Scale.DataVal2Pixel(dataSeries.YAxisData[j]);
                                // Each bar runs from the value to the pixel of data value 0, so
                                // negative values draw bars below the zero line.
                                _graphics.DrawLine(pen, pixelX, pixelY, pixelX, (float)plot.YAxis.Scale.DataVal2Pixel(0));
                            }
                        }
                    }

                    DrawLegend(_graphics);
                }
            }
        }
    }
}
