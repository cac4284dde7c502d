namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Utils;
    using Zalrotor.Scope.Applications.AILClassLibrary;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>
    /// The Amplitude Edge configuration panel User Control.
    /// </summary>
    /// <remarks>This is the panel with is needed for configuring the amplitude edge being used for the default measurements on panel.</remarks>
    public partial class AmplitudeEdgeUserControl : BaseUserControl
    {
        /// <summary>
        /// The resolution of the center percent value
        /// </summary>
        private const double CenterPercentRes = 1;

        /// <summary>
        /// A property that holds a reference to the "Center of the measure percent value" beltara display
        /// </summary>
        protected MPKModel mpkModelCenterPercent;

        /// <summary>
        /// Get and Set the property for the configurations of "Center Of The Measure" Percent.
        /// </summary>
        private string PropertyCenterOfTheMeasure = "CenterInPercent";

        /// <summary>
        /// Get and Set the property for the configurations of "Method".
        /// </summary>
        private string PropertyMethod = "Method";

        /// <summary>
        /// Initializes a new instance of the <see cref="AmplitudeEdgeUserControl"/> class. 
        /// </summary>
        public AmplitudeEdgeUserControl()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AmplitudeEdgeUserControl class
        /// </summary>
        /// <param name="configutration">The configuration that holds all measurement configuration/settings</param>
        public AmplitudeEdgeUserControl(IConfiguration configutration)
            : base(configutration)
        {
            // The designer must create the controls first, since every following step touches
            // m_centerBeltaraDisplayPercent or m_methodDropDown.
            this.InitializeComponent();
            this.SetCenterPercentBeltaraDisplayState();
            // This attaches the change handler, so the initial value written here is not yet
            // reported through SetConfiguration.
            this.CenterPercentBeltaraDisplayInitialize();

            this.SetBeltaraDropDownState();
         }

        /// <summary>
        /// A method used to set all the percent BeltaraDisplay controls’ states.
        /// </summary>
        private void SetCenterPercentBeltaraDisplayState()
        {
            this.m_centerBeltaraDisplayPercent.Enabled = true;
            this.m_centerBeltaraDisplayPercent.Visible = true;

        }

        /// <summary>
        /// A method used to initialize the "Center of the measure percent value" BeltaraDisplay, 
        /// all the "Center of the measure percent value" beltara display associated variables, 
        /// all the "Center of the measure percent value" beltara display associated events. 
        /// RID No: A.PMP.UA.18
        /// </summary>
        private void CenterPercentBeltaraDisplayInitialize()
        {
            // The range is 1 to 100 percent in steps of 1, starting at 10 percent, which matches
            // the MinValue, MaxValue and text set in the designer.
            this.BeltaraDisplayInitalize(this.m_centerBeltaraDisplayPercent, CenterPercentRes, 100, CenterPercentRes, 10, "%");
            // The handler is added here rather than in the designer, so it is attached only when
            // the configuration constructor runs.
            this.m_centerBeltaraDisplayPercent.ChangeValue += HandleBeltaraDisplayChangeValue;
        }

        /// <summary>
        /// A method used to initalize a specific BeltaraDisplay of this panel, and related variables.
        /// </summary>
        /// <param name="beltaraDisplay">The specific BeltaraDisplay which is going to be initalized</param>
        /// <param name="min">The Min of the BeltaraDisplay</param>
        /// <param name="max">The Max of the BeltaraDisplay</param>
        /// <param name="res">The resolution of the BeltaraDisplay</param>
        /// <param name="value">The Value of the BeltaraDisplay</param>
        /// <param name="unit">The Unit of the BeltaraDisplay</param>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel myMPKModel = new MPKModel();
            // The model is stored in Tag because the change handler reads the current value back
            // from Tag rather than from the event argument.
            beltaraDisplay.Tag = (object)myMPKModel;
            myMPKModel.Min = min;
            myMPKModel.Max = max;
            myMPKModel.CoarseResolution = res;
            myMPKModel.Value = value;
            myMPKModel.Units = unit;
            // Fine resolution is turned on before Process so the first displayed string already
            // uses it.
            myMPKModel.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = myMPKModel.Process();
            // Min and max are formatted with units from the model, so the displayed limits always
            // match the values set just above.
            beltaraDisplay.MinValue = myMPKModel.ConstructMinMaxWithUnits(myMPKModel.Min);
            beltaraDisplay.MaxValue = myMPKModel.ConstructMinMaxWithUnits(myMPKModel.Max);
        }

        /// <summary>
        /// A method handles BeltaraDisplay change values.
        /// </summary>
        /// <param name="parent">The object triggers the event</param>
        /// <param name="objValue">The value to be set to the BeltaraDisplay</param>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            DebugTracer.WriteDebug("AmplitudeEdgeUserControl", "HandleBeltaraDisplayChangeValue", "beltaraDisplay value changed" + objValue);
            // Both the sender and the value must be present, and the value must be a non-empty
            // string, before anything is stored.
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisplayObj = (BeltaraDisplay)parent;
                // The event value is cast to string, so a non-string value throws here.
                string strValue = (string)objValue;

                // A display with no UIParamID is ignored, so a change is stored only when that
                // identifier is set.
                if (beltaraDisplayObj.UIParamID != null && beltaraDisplayObj.UIParamID.Length > 0 && strValue.Length > 0)
                {
                    MPKModel myMPKModel = beltaraDisplayObj.Tag as MPKModel;
                    // The stored value comes from the MPKModel in Tag, not from the event string;
                    // the model is expected to hold the new value already.
                    double newValue = myMPKModel.Value;

                    // Only the center display is mapped to a configuration property; any other
                    // display passes the checks but changes nothing.
                    if (beltaraDisplayObj == this.m_centerBeltaraDisplayPercent)
                    {
                        this.SetConfiguration(this.PropertyCenterOfTheMeasure, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// A method to handle on display mouse down message from BeltaraDisplay object.
        /// </summary>
        /// <param name="sender">An instance of BeltaraDisplay</param>
        /// <param name="e">An instance of MouseEventArgs</param>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string text = (sender as BeltaraDisplay).Text;
            this.SetBeltaraDisplay(text);
        }

        /// <summary>
        /// A method which is to set BeltaraDisplay related variables.
        /// </summary>
        /// <param name="text">The text of the BeltaraDisplay that was clicked</param>
        private void SetBeltaraDisplay(string text)
        {
            MPKController MPKControler = MPKController.GetInstance();
            int mpkChannelId = -1;
            int mpkItemId = -1;
            // A fresh display is the fallback when no text matches, so the controller is never
            // handed null.
            BeltaraDisplay curTD = new BeltaraDisplay();

            // The match is by Text, which the designer sets to a fixed key, and not by the
            // displayed value.
            if (this.m_centerBeltaraDisplayPercent.Text.Equals(text))
            {
                curTD = this.m_centerBeltaraDisplayPercent;
            }

            // Channel 0 and item 1 apply to every display, because the panel has only one.
            mpkChannelId = 0;
            mpkItemId = 1;

            {
                MPKControler.BuddyAvailable = true;
                MPKControler.KeyBoardNeeded = false;
                // The owner is assigned before the buddy parameter is set, so the controller is
                // bound to this display first.
                MPKControler.AssignOwner(curTD, mpkChannelId);


                curTD.BuddyParamID = "extAppMgr.MPKvalues";
                curTD.BuddyParamIndex = mpkItemId;
            }
        }

        #region Drop Down Event

        /// <summary>
        /// A method used to set all the BeltaraDropDown controls’ states.
        /// </summary>
        private void SetBeltaraDropDownState()
        {
            this.m_methodDropDown.Enabled = true;
            this.m_methodDropDown.Visible = true;
        }

        /// <summary>
        /// A method to handle change values from BeltaraDropDown.
        /// </summary>
        /// <param name="pobjParent">The object triggers the event</param>
        /// <param name="p_strValue">The value to be set to the BeltaraDropdown</param>
        protected virtual void HandleBeltaraDropDownChange(object pobjParent, string p_strValue)
        {
            DebugTracer.WriteDebug("AmplitudeEdgeUserControl", "m_MethodDropDown_ChangeString", " dropdown value changed value :" + p_strValue);

            // The dropdown string, "Mean" or "Mode", is stored as given, with no mapping to an
            // index.
            this.SetConfiguration(this.PropertyMethod, p_strValue);
        }

        #endregion

    }
}
