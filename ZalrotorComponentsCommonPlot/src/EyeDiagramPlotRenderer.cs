/*
 * Draws each visible data series as an eye diagram on a black background. GetPixelMatrix maps each
 * X/Y sample to a pixel cell relative to the axes' minimum pixels and stores that sample's Z value
 * there, with -1 marking empty cells. It also leaves the pixel step between samples in the shared
 * xDelta and yDelta fields. DrawPlot then fills a rectangle sized from those steps at every cell
 * with positive Z, colored by GetColor's bucket of the Z range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Zalrotor.Components.Common.Plot
{
    public class EyeDiagramPlotRenderer : XYPlotRenderer
    {
        List<Color> colorMap = null;
        /// <summary>
        /// Pixel step between samples, overwritten by every GetPixelMatrix call and read by
        /// DrawPlot to size rectangles, so the matrix must be built before drawing.
        /// </summary>
        private double yDelta = 2;
        private double xDelta = 3;
        public EyeDiagramPlotRenderer(Position _titlePosition = Position.TopCenter)
            : base(_titlePosition)
        {
            Init();
        }

        public EyeDiagramPlotRenderer(IPlot _plot, Position _titlePosition = Position.TopCenter)
            : base(_plot, _titlePosition)
        {
            Init();
        }


        /// <summary>
        /// Init the background and the color map of the PlotRenderer
        /// </summary>
        protected override void Init()
        {
            this.backgroundBrush = new SolidBrush(Color.Black);
            InitColorMap();
        }

        public int[,] GetPixelMatrix(IDataSeries _series)
        {
            int n = _series.YAxisData.Length;
            int i = 0;
            int j = 0;

            int width = Math.Max(this.plot.PlotArea.Width, 1);
            int height = Math.Max(this.plot.PlotArea.Height, 1);
            int[,] matrix = new int[width, height];
            int xPrev = 0;
            int xCur = 0;
            int yPrev = 0;
            int yCur = 0;
            for (int k = 0; k < width; k++)
            {
                for (int l = 0; l < height; l++)
                {
                    matrix[k, l] = -1;
                }
            }
            for (int k = 0; k < n; k++)
            {
                // Pixel coordinates are shifted by the axis minimum pixel to become matrix
                // indices, then clamped, so samples outside the plot land on an edge cell; a later
                // sample in the same cell overwrites the earlier Z.
                i = (int)this.plot.XAxis.Scale.DataVal2Pixel(_series.XAxisData[k]) - (int)this.plot.XAxis.PixelMin;
                j = (int)this.plot.YAxis.Scale.DataVal2Pixel(_series.YAxisData[k]) - (int)this.plot.YAxis.PixelMin;
                i = i >= matrix.GetLength(0) ? matrix.GetLength(0) - 1 : i;
                j = j >= matrix.GetLength(1) ? matrix.GetLength(1) - 1 : j;
                if (i < 0)
                    i = 0;
                if (j < 0)
                    j = 0;
                matrix[i, j] = (int)_series.ZAxisData[k];
                // From the second sample on, the previous cell comes from xCur and yCur, so with
                // three or more samples the deltas end as the step between the last two cells,
                // e.g. (10,4) then (13,9) gives 3 and 5.
                if (k == 0)
                {
                    xPrev = i;
                    yPrev = j;
                }
                else
                {
                    xPrev = xCur;
                    yPrev = yCur;
                    xCur = i;
                    yCur = j;
                    xDelta = Math.Abs(xCur - xPrev);
                    yDelta = Math.Abs(yCur - yPrev);
                }

            }
            // Floors of 5 and 4 pixels keep rectangles visible when samples are dense; an empty
            // series leaves the previous values, which then get the same floors.
            xDelta = Math.Max(5, xDelta);
            yDelta = Math.Max(4, yDelta);

            return matrix;
        }

        private Color GetColor(int zValue, IDataSeries _series)
        {
            if (colorMap == null || colorMap.Count == 0)
                return Color.Black;
            int index = 0;
            // One bucket per color: with the eight colors and Z from 0 to 80, delta is 10, so Z 25
            // becomes 24 after the decrement and maps to index 2. Below the range uses the first
            // color, above it the last.
            int delta = (int)Math.Round((_series.ZDataMax - _series.ZDataMin) / colorMap.Count);
            delta = (delta == 0) ? 1 : delta; //avoid divide by zero issues.
            zValue--;
            if (zValue / delta < 0)
            {
                index = 0;
            }
            else if (zValue / delta >= colorMap.Count)
            {
                index = colorMap.Count - 1;
            }
            else
            {
                index = zValue / delta;
            }
            return colorMap[index];
        }
        protected virtual void InitColorMap()
        {
            colorMap = new List<Color>();
            // blue->light blue->yellow->orange->red
            colorMap.Add(Color.FromArgb(0x00, 0x00, 0xFF)); 
            colorMap.Add(Color.FromArgb(0x00, 0x8f, 0xFF));
            colorMap.Add(Color.FromArgb(0x00, 0xFF, 0xdc));
            colorMap.Add(Color.FromArgb(0x00, 0xFF, 0x4d));
            colorMap.Add(Color.FromArgb(0x48, 0xFF, 0x00));
            colorMap.Add(Color.FromArgb(0xdA, 0xFF, 0x00));
            colorMap.Add(Color.FromArgb(0xFF, 0x94, 0x00));
            colorMap.Add(Color.FromArgb(0xFF, 0x00, 0x00)); 
        }
        /// <summary>
        /// Base Series draw method
        /// This class uses the base XY Plot draw plot. To make it easier to understand, 
        /// we restate the base class here.
        /// </summary>
        /// <param name="_graphics"></param>
        protected override void DrawPlot(Graphics _graphics)
        {
            int n = plot.DataSource.DataSeriesCount;
            IDataSeries dataSeries = null;
            float width = 4;
            float height = 3;
            RectangleF box = RectangleF.Empty;
            int[,] matrix = null;
            int z = 0; 
            for (int i = 0; i < n; i++)
            {
                // implicit. Get Data from the data source using GetDataSeries() method
                dataSeries = plot.DataSource.GetDataSeries(i);
                // draw the series if its visible
                if (dataSeries != null && dataSeries.RenderInfo != null && dataSeries.RenderInfo.ShowSeries)
                {
                    matrix = GetPixelMatrix(dataSeries);
                    z = 0; 
                    // One brush per visible series is reused for every cell; only its color
                    // changes.
                    using (SolidBrush brush = new SolidBrush(Color.Yellow))
                    {
                        for (int j = 0; j < matrix.GetLength(0); j++)
                        {
                            for (int k = 0; k < matrix.GetLength(1); k++)
                            {
                                z = matrix[j, k];
                                // Only positive Z is drawn, skipping the -1 empty marker; each
                                // rectangle is the sample step divided by the axis zoom, centered
                                // on the cell after adding back the axis minimum pixel.
                                if (z > 0)
                                {
                                    width = (float)(xDelta / plot.XAxis.Scale.ZoomValue);
                                    height = (float)(yDelta / plot.YAxis.Scale.ZoomValue);
                                    box.X = (float)(j + plot.XAxis.PixelMin) - width/2; ;
                                    box.Y = (float)(k + plot.YAxis.PixelMin) - height/2; ;
                                    box.Width = width; 
                                    box.Height = height;
                                    brush.Color = GetColor(z, dataSeries);
                                    _graphics.FillRectangle(brush, box);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
