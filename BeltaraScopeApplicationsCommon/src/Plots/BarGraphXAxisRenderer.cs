/*
 * X-axis renderer for the bar graph. It labels each division boundary with its rounded integer
 * data value, skips labels that would overlap the last one drawn, and dims labels whose harmonic
 * parity is hidden using BarGraphDataSource's alpha rule. Label rectangles are computed by
 * GetScaleValRect before the overlap test, and alignedRect holds the last drawn one.
 */
using System.Drawing;
using Zalrotor.Components.Common.Plot;
using System;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BarGraphXAxisRenderer : AxisRenderer
    {
        protected override void DrawScale(System.Drawing.Graphics g)
        {
            float boundaryBegin = (float)axis.PixelMin;
            float boundaryEnd = (float)axis.PixelMax;
            Rectangle bounds = Rectangle.Empty;
            int fontHt = 15;//some constant value used to draw the scale values
            bounds = new Rectangle(0, 0, 100, fontHt);
            // This is the number of pixels per division. The loop visits numOfDivisions + 1
            // boundaries, both ends included.
            float numberToDraw = (float)(boundaryEnd - boundaryBegin) / axis.Scale.NumberOfGraticuleDivisions;
            RectangleF alignedRect = RectangleF.Empty;
            RectangleF newRect = RectangleF.Empty;
            int numOfDivisions = axis.Scale.NumberOfGraticuleDivisions;
            float fromPixelToDraw = 0;

            for (int i = 0; i <= numOfDivisions; ++i)
            {
                fromPixelToDraw = boundaryBegin + i * numberToDraw;
                newRect = this.GetScaleValRect(fromPixelToDraw, g, (RectangleF)bounds);
                // This compares the division counter i, not the pixel's data value, with DataMin
                // and DataMax; a match is always drawn. When DataMax exceeds 60, the label at
                // DataMax - 1 is dropped. Example: DataMax 63 skips 62 so 63 has room. Any other
                // label is drawn only if it does not intersect the last drawn one.
                if (i == axis.DataMin || i == axis.DataMax ||
                    (!((axis.DataMax > 60) && (i == axis.DataMax - 1)) &&
                    ((alignedRect.IsEmpty || newRect.IsEmpty ||
                        !(alignedRect.IntersectsWith(newRect))))))
                {
                    DrawScaleValue(fromPixelToDraw, g, newRect);
                    // Only drawn labels update alignedRect, so a skipped label does not block the
                    // next one.
                    alignedRect = newRect;
                }
            }// for ends
        }

        /// <summary>
        /// Gets or sets a bool value to toggle grid on/off
        /// </summary>
        public override bool ShowGrid
        {
            // Just forwards to the base; this renderer does not change grid behavior.
            get { return base.ShowGrid; }
            set { base.ShowGrid = value; }
        }

        protected override void DrawScaleValue(float _pixel, Graphics g, RectangleF alignedRect)
        {
            // The pixel is rounded to an integer data value, and values outside the rounded
            // DataMin..DataMax range are not drawn.
            int _dataValue = (int)Math.Round(axis.Scale.Pixel2DataVal(_pixel));
            if (_dataValue < (int)Math.Round(axis.DataMin) || _dataValue > (int)Math.Round(axis.DataMax))
                return;

            BarGraphDataSource ds = (this.axis.Plot.DataSource as BarGraphDataSource);
            // Without a BarGraphDataSource every label is plain white. Otherwise the alpha is 175,
            // or 50 for a hidden parity.
            if (ds == null)
            {
                g.DrawString(_dataValue.ToString(dataValueTextFormat, dataValueTextFormatProvider), tickFont, Brushes.White, alignedRect, Defaults.DefaultHorizonatalStringFormat);
            }
            else
            {
                Color foreColor = Color.FromArgb(ds.GetAlphaComponent(_dataValue, 175), Color.White);
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    g.DrawString(_dataValue.ToString(dataValueTextFormat, dataValueTextFormatProvider), tickFont, brush, alignedRect, Defaults.DefaultHorizonatalStringFormat);
                }
            }
        }

        protected RectangleF GetScaleValRect(float _pixel, Graphics g, RectangleF _boundingRect)
        {
            RectangleF newRect = Rectangle.Empty;

            // The width is measured from the ceiling of the data value, while DrawScaleValue
            // prints the rounded value.
            double _dataValue = Math.Ceiling(axis.Scale.Pixel2DataVal(_pixel));
            int _dataStringIntValue = (int)_dataValue;
            SizeF strMeasurement = g.MeasureString(_dataStringIntValue.ToString("F0"), tickFont);
            _boundingRect.Width = strMeasurement.Width;
            _boundingRect.Height = strMeasurement.Height;

            if (axis.AxisType == AxisType.X_AXIS)
            {
                // On the X axis the label is centred on the pixel, one major tick length below the
                // top of the axis box.
                newRect = new RectangleF(_pixel - _boundingRect.Width / 2,
                                    axis.BoundingBox.Top + majorTickLength,
                                    _boundingRect.Width, _boundingRect.Height);
            }
            else
            {
                // On any other axis the label is right-aligned against the tick and centred
                // vertically on the pixel.
                newRect = new RectangleF(axis.BoundingBox.Right - _boundingRect.Width - majorTickLength,
                                _pixel - _boundingRect.Height / 2,
                              _boundingRect.Width, _boundingRect.Height);
            }

            return newRect;
        }
    }
}
