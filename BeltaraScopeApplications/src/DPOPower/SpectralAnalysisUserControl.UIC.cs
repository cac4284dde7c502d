/*
 * Builds the spectral analysis settings panel and keeps it in step with a measurement
 * configuration that is read and written through GetConfiguration and SetConfiguration. The
 * constructor lays out the controls, gives the start and stop frequency displays MPKModel objects
 * in their Tag, loads the stored values, and only then attaches the display change handlers. User
 * actions on check boxes, drop-downs, displays and the Update button write configuration keys,
 * while HandlePropertyChanged pushes changed keys back into the controls. User edits of start and
 * stop are checked so that start stays below stop, except for the one write that PoEFilterFlag
 * lets through while a filter band is applied. Turning the filter on locks the manual controls and
 * applies a fixed frequency band.
 */
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.Utils;
using System;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms;
using Beltara.Scope.Applications.DPOPower.OutputAnalysis;

using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Windows.Forms;
namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Panel class whose working state is split between its controls, the MPKModel objects in the
    /// two frequency displays' Tag, the PoEFilterFlag field and the configuration reached through
    /// the base class.
    /// </summary>
    public class SpectralAnalysisUserControl : BaseUserControl
    {
        #region Constants

        private const string Hertz = "Hz";
        private const string FrequencyUnit = "Hz";
        /// <summary>
        /// Lower limits and coarse step for the start and stop displays, in Hz: both floors are 0
        /// and the step is 0.01.
        /// </summary>
        private const double StartMin = 0.0d;
        private const double StartRes = 0.01;
        private const double StopMin = 0.0d;
        private const double StopRes = 0.01;
        /// <summary>
        /// Floor used instead of 0 while DC Block is on, so a start of exactly 0 is raised to 0.01
        /// Hz.
        /// </summary>
        private const double StartDCMin = 0.01;
        private const double StopDCMin = 0.01;
        /// <summary>
        /// Upper limits are instance fields, not constants, because they come from the scope
        /// bandwidth found at construction. SetBeltaraDisplayMaxValue later changes the models' Max
        /// but not these fields, and the DC Block handler reapplies these fields.
        /// </summary>
        private double StartMax = (double)UtilityClass.FindScopeBandwidth();
        private double StopMax = (double)UtilityClass.FindScopeBandwidth();
        /// <summary>
        /// Configuration keys for the two frequencies, shared by the readers, the writers and the
        /// HandlePropertyChanged dispatch.
        /// </summary>
        private const string strFreqStop = "FrequencyStop";
        private const string strFreqStart = "FrequencyStart";
        /// <summary>
        /// Names matched with Array.IndexOf against the stored WindowType, and the index found
        /// becomes the drop-down's SelectedIndex. Their order must therefore match the items given
        /// to m_windowTypeDropDown in InitializeComponent. A name that is not in the list gives -1.
        /// </summary>
        private string[] windowType = new string[]
                                      {
                                          "Rectangular",
                                          "Hamming",
                                          "Hanning",
                                          "Black-Harris",
                                          "Gaussian",
                                          "Flattop2",
                                          "Kaiser-Bessel",
                                          "BeltaraExp"
                                      };
        /// <summary>
        /// Set by filterChangeStartStopFreqForSelectedFilter and cleared at the end of every
        /// SetBeltaraDisplay(display, value) call, so it lets exactly one following write skip the
        /// start-below-stop check.
        /// </summary>
        private bool PoEFilterFlag = false; 
        #endregion

        #region Constructors

        public SpectralAnalysisUserControl(Beltara.Scope.Applications.Common.Interfaces.IConfiguration configuration)
            : base(configuration)
        {
            // Initialization code required to use this control.            
            this.InitializeComponent();

            // The order matters. The displays need their MPKModel tags before SetDefault writes
            // values into them, and the change handlers are attached last, so values written
            // during setup do not go back through SetBeltaraDisplay.
            this.FrequencyLabelState();

            // StartMax and StopMax already hold the scope bandwidth here, because field
            // initializers run before the constructor body.
            this.FrequencyStartBeltaraDisplayInitalize();
            this.FrequencyStopBeltaraDisplayInitalize();
            this.FrequencyStartBeltaraDisplayState();
            this.FrequencyStopBeltaraDisplayState();
            this.WindowTypeDropDownState();
            this.UpdateTypeDropDownState();
            this.RBWBeltaraDropDownState();
            // Sets Checked from IsRefSource, but SetDefault below overwrites Checked from the
            // stored AutoSetup value. Only the Enabled state from this step remains, unless a
            // stored filter setting disables the box again.
            this.AutoSetupCheckBoxState();
            // SetDefault does not read IsLog, so the box starts checked whatever is stored, until
            // an IsLog change arrives through HandlePropertyChanged.
            this.LogResultCheckBoxState();
            this.DCBlockCheckBox();
            this.SetDefault();
            this.SetStartStopFreqChangeHandler();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Copies the stored configuration into the controls, reading each key directly rather than
        /// going through the HandlePropertyChanged branches.
        /// </summary>
        private void SetDefault()
        {
            double freqStart = (double)GetConfiguration(strFreqStart);
            double freqStop = (double)GetConfiguration(strFreqStop);
            string windowtype = (string )GetConfiguration("WindowType");
            // IndexOf returns -1 when the stored name is not in windowType, and that -1 goes
            // straight into SelectedIndex.
            int index = Array.IndexOf(windowType, windowtype);
            this.m_windowTypeDropDown.SelectedIndex = (long)index;
            this.m_autoSetupCheckBox.Checked = (bool)GetConfiguration("AutoSetup");
            this.m_DCBlockCheckBox.Checked = (bool)GetConfiguration("DCBlock");

            // The items must be loaded before RBW is searched for, because the index found in
            // RBWValueList is used as the drop-down index. The two line up because UpdateItemOfRBW
            // keeps the list order.
            double[] RBWValueList = (double[])GetConfiguration("RBWValueList");
            UpdateItemOfRBW(RBWValueList);
            double RBW = Convert.ToDouble(GetConfiguration("RBW"));
            index = Array.IndexOf(RBWValueList, RBW);
            if (index >= 0 && index < RBWValueList.Length)
            {
                this.m_RBWDropDown.SelectedIndex = (long)index;
            }
            else
            {
                this.m_RBWDropDown.SelectedIndex = 0;
            }

            // Calls ShowFilterSelection rather than ChangeControlVisibilityOnFilterSelection, so
            // startup only locks the controls and does not replace the stored start and stop with
            // a filter band.
            this.m_FilterCheckBox.Checked = (bool)GetConfiguration("SpectralFilter");
            if (this.m_FilterCheckBox.Checked)
            {
                this.ShowFilterSelection(true);
            }
            // The stored filter type and math destination are matched by item text, and unknown
            // text falls back to the first item.
            object obj = GetConfiguration("SpectralFilterType");
            int itemIndex = FindItemInDropDown(this.m_poeFilterDropDown, obj.ToString());
            this.m_poeFilterDropDown.SelectedIndex = itemIndex > -1 ? itemIndex : 0;

            obj = GetConfiguration("MathDestination");
            itemIndex = FindItemInDropDown(this.m_Math_Dest_DropDown, obj.ToString());
            this.m_Math_Dest_DropDown.SelectedIndex = itemIndex > -1 ? itemIndex : 0;

            // Display text is set last, from the values read at the top, through the models built
            // by the initializers.
            this.SetBeltaraDisplayValue(this.m_startBeltaraDisplay, freqStart);
            this.SetBeltaraDisplayValue(this.m_stopBeltaraDisplay, freqStop);
        }

        private void FrequencyLabelState()
        {
            this.m_frequencyBeltaraLabel.Enabled = true;
            this.m_frequencyBeltaraLabel.Visible = true;
        }

        /// <summary>
        /// Start display range is 0 to the scope bandwidth with a 0.01 Hz step, seeded with the
        /// stored start.
        /// </summary>
        private void FrequencyStartBeltaraDisplayInitalize()
        {
            this.BeltaraDisplayInitalize(this.m_startBeltaraDisplay, 
                                     StartMin,
                                     this.StartMax,
                                     StartRes,
                                     (double)GetConfiguration(strFreqStart),
                                     FrequencyUnit);
        }

        private void FrequencyStopBeltaraDisplayInitalize()
        {
            this.BeltaraDisplayInitalize(this.m_stopBeltaraDisplay,
                                     StopMin,
                                     this.StopMax,
                                     StopRes,
                                     (double)GetConfiguration(strFreqStop),
                                     FrequencyUnit);
        }

        /// <summary>
        /// Hooked up only after SetDefault. From then on, value changes the displays report go
        /// through HandleBeltaraDisplayChangeValue and the ordering check.
        /// </summary>
        private void SetStartStopFreqChangeHandler()
        {
            this.m_startBeltaraDisplay.ChangeValue +=
                    new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_stopBeltaraDisplay.ChangeValue +=
                    new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
        }

        private void FrequencyStartBeltaraDisplayState()
        {
            m_startBeltaraDisplay.Enabled = true;
            m_startBeltaraDisplay.Visible = true;
        }

        private void FrequencyStopBeltaraDisplayState()
        {
            this.m_stopBeltaraDisplay.Enabled = true;
            this.m_stopBeltaraDisplay.Visible = true;
        }

        private void WindowTypeDropDownState()
        {
            this.m_windowTypeDropDown.Enabled = true;
            this.m_windowTypeDropDown.Visible = true;
        }

        private void UpdateTypeDropDownState()
        {
            this.m_updatePushButtom.Enabled = true;
            this.m_updatePushButtom.Visible = true;
        }

        private void RBWBeltaraDropDownState()
        {
            this.m_RBWDropDown.Enabled = true;
            this.m_RBWDropDown.Visible = true;
        }

        /// <summary>
        /// A reference source forces the box off and disabled; otherwise the box is enabled and
        /// checked. HandlePropertyChanged applies the same enable rule again when AutoSetup
        /// changes.
        /// </summary>
        private void AutoSetupCheckBoxState()
        {
            this.m_autoSetupCheckBox.Visible = true;
            if ((bool)GetConfiguration("IsRefSource"))
            {
                this.m_autoSetupCheckBox.Enabled = false;
                this.m_autoSetupCheckBox.Checked = false;
            }
            else
            {
                this.m_autoSetupCheckBox.Enabled = true;
                this.m_autoSetupCheckBox.Checked = true;                
            }
        }

        private void LogResultCheckBoxState()
        {
            this.m_LogResultsCheckBox.Enabled = true;
            this.m_LogResultsCheckBox.Visible = true;
            this.m_LogResultsCheckBox.Checked = true;
        }

        private void DCBlockCheckBox()
        {
            this.m_DCBlockCheckBox.Enabled = true;
            this.m_DCBlockCheckBox.Visible = true;
        }

        /// <summary>
        /// Builds a new MPKModel and stores it in Tag before filling it, so the display and every
        /// later caller that casts Tag share this one object. Process turns the model's value into
        /// the display string.
        /// </summary>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay,
                double min, double max, double res,          
                double value, string unit)
        {
            MPKModel mpk = new MPKModel();
            beltaraDisplay.Tag = mpk;

            mpk.Min = min;
            mpk.Max = max;
            mpk.CoarseResolution = res;
            mpk.Value = value;
            mpk.Units = unit;
            mpk.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = mpk.Process();

            // Set the BeltaraDisplay MinValue & MaxValue for KeyBoard input validation
            beltaraDisplay.MinValue = mpk.ConstructMinMaxWithUnits(mpk.Min);
            beltaraDisplay.MaxValue = mpk.ConstructMinMaxWithUnits(mpk.Max);
        }

        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double tekvalue)
        {
            // This assumes BeltaraDisplayInitalize has already put an MPKModel in the Tag. The
            // constructor calls the initializers before SetDefault.
            MPKModel mpk = beltaraDisplay.Tag as MPKModel;
            // Only the display text changes here and nothing is written to configuration, so this
            // is the path for values that arrive from configuration.
            beltaraDisplay.UICurrentStringValue = mpk.ProcessValue(tekvalue);            
        }

        /// <summary>
        /// Accepts or rejects a new start or stop before it reaches configuration. Start is stored
        /// only if it is below the stored stop, and stop only if it is above the stored start,
        /// unless PoEFilterFlag is set. On rejection, the display and its model go back to the
        /// stored value. Example: with start 100 Hz and stop 500 Hz stored, entering 600 Hz for
        /// start fails 600 &lt; 500, so the display shows 100 Hz again. Equal values are rejected
        /// too.
        /// </summary>
        private void SetBeltaraDisplay(BeltaraDisplay tekdisplay, double tekvalue)
        {
            if (tekdisplay == m_startBeltaraDisplay)
            {
                double stopvalue = (double)GetConfiguration(strFreqStop);
                if (tekvalue < stopvalue || PoEFilterFlag)
                {
                    SetConfiguration(strFreqStart, tekvalue);
                }
                else
                {
                    double startvalue = (double)GetConfiguration(strFreqStart);
                    MPKModel mpk = tekdisplay.Tag as MPKModel;
                    mpk.Value = startvalue;
                    m_startBeltaraDisplay.UICurrentStringValue = mpk.ProcessValue(startvalue);
                }
            }
            else if (tekdisplay == m_stopBeltaraDisplay)
            {
                double startvalue = (double)GetConfiguration(strFreqStart);
                if (tekvalue > startvalue || PoEFilterFlag)
                {
                    SetConfiguration(strFreqStop, tekvalue);
                }
                else
                {
                    double stopvalue = (double)GetConfiguration(strFreqStop);
                    MPKModel mpk = tekdisplay.Tag as MPKModel;
                    mpk.Value = stopvalue;
                    m_stopBeltaraDisplay.UICurrentStringValue = mpk.ProcessValue(stopvalue);
                }
            }
            // Cleared on every call, even for a display that matches neither branch, so the bypass
            // lasts for one call only.
            PoEFilterFlag = false;
        }

        /// <summary>
        /// Applies a new upper limit to both models and their keyboard limits, then clamps any
        /// model value above it and stores the clamped value. Example: a new max of 1e6 with stop
        /// at 2e6 sets the stop model and configuration to 1e6, and a start of 5e5 is left alone.
        /// </summary>
        private void SetBeltaraDisplayMaxValue(double maxvalue)
        {
            MPKModel startMpk = m_startBeltaraDisplay.Tag as MPKModel;
            MPKModel stopMpk = m_stopBeltaraDisplay.Tag as MPKModel;
            startMpk.Max = maxvalue;
            stopMpk.Max = maxvalue;
            m_startBeltaraDisplay.MaxValue = startMpk.ConstructMinMaxWithUnits(startMpk.Max);
            m_stopBeltaraDisplay.MaxValue = stopMpk.ConstructMinMaxWithUnits(stopMpk.Max);

            if (startMpk.Value > maxvalue)
            {
                startMpk.Value = maxvalue;
                SetConfiguration(strFreqStart, maxvalue);
            }
            if (stopMpk.Value > maxvalue)
            {
                stopMpk.Value = maxvalue;
                SetConfiguration(strFreqStop, maxvalue);
            }
        }

        /// <summary>
        /// Ignores a null sender or value, a display with no UIParamID, and empty text. The number
        /// passed on is taken from the MPKModel in Tag, not parsed from the string.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (null != parent && null != objValue)
            {
                BeltaraDisplay beltaraDisplay = (BeltaraDisplay)parent;
                string strValue = (string)objValue;
                if (beltaraDisplay.UIParamID != null && beltaraDisplay.UIParamID.Length > 0 && strValue.Length > 0)
                {
                    double dValue = ((MPKModel)beltaraDisplay.Tag).Value;
                    SetBeltaraDisplay(beltaraDisplay, dValue);
                }
            }
        }

        private void m_AutoSetupCheckBox_Click(Object sender,
                                                        EventArgs e)
        {
            //Get the Autosetup data from the current checkbox state
            // & set the calculated configuration parameter
            bool auto = (sender as CheckBox).Checked;
            SetConfiguration("AutoSetup", auto);
        }

        /// <summary>
        /// Same as BeltaraDisplayInitalize, but it reuses the existing MPKModel in Tag, so
        /// references already held to the model stay valid.
        /// </summary>
        private void BeltaraDisplayReSetValues(BeltaraDisplay beltaraDisplay,
                double min, double max, double res,
                double value, string unit)
        {
            MPKModel mpk = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.Tag = mpk;

            mpk.Min = min;
            mpk.Max = max;
            mpk.CoarseResolution = res;
            mpk.Value = value;
            mpk.Units = unit;
            mpk.IsFineResolution = true;

            beltaraDisplay.UICurrentStringValue = mpk.Process();

            // Set the BeltaraDisplay MinValue & MaxValue for KeyBoard input validation
            beltaraDisplay.MinValue = mpk.ConstructMinMaxWithUnits(mpk.Min);
            beltaraDisplay.MaxValue = mpk.ConstructMinMaxWithUnits(mpk.Max);
        }

        /// <summary>
        /// Stores DCBlock, then resets the lower limit of both displays. With DC Block on, both
        /// floors become 0.01 Hz and a start of exactly 0 is shown as 0.01. With it off, both
        /// floors return to 0. If the filter is on and the first filter type is selected, start
        /// goes back to 0, which is the band filterChangeStartStopFreqForSelectedFilter uses for
        /// that type without DC Block. The adjusted start reaches only the display model here, not
        /// the strFreqStart key. Stop keeps its stored value in both cases.
        /// </summary>
        private void m_DCBlockCheckBox_Click(Object sender,
                                                EventArgs e)
        {
            bool dcBlock = (sender as CheckBox).Checked;
            SetConfiguration("DCBlock", dcBlock);

            double startValue = (double)GetConfiguration(strFreqStart);
            double stopValue = (double)GetConfiguration(strFreqStop);

            if (dcBlock)
            {
                if (startValue == 0)
                {
                    startValue = StartDCMin;
                }

                BeltaraDisplayReSetValues(this.m_stopBeltaraDisplay,
                                 StartDCMin,
                                 this.StopMax,
                                 StopRes,
                                 stopValue,
                                 FrequencyUnit);

                BeltaraDisplayReSetValues(this.m_startBeltaraDisplay,
                                 StartDCMin,
                                 this.StartMax,
                                 StartRes,
                                 startValue,
                                 FrequencyUnit);

            }
            else
            {
                BeltaraDisplayReSetValues(this.m_stopBeltaraDisplay,
                                 StopMin,
                                 this.StopMax,
                                 StopRes,
                                 stopValue,
                                 FrequencyUnit);

                if (((bool)GetConfiguration("SpectralFilter") == true) && (m_poeFilterDropDown.SelectedIndex == 0))
                {
                    startValue = StartMin;
                }

                BeltaraDisplayReSetValues(this.m_startBeltaraDisplay,
                                 StartMin,
                                 this.StartMax,
                                 StartRes,
                                 startValue,
                                 FrequencyUnit);

            }
        }

        private void m_LogResultsCheckBox_Click(Object sender,
                                                EventArgs e)
        {
            bool IsLog = (sender as CheckBox).Checked;
            SetConfiguration("IsLog", IsLog);
        }

        /// <summary>
        /// Updates the controls before storing SpectralFilter. Turning the filter on first writes
        /// the first filter band's start and stop through SetBeltaraDisplay.
        /// </summary>
        private void m_FilterCheckBox_Click(Object sender, EventArgs e)
        {
            bool checkBoxState = (sender as CheckBox).Checked;
            this.ChangeControlVisibilityOnFilterSelection(checkBoxState);
            SetConfiguration("SpectralFilter", checkBoxState);         
        }

        /// <summary>
        /// On selection, applies the band for filter index 0 whatever m_poeFilterDropDown shows.
        /// Turning the filter off restores the control states but leaves start and stop where the
        /// filter put them.
        /// </summary>
        private void ChangeControlVisibilityOnFilterSelection(bool selection)
        {
            if (selection)
            {
                this.filterChangeStartStopFreqForSelectedFilter(0);
            }
            this.ShowFilterSelection(selection);
        }

        /// <summary>
        /// Shows the filter's own controls while the filter is on, and locks the manual spectral
        /// controls.
        /// </summary>
        private void ShowFilterSelection(bool selection)
        {
            if (selection)
            {
                // The asterisk in the caption points to the note label shown below, whose text
                // starts with an asterisk.
                m_FilterCheckBox.Text = "Filter *";
            }
            else
            {
                m_FilterCheckBox.Text = "Filter";
            }

            this.filterNoteBeltaraLabel.Visible = selection;
            this.m_Math_Dest_DropDown.Visible = selection;
            this.m_poeFilterDropDown.Visible = selection;
            this.beltaraLine8.Visible = selection;

            this.m_RBWDropDown.Enabled = !selection;
            this.m_updatePushButtom.Enabled = !selection;
            this.m_autoSetupCheckBox.Enabled = !selection;
            this.m_windowTypeDropDown.Enabled = !selection;
            this.m_startBeltaraDisplay.Enabled = !selection;
            this.m_stopBeltaraDisplay.Enabled = !selection;
        }

        

        /// <summary>
        /// The drop-down handlers store a value only when a parent is passed. The window type is
        /// stored as its item text, which HandlePropertyChanged looks up in windowType.
        /// </summary>
        private void m_WindowTypeDropDown_ChangeString(object objParent, string stringValue)
        {
            if (null != objParent)
            {
                SetConfiguration("WindowType", stringValue);
            }
        }

        /// <summary>
        /// Recomputes the RBW choices from the stored start, stop and window type, using the object
        /// returned by SpectralResolutionBandwidth.GetRBW. An empty result raises notifier 1805,
        /// but the empty list is still stored. This handler does not touch m_RBWDropDown; its items
        /// are rebuilt in the RBWValueList branch of HandlePropertyChanged.
        /// </summary>
        private void m_UpdateButton_Click(Object sender,
                                               EventArgs e)
        {
            
            string windowtype = (string)GetConfiguration("WindowType");
            double start = (double)GetConfiguration(strFreqStart);
            double stop = (double)GetConfiguration(strFreqStop);
            SpectralResolutionBandwidth srb = SpectralResolutionBandwidth.GetRBW();
            bool flagForDefValue = false;
            double[] frequencylist = srb.ComputeRBW(start, stop, windowtype, out flagForDefValue);            
            if (frequencylist.Length == 0)
            {
                ScopeUtility.Notifier(1805);
            }
            SetConfiguration("RBWValueList", frequencylist);
        }

        /// <summary>
        /// The item text was produced by double.ToString in UpdateItemOfRBW, and double.Parse reads
        /// it back under the same current culture.
        /// </summary>
        private void m_RBWDropDown_ChangeString(object objParent, string stringValue)
        {
            if (null != objParent)
            {
                double rbw = double.Parse(stringValue);
                SetConfiguration("RBW", rbw);                
            }
        }

        private void m_poeFilterDropDown_ChangeString(object objParent, string stringValue)
        {
            if (objParent != null)
            {
                SetConfiguration("SpectralFilterType", stringValue);              
            }
        }

        /// <summary>
        /// Unlike the other drop-down handlers, it is protected virtual and checks the sender's
        /// type rather than testing it for null.
        /// </summary>
        protected virtual void HandleMathDestDropDownChange(object pobjParent, string p_strValue)
        {
            BeltaraDropDown pobjBeltaraDropDown = pobjParent as BeltaraDropDown;
            if (pobjBeltaraDropDown != null)
            {
                SetConfiguration("MathDestination", p_strValue);
            }
        }

        //Hadling m_startBeltaraDisplay and m_stopBeltaraDisplay OnDisplayMousedown 
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string text = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(text);
        }

        /// <summary>
        /// Chooses the display whose Text matches the one clicked and hands it to the shared
        /// MPKController as owner. If neither matches, the new BeltaraDisplay created here is used.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController mpk = MPKController.GetInstance();
            const int MPKHandlingType = 0;
            int MPKSolutionOption = -1;
            int MPKIndex = -1;
            BeltaraDisplay pobjMPKControl = new BeltaraDisplay();
            if (m_startBeltaraDisplay.Text.Equals(text))
            {
                pobjMPKControl = m_startBeltaraDisplay;
            }
            if (m_stopBeltaraDisplay.Text.Equals(text))
            {
                pobjMPKControl = m_stopBeltaraDisplay;
            }
            MPKSolutionOption = (int)MPKHandlingType;
            MPKIndex = 1;
            mpk.BuddyAvailable = true;
            mpk.KeyBoardNeeded = false;              
            mpk.AssignOwner(pobjMPKControl, MPKSolutionOption);
            pobjMPKControl.BuddyParamID = "extAppMgr.MPKvalues";
            pobjMPKControl.BuddyParamIndex = MPKIndex;
        }

        /// <summary>
        /// Sets RBW to 0.0 and the list to the single entry 0.0, the same single item the RBW
        /// drop-down is given in InitializeComponent. The list depends on the window type through
        /// ComputeRBW.
        /// </summary>
        private void SetRBWToDefault()
        {
            SetConfiguration("RBW", 0.0);          
            SetConfiguration("RBWValueList", new double[1] {0.0});
        }

         /// <summary>
         /// Converts each value to its current-culture string in list order, so item i stands for
         /// frequencyList[i]. An empty list gives an empty drop-down.
         /// </summary>
         private void UpdateItemOfRBW(double[] frequencyList)
        {
            String[] item = new String[frequencyList.Length];
            int i=0;
            double frequency;
            foreach (double freq in frequencyList)
            {
                frequency = (double)freq;
                item[i++] = frequency.ToString();
            }
            m_RBWDropDown.Items = item;
        }
        
        #region Filter & UI additions

         /// <summary>
         /// Selects the stored filter type by text, falling back to the first item. When the filter
         /// is on, it also applies that type's band to start and stop.
         /// </summary>
         protected void SetFilterPropertyToTheDropDown(string configParam, BeltaraDropDown p_dropDown)
         {
             object obj = GetConfiguration(configParam);
             int itemIndex = FindItemInDropDown(p_dropDown, obj.ToString());
             p_dropDown.SelectedIndex = itemIndex > -1 ? itemIndex : 0;
             if((bool)GetConfiguration("SpectralFilter") == true)
             {
                 filterChangeStartStopFreqForSelectedFilter(p_dropDown.SelectedIndex);
             }
         }

         protected void SetPropertyToTheMathDropDown(string configParam, BeltaraDropDown p_dropDown)
         {
             object obj = GetConfiguration(configParam);
             int itemIndex = FindItemInDropDown(p_dropDown, obj.ToString());
             p_dropDown.SelectedIndex = itemIndex > -1 ? itemIndex : 0;
         }


         /// <summary>
         /// Maps the filter index to a fixed band in Hz and writes stop, then start, through
         /// SetBeltaraDisplay with PoEFilterFlag set. The first call clears the flag, so only the
         /// stop write skips the ordering check, and start is then checked against the stop the
         /// configuration reports. Writing stop first lets any move succeed, because each new start
         /// is below its new stop. Example: going from 500..150000 to 150000..500000, stop 500000
         /// is stored before start 150000 is compared with it. An index outside 0..3 leaves both
         /// values at 0, so start then fails 0 &lt; 0 and keeps its stored value.
         /// </summary>
         private void filterChangeStartStopFreqForSelectedFilter(long index)
         {
             double startValue = 0;
             double stopValue = 0;
             PoEFilterFlag = true; 
            switch (index)
                {
                    //PoE 500Hz filter
                    case 0:
                        // With DC Block on, the lowest band starts at the 0.01 Hz DC floor instead
                        // of 0, which keeps start within the display's raised minimum.
                        startValue = (bool)GetConfiguration("DCBlock") == true ?
                                            StartDCMin : StartMin;
                        stopValue = 500.0;
                        break;
                    //PoE 500Hz-150KHz filter
                    case 1:
                        startValue = 500.0;
                        stopValue = 150000.0;
                        break;
                    //PoE 150KHz-500KHz filter
                    case 2:
                        startValue = 150000.0;
                        stopValue = 500000.0;
                        break;
                    //PoE 500KHz-1MHz filter
                    case 3:
                        startValue = 500000.0;
                        stopValue = 1000000.0;
                        break;
                    default:
                        break;
                }
                this.SetBeltaraDisplay(this.m_stopBeltaraDisplay, stopValue);
                this.SetBeltaraDisplay(this.m_startBeltaraDisplay, startValue);
         }

         /// <summary>
         /// Linear search for an exact, case-sensitive match of the item text. Returns the first
         /// matching index, or -1 when nothing matches, including for an empty item list.
         /// </summary>
         protected int FindItemInDropDown(BeltaraDropDown p_dropDown, string p_findItem)
         {
             string[] items = p_dropDown.Items;
             int index = -1;
             for (int l = 0; l <= items.Length - 1; l++)
             {
                 if (items[l].Equals(p_findItem))
                 {
                     index = l;
                     break; 
                 }
             }
             return index;
         }

         #endregion

        #endregion

        #region protected methods

        /// <summary>
        /// Dispatches on the changed property name, reads the new value from
        /// mMeasurementConfiguration and updates the matching controls. Several branches also write
        /// back: WindowType resets RBW, FrequencyMax can clamp start and stop, and SpectralFilter
        /// and SpectralFilterType can apply a filter band.
        /// </summary>
        protected override void
        HandlePropertyChanged(Object sender,
                          System.ComponentModel.PropertyChangedEventArgs e)
        {
            String strPropertyName = e.PropertyName;
            Object objValue = mMeasurementConfiguration.GetProperty(strPropertyName);
            if(strPropertyName == "FrequencyMax")
            {
                this.SetBeltaraDisplayMaxValue((double)objValue);
            }
            else if(strPropertyName == strFreqStart)
            {
                double start = (double)objValue;
                this.SetBeltaraDisplayValue(this.m_startBeltaraDisplay, start);
            }
            else if(strPropertyName == strFreqStop)
            {
                double stop = (double)objValue;
                this.SetBeltaraDisplayValue(this.m_stopBeltaraDisplay, stop);
            }
            else if(strPropertyName == "WindowType")
            {
                // A new window type invalidates the computed RBW choices, so both RBW keys are
                // reset.
                int index = Array.IndexOf(windowType, objValue.ToString());
                this.m_windowTypeDropDown.SelectedIndex = (long)index;
                this.SetRBWToDefault();
            }
            else if(strPropertyName == "RBW")
            {
                // The RBW is parsed from its string form and matched exactly against the current
                // list. A value not in the list gives -1 as the selection.
                double[] ListOfRBW = (double[])GetConfiguration("RBWValueList");
                double actualRBW = Double.Parse(objValue.ToString());
                int index = Array.IndexOf(ListOfRBW, actualRBW);
                this.m_RBWDropDown.SelectedIndex = (long)index;
            }
            else if(strPropertyName == "AutoSetup")
            {
                // Applies the reference-source rule to Enabled again, then lets the stored
                // AutoSetup decide whether Update and the RBW choice are usable: both are enabled
                // only while auto setup is checked.
                if((bool)GetConfiguration("IsRefSource"))
                {
                    this.m_autoSetupCheckBox.Enabled = false;
                }
                else
                {
                    this.m_autoSetupCheckBox.Enabled = true;
                }
                bool autoSetupState = Convert.ToBoolean(GetConfiguration("AutoSetup"));
                this.m_autoSetupCheckBox.Checked = autoSetupState;
                if (this.m_autoSetupCheckBox.Checked == true)
                {
                    this.m_updatePushButtom.Enabled = true;
                    this.m_RBWDropDown.Enabled = true;
                }
                else
                {
                    this.m_updatePushButtom.Enabled = false;
                    this.m_RBWDropDown.Enabled = false;
                }     
            }
            else if(strPropertyName == "DCBlock")
            {
                this.m_DCBlockCheckBox.Checked = Convert.ToBoolean(objValue);
            }
            else if(strPropertyName == "IsLog")
            {
                this.m_LogResultsCheckBox.Checked = Convert.ToBoolean(objValue);
            }
            else if(strPropertyName == "RBWValueList")
            {
               // A new list replaces every item and selects the first one, so the previous RBW
               // selection is not kept.
               double[] RBW = (double[])objValue;
               this.UpdateItemOfRBW(RBW);
               this.m_RBWDropDown.SelectedIndex = 0;
            }
            else if (strPropertyName == "SpectralFilter")
            {
                // Sets the box and the control states. When the filter turns on, this also applies
                // the first filter band.
                this.m_FilterCheckBox.Checked = Convert.ToBoolean(objValue);
                this.ChangeControlVisibilityOnFilterSelection(this.m_FilterCheckBox.Checked);
                return;
            }
            else if (strPropertyName == "SpectralFilterType")
            {
                this.SetFilterPropertyToTheDropDown("SpectralFilterType", this.m_poeFilterDropDown);
                return;
            }
            else if (strPropertyName == "MathDestination")
            {
                string st = (string)GetConfiguration("MathDestination");
                this.SetPropertyToTheMathDropDown("MathDestination", this.m_Math_Dest_DropDown);
                return;
            }
          
        }   
        #endregion

        #region Generated Controls

        /// <summary>
        /// components is checked for null because InitializeComponent never creates it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_frequencyBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_startBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.m_stopBeltaraDisplay = new Zalrotor.Scope.UI.CommonControls.BeltaraDisplay();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine4 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine5 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine6 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine7 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine8 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_windowTypeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_poeFilterDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_updatePushButtom = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.m_optionsBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_DCBlockCheckBox = new System.Windows.Forms.CheckBox();
            this.m_autoSetupCheckBox = new System.Windows.Forms.CheckBox();
            this.m_LogResultsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_FilterCheckBox = new System.Windows.Forms.CheckBox();
            this.m_RBWDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.m_Math_Dest_DropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
			this.filterNoteBeltaraLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_frequencyBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_startBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.m_stopBeltaraDisplay);
            this.mMainPanel.Controls.Add(this.beltaraLine3);
            this.mMainPanel.Controls.Add(this.beltaraLine1);
            this.mMainPanel.Controls.Add(this.beltaraLine2);
            this.mMainPanel.Controls.Add(this.beltaraLine4);
            this.mMainPanel.Controls.Add(this.beltaraLine5);
            this.mMainPanel.Controls.Add(this.beltaraLine6);
            this.mMainPanel.Controls.Add(this.beltaraLine7);
            this.mMainPanel.Controls.Add(this.beltaraLine8);
            this.mMainPanel.Controls.Add(this.m_windowTypeDropDown);
            this.mMainPanel.Controls.Add(this.m_poeFilterDropDown);
            this.mMainPanel.Controls.Add(this.m_updatePushButtom);
            this.mMainPanel.Controls.Add(this.m_optionsBeltaraLabel);
            this.mMainPanel.Controls.Add(this.m_autoSetupCheckBox);
            this.mMainPanel.Controls.Add(this.m_DCBlockCheckBox);
            this.mMainPanel.Controls.Add(this.m_LogResultsCheckBox);
            this.mMainPanel.Controls.Add(this.m_FilterCheckBox);
            this.mMainPanel.Controls.Add(this.m_RBWDropDown);
            this.mMainPanel.Controls.Add(this.m_Math_Dest_DropDown);
            this.mMainPanel.Controls.Add(this.filterNoteBeltaraLabel);
            // 
            // m_frequencyBeltaraLabel
            // 
            this.m_frequencyBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_frequencyBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_frequencyBeltaraLabel.Location = new System.Drawing.Point(17, 14);
            this.m_frequencyBeltaraLabel.Name = "m_frequencyBeltaraLabel";
            this.m_frequencyBeltaraLabel.Size = new System.Drawing.Size(110, 14);
            this.m_frequencyBeltaraLabel.TabIndex = 49;
            this.m_frequencyBeltaraLabel.Text = "Plot Frequency";
            // 
            // m_startBeltaraDisplay
            // 
            this.m_startBeltaraDisplay.AppControl = true;
            this.m_startBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_startBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_startBeltaraDisplay.Caption = "Start";
            this.m_startBeltaraDisplay.CaptionSource = ((Zalrotor.Scope.UI.CommonControls.CaptionSourceOption)( ( Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized | Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ContainerGenerated ) ) );
            this.m_startBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_startBeltaraDisplay.IncDecButtonEnable = false;
            this.m_startBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_startBeltaraDisplay.Location = new System.Drawing.Point(3, 32);
            this.m_startBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType._MPK;
            this.m_startBeltaraDisplay.Name = "m_startBeltaraDisplay";
            this.m_startBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_startBeltaraDisplay.TabIndex = 46;
            this.m_startBeltaraDisplay.Text = "PWR:Config:SpectralAnalysis:Frequency:Start:BeltaraDisplay";
            this.m_startBeltaraDisplay.UIParamIndex = 0;
            this.m_startBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_stopBeltaraDisplay
            // 
            this.m_stopBeltaraDisplay.AppControl = true;
            this.m_stopBeltaraDisplay.BackColor = System.Drawing.Color.Transparent;
            this.m_stopBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_stopBeltaraDisplay.Caption = "Stop";
            this.m_stopBeltaraDisplay.CaptionSource = ((Zalrotor.Scope.UI.CommonControls.CaptionSourceOption)( ( Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized | Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.ContainerGenerated ) ) );
            this.m_stopBeltaraDisplay.Font = new System.Drawing.Font("Arial Narrow", 8.25F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_stopBeltaraDisplay.IncDecButtonEnable = false;
            this.m_stopBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_stopBeltaraDisplay.Location = new System.Drawing.Point(3, 76);
            this.m_stopBeltaraDisplay.MPKConnection = Zalrotor.Scope.UI.CommonControls.MPKConnectionType._MPK2;
            this.m_stopBeltaraDisplay.Name = "m_stopBeltaraDisplay";
            this.m_stopBeltaraDisplay.Size = new System.Drawing.Size(120, 40);
            this.m_stopBeltaraDisplay.TabIndex = 47;
            this.m_stopBeltaraDisplay.Text = "PWR:Config:SpectralAnalysis:Frequency:Stop:BeltaraDisplay";
            this.m_stopBeltaraDisplay.UIParamIndex = 0;
            this.m_stopBeltaraDisplay.OnDisplayMouseDown += new Zalrotor.Scope.UI.CommonControls.OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_optionsBeltaraLabel
            // 
            this.m_optionsBeltaraLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_optionsBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_optionsBeltaraLabel.Location = new System.Drawing.Point(381, 14);
            this.m_optionsBeltaraLabel.Name = "m_optionsBeltaraLabel";
            this.m_optionsBeltaraLabel.Size = new System.Drawing.Size(56, 16);
            this.m_optionsBeltaraLabel.TabIndex = 43;
            this.m_optionsBeltaraLabel.Text = "Options";
            // 
            // m_autoSetupCheckBox
            // 
            this.m_autoSetupCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_autoSetupCheckBox.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_autoSetupCheckBox.Location = new System.Drawing.Point(361, 40);
            this.m_autoSetupCheckBox.Name = "m_autoSetupCheckBox";
            this.m_autoSetupCheckBox.Size = new System.Drawing.Size(96, 24);
            this.m_autoSetupCheckBox.TabIndex = 62;
            this.m_autoSetupCheckBox.Text = "Auto Setup";
            this.m_autoSetupCheckBox.Click += new System.EventHandler(this.m_AutoSetupCheckBox_Click);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine1.Location = new System.Drawing.Point(124, 60);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(16, 2);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 60;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine2.Location = new System.Drawing.Point(124, 103);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(16, 2);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 59;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine3.Location = new System.Drawing.Point(138, 42);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(2, 81);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 58;
            // 
            // beltaraLine4
            // 
            this.beltaraLine4.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine4.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine4.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine4.Location = new System.Drawing.Point(138, 42);
            this.beltaraLine4.Name = "beltaraLine4";
            this.beltaraLine4.Size = new System.Drawing.Size(18, 2);
            this.beltaraLine4.SQEName = "";
            this.beltaraLine4.TabIndex = 52;
            // 
            // beltaraLine5
            // 
            this.beltaraLine5.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine5.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine5.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine5.Location = new System.Drawing.Point(138, 122);
            this.beltaraLine5.Name = "beltaraLine5";
            this.beltaraLine5.Size = new System.Drawing.Size(18, 2);
            this.beltaraLine5.SQEName = "";
            this.beltaraLine5.TabIndex = 61;
            // 
            // m_windowTypeDropDown
            // 
            this.m_windowTypeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_windowTypeDropDown.Caption = "Window Type";
            this.m_windowTypeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_windowTypeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Regular ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            m_windowTypeDropDown.Items = new string[] {
            "Rectangular",
            "Hamming",
            "Hanning",
            "Black-Harris",
            "Gaussian",
            "Flattop2",
            "Kaiser-Bessel",
            "BeltaraExp"};
            this.m_windowTypeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_windowTypeDropDown.Location = new System.Drawing.Point(156, 10);
            this.m_windowTypeDropDown.Name = "m_windowTypeDropDown";
            this.m_windowTypeDropDown.SelectedIndex = 0L;
            this.m_windowTypeDropDown.Size = new System.Drawing.Size(112, 44);
            this.m_windowTypeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Large;
            this.m_windowTypeDropDown.TabIndex = 50;
            this.m_windowTypeDropDown.Text = "PWR:Config:SpectralAnalysis:WindowType:DropDown";
            this.m_windowTypeDropDown.UICurrentEnum = 0L;
            this.m_windowTypeDropDown.UICurrentEnumIndex = 0L;
            this.m_windowTypeDropDown.UICurrentNumericValue = 0;
            this.m_windowTypeDropDown.UICurrentStringValue = "";
            this.m_windowTypeDropDown.UIParamID = null;
            this.m_windowTypeDropDown.UIParamIndex = -1;
            this.m_windowTypeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_WindowTypeDropDown_ChangeString);
            // 
            // m_updatePushButtom
            // 
            this.m_updatePushButtom.BackColor = System.Drawing.Color.Transparent;
            this.m_updatePushButtom.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.MomentaryOn;
            this.m_updatePushButtom.ButtonText = "Update";
            this.m_updatePushButtom.Caption = "";
            this.m_updatePushButtom.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_updatePushButtom.Location = new System.Drawing.Point(157, 102);
            this.m_updatePushButtom.Name = "m_updatePushButtom";
            this.m_updatePushButtom.Size = new System.Drawing.Size(55, 32);
            this.m_updatePushButtom.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Normal;
            this.m_updatePushButtom.TabIndex = 55;
            this.m_updatePushButtom.Text = "PWR:Config:SpectralAnalysis:Update:Button";
            this.m_updatePushButtom.UICurrentStringValue = null;
            this.m_updatePushButtom.UIParamID = null;
            this.m_updatePushButtom.UIParamIndex = 0;
            this.m_updatePushButtom.VectorImageSource = null;
            this.m_updatePushButtom.Click += new System.EventHandler(this.m_UpdateButton_Click);
            // 
            // beltaraLine6
            // 
            this.beltaraLine6.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine6.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine6.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine6.Location = new System.Drawing.Point(212, 122);
            this.beltaraLine6.Name = "beltaraLine6";
            this.beltaraLine6.Size = new System.Drawing.Size(20, 2);
            this.beltaraLine6.SQEName = "";
            this.beltaraLine6.TabIndex = 61;
            // 
            // m_RBWDropDown
            // 
            this.m_RBWDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_RBWDropDown.Caption = "Res BW (Hz)";
            this.m_RBWDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_RBWDropDown.Font = new System.Drawing.Font("Arial", 9.75F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Regular ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            m_RBWDropDown.Items = new string[] {
            "0.0"};
            this.m_RBWDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_RBWDropDown.Location = new System.Drawing.Point(234, 89);
            this.m_RBWDropDown.Name = "m_RBWDropDown";
            this.m_RBWDropDown.SelectedIndex = 0L;
            this.m_RBWDropDown.Size = new System.Drawing.Size(112, 44);
            this.m_RBWDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Large;
            this.m_RBWDropDown.TabIndex = 57;
            this.m_RBWDropDown.Text = "PWR:Config:SpectralAnalysis:RBW:DropDown";
            this.m_RBWDropDown.UICurrentEnum = 0L;
            this.m_RBWDropDown.UICurrentEnumIndex = 0L;
            this.m_RBWDropDown.UICurrentNumericValue = 0;
            this.m_RBWDropDown.UICurrentStringValue = "";
            this.m_RBWDropDown.UIParamID = null;
            this.m_RBWDropDown.UIParamIndex = -1;
            this.m_RBWDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_RBWDropDown_ChangeString);
            // 
            // m_DCBlockCheckBox
            // 
            this.m_DCBlockCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_DCBlockCheckBox.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_DCBlockCheckBox.Location = new System.Drawing.Point(361, 69);
            this.m_DCBlockCheckBox.Name = "m_DCBlockCheckBox";
            this.m_DCBlockCheckBox.Size = new System.Drawing.Size(96, 24);
            this.m_DCBlockCheckBox.TabIndex = 63;
            this.m_DCBlockCheckBox.Text = "DC Block";
            this.m_DCBlockCheckBox.Click += new System.EventHandler(this.m_DCBlockCheckBox_Click);
            // 
            // m_LogResultsCheckBox
            // 
            this.m_LogResultsCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_LogResultsCheckBox.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_LogResultsCheckBox.Location = new System.Drawing.Point(361, 94);
            this.m_LogResultsCheckBox.Name = "m_LogResultsCheckBox";
            this.m_LogResultsCheckBox.Size = new System.Drawing.Size(124, 34);
            this.m_LogResultsCheckBox.TabIndex = 64;
            this.m_LogResultsCheckBox.Text = "Log Results";
            this.m_LogResultsCheckBox.Click += new System.EventHandler(this.m_LogResultsCheckBox_Click);
            // 
            // beltaraLine7
            // 
            this.beltaraLine7.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ));
            this.beltaraLine7.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine7.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine7.Location = new System.Drawing.Point(14, 137);
            this.beltaraLine7.Name = "beltaraLine7";
            this.beltaraLine7.Size = new System.Drawing.Size(440, 2);
            this.beltaraLine7.TabIndex = 21;
            // 
            // m_FilterCheckBox
            // 
            this.m_FilterCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_FilterCheckBox.Font = new System.Drawing.Font("Arial", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold ) ) ) );
            this.m_FilterCheckBox.Location = new System.Drawing.Point(20, 140);
            this.m_FilterCheckBox.Name = "m_FilterCheckBox";
            this.m_FilterCheckBox.Size = new System.Drawing.Size(75, 22);
            this.m_FilterCheckBox.TabIndex = 64;
            this.m_FilterCheckBox.Text = "Filter";
            this.m_FilterCheckBox.Click += new System.EventHandler(this.m_FilterCheckBox_Click);
            // 
            // m_poeFilterDropDown
            // 
            this.m_poeFilterDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_poeFilterDropDown.Caption = "Type";
            this.m_poeFilterDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_poeFilterDropDown.Font = new System.Drawing.Font("Arial", 9.75F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Regular ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            m_poeFilterDropDown.Items = new string[] {
            "PoE 500Hz",
            "PoE 500Hz-150KHz",
            "PoE 150KHz-500KHz",
            "PoE 500KHz-1MHz"};
            this.m_poeFilterDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_poeFilterDropDown.Location = new System.Drawing.Point(20, 162);
            this.m_poeFilterDropDown.Name = "m_poeFilterDropDown";
            this.m_poeFilterDropDown.SelectedIndex = 0L;
            this.m_poeFilterDropDown.Size = new System.Drawing.Size(167,37);
            this.m_poeFilterDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Large;
            this.m_poeFilterDropDown.TabIndex = 50;
            this.m_poeFilterDropDown.Text = "PWR:Config:SpectralAnalysis:PoeFilter:DropDown";
            this.m_poeFilterDropDown.UICurrentEnum = 0L;
            this.m_poeFilterDropDown.UICurrentEnumIndex = 0L;
            this.m_poeFilterDropDown.UICurrentNumericValue = 0;
            this.m_poeFilterDropDown.UICurrentStringValue = "";
            this.m_poeFilterDropDown.UIParamID = null;
            this.m_poeFilterDropDown.UIParamIndex = -1;
            this.m_poeFilterDropDown.Visible = false;
            this.m_poeFilterDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.m_poeFilterDropDown_ChangeString);
            // 
            // beltaraLine8
            // 
            this.beltaraLine8.LineColor = System.Drawing.Color.FromArgb(( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 153 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ));
            this.beltaraLine8.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine8.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Line;
            this.beltaraLine8.Location = new System.Drawing.Point(191, 187);
            this.beltaraLine8.Name = "beltaraLine8";
            this.beltaraLine8.Size = new System.Drawing.Size(16, 2);
            this.beltaraLine8.SQEName = "";
            this.beltaraLine8.TabIndex = 61;
            this.beltaraLine8.Visible = false;
            // 
            // m_Math_Dest_DropDown
            // 
            this.m_Math_Dest_DropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_Math_Dest_DropDown.Caption = "Filter Source";
            this.m_Math_Dest_DropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_Math_Dest_DropDown.Font = new System.Drawing.Font("Arial", 9.75F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Regular ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_Math_Dest_DropDown.GrayedItems = null;
            m_Math_Dest_DropDown.Items = new string[] {
            "Math1",
            "Math2",
            "Math3",
            "Math4"};
            this.m_Math_Dest_DropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Localized;
            this.m_Math_Dest_DropDown.Location = new System.Drawing.Point(211, 162);
            this.m_Math_Dest_DropDown.Name = "m_Math_Dest_DropDown";
            this.m_Math_Dest_DropDown.SelectedIndex = 0L;
            this.m_Math_Dest_DropDown.ShowGrayedListItems = true;
            this.m_Math_Dest_DropDown.Size = new System.Drawing.Size(124, 37);
            this.m_Math_Dest_DropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.Large;
            this.m_Math_Dest_DropDown.TabIndex = 0;
            this.m_Math_Dest_DropDown.Text = "Filter Source";
            this.m_Math_Dest_DropDown.UICurrentEnum = 0L;
            this.m_Math_Dest_DropDown.UICurrentEnumIndex = 0L;
            this.m_Math_Dest_DropDown.UICurrentNumericValue = null;
            this.m_Math_Dest_DropDown.UICurrentStringValue = null;
            this.m_Math_Dest_DropDown.UIParamID = null;
            this.m_Math_Dest_DropDown.UIParamIndex = -1;
            this.m_Math_Dest_DropDown.ValueItems = null;
            this.m_Math_Dest_DropDown.Visible = false;
            this.m_Math_Dest_DropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.HandleMathDestDropDownChange);
            // 
            // filterNoteBeltaraLabel
            // 
            this.filterNoteBeltaraLabel.Arrow = false;
            this.filterNoteBeltaraLabel.AutoSize = true;
            this.filterNoteBeltaraLabel.ForeColor = System.Drawing.Color.Black;
            this.filterNoteBeltaraLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterNoteBeltaraLabel.Invert = false;
            this.filterNoteBeltaraLabel.Location = new System.Drawing.Point(18, 210);
            this.filterNoteBeltaraLabel.Name = "filterNoteBeltaraLabel";
            this.filterNoteBeltaraLabel.Size = new System.Drawing.Size(600, 20);
            this.filterNoteBeltaraLabel.TabIndex = 46;
            this.filterNoteBeltaraLabel.Text = "*Ensure source Vert&Horiz autoset on filter selection.";
            this.filterNoteBeltaraLabel.Visible = false;
            // 
            // SpectralAnalysisUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SpectralAnalysisUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_frequencyBeltaraLabel;
        /// <summary>
        /// Start frequency display. Its Tag holds the MPKModel created in the constructor, which
        /// the frequency methods read by casting Tag.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_startBeltaraDisplay;
        /// <summary>
        /// Stop frequency display, with its own MPKModel in Tag, set up the same way as the start
        /// display.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDisplay m_stopBeltaraDisplay;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel m_optionsBeltaraLabel;
        private System.Windows.Forms.CheckBox m_autoSetupCheckBox;
        private System.Windows.Forms.CheckBox m_DCBlockCheckBox;
        private System.Windows.Forms.CheckBox m_LogResultsCheckBox;
        private System.Windows.Forms.CheckBox m_FilterCheckBox;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine4;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine5;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine6;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine7;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine8;
        /// <summary>
        /// Items are set in InitializeComponent in the same order as windowType.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_windowTypeDropDown;
        /// <summary>
        /// An item's position is the index filterChangeStartStopFreqForSelectedFilter maps to a
        /// band, so reordering the items changes which band each name applies.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_poeFilterDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton m_updatePushButtom;
        /// <summary>
        /// Items are the strings built by UpdateItemOfRBW, and their positions match RBWValueList.
        /// </summary>
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_RBWDropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraDropDown m_Math_Dest_DropDown;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLabel filterNoteBeltaraLabel;
        #endregion
    }
}
