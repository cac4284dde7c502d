namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Defines the <see cref="SignalType" />.
    /// </summary>
    public enum SignalType
    {
        /// <summary>
        /// Signal categories used in input analysis.
        /// </summary>
        SIGNAL_TYPE_61000_3_2,
        SIGNAL_TYPE_IEC_AM14,
        SIGNAL_TYPE_MIL1399
    }
}
