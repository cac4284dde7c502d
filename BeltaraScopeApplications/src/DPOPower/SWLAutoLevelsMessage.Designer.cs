namespace Beltara.Scope.Applications.DPOPower
{
    public class SWLAutoLevelsMessage : System.Windows.Forms.Form
    {

        private System.Drawing.Point mouse_offset;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel backGroundPanel;

        private Zalrotor.Scope.UI.ControlWindows.ControlWindowCloseButton topCloseButton;
        private Zalrotor.Scope.UI.ControlWindows.BeltaraControlWindowGripper gripper;
        public Zalrotor.Scope.UI.CommonControls.BeltaraLabel message;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton okButton;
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

        private void panel2_Click(object sender, System.EventArgs e)
        {
            this.Close();

        }

        public void ReduceSizeOfBox(int factor)
        {
            if (factor == 2)
            {

                this.backGroundPanel.SuspendLayout();
                this.SuspendLayout();
                this.backGroundPanel.Size = new System.Drawing.Size(250, 150);
                this.message.MaximumSize = new System.Drawing.Size(220, 0);
                this.message.Size = new System.Drawing.Size(220, 100);
                this.okButton.Location = new System.Drawing.Point(180, 110);
                this.topCloseButton.Location = new System.Drawing.Point(270, 5);
                this.ClientSize = new System.Drawing.Size(300, 200);
                this.backGroundPanel.ResumeLayout(false);
                this.backGroundPanel.PerformLayout();
                this.ResumeLayout(false);
            }

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SWLAutoLevelsMessage));
            this.backGroundPanel = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.message = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.okButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.topCloseButton = new Zalrotor.Scope.UI.ControlWindows.ControlWindowCloseButton();
            this.gripper = new Zalrotor.Scope.UI.ControlWindows.BeltaraControlWindowGripper();
            this.backGroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backGroundPanel
            // 
            this.backGroundPanel.BackColor = System.Drawing.Color.Transparent;

            this.backGroundPanel.Caption = "";
            this.backGroundPanel.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Full;
            this.backGroundPanel.Controls.Add(this.message);
            this.backGroundPanel.Controls.Add(this.okButton);
            this.backGroundPanel.Location = new System.Drawing.Point(27, 33);
            this.backGroundPanel.Name = "backGroundPanel";
            this.backGroundPanel.ShowDropShadow = true;
            this.backGroundPanel.Size = new System.Drawing.Size(450, 300);
            this.backGroundPanel.TabIndex = 0;
            // 
            // message
            // 
            this.message.Arrow = false;
            this.message.AutoSize = true;

            this.message.BackColor = System.Drawing.Color.Transparent;
            this.message.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.message.ForeColor = System.Drawing.Color.Navy;
            this.message.Invert = false;
            this.message.LineWidth = ((short)(1));
            this.message.Location = new System.Drawing.Point(19, 32);
            this.message.MaximumSize = new System.Drawing.Size(420, 0);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(420, 212);
            this.message.TabIndex = 8;
            this.message.Text = resources.GetString("message.Text");
            this.message.UseCompatibleTextRendering = true;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Action;
            this.okButton.ButtonText = "Ok";
            this.okButton.Caption = "Label";
            this.okButton.CaptionID = "";
            this.okButton.CaptionIndex = -1;
            this.okButton.DrawingMargin = 4;
            this.okButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.okButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.Triangle;
            this.okButton.EnumStrings = null;
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.okButton.ImageColor = System.Drawing.Color.White;
            this.okButton.ImageColorParamID = "";
            this.okButton.ImageColorParamIndex = -1;
            this.okButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Static;
            this.okButton.IndexEnumString = -1;
            this.okButton.Location = new System.Drawing.Point(369, 256);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(55, 28);
            this.okButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Default;
            this.okButton.TabIndex = 17;
            this.okButton.Text = "Ok";
            this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.okButton.UICurrentStringValue = null;
            this.okButton.UIParamID = null;
            this.okButton.UIParamIndex = 0;
            this.okButton.VectorImageSource = null;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // topCloseButton
            // 
            this.topCloseButton.CausesValidation = false;

            this.topCloseButton.Location = new System.Drawing.Point(470, 5);
            this.topCloseButton.Name = "topCloseButton";
            this.topCloseButton.Size = new System.Drawing.Size(26, 26);
            this.topCloseButton.TabIndex = 1;
            this.topCloseButton.Click += new System.EventHandler(this.panel2_Click);


            // 
            // gripper
            // 
            this.gripper.BackColor = System.Drawing.Color.Transparent;
            this.gripper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gripper.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gripper.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.gripper.Location = new System.Drawing.Point(0, 0);
            this.gripper.Name = "gripper";
            this.gripper.Size = new System.Drawing.Size(11, 11);
            this.gripper.SQEName = null;
            this.gripper.TabIndex = 0;
            this.gripper.TabStop = false;
            this.gripper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGripperMouseDown);
            this.gripper.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGripperMouseMove);
            // 
            // SWLAutoLevelsMessage
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(104)))), ((int)(((byte)(173)))));

            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.backGroundPanel);

            this.Controls.Add(this.topCloseButton);
            this.Controls.Add(this.gripper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SWLAutoLevelsMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SWL Auto levels";
            this.backGroundPanel.ResumeLayout(false);
            this.backGroundPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Gripper mouse down event
        /// </summary>
        private void OnGripperMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mouse_offset = new System.Drawing.Point(-e.X, -e.Y);
        }

        /// <summary>
        /// Gripper mouse move event
        /// </summary>
        private void OnGripperMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                System.Drawing.Point mousePos = System.Windows.Forms.Control.MousePosition;
                mousePos.Offset(mouse_offset.X, mouse_offset.Y);
                Location = mousePos;
            }
        }
        #endregion
        public SWLAutoLevelsMessage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.message.BringToFront();
            this.okButton.BringToFront();

        }
        private void okButton_Click(object sender, System.EventArgs e)
        {

            Close();
        }
    }
}
