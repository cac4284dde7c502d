using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Supplies the power application's message catalogue to BaseErrorCreator. The class is sealed,
    /// so any new message belongs in CreateErrorCodes below and not in a subclass.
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
        /// Each call assigns a brand-new list to ModuleErrorList, replacing whatever the property
        /// held before. Running it twice rebuilds the catalogue and does not add a second copy of
        /// the entries to the old list. Entries sit in the list in the order they are written here,
        /// and that order is not strictly by code: code 800 comes between 1016 and 1017. Anything
        /// that walks the list by position therefore sees that order, not a sorted one.
        /// </summary>
        protected override void CreateErrorCodes()
        {
            // The trace uses the label "InitializeErrorData" for both the entry and exit records.
            // Anyone searching the debug log for this step should search for that label, not the
            // method's own name.
            DebugTracer.WriteDebug(GetType().Name,
                         "InitializeErrorData", "ENTRY");
            // NoOfErrorCodes, passed in through the constructor, only sets the list's starting
            // capacity. If the value is smaller than the number of entries written here, the list
            // grows on its own. If it is larger, the extra capacity stays empty. Either way, the
            // entry count is fixed by this initializer and not by that value. Several descriptions
            // end in a trailing space or in a word such as "in " or "on ". They are kept exactly
            // as written, so any text placed after them lines up with no extra spacing.
            ModuleErrorList = new List<IErrorData>(NoOfErrorCodes)
            {
                new ErrorData
                {
                    // ModuleName is taken from GetType().Name for each entry, so these entries
                    // carry "PowerErrorCreator". The one exception is code 800, which names "User
                    // Interface" directly. This description cannot be a compile-time constant
                    // because it joins DPOPowerConstants.ApplicationLongName at run time, when the
                    // list is built. The two literals are joined with two spaces between them, and
                    // that spacing carries into the displayed text.
                    ErrorCode = 1000, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description="To avoid potential shock while using " + DPOPowerConstants.ApplicationLongName + " application, use only appropriately rated voltage and current probes, accessories and other equipment."
                    +"  Refer to manufacturer's documentation for each product.",
                    StatusString = "Check the probes are in working condition",
                    Solution = "Check the probes are in working condition"
                },
                new ErrorData
                {
                    ErrorCode = 1001, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Cannot select more than 4 MATH defined measurements.",
                    StatusString = "The maximum number of MATH defined measurements have been reached.",
                    Solution = "The maximum number of MATH defined measurements have been reached."
                },
                new ErrorData
                {
                    ErrorCode = 1002, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Mis-match in measurements group detected.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    StatusString = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    Solution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1003, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Conflict in selection of Math Input and Destination in ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1004, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Empty waveform. Reacquire the waveform and run the measurement again",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1005, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "Conflict in selection of Output Sources",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1006, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "Conflict in selection of Input and Output sources",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1007, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Cannot select Live and Ref sources together in ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1008, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "Conflict in selection of sources in ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1009, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "Cannot select Ref as Input source and Live as Output source",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                     ErrorCode = 1010, ModuleName = GetType().Name,
                    Type = ErrorType.Error, Description = "Short probes ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1011, ModuleName = GetType().Name, Type = ErrorType.Error,
                    Description = "DeGauss complete. Reconnect the probes.", StatusString = "error cause from unit testing",
                    Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1012, ModuleName = GetType().Name, Type = ErrorType.Prompt, Description = "",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1013, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Conflict in selection of Math destinations in ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1014, ModuleName = GetType().Name, Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Using mouse or touchscreen, drag cursors to required position.\n\nPress Yes to continue.\nPress No to Stop processing.", StatusString = "error cause from unit testing",
                    Solution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1015, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Degauss is not complete. Perform Degauss before Autoset",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1016, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Degauss Failed on ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 800, ModuleName = "User Interface",
                    Type = ErrorType.Prompt,
                    Description = "Selected point is not valid",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1017, ModuleName = GetType().Name, Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "SOA measurement adds a plot. Maximum number of plots has been reached.\n\nRemove a plot to select SOA measurement for analysis.", StatusString = "error cause from unit testing",
                    Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1018, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to acquire the waveform. Run the measurement again.", StatusString = "error cause from unit testing",
                    Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1019,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Magnetic Property measurement cannot be analyzed with other measurements and with Multiple winding configuration.",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1020, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The maximum number of Current Harmonics or Total Power Quality measurement has been reached.",
                    StatusString = "The maximum number of Current Harmonics or Total Power Quality measurements has been reached.",
                    Solution = "The maximum number of Current Harmonics or Total Power Quality measurements has been reached."
                },
                new ErrorData
                {
                    ErrorCode = 1021, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "Unable to Degauss probe on ", StatusString = "error cause from unit testing",
                    Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1022, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "No Data available to plot in ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                 new ErrorData
                {
                    ErrorCode = 1023, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "No ON cycle data available for plotting. Check the waveform(s) and re-run the measurement.",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1024, ModuleName = GetType().Name, Type = ErrorType.Prompt,
                    Description = "No OFF cycle data available for plotting. Check the waveform(s) and re-run the measurement.",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1025, ModuleName = GetType().Name,
                    Type = ErrorType.Error, Description = "Disconnect probes on ",
                    StatusString = "error cause from unit testing", Solution = "errror solution from unit testing"
                },
                new ErrorData
                {
                    ErrorCode = 1700,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description = "Unable to perform computation on the waveform data. Source waveforms have different time/div settings.",
                    StatusString = "The voltage and current waveforms have different time/div settings",
                    Solution =
                        "Try to run the selected measurement with the voltage and current waveforms acquired simultaneously."
                },
                new ErrorData
                {
                    ErrorCode = 1701,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to perform computation on the waveform data. Source waveforms have different record lengths.",
                    StatusString = "The voltage and current waveforms have different record lengths",
                    Solution =
                        "Try to run the selected measurement with the voltage and current waveforms acquired simultaneously having the same record length."
                },
                new ErrorData
                {
                    ErrorCode = 1702,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Higher sample rate is required for accurate measurement. " +
                                  "Increase the sample rate by adjusting record length and horizontal time base.",
                    StatusString =
                        "The time/div settings for the selected waveform is more. Alternatively, sampling rate is low.",
                    Solution =
                        "On the oscilloscope menu bar, click Horiz /Acq > Horizontal/Acquisition Setup. In the Horizontal tab, decrease the time base or increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1703,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Ensure that at least one complete cycle is available for analysis.",
                    StatusString = "The signal has less than one cycle in the specified record length.",
                    Solution =
                        "Decrease the time/div settings of the oscilloscope to have more cycles"
                },
                new ErrorData
                {
                    ErrorCode = 1704,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Ensure that the cycle has more than 20 sample points.",
                    StatusString =
                        "The number of sample points between the two edges is less than 20. The edge can be a rising or a falling edge",
                    Solution =
                        "Increase the record length value and/or decrease the time/div settings of the oscilloscope"
                },
                new ErrorData
                {
                    ErrorCode = 1705,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to get the frequency value, when queried from the oscilloscope.",
                    StatusString =
                        "Unable to measure Frequency due to the non availability of the complete cycle",
                    Solution =
                        "Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1706,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Insufficient edges for the Modulation Analysis measurement.",
                    StatusString = "Insufficient edges found on the source waveform. At least two edges are required to run the measurement.",
                    Solution =
                    "1) Decrease the horizontal scale to get complete cycles of the waveform." +  
                    " 2) Select the source that has signal cyclic in nature." +       
                    " 3) Adjust the Ref and Hysteresis Levels of the signal to find the edge at the required level."
                    },
                new ErrorData
                {
                    ErrorCode = 1707,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The Ref Level value is outside the voltage range of the waveform. Enter a proper Ref Level value.",
                    StatusString = "Unable to locate the edges on the waveform at the transition because the voltage level does not fall in the transition of the waveform.",
                    Solution = "Enter the Ref Level value where the transition occurs on the waveform. Enter 50 percent of the level of the peak-to-peak transition level."
                    },
                new ErrorData
                {
                    ErrorCode = 1708,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to plot SOA because of insufficient data points.",
                    StatusString = "There are insufficient data points to plot.",
                    Solution = "Place the cursors on the waveform where at least two data points are present between the cursors"
                },
                new ErrorData
                {
                    ErrorCode = 1709,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Change the time/div setting to 10 ms/div.",
                    StatusString = "The current harmonics algorithm (IEC standard) requires the horizontal scale to be 10 ms.",
                    Solution = "Change the horizontal scale to 10 ms using the knobs on the oscilloscope front panel."
                },
                new ErrorData
                {
                    ErrorCode = 1710,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Incorrect record length.",
                    StatusString = "The current harmonics algorithm (IEC Standard) requires the record length value of " +
                                   "the waveform to be 2500.",
                    Solution = "The record length availability for the set time base depends upon the number " +
                               "of active channels. Turn off the channels which are not required for the measurement. On the " +
                               "oscilloscope menu bar, click Horiz /Acq > Horizontal/Acquisition Setup. In the Horizontal tab, change the record length value to 2500."
                },
                new ErrorData
                {
                    ErrorCode = 1711,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Calculated true power is negative.",
                    StatusString = "This happens if: 1) The direction of current and voltage polarity is " +
                                   "reversed. 2) The current has phase shift more than voltage by 90 degrees. " +
                                   "3) The frequency of the signal is not equal to the selected input frequency " +
                                   "for the harmonic measurement.",
                    Solution = "Ensure that the direction of current and voltage polarity is right. " +
                               "Ensure that the frequency of the signal is equal to the selected frequency."
                },
                new ErrorData
                {
                    ErrorCode = 1712,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Class D detected; Harmonic limits will be set to Class D.",
                    StatusString = "Equipment Class A was selected; Class D is detected.",
                    Solution = "Configure Class D and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1713,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Class A detected; Harmonic limits will be set to Class A.",
                    StatusString = "Equipment Class D was selected; Class D is not detected.",
                    Solution = "Configure Class A and run the measurement again"
                },
                new ErrorData
                {
                    ErrorCode = 1714,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the horizontal scale to 200 ms and the record length value to 1M.",
                    StatusString = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "200 ms and the record length value to be 1M.",
                    Solution = "1) Unable to set the required length, time base combination because the record length " +
                               "availability for the set time base depends upon the number of active channels. " +
                               "2) Turn off the channels which are not required for the measurement. 3) Change the " +
                               "horizontal scale to 200 ms and the record length value to 1M."
                },
                new ErrorData
                {
                    ErrorCode = 1715,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the horizontal scale to 400 ms and the record length value to 2M.",
                    StatusString = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "400 ms and the record length value to be 2M.",
                    Solution = "1) Unable to set the required length, time base combination because the record length " +
                               "availability for the set time base depends upon the number of active channels. " +
                               "2) Turn off the channels which are not required for the measurement. " +
                               "3) Change the horizontal scale to 400 ms using the oscilloscope front panel. " +
                               "Set the record length value to 2M."
                },
                new ErrorData
                {
                    ErrorCode = 1716,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the horizontal scale to 200 ms and the record length value to 125000.",
                    StatusString = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "200 ms and the record length value to be 125000.",
                    Solution = "Change the horizontal scale to 200 ms and the record length value to 125000."
                },
                new ErrorData
                {
                    ErrorCode = 1717,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the horizontal scale to 400 ms and the record length value to 1M.",
                    StatusString = "The current harmonics algorithm (IEC A14 standard) requires the horizontal scale " +
                                   "to be 400 ms and the record length value to be 1M.",
                    Solution = "Change the horizontal scale to 400 ms and the record length value to 1M."
                },
                new ErrorData
                {
                    ErrorCode = 1718,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the horizontal scale to 400 ms and the record length value to 125000.",
                    StatusString = "The current harmonics algorithm (MIL standard) requires the horizontal scale to be " +
                                   "400 ms and the record length value to be 125000.",
                    Solution = "Change the horizontal scale to 400 ms and the record length value to 125000."
                },
                new ErrorData
                {
                    ErrorCode = 1719,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to calculate harmonics for the record length and sampling rate combination.",
                    StatusString = "Current harmonics could not be run for the record length and the sample rate combination",
                    Solution =
                        "Change the horizontal scale and the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1720,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Calculated power is more than 25 W. Set a value greater than 25 W. Enter power factor and input current.",
                    StatusString =
                        "IEC Amendment 14 requires that the power factor and input current are entered by the user " +
                        "for Class C equipment type when power is more than 25 W .",
                    Solution = "Enter power greater than 25 W and enter the current and power factor values"
                },
                new ErrorData
                {
                    ErrorCode = 1721,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Not enough samples available for analysis.",
                    StatusString =
                        "The slope calculation requires a minimum of three samples.",
                    Solution = "On the oscilloscope menu bar, click Horiz /Acq > " +
                               "Horizontal/Acquisition Setup. In the Horizontal tab, increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1722,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Low level cannot be greater than high level.",
                    StatusString =
                          "The dv /dt low level cannot be greater than high level.",
                    Solution = "Enter levels such that low is lesser than high."
                },
                new ErrorData
                {
                    ErrorCode = 1723,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Levels entered are not within the range of the waveform.",
                    StatusString =
                        "Unable to locate the edges on the waveform at the transition because the voltage level does" +
                        " not fall in the transition of the waveform.",
                    Solution = "Enter the Ref Level voltage where the transition occurs on the waveform. Enter the 50 " +
                               "percent of the level of the peak-to-peak transition level."
                },
                new ErrorData
                {
                    ErrorCode = 1724,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Oscilloscope settings changed. Run the measurements di/dt and dv/dt again.",
                    StatusString = "If you change any of the vertical or horizontal settings, then the oscilloscope " +
                                   "goes into preview mode after running di/dt and dv /dt for edge analysis.",
                    Solution = "Do not change the settings after the results are obtained for di/dt and dv /dt."
                },
                new ErrorData
                {
                    ErrorCode = 1725,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to perform di/dt for the configured levels.",
                    StatusString = "The configured levels are not found on the edge. The cursors are placed for maximum di/dt.",
                    Solution = "Reconfigure the levels. Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1726,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to associate cursor to the selected data.",
                    StatusString = "Unable to associate the cursor to the identified data of the power.",
                    Solution = "The oscilloscope settings have been altered. Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1727,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to calculate dv/dt for the configured levels.",
                    StatusString = "Configured levels not found on the edge",
                    Solution = "Reconfigure the levels."
                },
                new ErrorData
                {
                    ErrorCode = 1728,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Set the coupling to 1 MΩ.",
                    StatusString = "Selected channel input coupling is set to 50 O.",
                    Solution = "Use TCS-1M convertor to run the measurement with DC block enabled. Then, run the " +
                               "measurement with DC block disabled. Change the coupling to 1 M on the oscilloscope."
                },
                new ErrorData
                {
                    ErrorCode = 1729,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Start frequency cannot be more than or equal to stop frequency.",
                    StatusString = "The entered value of start frequency is higher than stop frequency.",
                    Solution = "Enter a start frequency value that is lesser than the stop frequency value."
                },
                new ErrorData
                {
                    ErrorCode = 1730,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The frequency resolution is more than the stop frequency.",
                    StatusString =
                        "The frequency resolution for the signal for the record length and sampling rate combination is more" +
                        " than the stop frequency component to be analyzed.",
                    Solution = "Increase the record length value or decrease the sampling rate such that stop frequency is" +
                              " more than the frequency resolution (frequency resolution = sampling rate/record length) " +
                              "and run the measurement again"
                },
                new ErrorData
                {
                    ErrorCode = 1731,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Configured sample rate is less than twice the stop frequency.",
                    StatusString = "Sampling rate should be more than or equal to twice the stop frequency for " +
                                    "accurate analysis to prevent aliasing.",
                    Solution = "Increase the sampling rate such that sampling rate is more than or " +
                               "equal to twice the stop frequency"
                },
                new ErrorData
                {
                    ErrorCode = 1732,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Frequency resolution (sample rate/record length) is larger than the range of frequency.",
                    StatusString = "The frequency resolution for the signal for the record length and sampling rate " +
                                   "combination is more than the range of frequencies to be analyzed.",
                    Solution = "Decrease the stop frequency value to run or use the autoset option for " +
                               "automatic record length and time base settings."
                },
                   new ErrorData
                {
                    ErrorCode = 1733, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "1M Coupling required. DC block cannot be performed.",
                    StatusString =
                        "50 ohms coupling is required for the DC block operation.", Solution = "Set coupling to 1 Meg."
                },
                new ErrorData
                {
                    ErrorCode = 1734, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "File path not available to save the Spectral Analysis plot.",
                    StatusString =
                        "Path entered for saving the plot is not valid.", Solution = "Enter a valid path name."
                },
                new ErrorData
                {
                    ErrorCode = 1735, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The RBW value was not updated. It will be set to the maximum value.",
                    StatusString = "RBW values are not updated for the selected start, stop frequency, and window type.",
                    Solution = "Update RBW values after selecting start/stop frequency and window type before you run the measurement."
                },
                new ErrorData
                {
                    ErrorCode = 1736, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The oscilloscope settings have changed. Cannot set the selected RBW value.",
                    StatusString = "You might have changed the settings on the oscilloscope after updating the RBW values for the selected start/stop frequency window type.",
                    Solution = "Update RBW values after selecting start/stop frequency/window. Do not change the scope settings after updating RBW values."
                 },
                new ErrorData
                {
                    ErrorCode = 1737, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The configured frequency range is not supported by the spectral analysis measurement.",
                    StatusString = "For the range selected, there are no RBW values available for the spectral analysis measurement.",
                    Solution = "Increase the start frequency value or decrease the stop frequency value. To run without autoset, uncheck autosetup in the options pane."
                },
                new ErrorData
                {
                    ErrorCode = 1738,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Timing synchronization of previously acquired waveform is not matching with the current acquisition.",
                    StatusString = "Time domain synchronization is essential for the calculation of results even though the waveforms were not acquired simultaneously. The synchronization " +
                                   "is checked for the given trigger level, " +
                                   "trigger position, and cursor position for the present waveform with the previously acquired waveform",
                    Solution = "Do not alter these settings, which results in loss of synchronization. Run the Magnetic Property measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1739, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Number of data points in a cycle is less than 10.",
                    StatusString = "The number of data points in the identified cycle is less than " +
                                    "10. Increase hysteresis and Ref Level for the correct identification of edge source.",
                    Solution = "Use the switching device gate waveform as edge source if the ringing is more on the " +
                    "voltage waveform across the magnetic component."
                },
                new ErrorData
                {
                    ErrorCode = 1740, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Not enough samples for correct calculation of the DC flux density to position the " +
                                  "Hysteresis curve on the plot.",
                    StatusString = "The number of data points available for the calculation of DC value of " +
                                   "flux density is insufficient in: 1) Number of data points in identified cycle " +
                                   "2) Lesser number of data points in identified integral number of cycles",
                    Solution = "1) If you are using the current source as edge source, then increase the number of" +
                               " divisions of the current waveform. 2) If the current waveform is noisy, use Hires mode to remove noise. " +
                               "3) Increase hysteresis and adjust the Ref Level for the correct identification of edge and integral number of cycles."
                },
                new ErrorData
                {
                    ErrorCode = 1741, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Amplitude of each cycle is improper for computation.",
                    StatusString =
                        "The amplitude of the signal is very low.",
                    Solution = "Decrease the vertical scale of the voltage and current channel."
                },
                new ErrorData
                {
                    ErrorCode = 1742, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The calculated skew value is more than the oscilloscope deskew range.",
                    StatusString =
                        "The skew computed is more than the oscilloscope deskew range. So, the deskew will be done to the maximum range value.",
                    Solution = "The deskew will be done to the maximum deskew value applicable to the oscilloscope."
                },
                new ErrorData
                {
                    ErrorCode = 1743, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Edges on the waveform are lesser than the number of edges configured.",
                    StatusString =
                        "Number of edges set by the user to deskew is not available on the waveform. Configured value of the number of edges is not found on the waveform.",
                    Solution = "Ensure that the number of edges in the waveform and the display in the numeric input are same. Adjust the " +
                               "horizontal scale to increase the number of transitions that are required for adjusting the deskew"
                },
                new ErrorData
                {
                    ErrorCode = 1744, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Edges on the waveform are more than the required number of edges for internal deskew.",
                    StatusString = "Internal deskew expects only one edge in the waveform for deskew.",
                    Solution = "The waveform or the setup may be wrong. To make accurate connections, follow the procedure in the section " +
                               "’Deskewing Probes and Channels’ of the online help."
                },
                new ErrorData
                {
                    ErrorCode = 1745,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "(Hysteresis Level/2 + Ref Level) cannot be more than 100 percent of the maximum signal level.",
                    StatusString = "Level for finding the edge is more than the maximum level of the signal.",
                    Solution = "Adjust the Ref Level and Hysteresis Level such that it should not exceed the maximum level" +
                               " of the signal in percentage."
                },
                new ErrorData
                {
                    ErrorCode = 1746, ModuleName = GetType().Name, Type =
                        ErrorType.Prompt,
                    Description = "Error in copying the delays.txt file. Restart the application with the correct " +
                                  "deskew file.",
                    StatusString =
                        "File is corrupted to run the static deskew measurement.",
                    Solution = "Restart the application with the correct file to deskew."
                },
                new ErrorData
                {
                    ErrorCode = 1747, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to find the required edges. Reacquire waveform.",
                    StatusString = "The waveform may not be able to find the required edges due to the following reasons: 1) Noisy " +
                                   "signal 2) Low hysteresis band level 3) Oscilloscope is in the preview mode 4) The same error reflects low record length leading to less number of samples",
                    Solution = "If the signal is too noisy, enable the ’Average’ mode and acquire the signal instead of sample mode. This reduces the jitter on " +
                               "the signal and smoothes the signal. Increase the hysteresis band level from the application to compensate for noise in the signal."
                },
                new ErrorData
                {
                    ErrorCode = 1748, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Number of sample points available for analysis during TOn or TOff is zero. Increase the record length to have " +
                                  "minimum of 15-20 samples per switching cycle.",
                    StatusString = "Due to low record length, the number of samples present during Ton or Toff is zero, which " +
                                   "leads to infinity when calculating the switching frequency that is calculated for every switching.",
                    Solution = "Increase the record length value and run the measurement again. Increase the record length value to have enough samples during each switching."
                },
                new ErrorData
                {
                    ErrorCode = 1749, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Number of sample points available for analysis during TOn or TOff should be more than two. Increase the record length to have " +
                                  "minimum of 15-20 samples per switching cycle.",
                    StatusString = "If the number of samples between 10 percent and 90 percent of switching ON or OFF portion of the voltage waveform is less than two, then the " +
                                   "application displays a warning message.",
                    Solution = "Increase the record length value to have enough samples during each switching."
                },
                new ErrorData
                {
                    ErrorCode = 1750, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "All the three outputs are OFF. Ensure that at least one output is ON.",
                    StatusString =
                        "Before you run the measurement, set the state of the used output to ON state.",
                    Solution = "Ensure that at least one output is set to ON."
                },
                new ErrorData
                {
                    ErrorCode = 1751, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "For a live source the trigger voltage cannot be set more than the maximum line voltage.",
                    StatusString = "The trigger voltage should be less than the maximum line voltage.",
                    Solution = "Set the trigger voltage level atleast half the value of the maximum line voltage level."
                },
                new ErrorData
                {
                    ErrorCode = 1752, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Calculated power loss value is zero. One complete switching ON to ON cycle may not be available or the conduction " +
                                  "portion of the power signal may be negative. Reacquire with at least two complete cycles.",
                    StatusString = "Power loss minimum or maximum and average value can become zero under the following conditions: 1) When coupling " +
                                   "used is AC, then signal can vary from negative to positive and power loss calculated can become zero. " +
                                   "2) AC-coupled current and voltage signals are multiplied to get power-signal. To calculate the power, loss integration of the power signal is done which varies from negative to positive " +
                                   "where probability of calculating zero value is possible. 3) When probe has DC offset.",
                    Solution = "Ensure that coupling used is DC. DC offset on the probes used should be compensated before you run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1753, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "RDS ON or Vce(Sat) is not Configured. The calculated energy and loss may not be accurate.",
                    StatusString = "This warning message appears if the vertical scale of the switch voltage is more than 10 V per division and device parameter RDS On or " +
                                   "Vce(SAT) is not selected.",
                    Solution = "Select device type MOSFET or IGBT/BJT and enter the respective parameter."
                 },
                 new ErrorData
                {
                    ErrorCode = 1754, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Total loss and total energy not calculated.",
                    StatusString = "Total loss and total energy not calculated",
                    Solution = "Error"
                },
                new ErrorData
                {
                    ErrorCode = 1755, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Multiple edges found in a switching cycle or DC offset present in the waveform.",
                    StatusString = "This error appears in two scenarios: 1) When multiple edges are found within a " +
                                   "switching cycle. This is because of improper ref and hysteresis levels. 2) If voltage " +
                                   "and current probes are not properly compensated for DC offset, then the configured Ton and Toff levels are not met.",
                    Solution = "Set the ref hysteresis level for the voltage edge source. " +
                               "Remove the DC offset in the probes and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1756, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is less than TOn and TOff voltage level.",
                    StatusString = "The error appears when the configured Ton and Toff levels are less than the edge " +
                                   "(Ref Level + Hysteresis /2).",
                    Solution = "Set the ref and hysteresis level/2 more than Ton and Toff level on the voltage " +
                               "waveform and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1757, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is less than TOn and TOff current level.",
                    StatusString = "The error appears when the configured Ton and Toff levels are less than the edge (Ref Level + Hysteresis /2).",
                    Solution = "Set the ref and hysteresis level/2 more than Ton and Toff level for the current waveform and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1758,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The calculated edge at (Ref Level +/- Hysteresis/2) is more than 80 percent of the gate voltage.",
                    StatusString = "The error appears when the configured edge (Ref Level + Hysteresis/2) is more than 80 percent of the gate voltage.",
                    Solution = "Set the ref and hysteresis level/2 less than 80 percent of the gate " +
                               "voltage and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1759, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "(Ref Level +/- Hysteresis/2) is more than 100 percent.",
                    StatusString = "The error appears when the edge Ref Level + Hysteresis/2) is more than 100 percent.",
                    Solution = "Set the ref and hysteresis level/2 less than 100 percent and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1760, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Failed to process the waveform. Run the measurement again.",
                    StatusString = "When the oscilloscope is unable to return the maximum and minimum levels, this error appears.",
                    Solution = "Run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1761, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Switching loss and energies in the result can be zero.",
                    StatusString = "The probable reason is that there can be a sharp spike in the switch current during turn ON. " +
                                   "The amplitude of the spike is more than the remaining portion of the switch current cycle. This affects the configured I-level " +
                                   "(percent) and is converted to absolute as product of the maximum spike current and percentage level.",
                    Solution = "Check the I and V levels and run the measurement again."
                 },
                 new ErrorData
                {
                    ErrorCode = 1762, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The calculated switching loss and energy is zero.",
                    StatusString = "There may be a sharp spike in the switch current during turn ON or the amplitude " +
                                   "of the spike may be more than the remaining portion of the switch current cycle.",
                    Solution = "Check the I and V levels and run the measurement again. The spike can be because of the " +
                               "parasitic effect of the associated components and extended current loop. Use small loop to measure current and small lead to measure the voltage."
                },
                new ErrorData
                {
                    ErrorCode = 1763, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The number of samples between the cursors is less than two.",
                    StatusString = "This is caused by improper placing of cursors such that there are no sample points between the cursors.",
                    Solution = "Reposition the cursors and run the measurement again."
                },
                new ErrorData
                {
                    ErrorCode = 1764, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description = "The calculated total loss and energy is less than the sum of TOn loss and energy and TOff loss and energy.",
                    StatusString = "The calculated total loss and energy is less than the sum of Ton loss and energy and Toff loss and energy.",
                    Solution = "Error"
                 },
                new ErrorData
                {
                    ErrorCode = 1765, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "The number of samples between the consecutive edges is less than 10. Increase the sample rate and " +
                                  "use the HiRes acquisition mode.",
                    StatusString = "This warning appears when multiple edges are found within a switching cycle. " +
                                   "The probable reason for multiple edges is ringing that is present in the switch voltage.",
                    Solution = "Configure the edge level to avoid ringing portions and increase the hysteresis band. Set Hi Res as an acquisition mode."
                },
                 new ErrorData
                {
                    ErrorCode = 1766, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                            "Invalid data for HiPower Finder results. Decrease the horizontal scale of the waveform, or increase the record length value.",
                    StatusString = "The waveform does not have enough edges or the waveform is not proper " +
                                   "for the selected measurement to run successfully.",                                  
                    Solution = "Decrease the horizontal scale of the waveform, or increase the record length value."
                },
                new ErrorData
                {
                    ErrorCode = 1767, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description = "Switching Loss results are Negative.\nThis may be due to DC offset in the voltage " +
                                "and current probes. To avoid this, compensate the probes for DC offset and also run the " +
                                "Signal Path Compensation option (SPC) on the oscilloscope before starting the application.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1768,
                    ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Inadequate acquisition duration. Increase record length and run the measurement again.",
                    StatusString = "This error appears when the frequency resolution is more than selected frequency range", Solution = "Try running the measurement with more record length"
                },
                  new ErrorData
                {
                    ErrorCode = 1769, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Select the appropriate edge source (either voltage or current channel)",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1770, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "V(ce) cannot be negative. Check the co-efficient values and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1771, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Not enough samples between edges.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1772, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "From and To Channels are same.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1773, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Too many edges in the waveform. Only 1 edge is required.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1774, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The skew calculated is more than the Oscilloscope permissible value. It will be set to the maximum, i.e. ",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1775, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The skew calculated is lower than the Oscilloscope permissible value. It will be set to the minimum, i.e. ",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1776, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "10 cycles of Line frequency is required or make sure Configure -> Line Frequency is correct.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1777, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Given current threshold is not applicable for the current waveform.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1778, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No peaks are found in the selected region. Change the cursor position.",
                    StatusString = "", Solution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1779, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No peaks are found in the waveform. Acquire again.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1780, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Low sampling rate. Increase the sampling rate and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1781, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Waveform sampling rate and/or record length does not match.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1782, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Insufficient number of cycles.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1783, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Low record length. Increase the record length and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1784, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Signal Frequency Resolution is less than the STOP frequency. Increase the STOP frequency or acquire the signal with higher recoard length.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1785, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset failed: Scope is not responding. Please recall default setup and try again.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1786, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Ref level and hysteresis are not applicable for the signal. Change the levels and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1787, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset save failed. Check system drive accessibility.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1788, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset save failed. ",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1789, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Recall Plot failed. Plot does not match with the measurement.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1790, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset failed: Incompatible signal",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1791, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Deskew performed successfully.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1792, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset Error.  ",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1793, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Autoset completed. ",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1794, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Selected resolution bandwidth is not applicable for input waveform. Display results for available resolution?",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1795, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No edges found in the waveform. Adjust the waveform and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1796, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Negative capacitance detected. Continue showing results?",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1797, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Do you want to Autoset?",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1798, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Unable to set the calculated skew value of ",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1799, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Number of data points in a cycle is less than 10. Increase hysteresis and Ref Level for the " +
                        "correct identification of edge source. ",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1800, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Turn on the device now.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1801, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Unable to find edges for the region selected. Adjust the Ref levels or change the cursor positions and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1802, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Current probe is not connected to any of the selected sources",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1803, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No magnetic cycles found on the waveform. Adjust the cursors and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1804, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No magnetic cycles found on the waveform. Acquire with a longer Record length and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1805, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "The configured frequency range is not supported by the spectral analysis measurement.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1806, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No samples available in the selected region of the waveform. Reposition the cursors and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                       new ErrorData
                {
                    ErrorCode = 1806, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No samples available in the selected region of the waveform. Reposition the cursors and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1807, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Autoset is only applicable for live channels.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1808, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Clipping detected during autoset. Re-run horizontal after completing vertical autoset.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1809, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "No complete switching cycle found in the waveform. Reposition the cursors, check the waveform and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1810, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Update and select appropriate RBW from measurement configuration panel and rerun autoset.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1811, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Consecutive mask point can't be same. Change values and click Add/Update button.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1812, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Invalid Mask. Specify more number of points(Minimum 3 points) and make sure points do not lie on a straight line.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1813, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Invalid Mask points. It could be because "+
                        "\n\n1. Mask has less number of points"+
                        "\n\n2. All the points in the mask are on a straight line. " +
                        "\n\nRedesign the mask and use preview to check the validity of mask or disable the mask from configuration panel and run the measurement again", 
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1814, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "60 cycles of Line Frequency is required or make sure Configure -> Line Frequency is correct.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1815, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to find edges for the configured trigger level. Adjust the trigger level and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1816, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Unable to find edges for the configured output max voltage level. Adjust the voltage level and run the measurement again.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1817, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Not a valid mask. Make sure that Mask lines are not intersecting.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1818, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Make sure input signals are not DC in nature.\nCheck the setup for further analysis.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1819, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "A plot with the same name is already added.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1820, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Plot already added with selected row color. Select some other row or clear the selected row and try Recall option.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1821, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Recent plots do not exist. Run measurement to get the recent saved plots.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1822, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Plot scale and mask file scale do not match.\nDo you want to change the scale?",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1823, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Selected mask file may be corrupted.\nRecall a valid mask file.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1824, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "No coordinates found.\nRecall a valid mask file.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1825, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Coordinate values are not within the specified range.",
                    StatusString = "", Solution = ""
                },
                new ErrorData
                {
                    ErrorCode = 1826, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "Mask file not found.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1827, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description =
                        "Changing the scale will clear the unsaved mask.\nPress Yes to clear the mask. Press No to " +
                        "return.", StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1828, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "Could not log the data. Check if the file is in use",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1829, ModuleName = GetType().Name,
                    Type = ErrorType.Error, Description = "Record Length is chopped to 12.5M with respect to start point.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1830, ModuleName = GetType().Name,
                    Type = ErrorType.Error, Description = "Zoom is not applied as very few complete cycles are available.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1831, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "Make sure that minimum sampling frequency is 'Line Frequency x Harmonics No. x 2.2' times.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1832, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "File not found.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1833, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "No sufficient data available for Time trend Plot. Increase the record length or number of cycles captured.",
                    StatusString = "", Solution = ""
                },
                     new ErrorData
                {
                    ErrorCode = 1834, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "Acquired waveform is negative in nature. Inverse the probing points and re-acquire.",
                    StatusString = "", Solution = ""
                },
                      new ErrorData
                {
                    ErrorCode = 1835, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt, Description = "Please wait while plotting.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1836, ModuleName = GetType().Name,
                    Type = ErrorType.Error, Description = "Edges found are not proper, may be due to ringing in the waveform. Configure Gate voltage as an edge source to compute edges. \n" +
                    " Make sure at least 100 sample points are present in each switching cycle. Using source Autoset is recommended.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1837, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "For a REF source the REF voltage cannot be " +
                                  "set more than the maximum line voltage",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1838, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description = "For most (>80%) of the acquisition duration, the input waveform is DC in nature and consecutive difference of samples yield zero values.\n" +
                                  "Make sure to have proper transitions in the waveforms to analyze for entire waveform",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1839, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "SOA-X-Y(DPX) cannot run with other measurements of Switching Analysis. Select only SOA-X-Y(DPX) to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    StatusString = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    Solution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                  new ErrorData
                {
                    ErrorCode = 1840, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel, Description = "Use Gate Voltage (Vg), If Signal is noisy",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1841, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel, Description = "AutoZero performed successfully.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1842, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel, Description = "AutoZero: Computed DC Offset value ",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1843, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Turn On Time cannot run with other measurements of Output Analysis. Select only Turn On Time to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    StatusString = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    Solution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1844, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "In Rush Current cannot run with other measurements of Input Analysis. Select only Inrush Current to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    StatusString = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    Solution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1845, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Input Capacitance cannot run with other measurements of Input Analysis. Select only Input Capacitance to Run it.\n\nPress Yes to clear the list and add the new measurement.\nPress No to return back without any modification.",
                    StatusString = "Mis-match in selected measurements group.  The measurements would be cleared.",
                    Solution = "Mis-match in selected measurements group.  The measurements would be cleared."
                },
                new ErrorData
                {
                    ErrorCode = 1846, ModuleName = GetType().Name,
                    Type = ErrorType.Prompt,
                    Description = "No edges were found in the waveform, possibly due to ringing in the switching transitions." +
                                   "The minimum number of samples between consecutive edges must be at least six or more.\n\n" +
                                  " In case of PFC configuration, adjust the edge REF level and the hysteresis value higher than " +
                                  "default levels to overcome no or any false edges. \n\n" +
                                 " For other topologies you may need to re-acquire the waveforms.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1847, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Max X Scale should be greater than Min X Scale.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1848, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Min X Scale should be lesser than Max X Scale.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1849, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Max Y Scale should be greater than Min Y Scale.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1850, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Min Y Scale should be lesser than Max Y Scale.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1851, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Probe is already Degaussed.",
                    StatusString = "", Solution = ""
                },
                    new ErrorData
                {
                    ErrorCode = 1852, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "Default vertical gain of "+ 0.01.ToString() +"V/div is set for probe type am503s.",
                    StatusString = "", Solution = ""
                },
                   new ErrorData
                {
                    ErrorCode = 1853, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Recommended to setup Gate Voltage(Vg) in source configuration for PFC Type Edge analysis.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1854, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Voltage & Current signals are noisy, Recommended to setup Gate Voltage(Vg) and uncheck Auto Level.",
                    StatusString = "", Solution = ""
                },
                 new ErrorData
                {
                    ErrorCode = 1855, ModuleName = GetType().Name,
                    Type = ErrorType.PromptWithOkCancel,
                    Description =
                        "Make sure the RecordLength is at least 10K having 10 switching cycles.",
                    StatusString = "", Solution = ""
                },
                  new ErrorData
                {
                    ErrorCode = 1856, ModuleName = GetType().Name,
                    Type = ErrorType.Error,
                    Description =
                        "The ‘Start’ and ‘Stop’ frequency values should be less than sample rate of the reference waveform. Re-acquire with higher sample rate and set ‘Start’ and ‘Stop’ frequencies lower than acquired sample rate.\nThe measurement continues by computing for full BW of the REF waveform",
                    StatusString = "", Solution = ""
                }          
            };
            // The exit record is written only when every entry above has been built without
            // throwing. A trace that shows ENTRY with no matching Exit therefore means
            // construction stopped partway, and ModuleErrorList was never assigned.
            DebugTracer.WriteDebug(GetType().Name,
                                   "InitializeErrorData", "Exit");
        }

        #endregion
    }
}
