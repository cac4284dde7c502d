/*
 * Extends the plot library's axis renderer with its own tick, grid and label behavior. Before the
 * label is drawn, a null unit is replaced by an empty string. Ticks come ten per graticule
 * division (one per division on a logarithmic scale), and every majorTickFrequency-th tick is
 * long. Grid lines come one per division, clipped to the plot area, with extra logarithmic
 * sub-lines when the scale is logarithmic. Invalidate is skipped while no data source is attached,
 * and any exception it raises is logged rather than propagated.
 */
using System;
using System.Windows.Forms;
using Zalrotor.Components.Common.Plot;
using System.Drawing;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class AxisRendererEx : AxisRenderer
    {
        protected override void DrawAxisLabel(Graphics _graphics)
        {
            // The base label drawing receives an empty unit instead of null.
            if (this.axis != null && this.axis.Scale != null && this.axis.Scale.DataUnit == null)
            {
                axis.Scale.DataUnit = string.Empty;
            }

            base.DrawAxisLabel(_graphics);
        }

        
        protected override void DrawTicks(System.Drawing.Graphics g)
        {
            float boundaryBegin = (float)axis.PixelMin;
            float boundaryEnd = (float)axis.PixelMax;
            PointF pt1 = PointF.Empty;
            PointF pt2 = PointF.Empty;
            int i = 0;
            //Update for accurate calculation of ticks per division
            float delta = (boundaryEnd - boundaryBegin) / (axis.Scale.NumberOfGraticuleDivisions * 10);

            if (axis.Scale is LogarithmicScale)
            {
                // Logarithmic scales get one tick per division, so the same example gives 50 px.
                delta *= 10;
            }

            // A zero or reversed pixel span gives no ticks, and it also stops the loop below from
            // never advancing.
            if (delta <= 0)
            {
                return;
            }

            // The bound is inclusive, so both ends get a tick. The counter i starts at 0, so the
            // first tick is always major.
            for (float t = boundaryBegin; t <= boundaryEnd; t += delta)
            {
                if (axis.AxisType == AxisType.X_AXIS)
                {
                    if ((i % majorTickFrequency) == 0)
                    {
                        // X-axis ticks hang down from the top edge of the axis box.
                        pt1 = new PointF(t, axis.BoundingBox.Top);
                        pt2 = new PointF(t, axis.BoundingBox.Top + majorTickLength);
                        g.DrawLine(majorTickPen, pt1, pt2);
                    }
                    else
                    {
                        pt1 = new PointF(t, axis.BoundingBox.Top);
                        pt2 = new PointF(t, axis.BoundingBox.Top + minorTickLength);
                        g.DrawLine(minorTickPen, pt1, pt2);
                    }
                }
                else //Y Axis
                {
                    if ((i % majorTickFrequency) == 0)
                    {
                        // Y-axis ticks point left from the right edge of the axis box.
                        pt1 = new PointF(axis.BoundingBox.Right, t);
                        pt2 = new PointF(axis.BoundingBox.Right - majorTickLength, t);
                        g.DrawLine(majorTickPen, pt1, pt2);
                    }
                    else
                    {
                        pt1 = new PointF(axis.BoundingBox.Right, t);
                        pt2 = new PointF(axis.BoundingBox.Right - minorTickLength, t);
                        g.DrawLine(minorTickPen, pt1, pt2);
                    }
                }
                i++;
            }
        }

        protected override void DrawGrid(System.Drawing.Graphics g)
        {
            Brush brush = null;
            try
            {
                // Reset to DimGray on each draw, because the hidden-grid branch below changes the
                // pen.
                this.axis.Renderer.GridPen.Color = Color.DimGray;
                float boundaryBegin = (float)axis.PixelMin;
                float boundaryEnd = (float)axis.PixelMax;
                PointF[] pts;
                Rectangle bounds = Rectangle.Empty;
                int fontHt = 15;//some constant value used to draw the scale values
                int fontWidth = 100;
                bounds = new Rectangle(0, 0, fontWidth, fontHt);
                // This is the number of pixels per division.
                float numberToDraw = (float)(boundaryEnd - boundaryBegin) / axis.Scale.NumberOfGraticuleDivisions;
                float startGrid = boundaryBegin;
                float endGrid = boundaryEnd;
                // Clipping keeps grid lines inside the plot area. The finally block resets it even
                // if drawing throws.
                g.SetClip(this.axis.Plot.PlotArea);//to ensure grid line is drawn within clip only
                // The Y range is shifted by one division. Example: pixels 0..400 with 4 divisions
                // give X lines at 0, 100, 200, 300 and Y lines at 100, 200, 300, 400.
                if (axis.AxisType == AxisType.Y_AXIS)
                {
                    startGrid += numberToDraw;
                    endGrid += numberToDraw;
                }
                for (float i = startGrid; i < endGrid; i += numberToDraw)
                {
                    if (this.showGrid)
                    {
                        if (this.axis.Scale is LogarithmicScale)
                        {
                            // Sub-lines are offset by log10(j) of a division for j = 1..10. With
                            // 100 px per division, j=2 lands near 30 px and j=5 near 70 px; j=1
                            // and j=10 fall on the division lines.
                            for (int j = 1; j <= 10; j++)
                            {
                                int n = Convert.ToInt32((Math.Log(j, 10) * numberToDraw));
                                if (axis.AxisType == AxisType.Y_AXIS)
                                {
                                    // On the Y axis the sub-line offsets run in the opposite pixel
                                    // direction.
                                    n = -n;
                                }
                                pts = GetGridLinePoints(i + n, axis.Plot.PlotArea);
                                if (pts != null)
                                {
                                    g.DrawLine(gridPen, pts[0], pts[1]);
                                }
                            }
                        }
                    }
                    else 
                    {
                        // The brush has alpha 0 and is assigned to the axis renderer's GridPen
                        // when the grid is hidden.
                        brush = new SolidBrush(Color.FromArgb(0, 0, 0, 255));
                        this.axis.Renderer.GridPen.Color = Color.Black;
                        this.axis.Renderer.GridPen.Brush = brush;
                    }
                    // A line is drawn at each division position whether or not the grid is shown.
                    pts = GetGridLinePoints(i, axis.Plot.PlotArea);
                    if (pts != null)
                    {
                        g.DrawLine(gridPen, pts[0], pts[1]);
                    }
                }
            }
            finally
            {
                // Only the brush held at the end of the loop is disposed here.
                if (brush != null)
                {
                    brush.Dispose();
                }
                g.ResetClip();  
            }


        }

        public override void Invalidate(System.Drawing.Graphics _graphics)
        {
            try
            {
                // Drawing is skipped until the axis, its plot and a data source all exist.
                if (this.axis != null && this.axis.Plot != null && this.axis.Plot.DataSource != null)
                {
                    base.Invalidate(_graphics);
                }
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().Name, "Exception in Invalidate()-\n", ex.ToString());
            }
        }

    }
}
