/*
 * Shows a ripple result panel: a bold name label and a read-only grid bound to a table taken from
 * base class configuration under "RippleTable". The constructor creates the controls, hides the
 * inherited label and fills name and table; property-change notifications repeat both fills on the
 * UI thread.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Zalrotor.Scope.UI.Framework;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Results User COntrol for Ripple
    /// </summary>
    public partial class RippleResultsUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "RippleResultsUserControl";

        //references
        protected IMeasurementResult mResult;

        private IScopeUtils scopeUtils = new ScopeUtilities();

        #region Constructor
        /// <summary>
        /// RippleResultsUserControl
        /// </summary>
        /// <param name="result"></param>
        public RippleResultsUserControl(IMeasurementResult result) : base(result)
        {
            // Controls must exist before Initialize sets the name label.
            InitializeComponent();
            Initialize();

            mResult = result;
            SetRippleTable();
        }
        #endregion // constructor

        #region private methods
        private void Initialize()
        {
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;

            SetMeasmntName();

            this.mRippleResultsTable.Enabled = true;
            this.mRippleResultsTable.Visible = true;
        }

        private void SetMeasmntName()
        {
            object measmntNameObject = GetConfiguration("MeasurementName");

            if (measmntNameObject != null)
            {
                this.MeasurementName.Text = measmntNameObject.ToString();
            }
        }


        private void SetRippleTable()
        {
            object rippleTableObject = GetConfiguration("RippleTable");
            // The as cast yields null for a non-DataTable object while the null check tests the
            // raw object, so such an object unbinds the grid; a null result leaves the current
            // source in place.
            System.Data.DataTable rippleTable = rippleTableObject as System.Data.DataTable;
            if (rippleTableObject != null)
            {
                this.mRippleResultsTable.DataSource = rippleTable;
            }
        }
        
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications from another thread are queued onto the UI thread with BeginInvoke,
            // and the method reruns there before touching any control.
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
                SetRippleTable();
                SetMeasmntName();
            }
        }


        #endregion // end of private methods
    }

}
