/*
 * Holds one signal-type string, defaulting to "AC", and saves it under the key SignalType into the
 * section named by the last section element of the save/recall document.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Xml;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class SignalTypeConfig: BaseMeasurementConfiguration
    {
       #region Private members
        string m_strSignalType;
        #endregion

        #region Public Propert
        /// <summary>
        /// Signal Type Property.
        /// </summary>
        [UserAttribute("SignalType", "")]
        public string SignalType
        {
            get { return m_strSignalType; }
            set { m_strSignalType = value; }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SignalTypeConfig()
        {
            RestoreToDefaults();
        }
          /// <summary>
        /// To restore Default values
        /// </summary>
        void RestoreToDefaults()
        {
            m_strSignalType = "AC";
          }
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SignalTypeConfig", "SetProperties", "entry ");

            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // Takes the last section element in document order and its first attribute, by
            // position, as the section name; the document needs at least one such element before
            // this runs.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "SignalType", SignalType);
            DebugTracer.WriteDebug("SignalTypeConfig", "SetProperties", "Exit ");

           
        }
    }
}
