#region NameSpaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.Applications.AILClassLibrary;

#endregion

namespace Beltara.Scope.Applications.Common.Plots
{
    /// <summary>
    /// Form that shows the added plots in the plot library's multi-plot container, one plot per
    /// plot title, with the details panel of the selected plot's measurement below them.
    /// </summary>
    public class BasePlotForm : ContainerForm
    {
        #region Private Members

        private const string CLASS_NAME = "BasePlotForm";

        private IMeasurementManager mMeasurementManager;
        private Dictionary<string, IPlot> mPlots = new Dictionary<string, IPlot>();
        private Dictionary<string, IPlotInfo> mPlotInfos = new Dictionary<string, IPlotInfo>();
        private Panel mPlotDetailsPanel;
        // The plot title and the run result whose details panel is shown.
        private string mDetailsTitle;
        private IMeasurementResult mDetailsResult;

        #endregion

        #region Constructor

        public BasePlotForm(IAdvancedAnalysis application, IMeasurementManager measurementManager)
        {
            mMeasurementManager = measurementManager;
            InitializeComponent();
            if (application != null)
            {
                this.Text = application.Name + " - Plots";
            }
            this.multiPlotContainer.SelectedPlotChanged += new EventHandler(HandleSelectedPlotChanged);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the plot under its plot title, replacing the plot shown before under that title; a new plot is selected.
        /// </summary>
        public void UpdatePlots(IPlot plot, IPlotInfo plotInfo)
        {
            if (plot == null || plotInfo == null)
            {
                return;
            }

            string title = plotInfo.PlotTitle;
            IPlot oldPlot;
            if (mPlots.TryGetValue(title, out oldPlot) && oldPlot != plot)
            {
                this.multiPlotContainer.RemovePlot(oldPlot);
            }
            if (!this.multiPlotContainer.Contains(plot))
            {
                // Full view lays the plots out around the selected plot: the plot is selected before it
                // is added, so the plot just added is the one shown.
                this.multiPlotContainer.SelectedPlot = plot;
                this.multiPlotContainer.AddPlot(plot);
            }
            mPlots[title] = plot;
            mPlotInfos[title] = plotInfo;

            ShowPlotDetails(title);
            this.multiPlotContainer.RefreshDisplay();
        }

        /// <summary>
        /// Tells whether a plot is shown under the title.
        /// </summary>
        public bool ContainsPlot(string plotTitle)
        {
            return plotTitle != null && mPlots.ContainsKey(plotTitle);
        }

        /// <summary>
        /// Moves a shown plot to its new title.
        /// </summary>
        public void UpdatePlotTitle(IPlotInfo oldPlotInfo, IPlotInfo newPlotInfo)
        {
            IPlot plot;
            if (oldPlotInfo == null || newPlotInfo == null || !mPlots.TryGetValue(oldPlotInfo.PlotTitle, out plot))
            {
                return;
            }

            mPlots.Remove(oldPlotInfo.PlotTitle);
            mPlotInfos.Remove(oldPlotInfo.PlotTitle);
            plot.Title = newPlotInfo.PlotTitle;
            mPlots[newPlotInfo.PlotTitle] = plot;
            mPlotInfos[newPlotInfo.PlotTitle] = newPlotInfo;
            plot.Invalidate();
        }

        /// <summary>
        /// Removes the plot shown under the title.
        /// </summary>
        /// <param name="plotTitle">plot title</param>
        /// <param name="refreshDisplay">redraw the remaining plots</param>
        public bool ClearPlot(string plotTitle, bool refreshDisplay)
        {
            IPlot plot;
            if (plotTitle == null || !mPlots.TryGetValue(plotTitle, out plot))
            {
                return false;
            }

            this.multiPlotContainer.RemovePlot(plot);
            mPlots.Remove(plotTitle);
            mPlotInfos.Remove(plotTitle);
            ClearPlotDetails();
            if (refreshDisplay)
            {
                this.multiPlotContainer.RefreshDisplay();
            }
            return true;
        }

        /// <summary>
        /// Removes all plots.
        /// </summary>
        public bool ClearAllPlots(bool refreshDisplay)
        {
            this.multiPlotContainer.ClearAll();
            mPlots.Clear();
            mPlotInfos.Clear();
            ClearPlotDetails();
            if (refreshDisplay)
            {
                this.multiPlotContainer.RefreshDisplay();
            }
            return true;
        }

        /// <summary>
        /// Tells whether any plot is shown.
        /// </summary>
        public bool HasPlots()
        {
            return mPlots.Count > 0;
        }

        /// <summary>
        /// Saves the image of each listed plot that is shown as a PNG file in the folder.
        /// </summary>
        /// <returns>plot title to image file path</returns>
        public IDictionary<string, string> SavePlotImages(string imagePath, IList<string> plotTitles)
        {
            Dictionary<string, string> savedImages = new Dictionary<string, string>();
            IPlot shown = this.multiPlotContainer.SelectedPlot;
            foreach (string title in plotTitles)
            {
                IPlot plot;
                if (!mPlots.TryGetValue(title, out plot))
                {
                    continue;
                }

                // The plots share the container's control, which shows the selected plot: the plot takes
                // the shown plot's place while its image is taken.
                Rectangle box = plot.BoundingBox;
                if (shown != null && shown != plot)
                {
                    plot.BoundingBox = shown.BoundingBox;
                    shown.BoundingBox = box;
                }
                Bitmap image = plot.Get2DPlotImage();
                if (shown != null && shown != plot)
                {
                    shown.BoundingBox = plot.BoundingBox;
                    plot.BoundingBox = box;
                }
                using (image)
                {
                    if (image == null)
                    {
                        continue;
                    }
                    string fileName = title;
                    foreach (char invalidChar in Path.GetInvalidFileNameChars())
                    {
                        fileName = fileName.Replace(invalidChar, '_');
                    }
                    string filePath = Path.Combine(imagePath, fileName + ".png");
                    image.Save(filePath, ImageFormat.Png);
                    savedImages[title] = filePath;
                }
            }
            return savedImages;
        }

        /// <summary>
        /// Gives an axis of the plot a new scale and redraws the plot.
        /// </summary>
        public void SetAxisScale(AxisType axisType, IPlot plot, IAxisScale scale)
        {
            if (plot == null || scale == null)
            {
                return;
            }

            IAxis axis = (axisType == AxisType.X_AXIS) ? plot.XAxis : plot.YAxis;
            if (axis != null)
            {
                string dataUnit = axis.Scale.DataUnit;
                axis.Scale = scale;
                axis.Scale.DataUnit = dataUnit;
                plot.Invalidate();
            }
        }

        #endregion

        #region Private Methods

        private void HandleSelectedPlotChanged(object sender, EventArgs e)
        {
            IPlot selectedPlot = this.multiPlotContainer.SelectedPlot;
            foreach (KeyValuePair<string, IPlot> entry in mPlots)
            {
                if (entry.Value == selectedPlot)
                {
                    if (entry.Key != mDetailsTitle)
                    {
                        ShowPlotDetails(entry.Key);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the measurement's details panel for the plot under the plots. A plot updated
        /// within the same run keeps its panel (its view, table and selection), given the new plot
        /// and its points.
        /// </summary>
        private void ShowPlotDetails(string plotTitle)
        {
            try
            {
                IPlotInfo plotInfo = mPlotInfos[plotTitle];
                IPlot plot = mPlots[plotTitle];
                IMeasurement measurement = mMeasurementManager.GetMeasurement(plotInfo.MeasName);
                IPlotDetailsUserControl shownDetails = (mPlotDetailsPanel.Controls.Count > 0) ? mPlotDetailsPanel.Controls[0] as IPlotDetailsUserControl : null;
                if (shownDetails != null && plotTitle == mDetailsTitle && measurement != null && measurement.ExecutionResult == mDetailsResult)
                {
                    shownDetails.Initialize(measurement, plotInfo, plot);
                    // The marker and Save Data read the points of the new plot (e.g. in dB after a scale change).
                    BasePlotUserControl plotDetailsControl = shownDetails as BasePlotUserControl;
                    if (plotDetailsControl != null)
                    {
                        plotDetailsControl.SetupPlotDataForPostProcessing();
                    }
                    return;
                }

                ClearPlotDetails();
                if (measurement == null || !measurement.isPlotDetailsPanelAvailable(plotInfo))
                {
                    return;
                }

                UserControl detailsPanel = measurement.GetPlotDetailsPanel(plotInfo);
                if (detailsPanel == null)
                {
                    return;
                }

                IPlotDetailsUserControl plotDetails = detailsPanel as IPlotDetailsUserControl;
                if (plotDetails != null)
                {
                    plotDetails.Initialize(measurement, plotInfo, plot);
                }
                detailsPanel.Location = new Point(0, 0);
                mPlotDetailsPanel.Controls.Add(detailsPanel);
                mDetailsTitle = plotTitle;
                mDetailsResult = measurement.ExecutionResult;
                mPlotDetailsPanel.Height = detailsPanel.Height;
                mPlotDetailsPanel.Visible = true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(CLASS_NAME, "ShowPlotDetails", ex.ToString());
            }
        }

        /// <summary>
        /// Takes the details panel out of the form; the measurement keeps and disposes it.
        /// </summary>
        private void ClearPlotDetails()
        {
            mPlotDetailsPanel.Controls.Clear();
            mPlotDetailsPanel.Visible = false;
            mDetailsTitle = null;
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mPlotDetailsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mPlotDetailsPanel
            // 
            this.mPlotDetailsPanel.AutoScroll = true;
            this.mPlotDetailsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mPlotDetailsPanel.Name = "mPlotDetailsPanel";
            this.mPlotDetailsPanel.Size = new System.Drawing.Size(1025, 150);
            this.mPlotDetailsPanel.TabIndex = 2;
            this.mPlotDetailsPanel.Visible = false;
            // 
            // BasePlotForm
            // 
            this.Controls.Add(this.mPlotDetailsPanel);
            this.Name = "BasePlotForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
