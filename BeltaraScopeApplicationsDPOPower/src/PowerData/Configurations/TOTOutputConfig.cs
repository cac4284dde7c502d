/*
 * Holds the output settings of a TOT measurement for three sources, each with an On/Off state, a
 * channel name and a maximum voltage. The constructor applies defaults, and SetProperties writes
 * all nine values into the last section element of the document. ValidateValue overrides the base
 * class's validation hook with rules for these nine properties, keyed on the same names that
 * SetProperties writes.
 */
using System;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// class for TOT output configuration data
    /// </summary>
    public class TOTOutputConfig : BaseMeasurementConfiguration 
    {
        #region Members
        /// <summary>
        /// State, channel and voltage are kept as three parallel triples, one entry per source
        /// number 1 to 3.
        /// </summary>
        private string m_strSource1State;
        private string m_strSource2State;
        private string m_strSource3State;

        private string m_strSource1;
        private string m_strSource2;
        private string m_strSource3;

        private Double m_dSource1MaxVoltage;
        private Double m_dSource2MaxVoltage;
        private Double m_dSource3MaxVoltage; 
        #endregion
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TOTOutputConfig()
        {            
            RestoreToDefaults();

        }
        #endregion

        /// <summary>
        /// restore to defaults
        /// </summary>
        private void RestoreToDefaults()
        {         
            // Defaults: only source 1 is on, sources 1 to 3 sit on Ch2, Ch3 and Ch4, and each has
            // a 5 V maximum.
            this.m_strSource1State = "On";
            this.m_strSource2State = "Off";
            this.m_strSource3State = "Off";

            this.m_strSource1 = "Ch2";
            this.m_strSource2 = "Ch3";
            this.m_strSource3 = "Ch4";

            this.m_dSource1MaxVoltage = 5;
            this.m_dSource2MaxVoltage = 5;
            this.m_dSource3MaxVoltage = 5;
        }

         #region properties
        /// <summary>
        /// Property to CHannel 1 State
        /// </summary>
        [UserAttribute("Source1State", "")]
        public string Source1State
        {
            get { return m_strSource1State; }
            set { m_strSource1State = value; }
        }

        /// <summary>
        /// Property to CHannel 2 State
        /// </summary>
        [UserAttribute("Source2State", "")]
        public string Source2State
        {
            get { return m_strSource2State; }
            set { m_strSource2State = value; }
        }

        /// <summary>
        /// Property to CHannel 3 State
        /// </summary>
        [UserAttribute("Source3State", "")]
        public string Source3State
        {
            get { return m_strSource3State; }
            set { m_strSource3State = value; }
        }

        [UserAttribute("Source1", "")]
        public string Source1
        {
            get { return m_strSource1; }
            set { m_strSource1 = value; }
        }
        [UserAttribute("Source2", "")]
        public string Source2
        {
            get { return m_strSource2; }
            set { m_strSource2 = value; }
        }
        [UserAttribute("Source3", "")]
        public string Source3
        {
            get { return m_strSource3; }
            set { m_strSource3 = value; }
        }

         [UserAttribute("MaxVoltageSource1", "V")]
        public Double MaxVoltageSource1
        {
            get { return m_dSource1MaxVoltage; }
            set { m_dSource1MaxVoltage = value; }
        }


        [UserAttribute("MaxVoltageSource2", "V")]
        public Double MaxVoltageSource2
        {
            get { return m_dSource2MaxVoltage; }
            set { m_dSource2MaxVoltage = value; }
        }

        [UserAttribute("MaxVoltageSource3", "V")]
        public Double MaxVoltageSource3
        {
            get { return m_dSource3MaxVoltage; }
            set { m_dSource3MaxVoltage = value; }
        }

        #endregion

        /// <summary>
        /// function to save the user input data 
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("TOTOutputConfig", "SetProperties", "entry ");
            // This uses the same last-section pattern as the input config. It needs a section
            // element whose first attribute names it; otherwise Item(-1) is null and the next line
            // throws.
            XmlNodeList srXmlNodeList = srXmlDocument.GetElementsByTagName("section");

            XmlNode srXmlNode = srXmlNodeList.Item(srXmlNodeList.Count - 1); // hope last section will be jus sectionw header
            String sectionName = srXmlNode.Attributes.Item(0).Value;
            XmlElement srXmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);
            // Element names match the property names, which are also the names ValidateValue
            // checks against.
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source1State", Convert.ToString(this.Source1State));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source2State", Convert.ToString(this.Source2State));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source3State", Convert.ToString(this.Source3State));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source1", Convert.ToString(this.Source1));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source2", Convert.ToString(this.Source2));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Source3", Convert.ToString(this.Source3));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxVoltageSource1", Convert.ToString(this.MaxVoltageSource1));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxVoltageSource2", Convert.ToString(this.MaxVoltageSource2));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxVoltageSource3", Convert.ToString(this.MaxVoltageSource3));


            DebugTracer.WriteDebug("TOTOutputConfig", "SetProperties", "Exit ");
        }

        /// <summary>
        /// property value validator. This class overrides the 
        /// base class function, in order to add validation
        /// required for TOT measurement
        /// </summary>
        /// <param name="propertyName">string , property name</param>
        /// <param name="value">object, value of the property</param>
        /// <returns></returns>
        protected override bool ValidateValue(string propertyName, object value)
        {
            // The result starts as valid, so any property name not matched below passes without a
            // check.
            bool srIsValid = true;
            try
            {
                // State values must be exactly "On" or "Off", and the comparison is
                // case-sensitive. "on", or a value that is not a string (which as String turns
                // into null), fails.
                if (propertyName == "Source1State" || propertyName == "Source2State" || propertyName == "Source3State")
                {
                    String sValue = value as String;
                    if (sValue != "On" && sValue != "Off")
                    {
                        srIsValid = false;
                    }
                }
                else if (propertyName == "Source1" || propertyName == "Source2" || propertyName == "Source3")
                {
                    String sValue = value as String;
                    // The channel must equal an entry of DPOPWRConstants.TOT_OUTPUT_SOURCES
                    // exactly; IndexOf returns -1 when it is absent.
                    int sPosition = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, sValue);
                    if (sPosition == -1)
                    {
                        srIsValid = false;
                    }
                }
                else if (propertyName == "MaxVoltageSource1" || propertyName == "MaxVoltageSource2" || propertyName == "MaxVoltageSource3")
                {
                    Double dValue = Convert.ToDouble(value);
                    // The range is -5990 to 5990 inclusive: 5990 passes and 6000 fails.
                    if (dValue < -5990 || dValue > 5990)
                    {
                        srIsValid = false;
                    }
                }                

            }
            catch
            {
                // Any exception during the checks marks the value as invalid instead of being
                // passed to the caller.
                srIsValid = false;
            }

            return srIsValid;
        }

    }
}
