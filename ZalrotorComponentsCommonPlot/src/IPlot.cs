using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines the scale units.
    /// </summary>
    public enum ScaleUnit
    {
        /// <summary>
        /// Each value is the base-10 exponent of its SI prefix, so a scale factor is 10 raised to
        /// the member's value. For example, MILLI is -3, so 0.005 shown in MILLI reads as 5. The
        /// values must stay exact exponents, because code may compute with them numerically rather
        /// than only compare names.
        /// </summary>
        YOCTO = -24,
        ZEPTO = -21,
        ATTO = -18,
        FEMTO = -15,
        PICO = -12,
        NANO = -9,
        MICRO = -6,
        MILLI = -3,
        NONE = 0,
        KILO = 3,
        MEGA = 6,
        GIGA = 9,
        TERA = 12,
        PETA = 15,
        EXA = 18,
        ZETTA = 21,
        YOTTA = 24,
    }

    /// <summary>
    /// Defines the scale type for an axis.
    /// </summary>
    public enum ScaleType
    {
        /// <summary>
        /// Linear is 0, the default for an unset field. Logarithmic axes cannot map zero or
        /// negative data values, so data ranges must stay positive on such an axis.
        /// </summary>
        Linear,     // Linear scaling
        Logarithmic // Logarithmic scaling
    }



    /// <summary>
    /// Defines a plot that can be displayed.
    /// </summary>
    public interface IPlot : IDisposable
    {
        /// <summary>
        /// Gets or sets whether to plot auto scales with respect to data range in IPlotDataSource
        /// </summary>
        bool AutoSize { get; set; }

        /// <summary>
        /// Gets or sets the data source for this plot.
        /// </summary>
        IPlotDataSource DataSource { get; set; }

        /// <summary>
        /// Gets the X axis for this plot.
        /// </summary>
        IAxis XAxis { get; }

        /// <summary>
        /// Gets the Y axis for this plot.
        /// </summary>
        IAxis YAxis { get; }

        /// <summary>
        /// Gets the Z axis for this plot.
        /// </summary>
        IAxis ZAxis { get; }

        /// <summary>
        /// Gets or sets the bounding box that the IPlot and its axis are included in.
        /// </summary>
        Rectangle BoundingBox { get; set;}

        /// <summary>
        /// Gets the bounding rectangle for only the IPlot (excludes axis).
        /// </summary>
        Rectangle PlotArea { get; }

        /// <summary>
        /// Gets or sets the IPlotRenderer2D instance used to draw the 2D plot.
        /// </summary>
        IPlotRenderer2D Renderer2D { get; set; }

        /// <summary>
        /// Gets or sets the IPlotRenderer3D instance used to draw the 3D plot.
        /// </summary>
        IPlotRenderer3D Renderer3D { get; set; }
        
        /// <summary>
        /// Rotates the 3D plot by the specified angle in degrees.
        /// </summary>
        /// <param name="_angleX">Angle to rotate in the X direction.</param>
        /// <param name="_angleY">Angle to rotate in the Y direction.</param>
        /// <param name="_angleZ">Angle to rotate in the Z direction.</param>
        void Rotate3D(double _angleX, double _angleY, double _angleZ);

        /// <summary>
        /// Scales the 3D plot by the specified factor.
        /// </summary>
        /// <param name="_scaleX">Scale factor in the X direction.</param>
        /// <param name="_scaleY">Scale factor in the Y direction.</param>
        /// <param name="_scaleZ">Scale factor in the Z direction.</param>
        void Scale3D(double _scaleX, double _scaleY, double _scaleZ);

        /// <summary>
        /// Offsets the 3D plot by the specified amount in grid coordinates.
        /// </summary>
        /// <param name="_offsetX">Offset in the X direction.</param>
        /// <param name="_offsetY">Offset in the Y direction.</param>
        /// <param name="_offsetZ">Offset in the Z direction.</param>
        void Offset3D(double _offsetX, double _offsetY, double _offsetZ);

        /// <summary>
        /// Initializes the plot with the supplied IAxis[] array, IPlotRenderer2D, IPlotRenderer3D, and IPlotDataSource.
        /// </summary>
        /// <param name="_xAxis">The IAxis to use for the X axis.</param>
        /// <param name="_yAxis">The IAxis to use for the Y axis.</param>
        /// <param name="_zAxis">The IAxis to use for the Z axis.</param>
        /// <param name="_renderer2D">The IPlotRenderer2D to use for 2D plots.</param>
        /// <param name="_renderere3D">The IPlotRenderer3D to use for 3D plots.</param>
        /// <param name="_dataMaskManager">[Optional]The IDataMaskManager to use for plots with data masks.</param>
        /// <param name="_plotTitle">[Optional] The Plot Title</param>
        void Init(IAxis _xAxis, IAxis _yAxis, IAxis _zAxis, IPlotRenderer2D _renderer2D, IPlotRenderer3D _renderere3D, IDataMaskManager _dataMaskManager = null, string _plotTitle = "");

        /// <summary>
        /// Gets the 2D bitmap rendering for this IPlot.  
        /// </summary>
        /// <returns>A bitmap whose dimensions are identical to the IPlotArea in use.</returns>
        Bitmap Get2DPlotImage();

        /// <summary>
        /// Gets the 3D bitmap rendering for this IPlot.
        /// </summary>
        /// <returns>A bitmap whose dimensions are identical to the IPlotArea in use.</returns>
        Bitmap Get3DPlotImage();

        /// <summary>
        /// Event that is raised when the axis was dragged for a spin or pan operation.
        /// </summary>
        event EventHandler DataCursorDragged;

        /// <summary>
        /// Event that is raised when the plot was dragged (upper left corner panned).
        /// </summary>
        event EventHandler PlotDragged;

        /// <summary>
        /// Event that is fired when the plot has been updated.
        /// </summary>
        event EventHandler Updated;

        /// <summary>
        /// Gets the IDataMaskManager for this plot.
        /// </summary>
        IDataMaskManager DataMaskManager {get; set;}
        
        /// <summary>
        /// Gets or sets the plot title.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets if the Plot is disposed.
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Gets if the Plot is being disposed.
        /// </summary>
        bool IsDisposing { get; }

        /// <summary>
        /// The WinForms control hosting the 2D rendering. The mouse and click events below come
        /// from the hosting surface.
        /// </summary>
        PlotCtrl2D PlotControl2D { get; set; }

        /// <summary>
        /// The control hosting the WPF 3D rendering.
        /// </summary>
        PlotCtrl3D PlotControl3D { get; set; }

        /// <summary>
        /// Requests a repaint of the plot without passing a Graphics context, unlike the renderer
        /// Invalidate methods.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Mouse events are exposed here so callers can react to drags and clicks whether or not
        /// the drag is handled internally.
        /// </summary>
        event MouseEventHandler MouseDown;

        event MouseEventHandler MouseMove;

        event MouseEventHandler MouseUp;

        event MouseEventHandler MouseDoubleClick;

        event EventHandler Click;
        
        /// <summary>
        /// Selects how a mouse drag is interpreted: panning, rectangle zoom, or application
        /// handling via CUSTOM.
        /// </summary>
        MouseDragMode MouseDragMode { get; set;  }

        /// <summary>
        /// The cursor restored after a temporary drag or hover cursor is cleared.
        /// </summary>
        Cursor DefaultCursor { get; set; }
    }
}
