namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    /// Input coupling of the global configuration. The order follows DPOPWRConstants.coupling.
    /// </summary>
    public enum CouplingType
    {
        AC_COUPLING,
        DC_COUPLING
    }

    /// <summary>
    /// Bandwidth limit of the global configuration. The order follows DPOPWRConstants.bandwidth.
    /// </summary>
    public enum BandWidthLimitType
    {
        BANDWIDTH_20MHZ,
        BANDWIDTH_250MHZ,
        BANDWIDTH_FULL
    }

    /// <summary>
    /// Acquisition mode of the global configuration. The value indexes
    /// DPOPWRConstants.acquisitionMode, so the order must match that table.
    /// </summary>
    public enum AcquisitionMode
    {
        ACQUISITION_MODE_HIGH_RESOLUTION,
        ACQUISITION_MODE_AVERAGE,
        ACQUISITION_MODE_SAMPLE
    }

    /// <summary>
    /// Cursor gating of the global configuration. The value indexes DPOPWRConstants.cursorGating.
    /// </summary>
    public enum CursorGating
    {
        OFF,
        ON
    }

    /// <summary>
    /// Current probes. The value is the position in the preferences panel's Current Probes list
    /// ("Beltara VPI", "TCP", "Shunt", "AM503S", "Custom"), and the names are that list's texts with
    /// spaces turned into underscores.
    /// </summary>
    public enum IProbes
    {
        Beltara_VPI,
        TCP,
        Shunt,
        AM503S,
        Custom
    }

    /// <summary>
    /// Switching device of the PWM device profile; the type drop-down lists them in this order.
    /// </summary>
    public enum DeviceType
    {
        MOSFET,
        IGBT
    }

    /// <summary>
    /// Device mode of the PWM device profile. The names are the texts of the mode buttons.
    /// </summary>
    public enum DeviceMode
    {
        Auto,
        User
    }

    /// <summary>
    /// PWM type of the PWM device profile. The names are the texts of the PWM type buttons.
    /// </summary>
    public enum PWMType
    {
        Fixed,
        Variable
    }

    /// <summary>
    /// Vertical units of the harmonics bar graphs. The value is the index of the plot's vertical
    /// scale drop-down: RMS first, decibels second, in amperes for current and volts for voltage.
    /// </summary>
    public enum HarmonicsUnits
    {
        RmsA = 0,
        dBA = 1,
        RMSVolts = 0,
        Decibels = 1
    }

    /// <summary>
    /// Vertical units of the spectrum plot, in the order of its vertical scale drop-down.
    /// </summary>
    public enum SpectralUnits
    {
        Rms,
        dB
    }

    /// <summary>
    /// Current harmonics standards, in the order of DPOPWRConstants.CurrHarmType.
    /// </summary>
    public enum CURRENT_HARMONICS_TYPE
    {
        IEC61000_3_2,
        AM14,
        MIL
    }

    /// <summary>
    /// Line frequency setup of the current harmonics standards, in the order of
    /// DPOPWRConstants.CurrHarmFreqType ("Fixed", "Custom", "Auto"); User is the custom frequency.
    /// </summary>
    public enum FREQ_Setup
    {
        Fixed,
        User,
        Auto
    }

    /// <summary>
    /// Message codes of the SOA mask editor, as listed by PowerErrorCreator.
    /// </summary>
    public static class PowerResources
    {
        public const int MaskValueCoordinatesAlreadyExist = 1811;
        public const int ShowScaleConfirmationPopup = 1822;
        public const int InvalidMSKFile = 1823;
        public const int InvalidMSKFileCoordinates = 1824;
        public const int InvalidCoordinatesError = 1825;
        public const int InvalidMSKFilePathError = 1826;
        public const int ShowClearMaskPopup = 1827;
    }
}
