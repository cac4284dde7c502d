/*
 * A WinForms user control that shows and edits the current-probe preferences kept in the
 * ProbeSetting of the MeasurementGlobalConfiguration singleton. The constructor builds the
 * controls and gives each numeric display an MPKModel in its Tag holding limits, units and a start
 * value. It then hooks the displays' change events and loads the stored settings into every
 * control. Each drop-down's ChangeString handler writes its new value straight back into
 * ProbeSetting, and the numeric displays write back through HandleBeltaraDisplayChangeValue.
 * Picking a probe shows only the controls it uses, and for AM503S the probe type decides which
 * range list is shown and stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.Core;

namespace Beltara.Scope.Applications.DPOPower
{
    #region Class: IProbePreferancesPanel
    public class IProbePreferancesPanel : UserControl
    {
        private IContainer components;
        private BeltaraPanel mIprobePanel;
        private BeltaraDropDown m_currentProbesDropDown;
        private BeltaraDropDown m_sourceDropDown;
        private BeltaraDropDown m_rangeDropDown;
        private BeltaraDropDown m_probeTypeDropDown;
        /// <summary>
        /// Each of the three numeric displays keeps its MPKModel in Tag. The model is set once in
        /// BeltaraDisplayInitalize and read back later when a value is shown or stored.
        /// </summary>
        private BeltaraDisplay m_scaleFactorBeltaraDisplay;
        private BeltaraDisplay m_propDelayBeltaraDisplay;
        private BeltaraDisplay m_transferImpBeltaraDisplay;

        /// <summary>
        /// These are three pairs of parallel arrays. Index i of a UIValues label list names
        /// Values[i], so A6303UIValues[6] "1A" stands for A6303Values[6] 1.0. The range drop-down's
        /// selected index is used to index the numeric array, so each pair must keep the same
        /// length and order (12, 12 and 9 entries).
        /// </summary>
        private double[] A63X2Values = new double[] { 0.001, 0.002, 0.005, 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1d, 2d, 5d };
        private double[] A6303Values = new double[] { 0.01, 0.02, 0.05, 0.1, 0.2, 0.5, 1d, 2d, 5d, 10d, 20d, 50d };
        private double[] A6304Values = new double[] { 0.5, 1d, 2d, 5d, 10d, 20d, 50d, 100d, 200d };
        private string[] A63X2UIValues = new string[] { "1mA", "2mA", "5mA", "10mA", "20mA", "50mA", "100mA", "200mA", "500mA", "1A", "2A", "5A" };
        private string[] A6303UIValues = new string[] { "10mA", "20mA", "50mA", "100mA", "200mA", "500mA", "1A", "2A", "5A", "10A", "20A", "50A" };
        private string[] A6304UIValues = new string[] { "500mA", "1A", "2A", "5A", "10A", "20A", "50A", "100A", "200A" };

        public IProbePreferancesPanel()
        {
            InitializeComponent();
            // These start values are only defaults. SetValueFromModel replaces them with the
            // stored settings at the end of the constructor.
            BeltaraDisplayInitalize(m_transferImpBeltaraDisplay, 0.001, 10d, 0.01, 0.2, "ohm");
            m_transferImpBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            BeltaraDisplayInitalize(m_scaleFactorBeltaraDisplay, 1e-10, 1e+10, 1e-12, 1d, string.Empty);
            m_scaleFactorBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            BeltaraDisplayInitalize(m_propDelayBeltaraDisplay, 0d, 1.5e-07, 5e-09, 0d, "s");
            m_propDelayBeltaraDisplay.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // This must run after BeltaraDisplayInitalize, because SetBeltaraDisplayValue reads
            // the MPKModel stored in each display's Tag.
            SetValueFromModel();
        }

        /// <summary>
        /// Copies each stored ProbeSetting field into its control. A source not found in
        /// CurrentSources gives Array.IndexOf -1, which is passed to the drop-down as it is.
        /// </summary>
        private void SetValueFromModel()
        {
            string currentSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.CurrentSource;
            int index = Array.IndexOf<string>(DPOPWRConstants.CurrentSources, currentSource);
            m_sourceDropDown.SelectedIndex = index;
            // The IProbes value is used directly as the list index. The enum's numbers must
            // therefore match the item order "Beltara VPI", "TCP", "Shunt", "AM503S", "Custom".
            index = (int)MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.CurrentProbe;
            m_currentProbesDropDown.SelectedIndex = index;
            double value = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.PropogationDelay;
            SetBeltaraDisplayValue(m_propDelayBeltaraDisplay, value);
            value = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.ScaleFactor;
            SetBeltaraDisplayValue(m_scaleFactorBeltaraDisplay, value);
            value = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.TransferImpedance;
            SetBeltaraDisplayValue(m_transferImpBeltaraDisplay, value);
            string probeType = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.ProbeType;
            index = Array.IndexOf<string>(DPOPWRConstants.ProbeTypes, probeType);
            m_probeTypeDropDown.SelectedIndex = index;
            // This runs last so that the range list and selection match the probe type just
            // restored.
            PopulateRangeType(probeType);
        }

        /// <summary>
        /// Swaps in the label list for the probe type, then selects the stored range by finding it
        /// in the matching numeric array. For an unknown type the Items are left as they were,
        /// GetRanges returns null, and Array.IndexOf throws ArgumentNullException.
        /// </summary>
        private void PopulateRangeType(string probeType)
        {
            if (probeType == DPOPWRConstants.ProbeTypes[0])
            {
                m_rangeDropDown.Items = A63X2UIValues;
            }
            else if (probeType == DPOPWRConstants.ProbeTypes[1])
            {
                m_rangeDropDown.Items = A6303UIValues;
            }
            else if (probeType == DPOPWRConstants.ProbeTypes[2])
            {
                m_rangeDropDown.Items = A6304UIValues;
            }
            double range = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.Range;
            int index = Array.IndexOf<double>(GetRanges(probeType), range);
            // The match is exact double equality. For example, with ProbeTypes[1] and a stored
            // range of 0.3, nothing matches, so index 0 is selected and Range is rewritten as
            // 0.01.
            if (index != -1)
            {
                m_rangeDropDown.SelectedIndex = index;
                return;
            }
            m_rangeDropDown.SelectedIndex = 0;
            double[] ranges = GetRanges(probeType);
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.Range = ranges[0];
        }

        private void currentProbesDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // Item text becomes an enum name with spaces turned into underscores, e.g. "Beltara
            // VPI" becomes Beltara_VPI. Text with no matching name makes Enum.Parse throw
            // ArgumentException.
            IProbes probe = (IProbes)Enum.Parse(typeof(IProbes), p_strValue.Replace(" ", "_"));
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.CurrentProbe = probe;
            // The new probe is stored before the controls are shown or hidden, so the setting and
            // the visible controls agree.
            ManageProbeControls(probe);
        }

        private void m_probeTypeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // The type is stored before the list is rebuilt because m_rangeDropDown_ChangeString
            // reads ProbeType from the settings and not from this drop-down.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.ProbeType = p_strValue;
            PopulateRangeType(p_strValue);
        }

        /// <summary>
        /// Maps the selected index, not the label text, into the numeric array for the stored probe
        /// type. For example, with ProbeTypes[2] and index 3, Range becomes A6304Values[3] = 5.0,
        /// shown as "5A". A null array or an index past the end leaves Range unchanged.
        /// </summary>
        private void m_rangeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            long selectedIndex = m_rangeDropDown.SelectedIndex;
            double[] ranges = GetRanges(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.ProbeType);
            if (ranges != null && selectedIndex < ranges.Length)
            {
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.Range = ranges[selectedIndex];
            }
        }

        private void currentSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.CurrentSource = p_strValue;
        }

        /// <summary>
        /// Returns the field arrays themselves, so callers share them. Any type other than the
        /// first three ProbeTypes gives null.
        /// </summary>
        private double[] GetRanges(string probetype)
        {
            if (probetype == DPOPWRConstants.ProbeTypes[0])
            {
                return A63X2Values;
            }
            if (probetype == DPOPWRConstants.ProbeTypes[1])
            {
                return A6303Values;
            }
            if (probetype == DPOPWRConstants.ProbeTypes[2])
            {
                return A6304Values;
            }
            return null;
        }

        private void ManageProbeControls(IProbes selectedProbe)
        {
            // Everything is hidden first, so only the chosen probe's controls show. Beltara VPI
            // and TCP show none.
            HideAllProbeSettingControls();
            switch (selectedProbe)
            {
                case IProbes.Shunt:
                    m_transferImpBeltaraDisplay.Visible = true;
                    break;
                case IProbes.Custom:
                    m_scaleFactorBeltaraDisplay.Visible = true;
                    m_propDelayBeltaraDisplay.Visible = true;
                    break;
                // AM503S is the only probe that shows the probe-type and range drop-downs.
                case IProbes.AM503S:
                    m_probeTypeDropDown.Visible = true;
                    m_rangeDropDown.Visible = true;
                    break;
                default:
                    break;
            }
        }

        private void HideAllProbeSettingControls()
        {
            m_transferImpBeltaraDisplay.Visible = false;
            m_scaleFactorBeltaraDisplay.Visible = false;
            m_propDelayBeltaraDisplay.Visible = false;
            m_probeTypeDropDown.Visible = false;
            m_rangeDropDown.Visible = false;
        }

        /// <summary>
        /// The display's Text works as its key. SetBeltaraDisplay compares it with the three
        /// displays to find which one was pressed.
        /// </summary>
        private void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            string text = (sender as BeltaraDisplay).Text;
            SetBeltaraDisplay(text);
        }

        /// <summary>
        /// Hands the pressed display to the MPKController singleton as owner at index 0 and binds
        /// it to buddy parameter index 1. All three displays get the same indexes. If no Text
        /// matches, the new BeltaraDisplay made below is the one handed over.
        /// </summary>
        private void SetBeltaraDisplay(string text)
        {
            MPKController controller = MPKController.GetInstance();
            int ownerIndex = -1;
            int paramIndex = -1;
            BeltaraDisplay display = new BeltaraDisplay();
            if (m_propDelayBeltaraDisplay.Text.Equals(text))
            {
                display = m_propDelayBeltaraDisplay;
            }
            else if (m_scaleFactorBeltaraDisplay.Text.Equals(text))
            {
                display = m_scaleFactorBeltaraDisplay;
            }
            else if (m_transferImpBeltaraDisplay.Text.Equals(text))
            {
                display = m_transferImpBeltaraDisplay;
            }
            ownerIndex = 0;
            paramIndex = 1;
            controller.BuddyAvailable = true;
            controller.KeyBoardNeeded = false;
            // The owner is assigned first, and then the display's buddy parameter ID and index are
            // set.
            controller.AssignOwner(display, ownerIndex);
            display.BuddyParamID = "extAppMgr.MPKvalues";
            display.BuddyParamIndex = paramIndex;
        }

        private void SetBeltaraDisplayValue(BeltaraDisplay beltaraDisplay, double freqvalue)
        {
            // The Tag must hold the MPKModel set in BeltaraDisplayInitalize.
            MPKModel model = beltaraDisplay.Tag as MPKModel;
            beltaraDisplay.UICurrentStringValue = model.ProcessValue(freqvalue);
        }

        /// <summary>
        /// The model goes into Tag before its fields are set. Tag holds a reference, so the
        /// settings below still reach it. MinValue and MaxValue get the limits as text with units
        /// added.
        /// </summary>
        private void BeltaraDisplayInitalize(BeltaraDisplay beltaraDisplay, double min, double max, double res, double value, string unit)
        {
            MPKModel model = new MPKModel();
            beltaraDisplay.Tag = model;
            model.Min = min;
            model.Max = max;
            model.CoarseResolution = res;
            model.Value = value;
            model.Units = unit;
            model.IsFineResolution = true;
            beltaraDisplay.UICurrentStringValue = model.Process();
            beltaraDisplay.MinValue = model.ConstructMinMaxWithUnits(model.Min);
            beltaraDisplay.MaxValue = model.ConstructMinMaxWithUnits(model.Max);
        }

        /// <summary>
        /// Stores the model's Value from the display's Tag, not the text passed in. The text only
        /// has to be non-empty. A null parent or value, or an empty UIParamID or text, stores
        /// nothing. Displays are told apart by reference.
        /// </summary>
        private void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                BeltaraDisplay display = (BeltaraDisplay)parent;
                string valueText = (string)objValue;
                if (display.UIParamID != null && display.UIParamID.Length > 0 && valueText.Length > 0)
                {
                    double value = (display.Tag as MPKModel).Value;
                    if (display == m_transferImpBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.TransferImpedance = value;
                        return;
                    }
                    if (display == m_scaleFactorBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.ScaleFactor = value;
                        return;
                    }
                    if (display == m_propDelayBeltaraDisplay)
                    {
                        MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ProbeSetting.PropogationDelay = value;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container when it exists, and then lets the base class release
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the panel and its seven child controls and wires their events. The
        /// probe-type and range drop-downs start hidden, and the range list starts with the A63X2
        /// labels until PopulateRangeType replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.mIprobePanel = new BeltaraPanel();
            this.m_currentProbesDropDown = new BeltaraDropDown();
            this.m_sourceDropDown = new BeltaraDropDown();
            this.m_propDelayBeltaraDisplay = new BeltaraDisplay();
            this.m_scaleFactorBeltaraDisplay = new BeltaraDisplay();
            this.m_transferImpBeltaraDisplay = new BeltaraDisplay();
            this.m_rangeDropDown = new BeltaraDropDown();
            this.m_probeTypeDropDown = new BeltaraDropDown();
            this.mIprobePanel.Controls.Add(this.m_sourceDropDown);
            this.mIprobePanel.Controls.Add(this.m_currentProbesDropDown);
            this.mIprobePanel.Controls.Add(this.m_propDelayBeltaraDisplay);
            this.mIprobePanel.Controls.Add(this.m_scaleFactorBeltaraDisplay);
            this.mIprobePanel.Controls.Add(this.m_transferImpBeltaraDisplay);
            this.mIprobePanel.Controls.Add(this.m_probeTypeDropDown);
            this.mIprobePanel.Controls.Add(this.m_rangeDropDown);
            this.mIprobePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mIprobePanel
            // 
            this.mIprobePanel.BackColor = Color.Transparent;
            this.mIprobePanel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mIprobePanel.Location = new Point(0, 0);
            this.mIprobePanel.Name = "mIprobePanel";
            this.mIprobePanel.Size = new Size(515, 210);
            this.mIprobePanel.TabIndex = 0;
            this.mIprobePanel.Text = "mIprobePreferancesPanel";
            // 
            // m_sourceDropDown
            // 
            this.m_sourceDropDown.BackColor = Color.Transparent;
            this.m_sourceDropDown.Caption = "Current Sources";
            this.m_sourceDropDown.CaptionSource = CaptionSourceOption.Local;
            this.m_sourceDropDown.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_sourceDropDown.GrayedItems = null;
            this.m_sourceDropDown.Items = new string[] { "Ch1", "Ch2", "Ch3", "Ch4" };
            this.m_sourceDropDown.ListItemSource = CaptionSourceOption.Local;
            this.m_sourceDropDown.Location = new Point(100, 40);
            this.m_sourceDropDown.Name = "m_sourceDropDown";
            this.m_sourceDropDown.SelectedIndex = ((long)(1));
            this.m_sourceDropDown.ShowGrayedListItems = true;
            this.m_sourceDropDown.Size = new Size(120, 50);
            this.m_sourceDropDown.SizeMode = ControlSizeOption.Custom;
            this.m_sourceDropDown.TabIndex = 0;
            this.m_sourceDropDown.Text = "DPOPWE:Preferances:Probe:CurrentSources:Dropdown";
            this.m_sourceDropDown.UICurrentEnum = ((long)(0));
            this.m_sourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_sourceDropDown.UICurrentNumericValue = null;
            this.m_sourceDropDown.UICurrentStringValue = null;
            this.m_sourceDropDown.UIParamID = null;
            this.m_sourceDropDown.UIParamIndex = -1;
            this.m_sourceDropDown.ValueItems = null;
            this.m_sourceDropDown.ChangeString += new ChangeStringHandler(this.currentSourceDropDown_ChangeString);
            // 
            // m_currentProbesDropDown
            // 
            this.m_currentProbesDropDown.BackColor = Color.Transparent;
            this.m_currentProbesDropDown.Caption = "Current Probes";
            this.m_currentProbesDropDown.CaptionSource = CaptionSourceOption.Local;
            this.m_currentProbesDropDown.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_currentProbesDropDown.GrayedItems = null;
            this.m_currentProbesDropDown.Items = new string[] { "Beltara VPI", "TCP", "Shunt", "AM503S", "Custom" };
            this.m_currentProbesDropDown.ListItemSource = CaptionSourceOption.Local;
            this.m_currentProbesDropDown.Location = new Point(275, 40);
            this.m_currentProbesDropDown.Name = "m_probesDropDown";
            this.m_currentProbesDropDown.SelectedIndex = ((long)(0));
            this.m_currentProbesDropDown.ShowGrayedListItems = true;
            this.m_currentProbesDropDown.Size = new Size(120, 50);
            this.m_currentProbesDropDown.SizeMode = ControlSizeOption.Custom;
            this.m_currentProbesDropDown.TabIndex = 0;
            this.m_currentProbesDropDown.Text = "DPOPWE:Preferances:Probe:CurrentProbe:Dropdown";
            this.m_currentProbesDropDown.UICurrentEnum = ((long)(0));
            this.m_currentProbesDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_currentProbesDropDown.UICurrentNumericValue = null;
            this.m_currentProbesDropDown.UICurrentStringValue = null;
            this.m_currentProbesDropDown.UIParamID = null;
            this.m_currentProbesDropDown.UIParamIndex = -1;
            this.m_currentProbesDropDown.ValueItems = null;
            this.m_currentProbesDropDown.ChangeString += new ChangeStringHandler(this.currentProbesDropDown_ChangeString);
            // 
            // m_scaleFactorBeltaraDisplay
            // 
            this.m_scaleFactorBeltaraDisplay.AppControl = true;
            this.m_scaleFactorBeltaraDisplay.BackColor = Color.Transparent;
            this.m_scaleFactorBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_scaleFactorBeltaraDisplay.Caption = "Scale Factor";
            this.m_scaleFactorBeltaraDisplay.CaptionSource = CaptionSourceOption.Application;
            this.m_scaleFactorBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_scaleFactorBeltaraDisplay.IncDecButtonEnable = false;
            this.m_scaleFactorBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_scaleFactorBeltaraDisplay.Location = new Point(85, 120);
            this.m_scaleFactorBeltaraDisplay.MPKConnection = MPKConnectionType.Application;
            this.m_scaleFactorBeltaraDisplay.Name = "m_scaleFactorBeltaraDisplay";
            this.m_scaleFactorBeltaraDisplay.Size = new Size(120, 48);
            this.m_scaleFactorBeltaraDisplay.TabIndex = 29;
            this.m_scaleFactorBeltaraDisplay.Text = "DPOPWR:Preferances:IProbe:Custom:ScaleFactor:BeltaraDisplay";
            this.m_scaleFactorBeltaraDisplay.UIParamIndex = 0;
            this.m_scaleFactorBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_transferImpBeltaraDisplay
            // 
            this.m_transferImpBeltaraDisplay.AppControl = true;
            this.m_transferImpBeltaraDisplay.BackColor = Color.Transparent;
            this.m_transferImpBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_transferImpBeltaraDisplay.Caption = "Transfer Impedance";
            this.m_transferImpBeltaraDisplay.CaptionSource = CaptionSourceOption.Application;
            this.m_transferImpBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_transferImpBeltaraDisplay.IncDecButtonEnable = false;
            this.m_transferImpBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_transferImpBeltaraDisplay.Location = new Point(197, 120);
            this.m_transferImpBeltaraDisplay.MPKConnection = MPKConnectionType.Application;
            this.m_transferImpBeltaraDisplay.Name = "m_transferImpBeltaraDisplay";
            this.m_transferImpBeltaraDisplay.Size = new Size(120, 48);
            this.m_transferImpBeltaraDisplay.TabIndex = 29;
            this.m_transferImpBeltaraDisplay.Text = "DPOPWR:Preferances:IProbe:Shunt:TransferImpedance:BeltaraDisplay";
            this.m_transferImpBeltaraDisplay.UIParamIndex = 0;
            this.m_transferImpBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_propDelayBeltaraDisplay
            // 
            this.m_propDelayBeltaraDisplay.AppControl = true;
            this.m_propDelayBeltaraDisplay.BackColor = Color.Transparent;
            this.m_propDelayBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.m_propDelayBeltaraDisplay.Caption = "Propagation Delay";
            this.m_propDelayBeltaraDisplay.CaptionSource = CaptionSourceOption.Application;
            this.m_propDelayBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_propDelayBeltaraDisplay.IncDecButtonEnable = false;
            this.m_propDelayBeltaraDisplay.ISDBPrecisionFormat = "";
            this.m_propDelayBeltaraDisplay.Location = new Point(265, 120);
            this.m_propDelayBeltaraDisplay.MPKConnection = MPKConnectionType.Application;
            this.m_propDelayBeltaraDisplay.Name = "m_propDelayBeltaraDisplay";
            this.m_propDelayBeltaraDisplay.Size = new Size(120, 48);
            this.m_propDelayBeltaraDisplay.TabIndex = 29;
            this.m_propDelayBeltaraDisplay.Text = "DPOPWR:Preferances:IProbe:Custom:PropDelay:BeltaraDisplay";
            this.m_propDelayBeltaraDisplay.UIParamIndex = 0;
            this.m_propDelayBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // m_rangeDropDown
            // 
            this.m_rangeDropDown.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_rangeDropDown.BackColor = Color.Transparent;
            this.m_rangeDropDown.Caption = "Range";
            this.m_rangeDropDown.CaptionSource = CaptionSourceOption.Local;
            this.m_rangeDropDown.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_rangeDropDown.GrayedItems = new bool[6];
            this.m_rangeDropDown.Items = A63X2UIValues;
            this.m_rangeDropDown.ListItemSource = CaptionSourceOption.Local;
            this.m_rangeDropDown.Location = new Point(275, 120);
            this.m_rangeDropDown.Name = "m_rangeDropDown";
            this.m_rangeDropDown.SelectedIndex = ((long)(0));
            this.m_rangeDropDown.ShowGrayedListItems = true;
            this.m_rangeDropDown.Size = new Size(120, 50);
            this.m_rangeDropDown.SizeMode = ControlSizeOption.Custom;
            this.m_rangeDropDown.TabIndex = 54;
            this.m_rangeDropDown.Text = "PWR:SourceConfiguration:Current:IProbeSettings:Range:DropDown";
            this.m_rangeDropDown.UICurrentEnum = ((long)(0));
            this.m_rangeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_rangeDropDown.UICurrentNumericValue = 0;
            this.m_rangeDropDown.UICurrentStringValue = "";
            this.m_rangeDropDown.UIParamID = null;
            this.m_rangeDropDown.UIParamIndex = -1;
            this.m_rangeDropDown.ValueItems = null;
            this.m_rangeDropDown.Visible = false;
            this.m_rangeDropDown.ChangeString += new ChangeStringHandler(this.m_rangeDropDown_ChangeString);
            // 
            // m_probeTypeDropDown
            // 
            this.m_probeTypeDropDown.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_probeTypeDropDown.BackColor = Color.Transparent;
            this.m_probeTypeDropDown.Caption = "Probe Type";
            this.m_probeTypeDropDown.CaptionSource = CaptionSourceOption.Local;
            this.m_probeTypeDropDown.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_probeTypeDropDown.Items = DPOPWRConstants.ProbeTypes;
            this.m_probeTypeDropDown.ListItemSource = CaptionSourceOption.Local;
            this.m_probeTypeDropDown.Location = new Point(100, 120);
            this.m_probeTypeDropDown.Name = "m_probeTypeDropDown";
            this.m_probeTypeDropDown.SelectedIndex = ((long)(0));
            this.m_probeTypeDropDown.ShowGrayedListItems = true;
            this.m_probeTypeDropDown.Size = new Size(120, 50);
            this.m_probeTypeDropDown.SizeMode = ControlSizeOption.Custom;
            this.m_probeTypeDropDown.TabIndex = 53;
            this.m_probeTypeDropDown.Text = "PWR:SourceConfiguration:Current:IProbeSettings:ProbeType:DropDown";
            this.m_probeTypeDropDown.UICurrentEnum = ((long)(0));
            this.m_probeTypeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_probeTypeDropDown.UICurrentNumericValue = 0;
            this.m_probeTypeDropDown.UICurrentStringValue = "";
            this.m_probeTypeDropDown.UIParamID = null;
            this.m_probeTypeDropDown.UIParamIndex = -1;
            this.m_probeTypeDropDown.ValueItems = null;
            this.m_probeTypeDropDown.Visible = false;
            this.m_probeTypeDropDown.ChangeString += new ChangeStringHandler(this.m_probeTypeDropDown_ChangeString);
            // 
            // IProbePreferancesPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mIprobePanel);
            this.Name = "IProbePreferencesPanel";
            this.Size = new Size(515, 210);
            this.mIprobePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
    #endregion
}
