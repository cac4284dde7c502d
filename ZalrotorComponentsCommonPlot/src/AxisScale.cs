using System;

namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// Abstract wrapper that maps pixel coordinates to corresponding coordinates on the axis.
	/// </summary>
    public abstract class AxisScale : IAxisScale, IDisposable
    {
        #region protected members

        protected IAxis axis;
		protected string dataUnit;
        protected double max;
        protected double min;
        protected double dataOffset = 0;
        protected double pixelOffset = 0;
        protected double zoomFactor = 1.25;
        protected int graticuleDivisionCount = 10;
        protected double zoomValue = 1;
        protected bool fireUpdateEvent = true;

        #endregion

        #region constructor

        public AxisScale()
        {
        }

        #endregion

        #region public properties

        /// <summary>
        /// Data value at mid pixel
        /// </summary>
        public abstract double DataOffset
        {
            get;
            set;
        }

        public abstract double PixelOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Number of graticule divisions on the axis
        /// </summary>
		public virtual int NumberOfGraticuleDivisions
		{
			get
			{
				return graticuleDivisionCount;
			}
			set
			{
                // Clamped to at least 1 so renderers never divide by zero when computing the grid
                // pitch.
                graticuleDivisionCount = System.Math.Max(value, 1);
			}
		}
        
        /// <summary>
		/// Current scale for the axis expressed in data units per pixel
		/// </summary>
		public virtual double ZoomValue
		{
			get
			{
				return zoomValue;
			}
		}

        /// <summary>
		/// Zoom in zooms in by a factor specified in ZoonFactor property.
		/// </summary>
		public virtual void ZoomIn()
		{
			// With the default factor of 1.25, one zoom-in turns a zoom value of 1 into 0.8 data
			// units per pixel; zoom-out reverses this.
			zoomValue /= zoomFactor;
            this.UpdateDisplayRange();
		}

		/// <summary>
		/// Zoom out zooms out by a factor specified in ZoonFactor property.
		/// </summary>
        public virtual void ZoomOut()
        {
            zoomValue *= zoomFactor ;
            this.UpdateDisplayRange();
        }

        /// <summary>
        /// Factor by which the axis zooms in or out
        /// </summary>
        public virtual double ZoomFactor
        {
            get
            {
                return zoomFactor ;
            }
            set
            {
                // Values below 1 are raised to 1, so ZoomIn never magnifies the other way; a
                // factor of 1 disables zoom. Setting the factor also resets zoom and offsets.
                this.zoomFactor = System.Math.Max(value, 1);
                this.ResetDisplay();
            }
        }

		/// <summary>
		/// Resets the scale to original state, when Min, Max, and DataRange were set initially
		/// </summary>
        public virtual void ResetDisplay()
        {
            zoomValue = 1;
            dataOffset = 0;
            pixelOffset = 0;
            this.UpdateDisplayRange();
        }

		/// <summary>
		/// Maximum value on the axis in data units
		/// </summary>
        public virtual double Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
            }
        }

		/// <summary>
		/// Minimum value on the axis in data units.
		/// </summary>
        public virtual double Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
            }
        }

		/// <summary>
		/// Scales the axis down (zooms-in) so that specified minimum and maximum
		/// values appear on the axis.
		/// </summary>
		/// <param name="_min"></param>
		/// <param name="_max"></param>
        public virtual void SetMinMax(double _min, double _max)
        {
            if (!(Utils.IsValidDouble(_min) && Utils.IsValidDouble(_max)))
                return;
            // Reversed bounds are swapped, so (10, 0) behaves like (0, 10).
            if (_min > _max)
            {
                double tempmin = _min;
                _min = _max;
                _max = tempmin;
            }
            // Suppresses Updated while zoom and offset change, so DataOffset's setter cannot
            // report a half-updated state; the single refresh follows once both are set.
            this.fireUpdateEvent = false;
            this.zoomValue = this.GetZoomValue(_min, _max);
            this.DataOffset = this.GetDataOffset(_min, _max);
            this.fireUpdateEvent = true;
            this.UpdateDisplayRange();
        }

        /// <summary>
        /// Natural unit on the axis expressed as a string.
        /// </summary>
		public virtual string DataUnit
		{
			get
			{
				return dataUnit;
			}
			set
			{
				dataUnit = value;
			}
		}

		#endregion

		#region IAxisScale

        /// <summary>
        /// Converts data values to pixel values
        /// </summary>
        public abstract double DataVal2Pixel(double _dataVal);
       
		/// <summary>
		/// Converts pixel values to data values
		/// </summary>
		public abstract double Pixel2DataVal(double _pixel);

		/// <summary>
		/// The axis on which this scale is defined.
		/// </summary>
        public virtual IAxis Axis
        {
            get
            {
                return axis;
            }
        }


		/// <summary>
		/// Subscribe/unsubscribe to get notified if the scale is updated.
		/// </summary>
		public event EventHandler Updated;
		
		#endregion

        #region public methods
		
		/// <summary>
		/// Updates some internal members in this class when the axis is set 
		/// for this scale or removed from this scale
		/// </summary>
		public virtual void InitAxis(IAxis _axis)
        {
            // Re-assigning the same axis is a no-op, avoiding a double subscription to Updated.
            if (axis != null && axis.Equals(_axis))
                return;

            // Unhooks from the previous axis before switching, so its updates no longer reach this
            // scale.
            if (axis != null)
                axis.Updated -= new EventHandler(OnAxisUpdate);
            axis = _axis;
            if (axis != null)
            {
                // Min and max are re-seeded from the new axis, discarding values set earlier
                // through Min or Max.
                this.max = axis.DataMax;
                this.min = axis.DataMin;
                axis.Updated += new EventHandler(OnAxisUpdate);
            }
        }

        public virtual void Dispose()
        {
            // Does nothing if no axis was ever set.
            if (this.axis != null)
                this.axis.Updated -= new EventHandler(OnAxisUpdate);
        }

        #endregion

        #region protected methods

        protected virtual void OnAxisUpdate(object sender, System.EventArgs e)
        {
            // Updates that originate from the axis are not echoed back through Updated, which
            // would otherwise loop.
            this.fireUpdateEvent = false;
            this.UpdateDisplayRange();
            this.fireUpdateEvent = true;
        }

        protected virtual void UpdateDisplayRange()
        {
        }

        protected virtual double GetDataOffset(double _min, double _max)
        {
            return 0;
        }

        protected virtual double GetZoomValue(double _min, double _max)
        {
            return 1;
        }

        protected virtual void RaiseUpdatedEvent()
        {
			// Callers that batch changes clear fireUpdateEvent first; while it is false, Updated
			// is not raised.
			if (!this.fireUpdateEvent)
				return;
            if (this.Updated != null)
                this.Updated(this, new System.EventArgs());
        }

        #endregion
    }
}
