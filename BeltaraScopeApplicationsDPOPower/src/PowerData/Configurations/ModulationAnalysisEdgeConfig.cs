/*
 * Holds the edge type and polarity for modulation analysis, which default to "Rise" and "Positive"
 * at construction. SetProperties writes both strings unchanged into the section named by the last
 * "section" element in the document, so that section must exist before the call.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class ModulationAnalysisEdgeConfig:BaseMeasurementConfiguration
    {
        private string m_strEdgeType;
        [UserAttribute("EdgeType", "")]
        public string EdgeType
        {
            get { return m_strEdgeType; }
            set { m_strEdgeType = value; }
        }
        private string m_strPolarity;
        [UserAttribute("Polarity", "")]
        public string Polarity
        {
            get { return m_strPolarity; }
            set { m_strPolarity = value; }
        }

        public ModulationAnalysisEdgeConfig()
        {
            RestoreToDefault();
        }
        /// <summary>
        /// Restore to default values
        /// 
        /// </summary>
        private void RestoreToDefault()
        {
            m_strEdgeType = "Rise";
            m_strPolarity = "Positive";
        }
        /// <summary>
        /// Set the all the properties for save session
        /// </summary>
        /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("ModulationAnalysisEdgeConfig", "SetProperties", "entry ");
            // The section name is read from the first attribute of that last element and resolved
            // by GetSection. Both values are written under keys equal to their property names.
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "EdgeType", this.EdgeType);
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "Polarity", this.Polarity);

            DebugTracer.WriteDebug("ModulationAnalysisEdgeConfig", "SetProperties", "Exit ");
        }
    }
}
