using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zalrotor.Components.Common.Plot;

namespace DPOPower.Tests
{
    /// <summary>
    /// The 2-D plot job: a data series drawn by an XY plot on its PlotCtrl2D.
    /// </summary>
    public class PlotTests
    {
        [Fact]
        public void XYPlotDrawsItsSeriesOnPlotCtrl2D()
        {
            double[] x = { 0, 1, 2, 3 };
            double[] y = { 1, 4, 2, 3 };
            double[] z = null;
            IDataSeries series = new DataSeries();
            series.Update(ref x, ref y, ref z);
            series.RenderInfo.Color = Color.Yellow;
            series.RenderInfo.LineWidth = 3;
            PlotDataSource dataSource = new PlotDataSource();
            dataSource.AddDataSeries(series);

            IPlot plot = PlotFactory.CreateWaveformPlot(dataSource, false, true);
            Assert.IsType<XYPlot>(plot);
            Assert.IsType<PlotCtrl2D>(plot.PlotControl2D);

            using (Form form = new Form())
            {
                form.ClientSize = new Size(500, 400);
                plot.PlotControl2D.Dock = DockStyle.Fill;
                form.Controls.Add(plot.PlotControl2D);
                form.Show();
                Application.DoEvents();

                Assert.Same(series, plot.DataSource.GetDataSeries(0));
                Assert.Equal(0, plot.XAxis.DataMin);
                Assert.Equal(3, plot.XAxis.DataMax);
                Assert.Equal(1, plot.YAxis.DataMin);
                Assert.Equal(4, plot.YAxis.DataMax);
                Assert.Equal(plot.PlotControl2D.ClientRectangle, plot.BoundingBox);

                // The line from (2, 2) to (3, 3) passes through (2.25, 2.25) in the series colour.
                int px = (int)System.Math.Round(plot.XAxis.Scale.DataVal2Pixel(2.25));
                int py = (int)System.Math.Round(plot.YAxis.Scale.DataVal2Pixel(2.25));
                Assert.True(plot.PlotArea.Contains(px, py));
                using (Bitmap image = plot.Get2DPlotImage())
                {
                    Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(px, py).ToArgb());
                }
            }
        }
    }
}
