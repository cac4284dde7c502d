namespace Beltara.Scope.Applications.DPOPower
{
    partial class HPFSwitchFinderResultsUserControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.mNextPairButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mCursorPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.energyLabel = new System.Windows.Forms.Label();
            this.onLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mPrevPairButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.updatingLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mZoomSwitchFinderChkBtn = new System.Windows.Forms.CheckBox();
            this.mCursorLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.mCursorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mCursorLabel);
            this.mMainPanel.Controls.Add(this.mCursorPanel);
            this.mMainPanel.Controls.Add(this.mZoomSwitchFinderChkBtn);
            this.mMainPanel.Controls.SetChildIndex(this.beltaraLabel1, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mZoomSwitchFinderChkBtn, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mCursorPanel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mCursorLabel, 0);
            // 
            // mNextPairButton
            // 
            this.mNextPairButton.BackColor = System.Drawing.Color.Transparent;
            this.mNextPairButton.ButtonMode = default(Zalrotor.Scope.UI.CommonControls.ButtonTypes);
            this.mNextPairButton.ButtonText = "Next Pair";
            this.mNextPairButton.Caption = "";
            this.mNextPairButton.CaptionID = "";
            this.mNextPairButton.CaptionIndex = -1;
            this.mNextPairButton.DrawingMargin = 4;
            this.mNextPairButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mNextPairButton.DrawingType = default(Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes);
            this.mNextPairButton.EnumStrings = null;
            this.mNextPairButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mNextPairButton.ImageColor = System.Drawing.Color.White;
            this.mNextPairButton.ImageColorParamID = "";
            this.mNextPairButton.ImageColorParamIndex = -1;
            this.mNextPairButton.ImageColorSource = default(Zalrotor.Scope.UI.CommonControls.ImageColorSource);
            this.mNextPairButton.IndexEnumString = -1;
            this.mNextPairButton.Location = new System.Drawing.Point(240, 88);
            this.mNextPairButton.Name = "mNextPairButton";
            this.mNextPairButton.Size = new System.Drawing.Size(72, 32);
            this.mNextPairButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Custom;
            this.mNextPairButton.TabIndex = 2;
            this.mNextPairButton.Text = "PWR:Result:HighPowerFinder:NextPair:PushButton";
            this.mNextPairButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mNextPairButton.UICurrentStringValue = null;
            this.mNextPairButton.UIParamID = null;
            this.mNextPairButton.UIParamIndex = 0;
            this.mNextPairButton.VectorImageSource = null;
            this.mNextPairButton.Click += new System.EventHandler(this.NextPairButton_Load);
            // 
            // mCursorPanel
            // 
            this.mCursorPanel.Controls.Add(this.energyLabel);
            this.mCursorPanel.Controls.Add(this.onLabel);
            this.mCursorPanel.Controls.Add(this.label2);
            this.mCursorPanel.Controls.Add(this.label1);
            this.mCursorPanel.Controls.Add(this.mNextPairButton);
            this.mCursorPanel.Controls.Add(this.mPrevPairButton);
            this.mCursorPanel.Controls.Add(this.updatingLabel);
            this.mCursorPanel.Location = new System.Drawing.Point(123, 43);
            this.mCursorPanel.Name = "mCursorPanel";
            this.mCursorPanel.Size = new System.Drawing.Size(356, 130);
            this.mCursorPanel.TabIndex = 7;
            this.mCursorPanel.Text = "PWR:Result:HighPowerFinder:CursorPanel:BeltaraPanel";
            // 
            // energyLabel
            // 
            this.energyLabel.BackColor = System.Drawing.Color.White;
            this.energyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.energyLabel.Location = new System.Drawing.Point(220, 35);
            this.energyLabel.Name = "energyLabel";
            this.energyLabel.Size = new System.Drawing.Size(83, 21);
            this.energyLabel.TabIndex = 14;
            // 
            // onLabel
            // 
            this.onLabel.BackColor = System.Drawing.Color.White;
            this.onLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.onLabel.Location = new System.Drawing.Point(220, 11);
            this.onLabel.Name = "onLabel";
            this.onLabel.Size = new System.Drawing.Size(83, 21);
            this.onLabel.TabIndex = 14;
            this.onLabel.Click += new System.EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(117, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 21);
            this.label2.TabIndex = 14;
            this.label2.Text = "Energy";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(117, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 21);
            this.label1.TabIndex = 14;
            this.label1.Text = "On Time";
            // 
            // mPrevPairButton
            // 
            this.mPrevPairButton.BackColor = System.Drawing.Color.Transparent;
            this.mPrevPairButton.ButtonMode = default(Zalrotor.Scope.UI.CommonControls.ButtonTypes);
            this.mPrevPairButton.ButtonText = "Prev Pair";
            this.mPrevPairButton.Caption = "";
            this.mPrevPairButton.CaptionID = "";
            this.mPrevPairButton.CaptionIndex = -1;
            this.mPrevPairButton.DrawingMargin = 4;
            this.mPrevPairButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mPrevPairButton.DrawingType = default(Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes);
            this.mPrevPairButton.EnumStrings = null;
            this.mPrevPairButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mPrevPairButton.ImageColor = System.Drawing.Color.White;
            this.mPrevPairButton.ImageColorParamID = "";
            this.mPrevPairButton.ImageColorParamIndex = -1;
            this.mPrevPairButton.ImageColorSource = default(Zalrotor.Scope.UI.CommonControls.ImageColorSource);
            this.mPrevPairButton.IndexEnumString = -1;
            this.mPrevPairButton.Location = new System.Drawing.Point(56, 88);
            this.mPrevPairButton.Name = "mPrevPairButton";
            this.mPrevPairButton.Size = new System.Drawing.Size(72, 32);
            this.mPrevPairButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Custom;
            this.mPrevPairButton.TabIndex = 1;
            this.mPrevPairButton.Text = "PWR:Result:HighPowerFinder:PrevPair:PushButton";
            this.mPrevPairButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mPrevPairButton.UICurrentStringValue = null;
            this.mPrevPairButton.UIParamID = null;
            this.mPrevPairButton.UIParamIndex = 0;
            this.mPrevPairButton.VectorImageSource = null;
            this.mPrevPairButton.Click += new System.EventHandler(this.PrevPairButton_Load);
            // 
            // updatingLabel
            // 
            this.updatingLabel.Arrow = false;
            this.updatingLabel.AutoSize = true;
            this.updatingLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.updatingLabel.Invert = false;
            this.updatingLabel.LineWidth = 1;
            this.updatingLabel.Location = new System.Drawing.Point(150, 75);
            this.updatingLabel.Name = "updatingLabel";
            this.updatingLabel.Size = new System.Drawing.Size(66, 15);
            this.updatingLabel.TabIndex = 0;
            this.updatingLabel.Text = "Updating...";
            // 
            // mZoomSwitchFinderChkBtn
            // 
            this.mZoomSwitchFinderChkBtn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mZoomSwitchFinderChkBtn.Location = new System.Drawing.Point(506, 104);
            this.mZoomSwitchFinderChkBtn.Name = "mZoomSwitchFinderChkBtn";
            this.mZoomSwitchFinderChkBtn.Size = new System.Drawing.Size(64, 24);
            this.mZoomSwitchFinderChkBtn.TabIndex = 8;
            this.mZoomSwitchFinderChkBtn.Text = "Zoom";
            this.mZoomSwitchFinderChkBtn.Click += new System.EventHandler(this.ZoomCheckBox_Click);
            // 
            // mCursorLabel
            // 
            this.mCursorLabel.Arrow = false;
            this.mCursorLabel.AutoSize = true;
            this.mCursorLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.mCursorLabel.Invert = false;
            this.mCursorLabel.LineWidth = 1;
            this.mCursorLabel.Location = new System.Drawing.Point(286, 15);
            this.mCursorLabel.Name = "mCursorLabel";
            this.mCursorLabel.Size = new System.Drawing.Size(46, 15);
            this.mCursorLabel.TabIndex = 9;
            this.mCursorLabel.Text = "Cursor";
            // 
            // HPFSwitchFinderResultsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HPFSwitchFinderResultsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.mCursorPanel.ResumeLayout(false);
            this.mCursorPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Zalrotor.Scope.UI.CommonControls.BeltaraPanel mCursorPanel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton mNextPairButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton mPrevPairButton;
        private System.Windows.Forms.CheckBox mZoomSwitchFinderChkBtn;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel updatingLabel;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel mCursorLabel;
        private System.Windows.Forms.Label energyLabel;
        private System.Windows.Forms.Label onLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
