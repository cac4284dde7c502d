using System;

using Zalrotor.Scope.UI.Constants;


namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// The handler returns the user's dialog choice, so the raiser receives an answer rather than
    /// only a notification.
    /// </summary>
    public delegate ErrorDialogResult ErrorResponseEventHandler(object sender, ErrorEventArgs e);

    /// <summary>
    /// Error Manager, which is responsible for handling the Exceptions and Notify the Exception
    /// to the End user in a application specific way
    /// </summary>
    public interface IErrorManager
    {
        /// <summary>
        /// Adds a Client to the list of Error Builders
        /// </summary>
        /// <param name="creator"></param>
        /// <returns></returns>
        bool AddErrorBuilderClient(Error.BaseErrorCreator creator);

        /// <summary>
        /// TimedMessage states - whether the error message is to be shown till the event-msg que is cleared
        /// Inter-process error handling messages
        /// </summary>
        bool TimedMessage { get; set; }

        /// <summary>
        /// Notify the Error based on the errorcode passed in
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        /// 
        ErrorDialogResult Notify(int errorCode);

        /// <summary>
        /// Notify the Error based on the errorcode and message passed in
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        ErrorDialogResult Notify(int errorCode, string message);

        /// <summary>
        /// Notify the Error based on the ErrorEventArgs that contains the information about the error
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        ErrorDialogResult NotifyError(ErrorEventArgs e);

        /// <summary>
        /// Get the error information based on the error code passed in
        /// </summary>
        /// <param name="errcode"></param>
        /// <returns></returns>
        IErrorData GetErrorInformation(int errcode);

    }
}
