using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// This class implemeents a grid layout used in multiple plot container, and
    /// also provides the toolstrip for changing the grid/horizontal/vertical view.
    /// </summary>
    public class GridLayoutEngine : AbstractPlotLayoutEngine
    {
        /// <summary>
        /// Layout name.
        /// </summary>
        public override string LayoutName
        {
            get { return "Grid"; }
        }

        /// <summary>
        /// Columns shown in grid mode; every setter and use keeps it at least 1, so division by it
        /// is safe.
        /// </summary>
        protected int colCount = 2;
        protected int savedColCount = 2;
        private bool blockLayout;


        /// <summary>
        /// Grid type
        /// </summary>
        public enum LayoutType
        {
            /// <summary>
            /// Grid layout mode
            /// </summary>
            Grid,

            /// <summary>
            /// One row layout mode
            /// </summary>
            SingleRow,

            /// <summary>
            /// One column layout mode
            /// </summary>
            SingleCol
        }

        /// <summary>
        /// Get or set the grid type
        /// </summary>
        virtual protected LayoutType GridType
        {
            get { return gridType; }
            set
            {
                // Setting the same type again does nothing, so toolbar state and display are not
                // refreshed twice.
                if (gridType == value)
                {
                    return;
                }

                
                gridType = value;
                // The field is assigned before the change handler runs, because the handler
                // switches on gridType.
                OnLayoutTypeChange();
            }
        }
        protected LayoutType gridType;

        /// <summary>
        /// Get or set the column count of grid view
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return colCount;
            }

            set
            {
                // Values below 1 are raised to 1; the setter relayouts immediately and refreshes
                // only when a container is attached.
                colCount = Math.Max(1, value);
                PerformLayout();
                if (container != null)
                {
                    container.RefreshDisplay();
                }
            }
        }

        /// <summary>
        ///Initiate the Layout engine controller 
        /// </summary>
        /// <param name="_container">Container which contains the plots</param>
        public GridLayoutEngine(IMultiPlotContainer _container)
        {
            // The container is attached before the toolstrip is built; the parameterless
            // constructor leaves container null until set elsewhere.
            Init(_container);
            InitToolstrip();
        }

        /// <summary>
        ///Initiate the Layout engine controller 
        /// </summary>
        public GridLayoutEngine()
        {
            InitToolstrip();
        }

        /// <summary>
        /// Calculate the required size to fit all of the plots based on preferredPlotSize
        /// </summary>
        private void UpdateRequiredContainerSize(int _rowCount, IMultiPlotContainer container)
        {
            // Uses the minimum plot size, so the container must be at least large enough to show
            // every plot at that size, for example 3 rows × minimum height.
            int height = _rowCount * minPlotSize.Height;
            // The width of required container should be larger than the max of preferred plot width and UI component width
            int width = colCount * minPlotSize.Width;
            RequiredContainerSize = new Size(width, height);
        }

        /// <summary>
        /// Calculate the required row count to fit all of the plots into current ClientRectangle.Width
        /// </summary>
        private int GetRequireRowCount(IMultiPlotContainer container)
        {
            // Number of columns adjust based on ui width and number of plots
            if (colCount <= 0)
            {
                colCount = 1;
            }

            // Ceiling division with a floor of one row: 5 plots in 2 columns need 3 rows, and 0
            // plots still count as 1 row.
            if (container.PlotCount % colCount == 0)
            {
                return Math.Max(container.PlotCount / colCount, 1);
            }
            else
            {
                return Math.Max(container.PlotCount / colCount + 1, 1);
            }
        }

        /// <summary>
        /// This implements the layout engine's layoutcontainer. It attempts to
        /// size all the plots within the plot container based on the given logic
        /// in a grid layout scheme. 
        /// </summary>
        public override void PerformLayout()
        {
            if (blockLayout || container == null || container.PlotCount == 0)
            {
                return;
            }

            Rectangle container_bounds = container.ContainerBounds;

            // Update and calculate the required size of container to fit all plots based on current plot size
            blockLayout = true;
            // Blocked so that a relayout triggered by the resize does not reenter this method.
            UpdateRequiredContainerSize(GetRequireRowCount(container), container);
            blockLayout = false;

            int locx, locy;
            // With a single plot, one column is used so that plot takes the full width.
            int colCount = container.PlotCount > 1 ? this.colCount : 1;
            int width, height;

            Rectangle bounds = container.ContainerBounds;
            // Cells never shrink below the minimum plot size; 800 wide with 3 columns gives 266
            // pixel cells unless the minimum is larger.
            width = Math.Max(bounds.Width / colCount, minPlotSize.Width);
            height = Math.Max(container.ContainerBounds.Height / GetRequireRowCount(container), minPlotSize.Height);

            /// Layout all the plots, in a even size distribuition
            for (int i = 0; i < container.PlotCount; i++)
            {
                locx = (i % colCount) * width + container_bounds.Left;
                locy = (i / colCount) * height + container_bounds.Top;
                // Plots are placed row-major: plot i goes to column i mod colCount and row i div
                // colCount.
                container.GetPlot(i).BoundingBox = new Rectangle(locx, locy, width, height);
            }

            // Tooltips show the current row and column counts, so they are refreshed after every
            // layout.
            UpdateToobarButtonState();
        }
                
        protected void UpdateToobarButtonState()
        {
            /// Update the tooltip
            if (btnHAlign != null)
            {
                // Dereferences container, so it must be called only once a container is attached.
                btnHAlign.ToolTipText = "Summary View (1x" + container.PlotCount.ToString() + ")";
            }

            if (btnVAlign != null)
            {
                btnVAlign.ToolTipText = "Summary View (" + container.PlotCount.ToString() + "x1)";
            }

            if (btnGrid != null)
            {
                int rowCount = GetRequireRowCount(container);
                btnGrid.ToolTipText = "Summary View (" + rowCount.ToString() + "x" + colCount.ToString() + ") ";
            }
        }

        // The controls that add into the toolstrip
        protected ToolStripTextBox txtColumnCount;
        protected ToolStripButton btnVAlign;
        protected ToolStripButton btnHAlign;
        protected ToolStripButton btnGrid;
        protected ToolStripSeparator sep1;
        protected ToolStripSeparator sep2;
        protected ToolStripSeparator sep3;
        protected ToolStripSeparator sep4;

        /// <summary>
        /// Init toolstrip for the layout engine
        /// </summary>
        virtual protected void InitToolstrip()
        {
            // A new list is made each call, so the item order below is the order shown on the
            // toolstrip.
            toolStripItems = new List<ToolStripItem>();
            btnGrid = new ToolStripButton();
            btnHAlign = new ToolStripButton();
            btnVAlign = new ToolStripButton();
            txtColumnCount = new ToolStripTextBox();
            sep1 = new ToolStripSeparator();
            sep2 = new ToolStripSeparator();
            sep3 = new ToolStripSeparator();
            sep4 = new ToolStripSeparator();

            // 
            // btnGrid
            // 
            btnGrid.Checked = true;
            // Grid starts checked to match the default gridType, which is the first enum value,
            // Grid.
            btnGrid.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnGrid.Name = "btnGrid";
            btnGrid.Size = new System.Drawing.Size(69, 25);
            btnGrid.Text = "Summary View";
            btnGrid.Click += new EventHandler(BtnViewClick);
            // 
            // btnHAlign
            // 
            btnHAlign.Checked = false;
            btnHAlign.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnHAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnHAlign.Name = "btnHAlign";
            btnHAlign.Size = new System.Drawing.Size(69, 25);
            btnHAlign.Text = "Horizontal View";
            btnHAlign.ToolTipText = "View plots in a single row.";
            btnHAlign.Click += new EventHandler(BtnViewClick);
            // 
            // btnVAlign
            // 
            btnVAlign.Checked = false;
            btnVAlign.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnVAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnVAlign.Name = "btnVAlign";
            btnVAlign.Size = new System.Drawing.Size(69, 25);
            btnVAlign.Text = "Vertical View ";
            btnVAlign.ToolTipText = "View plots in a single column.";
            btnVAlign.Click += new EventHandler(BtnViewClick);

            // 
            // txtColumnCount
            // 
            txtColumnCount.Enabled = true;
            // Shows the starting column count of 2.
            txtColumnCount.Text = colCount.ToString();
            txtColumnCount.BackColor = System.Drawing.Color.White;
            txtColumnCount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            txtColumnCount.ImageTransparentColor = System.Drawing.Color.Magenta;
            txtColumnCount.Name = "txtColumnCount";
            txtColumnCount.ToolTipText = "Number of columns";
            txtColumnCount.Size = new System.Drawing.Size(69, 25);

            // The column count is committed on Enter, Escape or loss of focus, not on every
            // keystroke.
            txtColumnCount.KeyDown += new KeyEventHandler(OnColumnCountKeyDown);
            txtColumnCount.LostFocus += new EventHandler(txtColumnCount_LostFocus);

            toolStripItems.AddRange(new ToolStripItem[] 
            {
                txtColumnCount,
                sep1,
                btnGrid,
                sep2,
                btnHAlign,
                sep3,
                btnVAlign,
                sep4,
            });
        }

        protected virtual void txtColumnCount_LostFocus(object sender, EventArgs e)
        {
            UpdateColumnCountText();
        }

        protected virtual void OnColumnCountKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                UpdateColumnCountText();
            }
        }

        protected virtual void UpdateColumnCountText()
        {
            int value = 1;
            // Text that is not a number becomes 1, and the cleaned value is written back so the
            // box shows what is in effect.
            if(!int.TryParse(txtColumnCount.Text, out value))
            {
                value = 1;
            }
            value = Math.Max(value, 1);
            txtColumnCount.Text = value.ToString();
            // Goes through the property so the relayout and refresh happen.
            this.ColumnCount = value;        
        }

        protected virtual void OnLayoutTypeChange()
        {
            switch (gridType)
            {
                case LayoutType.SingleCol:
                    // Assigning ColumnCount relayouts at once, before the buttons are updated.
                    ColumnCount = 1;
                    txtColumnCount.Enabled = false;
                    btnGrid.Checked = false;
                    btnHAlign.Checked = false;
                    btnVAlign.Checked = true;
                    break;
                case LayoutType.SingleRow:
                    // One column per plot puts every plot in one row; this needs a container to be
                    // attached.
                    ColumnCount = container.PlotCount;
                    txtColumnCount.Enabled = false;
                    btnGrid.Checked = false;
                    btnHAlign.Checked = true;
                    btnVAlign.Checked = false;
                    break;
                default:
                    // Back in grid mode, the column count is taken from the text box, restoring
                    // the user's last entry.
                    UpdateColumnCountText();
                    txtColumnCount.Enabled = true;
                    btnGrid.Checked = true;
                    btnHAlign.Checked = false;
                    btnVAlign.Checked = false;
                    break;
            }

            if (container != null)
            {
                container.RefreshDisplay();
            }
        }

        protected virtual void BtnViewClick(object sender, EventArgs e)
        {
            // One handler serves all three view buttons; the sender tells which mode to switch to.
            if (sender.Equals(btnGrid))
            {
                GridType = LayoutType.Grid;
            }
            else if (sender.Equals(btnHAlign))
            {
                GridType = LayoutType.SingleRow;
            }
            else if (sender.Equals(btnVAlign))
            {
                GridType = LayoutType.SingleCol;
            }
        }
    }
}
