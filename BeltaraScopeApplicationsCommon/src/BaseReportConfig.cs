using System;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Reflection;
using System.Diagnostics;
using Beltara.Scope.Applications.Common.Utils;
namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Report settings that are saved to and loaded from the ReportConfig section of the setup file
    /// by property name.
    /// </summary>
    public class BaseReportConfig: BaseMeasurementConfiguration
    {
        public event System.EventHandler<ErrorEventArgs> ReportConfigError;

        private bool m_bAutoIncrementReportName;
        private string m_strCurrentFilePath;
        private bool m_bViewReportAfterGenerating ;
        private bool m_bIncludePassFailRes;
        private bool m_bIncludeDetailedResult;
        private bool m_bIncludeUserComment;
        private bool m_bIncludeSetpConfig;
        private bool m_bIncludeCompleteAppConfig;
        private bool m_bSaveWFMFileWithReport;
        private bool m_bIncludePlotImage;
        private string m_strUserComment;
        /// <summary>
        /// Checks or default value of AutoIncrement toggle
        /// </summary>
        public bool AutoIncrementReportName
        {
            get { return m_bAutoIncrementReportName; }
            set { m_bAutoIncrementReportName = value; }
        }

        /// <summary>
        /// Gets or sets the absolute Path of report file 
        /// Function checks if path is absolute or only file 
        /// name then sets the full path accordingly;if only 
        /// filename is passed then it takes previous set path 
        /// for the file otherwise the passed file path
        /// </summary>
        public string CurrentFilePath
        {
            get { return m_strCurrentFilePath; }
            set 
            {

                string oldFilepath = m_strCurrentFilePath;
                // An unchanged or empty value leaves the path as it is.
                if (!oldFilepath.Equals(value) && !string.IsNullOrEmpty(value))
                {
                    bool isError = false;
                    string newFilepath = value;
                    try
                    {

                        string newFilevalue = value;
                        char[] chs = { '\\' };
                        int lastSlashIndex = newFilevalue.LastIndexOfAny(chs);

                        if (lastSlashIndex > -1)
                        {
                            //Contains '\\'
                            //if part before '\\' i.e path only is absolute then use it else append the old pathname with new path
                            string direcctoryPart = newFilevalue.Substring(0, lastSlashIndex);
                            System.IO.DirectoryInfo newDirpath = new System.IO.DirectoryInfo(direcctoryPart);
                            
                            // A differing full name means the directory part was relative; a drive
                            // root such as "c:" is kept as given.
                            if (string.Compare(newDirpath.FullName, direcctoryPart, true) != 0)//same if both give same directory name with case ignore
                            {
                                string FileDrive = newDirpath.Root.ToString();
                                if (string.Compare(FileDrive, direcctoryPart + "\\", true) == 0)
                                {
                                    //this normally happens for root directory i.e file is saved in c: or d:  directly,
                                    //newPath= path Givenit self
                                    newFilepath = direcctoryPart;
                                }
                                else
                                {
                                    string olddirPartname = System.IO.Path.GetDirectoryName(oldFilepath);
                                    // A relative directory is placed under the old file's folder,
                                    // e.g. old "C:\R\a.mht" and "sub\b" give "C:\R\sub\b.mht".
                                    newFilepath = olddirPartname + "\\" + newFilepath;
                                    newDirpath = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(newFilepath));
                                    direcctoryPart = newDirpath.FullName;
                                    //check if path direcotry Exists or not
                                    if (!newDirpath.Exists)
                                        newDirpath.Create();
                                }
                            }
                            else
                            {
                                if (newDirpath.FullName == direcctoryPart)
                                {
                                    if (!newDirpath.Exists)
                                        newDirpath.Create();
                                }
                            }
                            string isFileaname = newFilevalue.Substring(lastSlashIndex + 1);
                            // The extension check ignores case; ".mht" is appended when missing.
                            if (!isFileaname.ToLower().EndsWith(".mht"))
                            {
                                isFileaname += ".mht";
                            }

                            //Check for invalid char
                            string[] invalidChar ={ "*", "|", ":", "\"", "<", ">","?","/"};
                            foreach (string invalidcharsstr in invalidChar)
                            {
                                if (isFileaname.Contains(invalidcharsstr))
                                {
                                    isError = true;
                                    break;
                                }                                
                            }

                            newFilepath = direcctoryPart + "\\" + isFileaname;

                        }
                        else
                        {

                            // A bare file name takes the old folder; a trailing backslash, as on a
                            // drive root, is not doubled.
                            string oldDirpathPart = System.IO.Path.GetDirectoryName(oldFilepath);
                            string[] invalidChar ={ "*", "|", ":", "\"", "<", ">", "?", "/" };
                            foreach (string invalidcharsstr in invalidChar)
                            {
                                if (newFilepath.Contains(invalidcharsstr))
                                {
                                    isError = true;
                                    break;
                                }
                            }
                            if (oldDirpathPart.EndsWith("\\"))
                                newFilepath = oldDirpathPart + newFilepath;
                            else
                                newFilepath = oldDirpathPart + "\\" + newFilepath;
                        }
                    }
                    catch(Exception ex)
                    {

                        DebugTracer.WriteError("base report config", "setter of file name", ex.StackTrace.ToString());
                        // Raising the error event with no subscriber throws from inside the catch.
                        ThrowMessage(517);
                        isError = true;
                    }
                    finally
                    {
                        // On any error the previous path is kept, so the stored path is only ever
                        // a fully built one.
                        if (isError)
                            m_strCurrentFilePath = oldFilepath;
                        else
                            m_strCurrentFilePath = newFilepath;
                        System.IO.Path.GetExtension(m_strCurrentFilePath);
                        // Runs for both outcomes, so the stored path always ends in ".mht".
                        if (!m_strCurrentFilePath.ToLower().EndsWith(".mht"))
                        {
                            m_strCurrentFilePath += ".mht";
                        }
                    }
                }
                
                  
                
            }
        }
        private void ThrowMessage(int errorCode)
        {
            IErrorData error = new ErrorData();
            error.ErrorCode = errorCode;
            ErrorEventArgs arg = new ErrorEventArgs(error, true);
            ReportConfigError(this, arg);
        }

        /// <summary>
        /// Flag to indicate whether to view the html report after generation or not
        /// </summary>
        public bool ViewReportAfterGenerating
        {
            get { return m_bViewReportAfterGenerating; }
            set { m_bViewReportAfterGenerating = value; }
        }
        /// <summary>
        /// flag to indicate whether to include  passFail results in report
        /// </summary>
        public bool IncludePassFailRes
        {
            get { return m_bIncludePassFailRes; }
            set { m_bIncludePassFailRes = value; }
        }
        /// <summary>
        ///flag to indicate whether to detailed measured result or not
        /// </summary>
        public bool IncludeDetailedResult
        {
            get { return m_bIncludeDetailedResult; }
            set { m_bIncludeDetailedResult = value; }
        }
        /// <summary>
        /// flag to indicate whether to include user comments or not
        /// </summary>
        public bool IncludeUserComment
        {
            get { return m_bIncludeUserComment; }
            set { m_bIncludeUserComment = value; }
        }
        /// <summary>
        /// flag to indicate whether to include setup configuration  or not
        /// </summary>
        public bool IncludeSetpConfig
        {
            get { return m_bIncludeSetpConfig; }
            set { m_bIncludeSetpConfig = value; }
        }
        /// <summary>
        /// flag to indicate whether to generate report as  saveall state or not
        /// </summary>
        public bool IncludeCompleteAppConfig
        {
            get { return m_bIncludeCompleteAppConfig; }
            set { m_bIncludeCompleteAppConfig = value; }
        }
        /// <summary>
        /// flag to indicate whether to create captured waveforms along with report or not
        /// </summary>
        public bool SaveWFMFileWithReport
        {
            get { return m_bSaveWFMFileWithReport; }
            set { m_bSaveWFMFileWithReport = value; }
        }
        /// <summary>
        /// flag to indicate whether to include plot image in report or not
        /// </summary>
        public bool IncludePlotImage
        {
            get { return m_bIncludePlotImage; }
            set { m_bIncludePlotImage = value; }
        }
        /// <summary>
        /// gets or sets the User comment
        /// </summary>
        public string UserComment
        {
            get { return m_strUserComment; }
            set { m_strUserComment = value; }
        }

        private string applicationName = string.Empty;
        /// <summary>
        /// default constructor
        /// Initializes member variable with their default values         
        /// </summary>
        /// 
        public BaseReportConfig(string appliactionName)
        {
            applicationName = appliactionName;
            InitalizeWithDefault();
        }

        private void InitalizeWithDefault()
        {
            //Initialize the member variable with default value
            m_bAutoIncrementReportName = true;
            // Needs applicationName set first, which the constructor does before this call.
            m_strCurrentFilePath = DefaultFilePath();
            m_bViewReportAfterGenerating = true;
            m_bIncludePlotImage = true;
            m_bIncludePassFailRes = true;
            m_bIncludeDetailedResult = true;
            m_bIncludeUserComment = true;
            m_bIncludeSetpConfig = true;
            m_bIncludeCompleteAppConfig = true;
            m_bSaveWFMFileWithReport = false;
            m_strUserComment = string.Empty;
        }

        /// <summary>
        /// Returns default Path for report
        /// </summary>
        /// <returns></returns>
        private string DefaultFilePath()
        {
            string userPath = System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // For application "X" this gives
            // "<profile>\Zalrotor\BeltaraApplications\X\Reports\X.mht".
            string strPath = userPath + @"\Zalrotor\BeltaraApplications\" + applicationName + @"\Reports\" + applicationName + ".mht";
            return strPath;

        }


        /// <summary>
        /// Save the values to xml
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("BaseReportConfig", "setProperty", "entry ");
            XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, "ReportConfig");
            // Every public property is written by reflection, including those of derived classes;
            // a null value such as a null UserComment makes ToString throw.
            PropertyInfo[] prop = GetType().GetProperties();
            foreach (PropertyInfo p in prop)
            { 
                SaveRecallXmlUtility.SetValue(srXmlDocument, section, p.Name, p.GetValue(this, null).ToString());
            }
            DebugTracer.WriteDebug("BaseReportConfig", "setProperty", "exit ");
        }

        /// <summary>
        /// Loads the values to xml
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("BaseReportConfig", "LoadProperties", "entry ");
            XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, "ReportConfig");
            PropertyInfo[] prop = GetType().GetProperties();
            foreach (PropertyInfo p in prop)
            {             
                string value = SaveRecallXmlUtility.GetValue(section,p.Name);
                // Empty values are skipped so defaults stay, except UserComment, where empty is a
                // valid saved value.
                if (value != string.Empty || p.Name=="UserComment")
                {
                    // ChangeType parses each text by the property type, e.g. "True" to bool; text
                    // that cannot convert throws.
                    SetProperty(p.Name, Convert.ChangeType(value, p.PropertyType));
                }
            }
            DebugTracer.WriteDebug("BaseReportConfig", "LoadProperties", "exit ");
           
        }

    }
}
