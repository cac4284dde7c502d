namespace Zalrotor.Components.Common.Plot
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Draws the plot title
    /// </summary>
    public class PlotTitleRenderer : IPlotTitleRenderer, IDisposable
    {
        /// <summary>
        /// A <see cref="Plot"/> object
        /// </summary>
        protected IPlot plot;

        /// <summary>
        /// Initializes an instance of PlotTitleRenderer
        /// </summary>
        public PlotTitleRenderer()
        {
        }

        /// <summary>
        /// Initializes an instance of PlotTitleRenderer
        /// </summary>
        /// <param name="_plot">
        /// A <see cref="IPlot"/> object that has data to be rendered
        /// </param>
        public PlotTitleRenderer(IPlot _plot)
        {
            this.InitPlot(_plot);
        }

        /// <summary>
        /// Initializes the renderer with a <see cref="IPlot"/> object
        /// </summary>
        /// <param name="_plot">
        /// A <see cref="IPlot"/> object
        /// </param>
        public virtual void InitPlot(IPlot _plot)
        {
            this.plot = _plot;
        }

        /// <summary>
        /// Draws a plot title using a <see cref="Graphics"/> object.
        /// </summary>
        /// <param name="_graphics"> 
        /// A <see cref="Graphics"/> object used to render the title
        /// </param>
        public virtual void Invalidate(Graphics _graphics)
        {
            // A null or empty title returns before Renderer2D is checked.
            if (this.plot == null ||
                string.IsNullOrEmpty(this.plot.Title) ||
                this.plot.Renderer2D == null ||
                !this.plot.Renderer2D.ShowTitle)
            {
                return;
            }

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;

            try
            {
                Rectangle rect;
                    
                Rectangle plotArea = this.plot.PlotArea;
                // The title band matches the plot area's width and is TitleSize high. Its Y value
                // is replaced below according to the title position.
                rect = new Rectangle(plotArea.Left, this.plot.BoundingBox.Top, this.plot.PlotArea.Width, this.plot.Renderer2D.TitleSize);

                // BottomCenter places the title just under the X axis bounding box. Every other
                // position places it directly above the plot area.
                if (this.plot.Renderer2D.TitlePosition == Position.BottomCenter)
                {
                    Rectangle xBb = this.plot.XAxis.BoundingBox;
                    rect.Y = xBb.Bottom;
                }
                else
                {
                    rect.Y = this.plot.PlotArea.Top - this.plot.Renderer2D.TitleSize;
                }

                // Clipping keeps the title and its background inside the band. The clip is reset
                // in the finally block even if drawing throws.
                _graphics.SetClip(rect);

                if (this.plot.Renderer2D.TitleBackground != null)
                {
                    _graphics.FillRectangle(this.plot.Renderer2D.TitleBackground, rect);
                }

                _graphics.DrawString(this.plot.Title, this.plot.Renderer2D.TitleFont, this.plot.Renderer2D.TitleBrush, rect, sf);
            }
            finally
            {
                sf.Dispose();
                _graphics.ResetClip();
            }
        }

        /// <summary>
        /// Dispose method for the class <see cref="PlotTitleRenderer"/>.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
