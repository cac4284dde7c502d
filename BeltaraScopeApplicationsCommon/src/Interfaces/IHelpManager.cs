namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Interface to the Help Manager that is used across all the Standard Applications that manages the 
    /// Help System in the application and CHM Files
    /// </summary>
    public interface IHelpManager
    {
        /// <summary>
        /// Pairs with ContextID. SetActiveHelp writes both together, and ReturnHelpInformation
        /// reads both together.
        /// </summary>
        string HelpFileName
        {
            get;
            set;
        }

        string ContextID
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the help file and the context id in one call, so the two stay in step.
        /// </summary>
        void SetActiveHelp(string p_strHelpFileName, string p_ContextID);

        /// <summary>
        /// Both values come back through out parameters, so the caller gets file and context as one
        /// pair.
        /// </summary>
        void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID);
    }
}
