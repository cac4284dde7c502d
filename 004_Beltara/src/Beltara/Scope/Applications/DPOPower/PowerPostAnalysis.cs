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
            PowerMeasurementManager.Instance.Worker.StartProcessing(new List<IMeasurement> { postAnalysisOnMeas }, SequenceMode.ReCalc);
        }

        protected override void UpdateCursors()
        {
            PowerMeasurementManager.Instance.Worker.StartProcessing(new List<IMeasurement> { postAnalysisOnMeas }, SequenceMode.ReCalc);
        }

        protected override void UpdateZoom()
        {
            PowerMeasurementManager.Instance.Worker.StartProcessing(new List<IMeasurement> { postAnalysisOnMeas }, SequenceMode.ReCalc);
        }

    }
}
