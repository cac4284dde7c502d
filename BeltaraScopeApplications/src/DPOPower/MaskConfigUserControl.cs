/*
 * Edits a list of mask points, each an X voltage and a Y current, kept in a MaskConfig
 * configuration object and shown through a DataTable bound to a grid. Most buttons change the
 * model through MaskConfig, and the table follows when HandlePropertyChanged receives the model's
 * property name and calls the matching grid helper and file-label update. Two value displays
 * supply the X and Y being entered; each stores an MPKModel in its Tag, and their ranges follow
 * the Linear/Log scale setting. Points can be written to and read back from .msk XML files, or
 * shown and edited in a preview dialog. The hasMaskBeenSaved flag records unsaved edits so that
 * changing the scale asks before it throws points away.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Framework.UI;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Framework;
using System.Collections.Generic;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.IO;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.UI.Constants;
using System.Drawing;
using System.Xml;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Holds no point data of its own beyond the grid's table. The model stays in maskConfig, and
    /// grid row N is expected to match model point N, which the update and clear handlers depend
    /// on.
    /// </summary>
    public class MaskConfigUserControl : BaseUserControl
    {
        #region Constants

        private const int MAXCOUNT = 4;

        /// <summary>
        /// Action keys passed to UpdateMaskFileLabel. They decide whether the label shows a plain
        /// file name, gets a "*" mark, or is hidden and cleared. They are compared with ==, so
        /// callers must pass these constants or equal strings.
        /// </summary>
        private const String ACTION_RECALL = "Recall";
        private const String ACTION_SAVE = "Save";
        private const String ACTION_CLEAR = "Clear";
        private const String ACTION_CLEARALL = "ClearAll";
        private const String ACTION_UPDATE = "Update";
        private const String ACTION_ADD = "Add";

        #endregion
        #region Variables

        /// <summary>
        /// Model behind the X display. InitalizeMaskXBeltaraDisplay replaces it and also stores it
        /// in the display's Tag. SetBeltaraDisplayValue and the add and update handlers reach it
        /// through the Tag, not this field.
        /// </summary>
        MPKModel m_maskXMPKModel;
		MPKModel m_maskYMPKModel;
        /// <summary>
        /// Set in the parameterized constructor to the same object as mMeasurementConfiguration.
        /// With the parameterless constructor it stays null, and every handler that reads it would
        /// throw.
        /// </summary>
        MaskConfig maskConfig;
        /// <summary>
        /// Starting folder for the save and recall dialogs. It is static, so after a successful
        /// recall the new folder applies to every instance of this control in the process, not just
        /// this one.
        /// </summary>
        static string maskFilesFolderPath = @"C:\Users\Public\Zalrotor\BeltaraApplications\Advanced Power Analysis\SOA Mask\";
        DataTable m_maskTable = new DataTable();
        // Check mask has been saved properly or not
        bool hasMaskBeenSaved=false;

        /// <summary>
        /// Designer component container. Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected BeltaraPushButton m_recallBeltaraPushButton;
        protected CheckBox m_enableMaskCheckBox;
        protected BeltaraPushButton m_previewBeltaraPushButton;
        protected BeltaraPushButton m_saveBeltaraPushButton;
        private DataGridView m_maskDataGridView;
        protected BeltaraPushButton m_clearAllBeltaraPushButton;
        protected BeltaraPushButton m_clearBeltaraPushButton;
        protected BeltaraPushButton m_addBeltaraPushButton;
        protected BeltaraPushButton m_updateBeltaraPushButton;
        private BeltaraButtonPad m_linearLogButtonPad;
        private BeltaraLabel m_maskBeltaraLabel;
        protected BeltaraDisplay m_maskXBeltaraDisplay;
        protected BeltaraDisplay m_maskYBeltaraDisplay;
        private BeltaraLine separatorLine;
        private BeltaraLabel m_maskMaskFileBeltaraLabel;

		#endregion

		#region Constructors

		/// <summary>
		/// Builds only the child controls. The table gets no columns, the displays get no models
		/// and maskConfig stays null, so none of the configuration-driven setup below runs.
		/// </summary>
		public MaskConfigUserControl()
        {
            InitializeComponent();
        }

        // <summary>
        // Parameterized construcotr
        // </summary>
        // <param name="confogiration"></param>
        public MaskConfigUserControl(Common.Interfaces.IConfiguration confogiration)
            : base(confogiration)
        {
            // Must run first, because every later step in this constructor works on the child
            // controls it creates.
            InitializeComponent();

            // Assigned before the first GetConfiguration call below, which reads scale and enable
            // settings from this configuration.
            mMeasurementConfiguration = confogiration;

            // Bind min, max and default values to MPKDisplay controls
            // mask table header name changed
            m_maskTable.Columns.Add("X (V)");
            m_maskTable.Columns.Add("Y (Amp)");
            // The configured scale name decides the display ranges. The first entry of
            // DPOPWRConstants.LinearLog allows negative values; any other value gets positive-only
            // ranges.
            string linearLogType = Convert.ToString(GetConfiguration("LinearLog"));
            if (linearLogType == DPOPWRConstants.LinearLog[0])
            {
                // First scale: X runs from -40000 to 40000 and Y from -5000 to 5000, both with a
                // coarse step of 0.001 and a starting value of 0. These limits match the first
                // branch of ValidateCoordinates.
                InitalizeMaskXBeltaraDisplay(-40000, 40000, 0.001, 0, "V");
                InitalizeMaskYBeltaraDisplay(-5000, 5000, 0.001, 0, "Ampere"); 
            }
            else
            {
                // Other scale: the lower bound is 0.000001 instead of a negative number and the
                // starting value is 1. These limits match the second branch of
                // ValidateCoordinates.
                InitalizeMaskXBeltaraDisplay(0.000001, 40000, 0.000001, 1, "V");
                InitalizeMaskYBeltaraDisplay(0.000001, 5000, 0.000001, 1, "Ampere");

            }         

            m_maskDataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
            // To prevent the Z order of the Headers which arises due to visual 
            // style usage in the DataViewGrid Header Alignment.
            m_maskDataGridView.EnableHeadersVisualStyles = false;
            m_maskDataGridView.ScrollBars = ScrollBars.Vertical;
            m_maskDataGridView.RowHeadersVisible = false;

            // With full-row selection, a click on any cell selects the whole row. The update,
            // clear and selection handlers all require CurrentRow.Selected to be true.
            m_maskDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Binding creates the grid columns from the table. Each new column passes through
            // DataGridView_OnColumnAdded, which turns sorting off so that grid order stays equal
            // to table and model order.
            m_maskDataGridView.DataSource = m_maskTable;

            // Default Column Width was creating problems hence setting the width manually
            m_maskDataGridView.Columns[0].Width = m_maskDataGridView.Width / 2;
            m_maskDataGridView.Columns[1].Width = m_maskDataGridView.Width / 2;

            // The cast throws InvalidCastException if the configuration is not a MaskConfig. It
            // has to come before UpdateMaskXYGrid, which reads maskConfig.
            maskConfig = (MaskConfig)mMeasurementConfiguration;

            // Sets the checkbox and the visibility of the controls from the stored setting, then
            // fills the table from the model, then checks the radio button for the stored scale.
            UpdateEnableMask();
            UpdateMaskXYGrid();
            RetainScaleButtonState();
            // HandleMaskConfigVisiblity may have just shown the file label. It is hidden again so
            // that it appears only after a save, a recall or a preview that restores a file name.
            m_maskMaskFileBeltaraLabel.Visible = false;
        }


        /// <summary>
        /// method to initalised the attributes for Mask X MPKModel
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="resolution"></param>
        /// <param name="defaultValue"></param>
        private void InitalizeMaskXBeltaraDisplay(double min, double max, double resolution, double defaultValue, string unit)
        {
            // A new model is created on every call, and the display's Tag is pointed at it, so the
            // old model is no longer used by this control.
            m_maskXMPKModel = new MPKModel();
            m_maskXMPKModel.CoarseResolution = resolution;
            m_maskXMPKModel.IsFineResolution = true;
            // The fine step is fixed at 0.000001 whatever coarse resolution is passed in.
            m_maskXMPKModel.FineResolution = 0.000001;
            m_maskXMPKModel.Units = "V"; 
            m_maskXMPKModel.Min = min;
            m_maskXMPKModel.Max = max;
            m_maskXMPKModel.Value = defaultValue;

            this.m_maskXBeltaraDisplay.Tag = m_maskXMPKModel;
            // The display shows the model's formatted value. Its limits are strings built by the
            // model with units attached, not raw numbers.
            this.m_maskXBeltaraDisplay.UICurrentStringValue = m_maskXMPKModel.Process();
            this.m_maskXBeltaraDisplay.MinValue = m_maskXMPKModel.ConstructMinMaxWithUnits(m_maskXMPKModel.Min);
            this.m_maskXBeltaraDisplay.MaxValue = m_maskXMPKModel.ConstructMinMaxWithUnits(m_maskXMPKModel.Max);
        }
        /// <summary>
        /// Changes only the lower limit of the X model and display. The maximum and the current
        /// value stay as they were, so the LinearLog branch of HandlePropertyChanged sets the value
        /// afterwards with SetBeltaraDisplayValue.
        /// </summary>
        private void ChangeMinValueOfMaskXBeltaraDisplay(double minValue,double defaultValue)
        {
            m_maskXMPKModel.Min = minValue;
            this.m_maskXBeltaraDisplay.MinValue = m_maskXMPKModel.ConstructMinMaxWithUnits(minValue);
        }
		/// <summary>
		/// method to initalised the attributes for Mask Y MPKModel
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="resolution"></param>
		/// <param name="defaultValue"></param>
		private void InitalizeMaskYBeltaraDisplay(double min, double max, double resolution, double defaultValue, string unit)
		{
			// Same setup as the X display, but for the Y display and its model. The new model also
			// becomes the Y display's Tag.
			m_maskYMPKModel = new MPKModel();
			m_maskYMPKModel.CoarseResolution = resolution;
			m_maskYMPKModel.IsFineResolution = true;
			m_maskYMPKModel.FineResolution = 0.000001;
			m_maskYMPKModel.Units = "Amp"; 
			m_maskYMPKModel.Min = min;
			m_maskYMPKModel.Max = max;
			m_maskYMPKModel.Value = defaultValue;

			this.m_maskYBeltaraDisplay.Tag = m_maskYMPKModel;
			this.m_maskYBeltaraDisplay.UICurrentStringValue = m_maskYMPKModel.Process();
			this.m_maskYBeltaraDisplay.MinValue = m_maskYMPKModel.ConstructMinMaxWithUnits(m_maskYMPKModel.Min);
			this.m_maskYBeltaraDisplay.MaxValue = m_maskYMPKModel.ConstructMinMaxWithUnits(m_maskYMPKModel.Max);
		}
        /// <summary>
        /// Changes only the Y lower limit. The maximum and the current value are left unchanged.
        /// </summary>
        private void ChangeMinValueOfMaskYBeltaraDisplay(double minValue, double defaultValue)
        {
            m_maskYMPKModel.Min = minValue;
            this.m_maskYBeltaraDisplay.MinValue = m_maskYMPKModel.ConstructMinMaxWithUnits(minValue);
        }
        /// <summary>
        /// this method changes the state of check
        /// box on Mask Config user control on configurtion object
        /// change
        /// </summary>
        private void UpdateEnableMask()
        {
            // Convert.ToBoolean returns false for a null object, so a missing EnableMask setting
            // leaves the mask editing controls hidden.
            bool isEnable = Convert.ToBoolean(GetConfiguration("EnableMask"));
            m_enableMaskCheckBox.Checked = isEnable;
            // Called from the constructor and from the EnableMask branch of HandlePropertyChanged.
            // Setting Checked here does not raise the checkbox Click event, so this cannot loop
            // back into enableMaskBeltaraCheckButton_Click.
            HandleMaskConfigVisiblity(isEnable);
        }

        /// <summary>
        /// This method updates the DataGrid if MaskXY coordinates are ADDED on configuration object
        /// </summary>
        private void UpdateMaskXYGrid()
        {
            // Rebuilds the table completely from the model. Afterwards row N holds point N, which
            // the update and remove paths rely on.
            IList<MaskXY> maskValues = maskConfig.MaskValues;
            m_maskTable.Rows.Clear();
            foreach (MaskXY maskXY in maskValues)
            {
                m_maskTable.Rows.Add(new Object[] { maskXY.MaskX, maskXY.MaskY });
            }
            m_maskDataGridView.DataSource = m_maskTable;
        }

        /// <summary>
        /// method to bind the MPK control for the Mask x and Y tekdisplay displays
        /// </summary>
        private void UpdateMPKControllerUpperWithBeltaraDisplay()
        {
            // Any exception here is only written to the trace, so a failed binding leaves the
            // displays unlinked without telling the user.
            try
			{
                // Obtains the shared controller through its static GetInstance call. The flags set
                // just below therefore apply to that shared instance.
                MPKController mpkController = MPKController.GetInstance();
                int maskxIndex = 0;
				int maskyIndex = 1;
                mpkController.BuddyAvailable = true;
                mpkController.KeyBoardNeeded = false;

				// The X display is owned at index 0 and the Y display at index 1. Each display's
				// buddy index points at the other display, so the two are cross-linked through the
				// same parameter ID.
				mpkController.AssignOwner(this.m_maskXBeltaraDisplay, maskxIndex);
				m_maskXBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
				m_maskXBeltaraDisplay.BuddyParamIndex = maskyIndex;

				mpkController.AssignOwner(this.m_maskYBeltaraDisplay, maskyIndex);
				m_maskYBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
				m_maskYBeltaraDisplay.BuddyParamIndex = maskxIndex;

            }
            catch (Exception ex)
			{
                Trace.WriteLine(ex.StackTrace);
			}
        }       
        #endregion

		#region Private Methods
        /// <summary>
        /// Method to get the min value of mask X and max value of mask Y
        /// </summary>
        /// <param name="minX"></param>
        /// <param name="maxY"></param>
        private void GetMinXMaxYCoordinate(ref double minX, ref double maxY)
        {
            // Both arguments act as starting values as well as results. With an empty list they
            // come back unchanged. Example: starting from minX 0 and maxY 0, the points (5, 2) and
            // (-3, 7) give minX -3 and maxY 7.
            IList<MaskXY> maskValues = maskConfig.MaskValues;
            for (int index = 0; index < maskValues.Count; index++)
            {
                double currentMaskX = maskValues[index].MaskX;
                double currentMaskY = maskValues[index].MaskY;
                if (minX > currentMaskX)
                {
                    minX = currentMaskX;
                }
                if (maxY < currentMaskY)
                {
                    maxY = currentMaskY;
                }
            }
        }

        /// <summary>
        /// Handle the visiblity of Mask config checkbox and all respective controls 
        /// according to ENABLE MASK CheckBox.
        /// </summary>
        /// <param name="visiblity"></param>
        private void HandleMaskConfigVisiblity(bool visiblity)
        {
            // The Enable checkbox and the "Mask" title label are not in this list, so they stay
            // visible and the user can always switch editing back on.
            m_recallBeltaraPushButton.Visible = visiblity;
            m_previewBeltaraPushButton.Visible = visiblity;
            m_saveBeltaraPushButton.Visible = visiblity;
            m_maskDataGridView.Visible = visiblity;
            m_clearAllBeltaraPushButton.Visible = visiblity;
            m_clearBeltaraPushButton.Visible = visiblity;
            m_addBeltaraPushButton.Visible = visiblity;
            m_maskXBeltaraDisplay.Visible = visiblity;
            m_maskYBeltaraDisplay.Visible = visiblity;
            m_updateBeltaraPushButton.Visible = visiblity;
            m_linearLogButtonPad.Visible = visiblity;
            m_maskMaskFileBeltaraLabel.Visible = visiblity;
            separatorLine.Visible = visiblity;
        }
        /// <summary>
        /// This method gets executed on configuration Change event AddMaskValue strings
        /// and adds the new MaskX , MaskY values to the DataGridView.
        /// </summary>
        private void AddMaskValueToGrid()
        {
            // A CurrentIndex outside the model's range does nothing, not even a refresh.
            if (maskConfig.CurrentIndex >= 0 && maskConfig.CurrentIndex < maskConfig.MaskValues.Count)
            {
                // With an empty table there is no last row to compare against, so the model point
                // is added directly.
                if (m_maskTable.Rows.Count > 0)
                {
                    // Table cells hold text, so the last row is converted back to doubles before
                    // the comparison below.
                    DataRow lastRow = m_maskTable.Rows[m_maskTable.Rows.Count - 1];
                    double lastIndexMaskX = Convert.ToDouble(lastRow.ItemArray[0]);
                    double lastIndexMaskY = Convert.ToDouble(lastRow.ItemArray[1]);
                    // The point is added when the grid has fewer rows than the model, or when it
                    // differs from the last grid row. This keeps a repeated notification for a
                    // point that is already at the end of the table from adding it twice, while a
                    // new model point equal to the last one still gets its own row.
                    if (m_maskTable.Rows.Count < maskConfig.MaskValues.Count ||
                        maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX != lastIndexMaskX ||
                        maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY != lastIndexMaskY)
                    {
					m_maskTable.Rows.Add(new Object[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX, 
                                                            maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY });
                }
                }
                else
                {
                    m_maskTable.Rows.Add(new Object[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX, 
                                                            maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY });
                }
                // Called after either add path so that the grid redraws the new row.
                m_maskDataGridView.Refresh();
            }
        }

        /// <summary>
        /// This method gets executed on configuration Change event UpdateMaskValue strings
        /// and updates the MaskX , MaskY values to the DataGridView according to the current index selected.
        /// </summary>
        private void UpdateGridMaskValue()
        {
            // CurrentIndex selects the model value, while the grid's CurrentRow selects the table
            // row that gets written. CurrentRow must not be null here, or the next line throws.
            if (maskConfig.CurrentIndex >= 0 && maskConfig.CurrentIndex < maskConfig.MaskValues.Count)
            {

                int currentRow = m_maskDataGridView.CurrentRow.Index;

                // First row of several: it has only a following neighbour, so the new value is
                // checked only against that row.
                if (currentRow == 0 && m_maskTable.Rows.Count > 1)
                {
                    DataRow afterRow = m_maskTable.Rows[currentRow + 1];
                    double nextIndexMaskX = Convert.ToDouble(afterRow.ItemArray[0]);
                    double nextIndexMaskY = Convert.ToDouble(afterRow.ItemArray[1]);

                    // Equal means both X and Y match the neighbour. Example: writing (2, 3) into
                    // row 0 when row 1 holds (2, 3) raises the notice. The notice does not block
                    // the write; the unconditional write after the branches still stores the value
                    // in the row.
                    if (maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX != nextIndexMaskX ||
                       maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY != nextIndexMaskY)
                    {
                        m_maskTable.Rows[m_maskDataGridView.CurrentRow.Index].ItemArray = new string[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX.ToString(), 
                                                                    maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY.ToString() };
                    }
                    else
                    {
						// To check the given coordinates are already there exist or not ?
                        ScopeUtility.Notifier(PowerResources.MaskValueCoordinatesAlreadyExist);
                    }

                }
                else if (currentRow == m_maskTable.Rows.Count - 1 && m_maskTable.Rows.Count>1)
                {
                    // Last row of several: it is checked only against the row before it.
                    DataRow beforeRow = m_maskTable.Rows[currentRow - 1];
                    double previousIndexMaskX = Convert.ToDouble(beforeRow.ItemArray[0]);
                    double previousIndexMaskY = Convert.ToDouble(beforeRow.ItemArray[1]);
                    
                    if (maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX != previousIndexMaskX ||
                        maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY != previousIndexMaskY)
                    {
                    m_maskTable.Rows[m_maskDataGridView.CurrentRow.Index].ItemArray = new string[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX.ToString(),
                                                                    maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY.ToString() };
                    }
                    else
                    {
						// To check the given coordinates are already there exist or not ?
                        ScopeUtility.Notifier(PowerResources.MaskValueCoordinatesAlreadyExist);
                    }
                }
                else if (currentRow < m_maskTable.Rows.Count - 1 && currentRow > 0)                  
                {
                    // Middle row: the new value must differ from both neighbours to skip the
                    // notice. Example: neighbours (1, 1) and (3, 3) with a new value of (3, 3)
                    // raise the notice.
                    DataRow beforeRow = m_maskTable.Rows[currentRow - 1];
                    DataRow afterRow = m_maskTable.Rows[currentRow + 1];

                    double previousIndexMaskX = Convert.ToDouble(beforeRow.ItemArray[0]);
                    double previousIndexMaskY = Convert.ToDouble(beforeRow.ItemArray[1]);
                    double nextIndexMaskX = Convert.ToDouble(afterRow.ItemArray[0]);
                    double nextIndexMaskY = Convert.ToDouble(afterRow.ItemArray[1]);
                    
                    if ((maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX != previousIndexMaskX ||
                        maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY != previousIndexMaskY) &&
                        (maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX != nextIndexMaskX ||
                        maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY != nextIndexMaskY))
                    {
                    m_maskTable.Rows[m_maskDataGridView.CurrentRow.Index].ItemArray = new string[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX.ToString(), 
                                                                maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY.ToString() };
                }
                else
                {
						// To check the given coordinates are already there exist or not ?
                    ScopeUtility.Notifier(PowerResources.MaskValueCoordinatesAlreadyExist);
                    }    
                }
                else
				{
                    // Reached when the table has at most one row, so there is no neighbour to
                    // compare with.
                    m_maskTable.Rows[m_maskDataGridView.CurrentRow.Index].ItemArray = new string[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX.ToString(), 
                                                                maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY.ToString() };
				}
                // The grid row always takes the value the model holds, so the two stay in step.
                m_maskTable.Rows[currentRow].ItemArray = new string[] { maskConfig.MaskValues[maskConfig.CurrentIndex].MaskX.ToString(),
                                                                maskConfig.MaskValues[maskConfig.CurrentIndex].MaskY.ToString() };
	

                // Redraws the grid after the row's ItemArray has been replaced.
                m_maskDataGridView.Refresh();
            }
        }
        
        /// <summary>
        /// Set value for input MPKmodel
        /// </summary>
        /// <param name="beltaraDisplay"></param>
        /// <param name="value"></param>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double value)
        {
            // A null display is ignored. The Tag must hold an MPKModel, otherwise mpkModel is null
            // and the next line throws.
            if (beltaraDisplay != null)
            {

                MPKModel mpkModel = beltaraDisplay.Tag as MPKModel;
                beltaraDisplay.UICurrentStringValue = mpkModel.ProcessValue(value);
            }
        }
        #endregion

		#region EVENTS

		private void addBeltaraPushButton_Click(object sender, EventArgs e)
        {
            if (m_maskXBeltaraDisplay.UICurrentStringValue != String.Empty && // do not call for Reset
                m_maskYBeltaraDisplay.UICurrentStringValue != String.Empty)
            {
                // This local variable hides the field, but it is the same configuration object
                // that the field was cast from.
                MaskConfig maskConfig = (MaskConfig)mMeasurementConfiguration;
                MPKModel mpkModelX = (MPKModel)m_maskXBeltaraDisplay.Tag;
                MPKModel mpkModelY = (MPKModel)m_maskYBeltaraDisplay.Tag;
                // Index -1 appends a new point. Add, recall and preview all append this way, while
                // update passes a row index. The table is not changed here; rows are added only by
                // the AddMaskValue and MaskValues branches of HandlePropertyChanged.
                maskConfig.SetMaskXYValues(-1, mpkModelX.Value, mpkModelY.Value);
                // Any edit marks the mask as unsaved, so the next scale change will ask before
                // clearing points.
                hasMaskBeenSaved = false;
            }
        }

        private void updateBeltaraPushButton_Click(object sender, EventArgs e)
        {
            if (m_maskDataGridView.CurrentRow != null &&
                m_maskDataGridView.CurrentRow.Selected &&
                m_maskXBeltaraDisplay.UICurrentStringValue != String.Empty && // do not call for Reset
                m_maskYBeltaraDisplay.UICurrentStringValue != String.Empty)
            {
                MPKModel mpkModelX = (MPKModel)m_maskXBeltaraDisplay.Tag;
                MPKModel mpkModelY = (MPKModel)m_maskYBeltaraDisplay.Tag;
                // The grid row index is used directly as the model index. This works only while
                // grid order equals model order, which the disabled sorting and the rebuild in
                // UpdateMaskXYGrid keep true.
                maskConfig.SetMaskXYValues(m_maskDataGridView.CurrentRow.Index, mpkModelX.Value, mpkModelY.Value);
                hasMaskBeenSaved = false;
            }
        }

        /// <summary>
        /// This mehtod is when the user clicks on Save push button, it which opens up the 
        /// file system to save the .msk file to required path its status is tracked by HasMaskBeenSaved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // With no rows nothing happens and the saved flag is left as it was.
            if (m_maskTable.Rows.Count > 0)
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = "Mask files (*.msk)|*.msk";
                fileDialog.InitialDirectory = maskFilesFolderPath;
                fileDialog.Title = "Select a Mask file";

                // Cancelling the dialog marks the mask as unsaved, even if it was saved before.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The second argument false makes the writer replace any existing file instead
                    // of adding to it.
                    using (TextWriter writer = new StreamWriter(fileDialog.FileName, false))
                    {
                        String linearLogType = Convert.ToString(GetConfiguration("LinearLog"));
                        // The file is written by hand as XML. The Type attribute holds the scale
                        // name that recallBeltaraPushButton_Click compares with the current scale,
                        // and each row becomes one Mask element with MaskX and MaskY text.
                        writer.WriteLine("<MaskValues Type=\"" + linearLogType + "\">");
                        for (int rowIndex = 0; rowIndex < m_maskTable.Rows.Count; rowIndex++)
                        {
                            DataRow row = m_maskTable.Rows[rowIndex];
                            writer.WriteLine(" <Mask>");
                            writer.WriteLine("  <MaskX>" + row.ItemArray[0] + "</MaskX>");
                            writer.WriteLine("  <MaskY>" + row.ItemArray[1] + "</MaskY>");
                            writer.WriteLine(" </Mask>");
                        }
                        writer.WriteLine("</MaskValues>");
                        // Stores the chosen path as the mask file, then shows its name on the
                        // label without the "*" mark.
                        SetConfiguration("MaskFile", fileDialog.FileName);
                        UpdateMaskFileLabel(fileDialog.FileName,ACTION_SAVE);
                    }
                    hasMaskBeenSaved = true;
                }
                else
                {
                    hasMaskBeenSaved = false;
                }
            }
        }
        /// <summary>
        /// If click on RECALL PUSH BUTTON open file explorer with maskFilesFolderPath shows .msk file  are there or not
        /// .msk files with valid input is Recalled else Notifier shows the respective  error message 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void recallBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // Every failure inside ends in one of the catch blocks below, so a bad file never
            // escapes this handler.
            try
            {

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Mask files (*.msk)|*.msk";
                openFileDialog.InitialDirectory = maskFilesFolderPath;
                openFileDialog.Title = "Select a Mask file";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(openFileDialog.FileName))
                    {
                        XmlDocument xmlFile = new XmlDocument();
                        // With no resolver, external DTDs and entities named in the file are not
                        // fetched while it loads.
                        xmlFile.XmlResolver = null;
                        xmlFile.Load(openFileDialog.FileName);

                        // The root must be a single MaskValues element, and it needs at least one
                        // Mask child. A root without a Type attribute throws
                        // NullReferenceException on the attribute read below, which becomes the
                        // invalid-file notice.
                        XmlNodeList maskValues = xmlFile.SelectNodes("/MaskValues");
                        XmlNodeList maskCoordiantes = xmlFile.SelectNodes("/MaskValues/Mask");
                        if (maskValues.Count == 1 && maskCoordiantes.Count > 0)
                        {
                            // file mask data - X and Y coordinates of the .msk file.
                            DataTable fileMaskData = new DataTable();

                            // scaleType - mask file type Linear or Log 
                            string scaleType = maskValues[0].Attributes["Type"].Value;

                            // currentScale - user's selected preference case-Linear and Log.
                            string currentScale = Convert.ToString(GetConfiguration("LinearLog"));
                            
                            // Validating whether the selected file is in LOG/LINEAR scale.
                            if (!String.IsNullOrEmpty(scaleType))
                            {
                                // Checking the scale type of the file and user preference of scale.
                                if (currentScale == scaleType)
                                {
                                    // The file's scale matches the current setting, so its points
                                    // are checked against that scale's range and loaded without
                                    // asking.
                                    fileMaskData = RecallCoordinates(maskCoordiantes, scaleType);

                                    // A null table means at least one pair was empty or out of
                                    // range. In that case the model, file path and saved flag are
                                    // all left as they were.
                                    if (fileMaskData != null && fileMaskData.Rows.Count > 0)
                                    {
                                        SetCoordinatesToModel(fileMaskData);
                                        //Setting the mask file path.
                                        maskFilesFolderPath = Path.GetDirectoryName(openFileDialog.FileName);
                                        SetConfiguration("MaskFile", openFileDialog.FileName);
                                        UpdateMaskFileLabel(openFileDialog.FileName,ACTION_RECALL);
                                        // A recall that loads points counts as saved, so changing
                                        // the scale afterwards does not ask the user before clearing.
                                        hasMaskBeenSaved = true;
                                    }
                                }
                                else if (scaleType == DPOPWRConstants.LinearLog[0] || scaleType == DPOPWRConstants.LinearLog[1])
                                {
                                    // If current selected scale differs from the scale type of the .msk file.
                                    ErrorDialogResult diagResult = ScopeUtility.NonTimedNotifier(PowerResources.ShowScaleConfirmationPopup);
                                    if (diagResult == ErrorDialogResult.Yes)
                                    {
                                        // The scale switches before the points load. If the change
                                        // comes back through the LinearLog branch of
                                        // HandlePropertyChanged, that branch clears the model, so
                                        // loading first would lose the recalled points.
                                        SetConfiguration("LinearLog", scaleType);
                                        fileMaskData = RecallCoordinates(maskCoordiantes, scaleType);

                                        if (fileMaskData != null && fileMaskData.Rows.Count > 0)
                                        {
                                            SetCoordinatesToModel(fileMaskData);
                                            //Setting the mask file path.
                                            maskFilesFolderPath = Path.GetDirectoryName(openFileDialog.FileName);
                                            SetConfiguration("MaskFile", openFileDialog.FileName);
                                            UpdateMaskFileLabel(openFileDialog.FileName,ACTION_RECALL);
                                            hasMaskBeenSaved = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // The Type attribute names neither known scale, so the file is
                                    // rejected.
                                    ScopeUtility.Notifier(PowerResources.InvalidMSKFile);
                                }
                            }
                            else
                            {
                                // If mask file does not have SCALE TYPE as attribute.
                                ScopeUtility.Notifier(PowerResources.InvalidMSKFile);
                            }
                        }
                        else if (maskValues.Count != 1)
                        {
                            // If mask file does not have/has multiple Mask file definations.
                            ScopeUtility.Notifier(PowerResources.InvalidMSKFile);
                        }
                        else if (maskCoordiantes.Count == 0)
                        {
                            // If mask file does not have mask co-ordinates.
                            ScopeUtility.Notifier(PowerResources.InvalidMSKFileCoordinates);
                        }
                    }
                    else
                    {
                        // If selected file is not present at the source.
                        ScopeUtility.Notifier(PowerResources.InvalidMSKFilePathError);
                    }
                }
            }
            catch (XmlException xmlE)
            {
                // Malformed XML gets the same invalid-file notice as the structural checks above.
                ScopeUtility.Notifier(PowerResources.InvalidMSKFile);
                Trace.WriteLine(xmlE.StackTrace);
            }
            catch (NullReferenceException nullRef)
            {
                // Raised by a missing Type attribute or a Mask element without a MaskX or MaskY
                // child. It is reported to the user as an invalid file.
                ScopeUtility.Notifier(PowerResources.InvalidMSKFile);
                Trace.WriteLine(nullRef.StackTrace);
            }
            catch (Exception ex)
            {
                // Any other failure, such as an unreadable file, is only traced and the user sees
                // no message.
                Trace.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// This method iterates through the xml collection to check to check whether valid MSK file is present
        /// and checks mask coordinates are valid or not and stores it in a datatable
        /// </summary>
        /// <param name="maskCoordiantes"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private DataTable RecallCoordinates(XmlNodeList maskCoordiantes, string type)
        {
            // File mask data - X and Y coordinates of the .msk file.
            DataTable fileMaskData = new DataTable();
            // Both columns are string columns, and the coordinate text from the file is stored
            // unchanged.
            fileMaskData.Columns.Add("MaskX");
            fileMaskData.Columns.Add("MaskY");
            string xcordinate;
            string ycordinate;
            bool isValidCoordinates;

            foreach (XmlNode xmlNode in maskCoordiantes)
            {
                // Indexing by child name returns null when the element is missing, so reading
                // InnerText then throws NullReferenceException into the recall handler.
                xcordinate = xmlNode["MaskX"].InnerText;
                ycordinate = xmlNode["MaskY"].InnerText;

                // An empty MaskX or MaskY makes the whole result null, without showing a notice
                // here.
                if (!String.IsNullOrEmpty(xcordinate) && !String.IsNullOrEmpty(ycordinate))
                {
                    isValidCoordinates = ValidateCoordinates(xcordinate, ycordinate, type);
                    if (isValidCoordinates)
                    {
                        fileMaskData.Rows.Add(new Object[] {xcordinate.ToString(), 
                                                                    ycordinate.ToString() });
                    }
                    else
                    {
                        ScopeUtility.Notifier(PowerResources.InvalidCoordinatesError);
                        // Any out-of-range pair discards the whole result. If a later pair is
                        // valid, its Rows.Add on the null table throws NullReferenceException,
                        // which recallBeltaraPushButton_Click reports as an invalid file.
                        fileMaskData = null;
                    }
                }
                else
                {
                    fileMaskData = null;
                }
            }
            return fileMaskData;
        }
        private void SetCoordinatesToModel(DataTable fileMaskData)
        {
            // Clears the old model before appending, so the recalled file replaces the current
            // points rather than extending them.
            maskConfig.Clear();
            for (int processedCount = 0; processedCount < fileMaskData.Rows.Count; processedCount++)
            {
                // Each row is parsed back to doubles and appended with index -1, in file order.
                maskConfig.SetMaskXYValues(-1, Convert.ToDouble(fileMaskData.Rows[processedCount].ItemArray[0]),
                    Convert.ToDouble(fileMaskData.Rows[processedCount].ItemArray[1]));
            }
            m_maskDataGridView.Refresh();
        }
        /// <summary>
        /// Validates mask file coordinates-
        /// 1. Check the type is Log or Linear.
        /// 2. Check the coordinates are between the specified range or not.
        /// </summary>
        /// <param name="xcordinate"></param>
        /// <param name="ycordinate"></param>
        /// <param name="scaleType"></param>
        /// <returns></returns>
        private bool ValidateCoordinates(string xcordinate, string ycordinate, string scaleType)
        {

            // Both strings must parse as doubles. Double.TryParse without a format provider uses
            // the current culture.
            bool isValid = true;
            double maskX;
            double maskY;
            bool isX = Double.TryParse(xcordinate, out maskX);

            if (isX)
            {
                // isX is reused for the Y parse, so from here on it means that both values parsed.
                isX = Double.TryParse(ycordinate, out maskY);
                if (isX)
                {
                    // First scale: limits are inclusive, X from -40000 to 40000 and Y from -5000
                    // to 5000. Example: (-100, 20) passes, while (0, 6000) fails on Y.
                    if (scaleType.Equals(DPOPWRConstants.LinearLog[0]))
                    {
                        if (maskX > 40000 || maskX < -40000 || maskY > 5000 || maskY < -5000)
                        {
                            isValid = false;
                        }

                    }
                    else if (scaleType.Equals(DPOPWRConstants.LinearLog[1]))
                    {
                        // Second scale: values must be at least 0.000001, so zero and negative
                        // values fail. Example: (10, 0) fails; (10, 0.5) passes. A scale name
                        // matching neither branch is checked only for parsing.
                        if (maskX > 40000 || maskX < 0.000001 || maskY > 5000 || maskY < 0.000001)
                        {
                            isValid = false;
                        }
                    }
                }
            }
            if (!isX)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method gets executed on clikcing of ClearBeltaraPushButton going to clear the mask file from the DataViewGrid.
        /// Method checks whether current selected row is greator than 0 , if not nothing happens
        /// and does not throw any exceptions , if comes inside the block , ClearMaskValue called in the app model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a row is current and selected.
            if (m_maskDataGridView.CurrentRow != null && m_maskDataGridView.CurrentRow.Selected)
            {
                int index = m_maskDataGridView.CurrentRow.Index;
                if (index < m_maskTable.Rows.Count)
                {
                    // Only the model is changed here. The row itself leaves the table through the
                    // RemoveMaskValue branch of HandlePropertyChanged.
                    maskConfig.RemoveMaskValue(index);
                }
                m_maskDataGridView.Refresh();
                hasMaskBeenSaved = false;
            }
        }

        /// <summary>
        /// This method clears all the mask values which resides in the MaskTable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clearAllBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // Clears the model only; the table empties through the ClearMaskValues branch of
            // HandlePropertyChanged, which also clears the file label.
            maskConfig.Clear();
            hasMaskBeenSaved = false;
        }

        /// <summary>
        /// This method gets executed on DPO mask configuration EnableMaskCheckBox getting clicked
        /// and accordingly some opertions are getting executed and enables the disables the respective widgets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enableMaskBeltaraCheckButton_Click(object sender, EventArgs e)
        {
            // Click fires only for user clicks, not when UpdateEnableMask sets Checked, so the
            // setting written below always comes from the user.
            bool showMaskConfigSetting = m_enableMaskCheckBox.Checked;
            HandleMaskConfigVisiblity(showMaskConfigSetting);
            SetConfiguration("EnableMask", showMaskConfigSetting);
        }

        /// <summary>
        /// updateMPKBinding is used to bind the MPK control with the beltara displays whenever the display is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // Called on every mouse-down on either display. It rebinds both displays to the shared
            // controller each time.
            UpdateMPKControllerUpperWithBeltaraDisplay();    
        }

        /// <summary>
        /// This method gets executed on ENABLING Preview push button and 
        /// shows the Mask graph present on MaskPreviewOCW based on the values gathered from MaskDataGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewBeltaraPushButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview works from the table as shown, not from the model, converting each
                // text cell back to a double.
                IList<MaskXY> maskXY = new List<MaskXY>();
                for (int index = 0; index < m_maskTable.Rows.Count; ++index)
                {
                    DataRow row = m_maskTable.Rows[index];
                    double raWValue = Convert.ToDouble(row.ItemArray[0]);
                    double rbWValue = Convert.ToDouble(row.ItemArray[1]);
                    MaskXY temp = new MaskXY(raWValue, rbWValue);
                    maskXY.Add(temp);
                }

                List<double> tempX = new List<double>();
                List<double> tempY = new List<double>();
                if (maskXY.Count >= 2)
                {
                    IsMaskValid(maskXY);
                }
                for (int i = 0; i < maskXY.Count; i++)
                {
                    tempX.Add(maskXY[i].MaskX);
                    tempY.Add(maskXY[i].MaskY);
                }
                List<IDataCoordinate> dataPoints = new List<IDataCoordinate>();
                for (int index = 0; index < maskXY.Count; ++index)
                {
                    // Each point becomes a plot coordinate with a third value of 0.
                    IDataCoordinate coordinate = new DataCoordinate(tempX[index], tempY[index], 0);
                    dataPoints.Add(coordinate);
                }
                String linearLogType = Convert.ToString(GetConfiguration("LinearLog"));
                MaskPreviewOCW maskprev = new MaskPreviewOCW(dataPoints.ToArray(), linearLogType);
                // Read before the dialog opens, because clearing the model below can empty the
                // MaskFile setting through the clear-all label handling. The saved path is then
                // written back afterwards.
                String maskFile = Convert.ToString(GetConfiguration("MaskFile"));
                if (maskprev.validMask)
                {
                    // The dialog is modal, so the lines after this one run only once it closes.
                    maskprev.ShowDialog();
                    linearLogType = maskprev.LinearLogState;
                    // The scale chosen in the dialog is written back even if it is unchanged. A
                    // changed value may trigger the clearing in the LinearLog branch before any
                    // edited points are loaded below.
                    SetConfiguration("LinearLog", linearLogType);
                    DataTable tabletemp = new DataTable();
                    if (maskprev.IsMaskEdited == true)
                    {
                        tabletemp = maskprev.MaskTable;
                        maskConfig.Clear();
                        // A null table returns with the model already cleared. The file label
                        // restore, grid refresh and dialog disposal below are skipped in that
                        // case.
                        if (tabletemp == null)
                        {
                            return;
                        }
                        for (int index = 0; index < tabletemp.Rows.Count; ++index)
                        {
                            DataRow row = tabletemp.Rows[index];
                            double raWValue = Convert.ToDouble(row.ItemArray[0]);
                            double rbWValue = Convert.ToDouble(row.ItemArray[1]);
                            // Edited points are appended in the dialog's table order, with index
                            // -1.
                            maskConfig.SetMaskXYValues(-1, raWValue, rbWValue);
                        }
                    }
                }
                else
                {
                    //Invalid Mask
                    ScopeUtility.Notifier(PowerResources.ShowScaleConfirmationPopup);
                }
                // Restores the earlier file name. The recall action makes the label visible with
                // the name, and the add action then appends "*". Example: "a.msk" shows as "Mask
                // File: a.msk*", even when nothing was edited.
                if (!string.IsNullOrEmpty(maskFile))
                {
                    SetConfiguration("MaskFile", maskFile);
                    UpdateMaskFileLabel(maskFile, ACTION_RECALL);
                    UpdateMaskFileLabel(maskFile, ACTION_ADD);
                }
                m_maskDataGridView.Refresh();
                // The dialog is disposed here only on the paths that reach this point.
                if (maskprev != null && !maskprev.IsDisposed)
                {
                    maskprev.Dispose();
                    maskprev = null;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// method to check mask triangle is close triangle or not
        /// </summary>
        /// <param name="maskXY"></param>
        /// <returns></returns>
        private bool IsMaskValid(IList<MaskXY> maskXY)
        {
            // Computes the slope between each pair of consecutive points and treats the mask as
            // valid only if every absolute slope equals the first one. Example: (0,0), (1,2),
            // (2,0) gives slopes 2 and -2, so it is valid; (0,0), (1,1), (3,2) gives 1 and 0.5, so
            // it is not.
            bool isMaskvalid = true;
            MaskXY currentMaskXY = maskXY[0];
            // Needs at least two points, otherwise this index throws; the preview caller checks
            // the count first.
            MaskXY nextMaskXY = maskXY[1];
            double deltaWX;
            int index = 1;
            IList<double> psubtract = new List<double>();
            while (index < maskXY.Count)
            {
                nextMaskXY = maskXY[index];
                // Two points with equal X divide by zero, giving an infinity or NaN. A NaN never
                // compares equal, even to itself, so it makes the result false.
                deltaWX = (nextMaskXY.MaskY - currentMaskXY.MaskY) / (nextMaskXY.MaskX - currentMaskXY.MaskX);
                index++;
                currentMaskXY = nextMaskXY;
                psubtract.Add(deltaWX);
            }
            for (int index2 = 0; index2 < psubtract.Count; index2++)
            {
                if (Math.Abs(psubtract[0]) != Math.Abs(psubtract[index2]))
                {
                    isMaskvalid = false;
                    break;
                }
            }
            return isMaskvalid; 
        }
        #endregion

		
       
        /// <summary>
        /// Handel the notification event for the specific UI
        /// </summary>
        /// <param name="p_eResult"></param>
        /// <param name="p_eDialogType"></param>
        /// <param name="p_strErrorName"></param>
        private void HandleConfirmer(ErrorDialogResult p_eResult,
                                        ErrorDialogType p_eDialogType,
                                        string p_strErrorName)
        {
        }
        #region PropertyHandler

        private delegate void ApplyGlobalConfigsDelegate(bool isSeqCall);
        /// <summary>
        /// handle the property changed event of the configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender,
                                        System.ComponentModel.PropertyChangedEventArgs e)
        {
            // bProcessEvents is cleared for the whole dispatch and set again only at the end. The
            // base handler runs first.
            bProcessEvents = false;
            base.HandlePropertyChanged(sender, e);

            // The property names are the model's change notifications. Each grid update runs
            // before its label update, because the label code reads the grid's row count.
            switch (e.PropertyName)
            {
                case "EnableMask":
                    UpdateEnableMask();
                    break;
                case "MaskValues":
                    UpdateMaskXYGrid();
                    break;
                case "AddMaskValue":
                    AddMaskValueToGrid();
                    // For an added point, the label gets a "*" mark only if it is currently
                    // visible, meaning a file is in use.
                    String maskFile = Convert.ToString(GetConfiguration("MaskFile"));
                    UpdateMaskFileLabel(maskFile, ACTION_ADD);
                    break;
                case "UpdateMaskValue":
                    UpdateGridMaskValue();
                    String updateMaskFile = Convert.ToString(GetConfiguration("MaskFile"));
                    UpdateMaskFileLabel(updateMaskFile, ACTION_UPDATE);
                    break;
                case "RemoveMaskValue":
                    // Removes the row first, so that the clear action below sees the reduced row
                    // count when deciding whether to forget the file.
                    RemoveMaskValueFromGrid();
                    String rmMaskFile = Convert.ToString(GetConfiguration("MaskFile"));
                    UpdateMaskFileLabel(rmMaskFile, ACTION_CLEAR);
                    break;
                case "ClearMaskValues":
                    ClearMaskValuesFromGrid();
                    String clearmaskFile = Convert.ToString(GetConfiguration("MaskFile"));
                    UpdateMaskFileLabel(clearmaskFile, ACTION_CLEARALL);
                    break;
                case "LinearLog":
                    RetainScaleButtonState();
                    // Any scale change empties the model, because points valid on one scale may
                    // fall outside the other scale's range.
                    maskConfig.Clear();
                    String linearLogType = Convert.ToString(GetConfiguration("LinearLog"));
                    if (linearLogType == DPOPWRConstants.LinearLog[0])
                    {

                        // First scale: the lower limits go back to -40000 and -5000 and both
                        // displays show 0. The maximum limits are left unchanged.
                        ChangeMinValueOfMaskXBeltaraDisplay(-40000, 0);
                        SetBeltaraDisplayValue(m_maskXBeltaraDisplay, 0);

                        ChangeMinValueOfMaskYBeltaraDisplay(-5000, 0);
                        SetBeltaraDisplayValue(m_maskYBeltaraDisplay, 0);
                    }
                    else
                    {
                        // Other scale: the lower limits become 0.000001 and both displays show 1.
                        ChangeMinValueOfMaskXBeltaraDisplay(0.000001, 1);
                        SetBeltaraDisplayValue(m_maskXBeltaraDisplay, 1);

                        ChangeMinValueOfMaskYBeltaraDisplay(0.000001, 1);
                        SetBeltaraDisplayValue(m_maskYBeltaraDisplay, 1);

                    }
                    break;
            }

            bProcessEvents = true;
        }
        /// <summary>
        /// Update where in the configuration has not changed but the something else like the locale has changed
        /// then configuration value are applied to the widegts using these methods
        /// </summary>
        private void RetainScaleButtonState()
        {
            // Checks the radio button whose text equals the stored scale name. The cast throws if
            // the setting is not a string. A null setting matches no button, so nothing is checked
            // here.
            foreach (Control control in m_linearLogButtonPad.Controls)
            {
                if (control is BeltaraRadioButton)
                {
                    BeltaraRadioButton currentChoice = (BeltaraRadioButton)control;
                    String enumValue = (String)GetConfiguration("LinearLog");
                    if (currentChoice.ButtonText.Equals(enumValue))
                    {
                        // Other buttons are not unchecked in this method. It is also used to put
                        // the selection back after the user refuses a scale change.
                        currentChoice.Checked = true;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Method to clear the Mask Coordinates from the Mask Table
        /// </summary>
          private void ClearMaskValuesFromGrid()
        {
            // DataTable.Clear removes all rows but keeps the two columns for later additions.
            m_maskTable.Clear();
            m_maskDataGridView.Refresh();
        }

        private void RemoveMaskValueFromGrid()
        {
            // Removes the row at the model's CurrentIndex, so that index must name the point just
            // removed. An index at or beyond the grid's row count is ignored.
            if (maskConfig.CurrentIndex < m_maskDataGridView.RowCount)
            {
                m_maskTable.Rows.RemoveAt(maskConfig.CurrentIndex);
                m_maskDataGridView.Refresh();
            }
        }

        /// <summary>
        /// Sorting is disabled for this data grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_OnColumnAdded(object sender,DataGridViewColumnEventArgs e)
       {
           // Sorting is turned off so that a user can never reorder rows. Update and clear use the
           // grid row index as the model index and would hit the wrong point otherwise.
           e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
       }
        /// <summary>
        /// Mask scale buttons-Linear and Log -event
        /// </summary>
        /// <param name="pObjParent"></param>
        /// <param name="pObjValue"></param>
        protected void m_linearLogButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
               // A null parent ignores the click entirely, including the trace line below.
               if (pObjParent != null)
               {
                ErrorDialogResult diagResult;
                
                // The pad is expected to pass the clicked BeltaraRadioButton as the parent, and
                // its text is the scale name that gets stored.
                String buttonName = ((BeltaraRadioButton)pObjParent).ButtonText;

                // If current selected scale type is changed from linear to log or log to linear 
                if (!buttonName.Equals(GetConfiguration("LinearLog")))
                {
                    // Asks only when there are unsaved edits and at least one point. Clicking the
                    // scale that is already selected skips this whole block.
                    if (hasMaskBeenSaved == false && maskConfig.MaskValues.Count != 0)
                    {
                        diagResult = ScopeUtility.NonTimedNotifier(PowerResources.ShowClearMaskPopup);
                        if (diagResult == ErrorDialogResult.Yes)
                        {
                            // The model is cleared before the scale changes, so the LinearLog
                            // branch of HandlePropertyChanged works on an empty model.
                            maskConfig.Clear();
                            SetConfiguration("LinearLog", buttonName);
                        }
                        else
                        {
                            // User never want to change anything by clicking on configuration in mask user control.
                            RetainScaleButtonState();
                        }
                    }
                    else
                    {
                        // Points are cleared without asking once the mask is saved or empty. A
                        // saved mask can still be brought back with Recall.
                        maskConfig.Clear();
                        SetConfiguration("LinearLog", buttonName);
                    }
                    
                }
				// Traces every non-null click, including clicks on the scale that was already
				// selected.
				DebugTracer.WriteDebug("MaskConfigUserCtrl", "m_linearLogButtonPad_ButtonClicked", "BeltaraRadioButton Name: " + buttonName + ", Selected value: " + pObjValue.ToString());
             }

        }

        private void m_maskDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the selected row's X and Y into both displays only when both cells parse as
            // doubles. A row where either cell fails to parse leaves the displays as they were.
            DataGridView parent = sender as DataGridView;
            if (parent == null)
                return;
            if (parent.CurrentRow.Selected)
            {
                object tempXVal = this.m_maskDataGridView.SelectedRows[0].Cells[0].Value;
                double Xchoice;
                bool isxValid = Double.TryParse(tempXVal.ToString(), out Xchoice);
                object tempYVal = this.m_maskDataGridView.SelectedRows[0].Cells[1].Value;
                double Ychoice;
                bool isyValid = Double.TryParse(tempYVal.ToString(), out Ychoice);
                if (isyValid)
                {
                    if (isxValid)
                    {
                        this.SetBeltaraDisplayValue(m_maskXBeltaraDisplay, Xchoice);
                        this.SetBeltaraDisplayValue(m_maskYBeltaraDisplay, Ychoice);
                    }

                }
            }
        }
        /// <summary>
        ///On selection of rows on data grid view updating the mask beltara displays that is mask x and mask y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_maskDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView parent = sender as DataGridView;
            // Returns early on an empty grid, because SelectedRows[0] below needs at least one
            // row.
            if (parent == null || parent.RowCount <= 0)
                return;
            if (parent.CurrentRow.Selected)
            {
                // With full-row selection and a selected current row, SelectedRows holds at least
                // one row. Its cells hold text, which is parsed back to doubles.
                object tempXVal = this.m_maskDataGridView.SelectedRows[0].Cells[0].Value;
                double Xchoice;
                bool isxValid = Double.TryParse(tempXVal.ToString(), out Xchoice);
                object tempYVal = this.m_maskDataGridView.SelectedRows[0].Cells[1].Value;
                double Ychoice;
                bool isyValid = Double.TryParse(tempYVal.ToString(), out Ychoice);
                if (isyValid)
                {
                    if (isxValid == true)
					{
                        this.SetBeltaraDisplayValue(m_maskXBeltaraDisplay, Xchoice);
                        this.SetBeltaraDisplayValue(m_maskYBeltaraDisplay, Ychoice);
                    }
                }
            }
        }
        /// <summary>
        /// Method to update and display Mask File Label.
        /// </summary>
        /// <param name="completeFilePath"></param>
        /// <param name="action"></param>
        private void UpdateMaskFileLabel(String completeFilePath, String action)
        {
        // Recall and save show the label with the file name and no "*" mark. The prefix "Mask
        // File: " is 11 characters, so file names longer than 29 characters are cut to fit 40.
        if (action == ACTION_RECALL)
            {
                m_maskMaskFileBeltaraLabel.Visible = true;
                String extractFileName = "Mask File: " + Path.GetFileName(completeFilePath);
                if (extractFileName.Length > 40)
                {
                    extractFileName = TruncateFilename(extractFileName);
                }
                m_maskMaskFileBeltaraLabel.Text = extractFileName;
            }

        else if (action == ACTION_SAVE)
            {
                m_maskMaskFileBeltaraLabel.Visible = true;
                String extractFileName = "Mask File: " + Path.GetFileName(completeFilePath);
                if (extractFileName.Length > 40)
                {
                    extractFileName = TruncateFilename(extractFileName);
                }
                m_maskMaskFileBeltaraLabel.Text = extractFileName;
            }

        else if (action == ACTION_CLEAR)
            {
                
                    // Clearing one point marks a shown file name with "*". When the grid is then
                    // empty, the file setting is cleared and the label hidden. A hidden label
                    // stays hidden.
                    if (m_maskMaskFileBeltaraLabel.Visible == true)
                    {
                        String extractFileName = "Mask File: " + Path.GetFileName(completeFilePath);
                        if (extractFileName.Length > 40)
                        {
                            extractFileName = TruncateFilename(extractFileName);
                        }
                        extractFileName += "*";
                        m_maskMaskFileBeltaraLabel.Text = extractFileName;	
                        if (m_maskDataGridView.Rows.Count == 0)
                        {
                            SetConfiguration("MaskFile", String.Empty);
                            m_maskMaskFileBeltaraLabel.Visible = false;
                        }
                    }
            }

        else if (action == ACTION_CLEARALL)
            {
                    // Clear all always hides the label. It empties the file setting only when the
                    // label was visible, meaning a file was in use.
                    if (m_maskMaskFileBeltaraLabel.Visible == true)
                    {
                        String cleartext = string.Empty;
                        m_maskMaskFileBeltaraLabel.Text = cleartext;
                        SetConfiguration("MaskFile", cleartext);
                    }
                    m_maskMaskFileBeltaraLabel.Visible = false; 
            }

        else if (action == ACTION_ADD)
            {
            
                    // An added point marks the shown file name with "*" to show that the grid no
                    // longer matches the file. A hidden label stays hidden.
                    if (m_maskMaskFileBeltaraLabel.Visible == true)
                    {
                        String extractFileName = "Mask File: " + Path.GetFileName(completeFilePath);
                        if (extractFileName.Length > 40)
                        {
                            extractFileName = TruncateFilename(extractFileName);
                        }
                        extractFileName += "*";
                        m_maskMaskFileBeltaraLabel.Text = extractFileName; 
                    }

            }
        else if (action == ACTION_UPDATE)
            {
                    // An updated point marks the shown file name with "*" in the same way.
                    if (m_maskMaskFileBeltaraLabel.Visible == true)
                    {
                        String extractFileName = "Mask File: " + Path.GetFileName(completeFilePath);
                        if (extractFileName.Length > 40)
                        {
                            extractFileName = TruncateFilename(extractFileName);
                        }
                        extractFileName += "*";
                        m_maskMaskFileBeltaraLabel.Text = extractFileName;
                    }
        }
    }
        /// <summary>
        /// This method returns truncated filename with '...' appended at the end.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private String TruncateFilename(String filename)
        {
            // The caller must pass at least 40 characters or Substring throws; every caller checks
            // for more than 40. Example: a 45-character text becomes its first 40 characters plus
            // "...", 43 in all.
            String linkTruncFilename = filename.Substring(0, 40);
            linkTruncFilename += "...";
            return linkTruncFilename;
        }
        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base class
        /// dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout and event wiring. The display limits and values set here are replaced by
        /// the constructor's model setup. The grid is edit-by-code only and cannot add rows, so
        /// table changes come only from this class. The control's minimum and maximum size equal
        /// its size, which keeps it at 467 by 230.
        /// </summary>
        private void InitializeComponent()
        {
            this.separatorLine = new BeltaraLine();
            this.m_clearAllBeltaraPushButton = new BeltaraPushButton();
            this.m_clearBeltaraPushButton = new BeltaraPushButton();
            this.m_addBeltaraPushButton = new BeltaraPushButton();
            this.m_previewBeltaraPushButton = new BeltaraPushButton();
            this.m_saveBeltaraPushButton = new BeltaraPushButton();
            this.m_maskDataGridView = new DataGridView();
            this.m_enableMaskCheckBox = new CheckBox();
            this.m_recallBeltaraPushButton = new BeltaraPushButton();
            this.m_updateBeltaraPushButton = new BeltaraPushButton();
            this.m_maskXBeltaraDisplay = new BeltaraDisplay();
            this.m_maskYBeltaraDisplay = new BeltaraDisplay();
            this.m_linearLogButtonPad = new BeltaraButtonPad();
            this.m_maskMaskFileBeltaraLabel = new BeltaraLabel();
            this.m_maskBeltaraLabel = new BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maskDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.BackColor = Color.Transparent;
            this.mMainPanel.Controls.Add(this.m_clearAllBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_clearBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_addBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_updateBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_previewBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_saveBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_maskDataGridView);
            this.mMainPanel.Controls.Add(this.m_enableMaskCheckBox);
            this.mMainPanel.Controls.Add(this.m_recallBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.m_linearLogButtonPad);
            this.mMainPanel.Controls.Add(this.m_maskBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_maskXBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_maskYBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.separatorLine);
            this.mMainPanel.Controls.Add(this.m_maskMaskFileBeltaraLabel);
            this.mMainPanel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.mMainPanel.Location = new Point(0, 0);
            this.mMainPanel.Name = "mMainPanel";
            this.mMainPanel.Size = new Size(467, 230);
            this.mMainPanel.TabIndex = 0;
            this.mMainPanel.Text = "beltaraPanel1";
            // 
            // m_maskXBeltaraDisplay
            // 
            this.m_maskXBeltaraDisplay.AppControl = true;
            this.m_maskXBeltaraDisplay.BackColor = Color.Transparent;
            this.m_maskXBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_maskXBeltaraDisplay.Caption = "X Co-ord.";
            this.m_maskXBeltaraDisplay.CaptionAlign = ContentAlignment.MiddleLeft;
            this.m_maskXBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_maskXBeltaraDisplay.CoarseIncrementDelta = "";
            this.m_maskXBeltaraDisplay.FineIncrementDelta = "";
            this.m_maskXBeltaraDisplay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_maskXBeltaraDisplay.IncDecButtonEnable = false;
            this.m_maskXBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_maskXBeltaraDisplay.Location = new Point(103, 2);
            this.m_maskXBeltaraDisplay.MaxValue = "1000000";
            this.m_maskXBeltaraDisplay.MinValue = "50";
            this.m_maskXBeltaraDisplay.MPKConnection = MPKConnectionType.Upper;
            this.m_maskXBeltaraDisplay.Name = "m_maskXBeltaraDisplay";
            this.m_maskXBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.None;
            this.m_maskXBeltaraDisplay.ShowCaption = true;
            this.m_maskXBeltaraDisplay.SizeMode = ControlSizeOption.Medium;
            this.m_maskXBeltaraDisplay.Size = new Size(100, 50);
            this.m_maskXBeltaraDisplay.TabIndex = 28;
            this.m_maskXBeltaraDisplay.Text = "PWR:Config:Mask:MaskX:BeltaraDisplay";
            this.m_maskXBeltaraDisplay.UICurrentStringValue = "5";
            this.m_maskXBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_maskYBeltaraDisplay
            // 
            this.m_maskYBeltaraDisplay.AppControl = true;
            this.m_maskYBeltaraDisplay.BackColor = Color.Transparent;
            this.m_maskYBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_maskYBeltaraDisplay.Caption = "Y Co-ord.";
            this.m_maskYBeltaraDisplay.CaptionAlign = ContentAlignment.MiddleLeft;
            this.m_maskYBeltaraDisplay.CaptionSource = CaptionSourceOption.Caption;
            this.m_maskYBeltaraDisplay.CoarseIncrementDelta = "";
            this.m_maskYBeltaraDisplay.FineIncrementDelta = "";
            this.m_maskYBeltaraDisplay.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.m_maskYBeltaraDisplay.IncDecButtonEnable = false;
            this.m_maskYBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_maskYBeltaraDisplay.Location = new Point(212, 2);
            this.m_maskYBeltaraDisplay.MaxValue = "1000000";
            this.m_maskYBeltaraDisplay.MinValue = "50";
            this.m_maskYBeltaraDisplay.MPKConnection = MPKConnectionType.Lower;
            this.m_maskYBeltaraDisplay.Name = "m_maskYBeltaraDisplay";
            this.m_maskYBeltaraDisplay.Popup = BeltaraDisplay.PopupOptions.None;
            this.m_maskYBeltaraDisplay.ShowCaption = true;
            this.m_maskYBeltaraDisplay.SizeMode = ControlSizeOption.Medium;
            this.m_maskYBeltaraDisplay.Size = new Size(100, 50);
            this.m_maskYBeltaraDisplay.TabIndex = 28;
            this.m_maskYBeltaraDisplay.Text = "PWR:Config:Mask:MaskY:BeltaraDisplay";
            this.m_maskYBeltaraDisplay.UICurrentStringValue = "10";
            this.m_maskYBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_clearAllBeltaraPushButton
            // 
            this.m_clearAllBeltaraPushButton.BackColor = Color.Transparent;
            this.m_clearAllBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_clearAllBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_clearAllBeltaraPushButton.ButtonText = "Clear All";
            this.m_clearAllBeltaraPushButton.Caption = "Label";
            this.m_clearAllBeltaraPushButton.CaptionID = "";
            this.m_clearAllBeltaraPushButton.CaptionIndex = -1;
            this.m_clearAllBeltaraPushButton.DrawingMargin = 4;
            this.m_clearAllBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_clearAllBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_clearAllBeltaraPushButton.EnumStrings = null;
            this.m_clearAllBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_clearAllBeltaraPushButton.ImageColor = Color.White;
            this.m_clearAllBeltaraPushButton.ImageColorParamID = "";
            this.m_clearAllBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_clearAllBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_clearAllBeltaraPushButton.IndexEnumString = -1;
            this.m_clearAllBeltaraPushButton.Location = new Point(291, 174);
            this.m_clearAllBeltaraPushButton.Name = "m_clearAllBeltaraPushButton";
            this.m_clearAllBeltaraPushButton.Size = new Size(70, 29);
            this.m_clearAllBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_clearAllBeltaraPushButton.TabIndex = 25;
            this.m_clearAllBeltaraPushButton.Text = "clearAllBeltaraPushButton";
            this.m_clearAllBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_clearAllBeltaraPushButton.UICurrentStringValue = null;
            this.m_clearAllBeltaraPushButton.UIParamID = null;
            this.m_clearAllBeltaraPushButton.UIParamIndex = 0;
            this.m_clearAllBeltaraPushButton.VectorImageSource = null;
            this.m_clearAllBeltaraPushButton.Click += new EventHandler(this.clearAllBeltaraPushButton_Click);
            // 
            // m_clearBeltaraPushButton
            // 
            this.m_clearBeltaraPushButton.BackColor = Color.Transparent;
            this.m_clearBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_clearBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_clearBeltaraPushButton.ButtonText = "Clear";
            this.m_clearBeltaraPushButton.Caption = "Label";
            this.m_clearBeltaraPushButton.CaptionID = "";
            this.m_clearBeltaraPushButton.CaptionIndex = -1;
            this.m_clearBeltaraPushButton.DrawingMargin = 4;
            this.m_clearBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_clearBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_clearBeltaraPushButton.EnumStrings = null;
            this.m_clearBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_clearBeltaraPushButton.ImageColor = Color.White;
            this.m_clearBeltaraPushButton.ImageColorParamID = "";
            this.m_clearBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_clearBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_clearBeltaraPushButton.IndexEnumString = -1;
            this.m_clearBeltaraPushButton.Location = new Point(291, 137);
            this.m_clearBeltaraPushButton.Name = "m_clearBeltaraPushButton";
            this.m_clearBeltaraPushButton.Size = new Size(70, 29);
            this.m_clearBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_clearBeltaraPushButton.TabIndex = 24;
            this.m_clearBeltaraPushButton.Text = "clearBeltaraPushButton";
            this.m_clearBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_clearBeltaraPushButton.UICurrentStringValue = null;
            this.m_clearBeltaraPushButton.UIParamID = null;
            this.m_clearBeltaraPushButton.UIParamIndex = 0;
            this.m_clearBeltaraPushButton.VectorImageSource = null;
            this.m_clearBeltaraPushButton.Click += new EventHandler(this.clearBeltaraPushButton_Click);
            // 
            // m_addBeltaraPushButton
            // 
            this.m_addBeltaraPushButton.BackColor = Color.Transparent;
            this.m_addBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_addBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_addBeltaraPushButton.ButtonText = "Add";
            this.m_addBeltaraPushButton.Caption = "Label";
            this.m_addBeltaraPushButton.CaptionID = "";
            this.m_addBeltaraPushButton.CaptionIndex = -1;
            this.m_addBeltaraPushButton.DrawingMargin = 4;
            this.m_addBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_addBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_addBeltaraPushButton.EnumStrings = null;
            this.m_addBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_addBeltaraPushButton.ImageColor = Color.White;
            this.m_addBeltaraPushButton.ImageColorParamID = "";
            this.m_addBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_addBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_addBeltaraPushButton.IndexEnumString = -1;
            this.m_addBeltaraPushButton.Location = new Point(291, 63);
            this.m_addBeltaraPushButton.Name = "m_addBeltaraPushButton";
            this.m_addBeltaraPushButton.Size = new Size(70, 29);
            this.m_addBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_addBeltaraPushButton.TabIndex = 23;
            this.m_addBeltaraPushButton.Text = "Save";
            this.m_addBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_addBeltaraPushButton.UICurrentStringValue = null;
            this.m_addBeltaraPushButton.UIParamID = null;
            this.m_addBeltaraPushButton.UIParamIndex = 0;
            this.m_addBeltaraPushButton.VectorImageSource = null;
            this.m_addBeltaraPushButton.Click += new EventHandler(this.addBeltaraPushButton_Click);
            // 
            // m_updateBeltaraPushButton
            // 
            this.m_updateBeltaraPushButton.BackColor = Color.Transparent;
            this.m_updateBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_updateBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_updateBeltaraPushButton.ButtonText = "Update";
            this.m_updateBeltaraPushButton.Caption = "Label";
            this.m_updateBeltaraPushButton.CaptionID = "";
            this.m_updateBeltaraPushButton.CaptionIndex = -1;
            this.m_updateBeltaraPushButton.DrawingMargin = 4;
            this.m_updateBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_updateBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_updateBeltaraPushButton.EnumStrings = null;
            this.m_updateBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_updateBeltaraPushButton.ImageColor = Color.White;
            this.m_updateBeltaraPushButton.ImageColorParamID = "";
            this.m_updateBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_updateBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_updateBeltaraPushButton.IndexEnumString = -1;
            this.m_updateBeltaraPushButton.Location = new Point(291, 100);
            this.m_updateBeltaraPushButton.Name = "m_updateBeltaraPushButton";
            this.m_updateBeltaraPushButton.Size = new Size(70, 29);
            this.m_updateBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_updateBeltaraPushButton.TabIndex = 26;
            this.m_updateBeltaraPushButton.Text = "updateBeltaraPushButton";
            this.m_updateBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_updateBeltaraPushButton.UICurrentStringValue = null;
            this.m_updateBeltaraPushButton.UIParamID = null;
            this.m_updateBeltaraPushButton.UIParamIndex = 0;
            this.m_updateBeltaraPushButton.VectorImageSource = null;
            this.m_updateBeltaraPushButton.Click += new EventHandler(this.updateBeltaraPushButton_Click);
            // 
            // m_previewBeltaraPushButton
            // 
            this.m_previewBeltaraPushButton.BackColor = Color.Transparent;
            this.m_previewBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_previewBeltaraPushButton.ButtonMode = ButtonTypes.Popup;
            this.m_previewBeltaraPushButton.ButtonText = "Graph";
            this.m_previewBeltaraPushButton.Caption = "Label";
            this.m_previewBeltaraPushButton.CaptionID = "";
            this.m_previewBeltaraPushButton.CaptionIndex = -1;
            this.m_previewBeltaraPushButton.DrawingMargin = 4;
            this.m_previewBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_previewBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_previewBeltaraPushButton.EnumStrings = null;
            this.m_previewBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_previewBeltaraPushButton.ImageColor = Color.White;
            this.m_previewBeltaraPushButton.ImageColorParamID = "";
            this.m_previewBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_previewBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_previewBeltaraPushButton.IndexEnumString = -1;
            this.m_previewBeltaraPushButton.Location = new Point(375, 175);
            this.m_previewBeltaraPushButton.Name = "m_previewBeltaraPushButton";
            this.m_previewBeltaraPushButton.Size = new Size(70, 29);
            this.m_previewBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_previewBeltaraPushButton.TabIndex = 20;
            this.m_previewBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_previewBeltaraPushButton.UICurrentStringValue = null;
            this.m_previewBeltaraPushButton.UIParamID = null;
            this.m_previewBeltaraPushButton.UIParamIndex = 0;
            this.m_previewBeltaraPushButton.VectorImageSource = null;
            this.m_previewBeltaraPushButton.Click += new EventHandler(this.previewBeltaraPushButton_Click);
            // 
            // m_saveBeltaraPushButton
            // 
            this.m_saveBeltaraPushButton.BackColor = Color.Transparent;
            this.m_saveBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_saveBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_saveBeltaraPushButton.ButtonText = "Save";
            this.m_saveBeltaraPushButton.Caption = "Label";
            this.m_saveBeltaraPushButton.CaptionID = "";
            this.m_saveBeltaraPushButton.CaptionIndex = -1;
            this.m_saveBeltaraPushButton.DrawingMargin = 4;
            this.m_saveBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_saveBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_saveBeltaraPushButton.EnumStrings = null;
            this.m_saveBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_saveBeltaraPushButton.ImageColor = Color.White;
            this.m_saveBeltaraPushButton.ImageColorParamID = "";
            this.m_saveBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_saveBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_saveBeltaraPushButton.IndexEnumString = -1;
            this.m_saveBeltaraPushButton.Location = new Point(375, 100);
            this.m_saveBeltaraPushButton.Name = "m_saveBeltaraPushButton";
            this.m_saveBeltaraPushButton.Size = new Size(70, 29);
            this.m_saveBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_saveBeltaraPushButton.TabIndex = 19;
            this.m_saveBeltaraPushButton.Text = "SaveBeltaraPushButton";
            this.m_saveBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_saveBeltaraPushButton.UICurrentStringValue = null;
            this.m_saveBeltaraPushButton.UIParamID = null;
            this.m_saveBeltaraPushButton.UIParamIndex = 0;
            this.m_saveBeltaraPushButton.VectorImageSource = null;
            this.m_saveBeltaraPushButton.Click += new EventHandler(this.saveBeltaraPushButton_Click);
            // 
            // m_maskDataGridView
            // 
            this.m_maskDataGridView.BackgroundColor = Color.White;
            this.m_maskDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_maskDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.m_maskDataGridView.AllowUserToAddRows = false;
            this.m_maskDataGridView.Location = new Point(111, 63);
            this.m_maskDataGridView.Name = "m_maskDataGridView";
            this.m_maskDataGridView.Size = new Size(174, 141);
            this.m_maskDataGridView.TabIndex = 18;
            this.m_maskDataGridView.ColumnAdded += new DataGridViewColumnEventHandler(this.DataGridView_OnColumnAdded);
            this.m_maskDataGridView.SelectionChanged += new EventHandler(this.m_maskDataGridView_SelectionChanged);
            // 
            // m_enableMaskCheckBox
            // 
            this.m_enableMaskCheckBox.AutoSize = true;
            this.m_enableMaskCheckBox.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_enableMaskCheckBox.Location = new Point(16, 48);
            this.m_enableMaskCheckBox.Name = "m_enableMaskCheckBox";
            this.m_enableMaskCheckBox.TabIndex = 45;
            this.m_enableMaskCheckBox.Text = "Enable";
            this.m_enableMaskCheckBox.Click += new EventHandler(this.enableMaskBeltaraCheckButton_Click);
            // 
            // m_recallBeltaraPushButton
            // 
            this.m_recallBeltaraPushButton.BackColor = Color.Transparent;
            this.m_recallBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_recallBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_recallBeltaraPushButton.ButtonText = "Recall";
            this.m_recallBeltaraPushButton.Caption = "Label";
            this.m_recallBeltaraPushButton.CaptionID = "";
            this.m_recallBeltaraPushButton.CaptionIndex = -1;
            this.m_recallBeltaraPushButton.DrawingMargin = 4;
            this.m_recallBeltaraPushButton.DrawingSize = new Size(8, 8);
            this.m_recallBeltaraPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.m_recallBeltaraPushButton.EnumStrings = null;
            this.m_recallBeltaraPushButton.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_recallBeltaraPushButton.ImageColor = Color.White;
            this.m_recallBeltaraPushButton.ImageColorParamID = "";
            this.m_recallBeltaraPushButton.ImageColorParamIndex = -1;
            this.m_recallBeltaraPushButton.ImageColorSource = ImageColorSource.None;
            this.m_recallBeltaraPushButton.IndexEnumString = -1;
            this.m_recallBeltaraPushButton.Location = new Point(375, 137);
            this.m_recallBeltaraPushButton.Name = "m_recallBeltaraPushButton";
            this.m_recallBeltaraPushButton.Size = new Size(70, 29);
            this.m_recallBeltaraPushButton.SizeMode = ControlSizeOption.Small;
            this.m_recallBeltaraPushButton.TabIndex = 12;
            this.m_recallBeltaraPushButton.Text = "recallBeltaraPushButton";
            this.m_recallBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_recallBeltaraPushButton.UICurrentStringValue = null;
            this.m_recallBeltaraPushButton.UIParamID = null;
            this.m_recallBeltaraPushButton.UIParamIndex = 0;
            this.m_recallBeltaraPushButton.VectorImageSource = null;
            this.m_recallBeltaraPushButton.Click += new EventHandler(this.recallBeltaraPushButton_Click);
            // 
            // m_linearLogButtonPad
            // 
            this.m_linearLogButtonPad.ActionType = ActionType.RadioButton;
            this.m_linearLogButtonPad.BackColor = Color.Transparent;
            this.m_linearLogButtonPad.ButtonImageList = null;
            this.m_linearLogButtonPad.ButtonLabel = ButtonLabelOption.Text;
            this.m_linearLogButtonPad.ButtonTextArray.AddRange(new ButtonTextItem[] {
                new ButtonTextItem("Linear", new Point(0, 0), true, ""),
                new ButtonTextItem("Log", new Point(0, 50), true, "")});
            this.m_linearLogButtonPad.Caption = "Scale";
            this.m_linearLogButtonPad.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_linearLogButtonPad.LayoutOrder = LayoutOrder.Vertical;
            this.m_linearLogButtonPad.Location = new Point(2, 75);
            this.m_linearLogButtonPad.Name = "m_linearLogButtonPad";
            this.m_linearLogButtonPad.Size = new Size(120, 104);
            this.m_linearLogButtonPad.SizeMode = ControlSizeOption.Custom;
            this.m_linearLogButtonPad.TabIndex = 20;
            this.m_linearLogButtonPad.Text = "PWR:Config:SOA:LinearLog:ButtonPad";
            this.m_linearLogButtonPad.UICurrentEnum = 0;
            this.m_linearLogButtonPad.UICurrentStringValue = null;
            this.m_linearLogButtonPad.UIParamID = null;
            this.m_linearLogButtonPad.UIParamIndex = 0;
            this.m_linearLogButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(this.m_linearLogButtonPad_ButtonClicked);
            // 
            // m_maskBeltaraLabel
            // 
            this.m_maskBeltaraLabel.Arrow = false;
            this.m_maskBeltaraLabel.BackColor = Color.Transparent;
            this.m_maskBeltaraLabel.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.m_maskBeltaraLabel.Invert = false;
            this.m_maskBeltaraLabel.LineWidth = 1;
            this.m_maskBeltaraLabel.Location = new Point(24, 18);
            this.m_maskBeltaraLabel.Name = "m_maskBeltaraLabel";
            this.m_maskBeltaraLabel.Size = new Size(45, 20);
            this.m_maskBeltaraLabel.TabIndex = 42;
            this.m_maskBeltaraLabel.Text = "Mask";
            // 
            // separatorLine
            // 
            this.separatorLine.LineColor = Color.FromArgb(255, 255, 255);
            this.separatorLine.LineDirection = EnumLineDirection.Vertical;
            this.separatorLine.LineType = EnumLineType.Solid;
            this.separatorLine.Location = new Point(368, 80);
            this.separatorLine.Name = "separatorLine";
            this.separatorLine.Size = new Size(1, 108);
            this.separatorLine.SQEName = "";
            this.separatorLine.TabIndex = 41;
            // 
            // m_maskMaskFileBeltaraLabel
            // 
            this.m_maskMaskFileBeltaraLabel.BackColor = Color.Transparent;
            this.m_maskMaskFileBeltaraLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.m_maskMaskFileBeltaraLabel.Location = new Point(111, 205);
            this.m_maskMaskFileBeltaraLabel.Name = "m_maskMaskFileBeltaraLabel";
            this.m_maskMaskFileBeltaraLabel.Size = new Size(400, 19);
            this.m_maskMaskFileBeltaraLabel.TabIndex = 54;
            this.m_maskMaskFileBeltaraLabel.Text = "Mask File: ";
            // 
            // MaskConfigUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "MaskUserControl";
            this.Size = new Size(467, 230);
            this.MinimumSize = this.Size;
            this.MaximumSize = this.Size;
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_maskDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
