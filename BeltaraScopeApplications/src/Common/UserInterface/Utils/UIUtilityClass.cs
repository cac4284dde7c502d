using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower;

namespace Beltara.Scope.Applications.Common.UserInterface.Utils
{
    /// <summary>
    /// Helpers shared by the application's panes.
    /// </summary>
    public static class UIUtilityClass
    {
        /// <summary>
        /// Returns the plot type that the selected measurement lists under the given plot display
        /// name (the caption of its plot button). An unknown name gives the default PlotType.
        /// </summary>
        /// <param name="plotName">Plot display name</param>
        /// <returns>PlotType</returns>
        public static PlotType GetPlotType(string plotName)
        {
            PlotType plotType = default(PlotType);
            IMeasurement measurement = PowerMeasurementManager.Instance.GetMeasurement();

            if (measurement != null && measurement.SuportedPlotTypes != null)
            {
                foreach (PlotTypeClass supportedPlot in measurement.SuportedPlotTypes)
                {
                    if (supportedPlot.DisplayName == plotName)
                    {
                        plotType = supportedPlot.PlotType;
                        break;
                    }
                }
            }

            return plotType;
        }
    }
}
