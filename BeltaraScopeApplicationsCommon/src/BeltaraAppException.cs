using System;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Defines the error codes and error message while raising exception in the Framework Common library
    /// </summary>
    public class BeltaraAppException : Exception
    {
        #region Private Members

        /// <summary>
        /// Private Members for error Code and error message
        /// </summary>
        private int errorCode;
        /// <summary>
        /// Defaults to empty rather than null, so a code-only exception still yields a usable
        /// string. This is separate from Exception.Message, which this class never sets.
        /// </summary>
        private string errorMessage = string.Empty;

        #endregion Private Members

        #region Public Properties

        /// <summary>
        /// Public set and get property for error message
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        /// <summary>
        /// Public set and get property for error code
        /// </summary>
        public int ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for BeltaraAppException
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        public BeltaraAppException(int errorCode)
        {
            // Only the code is stored, so ErrorMessage stays empty and the handler must look up
            // the text by code.
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Constructor for BeltaraAppException
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="errorMessage">Error Message</param>
        public BeltaraAppException(int errorCode, String errorMessage)
        {
            this.errorCode = errorCode;
            // A null argument is stored as given and replaces the empty default.
            this.errorMessage = errorMessage;
        }

        #endregion Constructor
    }
}
