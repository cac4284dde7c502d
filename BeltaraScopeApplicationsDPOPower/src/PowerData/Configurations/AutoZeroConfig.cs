using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// Per-channel zero offsets, indexed from 0, where 0 is Ch1.
    /// </summary>
    public class AutoZeroConfig : BaseMeasurementConfiguration
    {
        private double[] m_AutoZeroArray;

        public AutoZeroConfig()
        {
            UtilityClass.GetChannelsOnscope();
            // Always four slots, whatever channel count the call above reports.
            m_AutoZeroArray = new double[4];
        }

        /// <summary>
        /// Holds the given value in the corresponding Channel
        /// </summary>
        /// <param name="ch">Channel number like 0 for Ch1.3 for Ch4..etc</param>
        /// <param name="value"></param>
        public void AddDCOffset(int ch, double value)
        {
            int MaxChInBeltara = UtilityClass.GetChannelsOnscope();

            if (m_AutoZeroArray == null)
            {
                m_AutoZeroArray = new double[MaxChInBeltara];
            }

            // Out-of-range channels are ignored without error. The upper bound is the smaller of the
            // scope's channel count and the array length.
            if (ch >= 0 && ch < MaxChInBeltara && ch < m_AutoZeroArray.Length)
            {
                m_AutoZeroArray[ch] = value;
            }
        }


        [UserAttribute("AutoZeroArray", "")]
        public double[] AutoZeroArray
        {
            get { return m_AutoZeroArray; }
            set { m_AutoZeroArray = value; }
        }
    }
}
