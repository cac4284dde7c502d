/*
 * Linear scale that zooms about the midpoint of the axis data range. The display range is the data
 * span times zoomValue, centred on that midpoint and shifted by dataOffset. Setting PixelOffset
 * converts the pixel shift into a data shift and recomputes the range.
 */
using System;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class LinearScaleEx : Zalrotor.Components.Common.Plot.LinearScale
    {
        protected override void OnAxisUpdate(object sender, EventArgs e)
        {
            // fireUpdateEvent is false while the range is recomputed and set back to true
            // afterwards.
            this.fireUpdateEvent = false;
            UpdateDisplayRange();
            this.fireUpdateEvent = true;
        }


        protected override double GetZoomValue(double _min, double _max)
        {
            if (!Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_min) || !Zalrotor.Components.Common.Plot.Utils.IsValidDouble(_max))
                return 1;

            // The zoom is the requested span over the data span. Example: data 0..100 with request
            // 20..70 gives 0.5. Invalid inputs give 1.
            double zoomValue = (_max - _min) / (axis.DataMax - axis.DataMin);
            return zoomValue;
        }
        protected override void UpdateDisplayRange()
        {
            // Example: data 0..100, zoom 0.5 and offset 10 give range 50 and centre 50, so min 35
            // and max 85.
            double range = (axis.DataMax - axis.DataMin) * zoomValue;
            double center = axis.DataMin + (axis.DataMax - axis.DataMin) / 2.0;
            min = center - range / 2.0 + dataOffset;
            max = min + range;
            this.RaiseUpdatedEvent();
        }
        public override void ResetDisplay()
        {
            // Zoom, data offset and pixel offset all return to neutral before the range is
            // recomputed.
            this.zoomValue = 1.0;
            this.dataOffset = 0.0;
            this.pixelOffset = 0.0;
            UpdateDisplayRange();
        }

        public override double PixelOffset
        {
            get
            {
                return pixelOffset;
            }
            set
            {
                // Setting the same value again does nothing.
                if (pixelOffset != value)
                {
                    pixelOffset = value;
                    // The pixel shift is converted with data per pixel times zoom. Example: 100
                    // units over 500 px at zoom 0.5 is 0.1 per pixel, so 50 px gives a data offset
                    // of 5.
                    dataOffset = pixelOffset * ((axis.DataMax - axis.DataMin) / (axis.PixelMax - axis.PixelMin) * zoomValue);
                    UpdateDisplayRange();
                }
            }
        }
    }
}
