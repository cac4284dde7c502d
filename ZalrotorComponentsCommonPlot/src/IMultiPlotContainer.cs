using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a multiple plot container.
    /// </summary>
    public interface IMultiPlotContainer
    {
        /// <summary>
        /// Gets the IMultiPlotContainer toolstrip items.
        /// </summary>
        List<ToolStripItem> ToolStripItems { get;}

        /// <summary>
        /// Gets or sets the IPlotLayoutEngine used by this multi plot container.
        /// </summary>
        IPlotLayoutEngine PlotLayoutEngine { get; set; }

        /// <summary>
        /// Adds the given IPlot to this multi plot container.
        /// </summary>
        /// <param name="_plot">The IPlot to add.</param>
        void AddPlot(IPlot _plot);

        /// <summary>
        /// Removes the IPlot from this multi plot container.
        /// </summary>
        /// <param name="_plot">The IPlot to remove.</param>
        void RemovePlot(IPlot _plot);

        /// <summary>
        /// Gets the IMultiPlotContainer bounds.
        /// </summary>
        Rectangle ContainerBounds { get; }
        
        /// <summary>
        /// Gets the user selected IPlot.
        /// </summary>
        IPlot SelectedPlot { get; }

        /// <summary>
        /// Event raised when the multi plot container has been repainted.
        /// </summary>
        event PaintEventHandler Paint;

        /// <summary>
        /// Gets if the layout is applied to the multiple plots.
        /// </summary>
        bool IsLayoutApplied { get; }

        /// <summary>
        /// Event raised when the layout has changed.
        /// </summary>
        event EventHandler LayoutAppliedChanged;

        /// <summary>
        /// Refresh the control display.
        /// </summary>
        void RefreshDisplay();
        
        /// <summary>
        /// Event raised when the selectedplot has changed.
        /// </summary>
        event EventHandler SelectedPlotChanged;

        /// <summary>
        /// Clears all the plots in this multi plot container.
        /// </summary>
        void ClearAll();

        /// <summary>
        /// Checks if this multi plot container has the specified IPlot.
        /// </summary>
        /// <param name="_plot">The IPlot to look for in this multi plot container.</param>
        /// <returns>True if found in container.  False, otherwise.</returns>
        bool Contains(IPlot _plot);

        /// <summary>
        /// Get all the plots that matches the specified plot title in the container.
        /// </summary>
        /// <param name="_plotTitle">Name of the plot.To search for plots without plot title, give this value as Empty string(String.Empty)</param>
        /// <returns>List of IPlot</returns>
        List<IPlot> GetPlots(string _plotTitle);

        /// <summary>
        /// Gets the index of the plot in the container.
        /// </summary>
        /// <param name="_plot">The IPlot to look for.</param>
        /// <returns>The index of the IPlot.</returns>
        int IndexOf(IPlot _plot);

        /// <summary>
        /// Gets the count of IPlots in the container.
        /// </summary>
        int PlotCount { get; }

        /// <summary>
        /// Gets the IPlot at the specified index.
        /// </summary>
        /// <param name="_index">The index of the IPlot.</param>
        /// <returns>IPlot</returns>
        IPlot GetPlot(int _index);
    }
}
