/*
 * Models a marker on one plot axis that keeps a pixel position and its matching data value in step
 * through the axis scale. Setting Position converts the pixel coordinate along the axis to data.
 * It does this with X for Top or Bottom alignment and Y for Left or Right. It accepts the new
 * point only if the axis validates it. It then moves the bounding box beside the point, rebuilds
 * the triangle outline, raises DataCursorPositionChanged and asks the plot to redraw. DataValue
 * works the other way: it converts data to pixels and then goes through Position. Invalidate draws
 * the triangle, an optional label box and an overlay rectangle supplied by the axis, and Dispose
 * releases the outline path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Represents a single data cursor in the axis of a plot.
    /// </summary>
    public class DataCursor : IDataCursor, IDisposable
    {
        /// <summary>
        /// Event that is raised when the position of a data cursor is changed.
        /// </summary>
        public event DataCursorEventHandler DataCursorPositionChanged;

        /// <summary>
        /// Gets or sets the label for the data cursor.
        /// </summary>
        public String Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Gets the alignment of the data cursor in the axis.
        /// </summary>
        public DataCursorAlignment Alignment
        {
            get
            {
                return this.alignment;
            }
        }

        /// <summary>
        /// Gets the bounding box for the data cursor.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return this.bounds;
            }
        }

        /// <summary>
        /// Gets the axis to which this data cursor belongs.
        /// </summary>
        public IAxis Axis
        {
            get
            {
                return this.axis;
            }
        }

        /// <summary>
        /// Gets or sets the color for the data cursor.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }

        /// <summary>
        /// Gets or sets the thickness for the data cursor.
        /// </summary>
        public double Thickness
        {
            get
            {
                return this.thickness;
            }
            set
            {
                this.thickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the name for the data cursor.
        /// </summary>
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for the data cursor.
        /// </summary>
        public String Tooltip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                this.toolTip = value;
            }
        }

        /// <summary>
        /// Gets or sets the position for the data cursor.
        /// </summary>
        public PointF Position
        {
            get
            {
                return this.position;
            }
            set
            {
                double result = this.dataVal;

                // Top and Bottom cursors belong to a horizontal axis, so only the X pixel is
                // converted to data; the Y of the incoming point is kept as given.
                if (this.alignment == DataCursorAlignment.Bottom || this.alignment == DataCursorAlignment.Top)
                {
                    result = this.axis.Scale.Pixel2DataVal(value.X);

                    // If the axis rejects the value, position, dataVal and bounds stay as they
                    // were. The steps after the branch still run: the region is rebuilt, the event
                    // fires and the plot is invalidated.
                    if (this.axis.IsValidData(result))
                    {
                        this.position = value;
                        this.dataVal = result;

                        // Bottom centres the box on the point horizontally and starts it at the
                        // point's Y, while Top ends it there. Example: X 100 with Width 14 gives
                        // Left 100 - 7 = 93. Top becomes Y for Bottom and Y - 20 for Top.
                        if (this.alignment == DataCursorAlignment.Bottom)
                            this.bounds.Location = 
                                new Point(
                                    (int) (this.position.X - this.bounds.Width/2f), 
                                    (int) this.position.Y);
                        else
                            this.bounds.Location = 
                                new Point(
                                    (int) (this.position.X - this.bounds.Width/2f), 
                                    (int) (this.position.Y - this.bounds.Height));
                    }
                }
                else
                {
                    // Left and Right cursors belong to a vertical axis, so the Y pixel carries the
                    // data value.
                    result = this.axis.Scale.Pixel2DataVal(value.Y);

                    if (this.axis.IsValidData(result))
                    {
                        this.position = value;
                        this.dataVal = result;

                        // Left puts the box to the left of the point and Right starts it at the
                        // point, and both centre it vertically. Example: point (40, 60) with a
                        // 20x14 box gives (20, 53) for Left and (40, 53) for Right. Right halves
                        // Height with integer division, and Left halves it as float before
                        // truncating.
                        if (this.alignment == DataCursorAlignment.Left)
                            this.bounds.Location =
                                new Point(
                                    (int) (this.position.X - this.bounds.Width), 
                                    (int) (this.position.Y - this.bounds.Height/2f));
                        else
                            this.bounds.Location =
                                new Point(
                                    (int) this.position.X,
                                    (int) (this.position.Y - this.bounds.Height/2));
                    }
                }

                // The region is rebuilt before listeners are notified, so handlers see the new
                // outline, and the redraw request comes last.
                this.UpdateCursorRegion();
                this.RaisePositionChangeEvent();

                this.axis.Plot.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the data value for the data cursor.
        /// </summary>
        public double DataValue
        {
            get
            {
                return this.dataVal;
            }
            set
            {
                // An invalid value is dropped with no event and no redraw. A valid one is turned
                // into a pixel and passed through Position, which converts it back with
                // Pixel2DataVal. The stored value is therefore the round-tripped one, not
                // necessarily the exact argument.
                if (this.axis.IsValidData(value))
                {
                    // Only the coordinate along the axis is replaced; the cross coordinate keeps
                    // the current position.
                    if (this.alignment == DataCursorAlignment.Bottom || 
                        this.alignment == DataCursorAlignment.Top)
                        this.Position = new PointF((float) this.axis.Scale.DataVal2Pixel(value), this.position.Y);
                    else
                        this.Position = new PointF(this.position.X, (float)this.axis.Scale.DataVal2Pixel(value));
                }
            }
        }

        /// <summary>
        /// NaN until a valid Position or DataValue is assigned; the constructor does not derive it
        /// from the start point.
        /// </summary>
        protected double dataVal = double.NaN;
        protected Color color;
        protected double thickness;
        protected String name;
        protected String toolTip;
        protected PointF position;
        /// <summary>
        /// The start size is replaced by the constructor for each alignment, and the Position
        /// setter moves Location.
        /// </summary>
        protected Rectangle bounds = new Rectangle(0, 0, 20, 18);
        /// <summary>
        /// The label and triangle boxes are recomputed from bounds by UpdateCursorRegion, so these
        /// start sizes matter only before its first call.
        /// </summary>
        protected Rectangle labelBounds = new Rectangle(0, 0, 12, 12);
        protected Rectangle triangleBounds = new Rectangle(0, 0, 12, 12);
        /// <summary>
        /// The three vertices of the triangle marker; UpdateCursorRegion fills them and Invalidate
        /// outlines them.
        /// </summary>
        protected Point[] cursorBounds = new Point[3];
        protected DataCursorAlignment alignment;
        protected String label = "";
        /// <summary>
        /// The share of the bounds given to the label box along its split direction; the triangle
        /// strip gets the remainder.
        /// </summary>
        protected float labelRectProportion = 0.6f;
        /// <summary>
        /// Null until UpdateCursorRegion runs, which in this class happens only from the Position
        /// setter; Invalidate fills from this path.
        /// </summary>
        protected GraphicsPath cursorRegion = null;
        protected IAxis axis = null;

        /// <summary>
        /// Instantiates a data cursor object with the specified parameters.
        /// </summary>
        /// <param name="_axis">Axis to which the data cursor belongs</param>
        /// <param name="_name">Name of the data cursor</param>
        /// <param name="_color">Color of the data cursor</param>
        /// <param name="_position">Position of the data cursor</param>
        /// <param name="_alignment">Alignment of the data cursor</param>
        /// <param name="_thickness">thickness of the data cursor</param>
        /// <param name="_toolTip">Tooltip of the data cursor</param>
        public DataCursor(
            IAxis _axis, 
            String _name, 
            Color _color, 
            Point _position,
            DataCursorAlignment _alignment,
            double _thickness = 1.0f,
            String _toolTip = "")
        {
            this.alignment = _alignment;
            this.axis = _axis;
            this.name = _name;
            this.color = _color;
            this.thickness = _thickness;
            this.toolTip = _toolTip;
            // The start point is stored as is, without validation, box placement or region build;
            // those happen on the first Position assignment.
            this.position = _position;

            // Left and Right cursors get a 20-wide, 14-high box; Top and Bottom get 14 wide and 20
            // high.
            if (_alignment == DataCursorAlignment.Right || _alignment == DataCursorAlignment.Left)
            {
                this.bounds.Width = 20;
                this.bounds.Height = 14;
            }
            else
            {
                this.bounds.Width = 14;
                this.bounds.Height = 20;
            }
        }

        /// <summary>
        /// Raises the position change event for this data cursor.
        /// </summary>
        protected virtual void RaisePositionChangeEvent()
        {
            // Handlers receive the cursor both as sender and inside the event args.
            if (this.DataCursorPositionChanged != null)
            {
                this.DataCursorPositionChanged(this, new DataCursorEventArgs(this));
            }
        }

        /// <summary>
        /// Updates the data cursor region.
        /// </summary>
        protected virtual void UpdateCursorRegion()
        {
            switch (this.alignment)
            {
                // Top puts the label box first and the triangle strip below it. The first two
                // vertices span the strip's top edge, and the third comes from
                // Utils.GetBottomMidPoint.
                case DataCursorAlignment.Top:
                    // Each height is the int height times the float proportion, truncated toward
                    // zero, so the label takes about 60% and the triangle about 40%.
                    this.labelBounds = 
                        new Rectangle(
                            this.bounds.Left, this.bounds.Top,
                            this.bounds.Width, (int)(this.bounds.Height * this.labelRectProportion));

                    this.triangleBounds =
                    new Rectangle(
                        this.labelBounds.Left, this.labelBounds.Bottom,
                        this.bounds.Width, (int)(this.bounds.Height * (1 - this.labelRectProportion)));

                    this.cursorBounds[0] = new Point(this.triangleBounds.Left, this.triangleBounds.Top);
                    this.cursorBounds[1] = new Point(this.triangleBounds.Right, this.triangleBounds.Top);
                    this.cursorBounds[2] = Utils.GetBottomMidPoint(this.triangleBounds);

                    break;

                // Bottom mirrors Top, with the triangle strip first and the label beneath. The
                // base lies on the strip's bottom edge, and the third vertex comes from
                // Utils.GetTopMidPoint.
                case DataCursorAlignment.Bottom:
                    this.triangleBounds =
                        new Rectangle(
                            this.bounds.Left, this.bounds.Top,
                            this.bounds.Width, (int)(this.bounds.Height * (1 - this.labelRectProportion)));

                    this.labelBounds =
                        new Rectangle(
                            this.triangleBounds.Left, this.triangleBounds.Bottom,
                            this.bounds.Width, (int)(this.bounds.Height * this.labelRectProportion));

                    this.cursorBounds[0] = new Point(this.triangleBounds.Left, this.triangleBounds.Bottom);
                    this.cursorBounds[1] = new Point(this.triangleBounds.Right, this.triangleBounds.Bottom);
                    this.cursorBounds[2] = Utils.GetTopMidPoint(this.triangleBounds);
                    break;

                // Left splits Width instead of Height, with the label first and the triangle to
                // its right. The base lies on the strip's left edge.
                case DataCursorAlignment.Left:
                    this.labelBounds =
                        new Rectangle(
                            this.bounds.Left, this.bounds.Top,
                            (int)(this.bounds.Width * this.labelRectProportion), this.bounds.Height);

                    this.triangleBounds =
                        new Rectangle(
                            this.labelBounds.Right, this.labelBounds.Top,
                            (int)(this.bounds.Width * (1 - this.labelRectProportion)), this.bounds.Height);

                    this.cursorBounds[0] = new Point(this.triangleBounds.Left, this.triangleBounds.Top);
                    this.cursorBounds[1] = new Point(this.triangleBounds.Left, this.triangleBounds.Bottom);
                    this.cursorBounds[2] = Utils.GetRightMidPoint(this.triangleBounds);

                    break;

                // Right mirrors Left, with the triangle first and the label after it. The base
                // lies on the strip's right edge, and the third vertex comes from
                // Utils.GetLeftMidPoint.
                case DataCursorAlignment.Right:
                    this.triangleBounds =
                        new Rectangle(
                            this.bounds.Left, this.bounds.Top,
                            (int)(this.bounds.Width * ( 1 - this.labelRectProportion)), this.bounds.Height);

                    this.labelBounds = 
                        new Rectangle(
                            this.triangleBounds.Right, this.triangleBounds.Top,
                            (int)(this.bounds.Width * this.labelRectProportion), this.bounds.Height);

                    this.cursorBounds[0] = new Point(this.triangleBounds.Right, this.triangleBounds.Top);
                    this.cursorBounds[1] = new Point(this.triangleBounds.Right, this.triangleBounds.Bottom);
                    this.cursorBounds[2] = Utils.GetLeftMidPoint(this.triangleBounds);

                    break;

                // Any other alignment collapses the triangle to three empty points and leaves the
                // label and triangle boxes as they were.
                default:
                    this.cursorBounds[0] = Point.Empty;
                    this.cursorBounds[1] = Point.Empty;
                    this.cursorBounds[2] = Point.Empty;
                    break;
            }

            // A new path is built from the three vertices on every call, and it is the shape
            // Invalidate fills.
            this.cursorRegion = new GraphicsPath();
            this.cursorRegion.AddPolygon(this.cursorBounds);
        }

        /// <summary>
        /// Renders the data cursor on the specified graphics instance.
        /// </summary>
        /// <param name="_graphics">Drawing surface</param>
        public virtual void Invalidate(Graphics _graphics)
        {
            // The brush is used for the label text and the overlay, and the pen for both outlines,
            // all in the cursor color.
            using (SolidBrush cursorBrush = new SolidBrush(this.color))
            {
                using (Pen cursorPen = new Pen(this.color))
                {
                    // Triangle and label are clipped to the axis bounding box, so any part outside
                    // the axis area is not drawn.
                    _graphics.SetClip(this.axis.BoundingBox);

                    // The white fill comes first and the colored outline is drawn over it, so the
                    // fill does not cover the edge.
                    _graphics.FillRegion(
                        Brushes.White,
                        new Region(this.cursorRegion));

                    _graphics.DrawPolygon(
                        cursorPen,
                        this.cursorBounds);

                    // The label box and its text are drawn only for a non-empty label.
                    if (this.label.Length > 0)
                    {
                        _graphics.FillRectangle(
                            Brushes.White,
                            this.labelBounds);

                        _graphics.DrawRectangle(
                            cursorPen,
                            this.labelBounds);

                        // The text is 6-point bold in the family of Defaults.DefaultFont, centred
                        // both ways within the label box.
                        using (Font cursorLablelFont = new Font(
                            Defaults.DefaultFont.FontFamily,
                            6,
                            FontStyle.Bold))
                        {
                            using (StringFormat stringFormat = new StringFormat())
                            {
                                stringFormat.LineAlignment = StringAlignment.Center;
                                stringFormat.Alignment = StringAlignment.Center;

                                _graphics.DrawString(
                                    this.label,
                                    cursorLablelFont,
                                    cursorBrush,
                                    this.labelBounds,
                                    stringFormat);
                            }
                        }
                    }

                    // ResetClip removes all clipping, including any clip the caller set before
                    // this call.
                    _graphics.ResetClip();

                    //Render the cursor overlay
                    _graphics.SetClip(this.axis.Plot.PlotArea);
                    // The overlay rectangle is whatever the axis reports for this cursor. It is
                    // filled in the cursor color and clipped to the plot area instead of the axis
                    // box.
                    _graphics.FillRectangle(
                        cursorBrush,
                        this.axis.GetDataCursorBounds(this));
                    _graphics.ResetClip();
                }
            }
        }

        public virtual void Dispose()
        {
            // Nulling the path after disposing it makes a second Dispose call do nothing.
            if (this.cursorRegion != null)
            {
                this.cursorRegion.Dispose();
                this.cursorRegion = null;
            }
        }
    }
}
