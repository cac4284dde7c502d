using System.Collections.Generic;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Interface to obtain error information
    /// </summary>
    public interface IErrorInformation
    {
        /// <summary>
        /// Set one error information
        /// </summary>
        /// <param name="errdata"></param>
        /// <returns></returns>
        bool SetErrorInformation(IErrorData errdata);

        /// <summary>
        /// Set a list of errors
        /// </summary>
        /// <param name="listOferrorData"></param>
        /// <returns></returns>
        bool SetErrorInformation(List<IErrorData> listOferrorData);

        /// <summary>
        /// Get the error information indexed by the error code
        /// </summary>
        /// <param name="errcode"></param>
        /// <returns></returns>
        IErrorData GetErrorInformation(int errcode);

        /// <summary>
        /// Get the entire list of errors
        /// </summary>
        /// <returns></returns>
        List<IErrorData> GetErrorRepositary();

        /// <summary>
        /// Clear the repositary
        /// </summary>
        void ClearErrorRepositary();
    }
}
