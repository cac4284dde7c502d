/*
 * Keeps one boolean setting, ResistanceMethod, backed by m_bStatic and true by default.
 * SetProperties writes it as "True" or "False" under the ResistanceMethod key, in the section
 * named by the first attribute of the last section element.
 */
using System;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
	public class ResistanceConfig : BaseMeasurementConfiguration
	{
		#region Configurable Properties
		[UserAttribute("ResistanceMethod", "")]
		public bool ResistanceMethod
		{
			get { return m_bStatic; }
			set { m_bStatic = value; }
		}
		#endregion
		#region Private Variables
		private bool m_bStatic = true;

		public const string PropResistanceMethod = "ResistanceMethod";
		#endregion
		#region Implementation
		public ResistanceConfig()
		{
			m_bStatic = true;
		}


		public override void SetProperties(XmlDocument srXmlDocument)
		{
			//TEST:Enter
			DebugTracer.WriteDebug("ResistanceConfig", "SetProperties", "entry ");

			//get Section
			XmlNodeList xmlSectionNodes = srXmlDocument.GetElementsByTagName("section");
			// The document must already contain a section element; otherwise Item(-1) returns null
			// and the next line throws.
			XmlNode lastNode = xmlSectionNodes.Item(xmlSectionNodes.Count - 1);
			String sectionName = lastNode.Attributes.Item(0).Value;

			XmlElement xmlSection = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);

			//save each value
			SaveRecallXmlUtility.SetValue(srXmlDocument, xmlSection, PropResistanceMethod, ResistanceMethod.ToString());


			//TEST:Exit
			DebugTracer.WriteDebug("ResistanceConfig", "SetProperties", "exit ");
		}
		#endregion
	}
}
