using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.DPOPower;
using Xunit;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.UI.Constants;

namespace DPOPower.Tests
{
    /// <summary>
    /// The plot jobs: a data series drawn by an XY plot on its PlotCtrl2D; plots added on the Plots tab.
    /// </summary>
    [Collection("Scope")]
    public class PlotTests
    {
        /// <summary>
        /// Five Period measurements each press Time Trend on the Plots tab: the fifth gives 503 and adds nothing;
        /// the first's Time Trend again gives 504.
        /// </summary>
        [Fact]
        public void PlotsTabRefusesARepeatAndAFifthPlot()
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            List<int> codes = new List<int>();
            ErrorResponseEventHandler handler = (s, e) => { codes.Add(e.ErrorData.ErrorCode); return ErrorDialogResult.OK; };
            manager.ErrorResponseStateUpdated += handler;
            for (int i = 0; i < 5; i++)
            {
                manager.AddMeasurementToActiveList("Period");
            }
            using (PlotsNavigationBasePane pane = new PlotsNavigationBasePane())
            {
                foreach (int index in new[] { 0, 1, 2, 3, 4, 0 })
                {
                    manager.SelectedMeasurementIndex = index;
                    pane.UpdatePlotsPanel();
                    pane.Controls["mPlotsButtonPad"].Controls.OfType<Button>().Single().PerformClick();
                }
            }
            manager.ErrorResponseStateUpdated -= handler;

            // 1836: a Time Trend added before a run has no trend to draw yet.
            Assert.Equal(new[] { 503, 504 }, codes.Where(code => code != 1836));
            Assert.Equal(4, manager.PlotCount);
            manager.RemoveAllPlots();
        }

        /// <summary>Two Period measurements each with a Time Trend; one removed: the Plots tab still has a plot.</summary>
        [Fact]
        public void PlotsTabHasPlotsWhileOneIsLeft()
        {
            PowerMeasurementManager manager = PowerMeasurementManager.Instance;
            manager.RemoveAllMeasurementsFromActiveList();
            manager.AddMeasurementToActiveList("Period");
            manager.AddMeasurementToActiveList("Period");
            using (PlotsNavigationBasePane pane = new PlotsNavigationBasePane())
            {
                foreach (IMeasurement measurement in manager.ActiveMeasurements)
                {
                    manager.AddPlot(measurement.MeasurementDisplayName, PlotType.TimeTrend, "Time Trend");
                }
                manager.RemovePlot(manager.ActiveMeasurements[0].MeasurementDisplayName, PlotType.TimeTrend, "Time Trend");

                Assert.Equal(1, manager.PlotCount);
                Assert.True(pane.HasPlots());
            }
            manager.RemoveAllPlots();
        }

        /// <summary>The plot window opens where the Plots tab places it, at (0, 25), 1025 x 425, each time it opens.</summary>
        [Fact]
        public void PlotWindowOpensWhereThePlotsTabPlacesIt()
        {
            using (PlotsNavigationBasePane pane = new PlotsNavigationBasePane())
            {
                for (int i = 0; i < 2; i++)
                {
                    PlotStateEventArgs e = new PlotStateEventArgs(PlotStateEventArgs.SHOW_PLOT);
                    e.PlotInfo = new BasePlotInfo(PlotType.XY, "X-Y") { PlotTitle = "X-Y" };
                    e.Plot = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                    pane.HandleMeasurementManager_PlotStateChangedEvent(this, e);

                    Form form = Application.OpenForms.OfType<BasePlotForm>().Single();
                    Assert.Equal(new Rectangle(0, 25, 1025, 425), form.Bounds);
                    form.Close();
                }
            }
        }

        /// <summary>
        /// The plot window gets the Inductance curve, then the BH Curve: full view shows the BH Curve, the
        /// Inductance curve is out of view.
        /// </summary>
        [Fact]
        public void PlotWindowShowsThePlotJustAdded()
        {
            using (BasePlotForm form = new BasePlotForm(null, PowerMeasurementManager.Instance))
            {
                IPlot inductance = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                IPlot bh = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                form.UpdatePlots(inductance, new BasePlotInfo(PlotType.TimeTrend, "Inductance curve") { PlotTitle = "Inductance : Inductance curve" });
                form.UpdatePlots(bh, new BasePlotInfo(PlotType.XY, "BH Curve") { PlotTitle = "Magnetic Property : BH Curve" });

                Rectangle view = bh.PlotControl2D.ClientRectangle;
                Point middle = new Point(view.Width / 2, view.Height / 2);
                Assert.True(bh.BoundingBox.Contains(middle));
                Assert.False(inductance.BoundingBox.Contains(middle));
            }
        }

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

        /// <summary>A series of one point at the origin: both axes span -1 to 1.</summary>
        [Fact]
        public void PointAtTheOriginGivesAxesFromMinusOneToOne()
        {
            double[] x = { 0 };
            double[] y = { 0 };
            double[] z = null;
            IDataSeries series = new DataSeries();
            series.Update(ref x, ref y, ref z);
            PlotDataSource dataSource = new PlotDataSource();
            dataSource.AddDataSeries(series);

            IPlot plot = PlotFactory.CreateWaveformPlot(dataSource, false, true);
            Assert.Equal(-1, plot.XAxis.DataMin);
            Assert.Equal(1, plot.XAxis.DataMax);
            Assert.Equal(-1, plot.YAxis.DataMin);
            Assert.Equal(1, plot.YAxis.DataMax);
        }

        /// <summary>
        /// A plot 125 pixels wide, as the Plots tab makes it (AxisRendererEx), has only margins and the Y axis:
        /// its X axis of no width draws and returns.
        /// </summary>
        [Fact]
        public void AxisOfNoWidthDraws()
        {
            IPlot plot = PlotFactory.CreatePlot(new PlotDataSource(), new XYPlotRendererEx(), null, new AxisRendererEx(), new AxisRendererEx());
            plot.AutoSize = false;
            plot.BoundingBox = new Rectangle(0, 0, 125, 400);
            Assert.Equal(0, plot.PlotArea.Width);
            using (Bitmap image = new Bitmap(125, 400))
            using (Graphics graphics = Graphics.FromImage(image))
            {
                Assert.True(Task.Run(() => plot.XAxis.Renderer.Invalidate(graphics)).Wait(10000));
            }
        }

        /// <summary>
        /// Three masks, drawn in DataMaskIDList order (the last on top): Bring to Front and Select put a mask last,
        /// Send to Back puts it first.
        /// </summary>
        [Fact]
        public void MaskBroughtToFrontIsDrawnLastAndMaskSentToBackFirst()
        {
            DataMaskManager masks = new DataMaskManager();
            string[] ids = new string[3];
            for (int i = 0; i < 3; i++)
            {
                ids[i] = masks.AddDataMask(new IDataCoordinate[] { new DataCoordinate(i, 0, 0), new DataCoordinate(i + 2, 0, 0), new DataCoordinate(i + 1, 2, 0) }, true);
            }

            masks.BringToFront(ids[0]);
            Assert.Equal(ids[0], masks.DataMaskIDList.Last());
            masks.Select(ids[1]);
            Assert.Equal(ids[1], masks.DataMaskIDList.Last());
            masks.SendToBack(ids[1]);
            Assert.Equal(ids[1], masks.DataMaskIDList.First());
            masks.SendToBack(ids[2]);
            Assert.Equal(ids[2], masks.DataMaskIDList.First());
        }

        /// <summary>After Clear the renderer's id list names no mask.</summary>
        [Fact]
        public void ClearedMasksLeaveTheIdListEmpty()
        {
            DataMaskManager masks = new DataMaskManager();
            masks.AddDataMask(new IDataCoordinate[] { new DataCoordinate(0, 0, 0), new DataCoordinate(2, 0, 0), new DataCoordinate(1, 2, 0) }, true);

            masks.Clear();
            Assert.Empty(masks.DataMaskIDList);
        }

        /// <summary>
        /// A plot container takes plots before it is placed on a form, in full view (its default) and in a flow
        /// layout.
        /// </summary>
        [Fact]
        public void PlotContainerTakesPlotsBeforeItHasAParent()
        {
            using (MultiPlotContainer2D container = new MultiPlotContainer2D())
            {
                IPlot plot = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                container.AddPlot(plot);
                Assert.Same(plot, container.SelectedPlot);
            }
            using (MultiPlotContainer2D container = new MultiPlotContainer2D())
            {
                container.PlotLayoutEngine = new FlowLayoutEngine();
                container.IsLayoutApplied = true;
                container.AddPlot(PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true));
                Assert.Equal(1, container.PlotCount);
            }
        }

        /// <summary>
        /// In a plot container with its layout applied, the selected plot, last of two, is removed: the first plot
        /// is selected and Zoom In zooms it.
        /// </summary>
        [Fact]
        public void RemovingTheSelectedLastPlotSelectsTheFirst()
        {
            using (Form form = new Form())
            using (MultiPlotContainer2D container = new MultiPlotContainer2D())
            {
                form.Controls.Add(container);
                IPlot first = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                IPlot last = PlotFactory.CreateWaveformPlot(new PlotDataSource(), false, true);
                container.AddPlot(first);
                container.AddPlot(last);
                container.IsLayoutApplied = true;
                container.SelectedPlot = last;

                container.RemovePlot(last);
                Assert.Same(first, container.SelectedPlot);
                double zoom = first.XAxis.Scale.ZoomValue;
                container.ToolStripItems.Single(item => item.Text == "Zoom In").PerformClick();
                Assert.True(first.XAxis.Scale.ZoomValue < zoom);
            }
        }

        /// <summary>
        /// A log X axis (LogarithmicScaleEx, as on the SOA plot) over data from 0.001 to 1, set to 0.1 .. 1: 0.1 lies
        /// on the axis's left end and 1 on its right end.
        /// </summary>
        [Fact]
        public void LogAxisSetToARangeShowsThatRange()
        {
            double[] x = { 0.001, 1 };
            double[] y = { 1, 2 };
            double[] z = null;
            IDataSeries series = new DataSeries();
            series.Update(ref x, ref y, ref z);
            PlotDataSource dataSource = new PlotDataSource();
            dataSource.AddDataSeries(series);

            IPlot plot = PlotFactory.CreatePlot(dataSource, new XYPlotRendererEx(), null, new AxisRendererEx(), new AxisRendererEx());
            plot.AutoSize = false;
            plot.BoundingBox = new Rectangle(0, 0, 500, 400);
            plot.XAxis.Scale = new LogarithmicScaleEx();
            plot.XAxis.Scale.SetMinMax(0.1, 1);
            Assert.Equal(plot.XAxis.PixelMin, plot.XAxis.Scale.DataVal2Pixel(0.1), 3);
            Assert.Equal(plot.XAxis.PixelMax, plot.XAxis.Scale.DataVal2Pixel(1), 3);
        }
    }
}
