#region Using directives
using System;
#endregion //Using directives

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Defines the most basic Axis implementation and provides handling of Data Cursor interactions
	/// </summary>
	public abstract class Axis : IAxis, IDisposable
	{
		#region Instance variables
		/// <summary>
		/// Holds the Axis Scale object for an axis
		/// </summary>
		protected IAxisScale scale;

		/// <summary>
		/// Holds the Axis Axis Renderer object for an axis
		/// </summary>
		protected IAxisRenderer renderer;

		/// <summary>
		/// Holds the DataCursorManager object for an axis
		/// </summary>
		protected IDataCursorManager dataCursorManager;

		/// <summary>
		/// Holds a reference to the plot for which this axis belongs to
		/// </summary>
		protected IPlot plot;

		/// <summary>
		/// Holds Pixel Max value
		/// </summary>
		protected double pixelMax;

		/// <summary>
		/// Holds Pixel Min value
		/// </summary>
		protected double pixelMin;

		/// <summary>
		/// Holds Data Max value
		/// </summary>
		protected double dataMax;

		/// <summary>
		/// Holds Data Min value
		/// </summary>
		protected double dataMin;

		/// <summary>
		/// Holds Axis label
		/// </summary>
		protected string label;

		/// <summary>
		/// Holds the bounding rectangle for an axis. In case of X-Axis, the height is not used, in case of Y-Axis the width is not used
		/// </summary>
		protected System.Drawing.Rectangle boundingBox;

		/// <summary>
		/// Holds the data value represented by one graticule division
		/// </summary>
		protected double dataValuePerGraticuleDivision;

		/// <summary>
		/// Holds the size of the axis
		/// </summary>
		protected double size = Defaults.DefaultPlotTitleSize;
		#endregion

		#region Events
		/// <summary>
		/// An event that gets notified if any part of the implementation changes and needs a re-draw
		/// </summary>
		public event EventHandler Updated;

		#endregion

		#region Public methods
		#region Properties
		#region Implementation specific
		/// <summary>
		/// Gets the type of this Axis
		/// </summary>
		public virtual AxisType AxisType
		{
			get
			{
				return AxisType.UNDEFINED;
			}
		}

		/// <summary>
		/// Gets or sets the scale object
		/// </summary>
		public virtual IAxisScale Scale
		{
			get
			{
				return this.scale;
			}
			set
			{
				// Assigning an equal scale is a no-op, so events are not rewired.
				if (this.scale != null && this.scale.Equals(value))
					return;

				// The handler is removed from the old scale before replacing it so the old scale
				// no longer raises this axis's Updated event.
				this.UnsubscribeFromScaleEvents();
				this.scale = value;
				this.SubscribeToScaleEvents();
				// value must not be null; InitAxis is called on it unconditionally.
				this.scale.InitAxis(this);
			}
		}

		/// <summary>
		/// Gets or sets the renderer object
		/// </summary>
		public virtual IAxisRenderer Renderer
		{
			get
			{
				return this.renderer;
			}
			set
			{
				// As with Scale, an equal renderer is kept and a null value throws in InitAxis.
				if (this.renderer != null && this.renderer.Equals(value))
					return;
				this.renderer = value;
				this.renderer.InitAxis(this);
			}
		}

		/// <summary>
		/// Gets an axis managed instance of DataCursorManager
		/// </summary>
		public virtual IDataCursorManager DataCursorManager
		{
			get
			{
				return this.dataCursorManager;
			}
		}

		/// <summary>
		/// Gets the plot for which this Axis maps
		/// </summary>
		public virtual IPlot Plot
		{
			get
			{
				return plot;
			}
		}

		/// <summary>
		///  Gets the Pixel max value for an axis
		/// </summary>
		public virtual double PixelMax
		{
			get
			{
				return pixelMax;
			}
		}

		/// <summary>
		///  Gets the Pixel min value for an axis
		/// </summary>
		public virtual double PixelMin
		{
			get
			{
				return pixelMin;
			}
		}

		/// <summary>
		/// Gets or sets the size of Axis.
		/// </summary>
		public virtual double Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		/// <summary>
		/// Gets the max value of the Axis based on data source
		/// </summary>
		public virtual double DataMax
		{
			get
			{
				return this.dataMax;
			}
		}

		/// <summary>
		/// Gets the min value of the Axis based on data source
		/// </summary>
		public virtual double DataMin
		{
			get
			{
				return this.dataMin;
			}
		}

		/// <summary>
		/// Gets or set the Axis label
		/// </summary>
		public virtual string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		/// <summary>
		/// Gets or sets the bounding rectangle. In case of X-Axis, the height is not used, in case of Y-Axis the width is not used
		/// </summary>
		public System.Drawing.Rectangle BoundingBox
		{
			get
			{
				return this.boundingBox;
			}
			set
			{
				this.boundingBox = value;
				// The pixel range follows the box, so the box must be set before pixel conversions
				// are meaningful. RaiseUpdatedEvent then needs a plot, so this setter requires
				// InitPlot first.
				this.UpdatePixelRange();
				this.RaiseUpdatedEvent();
			}
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public Axis()
		{
		}
		#endregion

		#region Implementation specific public methods
		/// <summary>
		/// Indicates connecting this axis object to a plot
		/// Note: This must be called before Axis can be used
		/// </summary>
		public virtual void InitPlot(IPlot _plot)
		{
			// Re-initializing with the same plot keeps existing subscriptions and size.
			if (this.plot != null && this.plot.Equals(_plot))
				return;

			this.UnsubscribeFromPlotEvents();

			this.plot = _plot;
			// Size depends on the virtual AxisType, so derived classes decide which default
			// applies; any earlier Size assignment is overwritten.
			this.size = (this.AxisType == Common.Plot.AxisType.X_AXIS) ? Defaults.DefaultXAxisSize : Defaults.DefaultYAxisSize;
			// The data range is computed before events are attached, so the first plot update
			// already sees valid limits.
			this.UpdateDataRange();

			this.SubscribeToPlotEvents();
		}

		/// <summary>
		/// Raises the Updated event if any part of the implementation changes and needs a re-draw
		/// </summary>
		protected virtual void RaiseUpdatedEvent()
		{
			if (this.Updated != null)
				Updated(this, new EventArgs());

			// Every update also invalidates the plot; plot must be set, otherwise this throws.
			this.plot.Invalidate();
		}

		/// <summary>
		/// Initializes axis object
		/// </summary>
		public virtual void Init(IAxisScale _axisScale, IAxisRenderer _axisRenderer, IDataCursorManager _dataCursorManager)
		{
			// Initialize The Data Cursor
			this.dataCursorManager = _dataCursorManager;
			// The cursor manager may be null; the field is still overwritten, so a previous
			// manager is dropped without disposal.
			if (_dataCursorManager != null)
				this.dataCursorManager.InitAxis(this);

			// The renderer is attached before the scale; both setters call InitAxis with this
			// axis.
			this.Renderer = _axisRenderer;
			this.Scale = _axisScale;

			// The ranges are recomputed after the scale is attached so it sees the current data
			// and pixel limits.
			this.UpdateDataRange();
			this.UpdatePixelRange();
		}
		#endregion

		#region Protected Methods

		#region General Methods
		/// <summary>
		/// Gets the min/max values to update the scale
		/// </summary>
		protected virtual void UpdateDataRange()
		{
		}
		#endregion

		#region Event Handling methods
		/// <summary>
		/// Initializes the Axis objects event subscription to plot events for 
		///			- Plot Dragged
		///			- Data Cursor Dragged
		///			- Plot update
		/// </summary>
		protected virtual void SubscribeToPlotEvents()
		{
			// Removing first keeps handlers from being attached twice when this is called
			// repeatedly. Removal with a new delegate works because delegates compare by target
			// and method.
			this.UnsubscribeFromPlotEvents();
			if (this.plot != null)
			{
				this.plot.PlotDragged += new EventHandler(OnPlotDragged);
				this.plot.DataCursorDragged += new EventHandler(OnDataCursorDragged);
				this.plot.Updated += new EventHandler(OnPlotUpdated);
			}
		}

		/// <summary>
		/// Subscribes to the Scale update event
		/// </summary>
		protected virtual void SubscribeToScaleEvents()
		{
			// Same guard against double subscription as for plot events.
			this.UnsubscribeFromScaleEvents();
			if (this.scale != null)
			{
				this.scale.Updated += new EventHandler(OnScaleUpdate);
			}
		}

		/// <summary>
		/// Unsubscribes from the Scale update event
		/// </summary>
		protected virtual void UnsubscribeFromScaleEvents()
		{
			if (this.scale != null)
			{
				this.scale.Updated -= new EventHandler(OnScaleUpdate);
			}
		}

		/// <summary>
		/// Handles the event where the Scale object is updated.
		/// Note: This raises the axis Updated Event
		/// </summary>
		protected virtual void OnScaleUpdate(object sender, EventArgs e)
		{
			this.RaiseUpdatedEvent();
		}
	
		/// <summary>
		/// Handles the Plot Update event
		/// </summary>
		protected virtual void OnPlotUpdated(object sender, EventArgs e)
		{
			// Data range comes before pixel range, then listeners are notified, so redraws see
			// both.
			this.UpdateDataRange();
			this.UpdatePixelRange();
			this.RaiseUpdatedEvent();
		}

		/// <summary>
		/// Unsubscribes from all plot related events to which this Axis object subscribed to.
		/// </summary>
		protected virtual void UnsubscribeFromPlotEvents()
		{
			if (this.plot != null)
			{
				this.plot.PlotDragged -= new EventHandler(OnPlotDragged);
				this.plot.DataCursorDragged -= new EventHandler(OnDataCursorDragged);
				this.plot.Updated -= new EventHandler(OnPlotUpdated);
			}
		}

		/// <summary>
		/// Handles the Data Cursor drag event.
		/// Note : This is an abstract level implementation. See XAxis and YAxis for more information
		///			on how inherited classes implement their versions of this event.
		/// </summary>
		/// <param name="sender">DataCursor objectt which is dragged</param>
		/// <param name="e">Pixel drag values</param>
		protected virtual void OnDataCursorDragged(object sender, EventArgs e)
		{
			this.RaiseUpdatedEvent();
		}

		/// <summary>
		/// Default implementation of what happens on Plot Drag
		/// </summary>
		protected virtual void OnPlotDragged(object sender, EventArgs e)
		{
			DragEventArgs dragEventArgs = e as DragEventArgs;
			if (dragEventArgs == null)
				return;

			// X offset moves opposite to the drag, while Y adds DeltaY because screen Y grows
			// downward.
			if (this.AxisType == Common.Plot.AxisType.X_AXIS)
				scale.PixelOffset -= dragEventArgs.DeltaX;
			else
				scale.PixelOffset += dragEventArgs.DeltaY;

			this.RaiseUpdatedEvent();
		}
		#endregion

		#region Methods to determine if Data is valid
		/// <summary>
		/// Determines whether the given data value is valid.
		/// </summary>
		/// <param name="_dataVal">Data value</param>
		/// <returns>True if valid, false otherwise.</returns>
		public virtual bool IsValidData(double _dataVal)
		{
			// Non-finite values are rejected before the range test.
			bool isInvalid = double.IsNegativeInfinity(_dataVal) ||
				double.IsPositiveInfinity(_dataVal) ||
				double.IsInfinity(_dataVal) ||
				double.IsNaN(_dataVal);

			// Both limits are inclusive.
			bool isInRange = (_dataVal <= dataMax && _dataVal >= dataMin);

			return (!isInvalid) ? isInRange : false;

		}

		/// <summary>
		/// Determines whether the given pixel is valid.
		/// </summary>
		/// <returns>True if valid, false otherwise.</returns>
		public virtual bool IsValidPixelPosition(double _pixel)
		{
			// Checks a pixel by converting it through the scale, so a scale must be assigned.
			return IsValidData(scale.Pixel2DataVal(_pixel));
		}
		#endregion

		#region Methods to update plot data range
		/// <summary>
		/// Updates the axis pixel range based on this definition for X and Y axis.
		/// X-axis - boundingBox.Right, boundingBox.Left
		/// Y-axis - boundingBox.Bottom, boundingBox.Top
		/// </summary>
		protected virtual void UpdatePixelRange()
		{
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up method
		/// </summary>
		public virtual void Dispose()
		{
			// Event handlers are removed first so no plot event reaches a half-disposed axis.
			this.UnsubscribeFromPlotEvents();

			if (this.renderer != null)
			{
				this.renderer.Dispose();
				// Fields are nulled so a second Dispose does nothing.
				this.renderer = null;
			}

			if (this.scale != null)
			{
				this.scale.Dispose();
				this.scale = null;
			}

			if (this.dataCursorManager != null)
			{
				this.dataCursorManager.Dispose();
				this.dataCursorManager = null;
			}
		}
		#endregion

		#endregion

		#region Implementation Specific Public Methods

		/// <summary>
		/// Returns a rectangle defining the data cursor boundry based on its alignment for the Plot Area
		/// Note: All positions are relative to a rectangle based on center of the plot
		/// </summary>
		/// <param name="_dataCursor">Instance of a data cursor</param>
		public virtual System.Drawing.RectangleF GetDataCursorBounds(IDataCursor _dataCursor)
		{
			// Only cursors owned by this axis's manager get bounds; others, or a missing manager,
			// get RectangleF.Empty.
			if (this.dataCursorManager != null && dataCursorManager.Contains(_dataCursor))
			{
				switch (_dataCursor.Alignment)
				{
					case DataCursorAlignment.Left:
						return new System.Drawing.RectangleF(_dataCursor.Position.X, _dataCursor.Position.Y,
							this.plot.PlotArea.Width, (float)_dataCursor.Thickness);

					case DataCursorAlignment.Right:
						// Right-aligned cursors extend leftward by the plot width from their
						// position.
						return new System.Drawing.RectangleF(_dataCursor.Position.X - this.plot.PlotArea.Width, _dataCursor.Position.Y,
							this.plot.PlotArea.Width, (float)_dataCursor.Thickness);

					case DataCursorAlignment.Top:
						return new System.Drawing.RectangleF(_dataCursor.Position.X, _dataCursor.Position.Y,
							(float)_dataCursor.Thickness, this.plot.PlotArea.Height);

					case DataCursorAlignment.Bottom:
						// Bottom-aligned cursors extend upward by the plot height from their
						// position.
						return new System.Drawing.RectangleF(_dataCursor.Position.X, _dataCursor.Position.Y - this.plot.PlotArea.Height,
							(float)_dataCursor.Thickness, this.plot.PlotArea.Height);
				}
			}
			return System.Drawing.RectangleF.Empty;
		}
		#endregion

		#endregion //Public methods
	} // End abstract Class Axis
}// End namespace Zalrotor.Components.Common.Plot
