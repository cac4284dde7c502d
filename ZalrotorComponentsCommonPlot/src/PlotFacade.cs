/*
 * Offers static one-call helpers that configure a plot or data series from outside by forwarding
 * each request to the matching axis scale, axis renderer, 2D renderer or render info. The
 * axis-specific helpers switch on AxisType and act only for X_AXIS or Y_AXIS. Any other value
 * reaches the default branch and changes nothing. The class keeps no state, so each call's effect
 * lives entirely in the objects it modifies.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Zalrotor.Components.Common.Plot
{
    public class PlotFacade
    {
        /// <summary>
        /// Zooms the chosen axis scale with no pixel offset change; compare ZoomInAt, which also
        /// sets the offset.
        /// </summary>
        public static void ZoomIn(IPlot _plot, AxisType _axisType)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.ZoomIn();
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.ZoomIn();
                    break;

                default:
                    break;
            }
        }

        public static void ZoomOut(IPlot _plot, AxisType _axisType)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.ZoomOut();
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.ZoomOut();
                    break;

                default:
                    break;
            }
        }

        public static void ZoomInAt(IPlot _plot, AxisType _axisType, Point _mouseScreenLocation)
        {
            // The mouse location arrives in screen coordinates and is converted to the 2D plot
            // control's client coordinates before it is compared with axis pixels.
            Point curLoc = _plot.PlotControl2D.PointToClient(_mouseScreenLocation);
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.ZoomIn();
                    // The offset is assigned after ZoomIn, so this value remains whatever ZoomIn
                    // did to it. It is the axis start minus the mouse pixel: PixelMin 50 and mouse
                    // X 200 give -150.
                    _plot.XAxis.Scale.PixelOffset = _plot.XAxis.PixelMin - curLoc.X;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.ZoomIn();
                    // The same rule applies in Y: PixelMin 30 and mouse Y 120 give an offset of
                    // -90.
                    _plot.YAxis.Scale.PixelOffset = _plot.YAxis.PixelMin - curLoc.Y;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Mirrors ZoomInAt with ZoomOut, and the offset formula is identical.
        /// </summary>
        public static void ZoomOutAt(IPlot _plot, AxisType _axisType, Point _mouseScreenLocation)
        {
            Point curLoc = _plot.PlotControl2D.PointToClient(_mouseScreenLocation);
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.ZoomOut();
                    _plot.XAxis.Scale.PixelOffset = _plot.XAxis.PixelMin - curLoc.X;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.ZoomOut();
                    _plot.YAxis.Scale.PixelOffset = _plot.YAxis.PixelMin - curLoc.Y;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Calls ResetDisplay only on the chosen axis's scale; the other axis keeps its zoom.
        /// </summary>
        public static void ResetZoom(IPlot _plot, AxisType _axisType)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.ResetDisplay();
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.ResetDisplay();
                    break;

                default:
                    break;
            }
        }

        public static void SetDisplayRange(IPlot _plot, AxisType _axisType, double _rangeStart, double _rangeStop)
        {
            // The bounds may arrive in either order: (10, 2) becomes SetMinMax(2, 10), and equal
            // values give min equal to max.
            double min = Math.Min(_rangeStart, _rangeStop);
            double max = Math.Max(_rangeStart, _rangeStop);

            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.SetMinMax(min, max);
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.SetMinMax(min, max);
                    break;

                default:
                    break;
            }
        }

        public static void SetGridDivisions(IPlot _plot, AxisType _axisType, int _count)
        {
            // A zero or negative count returns early and leaves the current division count.
            if (_count <= 0)
                return;

            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.NumberOfGraticuleDivisions = _count;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.NumberOfGraticuleDivisions = _count;
                    break;

                default:
                    break;
            }
        }

        public static void SetDataSeriesColor(IDataSeries _dataSeries, Color _color)
        {
            // A null series or null render info makes this and the next two setters return without
            // change.
            if (_dataSeries == null || _dataSeries.RenderInfo == null)
                return;
            _dataSeries.RenderInfo.Color = _color;
        }

        public static void SetDataMarkSymbol(IDataSeries _dataSeries, DataHighlightSymbol _symbol)
        {
            if (_dataSeries == null || _dataSeries.RenderInfo == null)
                return;
            _dataSeries.RenderInfo.DataMarker.Symbol = _symbol;
        }

        public static void SetDataMarkSymbolSize(IDataSeries _dataSeries, float _size)
        {
            if (_dataSeries == null || _dataSeries.RenderInfo == null)
                return;
            _dataSeries.RenderInfo.DataMarker.Size = _size;
        }

        /// <summary>
        /// Chooses the plot's 3D snapshot only when asked and its 2D snapshot otherwise.
        /// </summary>
        public static Bitmap GetPlotImage(IPlot _plot, bool _for3DPlot = false)
        {
            if (_for3DPlot)
            {
                return _plot.Get3DPlotImage();
            }

            return _plot.Get2DPlotImage();
        }

        /// <summary>
        /// Only a LinearScale is replaced, and any other scale type stays. The new scale is freshly
        /// constructed, and this code copies nothing such as DataUnit or range from the old one.
        /// </summary>
        public static void ChangeToLogarithmicScale(IPlot _plot, AxisType _axisType)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    if (_plot.XAxis.Scale is LinearScale)
                        _plot.XAxis.Scale = new LogarithmicScale();
                    break;

                case AxisType.Y_AXIS:
                    if (_plot.YAxis.Scale is LinearScale)
                        _plot.YAxis.Scale = new LogarithmicScale();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reverse of ChangeToLogarithmicScale, with the same rule of replacing only the opposite
        /// type with a fresh instance.
        /// </summary>
        public static void ChangeToLinearScale(IPlot _plot, AxisType _axisType)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    if (_plot.XAxis.Scale is LogarithmicScale)
                        _plot.XAxis.Scale = new LinearScale();
                    break;

                case AxisType.Y_AXIS:
                    if (_plot.YAxis.Scale is LogarithmicScale)
                        _plot.YAxis.Scale = new LinearScale();
                    break;

                default:
                    break;
            }
        }

        public static void SetDataUnit(IPlot _plot, AxisType _axisType, String _dataUnit)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Scale.DataUnit = _dataUnit;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Scale.DataUnit = _dataUnit;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Creates a DataMaskManager on first use, so a plot without one can still take masks. The
        /// coordinates and the true flag are passed on unchanged.
        /// </summary>
        public static void AddDataMask(IPlot _plot, IDataCoordinate[] _maskDataCoordinates)
        {
            if (_plot.DataMaskManager == null)
                _plot.DataMaskManager = new DataMaskManager();
            _plot.DataMaskManager.AddDataMask(_maskDataCoordinates, true);
        }

        public static void SetAxisLabel(IPlot _plot, AxisType _axisType, String _label)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Label = _label;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Label = _label;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// With _clearExistingMarkers the old indices are removed first, so the call replaces the
        /// marker set; otherwise it extends it. Unlike the setters above, this expects a non-null
        /// series and RenderInfo.
        /// </summary>
        public static void SetDataMarkersAt(IDataSeries _dataSeries, int[] _dataMarkIndices, bool _clearExistingMarkers = false)
        {
            if (_clearExistingMarkers)
                _dataSeries.RenderInfo.ClearDataMarkIndices();
            _dataSeries.RenderInfo.AddDataMarkIndices(_dataMarkIndices);
        }

        /// <summary>
        /// Also expects a non-null series and RenderInfo, since nothing is checked before the call.
        /// </summary>
        public static void RemoveDataMarkersAt(IDataSeries _dataSeries, int[] _dataMarkIndices)
        {
            _dataSeries.RenderInfo.RemoveDataMarkIndices(_dataMarkIndices);
        }

        /// <summary>
        /// Writes straight to Renderer2D, which PlotFactory sets to null when a plot is created
        /// with 2D display off.
        /// </summary>
        public static void SetPlotBackgroundBrush(IPlot _plot, Brush _brush)
        {
            _plot.Renderer2D.BackgroundBrush = _brush;
        }

        public static void SetAxisBackgroundBrush(IPlot _plot, AxisType _axisType, Brush _brush)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Renderer.BackgroundBrush = _brush;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Renderer.BackgroundBrush = _brush;
                    break;

                default:
                    break;
            }
        }

        public static void SetTitleFont(IPlot _plot, Font _font)
        {
            _plot.Renderer2D.TitleFont = _font;
        }

        public static void SetAxisLabelFont(IPlot _plot, AxisType _axisType, Font _font)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Renderer.LabelFont = _font;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Renderer.LabelFont = _font;
                    break;

                default:
                    break;
            }
        }

        public static void SetAxisTickFont(IPlot _plot, AxisType _axisType, Font _font)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Renderer.TickFont = _font;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Renderer.TickFont = _font;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// ShowGrid lives on each axis renderer, so grid lines are switched per axis.
        /// </summary>
        public static void ShowGridLines(IPlot _plot, AxisType _axisType, bool _show)
        {
            switch (_axisType)
            {
                case AxisType.X_AXIS:
                    _plot.XAxis.Renderer.ShowGrid = _show;
                    break;

                case AxisType.Y_AXIS:
                    _plot.YAxis.Renderer.ShowGrid = _show;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The legend, border and title flags all live on the 2D renderer, under the same non-null
        /// Renderer2D requirement.
        /// </summary>
        public static void ShowLegend(IPlot _plot, bool _show)
        {
            _plot.Renderer2D.ShowLegend = _show;
        }

        public static void ShowBorder(IPlot _plot, bool _show)
        {
            _plot.Renderer2D.ShowBorder = _show;
        }

        public static void ShowTitle(IPlot _plot, bool _show)
        {
            _plot.Renderer2D.ShowTitle = _show;
        }
    }
}
