using System;

using Beltara.Scope.Applications.Common.Error;
using Zalrotor.Scope.UI.Constants;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Interface to the error data
    /// </summary>
    public interface IErrorData
    {
        /// <summary>
        /// Error code
        /// </summary>
        int ErrorCode { get; set; }

        /// <summary>
        /// Module in which the error occured
        /// </summary>
        string ErrorModule { get; set; }

        /// <summary>
        /// Type of error
        /// </summary>
        ErrorType ErrorType { get; set; }

        /// <summary>
        /// Description of the error
        /// </summary>
        string ErrorDescription { get; set; }

        /// <summary>
        /// Possible causes for the error
        /// </summary>
        string ErrorPossibleCause { get; set; }

        /// <summary>
        /// Possible resolution for the error
        /// </summary>
        string ErrorPossibleResolution { get; set; }

        /// <summary>
        /// Message to be shown upon generating this error
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// If true, then display the error message till the event-msg que is empty
        /// </summary>
        bool TimedMessage { get; set; }

        /// <summary>
        /// Update the error information
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorModule"></param>
        /// <param name="errorType"></param>
        /// <param name="errorDescription"></param>
        /// <param name="errorPossibleCause"></param>
        /// <param name="errorPossibleResolution"></param>
        void UpdateErrorData(int errorCode, string errorModule, ErrorType errorType, string errorDescription, string errorPossibleCause, string errorPossibleResolution);
    }
}
