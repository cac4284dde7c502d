using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Worker;
using Beltara.Scope.Applications.Common;
using static Beltara.Scope.Applications.Common.Constants;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Post-analysis step for the power application; plot, cursor and zoom updates are left empty
    /// here, so only the base class behaviour runs.
    /// </summary>
    public class PowerPostAnalysis : BasePostAnalysis
    {
        public PowerPostAnalysis(DataStore dataStore) : base(dataStore) { }
        protected override void UpdatePlots()
        {
            
        }

        protected override void UpdateCursors()
        {
            
        }

        protected override void UpdateZoom()
        {
            
        }

    }
}
