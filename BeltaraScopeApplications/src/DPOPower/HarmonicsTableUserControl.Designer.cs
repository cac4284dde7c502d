#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Drawing;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Utils;

#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    public class HarmonicsTableUserControl : BaseUserControl
    {
        #region Member Variables
        private bool TableChanged = false;
        private System.ComponentModel.IContainer components;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_classBeltaraDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_harmonicBeltaraDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_editBeltaraPushButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine6;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel m_controlPanel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_inputPowerBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_powerFactorBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_fundamentalCurrentBeltaraDisplay;
        private CheckBox m_filterCheckBox;
        private HarmonicsTableEditorOCW m_harmonicsTableEditorOCW;

        private string PropertyClass = "Class";
        private string PropertyHarmonicTable = "HarmonicTable";
        private string PropertyHarmonicOrder = "HarmonicOrder";
        private string PropertyInputPower = "InputPower";
        private string PropertyPowerFactor = "PowerFactor";
        private string PropertyFundamentalCurrent = "FundamentalCurrent";
        private string PropertyLimitsDataTable = "LimitsDataTable";
        private string PropertyFilter = "Filter";
        private CHHarmonicsTableSaveRecall harmonicsTableSaveRecall = new CHHarmonicsTableSaveRecall();
        private double LN_2_LOG = 1 / Math.Log(10);

        #endregion Member Variables

        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="configuration"></param>
        public HarmonicsTableUserControl(Beltara.Scope.Applications.Common.Interfaces.IConfiguration configuration)
            : base(configuration)
        {
            InitializeComponent();

            BeltaraDisplayInitalize(m_inputPowerBeltaraDisplay, 0.0, 600.0, 0.1, 100.0, "W");
            m_inputPowerBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            BeltaraDisplayInitalize(m_powerFactorBeltaraDisplay, 0.0, 1.0, 0.1, 1.0, "");
            m_powerFactorBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            BeltaraDisplayInitalize(m_fundamentalCurrentBeltaraDisplay, 0.0, 16.0, 0.1, 15.0, "Amp");
            m_fundamentalCurrentBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(HandleBeltaraDisplayChangeValue);

            SetDefault();
        }
        #endregion constructors

        #region private methods.

        private void SetDefault()
        {

            /// setting the list items for the class drop down.
            m_classBeltaraDropDown.Items = DPOPWRConstants.CurrHarmClasses;

            ////Setting the class from the configuration
            string selectedClass = Convert.ToString(GetConfiguration(PropertyClass));
            
            SetDropDownValue(selectedClass, DPOPWRConstants.CurrHarmClasses, m_classBeltaraDropDown);


            /// ssetting the list items for the harmonic drop down.
            m_harmonicBeltaraDropDown.Items = DPOPWRConstants.CurrHarmHarmonicsTable;

            ///// setting the harmonic values of drop down from the configuration
            string selectedHarmonic = Convert.ToString(GetConfiguration(PropertyHarmonicTable));
            SetDropDownValue(selectedHarmonic, DPOPWRConstants.CurrHarmHarmonicsTable, m_harmonicBeltaraDropDown);

            //// Setting the value of the input power, powerfactor and fundamental current value beltara displays.
            m_inputPowerBeltaraDisplay.Enabled = false;
            double doubleValue = Convert.ToDouble(GetConfiguration(PropertyInputPower));
            SetBeltaraDisplayValue(m_inputPowerBeltaraDisplay, doubleValue);
            
            m_powerFactorBeltaraDisplay.Enabled = false;
            doubleValue = Convert.ToDouble(GetConfiguration(PropertyPowerFactor));
            SetBeltaraDisplayValue(m_powerFactorBeltaraDisplay, doubleValue);
            
            m_fundamentalCurrentBeltaraDisplay.Enabled = false;
            doubleValue = Convert.ToDouble(GetConfiguration(PropertyFundamentalCurrent));
            SetBeltaraDisplayValue(m_fundamentalCurrentBeltaraDisplay, doubleValue);

            ////Setting the state of the harmonicsTableEditorOCW 
            DataTable configDataTable = GetConfiguration(PropertyLimitsDataTable) as DataTable;
            string configTableNameSelected = Convert.ToString(GetConfiguration(PropertyHarmonicTable));
            string configStdateSelected = SupportingClass.Instance.CHLimitsTableState;
            string configClassSelected = Convert.ToString(GetConfiguration(PropertyClass));
            m_harmonicsTableEditorOCW.UpdateTheUI(configTableNameSelected, configStdateSelected, configClassSelected, configDataTable);

            /// setting the state of the filter check box.
            bool booleanValue = Convert.ToBoolean(GetConfiguration(PropertyFilter));
            m_filterCheckBox.Checked = booleanValue;

            SettingUIStateAccordingTOClass(selectedClass);

            string standerdSelected = Convert.ToString(GetConfiguration("StanderdSelected"));
            UpdateControlStateOnStandard(standerdSelected);
        }

        /// <summary>
        /// This function helps to populate the limits Data table with data
        /// </summary>
        /// <param name="limitsTable">Limits table array</param>
        /// <returns>populated Data table with computed values</returns>
        private DataTable CreateLimitsDataTable(double[] limitsTable)
        {
            ////Create Data tables.
            DataTable limitsDataTable = new DataTable();

            //// Create the Columns for the data table.
            limitsDataTable.Columns.Add("Harmonic", typeof(Int32));
            limitsDataTable.Columns.Add("Ampere", typeof(double));
            limitsDataTable.Columns.Add("dBuA", typeof(double));

            int Length = limitsTable.Length;

            //// Feed the Data table with ampere values and helping fields like
            //// harmonic numbers and dBuA values.
            for (int count = 1; count <= Length; count++)
            {
                int Harmonic = count;
                double Ampere = limitsTable[count - 1];
                double dBuA;
                string selectedClass = Convert.ToString(GetConfiguration(PropertyClass));

                if (selectedClass == "Class C")
                     {dBuA = Ampere *100 ;}
                else
                {dBuA = Math.Max( 0 , 20 * Math.Log(Ampere) * LN_2_LOG + 120);}

                dBuA = Math.Round(dBuA, 2);
                limitsDataTable.Rows.Add(new Object[] { Harmonic, Ampere, dBuA });

            }

            return limitsDataTable;
        }

        /// <summary>
        /// Sets the value to the drop down and sets the selected index corresponding to the selected value.
        /// </summary>
        /// <param name="selectedValue">selected Value</param>
        /// <param name="listOfValue">dropdown list items</param>
        /// <returns></returns>
        private int SetDropDownValue(string selectedValue, string[] listOfValue, Zalrotor.Scope.UI.CommonControls.BeltaraDropDown dropDown)
        {
            int index = Array.IndexOf(listOfValue, selectedValue);

            if (index != -1)
            {
                dropDown.SelectedIndex = index;
            }

            return index;
        }

        /// <summary>
        /// initialize a beltara display
        /// </summary>
        /// <param name="beltaraDisplay">beltara display</param>
        /// <param name="min">Min value</param>
        /// <param name="max">Max Value</param>
        /// <param name="res">resolution</param>
        /// <param name="value">State Value</param>
        /// <param name="unit">Unit to be displayed in the UI</param>
        private void BeltaraDisplayInitalize(Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel MPKmodel = new MPKModel();
            beltaraDisplay.Tag = MPKmodel;

            MPKmodel.Min = min;
            MPKmodel.Max = max;
            MPKmodel.CoarseResolution = res;
            MPKmodel.Value = value;
            MPKmodel.Units = unit;
            MPKmodel.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = MPKmodel.Process();
            beltaraDisplay.MinValue = MPKmodel.ConstructMinMaxWithUnits(MPKmodel.Min);
            beltaraDisplay.MaxValue = MPKmodel.ConstructMinMaxWithUnits(MPKmodel.Max);
        }

        private void SetBeltaraDisplayValue(Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDisplay,
            double freqvalue)
        {
            MPKModel mpkModel = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = mpkModel.ProcessValue(freqvalue);
        }

        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string text = (sender as Zalrotor.Scope.UI.CommonControls.BeltaraDisplay).Text;

            SetBeltaraDisplay(text);


        }

        /// <summary>
        /// To set the BeltaraDisplay Value
        /// </summary>
        /// <param name="text"></param>
        private void SetBeltaraDisplay(string text)
        {
            MPKController controller = MPKController.GetInstance();
            int paramIndex1 = -1;
            int paramIndex2 = -1;

            Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDispay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            if (m_inputPowerBeltaraDisplay.Text.Equals(text))
            { beltaraDispay = m_inputPowerBeltaraDisplay; }

            else if (m_powerFactorBeltaraDisplay.Text.Equals(text))
            { beltaraDispay = m_powerFactorBeltaraDisplay; }

            else if (m_fundamentalCurrentBeltaraDisplay.Text.Equals(text))
            { beltaraDispay = m_fundamentalCurrentBeltaraDisplay; }

            paramIndex1 = 0;
            paramIndex2 = 1;



            controller.BuddyAvailable = true;
            controller.KeyBoardNeeded = false;
            controller.AssignOwner(beltaraDispay, paramIndex1);
            beltaraDispay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDispay.BuddyParamIndex = paramIndex2;
        }

        private void m_classBeltaraDropDown_ChangeString(object objParent, string stringValue)
        {
            if (objParent != null)
            {
                ////Update class value in configuration
                SetConfiguration(PropertyClass, stringValue);
            }
        }
        private void m_harmonicDropDown_ChangeString(object objParent, string stringValue)
        {
            if (objParent != null)
            {
                ////Update harmonic value in configuration
                SetConfiguration(PropertyHarmonicTable, stringValue);
            }
        }
        private void m_editBeltaraPushButton_Click(object sender, EventArgs e)
        {
            DataTable configDataTable = GetConfiguration(PropertyLimitsDataTable) as DataTable;
            string configTableNameSelected = Convert.ToString(GetConfiguration(PropertyHarmonicTable));
            string configStdateSelected = SupportingClass.Instance.CHLimitsTableState;
            string configClassSelected = Convert.ToString(GetConfiguration(PropertyClass));

            m_harmonicsTableEditorOCW.UpdateTheUI(configTableNameSelected, configStdateSelected, configClassSelected, configDataTable);

            DialogResult result = m_harmonicsTableEditorOCW.ShowHatmonicsTableOCW();

            if (result == DialogResult.OK)
            {
                DataTable HarmonicsTable = m_harmonicsTableEditorOCW.HarmonicsTable;

                int harmonicOrder = (int)GetConfiguration(PropertyHarmonicOrder);
                double[] limitsArray = new double[harmonicOrder];
                ////Construct the limits array from the data table
                for (int count = 0; count < harmonicOrder; count++)
                {
                    limitsArray[count] = Convert.ToDouble(HarmonicsTable.Rows[count][1]);
                }

                CHLimitsFileData fileData = GenerateLimitsDatatable();
                fileData.LimitsArray = limitsArray;

                ////Save the limit to the use table's file
                harmonicsTableSaveRecall.saveDataToFile(fileData, harmonicOrder);

                ////Clearing the harmonic table configuration.
                SetConfiguration(PropertyLimitsDataTable, null);

                ////Update the new data table value in configuration.
                SetConfiguration(PropertyLimitsDataTable, HarmonicsTable);
            }
        }

        /// <summary>
        /// Handle change value of the beltara displays
        /// </summary>
        /// <param name="parent">the beltaraDisplay itself</param>
        /// <param name="objValue">string value</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDisplay = (Zalrotor.Scope.UI.CommonControls.BeltaraDisplay)parent;
                string stringValue = (string)objValue;


                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && stringValue.Length > 0)
                {

                    double value = (beltaraDisplay.Tag as MPKModel).Value;

                    if (beltaraDisplay == m_inputPowerBeltaraDisplay)
                    {
                        /// Update input power value in configuration
                        SetConfiguration(PropertyInputPower, value);
                    }
                    else if (beltaraDisplay == m_powerFactorBeltaraDisplay)
                    {
                        ////Update power factor value in configuration
                        SetConfiguration(PropertyPowerFactor, value);
                    }
                    else if (beltaraDisplay == m_fundamentalCurrentBeltaraDisplay)
                    {
                        ////Update fundamental current value in configuration
                        SetConfiguration(PropertyFundamentalCurrent, value);
                    }
                }
            }
        }

        private void m_filterCheckBox_Click(object sender, EventArgs e)
        {
            bool status = (sender as CheckBox).Checked;
            SetConfiguration(PropertyFilter, status);
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            string propertyName = e.PropertyName;
            DebugTracer.WriteDebug("HarmonicsTableUserControl",
                "HandlePropertyChanged",
                "property change handler for " + propertyName);

            ////production harmonic monic class value.
            string harmonicClass = (string)GetConfiguration("Class");

            object value = mMeasurementConfiguration.GetProperty(propertyName);

            if (propertyName == PropertyClass)
            {
                //// Setting the class from the configuration
                string selectedClass = Convert.ToString(value);
                SetDropDownValue(selectedClass, DPOPWRConstants.CurrHarmClasses, m_classBeltaraDropDown);

                SettingUIStateAccordingTOClass(selectedClass);

                SupportingClass.Instance.CHLimitsTableState = "Standard";

                CHLimitsFileData fileData = GenerateLimitsDatatable();

                int harmonicOrder = (int)GetConfiguration(PropertyHarmonicOrder);

                if (!TableChanged)
                {
                    ////Save the limits based on the changed class
                    harmonicsTableSaveRecall.saveDataToFile(fileData, harmonicOrder);
                }
                ////Get the limits based on the configured class
                fileData = harmonicsTableSaveRecall.recallDataFromFile(fileData.Table, harmonicOrder, harmonicClass);
                double[] LimitsArray = fileData.LimitsArray;

                if (!TableChanged)
                {
                    ////Construct the data table after updation.
                    SetConfiguration(PropertyLimitsDataTable, CreateLimitsDataTable(LimitsArray));
                }
                TableChanged = false;
            }

            /// IEC61000 Frame work update scenario 1.4 
            /// This scenario is based on the updated limits table value, 
            /// the source file variant is updated accordingly.
            if (propertyName == PropertyHarmonicTable)
            {
                ////Setting HarmonicTable onto the drop down and changing the index
                string selectedHarmonic = Convert.ToString(value);
                SetDropDownValue(selectedHarmonic, DPOPWRConstants.CurrHarmHarmonicsTable, m_harmonicBeltaraDropDown);

                TableChanged = true;
                ////Get the updated Limits table for the choosen table
                string temp = selectedHarmonic.Substring(6);
                int limitType = Convert.ToInt32(temp);
                int order = (int)GetConfiguration(PropertyHarmonicOrder);
                CHLimitsFileData fileData = harmonicsTableSaveRecall.recallDataFromFile(limitType, order, harmonicClass);

                ////Set the compoment of the Tables file to the default confiuration.
                SetConfiguration(PropertyClass, fileData.Class);
                SupportingClass.Instance.CHLimitsTableState = fileData.TableStandards;
                ////Setting the table contents.
                SetConfiguration(PropertyLimitsDataTable, CreateLimitsDataTable(fileData.LimitsArray));
            }

            /// IEC61000 framework update senario.
            /// Input power value is updated.
            if (propertyName == PropertyInputPower)
            {
                double doubleValue = Convert.ToDouble(value);
                ////Setting inputpower value onto Tekdisplay.
                SetBeltaraDisplayValue(m_inputPowerBeltaraDisplay, doubleValue);
            }

            /// IEC61000 framework update senario.
            /// Power Factor value is updated.
            if (propertyName == PropertyPowerFactor)
            {
                double doubleValue = Convert.ToDouble(value);
                ////Setting power factor value onto Tekdisplay.
                SetBeltaraDisplayValue(m_powerFactorBeltaraDisplay, doubleValue);

            }

            /// IEC61000 framework update senario.
            /// Fundamental current value is updated.
            if (propertyName == PropertyFundamentalCurrent)
            {
                double doubleValue = Convert.ToDouble(value);
                ////Setting fundamental current value onto Tekdisplay.
                SetBeltaraDisplayValue(m_fundamentalCurrentBeltaraDisplay, doubleValue);
            }

            /// IEC61000 framework update senario.
            /// LimitsDataTable value is updated.
            if (propertyName == PropertyLimitsDataTable)
            {
                DataTable configDataTable = new DataTable();
                configDataTable = value as DataTable;
                ////Setting the updated value to the harmonicEditor control.
                string configTableNameSelected = Convert.ToString(GetConfiguration(PropertyHarmonicTable));
                string configStdateSelected = SupportingClass.Instance.CHLimitsTableState;
                string configClassSelected = Convert.ToString(GetConfiguration(PropertyClass));
                m_harmonicsTableEditorOCW.UpdateTheUI(configTableNameSelected, configStdateSelected, configClassSelected, configDataTable);

            }

            /// IEC61000 framework update senario.
            /// Filter value is updated.
            if (propertyName == PropertyFilter)
            {
                bool booleanValue = Convert.ToBoolean(value);
                ////Setting the updated filter value onto the filter check box.
                m_filterCheckBox.Checked = booleanValue;
            }

            if (propertyName == "StanderdSelected")
            {
                string standerdSelected = Convert.ToString(value);
                UpdateControlStateOnStandard(standerdSelected);
            }
        }

        /// <summary>
        /// Generate the CHLimitsFileData datatable from the configuration and return it.
        /// </summary>
        /// <returns></returns>
        private CHLimitsFileData GenerateLimitsDatatable()
        {
            CHLimitsFileData fileData = new CHLimitsFileData();
            string standard = SupportingClass.Instance.CHLimitsTableState;
            fileData.TableStandards = standard;
            string currentHarmonicSelected = Convert.ToString(GetConfiguration(PropertyHarmonicTable));
            string currentHarmonic = currentHarmonicSelected.Substring(6);
            int harmonicTable = Convert.ToInt32(currentHarmonic);
            fileData.Table = harmonicTable;
            double powerFactor = Convert.ToDouble(GetConfiguration(PropertyPowerFactor));
            fileData.PowerFactor = powerFactor;
            double inputPower = Convert.ToDouble(GetConfiguration(PropertyInputPower));
            fileData.InputPower = inputPower;
            string HarmonicClass = Convert.ToString(GetConfiguration(PropertyClass));
            fileData.Class = HarmonicClass;
            CHStandardLimitsProvider standarsLimitsTableProvider = new CHStandardLimitsProvider((int)GetConfiguration(PropertyHarmonicOrder));

            fileData.LimitsArray = standarsLimitsTableProvider.GenerateLimitTable(fileData);

            return fileData;
        }

        private void SettingUIStateAccordingTOClass(string selectedClass)
        {
            if (selectedClass == DPOPWRConstants.CurrHarmClasses[2] ||
                selectedClass == DPOPWRConstants.CurrHarmClasses[3])
            {
                m_editBeltaraPushButton.Enabled = false;
                m_inputPowerBeltaraDisplay.Enabled = true;

                if (selectedClass == DPOPWRConstants.CurrHarmClasses[2])
                {
                    m_powerFactorBeltaraDisplay.Enabled = true;
                    m_fundamentalCurrentBeltaraDisplay.Enabled = true;
                }
                else
                {
                    m_powerFactorBeltaraDisplay.Enabled = false;
                    m_fundamentalCurrentBeltaraDisplay.Enabled = false;
                }
            }
            else
            {
                m_editBeltaraPushButton.Enabled = true;
                m_inputPowerBeltaraDisplay.Enabled = false;
                m_powerFactorBeltaraDisplay.Enabled = false;
                m_fundamentalCurrentBeltaraDisplay.Enabled = false;
            }
        }

        private void UpdateControlStateOnStandard(string standerdSelected)
        {
            if (standerdSelected == DPOPWRConstants.CurrHarmType[0])
            {
                m_classBeltaraDropDown.Enabled = true;
                m_harmonicBeltaraDropDown.Enabled = true;
                m_filterCheckBox.Enabled = false;

                string selectedClass = Convert.ToString(GetConfiguration(PropertyClass));
                SettingUIStateAccordingTOClass(selectedClass);
            }
            else if (standerdSelected == DPOPWRConstants.CurrHarmType[1])
            {
                m_classBeltaraDropDown.Enabled = true;
                m_harmonicBeltaraDropDown.Enabled = true;
                m_filterCheckBox.Enabled = true;

                string selectedClass = Convert.ToString(GetConfiguration(PropertyClass));
                SettingUIStateAccordingTOClass(selectedClass);
            }
            else if (standerdSelected == DPOPWRConstants.CurrHarmType[2])
            {
                m_classBeltaraDropDown.Enabled = false;
                m_editBeltaraPushButton.Enabled = false;
                m_harmonicBeltaraDropDown.Enabled = false;
                m_filterCheckBox.Enabled = false;
                m_fundamentalCurrentBeltaraDisplay.Enabled = false;
                m_powerFactorBeltaraDisplay.Enabled = false;
                m_inputPowerBeltaraDisplay.Enabled = false;
            }
            else if (standerdSelected == DPOPWRConstants.CurrHarmType[3])
            {

                m_classBeltaraDropDown.Enabled = false;
                m_editBeltaraPushButton.Enabled = true;
                m_harmonicBeltaraDropDown.Enabled = false;
                m_filterCheckBox.Enabled = false;
                m_fundamentalCurrentBeltaraDisplay.Enabled = false;
                m_powerFactorBeltaraDisplay.Enabled = false;
                m_inputPowerBeltaraDisplay.Enabled = false;
            }
        }

        #endregion //private methods.

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.m_classBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_harmonicBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_editBeltaraPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_editBeltaraPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine6 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_controlPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_inputPowerBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_powerFactorBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_fundamentalCurrentBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_harmonicsTableEditorOCW = new Beltara.Scope.Applications.DPOPower.HarmonicsTableEditorOCW();
            this.m_filterCheckBox = new System.Windows.Forms.CheckBox();

            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            //
            this.mMainPanel.Controls.Add(this.m_classBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_harmonicBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_editBeltaraPushButton);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.m_controlPanel);
            this.mMainPanel.Controls.Add(this.beltaraLine3);
            this.mMainPanel.Controls.Add(this.beltaraLine4);
            this.mMainPanel.Controls.Add(this.beltaraLine5);
            this.mMainPanel.Controls.Add(this.beltaraLine6);
            this.mMainPanel.Controls.Add(this.m_filterCheckBox);
            // 
            // m_classBeltaraDropDown
            // 
            this.m_classBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_classBeltaraDropDown.Caption = "Class";
            this.m_classBeltaraDropDown.CaptionSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.AppControlParam;
            this.m_classBeltaraDropDown.Font = new System.Drawing.Font("Arial",9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_classBeltaraDropDown.Items = new string[] {
        "Class A",
        "Class B",
        "Class C",
        "Class D"};
            this.m_classBeltaraDropDown.Location = new System.Drawing.Point(35,12);
            this.m_classBeltaraDropDown.ListItemSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.AppControlParam;
            this.m_classBeltaraDropDown.Name = "m_classBeltaraDropDown";
            this.m_classBeltaraDropDown.SelectedIndex = 0;
            this.m_classBeltaraDropDown.Size = new System.Drawing.Size(85,40);
            this.m_classBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NoAdjustment;
            this.m_classBeltaraDropDown.TabIndex = 41;
            this.m_classBeltaraDropDown.Text =
                "PWR:Config:CurrentHarmonic:Harmonic:Class:DropDown";
            this.m_classBeltaraDropDown.UICurrentEnum = 0;
            this.m_classBeltaraDropDown.UICurrentEnumIndex = 0;
            this.m_classBeltaraDropDown.UICurrentNumericValue = 0;
            this.m_classBeltaraDropDown.UICurrentStringValue = "";
            this.m_classBeltaraDropDown.UIParamID = null;
            this.m_classBeltaraDropDown.UIParamIndex = -1;
            this.m_classBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_classBeltaraDropDown_ChangeString);

            // 
            // m_harmonicBeltaraDropDown
            // 
            this.m_harmonicBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_harmonicBeltaraDropDown.Caption = "Harmonic";
            this.m_harmonicBeltaraDropDown.CaptionSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.AppControlParam;
            this.m_harmonicBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_harmonicBeltaraDropDown.Items = new string[] {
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
            this.m_harmonicBeltaraDropDown.Location = new System.Drawing.Point(265, 12);
            this.m_harmonicBeltaraDropDown.ListItemSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.AppControlParam;
            this.m_harmonicBeltaraDropDown.Name = "m_harmonicDropDown";
            this.m_harmonicBeltaraDropDown.SelectedIndex = 0;
            this.m_harmonicBeltaraDropDown.Size = new System.Drawing.Size(85, 40);
            this.m_harmonicBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NoAdjustment;
            this.m_harmonicBeltaraDropDown.TabIndex = 42;
            this.m_harmonicBeltaraDropDown.Text =
                "PWR:Config:CurrentHarmoinc:HarmonicTable:Harmonic:DropDown";
            this.m_harmonicBeltaraDropDown.UICurrentEnum = 0;
            this.m_harmonicBeltaraDropDown.UICurrentEnumIndex = 0;
            this.m_harmonicBeltaraDropDown.UICurrentNumericValue = 0;
            this.m_harmonicBeltaraDropDown.UICurrentStringValue = "";
            this.m_harmonicBeltaraDropDown.UIParamID = null;
            this.m_harmonicBeltaraDropDown.UIParamIndex = -1;
            this.m_harmonicBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_harmonicDropDown_ChangeString);

            // 
            // m_editBeltaraPushButton
            // 
            this.m_editBeltaraPushButton.BackColor = System.Drawing.Color.Transparent;
            this.m_editBeltaraPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.PushButton;
            this.m_editBeltaraPushButton.ButtonText = "Edit";
            this.m_editBeltaraPushButton.Caption = "";
            this.m_editBeltaraPushButton.Font = new System.Drawing.Font("Arial",9.0F, System.Drawing.FontStyle.Bold);
            this.m_editBeltaraPushButton.Location = new System.Drawing.Point(370, 24);
            this.m_editBeltaraPushButton.Name = "m_editBeltaraPushButton";
            this.m_editBeltaraPushButton.Size = new System.Drawing.Size(55,28);
            this.m_editBeltaraPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Auto;
            this.m_editBeltaraPushButton.TabIndex = 43;
            this.m_editBeltaraPushButton.Text =
                "PWR:Config:CurrentHarmonics:HarmonicTable:Edit:BeltaraPushButton";
            this.m_editBeltaraPushButton.UICurrentStringValue = null;
            this.m_editBeltaraPushButton.UIParamID = null;
            this.m_editBeltaraPushButton.UIParamIndex = 0;
            this.m_editBeltaraPushButton.VectorImageSource = null;
            this.m_editBeltaraPushButton.Click += new System.EventHandler(this.m_editBeltaraPushButton_Click);

            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255))))
                , ((int)(((byte)(153))))
                , ((int)(((byte)(0))))
             );
            this.beltaraLine2.LineDirection =
                Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Landscape;
            this.beltaraLine2.LineType =
                Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(350, 38);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(20, 2);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 61;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255))))
                , ((int)(((byte)(153))))
                , ((int)(((byte)(0))))
             );
            this.beltaraLine3.LineDirection =
                Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Landscape;
            this.beltaraLine3.LineType =
                Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine3.Location = new System.Drawing.Point(36, 52);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(1, 60);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 58;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255))))
                , ((int)(((byte)(153))))
                , ((int)(((byte)(0))))
             );
            this.beltaraLine4.LineDirection =
                Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Landscape;
            this.beltaraLine4.LineType =
                Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine4.Location = new System.Drawing.Point(36, 110);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(15, 2);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 61;
            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255))))
                , ((int)(((byte)(153))))
                , ((int)(((byte)(0))))
             );
            this.beltaraLine5.LineDirection =
                Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Landscape;
            this.beltaraLine5.LineType =
                Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine5.Location = new System.Drawing.Point(400, 52);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(1, 60);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 58;
            // 
            // beltaraLine6
            // 
            this.beltaraLine6.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255))))
                , ((int)(((byte)(153))))
                , ((int)(((byte)(0))))
             );
            this.beltaraLine6.LineDirection =
                Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Landscape;
            this.beltaraLine6.LineType =
                Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine6.Location = new System.Drawing.Point(386, 110);
            this.beltaraLine6.Name = "beltaraLine6";
            this.beltaraLine6.Size = new System.Drawing.Size(15, 2);
            this.beltaraLine6.SQEName = "";
            this.beltaraLine6.TabIndex = 61;

            // 
            // m_controlPanel
            //
            this.m_controlPanel.Controls.Add(this.m_inputPowerBeltaraDisplay);
            this.m_controlPanel.Controls.Add(this.m_powerFactorBeltaraDisplay);
            this.m_controlPanel.Controls.Add(this.m_fundamentalCurrentBeltaraDisplay);
            this.m_controlPanel.Location = new System.Drawing.Point(50, 72);
            this.m_controlPanel.Name = "m_controlPanel";
            this.m_controlPanel.Size = new System.Drawing.Size(336, 104);
            this.m_controlPanel.TabIndex = 49;
            this.m_controlPanel.Text =
                "PWR:Config:CurrentHarmonic:HarmonicsTable:Control:BeltaraPanel";
            // 
            // m_inputPowerBeltaraDisplay
            //
            this.m_inputPowerBeltaraDisplay.AppControl = true;
            this.m_inputPowerBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_inputPowerBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_inputPowerBeltaraDisplay.Caption = "Input Power";
            this.m_inputPowerBeltaraDisplay.CaptionSource =
        Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.BuddyParam;
            this.m_inputPowerBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow",8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_inputPowerBeltaraDisplay.IncDecButtonEnable = false;
            this.m_inputPowerBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_inputPowerBeltaraDisplay.Location = new System.Drawing.Point(12,10);
            this.m_inputPowerBeltaraDisplay.MPKConnection =
        Zalrotor.Scope.UI.CommonControls.MPKConnectionType.UIOnly;
            this.m_inputPowerBeltaraDisplay.Name = "m_inputPowerBeltaraDisplay";
            this.m_inputPowerBeltaraDisplay.Size = new System.Drawing.Size(122,40);
            this.m_inputPowerBeltaraDisplay.TabIndex = 29;
            this.m_inputPowerBeltaraDisplay.Text =
        "PWR:Config:currentHarmonics:HarmonicTable:InputPower:BeltaraDisplay";
            this.m_inputPowerBeltaraDisplay.UIParamIndex = 0;
            this.m_inputPowerBeltaraDisplay.OnDisplayMouseDown +=
                new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_powerFactorBeltaraDisplay
            //
            this.m_powerFactorBeltaraDisplay.AppControl = true;
            this.m_powerFactorBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_powerFactorBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_powerFactorBeltaraDisplay.Caption = "Power Factor";
            this.m_powerFactorBeltaraDisplay.CaptionSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.BuddyParam;
            this.m_powerFactorBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_powerFactorBeltaraDisplay.IncDecButtonEnable = false;
            this.m_powerFactorBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_powerFactorBeltaraDisplay.Location = new System.Drawing.Point(182,10);
            this.m_powerFactorBeltaraDisplay.MPKConnection =
                Zalrotor.Scope.UI.CommonControls.MPKConnectionType.UIOnly;
            this.m_powerFactorBeltaraDisplay.Name = "m_powerFactorBeltaraDisplay";
            this.m_powerFactorBeltaraDisplay.Size = new System.Drawing.Size(122,40);
            this.m_powerFactorBeltaraDisplay.TabIndex = 29;
            this.m_powerFactorBeltaraDisplay.Text =
        "PWR:Config:currentHarmonics:HarmonicTable:PowerFactor:BeltaraDisplay";
            this.m_powerFactorBeltaraDisplay.UIParamIndex = 0;
            this.m_powerFactorBeltaraDisplay.OnDisplayMouseDown +=
                new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_fundamentalCurrentBeltaraDisplay
            //
            this.m_fundamentalCurrentBeltaraDisplay.AppControl = true;
            this.m_fundamentalCurrentBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_fundamentalCurrentBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_fundamentalCurrentBeltaraDisplay.Caption = "Fund. Current";
            this.m_fundamentalCurrentBeltaraDisplay.CaptionSource =
                Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.BuddyParam;
            this.m_fundamentalCurrentBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fundamentalCurrentBeltaraDisplay.IncDecButtonEnable = false;
            this.m_fundamentalCurrentBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_fundamentalCurrentBeltaraDisplay.Location = new System.Drawing.Point(100,58);
            this.m_fundamentalCurrentBeltaraDisplay.MPKConnection =
                Zalrotor.Scope.UI.CommonControls.MPKConnectionType.UIOnly;
            this.m_fundamentalCurrentBeltaraDisplay.Name = "m_fundamentalCurrentBeltaraDisplay";
            this.m_fundamentalCurrentBeltaraDisplay.Size = new System.Drawing.Size(122,40);
            this.m_fundamentalCurrentBeltaraDisplay.TabIndex = 29;
            this.m_fundamentalCurrentBeltaraDisplay.Text =
                "PWR:Config:currentHarmonics:HarmonicTable:fundamentalCurrent:BeltaraDisplay";
            this.m_fundamentalCurrentBeltaraDisplay.UIParamIndex = 0;
            this.m_fundamentalCurrentBeltaraDisplay.OnDisplayMouseDown +=
                new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_filterCheckBox
            // 
            this.m_filterCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_filterCheckBox.Location = new System.Drawing.Point(50,185);
            this.m_filterCheckBox.Name = "m_filterCheckBox";
            this.m_filterCheckBox.Size = new System.Drawing.Size(122,40);
            this.m_filterCheckBox.TabIndex = 60;
            this.m_filterCheckBox.Text = "Filter";
            this.m_filterCheckBox.Click += new EventHandler(this.m_filterCheckBox_Click);

            // 
            // HarmonicsTableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
