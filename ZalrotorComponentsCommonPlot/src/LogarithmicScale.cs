using System;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Logarithmic axis scale
    /// </summary>
    public class LogarithmicScale : AxisScale
    {               
        /// <summary>
        /// Initialize a instance of the Scale
        /// </summary>
        public LogarithmicScale() { }

        public override double PixelOffset
        {
            get
            {
                return pixelOffset;
            }
            set
            {
                pixelOffset = value;
                // The offset is in decades: log10 span over pixel span times zoom.
                dataOffset = pixelOffset * ((Math.Log10(axis.DataMax) - Math.Log10(axis.DataMin)) / (axis.PixelMax - axis.PixelMin) * zoomValue);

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
                pixelOffset = dataOffset / ((Math.Log10(axis.DataMax) - Math.Log10(axis.DataMin)) / (axis.PixelMax - axis.PixelMin) * zoomValue);

                UpdateDisplayRange();
            }
        }

        /// <summary>
        /// Gets zoom ratio
        /// </summary>
        protected override double GetZoomValue(double _min, double _max)
        {
            // Zoom and offset from a requested range are not derived on this scale; zoom stays 1
            // and offset 0.
            return 1;  
        }

        protected override double GetDataOffset(double _min, double _max)
        {
            return 0;
        }

        /// <summary>
        /// Update the display range based on zoom ratio and future offset (by pixel)
        /// </summary>
        protected override void UpdateDisplayRange()
        {
            double log10Max = Math.Log10(axis.DataMax);
            double log10Min = Math.Log10(axis.DataMin);            

            //zoomValue is how many decades to show minimum.... 
            double z = (this.ZoomValue == 1) ? 0 : this.ZoomValue;
            log10Max += z;
            log10Min -= z;

            // Bounds are taken back from log space; DataMin and DataMax must be positive or the
            // log is undefined.
            max = Math.Pow(10, log10Max);
            min = Math.Pow(10, log10Min);    
            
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
            double pixel = (axis.AxisType == AxisType.Y_AXIS) ? (axis.BoundingBox.Bottom - _pixel + axis.PixelMin) : _pixel;

            double dataSlope = (Math.Log10(max) - Math.Log10(min)) / (axis.PixelMax - axis.PixelMin);
            // Interpolates in log10 space, adding the pixel offset to pan, then raises 10 to the
            // result.
            retVal = dataSlope * (pixel - axis.PixelMin + this.pixelOffset) + Math.Log10(min);
            retVal = Math.Pow(10,retVal);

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

            double dataSlope = (Math.Log10(max) - Math.Log10(min)) / (axis.PixelMax - axis.PixelMin);
            // Values at or below zero have no logarithm, so they do not map to a pixel.
            retVal = (Math.Log10(_dataVal) - Math.Log10(min)) / dataSlope + axis.PixelMin - this.pixelOffset;

            if (axis.AxisType == AxisType.Y_AXIS)
            {
                retVal = axis.BoundingBox.Bottom - retVal + axis.PixelMin;
            }
            return retVal;
        }
    }
}
