using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
  partial class ReportCommentOcw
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
      this.controlWindowPanel = new ControlWindowPanel();
      this.closeButton = new BeltaraPushButton();
      this.beltaraLine7 = new BeltaraLine();
      this.commentsTextBox = new TextBox();
      this.clearButton = new BeltaraPushButton();
      this.copyButton = new BeltaraPushButton();
      this.pasteButton = new BeltaraPushButton();
      this.cancelButton = new BeltaraPushButton();
      this.okButton = new BeltaraPushButton();
      this.beltaraLine1 = new BeltaraLine();
      this.controlWindowPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // controlWindowPanel
      // 
      this.controlWindowPanel.Caption = "Comments";
      this.controlWindowPanel.Controls.Add(this.beltaraLine1);
      this.controlWindowPanel.Controls.Add(this.okButton);
      this.controlWindowPanel.Controls.Add(this.cancelButton);
      this.controlWindowPanel.Controls.Add(this.pasteButton);
      this.controlWindowPanel.Controls.Add(this.copyButton);
      this.controlWindowPanel.Controls.Add(this.clearButton);
      this.controlWindowPanel.Controls.Add(this.commentsTextBox);
      this.controlWindowPanel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.controlWindowPanel.Size = new Size(405, 265);
      this.controlWindowPanel.Location = new Point(25, 24);
      // 
      // m_objOCWCloseButton
      // 
      this.m_objOCWCloseButton.Location = new Point(429, 2);
      // 
      // closeButton
      // 
      this.closeButton.BackColor = Color.Transparent;
      this.closeButton.ButtonMode = ButtonTypes.Normal;
      this.closeButton.ButtonText = "Close";
      this.closeButton.Caption = "";
      this.closeButton.CaptionID = "";
      this.closeButton.CaptionIndex = -1;
      this.closeButton.DrawingMargin = 4;
      this.closeButton.DrawingSize = new Size(8, 8);
      this.closeButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.closeButton.EnumStrings = null;
      this.closeButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.closeButton.ImageColor = Color.White;
      this.closeButton.ImageColorParamID = "";
      this.closeButton.ImageColorParamIndex = -1;
      this.closeButton.ImageColorSource = ImageColorSource.Fixed;
      this.closeButton.IndexEnumString = -1;
      this.closeButton.Location = new Point(170, 199);
      this.closeButton.Name = "closeButton";
      this.closeButton.Size = new Size(55, 28);
      this.closeButton.SizeMode = ControlSizeOption.Normal;
      this.closeButton.TabIndex = 9;
      this.closeButton.Text = "DPOJIT:PlotNavigation:OCW:Close:Button";
      this.closeButton.TextAlign = ContentAlignment.MiddleCenter;
      this.closeButton.UICurrentStringValue = null;
      this.closeButton.UIParamID = null;
      this.closeButton.UIParamIndex = 0;
      this.closeButton.VectorImageSource = null;
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      // 
      // beltaraLine7
      // 
      this.beltaraLine7.LineColor = Color.FromArgb(255, 255, 255);
      this.beltaraLine7.LineDirection = EnumLineDirection.Horizontal;
      this.beltaraLine7.LineType = EnumLineType.Solid;
      this.beltaraLine7.Location = new Point(3, 192);
      this.beltaraLine7.Name = "beltaraLine7";
      this.beltaraLine7.Size = new Size(236, 1);
      this.beltaraLine7.SQEName = "";
      this.beltaraLine7.TabIndex = 23;
      // 
      // commentsTextBox
      // 
      this.commentsTextBox.Location = new Point(16, 35);
      this.commentsTextBox.Multiline = true;
      this.commentsTextBox.Name = "commentsTextBox";
      this.commentsTextBox.ScrollBars = ScrollBars.Vertical;
      this.commentsTextBox.Size = new Size(371, 159);
      this.commentsTextBox.TabIndex = 0;
      // 
      // clearButton
      // 
      this.clearButton.BackColor = Color.Transparent;
      this.clearButton.ButtonMode = ButtonTypes.Normal;
      this.clearButton.ButtonText = "Clear";
      this.clearButton.Caption = "Label";
      this.clearButton.CaptionID = "";
      this.clearButton.CaptionIndex = -1;
      this.clearButton.DrawingMargin = 4;
      this.clearButton.DrawingSize = new Size(8, 8);
      this.clearButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.clearButton.EnumStrings = null;
      this.clearButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.clearButton.ImageColor = Color.White;
      this.clearButton.ImageColorParamID = "";
      this.clearButton.ImageColorParamIndex = -1;
      this.clearButton.ImageColorSource = ImageColorSource.Fixed;
      this.clearButton.IndexEnumString = -1;
      this.clearButton.Location = new Point(16, 220);
      this.clearButton.Name = "clearButton";
      this.clearButton.Size = new Size(55, 28);
      this.clearButton.SizeMode = ControlSizeOption.Normal;
      this.clearButton.TabIndex = 29;
      this.clearButton.Text = "Clear";
      this.clearButton.TextAlign = ContentAlignment.MiddleCenter;
      this.clearButton.UICurrentStringValue = null;
      this.clearButton.UIParamID = null;
      this.clearButton.UIParamIndex = 0;
      this.clearButton.VectorImageSource = null;
      this.clearButton.Click += new System.EventHandler(this.HandleClearButton_Click);
      // 
      // copyButton
      // 
      this.copyButton.BackColor = Color.Transparent;
      this.copyButton.ButtonMode = ButtonTypes.Normal;
      this.copyButton.ButtonText = "Copy";
      this.copyButton.Caption = "Label";
      this.copyButton.CaptionID = "";
      this.copyButton.CaptionIndex = -1;
      this.copyButton.DrawingMargin = 4;
      this.copyButton.DrawingSize = new Size(8, 8);
      this.copyButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.copyButton.EnumStrings = null;
      this.copyButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.copyButton.ImageColor = Color.White;
      this.copyButton.ImageColorParamID = "";
      this.copyButton.ImageColorParamIndex = -1;
      this.copyButton.ImageColorSource = ImageColorSource.Fixed;
      this.copyButton.IndexEnumString = -1;
      this.copyButton.Location = new Point(95, 220);
      this.copyButton.Name = "copyButton";
      this.copyButton.Size = new Size(55, 28);
      this.copyButton.SizeMode = ControlSizeOption.Normal;
      this.copyButton.TabIndex = 30;
      this.copyButton.Text = "Copy";
      this.copyButton.TextAlign = ContentAlignment.MiddleCenter;
      this.copyButton.UICurrentStringValue = null;
      this.copyButton.UIParamID = null;
      this.copyButton.UIParamIndex = 0;
      this.copyButton.VectorImageSource = null;
      this.copyButton.Click += new System.EventHandler(this.HandleCopyButton_Click);
      // 
      // pasteButton
      // 
      this.pasteButton.BackColor = Color.Transparent;
      this.pasteButton.ButtonMode = ButtonTypes.Normal;
      this.pasteButton.ButtonText = "Paste";
      this.pasteButton.Caption = "Label";
      this.pasteButton.CaptionID = "";
      this.pasteButton.CaptionIndex = -1;
      this.pasteButton.DrawingMargin = 4;
      this.pasteButton.DrawingSize = new Size(8, 8);
      this.pasteButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.pasteButton.EnumStrings = null;
      this.pasteButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.pasteButton.ImageColor = Color.White;
      this.pasteButton.ImageColorParamID = "";
      this.pasteButton.ImageColorParamIndex = -1;
      this.pasteButton.ImageColorSource = ImageColorSource.Fixed;
      this.pasteButton.IndexEnumString = -1;
      this.pasteButton.Location = new Point(174, 220);
      this.pasteButton.Name = "pasteButton";
      this.pasteButton.Size = new Size(55, 28);
      this.pasteButton.SizeMode = ControlSizeOption.Normal;
      this.pasteButton.TabIndex = 31;
      this.pasteButton.Text = "Paste";
      this.pasteButton.TextAlign = ContentAlignment.MiddleCenter;
      this.pasteButton.UICurrentStringValue = null;
      this.pasteButton.UIParamID = null;
      this.pasteButton.UIParamIndex = 0;
      this.pasteButton.VectorImageSource = null;
      this.pasteButton.Click += new System.EventHandler(this.HandlePasteButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.BackColor = Color.Transparent;
      this.cancelButton.ButtonMode = ButtonTypes.Normal;
      this.cancelButton.ButtonText = "Cancel";
      this.cancelButton.Caption = "Label";
      this.cancelButton.CaptionID = "";
      this.cancelButton.CaptionIndex = -1;
      this.cancelButton.DrawingMargin = 4;
      this.cancelButton.DrawingSize = new Size(8, 8);
      this.cancelButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.cancelButton.EnumStrings = null;
      this.cancelButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.cancelButton.ImageColor = Color.White;
      this.cancelButton.ImageColorParamID = "";
      this.cancelButton.ImageColorParamIndex = -1;
      this.cancelButton.ImageColorSource = ImageColorSource.Fixed;
      this.cancelButton.IndexEnumString = -1;
      this.cancelButton.Location = new Point(253, 220);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(55, 28);
      this.cancelButton.SizeMode = ControlSizeOption.Normal;
      this.cancelButton.TabIndex = 32;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.TextAlign = ContentAlignment.MiddleCenter;
      this.cancelButton.UICurrentStringValue = null;
      this.cancelButton.UIParamID = null;
      this.cancelButton.UIParamIndex = 0;
      this.cancelButton.VectorImageSource = null;
      this.cancelButton.Click += new System.EventHandler(this.HandleCancelButton_Click);
      // 
      // okButton
      // 
      this.okButton.BackColor = Color.Transparent;
      this.okButton.ButtonMode = ButtonTypes.Normal;
      this.okButton.ButtonText = "OK";
      this.okButton.Caption = "Label";
      this.okButton.CaptionID = "";
      this.okButton.CaptionIndex = -1;
      this.okButton.DrawingMargin = 4;
      this.okButton.DrawingSize = new Size(8, 8);
      this.okButton.DrawingType = BeltaraPushButton.drawingTypes.None;
      this.okButton.EnumStrings = null;
      this.okButton.Font = new Font("Arial", 9F, FontStyle.Regular);
      this.okButton.ImageColor = Color.White;
      this.okButton.ImageColorParamID = "";
      this.okButton.ImageColorParamIndex = -1;
      this.okButton.ImageColorSource = ImageColorSource.Fixed;
      this.okButton.IndexEnumString = -1;
      this.okButton.Location = new Point(332, 220);
      this.okButton.Name = "okButton";
      this.okButton.Size = new Size(55, 28);
      this.okButton.SizeMode = ControlSizeOption.Normal;
      this.okButton.TabIndex = 33;
      this.okButton.Text = "Ok";
      this.okButton.TextAlign = ContentAlignment.MiddleCenter;
      this.okButton.UICurrentStringValue = null;
      this.okButton.UIParamID = null;
      this.okButton.UIParamIndex = 0;
      this.okButton.VectorImageSource = null;
      this.okButton.Click += new System.EventHandler(this.HandleOkButton_Click);
      // 
      // beltaraLine1
      // 
      this.beltaraLine1.LineColor = Color.FromArgb(255, 255, 255);
      this.beltaraLine1.LineDirection = EnumLineDirection.Horizontal;
      this.beltaraLine1.LineType = EnumLineType.Solid;
      this.beltaraLine1.Location = new Point(1, 207);
      this.beltaraLine1.Name = "beltaraLine1";
      this.beltaraLine1.Size = new Size(400, 1);
      this.beltaraLine1.SQEName = "";
      this.beltaraLine1.TabIndex = 27;
      // 
      // ReportCommentOcw
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(456, 321);
      this.Controls.Add(this.controlWindowPanel);
      this.Name = "ReportCommentOcw";
      this.Text = "DPOPWR:ReportComments:OCW";
      this.controlWindowPanel.ResumeLayout(false);
      this.controlWindowPanel.PerformLayout();
      this.ResumeLayout(false);
    }

    private ControlWindowPanel controlWindowPanel;
    private BeltaraPushButton closeButton;
    private BeltaraLine beltaraLine7;
    private TextBox commentsTextBox;
    private BeltaraPushButton clearButton;
    private BeltaraPushButton okButton;
    private BeltaraPushButton cancelButton;
    private BeltaraPushButton pasteButton;
    private BeltaraPushButton copyButton;
    private BeltaraLine beltaraLine1;
  }
}
