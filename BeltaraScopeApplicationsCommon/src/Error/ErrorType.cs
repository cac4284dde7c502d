using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Error
{
    /// <summary>
    /// Different Error Types. For making sure that each error is classified into a type, for easy debugging in future.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// The members run from most to least severe. Their numeric values follow this order, so
        /// inserting or reordering a member changes them.
        /// </summary>
        Fatal,
        Error,
        Warning,
        Information,
        Debug
    }
}
