/*
 * Shows four global measurement settings (coupling, bandwidth limit, acquisition mode and cursor
 * gating) as button pads and keeps them in step with the measurement configuration in both
 * directions. At construction each setting is read by its key, turned into button text by the
 * GlobalConfigurationsEH helper, and the button with that text is selected. A configuration
 * property change goes through the same mapping to reselect a button. A button click maps the
 * button text back to the enum and writes it under the same key, so the key strings must match
 * across the read, update and write paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Framework;

using Zalrotor.Scope.UI.CommonControls;


namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Every pad selection and every click goes through m_objglobalConfigEH, which maps between
    /// enum values and the exact button texts that the designer code sets up.
    /// </summary>
    public class GlobalConfigUserControl : BaseUserControl
    {
        GlobalConfigurationsEH m_objglobalConfigEH = null;

        private System.ComponentModel.IContainer components;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_cursorGatingButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine m_beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objCouplingButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objBandWidthLimitButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad m_objAcqModeButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel star;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel starDescription;

        /// <summary>
        /// The order matters: the designer creates the pads, Initialize shows them, and the helper
        /// must exist before SetDefaults, because every setter dereferences it.
        /// </summary>
        public GlobalConfigUserControl(Beltara.Scope.Applications.Common.Interfaces.IConfiguration configuration)
            : base(configuration)
        {
            InitializeComponent();

            //initialize the required UI
            Initialize();

            m_objglobalConfigEH = new GlobalConfigurationsEH();

            //Set the default values in the display
            SetDefaults();
        }

        /// <summary>
        /// Forces all four pads visible and enabled regardless of their designer state, before any
        /// button is selected.
        /// </summary>
        private void Initialize()
        {
            m_objCouplingButtonPad.Visible = true;
            m_objCouplingButtonPad.Enabled = true;
            m_objBandWidthLimitButtonPad.Visible = true;
            m_objBandWidthLimitButtonPad.Enabled = true;
            m_cursorGatingButtonPad.Visible = true;
            m_cursorGatingButtonPad.Enabled = true;
            m_objAcqModeButtonPad.Visible = true;
            m_objAcqModeButtonPad.Enabled = true;
        }

        /// <summary>
        /// Each setting is read on its own, so a missing key leaves only that one pad without a
        /// selection.
        /// </summary>
        private void SetDefaults()
        {
            //set the default coupling type
            SetCouplingType();

            //set the default BW limit type
            SetBWLimitType();

            //set the defualt Acquisition Mode
            SetAcquisitionMode();

            //set the defualt CursorGating
            SetCursorGating();
        }

        private void SetCouplingType()
        {
            // A null result skips the selection entirely, and the pad keeps its designer state.
            object objValue = GetConfiguration("CouplingType");

            if (objValue != null)
            {
                SetCouplingButtonPad(objValue);
            }
        }

        private void SetCouplingButtonPad(object couplingType)
        {
            // The cast unboxes the stored value, so the configuration must hold a boxed
            // PowerConstants.CouplingType under this key, or the cast throws.
            string strText = m_objglobalConfigEH.GetCouplingTypeInString((PowerConstants.CouplingType)couplingType);

            // A button is matched by text, so the mapped string must equal "AC" or "DC" exactly as
            // the pad's ButtonTextArray has it.
            SelectBeltaraButtonFromBeltaraButtonPad(m_objCouplingButtonPad, strText, true);
        }

        private void SetBWLimitType()
        {
            object objValue = GetConfiguration("BWLimitType");

            if (objValue != null)
            {
                SetBandWidthLimitButtonPad(objValue);
            }
        }

        private void SetBandWidthLimitButtonPad(object bwType)
        {
            // The mapped string must match one of "20MHz", "250MHz" or "Full" for a button to be
            // selected.
            string strText = m_objglobalConfigEH.GetBWLimitTypeInString((PowerConstants.BandWidthLimitType)bwType);

            SelectBeltaraButtonFromBeltaraButtonPad(m_objBandWidthLimitButtonPad, strText, true);
        }

        private void SetAcquisitionMode()
        {
            object objValue = GetConfiguration("AcquisitionMode");

            if (objValue != null)
            {
                SetAcqModeButtonPad(objValue);
            }
        }

        private void SetAcqModeButtonPad(object acqMode)
        {
            // The mapped string must match one of "Sample", "Hi Res" or "Average".
            string strText = m_objglobalConfigEH.GetAcqModeInString((PowerConstants.AcquisitionMode)acqMode);

            SelectBeltaraButtonFromBeltaraButtonPad(m_objAcqModeButtonPad, strText, true);
        }

        private void SetCursorGating()
        {
            object objValue = GetConfiguration("CursorGating");

            if (objValue != null)
            {
                SetcursorGatingButtonPad(objValue);
            }
        }

        private void SetcursorGatingButtonPad(object gate)
        {
            // The mapped string must match "On" or "Off".
            string strText = m_objglobalConfigEH.GetCursorGatingInString((PowerConstants.CursorGating)gate);

            SelectBeltaraButtonFromBeltaraButtonPad(m_cursorGatingButtonPad, strText, true);
        }

        /// <summary>
        /// Every configuration change notification arrives here, and names other than the four keys
        /// fall through UpdateGlobalPanel without any effect.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateGlobalPanel(e.PropertyName);
        }

        private void UpdateGlobalPanel(string PropertyName)
        {
            string strPropertyName = PropertyName;

            // The value is fetched before the name is checked, so the lookup also runs for
            // unrelated properties. Unlike the default path, it is not checked for null before it
            // reaches a pad setter.
            object objValue = mMeasurementConfiguration.GetProperty(strPropertyName);

            if (strPropertyName == "CouplingType")
            {
                SetCouplingButtonPad(objValue);
                return;
            }

            if (strPropertyName == "BWLimitType")
            {
                SetBandWidthLimitButtonPad(objValue);
                return;
            }

            if (strPropertyName == "AcquisitionMode")
            {
                SetAcqModeButtonPad(objValue);
                return;
            }

            if (strPropertyName == "CursorGating")
            {
                SetcursorGatingButtonPad(objValue);

                return;
            }
        }

        protected void m_objCouplingButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            // A null sender is ignored and nothing is written.
            if (p_objParent != null)
            {
                // The sender is cast to BeltaraRadioButton, so the pad must raise ButtonClicked
                // with the clicked button as sender. The text then goes through the same string
                // mapping as the display path.
                string strText = ((BeltaraRadioButton)p_objParent).ButtonText;

                // This must be the inverse of GetCouplingTypeInString. For example, clicking "DC"
                // must produce the enum value that maps back to "DC", or the pad would show a
                // different button after the next update.
                PowerConstants.CouplingType objCoupling = m_objglobalConfigEH.GetCouplingType(strText);

                SetConfiguration("CouplingType", objCoupling);
            }
        }

        protected void m_objBandWidthLimitButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            if (p_objParent != null)
            {
                string strText = ((BeltaraRadioButton)p_objParent).ButtonText;

                // The text must map back to the same enum whose string selected this button, so
                // the bandwidth setting round-trips.
                PowerConstants.BandWidthLimitType objBandWidtLimit = m_objglobalConfigEH.GetBWLimitType(strText);

                SetConfiguration("BWLimitType", objBandWidtLimit);
            }
        }

        protected void m_objAcqModeButtonPad_ButtonClicked(object p_objParent, System.EventArgs e)
        {
            if (p_objParent != null)
            {
                string strText = ((BeltaraRadioButton)p_objParent).ButtonText;

                // "Hi Res" includes a space, and the reverse mapping must accept it exactly as the
                // pad labels it.
                PowerConstants.AcquisitionMode objAcqMode = m_objglobalConfigEH.GetAcqModeType(strText);

                SetConfiguration("AcquisitionMode", objAcqMode);
            }
        }

        protected void m_cursorGatingButtonPad_ButtonClicked(object p_objParent, EventArgs e)
        {
            if (p_objParent != null)
            {
                string strText = ((BeltaraRadioButton)p_objParent).ButtonText;

                // Only "On" and "Off" can arrive here, because those are the pad's only button
                // texts.
                PowerConstants.CursorGating objCursorGating = m_objglobalConfigEH.GetCursorGatingType(strText);

                SetConfiguration("CursorGating", objCursorGating);
            }
        }

        /// <summary>
        /// The designer container is released only on explicit disposal, and then the base control
        /// releases the rest.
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
            this.star = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.starDescription = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_cursorGatingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objCouplingButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objAcqModeButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_objBandWidthLimitButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.star);
            this.mMainPanel.Controls.Add(this.starDescription);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.m_beltaraLine1);
            this.mMainPanel.Controls.Add(this.m_cursorGatingButtonPad);
            this.mMainPanel.Controls.Add(this.m_objCouplingButtonPad);
            this.mMainPanel.Controls.Add(this.m_objAcqModeButtonPad);
            this.mMainPanel.Controls.Add(this.m_objBandWidthLimitButtonPad);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LINE_DIRECTION_VERTICAL;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LINE_TYPE_SOLID;
            this.beltaraLine2.Location = new System.Drawing.Point(88, 34);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 55;
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LINE_DIRECTION_VERTICAL;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LINE_TYPE_SOLID;
            this.beltaraLine1.Location = new System.Drawing.Point(321, 34);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 54;
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.LINE_DIRECTION_VERTICAL;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LINE_TYPE_SOLID;
            this.m_beltaraLine1.Location = new System.Drawing.Point(199, 34);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 154);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 53;
            // 
            // m_cursorGatingButtonPad
            // 
            this.m_cursorGatingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.LIST;
            this.m_cursorGatingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_cursorGatingButtonPad.ButtonImageList = null;
            this.m_cursorGatingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_cursorGatingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_cursorGatingButtonPad.Caption = "Cursor Gating";
            this.m_cursorGatingButtonPad.CurrentPage = 0;
            this.m_cursorGatingButtonPad.EnabledEx = true;
            this.m_cursorGatingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cursorGatingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.CAPTION_TOP;
            this.m_cursorGatingButtonPad.Location = new System.Drawing.Point(220, 25);
            this.m_cursorGatingButtonPad.Name = "m_cursorGatingButtonPad";
            this.m_cursorGatingButtonPad.Size = new System.Drawing.Size(113, 104);
            this.m_cursorGatingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_cursorGatingButtonPad.TabIndex = 43;
            this.m_cursorGatingButtonPad.Text = "PWR:Config:Global:CursorGating:ButtonPad";
            this.m_cursorGatingButtonPad.UICurrentEnum = 0;
            this.m_cursorGatingButtonPad.UICurrentStringValue = null;
            this.m_cursorGatingButtonPad.UIParamID = null;
            this.m_cursorGatingButtonPad.UIParamIndex = 0;
            this.m_cursorGatingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_cursorGatingButtonPad_ButtonClicked);
            // 
            // m_objCouplingButtonPad
            // 
            this.m_objCouplingButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.LIST;
            this.m_objCouplingButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objCouplingButtonPad.ButtonImageList = null;
            this.m_objCouplingButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_objCouplingButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("AC", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("DC", new System.Drawing.Point(0, 50), true, "")});
            this.m_objCouplingButtonPad.Caption = "Coupling";
            this.m_objCouplingButtonPad.CurrentPage = 0;
            this.m_objCouplingButtonPad.EnabledEx = true;
            this.m_objCouplingButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objCouplingButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.CAPTION_TOP;
            this.m_objCouplingButtonPad.Location = new System.Drawing.Point(3, 25);
            this.m_objCouplingButtonPad.Name = "m_objCouplingButtonPad";
            this.m_objCouplingButtonPad.Size = new System.Drawing.Size(104, 104);
            this.m_objCouplingButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objCouplingButtonPad.TabIndex = 20;
            this.m_objCouplingButtonPad.Text = "PWR:Config:Global:Coupling:ButtonPad";
            this.m_objCouplingButtonPad.UICurrentEnum = 0;
            this.m_objCouplingButtonPad.UICurrentStringValue = null;
            this.m_objCouplingButtonPad.UIParamID = null;
            this.m_objCouplingButtonPad.UIParamIndex = 0;
            this.m_objCouplingButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objCouplingButtonPad_ButtonClicked);
            // 
            // m_objAcqModeButtonPad
            // 
            this.m_objAcqModeButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.LIST;
            this.m_objAcqModeButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objAcqModeButtonPad.ButtonImageList = null;
            this.m_objAcqModeButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_objAcqModeButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Sample", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Hi Res", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Average", new System.Drawing.Point(0, 0), true, "")});
            this.m_objAcqModeButtonPad.Caption = "Acquisition Mode";
            this.m_objAcqModeButtonPad.CurrentPage = 0;
            this.m_objAcqModeButtonPad.EnabledEx = true;
            this.m_objAcqModeButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objAcqModeButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.CAPTION_TOP;
            this.m_objAcqModeButtonPad.Location = new System.Drawing.Point(342, 25);
            this.m_objAcqModeButtonPad.Name = "m_objAcqModeButtonPad";
            this.m_objAcqModeButtonPad.Size = new System.Drawing.Size(136, 150);
            this.m_objAcqModeButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objAcqModeButtonPad.TabIndex = 20;
            this.m_objAcqModeButtonPad.Text = "PWR:Config:Global:AcquisitionMode:ButtonPad";
            this.m_objAcqModeButtonPad.UICurrentEnum = 0;
            this.m_objAcqModeButtonPad.UICurrentStringValue = null;
            this.m_objAcqModeButtonPad.UIParamID = null;
            this.m_objAcqModeButtonPad.UIParamIndex = 0;
            this.m_objAcqModeButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objAcqModeButtonPad_ButtonClicked);
            // 
            // star
            // 
            this.star.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.star.Invert = false;
            this.star.LineWidth = ((short)(1));
            this.star.Location = new System.Drawing.Point(446, 22);
            this.star.Name = "star";
            this.star.Size = new System.Drawing.Size(10, 13);
            this.star.TabIndex = 24;
            this.star.Text = "*";
            // 
            // starDescription
            // 
            this.starDescription.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.starDescription.Invert = false;
            this.starDescription.LineWidth = ((short)(1));
            this.starDescription.Location = new System.Drawing.Point(20, 200);
            this.starDescription.Name = "starDescription";
            this.starDescription.Size = new System.Drawing.Size(380, 15);
            this.starDescription.Text = "* Average mode is recommended for dv/dt, di/dt && RDS(on)";
            // 
            // m_objBandWidthLimitButtonPad
            // 
            this.m_objBandWidthLimitButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.LIST;
            this.m_objBandWidthLimitButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_objBandWidthLimitButtonPad.ButtonImageList = null;
            this.m_objBandWidthLimitButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.LABEL_ON;
            this.m_objBandWidthLimitButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("20MHz", new System.Drawing.Point(0, 0), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("250MHz", new System.Drawing.Point(0, 50), true, ""),
            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Full", new System.Drawing.Point(0, 0), true, "")});
            this.m_objBandWidthLimitButtonPad.Caption = "BW Limit";
            this.m_objBandWidthLimitButtonPad.CurrentPage = 0;
            this.m_objBandWidthLimitButtonPad.EnabledEx = true;
            this.m_objBandWidthLimitButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_objBandWidthLimitButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.CAPTION_TOP;
            this.m_objBandWidthLimitButtonPad.Location = new System.Drawing.Point(95, 25);
            this.m_objBandWidthLimitButtonPad.Name = "m_objBandWidthLimitButtonPad";
            this.m_objBandWidthLimitButtonPad.Size = new System.Drawing.Size(119, 144);
            this.m_objBandWidthLimitButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.NORMAL;
            this.m_objBandWidthLimitButtonPad.TabIndex = 20;
            this.m_objBandWidthLimitButtonPad.Text = "PWR:Config:Global:BandwidthLimit:ButtonPad";
            this.m_objBandWidthLimitButtonPad.UICurrentEnum = 0;
            this.m_objBandWidthLimitButtonPad.UICurrentStringValue = null;
            this.m_objBandWidthLimitButtonPad.UIParamID = null;
            this.m_objBandWidthLimitButtonPad.UIParamIndex = 0;
            this.m_objBandWidthLimitButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.m_objBandWidthLimitButtonPad_ButtonClicked);
            // 
            // GlobalConfigUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GlobalConfigUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
