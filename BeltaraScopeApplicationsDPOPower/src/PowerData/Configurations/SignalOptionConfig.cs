/*
 * Extends OptionConfig with three boolean options (signal conditioning, log saving and
 * auto-levelling) and saves them after the base class has saved its own settings. The defaults are
 * conditioning on, logging off and auto-levelling off.
 */
using System;
using Beltara.Scope.Applications.Common;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class SignalOptionConfig : OptionConfig
    {
        /// <summary>
        /// Each constant is the XML key that SetProperties writes the matching property under, and
        /// each equals that property's name.
        /// </summary>
        public const string PropSignalCondition = "SignalCondition";
        public const string PropLogRequired = "IsLogRequired";
        public const string AutoLevelled = "IsAutoLevelled";
        /// <summary>
        /// Signal condition flag
        /// </summary>
        private Boolean m_bSignalCondition;
        /// <summary>
        /// To indicate if log file needs to be saved
        /// </summary>
        bool isLogRequired;
        /// <summary>
        /// Backs IsAutoLevelled; it is saved under the AutoLevelled key.
        /// </summary>
        bool isAutoLevelled;
        /// <summary>
        /// default constructor
        /// Initialize the values to default
        /// </summary>
        public SignalOptionConfig()
        {
            this.m_bSignalCondition = true;
            this.isLogRequired = false;
            this.isAutoLevelled = false;
        }
        /// <summary>
        /// Signal condition flag
        /// </summary>
        public Boolean SignalCondition
        {
            get
            {
                return this.m_bSignalCondition;
            }
            set
            {
                this.m_bSignalCondition = value;
            }
        }
        /// <summary>
        /// To save log file
        /// </summary>
        public bool IsLogRequired
        {
            get
            {
                return isLogRequired;
            }
            set
            {
                isLogRequired = value;
            }
        }
        /// <summary>
        /// Whether the configuration is auto levelled.
        /// </summary>
        public bool IsAutoLevelled
        {
            get
            {
                return isAutoLevelled;
            }
            set
            {
                isAutoLevelled = value;
            }
        }
        /// <summary>
        /// Set properties to xml document
        /// </summary>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("SignalOptionConfig", "SetProperties", "entry ");
            // The base save runs before the section lookup below, so any section element it adds
            // is already present when the last one is chosen as the target.
            base.SetProperties(srXmlDocument);
            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // The section name is the first attribute of the last section element, so at least one
            // such element must exist here.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);

            // Read out user data
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, PropSignalCondition, SignalCondition.ToString());
            // bool.ToString writes True or False, so each of the three keys holds one of those two
            // words.
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, PropLogRequired, IsLogRequired.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, AutoLevelled, IsAutoLevelled.ToString());

            DebugTracer.WriteDebug("SignalOptionConfig", "SetProperties", "entry ");

        }
    }
}
