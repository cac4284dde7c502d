using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots;

using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Framework;
using Zalrotor.Scope.Framework.Common;

using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// PhysicalChar1UserControl is used to config the physical parameters
    /// for Inductor under Loss Config in MagneticProperty. It can set Units,
    /// CrossSecArea and MagneticLength.
    /// </summary>
    public class PhysicalChar1UserControl : BaseUserControl
    {
        /// <summary>
        /// Constructor supplies the configration and initializes the window.
        /// This window is used to config the PhysicalChar parameters:
        /// Untis, Cross Sectino Area, Magnetic Length.
        /// </summary>
        /// <param name="configuration">configuration is used to find the Config
        /// Information, which is used to initial the UI parameters</param>
        public PhysicalChar1UserControl(IConfiguration configuration)
            : base(configuration)
        {
            InitializeComponent();

            #region UI Initialization

            // Units DropDown
            UnitDropDownState();

            // CrossSections Area
            CrossSecAreaBeltaraDisplayInitailize();
            CrossSecAreaBeltaraDisplayState();

            // Magnetic Length
            MagneticLengthInitailize();
            MagneticLengthState();

            // This must run after the two initialize calls. SetBeltaraDisplayValue reads the
            // MPKModel from each display's Tag, and only BeltaraDisplayInitalize puts it there.
            // Run earlier, the model would be null and ProcessValue would throw.
            SetDefault();

            #endregion

        }

        /// <summary>
        /// UnitDropDown State Setting  
        /// </summary>
        private void UnitDropDownState()
        {
            m_unitsDropdown.Enabled = true;
            m_unitsDropdown.Visible = true;
        }

        /// <summary>
        /// set m_crossSecAreaBeltaraDisplay's initial value
        /// </summary>
        private void CrossSecAreaBeltaraDisplayInitailize()
        {
            // Sets default values.
            BeltaraDisplayInitalize(
                m_crossSecAreaBeltaraDisplay,
                1e-9,
                1e+6,
                1e-9,
                1.0,
                "");

            // hookup change value event handler
            m_crossSecAreaBeltaraDisplay.ChangeValue +=
                new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// set state of m_crossSecAreaBeltaraDisplay
        /// </summary>
        private void CrossSecAreaBeltaraDisplayState()
        {
            m_crossSecAreaBeltaraDisplay.Enabled = true;
            m_crossSecAreaBeltaraDisplay.Visible = true;
        }

        /// <summary>
        /// set m_magneticLengthBeltaraDisplay's initial value 
        /// </summary>
        private void MagneticLengthInitailize()
        {
            // Sets default values.
            BeltaraDisplayInitalize(
                m_magneticLengthBeltaraDisplay,
                0.0,
                1e+6,
                1e-9,
                1.0,
                "");

            // hookup change value event handler.
            m_magneticLengthBeltaraDisplay.ChangeValue +=
                new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// set state of m_magneticLengthBeltaraDisplay
        /// </summary>
        private void MagneticLengthState()
        {
            m_magneticLengthBeltaraDisplay.Enabled = true;
            m_magneticLengthBeltaraDisplay.Visible = true;
        }

        /// <summary>
        /// set default values of all controls on the PhysicalChar1 page.
        /// </summary>
        private void SetDefault()
        {
            string unit = (string)GetConfiguration("PhysicalCharUnit");
            int index = Array.IndexOf(DPOPWRConstants.PhyCharUnit, unit);
            // Array.IndexOf returns -1 when the stored unit is not in DPOPWRConstants.PhyCharUnit,
            // so the dropdown then gets SelectedIndex -1.
            m_unitsDropdown.SelectedIndex = index;

            double dbCrossSecArea = (double)GetConfiguration("CrossSectionArea");
            SetUnitBeltaraDisplayCaption(m_crossSecAreaBeltaraDisplay, unit);
            SetBeltaraDisplayValue(m_crossSecAreaBeltaraDisplay, dbCrossSecArea);

            // The variable is reused here and holds the magnetic length, not an area.
            dbCrossSecArea = (double)GetConfiguration("MagneticLength");
            SetUnitBeltaraDisplayCaption(m_magneticLengthBeltaraDisplay, unit);
            SetBeltaraDisplayValue(m_magneticLengthBeltaraDisplay, dbCrossSecArea);
        }

        /// <summary>
        /// Init one of BeltaraDisplay.
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay</param>
        /// <param name="min">the min value</param>
        /// <param name="max">the max value</param>
        /// <param name="res">the resolution</param>
        /// <param name="value">the value</param>
        /// <param name="unit">the unit of measure scale</param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max,
            double res, double value, string unit)
        {
            MPKModel model = new MPKModel();
            // The Tag owns this control's MPKModel. Every later read or write of the value goes
            // through it, so each display must get its own model.
            beltaraDisplay.Tag = model;

            model.Min = min;
            model.Max = max;
            model.CoarseResolution = res;
            model.Value = value;
            model.Units = unit;
            // Fine resolution starts on; CoarseResolution is still stored for when the user
            // switches.
            model.IsFineResolution = true;          // default is fine resolution.

            // The initial value is formatted by the model so the text matches later knob and
            // keypad updates.
            beltaraDisplay.UICurrentStringValue = model.Process();
            beltaraDisplay.MinValue = model.ConstructMinMaxWithUnits(model.Min);
            beltaraDisplay.MaxValue = model.ConstructMinMaxWithUnits(model.Max);
        }

        /// <summary>
        /// Set the value of one of BeltaraDisplay.
        /// </summary>
        /// <param name="beltaraDisplay">the BeltaraDisplay, such as m_crossSecAreaBeltaraDisplay</param>
        /// <param name="tekvalue">the double-type value</param>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double tekvalue)
        {
            MPKModel model = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(tekvalue);
        }

        /// <summary>
        /// set caption to be "xxxx (m)" or "xxxx (cm)" etc.
        /// for different units.
        /// </summary>
        /// <param name="beltaraDisplay">the BeltaraDisplay, such as m_crossSecAreaBeltaraDisplay</param>
        /// <param name="unit">the Unit is SI or CGS</param>
        private void SetUnitBeltaraDisplayCaption(BeltaraDisplay beltaraDisplay, string unit)
        {
            string strCaption = beltaraDisplay.Caption;
            string strSiUnit;
            if (unit == "SI")
            {
                // In SI an area caption gets "m²" and a length caption "m". The choice depends on
                // the caption containing "Area", so renaming the caption changes the unit shown.
                strSiUnit = strCaption.Contains("Area") ? 'm' + "²" : "m";
            }
            else
            {
                strSiUnit = strCaption.Contains("Area") ? "cm²" : "cm";
            }
            // Everything before the first '(' is kept, including any trailing space. For example,
            // "Magnetic Length (m)" in CGS gives "Magnetic Length " + " (cm)". A caption with no
            // '(' is kept whole as the prefix.
            string parent = strCaption.Split('(')[0];
            beltaraDisplay.Caption = parent + " (" + strSiUnit + ")";
        }

        /// <summary>
        /// process the ChangeValueEh event of the BeltaraDisplay
        /// </summary>
        /// <param name="source">the BeltaraDisplay model after MPK proccess</param>
        /// <param name="strValue">the display-string-type value</param>
        private void HandleBeltaraDisplayChangeValueEh(BeltaraDisplay source, string strValue)
        {
            // Displays without an MPKModel Tag are ignored.
            MPKModel model = source.Tag as MPKModel;
            if (null != model)
            {
                // The configuration gets the model's numeric value, not strValue. The string only
                // gates the call in the caller.
                double tekvalue = model.Value;
                if (source == m_crossSecAreaBeltaraDisplay)
                {
                    SetConfiguration("CrossSectionArea", tekvalue);
                }
                else if (source == m_magneticLengthBeltaraDisplay)
                {
                    SetConfiguration("MagneticLength", tekvalue);
                }
            }
        }

        /// <summary>
        /// ChangeValue event handler for BeltaraDisplay
        /// </summary>
        /// <param name="parent">BeltaraDisplay</param>
        /// <param name="objValue">displayStr</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // Null sender or value is ignored; any other sender must be an BeltaraDisplay or the
            // cast throws.
            if ((null != parent) && (null != objValue))
            {
                BeltaraDisplay source = (BeltaraDisplay)parent;
                string strValue = (string)objValue;

                // Only displays with a UIParamID pass changes on. An empty string is dropped so a
                // cleared entry does not write to the configuration.
                if (null != source.UIParamID)
                {
                    if (strValue.Length > 0)
                    {
                        HandleBeltaraDisplayChangeValueEh(source, strValue);
                    }
                }
            }
        }

        /// <summary>
        /// on display mouse down delegate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // The sender must be an BeltaraDisplay; any other sender makes the as-cast null and
            // reading Text throws.
            string text = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(text);
        }

        /// <summary>
        /// This is to launch ismallpopup window for tekdisplay controls
        /// </summary>
        /// <param name="text">tekdisplay control's text</param>
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpkController = MPKController.GetInstance();

            int mpkKnobControlState = -1;
            int mpkKeypadControlState = -1;
            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();

            // The display is matched by its Text, which is unique per control. If neither Text
            // matches, the new unattached BeltaraDisplay becomes the knob owner instead.
            if (m_crossSecAreaBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_crossSecAreaBeltaraDisplay;
            }

            if (m_magneticLengthBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = m_magneticLengthBeltaraDisplay;
            }

            // The knob is assigned with state 0. The keypad state 1 is passed as the buddy index
            // into "extAppMgr.MPKvalues".
            mpkKnobControlState = 0;
            mpkKeypadControlState = 1;
            mpkController.BuddyAvailable = true;
            mpkController.KeyBoardNeeded = false;
            mpkController.AssignOwner(beltaraDisplay, mpkKnobControlState);
            // The buddy link is set after AssignOwner, on whichever display was picked above.
            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = mpkKeypadControlState;
        }


        /// <summary>
        /// The ChangeString event handler of m_UnitsDropDown
        /// </summary>
        /// <param name="objParent"></param>
        /// <param name="stringValue"></param>
        private void UnitsDropDown_ChangeString(object objParent, string stringValue)
        {
            // A change with no parent control is not written to the configuration.
            if (null != objParent)
            {
                SetConfiguration("PhysicalCharUnit", stringValue);
            }
        }


        /// <summary>
        /// Handle PropertyChanged events from IPropertyChange interface.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string strProperty = e.PropertyName;
            object parsedValue = mMeasurementConfiguration.GetProperty(strProperty);
            if ("PhysicalCharUnit" == strProperty)
            {
                // A null unit value here would throw on ToString. An unknown unit gives index -1,
                // the same as in SetDefault.
                int index = Array.IndexOf(DPOPWRConstants.PhyCharUnit, parsedValue.ToString());
                m_unitsDropdown.SelectedIndex = index;
                // Both captions are rebuilt on a unit change. The stored numbers are left as they
                // are and are not converted between SI and CGS.
                SetUnitBeltaraDisplayCaption(m_crossSecAreaBeltaraDisplay, parsedValue.ToString());
                SetUnitBeltaraDisplayCaption(m_magneticLengthBeltaraDisplay, parsedValue.ToString());
                // Each property is handled once; the return stops the later checks.
                return;
            }

            if ("CrossSectionArea" == strProperty)
            {
                // The cast needs the property to hold a boxed double; any other type throws.
                double dbValue = (double)parsedValue;
                SetBeltaraDisplayValue(m_crossSecAreaBeltaraDisplay, dbValue);
                return;
            }

            if ("MagneticLength" == strProperty)
            {
                double dbValue = (double)parsedValue;
                SetBeltaraDisplayValue(m_magneticLengthBeltaraDisplay, dbValue);
                return;
            }
        }

        /// <summary>
        /// Clean resources.
        /// </summary>
        /// <param name="disposing">Whether to dispose of controls.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The event handlers hooked in the
            // constructor stay attached to child controls that this control owns.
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
            this.m_unitsDropdown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_crossSecAreaBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_magneticLengthBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_unitsDropdown);
            this.mMainPanel.Controls.Add(this.m_crossSecAreaBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_magneticLengthBeltaraDisplay);
            // 
            // m_unitsDropdown
            // 
            this.m_unitsDropdown.BackColor = System.Drawing.Color.Transparent;
            this.m_unitsDropdown.Caption = "Units";
            this.m_unitsDropdown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromCaption;
            this.m_unitsDropdown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_unitsDropdown.Items = new string[] {
        "SI",
        "CGS"};
            this.m_unitsDropdown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromCaption;
            this.m_unitsDropdown.Location = new System.Drawing.Point(27, 10);
            this.m_unitsDropdown.Name = "m_SourceDropDown";
            this.m_unitsDropdown.SelectedIndex = 0;
            this.m_unitsDropdown.Size = new System.Drawing.Size(80, 40);
            this.m_unitsDropdown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Small;
            this.m_unitsDropdown.TabIndex = 38;
            this.m_unitsDropdown.Text = "PWR:Config:MagneticProperty:PhysicalChar:Units:DropDown";
            this.m_unitsDropdown.UICurrentEnum = ((long)(0));
            this.m_unitsDropdown.UICurrentEnumIndex = ((long)(0));
            this.m_unitsDropdown.UICurrentNumericValue = 0;
            this.m_unitsDropdown.UICurrentStringValue = "";
            this.m_unitsDropdown.UIParamID = null;
            this.m_unitsDropdown.UIParamIndex = -1;
            this.m_unitsDropdown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.UnitsDropDown_ChangeString);
            // 
            // m_crossSecAreaBeltaraDisplay
            // 
            this.m_crossSecAreaBeltaraDisplay.AppControl = true;
            this.m_crossSecAreaBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_crossSecAreaBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_crossSecAreaBeltaraDisplay.Caption = "Cross Section Area (m&#179)";
            this.m_crossSecAreaBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromText;
            this.m_crossSecAreaBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_crossSecAreaBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_crossSecAreaBeltaraDisplay.IncDecButtonEnable = false;
            this.m_crossSecAreaBeltaraDisplay.Location = new System.Drawing.Point(10, 78);
            this.m_crossSecAreaBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Buddy;
            this.m_crossSecAreaBeltaraDisplay.Name = "m_crossSecAreaBeltaraDisplay";
            this.m_crossSecAreaBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_crossSecAreaBeltaraDisplay.TabIndex = 39;
            this.m_crossSecAreaBeltaraDisplay.Text = "PWR:Config:MagneticProperty:PhysicalChar:CrossSecArea:BeltaraDisplay";
            this.m_crossSecAreaBeltaraDisplay.UIParamIndex = 0;
            this.m_crossSecAreaBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_magneticLengthBeltaraDisplay
            // 
            this.m_magneticLengthBeltaraDisplay.AppControl = true;
            this.m_magneticLengthBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_magneticLengthBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_magneticLengthBeltaraDisplay.Caption = "Magnetic Length (m)";
            this.m_magneticLengthBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromText;
            this.m_magneticLengthBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_magneticLengthBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_magneticLengthBeltaraDisplay.IncDecButtonEnable = false;
            this.m_magneticLengthBeltaraDisplay.Location = new System.Drawing.Point(10, 145);
            this.m_magneticLengthBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.Marker;
            this.m_magneticLengthBeltaraDisplay.Name = "m_magneticLengthBeltaraDisplay";
            this.m_magneticLengthBeltaraDisplay.Size = new System.Drawing.Size(120, 48);
            this.m_magneticLengthBeltaraDisplay.TabIndex = 39;
            this.m_magneticLengthBeltaraDisplay.Text = "PWR:Config:MagneticProperty:PhysicalChar:MagneticLength:BeltaraDisplay";
            this.m_magneticLengthBeltaraDisplay.UIParamIndex = 0;
            this.m_magneticLengthBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // PhysicalChar1UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhysicalChar1UserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region UI Decclarations

        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The BeltaraDropDown control to select the Units.
        /// </summary>
        private BeltaraDropDown m_unitsDropdown;
        /// <summary>
        /// The BeltaraDisplay control to set the CrossSecAreaetc.
        /// </summary>
        private BeltaraDisplay m_crossSecAreaBeltaraDisplay;
        /// <summary>
        /// The BeltaraDisplay control to set the Magnetic Length.
        /// </summary>
        private BeltaraDisplay m_magneticLengthBeltaraDisplay;

        #endregion
    }
}
