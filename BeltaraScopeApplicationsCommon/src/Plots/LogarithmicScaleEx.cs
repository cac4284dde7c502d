/*
 * Maps values on a logarithmic plot axis to pixels and back, doing all arithmetic in base-10 log
 * units. Data bounds come from the first plot series' positive-only extremes or from the axis
 * limits, and may be widened to whole decades. zoomValue (fraction of the log span shown) and
 * dataOffset (shift of its centre) are turned by UpdateDisplayRange into min and max, which the
 * pixel conversions then use. The bounds must be set, through InitAxis or an axis update, before
 * SetMinMax or the conversions give usable numbers, since they start as NaN.
 */
using System;

namespace Beltara.Scope.Applications.Common.Plots
{
    /// <summary>
    /// Drop in replacement for LogarithmicScale for enhancements
    /// 
    /// Enhancements:
    /// 
    ///  1) stretch to use fit excess data in proper 
    ///     divisions.
    ///     
    ///  2) handle zero's and negative numbers correctly

    /// </summary>
    public class LogarithmicScaleEx : Zalrotor.Components.Common.Plot.LogarithmicScale
    {

        // one function to allow data in 
        // single decades to work
        Func<double, double> LinearToLog =

            // For any incoming value that is zero

            (_inp) => _inp == 0 ? 0 :

            // For any incoming value that is greater than zero 
            // normal log is returned.
            _inp > 0 ? Math.Log10(_inp) :

            // For any other incoming value the log of the absolute
            // value is taken and its sign is inverted.
            -Math.Log10(Math.Abs(_inp));

        /// <summary>
        /// Logarithmic scale axis
        /// </summary>

        public LogarithmicScaleEx()
        { }

        /// <summary>
        /// Gives the requested log span as a fraction of the full data log span: with data 1..1000
        /// (span 3) and a request of 10..100 (span 1) the result is 1/3.
        /// </summary>
        protected override double GetZoomValue(double _min, double _max)
        {
            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_min) ||
                !Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_max))
            {
                // A zoom of 1.0 leaves the whole data span visible.
                return 1.0;
            }

            // If dataMin and dataMax have equal logs the denominator is zero and the result is
            // infinite or NaN.
            double _zValue = (LinearToLog(_max) - LinearToLog(_min)) / (LinearToLog(dataMax) - LinearToLog(dataMin));

            return _zValue;
        }

        public override void ResetDisplay()
        {
            // Full span, centred, no pixel shift.
            zoomValue = 1;
            dataOffset = 0;
            pixelOffset = 0;
            UpdateDisplayRange();
        }

        /// <summary>
        /// Gives the log distance from the midpoint of the data span to the midpoint of the
        /// requested range. With data 1..1000 (mid 1.5), a request of 100..1000 gives 2 + 0.5 - 1.5
        /// = 1.
        /// </summary>
        protected override double GetDataOffset(double _min, double _max)
        {
            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_min) ||
                !Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_max))
            {
                return 0;
            }

            double _dataMagnitude = (LinearToLog(_max) - LinearToLog(_min));
            double _dataMagMid = LinearToLog(dataMin) + ((LinearToLog(dataMax) - LinearToLog(dataMin)) / 2.0);

            return LinearToLog(_min) + _dataMagnitude / 2.0 - _dataMagMid;
        }

		public override void InitAxis(Zalrotor.Components.Common.Plot.IAxis _axis)
		{
			// The base call runs first so axis is set when UpdateMinMax reads it.
			base.InitAxis(_axis);
			UpdateMinMax();
		}


        private double dataMax = double.NaN;
        private double dataMin = double.NaN;

        private bool initScaleBoundsToNearestDecade = true;
        public bool InitScaleBoundsToNearestDecade
        {
            get { return initScaleBoundsToNearestDecade; }
            set
            {
                initScaleBoundsToNearestDecade = value;
                // The setter reads axis, so it relies on InitAxis having run.
                SetDataMinMax(axis.DataMin, axis.DataMax);
                UpdateDisplayRange();
            }
        }

        protected override void OnAxisUpdate(object sender, EventArgs e)
        {
            // Held false around the recompute, so the RaiseUpdatedEvent inside UpdateDisplayRange
            // runs with it cleared.
            fireUpdateEvent = false;

            Zalrotor.Components.Common.Plot.IAxis axis = sender as Zalrotor.Components.Common.Plot.IAxis;
            // Matching by type name means only scales whose class is named like this one trigger a
            // recompute.
            if ((axis != null) && (axis.Scale != null) && (axis.Scale.GetType().Name.Equals(this.GetType().Name)))
            {
                UpdateMinMax();
                UpdateDisplayRange();
            }
            fireUpdateEvent = true;
        }

        public void UpdateMinMax()
        {
            if ((axis != null) && (axis.Plot != null) && (axis.Plot.DataSource != null))
            {
                // Only series 0 is consulted; a PlotDataSeries supplies its positive-only
                // extremes, and any other series falls back to the axis limits.
                PlotDataSeries _const = axis.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;

                if (_const != null)
                {
                    if (axis.AxisType == Zalrotor.Components.Common.Plot.AxisType.X_AXIS)
                    {
                        SetDataMinMax(_const.MinPositiveValueX, _const.MaxPositiveValueX);
                    }
                    else
                    {
                        SetDataMinMax(_const.MinPositiveValueY, _const.MaxPositiveValueY);
                    }
                }
                else
                {
                    SetDataMinMax(axis.DataMin, axis.DataMax);
                }
            }
        }

        private void SetDataMinMax(double _min, double _max)
        {
            dataMax = _max;
            dataMin = _min;
            if (initScaleBoundsToNearestDecade)
            {
                // Example: 3..450 has logs 0.477 and 2.65, giving bounds 1 and 1000 and 3
                // divisions. A zero input maps to 1, and -5 maps to 10^-1 = 0.1. When the flag is
                // off the divisions are left unchanged.
                dataMin = Math.Pow(10.0, Math.Floor(LinearToLog(dataMin)));
                dataMax = Math.Pow(10.0, Math.Ceiling(LinearToLog(dataMax)));
                this.NumberOfGraticuleDivisions = (int)(LinearToLog(dataMax) - LinearToLog(dataMin));
            }
        }

        public override void SetMinMax(double _min, double _max)
        {

            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_min) ||
                !Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_max))
            {
                return;
            }

            // Swapping lets a reversed range behave like the forward one.
            if (_min > _max)
            {
                double _tmp = _min;
                _min = _max;
                _max = _tmp;
            }

            fireUpdateEvent = false;


            // The DataOffset setter already redraws with the old zoom; the redraw at the end uses
            // both new values.
            DataOffset = GetDataOffset(_min, _max);
            zoomValue = GetZoomValue(_min, _max);

            fireUpdateEvent = true;

            UpdateDisplayRange();
        }

        public void FireUpdateEvent()
        {
            RaiseUpdatedEvent();
        }

        protected override void UpdateDisplayRange()
        {
            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(dataOffset))
            {
                return;
            }

            // The window is the full log span times zoom, centred at the data midpoint plus
            // dataOffset. With data 1..1000, zoom 1/3 and offset 1, the centre is 2.5, so min =
            // 100 and max = 1000.
            double _dataMagnitude = (LinearToLog(dataMax) - LinearToLog(dataMin)) * zoomValue;
            double _dataMagMid = LinearToLog(dataMin) + ((LinearToLog(dataMax) - LinearToLog(dataMin)) / 2.0);

            min = Math.Pow(10.0, dataOffset + _dataMagMid - _dataMagnitude / 2.0);
            max = Math.Pow(10.0, dataOffset + _dataMagMid + _dataMagnitude / 2.0);

            // Overflow or NaN is clamped to the smallest positive double and Double.MaxValue.
            if (double.IsInfinity(min) || double.IsNaN(min))
                min = Double.Epsilon;
            if (double.IsInfinity(max) || double.IsNaN(max))
                max = Double.MaxValue;

            RaiseUpdatedEvent();
        }


        private double DataValuePerPixel
        {
            get
            {
                // Gives log units per pixel across the axis pixel range, scaled by zoom.
                return ((LinearToLog(dataMax) - LinearToLog(dataMin)) /
                    (axis.PixelMax - axis.PixelMin)) * zoomValue;
            }
        }

        public override double PixelOffset
        {
            get { return pixelOffset; }
            set
            {
                // A repeated value skips the redraw.
                if (pixelOffset != value)
                {
                    pixelOffset = value;
                    UpdateDisplayRange();
                }
            }
        }

        public override double DataOffset
        {
            get { return dataOffset; }
            set
            {
                dataOffset = value;

                // The new data offset is applied in log units to min and max by UpdateDisplayRange,
                // so no further pixel shift is kept for the conversions.
                pixelOffset = 0;

                UpdateDisplayRange();
            }
        }



        public override double Pixel2DataVal(double _pixel)
        {
            double dataVal = 0;

            // Y pixels are flipped so the distance is measured upward from the bottom of the
            // bounding box.
            double npixel =
                (axis.AxisType == Zalrotor.Components.Common.Plot.AxisType.Y_AXIS) ?
                axis.BoundingBox.Bottom - _pixel + axis.PixelMin : _pixel;

            // Example: min 100, pixels 0..300, span 3, zoom 1/3 gives 1/300 log per pixel. X pixel
            // 150 then maps to 10^(2 + 0.5) ≈ 316.2.
            dataVal = Math.Pow(
                10,
                DataValuePerPixel
                * ((npixel - axis.PixelMin + pixelOffset))
                + LinearToLog(min));

            return dataVal;
        }

        public override double DataVal2Pixel(double _dataVal)
        {
            // Zero or negative values have no place on a log axis, so NaN is returned instead of
            // the mirrored log that LinearToLog would give.
            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_dataVal) ||
                !Zalrotor.Components.Common.Plot.Utils.IsValidDouble(min) ||
                _dataVal <= 0 || min <= 0)
            {
                return Double.NaN;
            }

            // This is the inverse of Pixel2DataVal; the Y flip is applied afterwards.
            double dataPixel = (LinearToLog(_dataVal) - LinearToLog(min)) / DataValuePerPixel + axis.PixelMin
                               - pixelOffset;

            if (axis.AxisType == Zalrotor.Components.Common.Plot.AxisType.Y_AXIS)
            {
                dataPixel = axis.BoundingBox.Bottom - dataPixel + axis.PixelMin;
            }

            return dataPixel;
        }

    }
}
