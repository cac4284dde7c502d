/*
 * Shows a result panel with a name label, a mask status label and Plot and Overlay buttons. The
 * constructor only builds the controls; Initialize must then be given the measurement, which it
 * keeps for the buttons, and fills both labels from base class configuration. Property-change
 * notifications refresh the name every time and the mask status only for its own property, on the
 * UI thread. Each button hands the stored measurement to PowerMeasurementManager with its own plot
 * title.
 */
using System;
using System.ComponentModel;

using Zalrotor.Scope.UI.Framework;
using Zalrotor.Scope.UI.CommonControls;

using Beltara.Scope.Applications.Common.Interfaces;

using System.Windows.Forms;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Results User Control for SOA 
    /// </summary>
    public partial class SOAResultsUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "SOAResultsUserControl";

        /// <summary>
        /// Set only by Initialize; until then both button handlers pass null to ShowPlot.
        /// </summary>
        protected IMeasurement m_measurement;
        protected IMeasurementResult mResult;

        #region Constructor
        /// <summary>
        /// SOAResultsUserControl
        /// </summary>
        /// <param name="result"></param>
        public SOAResultsUserControl(IMeasurementResult result) : base(result)
        {
            this.mResult = result;
            InitializeComponent();
        }
        #endregion // constructor

        #region public methods
        /// <summary>
        /// Constructs the GUI
        /// </summary>
        /// <param name="measurement">IMeasurement object</param>
        public void Initialize(IMeasurement measurement)
        {
            this.m_measurement = measurement;
            SetMeasmntName();
            SetMaskStatus();
        }

        #endregion // end of public methods

        #region private methods
        private void SetMeasmntName()
        {
            object measmntNameObject = GetConfiguration("MeasurementName");

            if (measmntNameObject != null)
            {
                this.MeasurementName.Text = measmntNameObject.ToString();
            }
        }

        private void SetMaskStatus()
        {
            object maskResultObject = GetConfiguration("MaskStatusHintMessage");

            // A missing hint leaves the label's previous text, which starts empty from the
            // designer.
            if (maskResultObject != null)
            {
                this.maskStatusLabel.Text = maskResultObject.ToString();
            }
        }


        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate
                {
                    HandlePropertyChanged(sender, e);
                };
                this.BeginInvoke(method);

            }
            else
            {
                SetMeasmntName();

                // Other property names skip the mask lookup, so the hint text changes only when
                // its own notification arrives.
                if (e.PropertyName.Equals("MaskStatusHintMessage"))
                {
                    SetMaskStatus();
                }
            }
        }
        #endregion private methods

        #region UI control event handlers
        private void m_viewResultsBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // The as cast yields null when Instance is not a PowerMeasurementManager, and then the
            // click does nothing.
            PowerMeasurementManager pMgr = PowerMeasurementManager.Instance as PowerMeasurementManager;

            if (pMgr != null)
            {
                pMgr.ShowPlot(this.m_measurement, "SOA Graph");
            }
        }

        private void m_overlayBeltaraPushButton_Click(object sender, EventArgs e)
        {
            PowerMeasurementManager pMgr = PowerMeasurementManager.Instance as PowerMeasurementManager;

            if (pMgr != null)
            {
                // Differs from the Plot handler only in the title passed.
                pMgr.ShowPlot(this.m_measurement, "SOA Overlay");
            }
        }


        #endregion // end of UI control event handlers  

    }
}
