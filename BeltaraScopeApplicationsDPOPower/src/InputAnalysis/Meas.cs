namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Defines the <see cref="Meas" />.
    /// </summary>
    public enum Meas
    {
        /// <summary>
        /// Input measurement kinds.
        /// </summary>
        Inrush,
        Capacitance
    }
}
