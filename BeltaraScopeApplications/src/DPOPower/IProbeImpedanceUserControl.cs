/*
 * Shows and edits the current-probe impedance settings: a "Use Impedance Table" check box, a
 * drop-down of ten table names and an Edit button that opens an InductanceTableEditorOCW window.
 * The constructor builds the controls and then loads them from the configuration. User actions
 * write only to the configuration through SetConfiguration. HandlePropertyChanged mirrors
 * configuration changes back onto the controls, and for new table values it also saves the numbers
 * to a file. The check box state decides whether the drop-down and the Edit button are enabled.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
	/// <summary>
	/// This class shows the various fileds in current Harmonis Setup Preference Tab
	/// </summary>
	
	public class IProbeImpedanceUserControl : BaseUserControl
    {
		private System.ComponentModel.IContainer components;
        private CheckBox m_useImpedanceTableCheckBox;
        private BeltaraLine beltaraLine1;
        private BeltaraDropDown m_impedanceTableBeltaraDropDown;
        private BeltaraLine beltaraLine2;
        private BeltaraLine beltaraLine3;
        private BeltaraLine beltaraLine4;
        private BeltaraPushButton m_editBeltaraPushButton;
        /// <summary>
        /// The editor window is not added to mMainPanel; it opens on its own through ShowOCW from
        /// the Edit button.
        /// </summary>
        private InductanceTableEditorOCW m_inductanceTableEditorOCW;

        /// <summary>
        /// configuration names
        /// </summary>
        private string PropertyUseImpedanceTable = "UseImpedance";
        /// <summary>
        /// These keys are used both when writing configuration and when matching e.PropertyName in
        /// HandlePropertyChanged, so both directions stay on the same key.
        /// </summary>
        private string PropertyImpedanceTable = "ImpedanceTable";
        private string PropertyImpedanceTableValues = "ImpedanceTableValues";


        /// <summary>
        /// Instantiates an instance of <see cref="IProbeImpedanceUserControl"/> 
        /// </summary>
        /// <param name="configuration"></param>
        public IProbeImpedanceUserControl(IConfiguration configuration)
            : base(configuration)
        {
            //initialize the components in Control Window.
            InitializeComponent();

            // Runs after InitializeComponent because it writes into the controls created there.
            SetDefault();

        }

        /// <summary>
        /// Sets the default state of the user interface.
        /// </summary>
        private void SetDefault()
        {
            DebugTracer.WriteDebug("IProbeImpedanceUserControl",
                                       "SetDefault",
                                       "Loading UI with default value");
            // Convert.ToBoolean of a null configuration value gives false, which leaves the
            // drop-down and the Edit button disabled.
            bool useImpedanceTable = Convert.ToBoolean(GetConfiguration(PropertyUseImpedanceTable));
            this.m_useImpedanceTableCheckBox.Checked = useImpedanceTable;
            this.m_impedanceTableBeltaraDropDown.Enabled = useImpedanceTable;

            string impedanceTable = Convert.ToString(GetConfiguration(PropertyImpedanceTable));

            // Matches against DPOPWRConstants.CurrHarmImpTables rather than the drop-down's own
            // Items, so the position found there selects the drop-down entry at that position;
            // both lists must keep the same order.
            this.SetDropDownValue(impedanceTable, PowerConstants.DPOPWRConstants.CurrHarmImpTables, m_impedanceTableBeltaraDropDown);

           m_editBeltaraPushButton.Enabled = useImpedanceTable;

            //if Bool true that is checked called UI Load
            if (useImpedanceTable)
            {
                // The grid is only loaded when a table is in use: first the editor is pointed at
                // the named table, then its grid is filled with the stored values.
                m_inductanceTableEditorOCW.UpdateDataTable(impedanceTable);
                DataTable dataTable = GetConfiguration(PropertyImpedanceTableValues) as DataTable;

                m_inductanceTableEditorOCW.UpdateGridViewUI(dataTable);

            }

            

            
        }

        /// <summary>
        /// Returns the position of selectedValue in listOfValue, or -1; on -1 the drop-down keeps
        /// its current selection.
        /// </summary>
        private int SetDropDownValue(string selectedValue, string[] listOfValue, BeltaraDropDown dropDown)
        {
            int index = Array.IndexOf(listOfValue, selectedValue);
            if (index != -1)
            {
                dropDown.SelectedIndex = index;
            }
            return index;
        }
        
        

        /// <summary>
        /// A CheckBox toggles Checked before raising Click, so the new state is read here; enabling
        /// the drop-down and the button is left to HandlePropertyChanged.
        /// </summary>
        private void m_useImpedanceTableCheckBox_Click(object sender, EventArgs e)
        {
                bool useImpedanceTable = ((CheckBox)sender).Checked;
                SetConfiguration(PropertyUseImpedanceTable, useImpedanceTable);  
        }

        /// <summary>
        /// Changes that arrive with a null parent are ignored and not written.
        /// </summary>
        private void m_impedanceTableBeltaraDropDown_ChangeString(object objParent, string stringValue)
        {
            //call function SetConfiguration to update the user interface
            if (objParent != null)
            SetConfiguration(PropertyImpedanceTable, stringValue);
        }

        private void m_editBeltaraPushButton_Click(object sender, EventArgs e)
        {
            // show the OCW of table value
            DialogResult result = m_inductanceTableEditorOCW.ShowOCW();
            // Only OK stores the edited table; any other result leaves the configuration
            // unchanged.
            if (result == DialogResult.OK)
            {
                DataTable dataTable = m_inductanceTableEditorOCW.GetDataTable();
                SetConfiguration(PropertyImpedanceTableValues, dataTable);
            }
        }


        /// <summary>
        /// Handle the property changed after the UI is completely loaded.
        /// Used to update the values of UI according 
        /// to the change in measurement configuration parameters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string pName = e.PropertyName;
            DebugTracer.WriteDebug("IProbeImpedanceUserControl", "HandlePropertyChanged",
                                   "property change handler for " + pName);
            // The value is read back from the measurement configuration, not taken from the event
            // arguments.
            object pValue = mMeasurementConfiguration.GetProperty(pName);
            //update the use impedance checkbox value according to the measurement configuration
            if (pName == PropertyUseImpedanceTable)
            {
                bool useImpedanceTable = Convert.ToBoolean(pValue);
                this.m_useImpedanceTableCheckBox.Checked = useImpedanceTable;
                this.m_impedanceTableBeltaraDropDown.Enabled = useImpedanceTable;
                // Mirrors SetDefault, so the enabled states follow the flag whether it is set at
                // start-up or changed later.
                m_editBeltaraPushButton.Enabled = useImpedanceTable;
                //if Bool true that is checked called UI Load
                if (useImpedanceTable)
                {
                    string impedanceTable = Convert.ToString(GetConfiguration(PropertyImpedanceTable));
                    DataTable dataTable = m_inductanceTableEditorOCW.UpdateDataTable(impedanceTable);
                    dataTable = GetConfiguration(PropertyImpedanceTableValues) as DataTable;

                    m_inductanceTableEditorOCW.UpdateGridViewUI(dataTable);

                }


                // Each recognized property returns after its own branch, so at most one branch
                // runs per change.
                return;
            }

            //update the impedance dropdown value according to the measurement configuration
            if (pName == PropertyImpedanceTable)
            {
                string impedanceTable = Convert.ToString(pValue);
                // Unknown names leave the selection as it was, through SetDropDownValue returning
                // -1.
                this.SetDropDownValue(impedanceTable, PowerConstants.DPOPWRConstants.CurrHarmImpTables, this.m_impedanceTableBeltaraDropDown);
                DataTable dataTable = m_inductanceTableEditorOCW.UpdateDataTable(impedanceTable);
                
                return;
            }

            //update the table grid and store the table values of the selected impedance table
            if (pName == PropertyImpedanceTableValues)
            {
                DataTable dataTable = (DataTable)pValue;
                m_inductanceTableEditorOCW.UpdateGridViewUI(dataTable);

                // One double per row, in row order.
                double[] dtToWrite = new double[dataTable.Rows.Count];

                for (int rrowIndex = 0; rrowIndex < dataTable.Rows.Count; rrowIndex++)
                {
                    // Only column 1 of each row is saved; other columns are not written.
                    dtToWrite[rrowIndex] = Convert.ToDouble(dataTable.Rows[rrowIndex][1]);
                }

                string configValue = GetConfiguration(PropertyImpedanceTable).ToString();
                // Drops the first six characters of the table name; for example "Table 3" gives
                // "3" and "Table 10" gives "10". A name shorter than six characters throws
                // ArgumentOutOfRangeException, and a non-numeric rest makes Convert.ToInt32 throw
                // FormatException.
                string tableNumber = configValue.Substring(6);
                int index = Convert.ToInt32(tableNumber);

                // Writes the doubles for the table number parsed above.
                m_inductanceTableEditorOCW.TableSaveRecall.UpdateDataToFile(dtToWrite, index);
            
            }
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The base class is disposed last, after this control's own container.
			base.Dispose( disposing );
		}
		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_useImpedanceTableCheckBox = new System.Windows.Forms.CheckBox();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_impedanceTableBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_editBeltaraPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_inductanceTableEditorOCW = new Beltara.Scope.Applications.DPOPower.InductanceTableEditorOCW();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_useImpedanceTableCheckBox);
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.beltaraLine3);
            this.mMainPanel.Controls.Add(this.beltaraLine4);
            this.mMainPanel.Controls.Add(this.m_impedanceTableBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_editBeltaraPushButton);
            // 
            // m_useImpedanceTableCheckBox
            // 
            this.m_useImpedanceTableCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_useImpedanceTableCheckBox.Location = new System.Drawing.Point(12, 77);
            this.m_useImpedanceTableCheckBox.Name = "m_useImpedanceTableCheckBox";
            this.m_useImpedanceTableCheckBox.Size = new System.Drawing.Size(151, 24);
            this.m_useImpedanceTableCheckBox.TabIndex = 61;
            this.m_useImpedanceTableCheckBox.Text = "Use Impedance Table";
            this.m_useImpedanceTableCheckBox.Click += new System.EventHandler(this.m_useImpedanceTableCheckBox_Click);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LDVertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LTNormal;
            this.beltaraLine1.Location = new System.Drawing.Point(168, 34);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 145);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.BringToFront();
            this.beltaraLine1.TabIndex = 40;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LDVertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LTNormal;
            this.beltaraLine2.Location = new System.Drawing.Point(190, 72);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 40);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 54;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LDHorizontal;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LTNormal;
            this.beltaraLine3.Location = new System.Drawing.Point(190, 72);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(24, 1);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 56;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LDHorizontal;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LTNormal;
            this.beltaraLine4.Location = new System.Drawing.Point(190, 111);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(24, 1);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 57;
            // 
            // m_impedanceTableBeltaraDropDown
            // 
            this.m_impedanceTableBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_impedanceTableBeltaraDropDown.Caption = "Impedance";
            this.m_impedanceTableBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CNone;
            this.m_impedanceTableBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F);
            this.m_impedanceTableBeltaraDropDown.Items = new string[] {
        "Table 1",
        "Table 2",
        "Table 3",
        "Table 4",
        "Table 5",
        "Table 6",
        "Table 7",
        "Table 8",
        "Table 9",
        "Table 10"};
            this.m_impedanceTableBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CNone;
            this.m_impedanceTableBeltaraDropDown.Location = new System.Drawing.Point(215, 42);
            this.m_impedanceTableBeltaraDropDown.Name = "m_impedanceBeltaraDropDown";
            this.m_impedanceTableBeltaraDropDown.SelectedIndex = 0;
            this.m_impedanceTableBeltaraDropDown.Size = new System.Drawing.Size(85, 40);
            this.m_impedanceTableBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.csNumberTextEntry;
            this.m_impedanceTableBeltaraDropDown.TabIndex = 49;
            this.m_impedanceTableBeltaraDropDown.Text = "PWR:Config:CurrentHarmonics:IProbeImpedance:Impedance:BeltaraDropDown";
            this.m_impedanceTableBeltaraDropDown.UICurrentEnum = 0;
            this.m_impedanceTableBeltaraDropDown.UICurrentEnumIndex = 0;
            this.m_impedanceTableBeltaraDropDown.UICurrentNumericValue = ((object)(0));
            this.m_impedanceTableBeltaraDropDown.UICurrentStringValue = "";
            this.m_impedanceTableBeltaraDropDown.UIParamID = null;
            this.m_impedanceTableBeltaraDropDown.UIParamIndex = -1;
            this.m_impedanceTableBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_impedanceTableBeltaraDropDown_ChangeString);
            // 
            // m_editBeltaraPushButton
            // 
            this.m_editBeltaraPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_editBeltaraPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.ReadWrite;
            this.m_editBeltaraPushButton.ButtonText = "Edit";
            this.m_editBeltaraPushButton.Caption = "";
            this.m_editBeltaraPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_editBeltaraPushButton.Location = new System.Drawing.Point(215, 96);
            this.m_editBeltaraPushButton.Name = "m_editBeltaraPushButton";
            this.m_editBeltaraPushButton.Size = new System.Drawing.Size(55, 28);
            this.m_editBeltaraPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.csEnum;
            this.m_editBeltaraPushButton.TabIndex = 50;
            this.m_editBeltaraPushButton.Text = "PWR:Config:CurrentHarmonics:IProbeImpedance:Impedance:Edit:BeltaraPushButton";
            this.m_editBeltaraPushButton.UICurrentStringValue = null;
            this.m_editBeltaraPushButton.UIParamID = null;
            this.m_editBeltaraPushButton.UIParamIndex = 0;
            this.m_editBeltaraPushButton.VectorImageSource = null;
            this.m_editBeltaraPushButton.Click += new System.EventHandler(this.m_editBeltaraPushButton_Click);
            // 
            // IProbeImpedanceUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    
    }
}
