/*
 * Holds the PWM type and a gate voltage setting made of an enable flag and a level. At
 * construction these default to "Fixed", disabled and 1.5 through the private RestoreToDefault.
 * SetProperties writes the three values as text into the section named by the first attribute of
 * the last "section" element in the document, so that section must exist before the call.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class HiPowerFinderPWMTypeConfig : BaseMeasurementConfiguration
    {
        /// <summary>
        /// Only PWMType carries a UserAttribute. The gate enable flag and the gate level have none,
        /// yet SetProperties still saves both.
        /// </summary>
        private string m_strPWMType;
        private bool m_boolGateVoltageEnable;
        private double m_dGateVoltageLevel;
        [UserAttribute("PWMType", "")]
        public string PWMType
        {
            get { 
                return m_strPWMType;
            }
            set
            {
                m_strPWMType = value;
            }
        }
        public bool VoltageGateEnable
        {
            get
            {
                return m_boolGateVoltageEnable;
            }
            set
            {
                m_boolGateVoltageEnable = value;
            }
        }
        public double VoltageGateLevel
        {
            get
            {
                return m_dGateVoltageLevel;
            }
            set
            {
                m_dGateVoltageLevel = value;
            }
        }
        public HiPowerFinderPWMTypeConfig()
        {
            RestoreToDefault();
        }
        /// <summary>
        /// Restore to default values
        /// 
        /// </summary>
        private void RestoreToDefault()
        {
            m_strPWMType = "Fixed";
            m_boolGateVoltageEnable = false;
            m_dGateVoltageLevel = 1.5;
        }
        /// <summary>
        /// Set the all the properties for save session
        /// </summary>
        /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("HiPowerFinderPWMTypeConfig", "SetProperties", "entry ");
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "PWMType", this.PWMType);
            // bool.ToString writes "True" or "False". The level is formatted with the current
            // culture's number format.
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "VoltageGateEnable", this.VoltageGateEnable.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "VoltageGateLevel", this.VoltageGateLevel.ToString());

            DebugTracer.WriteDebug("HiPowerFinderPWMTypeConfig", "SetProperties", "Exit ");
        }

    }
}
