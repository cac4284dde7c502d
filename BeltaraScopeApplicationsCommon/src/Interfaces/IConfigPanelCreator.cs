using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Creates the Config and Results UI of an Application
    /// </summary>
    public interface IConfigPanelCreator : IDisposable
    {
        /// <summary>
        /// Removes the Config Controls from the List and removes the Config Panel from the Parent.
        /// </summary>
        /// <returns>True/False</returns>
        bool CleanUpPanel();

        /// <summary>
        /// Every argument is passed by ref. The implementation may replace the panel control, the
        /// control list and the host panel, so callers must use the updated references afterwards.
        /// </summary>
        UserControl RecreateConfigPanelUI(ref UserControl panelctrl, ref List<Control> PanelControls, ref Control ConfigPanel);

        /// <summary>
        /// Creates the Config Panel UI.
        /// </summary>
        /// <param name="configType">Configuration type</param>
        /// <param name="panelconfigdata">Measurement Configuration Data</param>
        /// <param name="panelctrl">Reference to the Panel Control</param>
        /// <param name="PanelControls">Reference to the List of Panel Controls</param>
        /// <param name="ConfigPanel">Reference to the Benchtop Config Panel</param>
        /// <returns>Config Panel - can be a simple panel or a TabControl</returns>
        UserControl CreateConfigpanelUI(ConfigurationType configType, IConfiguration panelconfigdata, ref UserControl panelctrl, ref List<Control> PanelControls, ref Control ConfigPanel);


        /// <summary>
        /// Takes no configuration data. The global panel must therefore be built from state the
        /// creator already holds.
        /// </summary>
        UserControl CreateGlobalConfigpanelUI();

        /// <summary>
        /// Creates the Results Panel UI.
        /// </summary>
        /// <param name="configType">Results Type</param>
        /// <param name="panelconfigdata">Measurement Results Data</param>
        /// <param name="panelctrl">Reference to the Panel Control</param>
        /// <param name="PanelControls">Reference to the List of Panel Controls</param>
        /// <param name="ConfigPanel">Reference to the Benchtop Config Panel</param>
        /// <returns></returns>
        UserControl CreateResultspanelUI(ResultsType configType, IMeasurementResult panelconfigdata, ref UserControl panelctrl, ref List<Control> PanelControls, ref Control ConfigPanel);
        /// <summary>
        /// Uses the same ref contract as CreateResultspanelUI. The panel control, the control list
        /// and the host panel passed in may be reassigned by the call.
        /// </summary>
        UserControl GetResultsPanel(ResultsType resultsType, IMeasurementResult MeasResultsData, ref UserControl MeasResUC, ref List<Control> listResultsPanelControls, ref Control mHandleResultsPanel);
    }
}
