using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// Saves the expected inrush current, in amps, on top of whatever OptionConfig saves.
    /// </summary>
    public class InRushCurrentConfig : OptionConfig
    {
        /// <summary>
        /// Unlike the other constructor, this one does not call RestoreToDefaults, so the expected
        /// inrush stays 0.
        /// </summary>
        public InRushCurrentConfig()
            : base()
        { }
        public InRushCurrentConfig(ConfigurationType configuration):base(configuration)
        {
            RestoreToDefaults();
        }

        private double m_ExpInRushCurrent;
        /// In Rush Current Value
        /// <summary>
        /// Getter/Setter for In Rush Current value.
        /// </summary>
        [UserAttribute("Expected Inrush", "A")]
        public double ExpInRushCurrent
        {
            get { return m_ExpInRushCurrent; }
            set { m_ExpInRushCurrent = value; }
        }
        /// <summary>
        /// Restore the default values of configuration settings
        /// </summary>
        public void RestoreToDefaults()
        {
            m_ExpInRushCurrent = 1;
        }

        /// <summary>
        /// Set the all the properties for save session
        /// </summary>
        /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("InRushCurrentConfig", "SetProperties", "entry ");
            // The base values are written first. The section lookup below then uses whatever
            // section is last after that call.
            base.SetProperties(srXmlDocument);

            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            // The value is written with Convert.ToString, so the decimal separator follows the
            // current culture.
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "ExpInRushCurrent", Convert.ToString(this.ExpInRushCurrent));
            DebugTracer.WriteDebug("InRushCurrentConfig", "SetProperties", "Exit ");
        }
    }
}
