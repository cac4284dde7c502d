/*
 * Builds the catalogue of messages for the power measurement application and stores it as the
 * module's error list in the base class. Each entry pairs a numeric code with a module name, a
 * severity, a description, a likely cause and a suggested resolution. The constructor passes the
 * expected entry count to the base class, and the override of CreateErrorCodes uses that count to
 * size the list before filling it. The override writes a debug trace line before and after
 * building the list. The shared state is the ModuleErrorList property, which each call replaces
 * with a freshly built list.
 */
using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Supplies the power application's codes to the common error-creator base, whose
    /// ModuleErrorList and NoOfErrorCodes members it uses. The class is sealed, so no subclass can
    /// exist, and GetType().Name therefore always yields this class's own name for every entry that
    /// uses it. The public constructor passes numErrorCodes straight to the base constructor and
    /// does nothing else.
    /// </summary>
    public sealed class PowerErrorCreator : BaseErrorCreator
    {
        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public PowerErrorCreator(int numErrorCodes) :
            base(numErrorCodes)
        {
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Replaces ModuleErrorList with a new list of ErrorData entries, one for each message the
        /// application can raise. The entries are not sorted by code: 1000 to 1025 come first, then
        /// 800, then 1017 through 1025, then 1700 to 1856, so the list position of an entry does
        /// not follow from its code. Most descriptions are fixed literals, but code 1000 reads
        /// DPOPWRConstants.ApplicationLongName, and 1852 formats a number, both at the moment this
        /// method runs. Several descriptions end in a space or in "i.e. ", so any text joined onto
        /// them begins one space later.
        /// </summary>
        protected override void CreateErrorCodes()
        {
            // Logs entry under the label "InitializeErrorData" rather than under this method's own
            // name, so a search of the trace output has to use that label. This call runs before
            // any ErrorData is created, so an ENTRY line with no matching Exit line shows that
            // building the list threw.
            DebugTracer.WriteDebug(GetType().Name,
                         "InitializeErrorData", "ENTRY");
            // NoOfErrorCodes sets only the initial capacity of the list, and the collection
            // initializer adds each entry through Add. The list therefore grows past that number
            // if more entries are written here, and a smaller number never drops entries. A
            // negative count makes the List constructor throw ArgumentOutOfRangeException. The
            // whole initializer runs before the assignment, so if any entry throws,
            // ModuleErrorList keeps its previous value. In code 1852, 0.01.ToString() uses the
            // current culture, so the text reads "0.01V/div" under en-US and "0,01V/div" under a
            // culture that uses a comma as its decimal separator.
            ModuleErrorList = new List<IErrorData>(NoOfErrorCodes)
            {
                new ErrorData
                {
                    // ErrorModule is taken from GetType().Name for each entry, so these entries
                    // carry "PowerErrorCreator". The one exception is code 800, which names "User
                    // Interface" directly. This description cannot be a compile-time constant
                    // because it joins DPOPWRConstants.ApplicationLongName at run time, when the
                    // list is built. The two literals are joined with two spaces between them, and
                    // that spacing carries into the displayed text.
                    ErrorCode = 1000, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription="To avoid potential shock while using " + DPOPWRConstants.ApplicationLongName + " application, use only appropriately rated voltage and current probes, accessories and other equipment."
                    +"  Refer to manufacturer's documentation for each product.",
                    ErrorPossibleCause = "Check the probes are in working condition",
                    ErrorPossibleResolution = "Check the probes are in working condition"
                },
                new ErrorData
                {
                    ErrorCode = 1001, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Cannot select more than 4 MATH defined measurements.",
                    ErrorPossibleCause = "The maximum number of MATH defined measurements have been reached.",
                    ErrorPossibleResolution = "The maximum number of MATH defined measurements have been reached."
                },
                new ErrorData
                {
                    ErrorCode = 1002, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Mis-match in measurements group detected.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    ErrorPossibleCause = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    ErrorPossibleResolution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1003, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Conflict in selection of Math Input and Destination in ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1004, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Empty waveform. Reacquire the waveform and run the measurement again",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1005, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "Conflict in selection of Output Sources",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1006, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "Conflict in selection of Input and Output sources",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1007, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Cannot select Live and Ref sources together in ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1008, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "Conflict in selection of sources in ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1009, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "Cannot select Ref as Input source and Live as Output source",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                     ErrorCode = 1010, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Short probes ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1011, ErrorModule = GetType().Name, ErrorType = ErrorType.Error,
                    ErrorDescription = "DeGauss complete. Reconnect the probes.", ErrorPossibleCause = "error cause from unit testing",
                    ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1012, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning, ErrorDescription = "",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1013, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Conflict in selection of Math destinations in ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1014, ErrorModule = GetType().Name, ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Using mouse or touchscreen, drag cursors to required position.\n\nPress Yes to continue.\nPress No to Stop processing.", ErrorPossibleCause = "error cause from unit testing",
                    ErrorPossibleResolution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1015, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Degauss is not complete. Perform Degauss before Autoset",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1016, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Degauss Failed on ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 800, ErrorModule = "User Interface",
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Selected point is not valid",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1017, ErrorModule = GetType().Name, ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "SOA measurement adds a plot. Maximum number of plots has been reached.\n\nRemove a plot to select SOA measurement for analysis.", ErrorPossibleCause = "error cause from unit testing",
                    ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1018, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to acquire the waveform. Run the measurement again.", ErrorPossibleCause = "error cause from unit testing",
                    ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1019,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Magnetic Property measurement cannot be analyzed with other measurements and with Multiple winding configuration.",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1020, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The maximum number of Current Harmonics or Total Power Quality measurement has been reached.",
                    ErrorPossibleCause = "The maximum number of Current Harmonics or Total Power Quality measurements has been reached.",
                    ErrorPossibleResolution = "The maximum number of Current Harmonics or Total Power Quality measurements has been reached."
                },
                new ErrorData
                {
                    ErrorCode = 1021, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to Degauss probe on ", ErrorPossibleCause = "error cause from unit testing",
                    ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1022, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "No Data available to plot in ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1023, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "No ON cycle data available for plotting. Check the waveform(s) and re-run the measurement.",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1024, ErrorModule = GetType().Name, ErrorType = ErrorType.Warning,
                    ErrorDescription = "No OFF cycle data available for plotting. Check the waveform(s) and re-run the measurement.",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1025, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Disconnect probes on ",
                    ErrorPossibleCause = "error cause from unit testing", ErrorPossibleResolution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1700,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription = "Unable to perform computation on the waveform data. Source waveforms have different time/div settings.",
                    ErrorPossibleCause = "The voltage and current waveforms have different time/div settings",
                    ErrorPossibleResolution =
                        "Try to run the selected measurement with the voltage and current waveforms acquired simultaneously."
                },
                new ErrorData
                {
                    ErrorCode = 1701,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to perform computation on the waveform data. Source waveforms have different record lengths.",
                    ErrorPossibleCause = "The voltage and current waveforms have different record lengths",
                    ErrorPossibleResolution =
                        "Try to run the selected measurement with the voltage and current waveforms acquired simultaneously having the same record length."
                },
                new ErrorData
                {
                    ErrorCode = 1702,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Higher sample rate is required for accurate measurement. " +
                                  "Increase the sample rate by adjusting record length and horizontal time base.",
                    ErrorPossibleCause =
                        "The time/div settings for the selected waveform is more. Alternatively, sampling rate is low.",
                    ErrorPossibleResolution =
                        "On the oscilloscope menu bar, click Horiz /Acq > Horizontal/Acquisition Setup. In the Horizontal tab, decrease the time base or increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1703,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Ensure that at least one complete cycle is available for analysis.",
                    ErrorPossibleCause = "The signal has less than one cycle in the specified record length.",
                    ErrorPossibleResolution =
                        "Decrease the time/div settings of the oscilloscope to have more cycles"
                },
                new ErrorData
                {
                    ErrorCode = 1704,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Ensure that the cycle has more than 20 sample points.",
                    ErrorPossibleCause =
                        "The number of sample points between the two edges is less than 20. The edge can be a rising or a falling edge",
                    ErrorPossibleResolution =
                        "Increase the record length value and/or decrease the time/div settings of the oscilloscope"
                },
                new ErrorData
                {
                    ErrorCode = 1705,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to get the frequency value, when queried from the oscilloscope.",
                    ErrorPossibleCause =
                        "Unable to measure Frequency due to the non availability of the complete cycle",
                    ErrorPossibleResolution =
                        "Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1706,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Insufficient edges for the Modulation Analysis measurement.",
                    ErrorPossibleCause = "Insufficient edges found on the source waveform. At least two edges are required to run the measurement.",
                    ErrorPossibleResolution =
                    "1) Decrease the horizontal scale to get complete cycles of the waveform." +  
                    " 2) Select the source that has signal cyclic in nature." +       
                    " 3) Adjust the Ref and Hysteresis Levels of the signal to find the edge at the required level."
                    },
                new ErrorData
                {
                    ErrorCode = 1707,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The Ref Level value is outside the voltage range of the waveform. Enter a proper Ref Level value.",
                    ErrorPossibleCause = "Unable to locate the edges on the waveform at the transition because the voltage level does not fall in the transition of the waveform.",
                    ErrorPossibleResolution = "Enter the Ref Level value where the transition occurs on the waveform. Enter 50 percent of the level of the peak-to-peak transition level."
                    },
                new ErrorData
                {
                    ErrorCode = 1708,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to plot SOA because of insufficient data points.",
                    ErrorPossibleCause = "There are insufficient data points to plot.",
                    ErrorPossibleResolution = "Place the cursors on the waveform where at least two data points are present between the cursors"
                },
                new ErrorData
                {
                    ErrorCode = 1709,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Change the time/div setting to 10 ms/div.",
                    ErrorPossibleCause = "The current harmonics algorithm (IEC standard) requires the horizontal scale to be 10 ms.",
                    ErrorPossibleResolution = "Change the horizontal scale to 10 ms using the knobs on the oscilloscope front panel."
                },
                new ErrorData
                {
                    ErrorCode = 1710,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Incorrect record length.",
                    ErrorPossibleCause = "The current harmonics algorithm (IEC Standard) requires the record length value of " +
                                   "the waveform to be 2500.",
                    ErrorPossibleResolution = "The record length availability for the set time base depends upon the number " +
                               "of active channels. Turn off the channels which are not required for the measurement. On the " +
                               "oscilloscope menu bar, click Horiz /Acq > Horizontal/Acquisition Setup. In the Horizontal tab, change the record length value to 2500."
                },
                new ErrorData
                {
                    ErrorCode = 1711,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Calculated true power is negative.",
                    ErrorPossibleCause = "This happens if: 1) The direction of current and voltage polarity is " +
                                   "reversed. 2) The current has phase shift more than voltage by 90 degrees. " +
                                   "3) The frequency of the signal is not equal to the selected input frequency " +
                                   "for the harmonic measurement.",
                    ErrorPossibleResolution = "Ensure that the direction of current and voltage polarity is right. " +
                               "Ensure that the frequency of the signal is equal to the selected frequency."
                },
                new ErrorData
                {
                    ErrorCode = 1712,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Class D detected; Harmonic limits will be set to Class D.",
                    ErrorPossibleCause = "Equipment Class A was selected; Class D is detected.",
                    ErrorPossibleResolution = "Configure Class D and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1713,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Class A detected; Harmonic limits will be set to Class A.",
                    ErrorPossibleCause = "Equipment Class D was selected; Class D is not detected.",
                    ErrorPossibleResolution = "Configure Class A and run the measurement again"
                },
                new ErrorData
                {
                    ErrorCode = 1714,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the horizontal scale to 200 ms and the record length value to 1M.",
                    ErrorPossibleCause = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "200 ms and the record length value to be 1M.",
                    ErrorPossibleResolution = "1) Unable to set the required length, time base combination because the record length " +
                               "availability for the set time base depends upon the number of active channels. " +
                               "2) Turn off the channels which are not required for the measurement. 3) Change the " +
                               "horizontal scale to 200 ms and the record length value to 1M."
                },
                new ErrorData
                {
                    ErrorCode = 1715,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the horizontal scale to 400 ms and the record length value to 2M.",
                    ErrorPossibleCause = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "400 ms and the record length value to be 2M.",
                    ErrorPossibleResolution = "1) Unable to set the required length, time base combination because the record length " +
                               "availability for the set time base depends upon the number of active channels. " +
                               "2) Turn off the channels which are not required for the measurement. " +
                               "3) Change the horizontal scale to 400 ms using the oscilloscope front panel. " +
                               "Set the record length value to 2M."
                },
                new ErrorData
                {
                    ErrorCode = 1716,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the horizontal scale to 200 ms and the record length value to 125000.",
                    ErrorPossibleCause = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "200 ms and the record length value to be 125000.",
                    ErrorPossibleResolution = "Change the horizontal scale to 200 ms and the record length value to 125000."
                },
                new ErrorData
                {
                    ErrorCode = 1717,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the horizontal scale to 400 ms and the record length value to 1M.",
                    ErrorPossibleCause = "The current harmonics algorithm (IEC A14 standard) requires the horizontal scale " +
                                   "to be 400 ms and the record length value to be 1M.",
                    ErrorPossibleResolution = "Change the horizontal scale to 400 ms and the record length value to 1M."
                },
                new ErrorData
                {
                    ErrorCode = 1718,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the horizontal scale to 400 ms and the record length value to 125000.",
                    ErrorPossibleCause = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "400 ms and the record length value to be 125000.",
                    ErrorPossibleResolution = "Change the horizontal scale to 400 ms and the record length value to 125000."
                },
                new ErrorData
                {
                    ErrorCode = 1719,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to calculate harmonics for the record length and sampling rate combination.",
                    ErrorPossibleCause = "Current harmonics could not be run for the record length and the sample rate combination",
                    ErrorPossibleResolution =
                        "Change the horizontal scale and the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1720,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Calculated power is more than 25 W. Set a value greater than 25 W. Enter power factor and input current.",
                    ErrorPossibleCause =
                        "IEC Amendment 14 requires that the power factor and input current are entered by the user " +
                        "for Class C equipment type when power is more than 25 W .",
                    ErrorPossibleResolution = "Enter power greater than 25 W and enter the current and power factor values"
                },
                new ErrorData
                {
                    ErrorCode = 1721,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Not enough samples available for analysis.",
                    ErrorPossibleCause =
                        "The slope calculation requires a minimum of three samples.",
                    ErrorPossibleResolution = "On the oscilloscope menu bar, click Horiz /Acq > " +
                               "Horizontal/Acquisition Setup. In the Horizontal tab, increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1722,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Low level cannot be greater than high level.",
                    ErrorPossibleCause =
                          "The dv /dt low level cannot be greater than high level.",
                    ErrorPossibleResolution = "Enter levels such that low is lesser than high."
                },
                new ErrorData
                {
                    ErrorCode = 1723,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Levels entered are not within the range of the waveform.",
                    ErrorPossibleCause =
                        "Unable to locate the edges on the waveform at the transition because the voltage level does" +
                        " not fall in the transition of the waveform.",
                    ErrorPossibleResolution = "Enter the Ref Level voltage where the transition occurs on the waveform. Enter the 50 " +
                               "percent of the level of the peak-to-peak transition level."
                },
                new ErrorData
                {
                    ErrorCode = 1724,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Oscilloscope settings changed. Run the measurements di/dt and dv/dt again.",
                    ErrorPossibleCause = "If you change any of the vertical or horizontal settings, then the oscilloscope " +
                                   "goes into preview mode after running di/dt and dv /dt for edge analysis.",
                    ErrorPossibleResolution = "Do not change the settings after the results are obtained for di/dt and dv /dt."
                },
                new ErrorData
                {
                    ErrorCode = 1725,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to perform di/dt for the configured levels.",
                    ErrorPossibleCause = "The configured levels are not found on the edge. The cursors are placed for maximum di/dt.",
                    ErrorPossibleResolution = "Reconfigure the levels. Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1726,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to associate cursor to the selected data.",
                    ErrorPossibleCause = "Unable to associate the cursor to the identified data of the power.",
                    ErrorPossibleResolution = "The oscilloscope settings have been altered. Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1727,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to calculate dv/dt for the configured levels.",
                    ErrorPossibleCause = "Configured levels not found on the edge",
                    ErrorPossibleResolution = "Reconfigure the levels."
                },
                new ErrorData
                {
                    ErrorCode = 1728,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Set the coupling to 1 MΩ.",
                    ErrorPossibleCause = "Selected channel input coupling is set to 50 O.",
                    ErrorPossibleResolution = "Use TCS-1M convertor to run the measurement with DC block enabled. Then, run the " +
                               "measurement with DC block disabled. Change the coupling to 1 M on the oscilloscope."
                },
                new ErrorData
                {
                    ErrorCode = 1729,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Start frequency cannot be more than or equal to stop frequency.",
                    ErrorPossibleCause = "The entered value of start frequency is higher than stop frequency.",
                    ErrorPossibleResolution = "Enter a start frequency value that is lesser than the stop frequency value."
                },
                new ErrorData
                {
                    ErrorCode = 1730,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The frequency resolution is more than the stop frequency.",
                    ErrorPossibleCause =
                        "The frequency resolution for the signal for the record length and sampling rate combination is more" +
                        " than the stop frequency component to be analyzed.",
                    ErrorPossibleResolution = "Increase the record length value or decrease the sampling rate such that stop frequency is" +
                              " more than the frequency resolution (frequency resolution = sampling rate/record length) " +
                              "and run the measurement again"
                },
                new ErrorData
                {
                    ErrorCode = 1731,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Configured sample rate is less than twice the stop frequency.",
                    ErrorPossibleCause = "Sampling rate should be more than or equal to twice the stop frequency for " +
                                    "accurate analysis to prevent aliasing.",
                    ErrorPossibleResolution = "Increase the sampling rate such that sampling rate is more than or " +
                               "equal to twice the stop frequency"
                },
                new ErrorData
                {
                    ErrorCode = 1732,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Frequency resolution (sample rate/record length) is larger than the range of frequency.",
                    ErrorPossibleCause = "The frequency resolution for the signal for the record length and sampling rate " +
                                   "combination is more than the range of frequencies to be analyzed.",
                    ErrorPossibleResolution = "Decrease the stop frequency value to run or use the autoset option for " +
                               "automatic record length and time base settings."
                },
                   new ErrorData
                {
                    ErrorCode = 1733, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "1M Coupling required. DC block cannot be performed.",
                    ErrorPossibleCause =
                        "50 ohms coupling is required for the DC block operation.", ErrorPossibleResolution = "Set coupling to 1 Meg."
                },
                new ErrorData
                {
                    ErrorCode = 1734, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "File path not available to save the Spectral Analysis plot.",
                    ErrorPossibleCause =
                        "Path entered for saving the plot is not valid.", ErrorPossibleResolution = "Enter a valid path name."
                },
                new ErrorData
                {
                    ErrorCode = 1735, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The RBW value was not updated. It will be set to the maximum value.",
                    ErrorPossibleCause = "RBW values are not updated for the selected start, stop frequency, and window type.",
                    ErrorPossibleResolution = "Update RBW values after selecting start/stop frequency and window type before you run the measurement."
                },
                new ErrorData
                {
                    ErrorCode = 1736, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The oscilloscope settings have changed. Cannot set the selected RBW value.",
                    ErrorPossibleCause = "You might have changed the settings on the oscilloscope after updating the RBW values for the selected start/stop frequency window type.",
                    ErrorPossibleResolution = "Update RBW values after selecting start/stop frequency/window. Do not change the scope settings after updating RBW values."
                 },
                new ErrorData
                {
                    ErrorCode = 1737, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The configured frequency range is not supported by the spectral analysis measurement.",
                    ErrorPossibleCause = "For the range selected, there are no RBW values available for the spectral analysis measurement.",
                    ErrorPossibleResolution = "Increase the start frequency value or decrease the stop frequency value. To run without autoset, uncheck autosetup in the options pane."
                },
                new ErrorData
                {
                    ErrorCode = 1738,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Timing synchronization of previously acquired waveform is not matching with the current acquisition.",
                    ErrorPossibleCause = "Time domain synchronization is essential for the calculation of results even though the waveforms were not acquired simultaneously. The synchronization " +
                                   "is checked for the given trigger level, " +
                                   "trigger position, and cursor position for the present waveform with the previously acquired waveform",
                    ErrorPossibleResolution = "Do not alter these settings, which results in loss of synchronization. Run the Magnetic Property measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1739, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Number of data points in a cycle is less than 10.",
                    ErrorPossibleCause = "The number of data points in the identified cycle is less than " +
                                    "10. Increase hysteresis and Ref Level for the correct identification of edge source.",
                    ErrorPossibleResolution = "Use the switching device gate waveform as edge source if the ringing is more on the " +
                    "voltage waveform across the magnetic component."
                },
                new ErrorData
                {
                    ErrorCode = 1740, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Not enough samples for correct calculation of the DC flux density to position the " +
                                  "Hysteresis curve on the plot.",
                    ErrorPossibleCause = "The number of data points available for the calculation of DC value of " +
                                   "flux density is insufficient in: 1) Number of data points in identified cycle " +
                                   "2) Lesser number of data points in identified integral number of cycles",
                    ErrorPossibleResolution = "1) If you are using the current source as edge source, then increase the number of" +
                               " divisions of the current waveform. 2) If the current waveform is noisy, use Hires mode to remove noise. " +
                               "3) Increase hysteresis and adjust the Ref Level for the correct identification of edge and integral number of cycles."
                },
                new ErrorData
                {
                    ErrorCode = 1741, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Amplitude of each cycle is improper for computation.",
                    ErrorPossibleCause =
                        "The amplitude of the signal is very low.",
                    ErrorPossibleResolution = "Decrease the vertical scale of the voltage and current channel."
                },
                new ErrorData
                {
                    ErrorCode = 1742, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The calculated skew value is more than the oscilloscope deskew range.",
                    ErrorPossibleCause =
                        "The skew computed is more than the oscilloscope deskew range. So, the deskew will be done to the maximum range value.",
                    ErrorPossibleResolution = "The deskew will be done to the maximum deskew value applicable to the oscilloscope."
                },
                new ErrorData
                {
                    ErrorCode = 1743, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Edges on the waveform are lesser than the number of edges configured.",
                    ErrorPossibleCause =
                        "Number of edges set by the user to deskew is not available on the waveform. Configured value of the number of edges is not found on the waveform.",
                    ErrorPossibleResolution = "Ensure that the number of edges in the waveform and the display in the numeric input are same. Adjust the " +
                               "horizontal scale to increase the number of transitions that are required for adjusting the deskew"
                },
                new ErrorData
                {
                    ErrorCode = 1744, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Edges on the waveform are more than the required number of edges for internal deskew.",
                    ErrorPossibleCause = "Internal deskew expects only one edge in the waveform for deskew.",
                    ErrorPossibleResolution = "The waveform or the setup may be wrong. To make accurate connections, follow the procedure in the section " +
                               "’Deskewing Probes and Channels’ of the online help."
                },
                new ErrorData
                {
                    ErrorCode = 1745,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "(Hysteresis Level/2 + Ref Level) cannot be more than 100 percent of the maximum signal level.",
                    ErrorPossibleCause = "Level for finding the edge is more than the maximum level of the signal.",
                    ErrorPossibleResolution = "Adjust the Ref Level and Hysteresis Level such that it should not exceed the maximum level" +
                               " of the signal in percentage."
                },
                new ErrorData
                {
                    ErrorCode = 1746, ErrorModule = GetType().Name, ErrorType =
                        ErrorType.Warning,
                    ErrorDescription = "Error in copying the delays.txt file. Restart the application with the correct " +
                                  "deskew file.",
                    ErrorPossibleCause =
                        "File is corrupted to run the static deskew measurement.",
                    ErrorPossibleResolution = "Restart the application with the correct file to deskew."
                },
                new ErrorData
                {
                    ErrorCode = 1747, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to find the required edges. Reacquire waveform.",
                    ErrorPossibleCause = "The waveform may not be able to find the required edges due to the following reasons: 1) Noisy " +
                                   "signal 2) Low hysteresis band level 3) Oscilloscope is in the preview mode 4) The same error reflects low record length leading to less number of samples",
                    ErrorPossibleResolution = "If the signal is too noisy, enable the ’Average’ mode and acquire the signal instead of sample mode. This reduces the jitter on " +
                               "the signal and smoothes the signal. Increase the hysteresis band level from the application to compensate for noise in the signal."
                },
                new ErrorData
                {
                    ErrorCode = 1748, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Number of sample points available for analysis during TOn or TOff is zero. Increase the record length to have " +
                                  "minimum of 15-20 samples per switching cycle.",
                    ErrorPossibleCause = "Due to low record length, the number of samples present during Ton or Toff is zero, which " +
                                   "leads to infinity when calculating the switching frequency that is calculated for every switching.",
                    ErrorPossibleResolution = "Increase the record length value and run the measurement again. Increase the record length value to have enough samples during each switching."
                },
                new ErrorData
                {
                    ErrorCode = 1749, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Number of sample points available for analysis during TOn or TOff should be more than two. Increase the record length to have " +
                                  "minimum of 15-20 samples per switching cycle.",
                    ErrorPossibleCause = "If the number of samples between 10 percent and 90 percent of switching ON or OFF portion of the voltage waveform is less than two, then the " +
                                   "application displays a warning message.",
                    ErrorPossibleResolution = "Increase the record length value to have enough samples during each switching."
                },
                new ErrorData
                {
                    ErrorCode = 1750, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "All the three outputs are OFF. Ensure that at least one output is ON.",
                    ErrorPossibleCause =
                        "Before you run the measurement, set the state of the used output to ON state.",
                    ErrorPossibleResolution = "Ensure that at least one output is set to ON."
                },
                new ErrorData
                {
                    ErrorCode = 1751, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "For a live source the trigger voltage cannot be set more than the maximum line voltage.",
                    ErrorPossibleCause = "The trigger voltage should be less than the maximum line voltage.",
                    ErrorPossibleResolution = "Set the trigger voltage level atleast half the value of the maximum line voltage level."
                },
                new ErrorData
                {
                    ErrorCode = 1752, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Calculated power loss value is zero. One complete switching ON to ON cycle may not be available or the conduction " +
                                  "portion of the power signal may be negative. Reacquire with at least two complete cycles.",
                    ErrorPossibleCause = "Power loss minimum or maximum and average value can become zero under the following conditions: 1) When coupling " +
                                   "used is AC, then signal can vary from negative to positive and power loss calculated can become zero. " +
                                   "2) AC-coupled current and voltage signals are multiplied to get power-signal. To calculate the power, loss integration of the power signal is done which varies from negative to positive " +
                                   "where probability of calculating zero value is possible. 3) When probe has DC offset.",
                    ErrorPossibleResolution = "Ensure that coupling used is DC. DC offset on the probes used should be compensated before you run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1753, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "RDS ON or Vce(Sat) is not Configured. The calculated energy and loss may not be accurate.",
                    ErrorPossibleCause = "This warning message appears if the vertical scale of the switch voltage is more than 10 V per division and device parameter RDS On or " +
                                   "Vce(SAT) is not selected.",
                    ErrorPossibleResolution = "Select device type MOSFET or IGBT/BJT and enter the respective parameter."
                 },
                 new ErrorData
                {
                    ErrorCode = 1754, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Total loss and total energy not calculated.",
                    ErrorPossibleCause = "Total loss and total energy not calculated",
                    ErrorPossibleResolution = "Error"
                },
                new ErrorData
                {
                    ErrorCode = 1755, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Multiple edges found in a switching cycle or DC offset present in the waveform.",
                    ErrorPossibleCause = "This error appears in two scenarios: 1) When multiple edges are found within a " +
                                   "switching cycle. This is because of improper ref and hysteresis levels. 2) If voltage " +
                                   "and current probes are not properly compensated for DC offset, then the configured Ton and Toff levels are not met.",
                    ErrorPossibleResolution = "Set the ref hysteresis level for the voltage edge source. " +
                               "Remove the DC offset in the probes and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1756, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is less than TOn and TOff voltage level.",
                    ErrorPossibleCause = "The error appears when the configured Ton and Toff levels are less than the edge " +
                                   "(Ref Level + Hysteresis /2).",
                    ErrorPossibleResolution = "Set the ref and hysteresis level/2 more than Ton and Toff level on the voltage " +
                               "waveform and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1757, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is less than TOn and TOff current level.",
                    ErrorPossibleCause = "The error appears when the configured Ton and Toff levels are less than the edge (Ref Level + Hysteresis /2).",
                    ErrorPossibleResolution = "Set the ref and hysteresis level/2 more than Ton and Toff level for the current waveform and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1758,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is more than 80 percent of the gate voltage.",
                    ErrorPossibleCause = "The error appears when the configured edge (Ref Level + Hysteresis/2) is more than 80 percent of the gate voltage.",
                    ErrorPossibleResolution = "Set the ref and hysteresis level/2 less than 80 percent of the gate " +
                               "voltage and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1759, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "(Ref Level +/- Hysteresis/2) is more than 100 percent.",
                    ErrorPossibleCause = "The error appears when the edge Ref Level + Hysteresis/2) is more than 100 percent.",
                    ErrorPossibleResolution = "Set the ref and hysteresis level/2 less than 100 percent and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1760, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Failed to process the waveform. Run the measurement again.",
                    ErrorPossibleCause = "When the oscilloscope is unable to return the maximum and minimum levels, this error appears.",
                    ErrorPossibleResolution = "Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1761, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Switching loss and energies in the result can be zero.",
                    ErrorPossibleCause = "The probable reason is that there can be a sharp spike in the switch current during turn ON. " +
                                   "The amplitude of the spike is more than the remaining portion of the switch current cycle. This affects the configured I-level " +
                                   "(percent) and is converted to absolute as product of the maximum spike current and percentage level.",
                    ErrorPossibleResolution = "Check the I and V levels and run the measurement again."
                 },
                 new ErrorData
                {
                    ErrorCode = 1762, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The calculated switching loss and energy is zero.",
                    ErrorPossibleCause = "There may be a sharp spike in the switch current during turn ON or the amplitude " +
                                   "of the spike may be more than the remaining portion of the switch current cycle.",
                    ErrorPossibleResolution = "Check the I and V levels and run the measurement again. The spike can be because of the " +
                               "parasitic effect of the associated components and extended current loop. Use small loop to measure current and small lead to measure the voltage."
                },
                new ErrorData
                {
                    ErrorCode = 1763, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The number of samples between the cursors is less than two.",
                    ErrorPossibleCause = "This is caused by improper placing of cursors such that there are no sample points between the cursors.",
                    ErrorPossibleResolution = "Reposition the cursors and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1764, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription = "The calculated total loss and energy is less than the sum of TOn loss and energy and TOff loss and energy.",
                    ErrorPossibleCause = "The calculated total loss and energy is less than the sum of Ton loss and energy and Toff loss and energy.",
                    ErrorPossibleResolution = "Error"
                 },
                new ErrorData
                {
                    ErrorCode = 1765, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "The number of samples between the consecutive edges is less than 10. Increase the sample rate and " +
                                  "use the HiRes acquisition mode.",
                    ErrorPossibleCause = "This warning appears when multiple edges are found within a switching cycle. " +
                                   "The probable reason for multiple edges is ringing that is present in the switch voltage.",
                    ErrorPossibleResolution = "Configure the edge level to avoid ringing portions and increase the hysteresis band. Set Hi Res as an acquisition mode."
                },
                 new ErrorData
                {
                    ErrorCode = 1766, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                            "Invalid data for HiPower Finder results. Decrease the horizontal scale of the waveform, or increase the record length value.",
                    ErrorPossibleCause = "The waveform does not have enough edges or the waveform is not proper " +
                                   "for the selected measurement to run successfully.",                                  
                    ErrorPossibleResolution = "Decrease the horizontal scale of the waveform, or increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1767, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription = "Switching Loss results are Negative.\nThis may be due to DC offset in the voltage " +
                                "and current probes. To avoid this, compensate the probes for DC offset and also run the " +
                                "Signal Path Compensation option (SPC) on the oscilloscope before starting the application.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1768,
                    ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Inadequate acquisition duration. Increase record length and run the measurement again.",
                    ErrorPossibleCause = "This error appears when the frequency resolution is more than selected frequency range", ErrorPossibleResolution = "Try running the measurement with more record length"
                },
                  new ErrorData
                {
                    ErrorCode = 1769, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Select the appropriate edge source (either voltage or current channel)",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1770, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "V(ce) cannot be negative. Check the co-efficient values and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1771, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Not enough samples between edges.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1772, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "From and To Channels are same.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1773, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Too many edges in the waveform. Only 1 edge is required.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1774, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The skew calculated is more than the Oscilloscope permissible value. It will be set to the maximum, i.e. ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1775, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The skew calculated is lower than the Oscilloscope permissible value. It will be set to the minimum, i.e. ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1776, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "10 cycles of Line frequency is required or make sure Configure -> Line Frequency is correct.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1777, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Given current threshold is not applicable for the current waveform.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1778, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No peaks are found in the selected region. Change the cursor position.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1779, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No peaks are found in the waveform. Acquire again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1780, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Low sampling rate. Increase the sampling rate and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1781, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Waveform sampling rate and/or record length does not match.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1782, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Insufficient number of cycles.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1783, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Low record length. Increase the record length and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1784, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Signal Frequency Resolution is less than the STOP frequency. Increase the STOP frequency or acquire the signal with higher recoard length.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1785, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset failed: Scope is not responding. Please recall default setup and try again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1786, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Ref level and hysteresis are not applicable for the signal. Change the levels and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1787, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset save failed. Check system drive accessibility.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1788, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset save failed. ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1789, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Recall Plot failed. Plot does not match with the measurement.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1790, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset failed: Incompatible signal",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1791, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Deskew performed successfully.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1792, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset Error.  ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1793, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Autoset completed. ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1794, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Selected resolution bandwidth is not applicable for input waveform. Display results for available resolution?",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1795, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No edges found in the waveform. Adjust the waveform and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1796, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Negative capacitance detected. Continue showing results?",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1797, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Do you want to Autoset?",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1798, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Unable to set the calculated skew value of ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1799, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Number of data points in a cycle is less than 10. Increase hysteresis and Ref Level for the " +
                        "correct identification of edge source. ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1800, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Turn on the device now.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1801, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Unable to find edges for the region selected. Adjust the Ref levels or change the cursor positions and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1802, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Current probe is not connected to any of the selected sources",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1803, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No magnetic cycles found on the waveform. Adjust the cursors and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1804, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No magnetic cycles found on the waveform. Acquire with a longer Record length and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1805, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "The configured frequency range is not supported by the spectral analysis measurement.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1806, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No samples available in the selected region of the waveform. Reposition the cursors and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                       new ErrorData
                {
                    ErrorCode = 1806, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No samples available in the selected region of the waveform. Reposition the cursors and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1807, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Autoset is only applicable for live channels.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1808, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Clipping detected during autoset. Re-run horizontal after completing vertical autoset.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1809, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "No complete switching cycle found in the waveform. Reposition the cursors, check the waveform and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1810, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Update and select appropriate RBW from measurement configuration panel and rerun autoset.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1811, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Consecutive mask point can't be same. Change values and click Add/Update button.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1812, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Invalid Mask. Specify more number of points(Minimum 3 points) and make sure points do not lie on a straight line.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1813, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Invalid Mask points. It could be because "+
                        "\n\n1. Mask has less number of points"+
                        "\n\n2. All the points in the mask are on a straight line. " +
                        "\n\nRedesign the mask and use preview to check the validity of mask or disable the mask from configuration panel and run the measurement again", 
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1814, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "60 cycles of Line Frequency is required or make sure Configure -> Line Frequency is correct.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1815, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to find edges for the configured trigger level. Adjust the trigger level and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1816, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Unable to find edges for the configured output max voltage level. Adjust the voltage level and run the measurement again.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1817, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Not a valid mask. Make sure that Mask lines are not intersecting.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1818, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Make sure input signals are not DC in nature.\nCheck the setup for further analysis.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1819, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "A plot with the same name is already added.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1820, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Plot already added with selected row color. Select some other row or clear the selected row and try Recall option.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1821, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Recent plots do not exist. Run measurement to get the recent saved plots.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1822, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Plot scale and mask file scale do not match.\nDo you want to change the scale?",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1823, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Selected mask file may be corrupted.\nRecall a valid mask file.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1824, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "No coordinates found.\nRecall a valid mask file.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1825, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Coordinate values are not within the specified range.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1826, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "Mask file not found.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1827, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription =
                        "Changing the scale will clear the unsaved mask.\nPress Yes to clear the mask. Press No to " +
                        "return.", ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1828, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "Could not log the data. Check if the file is in use",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1829, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Record Length is chopped to 12.5M with respect to start point.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1830, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Zoom is not applied as very few complete cycles are available.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1831, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "Make sure that minimum sampling frequency is 'Line Frequency x Harmonics No. x 2.2' times.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1832, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "File not found.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1833, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "No sufficient data available for Time trend Plot. Increase the record length or number of cycles captured.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1834, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "Acquired waveform is negative in nature. Inverse the probing points and re-acquire.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1835, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning, ErrorDescription = "Please wait while plotting.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1836, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Edges found are not proper, may be due to ringing in the waveform. Configure Gate voltage as an edge source to compute edges. \n" +
                    " Make sure at least 100 sample points are present in each switching cycle. Using source Autoset is recommended.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1837, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "For a REF source the REF voltage cannot be " +
                                  "set more than the maximum line voltage",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1838, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription = "For most (>80%) of the acquisition duration, the input waveform is DC in nature and consecutive difference of samples yield zero values.\n" +
                                  "Make sure to have proper transitions in the waveforms to analyze for entire waveform",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1839, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "SOA-X-Y(DPX) cannot run with other measurements of Switching Analysis. Select only SOA-X-Y(DPX) to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    ErrorPossibleCause = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    ErrorPossibleResolution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                  new ErrorData
                {
                    ErrorCode = 1840, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "Use Gate Voltage (Vg), If Signal is noisy",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1841, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "AutoZero performed successfully.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1842, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error, ErrorDescription = "AutoZero: Computed DC Offset value ",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1843, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Turn On Time cannot run with other measurements of Output Analysis. Select only Turn On Time to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    ErrorPossibleCause = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    ErrorPossibleResolution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1844, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "In Rush Current cannot run with other measurements of Input Analysis. Select only Inrush Current to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    ErrorPossibleCause = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    ErrorPossibleResolution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1845, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Input Capacitance cannot run with other measurements of Input Analysis. Select only Input Capacitance to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    ErrorPossibleCause = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    ErrorPossibleResolution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1846, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Warning,
                    ErrorDescription = "No edges were found in the waveform, possibly due to ringing in the switching transitions." +
                                   "The minimum number of samples between consecutive edges must be at least six or more.\n\n" +
                                  " In case of PFC configuration, adjust the edge REF level and the hysteresis value higher than " +
                                  "default levels to overcome no or any false edges. \n\n" +
                                 " For other topologies you may need to re-acquire the waveforms.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1847, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Max X Scale should be greater than Min X Scale.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1848, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Min X Scale should be lesser than Max X Scale.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1849, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Max Y Scale should be greater than Min Y Scale.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1850, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Min Y Scale should be lesser than Max Y Scale.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1851, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Probe is already Degaussed.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1852, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Default vertical gain of "+ 0.01.ToString() +"V/div is set for probe type am503s.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1853, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Recommended to setup Gate Voltage(Vg) in source configuration for PFC Type Edge analysis.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1854, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Voltage & Current signals are noisy, Recommended to setup Gate Voltage(Vg) and uncheck Auto Level.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1855, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "Make sure the RecordLength is at least 10K having 10 switching cycles.",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1856, ErrorModule = GetType().Name,
                    ErrorType = ErrorType.Error,
                    ErrorDescription =
                        "The ‘Start’ and ‘Stop’ frequency values should be less than sample rate of the reference waveform. Re-acquire with higher sample rate and set ‘Start’ and ‘Stop’ frequencies lower than acquired sample rate.\nThe measurement continues by computing for full BW of the REF waveform",
                    ErrorPossibleCause = "", ErrorPossibleResolution = ""
                }          
            };
            // Logs the exit step under the same "InitializeErrorData" label, paired with the ENTRY
            // line above. It is reached only after the new list has been assigned to
            // ModuleErrorList. If an exception escapes while the list is being built, this line
            // never runs.
            DebugTracer.WriteDebug(GetType().Name,
                                   "InitializeErrorData", "Exit");
        }

        #endregion
    }
}
