/*
 * Converts the power application's bandwidth limit, coupling, acquisition mode and cursor gating
 * settings between their enum values and the DPOPWRConstants strings, in both directions. The
 * class holds no state, so one instance can serve any number of calls in any order. Each direction
 * falls back to a default on unmatched input. The defaults differ for bandwidth: an unnamed enum
 * value becomes the BANDWIDTH_20MHZ string, but an unknown string becomes BANDWIDTH_FULL.
 */
using System;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Application.VISADriver;
using Beltara.Scope.DataAccess;
using Beltara.Scope.Applications.Common.PowerPlots;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Application.VISADriver;



using System.Data.Common;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    // Code related to Event Handling of global configurations like 
    // Coupling type etc is handled here.
    /// </summary>

    class GlobalConfigurationsEH
    {
        public GlobalConfigurationsEH()
        {

        }
        
        /// <summary>
        /// The switch maps each named member to its constant. The default branch catches values
        /// outside the named members, such as an integer cast to the enum type, and returns
        /// BANDWIDTH_20MHZ. The initial assignment is overwritten on every path.
        /// </summary>
        public string GetBWLimitTypeInString(PowerConstants.BandWidthLimitType bwlType)
        {
            string strType = DPOPWRConstants.BANDWIDTH_20MHZ;
            switch (bwlType)
            {
                case BandWidthLimitType.BANDWIDTH_20MHZ:
                    strType = DPOPWRConstants.BANDWIDTH_20MHZ;
                    break;
                case BandWidthLimitType.BANDWIDTH_250MHZ:
                    strType = DPOPWRConstants.BANDWIDTH_250MHZ;
                    break;
                case BandWidthLimitType.BANDWIDTH_FULL:
                    strType = DPOPWRConstants.BANDWIDTH_FULL;
                    break;
                default:
                    strType = DPOPWRConstants.BANDWIDTH_20MHZ;
                    break;
            }

            return strType;
        }

        /// <summary>
        /// Unnamed coupling values map to DC_COUPLING, which is also GetCouplingType's fallback, so
        /// coupling defaults agree in both directions.
        /// </summary>
        public string GetCouplingTypeInString(PowerConstants.CouplingType couplingType)
        {
            string strType = DPOPWRConstants.DC_COUPLING;
            switch (couplingType)
            {
                case CouplingType.AC_COUPLING:
                    strType = DPOPWRConstants.AC_COUPLING;
                    break;
                case CouplingType.DC_COUPLING:
                    strType = DPOPWRConstants.DC_COUPLING;
                    break;
                default:
                    strType = DPOPWRConstants.DC_COUPLING;
                    break;
            }

            return strType;
        }

        /// <summary>
        /// High resolution is both the starting value and the fallback, matching the fallback of
        /// GetAcqModeType.
        /// </summary>
        public string GetAcqModeInString(PowerConstants.AcquisitionMode acqMod)
        {
            string strType = DPOPWRConstants.ACQUISITION_MODE_HIGH_RESOLUTION;
            switch (acqMod)
            {
                case AcquisitionMode.ACQUISITION_MODE_HIGH_RESOLUTION:
                    strType = DPOPWRConstants.ACQUISITION_MODE_HIGH_RESOLUTION;
                    break;
                case AcquisitionMode.ACQUISITION_MODE_AVERAGE:
                    strType = DPOPWRConstants.ACQUISITION_MODE_AVERAGE;
                    break;
                case AcquisitionMode.ACQUISITION_MODE_SAMPLE:
                    strType = DPOPWRConstants.ACQUISITION_MODE_SAMPLE;
                    break;
                default:
                    strType = DPOPWRConstants.ACQUISITION_MODE_HIGH_RESOLUTION;
                    break;
            }

            return strType;
        }

        /// <summary>
        /// Any value other than ON yields the CURSORGATING_OFF string, which matches
        /// GetCursorGatingType's fallback.
        /// </summary>
        public string GetCursorGatingInString(PowerConstants.CursorGating gating)
        {
            string strType = DPOPWRConstants.CURSORGATING_OFF;
            switch (gating)
            {
                case CursorGating.ON:
                    strType = DPOPWRConstants.CURSORGATING_ON;
                    break;
                case CursorGating.OFF:
                    strType = DPOPWRConstants.CURSORGATING_OFF;
                    break;
                default:
                    strType = DPOPWRConstants.CURSORGATING_OFF;
                    break;
            }

            return strType;
        }

        /// <summary>
        /// String == compares ordinally and case-sensitively, so a null or text differing from a
        /// constant in case or spacing falls to the else branch. For example, an unrecognized
        /// string returns BANDWIDTH_FULL, and passing that to GetBWLimitTypeInString returns the
        /// FULL constant, not the original text. If two constants were equal, the first matching
        /// branch would win.
        /// </summary>
        public PowerConstants.BandWidthLimitType GetBWLimitType(string Type)
        {
            if (Type == DPOPWRConstants.BANDWIDTH_20MHZ)
            {
                return BandWidthLimitType.BANDWIDTH_20MHZ;
            }
            else if (Type == DPOPWRConstants.BANDWIDTH_250MHZ)
            {
                return BandWidthLimitType.BANDWIDTH_250MHZ;
            }
            else if (Type == DPOPWRConstants.BANDWIDTH_FULL)
            {
                return BandWidthLimitType.BANDWIDTH_FULL;
            }
            else
            {
                return BandWidthLimitType.BANDWIDTH_FULL;
            }
        }


        /// <summary>
        /// Anything other than the AC constant, including null, yields DC_COUPLING.
        /// </summary>
        public PowerConstants.CouplingType GetCouplingType(string Type)
        {
            if (Type == DPOPWRConstants.AC_COUPLING)
            {
                return CouplingType.AC_COUPLING;
            }
            else if (Type == DPOPWRConstants.DC_COUPLING)
            {
                return CouplingType.DC_COUPLING;
            }
            else
            {
                return CouplingType.DC_COUPLING;
            }
        }
        /// <summary>
        /// An unrecognized or null mode string yields high resolution, the same default as
        /// GetAcqModeInString.
        /// </summary>
        public PowerConstants.AcquisitionMode GetAcqModeType(string Type)
        {
            if (Type == DPOPWRConstants.ACQUISITION_MODE_HIGH_RESOLUTION)
            {
                return AcquisitionMode.ACQUISITION_MODE_HIGH_RESOLUTION;
            }
            else if (Type == DPOPWRConstants.ACQUISITION_MODE_AVERAGE)
            {
                return AcquisitionMode.ACQUISITION_MODE_AVERAGE;
            }
            else if (Type == DPOPWRConstants.ACQUISITION_MODE_SAMPLE)
            {
                return AcquisitionMode.ACQUISITION_MODE_SAMPLE;
            }
            else
            {
                return AcquisitionMode.ACQUISITION_MODE_HIGH_RESOLUTION;
            }
        }

        /// <summary>
        /// Only an exact match with CURSORGATING_ON turns gating on; every other input yields OFF.
        /// </summary>
        public PowerConstants.CursorGating GetCursorGatingType(string Type)
        {
            if (Type == DPOPWRConstants.CURSORGATING_ON)
            {
                return CursorGating.ON;
            }
            else if (Type == DPOPWRConstants.CURSORGATING_OFF)
            {
                return CursorGating.OFF;
            }
            else
            {
                return CursorGating.OFF;
            }
        }

    }
}
