/*
 * Defines plot-detail configuration objects: a base class whose IConfiguration members do nothing
 * or return an empty string, and two subclasses that add plot state. The harmonics config builds a
 * one-row results table in its constructor and rewrites that row's three cells on each update. The
 * SOA config only holds two strings. Neither subclass overrides the base members, so for them
 * report output and XML save and load do nothing.
 */
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.Common
{
    public class BasePlotDetailsConfig : BasePropertyInfo, IConfiguration
    {
        /// <summary>
        /// The default report text is empty; being virtual, it can be replaced by a subclass.
        /// </summary>
        public virtual string ReportOutConfigData()
        {
            string srreportout = string.Empty ;
            return srreportout;
        }

        /// <summary>
        /// Loading from XML is a no-op here, as are SetDefaultProperties and SetProperties below.
        /// </summary>
        public virtual void LoadProperties(XmlDocument srXmlDocument) 
        {
            
        }

        public virtual void SetDefaultProperties(XmlDocument srXmlDocument) { }

        public virtual void SetProperties(XmlDocument srXmlDocument) { }
    }
}

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
#region PLOT_CON
    
#region Harmonics_PLOT_CON
    public class HarmonicsPlotDetailsConfig : BasePlotDetailsConfig
    {

        #region Private Variables
        private HarmonicsViewType harmonicsView;
        /// <summary>
        /// Single-row table whose three string cells hold the latest summary results; the
        /// constructor builds it.
        /// </summary>
        private System.Data.DataTable mResultsOverviewTable;
        #endregion // Private Variables

        #region Constructors

        public HarmonicsPlotDetailsConfig()
        {
            CreateResultsOverviewTable();
        }
        #region Public Properties
        /// <summary>
        /// The setter allows the table to be replaced or set to null; UpdateOverviewTableResults
        /// rebuilds it when it is null.
        /// </summary>
        public System.Data.DataTable ResultsOverviewTable
        {
            get { return mResultsOverviewTable; }
            set { mResultsOverviewTable = value; }
        }

        public HarmonicsViewType HarmonicsView
        {
            get { return harmonicsView; }
            set { harmonicsView = value; }
        }
        #endregion //Public Properties
        #endregion // Constructors

        /// <summary>
        /// Builds a fresh table with one row of empty strings, so row 0 exists for every later
        /// update to write into.
        /// </summary>
        private void CreateResultsOverviewTable()
        {
            DebugTracer.WriteDebug("HarmonicsPlotDetailsConfig", "CreateResultsOverviewTable", "Enter");
            mResultsOverviewTable = new System.Data.DataTable("ResultsOverview");
            mResultsOverviewTable.Columns.Add("THD-F",typeof(string));
            mResultsOverviewTable.Columns.Add("THD-R", typeof(string));
            mResultsOverviewTable.Columns.Add("Rms",typeof(string));
            mResultsOverviewTable.Rows.Add(new object[] { "", "", "" });
            DebugTracer.WriteDebug("HarmonicsPlotDetailsConfig", "CreateResultsOverviewTable", "Exit");
        }

        public void UpdateOverviewTableResults(string thdf, string thdr, string rms)
        {
            DebugTracer.WriteDebug("HarmonicsPlotDetailsConfig", "UpdateOverviewTableResults", "Enter");
            // A table nulled through the property is rebuilt here so that Rows[0] exists. A
            // replacement table assigned through the property must already have at least one row
            // and these three columns, or the indexing below throws.
            if (ResultsOverviewTable == null)
            {
                CreateResultsOverviewTable();
            }
            ResultsOverviewTable.Rows[0]["THD-F"] = thdf;
            ResultsOverviewTable.Rows[0]["THD-R"] = thdr;
            ResultsOverviewTable.Rows[0]["Rms"] = rms;
            DebugTracer.WriteDebug("HarmonicsPlotDetailsConfig", "UpdateOverviewTableResults", "Exit");
        }
    }
#endregion //Harmonics_PLOT_CON

#region SOA_PLOT_CON
    public class SOAPlotDetailsConfig : BasePlotDetailsConfig
    {
        #region Members
        private string m_MaskStatus;
        private string m_VerticalScale;
        #endregion
        #region SOAPlotDetailsConfig
        public SOAPlotDetailsConfig()
        { }

        #endregion
        #region Public Properties
        public string MaskStatus
        {
            get { return m_MaskStatus; }
            set { m_MaskStatus = value; }
        }

        public string VerticalScale
        {
            get { return m_VerticalScale; }
            set { m_VerticalScale = value; }
        }
        #endregion
        public void RestoreToDefaults()
        {

            // Resets only the mask status, to a single space; VerticalScale keeps its current
            // value.
            m_MaskStatus = " ";

        }
    #endregion

    }
#endregion //PLOT_CON
}
