/*
 * Holds a power-device profile for PWM measurements: PWM type, device mode and type, on-resistance
 * and saturation-voltage settings, four coefficients, profile and PFC flags, auto-levelling and
 * gate-voltage options. The constructor fills every field with a default, and callers change
 * values through plain properties that do no range checks. SetProperties saves the object into the
 * save/recall XML document by reflection over every public property. Each property, including any
 * added later or inherited from BaseMeasurementConfiguration, is therefore written under its own
 * property name without needing an extra line here.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using System.Xml;
using System.Reflection;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower.PowerData.Configurations
{
    public class PwmDeviceUserProfileConfig : BaseMeasurementConfiguration
    {
        /// <summary>
        /// These names equal the property names that the reflective save uses as XML keys (RdsOn,
        /// VCeSat, ACoefficient and so on), so renaming a property changes its saved key and breaks
        /// the match with its constant.
        /// </summary>
        public const string PropRDSOn = "RdsOn";
        public const string PropVCESat = "VCeSat";
        public const string PropPWMType = "PWMType";
        public const string PropDeviceMode = "DeviceMode";
        public const string PropDeviceType = "DeviceType";
        public const string PropUseProfile = "UseProfile";
        public const string PropPFC = "PFC";
        public const string PropVCEMin = "VCEMin";
        public const string PropACoEfficient = "ACoefficient";
        public const string PropBCoEfficient = "BCoefficient";
        public const string PropCCoEfficient = "CCoefficient";
        public const string PropDCoEfficient = "DCoefficient";
        public const string PropRDSMin = "RDSMin";
        public const string PropRDSCoEfficient = "RDSCoEfficient";
        /// <summary>
        /// Lacks the Prop prefix but, like the others, equals the name of the IsAutoLevelled
        /// property and hence its saved key.
        /// </summary>
        public const string AutoLevelled = "IsAutoLevelled";

        private PWMType m_ePWMType;
        private DeviceMode m_eDeviceMode;
        private double m_rdsOn;
        private double m_vceSat;
        private bool m_bUseProfile;
        private bool m_bPFC;
        /// <summary>
        /// Backs IsAutoLevelled; that property has no UserAttribute, yet it is still saved because
        /// the reflective save does not filter by attribute.
        /// </summary>
        bool isAutoLevelled;
        private DeviceType m_eDeviceType;
        private double m_rdsMin;
        private double m_rdsCoEfficient;
        private double m_vceMin;
        private double m_aCoefficient;
        private double m_bCoefficient;
        private double m_cCoefficient;
        private double m_dCoefficient;
        /// <summary>
        /// Backing fields for VoltageGateEnable and VoltageGateLevel, which also carry no
        /// UserAttribute but are saved by the reflective loop.
        /// </summary>
        private Boolean m_boolGateVoltageEnable;
        private double m_dGateVoltageLevel;

        [UserAttribute("PWMType", "")]
        public PWMType PWMType
        {
            get
            {
                return this.m_ePWMType;
            }
            set
            {
                this.m_ePWMType = value;
            }
        }

        [UserAttribute("DeviceMode", "")]
        public DeviceMode DeviceMode
        {
            get
            {
                return this.m_eDeviceMode;
            }
            set
            {
                this.m_eDeviceMode = value;
            }
        }

        /// <summary>
        /// The UserAttribute label differs from the property name; the saved key comes from the
        /// property name, so this value is stored as RdsOn, not RDSon.
        /// </summary>
        [UserAttribute("RDSon", "Ohm")]
        public double RdsOn
        {
            get
            {
                return this.m_rdsOn;
            }
            set
            {
                this.m_rdsOn = value;
            }
        }

        [UserAttribute("Vce(sat)", "V")]
        public double VCeSat
        {
            get
            {
                return this.m_vceSat;
            }
            set
            {
                this.m_vceSat = value;
            }
        }

        [UserAttribute("UseProfile", "")]
        public bool UseProfile
        {
            get
            {
                return this.m_bUseProfile;
            }
            set
            {
                this.m_bUseProfile = value;
            }
        }

        [UserAttribute("PFC", "")]
        public bool PFC
        {
            get
            {
                return this.m_bPFC;
            }
            set
            {
                this.m_bPFC = value;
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

        [UserAttribute("DeviceType", "")]
        public DeviceType DeviceType
        {
            get
            {
                return this.m_eDeviceType;
            }
            set
            {
                this.m_eDeviceType = value;
            }
        }

        [UserAttribute("RDSmin", "Ohm")]
        public double RDSMin
        {
            get
            {
                return this.m_rdsMin;
            }
            set
            {
                this.m_rdsMin = value;
            }
        }

        [UserAttribute("RDScoeff", "")]
        public double RDSCoEfficient
        {
            get
            {
                return this.m_rdsCoEfficient;
            }
            set
            {
                this.m_rdsCoEfficient = value;
            }
        }

        [UserAttribute("VceMin", "V")]
        public double VCEMin
        {
            get
            {
                return this.m_vceMin;
            }
            set
            {
                this.m_vceMin = value;
            }
        }

        [UserAttribute("CoeffA", "")]
        public double ACoefficient
        {
            get
            {
                return this.m_aCoefficient;
            }
            set
            {
                this.m_aCoefficient = value;
            }
        }

        [UserAttribute("CoeffB", "")]
        public double BCoefficient
        {
            get
            {
                return this.m_bCoefficient;
            }
            set
            {
                this.m_bCoefficient = value;
            }
        }

        [UserAttribute("CoeffC", "")]
        public double CCoefficient
        {
            get
            {
                return this.m_cCoefficient;
            }
            set
            {
                this.m_cCoefficient = value;
            }
        }

        [UserAttribute("CoeffD", "")]
        public double DCoefficient
        {
            get
            {
                return this.m_dCoefficient;
            }
            set
            {
                this.m_dCoefficient = value;
            }
        }
        public Boolean VoltageGateEnable
        {
            get
            {
                return m_boolGateVoltageEnable;
            }
            set
            {
                m_boolGateVoltageEnable = value;
            }

        }
        public double VoltageGateLevel
        {
            get
            {
                return m_dGateVoltageLevel;
            }
            set
            {
                m_dGateVoltageLevel = value;
            }
        }

        /// <summary>
        /// Defaults: MOSFET in Auto mode with Fixed PWM, 0.02 ohm for both RdsOn and RDSMin, and 2
        /// V for both VCeSat and VCEMin. RDSCoEfficient and all four coefficients are 0.01, the
        /// gate-voltage option is off at level 1.5, and all three flags are false.
        /// </summary>
        public PwmDeviceUserProfileConfig()
        {
            this.m_bUseProfile = false;
            this.m_bPFC = false;
            this.isAutoLevelled = false;
            this.m_rdsOn = 0.02d;
            this.m_vceSat = 2;
            this.m_ePWMType = PWMType.Fixed;
            this.m_eDeviceMode = DeviceMode.Auto;
            this.m_eDeviceType = DeviceType.MOSFET;
            this.m_rdsMin = 0.02d;
            this.m_rdsCoEfficient = 0.01d;
            this.m_vceMin = 2;
            this.m_aCoefficient = 0.01d;
            this.m_bCoefficient = 0.01d;
            this.m_cCoefficient = 0.01d;
            this.m_dCoefficient = 0.01d;
            this.m_boolGateVoltageEnable = false;
            this.m_dGateVoltageLevel = 1.5;
        }
        public override void SetProperties(XmlDocument srXmlDocument)
        {
            DebugTracer.WriteDebug("PwmDeviceUserProfileConfig", "SetProperties", "entry ");
            XmlNodeList nodeList = srXmlDocument.GetElementsByTagName("section");
            // Writes into the section named by the first attribute of the last section element, so
            // at least one such element must exist before the call.
            XmlNode node = nodeList.Item(nodeList.Count - 1);
            string name = node.Attributes.Item(0).Value;
            XmlElement xmlElement = SaveRecallXmlUtility.GetSection(srXmlDocument, name);
            // Type.GetProperties with no binding flags returns every public property, inherited
            // ones included, so the loop also saves whatever public properties the base class
            // exposes.
            PropertyInfo[] properties = this.GetType().GetProperties();

            // Read out user data
            foreach (PropertyInfo pinfo in properties)
            {
                // ToString turns enums into their member name (MOSFET, Fixed) and bools into True
                // or False. Doubles follow the current culture, so 0.02 may be written with a
                // comma. A getter returning null throws here and ends the save.
                SaveRecallXmlUtility.SetValue(srXmlDocument, xmlElement, pinfo.Name, pinfo.GetValue(this, null).ToString());
            }
            DebugTracer.WriteDebug("PwmDeviceUserProfileConfig", "SetProperties", "entry ");

        }

    }
}
