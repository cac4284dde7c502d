/*
 * A detail panel for a plot that keeps the base plot control's behaviour, turns on one base
 * feature flag, and fixes its own size and the size of its marker value grid.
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
    public class IvsIntVPlotDetailsUserControl : BasePlotUserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public IvsIntVPlotDetailsUserControl() { }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plotDetailsconfig"></param>
        public IvsIntVPlotDetailsUserControl(IConfiguration plotDetailsconfig) : base(plotDetailsconfig)
        {
            // Of the four base flags, only the third is on here. Both other panels in this folder
            // also set it. The marker grid is 67 high inside a 92-high panel.
            Initialize(false, false, true, false);
            mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 67);
            this.Size = new System.Drawing.Size(611, 92);
        }
    }
}
