/*
 * Holds one shared dictionary that maps ConfigurationType values to configuration panel names. The
 * first group of entries maps panel types to fully qualified user control type names. The second
 * group maps option keys to short panel labels such as "Edge" or "Options". The instance is built
 * on the first call to GetConfigpanelsTypeAndNameMappingObject and filled once by Initialize.
 * Lookups go through GetConfigPanelName, which returns fallback text instead of throwing when a
 * key is missing.
 */
using System.Collections.Generic;
using Beltara.Scope.Applications.Common;

namespace Beltara.Scope.Applications.DPOPower.Configuration
{
    public class ConfigpanelsTypeAndNameMapping : Dictionary<ConfigurationType, string>
    {
        /// <summary>
        /// Created lazily by the static accessor; because the constructor is private, no other
        /// instance can be made from outside the class.
        /// </summary>
        private static ConfigpanelsTypeAndNameMapping uniqueInstance;

        private ConfigpanelsTypeAndNameMapping()
        {
            this.Initialize();
        }
        /// <summary>
        /// Builds the instance on the first call, while the field is null, and returns that same
        /// object on every later call.
        /// </summary>
        public static ConfigpanelsTypeAndNameMapping GetConfigpanelsTypeAndNameMappingObject()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new ConfigpanelsTypeAndNameMapping();
            }
            return uniqueInstance;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each ConfigurationType may
        /// appear only once here, and a duplicate would make the first accessor call throw. Values
        /// may repeat: several keys share "Edge" or "Options".
        /// </summary>
        private void Initialize()
        {
            this.Add(ConfigurationType.UserControl_ConfigurationType, "Beltara.Scope.Applications.DPOPower.BaseUserControl");
            this.Add(ConfigurationType.LIineFreq_ConfigurationType, "Beltara.Scope.Applications.DPOPower.LineRippleFreqUserControl");
            this.Add(ConfigurationType.SwitchRippleFreq_ConfigurationType, "Beltara.Scope.Applications.DPOPower.SwitchingRippleFreqUserControl");
            this.Add(ConfigurationType.Type_ConfigurationType, "Beltara.Scope.Applications.DPOPower.TypeUserControl");
            this.Add(ConfigurationType.EdgeSource_ConfigurationType, "Beltara.Scope.Applications.DPOPower.EdgeSourceSelectionUserControl");
            this.Add(ConfigurationType.Inductance_Options_ConfigurationType, "Beltara.Scope.Applications.DPOPower.InductanceOptionsUserControl");
            this.Add(ConfigurationType.DvDt_Options_ConfigurationType, "Beltara.Scope.Applications.DPOPower.DvDtOptionsUserControl");
            this.Add(ConfigurationType.DiDt_Options_ConfigurationType, "Beltara.Scope.Applications.DPOPower.DiDtOptionsUserControl");
            this.Add(ConfigurationType.TOT_Input_ConfigurationType, "Beltara.Scope.Applications.DPOPower.TOTInputUserControl");
            this.Add(ConfigurationType.TOT_Ouput_ConfigurationType, "Beltara.Scope.Applications.DPOPower.TOTOutputUserControl");
            this.Add(ConfigurationType.Spectral_ConfigurationType, "Beltara.Scope.Applications.DPOPower.SpectralAnalysisUserControl");
            this.Add(ConfigurationType.MagneticProperty_ConfigurationType, "Beltara.Scope.Applications.DPOPower.MagneticPropertyOptionsUserControl");
            this.Add(ConfigurationType.MagneticProperty_Source, "Beltara.Scope.Applications.DPOPower.MagneticPropertySourceUserControl");
            this.Add(ConfigurationType.PhysicalChar1, "Beltara.Scope.Applications.DPOPower.PhysicalChar1UserControl");
            this.Add(ConfigurationType.PhysicalChar2, "Beltara.Scope.Applications.DPOPower.PhysicalChar2UserControl");            
            this.Add(ConfigurationType.InRushCurrent_Source, "Beltara.Scope.Applications.DPOPower.InRushCurrentUserControl");
            this.Add(ConfigurationType.HiPowerFinder_PWMType, "Beltara.Scope.Applications.DPOPower.HiPowerFinderPWMTypeUserControl");
            this.Add(ConfigurationType.HiPowerFinder_OnOffLevel, "Beltara.Scope.Applications.DPOPower.HiPowerFinderOnOffLevelUserControl");
            this.Add(ConfigurationType.HiPowerFinder_EdgeSource, "Beltara.Scope.Applications.DPOPower.HiPowerFinderEdgeSourceUserControl");
            this.Add(ConfigurationType.STDIEC_ConfigurationType, "Beltara.Scope.Applications.DPOPower.StandardUserControl");
            this.Add(ConfigurationType.IProbeImpedance_ConfigurationType, "Beltara.Scope.Applications.DPOPower.IProbeImpedanceUserControl");
            this.Add(ConfigurationType.HarmonicTable_ConfigurationType, "Beltara.Scope.Applications.DPOPower.HarmonicTableUserControl");
            this.Add(ConfigurationType.Frequency_Options_ConfigurationType, "Beltara.Scope.Applications.DPOPower.FrequencyOptionsUserControl");
            this.Add(ConfigurationType.Frequency_EdgeType_ConfigurationType, "Beltara.Scope.Applications.DPOPower.FrequencyEdgeTypeUserControl");
            
            // From here on the values are short labels rather than type names, and several keys
            // share one label.
            this.Add(ConfigurationType.Power_Edge, "Edge");
            this.Add(ConfigurationType.Energy_Edge, "Edge");
            this.Add(ConfigurationType.InRush_Time_Edge, "Edge");
            this.Add(ConfigurationType.Power_Options, "Options");
            this.Add(ConfigurationType.Energy_Options, "Options");
            this.Add(ConfigurationType.InRush_Time_Options, "Options");
            this.Add(ConfigurationType.Input_Impedance_Type, "Type");
            this.Add(ConfigurationType.Input_Impedance_Config, "Config");
            this.Add(ConfigurationType.Measure_Impedance_Method, "Method");
            this.Add(ConfigurationType.Freq_Edge, "Edge");
            this.Add(ConfigurationType.Freq_Options, "Options");
            this.Add(ConfigurationType.Duty_Cycle_Edge, "Edge");
            this.Add(ConfigurationType.Duty_Cycle_Options, "Options");
            this.Add(ConfigurationType.InstaTrendPlotConfig_SourceType, "Signal Type");
            this.Add(ConfigurationType.CurveFitPlotConfig_SourceType, "Line Frequency");
        }

        /// <summary>
        /// Returns the mapped name when the key is present, otherwise the text "Config panel Name
        /// Not present". An ArgumentNullException from the lookup is caught and its message is
        /// appended to that text. For example, a key not added in Initialize gives the plain
        /// fallback string.
        /// </summary>
        public string GetConfigPanelName(ConfigurationType type)
        {
            string name = "Config panel Name Not present";
            try
            {
                if (this.ContainsKey(type))
                {
                    name = this[type];
                }
            }
            catch (System.ArgumentNullException e)
            {
                name = "Config panel Name Not present  --  " + e.Message;
            }
            return name;
        }
    }
}
