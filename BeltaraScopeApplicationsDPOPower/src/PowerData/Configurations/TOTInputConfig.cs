/*
 * Holds the input settings of a TOT measurement: whether the source is live, the converter type,
 * the frequency, and maximum voltages and trigger levels for each converter type, each trigger
 * level also having a ForRef variant. The constructor applies defaults. SetProperties then writes
 * the values into whichever section element comes last in the document, so the caller must add
 * that section first. AC-DC and DC-DC values are held in separate fields, so changing Convertor
 * leaves both sets intact.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml ;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// class for TOT input configurations
    /// </summary>
    public class TOTInputConfig : BaseMeasurementConfiguration 
    {
        #region Members
        /// <summary>
        /// Initialised here rather than in RestoreToDefaults, so only construction sets it to true.
        /// </summary>
        private bool m_sourceIsLive=true;
        private string m_strConvertor;
        private Double m_dFrequency;
        private Double m_dMaxVoltageACDC;
        private Double m_dMaxVoltageDCDC;
        private Double m_dTriggerLevelACDC;
        private Double m_dTriggerLeveDCDC;
        private Double m_dTriggerLevelACDCForRef;
        private Double m_dTriggerLeveDCDCForRef;
        private Double m_dMaxTurnOnTime;  
        #endregion
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TOTInputConfig()
        {            
            // The constructor only sets defaults; nothing is read from XML here.
            RestoreToDefaults();

        }
        #endregion


        /// <summary>
        /// restore to defaults
        /// </summary>
        private void RestoreToDefaults()
        {         
            // Defaults are AC-DC at 50 Hz, a maximum voltage of 230 for AC-DC and 100 for DC-DC,
            // trigger levels of 230 and 50 with the same pair for the ForRef variants, and a 0.2 s
            // maximum turn-on time.
            this.m_strConvertor = "AC-DC";
            this.m_dFrequency = 50;
            this.m_dMaxVoltageACDC = 230;
            this.m_dMaxVoltageDCDC = 100;
            this.m_dTriggerLevelACDC = 230;
            this.m_dTriggerLeveDCDC = 50;
            this.m_dTriggerLevelACDCForRef = 230;
            this.m_dTriggerLeveDCDCForRef = 50;
            this.m_dMaxTurnOnTime = 0.2;

        }
        
        #region properties
        /// <summary>
        /// property to get or set whether the source is live
        /// </summary>
        [UserAttribute("SourceIsLive", "")]
        public bool SourceIsLive 
        {
            get { return m_sourceIsLive; }
            set { m_sourceIsLive = value; }
        }

        /// <summary>
        /// property to get or set the convertor type
        /// </summary>
        [UserAttribute("ConvertorType", "")]
        public String Convertor
        {
            get { return m_strConvertor; }
            set { m_strConvertor = value; }
        }

        /// <summary>
        /// property to get or set the frequency
        /// </summary>
        [UserAttribute("Frequency", "Hz")]
        public Double Frequency
        {
            get { return m_dFrequency; }
            set { m_dFrequency = value; }
        }

        /// <summary>
        /// property to get or set the maximum voltage
        /// </summary>
        [UserAttribute("MaxVoltage", "V")]
        public Double MaxVoltageACDC
        {
            get { return m_dMaxVoltageACDC; }
            set { m_dMaxVoltageACDC = value; }
        }

        /// <summary>
        /// This property carries the same UserAttribute label and unit as MaxVoltageACDC. The
        /// element names written in SetProperties are what keep the two apart in the file.
        /// </summary>
        [UserAttribute("MaxVoltage", "V")]
        public Double MaxVoltageDCDC
        {
            get { return m_dMaxVoltageDCDC; }
            set { m_dMaxVoltageDCDC = value; }
        }




        /// <summary>
        /// property to get or set the trigger voltage
        /// </summary>
        [UserAttribute("TriggerLevel", "V")]
        public Double TriggerLevelACDC
        {
            get { return m_dTriggerLevelACDC; }
            set { m_dTriggerLevelACDC = value; }
        }

        [UserAttribute("TriggerLevel", "V")]
        public Double TriggerLevelDCDC
        {
            get { return m_dTriggerLeveDCDC; }
            set { m_dTriggerLeveDCDC = value; }
        }

       

        /// <summary>
        /// The ForRef trigger levels are separate values from the plain trigger levels, with the
        /// same defaults.
        /// </summary>
        [UserAttribute("TriggerLevel", "V")]
        public Double TriggerLevelACDCForRef
        {
            get { return m_dTriggerLevelACDCForRef; }
            set { m_dTriggerLevelACDCForRef = value; }
        }

        [UserAttribute("TriggerLevel", "V")]
        public Double TriggerLevelDCDCForRef
        {
            get { return m_dTriggerLeveDCDCForRef; }
            set { m_dTriggerLeveDCDCForRef = value; }
        }

       
        /// <summary>
        /// property to get or set the maximum turnor time
        /// </summary>
        [UserAttribute("MaxTurnOnTime", "s")]
        public Double MaxTurnOnTime
        {
            get { return m_dMaxTurnOnTime; }
            set { m_dMaxTurnOnTime = value; }
        }

        #endregion
        

        /// <summary>
        /// Set properties on the the X-file        
        /// </summary>
        /// <param name="srXmlDocument">XML document object</param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("TOTInputConfig", "SetProperties", "entry ");
            // Collects every element named section in document order; the last one becomes the
            // target.
            XmlNodeList srXmlNodeList = srXmlDocument.GetElementsByTagName("section");


            // Precondition: at least one section element exists, and its first attribute holds the
            // section name. With none, Item(-1) returns null and the next line throws.
            XmlNode srXmlNode = srXmlNodeList.Item(srXmlNodeList.Count - 1); // hope last section will be jus sectionw header
            String sectionName = srXmlNode.Attributes.Item(0).Value;
            // The section is looked up again by that name through GetSection, so the values go to
            // whatever element GetSection returns for that name.
            XmlElement srXmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, sectionName);
            // Nine values are written, one for each property except SourceIsLive. Doubles go
            // through Convert.ToString and so follow the current culture.
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Convertor", Convert.ToString(this.Convertor));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "Frequency", Convert.ToString(this.Frequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxVoltageACDC", Convert.ToString(this.MaxVoltageACDC));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxVoltageDCDC", Convert.ToString(this.MaxVoltageDCDC));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "TriggerLevelACDC", Convert.ToString(this.TriggerLevelACDC));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "TriggerLevelDCDC", Convert.ToString(this.TriggerLevelDCDC));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "TriggerLevelACDCForRef", Convert.ToString(this.TriggerLevelACDCForRef));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "TriggerLevelDCDCForRef", Convert.ToString(this.TriggerLevelDCDCForRef));
            SaveRecallXmlUtility.SetValue(srXmlDocument, srXmlElement, "MaxTurnOnTime", Convert.ToString(this.MaxTurnOnTime));
            DebugTracer.WriteDebug("TOTInputConfig", "SetProperties", "Exit ");

        }

    }
}
