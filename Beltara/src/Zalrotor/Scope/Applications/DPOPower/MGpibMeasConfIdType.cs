namespace Zalrotor.Scope.Applications.DPOPower {
    /// <summary>
    /// Values start at 11000, well above MGpibIdType's 0–32, so the two enums never share a value.
    /// </summary>
    public enum MGpibMeasConfIdType {

        /// <summary>
        /// Turn on/off auto range/scaling
        /// </summary>
        AUTOCalc = 11000,
    }
}
