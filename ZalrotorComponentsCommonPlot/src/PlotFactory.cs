/*
 * Builds configured plots. Each named Create method makes a concrete plot type over the data
 * source, nulls the 3D or 2D renderer when its flag is false, and hands the plot to InitPlot.
 * InitPlot sets the title and the label and data unit of each axis present. CreatePlot instead
 * assembles a generic Plot from parts, with X and Y axes, their scales and cursor managers, and a
 * mask manager, and then runs the same InitPlot step. Where a logarithmic X axis is wanted, the
 * scale is swapped before InitPlot so the unit is written to the scale that stays.
 */
using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Creates instances of plots with specific configuration.
    /// </summary>
    public class PlotFactory
    {
        /// <summary>
        /// This is the only method here with flag defaults: 2D on, 3D off.
        /// </summary>
        public static IPlot CreateBarGraphPlot(IPlotDataSource _dataSrc, Boolean _show3D = false, Boolean _show2D = true)
        {
            BarGraphPlot plot = new BarGraphPlot(_dataSrc);
            // A false flag nulls the matching renderer. A true flag creates nothing, so the plot
            // keeps whatever renderer its constructor set up.
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            // Units and axis labels are empty strings, so InitPlot overwrites any prior values
            // with empty text.
            InitPlot(plot, "Bar Graph", "", "", "", "", "", "");
            return plot;
        }

        public static IPlot CreateTimeTrendPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Time Trend Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreateBathtubPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Bathtub Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreateEyediagramPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            EyeDiagramPlot plot = new EyeDiagramPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Eye Diagram Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreatePhaseNoisePlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            // The log scale goes in before InitPlot, which writes DataUnit to the current scale.
            // Swapping afterwards would leave the Hz unit on the replaced scale.
            plot.XAxis.Scale = new LogarithmicScale();
            InitPlot(plot, "Phase Noise Plot", "Hz", "v", "", "Frequency", "Voltage", "");
            return plot;
        }

        public static IPlot CreateTransferFunctionPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            // Uses the same order as the phase noise plot: scale first, then units and labels.
            plot.XAxis.Scale = new LogarithmicScale();
            InitPlot(plot, "Transfer Function Plot", "Hz", "v", "", "Frequency", "Voltage", "");
            return plot;
        }
        
        public static IPlot CreateSpectrogramPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            // Only the X axis gets a unit and label here; the Y unit and label are empty.
            InitPlot(plot, "Spectrogram Plot", "Hz", "", "", "Frequency", "", "");
            return plot;
        }

        public static IPlot CreateHistogramPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            HistogramPlot plot = new HistogramPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Histogram Plot", "", "", "", "Value", "Count", "");
            return plot;
        }

        public static IPlot CreateDataArrayPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Data Array Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreateWaveformPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "Waveform Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreateSamplingScopeEyediagramPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            // This variant ignores both flags. It leaves Renderer3D as constructed and always
            // replaces Renderer2D with an XYPlotRenderer at Position.TopCenter.
            EyeDiagramPlot plot = new EyeDiagramPlot(_dataSrc);
            plot.Renderer2D = new XYPlotRenderer(Position.TopCenter);
            InitPlot(plot, "Eye Diagram Plot", "s", "v", "", "Time", "Voltage", "");
            return plot;
        }

        public static IPlot CreateSpectrumPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot (plot, "Spectrum Plot", "Hz", "v", "", "Frequency", "Voltage", "");
            return plot;
        }

        public static IPlot CreateFFTPlot(IPlotDataSource _dataSrc, Boolean _show3D, Boolean _show2D)
        {
            XYPlot plot = new XYPlot(_dataSrc);
            if (!_show3D)
                plot.Renderer3D = null;
            if (!_show2D)
                plot.Renderer2D = null;

            InitPlot(plot, "FFT Plot", "Hz", "v", "", "Frequency", "Voltage", "");
            return plot;
        }

        public static IPlot CreatePlot(
            IPlotDataSource _dataSource,
            IPlotRenderer2D _renderer2D,
            IPlotRenderer3D _renderer3D,
            IAxisRenderer _xAxisRenderer,
            IAxisRenderer _yAxisRenderer,
            String _plotTitle = "",
            String _xAxisUnit = "",
            String _yAxisUnit = "",
            String _zAxisUnit = "",
            String _xAxisLabel = "",
            String _yAxisLabel = "",
            String _zAxisLabel = "",
            ScaleType _xAxisScaleType = ScaleType.Linear,
            ScaleType _yAxisScaleType = ScaleType.Linear,
            ScaleType _zAxisScaleType = ScaleType.Linear)
        {
            // The X axis gets a cursor manager aligned Bottom and the Y axis one aligned Left,
            // both built with the arguments 2, 2, to match DataCursor's horizontal and vertical
            // placements.
            IAxis xAxis = new XAxis();
            IDataCursorManager xAxisDataCursorManager = new DataCursorManager(DataCursorAlignment.Bottom, 2, 2); 
            xAxis.Init(
                GetScale(_xAxisScaleType), 
                _xAxisRenderer, 
                xAxisDataCursorManager);

            IAxis yAxis = new YAxis();
            IDataCursorManager yAxisDataCursorManager = new DataCursorManager(DataCursorAlignment.Left, 2, 2);
            yAxis.Init(
                GetScale(_yAxisScaleType),
                _yAxisRenderer,
                yAxisDataCursorManager);

            // Each plot built here gets its own new mask manager.
            IDataMaskManager maskManager = new DataMaskManager();
            IPlot plot = new Plot(_dataSource);
            // The third axis position receives null, and the title is passed to Init here.
            plot.Init(
                xAxis,
                yAxis,
                null,
                _renderer2D,
                _renderer3D,
                maskManager,
                _plotTitle);

            // InitPlot writes the same title again, then the labels and units for each axis that
            // is present.
            InitPlot(
                plot,
                _plotTitle,
                _xAxisUnit,
                _yAxisUnit,
                _zAxisUnit,
                _xAxisLabel,
                _yAxisLabel,
                _zAxisLabel);

            return plot;
        }

        private static IAxisScale GetScale(ScaleType _scaleType)
        {
            // Any ScaleType other than Linear yields a LogarithmicScale.
            if (_scaleType == ScaleType.Linear)
                return new LinearScale();
            else
                return new LogarithmicScale(); 
        }

        private static void InitPlot(
            IPlot _plot, 
            String _plotTitle = "",
            String _xAxisUnit = "",
            String _yAxisUnit = "",
            String _zAxisUnit = "",
            String _xAxisLabel = "",
            String _yAxisLabel = "",
            String _zAxisLabel = "")
        {
            // A null plot throws at once. Each axis is configured only when present, but a present
            // axis is assumed to have a non-null Scale.
            if (_plot == null)
                throw new NullReferenceException("Specified plot instance is null");

            _plot.Title = _plotTitle;
            if(_plot.XAxis != null)
            {
                _plot.XAxis.Label = _xAxisLabel;
                _plot.XAxis.Scale.DataUnit = _xAxisUnit;
            }
            if (_plot.YAxis != null)
            {
                _plot.YAxis.Label = _yAxisLabel;
                _plot.YAxis.Scale.DataUnit = _yAxisUnit;
            }
            if (_plot.ZAxis != null)
            {
                _plot.ZAxis.Label = _zAxisLabel;
                _plot.ZAxis.Scale.DataUnit = _zAxisUnit;
            }
        }
    }
}
