/*
 * Shows turn-on time results by binding a grid directly to the TurnOnTimeTable configuration value
 * and then sizing the grid and the control to fit the rows. The constructor and each property
 * change run the same fill-and-resize path, and property changes first move to the UI thread. The
 * measurement name label is refreshed from configuration.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class TurnOnTimeResultsUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "TurnOnTimeResultsUserControl";
        protected IMeasurementResult mResult;
        IScopeUtils scopeUtils = new ScopeUtilities();


        public TurnOnTimeResultsUserControl(IMeasurementResult result)
            : base(result)
        {
            InitializeComponent();
            Initialize();
            mResult = result;
            this.SetTurnOnTimeTable();
        }


        // Initializes the user control
        private void Initialize()
        {
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;
            this.SetMeasmntName();
            this.mTurnOnTimeResultsTable.Enabled = true;
            this.mTurnOnTimeResultsTable.Visible = true;
            
        }

        //set the measurement name
        private void SetMeasmntName()
        {
            object measName = GetConfiguration("MeasurementName");
            if (measName != null)
            {
                this.MeasurementName.Text = measName.ToString();
            }
        }

        private void SetTurnOnTimeTable()
        {
            object turnOnTimeData = GetConfiguration("TurnOnTimeTable");
            System.Data.DataTable turnOnTableSrc = turnOnTimeData as System.Data.DataTable;

            // When the value is null, the previous binding stays. When it is present but not a
            // DataTable, the as cast gives null and the binding is cleared.
            if (turnOnTimeData != null)
            {
                this.mTurnOnTimeResultsTable.DataSource = turnOnTableSrc;
            }
            AdjustHeightOfTableBasedOnRowNumber();

        }

        /// <summary>
        /// Adds every row's height to the header height. For example, a 23-pixel header and three
        /// 22-pixel rows give 89, so the grid height matches its content. The control is then made
        /// 100 pixels taller than the grid.
        /// </summary>
        private void AdjustHeightOfTableBasedOnRowNumber()
        {
            int tableHeight = mTurnOnTimeResultsTable.ColumnHeadersHeight;
            foreach (DataGridViewRow row in mTurnOnTimeResultsTable.Rows)
            {
                tableHeight += row.Height;
            }
            this.mTurnOnTimeResultsTable.Height = tableHeight;
            this.Height = mTurnOnTimeResultsTable.Height + 100;

        }


        /// <summary>
        /// Calls from other threads are reposted with BeginInvoke. On the UI thread the table is
        /// refilled and resized first, and the name is set after that.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    HandlePropertyChanged(sender, e);
                };
                this.BeginInvoke(del);
                return;
            }
            this.SetTurnOnTimeTable();
            //Set measurement name in measurement results
            this.SetMeasmntName();
        }

    }
}
