/*
 * Holds two strings, the CH limits table standard and state, in one shared object that is created
 * on first use; callers read and write both values through Instance, so every caller sees the same
 * values.
 */
namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    public class SupportingClass
    {
        private string m_strCHLimitsTableStandard;
        private string m_strCHLimitsTableState;
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static SupportingClass instance;

        public string CHLimitsTableStandard
        {
            get
            {
                return m_strCHLimitsTableStandard;
            }
            set
            {
                m_strCHLimitsTableStandard = value;
            }
        }

        public string CHLimitsTableState
        {
            get
            {
                return m_strCHLimitsTableState;
            }
            set
            {
                m_strCHLimitsTableState = value;
            }
        }

        public static SupportingClass Instance
        {
            get
            {
                // The first read creates the object; later reads return that same object.
                if (instance == null)
                {
                    instance = new SupportingClass();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private SupportingClass()
        {
        }
    }
}
