/*
 * Keeps the settings of a real-time deskew between two sources: the source names, a reference
 * level and hysteresis for each side, the slope, the source type and the edge number. The
 * constructor fills in defaults. SetProperties writes each value as text under a DeskewRealConfig
 * section, and LoadProperties reads that section back by reflection. Each element name written
 * equals a property name, which is what lets LoadProperties find the value again.
 */
using System;
using System.Reflection;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class DeskewRealTime : BaseMeasurementConfiguration
    {
        #region members
        private string m_strFromSource, m_strToSource;
        private double m_dFromRefLevel, m_dToRefLevel;
        private double m_dFromHysteresis, m_dToHysteresis;
        private string m_strSlope;
        private string m_strSourceType;
        private int  m_dEdge;
        #endregion


        #region Properties
        public string FromSource
        {
            get { return m_strFromSource; }
            set {  m_strFromSource = value; }
        }
        public string ToSource
        {
            get { return m_strToSource; }
            set {  m_strToSource = value; }
        }
        public double FromRefLevel
        {
            get { return m_dFromRefLevel; }
            set { m_dFromRefLevel = value;  }
        }
        public double ToRefLevel
        {
            get { return m_dToRefLevel; }
            set { m_dToRefLevel = value;  }
        }

        public double FromHysteresis
        {
            get { return m_dFromHysteresis; }
            set {  m_dFromHysteresis = value; }
        }

        public double ToHysteresis
        {
            get { return m_dToHysteresis; }
            set {  m_dToHysteresis = value; }
        }

        public string Slope
        {
            get { return m_strSlope; }
            set { m_strSlope = value; }
        }

        public string SourceType
        {
            get { return m_strSourceType; }
            set { m_strSourceType = value; }
        }

        public int Edge
        {
            get { return m_dEdge; }
            set { m_dEdge = value; }
        }
        #endregion  //Properties

        #region Constructor
        public DeskewRealTime()
        {
            RestoreToDefault();
        }

        #endregion 

        /// <summary>
        /// restore to defaults
        /// </summary>
        private void RestoreToDefault()
        {
            // Defaults are Ch1 to Ch2, both sides at reference level 50.00 with hysteresis 5.00,
            // edge 1, slope Rise and source type External. Only the constructor calls this.
            m_strFromSource = "Ch1";
            m_strToSource = "Ch2";
            m_dFromRefLevel = 50.00;
            m_dFromHysteresis = 5.00;
            m_dToRefLevel = 50.00;
            m_dToHysteresis = 5.00;
            m_dEdge = 1;
            m_strSlope = "Rise";
            m_strSourceType = "External"; 
        }


        /// <summary>
        /// Set properties into the xml file
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("DeskewRealConfig", "SetProperties", "entry ");
            //section header
            XmlElement srXmlElement = SaveRecallXmlUtility.CreateSection(srXmlDocument, "DeskewRealConfig");

            // Convert.ToString uses the current culture, so a level such as 50.5 may be written
            // with a comma. LoadProperties converts it back under the same culture rules.
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "FromSource", Convert.ToString(FromSource));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "ToSource", Convert.ToString(ToSource));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "FromRefLevel", Convert.ToString(FromRefLevel));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "ToRefLevel", Convert.ToString(ToRefLevel));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "FromHysteresis", Convert.ToString(FromHysteresis));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "ToHysteresis", Convert.ToString(ToHysteresis));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Slope", Convert.ToString(Slope));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "SourceType", Convert.ToString(SourceType));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Edge", Convert.ToString(Edge));

            DebugTracer.WriteDebug("DeskewRealConfig", "SetProperties", "exit ");
        }

        /// <summary>
        /// Load dtaa from xml file
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("DeskewRealConfig", "LoadProperties", "entry ");
            XmlElement srXmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, "DeskewRealConfig");
            // GetProperties returns every public property, inherited ones included, so any of them
            // whose name matches an element in the section is loaded too, not just the nine
            // written above.
            PropertyInfo[] srPInfo = (this.GetType()).GetProperties();
            foreach (PropertyInfo p in srPInfo)
            {
                string sValue = SaveRecallXmlUtility.GetValue(srXmlElement, p.Name);
                // When GetValue gives an empty string, the property keeps its current value, which
                // is its default right after construction.
                if (sValue != string.Empty)
                {
                    // Convert.ChangeType turns the text into the property's type: for example "50"
                    // becomes 50.0 for FromRefLevel, and "1" becomes 1 for Edge. Text that does
                    // not parse throws and is not caught here. The converted value is applied
                    // through the base class's SetProperty by name.
                    this.SetProperty(p.Name, Convert.ChangeType(sValue, p.PropertyType));
                }
            }
            DebugTracer.WriteDebug("DeskewRealConfig", "LoadProperties", "exit ");
        }
    }
}
