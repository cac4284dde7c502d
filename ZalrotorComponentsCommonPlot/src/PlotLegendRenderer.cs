/*
 * Draws a cursor legend box on a 2D plot. For each axis whose cursors are shown, it writes rows
 * for that axis's two delta cursors and, when both are set, a row with a triangle glyph and their
 * difference. InitPlot stores the plot, and every later call reads from it, so Invalidate draws
 * nothing until a plot with a 2D renderer is set. Invalidate first sizes the box and asks
 * GetLegendPosition for its origin. It then draws the rows top to bottom, using DrawDelta for the
 * glyph, and finally draws a border around the reserved area.
 */
namespace Zalrotor.Components.Common.Plot
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Renders the legend for a 2D plot.
    /// </summary>
    public class PlotLegendRenderer : IPlotLegendRenderer, IDisposable
    {
        /// <summary>
        /// Specifies the <see cref="Plot"/> associated with this instance of <see cref="PlotLegendRenderer"/>.
        /// </summary>
        protected IPlot plot;

        /// <summary>
        /// Specifies the legend offset.
        /// </summary>
        protected float legendOffset = 10f;

        /// <summary>
        /// Specifies the size of the delta triangle.
        /// </summary>
        protected int deltaSize = 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotLegendRenderer"/> class.
        /// </summary>
        public PlotLegendRenderer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotLegendRenderer"/> class.
        /// </summary>
        /// <param name="_plot"><see cref="IPlot"/> object to be used by the renderer.</param>
        public PlotLegendRenderer(IPlot _plot)
        {
            // Routes through the virtual InitPlot, so a subclass override also runs when the plot
            // is supplied at construction.
            this.InitPlot(_plot);
        }

        /// <summary>
        /// Initializes the renderer with materials from the <see cref="IPlot"/>.
        /// </summary>
        /// <param name="_plot"><see cref="IPlot"/> object to be used by the renderer.</param>
        public virtual void InitPlot(IPlot _plot)
        {
            // Only stores the reference; nothing is read from the plot until Invalidate runs.
            this.plot = _plot;
        }

        /// <summary>
        /// Returns a legend's origin point.
        /// </summary>
        /// <param name="x">Legend's top-left x offset.</param>
        /// <param name="y">Legend's top-left y offset.</param>
        /// <param name="legendWidth">Legend width.</param>
        /// <param name="legendHeight">Legend height.</param>
        protected void GetLegendPosition(ref float x, ref float y, float legendWidth, float legendHeight)
        {
            // Writes the top-left corner of a legend of the given size inside PlotArea.
            // Edge-anchored cases pull the box inward by legendOffset. Centred cases still add
            // legendOffset, shifting the box right and down. For example, a PlotArea from 0 to 400
            // wide with a 150-wide TopCenter legend gives x = 200 - 75 + 10 = 135.
            switch (this.plot.Renderer2D.LegendPosition)
            {
                case Position.TopLeft:
                    x = this.plot.PlotArea.Left + this.legendOffset;
                    y = this.plot.PlotArea.Top + this.legendOffset;
                    return;
                case Position.TopCenter:
                    // The horizontal centre comes from the top midpoint, so the box is centred on
                    // PlotArea's width and sits just below its top edge.
                    x = Utils.GetTopMidPoint(this.plot.PlotArea).X - (legendWidth / 2) + this.legendOffset;
                    y = Utils.GetTopMidPoint(this.plot.PlotArea).Y + this.legendOffset;
                    return;
                case Position.TopRight:
                    // Subtracting both the width and the offset keeps the box's right edge 10
                    // units inside PlotArea's right edge.
                    x = this.plot.PlotArea.Right - legendWidth - this.legendOffset;
                    y = this.plot.PlotArea.Top + this.legendOffset;
                    return;
                case Position.MiddleLeft:
                    x = Utils.GetLeftMidPoint(this.plot.PlotArea).X + this.legendOffset;
                    y = Utils.GetLeftMidPoint(this.plot.PlotArea).Y - (legendHeight / 2) + this.legendOffset;
                    return;
                case Position.MiddleCenter:
                    x = Utils.GetMidPoint(this.plot.PlotArea).X - (legendWidth / 2) + this.legendOffset;
                    y = Utils.GetMidPoint(this.plot.PlotArea).Y - (legendHeight / 2) + this.legendOffset;
                    return;
                case Position.MiddleRight:
                    // Here the offset is added after subtracting the width, so with an offset of
                    // 10 the right edge lands at PlotArea's right edge plus 10.
                    x = Utils.GetRightMidPoint(this.plot.PlotArea).X - legendWidth + this.legendOffset;
                    y = Utils.GetRightMidPoint(this.plot.PlotArea).Y - (legendHeight / 2) + this.legendOffset;
                    return;
                case Position.BottomLeft:
                    x = this.plot.PlotArea.Left + this.legendOffset;
                    // Subtracting the height and the offset keeps the box's bottom edge
                    // legendOffset above PlotArea's bottom.
                    y = this.plot.PlotArea.Bottom - legendHeight - this.legendOffset;
                    return;
                case Position.BottomCenter:
                    x = Utils.GetBottomMidPoint(this.plot.PlotArea).X - (legendWidth / 2) + this.legendOffset;
                    y = this.plot.PlotArea.Bottom - legendHeight - this.legendOffset;
                    return;
                case Position.BottomRight:
                    x = this.plot.PlotArea.Right - legendWidth - this.legendOffset;
                    y = this.plot.PlotArea.Bottom - legendHeight - this.legendOffset;
                    return;
                default:
                    // An unlisted position leaves x and y as the caller passed them; Invalidate
                    // starts both at 0.
                    return;
            }
        }

        /// <summary>
        /// Draws a delta triangle to represent the deltaX object the legend displays.
        /// </summary>
        /// <param name="_graphics">Graphics handle on which the delta has to be drawn.</param>
        /// <param name="_rectangle">Bounding rectangle.</param>
        /// <param name="_pen">Pen used to draw the delta.</param>
        protected virtual void DrawDelta(Graphics _graphics, Rectangle _rectangle, Pen _pen)
        {
            // Repeating the first point as the last makes DrawLines close the outline:
            // bottom-left, bottom-right, top-middle and back to the start, which gives an
            // upward-pointing triangle.
            Point[] p = new Point[]
            {
                new Point(_rectangle.Left, _rectangle.Bottom),
                new Point(_rectangle.Right, _rectangle.Bottom),
                Utils.GetTopMidPoint(_rectangle),
                new Point(_rectangle.Left, _rectangle.Bottom)
            };
            _graphics.DrawLines(_pen, p);
        }

        /// <summary>
        /// Draws the legend using a Graphics object.
        /// </summary>
        /// <param name="_graphics">Graphics handle on which the legend has to be drawn.</param>
        public void Invalidate(Graphics _graphics)
        {
            // Far line alignment places each row's text against the bottom of its row rectangle.
            // The finally block disposes this object even on the early returns.
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Far;
            try
            {
                // These checks return before any drawing, so neither rows nor the border appear.
                if (this.plot == null || this.plot.Renderer2D == null || !this.plot.Renderer2D.ShowLegend)
                {
                    return;
                }

                bool showXCursors = this.plot.XAxis.Renderer.ShowCursors;
                bool showYCursors = this.plot.YAxis.Renderer.ShowCursors;
                // With neither axis showing cursors, no legend or border is drawn.
                if (!showXCursors && !showYCursors)
                {
                    return;
                }

                // Row height is the font height plus 2 pixels; for example, a font height of 13
                // gives 15-pixel rows.
                int regionHeightSmallest = plot.Renderer2D.LegendFont.Height + 2;
                // Cursor counts are zero for an axis whose cursors are hidden, so that axis
                // reserves no rows.
                int ycursorcount = showYCursors ? this.plot.YAxis.DataCursorManager.DataCursorCount : 0;
                int xcursorcount = showXCursors ? this.plot.XAxis.DataCursorManager.DataCursorCount : 0;
                int idx = -1;
                float plotLegendOriginX = 0, plotLegendOriginY = 0;

                // One extra row is reserved per shown axis for the difference line.
                int deltaReqd = (this.plot.YAxis.Renderer.ShowCursors ? 1 : 0) + (this.plot.XAxis.Renderer.ShowCursors ? 1 : 0);

                // The reserved height counts every cursor on each shown axis, while the loop below
                // draws at most three rows per axis, depending on which delta cursors are set. For
                // example, an x axis with 2 cursors and hidden y cursors gives (0 + 2 + 1) * 15 =
                // 45. The width is fixed at 150 regardless of text length.
                int plotLegendWidth = 150, plotLegendHeight = (ycursorcount + xcursorcount + deltaReqd) * regionHeightSmallest;

                this.GetLegendPosition(ref plotLegendOriginX, ref plotLegendOriginY, plotLegendWidth, plotLegendHeight);

                string curName = "";

                this.plot.XAxis.DataCursorManager.GetDataCursorList();

                string curValue = "";
                // This rectangle is one row high and moves down by one row height after every row
                // drawn. It carries over from the x rows to the y rows, so the y rows start
                // directly below the x rows.
                Rectangle plotLegendRect = new Rectangle((int)plotLegendOriginX, (int)plotLegendOriginY, plotLegendWidth, regionHeightSmallest);

                // This overwrites the field's initial 6 on every call with half the row height,
                // using integer division; a 15-pixel row gives 7.
                deltaSize = regionHeightSmallest / 2;

                // The triangle outline and the text share LegendTextColor; the pen and brush are
                // disposed when their blocks end.
                using (Pen deltaPen = new Pen(this.plot.Renderer2D.LegendTextColor))
                {
                    using (SolidBrush textBrush = new SolidBrush(this.plot.Renderer2D.LegendTextColor))
                    {
                        if (showXCursors)
                        {
                            // A row is drawn only for a delta cursor that is set, so one missing
                            // cursor shifts the following rows up.
                            if (this.plot.XAxis.DataCursorManager.DeltaCursor1 != null)
                            {
                                curValue = Utils.GetDisplayText(this.plot.XAxis.DataCursorManager.DeltaCursor1.DataValue,
                                    this.plot.XAxis.Renderer.DataValueTextFormat,
                                    this.plot.XAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.XAxis.Renderer.ShowMetricPrefix,
                                    2);

                                // A negative index means the manager did not report this cursor in
                                // its list, so the label falls back to the cursor's own Name.
                                idx = this.plot.XAxis.DataCursorManager.GetDataCursorIndex(this.plot.XAxis.DataCursorManager.DeltaCursor1);
                                if (idx < 0)
                                {
                                    curName = this.plot.XAxis.DataCursorManager.DeltaCursor1.Name + " : " + curValue + this.plot.XAxis.Scale.DataUnit;
                                }
                                else
                                {
                                    // Found cursors are labelled with a 1-based index: index 0
                                    // yields "x1 : " followed by the formatted value and the
                                    // axis's DataUnit.
                                    curName = "x" + (idx + 1) + " : " + curValue + this.plot.XAxis.Scale.DataUnit;
                                }

                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, plotLegendRect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }

                            if (this.plot.XAxis.DataCursorManager.DeltaCursor2 != null)
                            {
                                curValue = Utils.GetDisplayText(this.plot.XAxis.DataCursorManager.DeltaCursor2.DataValue,
                                    this.plot.XAxis.Renderer.DataValueTextFormat,
                                    this.plot.XAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.XAxis.Renderer.ShowMetricPrefix,
                                    2);

                                idx = this.plot.XAxis.DataCursorManager.GetDataCursorIndex(this.plot.XAxis.DataCursorManager.DeltaCursor2);
                                if (idx < 0)
                                {
                                    curName = this.plot.XAxis.DataCursorManager.DeltaCursor2.Name + " : " + curValue + this.plot.XAxis.Scale.DataUnit;
                                }
                                else
                                {
                                    curName = "x" + (idx + 1) + " : " + curValue + this.plot.XAxis.Scale.DataUnit;
                                }

                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, plotLegendRect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }

                            // The difference row needs both cursors set, because GetDeltaValue is
                            // called with both of their names.
                            if (this.plot.XAxis.DataCursorManager.DeltaCursor1 != null &&
                                this.plot.XAxis.DataCursorManager.DeltaCursor2 != null)
                            {
                                // The triangle is a deltaSize square, inset half its size from the
                                // row's left edge and centred vertically. For a row at top 30 with
                                // height 15 and deltaSize 7, the square's top is 30 + 7 - 3 = 34.
                                Rectangle rect = new Rectangle(
                                plotLegendRect.Left + (deltaSize / 2),
                                plotLegendRect.Top + (plotLegendRect.Height / 2) - (deltaSize / 2),
                                deltaSize, deltaSize);
                                this.DrawDelta(_graphics, rect, deltaPen);
                                // The text box starts 1 pixel right of the triangle, and its width
                                // shrinks by the triangle's width.
                                rect = new Rectangle(rect.Right + 1, plotLegendRect.Top, plotLegendRect.Width - rect.Width, plotLegendRect.Height);

                                curValue = Utils.GetDisplayText(this.plot.XAxis.DataCursorManager.GetDeltaValue(this.plot.XAxis.DataCursorManager.DeltaCursor1.Name,
                                    this.plot.XAxis.DataCursorManager.DeltaCursor2.Name),
                                    this.plot.XAxis.Renderer.DataValueTextFormat,
                                    this.plot.XAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.XAxis.Renderer.ShowMetricPrefix,
                                    2);

                                // The difference label carries only the axis letter, with no
                                // index.
                                curName = "x" + " : " + curValue + this.plot.XAxis.Scale.DataUnit;
                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, rect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }
                        }

                        // The y block mirrors the x block but reads the y axis's cursors,
                        // formatting settings and DataUnit.
                        if (showYCursors)
                        {
                            this.plot.YAxis.DataCursorManager.GetDataCursorList();

                            if (this.plot.YAxis.DataCursorManager.DeltaCursor1 != null)
                            {
                                curValue = Utils.GetDisplayText(this.plot.YAxis.DataCursorManager.DeltaCursor1.DataValue,
                                    this.plot.YAxis.Renderer.DataValueTextFormat,
                                    this.plot.YAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.YAxis.Renderer.ShowMetricPrefix,
                                    2);

                                // As for x, a cursor the manager does not index is labelled by its
                                // Name rather than "y" plus its 1-based index.
                                idx = this.plot.YAxis.DataCursorManager.GetDataCursorIndex(this.plot.YAxis.DataCursorManager.DeltaCursor1);
                                if (idx < 0)
                                {
                                    curName = this.plot.YAxis.DataCursorManager.DeltaCursor1.Name + " : " + curValue + this.plot.YAxis.Scale.DataUnit;
                                }
                                else
                                {
                                    curName = "y" + (idx + 1) + " : " + curValue + this.plot.YAxis.Scale.DataUnit;
                                }

                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, plotLegendRect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }

                            if (this.plot.YAxis.DataCursorManager.DeltaCursor2 != null)
                            {
                                curValue = Utils.GetDisplayText(this.plot.YAxis.DataCursorManager.DeltaCursor2.DataValue,
                                    this.plot.YAxis.Renderer.DataValueTextFormat,
                                    this.plot.YAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.YAxis.Renderer.ShowMetricPrefix,
                                    2);

                                idx = this.plot.YAxis.DataCursorManager.GetDataCursorIndex(this.plot.YAxis.DataCursorManager.DeltaCursor2);
                                if (idx < 0)
                                {
                                    curName = this.plot.YAxis.DataCursorManager.DeltaCursor2.Name + " : " + curValue + this.plot.YAxis.Scale.DataUnit;
                                }
                                else
                                {
                                    curName = "y" + (idx + 1) + " : " + curValue + this.plot.YAxis.Scale.DataUnit;
                                }

                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, plotLegendRect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }

                            if (this.plot.YAxis.DataCursorManager.DeltaCursor1 != null &&
                                this.plot.YAxis.DataCursorManager.DeltaCursor2 != null)
                            {
                                // The triangle placement uses the same geometry as the x
                                // difference row.
                                Rectangle rect = new Rectangle(
                                plotLegendRect.Left + (deltaSize / 2),
                                plotLegendRect.Top + (plotLegendRect.Height / 2) - (deltaSize / 2),
                                deltaSize, deltaSize);
                                this.DrawDelta(_graphics, rect, deltaPen);

                                rect = new Rectangle(rect.Right + 1, plotLegendRect.Top, plotLegendRect.Width - rect.Width, plotLegendRect.Height);

                                curValue = Utils.GetDisplayText(this.plot.YAxis.DataCursorManager.GetDeltaValue(this.plot.YAxis.DataCursorManager.DeltaCursor1.Name,
                                    this.plot.YAxis.DataCursorManager.DeltaCursor2.Name),
                                    this.plot.YAxis.Renderer.DataValueTextFormat,
                                    this.plot.YAxis.Renderer.DataValueTextFormatProvider,
                                    this.plot.YAxis.Renderer.ShowMetricPrefix,
                                    2);

                                // The y difference row likewise shows only the axis letter and the
                                // value from GetDeltaValue.
                                curName = "y" + " : " + curValue + this.plot.YAxis.Scale.DataUnit;
                                _graphics.DrawString(curName, this.plot.Renderer2D.LegendFont, textBrush, rect, sf);
                                plotLegendRect.Y += regionHeightSmallest;
                            }
                        }
                    }
                }

                // The border is rebuilt from the origin using the reserved height, not the rows
                // actually drawn, so it can enclose empty rows.
                plotLegendRect = new Rectangle((int)plotLegendOriginX, (int)plotLegendOriginY, plotLegendWidth, plotLegendHeight);
                // Inflate(2, 4) grows every side, making the box 4 pixels wider and 8 pixels
                // taller than the reserved area.
                plotLegendRect.Inflate(2, 4);

                // The border is drawn last, over the text, using the renderer's BorderPen.
                _graphics.DrawRectangle(this.plot.Renderer2D.BorderPen, plotLegendRect);
            }
            finally
            {
                // This disposal also runs after both early returns, because the StringFormat is
                // created before the try block.
                sf.Dispose();
            }
        }

        /// <summary>
        /// Dispose method for the class <see cref="PlotLegendRenderer"/>.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
