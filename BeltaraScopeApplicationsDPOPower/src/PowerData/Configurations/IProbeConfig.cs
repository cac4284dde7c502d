/*
 * Holds the settings of a current probe: source channel, probe kind, scale factor, propagation
 * delay, transfer impedance, range and type name, with fixed defaults set by the constructor.
 * SetProperties writes each value as a string under keys in an "IProbeConfig" section of a
 * save/recall XML document. LoadProperties reads the same keys back and converts them to their
 * types, so the two key lists must stay in step. The class is marked for .NET serialization.
 */
using System;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using System.Xml.Serialization;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    [Serializable()]
    public class IProbeConfig : BaseMeasurementConfiguration
    {
        private IProbes m_currentProbe;
        private string m_strCurrentSource;
        private double m_dScaleFactor;
        private double m_dPropDelay;
        private double m_dTransferImpedance;
        private double m_dRange;
        private string m_strProbeType;

        [UserAttribute("Current Source", "")]
        public string CurrentSource
        {
            get { return m_strCurrentSource; }
            set { m_strCurrentSource = value; }
        }

        [UserAttribute("Current Probe", "")]
        public IProbes CurrentProbe
        {
            get { return m_currentProbe; }
            set { m_currentProbe = value; }
        }

        [UserAttribute("Scale Factor", "")]
        public double ScaleFactor
        {
            get { return m_dScaleFactor; }
            set { m_dScaleFactor = value; }
        }

        [UserAttribute("Propogation Delay", "")]
        public double PropogationDelay
        {
            get { return m_dPropDelay; }
            set { m_dPropDelay = value; }
        }

        [UserAttribute("Transfer Impedance", "")]
        public double TransferImpedance
        {
            get { return m_dTransferImpedance; }
            set { m_dTransferImpedance = value; }
        }

        [UserAttribute("Range", "")]
        public double Range
        {
            get { return m_dRange; }
            set { m_dRange = value; }
        }

        [UserAttribute("Probe Type", "")]
        public string ProbeType
        {
            get { return m_strProbeType; }
            set { m_strProbeType = value; }
        }

        public IProbeConfig()
        {
            RestoreToDefault();
        }

        private void RestoreToDefault()
        {
            // Defaults are a TCP probe on Ch2 with unity scale and no delay.
            m_currentProbe = IProbes.TCP;
            m_strCurrentSource = "Ch2";
            m_dPropDelay = 0;
            m_dScaleFactor = 1;
            m_dTransferImpedance = 0.2;
            m_dRange = 1.0e-3;
            // Takes the first entry of DPOPWRConstants.ProbeTypes, so that array must have at
            // least one element when an instance is created.
            m_strProbeType = DPOPWRConstants.ProbeTypes[0];
        }

        /// <summary>
        /// This function is used to write the properties relevant to the class
        /// into the setup xml document
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("IProbeConfig", "SetProperties", "entry ");
            // CreateSection makes the section that LoadProperties later finds with GetSection
            // under the same name.
            XmlElement srSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, "IProbeConfig");

            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "CurrentSource", this.CurrentSource);
            // The enum is stored by member name and parsed back by Enum.Parse, so renaming an
            // IProbes member breaks loading of setups saved under the old name.
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "CurrentProbe", this.CurrentProbe.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "ScaleFactor", this.ScaleFactor.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "PropogationDelay", this.PropogationDelay.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "TransferImpedance", this.TransferImpedance.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "Range", this.Range.ToString());
            SaveRecallXmlUtility.SetValue(srXmlDocument, srSection, "ProbeType", this.ProbeType.ToString());
            DebugTracer.WriteDebug("IProbeConfig", "SetProperties", "entry ");
        }

        /// <summary>
        /// This function  is used to load the properties relevant to the class
        /// from the setup xml document
        /// </summary>
        /// <param name="srXmlDocument"></param>
        public override void LoadProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("IProbeConfig", "LoadProperties", "entry ");

            XmlElement srSection = SaveRecallXmlUtility.GetSection(srXmlDocument, "IProbeConfig");

            CurrentSource = SaveRecallXmlUtility.GetValue(srSection, "CurrentSource");

            string strProbe = SaveRecallXmlUtility.GetValue(srSection, "CurrentProbe");
            // Enum.Parse is case-sensitive here: "TCP" parses to IProbes.TCP but "tcp" does not.
            CurrentProbe = (IProbes)Enum.Parse(typeof(IProbes), strProbe);

            strProbe = SaveRecallXmlUtility.GetValue(srSection, "ScaleFactor");
            ScaleFactor = Convert.ToDouble(strProbe);

            strProbe = SaveRecallXmlUtility.GetValue(srSection, "PropogationDelay");
            PropogationDelay = Convert.ToDouble(strProbe);

            strProbe = SaveRecallXmlUtility.GetValue(srSection, "TransferImpedance");
            TransferImpedance = Convert.ToDouble(strProbe);

            strProbe = SaveRecallXmlUtility.GetValue(srSection, "Range");
            Range = Convert.ToDouble(strProbe);

            // Read back as stored, with no check against DPOPWRConstants.ProbeTypes.
            ProbeType = SaveRecallXmlUtility.GetValue(srSection, "ProbeType");
            DebugTracer.WriteDebug("IProbeConfig", "LoadProperties", "exit ");
        }
    }
}
