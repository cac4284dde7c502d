using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    public class SpectrogramRenderer : DefaultPlotRenderer2D
    {
        #region Properties
        protected ColorMap colorMap;
        /// <summary>
        /// Object (wrapper for array of Color[]) to be used for creating color schema
        /// </summary>
        public ColorMap ColorMap 
        {
            get { return colorMap; }
            set { colorMap = value; }
        }

        /// <summary>
        ///  If not set each data series will be scaled across its own max and min values, 
        ///  if set each data series will be scaled across the data source max and min values
        /// </summary>
        protected bool scaleAcrossDatasource = false;

        protected bool useLinearGradientBrush = true;
        #endregion

        #region ctor
        public SpectrogramRenderer(Position _titlePosition = Position.TopCenter)
            : base(_titlePosition)
        {
            InitColorMap();
        }

        /// <summary>
        /// Creates the default 15 color color map
        /// </summary>
        public SpectrogramRenderer(IPlot _plot, Position _titlePosition = Position.TopCenter)
            : base(_plot, _titlePosition)
        {
            plot = _plot;
            backgroundBrush = new SolidBrush(Color.Black);
            InitColorMap();
        }
        #endregion

        #region ovrrides
        protected virtual void InitColorMap()
        {
            colorMap = new ColorMap( new Color[] {
                Color.FromArgb(0,   0, 255 ),  Color.FromArgb(0,   77 , 255),  Color.FromArgb(0 , 148, 255),
                Color.FromArgb(0,   223, 255), Color.FromArgb(0 , 255, 218) ,  Color.FromArgb(0, 255,  146),
                Color.FromArgb(0,   255, 72 ), Color.FromArgb(0,   255,  0 ),  Color.FromArgb(77,255,  0),
                Color.FromArgb(148, 255, 0),   Color.FromArgb(223, 255, 0),    Color.FromArgb(255 ,218, 0),
                Color.FromArgb(255, 146, 0 ),  Color.FromArgb(255 , 72, 0) ,   Color.FromArgb(255 , 0  , 0)});

        }

        protected override void DrawPlot(Graphics _graphics)
        {
            if (plot == null || plot.DataSource == null || plot.DataSource.DataSeriesCount == 0)
            {
                return;
            }
            int dataSeriesCount = plot.DataSource.DataSeriesCount;
            // defining size of the rectangle
            float rectHeight;
            float rectWidth = 1;
            Rectangle plotArea = plot.PlotArea;
            // Each series gets an equal horizontal band, at least 1 pixel high. Example: height
            // 300 with 4 series gives bands of 75 pixels; integer division drops the remainder.
            rectHeight = Math.Max(plotArea.Height / dataSeriesCount, 1);

            IDataSeries series =null;

            RectangleF rect = new RectangleF(0, 0, 1, 1);
            LinearGradientBrush grBrush = null;

            //for each series draw lines that would depict amplitude for each of the x-axis values
            double dataRangeMax = 0;
            double dataRangeMin = 0;

            // for each series record exact pixel on the screen if value was Maximum(the last element)
            // of ColorMap range - for lines rendering
            List<int> maxValueScreenPixels = new List<int>();
            // for each series record exact pixel on the screen if value was Minimum(the first element)
            // of ColorMap range - for lines rendering
            List<int> minValueScreenPixels = new List<int>();
            SolidBrush bgBrush = new SolidBrush(Color.Yellow);
            try
            {

                for (int seriesCounter = 0; seriesCounter < dataSeriesCount; seriesCounter++)
                {
                    series = plot.DataSource.GetDataSeries(seriesCounter);
                    // A null series is treated as having no points.
                    int numOfPoints = series == null ? 0 : series.XAxisData.Length;
                    if (numOfPoints == 0)
                    {
                        continue;
                    }

                    Rectangle bBox = plot.PlotArea;
                    // Cell width is the plot width per point, with a minimum of 3 pixels when
                    // gradient brushes are used and 2 otherwise. Example: width 500 with 1000
                    // points gives a width of 3 with gradients.
                    rectWidth = Math.Max(bBox.Width / numOfPoints, useLinearGradientBrush ? 3 : 2);

                    if (series != null && series.RenderInfo != null && series.RenderInfo.ShowSeries)
                    {
                        maxValueScreenPixels.Clear();
                        minValueScreenPixels.Clear();
                        // if condition is not set each data series will be scaled across its own max and min values, 
                        // if condition is set - the datasource max and min values will be used on each data series
                        dataRangeMax = scaleAcrossDatasource ? plot.DataSource.YDataMin : series.YDataMin;
                        dataRangeMin = scaleAcrossDatasource ? plot.DataSource.YDataMax : series.YDataMax;

                        // defining y-coordinate of the rectangle
                        rect.Y = seriesCounter * rectHeight;
                        // Bands are stacked upward from the bottom of the y axis, so series 0 is
                        // the lowest band.
                        rect.Y = (float)(plot.YAxis.BoundingBox.Bottom - rect.Y + plot.YAxis.PixelMin +
                            plot.YAxis.Scale.PixelOffset);

                        bgBrush.Color = colorMap.GetColor(series.YDataMin, plot.DataSource.YDataMax, 
                            plot.DataSource.YDataMin);
                        
                        for (int pointCounter = 0; pointCounter < numOfPoints; pointCounter++)
                        {

                            // only draw if the value was a susscessful fetch attempt
                            if (!double.IsNaN(series.YAxisData[pointCounter]) &&
                                !double.IsNaN(series.XAxisData[pointCounter]))
                            {
                                /*defining x-coordinate of the rectangle based on the 
                                corresponding x-axis amplitude*/
                                rect.X = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[pointCounter]);
                                // selecting color from the ColorMap
                                bgBrush.Color = colorMap.GetColor(series.YAxisData[pointCounter], dataRangeMin, dataRangeMax);

                                // record exact pixel on the screen if value was Minimum(the first element)
                                // of ColorMap range - for lines rendering
                                if (bgBrush.Color == colorMap.Colors[0])
                                {
                                    minValueScreenPixels.Add((int)rect.X);
                                }
                                // record exact pixel on the screen if value was Maximum(the last element)
                                // of ColorMap range - for lines rendering
                                if (bgBrush.Color == colorMap.Colors[colorMap.Colors.Length - 1])
                                {
                                    maxValueScreenPixels.Add((int)rect.X);
                                }
                                rect.X += rectWidth;
                                // defining height of the rectangle as well as correcting x-coordinate
                                // better aligment
                                rect.Y = rect.Y;
                                rect.Width = rectWidth;
                                rect.Height = rectHeight;

                                if (useLinearGradientBrush)
                                {
                                    // A new gradient brush is created for every point and is
                                    // disposed after use.
                                    grBrush = new LinearGradientBrush(
                                    rect, Color.Yellow, Color.Yellow, 0.0f);
                                    colorMap.SetColor(ref grBrush, series.YAxisData[pointCounter], dataRangeMin, dataRangeMax);
                                    _graphics.FillRectangle(grBrush, rect);
                                    grBrush.Dispose();
                                }
                                else
                                {
                                    _graphics.FillRectangle(bgBrush, rect);
                                }
                            }
                        }
                        // The extreme-value pass runs only with solid brushes. It reuses the
                        // series' band position and the current cell width.
                        if (!useLinearGradientBrush)
                        {
                            // draw the line where minimum values are reached
                            bgBrush.Color = colorMap.Colors[0] ;
                            for (int pointCounter = 0; pointCounter < minValueScreenPixels.Count; pointCounter++)
                            {
                                rect.X = minValueScreenPixels[pointCounter];
                                rect.Y = rect.Y;
                                rect.Width = rectWidth;
                                rect.Height = rectHeight;
                                _graphics.FillRectangle(bgBrush, rect);
                            }
                            // draw the line where maximum values are reached               
                            bgBrush.Color = colorMap.Colors[colorMap.Colors.Length - 1];
                            for (int pointCounter = 0; pointCounter < maxValueScreenPixels.Count; pointCounter++)
                            {

                                rect.X = maxValueScreenPixels[pointCounter];
                                rect.Y = rect.Y;
                                rect.Width = rectWidth;
                                rect.Height = rectHeight;
                                _graphics.FillRectangle(bgBrush, rect);
                            }
                        }
                    }
                }
            }
            finally
            {
                
                    bgBrush.Dispose();
                
            }
        }
        #endregion
    }
}
