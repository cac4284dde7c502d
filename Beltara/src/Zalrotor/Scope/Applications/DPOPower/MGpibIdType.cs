namespace Zalrotor.Scope.Applications.DPOPower {
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so NAMe is 0 and AUTOZero is 32.
    /// Inserting or reordering members shifts every later value. Add new identifiers at the end if
    /// these numbers are stored or compared.
    /// </summary>
    public enum MGpibIdType {

        // Enhanced MEAS commands
        NAMe,
        CustomName,

        SELectmeas,

        /// <summary>
        /// Voltage Source
        /// Value: VSOURCE<x>
        /// </summary>
        VSource,

        ISource,
        GateSource,
        SOURCEAPplyall,

        /// <summary>
        /// Value: AC, DC or GND
        /// </summary>
        COUPling,

        /// <summary>
        /// Value: NONE, 20M or BOTH
        /// </summary>
        BWLimit,

        /// <summary>
        /// Value: OFF, ON
        /// </summary>
        CURGATing,

        /// <summary>
        /// Acquire Mode
        /// Value: SAMPLE, PEAK, HIRES, WFMDB, ENVELOPE
        /// </summary>
        ACQmode,

        /// <summary>
        /// Min measurement value
        /// </summary>
        CURRENTMIn,

        /// <summary>
        /// Max measurement value
        /// </summary>
        CURRENTMAx,

        /// <summary>
        /// Mean measurement value
        /// </summary>
        CURRENTMEAn,

        /// <summary>
        /// Standard deviation of measurement values
        /// </summary>
        CURRENTSTDdev,

        /// <summary>
        /// Peak-to-peak measurement values
        /// </summary>
        CURRENTPKTopk,

        /// <summary>
        /// The population count of measurement values collected
        /// </summary>
        CURRENTPOPulation,

        /// <summary>
        /// Value: VALID, TOOUNSTABLE, TOOFEW or TOOMANY
        /// </summary>
        CURRENTStatus,

        Source1,
        Source2,
        AUTOSet,
        /// <summary>
        /// The ACC members list the same statistics in the same order as the CURRENT ones, for
        /// accumulated rather than current values.
        /// </summary>
        ACCMIn,
        ACCMAx,
        ACCMEAn,
        ACCSTDdev,
        ACCPKTopk,
        ACCPOPulation,

        /// <summary>
        /// Value: VALID, TOOUNSTABLE, TOOFEW or TOOMANY
        /// </summary>
        ACCStatus,
        ADDPlot,
        ClearPlot,
        LISTplot,
        DEGauss,
        AUTOZero,
    }
}
