using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Beltara.Diagnostics;

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Plot container that can contain many plots.
	/// </summary>
	public class MultiPlotContainer2D : PlotCtrl2D, IMultiPlotContainer2D, IMultiPlotContainer
	{
		/// <summary>
		/// The plot layout engine.
		/// </summary>
		protected IPlotLayoutEngine layoutEngine;

		/// <summary>
		/// The selected plot.
		/// </summary>
		protected IPlot selectedPlot;

		/// <summary>
		/// Defines whether the parent form is being resized.
		/// </summary>
		protected bool isParentFormResizing;

		/// <summary>
		/// The parent window.
		/// </summary>
		protected Form parentWindow;

		protected ToolStripComboBox comboAxis;
		protected ToolStripButton btnZoomIn;
		protected ToolStripButton btnZoomOut;
		protected ToolStripButton btnReset;
		protected ToolStripButton btnPan;
		protected ToolStripButton btnSelectZoom;
		protected ToolStripButton btnShowGrid;
		protected ToolStripSeparator toolStripSeparator1;
		protected ToolStripLabel labelXDelta;
		protected ToolStripTextBox txtXDelta;
		protected ToolStripSeparator toolStripSeparator2;
		protected ToolStripLabel labelYDelta;
		protected ToolStripTextBox txtYDelta;
		protected ToolStripSeparator toolStripSeparator3;
		protected ToolStripButton btnShowLegend;
		protected ToolStripSeparator toolStripSeparator4;
		protected ToolStripButton btnShowMarkers;
		protected ToolStripSeparator toolStripSeparator5;
		protected ToolStripButton btnXCursors;
		protected ToolStripButton btnYCursors;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// LayoutAppliedChanged event
		/// </summary>
		public event EventHandler LayoutAppliedChanged;
		
		/// <summary>
		/// SelectedPlotChanged event
		/// </summary>
		public event EventHandler SelectedPlotChanged;

		/// <summary>
		/// Gets and sets whether layout manager is applied.
		/// </summary>
		/// <value>True if the layout manager is applied; otherwise False.</value>
		public bool IsLayoutApplied
		{
			get 
			{
				return isLayoutApplied;
			}
			set
			{
				// Assigning the current value does nothing: there is no relayout and no
				// LayoutAppliedChanged event.
				if (isLayoutApplied == value)
				{
					return;
				}
				// The flag is stored before UpdateLayout so that the layout branch, and the
				// visibility of the engine's toolbar items, follow the new mode.
				isLayoutApplied = value;
				//update properties within the layout manager
				UpdateLayout();
				//raise layout applied changed event
				if (LayoutAppliedChanged != null)
				{
					LayoutAppliedChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Gets the plot count.
		/// </summary>
		/// <value>The plot count.</value>
		public int PlotCount
		{
			get
			{
				if (plotList == null)
				{
					return 0;
				}
				return plotList.Count;
			}
		}

		/// <summary>
		/// Gets or sets the parent window.
		/// </summary>
		/// <value>The parent window.</value>
		public Form ParentWindow
		{
			get
			{
				return parentWindow;
			}
			set
			{
				// The old form is unhooked before the field is replaced; otherwise the old form
				// would keep toggling isParentFormResizing. Removing a newly created delegate
				// works because delegates compare equal by target and method.
				UnsubscribeFromParentEvents();
				parentWindow = value;
				SubscribeToParentEvents();
			}
		}

		/// <summary>
		/// plotList is a collection to hold all the registered plot.
		/// </summary>
		protected List<IPlot> plotList = new List<IPlot>();
		
		/// <summary>
		/// Whole container bounds.
		/// </summary>
		protected Rectangle containerRect = Rectangle.Empty;

		/// <summary>
		/// List of ToolStripItems.
		/// </summary>
		protected List<ToolStripItem> toolStripItems = new List<ToolStripItem>();
	
		/// <summary>
		/// defines whether the layout is applied or not.
		/// </summary>
		protected bool isLayoutApplied = true;
		
		/// <summary>
		/// active cursor.
		/// </summary>
		protected Cursor activeCursor = Cursors.Default;

		/// <summary>
		/// Initializes a new instance of the <see cref="MultiPlotContainer2D"/> class.
		/// </summary>
		public MultiPlotContainer2D()
		{
			InitializeComponent();

			this.TabStop = true;
			InitToolstrip();
			// The field starts as true, so assigning false here really runs the setter and the
			// container starts in full view. With no plots yet, ApplyFullscreenMode returns at
			// once. The toolbar must already exist before this point because selecting a plot
			// reads the combo box and button states.
			IsLayoutApplied = false;
		}

		/// <summary>
		/// Gets the tool strip items.
		/// </summary>
		/// <value>The tool strip items.</value>
		public List<ToolStripItem> ToolStripItems
		{
			get
			{
				return toolStripItems;
			}
		}

		/// <summary>
		/// Gets or sets the plot layout manager.
		/// </summary>
		/// <value>The plot layout manager.</value>
		public IPlotLayoutEngine PlotLayoutEngine
		{
			get
			{
				return layoutEngine;
			}
			set
			{
				// A null engine is ignored and the current engine is kept.
				if (value == null)
				{
					return;
				}
				InitLayoutManager(value);
				UpdateLayout();
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether this instance can update layout.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance can update layout; otherwise, <c>false</c>.
		/// </value>
		protected virtual bool CanUpdateLayout
		{
			get
			{
				// While the user drags the form border, layout is suppressed. ParentForm_ResizeEnd
				// clears the flag and performs one layout with the final size.
				return !isParentFormResizing;
			}
		}

		/// <summary>
		/// Updates the tool strip buttons.
		/// </summary>
		protected virtual void UpdateToolStripButtons()
		{
			// The engine's own toolbar items are shown only while the layout is applied and are
			// hidden in full view.
			if (PlotLayoutEngine != null && PlotLayoutEngine.ToolStripItems != null)
			{
				foreach (ToolStripItem item in PlotLayoutEngine.ToolStripItems)
				{
					item.Visible = IsLayoutApplied;
				}
			}
		}

		/// <summary>
		/// Updates the layout.
		/// </summary>
		protected virtual void UpdateLayout()
		{
			if (isLayoutApplied)
			{
				// Layout mode needs both an engine and at least one plot. Returning early here
				// also skips UpdateToolStripButtons and Invalidate.
				if (layoutEngine == null || plotList == null || 
					plotList.Count == 0)
				{
					return;
				}
				// The parent form is looked up lazily so its ResizeBegin and ResizeEnd hooks get
				// attached. FindForm can return null before the control is placed on a form, and
				// in that case the lookup is simply tried again on the next layout.
				if (parentWindow == null)
				{
					ParentWindow = this.FindForm();
				}
				layoutEngine.PerformLayout();
			}
			else
			{
				// Full view does not need a layout engine; it only needs at least one plot.
				ApplyFullscreenMode();
			}
			UpdateToolStripButtons();
			this.Invalidate();
		}

		/// <summary>
		/// Applies the fullscreen mode.
		/// </summary>
		protected void ApplyFullscreenMode()
		{
			if (plotList == null || plotList.Count == 0)
			{
				return;
			}
			if (selectedPlot == null)
			{
				SelectedPlot = plotList[0];
			}
			// Without a parent the control keeps its own size. MinimumSize is set before Size so
			// that the control fills the parent's client area and cannot shrink below it while in
			// full view.
			if (this.Parent != null)
			{
				this.MinimumSize = this.Parent.ClientSize;
				this.Size = this.Parent.ClientSize;
			}

			UpdateContainerRect();

			int offsetX = containerRect.Left;
			int offsetY = containerRect.Top;
			int width = containerRect.Width;
			int height = containerRect.Height;
			
			// The selected plot is placed at the container's left edge and every other plot is
			// shifted by whole container widths, so only the selected one falls inside the client
			// area. Example: Left 4, width 800, selected index 2 gives X = -1596, -796, 4 and 804
			// for plots 0 to 3.
			int currentIndex = plotList.IndexOf(selectedPlot);
			for (int i = 0; i < plotList.Count; i++)
			{
				offsetX = (i-currentIndex) * width + containerRect.Left;
				plotList[i].BoundingBox = new Rectangle(offsetX, offsetY, width, height);
			}
		}
		
		/// <summary>
		/// Updates the child controls.
		/// </summary>
		protected virtual void UpdateChildControls()
		{
			PlotCtrl2D[] plotCtrls = new PlotCtrl2D[plotList.Count];
			for (int i = 0; i < plotList.Count; i++)
			{
				plotCtrls[i] = plotList[i].PlotControl2D;				
			}
			this.SuspendLayout();
			this.Controls.Clear();
			this.Controls.AddRange(plotCtrls);
			this.ResumeLayout();			

		}
		
		/// <summary>
		/// Adds the plot.
		/// </summary>
		/// <param name="_plot">_plot - plotbase to be registered</param>
		public void AddPlot(IPlot _plot)
		{
			// Null and duplicate plots are ignored, so each plot is subscribed to at most once.
			if (_plot == null || plotList.Contains(_plot))
			{
				return;
			}
			plotList.Add(_plot);
			SubscribeToPlotEvents(_plot);
			// The container sets bounding boxes itself, so the plot must not size itself. Its
			// PlotControl2D is pointed at this control so it draws here.
			_plot.AutoSize = false;
			_plot.PlotControl2D = this;
			// The first plot added becomes selected, so toolbar actions have a target from the
			// start.
			if (plotList.Count == 1)
			{
				SelectedPlot = _plot;
			}
			UpdateLayout();
		}

		/// <summary>
		/// Removes the plot.
		/// </summary>
		/// <param name="_plot">_plot - plotbase to be removed</param>
		public void RemovePlot(IPlot _plot)
		{
			if (_plot == null || !plotList.Contains(_plot))
			{
				return;
			}

			// If the removed plot is selected, selection moves to the plot that follows it in the list, or to the first.
			// The field is assigned directly, so no border change and no
			// SelectedPlotChanged event happen here.
			if (selectedPlot != null && _plot.Equals(selectedPlot))
			{
				int selectedIndex = plotList.IndexOf(selectedPlot);
				if (selectedIndex + 1 < plotList.Count)
				{
					selectedPlot = plotList[selectedIndex + 1];
				}
				else
				{
					// The last plot in the list: the first plot left, if any.
					selectedPlot = (selectedIndex > 0) ? plotList[0] : null;
				}
			}
			UnsubscribeFromPlotEvents(_plot);
			plotList.Remove(_plot);
			
			// The plot is given back its own PlotCtrl2D and AutoSize, so it can stand alone
			// outside the container.
			_plot.AutoSize = true;
			_plot.PlotControl2D = new PlotCtrl2D();
			UpdateLayout();	
		}

		/// <summary>
		/// Gets the plot control2 D.
		/// </summary>
		/// <value>The plot control2 D.</value>
		public PlotCtrl2D PlotControl2D
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets the container bounds.
		/// </summary>
		/// <value>The container bounds.</value>
		public Rectangle ContainerBounds
		{
			get
			{
				return containerRect;
			}
		}

		/// <summary>
		/// Gets or sets the selected plot.
		/// </summary>
		/// <value>The selected plot.</value>
		public IPlot SelectedPlot
		{
			get
			{
				return selectedPlot;
			}
			set
			{
				// Null is ignored, so clicking empty space (where GetPlotAt returns null) keeps
				// the current selection. Assigning the already selected plot still refreshes the
				// toolbar and raises SelectedPlotChanged.
				if (value != null)
				{
					if (selectedPlot != null)
					{
						// The border marks the selection, so the old plot must lose it before the
						// new one gains it.
						selectedPlot.Renderer2D.ShowBorder = false;
					}
					selectedPlot = value;
					selectedPlot.Renderer2D.ShowBorder = true;
					UpdateCheckBoxValues();
					this.Invalidate();
					if (SelectedPlotChanged != null)
					{
						SelectedPlotChanged(this, new EventArgs());
					}
				}
			}
		}
		
		/// <summary>
		/// Overrides the inherited OnMouseDown
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			SelectedPlot = GetPlotAt(e.Location);
		}

		/// <summary>
		/// Gets the plot at a given location.
		/// </summary>
		/// <param name="_location">The _location.</param>
		/// <returns></returns>
		protected IPlot GetPlotAt(Point _location)
		{
			// When bounding boxes overlap, the plot that comes first in list order wins.
			foreach (IPlot plot in plotList)
			{
				if (plot.BoundingBox.Contains(_location))
				{
					return plot;
				}
			}
			return null;
		}

		/// <summary>
		/// Overrides the inherited OnResize
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnResize(EventArgs e)
		{
			// OnResize and OnSizeChanged both call OnSizeUpdate, so a single resize can run the
			// layout twice.
			base.OnResize(e);
			OnSizeUpdate();
		}

		/// <summary>
		/// Updates the container rect.
		/// </summary>
		protected void UpdateContainerRect()
		{
			containerRect = this.ClientRectangle;
			// The content area leaves a 4-pixel margin on each side. Example: a client area of
			// 1157x592 becomes (4,4,1149,584).
			containerRect.Inflate(-4, -4);
		}

		/// <summary>
		/// Overrides the inherited OnSizeChanged.
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			OnSizeUpdate();
		}
		
		/// <summary>
		/// Called when [size update].
		/// </summary>
		protected virtual void OnSizeUpdate()
		{
			if (!CanUpdateLayout)
			{
				return;
			}
			UpdateContainerRect();
			UpdateLayout();
		}		
		
		/// <summary>
		/// Subscribes to parent events.
		/// </summary>
		protected virtual void SubscribeToParentEvents()
		{
			if (parentWindow != null)
			{
				//to determine whether parent has began/ended resizing
				parentWindow.ResizeBegin += new EventHandler(ParentForm_ResizeBegin);
				parentWindow.ResizeEnd += new EventHandler(ParentForm_ResizeEnd);
			}
		}

		/// <summary>
		/// Unsubscribes from parent events.
		/// </summary>
		protected virtual void UnsubscribeFromParentEvents()
		{
			if (parentWindow != null)
			{
				//to determine whether parent has began/ended resizing
				parentWindow.ResizeBegin -= new EventHandler(ParentForm_ResizeBegin);
				parentWindow.ResizeEnd -= new EventHandler(ParentForm_ResizeEnd);
			}
		}

		/// <summary>
		/// Raises the resize end event.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Event data.</param>
		protected virtual void ParentForm_ResizeEnd(object sender, EventArgs e)
		{
			isParentFormResizing = false;
			OnSizeUpdate();
		}

		/// <summary>
		/// Occurs when parent resize begins.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void ParentForm_ResizeBegin(object sender, EventArgs e)
		{
			isParentFormResizing = true;
		}

		/// <summary>
		/// Initializes the layout manager.
		/// </summary>
		/// <param name="_layoutManager">The _layout manager.</param>
		protected virtual void InitLayoutManager(IPlotLayoutEngine _layoutManager)
		{
			// The handler is detached from the previous engine before the field is overwritten,
			// because afterwards only the new engine is reachable. Init runs before subscribing,
			// so size notifications raised during Init do not reach this container.
			UnsubscribeFromLayoutManagerEvents();
			layoutEngine = _layoutManager;
			layoutEngine.Init(this);
			SubscribeToLayoutManagerEvents();
		}

		/// <summary>
		/// Subscribes to layout manager events.
		/// </summary>
		protected virtual void SubscribeToLayoutManagerEvents()
		{
			// Unsubscribing first keeps repeated calls from attaching the handler twice.
			UnsubscribeFromLayoutManagerEvents();
			if (layoutEngine != null)
			{
				layoutEngine.RequiredContainerSizeChanged += 
					new EventHandler(OnRequiredContainerSizeChanged);
			}
		}

		/// <summary>
		/// Unsubscribes from layout manager events.
		/// </summary>
		protected virtual void UnsubscribeFromLayoutManagerEvents()
		{
			if (layoutEngine != null)
			{
				layoutEngine.RequiredContainerSizeChanged -= 
					new EventHandler(OnRequiredContainerSizeChanged);
			}
		}

		/// <summary>
		/// Occurs when required container size changed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void OnRequiredContainerSizeChanged(object sender, EventArgs e)
		{
			// If the parent's client area is smaller than the engine's required size, WinForms
			// clamps Size to MinimumSize, so the control can end up larger than its parent.
			this.MinimumSize = new Size(layoutEngine.RequiredContainerSize.Width,
				layoutEngine.RequiredContainerSize.Height);
			if (this.Parent != null)
			{
				this.Size = this.Parent.ClientSize;
			}
			UpdateContainerRect();
		}

		/// <summary>
		/// Inits the toolstrip.
		/// </summary>
		protected virtual void InitToolstrip()
		{
			if (toolStripItems == null)
			{
				toolStripItems = new List<ToolStripItem>();
			}
			comboAxis = new ToolStripComboBox();
			btnZoomIn = new System.Windows.Forms.ToolStripButton();
			btnZoomOut = new System.Windows.Forms.ToolStripButton();
			btnPan = new System.Windows.Forms.ToolStripButton();
			btnSelectZoom = new ToolStripButton();
			btnReset = new System.Windows.Forms.ToolStripButton();
			btnShowGrid = new System.Windows.Forms.ToolStripButton();
			btnXCursors = new System.Windows.Forms.ToolStripButton();
			btnYCursors = new System.Windows.Forms.ToolStripButton();
			toolStripSeparator1 = new ToolStripSeparator();
			toolStripSeparator2 = new ToolStripSeparator();
			toolStripSeparator3 = new ToolStripSeparator();
			toolStripSeparator4 = new ToolStripSeparator();
			toolStripSeparator5 = new ToolStripSeparator();
			btnShowLegend = new System.Windows.Forms.ToolStripButton();
			btnShowMarkers = new System.Windows.Forms.ToolStripButton();

			toolStripItems.AddRange(new ToolStripItem[]{comboAxis,
				btnZoomIn, btnZoomOut, btnReset, toolStripSeparator1,
				btnSelectZoom, btnPan, toolStripSeparator2, btnShowGrid, btnShowLegend,
				btnShowMarkers, btnXCursors, btnYCursors, toolStripSeparator3});
			// 
			// comboAxis
			// 
			this.comboAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAxis.Items.AddRange(new object[]{"X-Axis", "Y-Axis", "Both"});
			this.comboAxis.Name = "comboAxis";
			this.comboAxis.Size = new System.Drawing.Size(80, 28);
			// Index 2 is "Both", so zoom, reset and grid act on both axes by default.
			this.comboAxis.SelectedIndex= 2;
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnZoomIn.Image = Resources.zoomin;
			this.btnZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Size = new System.Drawing.Size(69, 25);
			this.btnZoomIn.Text = "Zoom In";
			this.btnZoomIn.Click += new System.EventHandler(this.OnZoomInClick);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnZoomOut.Image = Resources.zoomout;
			this.btnZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new System.Drawing.Size(81, 25);
			this.btnZoomOut.Text = "Zoom Out";
			this.btnZoomOut.Click += new System.EventHandler(this.OnZoomOutClick);
			// 
			// btnReset
			// 
			this.btnReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnReset.Image = Resources.resetzoom;
			this.btnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(49, 25);
			this.btnReset.Text = "Reset";
			this.btnReset.ToolTipText = "Reset Display";
			this.btnReset.Click += new System.EventHandler(this.OnResetClick);
			// 
			// btnSelectZoom
			// 
			this.btnSelectZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSelectZoom.Image = Resources.selectzoom;
			this.btnSelectZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSelectZoom.Name = "btnSelectZoom";
			this.btnSelectZoom.Size = new System.Drawing.Size(49, 25);
			this.btnSelectZoom.Text = "Select Zoom";
			this.btnSelectZoom.Click += new System.EventHandler(this.OnSelectZoomBtnClick);
			// 
			// btnPan
			// 
			this.btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPan.Image = Resources.pan;
			this.btnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPan.Name = "btnPan";
			this.btnPan.Size = new System.Drawing.Size(49, 25);
			this.btnPan.Text = "Pan";
			// Pan has no CheckOnClick. OnPanBtnClick toggles it itself, and UpdatePlotCursor keeps
			// it exclusive with Select Zoom.
			this.btnPan.Checked = true;
			this.btnPan.Click += new System.EventHandler(this.OnPanBtnClick);
			// 
			// btnShowGrid
			// 
			this.btnShowGrid.BackColor = System.Drawing.SystemColors.Control;
			this.btnShowGrid.Checked = true;
			this.btnShowGrid.CheckOnClick = true;
			this.btnShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnShowGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShowGrid.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0);
			this.btnShowGrid.Image = Resources.gridtoggle;
			this.btnShowGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowGrid.Name = "btnShowGrid";
			this.btnShowGrid.Size = new System.Drawing.Size(81, 25);
			this.btnShowGrid.Text = "Show Grid";
			this.btnShowGrid.Click += new System.EventHandler(this.OnShowGridClick);
			// 
			// btnXCursors
			// 
			this.btnXCursors.BackColor = System.Drawing.SystemColors.Control;
			this.btnXCursors.Checked = true;
			this.btnXCursors.CheckOnClick = true;
			this.btnXCursors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnXCursors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnXCursors.Image = Resources.xcursors;
			this.btnXCursors.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0);
			this.btnXCursors.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnXCursors.Name = "btnXCursors";
			this.btnXCursors.Size = new System.Drawing.Size(81, 25);
			this.btnXCursors.Text = "Show X-Axis Cursors";
			this.btnXCursors.Text = "Show X-Axis Cursors";
			this.btnXCursors.Click += new System.EventHandler(OnShowCursorBtnClick);
			// 
			// btnYCursors
			// 
			this.btnYCursors.BackColor = System.Drawing.SystemColors.Control;
			this.btnYCursors.Checked = true;
			this.btnYCursors.CheckOnClick = true;
			this.btnYCursors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnYCursors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnYCursors.Image = Resources.ycursors;
			this.btnYCursors.ForeColor = System.Drawing.Color.FromArgb(64, 0, 0);
			this.btnYCursors.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnYCursors.Name = "btnYCursors";
			this.btnYCursors.Size = new System.Drawing.Size(81, 25);
			this.btnYCursors.Text = "Show Y-Axis Cursors";
			this.btnYCursors.Text = "Show Y-Axis Cursors";
			this.btnYCursors.Click += new System.EventHandler(OnShowCursorBtnClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(20, 28);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(20, 28);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(20, 28);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(20, 28);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(20, 28);
			// 
			// btnShowLegend
			// 
			this.btnShowLegend.CheckOnClick = true;
			this.btnShowLegend.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnShowLegend.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowLegend.Name = "btnShowLegend";
			this.btnShowLegend.Size = new System.Drawing.Size(102, 25);
			this.btnShowLegend.Text = "Show Legend";
			this.btnShowLegend.Click += new System.EventHandler(this.OnShowLegendClick);
			// 
			// btnShowMarkers
			// 
			this.btnShowMarkers.CheckOnClick = true;
			this.btnShowMarkers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnShowMarkers.Image = Resources.maskdefinition;
			this.btnShowMarkers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnShowMarkers.Name = "btnShowMarkers";
			this.btnShowMarkers.Size = new System.Drawing.Size(141, 24);
			this.btnShowMarkers.Text = "Show Data Markers";
			this.btnShowMarkers.Click += new System.EventHandler(this.OnShowDataMarkClick);
		}

		/// <summary>
		/// Occurs when [show cursor btn click].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnShowCursorBtnClick(object sender, EventArgs e)
		{
			// This handler is shared by both cursor buttons and tells them apart by sender. With
			// CheckOnClick, Checked has already flipped by the time Click is raised, so the new
			// state is what gets applied.
			if (sender.Equals(btnXCursors))
			{
				if (selectedPlot != null)
				{
					selectedPlot.XAxis.Renderer.ShowCursors = btnXCursors.Checked;
				}
			}
			else if (sender.Equals(btnYCursors))
			{
				if (selectedPlot != null)
				{
					selectedPlot.YAxis.Renderer.ShowCursors = btnYCursors.Checked;
				}
			}
		}

		/// <summary>
		/// Updates the check box values.
		/// </summary>
		private void UpdateCheckBoxValues()
		{
			if (selectedPlot == null)
			{
				return;
			}
			btnShowLegend.Checked = selectedPlot.Renderer2D.ShowLegend;
			btnXCursors.Checked = selectedPlot.XAxis.Renderer.ShowCursors;
			btnYCursors.Checked = selectedPlot.YAxis.Renderer.ShowCursors;
			// Reassigning the plot's own drag mode brings the Pan and Select Zoom buttons in line
			// with that plot.
			UpdatePlotCursor(selectedPlot.MouseDragMode);
			// The Grid button reflects the X axis for "X-Axis" and "Both", and the Y axis only for
			// "Y-Axis".
			if (IsXAxisSelected())
			{
				btnShowGrid.Checked = selectedPlot.XAxis.Renderer.ShowGrid;
			}
			else if (IsYAxisSelected())
			{
				btnShowGrid.Checked = selectedPlot.YAxis.Renderer.ShowGrid;
			}
			btnShowLegend.Checked = selectedPlot.Renderer2D.ShowLegend;
			if (selectedPlot.DataSource != null)
			{
				int countTrue = 0;
				for (int i = 0; i < selectedPlot.DataSource.DataSeriesCount; i++)
				{
					if (selectedPlot.DataSource.GetDataSeries(i) != null && 
						selectedPlot.DataSource.GetDataSeries(i).RenderInfo != null &&
						selectedPlot.DataSource.GetDataSeries(i).RenderInfo.ShowDataMarks)
					{
						countTrue++;
					}
				}

				// Three marker states: all series marked gives Checked, some gives Indeterminate,
				// none gives unchecked. Example: 2 of 3 series marked gives Indeterminate. A data
				// source with zero series also ends up unchecked.
				if (countTrue > 0)
				{
					btnShowMarkers.Checked = true;
					if (countTrue == selectedPlot.DataSource.DataSeriesCount)
					{
						btnShowMarkers.CheckState = CheckState.Checked;
					}
					else
					{
						btnShowMarkers.CheckState = CheckState.Indeterminate;
					}
				}
				else
				{
					btnShowMarkers.Checked = false;
				}		
			}
		}

		/// <summary>
		/// Determines whether [is X axis selected].
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [is X axis selected]; otherwise, <c>false</c>.
		/// </returns>
		private bool IsXAxisSelected()
		{
			// These strings must match the items added to comboAxis in InitToolstrip. "Both"
			// counts as both X and Y being selected.
			return comboAxis.SelectedItem.ToString() == "Both" ||
				comboAxis.SelectedItem.ToString() == "X-Axis";			
		}

		/// <summary>
		/// Determines whether [is Y axis selected].
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if [is Y axis selected]; otherwise, <c>false</c>.
		/// </returns>
		private bool IsYAxisSelected()
		{
			return comboAxis.SelectedItem.ToString() == "Both" ||
				comboAxis.SelectedItem.ToString() == "Y-Axis";
		}

		/// <summary>
		/// Handles the selectedPlotChanged event (Occurs when selected plot changed) of the plotContainer control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void plotContainer_selectedPlotChanged(object sender, EventArgs e)
		{ 
			UpdateCheckBoxValues();
		}

		private void UnsubscribeFromPlotEvents(IPlot _plot)
		{
			if (_plot != null)
			{
				_plot.MouseDown -= new MouseEventHandler(OnPlotMouseDown);
				_plot.Click -= new EventHandler(OnPlotClick);
			}
		}
		/// <summary>
		/// Called when [plot mouse down].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		protected virtual void OnPlotMouseDown(object sender, MouseEventArgs e)
		{            
            // This local shadows the selectedPlot field, so the property is used explicitly to go
            // through the setter.
            IPlot selectedPlot = sender as IPlot;
			if (selectedPlot != null)
			{
				this.SelectedPlot = selectedPlot;
			}
		}

		private void SubscribeToPlotEvents(IPlot _plot)
		{
			// Unsubscribing first keeps a plot from ever having two copies of these handlers
			// attached.
			UnsubscribeFromPlotEvents(_plot);
			if (_plot != null)
			{
				_plot.MouseDown += new MouseEventHandler(OnPlotMouseDown);
				_plot.Click += new EventHandler(OnPlotClick);
			}
		}

		/// <summary>
		/// Called when [plot click].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void OnPlotClick(object sender, EventArgs e)
		{
			if (btnZoomIn.Checked)
			{
				if (IsXAxisSelected())
				{
					// Zooming at a point uses Control.MousePosition, which is in screen
					// coordinates, not the MouseEventArgs location.
					PlotFacade.ZoomInAt(selectedPlot, AxisType.X_AXIS, Control.MousePosition);
				}
				if (IsYAxisSelected())
				{
					PlotFacade.ZoomInAt(selectedPlot, AxisType.Y_AXIS, Control.MousePosition);
				}
			}
			else if (btnZoomOut.Checked)
			{
				if (IsXAxisSelected())
				{
					PlotFacade.ZoomOutAt(selectedPlot, AxisType.X_AXIS, Control.MousePosition);
				}
				if (IsYAxisSelected())
				{
					PlotFacade.ZoomOutAt(selectedPlot, AxisType.Y_AXIS, Control.MousePosition);
				}
			}
		}

		/// <summary>
		/// Selects the next plot.
		/// </summary>
		protected void SelectNext(bool _updateLayout = false)
		{	
			if (plotList.Count == 0)
			{
				return;
			}
			// Selection clamps at the last plot and does not wrap. If selectedPlot is not in the
			// list, IndexOf returns -1 and plot 0 is selected.
			int currentIndex = plotList.IndexOf(selectedPlot);
			if (currentIndex + 1 >= plotList.Count)
			{
				currentIndex = plotList.Count - 1;
			}
			else
			{
				currentIndex = currentIndex + 1;
			}
			SelectedPlot = plotList[currentIndex];
			if (_updateLayout)
			{				
				UpdateLayout();
			}
		}
		
		/// <summary>
		/// Selects the above plot.
		/// </summary>
		/// <param name="_updateLayout">if set to <c>true</c> [_update layout].</param>
		protected void SelectAbove(bool _updateLayout = false)
		{
			if (selectedPlot == null)
			{
				return;
			}
			Point midPoint = Utils.GetMidPoint(selectedPlot.BoundingBox);
			// The probe point is one plot height above the selected plot's centre, which only
			// lands in the row above when rows have equal height. Example: box (4,304,400,300) has
			// centre (204,454), and the probe (204,154) hits a plot spanning Y 4 to 303. In full
			// view all plots share the same Y, so nothing is hit and the selection stays.
			midPoint.Y = midPoint.Y - selectedPlot.BoundingBox.Height;
			foreach (IPlot plot in plotList)
			{
				if (plot.BoundingBox.Contains(midPoint))
				{
					SelectedPlot = plot;
					if (_updateLayout)
					{					
						UpdateLayout();
					}
					break;
				}
			}
		}
		/// <summary>
		/// Selects the below plot.
		/// </summary>
		/// <param name="_updateLayout">if set to <c>true</c> [_update layout].</param>
		protected void SelectBelow(bool _updateLayout = false)
		{
			if (selectedPlot == null)
			{
				return;
			}
			Point midPoint = Utils.GetMidPoint(selectedPlot.BoundingBox);
			// This mirrors SelectAbove: the probe is one plot height below the centre. If no plot
			// contains it, the selection is left unchanged.
			midPoint.Y = midPoint.Y + selectedPlot.BoundingBox.Height;
			foreach (IPlot plot in plotList)
			{
				if (plot.BoundingBox.Contains(midPoint))
				{
					SelectedPlot = plot;
					if (_updateLayout)
					{					
						UpdateLayout();
					}
					break;
				}
			}
		}
		/// <summary>
		/// Selects the previous plot.
		/// </summary>
		protected void SelectPrevious(bool _updateLayout = false)
		{
			if (plotList.Count == 0)
			{
				return;
			}
			// Selection clamps at the first plot. A selectedPlot that is not in the list gives -2
			// here, which also ends up at plot 0.
			int currentIndex = plotList.IndexOf(selectedPlot);
			if (currentIndex - 1 < 0)
			{
				currentIndex = 0;
			}
			else
			{
				currentIndex = currentIndex - 1;
			}
			SelectedPlot = plotList[currentIndex];
			if (_updateLayout)
			{
				UpdateLayout();
			}
		}

		/// <summary>
		/// Handles the Click event of the btnNext control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnNextBtnClick(object sender, EventArgs e)
		{
			SelectNext(true);
		}

		/// <summary>
		/// Handles the Click event of the btnPrev control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnPrevBtnClick(object sender, EventArgs e)
		{
			SelectPrevious(true);
		}

		/// <summary>
		/// Handles the Click event of the btnZoomIn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnZoomInClick(object sender, EventArgs e)
		{
			// Zoom, reset and grid act on each axis chosen in comboAxis; with "Both" both calls
			// run.
			if (IsXAxisSelected())
			{
				PlotFacade.ZoomIn(selectedPlot, AxisType.X_AXIS);			
			}
			if (IsYAxisSelected())
			{
				PlotFacade.ZoomIn(selectedPlot, AxisType.Y_AXIS);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnZoomOut control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnZoomOutClick(object sender, EventArgs e)
		{
			if (IsXAxisSelected())
			{
				PlotFacade.ZoomOut(selectedPlot, AxisType.X_AXIS);
			}
			if (IsYAxisSelected())
			{
				PlotFacade.ZoomOut(selectedPlot, AxisType.Y_AXIS);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnReset control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnResetClick(object sender, EventArgs e)
		{
			if (IsXAxisSelected())
			{
				PlotFacade.ResetZoom(selectedPlot, AxisType.X_AXIS);
			}
			if (IsYAxisSelected())
			{
				PlotFacade.ResetZoom(selectedPlot, AxisType.Y_AXIS);
			}
		}

		/// <summary>
		/// Called when [pan BTN click].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void OnPanBtnClick(object sender, EventArgs e)
		{
			// Pan and Select Zoom are toggled here because they lack CheckOnClick.
			// UpdatePlotCursor then clears the other button, but only when a plot is selected.
			btnPan.Checked = !btnPan.Checked;
			UpdatePlotCursor(btnPan.Checked?MouseDragMode.PAN:MouseDragMode.CUSTOM);
		}

		/// <summary>
		/// Called when [select zoom BTN click].
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void OnSelectZoomBtnClick(object sender, EventArgs e)
		{
			btnSelectZoom.Checked = !btnSelectZoom.Checked;
			UpdatePlotCursor(btnSelectZoom.Checked?MouseDragMode.SELECTZOOM:MouseDragMode.CUSTOM);
		}

		/// <summary>
		/// Handles the Click event of the btnShowGrid control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnShowGridClick(object sender, EventArgs e)
		{
			if (IsXAxisSelected())
			{
				PlotFacade.ShowGridLines(selectedPlot, AxisType.X_AXIS, btnShowGrid.Checked);
			}
			if (IsYAxisSelected())
			{
				PlotFacade.ShowGridLines(selectedPlot, AxisType.Y_AXIS, btnShowGrid.Checked);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnShowLegend control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnShowLegendClick(object sender, EventArgs e)
		{
			if (selectedPlot != null)
			{
				PlotFacade.ShowLegend(selectedPlot, btnShowLegend.Checked);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnShowDataMark control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnShowDataMarkClick(object sender, EventArgs e)
		{
			if (selectedPlot != null && selectedPlot.DataSource != null)
			{
				for (int i = 0; i < selectedPlot.DataSource.DataSeriesCount; i++)
				{
					if (selectedPlot.DataSource.GetDataSeries(i) != null && 
						selectedPlot.DataSource.GetDataSeries(i).RenderInfo != null)
					{
						selectedPlot.DataSource.GetDataSeries(i).RenderInfo.ShowDataMarks = btnShowMarkers.Checked;
					}
				}
			}
		}

		/// <summary>
		/// Processes the CMD key.
		/// </summary>
		/// <param name="msg">The message data.</param>
		/// <param name="keyData">The key data.</param>
		/// <returns></returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// In full view, arrow navigation must also re-run the layout so the newly selected
			// plot is shifted into the visible slot. With a layout applied, only the selection and
			// border change.
			bool updateLayout = !IsLayoutApplied;
            switch (keyData)
            {
                case (Keys.Right):
                    SelectNext(updateLayout);
                    break;
                case (Keys.Left):
                    SelectPrevious(updateLayout);
                    break;
                case (Keys.Up):
                    SelectAbove(updateLayout);
                    break;
                case (Keys.Down):
                    SelectBelow(updateLayout);
                    break;
                // Return switches to one-plot-at-a-time view and Escape goes back to the layout
                // engine. Keys are always passed on to the base class afterwards, so none are
                // consumed here.
                case (Keys.Return):
                    IsLayoutApplied = false;
                    break;
                case (Keys.Escape):
                    IsLayoutApplied = true;
                    break;
            }
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Updates the plot cursor.
		/// </summary>
		/// <param name="_dragMode">The _drag mode.</param>
		protected virtual void UpdatePlotCursor(MouseDragMode _dragMode)
		{
			if (selectedPlot == null)
			{
				return;
			}
			selectedPlot.MouseDragMode = _dragMode;
			switch (_dragMode)
			{
				case MouseDragMode.SELECTZOOM:
					btnSelectZoom.Checked = true;
					btnPan.Checked = false;
					return;
				case MouseDragMode.PAN:
					btnSelectZoom.Checked = false;
					btnPan.Checked = true;
					return;
				default:
					btnSelectZoom.Checked = false;
					btnPan.Checked = false;
					// Only the mode with neither pan nor select zoom resets the plot's cursor.
					selectedPlot.DefaultCursor = Cursors.Default;
					return;
			}
		}

		/// <summary>
		/// Refreshes the display.
		/// </summary>
		public void RefreshDisplay()
		{
			Invalidate();
		}

		/// <summary>
		/// Clears all.
		/// </summary>
		public void ClearAll()
		{
			if (plotList != null)
			{
				plotList.Clear();
			}
			RefreshDisplay();
		}

		/// <summary>
		/// Determines whether this instance contains the specified _plot.
		/// </summary>
		/// <param name="_plot">The _plot.</param>
		/// <returns>
		/// 	<c>true</c> if the specified _plot contains; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(IPlot _plot)
		{
			return	_plot != null && plotList != null && plotList.Contains(_plot);
		}

		/// <summary>
		/// Gets the plots.
		/// </summary>
		/// <param name="_plotTitle">The _plot title.</param>
		/// <returns></returns>
		public List<IPlot> GetPlots(String _plotTitle)
		{
			if (plotList == null)
			{
				return null;
			}
			// Titles must match exactly; if none match, an empty list is returned, not null.
			return plotList.FindAll(delegate(IPlot p) { return p.Title == _plotTitle; } );
		}

		/// <summary>
		/// Indexes the of.
		/// </summary>
		/// <param name="_plot">The _plot.</param>
		/// <returns></returns>
		public int IndexOf(IPlot _plot)
		{
			if (_plot != null && plotList != null)
			{
				return plotList.IndexOf(_plot);
			}
			return -1;
		}

		/// <summary>
		/// Gets the plot.
		/// </summary>
		/// <param name="_index">The _index.</param>
		/// <returns></returns>
		public IPlot GetPlot(int _index)
		{
			// An index out of range returns null instead of throwing.
			if (plotList == null || _index < 0 || _index >= plotList.Count)
			{
				return null;
			}
			return plotList[_index];
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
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
			this.SuspendLayout();
			// 
			// MultiPlotContainer2D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MultiPlotContainer2D";
			this.Size = new System.Drawing.Size(1157, 592);
			this.ResumeLayout(false);
		}

		#endregion

        /// <summary>
        /// The interface's Paint event is forwarded to this control's own Paint event.
        /// </summary>
        event System.Windows.Forms.PaintEventHandler IMultiPlotContainer.Paint
        {
            add
            {
                this.Paint += value;
            }
            remove
            {
                this.Paint -= value;
            }
        }
    }
}
