/*
 * Holds two settings for an amplitude edge measurement: a method name and a center percentage,
 * which start at "Mean" and 10. SetProperties writes both as strings into a section of a
 * save/recall XML document. That section must already exist, because its name is read from the
 * last "section" element present.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class AmplitudeEdgeConfig : BaseMeasurementConfiguration
    {
        private string m_strMethod;
        private double m_centerOfMeasurement;

        [UserAttribute("Method", "")]
        public string Method
        {
            get { return m_strMethod; }
            set { m_strMethod = value; }
        }


        [UserAttribute("CenterInPercent", "")]
        public double CenterInPercent
        {
            get { return this.m_centerOfMeasurement; }
            set { this.m_centerOfMeasurement = value; }
        }

        public AmplitudeEdgeConfig()
        {
            RestoreToDefault();
        }

        private void RestoreToDefault()
        {
            DebugTracer.WriteDebug("AmplitudeEdgeConfig", "RestoreToDefault", "settiing up the default values");
            m_strMethod = "Mean";
            // The float literal 10.0f widens exactly to the double 10.0.
            m_centerOfMeasurement = 10.0f;
        }

        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("AmplitudeEdgeConfig", "SetProperties", "entry ");

            XmlNodeList xmlNodeList;
            XmlNode xmlNode;

            // The first attribute of the last "section" element names the target section, so this
            // measurement's section is expected to be the most recently added one in the document.
            xmlNodeList = srXmlDocument.GetElementsByTagName("section");
            xmlNode = xmlNodeList.Item(xmlNodeList.Count - 1);
            string methodName = xmlNode.Attributes.Item(0).Value;

            XmlElement srSection = SaveRecallXmlUtility.GetSection(srXmlDocument, methodName);
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "Method", System.Convert.ToString(Method));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "CenterInPercent", System.Convert.ToString(CenterInPercent));
            DebugTracer.WriteDebug("AmplitudeEdgeConfig", "SetProperties", "Exit ");
        }
    }
}
