/*
 * Defines a serializable object tree for a measurement report. AppReportData holds a list of
 * ReportData entries. Each entry groups a header, the configuration, the measurement results and
 * the paths to plot images. Setup tables, result lists and image lists use the local string-only
 * KeyValuePair, so every value is stored as preformatted text. Name properties marked XmlAttribute
 * are written as XML attributes by XmlSerializer, with default labels until they are replaced.
 */
using System;
using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.Common.Reports
{
    /// <summary>
    /// Root of the report; the only class here that creates its list up front, so Add works right
    /// after construction.
    /// </summary>
    [Serializable]
    public class AppReportData
    {
        private List<ReportData> reportData;

        public AppReportData()
        {
            reportData = new List<ReportData>();
        }

        public List<ReportData> ReportData
        {
            get { return reportData; }
            set { reportData = value; }
        }

    }

    /// <summary>
    /// One report entry. All four parts start null and must be assigned before use.
    /// </summary>
    [Serializable]
    public class ReportData
    {
        private ReportHeader reportHeader;
        private AppConfig appConfig;
        private MeasResults measResults;
        private PlotImagePaths plotImagePaths;


        public ReportHeader ReportHeader
        {
            get { return reportHeader; }
            set { reportHeader = value; }
        }

        public AppConfig AppConfig
        {
            get { return appConfig; }
            set { appConfig = value; }
        }

        public MeasResults MeasResults
        {
            get { return measResults; }
            set { measResults = value; }
        }

        public PlotImagePaths PlotImagePaths
        {
            get { return plotImagePaths; }
            set { plotImagePaths = value; }
        }
    }

    /// <summary>
    /// The logo path and the report time are plain strings, so formatting the time is up to the
    /// caller.
    /// </summary>
    [Serializable]
    public class ReportHeader
    {
        private string beltaraLogoImagePath;
        private string reportTime;
        /// <summary>
        /// This is the local KeyValuePair class, not the generic System.Collections.Generic type,
        /// which needs type arguments.
        /// </summary>
        private KeyValuePair userComments;

        public string BeltaraLogoImagePath
        {
            get { return beltaraLogoImagePath; }
            set { beltaraLogoImagePath = value; }
        }


        public string ReportTime
        {
            get { return reportTime; }
            set { reportTime = value; }
        }

        public KeyValuePair UserComments
        {
            get { return userComments; }
            set { userComments = value; }
        }
    }

    [Serializable]
    public class AppConfig
    {
        /// <summary>
        /// Defaults to "Configuration" and is serialized as an attribute of the AppConfig element.
        /// </summary>
        private string name = "Configuration";
        private ConfigSetup configSetup;
        private MeasConfig measConfig;



        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ConfigSetup ConfigSetup
        {
            get { return configSetup; }
            set { configSetup = value; }
        }

        public MeasConfig MeasConfig
        {
            get { return measConfig; }
            set { measConfig = value; }
        }

    }

    [Serializable]
    public class ConfigSetup
    {
        private string name = "Setup Configuration";
        /// <summary>
        /// Null until assigned; a report with no setups can leave it unset.
        /// </summary>
        private List<Setup> setupList;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        public List<Setup> SetupList
        {
            get { return setupList; }
            set { setupList = value; }
        }
    }

    [Serializable]
    public class MeasConfig
    {
        private string name = "Measurement Configuration";
        private List<KeyValuePair> measList;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<KeyValuePair> MeasList
        {
            get { return measList; }
            set { measList = value; }
        }
    }

    /// <summary>
    /// A named setup whose settings are stored as key/value text rows.
    /// </summary>
    [Serializable]
    public class Setup
    {
        private string name;
        private List<KeyValuePair> setupTable;


        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public List<KeyValuePair> SetupTable
        {
            get { return setupTable; }
            set { setupTable = value; }
        }
    }

    /// <summary>
    /// Mutable string pair with a public parameterless constructor, so XmlSerializer can create it
    /// and set both properties.
    /// </summary>
    [Serializable]
    public class KeyValuePair
    {
        private string key;
        private string value;

        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Summary rows and detail groups are separate lists, and both start null.
    /// </summary>
    [Serializable]
    public class MeasResults
    {
        string summaryResultsName = "Measurement Summary Results";
        List<MeasResultsSummary> measResultsSummary;
        List<MeasResultsDetails> measResultsDetails;

        public string SummaryResultsName
        {
            get { return summaryResultsName; }
            set { summaryResultsName = value; }
        }

        public List<MeasResultsSummary> MeasResultsSummary
        {
            get { return measResultsSummary; }
            set { measResultsSummary = value; }
        }

        public List<MeasResultsDetails> MeasResultsDetails
        {
            get { return measResultsDetails; }
            set { measResultsDetails = value; }
        }
    }

    /// <summary>
    /// Statistics are held as strings, so numeric formatting and units are fixed before they reach
    /// the report.
    /// </summary>
    [Serializable]
    public class MeasResultsSummary
    {
        private string name;
        private string min;
        private string max;
        private string mean;
        private string stdDev;
        private string pkPk;
        private string population;
        private string result;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Min
        {
            get { return min; }
            set { min = value; }
        }

        public string Max
        {
            get { return max; }
            set { max = value; }
        }

        public string Mean
        {
            get { return mean; }
            set { mean = value; }
        }

        public string StdDev
        {
            get { return stdDev; }
            set { stdDev = value; }
        }

        public string PkPk
        {
            get { return pkPk; }
            set { pkPk = value; }
        }

        public string Population
        {
            get { return population; }
            set { population = value; }
        }

        public string Result
        {
            get { return result; }
            set { result = value; }
        }
    }

    [Serializable]
    public class MeasResultsDetails
    {
        /// <summary>
        /// Name defaults to a generic label; the second attribute is written under the property
        /// name DefaultMeasName and defaults to an empty string.
        /// </summary>
        private string name = "Measurement Results Details";
        private string type = "";
        private List<KeyValuePair> resultsList;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DefaultMeasName
        {
            get { return type; }
            set { type = value; }
        }

        public List<KeyValuePair> ResultsList
        {
            get { return resultsList; }
            set { resultsList = value; }
        }
    }

    [Serializable]
    public class PlotImagePaths
    {
        private string name = "Images";
        /// <summary>
        /// Each pair links a plot to its image path; the list starts null.
        /// </summary>
        private List<KeyValuePair> plotList;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<KeyValuePair> PlotList
        {
            get { return plotList; }
            set { plotList = value; }
        }
    }

}
