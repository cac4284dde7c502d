/*
 * Draws each visible data series as bars, one per data point, with the top edge of each bar at the
 * point's pixel y. Each bar's size and colours come from the series' bar render info when it has
 * one. Otherwise the bar takes the series colour, is one pixel wide, and reaches down to the Y
 * axis minimum.
 */
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    public class BarGraphRenderer : XYPlotRenderer
    {
        /// <summary>
        /// Keeps the title position at TopCenter, which the base renderer accepts as is.
        /// </summary>
        public BarGraphRenderer()
            : base(Position.TopCenter)
        {
        }

        protected override void DrawPlot(Graphics _graphics)
        {
            if (plot == null)
                return;

            IBarGraphPlot barPlot = plot as IBarGraphPlot;
            if (barPlot == null || plot.DataSource == null )
                return;

            int seriesCount = plot.DataSource.DataSeriesCount;
            IDataSeries series = null;
            IDataSeriesBarRenderInfo renderInfo = null;

            float x = 0;
            float y = 0;

            Rectangle barRect = Rectangle.Empty;
            float barWidth = 1;
            float barHeight = 1;

            // One pen and one brush serve every bar. Each bar recolours them before it is drawn,
            // and both are disposed once all series are done.
            using (Pen p = new Pen(Color.CornflowerBlue,3))
            {
                using (SolidBrush b = new SolidBrush(Color.Yellow))
                {
                    for (int i = 0; i < seriesCount; i++)
                    {
                        series = plot.DataSource.GetDataSeries(i);
                        if (series == null || series.RenderInfo == null || !series.RenderInfo.ShowSeries)
                            continue;

                        renderInfo = series.RenderInfo as IDataSeriesBarRenderInfo;

                        // YAxisData is read at the same index, so it needs at least as many
                        // entries as XAxisData.
                        for (int j = 0; j < series.XAxisData.Length; j++)
                        {
                            x = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[j]);
                            y = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[j]);

                            if (renderInfo != null)
                            {
                                barWidth = (float)System.Math.Max(renderInfo.BarThickness, 1);
                                // With ExtendBarToAxis set, the bar runs from the point down to
                                // the Y axis minimum: a point at pixel 40 with the minimum at
                                // pixel 200 gives a height of 161. Otherwise the fixed BarLength
                                // is used.
                                barHeight = renderInfo.ExtendBarToAxis ? System.Math.Abs((float)plot.YAxis.Scale.DataVal2Pixel(plot.YAxis.DataMin) - y + 1) : (float)renderInfo.BarLength;

                                p.Color = renderInfo.GetBarBorderColor(j);
                                b.Color = renderInfo.GetBarFillColor(j);

                                p.Width = renderInfo.BorderWidth;
                            }
                            else
                            {
                                barWidth = 1;
                                barHeight = System.Math.Abs((float)plot.YAxis.Scale.DataVal2Pixel(plot.YAxis.DataMin) - y + 1);

                                p.Color = series.RenderInfo.Color;
                                p.Width = 1;

                                b.Color = series.RenderInfo.Color;
                            }

                            // Width shrinks with the X zoom and is truncated: a thickness of 10 at
                            // zoom 2 gives 5 pixels.
                            barWidth = (int) (barWidth / plot.XAxis.Scale.ZoomValue);

                            // Centres the bar on x: x at 100 with width 5 gives a left edge of 97.
                            barRect.X = (int)(x - barWidth / 2);
                            barRect.Y = (int)y;
                            barRect.Width = (int)barWidth;
                            barRect.Height = (int)barHeight;

                            _graphics.FillRectangle(b, barRect);

                            // A border width of zero leaves the bar filled but not outlined.
                            if (p.Width > 0)
                                _graphics.DrawRectangle(p, barRect);
                        }
                    }
                }
            }
        }
    }
}
