/*
 * Supplies the error table for the framework common library. The constructor hands the expected
 * code count to BaseErrorCreator. The CreateErrorCodes override fills the inherited
 * ModuleErrorList with ErrorData entries. Each entry pairs a numeric code with the creating class
 * name from GetType().Name and an ErrorType, then three texts: a user message, a cause and a
 * solution. Every call builds a new list and assigns it, so an earlier ModuleErrorList is replaced
 * rather than added to. Debug traces mark the start and end of the build.
 */
using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Error
{
    /// <summary>
    /// Defines methods and property to get the error codes and error messages raised in Framework Common library
    /// </summary>
    public sealed class FrameworkErrorCreator : BaseErrorCreator
    {
        #region Constructors

        /// <summary>
        /// Constructor for FrameworkErrorCreator
        /// </summary>
        /// <param name="numErrorCodes">Error codes for Framework Common library</param>
        public FrameworkErrorCreator(int numErrorCodes) : base(numErrorCodes) { }

        #endregion Constructors

        #region Override Functions
        /// <summary>
        /// Creates list of ErrorData objects representing errors occurring in Framework Common library
        /// </summary>
        protected override void CreateErrorCodes()
        {
            // Entry and exit are traced under the same class and method names, so the two lines
            // can be paired in the debug output.
            DebugTracer.WriteDebug(GetType().Name, "CreateErrorCodes", "ENTRY");
            // NoOfErrorCodes only sets the starting capacity of the list. The initializer adds 25
            // entries (codes 0, 100, and 500 through 522), and a List grows past a smaller
            // capacity instead of dropping entries. Codes are not contiguous, so a list position
            // differs from its code; for example, code 500 sits at index 2 and code 522 at index
            // 24. The messages for 511, 521 and 522 end mid-sentence with a trailing space. Entry
            // 520 is of type Information and has all three texts empty.
            ModuleErrorList = new List<IErrorData>(NoOfErrorCodes)
            {
                // no error
                new ErrorData(0, GetType().Name, ErrorType.Error, "No error occurred.", "No error occurred.", "No error occurred."),

                new ErrorData(100, GetType().Name, ErrorType.Error, "A measurement error occurred. Please run the measurement again.", "A measurement error occurred.", "Rerun the application."),

                new ErrorData(500, GetType().Name, ErrorType.Error, "The maximum number of measurements has been reached.\nRemove last measurement and add this?", "Exceeded maximum limit.", "Remove a measurement and try to add the new one."),
                new ErrorData(501, GetType().Name, ErrorType.Error, "Help file is missing. Please install the application again to view it.", "", ""),
                new ErrorData(502, GetType().Name, ErrorType.Error, "Processing stopped.\n\nSelect atleast one measurement for analysis.", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(503, GetType().Name, ErrorType.Error, "The maximum number of plots has been reached.", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(504, GetType().Name, ErrorType.Error, "The plot is already added for the selected measurement.", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(505, GetType().Name, ErrorType.Error, "Error Desc from unittesting", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(506, GetType().Name, ErrorType.Error, "Error Desc from unittesting", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(507, GetType().Name, ErrorType.Error, "Error Desc from unittesting", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(508, GetType().Name, ErrorType.Error, "The report cannot be appended because resource files are missing \n\n Do you want to save or cancel report?\n\nPress Yes to save.\nPress No to cancel.", "", ""),
                new ErrorData(509, GetType().Name, ErrorType.Error, "The report contains data.\nDo you wish to overwrite?", "", ""),
                new ErrorData(510, GetType().Name, ErrorType.Error, "Cannot save file. There may not be enough free disk space.\nDelete one or more files to free space and try again.", "", ""),
                new ErrorData(511, GetType().Name, ErrorType.Error, "Do you wish to append the current results to ", "", ""),
                new ErrorData(512, GetType().Name, ErrorType.Error, "The path or file name exceeds the system limit of 260 characters.", "", ""),
                new ErrorData(513, GetType().Name, ErrorType.Error, "File not found.", "", ""),
                new ErrorData(514, GetType().Name, ErrorType.Error, "Report generation failed.", "", ""),
                new ErrorData(515, GetType().Name, ErrorType.Error, "Unable to Trigger.\nCheck the signal and scope settings to analyze.", "", ""),
                new ErrorData(516, GetType().Name, ErrorType.Error, "Measurement name already exists. \nGive other name.", "", ""),
                new ErrorData(517, GetType().Name, ErrorType.Error, "Invalid file path.", "", ""),
                new ErrorData(518, GetType().Name, ErrorType.Error, "Unable to save the report. \nGive another name.", "", ""),
                new ErrorData(519, GetType().Name, ErrorType.Error, "High record length (RL>20M). Reduce the record length and run the measurement again.", "", ""),
                new ErrorData(520, GetType().Name, ErrorType.Information, "", "", ""),
                new ErrorData(521, GetType().Name, ErrorType.Error, "Cannot select Live and Ref sources together in ", "error cause from unit testing", "errror solution from unit testing"),
                new ErrorData(522, GetType().Name, ErrorType.Error, "Conflict in selection of sources in ", "error cause from unit testing", "errror solution from unit testing")
            };
            // This runs only after the list has been assigned. An exception while constructing any
            // ErrorData skips this trace and leaves ModuleErrorList as it was before the call.
            DebugTracer.WriteDebug(GetType().Name, "CreateErrorCodes", "Exit");
        }

        #endregion Override Functions
    }
}
