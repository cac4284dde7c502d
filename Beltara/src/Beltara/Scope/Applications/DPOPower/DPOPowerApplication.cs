using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// The application object that the scope loads: it names the application, starts its control window
    /// and answers the scope's About and Help requests.
    /// </summary>
    public class DPOPowerApplication : IAdvancedAnalysis
    {
        #region Private members

        private const string CLASS_NAME = "DPOPowerApplication";
        private static DPOPowerApplication instance;
        private ApplicationControlWindow controlWindow;

        #endregion

        #region Properties

        /// <summary>
        /// The one application object.
        /// </summary>
        public static DPOPowerApplication Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DPOPowerApplication();
                }
                return instance;
            }
        }

        /// <summary>
        /// Name of the application, shown in its title bar, the About dialog and the reports.
        /// </summary>
        public string Name
        {
            get { return DPOPWRConstants.ApplicationLongName; }
        }

        #endregion

        #region IAdvancedAnalysis

        /// <summary>
        /// Creates the control window (its panes and the measurement manager) and hands it to the scope.
        /// </summary>
        public Control Start()
        {
            DebugTracer.WriteDebug(CLASS_NAME, "Start", "ENTRY");
            if (controlWindow == null || controlWindow.IsDisposed)
            {
                controlWindow = new ApplicationControlWindow();
            }
            return controlWindow;
        }

        /// <summary>
        /// Closes the application as its close button does.
        /// </summary>
        public void Close()
        {
            if (controlWindow != null && !controlWindow.IsDisposed)
            {
                controlWindow.CloseApplication();
            }
        }

        /// <summary>
        /// Shows the About dialog.
        /// </summary>
        public bool ShowAbout()
        {
            return PowerMeasurementManager.Instance.ShowAboutDialog();
        }

        /// <summary>
        /// Shows the application's help.
        /// </summary>
        public bool ShowHelp()
        {
            return PowerMeasurementManager.Instance.ShowHelpFile();
        }

        #endregion
    }
}
