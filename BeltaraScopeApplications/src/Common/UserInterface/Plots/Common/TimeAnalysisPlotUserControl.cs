namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using Beltara.Scope.Applications.Common.Framework;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.PowerPlots;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Zalrotor.Components.Common.Plot;
    using MeasurementsUIApp.DisplayTypes;
    using MeasurementsUIApp.ParameterGrid;
    using BeltaraNumericControls.NumericControlTypes;
    using System.Collections.Concurrent;

    /// <summary>
    /// Summary description for TimeAnalysisPlotUserControl.
    /// </summary>
    public class TimeAnalysisPlotUserControl : BasePlotUserControl
    {
        #region Constructor/Destructor

        /// <summary>
        /// Default Constructor for Time Analysis Plot User Control
        /// </summary>
        public TimeAnalysisPlotUserControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Public Methods
        /// <summary>
        /// Constructor for Time Analysis Plot User Control
        /// </summary>
        /// <param name="plotDetailsconfig">Configuration parameter</param>
        public TimeAnalysisPlotUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            // Unlike the SWL panel, no cursor-position drop-down or marker-button handling is set
            // up here.
            Initialize(true, true, true, false);
            // The marker grid is 340 by 45 so that it fits the 80-pixel-high panel, which is 10
            // pixels shorter than the SWL panel.
            this.mMarkerValueDataGrid.Size = new Size(340, 45);
            this.Size = new Size(611, 80);
        }
        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created only in InitializeComponent, which the configuration
            // constructor never calls, so it is null on that path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
