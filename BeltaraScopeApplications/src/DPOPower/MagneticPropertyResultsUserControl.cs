using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Class for the user control class of Magnetic properties.
    /// </summary>
    public partial class MagneticPropertyResultsUserControl : BaseResultsUserControl
    {
       #region constants
        /// <summary>
        /// Max height of the Analysis Table.  
        /// Set this parameter to 135 to display at least a minium of 3 rows and navigate to scroll if more 
        /// </summary>
        private const int MaxHeightOfTable = 135;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Magnetic properties.
        /// </summary>
        /// <param name="result"></param>
        public MagneticPropertyResultsUserControl(IMeasurementResult result) : base(result)
        {            
            // The measurement name and table are loaded only by this constructor; the
            // parameterless one just sets up the controls.
            InitializeComponent();
            Initialize();
            this.SetMeasmntName();
            this.SetMagneticPropertyTable();
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public MagneticPropertyResultsUserControl()
        {
            // This does not call the base constructor that takes a result, so no configuration is
            // read here.
            InitializeComponent();
            Initialize();
        }

        #endregion
        /// <summary>
        /// Sets the result page labels to default
        /// </summary>
        private void Initialize()
        {
            beltaraLabel1.Enabled = false;
            beltaraLabel1.Visible = false;
            m_label.Enabled = true;
            m_label.Visible = true;
            mMagneticPropertyTable.Enabled = true;
            mMagneticPropertyTable.Visible = true;
        }

        #region private methods
        /// <summary>
        /// Sets the magnetic properties configuration value to Label
        /// </summary>
        private void SetMeasmntName()
        {
            object propertyValue = GetConfiguration("MeasurementName");
            if (propertyValue != null)
            {
                // A null name keeps the designer text "Measurement Name".
                m_label.Text = propertyValue.ToString();
            }
        }

        /// <summary>
        /// Sets the magnetic propertytables configuration value to datagridview
        /// </summary>
        private void SetMagneticPropertyTable()
        {

            object propertyValue = GetConfiguration("MagneticPropertyTable");
            // A value that is not a DataTable, or a null one, leaves the grid with no data source
            // and an empty grid.
            mMagneticPropertyTable.DataSource = propertyValue as System.Data.DataTable;
            // The grid height follows the row count and is capped at 135, which shows at least
            // three rows before scrolling.
            AdjustHeightOfAnalysisTableBasedOnRowNumber(MaxHeightOfTable, mMagneticPropertyTable);
        }
        #endregion

        /// <summary>
        /// Handles property changes. 
        /// </summary>
        /// <param name="sender">sender objject</param>
        /// <param name="e">property change eventargs</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // The re-post keeps grid and label updates on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate()
                {
                    HandlePropertyChanged(sender, e);
                }));
                return;
            }
            // Every property change reloads both the name and the table, whichever property
            // actually changed.
            this.SetMeasmntName();
            this.SetMagneticPropertyTable();
        }
    }
}
