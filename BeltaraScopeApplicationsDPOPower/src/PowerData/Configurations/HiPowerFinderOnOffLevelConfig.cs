/*
 * Holds the on/off level settings: a unit choice, a device type, a math destination, and a voltage
 * and a current level each kept both as a percentage and as an absolute value. The constructor
 * fills every field through RestoreToDefaults, so a new instance starts with no null strings.
 * SetProperties writes all seven values as text into the section named by the last "section"
 * element already in the document. Both the percentage and the absolute levels are saved whichever
 * unit is selected.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Xml;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class HiPowerFinderOnOffLevelConfig : BaseMeasurementConfiguration
    {
        public HiPowerFinderOnOffLevelConfig()
        {
            RestoreToDefaults();
        }

        private string m_strOnOffLevelUnit;
        /// <summary>
        /// Level of Percentage/Absolute
        /// </summary>
        [UserAttribute("OnOffLevelUnit", "")]
        public string OnOffLevelUnit
        {
            get { return m_strOnOffLevelUnit; }
            set { m_strOnOffLevelUnit = value; }
        }

        private string m_strMathDestination;
        /// <summary>
        /// Saving the MathDestination
        /// </summary>
        [UserAttribute("MathDestination", "")]
        public string MathDestination
        {
            get { return m_strMathDestination; }
            set { m_strMathDestination = value; }
        }

        /// <summary>
        /// The user attribute name is "DeviceType", but SetProperties saves this value under the
        /// key "OnOffLevelDeviceType", so anything reading the saved section must use that key.
        /// </summary>
        private string m_strDeviceType;
        /// <summary>
        /// to save the DeviceType
        /// </summary>
        [UserAttribute("DeviceType", "")]
        public string OnOffLevelDeviceType
        {
            get { return m_strDeviceType; }
            set { m_strDeviceType = value; }
        }

        /// <summary>
        /// Each voltage level is kept in its own field, one per unit, so changing OnOffLevelUnit
        /// leaves both values in place; the defaults are 5 % and 5 V.
        /// </summary>
        private double m_dVoltageLevelPercentage;
        private double m_dVoltageLevelAbsolute;

        [UserAttribute("V_LevelPercentage", "%")]
        public double V_LevelPercentage
        {
            get { return m_dVoltageLevelPercentage; }
            set { m_dVoltageLevelPercentage = value; }
        }

        [UserAttribute("V_LevelAbsolute", "V")]
        public double V_LevelAbsolute
        {
            get { return m_dVoltageLevelAbsolute; }
            set { m_dVoltageLevelAbsolute = value; }
        }

        
        /// <summary>
        /// The current levels use the same two-field layout as the voltage levels; the defaults are
        /// 5 % and 1.
        /// </summary>
        private double m_dCurrentLevelPercentage;
        private double m_dCurreentLevelAbsolute;
        [UserAttribute("I_LevelPercentage", "%")]
        public double I_LevelPercentage
        {
            get { return m_dCurrentLevelPercentage; }
            set { m_dCurrentLevelPercentage = value; }
        }
        [UserAttribute("I_LevelAbsolute", "V")]
        public double I_LevelAbsolute
        {
            get { return m_dCurreentLevelAbsolute; }
            set { m_dCurreentLevelAbsolute = value; }
        }

        /// <summary>
        /// Restore the default values of configuration settings
        /// </summary>
        public void RestoreToDefaults()
        {
            m_strOnOffLevelUnit = "Percentage";
            m_strDeviceType = "N-Channel";
            m_dCurrentLevelPercentage = 5;
            m_dCurreentLevelAbsolute = 1;
            m_dVoltageLevelPercentage = 5;
            m_dVoltageLevelAbsolute = 5;
            // The math destination is stored as the enum name text, not as its numeric value.
            // Math1 is what the panel shows and where the expression goes by default, and the
            // cursors and energy read this name back.
            m_strMathDestination = SourceName.Math1.ToString();
        }
        /// <summary>
        /// Set the all the properties for save session
        /// </summary>
        /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("HiPowerFinderOnOffLevelConfig", "SetProperties", "entry ");
            // The target section comes from the last "section" element in the document. Its first
            // attribute holds the section name, which GetSection then resolves to an element. With
            // no section element there is no name to read, so a section must be added before this
            // runs.
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");

            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "OnOffLevelDeviceType", this.OnOffLevelDeviceType);
            // double.ToString uses the current culture, so the decimal separator in the saved text
            // follows the machine's culture settings.
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "I_LevelPercentage", this.I_LevelPercentage.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "I_LevelAbsolute", this.I_LevelAbsolute.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "V_LevelPercentage", this.V_LevelPercentage.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "V_LevelAbsolute", this.V_LevelAbsolute.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "OnOffLevelUnit", this.OnOffLevelUnit.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "MathDestination", this.MathDestination.ToString());

            DebugTracer.WriteDebug("HiPowerFinderOnOffLevelConfig", "SetProperties", "Exit ");
        }


    }
}
