/*
 * Paints each mask of the plot's mask manager onto a caller-supplied Graphics as a filled,
 * outlined polygon. Invalidate walks DataMaskIDList in order, looks each mask up by id, and
 * converts its data coordinates to pixels through the manager, so masks later in the list are
 * painted over earlier ones. One path, brush and pen are reused for every mask, with color and
 * width reset each time. Transparency becomes the alpha channel of both fill and border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    public class DataMaskRenderer : IDataMaskRenderer, IDisposable
    {
        #region Data Members

        /// <summary>
        /// Used as alpha, so 1 draws opaque and 0 draws invisible.
        /// </summary>
        protected double transparency = 0.5;
        protected IPlot plot;

        #endregion


        #region Constructor(s)

        public DataMaskRenderer(IPlot _plot)
        {
            plot = _plot;
        }

        #endregion


        #region Public Properties

        public IPlot Plot
        {
            get
            {
                return plot;
            }
        }

        public double Transparency
        {
            get { return transparency; }
            set
            {
                // Out-of-range values are clamped, not rejected: 1.7 is stored as 1.0 and -0.2 as
                // 0.
                if (value > 1)
                {
                    transparency = 1.0;
                }
                else if (value < 0)
                {
                    transparency = 0;
                }
                else
                {
                    transparency = value;
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Re-draws everything onto the given input _graphics surface.
        /// </summary>
        /// <param name="_graphics">Graphics surface onto which to draw.</param>
        public void Invalidate(Graphics _graphics)
        {
            // Nothing is drawn until the plot has a mask manager with an id list. Individual masks
            // are also skipped while the manager's own plot lacks axes with scales, because
            // GetPixelCoordinates then returns null.
            if (plot == null || plot.DataMaskManager == null || plot.DataMaskManager.DataMaskIDList == null)
            {
                return;
            }

            GraphicsPath path = new GraphicsPath();
            try
            {              
                _graphics.CompositingQuality = CompositingQuality.Default;

                using (SolidBrush _gBrush = new SolidBrush(Color.White))
                {
                    using (Pen _gPen = new Pen(Color.Black, 1))
                    {
                        foreach (string _maskId in plot.DataMaskManager.DataMaskIDList)
                        {
                            // draw each mask
                            IDataMask _dataMask = plot.DataMaskManager.GetDataMask(_maskId);
                            if (_dataMask != null)
                            {
                                Point[] _ptArray = plot.DataMaskManager.GetPixelCoordinates(_dataMask.DataMaskDataCoordinates);
                                if (_ptArray != null && _ptArray.Length > 0)
                                {
                                    // Reset clears the previous mask's polygon, so each mask is
                                    // drawn from its own points only.
                                    path.Reset();
                                    path.AddPolygon(_ptArray);
                                    path.CloseAllFigures();
                                    // FromArgb keeps the mask color's RGB and replaces its alpha.
                                    // The default 0.5 gives (int)127.5, which is 127.
                                    _gBrush.Color = Color.FromArgb(
                                        (int)(transparency * 255),
                                        _dataMask.FillColor);
                                    _gPen.Color = Color.FromArgb(
                                        (int)(transparency * 255),
                                        _dataMask.BorderColor);
                                    _gPen.Width = _dataMask.BorderThickness;
                                    _graphics.FillPath(_gBrush, path);
                                    _graphics.DrawPath(_gPen, path);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (path != null) 
                {
                    path.Dispose();
                }
            }
        }


        #endregion


        #region IDisposable Implementation

        /// <summary>
        /// Releases nothing; the plot passed to the constructor is not disposed here.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion
    }
}
