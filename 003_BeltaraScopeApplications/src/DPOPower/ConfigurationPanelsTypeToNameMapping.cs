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
			this.Add(ConfigurationType.LDCOptions, "LineRippleFreq");
			this.Add(ConfigurationType.LDCMethod, "Ripple Freq");
            this.Add(ConfigurationType.SEParameter, "Type");
            this.Add(ConfigurationType.SEOptions, "Edges");

            // Different types share titles such as "Options" or "Edges", so a title cannot be used
            // to find its type.
            this.Add(ConfigurationType.PKOptions, "Options");
            this.Add(ConfigurationType.CROptions, "Options");
            this.Add(ConfigurationType.AmplitudeOptions, "Options");

            this.Add(ConfigurationType.InAmpEdge, "Input");
            this.Add(ConfigurationType.OutAmpEdge, "Output");
            this.Add(ConfigurationType.FrequencyEdge, "Spectral Config");

            // SSSource maps to "Options" and SSOptions to "Source"; each title is returned for its
            // type exactly as listed here.
            this.Add(ConfigurationType.SSSource, "Options");
	        this.Add(ConfigurationType.SSOptions, "Source");

            this.Add(ConfigurationType.PCOptions1, "Physical Chars1");
            this.Add(ConfigurationType.PCOptions2, "Physical Chars2");
	        this.Add(ConfigurationType.TROptions, "Options");
            this.Add(ConfigurationType.TRParameter, "Type");
			this.Add(ConfigurationType.OnLevelOptions, "OnOffLevel");
			this.Add(ConfigurationType.OffLevelOptions, "OnOffLevel");
            this.Add(ConfigurationType.LineFreq,"Edges");
            this.Add(ConfigurationType.Standard, "Standard");
            this.Add(ConfigurationType.ProbeImpedance, "I-Probe Impedance");
            this.Add(ConfigurationType.Harmonics, "Harmonics Table");
            this.Add(ConfigurationType.SPOptions, "Options");
            this.Add(ConfigurationType.SPEdges, "Edges");
            this.Add(ConfigurationType.RDPOptions, "Edges");
            this.Add(ConfigurationType.RTOptions, "Edges");
            this.Add(ConfigurationType.HRTOptions, "Edges");
            this.Add(ConfigurationType.ImpulseResponse, "Options");
            this.Add(ConfigurationType.Load, "Options");
            this.Add(ConfigurationType.TPOptions, "Options");
            this.Add(ConfigurationType.LoadParam, "Type");
            this.Add(ConfigurationType.TPMask, "Options");
            this.Add(ConfigurationType.Mask, "Mask Editor");
            this.Add(ConfigurationType.ATMethod, "Method");
            this.Add(ConfigurationType.ATEdge, "Edge");
            this.Add(ConfigurationType.ATOptions, "Options");
            this.Add(ConfigurationType.VTEdge, "Edge");
            this.Add(ConfigurationType.VTOptions, "Options");
            this.Add(ConfigurationType.LPMethod, "Signal Type");
            this.Add(ConfigurationType.LineFrequency, "Line Frequency");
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
