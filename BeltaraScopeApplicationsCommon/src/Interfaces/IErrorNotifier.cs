using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Used when an error occurs, so that the user is informed about it.
    /// </summary>
    public interface IErrorNotifier
    {
        /// <summary>
        /// The returned ErrorDialogResult carries the user's response back to whoever raised the
        /// error.
        /// </summary>
        ErrorDialogResult Notify(IErrorData errorData);
    }
}
