/*
 * A detail panel for a plot that reuses the base plot control with its first three feature flags
 * on, and fixes its own size and the size of its marker grid.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    public class ModulationPlotDetailsUserControl : BasePlotUserControl
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModulationPlotDetailsUserControl()
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDetailsconfig"></param>
        public ModulationPlotDetailsUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            // Only this panel in the folder turns on the first two flags. The marker grid is 340
            // by 45 inside a panel 80 high.
            Initialize(true, true, true, false);
            mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 45);
            this.Size = new System.Drawing.Size(611, 80);
        }
        #endregion
    }
}
