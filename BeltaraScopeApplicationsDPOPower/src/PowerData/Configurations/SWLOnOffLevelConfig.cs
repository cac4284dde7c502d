 using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary ;
using System.Xml ;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// config class for SWl OnOffLevel
    /// </summary>
    public class SWLOnOffLevelConfig : HiPowerFinderOnOffLevelConfig
    {
        /// <summary>
        /// constructor for the SWLOnOffCongig
        /// </summary>
        public SWLOnOffLevelConfig()
        {

            // The constructor calls this class's RestoreToDefaults, which first restores the base
            // defaults and then clears AutoLevel.
            RestoreToDefaults();
        }
        private bool m_autoLevel;	
	#region properties

        [UserAttribute("AutoLevel", "")]
        public bool AutoLevel
        { 
            get { return m_autoLevel; }
            set { m_autoLevel = value; }
        }

        #endregion
        /// <summary>
        /// restores default properties
        /// </summary>
        public void RestoreToDefaults()
        {
            // Base defaults must come first so that the AutoLevel value set here is the one that
            // is kept.
            base.RestoreToDefaults();
            AutoLevel = false;
        }

        /// <summary>
        /// functon to write configuration data into user output xml file
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SWLOnOffLevelConfig" , "SetProperties" , "entry ");
            base.SetProperties(srXmlDocument);
            // Values are written into the last "section" element already in the document, so the
            // base call must have created that section before this point.
            XmlNodeList srXmlNodeList = srXmlDocument.GetElementsByTagName("section");


            XmlNode srXmlNode = srXmlNodeList.Item(srXmlNodeList.Count - 1); // hope last section will be jus sectionw header
            // The section name is taken from the first attribute of that element; a section with
            // no attributes would throw here.
            String sectionName = srXmlNode.Attributes.Item(0).Value;
            XmlElement srXmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);
            // AutoLevel is stored as "True" or "False" through bool.ToString.
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "AutoLevel", AutoLevel.ToString());
            DebugTracer.WriteDebug("SWLOnOffLevelConfig", "SetProperties", "entry ");
        }
    }
}
