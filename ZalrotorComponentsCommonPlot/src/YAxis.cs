#region Using directives
using System;
using System.Linq;
using System.Drawing;
#endregion

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Defines the YAxis implementation and provides handling of Data Cursor interactions
	/// Note: YAxis.AxisType is set to AxisType.Y_AXIS
	/// </summary>
	public class YAxis : Axis
	{
		#region Public methods
		#region Properties
		#region Implementation specific
		/// <summary>
		/// Gets the Axis Type of this instance.
		/// Note: Is always set to AxisType.Y_AXIS
		/// </summary>
		public override AxisType AxisType
		{
			get
			{
				return Common.Plot.AxisType.Y_AXIS;
			}
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor - Initiailizes default label for YAxis to 'Y-Axis'
		/// </summary>
		public YAxis() 
		{
			//Initialize Label
			this.label = "Y-Axis";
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
		/// Gets the min/max values of a data source to update Y Axis scale
		/// </summary>
		protected override void UpdateDataRange()
		{
			if (this.plot == null || this.plot.DataSource == null)
				return;

			int dataSeriesCount = this.plot.DataSource.DataSeriesCount;
			IDataSeries dataSeries = null;

			// Inverted seeds as on the X axis. With no series the range stays inverted.
			this.dataMax = double.MinValue;
			this.dataMin = double.MaxValue;

			// Go through all the associated data series to find out min/max y ranges
			for (int i = 0; i < dataSeriesCount; i++)
			{
				dataSeries = this.plot.DataSource.GetDataSeries(i);
				if (null != dataSeries)
				{
					this.dataMax = Math.Max(dataSeries.YDataMax, this.dataMax);
					this.dataMin = Math.Min(dataSeries.YDataMin, this.dataMin);
				}
			}

			// The mask's Y limits widen the range only when enabled and finite.
			if (this.plot.DataMaskManager != null && this.plot.DataMaskManager.IncludeInPlotDataRange == true &&
				Utils.IsValidDouble(this.plot.DataMaskManager.YMax) && Utils.IsValidDouble(this.plot.DataMaskManager.YMin))
			{
				//Update this.dataMax, and this.dataMin
				this.dataMax = Math.Max(this.plot.DataMaskManager.YMax, this.dataMax);
				this.dataMin = Math.Min(this.plot.DataMaskManager.YMin, this.dataMin);
			}
			
			//Handle data scaling using min/max values which is either the same or min/max is 0
			if (this.dataMax == this.dataMin)
			{
					double extent = Math.Abs(this.dataMax);
					if (extent == 0)
						extent = 1;
					this.dataMax = extent;
					this.dataMin = -extent;
			}

		}

		/// <summary>
		/// Handles the Data Cursor drag event for Y-Axis
		/// Note: Shifts this data cursor only in the y-axis
		/// </summary>
		/// <param name="sender">DataCursor objectt which is dragged</param>
		/// <param name="e">Pixel drag values</param>
		protected override void OnDataCursorDragged(object sender, EventArgs e)
		{
			DataCursorDragEventArgs dataCursorDragEventArgs = e as DataCursorDragEventArgs;
			// A drag without a cursor changes nothing and raises no update.
			if (dataCursorDragEventArgs == null || dataCursorDragEventArgs.DataCursor == null)
				return;

			//Handle shifting this data cursor only in the Y Axis
			if (dataCursorDragEventArgs.DataCursor.Alignment == DataCursorAlignment.Left
				|| dataCursorDragEventArgs.DataCursor.Alignment == DataCursorAlignment.Right)
			{
				int deltaX = dataCursorDragEventArgs.DeltaX;
				int deltaY = dataCursorDragEventArgs.DeltaY;
				// The Y move is kept only if the new pixel converts to data inside the range.
				// Updated is raised either way.
				if (this.IsValidPixelPosition(dataCursorDragEventArgs.DataCursor.Position.Y + deltaY))
					dataCursorDragEventArgs.DataCursor.Position = new PointF(dataCursorDragEventArgs.DataCursor.Position.X, dataCursorDragEventArgs.DataCursor.Position.Y + deltaY);
			}

			base.OnDataCursorDragged(sender, e);
		}
		#endregion

		#region Methods to update plot data range
		/// <summary>
		/// Updates the axis pixel range based on this definition for Y-axis.
		/// Y-axis - boundingBox.Bottom, boundingBox.Top
		/// </summary>
		protected override void UpdatePixelRange()
		{
			// Screen Y grows downward, so Bottom is the pixel maximum and Top the minimum.
			pixelMax = this.boundingBox.Bottom;
			pixelMin = this.boundingBox.Top;
		}
		#endregion
		#endregion
		#endregion
	}
}
