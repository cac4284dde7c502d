using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
    partial class PreferenceSetupOCW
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.preferenceBeltaraTab = new BeltaraTab();
            this.controlWindowPanel = new ControlWindowPanel();
            this.performDeskewPushButton = new BeltaraPushButton();
            this.controlWindowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new Point(660, 4);
            this.m_objOCWCloseButton.Text = "PWR:PreferencesSetup:Close:Button";
            // 
            // preferenceBeltaraTab
            // 
            this.preferenceBeltaraTab.BackColor = Color.Transparent;
            this.preferenceBeltaraTab.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.preferenceBeltaraTab.ForeColor = Color.White;
            this.preferenceBeltaraTab.Location = new Point(0, 45);
            this.preferenceBeltaraTab.Name = "preferenceBeltaraTab";
            this.preferenceBeltaraTab.Size = new Size(103, 117);
            this.preferenceBeltaraTab.SQEName = "PWR:PreferencesSetup:BeltaraTab";
            this.preferenceBeltaraTab.TabIndex = 0;
            this.preferenceBeltaraTab.TabSize = new Size(98, 35);
            this.preferenceBeltaraTab.TabText.AddRange(new BeltaraTabItem[] {
                new BeltaraTabItem("IProbe"),
                new BeltaraTabItem("Deskew Static"),
                new BeltaraTabItem("Deskew Real Time")});
            this.preferenceBeltaraTab.Text = "preferenceBeltaraTab";
            this.preferenceBeltaraTab.OnTabChange += new BeltaraTab.TabChange(this.preferenceBeltaraTab_OnTabChange);
            // 
            // controlWindowPanel
            // 
            this.controlWindowPanel.BackColor = Color.Transparent;
            this.controlWindowPanel.Caption = "Preferences Setup";
            this.controlWindowPanel.CaptionBarWidth = CaptionBarWidthEnum.Standard;
            this.controlWindowPanel.Controls.Add(this.preferenceBeltaraTab);
            this.controlWindowPanel.Controls.Add(this.performDeskewPushButton);
            this.controlWindowPanel.Location = new Point(25, 28);
            this.controlWindowPanel.Name = "controlWindowPanel";
            this.controlWindowPanel.ShowDropShadow = true;
            this.controlWindowPanel.Size = new Size(638, 300);
            this.controlWindowPanel.TabIndex = 4;
            this.controlWindowPanel.Text = "PWR:Preferences:CWPanel";
            // 
            // performDeskewPushButton
            // 
            this.performDeskewPushButton.BackColor = Color.Transparent;
            this.performDeskewPushButton.BackgroundImageLayout = ImageLayout.None;
            this.performDeskewPushButton.ButtonLabel = ButtonLabelOption.None;
            this.performDeskewPushButton.ButtonMode = ButtonTypes.Normal;
            this.performDeskewPushButton.ButtonText = "Perform Deskew";
            this.performDeskewPushButton.Caption = "";
            this.performDeskewPushButton.CaptionID = "";
            this.performDeskewPushButton.CaptionIndex = -1;
            this.performDeskewPushButton.DrawingMargin = 4;
            this.performDeskewPushButton.DrawingSize = new Size(8, 8);
            this.performDeskewPushButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.performDeskewPushButton.EnumStrings = null;
            this.performDeskewPushButton.Font = new Font("Arial", 9F);
            this.performDeskewPushButton.ImageColor = Color.White;
            this.performDeskewPushButton.ImageColorParamID = "";
            this.performDeskewPushButton.ImageColorParamIndex = -1;
            this.performDeskewPushButton.ImageColorSource = ImageColorSource.Fixed;
            this.performDeskewPushButton.IndexEnumString = -1;
            this.performDeskewPushButton.Location = new Point(545, 255);
            this.performDeskewPushButton.Name = "performDeskewPushButton";
            this.performDeskewPushButton.Size = new Size(67, 28);
            this.performDeskewPushButton.SizeMode = ControlSizeOption.Custom;
            this.performDeskewPushButton.TabIndex = 18;
            this.performDeskewPushButton.Text = "PWR:Preferences:Perform:Deskew:BeltaraPushButton";
            this.performDeskewPushButton.TextAlign = ContentAlignment.MiddleCenter;
            this.performDeskewPushButton.UICurrentStringValue = null;
            this.performDeskewPushButton.UIParamID = null;
            this.performDeskewPushButton.UIParamIndex = 0;
            this.performDeskewPushButton.VectorImageSource = null;
            this.performDeskewPushButton.Click += new System.EventHandler(this.performDeskewPushButton_Click);
            // 
            // PreferenceSetupOCW
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(688, 345);
            this.Controls.Add(this.controlWindowPanel);
            this.Name = "PreferenceSetupOCW";
            this.Text = "PWR:PreferencesSetupOCW:OCW";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel, 0);
            this.controlWindowPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private BeltaraTab preferenceBeltaraTab;
        private ControlWindowPanel controlWindowPanel;
        private BeltaraPushButton performDeskewPushButton;
    }
}
