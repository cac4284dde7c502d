namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Linear scale class.
    /// </summary>
    public class LinearScale : AxisScale
    {
        /// <summary>
        /// Initializes a new instance of the LinearScale class.
        /// </summary>
        public LinearScale()
        {
        }

        public override double PixelOffset
        {
            get
            {
                return pixelOffset;
            }
            set
            {
                pixelOffset = value;
                
                // Converts pixels to data units via data per pixel times zoom: a 100 unit range on
                // 500 pixels at zoom 1 gives 0.2 per pixel.
                dataOffset = pixelOffset * ((axis.DataMax - axis.DataMin) / (axis.PixelMax - axis.PixelMin) * zoomValue);

                UpdateDisplayRange();
            }
        }

        public override double DataOffset
        {
            get
            {
                return dataOffset;
            }
            set
            {
                dataOffset = value;
                // Inverse of the PixelOffset conversion, so both offsets stay consistent whichever
                // one is set.
                pixelOffset = dataOffset / ((axis.DataMax - axis.DataMin) / (axis.PixelMax - axis.PixelMin) * zoomValue);

                UpdateDisplayRange();
            }
        }

        /// <summary>
        /// Gets zoom ratio
        /// </summary>
        protected override double GetZoomValue(double _min, double _max)
        {
            // Invalid bounds mean no zoom, a ratio of 1.
            if (!Utils.IsValidDouble(_min) || !Utils.IsValidDouble(_max))
            {
                return 1;
            }
            else
            {
                // Requested span over full span: 25 out of 100 gives a zoom of 0.25.
                return (_max - _min) / (axis.DataMax - axis.DataMin);
            }
        }

        protected override double GetDataOffset(double _min, double _max)
        {
            if (!Utils.IsValidDouble(_min) || !Utils.IsValidDouble(_max))
            {
                return 0;
            }

            double centerRange = _max - _min;
            double offset = axis.DataMin + (axis.DataMax - axis.DataMin) / 2;

            centerRange = _max - _min;
            double origin = _min + centerRange / 2;

            // The offset is the requested center minus the full-range center: range 20 to 30 on 0
            // to 100 gives 25 − 50 = −25.
            return origin - offset;
        }

        /// <summary>
        /// Update the display range based on zoom ratio and future offset (by pixel)
        /// </summary>
        protected override void UpdateDisplayRange()
        {
            // The span scales with zoom and is centered on the middle of the full range before the
            // offset shifts it.
            double rangeSpan = (axis.DataMax - axis.DataMin) * zoomValue;
            double rangeCenter = axis.DataMin + (axis.DataMax - axis.DataMin) / 2;

            // Offset the origin of the bounding box to allow for pixel offset panning / scrolling
            min = rangeCenter - rangeSpan / 2 + this.dataOffset;
            max = min + rangeSpan;

            RaiseUpdatedEvent();
        }

        /// <summary>
        /// Maps a given pixel to a value on the axis
        /// </summary>
        /// <param name="_pixel">Pixel value to be mapped</param>
        /// <returns>Value of the _pixel on the axis</returns>
        public override double Pixel2DataVal(double _pixel)
        {
            double retVal = 0.0;
            // Y pixels increase downward, so they are flipped against the box bottom to make
            // larger values higher.
            double pixel = (axis.AxisType == AxisType.Y_AXIS) ? (axis.BoundingBox.Bottom - _pixel + axis.PixelMin) : _pixel;

            double dataSlope = (max - min) / (axis.PixelMax - axis.PixelMin);
            retVal = dataSlope * (pixel - axis.PixelMin) + min;

            return retVal;
        }

        /// <summary>
        /// Maps a given value on the axis to a pixel
        /// </summary>
        /// <param name="_dataVal">Value on the Axis to be mapped to Pixel</param>
        /// <returns>Pixel Value of dataVal</returns>
        public override double DataVal2Pixel(double _dataVal)
        {
            double retVal = 0.0;

            double dataSlope = (max - min) / (axis.PixelMax - axis.PixelMin);
            // Inverse of Pixel2DataVal, applying the same Y flip afterward.
            retVal = (_dataVal - min) / dataSlope + axis.PixelMin;

            if (axis.AxisType == AxisType.Y_AXIS)
            {
                retVal = axis.BoundingBox.Bottom - retVal + axis.PixelMin;
            }

            return retVal;
        }
    }
}
