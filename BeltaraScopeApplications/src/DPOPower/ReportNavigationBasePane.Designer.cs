namespace Beltara.Scope.Applications.DPOPower
{
    partial class ReportNavigationBasePane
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

        #region Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.saveButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLabel3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.reportViewAfterGen = new System.Windows.Forms.CheckBox();
            this.reportsAutoIncrRptName = new System.Windows.Forms.CheckBox();
            this.rerpotsPlotImages = new System.Windows.Forms.CheckBox();
            this.reportsDetailedResults = new System.Windows.Forms.CheckBox();
            this.reportsSummaryPassFail = new System.Windows.Forms.CheckBox();
            this.rerpotsAppConfig = new System.Windows.Forms.CheckBox();
            this.reportsSetupConfig = new System.Windows.Forms.CheckBox();
            this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.appendPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraFileChooser = new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraFileChooser();
            this.saveAsPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.viewPushButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.reportsUserComments = new System.Windows.Forms.CheckBox();
            this.commentsButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.SuspendLayout();
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(9, 79);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(630, 1);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 23;
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.saveButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Push;
            this.saveButton.ButtonText = "Save";
            this.saveButton.Caption = "Save";
            this.saveButton.CaptionID = "";
            this.saveButton.CaptionIndex = -1;
            this.saveButton.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Expression;
            this.saveButton.DrawingMargin = 4;
            this.saveButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.saveButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.saveButton.EnumStrings = null;
            this.saveButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.Text;
            this.saveButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.saveButton.ImageColor = System.Drawing.Color.White;
            this.saveButton.ImageColorParamID = "";
            this.saveButton.ImageColorParamIndex = -1;
            this.saveButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Normal;
            this.saveButton.IndexEnumString = -1;
            this.saveButton.Location = new System.Drawing.Point(682, 11);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(65, 51);
            this.saveButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.saveButton.TabIndex = 32;
            this.saveButton.Text = "DPOJIT:ReportsUI:Save:BeltaraPushButton";
            this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.saveButton.UICurrentStringValue = null;
            this.saveButton.UIParamID = null;
            this.saveButton.UIParamIndex = 0;
            this.saveButton.VectorImageSource = null;
            this.saveButton.Click += new System.EventHandler(this.HandleSaveButtonClick);
            // 
            // beltaraLabel3
            // 
            this.beltaraLabel3.Arrow = false;
            this.beltaraLabel3.AutoSize = true;
            this.beltaraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beltaraLabel3.Invert = false;
            this.beltaraLabel3.LineWidth = ((short)(1));
            this.beltaraLabel3.Location = new System.Drawing.Point(14, 12);
            this.beltaraLabel3.Name = "beltaraLabel3";
            this.beltaraLabel3.Size = new System.Drawing.Size(91, 16);
            this.beltaraLabel3.TabIndex = 31;
            this.beltaraLabel3.Text = "Report Name";
            // 
            // reportViewAfterGen
            // 
            this.reportViewAfterGen.BackColor = System.Drawing.Color.Transparent;
            this.reportViewAfterGen.Checked = true;
            this.reportViewAfterGen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportViewAfterGen.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportViewAfterGen.Location = new System.Drawing.Point(315, 39);
            this.reportViewAfterGen.Name = "reportViewAfterGen";
            this.reportViewAfterGen.Size = new System.Drawing.Size(257, 24);
            this.reportViewAfterGen.TabIndex = 60;
            this.reportViewAfterGen.Text = "View report after generating";
            this.reportViewAfterGen.UseVisualStyleBackColor = false;
            this.reportViewAfterGen.Click += new System.EventHandler(this.reportViewAfterGen_Click);
            // 
            // reportsAutoIncrRptName
            // 
            this.reportsAutoIncrRptName.BackColor = System.Drawing.Color.Transparent;
            this.reportsAutoIncrRptName.Checked = true;
            this.reportsAutoIncrRptName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportsAutoIncrRptName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportsAutoIncrRptName.Location = new System.Drawing.Point(16, 39);
            this.reportsAutoIncrRptName.Name = "reportsAutoIncrRptName";
            this.reportsAutoIncrRptName.Size = new System.Drawing.Size(339, 24);
            this.reportsAutoIncrRptName.TabIndex = 60;
            this.reportsAutoIncrRptName.Text = "Auto increment report name if duplicate";
            this.reportsAutoIncrRptName.UseVisualStyleBackColor = false;
            this.reportsAutoIncrRptName.Click += new System.EventHandler(this.reportsAutoIncrRptName_Click);
            // 
            // rerpotsPlotImages
            // 
            this.rerpotsPlotImages.BackColor = System.Drawing.Color.Transparent;
            this.rerpotsPlotImages.Checked = true;
            this.rerpotsPlotImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rerpotsPlotImages.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rerpotsPlotImages.Location = new System.Drawing.Point(16, 205);
            this.rerpotsPlotImages.Name = "rerpotsPlotImages";
            this.rerpotsPlotImages.Size = new System.Drawing.Size(249, 24);
            this.rerpotsPlotImages.TabIndex = 60;
            this.rerpotsPlotImages.Text = "Include plot images";
            this.rerpotsPlotImages.UseVisualStyleBackColor = false;
            this.rerpotsPlotImages.Click += new System.EventHandler(this.rerpotsPlotImages_Click);
            // 
            // reportsDetailedResults
            // 
            this.reportsDetailedResults.BackColor = System.Drawing.Color.Transparent;
            this.reportsDetailedResults.Checked = true;
            this.reportsDetailedResults.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportsDetailedResults.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportsDetailedResults.Location = new System.Drawing.Point(16, 167);
            this.reportsDetailedResults.Name = "reportsDetailedResults";
            this.reportsDetailedResults.Size = new System.Drawing.Size(266, 24);
            this.reportsDetailedResults.TabIndex = 27;
            this.reportsDetailedResults.Text = "Include detailed results";
            this.reportsDetailedResults.UseVisualStyleBackColor = false;
            this.reportsDetailedResults.Click += new System.EventHandler(this.reportsDetailedResults_Click);
            // 
            // reportsSummaryPassFail
            // 
            this.reportsSummaryPassFail.BackColor = System.Drawing.Color.Transparent;
            this.reportsSummaryPassFail.Checked = true;
            this.reportsSummaryPassFail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportsSummaryPassFail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportsSummaryPassFail.Location = new System.Drawing.Point(16, 129);
            this.reportsSummaryPassFail.Name = "reportsSummaryPassFail";
            this.reportsSummaryPassFail.Size = new System.Drawing.Size(266, 24);
            this.reportsSummaryPassFail.TabIndex = 60;
            this.reportsSummaryPassFail.Text = "Include results summary";
            this.reportsSummaryPassFail.UseVisualStyleBackColor = false;
            this.reportsSummaryPassFail.Click += new System.EventHandler(this.reportsSummaryPassFail_Click);
            // 
            // rerpotsAppConfig
            // 
            this.rerpotsAppConfig.BackColor = System.Drawing.Color.Transparent;
            this.rerpotsAppConfig.Checked = true;
            this.rerpotsAppConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rerpotsAppConfig.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rerpotsAppConfig.Location = new System.Drawing.Point(315, 205);
            this.rerpotsAppConfig.Name = "rerpotsAppConfig";
            this.rerpotsAppConfig.Size = new System.Drawing.Size(285, 24);
            this.rerpotsAppConfig.TabIndex = 60;
            this.rerpotsAppConfig.Text = "Include complete application configuration";
            this.rerpotsAppConfig.UseVisualStyleBackColor = false;
            this.rerpotsAppConfig.Click += new System.EventHandler(this.rerpotsAppConfig_Click);
            // 
            // reportsSetupConfig
            // 
            this.reportsSetupConfig.BackColor = System.Drawing.Color.Transparent;
            this.reportsSetupConfig.Checked = true;
            this.reportsSetupConfig.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportsSetupConfig.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportsSetupConfig.Location = new System.Drawing.Point(315, 167);
            this.reportsSetupConfig.Name = "reportsSetupConfig";
            this.reportsSetupConfig.Size = new System.Drawing.Size(187, 24);
            this.reportsSetupConfig.TabIndex = 60;
            this.reportsSetupConfig.Text = "Include setup configuration";
            this.reportsSetupConfig.UseVisualStyleBackColor = false;
            this.reportsSetupConfig.Click += new System.EventHandler(this.reportsSetupConfig_Click);
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Arrow = false;
            this.beltaraLabel1.AutoSize = true;
            this.beltaraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.beltaraLabel1.Invert = false;
            this.beltaraLabel1.LineWidth = ((short)(1));
            this.beltaraLabel1.Location = new System.Drawing.Point(7, 97);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new System.Drawing.Size(127, 18);
            this.beltaraLabel1.TabIndex = 35;
            this.beltaraLabel1.Text = "Content To Save";
            // 
            // appendPushButton
            // 
            this.appendPushButton.BackColor = System.Drawing.Color.Transparent;
            this.appendPushButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.appendPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Push;
            this.appendPushButton.ButtonText = "Append";
            this.appendPushButton.Caption = "Append";
            this.appendPushButton.CaptionID = "";
            this.appendPushButton.CaptionIndex = -1;
            this.appendPushButton.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Expression;
            this.appendPushButton.DrawingMargin = 4;
            this.appendPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.appendPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.appendPushButton.EnumStrings = null;
            this.appendPushButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.Text;
            this.appendPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.appendPushButton.ImageColor = System.Drawing.Color.White;
            this.appendPushButton.ImageColorParamID = "";
            this.appendPushButton.ImageColorParamIndex = -1;
            this.appendPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Normal;
            this.appendPushButton.IndexEnumString = -1;
            this.appendPushButton.Location = new System.Drawing.Point(682, 117);
            this.appendPushButton.Name = "appendPushButton";
            this.appendPushButton.Size = new System.Drawing.Size(65, 54);
            this.appendPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.appendPushButton.TabIndex = 37;
            this.appendPushButton.Text = "DPOJIT:ReportsUI:Append:BeltaraPushButton";
            this.appendPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.appendPushButton.UICurrentStringValue = null;
            this.appendPushButton.UIParamID = null;
            this.appendPushButton.UIParamIndex = 0;
            this.appendPushButton.VectorImageSource = null;
            this.appendPushButton.Click += new System.EventHandler(this.HandleAppendButtonClick);
            // 
            // beltaraFileChooser
            // 
            this.beltaraFileChooser.BackColor = System.Drawing.Color.Transparent;
            this.beltaraFileChooser.DialogType = Zalrotor.Scope.Applications.UI.CommonControls.BeltaraFileChooser.FileDialogTypes.SaveFile;
            this.beltaraFileChooser.FileFilter = "All files (*.*)|*.*|All files (*.*)|*.*";
            this.beltaraFileChooser.Location = new System.Drawing.Point(103, 4);
            this.beltaraFileChooser.Name = "beltaraFileChooser";
            this.beltaraFileChooser.ShowItemType = Zalrotor.Scope.Applications.UI.CommonControls.BeltaraFileChooser.ItemTypes.FilesOnly;
            this.beltaraFileChooser.Size = new System.Drawing.Size(374, 32);
            this.beltaraFileChooser.TabIndex = 39;
            this.beltaraFileChooser.Text = "DPOJIT:Reports:RptName:beltaraFileChooser";
            this.beltaraFileChooser.OnFilePathChange += new Zalrotor.Scope.Applications.UI.CommonControls.BeltaraFileChooser.FilePathChangedEventHandler(this.beltaraFileChooser_OnFilePathChange);
            // 
            // saveAsPushButton
            // 
            this.saveAsPushButton.BackColor = System.Drawing.Color.Transparent;
            this.saveAsPushButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.saveAsPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Push;
            this.saveAsPushButton.ButtonText = "Save";
            this.saveAsPushButton.Caption = "Save As";
            this.saveAsPushButton.CaptionID = "";
            this.saveAsPushButton.CaptionIndex = -1;
            this.saveAsPushButton.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Expression;
            this.saveAsPushButton.DrawingMargin = 4;
            this.saveAsPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.saveAsPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.saveAsPushButton.EnumStrings = null;
            this.saveAsPushButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.Text;
            this.saveAsPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.saveAsPushButton.ImageColor = System.Drawing.Color.White;
            this.saveAsPushButton.ImageColorParamID = "";
            this.saveAsPushButton.ImageColorParamIndex = -1;
            this.saveAsPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Normal;
            this.saveAsPushButton.IndexEnumString = -1;
            this.saveAsPushButton.Location = new System.Drawing.Point(682, 64);
            this.saveAsPushButton.Name = "saveAsPushButton";
            this.saveAsPushButton.Size = new System.Drawing.Size(65, 51);
            this.saveAsPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.saveAsPushButton.TabIndex = 40;
            this.saveAsPushButton.Text = "DPOJIT:ReportsUI:SaveAs:BeltaraPushButton";
            this.saveAsPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.saveAsPushButton.UICurrentStringValue = null;
            this.saveAsPushButton.UIParamID = null;
            this.saveAsPushButton.UIParamIndex = 0;
            this.saveAsPushButton.VectorImageSource = null;
            this.saveAsPushButton.Click += new System.EventHandler(this.HandleSaveAsButtonClicked);
            // 
            // viewPushButton
            // 
            this.viewPushButton.BackColor = System.Drawing.Color.Transparent;
            this.viewPushButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.viewPushButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Push;
            this.viewPushButton.ButtonText = "Save";
            this.viewPushButton.Caption = "View";
            this.viewPushButton.CaptionID = "";
            this.viewPushButton.CaptionIndex = -1;
            this.viewPushButton.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Expression;
            this.viewPushButton.DrawingMargin = 4;
            this.viewPushButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.viewPushButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.viewPushButton.EnumStrings = null;
            this.viewPushButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.Text;
            this.viewPushButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.viewPushButton.ImageColor = System.Drawing.Color.White;
            this.viewPushButton.ImageColorParamID = "";
            this.viewPushButton.ImageColorParamIndex = -1;
            this.viewPushButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Normal;
            this.viewPushButton.IndexEnumString = -1;
            this.viewPushButton.Location = new System.Drawing.Point(682, 173);
            this.viewPushButton.Name = "viewPushButton";
            this.viewPushButton.Size = new System.Drawing.Size(65, 51);
            this.viewPushButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.viewPushButton.TabIndex = 41;
            this.viewPushButton.Text = "DPOJIT:ReportsUI:View:BeltaraPushButton";
            this.viewPushButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.viewPushButton.UICurrentStringValue = null;
            this.viewPushButton.UIParamID = null;
            this.viewPushButton.UIParamIndex = 0;
            this.viewPushButton.VectorImageSource = null;
            this.viewPushButton.Click += new System.EventHandler(this.HandleViewButtonClicked);
            // 
            // reportsUserComments
            // 
            this.reportsUserComments.BackColor = System.Drawing.Color.Transparent;
            this.reportsUserComments.Checked = true;
            this.reportsUserComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.reportsUserComments.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reportsUserComments.Location = new System.Drawing.Point(315, 129);
            this.reportsUserComments.Name = "reportsUserComments";
            this.reportsUserComments.Size = new System.Drawing.Size(164, 24);
            this.reportsUserComments.TabIndex = 42;
            this.reportsUserComments.Text = "Include user comments";
            this.reportsUserComments.UseVisualStyleBackColor = false;
            this.reportsUserComments.Click += new System.EventHandler(this.reportsUserComments_Click);
            // 
            // commentsButton
            // 
            this.commentsButton.BackColor = System.Drawing.Color.Transparent;
            this.commentsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.commentsButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Highlighting;
            this.commentsButton.ButtonText = "Save";
            this.commentsButton.Caption = "Add comments";
            this.commentsButton.CaptionID = "";
            this.commentsButton.CaptionIndex = -1;
            this.commentsButton.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Expression;
            this.commentsButton.DrawingMargin = 4;
            this.commentsButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.commentsButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.None;
            this.commentsButton.EnumStrings = null;
            this.commentsButton.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.Text;
            this.commentsButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.commentsButton.ImageColor = System.Drawing.Color.White;
            this.commentsButton.ImageColorParamID = "";
            this.commentsButton.ImageColorParamIndex = -1;
            this.commentsButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.Normal;
            this.commentsButton.IndexEnumString = -1;
            this.commentsButton.Location = new System.Drawing.Point(476, 109);
            this.commentsButton.Name = "commentsButton";
            this.commentsButton.Size = new System.Drawing.Size(96, 44);
            this.commentsButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoSize;
            this.commentsButton.TabIndex = 43;
            this.commentsButton.Text = "Comments";
            this.commentsButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.commentsButton.UICurrentStringValue = null;
            this.commentsButton.UIParamID = null;
            this.commentsButton.UIParamIndex = 0;
            this.commentsButton.VectorImageSource = null;
            this.commentsButton.Click += new System.EventHandler(this.HandleCommentsButtonClick);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(646, 5);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 230);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 44;
            // 
            // ReportNavigationBasePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.beltaraLine2);
            this.Controls.Add(this.commentsButton);
            this.Controls.Add(this.reportsUserComments);
            this.Controls.Add(this.viewPushButton);
            this.Controls.Add(this.saveAsPushButton);
            this.Controls.Add(this.beltaraLabel1);
            this.Controls.Add(this.beltaraLine1);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.beltaraLabel3);
            this.Controls.Add(this.reportViewAfterGen);
            this.Controls.Add(this.reportsAutoIncrRptName);
            this.Controls.Add(this.rerpotsPlotImages);
            this.Controls.Add(this.reportsDetailedResults);
            this.Controls.Add(this.reportsSummaryPassFail);
            this.Controls.Add(this.rerpotsAppConfig);
            this.Controls.Add(this.reportsSetupConfig);
            this.Controls.Add(this.appendPushButton);
            this.Controls.Add(this.beltaraFileChooser);
            this.Name = "ReportNavigationBasePane";
            this.Size = new System.Drawing.Size(812, 253);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Data Memebers
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton saveButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel3;
        private System.Windows.Forms.CheckBox reportViewAfterGen;
        private System.Windows.Forms.CheckBox reportsAutoIncrRptName;
        private System.Windows.Forms.CheckBox rerpotsPlotImages;
        private System.Windows.Forms.CheckBox reportsDetailedResults;
        private System.Windows.Forms.CheckBox reportsSummaryPassFail;
        private System.Windows.Forms.CheckBox rerpotsAppConfig;
        private System.Windows.Forms.CheckBox reportsSetupConfig;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton appendPushButton;
        private Zalrotor.Scope.Applications.UI.CommonControls.BeltaraFileChooser beltaraFileChooser;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton saveAsPushButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton viewPushButton;
        private System.Windows.Forms.CheckBox reportsUserComments;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton commentsButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        #endregion
    } // End of the class
} // End of the namespace
