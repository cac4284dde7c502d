using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// Line frequency settings, with separate stores for the fixed, user-entered and auto-detected
    /// values, chosen by FreqType.
    /// </summary>
    public class LineFrequencyConfig : BaseMeasurementConfiguration
    {
        
        private string m_strFreqType;
        private double m_dLineFrequency;
        private double m_dUserLineFrequency;
        private double m_dAutoLineFrequency;
        private double m_dHarmonicsOrderBeltaraDisplay;

        [UserAttribute("FreqType", "")]
        public string FreqType
        {
            get { return m_strFreqType; }
            set 
            {
                   // "auto", "custom" and "fixed" match case-insensitively. Any other text except
                   // exactly "50" or "60" leaves FreqType unchanged, and a null value throws.
                   if (value.ToLower().Contains("auto"))
                   {
                        m_strFreqType = "Auto";
                        
                   }
                   else if (value.ToLower().Contains("custom"))
                   {
                        m_strFreqType = "Custom";
                        
                   }             
                   else if (value.ToLower().Contains("fixed"))
                   {
                        m_strFreqType = "Fixed";
                   }
                   else  if  ((value.Equals("50")) || (value.Equals("60")))
                   {
                        m_strFreqType = value;
                   }
            }
        }


        [UserAttribute("Frequency", "Hz")]
        public double Frequency
        {
            get 
            {
                // Any type matching neither auto nor fixed reads the user value, for example
                // "Custom" or "50".
                if (FreqType.ToLower().Contains("auto"))
                {
                    return this.m_dAutoLineFrequency;
                }
                else if (FreqType.ToLower().Contains("fixed"))
                {
                    return this.m_dLineFrequency;
                }
                else
                {
                    return this.m_dUserLineFrequency;
                }
            }
            set
            {
                // Writes go to the auto store, or under a fixed type to the fixed store only for
                // exactly 50 or 60. Other types write the user value.
                if (FreqType.ToLower().Contains("auto"))
                {
                    this.m_dAutoLineFrequency = value;
                }
                else if (FreqType.ToLower().Contains("fixed"))
                {
                    if ((value == 50.0) || (value == 60.0))
                        this.m_dLineFrequency = value;
                    else this.m_dUserLineFrequency = value;
                }
                else
                {
                    this.m_dUserLineFrequency = value;
                }
             }
        }

        [UserAttribute("LineFrequency", "Hz")]
        public double LineFrequency
        {
            get { return this.m_dLineFrequency; }
            set { this.m_dLineFrequency = value; }
        }

        [UserAttribute("LineFrequency", "Hz")]
        public double UserLineFrequency
        {
            get { return this.m_dUserLineFrequency; }
            set { this.m_dUserLineFrequency = value; }
        }


        [UserAttribute("LineFrequency", "Hz")]
        public double AutoLineFrequency
        {
            get { return this.m_dAutoLineFrequency; }
            set { this.m_dAutoLineFrequency = value; }
        }


        [UserAttribute("HarmonicsOrder", "")]
        public double HarmonicsOrder
        {
            get { return this.m_dHarmonicsOrderBeltaraDisplay; }
            set { this.m_dHarmonicsOrderBeltaraDisplay = value; }
        }
        
        public LineFrequencyConfig()
        {
            RestoreToDefault();
        }

        private void RestoreToDefault()
        {
            DebugTracer.WriteDebug("LineFrequencyConfig", "RestoreToDefault", "settiing up the default values");
            
            m_strFreqType = "Auto";
            // The fixed and auto frequencies are left at 0 until set.
            this.m_dUserLineFrequency = 50;
            this.m_dHarmonicsOrderBeltaraDisplay = 40.0;
            
        }

        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("LineFrequencyConfig", "SetProperties", "entry ");

            XmlNodeList xmlNodeList;
            XmlNode xmlNode;

            // As in AmplitudeEdgeConfig, this writes into the last "section" element. The auto
            // frequency is not written.
            xmlNodeList = srXmlDocument.GetElementsByTagName("section");
            xmlNode = xmlNodeList.Item(xmlNodeList.Count - 1);
            string methodName = xmlNode.Attributes.Item(0).Value;

            XmlElement srSection = SaveRecallXmlUtility.GetSection(srXmlDocument, methodName);
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "LineFrequency", System.Convert.ToString(this.LineFrequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "UserLineFrequency", System.Convert.ToString(this.UserLineFrequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "HarmonicsOrder", System.Convert.ToString(this.HarmonicsOrder));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "FreqType", System.Convert.ToString(this.FreqType));
            DebugTracer.WriteDebug("LineFrequencyConfig", "SetProperties", "Exit ");
        }
    }
}
