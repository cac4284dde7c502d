namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis
{
    /// <summary>
    /// Defines the <see cref="StateForPlot" />.
    /// </summary>
    public enum StateForPlot
    {
        /// <summary>
        /// Output display scales.
        /// </summary>
        rms,
        db,
        dbm,
        dbu,
    }
}
