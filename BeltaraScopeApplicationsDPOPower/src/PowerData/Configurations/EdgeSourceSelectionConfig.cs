/*
 * Holds the selected edge source, which defaults to "Ch1", and an array of inductance sources
 * taken from the power-constants defaults. SetProperties writes only the edge source, into the
 * section named by the last section element's first attribute; the source array is not written.
 */
using System;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
	public class EdgeSourceSelectionConfig : BaseMeasurementConfiguration
	{
        private String[] m_inducSources;
		#region Configurable Properties
		[UserAttribute("EdgeSource", "")]
		public string EdgeSource
		{
			get { return m_strEdgeSource; }
			set { m_strEdgeSource = value; }
		}
        public String[] InductanceSources
        {
            get { return m_inducSources; }
            set { m_inducSources = value; }
        }
		#endregion
		#region Private Variables
		private string m_strEdgeSource;
		#endregion
		#region Implementation
        /// <summary>
        /// Defaults are applied in the constructor, so both properties hold values before any
        /// setter or save runs.
        /// </summary>
        public EdgeSourceSelectionConfig()
		{
			RestoreToDefaults();
		}

		private void RestoreToDefaults()
		{
			m_strEdgeSource = "Ch1";
            m_inducSources = DPOPWRConstants.DEF_EDGE_SOURCES;
		}

        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("EdgeSourceSelectionConfig", "SetProperties", "entry ");

            //get Section
            XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
            // The document must already contain a section element. Otherwise Item(-1) yields null
            // and the attribute lookup throws.
            XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
            String sectionName = lastNode.Attributes.Item(0).Value;

            XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

            //save each value
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, "EdgeSource", EdgeSource);

            DebugTracer.WriteDebug("EdgeSourceSelectionConfig", "SetProperties", "Exit ");
        }
		#endregion

	}
}
