/*
 * Renders XY data series either as line segments between consecutive points or, for any other
 * style, as a one-pixel square at each segment's start point. Optional highlight symbols and
 * per-series data markers are drawn on top. DrawPlot walks each visible series and turns data
 * values into pixels through the axis scales. It hands points to DrawDataHighlightSymbol, which
 * shapes a rectangle centred on the pixel into an image, plus, cross, diamond, square or circle.
 * Init runs after both constructors and creates the two marks that DrawPlot relies on. The style
 * and mark setters invalidate the owning plot so it redraws.
 */
using System;
using System.Drawing;
using Windows = System.Windows;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    public class XYPlotRenderer : DefaultPlotRenderer2D, IXYPlotRenderer
    {
        #region Delegate Implementation


        /// <summary>
        ///  Sets/Gets flag whether a plot should display data markers at data points.
        /// </summary>
        public bool HightDataPoints
        {
            // Backed by showDataSymbols; when true, DrawPlot draws the highlight mark at each
            // segment's start point.
            get { return showDataSymbols; }
            set
            {
                // An unchanged value returns early, so no redraw is requested.
                if (showDataSymbols == value)
                    return;

                showDataSymbols = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets data highlight mark 
        /// </summary>
        public IDataHighlightMark HighlightSymbol
        {
            get { return dataHighlightMark; }
            set
            {
                dataHighlightMark = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Drawn at points when showDataSymbols is set, and replaceable through HighlightSymbol.
        /// </summary>
        protected IDataHighlightMark dataHighlightMark;
        /// <summary>
        /// An internal one-pixel square used by the non-line style. DrawPlot overwrites its colours
        /// with each series' colour before drawing.
        /// </summary>
        protected IDataHighlightMark dataPointMark;
        protected bool showDataSymbols;

        /// <summary>
        /// The plot style that is set for this particular renderer.
        /// </summary>
        protected XYPlotStyle plotStyle = XYPlotStyle.Lines;

        /// <summary>
        /// Base constructor.
        /// </summary>
        public XYPlotRenderer(Position _titlePosition= Position.TopCenter) : base (_titlePosition)
        {            
            // This base constructor does not call InitPlot, so the plot stays unset until InitPlot
            // is called separately.
            Init();
        }

        /// <summary>
        /// Initializing constructor.
        /// </summary>
        /// <param name="_plot">plot instance to render</param>
        /// <param name="_titlePosition">plot's title position</param>
        public XYPlotRenderer(IPlot _plot , Position _titlePosition = Position.TopCenter) : base(_plot, _titlePosition)
        {
            // The base constructor has already run InitPlot by this point, so the marks do not
            // exist yet while InitPlot runs.
            Init();
        }

        /// <summary>
        /// Init call after any constructor call
        /// </summary>
        protected virtual void Init()
        {
            dataHighlightMark = new DataHighlightMark();

            dataPointMark = new DataHighlightMark();
            // Size 1 yields a 1x1 rectangle: a point at x 10.7 gives a left edge of (int)10.2,
            // which is 10.
            dataPointMark.Size = 1.0;
            dataPointMark.Symbol = DataHighlightSymbol.RECTANGLE;
        }

        /// <summary>
        /// Sets/Gets plot rendering style
        /// </summary>
        public XYPlotStyle PlotStyle
        {
            get { return plotStyle ; }
            set
            {
                // Skips invalidation when the style is unchanged.
                if (plotStyle == value)
                    return;

                plotStyle = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws a data marker.
        /// </summary>
        /// <param name="_graphics">Graphics context</param>
        /// <param name="_series">Data Series</param>
        /// <param name="_x">x pixel position</param>
        /// <param name="_y">y pixel position</param>
        protected virtual void DrawDataMarker(Graphics _graphics, IDataSeries _series, float _x, float _y)
        {
            // Markers need render info with ShowDataMarks set. DrawPlot checks this flag as well
            // before calling.
            if (_series == null || _series.RenderInfo == null || !_series.RenderInfo.ShowDataMarks)
                return;

            DrawDataHighlightSymbol(_graphics, _series.RenderInfo.DataMarker, _x, _y);

        }

        /// <summary>
        /// Drees the data highlight symbol to the graphics context
        /// </summary>
        protected virtual void DrawDataHighlightSymbol(Graphics _graphics, IDataHighlightMark _mark, float _x, float _y)
        {
            // Centres a Size-by-Size square on the point: Size 8 at (50, 20) gives (46, 16, 8, 8).
            // Integer casts truncate, so fractional centres shift by under a pixel.
            Rectangle rect = new Rectangle((int)(_x - _mark.Size / 2),
                                            (int)(_y - _mark.Size / 2),
                                            (int)_mark.Size,
                                            (int)_mark.Size);

            // A symbol not listed in this switch draws nothing.
            switch (_mark.Symbol)
            {
                // The image is scaled into the rectangle, and nothing is drawn when no image is
                // set.
                case DataHighlightSymbol.IMAGE:
                    {
                        if (_mark.Image == null)
                            return;

                        _graphics.DrawImage(_mark.Image, rect);
                        return;
                    }

                // A plus is drawn with the border pen only; nothing is filled, and a thickness of
                // zero or less draws nothing at all.
                case DataHighlightSymbol.PLUS:
                    {
                        if (_mark.BorderThickness > 0)
                        {
                            // The thickness is cast to int for the pen width, so any fractional
                            // part is dropped.
                            using (Pen p = new Pen(_mark.BorderColor, (int)_mark.BorderThickness))
                            {
                                _graphics.DrawLine(p,Utils.GetBottomMidPoint(rect),Utils.GetTopMidPoint(rect));
                                _graphics.DrawLine(p, Utils.GetRightMidPoint(rect), Utils.GetLeftMidPoint(rect));
                            }
                        }
                        break;
                    }

                // Draws the two corner-to-corner diagonals with the border pen only; there is no
                // fill.
                case DataHighlightSymbol.CROSS:
                    {
                        if (_mark.BorderThickness > 0)
                        {
                            using (Pen p = new Pen(_mark.BorderColor, (int)_mark.BorderThickness))
                            {
                                _graphics.DrawLine(p, rect.Left, rect.Top, rect.Right, rect.Bottom);
                                _graphics.DrawLine(p, rect.Left, rect.Bottom, rect.Right, rect.Top);
                            }
                        }
                        break;
                    }

                case DataHighlightSymbol.DIAMOND:
                    {
                        // The closed four-point polygon is filled with FillColor first, then
                        // outlined when the thickness is positive.
                        using (GraphicsPath p = new GraphicsPath())
                        {
                            p.AddPolygon(new Point[]
                            {
                                Utils.GetTopMidPoint(rect),
                                Utils.GetRightMidPoint(rect),
                                Utils.GetBottomMidPoint(rect),
                                Utils.GetLeftMidPoint(rect) 
                            });
                         
                            p.CloseFigure();

                            using (SolidBrush b = new SolidBrush(_mark.FillColor))
                                _graphics.FillPath(b,p);

                            if (_mark.BorderThickness > 0)
                            {
                                using (Pen pen = new Pen(_mark.BorderColor, (int)_mark.BorderThickness))
                                    _graphics.DrawPath(pen, p);
                            }
                        }
                        break;
                    }

                // Fills the rectangle first, so the border is drawn over the fill's edge.
                case DataHighlightSymbol.RECTANGLE:
                    {
                        using (SolidBrush b = new SolidBrush(_mark.FillColor))
                            _graphics.FillRectangle(b, rect);

                        if (_mark.BorderThickness > 0)
                        {
                            using (Pen pen = new Pen(_mark.BorderColor, (int)_mark.BorderThickness))
                                _graphics.DrawRectangle(pen, rect);
                        }
                        break;
                    }

                case DataHighlightSymbol.CIRCLE:
                    {
                        using (GraphicsPath p = new GraphicsPath())
                        {
                            // The ellipse is inscribed in the same rectangle, so its diameter
                            // equals Size.
                            p.AddEllipse(rect);
                            p.CloseFigure();
                            using (SolidBrush b = new SolidBrush(_mark.FillColor))
                                _graphics.FillPath(b, p);
                            if (_mark.BorderThickness > 0)
                            {
                                using (Pen pen = new Pen(_mark.BorderColor, (int)_mark.BorderThickness))
                                    _graphics.DrawPath(pen, p);
                            }
                        }

                        break;
                    }
            }
        }       

        /// <summary>
        /// Draws XY plot
        /// </summary>
        /// <param name="_graphics">Graphics Context</param>
        protected override void DrawPlot(System.Drawing.Graphics _graphics)
        {
            // DataSource is dereferenced without a check, so it must be set before the plot is
            // drawn.
            int seriesCount = plot.DataSource.DataSeriesCount;
            IDataSeries series = null;
            // These values carry over between iterations: each segment's end pixel becomes the
            // next segment's start, so each point after the first is converted only once.
            double x0 = double.NaN, x1 = double.NaN, y0 = double.NaN, y1 = double.NaN;

            using (Pen defaultPen = new Pen(Color.Yellow, 1))
            {
                for (int index = 0; index < seriesCount; index++)
                {
                    series = plot.DataSource.GetDataSeries(index);

                    if (series == null || series.RenderInfo == null || !series.RenderInfo.ShowSeries)
                        continue;

                    if (series.RenderInfo != null)
                    {
                        // One pen is reused across all series and takes each series' colour and
                        // line width in turn.
                        defaultPen.Color = series.RenderInfo.Color;
                        defaultPen.Width = series.RenderInfo.LineWidth;
                    }
                    else
                    {
                        defaultPen.Color = GetColor(index);
                        defaultPen.Width = 1.0f;
                    }

                    // Runs Length - 1 times: 5 points give segments j = 0 to 3, while a series
                    // with one point draws nothing, not even markers.
                    for (int j = 0; j < series.XAxisData.Length - 1; j++)
                    {
                        // Only the first segment converts its own start point; later segments
                        // reuse the previous end point.
                        if (j == 0)
                        {
                            x0 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[j]);
                            y0 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[j]);
                        }
                        else
                        {
                            x0 = x1;
                            y0 = y1;
                        }

                        x1 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[j + 1]);
                        y1 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[j + 1]);

                        // Any exception raised while drawing this segment or its symbols is
                        // discarded, and the loop moves on to the next segment.
                        try
                        {
                            if (plotStyle == XYPlotStyle.Lines)
                            {
                                // A segment is drawn only if all four coordinates pass
                                // Utils.IsValidDouble, so one point that fails drops both segments
                                // that touch it.
                                if (Utils.IsValidDouble(x0) && Utils.IsValidDouble(y0) &&
                                    Utils.IsValidDouble(x1) && Utils.IsValidDouble(y1))
                                    _graphics.DrawLine(defaultPen, (float)x0, (float)y0, (float)x1, (float)y1);
                            }
                            else
                            {
                                // The point style draws only each segment's start point, so the
                                // last point of a series gets no point mark and no highlight.
                                dataPointMark.FillColor = series.RenderInfo.Color;
                                dataPointMark.BorderColor = series.RenderInfo.Color;
                                DrawDataHighlightSymbol(_graphics, dataPointMark, (float)x0, (float)y0);
                            }
                               

                            // The highlight is drawn at the start point without checking that the
                            // point is valid.
                            if (showDataSymbols)
                                DrawDataHighlightSymbol(_graphics, dataHighlightMark, (float)x0, (float)y0);
                        }
                        catch
                        {
                        }

                        // Marker drawing sits outside the try, so exceptions raised here are not
                        // discarded.
                        if (series.RenderInfo.ShowDataMarks)
                        {

                            // Both ends of each segment are tested, so a marked interior point is
                            // drawn twice: once as a segment's end and once as the next segment's
                            // start.
                            if (series.RenderInfo.IsDataMarkIndex(j) &&
                                Utils.IsValidDouble(x0) && Utils.IsValidDouble(y0))
                                DrawDataMarker(_graphics, series, (float)x0, (float)y0);

                            if (series.RenderInfo.IsDataMarkIndex(j + 1) && Utils.IsValidDouble(x1) && Utils.IsValidDouble(y1))
                                DrawDataMarker(_graphics, series, (float)x1, (float)y1);
                        }
                    }
                }
            }
        }
    }
}
