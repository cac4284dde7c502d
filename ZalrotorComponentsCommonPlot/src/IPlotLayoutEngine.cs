using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// IPlotLayoutEngine.
    /// </summary>
    public interface IPlotLayoutEngine
    {
        /// <summary>
        /// Gets Name of the Layout.
        /// </summary>
        String LayoutName { get;}

        /// <summary>
        /// Gets or sets the minimum plot area size.
        /// </summary>
        Size MinimumPlotSize { get; set; }

        /// <summary>
        /// Gets or sets the preferred plot area size.
        /// </summary>
        Size PreferredPlotSize { get; set; }

        /// <summary>
        /// Gets the IPlotLayoutEngine toolstrip items.
        /// </summary>
        List<ToolStripItem> ToolStripItems { get;  }

        /// <summary>
        /// Gets the minimum option window size for the IPlotLayoutEngine.
        /// </summary>
        Size RequiredContainerSize { get; }

        /// <summary>
        /// Fires when the RequiredContainerSize has changed.
        /// </summary>
        event EventHandler RequiredContainerSizeChanged;

        /// <summary>
        /// Gets whether the container requires scroll support enabled to properly display all the plots.
        /// </summary>
        bool RequiresScrollSupportFromContainer { get; }

        /// <summary>
        /// Performs layout the plots in multi plot container.
        /// </summary>
        void PerformLayout();

        /// <summary>
        /// Initialize the multi plot container for use.
        /// </summary>
        /// <param name="_container">The multi plot container to lay out.</param>
        void Init(IMultiPlotContainer _container);
    }
}
