#region NameSpaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower;
using Zalrotor.Components.Common.Plot;

#endregion

namespace Beltara.Scope.Applications.Common.Plots
{
    /// <summary>
    /// Keeps the plots that the user added (one IPlotInfo per measurement and plot display name)
    /// and builds a plot-library plot from a plot info whenever the measurement's data for it is
    /// updated. Every change is reported through PlotStateChanged; the plot form shows the plot
    /// that comes with the "Update Plots" and "Show Plot" events.
    /// </summary>
    public class BasePlotManager : IPlotManager
    {
        #region Private Members

        private const string CLASS_NAME = "BasePlotManager";

        /// <summary>
        /// Plot infos in the order the plots were added.
        /// </summary>
        private List<IPlotInfo> mPlotInfoList = new List<IPlotInfo>();

        /// <summary>
        /// Latest plot built for each plot title.
        /// </summary>
        private Dictionary<string, IPlot> mPlots = new Dictionary<string, IPlot>();

        private CancellationTokenSource mPlotUpdationCancellationTokenSource = new CancellationTokenSource();

        private readonly object mLock = new object();

        #endregion

        #region Events

        /// <summary>
        /// Notifies the application that one of the plots has changed
        /// </summary>
        public event EventHandler<PlotStateEventArgs> PlotStateChanged;

        #endregion

        #region Constructor

        public BasePlotManager()
        {
        }

        #endregion

        #region IPlotManager Members

        /// <summary>
        /// Adds the plot of a measurement and plots the measurement's current data for it.
        /// </summary>
        public bool AddPlot(string measName, PlotType plotType, string displayName)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "AddPlot", "ENTRY " + measName + " / " + displayName);

            IMeasurement measurement = GetMeasurement(measName);
            if (measurement == null || string.IsNullOrEmpty(displayName))
            {
                return false;
            }

            IPlotInfo plotInfo = FindPlotInfo(measName, displayName);
            if (plotInfo != null)
            {
                // An added plot is only brought to front again.
                IPlot plot = GetPlot(plotInfo.PlotTitle);
                if (plot != null)
                {
                    RaisePlotStateChanged(PlotStateEventArgs.SHOW_PLOT, plotInfo, plot);
                }
                return true;
            }

            // Multi-graph, so a measurement can put several named traces on one plot.
            plotInfo = new BaseMultiGraphPlotInfo(plotType, displayName);
            plotInfo.MeasName = measName;
            plotInfo.PlotTitle = measName + " : " + displayName;
            List<SourceName> sourceNames = new List<SourceName>();
            if (measurement.SelectedSources != null)
            {
                foreach (SourceChannel source in measurement.SelectedSources)
                {
                    sourceNames.Add(source.SourceName);
                }
            }
            plotInfo.SourceNames = sourceNames;

            measurement.AddPlotInfo(plotInfo);
            lock (mLock)
            {
                mPlotInfoList.Add(plotInfo);
            }
            RaisePlotStateChanged(PlotStateEventArgs.ADD_PLOT, plotInfo, null);

            // The measurement fills the plot info from its latest results and reports it back
            // through UpdatePlots; without results it plots nothing yet. A plot window closed earlier
            // cancelled the updates of its run; the added plot is drawn anew.
            SetupPlotUpdationCancellationTokenSource();
            measurement.RunPlots(plotInfo);

            DebugTracer.WriteDebug(CLASS_NAME, "AddPlot", "EXIT");
            return true;
        }

        /// <summary>
        /// Removes the plot of a measurement. The plot is found by measurement name and display
        /// name.
        /// </summary>
        public bool RemovePlot(string measName, PlotType plotType, string displayName)
        {
            return RemovePlot(ClearType.Remove, measName, plotType, displayName);
        }

        /// <summary>
        /// Removes the plot (ClearType.Remove) or only clears its display (other types).
        /// </summary>
        public bool RemovePlot(ClearType clearType, string measName, PlotType plotType, string displayName)
        {
            IPlotInfo plotInfo = FindPlotInfo(measName, displayName);
            if (plotInfo == null)
            {
                return false;
            }

            if (clearType == ClearType.Remove)
            {
                lock (mLock)
                {
                    mPlotInfoList.Remove(plotInfo);
                    mPlots.Remove(plotInfo.PlotTitle);
                }
                IMeasurement measurement = GetMeasurement(measName);
                if (measurement != null)
                {
                    measurement.RemovePlotInfo(plotInfo);
                }
                RaisePlotStateChanged(PlotStateEventArgs.REMOVE_PLOT, plotInfo, null);
            }
            else
            {
                lock (mLock)
                {
                    mPlots.Remove(plotInfo.PlotTitle);
                }
                RaisePlotStateChanged(PlotStateEventArgs.CLEAR_PLOT, plotInfo, null);
            }
            return true;
        }

        /// <summary>
        /// Removes all plots (ClearType.Remove) or only clears their display (other types).
        /// </summary>
        public bool RemoveAllPlots(ClearType clearType)
        {
            List<IPlotInfo> plotInfos;
            lock (mLock)
            {
                plotInfos = new List<IPlotInfo>(mPlotInfoList);
                mPlots.Clear();
                if (clearType == ClearType.Remove)
                {
                    mPlotInfoList.Clear();
                }
            }

            if (clearType == ClearType.Remove)
            {
                foreach (IPlotInfo plotInfo in plotInfos)
                {
                    IMeasurement measurement = GetMeasurement(plotInfo.MeasName);
                    if (measurement != null)
                    {
                        measurement.RemovePlotInfo(plotInfo);
                    }
                }
                RaisePlotStateChanged(PlotStateEventArgs.REMOVEALL_PLOTS, null, null);
            }
            else
            {
                RaisePlotStateChanged(PlotStateEventArgs.CLEARALL_PLOTS, null, null);
            }
            return true;
        }

        /// <summary>
        /// Builds the plot for plot info that a measurement has filled with new data and reports
        /// it with "Update Plots". Plot infos of plots that were not added are ignored.
        /// </summary>
        public bool UpdatePlots(IPlotInfo plotInfo)
        {
            if (plotInfo == null || mPlotUpdationCancellationTokenSource.IsCancellationRequested)
            {
                return false;
            }

            IPlotInfo addedPlotInfo = FindPlotInfo(plotInfo.MeasName, plotInfo.DisplayName);
            if (addedPlotInfo == null)
            {
                return false;
            }
            // A measurement may report its own plot info (e.g. a shared overlay); the added plot
            // then takes its title, so that removing the plot finds the shown one.
            if (string.IsNullOrEmpty(plotInfo.PlotTitle))
            {
                plotInfo.PlotTitle = addedPlotInfo.PlotTitle;
            }
            else if (addedPlotInfo != plotInfo && addedPlotInfo.PlotTitle != plotInfo.PlotTitle)
            {
                lock (mLock)
                {
                    mPlots.Remove(addedPlotInfo.PlotTitle);
                }
                addedPlotInfo.PlotTitle = plotInfo.PlotTitle;
            }

            IPlot plot = SetupPlotComponent(plotInfo, false);
            if (plot == null)
            {
                return false;
            }

            lock (mLock)
            {
                mPlots[plotInfo.PlotTitle] = plot;
            }
            RaisePlotStateChanged(PlotStateEventArgs.UPDATE_PLOTS, plotInfo, plot);
            return true;
        }

        /// <summary>
        /// Starts a new cancellation scope for plot updates.
        /// </summary>
        public void SetupPlotUpdationCancellationTokenSource()
        {
            mPlotUpdationCancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Stops plot updates until SetupPlotUpdationCancellationTokenSource is called.
        /// </summary>
        public void CancelPlotUpdation()
        {
            mPlotUpdationCancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Number of added plots.
        /// </summary>
        public int PlotCount
        {
            get
            {
                lock (mLock)
                {
                    return mPlotInfoList.Count;
                }
            }
        }

        /// <summary>
        /// Shows the given plot, or every plot that has data.
        /// </summary>
        public bool ShowPlots(IPlot currentPlot = null)
        {
            bool isShowing = false;
            foreach (IPlotInfo plotInfo in GetPlotInfos())
            {
                IPlot plot = GetPlot(plotInfo.PlotTitle);
                if (plot != null && (currentPlot == null || currentPlot == plot))
                {
                    RaisePlotStateChanged(PlotStateEventArgs.SHOW_PLOT, plotInfo, plot);
                    isShowing = true;
                }
            }
            return isShowing;
        }

        /// <summary>
        /// Shows the plots when isShowPlots is set.
        /// </summary>
        public bool ShowPlots(bool isShowPlots, IPlot selectedPlot = null)
        {
            return isShowPlots && ShowPlots(selectedPlot);
        }

        /// <summary>
        /// Checks whether the plot of this measurement and display name was added.
        /// </summary>
        public bool IsPlotAdded(string measName, PlotType plotType, string displayName)
        {
            return FindPlotInfo(measName, displayName) != null;
        }

        /// <summary>
        /// Tells whether any added plot has data to show.
        /// </summary>
        public bool IsPlotsDataAvailable()
        {
            lock (mLock)
            {
                return mPlots.Count > 0;
            }
        }

        /// <summary>
        /// Titles of the plots that have data.
        /// </summary>
        public IList<string> GetPlotTitleList()
        {
            List<string> titles = new List<string>();
            foreach (IPlotInfo plotInfo in GetPlotInfos())
            {
                if (GetPlot(plotInfo.PlotTitle) != null)
                {
                    titles.Add(plotInfo.PlotTitle);
                }
            }
            return titles;
        }

        /// <summary>
        /// Builds a plot from the plot info through the plot library's PlotFactory: a bar graph,
        /// a histogram or an X-Y plot with one data series per graph, the mask when it is enabled,
        /// and logarithmic scales when the plot scale says so. The X-Y renderer draws its series on
        /// each paint, since nothing here builds its offline bitmap.
        /// </summary>
        public IPlot SetupPlotComponent(IPlotInfo plotInfo, bool isUtilityPlot)
        {
            if (plotInfo == null)
            {
                return null;
            }

            IPlot plot = null;
            try
            {
                IPlotDataSource dataSource = (plotInfo.PlotType == PlotType.BarGraph) ? new BarGraphDataSource() : new PlotDataSource();
                IMultiGraphPlotInfo multiGraphPlotInfo = plotInfo as IMultiGraphPlotInfo;
                if (multiGraphPlotInfo != null && multiGraphPlotInfo.GraphDataCount > 0)
                {
                    foreach (string graphName in multiGraphPlotInfo.GraphDataNames)
                    {
                        IGraphData graphData = multiGraphPlotInfo[graphName];
                        AddDataSeries(dataSource, plotInfo.PlotType, graphData.XAxis, graphData.YAxis, graphData.GraphColor, graphName);
                    }
                }
                else
                {
                    AddDataSeries(dataSource, plotInfo.PlotType, plotInfo.X_Axis, plotInfo.Y_Axis, plotInfo.GraphColor, plotInfo.DisplayName);
                }

                bool isLog = (plotInfo.Plot_Scale != null) && plotInfo.Plot_Scale.ToLower().Contains("log");
                ScaleType scaleType = isLog ? ScaleType.Logarithmic : ScaleType.Linear;

                if (plotInfo.PlotType == PlotType.BarGraph)
                {
                    plot = PlotFactory.CreateBarGraphPlot(dataSource);
                    plot.Renderer2D = new BarGraphRendererEx();
                }
                else
                {
                    plot = PlotFactory.CreatePlot(
                        dataSource,
                        new XYPlotRendererEx { UseOfflineBitmap = false },
                        null,
                        new AxisRendererEx(),
                        new AxisRendererEx(),
                        plotInfo.PlotTitle,
                        plotInfo.X_Units,
                        plotInfo.Y_Units,
                        string.Empty,
                        plotInfo.X_Label,
                        plotInfo.Y_Label,
                        string.Empty,
                        scaleType,
                        scaleType,
                        ScaleType.Linear);

                    if (plotInfo.PlotType == PlotType.Histogram)
                    {
                        plot.Renderer2D = new HistogramPlotRendererEx(plot);
                    }
                    else if (isLog)
                    {
                        plot.XAxis.Scale = new LogarithmicScaleEx();
                        plot.YAxis.Scale = new LogarithmicScaleEx();
                    }
                }

                plot.Title = plotInfo.PlotTitle;
                plot.XAxis.Label = plotInfo.X_Label;
                plot.XAxis.Scale.DataUnit = plotInfo.X_Units;
                plot.YAxis.Label = plotInfo.Y_Label;
                plot.YAxis.Scale.DataUnit = plotInfo.Y_Units;

                if (plotInfo.MaskEnabled && plotInfo.Mask_X != null && plotInfo.Mask_Y != null && plot.DataMaskManager != null)
                {
                    int count = Math.Min(plotInfo.Mask_X.Length, plotInfo.Mask_Y.Length);
                    IDataCoordinate[] maskCoordinates = new IDataCoordinate[count];
                    for (int index = 0; index < count; index++)
                    {
                        maskCoordinates[index] = new DataCoordinate(plotInfo.Mask_X[index], plotInfo.Mask_Y[index], 0);
                    }
                    string maskUid = plot.DataMaskManager.AddDataMask(maskCoordinates, true);
                    plot.DataMaskManager.GetDataMask(maskUid).FillColor = Color.Red;
                    XYPlotRendererEx xyRenderer = plot.Renderer2D as XYPlotRendererEx;
                    if (xyRenderer != null)
                    {
                        xyRenderer.IsHighLightMaskHits = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(CLASS_NAME, "SetupPlotComponent", ex.ToString());
                plot = null;
            }
            return plot;
        }

        /// <summary>
        /// Resets the scales of the given plot, or of every plot, to show all of its data.
        /// </summary>
        public bool ResetSelectedPlotScales(IPlot selectedPlot = null)
        {
            List<IPlot> plots = new List<IPlot>();
            if (selectedPlot != null)
            {
                plots.Add(selectedPlot);
            }
            else
            {
                lock (mLock)
                {
                    plots.AddRange(mPlots.Values);
                }
            }

            foreach (IPlot plot in plots)
            {
                if (plot.XAxis != null)
                {
                    plot.XAxis.Scale.ResetDisplay();
                }
                if (plot.YAxis != null)
                {
                    plot.YAxis.Scale.ResetDisplay();
                }
                plot.Invalidate();
            }
            return plots.Count > 0;
        }

        #endregion

        #region Private Methods

        private static void AddDataSeries(IPlotDataSource dataSource, PlotType plotType, double[] xData, double[] yData, Color color, string name)
        {
            if (xData == null || yData == null)
            {
                return;
            }

            double[] xValues = (double[])xData.Clone();
            double[] yValues = (double[])yData.Clone();
            double[] zValues = null;
            PlotDataSeries dataSeries = new PlotDataSeries();
            if (plotType == PlotType.BarGraph)
            {
                dataSeries.RenderInfo = new BarGraphSeriesRenderInfoEx();
            }
            dataSeries.Update(ref xValues, ref yValues, ref zValues);
            dataSeries.Name = name;
            if (!color.IsEmpty)
            {
                dataSeries.RenderInfo.Color = color;
            }
            dataSource.AddDataSeries(dataSeries);
        }

        private IMeasurement GetMeasurement(string measName)
        {
            return PowerMeasurementManager.Instance.GetMeasurement(measName);
        }

        private IPlotInfo FindPlotInfo(string measName, string displayName)
        {
            lock (mLock)
            {
                return mPlotInfoList.Find(item => item.MeasName == measName && item.DisplayName == displayName);
            }
        }

        private List<IPlotInfo> GetPlotInfos()
        {
            lock (mLock)
            {
                return new List<IPlotInfo>(mPlotInfoList);
            }
        }

        private IPlot GetPlot(string plotTitle)
        {
            IPlot plot = null;
            lock (mLock)
            {
                if (plotTitle != null)
                {
                    mPlots.TryGetValue(plotTitle, out plot);
                }
            }
            return plot;
        }

        private void RaisePlotStateChanged(string name, IPlotInfo plotInfo, IPlot plot)
        {
            EventHandler<PlotStateEventArgs> handler = PlotStateChanged;
            if (handler != null)
            {
                PlotStateEventArgs e = new PlotStateEventArgs(name);
                e.PlotInfo = plotInfo;
                e.Plot = plot;
                handler(this, e);
            }
        }

        #endregion
    }
}
