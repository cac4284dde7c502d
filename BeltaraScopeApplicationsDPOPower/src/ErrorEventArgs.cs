/// - Class Name: Beltara.Scope.Applications.DPOPower.ErrorEventArgs
/// - Base Class: System.EventArgs
/// - Subclasses: 
///
/// - This class extends System.EventArgs to provide the error information
/// in the event of an error occurring in the PowerMeasurement class.
///
namespace Beltara.Scope.Applications.DPOPower
{
    using System;

    /// <summary>
    /// Carries only the error code; the name argument is not stored.
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        /// <summary>Gets the DPOPower error code for this error</summary>
        
        public int ErrorCode
        {
            get;
            internal set;
        }

        public ErrorEventArgs(String Name, int errorCode)
        {
            this.ErrorCode = errorCode;
        }
    }
}
