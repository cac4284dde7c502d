/*
 * Draws one axis of a plot with GDI+. Invalidate fills the axis bounding box, then draws gridlines
 * across the plot area, tick marks, scale values and the axis label, and finally lets the axis's
 * data cursor manager draw. InitAxis must run before any drawing, because every drawing method
 * reads the axis's pixel range, scale, bounding box and type. Gridline and label positions come
 * from splitting the PixelMin to PixelMax span by the scale's graticule division count, and labels
 * turn pixels back into data values through Pixel2DataVal. The ShowGrid, ShowAxis and ShowCursors
 * setters invalidate the owning plot, while the other setters take effect on the next redraw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Default renderer for Axis. Draws an Axis with minor and major ticks. Gridlines are drawn
	/// on the plot behind the Axis.
	/// <seealso cref="AxisType"/>
	/// <seealso cref="Zalrotor.Components.Common.Plot.DataCursors"/>
	/// </summary>
	public class AxisRenderer : IAxisRenderer, IDisposable
	{
        #region protected members

        /// <summary>
        /// Null until InitAxis is called. The setters check for null before invalidating, but the
        /// drawing methods dereference it directly.
        /// </summary>
        protected IAxis axis;

        /// <summary>
        /// Dispose disposes and nulls whatever brush and pens these fields reference at that time,
        /// including objects supplied through the setters.
        /// </summary>
        protected Brush backgroundBrush = Defaults.DefaultAxisBackgroundBrush;
        protected Pen axisPen = Defaults.DefaultAxisPen;
        protected Pen gridPen = Defaults.DefaultGridPen;
        protected Pen minorTickPen = Defaults.DefaultMinorTickPen;
        protected Pen majorTickPen = Defaults.DefaultMajorTickPen;

        /// <summary>
        /// Tick lengths are pixel distances from the axis edge. tickGap is the pixel step between
        /// successive ticks in DrawTicks, and majorTickFrequency says which tick index counts as
        /// major. For example, a gap of 5 with a frequency of 5 gives a major tick every 25 pixels.
        /// </summary>
        protected int minorTickLength = Defaults.DefaultMinorTickLength;
        protected int majorTickLength = Defaults.DefaultMajorTickLength;
        protected int majorTickFrequency = Defaults.DefaultMajorTickFrequency;
        protected int tickGap = Defaults.DefaultAxisTickGap;

        protected Font labelFont = Defaults.DefaultFont;
        protected Font tickFont = Defaults.DefaultFont;

        protected bool showGrid = true;
        protected bool showAxis = true;
        protected bool showCursors = true;

        /// <summary>
        /// These three values are passed on every call to Utils.GetDisplayText, together with the
        /// fixed final argument 2. Measuring and drawing therefore produce identical strings.
        /// </summary>
        protected string dataValueTextFormat = Defaults.DefaultDataValueTextFormat;
        protected IFormatProvider dataValueTextFormatProvider = Defaults.DefaultDataValueTextFormatProvider;

        protected bool showMetricPrefix = true;

        #endregion

        #region public properties

        /// <summary>
        /// The axis that this renderer is servicing
        /// </summary>
        public IAxis Axis
        {
            get
            {
                return axis ;
            }
        }

        /// <summary>
        /// Toggles the drawing of the gridlines corresponding to this axis.
        /// </summary>
        public virtual bool ShowGrid
        {
            get
            {
                return showGrid ;
            }
            set
            {
                // Asks the plot to repaint so the change shows. The repaint is skipped when the
                // renderer is not yet attached to an axis on a plot.
                showGrid  = value;
                if (axis != null && axis.Plot != null)
                    axis.Plot.Invalidate();
            }
        }

        /// <summary>
        /// Toggles the drawing of the axis
        /// </summary>
        public virtual bool ShowAxis
        {
            get
            {
                return showAxis ;
            }
            set
            {
                showAxis = value;
                if (axis != null && axis.Plot != null)
                    axis.Plot.Invalidate();
            }
        }

        /// <summary>
        /// Font used to render the axis label.
        /// </summary>
        public virtual Font LabelFont
        {
            get
            {
                return labelFont;
            }
            set
            {
                labelFont = value;
            }
        }

        /// <summary>
        /// Font used to render the axis scale values and, DataCursors, and other ticks.
        /// </summary>
        public virtual Font TickFont
        {
            get
            {
                return tickFont;
            }
            set
            {
                tickFont = value;
            }
        }

        public Brush BackgroundBrush
        {
            get
            {
                return backgroundBrush;
            }
            set
            {
                backgroundBrush = value;
            }
        }

        public Pen MinorTickPen
        {
            get
            {
                return minorTickPen;
            }
            set
            {
                minorTickPen = value;
            }
        }

        public Pen MajorTickPen
        {
            get
            {
                return majorTickPen;
            }
            set
            {
                majorTickPen = value;
            }
        }

        public Pen AxisPen
        {
            get
            {
                return axisPen;
            }
            set
            {
                axisPen = value;
            }
        }

        public Pen GridPen
        {
            get
            {
                return gridPen;
            }
            set
            {
                gridPen = value;
            }
        }

        public int MinorTickLength
        {
            get
            {
                return minorTickLength;
            }
            set
            {
                minorTickLength = value;
            }
        }

        public int MajorTickLength
        {
            get
            {
                return majorTickLength;
            }
            set
            {
                majorTickLength = value;
            }
        }

        public int MajorTickFrequency
        {
            get
            {
                return majorTickFrequency;
            }
            set
            {
                majorTickFrequency = value;
            }
        }

        public int TickGap
        {
            get
            {
                return tickGap;
            }
            set
            {
                tickGap = value;
            }
        }

        public bool ShowCursors
        {
            get
            {
                return showCursors;
            }
            set
            {
                showCursors = value;
                if (axis != null && axis.Plot != null)
                    axis.Plot.Invalidate();
            }
        }

        public string DataValueTextFormat
        {
            get
            {
                return dataValueTextFormat;
            }
            set
            {
                dataValueTextFormat = value;
            }
        }

        public IFormatProvider DataValueTextFormatProvider
        {
            get
            {
                return dataValueTextFormatProvider;
            }
            set
            {
                dataValueTextFormatProvider = value;
            }
        }

        public bool ShowMetricPrefix
        {
            get
            {
                return showMetricPrefix;
            }
            set
            {
                showMetricPrefix = value;
            }
        }

        #endregion

        #region ctor

        public AxisRenderer()
		{
            // Only the label font is replaced, with a bold 10-point font from the default family;
            // the tick font remains the default.
            labelFont = new Font(Defaults.DefaultFont.FontFamily, 10f, FontStyle.Bold);
		}

		#endregion

        #region public methods

        public virtual void InitAxis(IAxis _axis)
        {
            // Only stores the reference; it subscribes to nothing, so later axis changes are seen
            // on the next draw.
            axis = _axis ;
        }

        /// <summary>
        /// Render this axis.
        /// </summary>
        public virtual void Invalidate(Graphics _graphics)
        {
            // fill the background
            _graphics.FillRectangle(this.backgroundBrush, this.axis.BoundingBox);

            // The order sets the stacking: gridlines first, then ticks, values and the label on
            // top. The cursor manager draws last so cursors sit over everything.
            this.DrawGrid(_graphics);
            this.DrawTicks(_graphics);
            this.DrawScale(_graphics);
            this.DrawAxisLabel(_graphics);

            if (this.axis.DataCursorManager != null)
                this.axis.DataCursorManager.Invalidate(_graphics);
        }

        /// <summary>
        /// Draw the gridlines on the reference axis
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawGrid(Graphics g)
        {
            // Example: PixelMin 50, PixelMax 450 and 10 divisions give a pitch of 40 and gridlines
            // at 50, 90, ... 410. The loop stops before max, so no line is drawn at 450.
            float min = (float)axis.PixelMin;
            float max = (float)axis.PixelMax;
            Rectangle stringRect = new Rectangle(0, 0, 100, 15);
            float gridPitch = (max - min) / axis.Scale.NumberOfGraticuleDivisions;
            // Clipping to the plot area keeps gridlines out of the axis strip. ResetClip at the
            // end removes the clip so later drawing is not confined.
            g.SetClip(axis.Plot.PlotArea);
            for (float pixel = min; pixel < max; pixel += gridPitch)
            {
                if (this.showGrid)
                {
                    // On a logarithmic scale, extra lines sit inside each division at log10(k)
                    // times the pitch, rounded to whole pixels. With a pitch of 40, k=2 gives 12,
                    // k=5 gives 28 and k=10 gives 40. k=1 gives 0, which coincides with the
                    // division line itself.
                    if ( axis.Scale is LogarithmicScale )
                    {
                        for (int k = 1; k <= 10; k++)
                        {
                            int dk = Convert.ToInt32(System.Math.Log((double)k, 10) * gridPitch);
                            System.Drawing.PointF[] pts = this.GetGridLinePoints(pixel + dk, this.axis.Plot.PlotArea);
                            // The base implementation always returns two points; the null check
                            // only matters for overrides.
                            if (pts != null)
                            {
                                g.DrawLine(this.gridPen, pts[0], pts[1]);
                            }
                        }
                    }
                // Main gridline at the start of each division, drawn for linear and logarithmic
                // scales alike.
                System.Drawing.PointF[] points = this.GetGridLinePoints(pixel, this.axis.Plot.PlotArea);
                    if (points != null)
                    {
                        g.DrawLine(this.gridPen, points[0], points[1]);
                    }
                }
             }
            g.ResetClip();
            }

        /// <summary>
        /// Draws a value at each division start without checking for overlap, and none at max.
        /// Invalidate calls DrawScale instead.
        /// </summary>
        protected virtual void DrawScale_(Graphics g)
        {
            float min = (float)axis.PixelMin;
            float max = (float)axis.PixelMax;
            Rectangle stringRect = new Rectangle(0, 0, 100, 15);
            float gridPitch = (max - min) / axis.Scale.NumberOfGraticuleDivisions;
            for (float pixel = min; pixel < max; pixel += gridPitch)
            {
                this.DrawScaleValue(pixel, g, stringRect);
            }
        }

        /// <summary>
        /// Positions come from the index i rather than an accumulated float, and the loop runs
        /// through i == divisions, so both ends get a value. A value is drawn only if its rectangle
        /// misses the last drawn one. Example on the X axis: 40-pixel-wide labels with a pitch of
        /// 30 span 30..70 at pixel 50 and 60..100 at 80, so 80 is skipped. The label at 110 spans
        /// 90..130, is compared with 30..70 and is drawn.
        /// </summary>
        protected virtual void DrawScale(Graphics g)
        {
            float min = (float)axis.PixelMin;
            float max = (float)axis.PixelMax;
            Rectangle stringRect = new Rectangle(0, 0, 100, 15);
            float gridPitch = (max - min) / axis.Scale.NumberOfGraticuleDivisions;
            RectangleF prevRect = RectangleF.Empty;
            RectangleF currRect = RectangleF.Empty;
            int divisions = axis.Scale.NumberOfGraticuleDivisions;
            float pixel = 0;

            for (int i = 0; i <= divisions; i++)
            {
                pixel = (float)min + (i * gridPitch);
                currRect = this.GetScaleValRect(pixel, g, (RectangleF)stringRect);

                if (prevRect.IsEmpty || currRect.IsEmpty || !prevRect.IntersectsWith(currRect))
                {
                    this.DrawScaleValue(pixel, g, currRect);
                    prevRect = currRect;
                }
            }
        }

        /// <summary>
        /// Only the width and height of _boundingRect are used; its position is replaced. X-axis
        /// text is centred on the pixel and placed one major tick length below the box top. Y-axis
        /// text is centred vertically on the pixel, with its right edge one major tick length
        /// inside the box's right edge.
        /// </summary>
        protected RectangleF GetScaleValRect(float _pixel, Graphics g, RectangleF _boundingRect)
        {
            RectangleF rect = Rectangle.Empty;
            double dataVal = axis.Scale.Pixel2DataVal(_pixel);

        SizeF sz = g.MeasureString(Utils.GetDisplayText(dataVal, dataValueTextFormat, dataValueTextFormatProvider, showMetricPrefix, 2), TickFont);
        _boundingRect.Width = sz.Width;
        _boundingRect.Height = sz.Height;

        if (this.axis.AxisType == AxisType.X_AXIS)
        {
            rect = new RectangleF((float)_pixel - (_boundingRect.Width / 2), (float)(this.axis.BoundingBox.Top + this.majorTickLength), _boundingRect.Width, _boundingRect.Height);
        }
        else
        {
            rect = new RectangleF(this.axis.BoundingBox.Right - _boundingRect.Width - this.majorTickLength, (float)_pixel - (_boundingRect.Height / 2), _boundingRect.Width, _boundingRect.Height);
        }
        return rect;
        }

        /// <summary>
        /// Rebuilds the same text that GetScaleValRect measured, so it fits the given rectangle.
        /// The text brush is always white, and the string format depends on the axis type.
        /// </summary>
        protected virtual void DrawScaleValue(float _pixel, Graphics g, RectangleF alignedRect)
        {
            double dataVal = axis.Scale.Pixel2DataVal(_pixel);
            if (axis.AxisType == AxisType.X_AXIS)
            {
                g.DrawString(Utils.GetDisplayText(dataVal, dataValueTextFormat, dataValueTextFormatProvider, showMetricPrefix, 2), TickFont, Brushes.White, alignedRect, Defaults.DefaultHorizonatalStringFormat);
            }
            else
            {
                g.DrawString(Utils.GetDisplayText(dataVal, dataValueTextFormat, dataValueTextFormatProvider, showMetricPrefix, 2), TickFont, Brushes.White, alignedRect, Defaults.DefaultVerticalStringFormat);
            }
        }

        /// <summary>
		/// Draws minor and major ticks on the referece axis
		/// </summary>
		/// <param name="g"></param>
		protected virtual void DrawTicks(Graphics g)
		{
			// Ticks are placed at whole pixels. The counter _tickGap numbers them from 0, so the
			// first tick at PixelMin is always major. X-axis ticks hang down from the box top, and
			// Y-axis ticks extend left from the box's right edge.
			int min = (int)axis.PixelMin;
			int max = (int)axis.PixelMax;
			Point p1 = Point.Empty;
			Point p2 = Point.Empty;
			int _tickGap = 0;
			for (int pixel = min; pixel < max; pixel += tickGap)
			{
				if (this.axis.AxisType == AxisType.X_AXIS)
				{
					if (_tickGap % majorTickFrequency == 0)
					{
						p1 = new Point(pixel, axis.BoundingBox.Top);
						p2 = new Point(pixel, axis.BoundingBox.Top + this.majorTickLength);
						g.DrawLine(this.majorTickPen, p1, p2);
					}
					else
					{
						p1 = new Point(pixel, axis.BoundingBox.Top);
						p2 = new Point(pixel, axis.BoundingBox.Top + this.minorTickLength);
						g.DrawLine(this.minorTickPen, p1, p2);
					}
				}
				else
				{
					if (_tickGap % majorTickFrequency == 0)
					{
						p1 = new Point(axis.BoundingBox.Right, pixel);
						p2 = new Point(axis.BoundingBox.Right - this.majorTickLength, pixel);
						g.DrawLine(this.majorTickPen, p1, p2);
					}
					else
					{
						p1 = new Point(axis.BoundingBox.Right, pixel);
						p2 = new Point(axis.BoundingBox.Right - this.minorTickLength, pixel);
						g.DrawLine(this.minorTickPen, p1, p2);
					}
				}
				_tickGap += 1;
			}
		}

		/// <summary>
		/// Returns a PointF[] containing the points specifying the start and end of a
		/// gridline corresponding to the specified pixel value.
		/// </summary>
		public virtual PointF[] GetGridLinePoints(float _position, Rectangle _plotArea)
		{
			// X axis: a vertical line at x = _position from plot bottom to plot top. Y axis: a
			// horizontal line at y = _position from plot left to plot right.
			PointF p1;
			PointF p2;
            if (this.axis.AxisType == AxisType.X_AXIS)
            {
                p1 = new PointF(_position, (float)_plotArea.Bottom);
                p2 = new PointF(_position, (float)_plotArea.Top);
            }
            else
            {
                p1 = new PointF((float)_plotArea.Left, _position);
                p2 = new PointF((float)_plotArea.Right, _position);
            }
            PointF[] points = new PointF[2];
			points[0] = p1;
			points[1] = p2;
			return points;
		}

        /// <summary>
        /// Draw the axis label
        /// </summary>
        protected virtual void DrawAxisLabel(Graphics _graphics)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The unit is appended in parentheses only when DataUnit is non-empty; for example,
            // label "Time" with unit "s" gives "Time (s)".
            string measurementUnit = axis.Scale.DataUnit.Length > 0 ? " (" + axis.Scale.DataUnit + ")" : string.Empty;
            string labelString = axis.Label + measurementUnit;
            SizeF sz = _graphics.MeasureString(labelString, LabelFont);
            // The rectangle is twice the measured text size and is centred on the axis box
            // midpoint. It is then pushed outward by half the axis size: left for the Y axis, down
            // for the X axis.
            Rectangle rect = new Rectangle(0, 0, (int)sz.Width * 2, (int)sz.Height * 2);
            Point midPoint; 
            Matrix rotate;
            midPoint = Utils.GetMidPoint(axis.BoundingBox);
            rect.X = midPoint.X - rect.Width / 2;
            rect.Y = Utils.GetMidPoint(axis.BoundingBox).Y - rect.Height / 2;
            if (axis.AxisType == AxisType.Y_AXIS)
            {
                rect.X -= (int)this.axis.Size / 2;
                rotate = new Matrix();
                // Rotating -90 degrees about the rectangle's centre makes the Y label read bottom
                // to top. ResetTransform then returns the Graphics to identity before further
                // drawing.
                rotate.RotateAt(-90, Utils.GetMidPoint(rect));
                _graphics.Transform = rotate;
                _graphics.DrawString(labelString, LabelFont, Brushes.White, rect, format);
                _graphics.ResetTransform();
            }
            else
            {
                rect.Y += (int)this.axis.Size / 2;
                _graphics.DrawString(labelString, LabelFont, Brushes.White, rect, format);
            }
            // The StringFormat is created per call, so it is released here.
            format.Dispose();
        }

		#endregion public methods

		#region IDispose

		/// <summary>
		/// Each object is nulled after disposal, so a second Dispose call skips it. The fonts are
		/// not disposed.
		/// </summary>
		public virtual void Dispose()
		{
			if (backgroundBrush != null)
			{
				backgroundBrush.Dispose();
				backgroundBrush = null;
			}
			if (axisPen != null)
			{
				axisPen.Dispose();
				axisPen = null;
			}
			if (gridPen != null)
			{
				gridPen.Dispose();
				gridPen = null;
			}
			if (majorTickPen != null)
			{
				majorTickPen.Dispose();
				majorTickPen = null;
			}
			if (minorTickPen != null)
			{
				minorTickPen.Dispose();
				minorTickPen = null;
			}
		}

		#endregion
	}
}
