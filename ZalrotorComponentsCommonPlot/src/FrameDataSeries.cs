namespace Zalrotor.Components.Common.Plot
{
    public class FrameDataSeries:DataSeries, IFrameDataSeries
    {
        /// <summary>
        /// The frame value
        /// </summary>
        protected double frameValue;
        /// <summary>
        /// The actual value of the Frame
        /// </summary>
        public double FrameValue
        {
            get { return frameValue; }
            set { frameValue = value; }
        }

        public FrameDataSeries(double[] _xValues, double[] _yValues, double[] _zValues, double _frameValue)
        {
            frameValue = _frameValue;
            Update(ref _xValues, ref _yValues, ref _zValues);
        }
        /// <summary>
        /// Set Axis Data for an individual axis. This is useful whenever a scope axis
        /// data could change (example: FFT Axis)
        /// CAUTION: This does not check for array bounds!
        /// </summary>
        /// <param name="_axis"></param>
        /// <param name="_dataValues"></param>
        public void SetAxisData(AxisType _axis, ref double[] _dataValues)
        {
            if (_dataValues == null || _dataValues.Length == 0)
                return;
            switch (_axis)
            {
                case AxisType.X_AXIS:
                    // The other axes keep their arrays, and min and max are recomputed for all
                    // three. Lengths are not checked against each other.
                    Update(ref _dataValues, ref yAxisData, ref zAxisData);
                    break;
                case AxisType.Y_AXIS:
                    Update(ref xAxisData, ref _dataValues, ref zAxisData);
                    break;
                case AxisType.Z_AXIS:
                    Update(ref xAxisData, ref yAxisData, ref _dataValues);
                    break;
            }

        }
    }
}
