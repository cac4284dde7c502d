using System;
using System.Linq;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Base 2D renderer that draws title, border, background, plot data, masks and legend in a
    /// fixed order and owns the brushes and fonts it creates.
    /// </summary>
    public abstract class DefaultPlotRenderer2D : IPlotRenderer2D
    {
        #region Delegate Implementation

        /// <summary>
        /// Returns flag descibing if the plot should show its border.
        /// </summary>
        public bool ShowBorder
        {
            get { return showBorder; }
            set
            {
                showBorder = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets the border pen, that is used to draw the plot's border
        /// controllable via ShowBorder.
        /// </summary>
        public System.Drawing.Pen BorderPen
        {
            get { return borderPen; }
            set
            {
                borderPen = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets legend position within a plot.
        /// </summary>
        public Position LegendPosition
        {
            get { return legendPosition; }
            set
            {
                legendPosition = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets flag whether a plot should display the legend or if
        /// the legend should be hidden.
        /// </summary>
        public bool ShowLegend
        {
            get { return showLegend; }
            set
            {
                // Skipping equal values avoids a redraw request when nothing changed.
                if (showLegend == value)
                    return;

                showLegend = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets flag whether a plot should display the title or if the
        /// title should not be displayed.
        /// </summary>
        public bool ShowTitle
        {
            get { return showTitle; }
            set
            {
                if (showTitle == value)
                    return;

                showTitle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets an array of colors for the pens to display when at an
        /// index larger than the presets.
        /// </summary>
        public Color[] PenColors
        {
            get { return penColors; }
            set
            {
                // A null assignment falls back to the default palette, so GetColor never indexes a
                // null array.
                if (value == null)
                {
                    penColors = Defaults.DefaultPenColors;
                    return;
                }

                // An empty array is stored as given; GetColor would then fail on its modulo and
                // index.
                penColors = value;
            }
        }

        /// <summary>
        /// Gets plot associated with the renderer
        /// </summary>
        public IPlot Plot
        {
            get { return plot; }
        }

        /// <summary>
        /// Returns brush used to draw the plot's background
        /// </summary>
        public System.Drawing.Brush BackgroundBrush
        {
            get
            {
                return backgroundBrush;
            }
            set
            {
                backgroundBrush = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets legend renderer
        /// </summary>
        public IPlotLegendRenderer LegendRenderer
        {
            get { return legendRenderer; }
            set
            {
                legendRenderer = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets mask renderer
        /// </summary>
        public IDataMaskRenderer MaskRenderer
        {
            get { return maskRenderer; }
            set
            {
                maskRenderer = value;
                this.Invalidate();
            }
        }


        #endregion


        /// <summary>
        /// Pen colours are reused cyclically by series index in GetColor.
        /// </summary>
        protected Color[] penColors = Defaults.DefaultPenColors;
        protected int titleSize = (int)Defaults.DefaultPlotTitleSize;
        protected bool showTitle = true;
        protected Position legendPosition = Position.TopRight;
        protected Position titlePosition = Position.TopCenter;
        protected Font legendFont = new Font(Defaults.DefaultFont.FontFamily.Name, 8f);
        protected Font titleFont = new Font(Defaults.DefaultFont.FontFamily.Name, 12f);
        protected Color legendTextColor = Color.White;
        protected Pen borderPen = Defaults.DefaultPlotBorderPen;
        protected IPlot plot;
        protected Brush backgroundBrush;
        protected IPlotLegendRenderer legendRenderer;
        protected IDataMaskRenderer maskRenderer;
        protected bool showLegend;
        protected IPlotTitleRenderer titleRenderer;
        protected Brush titleBackground;
        protected Brush legendBackground;
        protected Brush titleBrush;
        protected bool showBorder;

        /// <summary>
        /// Base constructor.
        /// </summary>
        public DefaultPlotRenderer2D(Position _titlePosition=Position.TopCenter)
        {
            // Only TopCenter and BottomCenter are accepted; any other position becomes
            // BottomCenter, not the TopCenter default.
            titlePosition = (_titlePosition == Position.TopCenter || _titlePosition == Position.BottomCenter) ? _titlePosition : Position.BottomCenter;
        }

        /// <summary>
        /// Initializing constructor.
        /// </summary>
        public DefaultPlotRenderer2D(IPlot _plot, Position _titlePosition)
        {
            titlePosition = (_titlePosition == Position.TopCenter || _titlePosition == Position.BottomCenter) ? _titlePosition : Position.BottomCenter;
            // InitPlot is virtual and runs here, before any derived constructor body has executed.
            InitPlot(_plot);
        }

        /// <summary>
        /// Use the initialize function to make changes on plot before being drawn.
        /// </summary>
        /// <param name="_plot">plot associated with the renderer</param>
        public virtual void InitPlot(IPlot _plot)
        {
            // Every call creates new brushes and sub-renderers without disposing those already
            // held, so callers should call it once per renderer.
            plot = _plot;

            // Title, background and legend default to a black area with white text.
            backgroundBrush = new SolidBrush(Color.Black);
            titleBackground = new SolidBrush(Defaults.DefaultAxisBackColor);
            legendBackground = new SolidBrush(Color.Black);
            titleBrush = new SolidBrush(Color.White);

            legendRenderer = new PlotLegendRenderer(_plot);
            maskRenderer = new DataMaskRenderer(_plot);
            titleRenderer = new PlotTitleRenderer(_plot);

            // The border pen is reset to the shared default, overriding any pen set before
            // InitPlot.
            borderPen = Defaults.DefaultPlotBorderPen;
        }

        /// <summary>
        /// Sets/Gets legend background brush
        /// </summary>
        public Brush LegendBackground
        {
            get { return legendBackground; }
            set
            {
                legendBackground = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets title background brush
        /// </summary>
        public Brush TitleBackground
        {
            get { return titleBackground; }
            set
            {
                titleBackground = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets Plot's Title font
        /// </summary>
        public Font TitleFont
        {
            get { return titleFont; }
            set
            {
                titleFont = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Sets/Gets legend font
        /// </summary>
        public Font LegendFont
        {
            get { return legendFont; }
            set
            {
                legendFont = value;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets title position
        /// </summary>
        public Position TitlePosition
        {
            get { return titlePosition; }
        }

        /// <summary>
        /// Gets title size
        /// </summary>
        public int TitleSize
        {
            get { return titleSize; }
        }

        /// <summary>
        /// Gets or sets a delegate that is called when the title needs to be drawn.
        /// </summary>
        public IPlotTitleRenderer TitleRenderer
        {
            get { return titleRenderer; }
            set
            {
                titleRenderer = value;
                this.Invalidate();
            }
        }

     
        /// <summary>
        /// Requests invalidation for current plot
        /// </summary>
        protected virtual void Invalidate()
        {
            // Setters may run before a plot is attached; without a plot they only store the value.
            if (plot != null)
                plot.Invalidate();
        }

        /// <summary>
        /// Gets or sets plot's title text brush.
        /// </summary>
        public Brush TitleBrush
        {
            get { return titleBrush; }
            set
            {
                titleBrush = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets legend's text color.
        /// </summary>
        public Color LegendTextColor
        {
            get { return legendTextColor; }
            set
            {
                legendTextColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Fills the plot area with the background brush
        /// </summary>
        /// <param name="_graphics">Graphics context</param>
        protected virtual void DrawBackground(System.Drawing.Graphics _graphics)
        {
            _graphics.FillRectangle(backgroundBrush, plot.PlotArea);
        }

        /// <summary>
        /// Main invalidate that is called to draw the data into a graphics context.
        /// </summary>
        /// <param name="_graphics">The graphics that may be used to draw the plot data into.</param>
        public virtual void Invalidate(System.Drawing.Graphics _graphics)
        {
            // Nothing is drawn until a plot has been attached through InitPlot.
            if (plot == null)
                return;

            // The order matters: title and border are drawn unclipped outside the plot area, then
            // clipping restricts background, data, masks and legend to PlotArea.
            try
            {
                DrawTitle(_graphics);
                DrawBorder(_graphics);
                _graphics.SetClip(plot.PlotArea);
                DrawBackground(_graphics);
                DrawPlot(_graphics);
                DrawMasks(_graphics);
                DrawLegend(_graphics);
            }
            finally
            {
                // The clip is reset even if a drawing step throws, so the caller's Graphics is not
                // left clipped.
                _graphics.ResetClip();
            }
        }


        /// <summary>
        /// Draws the actual plot graphics
        /// </summary>
        /// <param name="_graphics">Graphics context</param>
        protected virtual void DrawPlot(System.Drawing.Graphics _graphics)
        {
        }


          /// <summary>
        /// Draws the plot border
        /// </summary>
        /// <param name="_graphics">Graphics context</param>
        protected virtual void DrawBorder(System.Drawing.Graphics _graphics)
        {
            if (plot == null || !showBorder || borderPen == null)
                return;

            // The rectangle is shrunk by the pen width so a thick border stays within BoundingBox;
            // e.g. width 3 on a 100x50 box gives offset 2 and size 96x46.
            Rectangle rect = new Rectangle(plot.BoundingBox.X + (int)borderPen.Width - 1,
                                            plot.BoundingBox.Y + (int)borderPen.Width - 1,
                                            plot.BoundingBox.Width - 2 * ((int)borderPen.Width) + 2,
                                            plot.BoundingBox.Height - 2 * ((int)borderPen.Width) + 2);


            _graphics.DrawRectangle(borderPen, rect);
        }

        /// <summary>
        /// Draws data masks
        /// </summary>
        /// <param name="_graphics">Graphics context</param>
        protected virtual void DrawMasks(System.Drawing.Graphics _graphics)
        {
            // Masks are drawn only when the plot has a mask manager; the renderer itself reads the
            // masks.
            if (plot == null || plot.DataMaskManager == null || maskRenderer == null)
                return;

            maskRenderer.Invalidate(_graphics);
        }

        /// <summary>
        /// Draws plot legend
        /// </summary>
        /// <param name="_graphics">graphics context</param>
        protected virtual void DrawLegend(Graphics _graphics)
        {
            if (plot == null || !showLegend || legendRenderer == null)
                return;

            legendRenderer.Invalidate(_graphics);

        }

        /// <summary>
        /// Draws Title
        /// </summary>
        /// <param name="_graphics">graphics context</param>
        protected virtual void DrawTitle(Graphics _graphics)
        {
            if (plot == null || !showTitle || titleRenderer == null)
                return;

            titleRenderer.Invalidate(_graphics);
        }

        /// <summary>
        /// Returns color from index
        /// </summary>
        /// <param name="_dataSeriesIndex">data series index</param>
        /// <returns>color</returns>
        protected virtual Color GetColor(int _dataSeriesIndex)
        {
            // Series indices wrap around the palette; with 8 colours index 10 gets colour 2.
            // Negative indices get the first colour.
            if (_dataSeriesIndex >= 0)
                return (penColors[_dataSeriesIndex % penColors.Length]);

            return penColors[0];
        }


        /// <summary>
        /// Disposes of rendere items i.e. pens, brushes, ..
        /// </summary>
        public virtual void Dispose()
        {
            // Only the objects the renderer creates itself are disposed; the border pen, title
            // brush and mask renderer are left alone because the default pen is shared.
            if (backgroundBrush != null)
            {
                backgroundBrush.Dispose();
                backgroundBrush = null;
            }
            if (titleBackground != null)
            {
                titleBackground.Dispose();
                titleBackground = null;
            }
            if (legendBackground != null)
            {
                legendBackground.Dispose();
                legendBackground = null;
            }
            if (titleFont != null)
            {
                titleFont.Dispose();
                titleFont = null;
            }
            if (legendFont != null)
            {
                legendFont.Dispose();
                legendFont = null;
            }
            if (titleRenderer != null)
            {
                titleRenderer.Dispose();
                titleRenderer = null;
            }
            if (legendRenderer != null)
            {
                legendRenderer.Dispose();
                legendRenderer = null;
            }
        }
    }
}
