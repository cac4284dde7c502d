/*
 * Holds one switching-ripple frequency in hertz, defaulting to 100 kHz, and saves it under the key
 * SwitchingRippleFreq into the save/recall XML document.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
	public class SwitchingRippleConfig:BaseMeasurementConfiguration
	{
        double m_dSWRippleFreq;
        public SwitchingRippleConfig()
        {
            RestoreToDefaults();
        }
        /// <summary>
        /// Switching Frequency for ripple
        /// </summary>
        [UserAttribute("SwitchingRippleFreq", "Hz")]
        public double SwitchingRippleFreq
        {
            get { return m_dSWRippleFreq; }
            set { m_dSWRippleFreq = value; }
        }

        /// <summary>
        /// Public, so it can reset the frequency after construction as well.
        /// </summary>
        public void RestoreToDefaults()
        {
            // 100*1e3 evaluates to 100000 and goes through the property setter, which stores it
            // unchecked; a save then writes it as "100000".
            SwitchingRippleFreq=100*1e3;
        }

        #region Saving Profile
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SwitchingRippleConfig", "SetProperties", "entry ");
            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // The section written to is named by the first attribute of the last section element,
            // so the document needs at least one before this call.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, "SwitchingRippleFreq", Convert.ToString(SwitchingRippleFreq));
            DebugTracer.WriteDebug("SwitchingRippleConfig", "SetProperties", "Exit ");
        }
        #endregion
    }
}
