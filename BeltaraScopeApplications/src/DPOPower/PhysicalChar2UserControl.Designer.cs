using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    public class PhysicalChar2UserControl : BaseUserControl
    {
        #region Private Members
        private const string ChannelStr = "ch";
        private const string ReferenceStr = "ref";
        #endregion

        #region Constructor
        public PhysicalChar2UserControl(IConfiguration configuration) :
            base(configuration)
        {
            InitializeComponent();

            NoOfWindingBeltaraButtonPadState();

            NoOfTurnsBeltaraDisplayInitalize();
            NoOfTurnsBeltaraDisplayState();

            MultiNoOfWindingBeltaraDropDownState();
            MagnetisingCurrentBeltaraDropDownState();
            Winding2SourceBeltaraDropDownState();
            Winding3SourceBeltaraDropDownState();

            NoOfTurnsWinding2BeltaraDisplayInitalize();
            NoOfTurnsWinding2BeltaraDisplayState();

            NoOfTurnsWinding3BeltaraDisplayInitalize();
            NoOfTurnsWinding3BeltaraDisplayState();

            SetDefaut();
        }
        #endregion

        #region Private Methods
        private void NoOfWindingBeltaraButtonPadState()
        {
            m_noOfWindingBeltaraButtonPad.Enabled = true;
            m_noOfWindingBeltaraButtonPad.Visible = true;
        }

        private void NoOfTurnsBeltaraDisplayInitalize()
        {
            BeltaraDisplayInitalize(m_noOfTurnsBeltaraDisplay, 1, 1000000, 10, 1, "");
            m_noOfTurnsBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void NoOfTurnsBeltaraDisplayState()
        {
            m_noOfTurnsBeltaraDisplay.Enabled = true;
            m_noOfTurnsBeltaraDisplay.Visible = true;
        }

        private void MultiNoOfWindingBeltaraDropDownState()
        {
            m_noOfWindingBeltaraDropDown.Enabled = false;
            m_noOfWindingBeltaraDropDown.Visible = true;
        }

        private void MagnetisingCurrentBeltaraDropDownState()
        {
            m_magnetisingCurrentBeltaraDropDown.Enabled = false;
            m_magnetisingCurrentBeltaraDropDown.Visible = true;
        }

        private void Winding2SourceBeltaraDropDownState()
        {
            m_winding2SourceBeltaraDropDown.Enabled = false;
            m_winding2SourceBeltaraDropDown.Visible = true;
        }

        private void Winding3SourceBeltaraDropDownState()
        {
            m_winding3SourceBeltaraDropDown.Enabled = false;
            m_winding3SourceBeltaraDropDown.Visible = true;
        }

        private void NoOfTurnsWinding2BeltaraDisplayInitalize()
        {
            BeltaraDisplayInitalize(m_noOfTurnWinding2BeltaraDisplay, 1, 1000000, 10, 1, "");
            m_noOfTurnWinding2BeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void NoOfTurnsWinding2BeltaraDisplayState()
        {
            m_noOfTurnWinding2BeltaraDisplay.Enabled = false;
            m_noOfTurnWinding2BeltaraDisplay.Visible = true;
        }

        private void NoOfTurnsWinding3BeltaraDisplayInitalize()
        {
            BeltaraDisplayInitalize(m_noOfTurnWinding3BeltaraDisplay, 1, 1000000, 10, 1, "");
            m_noOfTurnWinding3BeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void NoOfTurnsWinding3BeltaraDisplayState()
        {
            m_noOfTurnWinding3BeltaraDisplay.Enabled = false;
            m_noOfTurnWinding3BeltaraDisplay.Visible = true;
        }

        private void SetDefaut()
        {
            // get no. Of Winding
            string noOfWinding = (string)GetConfiguration("NoOfWinding");

            foreach (Control control in m_noOfWindingBeltaraButtonPad.Controls)
            {
                if (control is BeltaraRadioButton)
                {
                    BeltaraRadioButton radioButtonCtrl = (BeltaraRadioButton)control;

                    if (radioButtonCtrl.ButtonText.Equals(noOfWinding))
                    {
                        radioButtonCtrl.Checked = true;
                    }

                }

            }

            bool isnotSingle = !(noOfWinding.Equals("Single"));
            SetStateForMultipleWindingCtrls(isnotSingle);

            // get no. Of Turns
            double noOfTurns = (double)GetConfiguration("NoOfTurns");
            SetBeltaraDisplayValue(m_noOfTurnsBeltaraDisplay, noOfTurns);

            // get MultiNoOfWinding
            string multiNoOfWinding = (string)GetConfiguration("MultiNoOfWinding");
            int multiNoOfWindingIndex = Array.IndexOf(DPOPWRConstants.PhyCharMultiNoOfWinding, multiNoOfWinding);
            m_noOfWindingBeltaraDropDown.SelectedIndex = multiNoOfWindingIndex;
            SetNoOfWindingDependentState(multiNoOfWindingIndex, isnotSingle);

            //get MagnetisingCurrent
            string magnetisingCurrent = (string)GetConfiguration("MagnetisingCurrent");
            int magnetisingCurrentIndex = Array.IndexOf(DPOPWRConstants.PhyCharMagnetisingCurrent, magnetisingCurrent);
            m_magnetisingCurrentBeltaraDropDown.SelectedIndex = magnetisingCurrentIndex;

            //get Winding2Source
            string winding2Source = (string)GetConfiguration("Winding2Source");
            int winding2SourceIndex = FindItemInDropDown(m_winding2SourceBeltaraDropDown, winding2Source);
            m_winding2SourceBeltaraDropDown.SelectedIndex = winding2SourceIndex;

            //get Winding3Source
            string winding3Source = (string)GetConfiguration("Winding3Source");
            int winding3SourceIndex = FindItemInDropDown(m_winding3SourceBeltaraDropDown, winding3Source);
            m_winding3SourceBeltaraDropDown.SelectedIndex = winding3SourceIndex;

            //get NoOfTurnsWinding2
            noOfTurns = (double)GetConfiguration("NoOfTurnsWinding2");
            SetBeltaraDisplayValue(m_noOfTurnWinding2BeltaraDisplay, noOfTurns);

            //get NoOfTurnsWinding3
            noOfTurns = (double)GetConfiguration("NoOfTurnsWinding3");
            SetBeltaraDisplayValue(m_noOfTurnWinding3BeltaraDisplay, noOfTurns);
        }

        private void SetNoOfWindingDependentState(int index, bool isNotSingle) {
            
            bool state = true;
            // set the properites for primary and secondary states
            if (isNotSingle) {
                if (index == 0) {
                    state = true;
                } else {
                    state = false;
                }
            } else {
                state = false;
            }

            setCurrentSourceDropdown();
            m_winding2SourceBeltaraDropDown.Enabled = state;
            m_winding3SourceBeltaraDropDown.Enabled = state;

            m_noOfTurnWinding2BeltaraDisplay.Enabled = state;
            m_noOfTurnWinding3BeltaraDisplay.Enabled = state;
        }

        private void setCurrentSourceDropdown() 
        {
            SetWinding2sources();
            SetWinding3sources();
        }

        private void SetWinding2sources() {
            string[] sourcesFromAnalysis = (string[])GetConfiguration("MagPropSources");
            string winding2SourceFromAnalysis = (string)GetConfiguration("Winding2Source");

            // we need to know what source type is wincurrentsource is. If it is of channel type then winding2source also should be of channel type.
            bool sourceMatch = false;
            if ((sourcesFromAnalysis[0].ToLower().Contains(ChannelStr) && winding2SourceFromAnalysis.ToLower().Contains(ChannelStr))
                || (sourcesFromAnalysis[0].ToLower().Contains(ReferenceStr) && winding2SourceFromAnalysis.ToLower().Contains(ReferenceStr))) {
                // we need not make changes only updateDependent state.
                sourceMatch = true;
            } 

            string defaultsource = sourceMatch ? winding2SourceFromAnalysis : sourcesFromAnalysis[0].ToLower().Contains(ChannelStr) ? SourceName.Ch2.ToString() : SourceName.Ref2.ToString();
            
            m_winding2SourceBeltaraDropDown.Items = sourcesFromAnalysis;

            int index = FindItemInDropDown(m_winding2SourceBeltaraDropDown, defaultsource);
            m_winding2SourceBeltaraDropDown.SelectedIndex = index > -1 ? index : 0;
        }

        private void SetWinding3sources() {
            string[] sourcesFromAnalysis = (string[])GetConfiguration("MagPropSources");
            string winding3SourceFromAnalysis = (string)GetConfiguration("Winding3Source");

            // we need to know what source type is wincurrentsource is. If it is of channel type then winding3source also should be of channel type.
            bool sourceMatch = false;
            if ((sourcesFromAnalysis[0].ToLower().Contains(ChannelStr) && winding3SourceFromAnalysis.ToLower().Contains(ChannelStr))
                || (sourcesFromAnalysis[0].ToLower().Contains(ReferenceStr) && winding3SourceFromAnalysis.ToLower().Contains(ReferenceStr))) {
                // we need not make changes only updateDependent state.
                sourceMatch = true;
            }

            string defaultsource = sourceMatch ? winding3SourceFromAnalysis : 
                winding3SourceFromAnalysis.ToLower().Contains("Unused".ToLower()) ? winding3SourceFromAnalysis : sourcesFromAnalysis[0].ToLower().Contains(ChannelStr) ? SourceName.Ch3.ToString() : SourceName.Ref3.ToString();
            string[] additionalSourcesFrom3 = { "Unused"};
            string[] allsources = sourcesFromAnalysis.Concat(additionalSourcesFrom3).ToArray();

            m_winding3SourceBeltaraDropDown.Items = allsources;

            int index = FindItemInDropDown(m_winding3SourceBeltaraDropDown, defaultsource);
            m_winding3SourceBeltaraDropDown.SelectedIndex = index > -1 ? index : 0;
        }

        private int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
        {
            string[] items = p_dropDown.Items;

            int index = -1;

            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Equals(p_findItem))
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            Zalrotor.Scope.Applications.AILClassLibrary.MPKModel display = new Zalrotor.Scope.Applications.AILClassLibrary.MPKModel();

            beltaraDisplay.Tag = display;
            display.Min = min;
            display.Max = max;
            display.CoarseResolution = res;
            display.Value = value;
            display.Units = unit;
            display.IsFineResolution = true;
            beltaraDisplay.UICurrentStringValue = display.Process();
            beltaraDisplay.MinValue = display.ConstructMinMaxWithUnits(display.Min);
            beltaraDisplay.MaxValue = display.ConstructMinMaxWithUnits(display.Max);
        }

        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string displayName = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(displayName);
        }

        private void SetBeltaraDisplay(string text)
        {
            Zalrotor.Scope.Applications.AILClassLibrary.MPKController mpk = Zalrotor.Scope.Applications.AILClassLibrary.MPKController.GetInstance();

            int ownersId = -1;
            int MPKindex = -1;
            BeltaraDisplay display = new BeltaraDisplay();

            if (m_noOfTurnsBeltaraDisplay.Text.Equals(text))
            {
                display = m_noOfTurnsBeltaraDisplay;
            }
            else if (m_noOfTurnWinding2BeltaraDisplay.Text.Equals(text))
            {
                display = m_noOfTurnWinding2BeltaraDisplay;
            }
            else if (m_noOfTurnWinding3BeltaraDisplay.Text.Equals(text))
            {
                display = m_noOfTurnWinding3BeltaraDisplay;
            }

            ownersId = 0;
            MPKindex = 1;
            mpk.BuddyAvailable = true;
            mpk.KeyBoardNeeded = false;
            mpk.AssignOwner(display, ownersId);
            display.BuddyParamID = "extAppMgr.MPKvalues";
            display.BuddyParamIndex = MPKindex;
        }

        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double freqvalue)
        {
            Zalrotor.Scope.Applications.AILClassLibrary.MPKModel display = beltaraDisplay.Tag as Zalrotor.Scope.Applications.AILClassLibrary.MPKModel;

            beltaraDisplay.UICurrentStringValue = display.ProcessValue(freqvalue);
        }

        private void HandleBeltaraDisplayChangeValue(Object parent, Object objValue)
        {
            if (parent == null || objValue == null)
            {
                return;
            }

            BeltaraDisplay display = (BeltaraDisplay)parent;
            string value = (string)objValue;

            if ((display.UIParamID != null) && (display.UIParamID.Length > 0))
            {
                if (value.Length > 0)
                {
                    Zalrotor.Scope.Applications.AILClassLibrary.MPKModel beltaraDisplayValue = display.Tag as Zalrotor.Scope.Applications.AILClassLibrary.MPKModel;
                    double result = beltaraDisplayValue.Value;

                    if (display == m_noOfTurnsBeltaraDisplay)
                    {
                        // set no. Of Turns 
                        SetConfiguration("NoOfTurns", result);
                    }
                    else if (display == m_noOfTurnWinding2BeltaraDisplay)
                    {
                        // set no. Of Turns of winding 1
                        SetConfiguration("NoOfTurnsWinding2", result);
                    }
                    else if (display == m_noOfTurnWinding3BeltaraDisplay)
                    {
                        // set no. Of Turns of winding 2
                        SetConfiguration("NoOfTurnsWinding3", result);
                    }
                }
            }
        }

        #endregion

        #region Event Handler
        private void NoOfWindingButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                string itemString = ((BeltaraRadioButton)pObjParent).ButtonText;
                SetConfiguration("NoOfWinding", itemString);
            }
        }

        private void NoOfWindingDropDown_ChangeString(Object objParent, string stringValue)
        {
            if (objParent == null)
            {
                return;
            }

            SetConfiguration("MultiNoOfWinding", stringValue);
        }

        private void MagnetisingCurrentDropDown_ChangeString(Object objParent, string stringValue)
        {
            if (objParent == null)
            {
                return;
            }

            SetConfiguration("MagnetisingCurrent", stringValue);
        }

        private void Winding2SourceDropDown_ChangeString(Object objParent, string stringValue)
        {
            if (objParent == null)
            {
                return;
            }

            SetConfiguration("Winding2Source", stringValue);
        }

        private void Winding3SourceDropDown_ChangeString(Object objParent, string stringValue)
        {
            if (objParent == null)
            {
                return;
            }

            SetConfiguration("Winding3Source", stringValue);
        }
        #endregion

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string property = e.PropertyName;

            //get the corresponding property value             
            object propertyValue = (object)mMeasurementConfiguration.GetProperty(property);

            if (property.Equals("NoOfWinding"))
            {
                foreach (Control control in m_noOfWindingBeltaraButtonPad.Controls)
                {
                    if (control is BeltaraRadioButton)
                    {
                        BeltaraRadioButton radioButtonCtrl = (BeltaraRadioButton)control;

                        if (radioButtonCtrl.ButtonText.Equals(propertyValue))
                        {
                            radioButtonCtrl.Checked = true;
                        }

                    }

                }

                bool isSingle = propertyValue.Equals("Single");
                SetStateForMultipleWindingCtrls(!isSingle);

                if (isSingle)
                {
                    bool iscontrolDisabled = m_noOfWindingBeltaraDropDown.Enabled;
                    if (!iscontrolDisabled)
                    {
                        m_noOfWindingBeltaraDropDown.Enabled = true;
                    }
                    m_noOfWindingBeltaraDropDown.SelectedIndex = 0;
                    m_noOfWindingBeltaraDropDown.Enabled = iscontrolDisabled;
                }

                return;

            }
            else if (property.Equals("NoOfTurns"))
            {
                SetBeltaraDisplayValue(m_noOfTurnsBeltaraDisplay, (double)propertyValue);

                return;
            }
            else if (property.Equals("MagnetisingCurrent"))
            {
                int magnetisingCurrentIndex = Array.IndexOf(DPOPWRConstants.PhyCharMagnetisingCurrent, propertyValue.ToString());
                m_magnetisingCurrentBeltaraDropDown.SelectedIndex = magnetisingCurrentIndex;

                return;
            }
            else if (property.Equals("Winding2Source"))
            {
                int winding2SourceIndex = FindItemInDropDown(m_winding2SourceBeltaraDropDown, propertyValue.ToString());
                m_winding2SourceBeltaraDropDown.SelectedIndex = winding2SourceIndex;

                return;
            }
            else if (property.Equals("Winding3Source"))
            {
                int winding3SourceIndex = FindItemInDropDown(m_winding3SourceBeltaraDropDown, propertyValue.ToString());
                m_winding3SourceBeltaraDropDown.SelectedIndex = winding3SourceIndex;

                return;
            }
            else if (property.Equals("NoOfTurnsWinding2"))
            {
                SetBeltaraDisplayValue(m_noOfTurnWinding2BeltaraDisplay, (double)propertyValue);
                return;
            }
            else if (property.Equals("NoOfTurnsWinding3"))
            {
                SetBeltaraDisplayValue(m_noOfTurnWinding3BeltaraDisplay, (double)propertyValue);
                return;
            }
            else if (property.Equals("MagPropSources"))
            {
                setCurrentSourceDropdown();
                return;

            }
            else if (property.Equals("MultiNoOfWinding"))
            {
                bool iscontrolDisabled = m_noOfWindingBeltaraDropDown.Enabled;
                if (!iscontrolDisabled)
                {
                    m_noOfWindingBeltaraDropDown.Enabled = true;
                }
                int multiNoOfWindingIndex = Array.IndexOf(DPOPWRConstants.PhyCharMultiNoOfWinding, propertyValue.ToString());
                m_noOfWindingBeltaraDropDown.SelectedIndex = multiNoOfWindingIndex;
                m_noOfWindingBeltaraDropDown.Enabled = iscontrolDisabled;
                string noOfWinding = (string)GetConfiguration("NoOfWinding");

                bool isnotSingle = !(noOfWinding.Equals("Single"));
                SetNoOfWindingDependentState(multiNoOfWindingIndex, isnotSingle);
                return;
            }


        }

        private void SetStateForMultipleWindingCtrls(bool state)
        {
            m_noOfWindingBeltaraDropDown.Enabled = state;
            m_magnetisingCurrentBeltaraDropDown.Enabled = state;

            int index = (int)m_noOfWindingBeltaraDropDown.SelectedIndex;

            SetNoOfWindingDependentState(index, state);
        }

        #region Component Designer generated code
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
            this.m_noOfWindingBeltaraButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_noOfTurnsBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_multipleWindingBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_noOfTurnWinding2BeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_noOfTurnWinding3BeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_noOfWindingBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_magnetisingCurrentBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_winding2SourceBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_winding3SourceBeltaraDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_noOfWindingBeltaraButtonPad);
            this.mMainPanel.Controls.Add(this.m_noOfTurnsBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.m_multipleWindingBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_noOfTurnWinding2BeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_noOfTurnWinding3BeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_noOfWindingBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_magnetisingCurrentBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_winding2SourceBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.m_winding3SourceBeltaraDropDown);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            // 
            // m_noOfWindingBeltaraButtonPad
            // 
            this.m_noOfWindingBeltaraButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Set;
            this.m_noOfWindingBeltaraButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_noOfWindingBeltaraButtonPad.ButtonImageList = null;
            this.m_noOfWindingBeltaraButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.None;
            this.m_noOfWindingBeltaraButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Single", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Multiple", new System.Drawing.Point(0, 50), true, "")});
            this.m_noOfWindingBeltaraButtonPad.Caption = "Primary\n Winding";
            this.m_noOfWindingBeltaraButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noOfWindingBeltaraButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.ButtonBeforeCaption;
            this.m_noOfWindingBeltaraButtonPad.Location = new System.Drawing.Point(15, 16);
            this.m_noOfWindingBeltaraButtonPad.Name = "m_noOfWindingBeltaraButtonPad";
            this.m_noOfWindingBeltaraButtonPad.Size = new System.Drawing.Size(115, 114);
            this.m_noOfWindingBeltaraButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NONE;
            this.m_noOfWindingBeltaraButtonPad.TabIndex = 20;
            this.m_noOfWindingBeltaraButtonPad.Text = "PWR:Config:MagneticProperty:PhysicalChar:NoOfWindings:ButtonPad";
            this.m_noOfWindingBeltaraButtonPad.UICurrentEnum = 0L;
            this.m_noOfWindingBeltaraButtonPad.UICurrentStringValue = null;
            this.m_noOfWindingBeltaraButtonPad.UIParamID = null;
            this.m_noOfWindingBeltaraButtonPad.UIParamIndex = 0;
            this.m_noOfWindingBeltaraButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.NoOfWindingButtonPad_ButtonClicked);
            // 
            // m_noOfTurnsBeltaraDisplay
            // 
            this.m_noOfTurnsBeltaraDisplay.AppControl = true;
            this.m_noOfTurnsBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_noOfTurnsBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_noOfTurnsBeltaraDisplay.Caption = "# of Turns";
            this.m_noOfTurnsBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Label;
            this.m_noOfTurnsBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noOfTurnsBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_noOfTurnsBeltaraDisplay.IncDecButtonEnable = false;
            this.m_noOfTurnsBeltaraDisplay.Location = new System.Drawing.Point(5, 128);
            this.m_noOfTurnsBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.SingleClick;
            this.m_noOfTurnsBeltaraDisplay.Name = "m_noOfTurnsBeltaraDisplay";
            this.m_noOfTurnsBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_noOfTurnsBeltaraDisplay.TabIndex = 39;
            this.m_noOfTurnsBeltaraDisplay.Text = "PWR:Config:MagneticProperty:PhysicalChar:noOfTurns:BeltaraDisplay";
            this.m_noOfTurnsBeltaraDisplay.UIParamIndex = 0;
            this.m_noOfTurnsBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine1.Location = new System.Drawing.Point(130, 16);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 34;
            // 
            // m_noOfTurnWinding2BeltaraDisplay
            // 
            this.m_noOfTurnWinding2BeltaraDisplay.AppControl = true;
            this.m_noOfTurnWinding2BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_noOfTurnWinding2BeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_noOfTurnWinding2BeltaraDisplay.Caption = "# of Turns";
            this.m_noOfTurnWinding2BeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Label;
            this.m_noOfTurnWinding2BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noOfTurnWinding2BeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_noOfTurnWinding2BeltaraDisplay.IncDecButtonEnable = false;
            this.m_noOfTurnWinding2BeltaraDisplay.Location = new System.Drawing.Point(342, 58);
            this.m_noOfTurnWinding2BeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.SingleClick;
            this.m_noOfTurnWinding2BeltaraDisplay.Name = "m_noOfTurnWinding2BeltaraDisplay";
            this.m_noOfTurnWinding2BeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_noOfTurnWinding2BeltaraDisplay.TabIndex = 39;
            this.m_noOfTurnWinding2BeltaraDisplay.Text = "PWR:Config:MagneticProperty:PhysicalChar:noOfTurnsWinding1:BeltaraDisplay";
            this.m_noOfTurnWinding2BeltaraDisplay.UIParamIndex = 0;
            this.m_noOfTurnWinding2BeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_noOfTurnWinding3BeltaraDisplay
            // 
            this.m_noOfTurnWinding3BeltaraDisplay.AppControl = true;
            this.m_noOfTurnWinding3BeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_noOfTurnWinding3BeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_noOfTurnWinding3BeltaraDisplay.Caption = "# of Turns";
            this.m_noOfTurnWinding3BeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Label;
            this.m_noOfTurnWinding3BeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noOfTurnWinding3BeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_noOfTurnWinding3BeltaraDisplay.IncDecButtonEnable = false;
            this.m_noOfTurnWinding3BeltaraDisplay.Location = new System.Drawing.Point(342, 132);
            this.m_noOfTurnWinding3BeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.SingleClick;
            this.m_noOfTurnWinding3BeltaraDisplay.Name = "m_noOfTurnWinding3BeltaraDisplay";
            this.m_noOfTurnWinding3BeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_noOfTurnWinding3BeltaraDisplay.TabIndex = 39;
            this.m_noOfTurnWinding3BeltaraDisplay.Text = "PWR:Config:MagneticProperty:PhysicalChar:noOfTurnsWinding2:BeltaraDisplay";
            this.m_noOfTurnWinding3BeltaraDisplay.UIParamIndex = 0;
            this.m_noOfTurnWinding3BeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_noOfWindingBeltaraDropDown
            // 
            this.m_noOfWindingBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_noOfWindingBeltaraDropDown.Caption = "# of Winding";
            this.m_noOfWindingBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_noOfWindingBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_noOfWindingBeltaraDropDown.Items = new string[] {
        "Two",
        "More"};
            this.m_noOfWindingBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_noOfWindingBeltaraDropDown.Location = new System.Drawing.Point(145, 43);
            this.m_noOfWindingBeltaraDropDown.Name = "m_noOfWindingBeltaraDropDown";
            this.m_noOfWindingBeltaraDropDown.SelectedIndex = 0;
            this.m_noOfWindingBeltaraDropDown.Size = new System.Drawing.Size(85, 56);
            this.m_noOfWindingBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.VSizeLarge;
            this.m_noOfWindingBeltaraDropDown.TabIndex = 38;
            this.m_noOfWindingBeltaraDropDown.Text = "PWR:Config:MagneticProperty:PhysicalChar:noOfWinding:DropDown";
            this.m_noOfWindingBeltaraDropDown.UICurrentEnum = 0L;
            this.m_noOfWindingBeltaraDropDown.UICurrentEnumIndex = 0L;
            this.m_noOfWindingBeltaraDropDown.UICurrentNumericValue = ((object)(0));
            this.m_noOfWindingBeltaraDropDown.UICurrentStringValue = "";
            this.m_noOfWindingBeltaraDropDown.UIParamID = null;
            this.m_noOfWindingBeltaraDropDown.UIParamIndex = -1;
            this.m_noOfWindingBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.NoOfWindingDropDown_ChangeString);
            // 
            // m_magnetisingCurrentBeltaraDropDown
            // 
            this.m_magnetisingCurrentBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_magnetisingCurrentBeltaraDropDown.Caption = "Resultant Magnetizing Current";
            this.m_magnetisingCurrentBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_magnetisingCurrentBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_magnetisingCurrentBeltaraDropDown.Items = new string[] {
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_magnetisingCurrentBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_magnetisingCurrentBeltaraDropDown.Location = new System.Drawing.Point(145, 96);
            this.m_magnetisingCurrentBeltaraDropDown.Name = "m_magnetisingCurrentBeltaraDropDown";
            this.m_magnetisingCurrentBeltaraDropDown.SelectedIndex = 0;
            this.m_magnetisingCurrentBeltaraDropDown.Size = new System.Drawing.Size(85, 76);
            this.m_magnetisingCurrentBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.VSizeLarge;
            this.m_magnetisingCurrentBeltaraDropDown.TabIndex = 38;
            this.m_magnetisingCurrentBeltaraDropDown.Text = "PWR:Config:MagneticProperty:PhysicalChar:MagnetisingCurrent:DropDown";
            this.m_magnetisingCurrentBeltaraDropDown.UICurrentEnum = 0L;
            this.m_magnetisingCurrentBeltaraDropDown.UICurrentEnumIndex = 0L;
            this.m_magnetisingCurrentBeltaraDropDown.UICurrentNumericValue = ((object)(0));
            this.m_magnetisingCurrentBeltaraDropDown.UICurrentStringValue = "";
            this.m_magnetisingCurrentBeltaraDropDown.UIParamID = null;
            this.m_magnetisingCurrentBeltaraDropDown.UIParamIndex = -1;
            this.m_magnetisingCurrentBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.MagnetisingCurrentDropDown_ChangeString);
            // 
            // m_winding2SourceBeltaraDropDown
            // 
            this.m_winding2SourceBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_winding2SourceBeltaraDropDown.Caption = "Winding1 Source";
            this.m_winding2SourceBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_winding2SourceBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_winding2SourceBeltaraDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_winding2SourceBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_winding2SourceBeltaraDropDown.Location = new System.Drawing.Point(255, 43);
            this.m_winding2SourceBeltaraDropDown.Name = "m_winding2SourceBeltaraDropDown";
            this.m_winding2SourceBeltaraDropDown.SelectedIndex = 0;
            this.m_winding2SourceBeltaraDropDown.Size = new System.Drawing.Size(85, 56);
            this.m_winding2SourceBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.VSizeLarge;
            this.m_winding2SourceBeltaraDropDown.TabIndex = 38;
            this.m_winding2SourceBeltaraDropDown.Text = "PWR:Config:MagneticProperty:PhysicalChar:Winding2Source:DropDown";
            this.m_winding2SourceBeltaraDropDown.UICurrentEnum = 0L;
            this.m_winding2SourceBeltaraDropDown.UICurrentEnumIndex = 0L;
            this.m_winding2SourceBeltaraDropDown.UICurrentNumericValue = ((object)(0));
            this.m_winding2SourceBeltaraDropDown.UICurrentStringValue = "";
            this.m_winding2SourceBeltaraDropDown.UIParamID = null;
            this.m_winding2SourceBeltaraDropDown.UIParamIndex = -1;
            this.m_winding2SourceBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Winding2SourceDropDown_ChangeString);
            // 
            // m_winding3SourceBeltaraDropDown
            // 
            this.m_winding3SourceBeltaraDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_winding3SourceBeltaraDropDown.Caption = "Winding2 Source";
            this.m_winding3SourceBeltaraDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_winding3SourceBeltaraDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_winding3SourceBeltaraDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4",
        "Unused"};
            this.m_winding3SourceBeltaraDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.None;
            this.m_winding3SourceBeltaraDropDown.Location = new System.Drawing.Point(255, 116);
            this.m_winding3SourceBeltaraDropDown.Name = "m_winding3SourceBeltaraDropDown";
            this.m_winding3SourceBeltaraDropDown.SelectedIndex = 0;
            this.m_winding3SourceBeltaraDropDown.Size = new System.Drawing.Size(85, 56);
            this.m_winding3SourceBeltaraDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.VSizeLarge;
            this.m_winding3SourceBeltaraDropDown.TabIndex = 38;
            this.m_winding3SourceBeltaraDropDown.Text = "PWR:Config:MagneticProperty:PhysicalChar:Winding3Source:DropDown";
            this.m_winding3SourceBeltaraDropDown.UICurrentEnum = 0L;
            this.m_winding3SourceBeltaraDropDown.UICurrentEnumIndex = 0L;
            this.m_winding3SourceBeltaraDropDown.UICurrentNumericValue = ((object)(0));
            this.m_winding3SourceBeltaraDropDown.UICurrentStringValue = "";
            this.m_winding3SourceBeltaraDropDown.UIParamID = null;
            this.m_winding3SourceBeltaraDropDown.UIParamIndex = -1;
            this.m_winding3SourceBeltaraDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Winding3SourceDropDown_ChangeString);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Normal;
            this.beltaraLine2.Location = new System.Drawing.Point(242, 53);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 125);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 34;
            // 
            // m_multipleWindingBeltaraLabel
            // 
            this.m_multipleWindingBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_multipleWindingBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_multipleWindingBeltaraLabel.Location = new System.Drawing.Point(242, 14);
            this.m_multipleWindingBeltaraLabel.Name = "m_multipleWindingBeltaraLabel";
            this.m_multipleWindingBeltaraLabel.Size = new System.Drawing.Size(130, 16);
            this.m_multipleWindingBeltaraLabel.TabIndex = 54;
            this.m_multipleWindingBeltaraLabel.Text = "Secondary Windings";
            // 
            // PhysicalChar2UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhysicalChar1UserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
        private BeltaraButtonPad m_noOfWindingBeltaraButtonPad;
        private BeltaraDisplay m_noOfTurnsBeltaraDisplay;
        private BeltaraLine beltaraLine1;
        private BeltaraLabel m_multipleWindingBeltaraLabel;
        private BeltaraDisplay m_noOfTurnWinding2BeltaraDisplay;
        private BeltaraDisplay m_noOfTurnWinding3BeltaraDisplay;
        private BeltaraDropDown m_noOfWindingBeltaraDropDown;
        private BeltaraDropDown m_magnetisingCurrentBeltaraDropDown;
        private BeltaraDropDown m_winding2SourceBeltaraDropDown;
        private BeltaraDropDown m_winding3SourceBeltaraDropDown;
        private BeltaraLine beltaraLine2;
    }
}
