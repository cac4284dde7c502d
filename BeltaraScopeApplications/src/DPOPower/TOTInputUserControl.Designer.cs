using Zalrotor.Scope.Applications.AILClassLibrary;
namespace Beltara.Scope.Applications.DPOPower
{
    partial class TOTInputUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_convertorButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_frequencyBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_sourceLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_maxVoltageBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_triggerLevelBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_maxTurnOnTimeBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_convertorButtonPad);
            this.mMainPanel.Controls.Add(this.m_frequencyBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.m_sourceLabel);
            this.mMainPanel.Controls.Add(this.m_maxVoltageBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_triggerLevelBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.m_maxTurnOnTimeBeltaraDisplay);
            // 
            // m_convertorButtonPad
            // 
            this.m_convertorButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Default;
            this.m_convertorButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_convertorButtonPad.ButtonImageList = null;
            this.m_convertorButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_convertorButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("DC-DC", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AC-DC", new System.Drawing.Point(0, 50), true, "")});
            this.m_convertorButtonPad.Caption = "Convertor";
            this.m_convertorButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_convertorButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Horizontal;
            this.m_convertorButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_convertorButtonPad.Name = "m_convertorButtonPad";
            this.m_convertorButtonPad.Size = new System.Drawing.Size(120, 104);
            this.m_convertorButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.m_convertorButtonPad.TabIndex = 20;
            this.m_convertorButtonPad.Text = "PWR:Config:TOTInput:Convertor:ButtonPad";
            this.m_convertorButtonPad.UICurrentEnum = ((long)(0));
            this.m_convertorButtonPad.UICurrentStringValue = null;
            this.m_convertorButtonPad.UIParamID = null;
            this.m_convertorButtonPad.UIParamIndex = 0;
            this.m_convertorButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_convertorButtonPad_ButtonClicked);
            // 
            // m_frequencyBeltaraDisplay
            // 
            this.m_frequencyBeltaraDisplay.AppControl = true;
            this.m_frequencyBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_frequencyBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_frequencyBeltaraDisplay.Caption = "Frequency";
            this.m_frequencyBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
            this.m_frequencyBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_frequencyBeltaraDisplay.IncDecButtonEnable = false;
            this.m_frequencyBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_frequencyBeltaraDisplay.Location = new System.Drawing.Point(3, 136);
            this.m_frequencyBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Module;
            this.m_frequencyBeltaraDisplay.Name = "m_FrequencyBeltaraDisplay";
            this.m_frequencyBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_frequencyBeltaraDisplay.TabIndex = 29;
            this.m_frequencyBeltaraDisplay.Text = "PWR:Config:TOTInput:Frequency:BeltaraDisplay";
            this.m_frequencyBeltaraDisplay.UIParamIndex = 0;
            this.m_frequencyBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine1.Location = new System.Drawing.Point(150, 24);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 158);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 40;
            // 
            // m_sourceLabel
            // 
            this.m_sourceLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_sourceLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_sourceLabel.Location = new System.Drawing.Point(200, 25);
            this.m_sourceLabel.Name = "m_SourceLabel";
            this.m_sourceLabel.Size = new System.Drawing.Size(48, 28);
            this.m_sourceLabel.TabIndex = 42;
            this.m_sourceLabel.Text = "Source";
            // 
            // m_maxVoltageBeltaraDisplay
            // 
            this.m_maxVoltageBeltaraDisplay.AppControl = true;
            this.m_maxVoltageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_maxVoltageBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_maxVoltageBeltaraDisplay.Caption = "Max Voltage";
            this.m_maxVoltageBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
            this.m_maxVoltageBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_maxVoltageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_maxVoltageBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_maxVoltageBeltaraDisplay.Location = new System.Drawing.Point(161, 52);
            this.m_maxVoltageBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Module;
            this.m_maxVoltageBeltaraDisplay.Name = "m_maxVoltageBeltaraDisplay";
            this.m_maxVoltageBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_maxVoltageBeltaraDisplay.TabIndex = 29;
            this.m_maxVoltageBeltaraDisplay.Text = "PWR:Config:TOTInput:MaxVoltage:BeltaraDisplay";
            this.m_maxVoltageBeltaraDisplay.UIParamIndex = 0;
            this.m_maxVoltageBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_triggerLevelBeltaraDisplay
            // 
            this.m_triggerLevelBeltaraDisplay.AppControl = true;
            this.m_triggerLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_triggerLevelBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_triggerLevelBeltaraDisplay.Caption = "Trigger Level";
            this.m_triggerLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
            this.m_triggerLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_triggerLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_triggerLevelBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_triggerLevelBeltaraDisplay.Location = new System.Drawing.Point(161, 108);
            this.m_triggerLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Module;
            this.m_triggerLevelBeltaraDisplay.Name = "m_triggerLevel";
            this.m_triggerLevelBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_triggerLevelBeltaraDisplay.TabIndex = 29;
            this.m_triggerLevelBeltaraDisplay.Text = "PWR:Config:TOTInput:TriggerLevel:BeltaraDisplay";
            this.m_triggerLevelBeltaraDisplay.UIParamIndex = 0;
            this.m_triggerLevelBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine2.Location = new System.Drawing.Point(292, 24);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 158);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 40;
            // 
            // m_maxTurnOnTimeBeltaraDisplay
            // 
            this.m_maxTurnOnTimeBeltaraDisplay.AppControl = true;
            this.m_maxTurnOnTimeBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_maxTurnOnTimeBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_maxTurnOnTimeBeltaraDisplay.Caption = "Max Turn On Time";
            this.m_maxTurnOnTimeBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.UI;
            this.m_maxTurnOnTimeBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_maxTurnOnTimeBeltaraDisplay.IncDecButtonEnable = false;
            this.m_maxTurnOnTimeBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_maxTurnOnTimeBeltaraDisplay.Location = new System.Drawing.Point(301, 52);
            this.m_maxTurnOnTimeBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Module;
            this.m_maxTurnOnTimeBeltaraDisplay.Name = "m_maxTurnOnTimeBeltaraDisplay";
            this.m_maxTurnOnTimeBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_maxTurnOnTimeBeltaraDisplay.TabIndex = 29;
            this.m_maxTurnOnTimeBeltaraDisplay.Text = "PWR:Config:TOTInput:MaxTurnOnTime:BeltaraDisplay";
            this.m_maxTurnOnTimeBeltaraDisplay.UIParamIndex = 0;
            this.m_maxTurnOnTimeBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // TOTInputUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputUserCOntrol";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_convertorButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_frequencyBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_sourceLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_maxVoltageBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_triggerLevelBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_maxTurnOnTimeBeltaraDisplay;
    }
}
