using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
    partial class DeskewRealPreferencesPanel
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
            this.mDeskew = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_sourceTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_slopeTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLabel4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_toSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_dynFromLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_fromSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_fromHysBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_edgesBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_toHysBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_fromReflevelBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_toRefLevelBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();

            this.mDeskew.SuspendLayout();
            this.SuspendLayout();

            // 
            // mDeskew
            // 
            this.mDeskew.BackColor = System.Drawing.Color.Transparent;
            this.mDeskew.Controls.Add(this.m_sourceTypeButtonPad);
            this.mDeskew.Controls.Add(this.beltaraLine4);
            this.mDeskew.Controls.Add(this.beltaraLine5);
            this.mDeskew.Controls.Add(this.beltaraLine3);
            this.mDeskew.Controls.Add(this.beltaraLine2);
            this.mDeskew.Controls.Add(this.m_slopeTypeButtonPad);
            this.mDeskew.Controls.Add(this.m_toSourceDropDown);
            this.mDeskew.Controls.Add(this.beltaraLabel4);
            this.mDeskew.Controls.Add(this.m_dynFromLabel);
            this.mDeskew.Controls.Add(this.m_fromSourceDropDown);
            this.mDeskew.Controls.Add(this.m_fromHysBeltaraDisplay);
            this.mDeskew.Controls.Add(this.m_edgesBeltaraDisplay);
            this.mDeskew.Controls.Add(this.m_toHysBeltaraDisplay);
            this.mDeskew.Controls.Add(this.m_fromReflevelBeltaraDisplay);
            this.mDeskew.Controls.Add(this.m_toRefLevelBeltaraDisplay);
            this.mDeskew.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDeskew.Location = new System.Drawing.Point(0, 0);
            this.mDeskew.Name = "mDeskew";
            this.mDeskew.Size = new System.Drawing.Size(515, 210);
            this.mDeskew.TabIndex = 0;
            this.mDeskew.Text = "beltaraPanel1";

            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.enLineDirectionRight;
            this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.enLineTypeSolid;
            this.beltaraLine5.Location = new System.Drawing.Point(315, 130);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(174, 1);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 56;

            //
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.enLineDirectionDown;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.enLineTypeSolid;
            this.beltaraLine4.Location = new System.Drawing.Point(403, 16);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(1, 100);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 55;

            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.enLineDirectionDown;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.enLineTypeSolid;
            this.beltaraLine3.Location = new System.Drawing.Point(287, 16);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 51;    

            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.enLineDirectionDown;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.enLineTypeSolid;
            this.beltaraLine2.Location = new System.Drawing.Point(147, 19);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 34;

            // 
            // m_sourceTypeButtonPad
            // 
            this.m_sourceTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.enRadioActionType;
            this.m_sourceTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_sourceTypeButtonPad.ButtonImageList = null;
            this.m_sourceTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.enButtonLabelsAboveButtons;
            this.m_sourceTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Internal", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("External", new System.Drawing.Point(0, 0), true, "")});
            this.m_sourceTypeButtonPad.Caption = "Source";
            this.m_sourceTypeButtonPad.CurrentPage = 0;
            this.m_sourceTypeButtonPad.EnabledEx = true;
            this.m_sourceTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_sourceTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.enVertical;
            this.m_sourceTypeButtonPad.Location = new System.Drawing.Point(415, 10);
            this.m_sourceTypeButtonPad.Name = "m_sourceTypeButtonPad";
            this.m_sourceTypeButtonPad.Size = new System.Drawing.Size(97, 107);
            this.m_sourceTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonList;
            this.m_sourceTypeButtonPad.TabIndex = 53;
            this.m_sourceTypeButtonPad.Text = "PWR:Preference:Deskew:Real:Source:ButtonPad";
            this.m_sourceTypeButtonPad.UICurrentEnum = 0;
            this.m_sourceTypeButtonPad.UICurrentStringValue = null;
            this.m_sourceTypeButtonPad.UIParamID = null;
            this.m_sourceTypeButtonPad.UIParamIndex = 0;
            this.m_sourceTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.SourceTypeButtonPad_ButtonClicked);

            // 
            // m_slopeTypeButtonPad
            // 
            this.m_slopeTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.enRadioActionType;
            this.m_slopeTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_slopeTypeButtonPad.ButtonImageList = null;
            this.m_slopeTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.enButtonLabelsAboveButtons;
            this.m_slopeTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Rise", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fall", new System.Drawing.Point(0, 50), true, "")});
            this.m_slopeTypeButtonPad.Caption = "Slope";
            this.m_slopeTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_slopeTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.enVertical;
            this.m_slopeTypeButtonPad.Location = new System.Drawing.Point(296, 10);
            this.m_slopeTypeButtonPad.Name = "m_edgeTypeButtonPad";
            this.m_slopeTypeButtonPad.Size = new System.Drawing.Size(104, 104);
            this.m_slopeTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ButtonList;
            this.m_slopeTypeButtonPad.TabIndex = 54;
            this.m_slopeTypeButtonPad.Text = "PWR:Preference:Deskew:Real:Slope:ButtonPad";
            this.m_slopeTypeButtonPad.UICurrentEnum = 0;
            this.m_slopeTypeButtonPad.UICurrentStringValue = null;
            this.m_slopeTypeButtonPad.UIParamID = null;
            this.m_slopeTypeButtonPad.UIParamIndex = 0;
            this.m_slopeTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.SlopeTypeButtonPad_ButtonClicked);
            
            // 
            // beltaraLabel4
            // 
            this.beltaraLabel4.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabel4.Location = new System.Drawing.Point(205, 8);
            this.beltaraLabel4.Name = "beltaraLabel4";
            this.beltaraLabel4.Size = new System.Drawing.Size(24, 16);
            this.beltaraLabel4.TabIndex = 48;
            this.beltaraLabel4.Text = "To";

            // 
            // m_toSourceDropDown
            // 
            this.m_toSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_toSourceDropDown.Caption = "Source";
            this.m_toSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceLabel;
            this.m_toSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toSourceDropDown.Items = new string[]{"Ch1", "Ch2", "Ch3", "Ch4"};
            this.m_toSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceLabel;
            this.m_toSourceDropDown.Location = new System.Drawing.Point(173, 34);
            this.m_toSourceDropDown.Name = "m_toSourceDropDown";
            this.m_toSourceDropDown.SelectedIndex = 1;
            this.m_toSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_toSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Thin;
            this.m_toSourceDropDown.TabIndex = 47;
            this.m_toSourceDropDown.Text = "PWR:Preference:Deskew:Real:Dynamic:To:Source:DropDown";
            this.m_toSourceDropDown.UICurrentEnum = 0;
            this.m_toSourceDropDown.UICurrentEnumIndex = 0;
            this.m_toSourceDropDown.UICurrentNumericValue = 0;
            this.m_toSourceDropDown.UICurrentStringValue = "";
            this.m_toSourceDropDown.UIParamID = null;
            this.m_toSourceDropDown.UIParamIndex = -1;
            this.m_toSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.ToSourceDropDown_ChangeString);

            // 
            // m_dynFromLabel
            // 
            this.m_dynFromLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_dynFromLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_dynFromLabel.Location = new System.Drawing.Point(61, 8);
            this.m_dynFromLabel.Name = "m_dynFromLabel";
            this.m_dynFromLabel.Size = new System.Drawing.Size(39, 16);
            this.m_dynFromLabel.TabIndex = 41;
            this.m_dynFromLabel.Text = "From";

            // 
            // m_fromSourceDropDown
            // 
            this.m_fromSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_fromSourceDropDown.Caption = "Source";
            this.m_fromSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceLabel;
            this.m_fromSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromSourceDropDown.Items = new string[]{"Ch1", "Ch2", "Ch3", "Ch4"};
            this.m_fromSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceLabel;
            this.m_fromSourceDropDown.Location = new System.Drawing.Point(37, 34);
            this.m_fromSourceDropDown.Name = "m_realTimeFromDropDown";
            this.m_fromSourceDropDown.SelectedIndex = 0;
            this.m_fromSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_fromSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Thin;
            this.m_fromSourceDropDown.TabIndex = 43;
            this.m_fromSourceDropDown.Text = "PWR:Preference:Deskew:Real:Dynamic:From:Source:DropDown";
            this.m_fromSourceDropDown.UICurrentEnum = 0;
            this.m_fromSourceDropDown.UICurrentEnumIndex = 0;
            this.m_fromSourceDropDown.UICurrentNumericValue = 0;
            this.m_fromSourceDropDown.UICurrentStringValue = "";
            this.m_fromSourceDropDown.UIParamID = null;
            this.m_fromSourceDropDown.UIParamIndex = -1;
            this.m_fromSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.FromSourceDropDown_ChangeString);

            // 
            // m_fromHysBeltaraDisplay
            // 
            this.m_fromHysBeltaraDisplay.AppControl = true;
            this.m_fromHysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_fromHysBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_fromHysBeltaraDisplay.Caption = "Hysteresis";
            this.m_fromHysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceText;
            this.m_fromHysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromHysBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_fromHysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_fromHysBeltaraDisplay.Location = new System.Drawing.Point(15, 138);
            this.m_fromHysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.enRangeCoarseDisplayParameter;
            this.m_fromHysBeltaraDisplay.Name = "m_hysBeltaraDisplay";
            this.m_fromHysBeltaraDisplay.Popup = Zalrotor.Scope.UI.CommonControls.BeltaraDisplay.PopupOptions.enNoPopup;
            this.m_fromHysBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_fromHysBeltaraDisplay.TabIndex = 29;
            this.m_fromHysBeltaraDisplay.Text = "PWR:Preference:Deskew:Real:From:Hys:BeltaraDisplay";
            this.m_fromHysBeltaraDisplay.UIParamIndex = 0;
            this.m_fromHysBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);

            // 
            // m_edgesBeltaraDisplay
            // 
            this.m_edgesBeltaraDisplay.AppControl = true;
            this.m_edgesBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_edgesBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_edgesBeltaraDisplay.Caption = "Edges";
            this.m_edgesBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceText;
            this.m_edgesBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_edgesBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_edgesBeltaraDisplay.IncDecButtonEnable = false;
            this.m_edgesBeltaraDisplay.Location = new System.Drawing.Point(343, 140);
            this.m_edgesBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.enIntegerCoarseDisplayParameter;
            this.m_edgesBeltaraDisplay.Name = "m_edgesBeltaraDisplay";
            this.m_edgesBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_edgesBeltaraDisplay.TabIndex = 57;
            this.m_edgesBeltaraDisplay.Text = "PWR:Preference:Deskew:Real:Edges:BeltaraDisplay";
            this.m_edgesBeltaraDisplay.UIParamIndex = 0;
            this.m_edgesBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);

            // 
            // m_toHysBeltaraDisplay
            // 
            this.m_toHysBeltaraDisplay.AppControl = true;
            this.m_toHysBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_toHysBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_toHysBeltaraDisplay.Caption = "Hysteresis";
            this.m_toHysBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceText;
            this.m_toHysBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toHysBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_toHysBeltaraDisplay.IncDecButtonEnable = false;
            this.m_toHysBeltaraDisplay.Location = new System.Drawing.Point(155, 140);
            this.m_toHysBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.enRangeCoarseDisplayParameter;
            this.m_toHysBeltaraDisplay.Name = "m_toHysBeltaraDisplay";
            this.m_toHysBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_toHysBeltaraDisplay.TabIndex = 50;
            this.m_toHysBeltaraDisplay.Text = "PWR:Preference:Deskew:Real:To:Hys:BeltaraDisplay";
            this.m_toHysBeltaraDisplay.UIParamIndex = 0;
            this.m_toHysBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);

            // 
            // m_fromReflevelBeltaraDisplay
            // 
            this.m_fromReflevelBeltaraDisplay.AppControl = true;
            this.m_fromReflevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_fromReflevelBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_fromReflevelBeltaraDisplay.Caption = "Ref Level";
            this.m_fromReflevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceText;
            this.m_fromReflevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromReflevelBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_fromReflevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_fromReflevelBeltaraDisplay.Location = new System.Drawing.Point(15, 90);
            this.m_fromReflevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.enIntegerCoarseDisplayParameter;
            this.m_fromReflevelBeltaraDisplay.Name = "m_fromReflevelBeltaraDisplay";
            this.m_fromReflevelBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_fromReflevelBeltaraDisplay.TabIndex = 28;
            this.m_fromReflevelBeltaraDisplay.Text = "PWR:Preference:Deskew:Real:From:RefLevel:BeltaraDisplay";
            this.m_fromReflevelBeltaraDisplay.UIParamIndex = 0;
            this.m_fromReflevelBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);

            // 
            // m_toRefLevelBeltaraDisplay
            // 
            this.m_toRefLevelBeltaraDisplay.AppControl = true;
            this.m_toRefLevelBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_toRefLevelBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_toRefLevelBeltaraDisplay.Caption = "Ref Level";
            this.m_toRefLevelBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.enCaptionSourceText;
            this.m_toRefLevelBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toRefLevelBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_toRefLevelBeltaraDisplay.IncDecButtonEnable = false;
            this.m_toRefLevelBeltaraDisplay.Location = new System.Drawing.Point(155, 90);
            this.m_toRefLevelBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.enIntegerCoarseDisplayParameter;
            this.m_toRefLevelBeltaraDisplay.Name = "m_toRefLevelBeltaraDisplay";
            this.m_toRefLevelBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_toRefLevelBeltaraDisplay.TabIndex = 49;
            this.m_toRefLevelBeltaraDisplay.Text = "PWR:Preference:Deskew:Real:To:RefLevel:BeltaraDisplay";
            this.m_toRefLevelBeltaraDisplay.UIParamIndex = 0;
            this.m_toRefLevelBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);

            // 
            // DeskewRealPreferencesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mDeskew);
            this.Name = "DeskewRealPreferencesPanel";
            this.Size = new System.Drawing.Size(515, 210);

            this.mDeskew.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected BeltaraPanel mDeskew;
        protected BeltaraButtonPad m_sourceTypeButtonPad;
        private BeltaraLine beltaraLine4;
        private BeltaraLine beltaraLine5;
        private BeltaraLine beltaraLine3;
        private BeltaraLine beltaraLine2;
        protected BeltaraButtonPad m_slopeTypeButtonPad;
        private BeltaraLabel beltaraLabel4;
        private BeltaraDropDown m_toSourceDropDown;
        private BeltaraLabel m_dynFromLabel;
        private BeltaraDropDown m_fromSourceDropDown;
        protected BeltaraDisplay m_fromHysBeltaraDisplay;
        protected BeltaraDisplay m_edgesBeltaraDisplay;
        protected BeltaraDisplay m_toHysBeltaraDisplay;
        protected BeltaraDisplay m_fromReflevelBeltaraDisplay;
        protected BeltaraDisplay m_toRefLevelBeltaraDisplay;
    }
}
