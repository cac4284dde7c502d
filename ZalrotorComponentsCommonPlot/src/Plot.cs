/*
 * Plot ties a 2D WinForms control and an optional WPF 3D control to a data source, up to three
 * axes, two renderers and a data mask manager. The constructor only attaches to the data source.
 * Init then binds the axes, renderers and mask manager to this plot and creates the controls, so
 * it must run before any painting or mouse handling. Mouse input from the 2D control is filtered
 * by the bounding box, turned into cursor shapes, data-cursor drags, pan drags or a rubber-band
 * zoom, and re-raised as this plot's own events. UpdateBoundingBox splits the bounding box into
 * margins, title, axis strips and the plot area, which both painting and mouse handling read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Plot drawing on provided Graphics object
    /// </summary>
    /// 
    public class Plot : IPlot, IDisposable
    {

        /// <summary>
        /// Raised on left-button moves while a data cursor caught at mouse-down is dragged; the
        /// args carry the pixel delta since the previous move and the selected cursor.
        /// </summary>
        public event EventHandler DataCursorDragged;
        /// <summary>
        /// Raised only in PAN mode, for drags that began inside the plot area without catching a
        /// data cursor.
        /// </summary>
        public event EventHandler PlotDragged;
        /// <summary>
        /// Raised when the data source reports an update or the data mask list changes.
        /// </summary>
        public event EventHandler Updated;
        /// <summary>
        /// MouseDown, MouseMove, MouseUp and MouseDoubleClick are re-raised only for points inside
        /// the bounding box.
        /// </summary>
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseDoubleClick;
        /// <summary>
        /// Raised when the cursor's screen position, converted to client coordinates of the 2D
        /// control, lies inside the bounding box at click time.
        /// </summary>
        public event EventHandler Click; 
        #region Data Fields

        public System.Windows.Forms.Integration.ElementHost plotCtrl3DHost;

        /// <summary>
        /// Cursor shown on mouse up and whenever no data cursor or drag mode chooses another shape.
        /// </summary>
        public System.Windows.Forms.Cursor DefaultCursor
        {
            get { return defaultCursor; }
            set { defaultCursor = value; }
        }

        /// <summary>
        /// When true, the bounding box follows the 2D control's client rectangle each time the
        /// control's size changes.
        /// </summary>
        protected bool autoSize = true;

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        public bool IsDisposing
        {
            get { return isDisposing; }
        }

        public virtual bool DrawAxisInsidePlotArea
        {
            get
            {
                return drawAxisInsidePlotArea;
            }
            set
            {
                drawAxisInsidePlotArea = value;
            }
        }

        #endregion

        #region Validation

        protected bool isDisposing = false;
        protected bool isDisposed = false;

        #endregion

        #region Properties

        /// <summary>
        /// Created on first use in DrawSelectZoom and released in Dispose.
        /// </summary>
        protected System.Drawing.Pen selectZoomPen;

        /// <summary>
        /// Decides what a left drag in the plot area does: PAN raises PlotDragged on each move,
        /// while SELECTZOOM draws a selection rectangle and zooms the axes on release.
        /// </summary>
        protected MouseDragMode mouseDragMode = MouseDragMode.PAN;
        public MouseDragMode MouseDragMode
        {
            get { return mouseDragMode; }
            set { mouseDragMode = value; }
        }

        protected IPlotDataSource dataSource;
        /// <summary>
        /// The old source is detached before the swap, so it no longer triggers Updated. Assigning
        /// null just detaches.
        /// </summary>
        public IPlotDataSource DataSource
        {
            get { return dataSource; }
            set
            {
                UnsubscribeFromDatasourceEvents();
                dataSource = value;
                SubscribeToDatasourceEvents();
            }
        }

        /// <summary>
        /// The axes are set only through Init. The x axis gets the strip below the plot area, the y
        /// axis the strip to its left, and the z axis is only initialized and disposed here.
        /// </summary>
        protected IAxis xAxis;
        public IAxis XAxis
        {
            get { return xAxis; }
        }

        protected IAxis yAxis;
        public IAxis YAxis
        {
            get { return yAxis; }
        }

        protected IAxis zAxis;
        public IAxis ZAxis
        {
            get { return zAxis; }
        }

        protected Rectangle boundingBox;
        /// <summary>
        /// Setting the box recalculates the plot area and axis boxes right away and repaints.
        /// </summary>
        public Rectangle BoundingBox
        {
            get { return boundingBox; }
            set
            {
                boundingBox = value;
                UpdateBoundingBox();
            }
        }

        /// <summary>
        /// What remains of the bounding box after margins, title and both axis strips. Mouse
        /// handling uses it to tell plot drags from clicks on the axis strips.
        /// </summary>
        protected Rectangle plotArea;
        public Rectangle PlotArea
        {
            get { return plotArea; }
        }

        protected IDataMaskManager dataMaskManager;

        /// <summary>
        /// Uses the same detach, swap, attach order as DataSource. Unlike Init, this setter does
        /// not call InitPlot on the new manager.
        /// </summary>
        public IDataMaskManager DataMaskManager
        {
            get { return dataMaskManager; }
            set
            {
                UnsubscribeFromDataMaskManagerEvents();
                dataMaskManager = value; 
                SubscribeToDataMaskManagerEvents(); 
            }
        }

        protected IPlotRenderer2D renderer2D;
        /// <summary>
        /// A new non-null renderer gets InitPlot(this). The layout is not recalculated here, so a
        /// new title size takes effect at the next UpdateBoundingBox.
        /// </summary>
        public IPlotRenderer2D Renderer2D
        {
            get { return renderer2D; }
            set
            {
                // Prevent initializing and setting the same renderer
                if (renderer2D != null && renderer2D.Equals(value))
                {
                    return;
                }

                renderer2D = value;

                if (renderer2D != null)
                {
                    renderer2D.InitPlot(this);
                }
            }
        }

        protected IPlotRenderer3D renderer3D;
        /// <summary>
        /// Only stored; the 3D control is created from the renderer during Init.
        /// </summary>
        public IPlotRenderer3D Renderer3D
        {
            get { return renderer3D; }
            set
            {
                renderer3D = value;
            }
        }
        protected PlotCtrl3D plotCtrl3D;
        protected PlotCtrl2D plotCtrl2D;
        protected System.Windows.Forms.Integration.ElementHost plot3DHost;
        /// <summary>
        /// Turning auto-size on recalculates the layout at once; turning it off keeps the current
        /// bounding box.
        /// </summary>
        public bool AutoSize
        {
            get { return autoSize; }
            set
            {
                autoSize = value;
                if (autoSize)
                {
                    UpdateBoundingBox();
                }

            }
        }
        /// <summary>
        /// The handlers are removed before the field changes, so they come off the old control and
        /// are then attached to the new one.
        /// </summary>
        public PlotCtrl2D PlotControl2D
        {
            get { return plotCtrl2D; }
            set
            {
                UnSubscribeFromControlEvents();
                plotCtrl2D = value;
                SubscribeToControlEvents();
            }
        }
   
        /// <summary>
        /// The subscribe and unsubscribe methods touch only plotCtrl2D, so this setter re-attaches
        /// the handlers on the unchanged 2D control.
        /// </summary>
        public PlotCtrl3D PlotControl3D
        {
            get { return plotCtrl3D; }
            set
            {
                UnSubscribeFromControlEvents();
                plotCtrl3D = value;
                SubscribeToControlEvents();
            }
        }

        
        /// <summary>
        /// Pixels trimmed from every side of the bounding box before the title and axes are placed.
        /// </summary>
        protected int plotCtrlMargin = Defaults.DefaultPlotCtrlMargin;
        protected bool drawAxisInsidePlotArea = false;
        /// <summary>
        /// prevDragPos and curDragPos hold the previous and current left-button move positions, and
        /// their difference is the per-move delta. mouseDownPos anchors the zoom rectangle.
        /// </summary>
        protected Point prevDragPos;
        protected Point curDragPos;
        protected Point mouseDownPos;
        protected Point mouseUpPos;
        /// <summary>
        /// At most one of these flags is set by a left mouse-down, and mouse-up clears both.
        /// </summary>
        protected bool isDragInProgress = false;
        protected bool isDataCursorDrag = false;
        /// <summary>
        /// The data cursor caught at mouse-down, passed in DataCursorDragged args while
        /// isDataCursorDrag is set.
        /// </summary>
        protected IDataCursor dataCursorSelected = null;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        protected string title = string.Empty;
        protected Cursor defaultCursor = Cursors.Default;
        #endregion

        #region Constructors

        /// <summary>
        /// Axes, renderers and controls stay null until Init runs.
        /// </summary>
        public Plot(IPlotDataSource _dataSrc)
        {
            dataSource = _dataSrc;
            SubscribeToDatasourceEvents();
        }
        /// <summary>
        /// Axes are bound first, then the renderers, then the mask manager, and the controls are
        /// created last. That way UpdateBoundingBox, reached through Init2DCtrl, sees the axis
        /// sizes and the title size. Each call creates new controls.
        /// </summary>
        public void Init(IAxis _xAxis, IAxis _yAxis, IAxis _zAxis, IPlotRenderer2D _renderer2D, IPlotRenderer3D _renderer3D, IDataMaskManager _dataMaskManager = null, string _plotTitle = "")
        {
            title = _plotTitle;

            xAxis = _xAxis;
            if (xAxis != null)
                xAxis.InitPlot(this);

            yAxis = _yAxis;
            if (yAxis != null)
                yAxis.InitPlot(this);

            zAxis = _zAxis;
            if (zAxis != null)
                zAxis.InitPlot(this);

            // Assigned through the property so the renderer gets InitPlot(this), unless it equals
            // the current one.
            Renderer2D = _renderer2D;

            Renderer3D = _renderer3D;

            dataMaskManager = _dataMaskManager;
            if (dataMaskManager != null)
                dataMaskManager.InitPlot(this);
            // Subscribing first detaches, so a manager already attached is not subscribed twice.
            SubscribeToDataMaskManagerEvents();

            // The 2D control is created only when a 2D renderer was given, and the 3D control only
            // when a 3D renderer was given.
            InitPlotControls();
        }

        #endregion

        #region Events and handlers

        protected virtual void SubscribeToDatasourceEvents()
        {
            if (dataSource == null)
                return;

            // Removing a handler that is not attached does nothing, so detaching first keeps at
            // most one subscription even when this runs repeatedly.
            UnsubscribeFromDatasourceEvents();
            dataSource.Updated += new EventHandler(OnDataSourceUpdate);
        }

        protected virtual void UnsubscribeFromDatasourceEvents()
        {
            if (dataSource == null)
                return;

            // A new delegate for the same method and target compares equal to the attached one, so
            // this removal finds it.
            dataSource.Updated -= new EventHandler(OnDataSourceUpdate);
        }

        protected virtual void UnsubscribeFromDataMaskManagerEvents()
        {
            if (dataMaskManager != null)
            {
                dataMaskManager.DataMaskListChanged -= new EventHandler(OnDataMaskListChanged);
            }  
        }

        protected virtual void SubscribeToDataMaskManagerEvents()
        {
            UnsubscribeFromDataMaskManagerEvents();
            if (dataMaskManager != null)
            {
                dataMaskManager.DataMaskListChanged += new EventHandler(OnDataMaskListChanged);
            }
        }

        protected virtual void OnDataMaskListChanged(object sender, EventArgs e)
        {
            RaiseUpdatedEvent();
        }

        protected virtual void OnDataSourceUpdate(object sender, EventArgs e)
        {
            RaiseUpdatedEvent();
        }

        protected virtual void RaiseUpdatedEvent()
        {
            if (Updated != null)
                Updated(this, new EventArgs());
        }

        /// <summary>
        /// Repaints only the bounding box region of the 2D control; painting then arrives through
        /// OnPlotCtrlPaint. With no 2D control it does nothing.
        /// </summary>
        public virtual void Invalidate()
        {
            if (plotCtrl2D != null)
            {
                plotCtrl2D.Invalidate(boundingBox);
            }
        }

        protected virtual void SubscribeToControlEvents()
        {
            // Detaching first prevents duplicate handlers when this is called again for the same
            // control.
            UnSubscribeFromControlEvents();
            if (plotCtrl2D != null)
            {
                plotCtrl2D.MouseDown += new MouseEventHandler(OnPlotCtrlMouseDown);
                plotCtrl2D.MouseMove += new MouseEventHandler(OnPlotCtrlMouseMove);
                plotCtrl2D.MouseUp += new MouseEventHandler(OnPlotCtrlMouseUp);
                plotCtrl2D.Resize += new EventHandler(OnPlotCtrlResize);
                plotCtrl2D.SizeChanged += new EventHandler(OnPlotCtrlSizeChanged);
                plotCtrl2D.Paint += new PaintEventHandler(OnPlotCtrlPaint);
                plotCtrl2D.MouseDoubleClick += new MouseEventHandler(OnPlotCtrlMouseDoubleClick);
                plotCtrl2D.Click += new EventHandler(OnPlotControlClick);
            }
        }

        protected virtual void RaiseClickEvent(EventArgs e)
        {
            if (Click != null)
            {
                Click(this,e);
            }
        }

        protected virtual void OnPlotControlClick(object sender, EventArgs e)
        {
            // Click args carry no location, so the current screen cursor position is converted to
            // control coordinates for the hit test.
            if (Contains(plotCtrl2D.PointToClient(Cursor.Position)))
            {
                RaiseClickEvent(e);
            }
        }

        protected virtual void UnSubscribeFromControlEvents()
        {
            if (plotCtrl2D != null)
            {
                plotCtrl2D.MouseDown -= new MouseEventHandler(OnPlotCtrlMouseDown);
                plotCtrl2D.MouseMove -= new MouseEventHandler(OnPlotCtrlMouseMove);
                plotCtrl2D.MouseUp -= new MouseEventHandler(OnPlotCtrlMouseUp);
                plotCtrl2D.Resize -= new EventHandler(OnPlotCtrlResize);
                plotCtrl2D.SizeChanged -= new EventHandler(OnPlotCtrlSizeChanged);
                plotCtrl2D.Paint -= new PaintEventHandler(OnPlotCtrlPaint);
                plotCtrl2D.MouseDoubleClick -= new MouseEventHandler(OnPlotCtrlMouseDoubleClick);
                plotCtrl2D.Click -= new EventHandler(OnPlotControlClick);

            }
        }
        #endregion

        /// <summary>
        /// Worked example with a margin of 5, title 20 at TopCenter, y axis 50 and x axis 30 on a
        /// 400x300 box at the origin. dim becomes (5,5,390,290), then height 270, then is shifted
        /// to (5,25,390,270). The plot area is (55,25,340,240), the x axis box (55,265,340,30) and
        /// the y axis box (5,25,50,240).
        /// </summary>
        protected virtual void UpdateBoundingBox()
        {
            // With autoSize on, the bounding box always follows the 2D control's client rectangle,
            // and any value set through BoundingBox is replaced here. While plotCtrl2D is not set,
            // the current bounding box is kept.
            if (autoSize && plotCtrl2D != null)
                boundingBox = plotCtrl2D.ClientRectangle;
            Rectangle dim = boundingBox;

            int titleSize = renderer2D != null ? renderer2D.TitleSize : 0;


            dim.Height -= 2 * plotCtrlMargin;
            dim.Width -= 2 * plotCtrlMargin;
            dim.Offset(plotCtrlMargin, plotCtrlMargin);
            // A missing axis still reserves its default strip size, so the plot area keeps the
            // same placement.
            int yAxisSize = yAxis != null ? (int)yAxis.Size : (int)Defaults.DefaultYAxisSize;
            int xAxisSize = xAxis != null ? (int)xAxis.Size : (int)Defaults.DefaultXAxisSize;

            // The title height is removed from dim whatever the title position is.
            dim.Height -= titleSize;
            Rectangle titleFontBoundingBox = new Rectangle(dim.Left, dim.Top, dim.Width, dim.Height - titleSize);

            if (renderer2D != null)
            {
                // A top title pushes the area down. For any other position dim stays at the top,
                // and the title space lies below it.
                if (renderer2D.TitlePosition == Position.TopCenter)
                {
                    dim.Offset(0, titleSize);
                    
                }
                else
                {
                    titleFontBoundingBox.Y = dim.Bottom;
                }
            }

            // The plot area sits right of the y strip and above the x strip, inside dim.
            plotArea = new Rectangle(dim.Left + yAxisSize, dim.Top, dim.Width - yAxisSize, dim.Height - xAxisSize);

            if (xAxis != null)
            {
                xAxis.BoundingBox = new Rectangle(plotArea.Left, plotArea.Bottom, plotArea.Width, xAxisSize);
            }

            if (yAxis != null)
            {
                yAxis.BoundingBox = new Rectangle(dim.Left, plotArea.Top, yAxisSize, plotArea.Height);
            }

           // Repaints so the new layout shows at once.
           Invalidate();
        }

        /// <summary>
        /// Layout follows SizeChanged; the Resize handler adds nothing.
        /// </summary>
        protected virtual void OnPlotCtrlSizeChanged(object sender, EventArgs e)
        {
            if (autoSize)
                UpdateBoundingBox();
        }

        protected virtual void OnPlotCtrlResize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Skips painting when the dirty region misses this plot. Otherwise it fills the
        /// background, draws the renderer, then both axes, and draws the zoom rectangle last so it
        /// sits on top.
        /// </summary>
        protected virtual void OnPlotCtrlPaint(object sender, PaintEventArgs e)
        {

            if (!e.ClipRectangle.IntersectsWith(boundingBox))
            {
                return;
            }
            e.Graphics.FillRectangle(Defaults.DefaultAxisBackgroundBrush, boundingBox);

            if (renderer2D != null)
            {
                renderer2D.Invalidate(e.Graphics);
            }

            if (xAxis != null && xAxis.Renderer != null)
            {
                xAxis.Renderer.Invalidate(e.Graphics);
            }
            if (yAxis != null && yAxis.Renderer != null)
            {
                yAxis.Renderer.Invalidate(e.Graphics);
            }

            // The rectangle spans mouseDownPos to the latest move position, which
            // OnPlotCtrlMouseMove keeps current.
            if (mouseDragMode == MouseDragMode.SELECTZOOM)
            {
                if (isDragInProgress)
                {
                    DrawSelectZoom(e.Graphics, mouseDownPos, curDragPos);
                }
            }
        }

        /// <summary>
        /// Hit test in client coordinates of the 2D control against the whole bounding box, axis
        /// strips included.
        /// </summary>
        protected virtual bool Contains(Point _location)
        {
            return boundingBox.Contains(_location);
        }

        #region Events
        protected virtual void RaiseMouseDoubleClickEvent(MouseEventArgs e)
        {
            if (MouseDoubleClick != null)
            {
                MouseDoubleClick(this, e);
            }
        }

        protected virtual void OnPlotCtrlMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Contains(e.Location))
            {
                RaiseMouseDoubleClickEvent(e);
            }
        }

        protected virtual void RaiseMouseUpEvent(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        /// <summary>
        /// A release outside the bounding box cancels any drag without zooming, resetting the
        /// cursor or raising MouseUp.
        /// </summary>
        protected virtual void OnPlotCtrlMouseUp(object sender, MouseEventArgs e)
        {
            if (!Contains(e.Location))
            {
                isDragInProgress = false;
                isDataCursorDrag = false;
                Invalidate();
                return;
            }

            mouseUpPos = e.Location;
            if (mouseDragMode == MouseDragMode.SELECTZOOM && isDragInProgress)
            {
                // Zooms only when the drag went right and down. A drag from (100,50) to (200,150)
                // zooms, but the same box dragged from (200,150) to (100,50) does not.
                if (mouseDownPos.X < mouseUpPos.X && mouseDownPos.Y < mouseUpPos.Y)
                    ZoomOnSelect(mouseDownPos, mouseUpPos);
            }

            isDragInProgress = false;
            isDataCursorDrag = false;
            // The drag positions are cleared so a later drag starts from its own mouse-down.
            prevDragPos = Point.Empty;
            curDragPos = Point.Empty;
            plotCtrl2D.Cursor = defaultCursor;
            Invalidate();
            RaiseMouseUpEvent(e);
        }

        /// <summary>
        /// Turns the selection edges into data values through each axis scale. Screen Y grows
        /// downward, so the bottom edge gives the y range start and the top edge the end. Each axis
        /// changes only when the selection's extent along it reaches MinDragDelta, so a thin
        /// horizontal band rescales X and leaves Y alone.
        /// </summary>
        protected virtual void ZoomOnSelect(Point _pt1, Point _pt2)
        {
            Rectangle selectBox = new Rectangle();
            selectBox.X = Math.Min(_pt1.X, _pt2.X);
            selectBox.Y = Math.Min(_pt1.Y, _pt2.Y);
            selectBox.Width = Math.Abs(_pt1.X - _pt2.X);
            selectBox.Height = Math.Abs(_pt1.Y - _pt2.Y);
            double rangeStart = 0;
            double rangeEnd = 0;
            if (xAxis != null)
            {
                rangeStart = xAxis.Scale.Pixel2DataVal(selectBox.Left);
                rangeEnd = xAxis.Scale.Pixel2DataVal(selectBox.Right);
                if (selectBox.Width >= Defaults.MinDragDelta)
                    xAxis.Scale.SetMinMax(rangeStart, rangeEnd);
            }
            if (yAxis != null)
            {
                rangeStart = yAxis.Scale.Pixel2DataVal(selectBox.Bottom);
                rangeEnd = yAxis.Scale.Pixel2DataVal(selectBox.Top);
                if (selectBox.Height >= Defaults.MinDragDelta)
                    yAxis.Scale.SetMinMax(rangeStart, rangeEnd);
            }
        }

        protected virtual void RaiseMouseMoveEvent(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        /// <summary>
        /// The corners are normalized, so the rectangle draws for any drag direction even though
        /// the zoom applies only to right-and-down drags.
        /// </summary>
        protected virtual void DrawSelectZoom(Graphics _graphics, Point _pt1, Point _pt2)
        {
            Rectangle selectBox = new Rectangle();
            selectBox.X = Math.Min(_pt1.X, _pt2.X);
            selectBox.Y = Math.Min(_pt1.Y, _pt2.Y);
            selectBox.Width = Math.Abs(_pt1.X - _pt2.X);
            selectBox.Height = Math.Abs(_pt1.Y - _pt2.Y);
            if (selectZoomPen == null)
            {
                selectZoomPen = new System.Drawing.Pen(System.Drawing.Color.White);
                selectZoomPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            }
            _graphics.DrawRectangle(selectZoomPen, selectBox);
        }

        /// <summary>
        /// Moves outside the bounding box are dropped, and MouseMove is not raised. Inside the plot
        /// area, the cursor shape follows the order x data cursor, y data cursor, then drag mode. A
        /// left-button move then raises DataCursorDragged or, in PAN mode, PlotDragged. Over the
        /// axis strips only data-cursor drags keep reporting deltas.
        /// </summary>
        protected virtual void OnPlotCtrlMouseMove(object sender, MouseEventArgs e)
        {
            if (!Contains(e.Location))
                return;
            if (plotArea.Contains(e.Location))
            {
                // X data cursors are checked first, so VSplit wins where an x and a y data cursor
                // overlap.
                if ((this.XAxis != null) && (this.XAxis.Renderer.ShowCursors) && (this.XAxis.DataCursorManager.GetDataCursor(e.Location) != null))
                {
                    plotCtrl2D.Cursor = Cursors.VSplit;
                }
                else if ((this.YAxis != null) && (this.YAxis.Renderer.ShowCursors) && (this.YAxis.DataCursorManager.GetDataCursor(e.Location) != null))
                {
                    plotCtrl2D.Cursor = Cursors.HSplit;
                }
                else if (mouseDragMode == MouseDragMode.PAN)
                {
                    plotCtrl2D.Cursor = Cursors.SizeAll;
                }
                else if (mouseDragMode == MouseDragMode.SELECTZOOM)
                {
                    plotCtrl2D.Cursor = Cursors.Cross;
                }
                else
                {
                    plotCtrl2D.Cursor = defaultCursor;
                }
                // Only the left button moves a drag; moves with other buttons just update the
                // cursor shape.
                if (e.Button == MouseButtons.Left)
                {
                    curDragPos = e.Location;
                    if (isDataCursorDrag)
                    {
                        // The delta is incremental: from a previous (100,80) to a current (107,78)
                        // the args carry (7,-2).
                        DataCursorDragEventArgs args = new DataCursorDragEventArgs(curDragPos.X - prevDragPos.X, curDragPos.Y - prevDragPos.Y, dataCursorSelected);
                        if (DataCursorDragged != null)
                            DataCursorDragged(this, args);                        
                    }
                    else if (isDragInProgress)
                    {
                        // In SELECTZOOM mode no event is raised here, and the repaint below
                        // redraws the rectangle at curDragPos.
                        DragEventArgs args = new DragEventArgs(curDragPos.X - prevDragPos.X, curDragPos.Y - prevDragPos.Y);
                        if (PlotDragged != null && mouseDragMode == MouseDragMode.PAN)
                            PlotDragged(this, args);                        
                    }
                    // Updated even when no event was raised, so the next delta counts only from
                    // this move.
                    prevDragPos = curDragPos;
                    Invalidate();
                }
            }
            else
            {
                // Over the axis strips, data cursors still change the cursor shape, but drag modes
                // don't.
                if ((this.XAxis != null) && (this.XAxis.Renderer.ShowCursors) && (this.XAxis.DataCursorManager.GetDataCursor(e.Location) != null))
                {
                    plotCtrl2D.Cursor = Cursors.VSplit;
                }
                else if ((this.YAxis != null) && (this.YAxis.Renderer.ShowCursors) && (this.YAxis.DataCursorManager.GetDataCursor(e.Location) != null))
                {
                    plotCtrl2D.Cursor = Cursors.HSplit;
                }
                else
                {
                    plotCtrl2D.Cursor = defaultCursor;
                }
                if (e.Button == MouseButtons.Left)
                {
                    curDragPos = e.Location;
                    if (isDataCursorDrag)
                    {
                        DataCursorDragEventArgs args = new DataCursorDragEventArgs(curDragPos.X - prevDragPos.X, curDragPos.Y - prevDragPos.Y, dataCursorSelected);
                        if (DataCursorDragged != null)
                            DataCursorDragged(this, args);                      
                    }
                    // Keeps the delta incremental when the pointer moves back into the plot area
                    // during a drag.
                    prevDragPos = curDragPos;
                    Invalidate();
                }
            }
            RaiseMouseMoveEvent(e);
        }

        protected virtual void RaiseMouseDownEvent(MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        /// <summary>
        /// Records the press position as drag anchor and delta origin for any button. Only the left
        /// button picks a drag type: first an x data cursor, then a y data cursor, and otherwise,
        /// inside the plot area only, a pan or zoom drag.
        /// </summary>
        protected virtual void OnPlotCtrlMouseDown(object sender, MouseEventArgs e)
        {
            if (!Contains(e.Location))
                return;
            mouseDownPos = e.Location;
            prevDragPos = e.Location;
            curDragPos = prevDragPos;
            if (e.Button == MouseButtons.Left)
            {
                if (plotArea.Contains(e.Location))
                {
                    if ((this.XAxis != null) && (this.XAxis.Renderer.ShowCursors))
                    {
                        dataCursorSelected = this.XAxis.DataCursorManager.GetDataCursor(e.Location);
                        isDataCursorDrag = (dataCursorSelected != null);
                        if (isDataCursorDrag)
                            plotCtrl2D.Cursor = Cursors.VSplit;
                    }
                    // The y axis is tried only when no x data cursor was caught, so an x cursor
                    // takes priority.
                    if (!isDataCursorDrag)
                        if ((this.YAxis != null) && (this.YAxis.Renderer.ShowCursors))
                        {
                            dataCursorSelected = this.YAxis.DataCursorManager.GetDataCursor(e.Location);
                            isDataCursorDrag = (dataCursorSelected != null);
                            if (isDataCursorDrag)
                                plotCtrl2D.Cursor = Cursors.HSplit;
                        }
                    // A pan or zoom drag starts only when no data cursor was caught under the
                    // press point.
                    if (!isDataCursorDrag)
                    {
                        isDragInProgress = true;
                        if (mouseDragMode == MouseDragMode.PAN)
                            plotCtrl2D.Cursor = Cursors.SizeAll;
                        else if (mouseDragMode == MouseDragMode.SELECTZOOM)
                            plotCtrl2D.Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    // Over the axis strips a press can catch a data cursor, but it never starts a
                    // pan or zoom drag.
                    if ((this.XAxis != null) && (this.XAxis.Renderer.ShowCursors))
                    {
                        dataCursorSelected = this.XAxis.DataCursorManager.GetDataCursor(e.Location);
                        isDataCursorDrag = (dataCursorSelected != null);
                        if (isDataCursorDrag)
                            plotCtrl2D.Cursor = Cursors.VSplit;
                    }
                    if (!isDataCursorDrag)
                    {

                        if ((this.YAxis != null) && (this.YAxis.Renderer.ShowCursors))
                        {
                            dataCursorSelected = this.YAxis.DataCursorManager.GetDataCursor(e.Location);
                            isDataCursorDrag = (dataCursorSelected != null);
                            if (isDataCursorDrag)
                                plotCtrl2D.Cursor = Cursors.HSplit;
                        }
                    }
                }
            }
            // Gives the 2D control keyboard focus on every press inside the bounding box.
            PlotControl2D.Focus();
            Invalidate();
            RaiseMouseDownEvent(e);
        }

        #region 3D Related

        /// <summary>
        /// Each control is created only when its renderer exists; the 3D one comes first.
        /// </summary>
        protected virtual void InitPlotControls()
        {
            if (renderer3D != null)
            {
                Init3DCtrl();
            }

            if (renderer2D != null)
            {
                Init2DCtrl();
            }
        }

        /// <summary>
        /// Binds the new 3D control to this plot and the 3D renderer, and makes it able to take WPF
        /// keyboard focus.
        /// </summary>
        protected void Init3DCtrl()
        {
            plotCtrl3D = new PlotCtrl3D(this);
            plotCtrl3D.InitPlot(this, renderer3D);

            plotCtrl3D.Focusable = true;
        }

        /// <summary>
        /// Creates the control straight into the field rather than through PlotControl2D, then
        /// attaches the handlers and lays out against its client rectangle.
        /// </summary>
        protected void Init2DCtrl()
        {
            plotCtrl2D = new PlotCtrl2D();            
            SubscribeToControlEvents();
            UpdateBoundingBox();
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Rotates plot on all axis
        /// </summary>
        /// <param name="_angleX">Amount of rotation around the X axis (in degrees)</param>
        /// <param name="_angleY">Amount of rotation around the Y axis (in degrees)</param>
        /// <param name="_angleZ">Amount of rotation around the Z axis (in degrees)</param>
        public virtual void Rotate3D(double _angleX, double _angleY, double _angleZ)
        {
            // Does nothing when no 3D control was created.
            if (plotCtrl3D != null)
            {
                plotCtrl3D.Rotate(_angleX, _angleY, _angleZ);
            }
        }

        /// <summary>
        /// Scales plot on all axis
        /// </summary>
        public virtual void Scale3D(double _scaleX, double _scaleY, double _scaleZ)
        {
            if (plotCtrl3D != null)
            {
                plotCtrl3D.Scale(_scaleX, _scaleY, _scaleZ);
            }
        }

        /// <summary>
        /// Offsets plot on all axis
        /// </summary>
        public virtual void Offset3D(double _offsetX, double _offsetY, double _offsetZ)
        {
            if (plotCtrl3D != null)
            {
                plotCtrl3D.Offset(_offsetX, _offsetY, _offsetZ);
            }
        }

        /// <summary>
        /// Renders the 2D control, not just this plot's bounding box. A zero width or height is
        /// raised to 1, since a Bitmap cannot have a zero dimension.
        /// </summary>
        public Bitmap Get2DPlotImage()
        {
            // Plot has not been initialized yet
            if (PlotControl2D == null)
                return null;

            // Create a BitMap of the plot control.
            int width = (int)Math.Ceiling((double)PlotControl2D.Width);
            int height = (int)Math.Ceiling((double)PlotControl2D.Height);
            width = (width == 0) ? 1 : width;
            height = (height == 0) ? 1 : height;
            Bitmap bmp = new Bitmap(width, height);
            PlotControl2D.DrawToBitmap(bmp, new Rectangle(0, 0, width, height));

            return bmp;
        }

        /// <summary>
        /// Paints the 3D control through a VisualBrush into a fresh DrawingVisual and renders that
        /// at 96 DPI, so pixels match device-independent units. It then encodes the result as BMP
        /// into memory and loads it as a GDI+ Bitmap. RenderSize is truncated to whole pixels, and
        /// a zero size becomes 1.
        /// </summary>
        public Bitmap Get3DPlotImage()
        {
            if (PlotControl3D == null)
                return null;

            int height = (int)PlotControl3D.RenderSize.Height;
            int width = (int)PlotControl3D.RenderSize.Width;
            width = (width == 0) ? 1 : width;
            height = (height == 0) ? 1 : height;

            RenderTargetBitmap currentRender = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            WriteableBitmap bitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Pbgra32, null);
            var rect = new System.Windows.Rect(0, 0, width, height);

            // Drawing the brush into a new visual places the control's own top-left corner at the
            // image origin, whatever its offset in its parent.
            VisualBrush brush = new VisualBrush(PlotControl3D);
            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            using (drawingContext)
            {
                drawingContext.DrawRectangle(brush, null, rect);
            }

            currentRender.Render(drawingVisual);

            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(currentRender));

            MemoryStream memoryStream = new MemoryStream();
            encoder.Save(memoryStream);

            Bitmap returnedImage = new Bitmap(memoryStream);

            return returnedImage;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Renderers, axes, mask manager, data source and pen are disposed and set to null, so
        /// objects passed to the constructor or Init can't be reused after this. The 2D and 3D
        /// controls are detached from but not disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (isDisposed || isDisposing)
                return;

            UnSubscribeFromControlEvents();

            if (renderer2D != null)
            {
                renderer2D.Dispose();
                renderer2D = null;
            }
            if (renderer3D != null)
            {
                renderer3D.Dispose();
                renderer3D = null;
            }
            if (xAxis != null)
            {
                xAxis.Dispose();
                xAxis = null;
            }
            if (yAxis != null)
            {
                yAxis.Dispose();
                yAxis = null;
            }
            if (zAxis != null)
            {
                zAxis.Dispose();
                zAxis = null;
            }
            if (dataMaskManager != null)
            {
                // Detached before disposal so the manager holds no handler back into this plot.
                UnsubscribeFromDataMaskManagerEvents();
                dataMaskManager.Dispose();
                dataMaskManager = null;
            }
            if (dataSource != null)
            {
                dataSource.Dispose();
                dataSource = null;
            }
            if (selectZoomPen != null)
            {
                selectZoomPen.Dispose();
                selectZoomPen = null;
            }
        }

        #endregion     
    }
}
