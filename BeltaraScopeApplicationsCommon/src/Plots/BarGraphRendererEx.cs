/*
 * Draws bar graphs in place of the library's bar renderer. For each visible series, each point
 * becomes a rectangle: position comes from the axis pixel conversion, width from the render info
 * divided by the X zoom, and fill from the render info colour. The fill's alpha is then replaced
 * by BarGraphDataSource's parity rule. Series from index 2 on are shifted 9 px right, data markers
 * are added where requested, and a fixed four-entry legend goes in the top right. Invalidate first
 * forces the X-axis division count to the integer X range, so there is one division per unit.
 */
using System.Drawing;
using Zalrotor.Components.Common.Plot;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BarGraphRendererEx : BarGraphRenderer
    {
        protected override void DrawPlot(Graphics _graphics)
        {
            // Nothing is drawn without a plot, a bar-graph plot interface and a data source.
            if (null == plot) { return; }
            IBarGraphPlot barGraphPlot = plot as IBarGraphPlot;

            if (null == barGraphPlot || null == plot.DataSource) { return; }

            int count = plot.DataSource.DataSeriesCount;
            IDataSeries ds = null;
            IDataSeriesBarRenderInfo rInfo;
            float x, height;
            Rectangle newRect = Rectangle.Empty;
            float barThickness = 1, barLength = 1;

            // One pen and one brush are reused for every bar, with colour and width reassigned per
            // bar, and both are disposed when drawing ends.
            using (Pen barBorderPen = new Pen(Color.CornflowerBlue, 3))
            using (SolidBrush barBodyBrush = new SolidBrush(Color.Yellow))
            {
                for (int counter = 0; counter < count; counter++)
                {
                    ds = plot.DataSource.GetDataSeries(counter);

                    // Missing series, series without render info and hidden series are skipped.
                    if ((null == ds) || (null == ds.RenderInfo) || (!ds.RenderInfo.ShowSeries))
                    {
                        continue;
                    }

                    // This is null when the render info is not bar-specific; the else branch then
                    // uses a 1 px bar down to the axis in the series colour.
                    rInfo = ds.RenderInfo as IDataSeriesBarRenderInfo;
                    for (int j = 0; j < ds.XAxisData.Length; j++)
                    {
                        x = (float)plot.XAxis.Scale.DataVal2Pixel(ds.XAxisData[j]);
                        height = (float)plot.YAxis.Scale.DataVal2Pixel(ds.YAxisData[j]);
                        if (null != rInfo)
                        {
                            barThickness = (float)System.Math.Max(rInfo.BarThickness, 1);
                            // Extending to the axis makes the length run from the bar's top pixel
                            // to the pixel of the Y data minimum, plus 1. Example: minimum at
                            // pixel 300 and top at 120 give 181.
                            barLength = rInfo.ExtendBarToAxis ? (float)System.Math.Abs(
                                (float)plot.YAxis.Scale.DataVal2Pixel(plot.YAxis.DataMin) - height + 1) :
                                    (float)rInfo.BarLength;

                            barBorderPen.Color = rInfo.GetBarBorderColor(j);
                            barBodyBrush.Color = rInfo.GetBarFillColor(j);
                            barBorderPen.Width = rInfo.BorderWidth;
                        }
                        else
                        {
                            barThickness = 1;
                            barLength = (float)System.Math.Abs(
                                (float)plot.YAxis.Scale.DataVal2Pixel(plot.YAxis.DataMin) - height + 1);

                            barBorderPen.Color = ds.RenderInfo.Color;
                            barBorderPen.Width = 1;
                            barBodyBrush.Color = ds.RenderInfo.Color;
                        }

                        //Update the bar thickness with Zooming value
                        barThickness = (int)(barThickness / plot.XAxis.Scale.ZoomValue);


                        if (counter <= 1)
                        {
                            // After the zoom adjustment above, the thickness is truncated.
                            // Example: 10 at zoom 0.5 becomes 20. Bars are centred on x, so x=100
                            // with thickness 10 gives X=95.
                            newRect.X = (int)(x - barThickness / 2);//Initial 2 charts
                        }
                        else
                        {
                            // Series 2 and later move 9 px right, so the same example gives 104.
                            newRect.X = (int)(x - barThickness / 2) + (9);//Limit Chart
                        }

                        // The rectangle's top is the value's pixel and it extends by barLength.
                        newRect.Y = (int)height;
                        newRect.Width = (int)barThickness;
                        newRect.Height = (int)barLength;

                        //Update Harmonics Color
                        BarGraphDataSource rd = (this.Plot.DataSource as BarGraphDataSource);
                        // Only the alpha is replaced and the colour is kept. The harmonic number
                        // is the ceiling of the X value, so 2.3 is treated as 3 and follows the
                        // odd-harmonics flag.
                        if (rd != null)
                        {
                            barBodyBrush.Color = Color.FromArgb(rd.GetAlphaComponent((int)System.Math.Ceiling(ds.XAxisData[j]), 175), barBodyBrush.Color);
                        }


                        _graphics.FillRectangle(barBodyBrush, newRect);

                        // A zero-width border is not drawn at all.
                        if (barBorderPen.Width > 0)
                        {
                            _graphics.DrawRectangle(barBorderPen, newRect);
                        }

                        // Markers are drawn only for marked indexes whose pixel coordinates are
                        // valid doubles.
                        if (ds.RenderInfo.ShowDataMarks && ds.RenderInfo.IsDataMarkIndex(j) &&
                            Zalrotor.Components.Common.Plot.Utils.IsValidDouble(x) && Zalrotor.Components.Common.Plot.Utils.IsValidDouble(height))
                        {
                            DrawDataMarker( _graphics, ds, x, height);
                        }
                    }
                }
            }

            if (plot.Renderer2D.ShowLegend)
            {
                DrawLegends(_graphics);
            }
        }

        private StringFormat sf = new StringFormat();
        private void DrawLegends(Graphics _graphics)
        {
            using (SolidBrush brushLimit = new SolidBrush(Color.FromArgb(175, PlotColorConstants.LimitColor)))
            {
                // Each entry is a 10x10 square 90 px left of the plot's right edge and rectOffset
                // px below its top. Its text starts 80 px left of the edge at textOffset px down.
                DrawLegend("Limit", _graphics, brushLimit, 0, 2);
            }

            using (SolidBrush brushPass = new SolidBrush(Color.FromArgb(175, PlotColorConstants.PassColor)))
            {
                DrawLegend("Value (Passed)", _graphics, brushPass, 18, 20);
            }

            using (SolidBrush brushFail = new SolidBrush(Color.FromArgb(175, PlotColorConstants.FailColor)))
            {
                DrawLegend("Value (Failed)", _graphics, brushFail, 37, 38);
            }

            using (SolidBrush brushNA = new SolidBrush(Color.FromArgb(175, PlotColorConstants.NAColor)))
            {
                DrawLegend("N/A", _graphics, brushNA, 55, 56);
            }
        }

        private void DrawLegend(string text, Graphics _graphics, SolidBrush brush, int textOffset, int rectOffset)
        {
            RectangleF rect;
            Rectangle plotArea = plot.PlotArea;
            rect = new RectangleF(plotArea.Right - 90, plot.PlotArea.Top + rectOffset, 10.0f, 10.0f);
            _graphics.FillRectangle(brush, rect);
            _graphics.DrawString(text, LegendFont, Brushes.White, plot.PlotArea.Right - 80, plot.PlotArea.Top + textOffset);
        }



        public override void Invalidate(System.Drawing.Graphics _graphics)
        {
            try
            {
                if ((this.plot != null) && (this.plot.DataSource != null))
                {
                    // The X range is truncated to an int and used as the division count. Example:
                    // Min 0 and Max 40 give 40 divisions. Any exception from here or from the base
                    // is logged, not thrown.
                    int _max = (int)(this.plot.XAxis.Scale.Max - this.plot.XAxis.Scale.Min);
                    if (_max != this.plot.XAxis.Scale.NumberOfGraticuleDivisions)
                    {
                        this.plot.XAxis.Scale.NumberOfGraticuleDivisions = _max;
                    }
                }
                base.Invalidate(_graphics);
            }
            catch (System.Exception ex)
            {
                DebugTracer.WriteError(this.GetType().Name, "Exception in Invalidate()-\n", ex.ToString());
            }
        }

    }
}
