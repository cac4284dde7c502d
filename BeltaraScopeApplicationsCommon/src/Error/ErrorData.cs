/*
 * Holds one error entry: the catalogue fields, set together through the six-argument constructor
 * or UpdateErrorData, plus two per-notification fields, Message and TimedMessage, that neither of
 * those touches. BaseErrorManager copies a catalogue entry through the six-argument constructor
 * before attaching a message. The copy therefore starts with Message null and TimedMessage true,
 * whatever the catalogue entry held.
 */
using System;
using System.Xml.Serialization;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Error
{
    /// <summary>
    /// This class holds the attributes for the Error Code
    /// Error Code Range is assigned to this Error Code
    /// </summary>
    public sealed class ErrorData:IErrorData
    {
        private int code;
        /// <summary>
        /// BaseErrorBuilder finds entries by this value and records it when the entry is stored;
        /// changing it on a stored entry later does not update that record, so lookups by the new
        /// code miss.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }


        private string module;
        public string ErrorModule
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }

        private ErrorType type;
        public ErrorType ErrorType
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private string description;
        public string ErrorDescription
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        private string possibleCause;
        public string ErrorPossibleCause
        {
            get
            {
                return possibleCause;
            }
            set
            {
                possibleCause = value;
            }
        }

        private string possibleResolution;
        public string ErrorPossibleResolution
        {
            get
            {
                return possibleResolution;
            }
            set
            {
                possibleResolution = value;
            }
        }

        private string message;
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Defaults to true; BaseErrorManager.NotifyError overwrites it with the manager's setting
        /// only for the duration of the call and then restores the previous value.
        /// </summary>
        private bool isTimed = true;
        public bool TimedMessage
        {
            get { return isTimed; }
            set { isTimed = value; }
        }


        /// <summary>
        /// Leaves every field at its default: code 0, strings null, type at the enum's zero value,
        /// TimedMessage true.
        /// </summary>
        public ErrorData()
        {
        }
        
        /// <summary>
        /// Constructor to Create ErrorData 
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorModule"></param>
        /// <param name="errorType"></param>
        /// <param name="errorDescription"></param>
        /// <param name="errorPossibleCause"></param>
        /// <param name="errorPossibleResolution"></param>
        public ErrorData(int errorCode, string errorModule, ErrorType errorType, string errorDescription, 
                        string errorPossibleCause, string errorPossibleResolution)
        {
            UpdateErrorData(errorCode,errorModule, errorType, errorDescription,errorPossibleCause,errorPossibleResolution);
        }


        /// <summary>
        /// Message and TimedMessage are left as they were, so reusing an instance through this
        /// method keeps an earlier message.
        /// </summary>
        public void UpdateErrorData(int errorCode, string errorModule, ErrorType errorType, string errorDescription,
                                    string errorPossibleCause, string errorPossibleResolution)
        {
            ErrorCode = errorCode;
            ErrorModule = errorModule;
            ErrorType = errorType;
            ErrorDescription = errorDescription;
            ErrorPossibleCause = errorPossibleCause;
            ErrorPossibleResolution = errorPossibleResolution;
        }
    }
}
