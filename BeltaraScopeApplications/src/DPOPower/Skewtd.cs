/*
 * Two WinForms panels that tie button-pad radio selections to named configuration values: one
 * holds "SignalType", the other "FromEdge" and "ToEdge". Data moves in two directions. A button
 * click writes the button's text into the configuration through SetConfiguration. A configuration
 * change arrives at HandlePropertyChanged, which re-checks whichever button's text matches the
 * stored value. In each class the configured constructor must run InitializeComponent before
 * Initialize, because Initialize reads the button pads that InitializeComponent creates.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Framework;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.UserInterface;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.PowerPlots;
    using Zalrotor.Scope.UI.CommonControls;

    public class SignalTypeUserControl : BaseUserControl
	{
		#region Constants
        private const string CLASS_NAME = "SignalTypeUserControl";
		#endregion
		#region Fields
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Properties

        #endregion
        #region Constructor
        /// <summary>
        /// Skips InitializeComponent, so the button pad and label fields stay null and every method
        /// below would throw a NullReferenceException on an instance built this way.
        /// </summary>
        public SignalTypeUserControl()
        {
        }

        public SignalTypeUserControl(IConfiguration configuration)
            : base(configuration)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "ENTRY");
            InitializeComponent();
            Initialize();
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "EXIT");

            // Runs after Initialize, so the asterisk starts hidden whatever SignalType holds; only
            // the click handler shows it again.
            asteriskBeltaraLabel.Visible = false;
        }
        #endregion
        #region Methods
        private void Initialize()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            EnableSignalTypeDisplays();
            SetSignalTypeButton();
        }

        /// <summary>
        /// Checks the radio button whose text exactly matches the stored SignalType (ordinal,
        /// case-sensitive Equals) and sets the DC note to match. If nothing matches, for example
        /// when the value is null, this method checks no button and leaves the note alone. Other
        /// buttons are never unchecked here.
        /// </summary>
        private void SetSignalTypeButton()
        {
            string value;

            foreach (Control control in m_signalTypeButtonPad.Controls)
            {
                BeltaraRadioButton beltaraRadioButton = control as BeltaraRadioButton;
                if (beltaraRadioButton != null)
                {
                    // Read inside the loop, so each radio button is compared against the current
                    // stored value.
                    value = (string)GetConfiguration("SignalType");
                    if (beltaraRadioButton.ButtonText.Equals(value))
                    {
                        beltaraRadioButton.Checked = true;

                        // Substring test on the lowered text: "DC" becomes "dc" and shows the
                        // note, while "AC" becomes "ac" and hides it. Any button text containing
                        // "dc" in any case counts as DC.
                        if (value.ToLower().Contains("dc"))
                        {
                            EnableDCSignalSelectionNoteBeltaraLabel();
                        }
                        else
                        {
                            DisableDCSignalSelectionNoteBeltaraLabel();
                        }
                    }
                }
            }
        }

        public void EnableSignalTypeDisplays()
        {
            m_signalTypeButtonPad.Visible = true;
            m_signalTypeButtonPad.Enabled = true;
        }

        public void EnableDCSignalSelectionNoteBeltaraLabel()
        {
            m_dcSignalSelectionNoteBeltaraLabel.Visible = true;
            m_dcSignalSelectionNoteBeltaraLabel.Enabled = true;
        }

        public void DisableDCSignalSelectionNoteBeltaraLabel()
        {
            m_dcSignalSelectionNoteBeltaraLabel.Visible = false;
            m_dcSignalSelectionNoteBeltaraLabel.Enabled = false;
        }

		#endregion

        #region Event Handlers

        /// <summary>
        /// Stores the clicked button's text as SignalType, then shows or hides the DC note and the
        /// asterisk together, using the same "dc" substring rule as SetSignalTypeButton.
        /// </summary>
        protected void m_signalTypeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            if (p_objParent != null)
            {
                // The sender is cast, not tested, so anything other than an BeltaraRadioButton
                // throws here.
                String buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;

                SetConfiguration("SignalType", buttonText);

                if (buttonText.ToLower().Contains("dc"))
                {
                    EnableDCSignalSelectionNoteBeltaraLabel();
                    asteriskBeltaraLabel.Visible = true;
                }
                else
                {
                    DisableDCSignalSelectionNoteBeltaraLabel();
                    asteriskBeltaraLabel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Re-syncs the pad when SignalType changes through the configuration rather than a click.
        /// Every other property name is ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "SignalType":
                    SetSignalTypeButton();
                    break;
                
                default:
                    break;
            }
        }

        #endregion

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

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_signalTypeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_dcSignalSelectionNoteBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.asteriskBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_signalTypeButtonPad);
            this.mMainPanel.Controls.Add(this.m_dcSignalSelectionNoteBeltaraLabel);
            this.mMainPanel.Controls.Add(this.asteriskBeltaraLabel);
            // 
            // m_signalTypeButtonPad
            // 
            this.m_signalTypeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.SELECT;
            this.m_signalTypeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_signalTypeButtonPad.ButtonImageList = null;
            this.m_signalTypeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.BEST_FIT;
            this.m_signalTypeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AC", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("DC", new System.Drawing.Point(0, 0), true, "")});
            this.m_signalTypeButtonPad.Caption = "Signal Type";
            this.m_signalTypeButtonPad.CurrentPage = 0;
            this.m_signalTypeButtonPad.EnabledEx = true;
            this.m_signalTypeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_signalTypeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.HORIZONTAL;
            this.m_signalTypeButtonPad.Location = new System.Drawing.Point(3, 25);
            this.m_signalTypeButtonPad.Name = "m_signalTypeButtonPad";
            this.m_signalTypeButtonPad.Size = new System.Drawing.Size(115, 140);
            this.m_signalTypeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.REGULAR;
            this.m_signalTypeButtonPad.TabIndex = 22;
            this.m_signalTypeButtonPad.Text = "PWR:Config:SignalType:ButtonPad";
            this.m_signalTypeButtonPad.UICurrentEnum = 0;
            this.m_signalTypeButtonPad.UICurrentStringValue = null;
            this.m_signalTypeButtonPad.UIParamID = null;
            this.m_signalTypeButtonPad.UIParamIndex = 0;
            this.m_signalTypeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(m_signalTypeButtonPad_ButtonClicked);
            // 
            // m_dcSignalSelectionNoteBeltaraLabel
            // 
            this.m_dcSignalSelectionNoteBeltaraLabel.Arrow = false;
            this.m_dcSignalSelectionNoteBeltaraLabel.AutoSize = true;
            this.m_dcSignalSelectionNoteBeltaraLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_dcSignalSelectionNoteBeltaraLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dcSignalSelectionNoteBeltaraLabel.Invert = false;
            this.m_dcSignalSelectionNoteBeltaraLabel.LineWidth = ((short)(1));
            this.m_dcSignalSelectionNoteBeltaraLabel.Location = new System.Drawing.Point(20, 200);
            this.m_dcSignalSelectionNoteBeltaraLabel.Name = "m_dcSignalSelectionNoteBeltaraLabel";
            this.m_dcSignalSelectionNoteBeltaraLabel.Size = new System.Drawing.Size(20, 300);
            this.m_dcSignalSelectionNoteBeltaraLabel.TabIndex = 46;
            this.m_dcSignalSelectionNoteBeltaraLabel.Text = "* Measures for entire acquisition and does not look for edges.";
            this.m_dcSignalSelectionNoteBeltaraLabel.Visible = false;
            this.m_dcSignalSelectionNoteBeltaraLabel.Enabled = false;
            // 
            // asteriskBeltaraLabel
            // 
            this.asteriskBeltaraLabel.Arrow = false;
            this.asteriskBeltaraLabel.AutoSize = true;
            this.asteriskBeltaraLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.asteriskBeltaraLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.asteriskBeltaraLabel.Invert = false;
            this.asteriskBeltaraLabel.LineWidth = ((short)(1));
            this.asteriskBeltaraLabel.Location = new System.Drawing.Point(76, 100);
            this.asteriskBeltaraLabel.Name = "asteriskBeltaraLabel";
            this.asteriskBeltaraLabel.Size = new System.Drawing.Size(20, 300);
            this.asteriskBeltaraLabel.TabIndex = 46;
            this.asteriskBeltaraLabel.Text = "*";
            this.asteriskBeltaraLabel.Visible = true;
            this.asteriskBeltaraLabel.BringToFront();
            this.asteriskBeltaraLabel.Enabled = true;
            // 
            // BaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Its button texts "AC" and "DC" are the exact values stored under SignalType, so renaming
        /// a button changes what gets saved and stops earlier saved values from matching.
        /// </summary>
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_signalTypeButtonPad;
        /// <summary>
        /// Created hidden and disabled; the enable and disable methods always switch Visible and
        /// Enabled together.
        /// </summary>
        private BeltaraLabel m_dcSignalSelectionNoteBeltaraLabel;
        private BeltaraLabel asteriskBeltaraLabel;
    }

    public class SkewEdgeUserControl : BaseUserControl
    {
        #region Constants
        private const string CLASS_NAME = "SkewEdgeUserControl";
        #endregion
        #region Fields
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Properties

        #endregion
        #region Constructor
        public SkewEdgeUserControl()
        {
        }

        /// <summary>
        /// Same order as the signal type control: controls are built first, then both pads are
        /// enabled and checked from the stored FromEdge and ToEdge values.
        /// </summary>
        public SkewEdgeUserControl(IConfiguration configuration)
            : base(configuration)
        {
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "ENTRY");
            InitializeComponent();
            Initialize();
            DebugTracer.WriteDebug(this.GetType().Name, "ctor", "EXIT");
        }
        #endregion
        #region Methods
        private void Initialize()
        {
            SetDefault();
        }

        private void SetDefault()
        {
            EnableFromEdgeDisplays();
            EnableToEdgeDisplays();
            SetFromEdgeButton();
            SetToEdgeButton();
        }

        /// <summary>
        /// Checks the From Edge button whose text equals the stored FromEdge value ("Rise", "Fall"
        /// or "Both"). A value with no matching text leaves no button checked by this call.
        /// </summary>
        private void SetFromEdgeButton()
        {
            string value;

            foreach (Control control in m_fromEdgeButtonPad.Controls)
            {
                BeltaraRadioButton beltaraRadioButton = control as BeltaraRadioButton;
                if (beltaraRadioButton != null)
                {
                    value = (string)GetConfiguration("FromEdge");
                    if (beltaraRadioButton.ButtonText.Equals(value))
                    {
                        beltaraRadioButton.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same matching as SetFromEdgeButton but against ToEdge. Comparison is exact, so the
        /// stored text must keep the internal spaces of "Inverse    of From" to match that button.
        /// </summary>
        private void SetToEdgeButton()
        {
            string value;

            foreach (Control control in m_toEdgeButtonPad.Controls)
            {
                BeltaraRadioButton beltaraRadioButton = control as BeltaraRadioButton;
                if (beltaraRadioButton != null)
                {
                    value = (string)GetConfiguration("ToEdge");
                    if (beltaraRadioButton.ButtonText.Equals(value))
                    {
                        beltaraRadioButton.Checked = true;
                    }
                }
            }
        }

        public void EnableFromEdgeDisplays()
        {
            m_fromEdgeButtonPad.Visible = true;
            m_fromEdgeButtonPad.Enabled = true;
        }

        public void EnableToEdgeDisplays()
        {
            m_toEdgeButtonPad.Visible = true;
            m_toEdgeButtonPad.Enabled = true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Saves the clicked text verbatim under FromEdge. Unlike the signal type handler, it
        /// changes no other display. A sender that is not a BeltaraRadioButton makes the cast
        /// throw.
        /// </summary>
        protected void m_fromEdgeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            if (p_objParent != null)
            {
                String buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;
                SetConfiguration("FromEdge", buttonText);
            }
        }

        /// <summary>
        /// Saves the clicked text verbatim under ToEdge, so the stored value is the button caption
        /// itself, spaces included.
        /// </summary>
        protected void m_toEdgeButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            if (p_objParent != null)
            {
                String buttonText = ((BeltaraRadioButton)p_objParent).ButtonText;
                SetConfiguration("ToEdge", buttonText);
            }
        }

        /// <summary>
        /// Routes each key to its own pad, so a FromEdge change never touches the To Edge pad. Any
        /// other property name is ignored.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "FromEdge":
                    SetFromEdgeButton();
                    break;
                case "ToEdge":
                    SetToEdgeButton();
                    break;
                default:
                    break;
            }
        }

        #endregion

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

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_fromEdgeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_toEdgeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mBeltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_fromEdgeButtonPad);
            this.mMainPanel.Controls.Add(this.m_toEdgeButtonPad);
            this.mMainPanel.Controls.Add(this.mBeltaraLine1);
            // 
            // m_fromEdgeButtonPad
            // 
            this.m_fromEdgeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.SELECT;
            this.m_fromEdgeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_fromEdgeButtonPad.ButtonImageList = null;
            this.m_fromEdgeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.BEST_FIT;
            this.m_fromEdgeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Rise", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Fall", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Both", new System.Drawing.Point(0, 50), true, "")});
            this.m_fromEdgeButtonPad.Caption = "From Edge";
            this.m_fromEdgeButtonPad.CurrentPage = 0;
            this.m_fromEdgeButtonPad.EnabledEx = true;
            this.m_fromEdgeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromEdgeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.HORIZONTAL;
            this.m_fromEdgeButtonPad.Location = new System.Drawing.Point(3, 28);
            this.m_fromEdgeButtonPad.Name = "m_fromEdgeButtonPad";
            this.m_fromEdgeButtonPad.Size = new System.Drawing.Size(115, 140);
            this.m_fromEdgeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.REGULAR;
            this.m_fromEdgeButtonPad.TabIndex = 22;
            this.m_fromEdgeButtonPad.Text = "PWR:Config:FromEdge:ButtonPad";
            this.m_fromEdgeButtonPad.UICurrentEnum = 0;
            this.m_fromEdgeButtonPad.UICurrentStringValue = null;
            this.m_fromEdgeButtonPad.UIParamID = null;
            this.m_fromEdgeButtonPad.UIParamIndex = 0;
            this.m_fromEdgeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(m_fromEdgeButtonPad_ButtonClicked);
            // 
            // m_toEdgeButtonPad
            // 
            this.m_toEdgeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.SELECT;
            this.m_toEdgeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_toEdgeButtonPad.ButtonImageList = null;
            this.m_toEdgeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.BEST_FIT;
            this.m_toEdgeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Same as From", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Inverse    of From", new System.Drawing.Point(0, 0), true, "")});
            this.m_toEdgeButtonPad.Caption = "To Edge";
            this.m_toEdgeButtonPad.CurrentPage = 0;
            this.m_toEdgeButtonPad.EnabledEx = true;
            this.m_toEdgeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toEdgeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.HORIZONTAL;
            this.m_toEdgeButtonPad.Location = new System.Drawing.Point(107, 28);
            this.m_toEdgeButtonPad.Name = "m_toEdgeButtonPad";
            this.m_toEdgeButtonPad.Size = new System.Drawing.Size(103, 140);
            this.m_toEdgeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.VERY_NARROW;
            this.m_toEdgeButtonPad.TabIndex = 2;
            this.m_toEdgeButtonPad.Text = "PWR:Config:ToEdge:ButtonPad";
            this.m_toEdgeButtonPad.UICurrentEnum = 0;
            this.m_toEdgeButtonPad.UICurrentStringValue = null;
            this.m_toEdgeButtonPad.UIParamID = null;
            this.m_toEdgeButtonPad.UIParamIndex = 0;
            this.m_toEdgeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(m_toEdgeButtonPad_ButtonClicked);
            // 
            // mBeltaraLine1
            // 
            this.mBeltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mBeltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERTICAL;
            this.mBeltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.mBeltaraLine1.Location = new System.Drawing.Point(95, 34);
            this.mBeltaraLine1.Name = "mBeltaraLine1";
            this.mBeltaraLine1.Size = new System.Drawing.Size(1, 128);
            this.mBeltaraLine1.SQEName = "";
            this.mBeltaraLine1.TabIndex = 54;
            this.mBeltaraLine1.BringToFront();
            // 
            // BaseUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = CLASS_NAME;
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Pad texts "Rise", "Fall" and "Both" are the FromEdge values written and matched, so
        /// editing them changes the saved configuration format.
        /// </summary>
        protected Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_fromEdgeButtonPad;
        private BeltaraButtonPad m_toEdgeButtonPad;
        /// <summary>
        /// Vertical separator placed between the two pads; brought to front so it draws over them.
        /// </summary>
        private BeltaraLine mBeltaraLine1;
    }
}
