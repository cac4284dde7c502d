using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    /// <summary>
    /// Detail panel for the overlay plot, which holds the traces of several acquisitions at once.
    /// There is no single trace to step markers along, so only the base panel's Save Data button
    /// is shown.
    /// </summary>
    public class OverlayPlotDetailsUserControl : BasePlotUserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public OverlayPlotDetailsUserControl() { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDetailsconfig"></param>
        public OverlayPlotDetailsUserControl(IConfiguration plotDetailsconfig) : base(plotDetailsconfig)
        {
            Initialize(false, false, false, false);
            this.Size = new System.Drawing.Size(1000, 60);
        }
    }
}
