/*
 * Shows a two-button radio pad whose choice, "Fixed" or "Variable", is kept in the configuration
 * under the PWMType property. The constructor builds the pad hidden and disabled, then shows it
 * and checks the button that matches the stored value. A click writes the clicked button's text
 * back to the configuration. A later PWMType change notification checks the matching button again,
 * so button texts and stored strings must stay identical.
 */
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Interfaces;
namespace Beltara.Scope.Applications.DPOPower
{
    public class HiPowerFinderPWMTypeUserControl : BaseUserControl
    {
        /// <summary>
        /// Key used for reading, for writing, and for filtering change notifications; a stored
        /// value checks a button only when it equals that button's text exactly.
        /// </summary>
        private const string PWMTypePropertyName = "PWMType";
        private System.ComponentModel.IContainer components;
        protected BeltaraButtonPad m_objPWMTypeButtonPad;
        public HiPowerFinderPWMTypeUserControl(IConfiguration configuration)
            : base(configuration)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which leaves the pad disabled and invisible.
            SetBeltaraButtonPadState();
            SetDefault();
        }
        #region Tekbuttonpad state
        private void SetBeltaraButtonPadState()
        {
            m_objPWMTypeButtonPad.Enabled = true;
            m_objPWMTypeButtonPad.Visible = true;
        }
        #endregion
        #region Set Default States
        private void SetDefault()
        {
            foreach (Control pObjControl in m_objPWMTypeButtonPad.Controls)
            {
                BeltaraRadioButton pObjButton = pObjControl as BeltaraRadioButton;
                if (pObjButton != null)
                {
                    BeltaraRadioButton pObjRadioButton = pObjButton;
                    // The cast throws if the stored value is not a string, and a null value
                    // matches no button. Buttons are only ever checked here, never cleared.
                    string sPropertyValue = (string)GetConfiguration(PWMTypePropertyName);
                    if (pObjRadioButton.ButtonText.Equals(sPropertyValue))
                    {
                        pObjRadioButton.Checked = true;
                    }
                }
            }
        }
        #endregion Set Default States
        private void PWMType_BeltaraButtonPadButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // The sender must be a BeltaraRadioButton, or the cast throws.
                string sDropDownString = ((BeltaraRadioButton)(pObjParent)).ButtonText;
                SetConfiguration(PWMTypePropertyName, sDropDownString);
            }
        }
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string sPropertyName = e.PropertyName;
            object getPropValue = mMeasurementConfiguration.GetProperty(sPropertyName);
            if (sPropertyName == PWMTypePropertyName)
            {
                foreach (Control control in m_objPWMTypeButtonPad.Controls)
                {
                    BeltaraRadioButton button = control as BeltaraRadioButton;
                    if (button != null)
                    {
                        BeltaraRadioButton radioButton = button as BeltaraRadioButton;
                        // string.Equals(object) is true only for a string with the same
                        // characters, so a non-string value checks nothing.
                        if (radioButton.ButtonText.Equals(getPropValue))
                        {
                            radioButton.Checked = true;
                        }
                    }
                }
            }
        }
        #region IDisposable Members
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.m_objPWMTypeButtonPad = new BeltaraButtonPad();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mMainPanel.Controls.Add(this.m_objPWMTypeButtonPad);
            this.m_objPWMTypeButtonPad.ActionType = ActionType.RadioButton;
            this.m_objPWMTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objPWMTypeButtonPad.ButtonImageList = null;
            this.m_objPWMTypeButtonPad.ButtonLabel = ButtonLabelOption.Text;
            this.m_objPWMTypeButtonPad.ButtonTextArray.AddRange(new ButtonTextItem[] {
                new ButtonTextItem("Fixed", new System.Drawing.Point(0, 0), true, ""),
                new ButtonTextItem("Variable", new System.Drawing.Point(0, 0), true, "")});
            this.m_objPWMTypeButtonPad.Caption = "PWM Type";
            this.m_objPWMTypeButtonPad.CurrentPage = 0;
            this.m_objPWMTypeButtonPad.Enabled = false;
            this.m_objPWMTypeButtonPad.EnabledEx = true;
            this.m_objPWMTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objPWMTypeButtonPad.LayoutOrder = LayoutOrder.Vertical;
            this.m_objPWMTypeButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_objPWMTypeButtonPad.Name = "m_objPWMTypeButtonPad";
            this.m_objPWMTypeButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_objPWMTypeButtonPad.SizeMode = ControlSizeOption.Normal;
            this.m_objPWMTypeButtonPad.TabIndex = 20;
            this.m_objPWMTypeButtonPad.Text = "PWR:Config:HighPowerFinder:PWMType:ButtonPad";
            this.m_objPWMTypeButtonPad.UICurrentEnum = ((long)(0));
            this.m_objPWMTypeButtonPad.UICurrentStringValue = null;
            this.m_objPWMTypeButtonPad.UIParamID = null;
            this.m_objPWMTypeButtonPad.UIParamIndex = 0;
            this.m_objPWMTypeButtonPad.Visible = false;
            this.m_objPWMTypeButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(this.PWMType_BeltaraButtonPadButtonClicked);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HighPowerFinderTypeUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
