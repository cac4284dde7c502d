using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Worker;
using Beltara.Scope.Applications.Common;
using static Beltara.Scope.Applications.Common.Constants;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Post-analysis step for the power application; a plot, cursor or zoom update analyses the
    /// measurement again on the held acquisition, as Recalc does. The worker records the TOCs anew
    /// when it ends, so the base class's reset is not run after the update.
    /// </summary>
    public class PowerPostAnalysis : BasePostAnalysis
    {
        public PowerPostAnalysis(DataStore dataStore) : base(dataStore) { resetParams = null; }
        protected override void UpdatePlots()
        {
            AnalyseAgain();
        }

        protected override void UpdateCursors()
        {
            AnalyseAgain();
        }

        protected override void UpdateZoom()
        {
            AnalyseAgain();
        }

        /// <summary>Runs the measurement through the worker's Recalc path, on the held acquisition.</summary>
        private void AnalyseAgain()
        {
            PowerMeasurementManager.Instance.Worker.StartProcessing(new List<IMeasurement> { postAnalysisOnMeas }, SequenceMode.ReCalc);
        }

    }
}
