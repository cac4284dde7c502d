namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Zalrotor.Scope.Applications.AILClassLibrary;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>
    /// This is TOT Output UserControl
    /// </summary>
    public class TOTOutputUserControl : BaseUserControl
    {
        private const string Volt = "V";
        private const string VoltageUnit = "V";
        #region Designer Variables

        /// <summary>
        /// Container For all Components
        /// </summary>
        private IContainer components;

        /// <summary>
        /// BeltaraButtonPad class
        /// </summary>
        private BeltaraButtonPad m_source1ButtonPad;

        /// <summary>
        /// BeltaraDropDown class
        /// </summary>
        private BeltaraDropDown m_source1Dropdown;

        /// <summary>
        /// BeltaraDisplay class
        /// </summary>
        private BeltaraDisplay m_source1MaxVoltageTekdisplay;

        /// <summary>
        /// BeltaraLine Class
        /// </summary>
        private BeltaraLine beltaraLine1;

        /// <summary>
        /// BeltaraButtonPad class
        /// </summary>
        private BeltaraButtonPad m_source2ButtonPad;

        /// <summary>
        /// BeltaraLine Class
        /// </summary>
        private BeltaraLine beltaraLine2;

        /// <summary>
        /// BeltaraButtonPad class
        /// </summary>
        private BeltaraButtonPad m_source3ButtonPad;

        /// <summary>
        /// BeltaraDropDown class
        /// </summary>
        private BeltaraDropDown m_source2DropDown;

        /// <summary>
        /// BeltaraDropDown class
        /// </summary>
        private BeltaraDropDown m_source3DropDown;

        /// <summary>
        /// BeltaraDisplay class
        /// </summary>
        private BeltaraDisplay m_source2MaxVoltageBeltaraDisplay;

        /// <summary>
        /// BeltaraDisplay class
        /// </summary>
        private BeltaraDisplay m_source3MaxVoltageBeltaraDisplay;
        #endregion

        /// <summary>
        /// Constructor for TOTOutputUserControl
        /// </summary>
        /// <param name="configutration">IConfiguration</param>
        public TOTOutputUserControl(IConfiguration configutration)
            : base(configutration)
        {
            // InitializeComponent must run first because every later step reads or writes the
            // designer-created controls, which are null before it runs.
            this.InitializeComponent();

            //The BeltaraButtonPad is on by default.
            Source1ButtonPadState();

            //The BeltaraDropDown is on by default.
            Source1DropDownState();

            //Initalize the BeltaraDisplay values.
            Source1MaxVoltageBeltaraDisplayInitalize();

            //The BeltaraDisplay is on by default.
            Source1MaxVoltageBeltaraDisplayState();

            //The BeltaraButtonPad is on by default.
            Source2ButtonPadState();

            //The BeltaraDropDown is off by default.
            Source2DropDownState();

            //Initalize the BeltaraDisplay values.
            Source2MaxVoltageBeltaraDisplayInitalize();

            //The BeltaraDisplay is off by default.
            Source2MaxVoltageBeltaraDisplayState();

            //The BeltaraButtonPad is on by default.
            Source3ButtonPadState();

            //The BeltaraDropDown is off by default.
            Source3DropDownState();

            //Initalize the BeltaraDisplay values.
            Source3MaxVoltageBeltaraDisplayInitalize();

            //The BeltaraDisplay is off by default.
            Source3MaxVoltageBeltaraDisplayState();

            //Sets the Button,Dropdown,BeltaraDisplay state and value.
            this.SetDefault();
        }

        /// <summary>
        /// Enables the BeltaraButtonPad and make it Visible
        /// </summary>
        private void Source1ButtonPadState()
        {
            // BeltaraButtonPad is enabled
            m_source1ButtonPad.Enabled = true;

            // BeltaraButtonPad is visible
            m_source1ButtonPad.Visible = true;
        } 

        /// <summary>
        /// Enables the BeltaraDropdown and makes it Visible
        /// </summary>
        private void Source1DropDownState()
        {
            // BeltaraDropDown is enabled
            m_source1Dropdown.Enabled = true;

            // BeltaraDropDown is visible
            m_source1Dropdown.Visible = true;
        }

        /// <summary>
        /// Initalize the BeltaraDisplay for Maxvoltage
        /// </summary>
        private void Source1MaxVoltageBeltaraDisplayInitalize()
        {
            // Sets the keypad model for the Source1 limit: range -5990 to 5990 V, step 0.01 V,
            // starting value 5 V. The model is stored in the display's Tag, so this must run
            // before SetDefault, which reads the Tag back through SetBeltaraDisplayValue.
            this.BeltaraDisplayInitalize(m_source1MaxVoltageTekdisplay, -5990.00, 5990.00, 0.01, 5, Volt);

            // Subscribe to Change Value event of Tekdisplay
            m_source1MaxVoltageTekdisplay.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Enables the BeltaraDisplay for state Maxvoltage and make it Visible
        /// </summary>
        private void Source1MaxVoltageBeltaraDisplayState()
        {
            // BeltaraDisplay is enabled
            m_source1MaxVoltageTekdisplay.Enabled = true;

            // BeltaraDisplay is Visible
            m_source1MaxVoltageTekdisplay.Visible = true;
        }

        /// <summary>
        /// Enables the BeltaraButtonPad and Make it Visible
        /// </summary>
        private void Source2ButtonPadState()
        {
            //BeltaraButtonPad is enabled
            m_source2ButtonPad.Enabled = true;

            //BeltaraButtonPad is visible
            m_source2ButtonPad.Visible = true;
        }

        /// <summary>
        /// Disables the BeltaraDropdown and makes it Visible
        /// </summary>
        private void Source2DropDownState()
        {
            // BeltaraDropDown is disabled
            m_source2DropDown.Enabled = false;

            // BeltaraDropDown is visible
            m_source2DropDown.Visible = true;
        }

        /// <summary>
        /// Initalize the BeltaraDisplay for Maxvoltage
        /// </summary>
        private void Source2MaxVoltageBeltaraDisplayInitalize()
        {
            // Uses the same range, resolution and starting value as Source1, so the three sources
            // accept identical limits. Changing one call without the others makes the sources
            // differ.
            this.BeltaraDisplayInitalize(m_source2MaxVoltageBeltaraDisplay, -5990.00, 5990.00, 0.01, 5, Volt);

            // Subscribe to Change Value event of Tekdisplay
            m_source2MaxVoltageBeltaraDisplay.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Disables the BeltaraDisplay for state Maxvoltage and make it Visible
        /// </summary>
        private void Source2MaxVoltageBeltaraDisplayState()
        {
            // BeltaraDisplay is disabled
            m_source2MaxVoltageBeltaraDisplay.Enabled = false;

            // BeltaraDisplay is Visible
            m_source2MaxVoltageBeltaraDisplay.Visible = true;
        }

        /// <summary>
        /// Enables the BeltaraButtonPad and make it Visible
        /// </summary>
        private void Source3ButtonPadState()
        {
            //BeltaraButtonPad is enabled
            m_source3ButtonPad.Enabled = true;

            //BeltaraButtonPad is visible
            m_source3ButtonPad.Visible = true;
        }

        /// <summary>
        /// Disables the BeltaraDropdown and makes it Visible
        /// </summary>
        private void Source3DropDownState()
        {
            // BeltaraDropDown is disabled
            m_source3DropDown.Enabled = false;

            // BeltaraDropDown is visible
            m_source3DropDown.Visible = true;
        }

        /// <summary>
        /// Initalize the BeltaraDisplay for Maxvoltage
        /// </summary>
        private void Source3MaxVoltageBeltaraDisplayInitalize()
        {
            // Must run before SetDefault for the same reason as Source1: SetDefault reads the
            // MPKModel from this display's Tag.
            this.BeltaraDisplayInitalize(m_source3MaxVoltageBeltaraDisplay, -5990.00, 5990.00, 0.01, 5, Volt);

            // Subscribe to Change Value event of Tekdisplay
            m_source3MaxVoltageBeltaraDisplay.ChangeValue += new ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
        }

        /// <summary>
        /// Disables the BeltaraDisplay for state Maxvoltage and make it Visible
        /// </summary>
        private void Source3MaxVoltageBeltaraDisplayState()
        {
            // BeltaraDisplay is disabled
            m_source3MaxVoltageBeltaraDisplay.Enabled = false;

            // BeltaraDisplay is Visible
            m_source3MaxVoltageBeltaraDisplay.Visible = true;
        } 

        #region For Configuration
        /// <summary>
        /// Sets the Button,Dropdown,BeltaraDisplay values of Source1,Source2,Source3
        /// </summary>
        private void SetDefault()
        {
            // Set the button value of Source1 to configuration value
            string buttonState = (string)this.GetConfiguration("Source1State");
            // The stored state string is matched against the pad's button texts, "On" and "Off",
            // which are set in InitializeComponent. A stored value with any other text may select
            // no button.
            this.SelectBeltaraButtonFromBeltaraButtonPad(m_source1ButtonPad, buttonState, true);

            // Set the DropDown and BeltaraDisplay value of Source1 depends on Button state
            this.SourceDropDown_BeltaraDisplayStateSet(m_source1MaxVoltageTekdisplay, m_source1Dropdown, buttonState);

            // Set the button value of Source2 to configuration value
            buttonState = (string)this.GetConfiguration("Source2State");
            this.SelectBeltaraButtonFromBeltaraButtonPad(m_source2ButtonPad, buttonState, true);

            // Set the DropDown and BeltaraDisplay value of Source2 depends on Button state
            this.SourceDropDown_BeltaraDisplayStateSet(m_source2MaxVoltageBeltaraDisplay, m_source2DropDown, buttonState);

            // Set the button value of Source3 to configuration value
            buttonState = (string)this.GetConfiguration("Source3State");
            this.SelectBeltaraButtonFromBeltaraButtonPad(m_source3ButtonPad, buttonState, true);

            // Set the DropDown and BeltaraDisplay value of Source3 depends on Button state
            this.SourceDropDown_BeltaraDisplayStateSet(m_source3MaxVoltageBeltaraDisplay, m_source3DropDown, buttonState);

            // Set the Dropdown value of Source1 to configuration value
            string channel = (string)this.GetConfiguration("Source1");
            // Array.IndexOf returns -1 when the stored channel is not in TOT_OUTPUT_SOURCES. That
            // -1 is passed straight to SelectedIndex. This lookup relies on TOT_OUTPUT_SOURCES
            // listing the sources in the same order as the dropdown Items, Ch1 to Ch4 then Ref1 to
            // Ref4.
            int sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channel);
            m_source1Dropdown.SelectedIndex = sourceIndex;

            // Set the Dropdown value of Source2 to configuration value
            channel = (string)this.GetConfiguration("Source2");
            sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channel);
            m_source2DropDown.SelectedIndex = sourceIndex;

            // Set the Dropdown value of Source3 to configuration value
            channel = (string)this.GetConfiguration("Source3");
            sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channel);
            m_source3DropDown.SelectedIndex = sourceIndex;

            // Set the BeltaraDisplay value of Source1 to configuration value
            double status = (double)this.GetConfiguration("MaxVoltageSource1");
            // The unboxing cast requires the configuration to hold a boxed double. A boxed int or
            // float throws InvalidCastException. The same applies to the two calls below.
            this.SetBeltaraDisplayValue(m_source1MaxVoltageTekdisplay, status);

            // Set the BeltaraDisplay value of Source2 to configuration value
            status = (double)this.GetConfiguration("MaxVoltageSource2");
            this.SetBeltaraDisplayValue(m_source2MaxVoltageBeltaraDisplay, status);

            // Set the BeltaraDisplay value of Source3 to configuration value
            status = (double)this.GetConfiguration("MaxVoltageSource3");
            this.SetBeltaraDisplayValue(m_source3MaxVoltageBeltaraDisplay, status);
        }
        #endregion

        #region MPK Handling
        /// <summary>
        /// Initializes the BeltaraDisplay values of Source1,Source2,Source3
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay instance</param>
        /// <param name="min">Min Value</param>
        /// <param name="max">Max Value</param>
        /// <param name="res">Resolution</param>
        /// <param name="value">Value</param>
        /// <param name="unit">Voltage Unit</param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            // Making Model object
            MPKModel model = new MPKModel();
            // The model travels with the display through Tag. HandleBeltaraDisplayChangeValue and
            // SetBeltaraDisplayValue both read it back with "as MPKModel", so nothing else may be
            // stored in this Tag.
            beltaraDisplay.Tag = model;

            // Initializing Model object
            model.Min = min;
            model.Max = max;
            model.CoarseResolution = res;
            model.Value = value;
            model.Units = unit;
            // Fine resolution is switched on for every limit display, so edits use the fine step
            // rather than the 0.01 V coarse step set above.
            model.IsFineResolution = true;

            // Formating value as string
            beltaraDisplay.UICurrentStringValue = model.Process();

            // Setting Min and Max string on Tag values
            beltaraDisplay.MinValue = model.ConstructMinMaxWithUnits(model.Min);
            // The min and max strings are built from the model after Min and Max are assigned.
            // Reordering these lines would show the model's previous limits.
            beltaraDisplay.MaxValue = model.ConstructMinMaxWithUnits(model.Max);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// This event gets fired when Apply button is clicked
        /// </summary>
        /// <param name="parent">BeltaraDisplay object</param>
        /// <param name="objValue">String value</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            // This handler is shared by all three limit displays and tells them apart by reference
            // below. Null arguments are ignored, so nothing is stored for them.
            if (null != parent && null != objValue)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string displayValue = (string)objValue;

                // Nothing is stored unless the display has a non-empty UIParamID and the keypad
                // returned a non-empty string. The string is only checked for emptiness. The
                // stored number comes from the model in Tag, which the keypad has already updated.
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && displayValue.Length > 0)
                {
                    MPKModel model = beltaraDisplay.Tag as MPKModel;
                    double value = model.Value;

                    // The match is by reference, so a display that is none of the three fields
                    // changes no configuration.
                    if (beltaraDisplay == m_source1MaxVoltageTekdisplay)
                    {
                        this.SetConfiguration("MaxVoltageSource1", value);
                    }
                    else if (beltaraDisplay == m_source2MaxVoltageBeltaraDisplay)
                    {
                        this.SetConfiguration("MaxVoltageSource2", value);
                    }
                    else if (beltaraDisplay == m_source3MaxVoltageBeltaraDisplay)
                    {
                        this.SetConfiguration("MaxVoltageSource3", value);
                    }
                }
            }
        }

        /// <summary>
        /// This event gets fired when the user Select any string form dropdown
        /// </summary>
        /// <param name="p_objParent">Object of DropDown
        //For eg: BeltaraDropDown
        ///.</param>
        /// <param name="p_strValue">Selected String.</param>
        private void Source1DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            //Check whether the Parent which fired the event null or not
            if (p_objParent != null)
            {
                // The dropdown text is stored as the channel name. HandlePropertyChanged and
                // SetDefault map it back to an index through TOT_OUTPUT_SOURCES, so the Items text
                // and that array must stay identical.
                this.SetConfiguration("Source1", p_strValue);
            }
        }

        /// <summary>
        /// Source1ButtonPad_ButtonClicked() event fired when clicked on any item in the source1 BeltaraButtonPad.
        /// </summary>
        /// <param name="pObjValue">The Index of the item clicked.</param>
        private void Source1ButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // The sender is cast to BeltaraRadioButton, not to the pad. Its ButtonText, "On"
                // or "Off", is what SourceDropDown_BeltaraDisplayStateSet compares against.
                string buttonState = ((BeltaraRadioButton)pObjParent).ButtonText;

                // Storing the state raises HandlePropertyChanged, which enables or disables this
                // source's dropdown and display. No direct enable is needed here.
                this.SetConfiguration("Source1State", buttonState);
            }
        }

        /// <summary>
        /// This event gets fired when the user Select any string form dropdown
        /// </summary>
        /// <param name="p_objParent">Object of DropDown
        //For eg: BeltaraDropDown
        ///.</param>
        /// <param name="p_strValue">Selected String.</param>
        private void Source2DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            //Check whether the Parent which fired the event null or not
            if (p_objParent != null)
            {
                // Stores the channel name for Source2. This method follows the same rule as
                // Source1: the text must appear in TOT_OUTPUT_SOURCES to be shown back.
                SetConfiguration("Source2", p_strValue);
            }
        } 

        /// <summary>
        /// Source2ButtonPad_ButtonClicked() event fired when clicked on any item in the source2 BeltaraButtonPad.
        /// </summary>
        /// <param name="pObjValue">The Index of the item clicked.</param>
        private void Source2ButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null && pObjParent != null)
            {
                // Same cast as Source1: the event sender must be the clicked radio button.
                string buttonState = ((BeltaraRadioButton)pObjParent).ButtonText;
                
                this.SetConfiguration("Source2State", buttonState);
            }
        }

        /// <summary>
        /// This event gets fired when the user Select any string form dropdown
        /// </summary>
        /// <param name="p_objParent">Object of DropDown
        //For eg: BeltaraDropDown
        ///.</param>
        /// <param name="p_strValue">Selected String.</param>
        private void Source3DropDown_ChangeString(object p_objParent, string p_strValue)
        {
            //Check whether the Parent which fired the event null or not
            if (p_objParent != null)
            {
                // Stores the channel name for Source3.
                this.SetConfiguration("Source3", p_strValue);
            }
        }

        /// <summary>
        /// Source3ButtonPad_ButtonClicked() event fired when clicked on any item in the source3 BeltaraButtonPad.
        /// </summary>
        /// <param name="pObjValue">The Index of the item clicked.</param>
        private void Source3ButtonPad_ButtonClicked(object pObjParent, object pObjValue)
        {
            if (pObjParent != null)
            {
                // Same cast as Source1: the event sender must be the clicked radio button.
                string buttonState = ((BeltaraRadioButton)pObjParent).ButtonText;

                this.SetConfiguration("Source3State", buttonState);
            }
        }

        /// <summary>
        /// Sets the BeltaraDisplay value and BeltaraDropdown state on Buttonstate
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay instance</param>
        /// <param name="beltaraDropDown">BeltaraDropdown instance</param>
        /// <param name="state">ButtonState</param>
        private void SourceDropDown_BeltaraDisplayStateSet(BeltaraDisplay beltaraDisplay, BeltaraDropDown beltaraDropDown, string state)
        {
            // The comparison is exact and case-sensitive. Any state other than "On" or "Off",
            // including null, leaves both controls as they were.
            if (state == "On")
            {
                // BeltaraDisplay is enabled
                beltaraDisplay.Enabled = true;

                // BeltaraDropdown is enabled
                beltaraDropDown.Enabled = true;
            }
            else if (state == "Off")
            {
                // BeltaraDisplay is disabled
                beltaraDisplay.Enabled = false;

                // BeltaraDropdown is disabled
                beltaraDropDown.Enabled = false;
            }
        }

        /// <summary>
        /// MouseDown event will called when MaxVoltage BeltaraDisplay clicked
        /// </summary>
        /// <param name="sender">Object as sender for event</param>
        /// <param name="e">MouseEventArgs</param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // Getting Text value from BeltaraDisplay
            string text = (sender as BeltaraDisplay).Text;

            // Implemented MPK
            this.SetBeltaraDisplay(text);
        }

        /// <summary>
        /// Set BeltaraDisplay values
        /// </summary>
        /// <param name="text">String value</param>
        private void SetBeltaraDisplay(string text)
        {
            // Getting Instance for MPK Controller
            MPKController controller = MPKController.GetInstance();
            // These -1 values are always overwritten below before use.
            int ownerId = -1;
            int index = -1;
            BeltaraDisplay beltaraDisplay = new BeltaraDisplay();

            // Comparing Text value passed as argument value with BeltaraDisplay.Text
            if (m_source1MaxVoltageTekdisplay.Text.Equals(text))
            {
                // Getting instance for BeltaraDisplay
                beltaraDisplay = this.m_source1MaxVoltageTekdisplay;
            }
            else if (m_source2MaxVoltageBeltaraDisplay.Text.Equals(text))
            {
                // Displays are identified by their Text, which InitializeComponent sets to a
                // distinct string for each source. The keypad reaches the right field only while
                // those strings stay unique.
                beltaraDisplay = this.m_source2MaxVoltageBeltaraDisplay;
            }
            else if (m_source3MaxVoltageBeltaraDisplay.Text.Equals(text))
            {
                beltaraDisplay = this.m_source3MaxVoltageBeltaraDisplay;
            }

            // Assigning initialized BeltaraDisplay
            ownerId = 0;
            // Every display uses owner 0 and buddy index 1 in the shared MPK values parameter, so
            // only one keypad session at a time can belong to this panel.
            index = 1;
            // The buddy must be marked available and the keyboard not needed before ownership is
            // assigned, so the controller opens the numeric pad for this display.
            controller.BuddyAvailable = true;
            controller.KeyBoardNeeded = false;
            controller.AssignOwner(beltaraDisplay, ownerId);
            beltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
            beltaraDisplay.BuddyParamIndex = index;
        }

        /// <summary>
        /// Set BeltaraDisplay values
        /// </summary>
        /// <param name="beltaraDisplay">BeltaraDisplay instance</param>
        /// <param name="tekvalue">Beltara value</param>
        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double tekvalue)
        {
            // Relies on BeltaraDisplayInitalize having placed an MPKModel in Tag. ProcessValue
            // formats the number with the model's units and resolution.
            MPKModel model = beltaraDisplay.Tag as MPKModel;

            // Assigning Value
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(tekvalue);
        }
        #endregion

        /// <summary>
        /// Invokes when any APC changed or any property changed
        /// </summary>
        /// <param name="sender">Object as sender for event</param>
        /// <param name="e">Property arguments value</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The notification carries only the property name. The new value is read from the
            // configuration once, here, and cast per property below.
            string propertyName = e.PropertyName;
            object value = this.mMeasurementConfiguration.GetProperty(propertyName);

            // This method handles configuration changes made elsewhere and mirrors them onto the
            // panel. Names it does not list are ignored.
            if (propertyName == "Source1State")
            {
                string state = (string)value;

                // Initializing BeltaraDisplay and BeltaraDropdown on Button State
                this.SourceDropDown_BeltaraDisplayStateSet(m_source1MaxVoltageTekdisplay, m_source1Dropdown, state);
            }
            else if (propertyName == "Source2State")
            {
                string state = (string)value;

                // Initializing BeltaraDisplay and BeltaraDropdown on Button State
                this.SourceDropDown_BeltaraDisplayStateSet(m_source2MaxVoltageBeltaraDisplay, m_source2DropDown, state);
            }
            else if (propertyName == "Source3State")
            {
                string state = (string)value;

                // Initializing BeltaraDisplay and BeltaraDropdown on Button State
                this.SourceDropDown_BeltaraDisplayStateSet(m_source3MaxVoltageBeltaraDisplay, m_source3DropDown, state);
            }
            else if (propertyName == "Source1")
            {
                // Getting source1 value from Configuration
                string channelsource = (string)this.GetConfiguration("Source1");

                // Selecting index of source
                int sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channelsource);
                // Same lookup as in SetDefault: a channel missing from TOT_OUTPUT_SOURCES gives
                // -1.
                m_source1Dropdown.SelectedIndex = sourceIndex;
            }
            else if (propertyName == "Source2")
            {
                // Getting source2 value from Configuration
                string channelsource = (string)this.GetConfiguration("Source2");

                // Selecting index of source
                int sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channelsource);
                m_source2DropDown.SelectedIndex = sourceIndex;
            }
            else if (propertyName == "Source3")
            {
                // Getting source3 value from Configuration
                string channelsource = (string)this.GetConfiguration("Source3");

                // Selecting index of source
                int sourceIndex = Array.IndexOf(DPOPWRConstants.TOT_OUTPUT_SOURCES, channelsource);
                m_source3DropDown.SelectedIndex = sourceIndex;
            }
            else if (propertyName == "MaxVoltageSource1")
            {
                // The value must be a boxed double, or the unboxing cast throws.
                double tekvalue = (double)value;

                // Set the BeltaraDisplay value of Source1
                this.SetBeltaraDisplayValue(m_source1MaxVoltageTekdisplay, tekvalue);
            }
            else if (propertyName == "MaxVoltageSource2")
            {
                double tekvalue = (double)value;

                // Set the BeltaraDisplay value of Source2
                this.SetBeltaraDisplayValue(m_source2MaxVoltageBeltaraDisplay, tekvalue);
            }
            else if (propertyName == "MaxVoltageSource3")
            {
                double tekvalue = (double)value;

                // Set the BeltaraDisplay value of Source3
                this.SetBeltaraDisplayValue(m_source3MaxVoltageBeltaraDisplay, tekvalue);
            }
        }

        /// <summary>
        /// Clean up code
        /// </summary>
        /// <param name="disposing">false when disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit Dispose call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base class must always be disposed, even when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each source gets a pad, a dropdown and a display. The displays' Text strings are used by
        /// SetBeltaraDisplay to find the display that was clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_source1ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_source1Dropdown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_source1MaxVoltageTekdisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_source2ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_source3ButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.m_source2DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_source3DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_source2MaxVoltageBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_source3MaxVoltageBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.m_source3ButtonPad);
            this.mMainPanel.Controls.Add(this.m_source1ButtonPad);
            this.mMainPanel.Controls.Add(this.m_source1Dropdown);
            this.mMainPanel.Controls.Add(this.m_source1MaxVoltageTekdisplay);
            this.mMainPanel.Controls.Add(this.m_source2ButtonPad);
            this.mMainPanel.Controls.Add(this.m_source2DropDown);
            this.mMainPanel.Controls.Add(this.m_source2MaxVoltageBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_source3DropDown);
            this.mMainPanel.Controls.Add(this.m_source3MaxVoltageBeltaraDisplay);
            // 
            // m_source1ButtonPad
            // 
            this.m_source1ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Radio;
            this.m_source1ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_source1ButtonPad.ButtonImageList = null;
            this.m_source1ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.m_source1ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_source1ButtonPad.Caption = "Source1";
            this.m_source1ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source1ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Normal;
            this.m_source1ButtonPad.Location = new System.Drawing.Point(-3, 20);
            this.m_source1ButtonPad.Name = "m_Source1ButtonPad";
            this.m_source1ButtonPad.Size = new System.Drawing.Size(172, 60);
            this.m_source1ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraToolSize;
            this.m_source1ButtonPad.TabIndex = 40;
            this.m_source1ButtonPad.Text = "PWR:Config:TOTInput:Source1:ButtonPad";
            this.m_source1ButtonPad.UICurrentEnum = ((long)(0));
            this.m_source1ButtonPad.UICurrentStringValue = null;
            this.m_source1ButtonPad.UIParamID = null;
            this.m_source1ButtonPad.UIParamIndex = ((int)(0));
            this.m_source1ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.Source1ButtonPad_ButtonClicked);
            // 
            // m_source1Dropdown
            // 
            this.m_source1Dropdown.BackColor = System.Drawing.Color.Transparent;
            this.m_source1Dropdown.Caption = "Source1";
            this.m_source1Dropdown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source1Dropdown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source1Dropdown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_source1Dropdown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source1Dropdown.Location = new System.Drawing.Point(35, 91);
            this.m_source1Dropdown.Name = "m_Source1DropDown";
            this.m_source1Dropdown.SelectedIndex = ((long)(0));
            this.m_source1Dropdown.Size = new System.Drawing.Size(80, 40);
            this.m_source1Dropdown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraSmallStaticSize;
            this.m_source1Dropdown.TabIndex = 38;
            this.m_source1Dropdown.Text = "PWR:Config:TOTOutput:Source1:DropDown";
            this.m_source1Dropdown.UICurrentEnum = ((long)(0));
            this.m_source1Dropdown.UICurrentEnumIndex = ((long)(0));
            this.m_source1Dropdown.UICurrentNumericValue = ((object)(0));
            this.m_source1Dropdown.UICurrentStringValue = "";
            this.m_source1Dropdown.UIParamID = null;
            this.m_source1Dropdown.UIParamIndex = ((int)(-1));
            this.m_source1Dropdown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Source1DropDown_ChangeString);
            // 
            // m_source1MaxVoltageTekdisplay
            // 
            this.m_source1MaxVoltageTekdisplay.AppControl = true;
            this.m_source1MaxVoltageTekdisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_source1MaxVoltageTekdisplay.BuddyISDBPrecisionFormat = "";
            this.m_source1MaxVoltageTekdisplay.Caption = "Max Voltage";
            this.m_source1MaxVoltageTekdisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Secondary;
            this.m_source1MaxVoltageTekdisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source1MaxVoltageTekdisplay.ISDBPrecisionFormat = "";
            this.m_source1MaxVoltageTekdisplay.IncDecButtonEnable = false;
            this.m_source1MaxVoltageTekdisplay.Location = new System.Drawing.Point(15, 147);
            this.m_source1MaxVoltageTekdisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.FRONT_PANEL;
            this.m_source1MaxVoltageTekdisplay.Name = "m_Source1BeltaraDisplay";
            this.m_source1MaxVoltageTekdisplay.Size = new System.Drawing.Size(125, 40);
            this.m_source1MaxVoltageTekdisplay.TabIndex = 39;
            this.m_source1MaxVoltageTekdisplay.Text = "PWR:Config:TOTOutput:Source1:MaxVoltage:BeltaraDisplay";
            this.m_source1MaxVoltageTekdisplay.UIParamIndex = ((int)(0));
            this.m_source1MaxVoltageTekdisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERT;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LT_SIMPLE;
            this.beltaraLine1.Location = new System.Drawing.Point(159, 19);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 41;
            // 
            // m_source2ButtonPad
            // 
            this.m_source2ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Radio;
            this.m_source2ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_source2ButtonPad.ButtonImageList = null;
            this.m_source2ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.m_source2ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_source2ButtonPad.Caption = "Source2";
            this.m_source2ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source2ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Normal;
            this.m_source2ButtonPad.Location = new System.Drawing.Point(152, 19);
            this.m_source2ButtonPad.Name = "m_Source2ButtonPad";
            this.m_source2ButtonPad.Size = new System.Drawing.Size(172, 60);
            this.m_source2ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraToolSize;
            this.m_source2ButtonPad.TabIndex = 40;
            this.m_source2ButtonPad.Text = "PWR:Config:TOTInput:Source2:ButtonPad";
            this.m_source2ButtonPad.UICurrentEnum = ((long)(0));
            this.m_source2ButtonPad.UICurrentStringValue = null;
            this.m_source2ButtonPad.UIParamID = null;
            this.m_source2ButtonPad.UIParamIndex = ((int)(0));
            this.m_source2ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.Source2ButtonPad_ButtonClicked);
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERT;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.LT_SIMPLE;
            this.beltaraLine2.Location = new System.Drawing.Point(314, 19);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(1, 162);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 41;
            // 
            // m_source3ButtonPad
            // 
            this.m_source3ButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.Radio;
            this.m_source3ButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.m_source3ButtonPad.ButtonImageList = null;
            this.m_source3ButtonPad.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.m_source3ButtonPad.ButtonTextArray.AddRange(new Zalrotor.Scope.UI.CommonControls.ButtonTextItem[] {
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("On", new System.Drawing.Point(0, 0), true, ""),
                            new Zalrotor.Scope.UI.CommonControls.ButtonTextItem("Off", new System.Drawing.Point(0, 0), true, "")});
            this.m_source3ButtonPad.Caption = "Source3";
            this.m_source3ButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source3ButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Normal;
            this.m_source3ButtonPad.Location = new System.Drawing.Point(306, 19);
            this.m_source3ButtonPad.Name = "m_Source3ButtonPad";
            this.m_source3ButtonPad.Size = new System.Drawing.Size(172, 60);
            this.m_source3ButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraToolSize;
            this.m_source3ButtonPad.TabIndex = 40;
            this.m_source3ButtonPad.Text = "PWR:Config:TOTInput:Source3:ButtonPad";
            this.m_source3ButtonPad.UICurrentEnum = ((long)(0));
            this.m_source3ButtonPad.UICurrentStringValue = null;
            this.m_source3ButtonPad.UIParamID = null;
            this.m_source3ButtonPad.UIParamIndex = ((int)(0));
            this.m_source3ButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.Source3ButtonPad_ButtonClicked);
            // 
            // m_source2DropDown
            // 
            this.m_source2DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_source2DropDown.Caption = "Source2";
            this.m_source2DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source2DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source2DropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_source2DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source2DropDown.Location = new System.Drawing.Point(187, 91);
            this.m_source2DropDown.Name = "m_Source2DropDown";
            this.m_source2DropDown.SelectedIndex = ((long)(0));
            this.m_source2DropDown.Size = new System.Drawing.Size(80, 40);
            this.m_source2DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraSmallStaticSize;
            this.m_source2DropDown.TabIndex = 38;
            this.m_source2DropDown.Text = "PWR:Config:TOTOutput:Source2:DropDown";
            this.m_source2DropDown.UICurrentEnum = ((long)(0));
            this.m_source2DropDown.UICurrentEnumIndex = ((long)(0));
            this.m_source2DropDown.UICurrentNumericValue = ((object)(0));
            this.m_source2DropDown.UICurrentStringValue = "";
            this.m_source2DropDown.UIParamID = null;
            this.m_source2DropDown.UIParamIndex = ((int)(-1));
            this.m_source2DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Source2DropDown_ChangeString);
            // 
            // m_source3DropDown
            // 
            this.m_source3DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_source3DropDown.Caption = "Source3";
            this.m_source3DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source3DropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source3DropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4",
        "Ref1",
        "Ref2",
        "Ref3",
        "Ref4"};
            this.m_source3DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.NORMAL;
            this.m_source3DropDown.Location = new System.Drawing.Point(341, 91);
            this.m_source3DropDown.Name = "m_Source3DropDown";
            this.m_source3DropDown.SelectedIndex = ((long)(0));
            this.m_source3DropDown.Size = new System.Drawing.Size(80, 40);
            this.m_source3DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.BeltaraSmallStaticSize;
            this.m_source3DropDown.TabIndex = 38;
            this.m_source3DropDown.Text = "PWR:Config:TOTOutput:Source3:DropDown";
            this.m_source3DropDown.UICurrentEnum = ((long)(0));
            this.m_source3DropDown.UICurrentEnumIndex = ((long)(0));
            this.m_source3DropDown.UICurrentNumericValue = ((object)(0));
            this.m_source3DropDown.UICurrentStringValue = "";
            this.m_source3DropDown.UIParamID = null;
            this.m_source3DropDown.UIParamIndex = ((int)(-1));
            this.m_source3DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.Source3DropDown_ChangeString);
            // 
            // m_source2MaxVoltageBeltaraDisplay
            // 
            this.m_source2MaxVoltageBeltaraDisplay.AppControl = true;
            this.m_source2MaxVoltageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_source2MaxVoltageBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_source2MaxVoltageBeltaraDisplay.Caption = "Max Voltage";
            this.m_source2MaxVoltageBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Secondary;
            this.m_source2MaxVoltageBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source2MaxVoltageBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_source2MaxVoltageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_source2MaxVoltageBeltaraDisplay.Location = new System.Drawing.Point(167, 147);
            this.m_source2MaxVoltageBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.FRONT_PANEL;
            this.m_source2MaxVoltageBeltaraDisplay.Name = "m_Source2BeltaraDisplay";
            this.m_source2MaxVoltageBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_source2MaxVoltageBeltaraDisplay.TabIndex = 39;
            this.m_source2MaxVoltageBeltaraDisplay.Text = "PWR:Config:TOTOutput:Source2:MaxVoltage:BeltaraDisplay";
            this.m_source2MaxVoltageBeltaraDisplay.UIParamIndex = ((int)(0));
            this.m_source2MaxVoltageBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_source3MaxVoltageBeltaraDisplay
            // 
            this.m_source3MaxVoltageBeltaraDisplay.AppControl = true;
            this.m_source3MaxVoltageBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_source3MaxVoltageBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_source3MaxVoltageBeltaraDisplay.Caption = "Max Voltage";
            this.m_source3MaxVoltageBeltaraDisplay.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Secondary;
            this.m_source3MaxVoltageBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_source3MaxVoltageBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_source3MaxVoltageBeltaraDisplay.IncDecButtonEnable = false;
            this.m_source3MaxVoltageBeltaraDisplay.Location = new System.Drawing.Point(321, 147);
            this.m_source3MaxVoltageBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType.FRONT_PANEL;
            this.m_source3MaxVoltageBeltaraDisplay.Name = "m_Source3BeltaraDisplay";
            this.m_source3MaxVoltageBeltaraDisplay.Size = new System.Drawing.Size(125, 40);
            this.m_source3MaxVoltageBeltaraDisplay.TabIndex = 39;
            this.m_source3MaxVoltageBeltaraDisplay.Text = "PWR:Config:TOTOutput:Source3:MaxVoltage:BeltaraDisplay";
            this.m_source3MaxVoltageBeltaraDisplay.UIParamIndex = ((int)(0));
            this.m_source3MaxVoltageBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // OutputUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OutputUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
