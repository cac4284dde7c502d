namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Defines the <see cref="CycleType" />.
    /// </summary>
    public enum CycleType
    {
        /// <summary>
        /// Half-cycle polarity; the member names are used as they stand.
        /// </summary>
        Positive,
        Negetive
    }
}
