using System;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Defines the attribute to use in sequencer
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class UserAttribute : Attribute
    {
        #region Private Members

        /// <summary>
        /// Private Member to hold ParameterUnits and ParameterDisplayName
        /// </summary>
        private string parameterUnits = string.Empty;
        private string parameterDisplayName = string.Empty;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor for UserAttribute
        /// </summary>
        /// <param name="parameterDisplayName">parameterDisplayName</param>
        /// <param name="parameterUnits">parameterUnits</param>
        public UserAttribute(string parameterDisplayName, string parameterUnits)
        {
            this.parameterDisplayName = parameterDisplayName;
            this.parameterUnits = parameterUnits;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Public property to get ParameterUnits value
        /// </summary>
        public string ParameterUnits
        {
            get
            {
                return this.parameterUnits;
            }
        }

        /// <summary>
        /// Public property to get ParameterDisplayName value
        /// </summary>
        public string ParameterDisplayName
        {
            get
            {
                return this.parameterDisplayName;
            }
        }

        #endregion Public Properties
    }
}
