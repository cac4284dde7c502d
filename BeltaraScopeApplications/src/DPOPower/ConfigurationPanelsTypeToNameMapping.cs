namespace Beltara.Scope.Applications.DPOPower
{
    using System.Collections.Generic;
    using Beltara.Scope.Applications.Common;

    /// <summary>
    /// The class maintains the mapping between the measurements to configuration panels
    /// </summary>
    public class ConfigurationPanelsTypeToNameMapping : Dictionary<ConfigurationType, string>
    {
        /// <summary>
        /// Property to get unique instance
        /// </summary>
        private static ConfigurationPanelsTypeToNameMapping uniqueInstance;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationPanelsTypeToNameMapping"/> class.
        /// </summary>
        private ConfigurationPanelsTypeToNameMapping()
        {
            // The mapping is filled once, in the private constructor, so every caller sees the
            // same complete table.
            this.Initialize();
        }

        /// <summary>
        /// Method to fetch the unique instance of configuration panel type to name mapping
        /// </summary>
        /// <returns>returns the instance of configuration panel type to name mapping</returns>
        public static ConfigurationPanelsTypeToNameMapping GetConfigurationPanelsTypeToNameMappingObject()
        {
            // Lazy creation with no lock; two threads calling this at once could each build an
            // instance.
            if (uniqueInstance == null)
            {
                uniqueInstance = new ConfigurationPanelsTypeToNameMapping();
            }

            return uniqueInstance;
        }

        /// <summary>
        /// Method to initialize all the mappings of measurement type to name mapping
        /// </summary>
        private void Initialize()
        {
            // Add throws on a duplicate key, so each ConfigurationType may appear only once in
            // this list.
            this.Add(ConfigurationType.Default, "Default");
            this.Add(ConfigurationType.Global, "Global");
			this.Add(ConfigurationType.LineRippleFreq, "LineRippleFreq");
			this.Add(ConfigurationType.SwitchingRippleFreq, "Ripple Freq");
            this.Add(ConfigurationType.Type, "Type");
            this.Add(ConfigurationType.Edges, "Edges");

            // Different types share titles such as "Options" or "Edges", so a title cannot be used
            // to find its type.
            this.Add(ConfigurationType.InductanceOptions, "Options");
            this.Add(ConfigurationType.DvDtOptions, "Options");
            this.Add(ConfigurationType.AmplitudeOptions, "Options");

            this.Add(ConfigurationType.Input, "Input");
            this.Add(ConfigurationType.Output, "Output");
            this.Add(ConfigurationType.SpectralAnalysisInput, "Spectral Config");

            // Each title is returned for its type exactly as listed here.
            this.Add(ConfigurationType.DiDtOptions, "Options");
	        this.Add(ConfigurationType.Source, "Source");

            this.Add(ConfigurationType.PhysicalChars1, "Physical Chars1");
            this.Add(ConfigurationType.PhysicalChars2, "Physical Chars2");
	        this.Add(ConfigurationType.MagneticPropertyOptions, "Options");
            this.Add(ConfigurationType.PWMType, "Type");
			this.Add(ConfigurationType.OnOffLevel, "OnOffLevel");
			this.Add(ConfigurationType.SWLOnOffLevel, "OnOffLevel");
            this.Add(ConfigurationType.TypeAndEdgeSource,"Edges");
            this.Add(ConfigurationType.Standard, "Standard");
            this.Add(ConfigurationType.IProbeImpedance, "I-Probe Impedance");
            this.Add(ConfigurationType.HarmonicsTable, "Harmonics Table");
            this.Add(ConfigurationType.SwitchingLossOptions, "Options");
            this.Add(ConfigurationType.FrequencyEdge, "Edges");
            this.Add(ConfigurationType.DutyCycleEdge, "Edges");
            this.Add(ConfigurationType.PeriodEdge, "Edges");
            this.Add(ConfigurationType.PulseWidthEdge, "Edges");
            this.Add(ConfigurationType.FrequencyOptions, "Options");
            this.Add(ConfigurationType.DutyCycleOptions, "Options");
            this.Add(ConfigurationType.PeriodOptions, "Options");
            this.Add(ConfigurationType.PwmDeviceUserProfile, "Type");
            this.Add(ConfigurationType.PulseWidthOptions, "Options");
            this.Add(ConfigurationType.MaskConfig, "Mask Editor");
            this.Add(ConfigurationType.RDSOnMethod, "Method");
            this.Add(ConfigurationType.SkewEdge, "Edge");
            this.Add(ConfigurationType.SkewOptions, "Options");
            this.Add(ConfigurationType.AmplitudeEdge, "Edge");
            this.Add(ConfigurationType.InRushCurrent, "Options");
            this.Add(ConfigurationType.SignalType, "Signal Type");
            this.Add(ConfigurationType.LineFrequencyConfig, "Line Frequency");
        }

        /// <summary>
        /// Gets configuration panel name to measurements mapping.
        /// </summary>
        /// <param name="type">
        /// The configuration type of measurement for which configuration panel name is needed to map.
        /// </param>
        /// <returns>returns panel name to be mapped from passed type.</returns>
        public string GetConfigPanelName(ConfigurationType type)
        {
            // An unmapped type returns this placeholder text rather than throwing, so callers
            // receive a string in every case.
            string retpkpanelName = "Config panel Name Not present";
            try
            {
                // The key is checked before the indexer is read, so a missing type never raises
                // KeyNotFoundException.
                if (this.ContainsKey(type))
                {
                    retpkpanelName = this[type];
                }
            }
            catch (System.ArgumentNullException excep)
            {
                // The exception message is added to the placeholder, so this result also does not
                // match any real panel title.
                retpkpanelName = "Config panel Name Not present  --  " + excep.Message;
            }

            return retpkpanelName;
        }   
    }
}
