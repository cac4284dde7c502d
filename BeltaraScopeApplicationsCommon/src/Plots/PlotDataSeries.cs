using System;
using System.Collections.Generic;
using System.Linq;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class PlotDataSeries : Zalrotor.Components.Common.Plot.DataSeries
    {
        // updated since last statistical calculation.
        // since a positive value is different, these two
        // fields for access can be used to enable the underlying
        // infrastructure to be just fine since those items are
        // set with protected access

        private double minPositiveValX = Double.Epsilon;
        public double MaxPositiveValueX
        {
            get { return maxPositiveValX; }
        }

        public double MinPositiveValueX
        {
            get { return minPositiveValX; }
        }

        double maxPositiveValX = Double.MaxValue;
        double maxPositiveValY = Double.MaxValue;
        double minPositiveValY = Double.Epsilon;

        public double MaxPositiveValueY
        {
            get { return maxPositiveValY; }
        }
        public double MinPositiveValueY
        {
            get { return minPositiveValY; }
        }

        private int mMarkIndex;
        public int MarkIndex
        {
            get
            {
                return mMarkIndex;
            }
            set
            {
                mMarkIndex = value;
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            // References to the axis arrays are dropped after the base dispose.
            xAxisData = null;
            yAxisData = null;
            zAxisData = null;
        }
        /// <summary>
        /// Enhanced so positive only arrays are looked at and minimum and maximum 
        /// positive arrays are stored
        /// 
        /// this makes it very cheap to rescale the min and max on log scale
        /// graphs.
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_raiseUpdateEvent"></param>
        protected override void UpdateMinMax(Zalrotor.Components.Common.Plot.AxisType _type, bool _raiseUpdateEvent = true)
        {
            base.UpdateMinMax(_type, _raiseUpdateEvent);
            
            // Runs after the base class bounds are computed; Z data is not scanned for positive
            // bounds.
            GetMinMaxPositives(ref xAxisData, ref minPositiveValX, ref maxPositiveValX);
            GetMinMaxPositives(ref yAxisData, ref minPositiveValY, ref maxPositiveValY);
        }


        private void GetMinMaxPositives(ref double[] dataValues, ref double minPositiveVal, ref double maxPositiveVal)
        {
            if ((dataValues != null) && (dataValues.Length > 0))
            {
                // Only strictly positive values count, since these bounds feed log10; zero and
                // negative points are dropped.
                List<double> r = (from item in dataValues
                                  where item > 0
                                  select item).ToList();

                // When there is no positive value, the earlier bounds are kept; before any data
                // they start at Double.Epsilon and Double.MaxValue.
                if ((r != null) && (r.Count > 0))
                {
                    // After sorting, the first element is the smallest and the last the largest;
                    // one value gives min equal to max.
                    r.Sort();
                    minPositiveVal = r[0];
                    maxPositiveVal = r[r.Count - 1];
                }
            }
        }
    }
}
