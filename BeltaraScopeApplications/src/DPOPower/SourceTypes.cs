namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Roles of the sources in the source configuration window.
    /// </summary>
    public enum PWR_SourceTypes
    {
        Voltage,
        Current,
        VoltageGate
    }

    /// <summary>
    /// Kinds of waveforms a source can be set to.
    /// </summary>
    public enum Wfm_SourceTypes
    {
        LiveMathRef
    }
}
