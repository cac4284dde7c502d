/*
 * Shows an about window as an overlay, with the version string and the application name on a
 * captioned panel. The constructor builds the controls through InitializeComponent and then
 * replaces the design-time texts with values from its arguments. The OK button, the close button
 * and the close override all only hide the window, so one instance can be shown again.
 */
using System;
using System.Drawing;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Util;
using Zalrotor.Scope.UI.Constants;
using Beltara.Scope.Applications.Common.Framework;

namespace Beltara.Scope.Applications.DPOPower
{
    public class AboutDialogOCW : Zalrotor.Scope.UI.ControlWindows.OverlayControlWindowBase,
                             Zalrotor.Scope.UI.Interface.IImageManager
    {
        private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel controlWindowPanel1;
        
        private System.Windows.Forms.Label m_appName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_okButton;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.Container components = null;
        private Zalrotor.Scope.Applications.AILClassLibrary.IAdvancedAnalysis app;
        
        public AboutDialogOCW(Zalrotor.Scope.Applications.AILClassLibrary.IAdvancedAnalysis app, string appVersion)
        {
            // InitializeComponent must run first: it creates the labels and panel that the next
            // lines write to, which are null before it.
            InitializeComponent();
            this.app = app;
            // At x 520 in the 552-pixel-wide client area, the close button sits near the right
            // edge.
            this.m_objOCWCloseButton.Location = new Point(520, 8);
            
            // m_appName shows the version string, while label1 and the panel caption both show
            // app.Name; a null app throws on the next line.
            m_appName.Text = appVersion;
            label1.Text = app.Name;
            this.controlWindowPanel1.Caption = app.Name;
            
        }
        /// <summary>
        /// Nothing here assigns components, so it stays null and only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Returns true without drawing anything.
        /// </summary>
        public bool DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            return true;
        }

        private void InitializeComponent()
        {
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.m_okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_appName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.controlWindowPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(520, 8);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            this.m_objOCWCloseButton.Click += new System.EventHandler(this.m_objOCWCloseButton_Click);
            // 
            // controlWindowPanel1
            // 
            this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.controlWindowPanel1.Caption = "DPOPWR";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Narrow;
            this.controlWindowPanel1.Controls.Add(this.label3);
            this.controlWindowPanel1.Controls.Add(this.m_okButton);
            this.controlWindowPanel1.Controls.Add(this.label2);
            this.controlWindowPanel1.Controls.Add(this.label1);
            this.controlWindowPanel1.Controls.Add(this.m_appName);
            this.controlWindowPanel1.Location = new System.Drawing.Point(56, 40);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(448, 224);
            this.controlWindowPanel1.TabIndex = 2;
            this.controlWindowPanel1.Text = "controlWindowPanel1";
            this.m_okButton.BackColor = Color.Transparent;
            this.m_okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Command;
            this.m_okButton.ButtonText = "OK";
            this.m_okButton.Caption = "Label";
            this.m_okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_okButton.Location = new System.Drawing.Point(188, 184);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(72, 28);
            this.m_okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_okButton.TabIndex = 3;
            this.m_okButton.Text = "AboutDialog:OK";
            this.m_okButton.UICurrentStringValue = null;
            this.m_okButton.UIParamID = null;
            this.m_okButton.UIParamIndex = 0;
            this.m_okButton.VectorImageSource = null;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(34, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(380, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Copyright(c) 2013 Zalrotor Inc. All Rights Reserved";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.Location = new System.Drawing.Point(88, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Power Measurements Application";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_appName
            // 
            this.m_appName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_appName.Location = new System.Drawing.Point(88, 48);
            this.m_appName.Name = "m_appName";
            this.m_appName.Size = new System.Drawing.Size(272, 16);
            this.m_appName.TabIndex = 0;
            this.m_appName.Text = "DPOPWR Version 0.0.1";
            this.m_appName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(32, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(380, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "US Patents: 6,856,127; 6,876,936";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PWRAboutDialogOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(552, 304);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "PWRAboutDialogOCW";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "PWRAboutDialogOCW";
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        } 
        #endregion

        private void label3_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Hiding keeps the window and its controls alive for reuse, unlike closing or disposing
        /// it.
        /// </summary>
        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        private void m_objOCWCloseButton_Click(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        protected override void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            this.Visible = false;
        }

        public override void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            // Empty strings mean no help file or topic is offered for this window.
            p_ContextID = string.Empty;
            p_strHelpFileName = string.Empty;
        }
    }


}
