/*
 * Holds the from and to edge choices for a skew measurement as free strings, defaults them to
 * "Rise" and "Same as From", and saves both into the save/recall XML document under the keys
 * FromEdge and ToEdge.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class SkewEdgeConfig : BaseMeasurementConfiguration
    {

        #region Private members
        /// <summary>
        /// Neither field is checked against a list of allowed edges; whatever string is set is
        /// saved unchanged.
        /// </summary>
        string m_strFromEdge;
        string m_strToEdge;
        #endregion

        #region Public Propert
        /// <summary>
        /// FromEdge Property.
        /// </summary>
        [UserAttribute("FromEdge", "")]
        public string FromEdge
        {
            get { return m_strFromEdge; }
            set { m_strFromEdge = value; }
        }
        /// <summary>
        /// ToEdge Property.
        /// </summary>
        [UserAttribute("ToEdge", "")]
        public string ToEdge
        {
            get { return m_strToEdge; }
            set { m_strToEdge = value; }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SkewEdgeConfig()
        {
           
            RestoreToDefaults();
        }
        /// <summary>
        /// To restore Default values
        /// </summary>
        void RestoreToDefaults()
        {
            m_strFromEdge = "Rise";
            m_strToEdge = "Same as From";
          }
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SkewEdgeConfig", "SetProperties", "entry ");

            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // The target section is the one named by the first attribute of the section element
            // that appears last in the document, so both values go there.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "FromEdge", FromEdge);
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "ToEdge", ToEdge);
            DebugTracer.WriteDebug("SkewEdgeConfig", "SetProperties", "Exit ");
        }

    }
}
