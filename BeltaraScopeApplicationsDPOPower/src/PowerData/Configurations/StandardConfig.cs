/*
 * Holds harmonics-standard settings: the standard type, separate frequency-type strings and fixed
 * line frequencies for MIL and non-MIL standards, an auto-detected frequency, a user frequency and
 * two harmonic counts. A case-insensitive search for "mil" in StandardType decides, on each
 * access, whether a standard counts as MIL. FreqType, LineFrequencyType and LineFrequencyValue
 * route through that test to the matching field. LineFrequencyValue also picks auto, custom or
 * fixed storage from the frequency type and accepts only certain fixed frequencies. SetProperties
 * writes the stored fields, not the routed views, into the save/recall XML document.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    /// <summary>
    /// Configuration class for storing Std configuration option values.
    /// </summary>
    
    public class StandardConfig : BaseMeasurementConfiguration
    {
        #region Private Members
        private string m_strType;
        private double m_dLineFrequency;
        /// <summary>
        /// The MIL and non-MIL frequencies and types are kept in separate fields, so changing
        /// StandardType leaves the other kind's choice in place.
        /// </summary>
        private double m_dMILLineFrequency;
        /// <summary>
        /// Not set by RestoreToDefault, so it starts at 0 until a caller assigns it.
        /// </summary>
        private double m_dAutoLineFrequency;
        private double m_dUserLineFrequency;
        private double m_dMILHarmonics;
        private string m_strFreqType;
        private string m_strMILFreqType;
        private double m_dHarmonicsOrderBeltaraDisplay;

        #endregion

        #region Public Properties

        [UserAttribute("StandardType", "")]
        public string StandardType
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }
        public string LineFrequencyType
        {
            get
            {
                // Returns the fixed frequency as text when the active type contains "fixed", and
                // the type text itself otherwise. Example: non-MIL with type "Fixed" and
                // LineFrequency 60 gives "60"; type "Auto" gives "Auto".
                if (StandardType.ToLower().Contains("mil"))
                {
                    if (m_strMILFreqType.ToLower().Contains("fixed"))
                    {
                        return MILLineFrequency.ToString();
                    }
                    else
                    {
                        return m_strMILFreqType;
                    }
                }
                else
                {
                    if (m_strFreqType.ToLower().Contains("fixed"))
                    {
                        return LineFrequency.ToString();
                    }
                    else
                    {
                        return m_strFreqType;
                    }
                }
            }
        }
        public double LineFrequencyValue
        {
            get
            {
                // The auto and custom checks use the MIL type for MIL standards and the
                // non-MIL type otherwise.
                if (this.FreqType.ToLower().Contains("auto"))
                {
                    return AutoLineFrequency;
                }
                else if (this.FreqType.ToLower().Contains("custom"))
                {
                    return UserLineFrequency;
                }
                else if (StandardType.ToLower().Contains("mil"))
                {
                    return MILLineFrequency;
                }
                else
                {
                    return LineFrequency;
                }                
            }
            set
            {
                if (this.FreqType.ToLower().Contains("auto"))
                {
                    AutoLineFrequency = value;
                }
                else if (this.FreqType.ToLower().Contains("custom"))
                {
                    UserLineFrequency = value;
                }
                else if (StandardType.ToLower().Contains("mil"))
                {
                    // Fixed MIL frequencies other than 400 or 60 are ignored without error, while
                    // the auto and custom branches above accept any value.
                    if (value == 400 || value == 60)
                        MILLineFrequency = value;
                }
                else
                {
                    // Likewise only 50 or 60 is stored for a non-MIL fixed frequency; setting 400
                    // here leaves LineFrequency unchanged.
                    if (value == 50 || value == 60)
                        LineFrequency = value;
                }
                
            }
        }
        [UserAttribute("FreqType", "")]
        public string FreqType
        {
            get
            {
                return StandardType.ToLower().Contains("mil") ? m_strMILFreqType : m_strFreqType;
            }
            // Under a MIL standard the value goes to the MIL type, and the getter returns it too.
            set
            {
                // Because the setter routes by StandardType, StandardType has to be set before
                // FreqType when both change, or the type lands in the other field.
                if (StandardType.ToLower().Contains("mil"))
                {
                    m_strMILFreqType = value;
                }
                else
                {
                    m_strFreqType = value;
                }
            }
        }
        [UserAttribute("MILFreqType", "")]
        public string MILFreqType
        {
            // Reads and writes the MIL type directly, whatever StandardType is, unlike FreqType.
            get
            {
                return m_strMILFreqType;
            }
            set
            {
                m_strMILFreqType = value;
            }
        }
        [UserAttribute("LineFrequency", "Hz")]
        public double LineFrequency
        {
            get
            {
                return m_dLineFrequency;
            }
            set
            {
                m_dLineFrequency = value;
            }
        }
        /// <summary>
        /// MILLineFrequency, AutoLineFrequency and UserLineFrequency carry the same UserAttribute
        /// label as LineFrequency, so that label alone does not tell them apart.
        /// </summary>
        [UserAttribute("LineFrequency", "Hz")]
        public double MILLineFrequency
        {
            get
            {
                return m_dMILLineFrequency;
            }
            set
            {
                m_dMILLineFrequency = value;
            }
        }
        [UserAttribute("LineFrequency", "Hz")]
        public double AutoLineFrequency
        {
            get
            {
                return m_dAutoLineFrequency;
            }
            set
            {
                m_dAutoLineFrequency = value;
            }
        }
        [UserAttribute("LineFrequency", "Hz")]
        public double UserLineFrequency
        {
            get
            {
                return m_dUserLineFrequency;
            }
            set
            {
                m_dUserLineFrequency = value;
            }
        }
        /// <summary>
        /// Saved under its property name MILHarmonics, while its UserAttribute label is
        /// NumHarmonics.
        /// </summary>
        [UserAttribute("NumHarmonics", "")]
        public double MILHarmonics
        {
            get { return m_dMILHarmonics; }
            set { m_dMILHarmonics = value; }
        }    
        [UserAttribute("HarmonicsOrder", "")]
        public double HarmonicsOrder
        {
            get
            {
                return this.m_dHarmonicsOrderBeltaraDisplay;
            }
            set
            {
                m_dHarmonicsOrderBeltaraDisplay = value;
            }
        }
        #endregion
        #region Constructor
        public StandardConfig()
        {
            RestoreToDefault();
        }
        #endregion

        #region Private Methods
        private void RestoreToDefault()
        {
            DebugTracer.WriteDebug("StandardConfig", "RestoreToDefault", "settiing up the default values");

            // Defaults: a non-MIL standard with both frequency types Auto, fixed frequencies 50
            // and 400, user frequency 50, 50 MIL harmonics and harmonic order 40.
            m_strType = "61000-3-2";
            m_strFreqType = "Auto";
            m_strMILFreqType = "Auto";
            m_dLineFrequency = 50.00;
            m_dMILLineFrequency = 400.00;
            m_dUserLineFrequency = 50.00;
            m_dMILHarmonics = 50.00;
            m_dHarmonicsOrderBeltaraDisplay = 40.00;
        }
        #endregion

        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("StanderdConfig", "SetProperties", "entry ");

            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            // The target section is named by the first attribute of the last section element,
            // which must exist before the call.
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);


            // Setting Values in Document
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "MILHarmonics",Convert.ToString(MILHarmonics));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "UserLineFrequency", Convert.ToString(UserLineFrequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "MILLineFrequency", Convert.ToString(MILLineFrequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "LineFrequency", Convert.ToString(LineFrequency));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "HarmonicsOrder", Convert.ToString(HarmonicsOrder));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "StandardType", Convert.ToString(StandardType));
            // The FreqType key gets the non-MIL field directly, not the routed FreqType property,
            // so under a MIL standard it still holds the non-MIL type while the MIL type goes
            // under MILFreqType; AutoLineFrequency is not written.
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "FreqType", Convert.ToString(m_strFreqType));
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "MILFreqType", Convert.ToString(MILFreqType));

            DebugTracer.WriteDebug("StanderdConfig", "SetProperties", "Exit ");
            
        }
    }
}
