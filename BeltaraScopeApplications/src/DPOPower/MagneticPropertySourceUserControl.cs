/*
 * Binds a source drop-down and a Fixed/Variable radio pad to the "PhyCharSource" and "FreqAndDuty"
 * configuration properties. The constructor builds the controls, forces both of them enabled and
 * visible, then selects the stored values. User choices are written back with SetConfiguration.
 * HandlePropertyChanged moves itself onto the parent form's UI thread and then updates the
 * controls. When the list of sources changes it replaces the drop-down items and selects the first
 * entry, and a "MultProp" change opens a modal multiple-winding dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Zalrotor.Scope.UI.CommonControls;
using System.Windows.Forms;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower 
{
    public class MagneticPropertySourceUserControl : BaseUserControl {
        private System.ComponentModel.IContainer components;
        private BeltaraDropDown m_sourceDropDown;
        private BeltaraButtonPad m_freqAndDutyBeltaraButtonPad;

        public MagneticPropertySourceUserControl(IConfiguration configuration)
            : base(configuration) {
            InitializeComponent();
            SourceDropDownState();
            FreqAndDutyBeltaraButtonPadState();
            // Loading the stored values comes last, after the controls exist and are enabled.
            SetDefault();
        }

        private void SourceDropDownState() {
            this.m_sourceDropDown.Enabled = true;
            this.m_sourceDropDown.Visible = true;
        }

        private void FreqAndDutyBeltaraButtonPadState() {
            this.m_freqAndDutyBeltaraButtonPad.Enabled = true;
            this.m_freqAndDutyBeltaraButtonPad.Visible = true;
        }

        private void SetDefault() {
            
            //Retrieves the Selected source
            string PhyCharSourceValue = (string)GetConfiguration("PhyCharSource");
            // At start-up the value is looked up in DPOPWRConstants.PhyCharSource. A value not in
            // that list gives -1, which is passed to the drop-down as it is.
            int index = Array.IndexOf(DPOPWRConstants.PhyCharSource, PhyCharSourceValue);
            this.m_sourceDropDown.SelectedIndex = index;

            //For the set of control under the BeltaraButton pad to retrieve the value of the FreqandDuty parameter only
            BeltaraRadioButton beltaraRadioValue;
            string freqanddutyValue;

            foreach (Control control in m_freqAndDutyBeltaraButtonPad.Controls) {
                if (control is BeltaraRadioButton) {
                    beltaraRadioValue = (BeltaraRadioButton)control;
                    // The stored value is read again for each radio button. Each button whose
                    // ButtonText equals it is checked, and no button is unchecked here.
                    freqanddutyValue = (string)GetConfiguration("FreqAndDuty");

                    if (beltaraRadioValue.ButtonText.Equals(freqanddutyValue)) {
                        beltaraRadioValue.Checked = true;
                    }
                }
            }
        }

        private void SourceDropDown_ChangeString(object p_objParent, string p_strValue) {
            //call function SetConfiguration to update the user interface
            if (p_objParent != null)
                SetConfiguration("PhyCharSource", p_strValue);
        }

        private void FreqAndDutyBeltaraButtonPad_ButtonClicked(object pObjParent, object pObjValue) {
            if (pObjParent != null) {
                // The pad passes the clicked radio button as the parent, and its caption ("Fixed"
                // or "Variable") is stored as the value.
                string valueOfFreqandDuty = ((BeltaraRadioButton)pObjParent).ButtonText;
                SetConfiguration("FreqAndDuty", valueOfFreqandDuty);
            }
        }
 
        /// <summary>
        /// Handle the property changed after the UI is completely loaded.
        /// Used to update the values of UI according 
        /// to the change in measurement configuration parameters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            string pName = e.PropertyName;
            
            // If the application's parent form is null, the change is dropped and no control is
            // updated.
            System.Windows.Forms.Form currentParentForm =
                    Zalrotor.Scope.Applications.AILClassLibrary.AILClass.Instance.getParentForm();
            if (currentParentForm != null)
            {
                // InvokeRequired is false only on the thread that owns the form, so controls are
                // touched only there.
                if (currentParentForm.InvokeRequired == false)
                {

                    object pValue = mMeasurementConfiguration.GetProperty(pName);


                    //update the  dropdown value according to the measurement configuration  
                    if (pName == "PhyCharSource") {

                        //To Retrieve the value for  magnetic sources dropdown
                        string[] MagPropSourcesValue = (string[])GetConfiguration("MagPropSources");
                        // Unlike SetDefault, this looks the value up in the current
                        // "MagPropSources" list, which the next branch keeps in step with the
                        // drop-down items.
                        int index = Array.IndexOf(MagPropSourcesValue, pValue.ToString());
                        this.m_sourceDropDown.SelectedIndex = index;

                        return;
                    }

                    //To retrieve the value for FreqandDuty parameter
                    if (pName == "FreqAndDuty") {
                        foreach (Control control in m_freqAndDutyBeltaraButtonPad.Controls) {
                            if (control is BeltaraRadioButton) {
                                BeltaraRadioButton beltaraRadioValue = (BeltaraRadioButton)control;
                                // string.Equals(object) is true only when pValue is a string with
                                // the same text.
                                if (beltaraRadioValue.ButtonText.Equals(pValue)) {
                                    beltaraRadioValue.Checked = true;
                                }
                            }
                        }

                    } // this block to update the PhyCharSourceList dependent upon the ProbeConnected. 
                    else if (pName == "MagPropSources") {
                        // Replaces the items and then selects the first entry by writing it to
                        // "PhyCharSource" instead of setting the index directly. The array must
                        // hold at least one entry, or strVal[0] throws IndexOutOfRangeException.
                        m_sourceDropDown.Items = (string[])pValue;
                        string[] strVal = (string[])pValue;
                        this.SetConfiguration("PhyCharSource", strVal[0]);
                        return;
                    }else if(pName == "MultProp"){
                        // The cast gives null if the configuration is not a
                        // MagneticPropertySourceConfig. The using block disposes the dialog once
                        // ShowDialog returns.
                        using (MagneticPropertyMultipleWindingOCW formMultWind = new MagneticPropertyMultipleWindingOCW(mMeasurementConfiguration as MagneticPropertySourceConfig)) {
                            formMultWind.ShowDialog(currentParentForm);
                        }
                        return;
                    }
                }
                else
                {
                    // Re-runs this same handler with the same arguments on the form's UI thread.
                    EventHandler<PropertyChangedEventArgs> eventDelegate =
                    new EventHandler<PropertyChangedEventArgs>(HandlePropertyChanged);
                    object[] args = { sender, e };

                    if (pName != "MultProp") {
                        // Most changes are queued with BeginInvoke, so the calling thread does not
                        // wait for the UI update.
                        currentParentForm.BeginInvoke(eventDelegate, args);
                    }
                    else {
                        // "MultProp" uses Invoke, so the calling thread waits until the modal
                        // dialog has been closed.
                        currentParentForm.Invoke(eventDelegate, args);
                    }
                }
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_sourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_freqAndDutyBeltaraButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_sourceDropDown);
            this.mMainPanel.Controls.Add(this.m_freqAndDutyBeltaraButtonPad);
            // 
            // m_sourceDropDown
            // 
            this.m_sourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_sourceDropDown.Caption = "Voltage Source";
            this.m_sourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CNone;
            this.m_sourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F);
            this.m_sourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Math1",
        "Math2",
        "Math3",
        "Math4"};
            this.m_sourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.CNone;
            this.m_sourceDropDown.Location = new System.Drawing.Point(25, 10);
            this.m_sourceDropDown.Name = "m_Source1DropDown";
            this.m_sourceDropDown.SelectedIndex = 0;
            this.m_sourceDropDown.Size = new System.Drawing.Size(110, 40);
            this.m_sourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.csNumberTextEntry;
            this.m_sourceDropDown.TabIndex = 38;
            this.m_sourceDropDown.Text = "PWR:Config:MagneticProperty:Source:Source:DropDown";
            this.m_sourceDropDown.UICurrentEnum = 0;
            this.m_sourceDropDown.UICurrentEnumIndex = 0;
            this.m_sourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_sourceDropDown.UICurrentStringValue = "";
            this.m_sourceDropDown.UIParamID = null;
            this.m_sourceDropDown.UIParamIndex = -1;
            this.m_sourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.SourceDropDown_ChangeString);
            // 
            // m_freqAndDutyBeltaraButtonPad
            // 
            this.m_freqAndDutyBeltaraButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Radio;
            this.m_freqAndDutyBeltaraButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_freqAndDutyBeltaraButtonPad.ButtonImageList = null;
            this.m_freqAndDutyBeltaraButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.m_freqAndDutyBeltaraButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fixed", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Variable", new System.Drawing.Point(0, 50), true, "")});
            this.m_freqAndDutyBeltaraButtonPad.Caption = "Freq and Duty";
            this.m_freqAndDutyBeltaraButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_freqAndDutyBeltaraButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Horizontal;
            this.m_freqAndDutyBeltaraButtonPad.Location = new System.Drawing.Point(16, 78);
            this.m_freqAndDutyBeltaraButtonPad.Name = "m_freqAndDutyBeltaraButtonPad";
            this.m_freqAndDutyBeltaraButtonPad.Size = new System.Drawing.Size(120, 104);
            this.m_freqAndDutyBeltaraButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.csEnum;
            this.m_freqAndDutyBeltaraButtonPad.TabIndex = 20;
            this.m_freqAndDutyBeltaraButtonPad.Text = "PWR:Config:MagneticProperty:Source:FreqandDuty:ButtonPad";
            this.m_freqAndDutyBeltaraButtonPad.UICurrentEnum = 0;
            this.m_freqAndDutyBeltaraButtonPad.UICurrentStringValue = null;
            this.m_freqAndDutyBeltaraButtonPad.UIParamID = null;
            this.m_freqAndDutyBeltaraButtonPad.UIParamIndex = 0;
            this.m_freqAndDutyBeltaraButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.FreqAndDutyBeltaraButtonPad_ButtonClicked);
            // 
            // SourceUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SourceUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
