/*
 * Builds oscilloscope application reports as MHT files and keeps the report settings in a
 * BaseReportConfig, whose PropertyChanged changes are passed on as ReportStateChanged.
 * ChangeReportState either forwards a setting to that config or runs a report action, and Save,
 * SaveAs and Append all go through SaveReport, which runs SaveWorkItem on a background task.
 * SaveWorkItem collects a ReportData section from the measurement manager into a per-report
 * resource folder under common application data. It then serializes the accumulated sections to
 * ReportData.xml there, transforms that XML with an XSLT beside the assembly into a temporary HTML
 * file, and packs the HTML into the target MHT through CDO. Append reloads the earlier
 * ReportData.xml so the new section joins the old ones, and failures reach the measurement manager
 * as numeric error codes.
 */
namespace Beltara.Scope.Applications.Common.Reports
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;

    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;

    using Zalrotor.Scope.Applications.Common.Proxies;
    using Zalrotor.Scope.UI.Manager;
    using Zalrotor.Scope.UI.Constants;
    using Zalrotor.Scope.UI.Interface;

    using Zalrotor.Scope.Applications.AILClassLibrary;
    using System.Xml.Xsl;

    /// <summary>
    /// Base report manager class
    /// This class manages the configuration of report in advanced application
    /// </summary>
    public class BaseReportManager : IReportManager, ISaveRecall
    {
        #region Data members

        /// <summary>
        /// ReportStateChanged event
        /// </summary>
        public event EventHandler<ReportStateChangedArgs> ReportStateChanged;

        /// <summary>
        /// Measurement manager instance
        /// </summary>
        private IMeasurementManager measManager;

        /// <summary>
        /// AIL Application instance
        /// </summary>
        private IAdvancedAnalysis app;

        /// <summary>
        /// Base report config instance
        /// </summary>
        private BaseReportConfig reportConfig;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseReportManager"/> class.
        /// </summary>
        /// <param name="app">app instance</param>
        /// <param name="measManager">Measurement Manager instance</param>
        public BaseReportManager(IAdvancedAnalysis app, IMeasurementManager measManager)
        {
            this.app = app;
            this.measManager = measManager;

            // The config is keyed by the measurement manager's application name, so the manager
            // must be non-null here. The two subscriptions route config changes to
            // ReportStateChanged and config errors to the measurement manager's error reporting.
            this.reportConfig = new BaseReportConfig(measManager.GetAppName());
            this.reportConfig.PropertyChanged += this.HandlePropertyChanged;
            this.reportConfig.ReportConfigError += this.HandleError;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// change report state
        /// </summary>
        /// <param name="reportProp">report property</param>
        /// <param name="propValue">report property value</param>
        public void ChangeReportState(ReportConfigType reportProp, object propValue)
        {
            // Every setting except ActionType is stored by its enum name, so the name must match a
            // property the config accepts. ActionType is not stored at all: its value selects the
            // report action to run now.
            if (reportProp != ReportConfigType.ActionType)
            {
                this.reportConfig.SetProperty(reportProp.ToString(), propValue);
            }
            else
            {
                // propValue is unboxed as a ReportActionType here, so a value of another type
                // throws an InvalidCastException to the caller.
                this.GenerateReportData((ReportActionType)propValue);
            }
        }

        /// <summary>
        /// Save the report in separate thread
        /// </summary>
        /// <param name="isAppend">true if it in append mode</param>
        /// <param name="reportData">application report data</param>
        /// <returns>return true if save is successful</returns>
        public bool SaveReport(bool isAppend, AppReportData reportData)
        {
            bool result = false;
            DebugTracer.WriteDebug(this.GetType().Name, "SaveReport", "Entry");

            try
            {
                // create a task and execute save functionality
                Task.Factory.StartNew(() =>
                {
                    // The returned bool from SaveWorkItem lands in the task's result, and that
                    // task is never awaited or inspected.
                    return SaveWorkItem(isAppend, reportData);
                });

                // The result only records that the task was queued: a save that fails later inside
                // SaveWorkItem still leaves this method returning true, and those errors surface
                // only through NotifyError.
                result = true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "SaveReport", "Exception-\n" + ex.ToString());
                result = false;
            }

            DebugTracer.WriteDebug(this.GetType().Name, "SaveReport", "Exit");

            return result;
        }

        /// <summary>
        /// Gets report state
        /// </summary>
        /// <param name="reportProp">report property name</param>
        /// <returns>return property value</returns>
        public object GetReportState(string reportProp)
        {
            // The name is passed straight to the config, so it has to be one of the property names
            // the config understands, such as the ReportConfigType names used by
            // ChangeReportState.
            return this.reportConfig.GetProperty(reportProp);
        }

        /// <summary>
        /// Loads properties
        /// </summary>
        /// <param name="srXmlDocument">xml document</param>
        public virtual void LoadProperties(XmlDocument srXmlDocument)
        {
            // Loading is delegated completely to the config, so derived managers that override
            // this must call the base method to keep the config populated.
            this.reportConfig.LoadProperties(srXmlDocument);
        }

        /// <summary>
        /// Sets default properties
        /// </summary>
        /// <param name="srXmlDocument">xml document</param>
        public virtual void SetDefaultProperties(XmlDocument srXmlDocument)
        {
        }

        /// <summary>
        /// Sets properties
        /// </summary>
        /// <param name="srXmlDocument">xml document</param>
        public virtual void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("BaseReportManager", "setProperty", "entry ");
            // The config reads its own settings from the document. Any PropertyChanged it raises
            // while doing so is turned into ReportStateChanged by HandlePropertyChanged.
            this.reportConfig.SetProperties(srXmlDocument);
            DebugTracer.WriteDebug("BaseReportManager", "setProperty", "exit ");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Generate report data
        /// </summary>
        /// <param name="action">the action on report</param>
        private void GenerateReportData(ReportActionType action)
        {
            // A fresh container is created for each action. Append replaces its list with the
            // sections read from disk, while Save and SaveAs start with only the section
            // SaveWorkItem is about to add.
            AppReportData appReportData = new AppReportData();
            bool result = false;

            // The isAppend flag passed on decides two things in SaveWorkItem: whether the resource
            // folder is wiped and whether the file name may be auto-incremented.
            switch (action)
            {
                case ReportActionType.Save:
                    // Save passes false, so an existing resource folder is deleted and, when
                    // AutoIncrementReportName is set and the file exists, a time-stamped name is
                    // used instead.
                    result = this.SaveReport(false, appReportData);
                    break;
                case ReportActionType.Append:
                    // AppendReport ignores its own bool argument and always saves with true once
                    // it has decided how to proceed.
                    result = this.AppendReport(false, appReportData);
                    break;
                case ReportActionType.SaveAs:
                    // SaveAs passes true, which keeps the existing resource folder and writes to
                    // CurrentFilePath exactly as configured, without any time stamp.
                    result = this.SaveReport(true, appReportData);
                    break;
                case ReportActionType.View:
                    // The bool from ViewMHTReport is not assigned, so for View (and for any
                    // unlisted action) the event below carries result false.
                    this.ViewMHTReport();
                    break;
            }

            // The listener gets the bool of the action rather than a property value. For the save
            // actions that bool only says whether the background save task was started.
            ReportStateChangedArgs args = new ReportStateChangedArgs(result);
            args.ReportProperty = ReportConfigType.ActionType;

            this.OnReportStateChanged(args);
        }

        /// <summary>
        /// Append report to existing file
        /// </summary>
        /// <param name="isAppend">true if it is appending  to existing report</param>
        /// <param name="appReportData">application report data</param>
        /// <returns>return success or failure as true or false</returns>
        private bool AppendReport(bool isAppend, AppReportData appReportData)
        {
            // Appending requires both the existing report at CurrentFilePath and the
            // ReportData.xml in its resource folder. If either one is missing, the method falls
            // back to a save with isAppend true.
            string reportFileName = this.reportConfig.CurrentFilePath;
            bool result = false;

            // With no report file yet, the save keeps the configured name and creates a new report
            // that contains only the new section.
            if (!File.Exists(reportFileName))
            {
                result = this.SaveReport(true, appReportData);
                return result;
            }

            // get resource folder name, get resource file name etc
            string resourceFileName = this.GetResourceFileName(reportFileName);
            // The resource folder is derived from the report path, so a report that has been moved
            // or renamed will not find its earlier ReportData.xml.
            string appSpecialFolder = this.GetAppSpecialFolder(reportFileName);
            string reportDataFileName = System.IO.Path.Combine(appSpecialFolder, "ReportData.xml");

            // The XML holds the sections of every earlier save to this report. Without it the old
            // content cannot be rebuilt, so a fresh report is written instead.
            if (!File.Exists(reportDataFileName))
            {
                result = this.SaveReport(true, appReportData);
                return result;
            }

            // append the report data and overwrite the existing file
            AppReportData reportData = new AppReportData();
            // The serializer type must match SerializeXML, which writes a List<ReportData>, or
            // deserialization fails.
            var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ReportData>));

            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(reportDataFileName))
            {
                // Deserialization errors are not caught here and propagate up through
                // ChangeReportState to its caller.
                reportData.ReportData = (List<ReportData>)xmlSerializer.Deserialize(reader);

                // add the existing data to current process queue
                appReportData.ReportData = reportData.ReportData;
            }

            // The old sections now head the list, and SaveWorkItem adds the new section at the
            // end, so the rewritten XML and MHT contain every run in order.
            this.SaveReport(true, appReportData);
            return true;
        }

        /// <summary>
        /// Handle property changed
        /// </summary>
        /// <param name="sender">objec tinstance</param>
        /// <param name="e">property changed argument</param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Null sender or arguments are ignored silently, so no event is raised for them.
            if (sender != null && e != null)
            {
                string reportProperty = e.PropertyName;
                object propValue = reportConfig.GetProperty(reportProperty);
                ReportStateChangedArgs args = new ReportStateChangedArgs(propValue);
                // Enum.Parse throws ArgumentException if the config raises a property name that is
                // not a ReportConfigType member, and that exception goes back into the config's
                // event raise.
                args.ReportProperty = (ReportConfigType)Enum.Parse(typeof(ReportConfigType), reportProperty);

                this.OnReportStateChanged(args);
            }
        }

        /// <summary>
        /// Handle error from report
        /// </summary>
        /// <param name="sender">measurement instance which raised the event</param>
        /// <param name="e">Error arguments</param>
        protected void HandleError(object sender, Common.ErrorEventArgs e)
        {
            // Config errors pass only their error code on; the measurement manager decides how to
            // present it.
            measManager.NotifyError(e.ErrorData.ErrorCode);
        }

        /// <summary>
        /// Save the report information.
        /// </summary>
        /// <param name="isAppend">Is append report</param>
        /// <param name="reportData">Application report data</param>
        /// <returns>
        /// return true, if saving is successfull
        /// </returns>
        private bool SaveWorkItem(bool isAppend, AppReportData reportData)
        {
            bool result = false;
            // Runs on a thread-pool task, so every failure has to be caught here. Nothing else
            // observes the task, and an escaped exception would be lost.
            DebugTracer.WriteDebug(this.GetType().Name, "SaveReportTask", "Entry");

            try
            {
                // Step 1: get the file path name
                string reportFilePath = this.GetFileName(isAppend);

                // Step 2: get the resource path
                string resourceFolder = this.GetAppSpecialFolder(reportFilePath);

                // For a plain save the old resource folder is removed first, so stale plots and
                // XML from earlier runs do not end up in the new report. An append keeps them,
                // because the earlier sections still refer to them.
                if (!isAppend)
                {
                    // delete the existing files in resource folder
                    if (Directory.Exists(resourceFolder))
                    {
                        Directory.Delete(resourceFolder, true);
                    }
                }

                // Created at once because GenerateReportData writes plots, and SerializeXML the
                // XML, into this folder next.
                Directory.CreateDirectory(resourceFolder);

                // Step 3: get report data to save
                ReportData reportDataInfo = this.GenerateReportData(resourceFolder);

                // The section is added to the list that is then serialized whole. In the append
                // case that list already holds the sections read from the old ReportData.xml.
                reportData.ReportData.Add(reportDataInfo);

                // Step 4: get the path of xml, xslt etc available in different folder
                string assemblyFolder = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                // The stylesheet is looked up next to the executing assembly, so it has to be
                // deployed alongside the binary.
                string xslFile = Path.Combine(assemblyFolder, "ReportDataStylesheet.xslt");
                string xmlFile = Path.Combine(resourceFolder, "ReportData.xml");
                // The intermediate HTML is written to a fixed name in the application's common
                // data folder and is shared by all reports of this app, so each save overwrites
                // it.
                string commonAppFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Zalrotor",
                    "BeltaraApplications",
                    this.app.Name);
                string tempReportFile = Path.Combine(commonAppFolder, "ReportData.html");

                // Step 5: Create all directories
                string reportFileFolder = Path.GetDirectoryName(reportFilePath);

                // The target folder is created when it is missing, so a user-chosen path in a new
                // folder still works.
                if (!Directory.Exists(reportFileFolder))
                {
                    Directory.CreateDirectory(reportFileFolder);
                }

                string targetFile = reportFilePath;

                // Step 6: transform xml to html
                bool opResult = SerializeXML(xmlFile, reportData.ReportData);

                // Each stage runs only if the one before it succeeded, because each stage reads
                // the file the previous one wrote. The stages are XML into the resource folder,
                // then HTML into the shared folder, then MHT at the target.
                if (opResult)
                {
                    opResult = TransformXML(xmlFile, xslFile, tempReportFile);

                    if (opResult)
                    {
                        // result is set to true once the transform succeeds, even when the MHT
                        // conversion fails; ConvertToMHT reports its own errors through
                        // NotifyError.
                        opResult = this.ConvertToMHT(tempReportFile, targetFile);

                        // The finished report is opened only if the conversion produced the file
                        // and the user asked to view reports after generating them.
                        if (opResult && reportConfig.ViewReportAfterGenerating == true)
                        {
                            // Step 7: view report
                            ProcessStartInfo info = new ProcessStartInfo(targetFile);
                            Process process = new Process { StartInfo = info };
                            process.Start();
                        }

                        // save is successful
                        result = true;
                    }
                }
            }
            catch (IOException ex)
            {
                // The disk-space check matches the exception text. Other IOExceptions are only
                // logged, result stays false, and the user is not notified.
                if (ex.ToString().Contains("not enough space on the disk"))
                {
                    this.measManager.NotifyError(510);
                }

                DebugTracer.WriteDebug(
                   this.GetType().Name,
                   "TransformXML",
                   "Exception :- \n" + ex.ToString());
            }
            catch (Exception ex)
            {
                // Any other failure in the pipeline reports code 514, the same code the later
                // stages use for their unexpected exceptions.
                this.measManager.NotifyError(514);
                DebugTracer.WriteDebug(this.GetType().Name, "SaveReportTask", "Exception-\n" + ex.ToString());
                result = false;
            }

            DebugTracer.WriteDebug(this.GetType().Name, "SaveReportTask", "Exit");
            return result;
        }

        /// <summary>
        /// Created report data which will be used for generation of report
        /// </summary>
        /// <param name="resourceFolder">resource folder</param>
        /// <returns>report data as result</returns>
        private ReportData GenerateReportData(string resourceFolder)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "GenerateReportData", "Entry");
            ReportData reportData = null;

            try
            {
                // The ReportData is created before any step that can fail. If a later step throws,
                // the catch blocks below let the partly filled section be returned and saved
                // rather than null.
                reportData = new ReportData();

                AppConfig appConfig = new AppConfig();
                ConfigSetup setpConfigPessed = new ConfigSetup();
                MeasConfig completeConfigPressed = new MeasConfig();
                MeasResults measResults = new MeasResults();
                KeyValuePair keyValuePair = new KeyValuePair();
                PlotImagePaths plotImagePaths = new PlotImagePaths();

                // Step 1 : report header
                ReportHeader reportHeader = new ReportHeader();
                string assemblyFolder = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                // The logo path is stored as an absolute file path, and the MHT packing later
                // resolves it when it reads the HTML.
                reportHeader.BeltaraLogoImagePath = Path.Combine(assemblyFolder, "beltaraLogo.png");
                // DateTime.Now.ToString() uses the current culture, so the header time format
                // follows the machine settings.
                reportHeader.ReportTime = DateTime.Now.ToString();

                // The comment is added only when it is enabled and holds more than whitespace;
                // otherwise UserComments keeps whatever ReportHeader's constructor set.
                if (reportConfig.IncludeUserComment &&
                    string.IsNullOrWhiteSpace(reportConfig.UserComment) == false)
                {
                    KeyValuePair userComment = new KeyValuePair();
                    userComment.Key = "User Comments";
                    userComment.Value = reportConfig.UserComment;
                    reportHeader.UserComments = userComment;
                }

                reportData.ReportHeader = reportHeader;

                // Step 2: app config
                if (reportConfig.IncludeSetpConfig)
                {
                    // The setup section always holds two entries in this order: the instrument
                    // model with the scope software version, then the application name with the
                    // application version.
                    string scopeVersion = ApplicationBridgeProxy.getApplicationBridgeProxy().getScopeVersion();
                    string appVersion = measManager.GetAppVersion();
                    Setup osSetup = new Setup();
                    osSetup.Name = UtilityClass.GetInstrumentModelName();
                    List<KeyValuePair> osKeypairs = new List<KeyValuePair>();
                    KeyValuePair osVersionKeyPair = new KeyValuePair()
                    {
                        Key = "Version",
                        Value = scopeVersion
                    };

                    osKeypairs.Add(osVersionKeyPair);
                    osSetup.SetupTable = osKeypairs;

                    Setup appSetup = new Setup();
                    appSetup.Name = this.app.Name;
                    List<KeyValuePair> appKeypairs = new List<KeyValuePair>();
                    KeyValuePair appVersionKeyPair = new KeyValuePair()
                    {
                        Key = "Version",
                        Value = appVersion
                    };

                    appKeypairs.Add(appVersionKeyPair);
                    appSetup.SetupTable = appKeypairs;

                    List<Setup> setpConifgList = new List<Setup>();
                    setpConifgList.Add(osSetup);
                    setpConifgList.Add(appSetup);

                    setpConfigPessed.SetupList = setpConifgList;
                    appConfig.ConfigSetup = setpConfigPessed;
                }

                // Complete configuration has one entry for each active measurement, keyed by its
                // display name, followed by a final Global Configuration entry. For example, two
                // active measurements give three entries.
                if (reportConfig.IncludeCompleteAppConfig)
                {
                    List<KeyValuePair> completeConfig = new List<KeyValuePair>();
                    KeyValuePair completeConfigKeyPair = null;

                    // Two active measurements with the same display name give two entries with the
                    // same Key, because a plain list is used here.
                    foreach (IMeasurement measurement in this.measManager.ActiveMeasurements)
                    {
                        completeConfigKeyPair = new KeyValuePair()
                        {
                            Key = measurement.MeasurementDisplayName,
                            Value = measurement.ReportOutConfigData()
                        };

                        completeConfig.Add(completeConfigKeyPair);
                    }

                    // append default measurement configuration details
                    completeConfigKeyPair = new KeyValuePair()
                    {
                        Key = "Global Configuration",
                        Value = this.measManager.GetGlobalConfig().ReportOutConfigData()
                    };

                    completeConfig.Add(completeConfigKeyPair);

                    completeConfigPressed.MeasList = completeConfig;
                    appConfig.MeasConfig = completeConfigPressed;
                }

                // AppConfig is attached only when at least one of its two parts was requested, so
                // the XSLT sees no AppConfig node when both are off.
                if (reportConfig.IncludeSetpConfig || reportConfig.IncludeCompleteAppConfig)
                {
                    reportData.AppConfig = appConfig;
                }

                // Step 3: measurement results
                if (reportConfig.IncludePassFailRes)
                {
                    List<MeasResultsSummary> measResultsSummary = new List<MeasResultsSummary>();

                    // Each measurement contributes rows only when it has both accumulated and
                    // current results; a measurement that lacks either one is left out of the
                    // summary.
                    foreach (IMeasurement meas in measManager.ActiveMeasurements)
                    {
                        DataTable accumulatedResultsDataTable = null;
                        DataTable currentResultsDataTable = null;

                        // Both result sources are checked for null before their tables are read,
                        // since a measurement that has not run yet may have neither.
                        if (meas.AccumulatedResults != null)
                        {
                            accumulatedResultsDataTable = meas.AccumulatedResults.AccumulatedResults;
                        }

                        if (meas.ExecutionResult != null)
                        {
                            currentResultsDataTable = meas.ExecutionResult.Summary;
                        }

                        // The loop runs over the current table's rows and reads the accumulated
                        // table at the same index, so the two tables are expected to be aligned
                        // row for row.
                        if (currentResultsDataTable != null && accumulatedResultsDataTable != null)
                        {
                            for (int index = 0; index < currentResultsDataTable.Rows.Count; index++)
                            {
                                // Rows are added in pairs, accumulated first and then current.
                                // UpdateMeasResultsSummary names each row from the list's parity,
                                // so this order determines which row gets the measurement name.
                                this.UpdateMeasResultsSummary(measResultsSummary, accumulatedResultsDataTable, index);
                                this.UpdateMeasResultsSummary(measResultsSummary, currentResultsDataTable, index);
                            }
                        }
                    } // end of foreach (IMeasurement meas in measManager.ActiveMeasurements)

                    measResults.MeasResultsSummary = measResultsSummary;
                }

                // get detailed results and add it to measurement result
                if (reportConfig.IncludeDetailedResult)
                {
                    List<MeasResultsDetails> measResultsDetailsList = new List<MeasResultsDetails>();

                    foreach (IMeasurement meas in measManager.ActiveMeasurements)
                    {
                        MeasResultsDetails measResultsDetails = new MeasResultsDetails();
                        measResultsDetails.Name = meas.MeasurementDisplayName;
                        measResultsDetails.DefaultMeasName = meas.MeasurementName;

                        // The measurement may write files into the resource folder, which is why
                        // SaveWorkItem creates the folder before this call. The dictionary
                        // returned holds the detailed result entries.
                        IDictionary<string, string> detailedResults = meas.ReportOutResultsDetailsData(resourceFolder);
                        List<KeyValuePair> keyValuePairs = new List<KeyValuePair>();
                        measResultsDetails.ResultsList = keyValuePairs;

                        foreach (string key in detailedResults.Keys)
                        {
                            KeyValuePair resultInfo = new KeyValuePair()
                            {
                                Key = key,
                                Value = detailedResults[key]
                            };

                            measResultsDetails.ResultsList.Add(resultInfo);
                        }

                        // add extra items apart from the list avaialble  in ExecResults.Details
                        IDictionary<string, string> extraInfo = meas.GetMiscResultsDetailsWithDataTableNameAndXMLPaths(resourceFolder);

                        // Extra entries, such as table names and XML paths the measurement writes,
                        // follow the detailed ones in the same ResultsList. A null or empty
                        // dictionary adds nothing.
                        if (extraInfo != null && extraInfo.Count > 0)
                        {
                            foreach (string key in extraInfo.Keys)
                            {
                                keyValuePair = new KeyValuePair()
                                {
                                    Key = key,
                                    Value = extraInfo[key]
                                };

                                measResultsDetails.ResultsList.Add(keyValuePair);
                            }
                        }

                        measResultsDetailsList.Add(measResultsDetails);
                    } // end of foreach (IMeasurement meas in measManager.ActiveMeasurements)

                    measResults.MeasResultsDetails = measResultsDetailsList;
                }

                // MeasResults is attached only when a summary or detailed list was requested,
                // which mirrors the AppConfig rule above.
                if (reportConfig.IncludePassFailRes || reportConfig.IncludeDetailedResult)
                {
                    reportData.MeasResults = measResults;
                }

                // Step 4: plot related images
                if (reportConfig.IncludePlotImage)
                {
                    List<KeyValuePair> plotImageInfoList = new List<KeyValuePair>();
                    KeyValuePair plotImageInfo = null;

                    // get measurement plots saved in resource folder
                    IDictionary<string, string> measPlots = measManager.GetPlotImages(resourceFolder);

                    // Measurement plots come first in the list. The oscilloscope screen capture is
                    // always added last when plot images are enabled.
                    if (measPlots != null && measPlots.Count > 0)
                    {
                        foreach (string key in measPlots.Keys)
                        {
                            plotImageInfo = new KeyValuePair()
                            {
                                Key = key,
                                Value = measPlots[key]
                            };

                            plotImageInfoList.Add(plotImageInfo);
                        }
                    }

                    // Screen captures go into a plots subfolder of the resource folder, so
                    // deleting the resource folder on a plain save removes them too.
                    string plotImagePath = Path.Combine(resourceFolder, "plots");

                    if (!Directory.Exists(plotImagePath))
                    {
                        Directory.CreateDirectory(plotImagePath);
                    }

                    // The time-stamped name keeps captures from different saves apart when appends
                    // reuse the same resource folder.
                    string oscPlotImageName = Path.Combine(plotImagePath, GetAutoIncrementedFileName("OscilloscopeWfm.png"));

                    // get oscilloscope plot image
                    ImportPlotImages(oscPlotImageName);

                    // This entry is added even when ImportPlotImages found no scope form and wrote
                    // no file, so the path may point to a missing image.
                    plotImageInfo = new KeyValuePair()
                    {
                        Key = "Oscilloscope Waveform",
                        Value = oscPlotImageName
                    };

                    plotImageInfoList.Add(plotImageInfo);
                    plotImagePaths.PlotList = plotImageInfoList;
                    reportData.PlotImagePaths = plotImagePaths;
                }
            }
            catch (IOException ex)
            {
                // As in SaveWorkItem, only disk-space IOExceptions are shown to the user. The
                // partly built section is still returned and serialized.
                if (ex.ToString().Contains("not enough space on the disk"))
                {
                    this.measManager.NotifyError(510);
                }

                DebugTracer.WriteDebug(
                   this.GetType().Name,
                   "TransformXML",
                   "Exception :- \n" + ex.ToString());
            }
            catch (Exception ex)
            {
                // Code 514 is reported, but execution continues and the partial section reaches
                // the report.
                this.measManager.NotifyError(514);
                DebugTracer.WriteDebug(this.GetType().Name, "GenerateReportData", "Exception : \n" + ex.ToString());
            }

            DebugTracer.WriteDebug(this.GetType().Name, "GenerateReportData", "Exit");

            // The section is returned even after a caught failure, holding everything set before
            // the exception.
            return reportData;
        }

        /// <summary>
        /// Update measurement result summary to meas result summary list
        /// </summary>
        /// <param name="measResultsSummaryList">measurement result summary list</param>
        /// <param name="dataSource">data source of data table</param>
        /// <param name="index">value corresponds to dataotable index to updated</param>
        private void UpdateMeasResultsSummary(List<MeasResultsSummary> measResultsSummaryList, DataTable dataSource, int index)
        {
            // The bounds check makes an out-of-range index a no-op, so an accumulated table
            // shorter than the current one skips that row and adds nothing.
            if (measResultsSummaryList != null &&
                dataSource != null && dataSource.Rows != null &&
                dataSource.Rows.Count > index &&
                index >= 0)
            {
                MeasResultsSummary detailedResult = null;

                DataRow dataRow = dataSource.Rows[index];

                if (dataRow != null)
                {
                    detailedResult = new MeasResultsSummary();
                    // The name depends on how many rows the list already holds: at count 0 the
                    // accumulated row takes the Measurement column, and at count 1 the current row
                    // becomes Current Acq. This works only while every call adds exactly one row,
                    // because a skipped call shifts the parity of every row after it.
                    detailedResult.Name = (measResultsSummaryList.Count % 2 == 0) ? dataRow["Measurement"] as string : "Current Acq";
                    // The as-string casts give null for columns that are not strings or hold
                    // DBNull. A missing column name throws ArgumentException, which the caller's
                    // catch handles.
                    detailedResult.Max = dataRow["Max"] as string;
                    detailedResult.Min = dataRow["Min"] as string;
                    detailedResult.Mean = dataRow["Mean"] as string;
                    detailedResult.StdDev = dataRow["Std Dev"] as string;
                    detailedResult.PkPk = dataRow["Peak-Peak"] as string;
                    detailedResult.Population = dataRow["Population"] as string;
                    detailedResult.Result = dataRow["Result"] as string;
                }

                // detailedResult stays null only when the row itself is null, and in that case
                // nothing is added.
                if (detailedResult != null)
                {
                    measResultsSummaryList.Add(detailedResult);
                }
            }
        }

        /// <summary>
        /// Save application report data in xml format
        /// </summary>
        /// <param name="path">path to  save xml file</param>
        /// <param name="reportData">application report data</param>
        /// <returns>return true or false based on save is successful or not as result</returns>
        private bool SerializeXML(string path, List<ReportData> reportData)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "CreateXMLFile", "Entry");
            bool result = false;

            // A null list writes no file and returns false, so SaveWorkItem skips the transform
            // and conversion steps.
            if (reportData != null)
            {
                try
                {
                    // Constructs and serializes an object
                    Stream fileStream = new FileStream(path, FileMode.Create);
                    // FileMode.Create truncates any earlier ReportData.xml, which is why an append
                    // first reads the old sections back into the list.
                    var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<ReportData>));
                    xmlSerializer.Serialize(fileStream, reportData);
                    fileStream.Close();
                    // The stream is closed before returning true, so the XSLT step can open the
                    // file for reading.
                    result = true;
                }
                catch (IOException ex)
                {
                    if (ex.ToString().Contains("not enough space on the disk"))
                    {
                        this.measManager.NotifyError(510);
                    }

                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "TransformXML",
                       "Exception :- \n" + ex.ToString());
                }
                catch (Exception ex)
                {
                    this.measManager.NotifyError(514);
                    DebugTracer.WriteDebug(this.GetType().Name, "CreateXMLFile", "Exception :- \n" + ex.ToString());
                }
            }
            else
            {
                DebugTracer.WriteDebug(this.GetType().Name, "CreateXMLFile", "reportData is null");
            }

            DebugTracer.WriteDebug(this.GetType().Name, "CreateXMLFile", "Exit");
            return result;
        }

        /// <summary>
        /// Transform xml to html using xsl
        /// </summary>
        /// <param name="xmlFile">xml file to be loaded</param>
        /// <param name="xslFile">xsl file</param>
        /// <param name="targetFile">target html file</param>
        /// <returns>return true, if tansformation is successful</returns>
        private bool TransformXML(string xmlFile, string xslFile, string targetFile)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "TransformXML", "Entry");
            bool success = false;

            // All three paths must be non-blank; otherwise the transform is skipped and false is
            // returned without notifying the user.
            if (!string.IsNullOrWhiteSpace(xmlFile) &&
                !string.IsNullOrWhiteSpace(xslFile) &&
                !string.IsNullOrWhiteSpace(targetFile))
            {
                // msgId marks an XSLT failure so the finally block can show its dialog after the
                // catch has finished.
                int msgId = 0;

                try
                {
                    // Load the XsltCompiledTransform.
                    XslCompiledTransform xslt = new XslCompiledTransform(false);

                    // the XmlResolver mDocument type is set so.xsl will be resolved.
                    XsltSettings xsltSettings = new XsltSettings(true, false);
                    // XsltSettings(true, false) enables the document() function and keeps embedded
                    // script disabled. The XmlUrlResolver lets the stylesheet resolve relative
                    // resources from its own location.
                    xslt.Load(xslFile, xsltSettings, new XmlUrlResolver());

                    // Transform the xml document
                    xslt.Transform(xmlFile, targetFile);
                    // The transform reads the XML path and writes the HTML target directly,
                    // replacing any earlier HTML there.
                    success = true;
                }
                catch (IOException ex)
                {
                    if (ex.ToString().Contains("not enough space on the disk"))
                    {
                        this.measManager.NotifyError(510);
                    }

                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "TransformXML",
                       "Exception :- \n" + ex.ToString());
                }
                catch (XsltException ex)
                {
                    success = false;
                    // Stylesheet errors do not notify at once: the code is kept for the finally
                    // block, which shows an untimed dialog and reads the user's choice.
                    msgId = 508;

                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "TransformXML",
                       "Exception :- \n" + ex.ToString());
                }
                catch (Exception ex)
                {
                    this.measManager.NotifyError(514);
                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "TransformXML",
                       "Exception :- \n" + ex.ToString());
                }
                finally
                {
                    // TimedMessage is turned off for this one message so the dialog waits for a
                    // response, and it is then set back to true.
                    if (msgId == 508)
                    {
                        this.measManager.TimedMessage = false;
                        ErrorDialogResult dialogResult = this.measManager.NotifyError(msgId);
                        this.measManager.TimedMessage = true;

                        // On Cancel a new plain save is queued with an empty AppReportData. That
                        // save runs the whole pipeline again on another task.
                        if (dialogResult == ErrorDialogResult.DialogResultCancel)
                        {
                            this.SaveReport(false, new AppReportData());
                        }
                    }
                }
            }
            else
            {
                DebugTracer.WriteDebug(this.GetType().Name, "TransformXML", "arguments null");
            }

            DebugTracer.WriteDebug(this.GetType().Name, "TransformXML", "Exit");
            return success;
        }

        /// <summary>
        /// Convert html to mht
        /// </summary>
        /// <param name="htmlFile">html file</param>
        /// <param name="targetFile">target mht file</param>
        /// <returns>return true, if mht generation is successful</returns>
        private bool ConvertToMHT(string htmlFile, string targetFile)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "ConvertToMHT", "Entry");
            bool success = false;

            // Blank arguments skip the conversion and return false with only a debug trace.
            if (!string.IsNullOrWhiteSpace(htmlFile) &&
                !string.IsNullOrWhiteSpace(targetFile))
            {
                try
                {
                    // Creating an instance of the CDO.Message
                    CDO.Message oMessage = new CDO.Message();

                    // Setting the content source of the message from a file
                    oMessage.MimeFormatted = true;
                    String fileUrl = "";

                    fileUrl = "file:///" + htmlFile;

                    // CreateMHTMLBody loads the HTML and embeds the resources it refers to, such
                    // as the logo and plot images, which is why those paths have to be absolute
                    // files that exist.
                    oMessage.CreateMHTMLBody(fileUrl, CDO.CdoMHTMLFlags.cdoSuppressNone, "", "");

                    // Output the message stream to the target mht file
                    ADODB.Stream oStream;
                    oStream = oMessage.GetStream();

                    // The existing target is deleted first. If another process holds it open, this
                    // throws an IOException that is reported as code 518 below.
                    if (File.Exists(targetFile))
                    {
                        File.Delete(targetFile);
                    }

                    // adSaveCreateOverWrite also replaces an existing file, so the earlier delete
                    // mainly brings a locked file to light through the IOException path.
                    oStream.SaveToFile(targetFile, ADODB.SaveOptionsEnum.adSaveCreateOverWrite);

                    // Clean up
                    oStream.Flush();
                    oStream.Close();
                    oStream = null;
                    oMessage = null;
                    success = true;
                }
                catch (IOException ex)
                {
                    // The IOException message decides the code: text about disk space gives 510, a
                    // file in use by another process gives 518, and any other IOException is only
                    // logged.
                    if (ex.ToString().Contains("not enough space on the disk"))
                    {
                        this.measManager.NotifyError(510);
                    }
                    else if (ex.ToString().Contains("The process cannot access the file"))
                    {
                        this.measManager.NotifyError(518);
                    }

                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "TransformXML",
                       "Exception :- \n" + ex.ToString());
                }
                catch (Exception ex)
                {
                    this.measManager.NotifyError(514);
                    DebugTracer.WriteDebug(
                       this.GetType().Name,
                       "ConvertToMHT",
                       "Exception :- \n" + ex.ToString());
                }
            }
            else
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ConvertToMHT", "arguments null");
            }

            DebugTracer.WriteDebug(this.GetType().Name, "ConvertToMHT", "Exit");
            return success;
        }

        /// <summary>
        /// Import plot images as files
        /// </summary>
        /// <param name="imagePath">image file path to be used </param>
        private void ImportPlotImages(string imagePath)
        {
            // The parent form is cast directly, so a form that is not an IBeltaraScope throws
            // InvalidCastException, while a null form skips the capture.
            IBeltaraScope scope = (IBeltaraScope)AILClass.Instance.getParentForm();

            if (scope != null)
            {
                // Step 1: Create folder to store application specific images
                string imageDirPath = Path.Combine(
                   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                   "Zalrotor",
                   "BeltaraApplications",
                   this.app.Name);

                // The folder is created here because this is the same application data folder
                // where SaveWorkItem writes its temporary HTML.
                if (!Directory.Exists(imageDirPath))
                {
                    Directory.CreateDirectory(imageDirPath);
                }

                // Step 2: Create image and transform the same
                string fileName = Path.Combine(imageDirPath, "OscilloscopeWfm1.png");
                string exportFile = fileName;

                // The capture is written first to a fixed intermediate file in the app folder.
                // Every call overwrites that file, and its content is then copied under the
                // caller's time-stamped name.
                ImageManager im = new ImageManager(scope);

                if (im != null)
                {
                    // The screen is captured as a full-screen PNG, with the scope's own colour
                    // scheme restored for the image.
                    im.SaveScreenCapture(
                        exportFile,
                        EnumSaveAsType.PNG,
                        ColorSchemes.RestoreScope,
                        EnumImgView.ImageViewFullScreen,
                        true);
                }

                // Step 3: Check whether image is available and copy to export folder
                if (File.Exists(exportFile))
                {
                    // The copy happens only if the capture produced a file, so imagePath may stay
                    // missing when the capture fails.
                    UtilityClass.SaveImage(exportFile, imagePath, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// view html report
        /// </summary>
        /// <returns>
        /// return true, if view is successful
        /// </returns>
        private bool ViewMHTReport()
        {
            // Only CurrentFilePath is opened. An auto-incremented file written by a plain save is
            // not what this shows unless the config's path was updated elsewhere.
            string reportFile = this.reportConfig.CurrentFilePath;

            if (File.Exists(reportFile))
            {
                // Launch the document.
                ProcessStartInfo sInfo = new ProcessStartInfo();
                // The report opens explicitly in Internet Explorer, and the path is quoted so that
                // spaces in it survive as one argument.
                sInfo.FileName = @"IExplore.exe";
                sInfo.Arguments = "\"" + reportFile + "\"";
                Process p = new Process();
                p.StartInfo = sInfo;
                p.Start();
            }
            else
            {
                // A missing report file returns false without notifying the user.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get report file name
        /// </summary>
        /// <param name="isAppend">Is append report</param>
        /// <returns>return file path as result</returns>
        private string GetFileName(bool isAppend)
        {
            string reportFilePath = this.reportConfig.CurrentFilePath;

            // A new name is made only for a plain save with auto-increment on when the configured
            // file already exists; otherwise the configured path is used unchanged and
            // overwritten.
            if (isAppend == false &&
                (this.reportConfig.AutoIncrementReportName) &&
                File.Exists(reportFilePath))
            {
                string fileName = Path.GetFileName(reportFilePath);
                string incrementedFileName = GetAutoIncrementedFileName(fileName);
                string folderName = Path.GetDirectoryName(reportFilePath);
                // The time-stamped name stays in the same folder. The resource folder follows from
                // this new path, so each incremented report gets its own resource folder.
                reportFilePath = folderName + "\\" + incrementedFileName;
            }

            return reportFilePath;
        }

        /// <summary>
        /// Get auto incremented file name
        /// </summary>
        /// <param name="filename">file name before auto incrementation</param>
        /// <returns>return file name after incrementation</returns>
        private string GetAutoIncrementedFileName(string filename)
        {
            DateTime now = DateTime.Now;
            // The parts are not zero-padded, so month 3 and day 5 give 35 after the year, and a
            // time of 14:07:09 gives 1479. Different times can therefore produce the same prefix,
            // and the prefix does not sort in time order.
            filename = now.Year.ToString() + now.Month.ToString()
                       + now.Day.ToString() + "_" + now.Hour.ToString()
                       + now.Minute.ToString() + now.Second.ToString()
                       + "_" + filename;

            return filename;
        }

        /// <summary>
        /// Get resource file name based on  report file path and name
        /// </summary>
        /// <param name="reportFilename">report file name</param>
        /// <returns>return file name as result</returns>
        private string GetResourceFileName(string reportFilename)
        {
            string reportFolder = Path.GetDirectoryName(reportFilename);
            // Every character that is not an ASCII letter or digit is removed from the folder. For
            // example, C:\Reports\Run 1\test.mht gives the folder part CReportsRun1.
            string alphaNumericReportFolderPath = System.Text.RegularExpressions.Regex.Replace(reportFolder, "[^0-9a-zA-Z]", string.Empty);
            // The file name without extension is appended, so the example above becomes
            // CReportsRun1_test. Two reports with the same name in folders that reduce to the same
            // letters share one resource folder.
            alphaNumericReportFolderPath = alphaNumericReportFolderPath + "_" + Path.GetFileNameWithoutExtension(reportFilename);
            return alphaNumericReportFolderPath;
        }

        /// <summary>
        /// Get application specific folder in common application data folder
        /// </summary>
        /// <param name="reportFilename">report name</param>
        /// <returns> return folder name as result</returns>
        private string GetAppSpecialFolder(string reportFilename)
        {
            string reportFolderInTempFolder = this.GetResourceFileName(reportFilename);

            // The resource folder sits under the common application data path, the fixed
            // subfolders, the app name and Reports. Its last part is the flattened name from
            // GetResourceFileName.
            string resourceFolder = Path.Combine(
                                          Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                          "Zalrotor",
                                          "BeltaraApplications",
                                          this.app.Name,
                                          "Reports",
                                          reportFolderInTempFolder);

            return resourceFolder;
        }

        #endregion

        #region Event Handler
        /// <summary>
        /// Raises the ReportStateChanged event
        /// </summary>
        /// <param name="e">An <see cref="ReportStateChangedArgs"/> object that provides the event data.</param>
        protected virtual void OnReportStateChanged(ReportStateChangedArgs e)
        {
            // The event is raised with this manager as sender, and only when there is a subscriber
            // and e is non-null.
            if (ReportStateChanged != null && e != null)
            {
                this.ReportStateChanged(this, e);
            }
        }
        #endregion
    }
}
