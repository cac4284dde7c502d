/*
 * Edits one ratio table (harmonic, ratio, dB) picked from ten numbered tables held by a
 * CHImpedanceTableSaveRecall. The constructor lays out the controls, sets up the ratio display and
 * binds table 1. Clicking a grid row loads its ratio into the ratio display; a new value from that
 * display is written back into the selected row along with its recomputed dB. OK hides the window
 * and keeps the bound edits, Cancel reloads the stored table, and Reset binds a table of ratio 1.
 * Callers switch tables by passing the result of UpdateDataTable to UpdateGridViewUI, and read the
 * edits with GetDataTable.
 */
#region Namespace Using
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.Utils;

using Beltara.Scope.Applications.DPOPower.PowerConstants;
#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    public class InductanceTableEditorOCW : BaseOCW
    {
        #region Properties
        /// <summary>
        /// Gives callers the same save/recall instance that the editor loads its tables from.
        /// </summary>
        public CHImpedanceTableSaveRecall TableSaveRecall
        {
            get
            {
                return this.tableSaveRecall;
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Row index from the last click on a selected row; only m_impedanceTable_CellClick writes
        /// it.
        /// </summary>
        private int RowSelected = 0;
        #endregion

        #region Private Fields
        /// <summary>
        /// Created in SetDefault; its DataArray holds whichever table was recalled last, and every
        /// table rebuild reads from it.
        /// </summary>
        private CHImpedanceTableSaveRecall tableSaveRecall;
        #endregion

        #region Constructor and Destructor
        public InductanceTableEditorOCW()
            :base()
        {
            this.InitializeComponent();
            // Initalize the controls
            this.InitalizeRatioBeltaraDisplay();
            //Set the Default value
            this.SetDefault();
        }
        #endregion
        
        #region Implementation

        private void InitalizeRatioBeltaraDisplay()
        {
            // The ratio can range from 0.001 to 2 in coarse steps of 0.01, starts at 1, and has no
            // unit.
            this.BeltaraDisplayInitalize(this.m_ratioBeltaraDisplay, 0.001, 2, 0.01, 1,"");
            // Event Handler for value changes
            this.m_ratioBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Table number now being edited, 1 at start; UpdateDataTable only replaces it with a value
        /// from 1 to 10.
        /// </summary>
        private int Table = 1;
        private void SetDefault()
        {
            // Stays disabled until a row is clicked, so that a change always has a row to land in.
            this.m_ratioBeltaraDisplay.Enabled = false;
            this.SetBeltaraDisplayValue(this.m_ratioBeltaraDisplay, 1);
            //Save the default value
            tableSaveRecall = new Beltara.Scope.Applications.DPOPower.PowerConstants.CHImpedanceTableSaveRecall();
            // Writes tables 1 to 10 from the new instance before any recall, one for each number
            // UpdateDataTable accepts.
            for (int i = 1; i<= 10; i++)
            {
                tableSaveRecall.saveDataToFile(i);
            }
            this.m_tableValueLabel.Text = System.Convert.ToString(Table);
            tableSaveRecall.recallDataFromFile(Table);
            DataTable ratioTable = this.CreatDataTable(tableSaveRecall.DataArray);
            this.m_impedanceTable.Rows.Clear();
            this.m_impedanceTable.DataSource = ratioTable;
        }

        #region Beltara Display Method
        /// <summary>
        /// Turns a number into the display text through the model that the display carries.
        /// </summary>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double freqvalue)
        {
            // The display's Tag must hold the MPKModel set in BeltaraDisplayInitalize. It is cast
            // with "as", so any other Tag gives null here.
            MPKModel model = beltaraDisplay.Tag as MPKModel;

            // set value
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(freqvalue);
        }
        /// <summary>
        /// The model stored in Tag is the one that SetBeltaraDisplayValue and
        /// HandleBeltaraDisplayChangeValue read back, so this must run before either of them.
        /// </summary>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel model = new MPKModel();

            beltaraDisplay.Tag = model;
            model.Min = min;
            model.Max = max;
            model.CoarseResolution = res;
            model.Value = value;
            model.Units = unit;
            model.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = model.Process();
            beltaraDisplay.MinValue = model.ConstructMinMaxWithUnits(model.Min);
            beltaraDisplay.MaxValue = model.ConstructMinMaxWithUnits(model.Max); 
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The edited DataTable stays bound when the window is hidden, so GetDataTable returns the
        /// user's changes after OK.
        /// </summary>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            DataTable tabletest = this.m_impedanceTable.DataSource as DataTable;
            this.Visible = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Every ratio becomes 1, which gives a dB of 0. The number of rows still comes from the
        /// grid's current row count, so the 100 entries only have to cover that count.
        /// </summary>
        private void m_resetButton_Click(object sender, EventArgs e)
        {
            double[] defaultRatio = new double[100];
            for (int i = 0; i < 100; i++) defaultRatio[i] = 1;
            DataTable defaultTable = this.CreatDataTable(defaultRatio);
            this.ImpedanceTableReset(defaultTable);
        }

        /// <summary>
        /// Throws away edits by rebuilding the grid from the stored copy of the current table.
        /// </summary>
        private void m_cancelButton_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            tableSaveRecall.recallDataFromFile(Table);
            DataTable defaultTable = this.CreatDataTable(tableSaveRecall.DataArray);
            this.ImpedanceTableReset(defaultTable);
            this.DialogResult = DialogResult.Cancel;
        }

        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string text = (sender as BeltaraDisplay).Text;
            this.SetBeltaraDisplay(text);
        }

        /// <summary>
        /// Uses the ratio display when its text matches; any other text gets a new, unplaced
        /// display. The display becomes the owner of UI parameter 0 and is linked to index 1 of the
        /// extAppMgr.MPKvalues buddy parameter.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpkController = MPKController.GetInstance();
            int uiparamindex = -1;
            int mpk_index = -1;
            BeltaraDisplay beltaraEdit = new BeltaraDisplay();
            if (this.m_ratioBeltaraDisplay.Text.Equals(text))
            {
                beltaraEdit = this.m_ratioBeltaraDisplay; 
            }
            uiparamindex = 0;
            mpk_index = 1;

            //set properities
            mpkController.BuddyAvailable = true;
            mpkController.KeyBoardNeeded = false;

            mpkController.AssignOwner(beltaraEdit, uiparamindex);
            beltaraEdit.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraEdit.BuddyParamIndex = mpk_index;
        }

        /// <summary>
        /// Runs only when the display has a UIParamID and the new text is non-empty. The value
        /// written comes from the model's Value, not from the text itself.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                // This is a direct cast, so any sender that is not a BeltaraDisplay throws here.
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string text = (string)objValue;
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && text.Length > 0)
                {
                    MPKModel model = beltaraDisplay.Tag as MPKModel;
                    double freq = model.Value;
                    //Ratio
                    if (beltaraDisplay == this.m_ratioBeltaraDisplay)
                    {
                        // The grid does not allow multiple selection, so this is either one row or
                        // none; with no row selected the value is dropped.
                        if (this.m_impedanceTable.SelectedRows.Count == 1)
                        {
                            freq = Math.Round(freq, 4);
                            this.m_impedanceTable.SelectedRows[0].Cells[1].Value= freq;
                            //Calculate dB
                            double dB = Math.Max(0, 20 * Math.Log(freq) * LN_2_LOG);
                            dB = Math.Round(dB, 4);
                            this.m_impedanceTable.SelectedRows[0].Cells[2].Value = dB;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Equals 1/ln(10), about 0.4343, and turns a natural log into a base-10 log.
        /// </summary>
        private double LN_2_LOG=1/Math.Log(10);
        /// <summary>
        /// Row i holds harmonic i, ratio[i-1] and the clamped dB. For example, 1.5 gives 20·0.17609
        /// = 3.5218.
        /// </summary>
        private DataTable CreatDataTable(double[] ratio)
        {
            //Create a axuiliary datatable
            DataTable DataGridViewTable = new DataTable();
            DataGridViewTable.Columns.Add("Harmonic", typeof(int));
            DataGridViewTable.Columns.Add("Ratio", typeof(double));
            DataGridViewTable.Columns.Add("dB", typeof(double));
            int harmonic;
            double newratio;
            double newdB;
            // The row count comes from the grid as it is now, not from the array length. An empty
            // grid therefore gives an empty table, and the array needs at least as many entries as
            // the grid has rows.
            for (int i = 1; i <= m_impedanceTable.Rows.Count; i++)
            {
                harmonic = i;
                newratio = ratio[(i-1)];
                newdB = Math.Max(0, 20 * Math.Log(newratio) * LN_2_LOG);
                newdB = Math.Round(newdB, 4);
                DataGridViewTable.Rows.Add(new object[] { harmonic, newratio, newdB });
            }
            return DataGridViewTable;
        }

        private void m_impedanceTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as System.Windows.Forms.DataGridView;
            if (dataGridView == null) return;
            // With full-row selection, clicking any cell selects its row, so SelectedRows[0] is
            // the row that was clicked.
            if(dataGridView.CurrentRow.Selected)
            {
                double freq = Convert.ToDouble(this.m_impedanceTable.SelectedRows[0].Cells[1].Value);
                this.SetBeltaraDisplayValue(this.m_ratioBeltaraDisplay, freq);
                RowSelected = this.m_impedanceTable.CurrentRow.Index;
                this.m_ratioBeltaraDisplay.Enabled = true;
            }
        }
        #endregion
        
        #region Public Method
        /// <summary>
        /// Based on the combobox value, updates the datat stored in the dataArray of the CHImpedanceTableSaveRecall File
        /// and returns a new datatable.
        /// </summary>
        public DataTable UpdateDataTable(string table)
        {
            // Keeps everything after the first six characters; for example, "Table 7" gives "7".
            // Input shorter than six characters throws here, outside the try.
            string tableStr = table.Substring(6);

            try
            {
                // Convert table string to it's int value and check accordingly
                int tableValue = Convert.ToInt32(tableStr);
                // Table takes the parsed value only after the 1..10 check. A failed parse or an
                // out-of-range number keeps the previous table.

                // throw expection if the table does not exist
                if (tableValue < 1 || tableValue > 10)
                    throw new Exception();
                this.Table = tableValue;
            }
            catch (Exception exception)
            {
                // Capture any exception due to the wrong input
                DebugTracer.WriteError("InductanceTableEditorOCW",
                                       "EditInductanceTableEditorOCW",
                                       table + " is not currect");
                exception.GetBaseException();
            }
            // The label shows the text as given even when it was rejected, but the data comes from
            // the previous Table.
            this.m_tableValueLabel.Text = tableStr;
            this.tableSaveRecall.recallDataFromFile(this.Table);
            // The new table is returned but not bound; pass it to UpdateGridViewUI to show it.
            return this.CreatDataTable(this.tableSaveRecall.DataArray);
        }

        public void UpdateGridViewUI(DataTable table)
        {
            m_impedanceTable.DataSource = table;
        }

        public DataTable GetDataTable()
        {
            // Returns null if the grid's data source is not a DataTable.
            DataTable table = this.m_impedanceTable.DataSource as DataTable;
            return table;
        }

        private void ImpedanceTableReset(DataTable table)
        {
            this.m_impedanceTable.DataSource = table;
        }

        // Invoked when the OCW is displayed
        public DialogResult ShowOCW()
        {
            // Reloads the stored table every time the window opens, so edits left over from a
            // hidden session are not shown.
            tableSaveRecall.recallDataFromFile(Table);
            DataTable defaultTable = this.CreatDataTable(tableSaveRecall.DataArray);
            this.ImpedanceTableReset(defaultTable);
            DialogResult res=this.ShowDialog();
            return res;
        }
        #endregion

        /// <summary>
        /// The grid is read-only and single-select, so ratios can be changed only through the ratio
        /// display.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.beltaraPanel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_tableValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_impedanceTable = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxHarmonics = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxRatio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ratioBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_voltageLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_cancelButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_resetButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.controlWindowPanel1.SuspendLayout();
            this.beltaraPanel2.SuspendLayout();
            this.beltaraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(787, 4);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            // 
            // controlWindowPanel1
            // 
            this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.controlWindowPanel1.Caption = "Impedance Table Editor";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Wide;
            this.controlWindowPanel1.Controls.Add(this.m_resetButton);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel2);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel1);
            this.controlWindowPanel1.Controls.Add(this.m_cancelButton);
            this.controlWindowPanel1.Controls.Add(this.m_okButton);
            this.controlWindowPanel1.Location = new System.Drawing.Point(28, 24);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(760, 496);
            this.controlWindowPanel1.TabIndex = 4;
            this.controlWindowPanel1.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:CWPanel";
            // 
            // beltaraPanel2
            // 
            this.beltaraPanel2.Controls.Add(this.m_tableValueLabel);
            this.beltaraPanel2.Controls.Add(this.beltaraLabel2);
            this.beltaraPanel2.Location = new System.Drawing.Point(10, 24);
            this.beltaraPanel2.Name = "beltaraPanel2";
            this.beltaraPanel2.Size = new System.Drawing.Size(182, 96);
            this.beltaraPanel2.TabIndex = 28;
            this.beltaraPanel2.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:Info:Panel";
            // 
            // m_objTableValueLabel
            // 
            this.m_tableValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_tableValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tableValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_tableValueLabel.Location = new System.Drawing.Point(96, 16);
            this.m_tableValueLabel.Name = "m_TableValueLabel";
            this.m_tableValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_tableValueLabel.TabIndex = 29;
            this.m_tableValueLabel.Text = "Value";
            // 
            // beltaraLabel2
            // 
            this.beltaraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel2.Location = new System.Drawing.Point(8, 16);
            this.beltaraLabel2.Name = "beltaraLabel2";
            this.beltaraLabel2.Size = new System.Drawing.Size(79, 16);
            this.beltaraLabel2.TabIndex = 26;
            this.beltaraLabel2.Text = "Table:";
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.beltaraLine2);
            this.beltaraPanel1.Controls.Add(this.beltaraLine1);
            this.beltaraPanel1.Controls.Add(this.m_impedanceTable);
            this.beltaraPanel1.Controls.Add(this.m_ratioBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_voltageLabel);
            this.beltaraPanel1.Location = new System.Drawing.Point(194, 24);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(552, 416);
            this.beltaraPanel1.TabIndex = 26;
            this.beltaraPanel1.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:Edit:Panel";
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.ELEFT;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.ESOLID;
            this.beltaraLine2.Location = new System.Drawing.Point(382, 192);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(32, 1);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 32;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.ELEFT;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.ESOLID;
            this.beltaraLine1.Location = new System.Drawing.Point(384, 24);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 376);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 31;
            // 
            // m_impedanceTable
            // 
            this.m_impedanceTable.AllowUserToAddRows = false;
            this.m_impedanceTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.m_impedanceTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_impedanceTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_impedanceTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_impedanceTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_impedanceTable.EnableHeadersVisualStyles = false;
            this.m_impedanceTable.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_impedanceTable.Location = new System.Drawing.Point(24, 24);
            this.m_impedanceTable.MultiSelect = false;
            this.m_impedanceTable.Name = "m_impedanceTable";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_impedanceTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_impedanceTable.RowHeadersVisible = false;
            this.m_impedanceTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_impedanceTable.Size = new System.Drawing.Size(344, 376);
            this.m_impedanceTable.TabIndex = 30;
            this.m_impedanceTable.ReadOnly = true;
            this.m_impedanceTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_impedanceTable_CellClick);

            // 
            // dataGridViewTextBoxHarmonics
            // 
            this.dataGridViewTextBoxHarmonics.HeaderText = "Harmonics";
            this.dataGridViewTextBoxHarmonics.Name = "dataGridViewTextBoxHarmonics";
            this.dataGridViewTextBoxHarmonics.ReadOnly = true;
            this.dataGridViewTextBoxHarmonics.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxRatio
            // 
            this.dataGridViewTextBoxRatio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxRatio.HeaderText = "Ration";
            this.dataGridViewTextBoxRatio.Name = "dataGridViewTextBoxHarmonics";
            this.dataGridViewTextBoxRatio.ReadOnly = true;
            this.dataGridViewTextBoxRatio.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxRatio.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxDB
            // 
            this.dataGridViewTextBoxDB.HeaderText = "dB";
            this.dataGridViewTextBoxDB.Name = "dataGridViewTextBoxDB";
            this.dataGridViewTextBoxDB.ReadOnly = true;
            this.dataGridViewTextBoxDB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxDB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // m_objRatioBeltaraDisplay
            // 
            this.m_ratioBeltaraDisplay.AppControl = true;
            this.m_ratioBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_ratioBeltaraDisplay.Caption = "Ratio";
            this.m_ratioBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ComboBox;
            this.m_ratioBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ratioBeltaraDisplay.IncDecButtonEnable = false;
            this.m_ratioBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_ratioBeltaraDisplay.Location = new System.Drawing.Point(409, 160);
            this.m_ratioBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.NUMERIC;
            this.m_ratioBeltaraDisplay.Name = "m_objRatioBeltaraDisplay";
            this.m_ratioBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_ratioBeltaraDisplay.TabIndex = 29;
            this.m_ratioBeltaraDisplay.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:Ratio:BeltaraDisplay";
            this.m_ratioBeltaraDisplay.UIParamIndex = 0;
            this.m_ratioBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // voltageLabel
            // 
            this.m_voltageLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_voltageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_voltageLabel.Location = new System.Drawing.Point(400, 136);
            this.m_voltageLabel.Name = "m_voltageLabel";
            this.m_voltageLabel.Size = new System.Drawing.Size(144, 16);
            this.m_voltageLabel.TabIndex = 24;
            this.m_voltageLabel.Text = "Edit Selected Harmonic";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_cancelButton.ButtonText = "Cancel";
            this.m_cancelButton.Caption = "";
            this.m_cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_cancelButton.Location = new System.Drawing.Point(681, 452);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(65, 28);
            this.m_cancelButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_cancelButton.TabIndex = 25;
            this.m_cancelButton.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:Cancel:Button";
            this.m_cancelButton.UICurrentStringValue = null;
            this.m_cancelButton.UIParamID = null;
            this.m_cancelButton.UIParamIndex = 0;
            this.m_cancelButton.VectorImageSource = null;
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_objOKButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_okButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(601, 452);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(65, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_okButton.TabIndex = 23;
            this.m_okButton.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:OK:Button";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_objResetButton
            // 
            this.m_resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_resetButton.BackColor = System.Drawing.Color.Transparent;
            this.m_resetButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_resetButton.ButtonText = "Reset";
            this.m_resetButton.Caption = "";
            this.m_resetButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_resetButton.Location = new System.Drawing.Point(521, 452);
            this.m_resetButton.Name = "m_objResetButton";
            this.m_resetButton.Size = new System.Drawing.Size(65, 28);
            this.m_resetButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_resetButton.TabIndex = 29;
            this.m_resetButton.Text = "PWR:Config:CurrentHarmanoic:IProbeImpedance:ImpedanceTableEditor:Reset:Button";
            this.m_resetButton.UICurrentStringValue = null;
            this.m_resetButton.UIParamID = null;
            this.m_resetButton.UIParamIndex = 0;
            this.m_resetButton.VectorImageSource = null;
            this.m_resetButton.Click += new System.EventHandler(this.m_resetButton_Click);
            // 
            // InductancetableEditorOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(816, 544);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "ImpedanceTableEditorOCW";
            this.Text = "ImpedanceTableEditorOCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.beltaraPanel2.ResumeLayout(false);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel controlWindowPanel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel beltaraPanel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_voltageLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_cancelButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_okButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel2;
        /// <summary>
        /// Bound to a DataTable with Harmonic, Ratio and dB columns; cells 1 and 2 are the ratio
        /// and dB that the handlers write.
        /// </summary>
        private System.Windows.Forms.DataGridView m_impedanceTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxHarmonics;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxRatio;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDB;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_tableValueLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_ratioBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_resetButton;

    }
}
