/*
 * Holds one line-ripple frequency in hertz, defaulting to 50, and saves it into the save/recall
 * XML document under the key LineRippleFreq, in the section named by the last section element.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
	public class LineRippleConfig : BaseMeasurementConfiguration
	{
        double m_dlineRippleFreq;

        public LineRippleConfig()
        {
            RestoreToDefaults();
        }

        /// <summary>
        /// Line Frequency ripple selection
        /// </summary>
        [UserAttribute("LineRippleFreq", "Hz")]
        public double LineRippleFreq
        {
            get { return m_dlineRippleFreq; }
            set { m_dlineRippleFreq = value; }
        }

        /// <summary>
        /// Public, so callers can reset the frequency after construction as well as through the
        /// constructor.
        /// </summary>
        public void RestoreToDefaults()
        {
            m_dlineRippleFreq = 50;
        }

        #region Saving Profile
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("LineRippleConfig", "SetProperties", "entry ");
            // Targets the last section element in document order and uses its first attribute, by
            // position, as the section name, so at least one section element with an attribute
            // must already exist.
            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "LineRippleFreq", Convert.ToString(LineRippleFreq));
            DebugTracer.WriteDebug("LineRippleConfig", "SetProperties", "Exit ");
        }
        #endregion
    }
}
