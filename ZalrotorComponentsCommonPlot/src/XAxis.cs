#region Using directives
using System;
using System.Linq;
using System.Drawing;
#endregion


namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Defines the XAxis implementation and provides XAxis handling of Data Cursor interactions
	/// Note: XAxis.AxisType is set to AxisType.X_AXIS
	/// </summary>
	public class XAxis : Axis
	{
		#region Public methods
		#region Properties
		#region Implementation specific
		/// <summary>
		/// Gets the Axis Type of this instance.
		/// Note: Is always set to AxisType.X_AXIS
		/// </summary>
		public override AxisType AxisType
		{
			get
			{
				return Common.Plot.AxisType.X_AXIS;
			}
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor - Initializes default label for XAxis to 'X-Axis'
		/// </summary>
		public XAxis() 
		{
			//Initialize Label
			this.label = "X-Axis";
		}
		#endregion

		#region Implementation Specific Public Methods
		/// <summary>
		/// Initializes axis object
		/// </summary>
		public override void Init(IAxisScale _axisScale, IAxisRenderer _axisRenderer, IDataCursorManager _dataCursorManager)
		{
			base.Init(_axisScale, _axisRenderer, _dataCursorManager);
		}
		#endregion

		#region Protected Methods

		#region General Methods
		/// <summary>
		/// Gets the min/max values of a data source to update X Axis scale
		/// </summary>
		protected override void UpdateDataRange()
		{
			if (this.plot == null || this.plot.DataSource == null)
				return;

			int dataSeriesCount = this.plot.DataSource.DataSeriesCount;
			IDataSeries dataSeries = null;

			// Seeds are inverted so the first series replaces both. With no series, or only null
			// series, max stays double.MinValue and min stays double.MaxValue.
			this.dataMax = double.MinValue;
			this.dataMin = double.MaxValue;

			// Go through all the associated data series to find out min/max x ranges
			for (int i = 0; i < dataSeriesCount; i++)
			{
				dataSeries = this.plot.DataSource.GetDataSeries(i);
				if (null != dataSeries)
				{
					this.dataMax = Math.Max(dataSeries.XDataMax, this.dataMax);
					this.dataMin = Math.Min(dataSeries.XDataMin, this.dataMin);
				}
			}

			// The mask widens the range only when it is enabled and both of its limits are finite.
			if (this.plot.DataMaskManager != null && this.plot.DataMaskManager.IncludeInPlotDataRange == true &&
				Utils.IsValidDouble(this.plot.DataMaskManager.XMax) && Utils.IsValidDouble(this.plot.DataMaskManager.XMin))
			{
				//Update this.dataMax, and this.dataMin
				this.dataMax = Math.Max(this.plot.DataMaskManager.XMax, this.dataMax);
				this.dataMin = Math.Min(this.plot.DataMaskManager.XMin, this.dataMin);
			}
			
			//Handle data scaling using min/max values which is either the same or min/max is 0
			if (this.dataMax == this.dataMin)
			{
				if (this.dataMin == 0)
				{
					this.dataMax = 1;
					this.dataMin = -1;
				}
				else
				{
					this.dataMax = Math.Abs(this.dataMax);
					this.dataMin = -this.dataMax;
				}
			}
		}

		/// <summary>
		/// Handles the Data Cursor drag event for X-Axis
		/// </summary>
		/// <param name="sender">DataCursor objectt which is dragged</param>
		/// <param name="e">Pixel drag values</param>
		protected override void OnDataCursorDragged(object sender, EventArgs e)
		{
			DataCursorDragEventArgs dataCursorDragEventArgs = e as DataCursorDragEventArgs;
			// Ignores drags that carry no cursor, without raising Updated.
			if (dataCursorDragEventArgs == null || dataCursorDragEventArgs.DataCursor == null)
				return;

			//Handle shifting this data cursor only in the X Axis
			if (dataCursorDragEventArgs.DataCursor.Alignment == DataCursorAlignment.Top
				|| dataCursorDragEventArgs.DataCursor.Alignment == DataCursorAlignment.Bottom)
			{
				int deltaX = dataCursorDragEventArgs.DeltaX;
				int deltaY = dataCursorDragEventArgs.DeltaY;

				// The move is applied only if the target pixel maps to data inside the axis range.
				// A rejected move leaves the cursor in place but still raises Updated below.
				if (this.IsValidPixelPosition(dataCursorDragEventArgs.DataCursor.Position.X + deltaX))
					dataCursorDragEventArgs.DataCursor.Position = new PointF(dataCursorDragEventArgs.DataCursor.Position.X + deltaX, dataCursorDragEventArgs.DataCursor.Position.Y);
			}

			base.OnDataCursorDragged(sender, e);
		}
		#endregion

		#region Methods to update plot data range
		/// <summary>
		/// Updates the axis pixel range based on this definition for X axis.
		/// X-axis - boundingBox.Right, boundingBox.Left
		/// </summary>
		protected override void UpdatePixelRange()
		{
			// Pixels grow left to right, so Right is the maximum.
			pixelMax = this.boundingBox.Right;
			pixelMin =  this.boundingBox.Left;
		}
		#endregion
		#endregion

		#region Private Methods
		#endregion
		#endregion
	}
}
