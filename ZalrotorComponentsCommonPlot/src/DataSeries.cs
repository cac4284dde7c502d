using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalrotor.Components.Common.Plot
{
    public class DataSeries : IDataSeries
    {
        protected string name = "DataSeries";
        protected IDataSeriesRenderInfo renderInfo;
        public event EventHandler DataChanged;
        /// <summary>
        /// Raw X Data
        /// </summary>
        protected Double[] xAxisData;
        /// <summary>
        /// Raw Y Data
        /// </summary>
        protected Double[] yAxisData;
        /// <summary>
        /// Raw Z Data
        /// </summary>
        protected Double[] zAxisData;
        /// <summary>
        /// Max of the X Data
        /// </summary>
        protected Double xDataMax;
        /// <summary>
        /// Min of the X Data
        /// </summary>
        protected Double xDataMin;
        /// <summary>
        /// Max of the Y Data
        /// </summary>
        protected Double yDataMax;
        /// <summary>
        /// Min of the Y Data
        /// </summary>
        protected Double yDataMin;
        /// <summary>
        /// Max of the Z Data
        /// </summary>
        protected Double zDataMax;
        /// <summary>
        /// Min of the Z Data
        /// </summary>
        protected Double zDataMin;
 

        #region constructor
        public DataSeries()
        {
            // Create default RenderInfo
            renderInfo = new DefaultSeriesRenderInfo((IDataSeries)this);
            SubscribeToRenderInfoEvents();
        }
        #endregion
        #region IDataSeries Members


        /// <summary>
        /// The arrays are stored by reference, not copied. A caller that later modifies them
        /// changes this series without updating the cached min and max.
        /// </summary>
        public virtual void Update(ref double[] _xAxisData, ref double[] _yAxisData, ref double[] _zAxisData)
        {
            xAxisData = _xAxisData;
            yAxisData = _yAxisData;
            zAxisData = _zAxisData;
            // Passes false to each of the three recalculations so that only one DataChanged event
            // is raised, after all axes are updated.
            UpdateMinMax(AxisType.X_AXIS, false);
            UpdateMinMax(AxisType.Y_AXIS, false);
            UpdateMinMax(AxisType.Z_AXIS, false);
            RaiseDataChangeEvent();
        }
        #region getting data value indices
        /// <summary>
        /// Calculates the indices of the minimum XAxis, YAxis or ZAxis data values. 
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_indices"></param>
        public virtual void GetMinDataValIndices(AxisType _type, ref int[] _indices)
        {
            switch (_type)
            {
                case AxisType.X_AXIS:
                    GetMatchingValueIndexList(this.xDataMin, ref this.xAxisData, ref _indices);
                    break;
                case AxisType.Y_AXIS:
                    GetMatchingValueIndexList(this.yDataMin, ref this.yAxisData, ref _indices);
                    break;
                case AxisType.Z_AXIS:
                    GetMatchingValueIndexList(this.zDataMin, ref this.zAxisData, ref _indices);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Calculates the indices of the maximum XAxis, YAxis or ZAxis data values. 
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_indices"></param>
        public virtual void GetMaxDataValIndices(AxisType _type, ref int[] _indices)
        {
            switch (_type)
            {
                case AxisType.X_AXIS:
                    GetMatchingValueIndexList(this.xDataMax, ref this.xAxisData, ref _indices);
                    break;
                case AxisType.Y_AXIS: 
                    GetMatchingValueIndexList(this.yDataMax, ref this.yAxisData, ref _indices);
                    break;
                case AxisType.Z_AXIS:
                    GetMatchingValueIndexList(this.zDataMax, ref this.zAxisData, ref _indices);
                    break;
                default:
                    break;
            }            
        }
        /// <summary>
        /// _indices is left unchanged when there is no match, when the data is null, or when the
        /// value is invalid. Callers should therefore initialise it beforehand.
        /// </summary>
        protected virtual void GetMatchingValueIndexList(double _valueToMatch, ref double[] _axisData, ref int[] _indices)
        {
            if (_axisData == null || !Utils.IsValidDouble(_valueToMatch))
                return;
            List<int> matchingIndexList = new List<int>();
            int index = 0;
            foreach(double value in _axisData)
            {
                // Double.Equals is an exact comparison, so only elements bitwise equal to the
                // cached min or max match. Several equal extremes all yield their indices.
                if( _valueToMatch.Equals( value ) )
                {
                    matchingIndexList.Add(index);
                }
                index++;
            }

            if (matchingIndexList.Count > 0)
                _indices = matchingIndexList.ToArray();
        }
        #endregion
        /// <summary>
        /// A null array keeps the previous min and max. An empty array leaves min at
        /// double.MaxValue and max at double.MinValue.
        /// </summary>
        protected virtual void UpdateMinMax(AxisType _type, bool _raiseUpdateEvent = true)
        {           
            if ((_type == AxisType.X_AXIS) && (xAxisData != null))
            {
                xDataMax = double.MinValue;
                xDataMin = double.MaxValue;
                for (int i = 0; i < xAxisData.Length; i++)
                {
                    // Math.Max and Math.Min propagate NaN, so a single NaN element makes both
                    // extremes NaN.
                    xDataMax = Math.Max(xAxisData[i], xDataMax);
                    xDataMin = Math.Min(xAxisData[i], xDataMin);
                }
            }
            if ((_type == AxisType.Y_AXIS) && (yAxisData != null))
            {
                yDataMax = double.MinValue;
                yDataMin = double.MaxValue;
                for (int i = 0; i < yAxisData.Length; i++)
                {
                    yDataMax = Math.Max(yAxisData[i], yDataMax);
                    yDataMin = Math.Min(yAxisData[i], yDataMin);
                }
            }
            if ((_type == AxisType.Z_AXIS) && (zAxisData != null))
            {
                zDataMax = double.MinValue;
                zDataMin = double.MaxValue;
                for (int i = 0; i < zAxisData.Length; i++)
                {
                    zDataMax = Math.Max(zAxisData[i], zDataMax);
                    zDataMin = Math.Min(zAxisData[i], zDataMin);
                }
            }
           
           if(_raiseUpdateEvent)
               RaiseDataChangeEvent();
        }

        protected virtual void RaiseDataChangeEvent()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        public virtual string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public virtual IDataSeriesRenderInfo RenderInfo
        {
            get
            {
                return renderInfo;
            }
            set
            {
                // Assigning the same render info again does nothing. Otherwise the new one is
                // initialised, and event subscription is moved to it.
                if (renderInfo != null && renderInfo.Equals(value))
                    return;
                UnsubscribeFromRenderInfoEvents();
                renderInfo = value;
                renderInfo.Init(this);
                SubscribeToRenderInfoEvents();
            }
        }
        #region getters for data
        public virtual double[] XAxisData
        {
            get { return xAxisData; }
        }
        public virtual double[] YAxisData
        {
            get { return yAxisData; }
        }
        public virtual double[] ZAxisData
        {
            get { return zAxisData; }
        }
        public virtual double XDataMax
        {
            get { return xDataMax; }
        }
        public virtual double YDataMax
        {
            get { return yDataMax; }
        }
        public virtual double ZDataMax
        {
            get { return zDataMax; }
        }
        public virtual double XDataMin
        {
            get { return xDataMin; }
        }
        public virtual double YDataMin
        {
            get { return yDataMin; }
        }
        public virtual double ZDataMin
        {
            get { return zDataMin; }
        }
#endregion
        #endregion

        #region IDisposable Members


        public virtual void Dispose()
        {
            if (renderInfo != null)
            {
                // Unsubscribes before disposing so the render info no longer holds a handler that
                // points at this series.
                UnsubscribeFromRenderInfoEvents();
                renderInfo.Dispose();
                renderInfo = null;
            }
        }

        #endregion
        /// <summary>
        /// Subscribe to all the render info events and proper data series events.
        /// </summary>
        protected virtual void SubscribeToRenderInfoEvents()
        {
            UnsubscribeFromRenderInfoEvents();
            if (renderInfo != null)
            {
                renderInfo.InfoChanged += this.RenderInfoChanged;
            }
        }

        /// <summary>
        /// Since subscriptions are for each data series, they will  need to be removed 
        /// whenever a new data series object gets created for a particular data source.
        /// </summary>
        protected virtual void UnsubscribeFromRenderInfoEvents()
        {
            if (renderInfo != null)
            {
                renderInfo.InfoChanged -= this.RenderInfoChanged;
            }
        }

        /// <summary>
        /// Just raise the datachanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void RenderInfoChanged(object sender, EventArgs e)
        {
            RaiseDataChangeEvent();
        }
    }
}
