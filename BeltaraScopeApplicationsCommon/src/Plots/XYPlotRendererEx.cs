/*
 * Renders an XY plot and can draw every visible series into an off-screen bitmap, then paint that
 * bitmap on each repaint. A data source Updated event calls GenerateBitmap, which draws through
 * DrawPlotImage and DrawPlot_Base into a temporary bitmap and swaps it into plotImage under
 * bitmapLock. DrawPlot then copies the cached image, or draws directly when UseOfflineBitmap is
 * false. When mask highlighting is on, points inside the first data mask are marked and counted,
 * and the count is published through maskHitsEvent. A caller-supplied CancellationTokenSource
 * stops drawing loops early, and observing a cancellation also clears the cached image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Components.Common.Plot;
using System.Diagnostics;
using Beltara.Scope.Applications.Common.Utils;
using System.Threading;
namespace Beltara.Scope.Applications.Common.Plots
{
    /// <summary>
    /// Adds bitmap caching, mask hit highlighting, zero reference lines and on/off legends to
    /// XYPlotRenderer.
    /// </summary>
    public class XYPlotRendererEx : XYPlotRenderer
    {
        /// <summary>
        /// Last completed off-screen rendering; read and replaced only while holding bitmapLock,
        /// and owned by this renderer, which disposes it.
        /// </summary>
        Bitmap plotImage;
        /// <summary>
        /// Set for the whole of GenerateBitmap so DrawPlot can overlay a "Plotting..." box; it is
        /// read without the lock.
        /// </summary>
        bool bitmapUpdateInProgress = false;
        /// <summary>
        /// True paints the cached plotImage in DrawPlot; false draws every series directly on each
        /// repaint.
        /// </summary>
        bool useOfflineBitmap = true;
        /// <summary>
        /// Red 8-unit rectangle with a thin black border, drawn over each point that falls inside
        /// the mask polygon.
        /// </summary>
        private IDataHighlightMark dataMaskSym;
       
        /// <summary>
        /// used for background plot generation exclusive locking
        /// </summary>
        private static object bitmapLock = new object();


        /// <summary>
        /// Public delegate field rather than an event; RaiseMaskHitsEvent invokes it after each
        /// DrawPlot_Base pass.
        /// </summary>
        public EventHandler<PlotStateEventArgs> maskHitsEvent;

        /// <summary>
        /// Centers the "Plotting..." text inside its box; disposed in Dispose.
        /// </summary>
        StringFormat sf = new StringFormat();
        /// <summary>
        /// Null until SetupCancellationTokenSource is called, and IsCancellationRequested reports
        /// false while it is null.
        /// </summary>
        CancellationTokenSource plotUpdationCancellationTokenSource;

        /// <summary>
        /// Sets up the overlay text format and the mask symbol, but does not subscribe to any data
        /// source, so nothing regenerates the bitmap on its own.
        /// </summary>
        public XYPlotRendererEx() : base(Position.MiddleLeft)
        {          
            this.sf.LineAlignment = StringAlignment.Center;
            this.sf.Alignment = StringAlignment.Center;
            this.sf.FormatFlags |= StringFormatFlags.FitBlackBox;
            dataMaskSym = new DataHighlightMark();
            dataMaskSym.Symbol = DataHighlightSymbol.RECTANGLE;
            dataMaskSym.Size = 8.0;
            dataMaskSym.BorderThickness = 0.5;
            dataMaskSym.BorderColor = Color.Black;
            dataMaskSym.FillColor = Color.Red;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one hooks the plot's data source so each
        /// update regenerates the cached bitmap.
        /// </summary>
        public XYPlotRendererEx(IPlot _plot)
            : base(_plot, Position.MiddleLeft)
        {
            if (plot != null && plot.DataSource != null)
            {
                // Removing before adding keeps the handler from being attached twice. Delegates
                // compare equal by target and method, so the new instance removes an existing
                // subscription.
                plot.DataSource.Updated -= new EventHandler(DataSource_Updated);
                plot.DataSource.Updated += new EventHandler(DataSource_Updated);
            }

            this.sf.LineAlignment = StringAlignment.Center;
            this.sf.Alignment = StringAlignment.Center;
            this.sf.FormatFlags |= StringFormatFlags.FitBlackBox;
            dataMaskSym = new DataHighlightMark();
            dataMaskSym.Symbol = DataHighlightSymbol.RECTANGLE;
            dataMaskSym.Size = 8.0;
            dataMaskSym.BorderThickness = 0.5;
            dataMaskSym.BorderColor = Color.Black;
            dataMaskSym.FillColor = Color.Red;
        }

        private bool isHighLightMaskHits = false;

        public bool IsHighLightMaskHits
        {
            get { return isHighLightMaskHits; }
            set { isHighLightMaskHits = value; }
        }

        public bool UseOfflineBitmap
        {
            get { return useOfflineBitmap; }
            set { useOfflineBitmap = value; }
        }

        /// <summary>
        /// Locks so a reader never sees the reference while GenerateBitmap or
        /// IsCancellationRequested is swapping or nulling it. The lock does not cover later use of
        /// the returned bitmap.
        /// </summary>
        public Bitmap PlotImage
        {
            get
            {
                lock (bitmapLock)
                {
                    return plotImage;
                }
            }

            set
            {
                lock (bitmapLock)
                {
                    plotImage = value;
                }
            }
        }

        /// <summary>
        /// Count from the most recent DrawPlot_Base pass; written there and only exposed read-only.
        /// </summary>
        private double maskHitNumber = 0;
        public double MaskHitNumber
        {
            get { return maskHitNumber; }
        }

        /// <summary>
        /// Packs the count and the plot title into a BasePlotInfo and tags the args with
        /// "NumberOfMaskHits". Handlers are called synchronously on the drawing thread.
        /// </summary>
        private void RaiseMaskHitsEvent(double maskHits)
        {
            IPlotInfo plotInfo = new BasePlotInfo();
            plotInfo.MaskHits = maskHits;
            plotInfo.DisplayName = this.plot.Title;
            PlotStateEventArgs eventArgs = new PlotStateEventArgs("NumberOfMaskHits");
            eventArgs.PlotInfo = plotInfo;
            if (maskHitsEvent != null)
            {
                this.maskHitsEvent(this, eventArgs);
            }
        }

        //Check if cancellation is true. 
        //If Cancellation is not true, draw all series on the plot.(Bitmap)
        private void DrawPlotImage(Graphics _graphics)
        {
            // Called only from GenerateBitmap with a graphics object over the temporary bitmap.
            DebugTracer.WriteDebug(this.GetType().Name, "DrawPlotImage", "ENTER");
                          
            try
            {                
              
                if (plot !=null && plot.DataSource != null && IsCancellationRequested() == false)
                {
                    DrawPlot_Base(_graphics);
                   
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, then the null state of the plot, the data
                // source, each series and each RenderInfo is traced to help locate the failing
                // object.
                DebugTracer.WriteError(this.GetType().Name, "DrawPlotImage-\n", ex.ToString());
                if (plot != null)
                {
                    DebugTracer.WriteError(this.GetType().Name, "Plot object is fine", "");
                    if (plot.DataSource != null)
                    {
                        DebugTracer.WriteError(this.GetType().Name, "Plot datasource is fine", "");
                        for (int i = 0; i < plot.DataSource.DataSeriesCount; i++)
                        {

                            IDataSeries ds = plot.DataSource.GetDataSeries(i);
                            if (ds != null)
                            {
                                DebugTracer.WriteError(this.GetType().Name, ds.Name + "dataseries at index " + i.ToString() + "is fine", "");
                                if (ds.RenderInfo != null)
                                {
                                    DebugTracer.WriteError(this.GetType().Name, "RenderInfo object for  " + ds.Name + "dataseries at index " + i.ToString() + "is fine", "");
                                }
                                else
                                {
                                    DebugTracer.WriteError(this.GetType().Name, "RenderInfo object for  " + ds.Name + "dataseries at index " + i.ToString() + "is null", "");
                                }
                            }
                            else
                            {
                                DebugTracer.WriteError(this.GetType().Name, "dataseries at index " + i.ToString() + "is null", "");
                            }


                        }
                    }
                    else
                    {
                        DebugTracer.WriteError(this.GetType().Name, "Plot datasource is null", "");
                    }
                }
                else
                {
                    DebugTracer.WriteError(this.GetType().Name, "Plot object is null", "");
                }
            }
            DebugTracer.WriteDebug(this.GetType().Name, "DrawPlotImage", "EXIT");
        }

        /// <summary>
        /// Draws the whole plot into a fresh bitmap the size of the plot control's client area. The
        /// cached image is replaced only if no cancellation was seen by the end, so a partly drawn
        /// image never becomes PlotImage. It runs synchronously on the caller's thread.
        /// </summary>
        public void GenerateBitmap()
        {
            DebugTracer.WriteDebug(this.GetType().Name, "GenerateBitmap", "ENTER");
          
            // Lets DrawPlot show the "Plotting..." overlay while this call is running.
            bitmapUpdateInProgress = true;


            Bitmap tempBitmap = null;
            Graphics tempGraphics = null;
            bool dispose=false;
            try
            {
                // Assumes PlotControl2D is a Windows Forms Control; the cast throws otherwise, and
                // that exception is caught below.
                tempBitmap = new Bitmap(((System.Windows.Forms.Control)plot.PlotControl2D).ClientRectangle.Width, ((System.Windows.Forms.Control)plot.PlotControl2D).ClientRectangle.Height);
                tempGraphics = Graphics.FromImage(tempBitmap);
                DrawPlotImage(tempGraphics);
               
                //plot generation is succesfull on the temp bitmap.
                //before assigning the temp bitmap as the actual PlotImage, check if there is any cancellation
                //if not cancel bitmap assign it to plot image
                //if yes cancell the temp bitmap and dont assign it to plot image
                if (IsCancellationRequested() == false)
                {
                    // The previous bitmap is disposed and replaced here.
                    lock (bitmapLock)
                    {
                        // The old image is disposed inside the lock so DrawPlot cannot be copying
                        // it at the same moment.
                        if (plotImage != null)
                        {
                            plotImage.Dispose();
                        }
                        plotImage = tempBitmap;
                    }
                    // Here true means the temporary bitmap now belongs to plotImage and must not
                    // be disposed in the finally block.
                    dispose = true;
                }
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().Name, "GenerateBitMap - Exception \n", ex.ToString());
            }
            finally
            {
                //if bitmap was succesfully created and assigend to plotImage,dont dispose the temp bitmap
                //if there is a cancellation or exception situation, temp bitmap will be disposed, here.

               //will be disposed here only when cancelation has occured or  exception occured while plotting
               //that is why the flag dispose is made false.
                if (dispose == false && tempBitmap != null)
                {
                    tempBitmap.Dispose();
                }

                if (tempGraphics != null)
                {
                    tempGraphics.Dispose();
                    tempGraphics = null;
                }

                // Cleared before the repaint request so the next DrawPlot no longer draws the
                // overlay.
                bitmapUpdateInProgress = false;                
               
                // After a cancellation, IsCancellationRequested has already disposed and nulled
                // plotImage, and no repaint is requested.
                if (IsCancellationRequested() == false)
                {
                    plot.Invalidate();
                }
                
            }
            DebugTracer.WriteDebug(this.GetType().Name, "GenerateBitmap", "EXIT");
        }

        /// <summary>
        /// Runs GenerateBitmap on whichever thread raises Updated.
        /// </summary>
        void DataSource_Updated(object sender, EventArgs e)
        {
           GenerateBitmap();
         }

        /// <summary>
        /// Draws green axes through data (0, 0) across the plot area and labels the crossing point.
        /// The label is placed 35 px left of and 3 px below it.
        /// </summary>
        void DrawZeroReferenceLines(Graphics _graphics)
        {
            float x = (float)plot.XAxis.Scale.DataVal2Pixel(0.0);
            float y = (float)plot.YAxis.Scale.DataVal2Pixel(0.0);
            // Skips drawing when zero maps to NaN or infinity, or when the plot area is empty or
            // has a negative edge.
            if (double.IsNaN(x) != true && double.IsNaN(y) != true && double.IsInfinity(x) != true && double.IsInfinity(y) != true
                && plot.PlotArea.IsEmpty == false && plot.PlotArea.Top >= 0 && plot.PlotArea.Bottom >= 0 && plot.PlotArea.Left >= 0 && plot.PlotArea.Right >= 0)
            {
                _graphics.DrawLine(Pens.Green, x, plot.PlotArea.Top, x, plot.PlotArea.Bottom);
                _graphics.DrawLine(Pens.Green, plot.PlotArea.Left, y, plot.PlotArea.Right, y);
                _graphics.DrawString("(0 , 0)", legendFont, Brushes.Green, new PointF(x - 35, y + 3));
            }
        }

        /// <summary>
        /// In cached mode this only copies the bitmap and never walks the data, so repaints stay
        /// cheap while GenerateBitmap runs.
        /// </summary>
        protected override void DrawPlot(Graphics _graphics)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "DrawPlot", "ENTER");
            // The lock keeps the image from being disposed or swapped while it is being copied.
            if (useOfflineBitmap == true)
            {
                            

                lock (bitmapLock)
                {
                    if (plotImage != null)
                    {
                        //Drawing the cached bitmap onto the graphics object
                        _graphics.DrawImageUnscaled(plotImage, ((System.Windows.Forms.Control)plot.PlotControl2D).ClientRectangle);
                    }
                }

                // For example, PlotArea Left 40 and Width 400 give a box left edge of 40 + 200 −
                // 50 = 190, so the 100 px box spans 190–290 and is centered on 240.
                if (bitmapUpdateInProgress == true)
                {
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.CornflowerBlue)))
                    {
                       

                        Rectangle blockRect = new Rectangle(plot.PlotArea.Left + (plot.PlotArea.Width / 2) - 50, plot.PlotArea.Top + (plot.PlotArea.Height / 2) - 10, 100, 20);
                        _graphics.FillRectangle(brush, blockRect);
                        _graphics.DrawRectangle(Pens.Orange, blockRect);
                        _graphics.DrawString("Plotting...", LegendFont,
                            Brushes.White, blockRect, sf);



                    }
                }
            }
            else
            {
                DrawPlot_Base(_graphics);
            }

            // The legend is drawn only for plots whose title contains "on & off", compared in
            // lower case.
            if (this.plot.Renderer2D.ShowLegend && this.plot.Title.ToLower().Contains("on & off"))
            {
                DrawLegends(_graphics);
            }
            DebugTracer.WriteDebug(this.GetType().Name, "DrawPlot", "EXIT");
        }

        /// <summary>
        /// Draws two stacked legend rows in the plot area's top-right corner, each with a
        /// translucent colored square.
        /// </summary>
        protected void DrawLegends(Graphics _graphics)
        {
            using (SolidBrush redBrush = new SolidBrush(Color.FromArgb(175, Color.Yellow)))
            {
                DrawLegend("On Trace", _graphics, redBrush, 12, 10);
            }
            using (SolidBrush redBrush = new SolidBrush(Color.FromArgb(175, Color.Red)))
            {
                DrawLegend("Off Trace", _graphics, redBrush, 30, 28);
            }
        }

        /// <summary>
        /// Draws a 10×10 square 70 px left of the plot area's right edge and the label 10 px to its
        /// right. The offsets 12/10 and 30/28 put the rows 18 px apart.
        /// </summary>
        protected void DrawLegend(string text, Graphics _graphics, SolidBrush brush, int rectOffset, int textOffset)
        {
            RectangleF blockRect = new RectangleF(plot.PlotArea.Right - 70, plot.PlotArea.Top + rectOffset, 10, 10);
            _graphics.FillRectangle(brush, blockRect);
            _graphics.DrawString(text, LegendFont,
                Brushes.White, plot.PlotArea.Right - 60, plot.PlotArea.Top + textOffset);
           
        }

        /// <summary>
        /// Pixel coordinates are truncated to int before the plot area test.
        /// </summary>
        private bool IsVisible(double x,double y)
        {
            return plot.PlotArea.Contains((int)x, (int)y);
        }
        /// <summary>
        /// Draws every shown series and counts mask hits. Checks whether a cancellation was
        /// requested before each series and each point.
        /// </summary>
        protected void DrawPlot_Base(Graphics _graphics)
        {
            int dsCount = plot.DataSource.DataSeriesCount;
            IDataSeries ds = null;
            RectangleF maskBounds = RectangleF.Empty;

            bool highLightMaskHits = false;
            double maskHits = 0;
            
            using (Pen _pen = new Pen(Color.Yellow, 1.0f))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // Only the first mask ID in the manager is used. Without highlighting enabled,
                    // or without any mask, dataMask stays null and the plain drawing paths are
                    // used.
                    IDataMask dataMask = (IsHighLightMaskHits == true && plot.DataMaskManager.DataMaskIDList != null && plot.DataMaskManager.DataMaskIDList.Length > 0) ?
                        plot.DataMaskManager.GetDataMask(plot.DataMaskManager.DataMaskIDList[0]) : null;

                    if (dataMask != null)
                    {
                        IDataCoordinate[] maskPoints = dataMask.DataMaskDataCoordinates;
                        if (maskPoints != null && maskPoints.Length > 0)
                        {
                            PointF[] points = new PointF[maskPoints.Length];
                            for (int pointIndex = 0; pointIndex < points.Length; pointIndex++)
                            {
                                IDataCoordinate coordinate = maskPoints[pointIndex];
                                // Mask vertices are converted from data units to pixels so they
                                // match the plotted points.
                                points[pointIndex] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(coordinate.X),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(coordinate.Y));
                            }

                            path.AddPolygon(points);
                            path.CloseFigure();
                            // The bounding rectangle is a quick pre-test before the exact
                            // path.IsVisible check for each point.
                            maskBounds = path.GetBounds();
                            highLightMaskHits = true;
                        }
                    }

                    for (int dataSeriesIndex = 0; dataSeriesIndex < dsCount && !IsCancellationRequested(); dataSeriesIndex++)
                    {
                       

                        ds = plot.DataSource.GetDataSeries(dataSeriesIndex);
                        // Series that are null, have no RenderInfo, or have ShowSeries false are
                        // skipped.
                        if (ds != null && ds.RenderInfo != null && ds.RenderInfo.ShowSeries == true)
                        {
                            if (ds.RenderInfo != null)
                            {
                                _pen.Color = ds.RenderInfo.Color;
                                _pen.Width = ds.RenderInfo.LineWidth;
                            }
                            else
                            {
                                _pen.Color = this.GetColor(dataSeriesIndex);
                                _pen.Width = 1.0f;
                            }

                            if (this.plotStyle == XYPlotStyle.Lines)
                            {
                                if (ds.XAxisData != null)
                                {
                                    if (highLightMaskHits == true)
                                    {
                                        // Each masked series overwrites maskHits, so the reported
                                        // count is that of the last series drawn with the mask.
                                        maskHits = DrawXYLineWithMask(_graphics, ds, _pen, ds.XAxisData.Length, ref maskBounds, path);
                                    }
                                    else
                                    {
                                        DrawXYLine(_graphics, ds, _pen, ds.XAxisData.Length);
                                    }
                                }
                            }
                            else
                            {
                                if (ds.XAxisData != null)
                                {
                                    if (highLightMaskHits == true)
                                    {
                                        maskHits = DrawXYDotWithMask(_graphics, ds, ds.XAxisData.Length, ref maskBounds, path);
                                    }
                                    else
                                    {
                                        DrawXYDot(_graphics, ds, ds.XAxisData.Length);
                                    }
                                }
                            }
                        }
                    }

                    // The event is raised after every pass, with 0 when there is no mask or no
                    // series.
                    maskHitNumber = maskHits;
                    RaiseMaskHitsEvent(maskHits);

                }
            }
        }

        /// <summary>
        /// Both values must pass the plot library's validity test before a marker is drawn or a
        /// line is connected.
        /// </summary>
        bool AreValidDoubles(double x, double y)
        {
            return Zalrotor.Components.Common.Plot.Utils.IsValidDouble(x) && Zalrotor.Components.Common.Plot.Utils.IsValidDouble(y);
        }
        /*
          Draw dots when plot style is not connected and highlight the points that hit the mask.
         */
        int DrawXYDotWithMask(Graphics _graphics, IDataSeries series, int LenLimit, ref RectangleF pathBounds, GraphicsPath path)
        {
            // Returns how many visible, valid points fall inside the mask polygon. YAxisData must
            // be at least as long as LenLimit, since it is indexed with the same counter.
            double _x = double.NaN;
            double _y = double.NaN;

            int hitCount = 0;
            if (series.XAxisData == null || series.YAxisData == null)
            {
                return hitCount;
            }
            for (int i = 0; i < LenLimit && IsCancellationRequested() == false; ++i)
            {
                _x = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[i]);
                _y = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[i]);

                // Each point inside the plot area gets a dot in the series color; the mask symbol
                // is drawn on top only for hits.
                if (IsVisible(_x, _y))
                {
                    dataPointMark.FillColor = series.RenderInfo.Color;
                    dataPointMark.BorderColor = series.RenderInfo.Color;

                    DrawDataHighlightSymbol(_graphics, dataPointMark, (float)_x, (float)_y);

                    if (AreValidDoubles(_x, _y))
                    {


                        if (series.RenderInfo.ShowDataMarks && series.RenderInfo.IsDataMarkIndex(i))
                        {
                            DrawDataMarker(_graphics, series, (float)_x, (float)_y);
                        }

                        //Added for mask hit.
                        if ((pathBounds.Left <= (float)_x && pathBounds.Right >= (float)_x) && (pathBounds.Bottom >= (float)_y && pathBounds.Top <= (float)_y))
                        {
                            // A point inside the bounding box can still lie outside a
                            // non-rectangular polygon, so the exact test is needed.
                            if (path.IsVisible((float)_x, (float)_y))
                            {
                                DrawDataHighlightSymbol(_graphics, dataMaskSym, (float)_x, (float)_y);
                                hitCount++;
                            }
                        }
                    }
                }
            }

            return hitCount;
        }



         /*
           Draw dots when plot style is not connected.
          */

        void DrawXYDot(Graphics _graphics, IDataSeries series, int LenLimit)
        {
            // Draws one dot per visible point, plus a data marker at indexes the series flags for
            // marking.
            double _x = double.NaN;
            double _y = double.NaN;
           
            if (series.XAxisData == null || series.YAxisData == null)
            {

                return;
            }
            for (int i = 0; i < LenLimit && IsCancellationRequested()==false; ++i)
            {
                _x = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[i]);
                _y = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[i]);

                if (IsVisible(_x, _y))
                {
                    dataPointMark.FillColor = series.RenderInfo.Color;
                    dataPointMark.BorderColor = series.RenderInfo.Color;

                    DrawDataHighlightSymbol(_graphics, dataPointMark, (float)_x, (float)_y);

                    if (series.RenderInfo.ShowDataMarks && series.RenderInfo.IsDataMarkIndex(i) && AreValidDoubles(_x,_y))
                    {
                        DrawDataMarker(_graphics, series, (float)_x, (float)_y);
                    }
                }
            }
        }

       
        /*
            Draw lines when plot style is connected and highlight the points that hit the mask.
        */
        int DrawXYLineWithMask(Graphics _graphics, IDataSeries series, Pen pathPen, int LenLimit, ref RectangleF pathBounds, GraphicsPath path)
        {
            // Walks consecutive point pairs so each pixel conversion is computed once. Draws
            // segments that touch the plot area, and counts a hit for each left endpoint inside
            // the mask.
            double x0 = double.NaN;
            double y0 = double.NaN;
            double x1 = double.NaN;
            double y1 = double.NaN;
            int hitCount = 0;

            // Returns before index 0 is read when either array is empty.
            if (series.XAxisData == null || series.YAxisData == null || series.XAxisData.Length == 0 || series.YAxisData.Length == 0)
            {
                return hitCount;
            }
            // An empty series returns above, so index 0 exists here.
            x1 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[0]);
            y1 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[0]);

            // For example, 4 points give LenLimit 3, so i runs 0..2 and draws segments 0–1, 1–2
            // and 2–3. The loop ends with i = 3, pointing at the last point.
            LenLimit -= 1;

               
            int i = 0;
            for (; i < LenLimit && IsCancellationRequested() == false; ++i)
            {
                x0 = x1;
                y0 = y1;

                x1 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[i + 1]);
                y1 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[i + 1]);


                // A NaN or infinite point breaks the line: no segment is drawn into or out of it.
                if (AreValidDoubles(x0, y0))
                {
                    if (AreValidDoubles(x1, y1))
                    {
                        if (IsVisible(x0, y0) || IsVisible(x1, y1))
                        {
                            _graphics.DrawLine(pathPen, (float)x0, (float)y0, (float)x1, (float)y1);
                        }
                    }

                    // Only x0 is tested here, so the final point is never counted as a mask hit.
                    if (IsVisible(x0, y0))
                    {
                        if (series.RenderInfo.ShowDataMarks && series.RenderInfo.IsDataMarkIndex(i))
                        {
                            DrawDataMarker(_graphics, series, (float)x0, (float)y0);
                        }

                        //1. Check if the x0,y0 point is within the bounds of the mask rectangle.
                        //2. check if the x0,y0 is actually a part of the original path.

                        if ((pathBounds.Left <= (float)x0 && pathBounds.Right >= (float)x0) && (pathBounds.Bottom >= (float)y0 && pathBounds.Top <= (float)y0))
                        {
                            if (path.IsVisible((float)x0, (float)y0))
                            {
                                DrawDataHighlightSymbol(_graphics, dataMaskSym, (float)x0, (float)y0);
                                hitCount++;
                            }
                        }
                    }
                }
            }

            // The last point has no following segment, so its marker is handled after the loop
            // using i, which equals the last index.
            if (series.RenderInfo.IsDataMarkIndex(i) && AreValidDoubles(x1, y1) && IsVisible(x1, y1))
            {
                DrawDataMarker(_graphics, series, (float)x1, (float)y1);
            }


            return hitCount;
        }

        /*
           If the plot style is set to connected, draw lines
       */
        void DrawXYLine(Graphics _graphics, IDataSeries series, Pen pathPen, int LenLimit)
        {
            // Same pairwise walk as DrawXYLineWithMask, without the mask test or hit count.
            double x0 = double.NaN;
            double y0 = double.NaN;
            double x1 = double.NaN;
            double y1 = double.NaN;
            if (series.XAxisData == null || series.YAxisData == null || series.XAxisData.Length == 0 || series.YAxisData.Length == 0)
            {
                return;
            }

            x1 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[0]);
            y1 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[0]);

            // Segment count is one less than the point count; a single point draws no segment.
            LenLimit -= 1;


            int i = 0;
            for (; i < LenLimit && IsCancellationRequested() == false; ++i)
            {
                x0 = x1;
                y0 = y1;

                x1 = (float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[i + 1]);
                y1 = (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[i + 1]);


                if (AreValidDoubles(x0, y0))
                {
                    if (AreValidDoubles(x1, y1))
                    {
                        if (IsVisible(x0, y0) || IsVisible(x1, y1))
                        {
                            _graphics.DrawLine(pathPen, (float)x0, (float)y0, (float)x1, (float)y1);
                        }
                    }


                    if (series.RenderInfo.ShowDataMarks && series.RenderInfo.IsDataMarkIndex(i) && IsVisible(x0, y0))
                    {
                        DrawDataMarker(_graphics, series, (float)x0, (float)y0);
                    }
                }
            }


            // Marks the final point, which the loop only reaches as x1.
            if (series.RenderInfo.IsDataMarkIndex(i) && AreValidDoubles(x1, y1) && IsVisible(x1, y1))
            {
                DrawDataMarker(_graphics, series, (float)x1, (float)y1);
            }
        }

        /// <summary>
        /// Zero reference lines are drawn after the base renderer, so they sit on top. Any
        /// exception is logged and swallowed, so a failed repaint leaves the previous frame.
        /// </summary>
        public override void Invalidate(Graphics _graphics)
        {
             try
             {
                 if(plot!=null && plot.DataSource !=null)
                 {
                     base.Invalidate(_graphics);                      
                     DrawZeroReferenceLines(_graphics);
                 }                                    
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().Name, "Exception in Invalidate()-\n", ex.ToString());
            }
        }

        /// <summary>
        /// Unhooks Updated so the data source no longer calls GenerateBitmap, then frees the cached
        /// image and the string format.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (plot != null && plot.DataSource != null)
            {
                plot.DataSource.Updated -= new EventHandler(DataSource_Updated); 
            }

            if (PlotImage != null)
            {
                // Goes through the locked property, so disposal does not overlap a swap in
                // GenerateBitmap.
                PlotImage.Dispose();
                PlotImage = null;
            }

            if (this.sf != null)
            {
                sf.Dispose();
                sf = null;
            }
        }

        /// <summary>
        /// Shares the caller's token source; cancelling it stops drawing loops and clears the
        /// cached image on the next check.
        /// </summary>
        public void SetupCancellationTokenSource(CancellationTokenSource plotUpdationCancellationTokenSource)
        {
            this.plotUpdationCancellationTokenSource = plotUpdationCancellationTokenSource;
        }
        /// <summary>
        /// Has a side effect: when cancellation is seen, it disposes and nulls plotImage under the
        /// lock, so DrawPlot paints no cached image until a later uncancelled GenerateBitmap.
        /// </summary>
        private bool IsCancellationRequested()
        {
            if (plotUpdationCancellationTokenSource != null)
            {
                if (plotUpdationCancellationTokenSource.IsCancellationRequested)
                {
                    lock (bitmapLock)
                    {
                        if (plotImage != null)
                        {
                            plotImage.Dispose();
                            plotImage = null;
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
    }
}
