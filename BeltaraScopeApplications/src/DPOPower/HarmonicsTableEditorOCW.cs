/*
 * Shows a modal editor for a three-column harmonics table whose columns are row number, amperes
 * and percentage. UpdateTheUI fills the info labels and loads a renumbered copy of the rows into
 * the grid. ShowHatmonicsTableOCW snapshots the grid, shows the dialog and puts the snapshot back
 * on Cancel. Clicking a row loads its amperes into the amperes display and enables it. A value
 * change from that display writes the rounded amperes and a derived percentage back into the
 * selected row and marks SupportingClass.Instance.CHLimitsTableState as "Modified".
 */
#region Imports
using System.Drawing;
using System;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.FileChooser;
using Zalrotor.Scope.UserInterface;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Data;
using System.ComponentModel;

#endregion


namespace Beltara.Scope.Applications.DPOPower
{
	public class HarmonicsTableEditorOCW : BaseOCW
	{
        #region Data Members
        /// <summary>
        /// Holds 1/ln(10), about 0.4343, so Math.Log(x) * LN_2_LOG gives log10(x).
        /// </summary>
        private double LN_2_LOG = 1 / Math.Log(10);
        /// <summary>
        /// Holds the snapshot taken in ShowHatmonicsTableOCW, which is rebound to the grid on
        /// Cancel.
        /// </summary>
        private DataTable dt;
        public DataTable HarmonicsTable
        {
            get 
            {
                // Yields null if the grid's DataSource is not a DataTable.
                return this.m_harmoincsTable.DataSource as DataTable;
            }
        }
        #endregion


        #region Constructors
        public HarmonicsTableEditorOCW()
        {
            InitializeComponent();
            InitalizeRatioBeltaraDisplay();
            // Runs after InitalizeRatioBeltaraDisplay, so the display's model exists; the display
            // stays disabled until a row is clicked.
            SetDefault();
        }
        #endregion

        #region Private Methods
        private void SetDefault()
        {
            this.m_amperesBeltaraDisplay.Enabled = false;
        }

        private void InitalizeRatioBeltaraDisplay()
        {
            // Allows 0 to 10 A in steps of 0.0001, starting at 0.
            BeltaraDisplayInitalize(m_amperesBeltaraDisplay, 0.0, 10.0, 0.0001, 0.0, "Amp");
            m_amperesBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        void HandleBeltaraDisplayOnDisplayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string displayText = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(displayText);
        }

        /// <summary>
        /// The amperes display becomes the MPK owner at index 0 only if its Text equals the given
        /// text; the buddy parameter index is always 1.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController instance = MPKController.GetInstance();
            int ownerIndex = -1;
            int index = -1;
            BeltaraDisplay currentdisplay = new BeltaraDisplay();
            if (this.m_amperesBeltaraDisplay.Text.Equals(text))
            {
                currentdisplay = m_amperesBeltaraDisplay;
            }
            ownerIndex = 0;
            index = 1;

            instance.BuddyAvailable = true;
            instance.KeyBoardNeeded = false;
            instance.AssignOwner(currentdisplay, ownerIndex);
            currentdisplay.BuddyParamID = "extAppMgr.MPKvalues";
            currentdisplay.BuddyParamIndex = index;
        }

        /// <summary>
        /// The new amperes value is read from the MPKModel in the display's Tag; objValue is only
        /// checked for being a non-empty string. Nothing is written unless the form is visible and
        /// exactly one row is selected.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                BeltaraDisplay display = (BeltaraDisplay)parent;
                string strParam = (string)objValue;

                if (display.UIParamID != null && display.UIParamID.Length > 0 && strParam.Length > 0)
                {
                    MPKModel model = ((display.Tag) as MPKModel);
                    double amperes =  model.Value ;

                    if ((display == this.m_amperesBeltaraDisplay))
                    {

                        if (Visible)
                        {
                            double percentage = 0.0;
                            if (m_harmoincsTable.SelectedRows.Count == 1)
                            {
                                amperes = Math.Round(amperes, 6);
                                if (m_classValueLabel.Text == "Class C")
                                {
                                    // Class C stores a plain percentage: 0.25 A becomes 25.
                                    percentage = amperes * 100;
                                }
                                else
                                {
                                    // Otherwise computes 20·log10(A) + 120, clamped at 0. For
                                    // 0.001 A this gives 20·(−3) + 120 = 60. Values of 1e-6 A or
                                    // below give 0, and 0 A gives −Infinity, which Math.Max also
                                    // turns into 0.
                                    percentage = Math.Max(0,(20 * Math.Log(amperes) * LN_2_LOG + 120));
                                }
                                percentage = Math.Round(percentage, 4);
                                // Cell 1 holds amperes and cell 2 holds percentage; cell 0, the
                                // row number, is left as is.
                                m_harmoincsTable.SelectedRows[0].Cells[1].Value = amperes;
                                m_harmoincsTable.SelectedRows[0].Cells[2].Value = percentage;
                                SupportingClass.Instance.CHLimitsTableState = "Modified";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores a new MPKModel in the display's Tag. Later handlers cast Tag back to MPKModel, so
        /// this must run before any of them.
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

        #region Public Methods

        public void UpdateTheUI(string table, string mode, string equipClass, DataTable dataTable)
        {
            // Parses everything from the seventh character on as an integer, so a suffix of "012"
            // shows as 12. Throws if the string is shorter than six characters or the suffix is
            // not numeric.
            string str = table.Substring(6);
            int tableValue = Convert.ToInt32(str);
            this.m_tableValueLabel.Text = Convert.ToString(tableValue);
            this.m_modeValueLabel.Text = mode;
            this.m_classValueLabel.Text = equipClass;
            // Clone copies only the schema. Rows are re-added with column 0 renumbered from 1, and
            // columns 1 and 2 must hold boxed doubles or the casts throw.
            DataTable harmonicsTable = dataTable.Clone();

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                double temp1 = (double)dataTable.Rows[i][1];
                double temp2 = (double)dataTable.Rows[i][2];
                harmonicsTable.Rows.Add(new object[] { i + 1, temp1, temp2 });
            }
            // The grid gets a new table, so later edits do not touch the caller's dataTable.
            this.m_harmoincsTable.DataSource = harmonicsTable;

        }

        #endregion

        private void m_cancelPushButton_Click(System.Object sender, System.EventArgs e)
        {
            Visible = false;
            // Setting DialogResult on a form shown with ShowDialog ends the modal loop and returns
            // this value.
            DialogResult = DialogResult.Cancel;
        }

        private void m_okPushButton_Click(System.Object sender, System.EventArgs e)
        {
            Visible = false;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The grid is read-only, full-row and single-select, so a click selects at most one row,
        /// and its amperes cell is mirrored into the display for editing.
        /// </summary>
        private void m_harmoincsTable_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            DataGridView dt = sender as DataGridView;

            if (dt == null)
            {
                return;
            }
            if (dt.CurrentRow.Selected)
            {
                double amperes = Convert.ToDouble(m_harmoincsTable.SelectedRows[0].Cells[1].Value);
                SetBeltaraDisplayValue(m_amperesBeltaraDisplay, amperes);
                m_amperesBeltaraDisplay.Enabled =  true;
            }
        }
         private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double value)
        {
            MPKModel model = beltaraDisplay.Tag as MPKModel;
            // Puts the value into the display as text produced by the display's model, without
            // raising the change handler's grid write.
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(value);
        }

         public void setDataGridView(DataTable datatable)
         {
             // Clearing DataSource first makes the grid rebind even when the same table is passed
             // again.
             m_harmoincsTable.DataSource = null;
             m_harmoincsTable.DataSource = datatable;
         }


         /// <summary>
         /// Takes the snapshot before ShowDialog, because edits go straight into the grid's cells.
         /// Cancel restores it; OK or any other result keeps the edits.
         /// </summary>
         public DialogResult ShowHatmonicsTableOCW()
         {
             dt = (m_harmoincsTable.DataSource as DataTable).Clone();
             for (int i = 0; i < m_harmoincsTable.Rows.Count; i++)
             {
                 double temp1 = (double)m_harmoincsTable.Rows[i].Cells[1].Value;
                 double temp2 = (double)m_harmoincsTable.Rows[i].Cells[2].Value;
                 dt.Rows.Add(new object[] { i + 1, temp1, temp2 });
             }

             DialogResult result = this.ShowDialog();

             if (result != System.Windows.Forms.DialogResult.OK)
             {
                 if (result == System.Windows.Forms.DialogResult.Cancel)
                 {
                     m_harmoincsTable.DataSource = dt;
                 }
             }
             return result;

         }

         protected override void Dispose(bool disposing)
         {
             if (disposing && (components != null))
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }


         /// <summary>
         /// Places the info labels on the left panel and the grid and amperes display on the right.
         /// The last SetChildIndex calls bring the panel, gripper and close button to the front.
         /// </summary>
         private void InitializeComponent()
         {
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
             this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
             this.beltaraPanel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
             this.beltaraPanel2 = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
             this.modetekLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.classtekLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.tabletekLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.m_classValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.m_modeValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.m_tableValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
             this.m_amperesBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
             this.m_cancelPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
             this.m_okPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
             this.m_harmoincsTable = new System.Windows.Forms.DataGridView();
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
            this.controlWindowPanel1.Caption = "Harmonic Table Editor";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.RegularWidth;
            this.controlWindowPanel1.Controls.Add(this.m_cancelPushButton);
            this.controlWindowPanel1.Controls.Add(this.m_okPushButton);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel2);
            this.controlWindowPanel1.Controls.Add(this.beltaraPanel1);
            this.controlWindowPanel1.Location = new System.Drawing.Point(28, 24);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(760, 496);
            this.controlWindowPanel1.TabIndex = 4;
            this.controlWindowPanel1.Text = "PWR:Config:HarmonicTableEditor:CWPanel:CWP";
            // 
            // m_cancelPushButton
            // 
            this.m_cancelPushButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_cancelPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_cancelPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalPushButton;
            this.m_cancelPushButton.ButtonText = "Cancel";
            this.m_cancelPushButton.Caption = "";
            this.m_cancelPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_cancelPushButton.Location = new System.Drawing.Point(681, 452);
            this.m_cancelPushButton.Name = "m_cancelPushButton";
            this.m_cancelPushButton.Size = new System.Drawing.Size(65, 28);
            this.m_cancelPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.StandardButton;
            this.m_cancelPushButton.TabIndex = 25;
            this.m_cancelPushButton.Text = "PWR:Config:HarmonicTableEditor:Cancel:PushButton";
            this.m_cancelPushButton.UICurrentStringValue = null;
            this.m_cancelPushButton.UIParamID = null;
            this.m_cancelPushButton.UIParamIndex = 0;
            this.m_cancelPushButton.VectorImageSource = null;
            this.m_cancelPushButton.Click += new System.EventHandler(this.m_cancelPushButton_Click);
            // 
            // m_okPushButton
            // 
            this.m_okPushButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_okPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_okPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.NormalPushButton;
            this.m_okPushButton.ButtonText = "OK";
            this.m_okPushButton.Caption = "";
            this.m_okPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okPushButton.Location = new System.Drawing.Point(601, 452);
            this.m_okPushButton.Name = "m_okPushButton";
            this.m_okPushButton.Size = new System.Drawing.Size(65, 28);
            this.m_okPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.StandardButton;
            this.m_okPushButton.TabIndex = 23;
            this.m_okPushButton.Text = "PWR:Config:HarmonicTableEditor:OK:PushButton";
            this.m_okPushButton.UICurrentStringValue = null;
            this.m_okPushButton.UIParamID = null;
            this.m_okPushButton.UIParamIndex = 0;
            this.m_okPushButton.VectorImageSource = null;
            this.m_okPushButton.Click += new System.EventHandler(this.m_okPushButton_Click);
            // 
            // beltaraPanel2
            // 
            this.beltaraPanel2.Controls.Add(this.m_classValueLabel);
            this.beltaraPanel2.Controls.Add(this.m_modeValueLabel);
            this.beltaraPanel2.Controls.Add(this.m_tableValueLabel);
            this.beltaraPanel2.Controls.Add(this.modetekLabel);
            this.beltaraPanel2.Controls.Add(this.classtekLabel);
            this.beltaraPanel2.Controls.Add(this.tabletekLabel);
            this.beltaraPanel2.Location = new System.Drawing.Point(10, 24);
            this.beltaraPanel2.Name = "beltaraPanel2";
            this.beltaraPanel2.Size = new System.Drawing.Size(182, 96);
            this.beltaraPanel2.TabIndex = 28;
            this.beltaraPanel2.Text = "PWR:Config:HarmonicTableEditor:Info:Panel";
            // 
            // classtekLabel
            // 
            this.classtekLabel.BackColor = System.Drawing.Color.Transparent;
            this.classtekLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.classtekLabel.Location = new System.Drawing.Point(8, 64);
            this.classtekLabel.Name = "classtekLabel";
            this.classtekLabel.Size = new System.Drawing.Size(79, 16);
            this.classtekLabel.TabIndex = 25;
            this.classtekLabel.Text = "Equip Class:";
            // 
            // tabletekLabel
            // 
            this.tabletekLabel.BackColor = System.Drawing.Color.Transparent;
            this.tabletekLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tabletekLabel.Location = new System.Drawing.Point(8, 16);
            this.tabletekLabel.Name = "tabletekLabel";
            this.tabletekLabel.Size = new System.Drawing.Size(79, 16);
            this.tabletekLabel.TabIndex = 26;
            this.tabletekLabel.Text = "Table:";
            // 
            // modetekLabel
            // 
            this.modetekLabel.BackColor = System.Drawing.Color.Transparent;
            this.modetekLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.modetekLabel.Location = new System.Drawing.Point(8, 40);
            this.modetekLabel.Name = "beltaraLabel3";
            this.modetekLabel.Size = new System.Drawing.Size(79, 16);
            this.modetekLabel.TabIndex = 27;
            this.modetekLabel.Text = "Mode:";
            // 
            // m_modeValueLabel
            // 
            this.m_modeValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_modeValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_modeValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_modeValueLabel.Location = new System.Drawing.Point(96, 40);
            this.m_modeValueLabel.Name = "m_modeValueLabel";
            this.m_modeValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_modeValueLabel.TabIndex = 30;
            this.m_modeValueLabel.Text = "Value";
            // 
            // m_classValueLabel
            // 
            this.m_classValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_classValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_classValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_classValueLabel.Location = new System.Drawing.Point(96, 64);
            this.m_classValueLabel.Name = "m_classValueLabel";
            this.m_classValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_classValueLabel.TabIndex = 28;
            this.m_classValueLabel.Text = "Value";
            // 
            // m_tableValueLabel
            // 
            this.m_tableValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_tableValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tableValueLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_tableValueLabel.Location = new System.Drawing.Point(96, 16);
            this.m_tableValueLabel.Name = "m_tableValueLabel";
            this.m_tableValueLabel.Size = new System.Drawing.Size(79, 16);
            this.m_tableValueLabel.TabIndex = 29;
            this.m_tableValueLabel.Text = "Value";
            // 
            // beltaraPanel1
            // 
            this.beltaraPanel1.Controls.Add(this.m_amperesBeltaraDisplay);
            this.beltaraPanel1.Controls.Add(this.m_harmoincsTable);
            this.beltaraPanel1.Location = new System.Drawing.Point(194, 24);
            this.beltaraPanel1.Name = "beltaraPanel1";
            this.beltaraPanel1.Size = new System.Drawing.Size(552, 416);
            this.beltaraPanel1.TabIndex = 26;
            this.beltaraPanel1.Text = "PWR:Config:HarmonicTableEditor:Edit:Panel";
            // 
            // m_amperesBeltaraDisplay
            // 
            this.m_amperesBeltaraDisplay.AppControl = true;
            this.m_amperesBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_amperesBeltaraDisplay.Caption = "Ampere";
            this.m_amperesBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.BuddyCaption;
            this.m_amperesBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_amperesBeltaraDisplay.IncDecButtonEnable = false;
            this.m_amperesBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_amperesBeltaraDisplay.Location = new System.Drawing.Point(409, 160);
            this.m_amperesBeltaraDisplay.MPKConnection = MPKConnectionType.NoMPKConnection;
            this.m_amperesBeltaraDisplay.Name = "m_amperesBeltaraDisplay";
            this.m_amperesBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_amperesBeltaraDisplay.TabIndex = 29;
            this.m_amperesBeltaraDisplay.Text = "PWR:Config:CurrentHarmanoic:HarmoincsTable:HarmoincsTableEditor:Amperes:BeltaraDispla" +
                "y";
            this.m_amperesBeltaraDisplay.UIParamIndex = 0;
            this.m_amperesBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_harmoincsTable
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_harmoincsTable.AllowUserToAddRows = false;
            this.m_harmoincsTable.BackgroundColor = System.Drawing.SystemColors.Control;
            this.m_harmoincsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_harmoincsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_harmoincsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_harmoincsTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_harmoincsTable.EnableHeadersVisualStyles = false;
            this.m_harmoincsTable.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.m_harmoincsTable.Location = new System.Drawing.Point(24, 24);
            this.m_harmoincsTable.MultiSelect = false;
            this.m_harmoincsTable.Name = "m_harmoincsTable";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_harmoincsTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_harmoincsTable.RowHeadersVisible = false;
            this.m_harmoincsTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_harmoincsTable.Size = new System.Drawing.Size(344, 376);
            this.m_harmoincsTable.TabIndex = 30;
            this.m_harmoincsTable.ReadOnly = true;
            this.m_harmoincsTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_harmoincsTable_CellClick);
            // 
            // HarmonicsTableEditorOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(816, 544);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "HarmonicsTableEditorOCW";
            this.Text = "HarmonicsTableEditorOCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.beltaraPanel2.ResumeLayout(false);
            this.beltaraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

         }

        private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel controlWindowPanel1;
        private BeltaraPanel beltaraPanel2;
        private BeltaraPanel beltaraPanel1;
        private BeltaraLabel m_modeValueLabel;
        private BeltaraLabel m_tableValueLabel;
        private BeltaraLabel m_classValueLabel;
        private BeltaraLabel modetekLabel;
        private BeltaraLabel tabletekLabel;
        private BeltaraLabel classtekLabel;
        private BeltaraDisplay m_amperesBeltaraDisplay;
        private BeltaraPushButton m_cancelPushButton;
        private BeltaraPushButton m_okPushButton;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Column order 0 = row number, 1 = amperes, 2 = percentage is assumed by every cell index
        /// used above.
        /// </summary>
        private System.Windows.Forms.DataGridView m_harmoincsTable;

	}
}
