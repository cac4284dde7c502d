using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.Plots;
    using Beltara.Scope.Support;

    /// <summary>
    /// BaseModulationMeas Class
    /// </summary>
    public abstract class BaseModulationMeas : BaseBeltaraMeasurement
    {
        /// <summary>
        /// List of plot data models
        /// </summary>
        protected IList<IPlotDataHandling> plotDataModels;

        /// <summary>
        /// Initializes a new instance of the BaseModulationMeas class. 
        /// Instantiates a BaseModulationMeas Object.
        /// </summary>
        public BaseModulationMeas()
            : base()
        {
            // The list starts empty and holds one data model per plot, keyed by the plot's display
            // name.
            DebugTracer.WriteDebug(this.GetType().Name, "BaseModulationMeas", " - Entry");
            this.plotDataModels = new List<IPlotDataHandling>();
            DebugTracer.WriteDebug(this.GetType().Name, "BaseModulationMeas", " - Exit");
        }

        /// <summary>
        /// To release all resources
        /// </summary>
        /// <param name="disposing">Indicates disposing is true or false</param>
        protected override void Dispose(bool disposing)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "Dispose", " - Entry");

            // The disposed flag makes a second Dispose call do nothing, so the list is cleared and
            // the base released only once.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only the list is emptied; the plot data models in it are not disposed here.
                    if (this.plotDataModels != null)
                    {
                        this.plotDataModels.Clear();
                    }
                }

                base.Dispose(disposing);
            }

            DebugTracer.WriteDebug(this.GetType().Name, "Dispose", " - Exit");
        }

        /// <summary>
        /// Gets the Plot Data handle
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        /// <returns>Returns the Plot data</returns>
        protected IPlotDataHandling GetPlotDataModel(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "GetPlotDataModel", " - Entry");
            IPlotDataHandling plotDataModel = null;
            // Returns null when no model has the same display name, which tells
            // UpdatePlotDataHandle to create one.
            if (this.plotDataModels != null)
            {
                foreach (IPlotDataHandling plotdatahandling in this.plotDataModels)
                {
                    // The match is on DisplayName, so two plots with the same display name share
                    // one data model.
                    if (plotInfo.DisplayName == plotdatahandling.PlotInfo.DisplayName)
                    {
                        plotDataModel = plotdatahandling;
                        break;
                    }
                }
            }

            DebugTracer.WriteDebug(this.GetType().Name, "GetPlotDataModel", " - Exit");
            return plotDataModel;
        }

        /// <summary>
        /// Updates the plot Data
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        /// <returns>Returns the Plot Data</returns>
        protected IPlotDataHandling UpdatePlotDataHandle(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "UpdatePlotDataHandle", " - Entry");
            IPlotDataHandling plotDataHandling = this.GetPlotDataModel(plotInfo);

            // The first request for a plot creates its model and stores it; later requests reuse
            // that model and refresh its points and derived values from the new axis data.
            if (plotDataHandling == null)
            {
                plotDataHandling = new ModuleAnalysisPlotDataHandling(plotInfo.X_Axis, plotInfo.Y_Axis);
                plotDataHandling.PlotInfo = plotInfo;
                this.plotDataModels.Add(plotDataHandling);
            }
            else
            {
                plotDataHandling.Xpoint = plotInfo.X_Axis;
                plotDataHandling.Ypoint = plotInfo.Y_Axis;
                // The derived values are recomputed only on reuse, after both axes are replaced,
                // so they never mix old and new points.
                plotDataHandling.FindDataValues();
            }

            DebugTracer.WriteDebug(this.GetType().Name, "UpdatePlotDataHandle", " - Exit");
            return plotDataHandling;
        }

        /// <summary>
        /// the control that is used for setting up the plots for this measurement
        /// </summary>
        /// <param name="plotInfo">Plot Info</param>
        /// <returns>Returns the UserControl</returns>
        public override UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "GetPlotDetailsPanel", " - Entry");
            
            UserControl userControl;
            // The data model is created or refreshed before the name check, so even a plot that
            // gets no panel is added to the list.
            IPlotDataHandling plotDataHandling = this.UpdatePlotDataHandle(plotInfo);
            string plotName = plotInfo.DisplayName;
            
            switch (plotName)
            {
                // Only the "Time Trend" plot has a details panel; any other name returns null and
                // skips the exit trace.
                case "Time Trend":
                    userControl = UIFactory.BasePlotUICreator.GetPlotDetailsPanel(plotInfo, plotDataHandling, PlotDetailedPalnels.ModulationPlot, null);
                    break;
                default:
                    return null;
            }

            DebugTracer.WriteDebug(this.GetType().Name, "GetPlotDetailsPanel", " - Exit");
            return userControl;
        }

        /// <summary>
        /// Indicates any Scope Plot required during Execute
        /// </summary>
        /// <param name="plotInfo">Plot Information</param>
        /// <returns>Returns true</returns>
        public override bool IsScopePlotRequired(IPlotInfo plotInfo)
        {
            return true;
        }
    }
}
