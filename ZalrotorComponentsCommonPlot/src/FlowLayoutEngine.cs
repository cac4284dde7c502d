using System;
using System.Windows.Forms;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// This class implemeents a flow layout used in multiple plot container. 
    /// In the flow layout, plots are ordered and positioned in sequence, 
    /// like written text in a paragraph.
    /// </summary>
    public class FlowLayoutEngine : AbstractPlotLayoutEngine
    {
        /// <summary>
        /// Layout name.
        /// </summary>
        public override string LayoutName
        {
            get { return "Flow"; }
        }
        /// <summary>
        /// Set while the required container size is updated, so a layout request raised by that
        /// resize returns early instead of recursing.
        /// </summary>
        private bool blockLayout;

        /// <summary>
        ///Initiate the Layout engine controller 
        /// </summary>
        /// <param name="_container">Container which contains the plots</param>
        public FlowLayoutEngine(IMultiPlotContainer _container)
        {
            // Preferred plot size drives the column count; with 500 pixels per plot, a 1200 pixel
            // wide container fits 2 columns.
            preferredPlotSize = new Size(500, 300);
            Init(_container);
            InitToolStrip();
        }

        /// <summary>
        ///Initiate the Layout engine controller 
        /// </summary>
        public FlowLayoutEngine()
        {
            preferredPlotSize = new Size(500, 300);
            InitToolStrip();
        }

        /// <summary>
        /// Empty here; derived engines override it to add toolstrip items. It is called from the
        /// constructor, so overrides run before derived fields are initialized.
        /// </summary>
        virtual protected void InitToolStrip()
        {
        }
                
        /// <summary>
        /// Calculate the required size to fit all of the plots based on preferredPlotSize
        /// </summary>
        private void UpdateRequiredContainerSize(IMultiPlotContainer container)
        {
            // Measures the parent of the first plot's control when it has one, else the control
            // itself; the caller must ensure at least one plot exists.
            Control ui = (container.GetPlot(0).PlotControl2D.Parent != null) ?
                            container.GetPlot(0).PlotControl2D.Parent : container.GetPlot(0).PlotControl2D;

            // The width of required container should be larger than the max of preferred plot width and UI component width
            int width = Math.Max(preferredPlotSize.Width, ui.ClientRectangle.Width);

            // Calculate how many column that can fit into current UI component width
            int colCount = Math.Max(ui.ClientRectangle.Width / preferredPlotSize.Width, 1);

            // Number of rows should be number of plots/number of cols fit into current UI width
            int requiredHeight = ((container.PlotCount + colCount - 1) / colCount) * preferredPlotSize.Height;
            // The height is plots divided by columns, rounded up, times plot height: 5 plots in 2
            // columns give 3 × 300 = 900.
            RequiredContainerSize = new Size(width, requiredHeight);
        }

        /// <summary>
        /// This implements the layout engine's layoutcontainer. It attempts to
        /// size all the plots within the plot container based on given logic
        /// in a flow layout scheme
        /// </summary>
        public override void PerformLayout()
        {
            // An empty container would make the first plot lookup fail, so layout stops there.
            if (blockLayout || container == null || container.PlotCount == 0)
            {
                return;
            }

            Rectangle container_bounds = container.ContainerBounds;

            blockLayout = true;
            UpdateRequiredContainerSize(container);
            // Bounds are read again because updating the required size may change the container
            // bounds.
            container_bounds = container.ContainerBounds;
            blockLayout = false;

            int locx = 0, locy = 0, width = 0, height = 0, gap = 0;
            // At least one column, even when the container is narrower than one preferred plot.
            int colCount = Math.Max(container.ContainerBounds.Width / preferredPlotSize.Width, 1);
            int prev_right = 0;

            /// Layout all the plots, in a even size distribuition
            gap = Math.Max(container_bounds.Width - colCount * preferredPlotSize.Width, 1);
            // Leftover width is split evenly per column: 1200 wide with 2 columns leaves 200,
            // giving a 100 pixel gap.
            gap /= colCount;

            if (container.PlotCount > 1)
            {
                width = preferredPlotSize.Width;
                height = preferredPlotSize.Height;
            }
            else
            {
                // A single plot fills the whole container instead of using the preferred size.
                width = container_bounds.Width;
                height = container_bounds.Height;
            }

            for (int i = 0; i < container.PlotCount; i++)
            {
                // The first plot of each row starts at the left edge; the others follow the
                // previous plot's right edge plus the gap.
                if (i % colCount == 0)
                {
                    locx = container_bounds.Left;
                }
                else
                {
                    locx = prev_right + gap;
                }
                locy = (i / colCount) * height + container_bounds.Top;
                container.GetPlot(i).BoundingBox = new Rectangle(locx, locy, width, height);
                prev_right = container.GetPlot(i).BoundingBox.Right;
            }
        }
    }
}
