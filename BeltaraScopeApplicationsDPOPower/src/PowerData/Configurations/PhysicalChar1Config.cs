/*
 * Holds a unit system, a cross-section area and a magnetic length, which default to "SI", 1 and 1
 * at construction. SetProperties writes all three as text into the section named by the first
 * attribute of the last "section" element in the document.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class PhysicalChar1Config : BaseMeasurementConfiguration
    {
        private string m_srtUnit;

        [UserAttribute("PhysicalCharUnit", "")]
        public string PhysicalCharUnit
        {
            get { return m_srtUnit; }
            set { m_srtUnit = value; }
        }

        /// <summary>
        /// This field is declared ahead of the CrossSectionArea property but backs MagneticLength.
        /// Each property reads the field of its own name, not the field declared next to it.
        /// </summary>
        private double m_dMagneticLength;

        [UserAttribute("CrossSectionArea", "")]
        public double CrossSectionArea
        {
            get { return m_dCrossSecArea; }
            set { m_dCrossSecArea = value; }
        }

        private double m_dCrossSecArea;

        [UserAttribute("MagneticLength", "")]
        public double MagneticLength
        {
            get { return m_dMagneticLength; }
            set { m_dMagneticLength = value; }
        }

        public PhysicalChar1Config()
        {
            RestoreToDefault();
        }

                /// <summary>
        /// Restore to default values
        /// 
        /// </summary>
        private void RestoreToDefault()
        {
            this.m_srtUnit = "SI";
            this.m_dCrossSecArea = 1;
            this.m_dMagneticLength = 1;

        }
        /// <summary>
        /// Set the all the properties for save session
        /// </summary>
        /// <param name="srXmlDocument">Reference to the xml document for saving the data </param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {

            DebugTracer.WriteDebug("PhysicalChar1Config", "SetProperties", "entry ");
            XmlNodeList listOfSection = srXmlDocument.GetElementsByTagName("section");
            XmlNode LastNode = listOfSection[listOfSection.Count - 1];
            string strSection = LastNode.Attributes[0].Value;
            XmlElement ContainingElement = SaveRecallXmlUtility.GetSection(srXmlDocument, strSection);

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "PhysicalCharUnit", this.PhysicalCharUnit);

            // Convert.ToString on a double uses the current culture, so 1.5 may be saved as "1,5"
            // on a system that uses a comma as the decimal separator.
            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "CrossSectionArea", Convert.ToString(this.CrossSectionArea));

            SaveRecallXmlUtility.SetValue(srXmlDocument, ContainingElement, "MagneticLength", Convert.ToString(this.MagneticLength));

            DebugTracer.WriteDebug("PhysicalChar1Config", "SetProperties", "Exit ");
        }


    }
}
