using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.ControlWindows;

namespace Beltara.Scope.Applications.DPOPower
{
    partial class CurrentHarmonicsResultsOCW
    {
        private System.ComponentModel.IContainer components = null;

        private ControlWindowPanel resultsControlWindowPanel;
        protected DataGridView m_HarmonicsTable;
        private DataGridViewTextBoxColumn dataGridViewTextBoxHarmonics;
        private DataGridViewTextBoxColumn dataGridViewTextBoxValue;
        private DataGridViewTextBoxColumn dataGridViewTextBoxLimits;
        private DataGridViewTextBoxColumn dataGridViewTextBoxMargin;
        private DataGridViewTextBoxColumn dataGridViewTextBoxResult;
        private BeltaraLabel m_labelResult;
        protected DataGridView m_resultsTable;
        private DataGridViewTextBoxColumn dataGridViewTextBoxField;
        private DataGridViewTextBoxColumn dataGridViewTextBoxFieldValue;
        public BeltaraButtonPad m_unitsBeltaraButtonPad;
        private BeltaraDropDown m_harmonicsBeltaraDropDown;
        private BeltaraButtonPad m_marginBeltaraButtonPad;
        private BeltaraLine beltaraLine2;
        private BeltaraPushButton m_saveBeltaraPushButton;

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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.resultsControlWindowPanel = new ControlWindowPanel();
            this.m_HarmonicsTable = new DataGridView();
            this.dataGridViewTextBoxHarmonics = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxValue = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxLimits = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxMargin = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxResult = new DataGridViewTextBoxColumn();
            this.m_labelResult = new BeltaraLabel();
            this.m_resultsTable = new DataGridView();
            this.dataGridViewTextBoxField = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxFieldValue = new DataGridViewTextBoxColumn();
            this.m_unitsBeltaraButtonPad = new BeltaraButtonPad();
            this.m_harmonicsBeltaraDropDown = new BeltaraDropDown();
            this.m_marginBeltaraButtonPad = new BeltaraButtonPad();
            this.beltaraLine2 = new BeltaraLine();
            this.m_saveBeltaraPushButton = new BeltaraPushButton();
            this.resultsControlWindowPanel.Controls.Add(this.m_HarmonicsTable);
            this.resultsControlWindowPanel.Controls.Add(this.m_labelResult);
            this.resultsControlWindowPanel.Controls.Add(this.m_resultsTable);
            this.resultsControlWindowPanel.Controls.Add(this.m_unitsBeltaraButtonPad);
            this.resultsControlWindowPanel.Controls.Add(this.m_harmonicsBeltaraDropDown);
            this.resultsControlWindowPanel.Controls.Add(this.m_marginBeltaraButtonPad);
            this.resultsControlWindowPanel.Controls.Add(this.beltaraLine2);
            this.resultsControlWindowPanel.Controls.Add(this.m_saveBeltaraPushButton);
            this.resultsControlWindowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new Point(971, 4);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            // 
            // m_HarmonicsTable
            // 
            this.m_HarmonicsTable.AllowUserToAddRows = false;
            this.m_HarmonicsTable.AllowUserToDeleteRows = false;
            this.m_HarmonicsTable.AllowUserToResizeColumns = false;
            this.m_HarmonicsTable.AllowUserToResizeRows = false;
            this.m_HarmonicsTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_HarmonicsTable.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.m_HarmonicsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_HarmonicsTable.ColumnHeadersVisible = false;
            this.m_HarmonicsTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.m_HarmonicsTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_HarmonicsTable.EnableHeadersVisualStyles = false;
            this.m_HarmonicsTable.GridColor = SystemColors.ActiveCaptionText;
            this.m_HarmonicsTable.Location = new Point(16, 44);
            this.m_HarmonicsTable.MultiSelect = false;
            this.m_HarmonicsTable.Name = "PWR:Result:CH:dataGridViewTextBoxHarmonics";
            this.m_HarmonicsTable.Text = "PWR:Result:CH:dataGridViewTextBoxHarmonics";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.m_HarmonicsTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_HarmonicsTable.RowHeadersVisible = false;
            this.m_HarmonicsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_HarmonicsTable.Size = new Size(658, 648);
            this.m_HarmonicsTable.TabIndex = 30;
            this.m_HarmonicsTable.ReadOnly = true;
            this.m_HarmonicsTable.CellMouseEnter += new DataGridViewCellEventHandler(this.m_HarmonicsTable_CellMouseEnter);
            // 
            // dataGridViewTextBoxHarmonics
            // 
            this.dataGridViewTextBoxHarmonics.HeaderText = "Harmonics";
            this.dataGridViewTextBoxHarmonics.Name = "PWR:Result:CH:dataGridViewTextBoxHarmonics";
            this.dataGridViewTextBoxHarmonics.ReadOnly = true;
            this.dataGridViewTextBoxHarmonics.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxHarmonics.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxValue
            // 
            this.dataGridViewTextBoxValue.HeaderText = "Value";
            this.dataGridViewTextBoxValue.Name = "PWR:Result:CH:dataGridViewTextBoxValue";
            this.dataGridViewTextBoxValue.ReadOnly = true;
            this.dataGridViewTextBoxValue.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxLimits
            // 
            this.dataGridViewTextBoxLimits.HeaderText = "Limit";
            this.dataGridViewTextBoxLimits.Name = "PWR:Result:CH:dataGridViewTextBoxLimits";
            this.dataGridViewTextBoxLimits.ReadOnly = true;
            this.dataGridViewTextBoxLimits.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxLimits.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxMargin
            // 
            this.dataGridViewTextBoxMargin.HeaderText = "Margin";
            this.dataGridViewTextBoxMargin.Name = "PWR:Result:CH:dataGridViewTextBoxMargin";
            this.dataGridViewTextBoxMargin.ReadOnly = true;
            this.dataGridViewTextBoxMargin.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxMargin.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxResult
            // 
            this.dataGridViewTextBoxResult.HeaderText = "Results";
            this.dataGridViewTextBoxResult.Name = "PWR:Result:CH:dataGridViewTextBoxResult";
            this.dataGridViewTextBoxResult.ReadOnly = true;
            this.dataGridViewTextBoxResult.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxResult.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // m_labelResult
            // 
            this.m_labelResult.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_labelResult.Location = new Point(758, 40);
            this.m_labelResult.Name = "PWR:Result:CH:m_labelResult";
            this.m_labelResult.Size = new Size(104, 23);
            this.m_labelResult.TabIndex = 39;
            this.m_labelResult.Text = "Result";
            this.m_labelResult.TextAlign = ContentAlignment.TopCenter;
            // 
            // m_resultsTable
            // 
            this.m_resultsTable.AllowUserToAddRows = false;
            this.m_resultsTable.AllowUserToDeleteRows = false;
            this.m_resultsTable.AllowUserToResizeColumns = false;
            this.m_resultsTable.AllowUserToResizeRows = false;
            this.m_resultsTable.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_resultsTable.BackgroundColor = SystemColors.Control;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.m_resultsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.m_resultsTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.m_resultsTable.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_resultsTable.EnableHeadersVisualStyles = false;
            this.m_resultsTable.GridColor = SystemColors.ActiveCaptionText;
            this.m_resultsTable.Location = new Point(708, 64);
            this.m_resultsTable.MultiSelect = false;
            this.m_resultsTable.Name = "PWR:Result:CH:dataGridViewTextBoxHarmonicsResults";
            this.m_resultsTable.Text = "PWR:Result:CH:dataGridViewTextBoxHarmonicsResults";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.m_resultsTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.m_resultsTable.RowHeadersVisible = false;
            this.m_resultsTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_resultsTable.Size = new Size(204, 145);
            this.m_resultsTable.TabIndex = 30;
            this.m_resultsTable.ReadOnly = true;
            // 
            // dataGridViewTextBoxField
            // 
            this.dataGridViewTextBoxField.HeaderText = "Field";
            this.dataGridViewTextBoxField.Name = "PWR:Result:CH:dataGridViewTextBoxField";
            this.dataGridViewTextBoxField.ReadOnly = true;
            this.dataGridViewTextBoxField.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxField.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxFieldValue
            // 
            this.dataGridViewTextBoxFieldValue.HeaderText = "Value";
            this.dataGridViewTextBoxFieldValue.Name = "PWR:Result:CH:dataGridViewTextBoxFieldValue";
            this.dataGridViewTextBoxFieldValue.ReadOnly = true;
            this.dataGridViewTextBoxFieldValue.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxFieldValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // m_unitsBeltaraButtonPad
            // 
            this.m_unitsBeltaraButtonPad.ActionType = ActionType.Radio;
            this.m_unitsBeltaraButtonPad.BackColor = Color.Transparent;
            this.m_unitsBeltaraButtonPad.ButtonImageList = null;
            this.m_unitsBeltaraButtonPad.ButtonLabel = ButtonLabelOption.Text;
            this.m_unitsBeltaraButtonPad.Caption = "Unit";
            this.m_unitsBeltaraButtonPad.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_unitsBeltaraButtonPad.LayoutOrder = LayoutOrder.Horizontal;
            this.m_unitsBeltaraButtonPad.Location = new Point(720, 453);
            this.m_unitsBeltaraButtonPad.Name = "m_unit";
            this.m_unitsBeltaraButtonPad.Size = new Size(192, 56);
            this.m_unitsBeltaraButtonPad.SizeMode = ControlSizeOption.Custom;
            this.m_unitsBeltaraButtonPad.TabIndex = 57;
            this.m_unitsBeltaraButtonPad.Text = "PWR:Result:CurrentHarmonics:Unit:BeltaraButtonPad";
            this.m_unitsBeltaraButtonPad.UICurrentEnum = 0;
            this.m_unitsBeltaraButtonPad.UICurrentStringValue = null;
            this.m_unitsBeltaraButtonPad.UIParamID = null;
            this.m_unitsBeltaraButtonPad.UIParamIndex = 0;
            this.m_unitsBeltaraButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(this.m_unitsBeltaraButtonPad_ButtonClicked);
            // 
            // m_harmonicsBeltaraDropDown
            // 
            this.m_harmonicsBeltaraDropDown.BackColor = Color.Transparent;
            this.m_harmonicsBeltaraDropDown.Caption = "Harmonics";
            this.m_harmonicsBeltaraDropDown.CaptionSource = CaptionSourceOption.Literal;
            this.m_harmonicsBeltaraDropDown.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_harmonicsBeltaraDropDown.Items = new string[] { "All", "Even", "Odd" };
            this.m_harmonicsBeltaraDropDown.ListItemSource = CaptionSourceOption.Literal;
            this.m_harmonicsBeltaraDropDown.Location = new Point(774, 520);
            this.m_harmonicsBeltaraDropDown.Name = "PWR:Result:CH:m_harmonicsBeltaraDropDown";
            this.m_harmonicsBeltaraDropDown.SelectedIndex = 0;
            this.m_harmonicsBeltaraDropDown.Size = new Size(80, 50);
            this.m_harmonicsBeltaraDropDown.SizeMode = ControlSizeOption.Large;
            this.m_harmonicsBeltaraDropDown.TabIndex = 51;
            this.m_harmonicsBeltaraDropDown.Text = "PWR:Result:CurrentHarmonics:Harmonics";
            this.m_harmonicsBeltaraDropDown.UICurrentEnum = 0;
            this.m_harmonicsBeltaraDropDown.UICurrentEnumIndex = 0;
            this.m_harmonicsBeltaraDropDown.UICurrentNumericValue = 0;
            this.m_harmonicsBeltaraDropDown.UICurrentStringValue = "";
            this.m_harmonicsBeltaraDropDown.UIParamID = null;
            this.m_harmonicsBeltaraDropDown.UIParamIndex = -1;
            this.m_harmonicsBeltaraDropDown.ChangeString += new ChangeStringHandler(this.m_harmonicsBeltaraDropDown_ChangeString);
            // 
            // m_marginBeltaraButtonPad
            // 
            this.m_marginBeltaraButtonPad.ActionType = ActionType.Radio;
            this.m_marginBeltaraButtonPad.BackColor = Color.Transparent;
            this.m_marginBeltaraButtonPad.ButtonImageList = null;
            this.m_marginBeltaraButtonPad.ButtonLabel = ButtonLabelOption.Text;
            this.m_marginBeltaraButtonPad.ButtonTextArray.AddRange(new ButtonTextItem[] {
                new ButtonTextItem("Diff", new Point(0, 0), true, ""),
                new ButtonTextItem("% of F", new Point(0, 0), true, "")});
            this.m_marginBeltaraButtonPad.Caption = "Margin";
            this.m_marginBeltaraButtonPad.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_marginBeltaraButtonPad.LayoutOrder = LayoutOrder.Horizontal;
            this.m_marginBeltaraButtonPad.Location = new Point(720, 580);
            this.m_marginBeltaraButtonPad.Name = "PWR:Result:CH:m_marginBeltaraButtonPad";
            this.m_marginBeltaraButtonPad.Size = new Size(192, 56);
            this.m_marginBeltaraButtonPad.SizeMode = ControlSizeOption.Custom;
            this.m_marginBeltaraButtonPad.TabIndex = 59;
            this.m_marginBeltaraButtonPad.Text = "PWR:Result:CurrentHarmonics:Margin:BeltaraButtonPad";
            this.m_marginBeltaraButtonPad.UICurrentEnum = 0;
            this.m_marginBeltaraButtonPad.UICurrentStringValue = null;
            this.m_marginBeltaraButtonPad.UIParamID = null;
            this.m_marginBeltaraButtonPad.UIParamIndex = 0;
            this.m_marginBeltaraButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(this.m_marginBeltaraButtonPad_ButtonClicked);
            // 
            // m_saveBeltaraPushButton
            // 
            this.m_saveBeltaraPushButton.BackColor = Color.Transparent;
            this.m_saveBeltaraPushButton.ButtonLabel = ButtonLabelOption.Text;
            this.m_saveBeltaraPushButton.ButtonMode = ButtonTypes.Normal;
            this.m_saveBeltaraPushButton.ButtonText = " Save Data";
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
            this.m_saveBeltaraPushButton.ImageColorSource = ImageColorSource.Static;
            this.m_saveBeltaraPushButton.IndexEnumString = -1;
            this.m_saveBeltaraPushButton.Location = new Point(784, 665);
            this.m_saveBeltaraPushButton.Name = "m_saveBeltaraPushButton";
            this.m_saveBeltaraPushButton.Size = new Size(57, 28);
            this.m_saveBeltaraPushButton.SizeMode = ControlSizeOption.Custom;
            this.m_saveBeltaraPushButton.TabIndex = 41;
            this.m_saveBeltaraPushButton.Text = "PWR:Result:CurrentHarmonics:m_saveBeltaraPushButton";
            this.m_saveBeltaraPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.m_saveBeltaraPushButton.UICurrentStringValue = null;
            this.m_saveBeltaraPushButton.UIParamID = null;
            this.m_saveBeltaraPushButton.UIParamIndex = 0;
            this.m_saveBeltaraPushButton.VectorImageSource = null;
            this.m_saveBeltaraPushButton.Click += new System.EventHandler(this.m_saveBeltaraPushButtonClick);
            // 
            // resultsControlWindowPanel
            // 
            this.resultsControlWindowPanel.BackColor = Color.Transparent;
            this.resultsControlWindowPanel.Caption = "Current Harmonics Resuts";
            this.resultsControlWindowPanel.CaptionBarWidth = CaptionBarWidthEnum.Full;
            this.resultsControlWindowPanel.Location = new Point(28, 24);
            this.resultsControlWindowPanel.ShowDropShadow = true;
            this.resultsControlWindowPanel.Size = new Size(946, 702);
            this.resultsControlWindowPanel.TabIndex = 40;
            this.resultsControlWindowPanel.Text = "PWR:Result:CurrentHarmanoic:ResultsOCW";
            // 
            // CurrentHarmonicsResultsOCW
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(1000, 750);
            this.Controls.Add(this.resultsControlWindowPanel);
            this.Location = new Point(0, 0);
            this.Name = "PWR:Result:CH:CurrentHatmonicsReslultOCW";
            this.Text = "PWR:Result:CH:CurrentHatmonicsReslultOCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.resultsControlWindowPanel, 0);
            this.resultsControlWindowPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
