namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Positions of the Turn-On Time configurations in MeasConfigurationData.
    /// </summary>
    public enum ConfigIndex
    {
        InputConfig,
        OutputConfig
    }

    /// <summary>
    /// Message codes raised by the Turn-On Time measurement, as listed by PowerErrorCreator.
    /// </summary>
    public enum UserMessageCodes
    {
        InconsistentWfmLengths = 1701,
        NoWfmExecErr = 1750,
        TriggerLevelExceeded = 1751,
        GPANotifyToStop = 1800,
        TriggerLevelForRefExceeded = 1837
    }

    /// <summary>
    /// SOA vertical scale, in the order of DPOPWRConstants.LinearLog.
    /// </summary>
    public enum VertScaleIndex
    {
        Linear,
        Log
    }

    /// <summary>
    /// B-H plot cycles, in the order of the plot details "Cycles" drop-down: the whole loop, or
    /// the peak trace only.
    /// </summary>
    public enum MagPropCycles
    {
        All,
        Bpeak
    }

    /// <summary>
    /// Texts of the SOA mask status and the scope cursor and zoom settings.
    /// </summary>
    public static class ConstantStrings
    {
        public const string Linear = "Linear";
        public const string Log = "Log";
        public const string MaskPassed = "Mask Passed";
        public const string MaskFailed = "Mask Failed: ";
        public const string MaskFailedHIts = " Hits";
        public const string ON = "ON";
        public const string OFF = "OFF";
        public const string CursorSplit = "CURSORsplit";
    }

    /// <summary>
    /// Number formats for UtilityClass.GetFormattedValue.
    /// </summary>
    public static class NumberSystemFormat
    {
        /// <summary>Engineering notation with four digits, the unit being added by the caller.</summary>
        public const int UnitBaseFormat = 4;
    }
}
