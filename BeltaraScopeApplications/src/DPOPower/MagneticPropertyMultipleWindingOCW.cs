/*
 * Shows a control window that asks for the turn count of a winding and for the source carrying the
 * current of a further winding, then lets the user add that winding or go on with the measurement.
 * Both values go into the MagneticPropertySourceConfig held in configData and reached through
 * Model: the dropdown writes "MoreWindingsSource" and the turns display writes "NumOfTurns".
 * Initialize fills the dropdown from the config and gives the turns display its own MPKModel, kept
 * in the control's Tag, which later handlers read back. Next switches on the chosen source's
 * waveform, records the winding and closes with Yes, while Ignore closes with No.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;


//ADDED BY DECAP: For UI Metadata
using Zalrotor.Scope.UI.MetaData;
//ADDED BY DECAP: Common Control Classes
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.ControlWindows;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.Common.Framework;
using BeltaraVISANet;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Asks for the number of turns of a winding and the current source of a further winding.
    /// </summary>
    public class MagneticPropertyMultipleWindingOCW : BaseOCW
    {
        /// <summary>
        /// Lower-case substrings used to tell channel sources from reference sources, so "Ch2" and
        /// "REF3" both match after ToLower.
        /// </summary>
        private const string ChannelStr = "ch";
        private const string ReferenceStr = "ref";

        private ControlWindowPanel controlWindowPanel1;
        private TextBox m_objTextBox;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objYesButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_objCurrentSourceDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_objNoButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_objNumOfTurnsBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_objBeltaraLine2;

        private MagneticPropertySourceConfig configData = null;

        private System.ComponentModel.Container components;

        public MagneticPropertyMultipleWindingOCW()
        {
            InitializeComponent();
            Initialize();
        }

        public MagneticPropertyMultipleWindingOCW(MagneticPropertySourceConfig config)
        {
            // configData is stored before Initialize runs because initializeCurrentSourceDropdown
            // reads both "MagPropSources" and "MoreWindingsSource" from it.
            configData = config;
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            m_objTextBox.Text = "Enter the Num of Turns.\r\n\r\n" + "Do you have more windings?\r\n\r\n" + "Press Next to acquire more.\r\nPress Ignore to continue the measurement.";
            // With the frame's close button hidden, Next and Ignore are the buttons on this window
            // that close it.
            this.m_objOCWCloseButton.Visible = false;

            initializeCurrentSourceDropdown();
            // The turns display accepts 1 to 1,000,000, has a coarse step of 10, starts at 1 and
            // has no unit.
            BeltaraDisplayInitalize(m_objNumOfTurnsBeltaraDisplay, 1.0, 1000000.0, 10.0, 1.0, "");
            this.m_objNumOfTurnsBeltaraDisplay.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Used to initialize the dropdown for the "Source".
        /// </summary>
        private void initializeCurrentSourceDropdown()
        {
            // The configured list replaces the twelve designer items, and strSources[0] is read
            // below, so the list must hold at least one item.
            string[] strSources = (string[])this.configData.GetProperty("MagPropSources");
            m_objCurrentSourceDropDown.Items = strSources;
            string strSelection = (string)this.Model.GetProperty("MoreWindingsSource");
            // Keeps the saved selection in the same family as the list: if the list starts with a
            // reference and the saved value names a channel, it becomes Ref1, and the reverse
            // gives Ch1. For example, sources {"Ref1","Ref2"} with saved "Ch3" gives "Ref1".
            if((strSources[0].ToLower().Contains(ReferenceStr)) && (strSelection.ToLower().Contains(ChannelStr)))
            {
                strSelection = SourceName.Ref1.ToString();
            }
            if((strSources[0].ToLower().Contains(ChannelStr)) && (strSelection.ToLower().Contains(ReferenceStr)))
            {
                strSelection = SourceName.Ch1.ToString();
            }
            // Array.IndexOf gives -1 when there is no match, but this index is overwritten two
            // lines below.
            int nMinIndex = Array.IndexOf<string>(strSources, strSelection);
            this.m_objCurrentSourceDropDown.SelectedIndex = nMinIndex;
            // An exact, case-sensitive match is required; with none, the first item is shown and
            // the stored selection is replaced by strSources[0] so the model and the dropdown
            // agree.
            int nSelectedIndex = FindItemInDropDown(m_objCurrentSourceDropDown, strSelection);
            m_objCurrentSourceDropDown.SelectedIndex = nSelectedIndex > -1 ? nSelectedIndex : 0; // if no index is found, select first one by default
            if (nSelectedIndex < 0)
            {
                strSelection = strSources[0];
            }

            // Writes the possibly remapped name back so later reads in the Next handler see what
            // the dropdown shows.
            this.Model.SetProperty("MoreWindingsSource", strSelection);
        }

        /// <summary>
        /// Handle when the value is changed in the BeltaraDisplay
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // Prevent NullPointerException
            if (parent != null && objValue != null)
            {
                // The cast requires the sender to be a BeltaraDisplay.
                Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDisplay = (Zalrotor.Scope.UI.CommonControls.BeltaraDisplay)parent;
                string StrValue = (string)objValue;
                // if it is one of BeltaraDisplay then update the model
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && StrValue.Length > 0)
                {
                    // The display's MPKModel sits in its Tag, placed there by
                    // BeltaraDisplayInitalize. The numeric value is read from that model, not from
                    // the string.
                    MPKModel beltaraDisplayModel = beltaraDisplay.Tag as MPKModel;
                    // The value comes from the MPKModel in the Tag rather than from parsing
                    // StrValue.
                    double dValue = beltaraDisplayModel.Value;
                    if (beltaraDisplay == this.m_objNumOfTurnsBeltaraDisplay)
                    {
                        // The cast to int drops any fraction, so 12.7 is stored as 12.
                        Model.SetProperty("NumOfTurns", (int)dValue);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the designer container before the base class disposes the window.
        /// </summary>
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
            this.controlWindowPanel1 = new Zalrotor.Scope.UI.ControlWindows.ControlWindowPanel();
            this.m_objTextBox = new System.Windows.Forms.TextBox();
            this.m_objYesButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_objNumOfTurnsBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_objCurrentSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_objNoButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_objBeltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.controlWindowPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_objCWGripper
            // 
            this.m_objCWGripper.Name = "m_objCWGripper";
            // 
            // m_objOCWCloseButton
            // 
            this.m_objOCWCloseButton.Location = new System.Drawing.Point(432, 8);
            this.m_objOCWCloseButton.Name = "m_objOCWCloseButton";
            // 
            // controlWindowPanel1
            // 
            this.controlWindowPanel1.BackColor = System.Drawing.Color.Transparent;
            this.controlWindowPanel1.Caption = "Multiple Windings";
            this.controlWindowPanel1.CaptionBarWidth = Zalrotor.Scope.UI.ControlWindows.CaptionBarWidthEnum.Full;
            this.controlWindowPanel1.Controls.Add(this.beltaraLine1);
            this.controlWindowPanel1.Controls.Add(this.m_objBeltaraLine1);
            this.controlWindowPanel1.Controls.Add(this.m_objBeltaraLine2);
            this.controlWindowPanel1.Controls.Add(this.m_objNoButton);
            this.controlWindowPanel1.Controls.Add(this.m_objNumOfTurnsBeltaraDisplay);
            this.controlWindowPanel1.Controls.Add(this.m_objCurrentSourceDropDown);
            this.controlWindowPanel1.Controls.Add(this.m_objTextBox);
            this.controlWindowPanel1.Controls.Add(this.m_objYesButton);
            this.controlWindowPanel1.Location = new System.Drawing.Point(19, 22);
            this.controlWindowPanel1.Name = "controlWindowPanel1";
            this.controlWindowPanel1.ShowDropShadow = true;
            this.controlWindowPanel1.Size = new System.Drawing.Size(412, 216);
            this.controlWindowPanel1.TabIndex = 4;
            this.controlWindowPanel1.Text = "PWR:Config:MultipleWindings:CWPanel";
            // 
            // m_objTextBox
            // 
            this.m_objTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objTextBox.Location = new System.Drawing.Point(154, 40);
            this.m_objTextBox.Multiline = true;
            this.m_objTextBox.Name = "m_objTextBox";
            this.m_objTextBox.ReadOnly = true;
            this.m_objTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_objTextBox.Size = new System.Drawing.Size(230, 128);
            this.m_objTextBox.TabIndex = 24;
            this.m_objTextBox.Text = "";
            // 
            // m_objYesButton
            // 
            this.m_objYesButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_objYesButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objYesButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.SystemButton;
            this.m_objYesButton.ButtonText = "Next";
            this.m_objYesButton.Caption = "";
            this.m_objYesButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objYesButton.Location = new System.Drawing.Point(253, 176);
            this.m_objYesButton.Name = "m_objYesButton";
            this.m_objYesButton.Size = new System.Drawing.Size(65, 28);
            this.m_objYesButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_objYesButton.TabIndex = 23;
            this.m_objYesButton.Text = "PWR:Config:MultipleWindings:Yes:Button";
            this.m_objYesButton.UICurrentStringValue = null;
            this.m_objYesButton.UIParamID = null;
            this.m_objYesButton.UIParamIndex = 0;
            this.m_objYesButton.VectorImageSource = null;
            this.m_objYesButton.Click += new System.EventHandler(this.m_objYesButton_Click);
            // 
            // m_objNumOfTurnsBeltaraDisplay
            // 
            this.m_objNumOfTurnsBeltaraDisplay.AppControl = true;
            this.m_objNumOfTurnsBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_objNumOfTurnsBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_objNumOfTurnsBeltaraDisplay.Caption = "Num Of Turns";
            this.m_objNumOfTurnsBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Parameter;
            this.m_objNumOfTurnsBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objNumOfTurnsBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_objNumOfTurnsBeltaraDisplay.IncDecButtonEnable = false;
            this.m_objNumOfTurnsBeltaraDisplay.Location = new System.Drawing.Point(24, 120);
            this.m_objNumOfTurnsBeltaraDisplay.Name = "m_objNumOfTurnsBeltaraDisplay";
            this.m_objNumOfTurnsBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_objNumOfTurnsBeltaraDisplay.TabIndex = 39;
            this.m_objNumOfTurnsBeltaraDisplay.Text = "PWR:Config:MultipleWindings:NumOfTurns:BeltaraDisplay";
            this.m_objNumOfTurnsBeltaraDisplay.UIParamIndex = 0;
            this.m_objNumOfTurnsBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_objCurrentSourceDropDown
            // 
            this.m_objCurrentSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_objCurrentSourceDropDown.Caption = "Current Source";
            this.m_objCurrentSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_objCurrentSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCurrentSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Math1",
        "Math2",
        "Math3",
        "Math4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_objCurrentSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_objCurrentSourceDropDown.Location = new System.Drawing.Point(45, 40);
            this.m_objCurrentSourceDropDown.Name = "m_objCurrentSourceDropDown";
            this.m_objCurrentSourceDropDown.SelectedIndex = 4;
            this.m_objCurrentSourceDropDown.Size = new System.Drawing.Size(80, 56);
            this.m_objCurrentSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Animated;
            this.m_objCurrentSourceDropDown.TabIndex = 54;
            this.m_objCurrentSourceDropDown.Text = "PWR:Config:MultipleWindings:CurrentSource:DropDown";
            this.m_objCurrentSourceDropDown.UICurrentEnum = 0;
            this.m_objCurrentSourceDropDown.UICurrentEnumIndex = 0;
            this.m_objCurrentSourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_objCurrentSourceDropDown.UICurrentStringValue = "";
            this.m_objCurrentSourceDropDown.UIParamID = null;
            this.m_objCurrentSourceDropDown.UIParamIndex = -1;
            this.m_objCurrentSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_objCurrentSourceDropDown_ChangeString);
            // 
            // m_objNoButton
            // 
            this.m_objNoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_objNoButton.BackColor = System.Drawing.Color.Transparent;
            this.m_objNoButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.SystemButton;
            this.m_objNoButton.ButtonText = "Ignore";
            this.m_objNoButton.Caption = "";
            this.m_objNoButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_objNoButton.Location = new System.Drawing.Point(323, 176);
            this.m_objNoButton.Name = "m_objNoButton";
            this.m_objNoButton.Size = new System.Drawing.Size(65, 28);
            this.m_objNoButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_objNoButton.TabIndex = 55;
            this.m_objNoButton.Text = "PWR:Config:MultipleWindings:No:Button";
            this.m_objNoButton.UICurrentStringValue = null;
            this.m_objNoButton.UIParamID = null;
            this.m_objNoButton.UIParamIndex = 0;
            this.m_objNoButton.VectorImageSource = null;
            this.m_objNoButton.Click += new System.EventHandler(this.m_objNoButton_Click);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.beltaraLine1.Location = new System.Drawing.Point(8, 146);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(30, 2);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 61;
            // 
            // m_objBeltaraLine1
            // 
            this.m_objBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.m_objBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_objBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.m_objBeltaraLine1.Location = new System.Drawing.Point(9, 85);
            this.m_objBeltaraLine1.Name = "m_objBeltaraLine1";
            this.m_objBeltaraLine1.Size = new System.Drawing.Size(1, 64);
            this.m_objBeltaraLine1.SQEName = "";
            this.m_objBeltaraLine1.TabIndex = 60;
            // 
            // m_objBeltaraLine2
            // 
            this.m_objBeltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.m_objBeltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.m_objBeltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Single;
            this.m_objBeltaraLine2.Location = new System.Drawing.Point(8, 84);
            this.m_objBeltaraLine2.Name = "m_objBeltaraLine2";
            this.m_objBeltaraLine2.Size = new System.Drawing.Size(30, 2);
            this.m_objBeltaraLine2.SQEName = "";
            this.m_objBeltaraLine2.TabIndex = 59;
            // 
            // MagneticPropertyMultipleWindingOCW
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(464, 256);
            this.Controls.Add(this.controlWindowPanel1);
            this.Name = "MagneticPropertyMultipleWindingOCW";
            this.Text = "Details";
            this.Controls.SetChildIndex(this.m_objOCWCloseButton, 0);
            this.Controls.SetChildIndex(this.m_objCWGripper, 0);
            this.Controls.SetChildIndex(this.controlWindowPanel1, 0);
            this.controlWindowPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds an MPKModel with the given limits, step and starting value, keeps it in the
        /// display's Tag, and shows the formatted value and min/max labels produced by that model.
        /// </summary>
        private void BeltaraDisplayInitalize(Zalrotor.Scope.UI.CommonControls.BeltaraDisplay beltaraDisplay,
            double min, double max, double res, double value, string unit)
        {
            MPKModel beltaraDisplayModel = new MPKModel();
            //Assign Model to BeltaraDisplay's Tag property so it will be easily retyrieve
            beltaraDisplay.Tag = beltaraDisplayModel;

            beltaraDisplayModel.Min = min;
            beltaraDisplayModel.Max = max;
            beltaraDisplayModel.CoarseResolution = res;
            beltaraDisplayModel.Value = value;
            beltaraDisplayModel.Units = unit;
            beltaraDisplayModel.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = beltaraDisplayModel.Process();
            beltaraDisplay.MinValue = beltaraDisplayModel.ConstructMinMaxWithUnits(beltaraDisplayModel.Min);
            beltaraDisplay.MaxValue = beltaraDisplayModel.ConstructMinMaxWithUnits(beltaraDisplayModel.Max);
        }

        /// <summary>
        /// A mouse press on a display routes it to the shared MPKController through
        /// SetBeltaraDisplay.
        /// </summary>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string strControlText = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(strControlText);
        }

        /// <summary>
        /// Picks the display whose Text matches, makes it the owner of the MPKController singleton
        /// with buddy input available and no keyboard, and points its buddy at
        /// "extAppMgr.MPKvalues", index 1.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpk = MPKController.GetInstance();

            int bAvailable = -1, iKeyboardNeeded = -1;

            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();

            if (m_objNumOfTurnsBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_objNumOfTurnsBeltaraDisplay;
                
            }

            bAvailable = 0;
            iKeyboardNeeded = 1;
            mpk.BuddyAvailable = true;
            mpk.KeyBoardNeeded = false;
            mpk.AssignOwner(beltaraDisplay, bAvailable);
            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = iKeyboardNeeded;
        }

        /// <summary>
        /// Formats a value through the MPKModel that BeltaraDisplayInitalize placed in the
        /// display's Tag.
        /// </summary>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double tekvalue)
        {
            MPKModel beltaraMPKmodel = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = beltaraMPKmodel.ProcessValue(tekvalue);
        }

        private void UpdateDisplayValueInModel(object sender, double p_Value)
        {
        }


        #region private functions
        /// <summary>
        /// Returns the config given to the constructor, which is both read and written by every
        /// handler here.
        /// </summary>
        private MagneticPropertySourceConfig Model
        {
            get
            {
                return configData;
            }
        }
        #endregion

        #region UI event functions
        /// <summary>
        /// Handles Next: switches on the chosen source's waveform, records the winding, and closes
        /// with Yes.
        /// </summary>
        private void m_objYesButton_Click(object sender, EventArgs e)
        {
            string strSource = this.Model.GetProperty("MoreWindingsSource").ToString();

            // Only the last character of the name is read, turned into a zero-based index: "Ch3"
            // gives 2, "Ref4" gives 3.
            int sourceNumber = (int)Char.GetNumericValue(strSource[strSource.Length - 1]) - 1;
            CISDBParameter wfmMgrStateValue = CISDBClient.ISDBParameter["wfmMgr.state"];
            // Sets the matching element of the "wfmMgr.state" parameter to "ON" so the selected
            // source is displayed.
            wfmMgrStateValue[sourceNumber].SyncStringValue = "ON";

            // The winding is added to the config before YesNo is set to "Yes" and the window
            // closes.
            this.Model.AddMoreWindingsInfo();
            this.Model.YesNo = "Yes";
            this.Close();
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Handles Ignore: sets YesNo to "No" and closes with DialogResult.No, adding no winding.
        /// </summary>
        private void m_objNoButton_Click(object sender, EventArgs e)
        {
            this.Model.YesNo = "No";
            this.Close();
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Stores each selection in the config as soon as it changes, so Next reads the latest
        /// choice.
        /// </summary>
        private void m_objCurrentSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            this.Model.SetProperty("MoreWindingsSource", p_strValue);
        }

        /// <summary>
        /// Opens a VISA session to the instrument and sends a "save:waveform" command that saves
        /// the selected source as a .wfm file in the measurement-data folder, then waits for that
        /// file to appear.
        /// </summary>
        private void SaveFile()
        {
            string sAddress = "GPIB8::1::INSTR";
            VISA visa = null;
            try
            {
                visa = new VISA();
                visa.Open(sAddress);

                string strSource = ((object)this.Model.GetProperty("MoreWindingsSource")).ToString();
                string directoryPath = @"C:\ProgramData\Zalrotor\BeltaraApplications\Advanced Power Analysis\MeasurementData\";
                if (!Directory.Exists(directoryPath))
                    Directory.CreateDirectory(directoryPath);

                string FileName = strSource + ".wfm";
                string FilePath = directoryPath + "\\" + FileName;
                // The path is wrapped in double quotes so the folder name with spaces reaches the
                // instrument as a single argument.
                FileName = "\"" + directoryPath + "\\" + FileName + "\"";
                bool isExists = File.Exists(FilePath);

                // Any old file is deleted first, so the file showing up later indicates the new
                // save.
                if (isExists)
                {
                    File.Delete(FilePath);
                }
                visa.Write("save:waveform " + strSource + "," + FileName);

                // After a one-second pause, File.Exists is checked up to 500 times in a row with
                // no delay between checks; if the file never appears, ScopeUtility.Notifier is
                // called with 1018.
                System.Threading.Thread.Sleep(1000);
                int Count = 0;
                while (true)
                {
                    bool exists = File.Exists(FilePath);
                    if (Count == 500)
                    {
                        ScopeUtility.Notifier(1018);
                        break;
                    }
                    if (exists)
                    {
                        break;
                    }
                    Count++;
                }
            }
            finally
            {
                // The VISA session is closed in the finally block even when opening, writing or
                // file access throws.
                if (visa != null)
                {
                    visa.Close();
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive search returning the index of the first equal item, or -1 when
        /// none matches.
        /// </summary>
        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            string[] strItems = p_dropDown.Items;
            int nIndex = -1;
            for (int j = 0; j < strItems.Length; j++)
                if (strItems[j].Equals(p_findItem))
                {
                    nIndex = j;
                    break;
                }
            return nIndex;
        }
        #endregion
    }
}
