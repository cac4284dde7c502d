/*
 * Chooses and builds the detail panel shown below a plot: a switch maps the requested panel type
 * to a plot-details control built from the configuration, and unknown types fall back to
 * BasePlotUserControl. The chosen control is docked to the bottom and given the plot's
 * data-handling object before it is returned.
 */
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface.Plots;
using Beltara.Scope.Applications.Common.UserInterface.Plots.Common;

namespace Beltara.Scope.Applications.DPOPower.UIFactory
{
    public class BasePlotUICreator
    {
        #region Public Methods
        /// <summary>
        /// Static and without state: every call creates a new control, which the caller must place
        /// on a form and later dispose.
        /// </summary>
        public static UserControl GetPlotDetailsPanel(IPlotInfo plotInfo, IPlotDataHandling plotDataHandling, PlotDetailedPalnels panelType, IConfiguration config)
        {
            UserControl plotDetailsPanel = null;
            UserControl userCtrl;
            
            
                switch (panelType)
                {
                    case PlotDetailedPalnels.SOAOverlay:
                        userCtrl = new OverlayPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.SOAPlot:
                        userCtrl = new SOAPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.BarGraph:
                        userCtrl = new BarGraphPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.MagneticsPlot:
                        userCtrl = new MagneticPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.SpectralPlot:
                        userCtrl = new SpectralPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.ModulationPlot:
                        userCtrl = new ModulationPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.IvsIntVPlot:
                        userCtrl = new IvsIntVPlotDetailsUserControl(config);
                        break;
                    case PlotDetailedPalnels.TimeMeasPlot:
                        userCtrl = new TimeAnalysisPlotUserControl(config);
                        break;
                    case PlotDetailedPalnels.SwitchingLossPlot:
                        userCtrl = new SWLPlotDetailUserControl(config);
                        break;
                    // Any type not listed, including enum values added later, gets the generic
                    // BasePlotUserControl instead of null.
                    default:
                        userCtrl = new BasePlotUserControl(config);
                        break;
                }
                // Bottom docking makes the panel span its parent's width and sit at the parent's
                // lower edge.
                userCtrl.Dock = DockStyle.Bottom;

                (userCtrl as BasePlotUserControl).InitPlotDataHandling(plotDataHandling);
                plotDetailsPanel = userCtrl;
            return plotDetailsPanel;
        }


        #endregion


    }
}
