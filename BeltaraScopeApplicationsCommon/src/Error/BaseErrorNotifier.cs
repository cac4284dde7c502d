using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.Common.Error
{
    public class BaseErrorNotifier:IErrorNotifier
    {
        private IErrorManager errorManager;

        public BaseErrorNotifier(IErrorManager errorManager)
        {
            this.errorManager = errorManager;
        }

        /// <summary>
        /// Notify the error using Error Event nifier passed 
        /// </summary>
        /// <param name="errorData"></param>
        /// <returns></returns>
        public ErrorDialogResult Notify(IErrorData errorData)
        {
            ErrorDialogResult result = ErrorDialogResult.OK;
            
            if (errorManager != null)
            {
                // The errorData is passed even when it is null.
                ErrorEventArgs e = new ErrorEventArgs(errorData,true);
                result=errorManager.NotifyError(e);
            }

            return result;
        }

    }
}
