using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.Common.Error
{
    public class BaseErrorManager : IErrorManager
    {
        private IErrorInformation errorBuilder;
        private IErrorNotifier errorNotifier;
        private bool isTimedMessage=true;

        private IMeasurementManager measManager;



        /// <summary>
        /// measManager may be null; in that case NotifyError shows nothing and returns OK.
        /// </summary>
        public BaseErrorManager(IMeasurementManager measManager)
        {
            this.measManager = measManager;

            Initialize(measManager);
        }


        private void Initialize(IMeasurementManager measManager)
        {
            errorBuilder = new BaseErrorBuilder();
            // The notifier holds a reference back to this manager, so Notify ends up in
            // NotifyError.
            errorNotifier = new BaseErrorNotifier(this);
        }


        public bool AddErrorBuilderClient(BaseErrorCreator creator)
        {
            /*When I say add client, I have right, I must permit other client to add their own error codes, no worries*/
            return errorBuilder.SetErrorInformation(creator.ErrorList());
            /*The above action will be taken care of by someone, errorbuilder interface*/
        }

        public ErrorDialogResult Notify(int errorCode)
        {
            //Get Error Info; a code not in the catalogue is reported as the generic measurement error 100
            IErrorData errorData = errorBuilder.GetErrorInformation(errorCode) ?? errorBuilder.GetErrorInformation(100);

           return errorNotifier.Notify(errorData);
        }

        public ErrorDialogResult Notify(int errorCode, string message)
        {
            //Get Error Info; a code not in the catalogue is reported as the generic measurement error 100
            IErrorData entry = errorBuilder.GetErrorInformation(errorCode) ?? errorBuilder.GetErrorInformation(100);

            // The message goes on a copy of the catalogue entry, so later notifications of the same
            // code do not show it again.
            IErrorData errorData = new ErrorData(entry.ErrorCode, entry.ErrorModule, entry.ErrorType, entry.ErrorDescription,
                entry.ErrorPossibleCause, entry.ErrorPossibleResolution);
            errorData.Message = message;
            return errorNotifier.Notify(errorData);
        }

        public bool TimedMessage
        {
            get { return isTimedMessage; }
            set { isTimedMessage=value ;}
        }
        

        public ErrorDialogResult NotifyError(ErrorEventArgs e)
        {
            ErrorDialogResult result = ErrorDialogResult.OK;

            if (measManager != null)
            {
                // Since we are not using the error manager for notifying error we can directly call the functool error notify
                bool prevvalue = e.ErrorData.TimedMessage;
                e.ErrorData.TimedMessage = TimedMessage;
                result = measManager.NotifyError(e);
                e.ErrorData.TimedMessage = prevvalue;
            }
          
            return result;
        }

        public IErrorData GetErrorInformation(int errcode)
        {
           return errorBuilder.GetErrorInformation(errcode);
        }
    }

}
