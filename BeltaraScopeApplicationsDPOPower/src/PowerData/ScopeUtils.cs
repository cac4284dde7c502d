using System.Data;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower.PowerData
{
    /// <summary>
    /// Generic Interface to scope utilities
    /// </summary>
    public interface IScopeUtils
    {
        /// <summary>
        /// Returns nothing, so any cursor placement has to land in the passed result or in scope
        /// state.
        /// </summary>
        void PeakCursorPlacer(IMeasurementResult result);

        /// <summary>
        /// Calculate the On time and energy for Switching analysis
        /// </summary>
        void SwitchFinder(IMeasurementResult result, out bool prevPairState, out bool nextPairState, out DataTable returnTable, out double returnOn, out double returnEnergy);

        /// <summary>
        /// Calculate the On time and energy for Switching analysis on waveform preceeding overall cursors
        /// </summary>
        void SwitchingPreviousCursorPlacer(IMeasurementResult result, out bool prevPairState, out DataTable returnTable, out double returnOn, out double returnEnergy);

        /// <summary>
        /// Calculate the On time and energy for Switching analysis on waveform succeeding overall cursors
        /// </summary>
        void SwitchingNextCursorPlacer(IMeasurementResult result, out bool nextPairState, out DataTable returnTable, out double returnOn, out double returnEnergy);

        /// <summary>
        /// Unlike SwitchFinder, this exposes no table, on-time or energy, so callers get switching
        /// output only through the result.
        /// </summary>
        void SwitchingController(IMeasurementResult result);

        void SwitchingCursorPlacer(IMeasurementResult result);

        /// <summary>
        /// Rising and falling placement are separate members rather than one taking EdgesType.
        /// </summary>
        void RisingCursorPlacer(IMeasurementResult result);

        void FallingCursorPlacer(IMeasurementResult result);

        /// <summary>
        /// Probe names and delays come back as two separate arrays through out parameters.
        /// </summary>
        void DetectProbeTypes(out string[] probesList, out double[] delaysList);
    }
}

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Eumerated edge type to be used in ScopeUtils
    /// </summary>
    public enum EdgesType
    {
        /// <summary>
        /// Default numbering makes Rising 0 and Falling 1, so reordering changes any stored or cast
        /// values.
        /// </summary>
        Rising,
        Falling
    }
}
