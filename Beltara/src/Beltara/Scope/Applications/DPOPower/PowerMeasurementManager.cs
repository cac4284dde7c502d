/*
 * Builds the one power measurement manager on the first use of Instance. One DataStore goes to
 * both the worker and the post-analysis, so both use the same waveforms. It registers the
 * framework and power error creators and passes every part to the base class's Initialize. Global
 * configuration requests are answered from the MeasurementGlobalConfiguration singleton.
 */
using System;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Help;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Reports;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// The power application's measurement manager: makes the parts and registers the framework
    /// and power error catalogues.
    /// </summary>
    public class PowerMeasurementManager : BaseMeasurementManager
    {
        private static readonly Lazy<PowerMeasurementManager> instance = new Lazy<PowerMeasurementManager>(() => new PowerMeasurementManager());
        private const int FRAMEWORK_ERROR_CODES = 30;
        private const int POWER_ERROR_CODES = 200;

        public static PowerMeasurementManager Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// False while messages must only be traced (remote or batch use).
        /// </summary>
        public bool ShowErrorPopUps { get; set; } = true;

        /// <summary>
        /// Tab last shown in the Hi-Power Finder results.
        /// </summary>
        public int CurrentTabIndexHPF { get; set; }

        private PowerMeasurementManager()
        {
            BaseErrorManager errors = new BaseErrorManager(this);
            errors.AddErrorBuilderClient(new FrameworkErrorCreator(FRAMEWORK_ERROR_CODES));
            errors.AddErrorBuilderClient(new PowerErrorCreator(POWER_ERROR_CODES));
            // This same store is passed to the post-analysis and the worker below.
            DataStore dataStore = new DataStore();
            PowerPostAnalysis postAnalysis = new PowerPostAnalysis(dataStore);
            MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // The report manager's argument creates the DPOPowerApplication singleton if it does
            // not exist yet.
            Initialize(new BaseMeasurementWorker(dataStore, postAnalysis), new BasePlotManager(),
                new BaseReportManager(DPOPowerApplication.Instance, this),
                new BaseProbeManager(globalConfig.DeskewStaticConfig.ProbeList),
                errors, new BaseHelpManager(), postAnalysis);
        }

        public override IConfiguration GetGlobalConfig()
        {
            return MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
        }

        public override void RestoreStaticProbestoCurrentState()
        {
            // Applies to the same deskew configuration whose probe list the probe manager
            // received.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.RestoreToCurrentValues();
        }
    }
}
