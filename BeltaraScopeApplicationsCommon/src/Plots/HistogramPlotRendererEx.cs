/*
 * Histogram renderer built with Position.TopCenter passed to its base. Its Invalidate logs any
 * exception from the base renderer instead of letting it propagate.
 */
using Zalrotor.Components.Common.Plot;
using System.Drawing;
using System;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class HistogramPlotRendererEx : HistogramPlotRenderer
    {
        public HistogramPlotRendererEx(IPlot plot) :
            base(plot, Position.TopCenter)
        { 

        }
        public override void Invalidate(System.Drawing.Graphics _graphics)
        {
            try
            {
                base.Invalidate(_graphics);
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().Name, "Exception in Invalidate()-\n", ex.ToString());
            }
        }

       
    }
}
