using System;
using System.IO;
using System.Reflection;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Help
{
    /// <summary>
    /// This class is the base help manager class that is used to set and get help details for all
    /// power analysis measurements and menus.
    /// </summary>
    public class BaseHelpManager : IHelpManager
    {
        /// <summary>
        /// Class name passed to DebugTracer so trace entries can be told apart by source.
        /// </summary>
        private const string CLASS_NAME = "BaseHelpManager";

        /// <summary>
        /// Stores Help File name.
        /// </summary>
        private string mHelpFileName;

        /// <summary>
        /// Refers to Help File name
        /// </summary>
        public string HelpFileName
        {
            // A null assignment is ignored, so once set the file name stays non-null; an empty
            // string is still accepted here.
            set
            {
                if (value != null)
                {
                    mHelpFileName = value;
                }
            }
            get
            {
                return mHelpFileName;
            }
        }

        /// <summary>
        /// Stores Context ID to link an entry in the Help File
        /// </summary>
        private string mContextID;

        /// <summary>
        /// Topic identifier within the active help file; null assignments are ignored, as for
        /// HelpFileName.
        /// </summary>
        public string ContextID
        {
            set
            {
                if (value != null)
                {
                    mContextID = value;
                }
            }
            get
            {
                return mContextID;
            }
        }

        /// <summary>
        /// The help file is looked up beside the executing assembly, so it must ship in the same
        /// folder as this library.
        /// </summary>
        public BaseHelpManager()
        {
            /*
             * Set active help file to main help file and active context id to the welcome topic.
             */
            String exePath = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            String fileName = Path.Combine(exePath, "Advanced Power Analysis.chm");
            HelpFileName = fileName;
            ContextID = "TDSPWR2_Welcome.htm";
        }

        /// <summary>
        /// Used to set the HelpFileName and Context ID
        /// when a new help topic or form is activated.
        /// </summary>
        /// <param name="p_strHelpFileName"></param>
        /// <param name="p_ContextID"></param>
        public void SetActiveHelp(string p_strHelpFileName, string p_ContextID)
        {
            // Null or empty arguments leave the current value in place, so a caller can change
            // just the topic or just the file.
            if (p_strHelpFileName != null && p_strHelpFileName != string.Empty)
            {
                HelpFileName = p_strHelpFileName;
            }

            if (p_ContextID != null && p_ContextID != string.Empty)
            {
                ContextID = p_ContextID;
            }
        }


        /// <summary>
        /// Used in the Help_Requested event.
        /// Passes back the currently selected Help File name and its current Context ID
        /// </summary>
        /// <param name="p_strHelpFileName"></param>
        /// <param name="p_ContextID"></param>
        public void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "ReturnHelpInformation", "ENTRY");

            // Both outputs are assigned first because C# requires every out parameter to be set
            // before return.
            p_strHelpFileName = null;
            p_ContextID = null;
            if (p_strHelpFileName == null)
            {
                p_strHelpFileName = HelpFileName;
                p_ContextID = ContextID;
            }

            DebugTracer.WriteDebug(CLASS_NAME, "ReturnHelpInformation", "EXIT");
        }
    }
}
