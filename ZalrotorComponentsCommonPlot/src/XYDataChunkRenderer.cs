/*
 * Draws XY series in reduced form. The first series of the data source is split into fixed-size
 * index chunks, and for each chunk the first, last, lowest-Y and highest-Y indices are recorded; a
 * polyline is then drawn through those points instead of every sample. InitPlot hooks the X axis
 * Updated event, and on each update UpdateChunkData compares the plot area size and zoom with
 * cached values; only on a change does InitPlotData recompute the chunk size and rebuild
 * minMaxData. DrawPlot reuses that one chunk list for every visible series, taking two points per
 * chunk above 2000 samples per chunk and four otherwise.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    public class XYDataChunkRenderer : XYPlotRenderer
    {
        #region properties
        /// <summary>
        /// Return true if each chunk should show only max and min points
        /// Return false if each chunk should print rectangle 
        /// </summary>
        protected bool useOnlyMinMaxPoints = false;
        /// <summary>
        /// Built from the first series only; DrawPlot reads these same index positions from the
        /// arrays of every series it draws.
        /// </summary>
        protected List<DataChunk> minMaxData = new List<DataChunk>();

        /// <summary>
        /// Size.Empty marks that no size has been cached yet, so the first UpdateChunkData call
        /// always reports a change.
        /// </summary>
        protected Size curPlotAreaSize = Size.Empty;
        protected double curXZoom = 1;
        /// <summary>
        /// Cached in InitPlotData and compared with the live scale zoom in UpdateChunkData to
        /// detect a zoom change.
        /// </summary>
        protected double zoomValue = 1; // for normal zooming zoomValue will be 1 but for 
        // two finger zoom (on ipod or ipad) the zoomValue will be the magnitude of zoom
        #endregion

        #region ctor
        public XYDataChunkRenderer(Position _titlePosition = Position.TopCenter)
            : base(_titlePosition)
        {
            Init();
        }

        public XYDataChunkRenderer(IPlot _plot, Position _titlePosition = Position.TopCenter)
            : base(_plot, _titlePosition)
        {
            Init();
        }
        #endregion

        #region IPlotRenderer  Members
        /// <summary>
        /// Chunks are rebuilt here unconditionally: the result of UpdateChunkData is ignored, and
        /// the call serves only to cache the current plot area size.
        /// </summary>
        public override void InitPlot(IPlot _plot)
        {
            base.InitPlot(_plot);
            if (plot != null)
            {
                if (plot.XAxis != null)
                {
                    // Removing before adding keeps repeated InitPlot calls from registering
                    // OnAxisUpdate twice; the remove works with a new delegate because delegates
                    // compare equal by target and method.
                    plot.XAxis.Updated -= new EventHandler(OnAxisUpdate);
                    plot.XAxis.Updated += new EventHandler(OnAxisUpdate);
                }
                UpdateChunkData();
                InitPlotData(plot.DataSource.GetDataSeries(0));
            }  
        }
        /// <summary>
        /// Rebuilds only when the plot area size or zoom has changed since the last check, so plain
        /// axis updates reuse the existing chunks.
        /// </summary>
        protected virtual void OnAxisUpdate(object sender, EventArgs e)
        {
            if (UpdateChunkData())
            {
                InitPlotData(plot.DataSource.GetDataSeries(0));
            }
        }
        #endregion

        #region Implementation remove and accor

        protected virtual void InitPlotData(IDataSeries series)
        {
            // Only the plot and X axis are checked; series and its XAxisData are read directly
            // below, so both must be non-null here.
            if (plot == null ||  plot.XAxis == null )
            {
                return;
            }
            zoomValue = plot.XAxis.Scale.ZoomValue;
            // Samples per chunk equal the series length divided by the zoom-adjusted pixel width,
            // with both divisor and result kept at least 1. Example: 100000 samples, width 500,
            // zoom 1 gives 200 per chunk (500 chunks); zoom 4 gives (int)(500/4)=125, so 800 per
            // chunk; 300 samples on width 500 gives 0, raised to 1.
            int rangeSize = Math.Max(series.XAxisData.Length / Math.Max((int)((double)plot.PlotArea.Width/ zoomValue), 1), 1);
            // Example: 2,000,000 samples on width 500 gives 4000 per chunk, so only min and max
            // are drawn.
            useOnlyMinMaxPoints = rangeSize > 2000;
            BuildRangeList(series, rangeSize, ref minMaxData);
        }
        
        protected virtual bool UpdateChunkData()
        {
            bool needUpdate = false;
            // Returns false without caching the size when either axis is missing.
            if (plot.XAxis == null || plot.YAxis == null)
            {
                return needUpdate;
            }
            // A change is reported on a new plot area size, on the first call, or when the scale
            // zoom differs from the value cached at the last rebuild.
            needUpdate = curPlotAreaSize != plot.PlotArea.Size 
                || curPlotAreaSize == Size.Empty ||  !(zoomValue == plot.XAxis.Scale.ZoomValue);
            
            curPlotAreaSize = plot.PlotArea.Size;
            return needUpdate;
        }

        /// <summary>
        /// Indices are normalized before scanning: a reversed pair is swapped and both are clamped
        /// into 0..Length-1. Returns null when the series or either data array is null. An empty
        /// array clamps both indices to -1.
        /// </summary>
        protected DataChunk GetDataRange(IDataSeries series, int rangeStartIndex, int rangeEndIndex)
        {
            if (series == null || series.XAxisData == null || series.YAxisData == null)
            {
                return null;
            }
            if (rangeEndIndex < rangeStartIndex)
            {
                int tmp;
                tmp = rangeStartIndex;
                rangeStartIndex = rangeEndIndex;
                rangeEndIndex = tmp;
            }
            if (rangeStartIndex < 0)
            {
                rangeStartIndex = 0;
            }
            if (rangeEndIndex < 0)
            {
                rangeEndIndex = 0;
            }
            if (rangeStartIndex >= series.XAxisData.Length)
            {
                rangeStartIndex = series.XAxisData.Length - 1;
            }
            if (rangeEndIndex >= series.XAxisData.Length)
            {
                rangeEndIndex = series.XAxisData.Length - 1;
            }
            DataChunk dr = new DataChunk();
            dr.FirstIndex = rangeStartIndex;
            dr.MaxIndex = rangeStartIndex;
            dr.MinIndex = rangeStartIndex;
            dr.LastIndex = rangeEndIndex;
            // The scan stops before rangeEndIndex, so the sample at LastIndex is never a Min or
            // Max candidate; for indices 0..199 it checks 0..198.
            for (int i = rangeStartIndex; i < rangeEndIndex; i++)
            {
                if (series.YAxisData[i] < series.YAxisData[dr.MinIndex])
                {
                    dr.MinIndex = i;
                }
                if (series.YAxisData[i] > series.YAxisData[dr.MaxIndex])
                {
                    dr.MaxIndex = i;
                }
            }
            return dr;
        }
        
        protected virtual void BuildRangeList(IDataSeries series, int _rangeSize, ref List<DataChunk> dataRangeList)
        {
            // A new list is assigned through ref, so the caller's field is replaced rather than
            // cleared in place.
            dataRangeList = new List<DataChunk>();
            if (_rangeSize <= 0)
            {
                _rangeSize = 1;
            }
            // Integer division drops the trailing remainder: 1050 samples with 200 per chunk gives
            // 5 chunks covering indices 0..999, and samples 1000..1049 are left out.
            int numRanges = series.XAxisData.Length / _rangeSize;
            for (int ii = 0; ii < numRanges; ii++)
            {
                int rILow = ii * _rangeSize;
                // Both bounds are inclusive, so chunk ii spans exactly _rangeSize indices.
                int rIHigh = rILow + _rangeSize - 1;
                DataChunk r = GetDataRange(series, rILow, rIHigh);
                if (r != null)
                {
                    dataRangeList.Add(r);
                }
            }
        }
        
        /// <summary>
        /// Renders the plot into a new bitmap the size of the plot bounding box; the Graphics is
        /// disposed here, while the returned bitmap belongs to the caller.
        /// </summary>
        protected virtual Bitmap CreateOfflineBitmap()
        {
            Bitmap bitmap;
            Graphics graphics;
            Rectangle bbox = plot.BoundingBox;
            bitmap = new Bitmap(bbox.Width, plot.BoundingBox.Height);
            graphics = Graphics.FromImage(bitmap);
           try
            {
                DrawPlot(graphics);
            }
            finally
            {  
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            return bitmap;
        }

        protected override void DrawPlot(Graphics _graphics)
        {
            if (_graphics == null)
            {
                return;
            }
            int numSeries = plot.DataSource.DataSeriesCount;

            IDataSeries series = null;
            // One pen is reused for all series and disposed when drawing ends; its color and width
            // are reset per series.
            using (Pen pen = new Pen(Color.Yellow, 1.0f))
            {
                for(int seriesCounter = 0; seriesCounter < numSeries ; seriesCounter++)
                {
                    series = plot.DataSource.GetDataSeries(seriesCounter);
                    if (series == null || series.RenderInfo == null || !series.RenderInfo.ShowSeries)
                    {
                        continue;
                    }
                    if (series.RenderInfo != null)
                    {
                        pen.Color = series.RenderInfo.Color;
                        pen.Width = series.RenderInfo.LineWidth;
                    }
                    else
                    {
                        pen.Color = GetColor(seriesCounter);
                        pen.Width = 1;
                    }
                    if (minMaxData != null && minMaxData.Count > 0)
                    {
                        PointF[] ptf = null;
                        int counter; 
                        if (useOnlyMinMaxPoints)
                        {
                            // Sorting the two indices keeps each chunk's points in sample order,
                            // so the line never runs backward in X. With MinIndex 150 and MaxIndex
                            // 40, the max at 40 is drawn before the min at 150.
                            ptf = new PointF[2 * minMaxData.Count];
                            counter = 0;
                            int[] indexArray = new int[2];
                            foreach (DataChunk dr in minMaxData)
                            {
                                indexArray[0] = dr.MinIndex;
                                indexArray[1] = dr.MaxIndex;
                                Array.Sort(indexArray);
                                // More than 2 pairs of points might have the same x-axis values. if we used
                                // only pair of min/max points the changes could have been missed,
                                // so we will show more points with some kind of rectangle
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[0]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[0]]));
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[1]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[1]]));
                            }
                        }
                        else
                        {
                            // Four sorted points per chunk trace the chunk's outline; when indices
                            // coincide, such as FirstIndex equal to MinIndex, the same point
                            // appears twice and adds a zero-length segment.
                            ptf = new PointF[4 * minMaxData.Count];
                            counter = 0;
                            int[] indexArray = new int[4];
                            foreach (DataChunk dr in minMaxData)
                            {
                                indexArray[0] = dr.FirstIndex;
                                indexArray[1] = dr.MinIndex;
                                indexArray[2] = dr.MaxIndex;
                                indexArray[3] = dr.LastIndex;
                                Array.Sort(indexArray);
                                // More than 4 pairs points might have the same x-axis values. if we used
                                // only 4 points, we may miss a lot of changes on the waveform - so we will show
                                // the waveform as rectangle. it is okay for performance - it still significantly 
                                // better than drawing the whole waveform
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[0]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[0]]));
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[1]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[1]]));  
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[2]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[2]]));
                                ptf[counter++] = new PointF((float)plot.XAxis.Scale.DataVal2Pixel(series.XAxisData[indexArray[3]]),
                                    (float)plot.YAxis.Scale.DataVal2Pixel(series.YAxisData[indexArray[3]]));                    
                            }
                        }
                        // Consecutive chunks are joined into one continuous polyline. The Count >
                        // 0 check guarantees at least two points, which DrawLines requires.
                        _graphics.DrawLines(pen, ptf);
                    }
                }
            }
        }
        #endregion
    }
}
