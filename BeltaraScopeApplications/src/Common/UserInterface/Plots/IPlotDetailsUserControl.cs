using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Components.Common.Plot;

namespace Beltara.Scope.Applications.Common.UserInterface.Plots
{
    /// <summary>
    /// Details panel shown under a plot in the plot form. The form hands it the measurement, the
    /// plot info and the plot that it belongs to.
    /// </summary>
    public interface IPlotDetailsUserControl
    {
        /// <summary>
        /// Connects the panel to its measurement, plot info and plot.
        /// </summary>
        void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot);
    }
}
