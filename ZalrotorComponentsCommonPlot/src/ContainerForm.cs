/*
 * Hosts a multi-plot container inside a scrolling content panel under a toolstrip, and adds layout
 * controls to that toolstrip. The constructor builds the designer controls, wires container events
 * while layout is still off, builds the toolstrip, and then turns layout on. Turning layout on
 * creates the grid and flow engines and the "Apply Layout" button and layout combo. The combo's
 * selection decides which engine the container uses and which engine buttons sit on the shared
 * toolstrip. The container's selection and layout-applied events keep the scroll position and the
 * toolstrip state in step with the container.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
	public class ContainerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// A single toolstrip is shared by the container's items, the layout button and combo, and
		/// the buttons of whichever engine is current.
		/// </summary>
		protected ToolStrip toolstrip = new ToolStrip();
        protected ToolStripPanel toolStripPanel;
        protected ToolStripButton btnApplyLayout;
        protected ToolStripComboBox comboLayout;

        protected GridLayoutEngine gridLayoutEngine;
        protected FlowLayoutEngine flowLayoutEngine;

        /// <summary>
        /// Every item taken from the container or an engine is resized to 21x21 before it is added.
        /// </summary>
        protected Size btnDefaultSize = new Size(21,21);        
        /// <summary>
        /// Starts false, so the handlers guarded by it do nothing until the constructor sets
        /// EnableLayout.
        /// </summary>
        protected bool enableLayout = false;
                
		private System.ComponentModel.IContainer components;

		protected MultiPlotContainer2D multiPlotContainer;
		protected System.Windows.Forms.Panel contentPanel;

		public ContainerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            multiPlotContainer.Location = new Point(0, 0);
            this.BackColor = Color.FromArgb(84, 104, 167);			
			this.WindowState = FormWindowState.Maximized;
		    multiPlotContainer.LayoutAppliedChanged += OnLayoutAppliedChanged;
			multiPlotContainer.SelectedPlotChanged += OnPlotSelectionChange;
			// enableLayout is still false here, so OnLayoutAppliedChanged cannot touch
			// btnApplyLayout, which does not exist yet.
			multiPlotContainer.IsLayoutApplied = false;
			multiPlotContainer.DoubleClick += OnMultiplotContainerDoubleClick;
            InitContainerToostrip();
            // Runs last because the layout items are appended after the container's items and
            // separator.
            EnableLayout = true;
		}

        public virtual bool EnableLayout
        {
            get { return enableLayout; }
            // Each engine is created once and reused across toggles. Setting true installs the
            // grid engine. Setting false leaves the container's engine as it is and only removes
            // the layout items from the toolstrip.
            set
            {
                enableLayout = value;
                InitLayoutEngines();
                UpdateLayoutToostripItems();                                
            }
        }
   
        protected virtual void OnMultiplotContainerDoubleClick(Object sender, EventArgs e)
		{
            if (enableLayout)
            {
                // Flipping IsLayoutApplied is how the button and combo get updated, through
                // OnLayoutAppliedChanged, when the container raises LayoutAppliedChanged.
                multiPlotContainer.IsLayoutApplied = !multiPlotContainer.IsLayoutApplied;
            }
		}
		
		protected virtual void OnLayoutAppliedChanged(Object sender, EventArgs e)
		{
            if (enableLayout)
            {
                this.btnApplyLayout.Checked = multiPlotContainer.IsLayoutApplied;
                // The layout combo is shown only while layout is applied.
                this.comboLayout.Visible = btnApplyLayout.Checked;
            }
		}

        private void InitLayoutEngines()
        {
            if (gridLayoutEngine == null)
            {
                gridLayoutEngine = new GridLayoutEngine();
            }
            if (flowLayoutEngine == null)
            {
                flowLayoutEngine = new FlowLayoutEngine();
            }            
            if (enableLayout)
            {
                multiPlotContainer.PlotLayoutEngine = gridLayoutEngine;
            }
        }

		private void OnPlotSelectionChange(Object sender, EventArgs e)
		{
			MakeSelectedPlotVisible();
		}

        public void AddPlot(IPlot _plot)
		{
			if (multiPlotContainer == null)
			{
				return;
			}
			multiPlotContainer.AddPlot(_plot);
		}

        protected virtual void UpdateLayoutToostripItems()
        {            
            if (enableLayout)
            {                
                // On the first call btnApplyLayout is null, so Contains is false and the button is
                // built.
                if (!toolstrip.Items.Contains(btnApplyLayout))
                {
                    this.btnApplyLayout = new System.Windows.Forms.ToolStripButton();
                    this.btnApplyLayout.Checked = false;
                    this.btnApplyLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                    this.btnApplyLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
                    this.btnApplyLayout.Name = "btnApplyLayout";
                    this.btnApplyLayout.Size = new System.Drawing.Size(69, 25);
                    this.btnApplyLayout.Text = "Apply Layout";
                    // Removing before adding keeps a single Click subscription on the button.
                    this.btnApplyLayout.Click -= OnApplyLayout;
                    this.btnApplyLayout.Click += OnApplyLayout;
                    toolstrip.Items.Add(this.btnApplyLayout);
                }


                if (!toolstrip.Items.Contains(comboLayout))
                {
                    this.comboLayout = new System.Windows.Forms.ToolStripComboBox();
                    this.comboLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.comboLayout.Name = "comboLayout";
                    this.comboLayout.Size = new System.Drawing.Size(80, 28);
                    this.comboLayout.Items.AddRange(new object[] { "Grid", "Flow" });
                    this.comboLayout.SelectedIndexChanged += LayoutSelectionChanged;
                    toolstrip.Items.Add(comboLayout);
                }

                comboLayout.Visible = this.btnApplyLayout.Checked;
                // The first call moves the index from -1 to 0, which raises LayoutSelectionChanged
                // and so installs the grid engine and adds its buttons.
                comboLayout.SelectedIndex = 0;

                return;
            }
            else
            {
                if (toolstrip.Items.Contains(btnApplyLayout))
                {
                    toolstrip.Items.Remove(btnApplyLayout);
                }

                if (toolstrip.Items.Contains(comboLayout))
                {
                    toolstrip.Items.Remove(comboLayout);
                }
            }            
        }

        /// <summary>
        /// Each call appends the container's items and a separator to the same toolstrip, and
        /// returns that toolstrip.
        /// </summary>
        protected virtual ToolStrip GetToolStrip()
        {
            if (multiPlotContainer.ToolStripItems != null)
            {
                foreach (ToolStripItem item in multiPlotContainer.ToolStripItems)
                {
                    item.Size = btnDefaultSize;
                    toolstrip.Items.Add(item);
                }
            }
            
            toolstrip.Items.Add(new ToolStripSeparator());
            return toolstrip;
        }

        private void LayoutSelectionChanged(Object sender, EventArgs e)
        {
            if (comboLayout.SelectedIndex < 0)
            {
                return;
            }
            
            // The old engine's buttons are removed before the swap, so only the current engine's
            // buttons stay on the toolstrip.
            if (multiPlotContainer.PlotLayoutEngine.ToolStripItems != null)
            {
                foreach (ToolStripItem item in multiPlotContainer.PlotLayoutEngine.ToolStripItems)
                {
                    toolstrip.Items.Remove(item);
                }
            }

            // Index 0 ("Grid") selects the grid engine, and any other index selects the flow
            // engine.
            if (comboLayout.SelectedIndex == 0)
            {
                multiPlotContainer.PlotLayoutEngine = gridLayoutEngine;       
            }
            else
            {
                multiPlotContainer.PlotLayoutEngine = flowLayoutEngine;       
            }
            
            InitLayoutToolstripItems();
        }

        protected void InitLayoutToolstripItems()
        {
            if (multiPlotContainer.PlotLayoutEngine != null && multiPlotContainer.PlotLayoutEngine.ToolStripItems != null)
            {
                foreach (ToolStripItem item in multiPlotContainer.PlotLayoutEngine.ToolStripItems)
                {
                    item.Size = btnDefaultSize;
                    toolstrip.Items.Add(item);
                }
            }
        }

        protected virtual void OnApplyLayout(Object sender, EventArgs e)
        {
            if (enableLayout)
            {
                if (btnApplyLayout != null)
                {
                    // The button's state is flipped here and pushed to the container. The
                    // container's change event then sets the same value again and shows or hides
                    // the combo.
                    btnApplyLayout.Checked = !btnApplyLayout.Checked;
                    multiPlotContainer.IsLayoutApplied = btnApplyLayout.Checked;                    
                }
            }
        }

        protected virtual void InitContainerToostrip()
        {
            SuspendLayout();

            // The toolstrip panel is created only when the container exposes toolstrip items.
            if (multiPlotContainer != null && multiPlotContainer.ToolStripItems != null)
            {
                if (toolStripPanel == null)
                {
                    toolStripPanel = new ToolStripPanel();
                    // The content panel fills the space that the toolstrip panel, docked to the
                    // top, leaves.
                    contentPanel.Dock = DockStyle.None;
                    toolStripPanel.Dock = DockStyle.Top;
                    contentPanel.Dock = DockStyle.Fill;
                }

                toolStripPanel.SuspendLayout();
                toolStripPanel.Controls.Add(GetToolStrip());
                toolStripPanel.ResumeLayout();
		    }
		    
		    this.Controls.Add(toolStripPanel);

		    ResumeLayout();
		}

		private void OnContentPanelResize(object sender, EventArgs e)
		{
			if (multiPlotContainer != null)
			{
				// The designer gives the container a 400x200 minimum size, so in a smaller client
				// area the container stays larger and the panel's AutoScroll supplies scroll bars.
				multiPlotContainer.Size = contentPanel.ClientSize;
			}
		}

		protected void MakeSelectedPlotVisible()
		{
			if (multiPlotContainer == null)
			{
				return;
			}
			IPlot plot = multiPlotContainer.SelectedPlot;
			if (plot == null)
			{
				return;
			}

			Rectangle rect = multiPlotContainer.SelectedPlot.BoundingBox;
			Rectangle client = contentPanel.ClientRectangle;
			// Scrolling happens only when the selected plot lies wholly outside the visible area.
			// A plot that is partly visible is left where it is.
			if (!client.IntersectsWith(rect))
			{
				Point autoPos = rect.Location;
				// Each axis is adjusted on its own by the gap between the plot and the client
				// edge. Example: client X 0..800 and plot X 1000..1300 give X 1300 - 800 = 500; Y
				// stays as it is when it already overlaps.
				if (rect.Right < client.Left)
				{
					autoPos.X -= client.Left - rect.Right;
				}
				else if (rect.Left > client.Right)
				{
					autoPos.X = rect.Right - client.Right;
				}

				if (rect.Bottom < client.Top)
				{
					autoPos.Y -= client.Top - rect.Bottom;
				}
				else if (rect.Top > client.Bottom)
				{
					autoPos.Y = rect.Bottom - client.Bottom;
				}
				// The position is assigned to the panel's AutoScrollPosition, which scrolls
				// contentPanel so the plot comes into view.
				contentPanel.AutoScrollPosition = autoPos;				
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the container exists, and the
			// base form is disposed in every case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.contentPanel = new System.Windows.Forms.Panel();
            this.multiPlotContainer = new Zalrotor.Components.Common.Plot.MultiPlotContainer2D();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.AutoScroll = true;
            this.contentPanel.Controls.Add(this.multiPlotContainer);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(1202, 610);
            this.contentPanel.TabIndex = 1;
            this.contentPanel.SizeChanged += new System.EventHandler(this.OnContentPanelResize);
            this.contentPanel.Resize += new System.EventHandler(this.OnContentPanelResize);
            // 
            // multiPlotContainer
            // 
            this.multiPlotContainer.PlotLayoutEngine = null;
            this.multiPlotContainer.Location = new System.Drawing.Point(0, 0);
            this.multiPlotContainer.MinimumSize = new System.Drawing.Size(400, 200);
            this.multiPlotContainer.Name = "multiPlotContainer";
            this.multiPlotContainer.Size = new System.Drawing.Size(791, 372);
            this.multiPlotContainer.TabIndex = 0;
            // 
            // ContainerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1202, 610);
            this.Controls.Add(this.contentPanel);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "ContainerForm";
            this.Text = "ContainerForm";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


	}
}
