/*
 * Keeps a "from" and a "to" source channel, a probe for each, and a skew time for each in step
 * with the shared DeskewStaticConfig object returned by MeasurementGlobalConfiguration. The
 * constructor builds the controls, copies the stored values into them, and then subscribes to the
 * config's PropertyChanged event. When the user picks a value in a dropdown, its ChangeString
 * handler writes the change through SetConfiguration. SetConfiguration calls SetProperty only when
 * the text of the value differs from what is stored. HandlePropertyChanged copies values that the
 * config reports as changed back into the matching control, and Dispose removes that subscription.
 */
using System;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Interfaces;

using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Represents class for Deskew Static Preference panel
    /// </summary>
    public class DeskewStaticPreferencesPanel : System.Windows.Forms.UserControl
    {
        #region private member

        /// <summary>
        /// These names are passed to SetProperty/GetProperty as keys and are also compared with
        /// PropertyChangedEventArgs.PropertyName, so each one must spell the config property
        /// exactly or the panel neither writes nor reacts to it.
        /// </summary>
        private const string FromSourceConfig = "FromSource";
        private const string ToSourceConfig = "ToSource";
        private const string FromProbeIndexConfig = "FromProbeIndex";
        private const string ToProbeIndexConfig = "ToProbeIndex";
        private const string FromProbeValueConfig = "FromProbeValue";
        private const string ToProbeValueConfig = "ToProbeValue";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hosts every child control; the user control itself only contains this panel.
        /// </summary>
        protected BeltaraPanel mDeskew;

        private BeltaraLabel fromLabel;
        /// <summary>
        /// Both source dropdowns list Ch1 to Ch4 (set in InitializeComponent), so a selected index
        /// maps straight to a channel position.
        /// </summary>
        private BeltaraDropDown m_toSourceDropDown;
        
        private BeltaraDropDown m_fromSourceDropDown;
        private BeltaraLabel Tolabel;
        private BeltaraLine m_beltaraLine1;
        
        /// <summary>
        /// The designer items are replaced in SetValueFromModel by the config's ProbeList, so the
        /// probe indices stored in the config refer to positions in that list.
        /// </summary>
        private BeltaraDropDown m_fromProbeDropDown;
        private BeltaraDropDown m_toProbeDropDown;
        private BeltaraLabel m_toSkewLabel;
        private BeltaraLabel m_fromSkewLabel;
        /// <summary>
        /// Both skew textboxes are disabled and only show the FromProbeValue/ToProbeValue strings.
        /// </summary>
        private BeltaraTextbox m_toSkewValue;
        private BeltaraTextbox m_fromSkewValue;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DeskewStaticPreferencesPanel()
        {
            // The controls must exist before SetValueFromModel touches them, and subscribing comes
            // last, so the defaults written while loading are not echoed back through
            // HandlePropertyChanged.
            InitializeComponent();

            SetValueFromModel();

            // This is the same singleton config that UnsubscribeConfigChangedEvent detaches from
            // in Dispose.
            RegisterForConfigChangedEvent(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig);
        }

        /// <summary>
        /// Registers For ConfigChanged Event
        /// </summary>
        /// <param name="config"></param>
        private void RegisterForConfigChangedEvent(IConfiguration config)
        {
            // A null config is skipped without error, which leaves the panel showing the loaded
            // values but not following later changes.
            DebugTracer.WriteDebug(GetType().Name, "RegisterForConfigChangedEvent", "Enter ");
            // Once configuration is built subscribe to the configuration changed event.
            if (null != config)
            {
                config.PropertyChanged += HandlePropertyChanged;
            }
            DebugTracer.WriteDebug(GetType().Name, "RegisterForConfigChangedEvent", "Exit ");
        }

        /// <summary>
        /// Deregisters For ConfigChanged Event
        /// </summary>
        private void UnsubscribeConfigChangedEvent()
        {
            // Looks up the singleton again instead of keeping a reference, so it detaches from
            // whatever DeskewStaticConfig is current at dispose time.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.PropertyChanged -= HandlePropertyChanged;
        }

        /// <summary>
        /// Method takes the sources, probes and skew values from configuration and sets them to the controls
        /// </summary>
        private void SetValueFromModel()
        {
            // A name absent from DeskewSources gives -1, and an index beyond the dropdown's four
            // items is also rejected; both fall back to the first item and rewrite the config to
            // "Ch1".
            string fromSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromSource;
            int fromIndex = Array.IndexOf(DPOPWRConstants.DeskewSources, fromSource);
            if (fromIndex != -1 && m_fromSourceDropDown.Items.Length > fromIndex)
            {
                m_fromSourceDropDown.SelectedIndex = fromIndex;
            }
            else
            {
                m_fromSourceDropDown.SelectedIndex = 0;
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromSource = "Ch1";
            }

            // The to source is looked up in CurrentSources, and its fallback is index 1 with
            // "Ch2", so the default pair never uses the same channel on both sides.
            string toSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToSource;
            int toIndex = Array.IndexOf(DPOPWRConstants.CurrentSources, toSource);
            if (toIndex != -1 && m_toSourceDropDown.Items.Length > toIndex)
            {
                m_toSourceDropDown.SelectedIndex = toIndex;
            }
            else
            {
                m_toSourceDropDown.SelectedIndex = 1;
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToSource = "Ch2";
            }

            // Both probe dropdowns receive the same ProbeList array, and the stored indices below
            // are applied to it as they are.
            m_toProbeDropDown.Items = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList;
            m_fromProbeDropDown.Items = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList;

            m_fromProbeDropDown.SelectedIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeIndex;
            m_toProbeDropDown.SelectedIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToProbeIndex;

            m_fromSkewValue.Text = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeValue;
            m_toSkewValue.Text = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToProbeValue;
        }
                
        /// <summary>
        /// Blocks choosing the channel already used as the to source by putting the dropdown back
        /// on the stored FromSource. It returns early when nothing changed. Otherwise it stores the
        /// new source, derives that channel's probe position and stores it, then stores the
        /// matching skew with an "ns" suffix.
        /// </summary>
        private void FromSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(GetType().Name, "FromSourceDropDown_ChangeString", "Enter ");

            string fromSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromSource;
            string toSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToSource;
            if (toSource.Equals(p_strValue))
            {
                //source already used as to source, restore previous selection
                int indx = Array.IndexOf(DPOPWRConstants.DeskewSources, fromSource);
                // Restores the index from DeskewSources so the dropdown again matches the stored
                // from source after a rejected pick.
                m_fromSourceDropDown.SelectedIndex = indx;
                return;
            }
            else if (fromSource.Equals(p_strValue))
            {
                //source selected is same as last one
                return;
            }
            // The source is stored before the probe lookup, and each SetConfiguration here can
            // raise a separate PropertyChanged that updates one control.
            SetConfiguration(FromSourceConfig, p_strValue);

            //Set Probe Value based on From Source Selection
            int sourceIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.GetSourceIndex(p_strValue);

            //This should be called only if we change the Selection for Channel
            int probeIndex = GetProbeIndex(sourceIndex);
            //Set the probe index, the probe value and probe value text here.
            SetConfiguration(FromProbeIndexConfig, probeIndex);


            // The skew is only rewritten when ProbeSkewList holds an entry at probeIndex;
            // otherwise FromProbeValue keeps its earlier text. For example, ProbeSkewList[2] = 1.5
            // stores "1.5ns".
            if (MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList != null
                && MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList.Length > probeIndex)
            {
                string val = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList[probeIndex] + "ns";
                SetConfiguration(FromProbeValueConfig, val); //This should be called only if we change the Selection for Channel
                DebugTracer.WriteDebug(GetType().Name, "FromSourceDropDown_ChangeString", "probe value at " + probeIndex + " "
                   + MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList[probeIndex]);


            }
            DebugTracer.WriteDebug(GetType().Name, "FromSourceDropDown_ChangeString", "Exit ");
        }

        /// <summary>
        /// Mirrors FromSourceDropDown_ChangeString with the roles swapped: it refuses the channel
        /// held by the from source and otherwise updates ToSource, ToProbeIndex and ToProbeValue.
        /// </summary>
        private void ToSourceDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(GetType().Name, "ToSourceDropDown_ChangeString", "Enter ");
            string fromSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromSource;
            string toSource = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToSource;
            if (fromSource.Equals(p_strValue))
            {
                //source already used as from source, restore previous selection
                int indx = Array.IndexOf(DPOPWRConstants.DeskewSources, toSource);
                // Reverts to the stored to source's position so the two dropdowns never show the
                // same channel.
                m_toSourceDropDown.SelectedIndex = indx;
                return;
            }
            else if (toSource.Equals(p_strValue))
            {
                //src selected is same as last one
                return;
            }
            SetConfiguration(ToSourceConfig, p_strValue);

            //Set Probe Value based on To Source Selection
            int sourceIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.GetSourceIndex(p_strValue);

            //This should be called only if we change the Selection for Channel
            int probeIndex = GetProbeIndex(sourceIndex);

            //Set the probe index, the probe value and probe value text here.
            SetConfiguration(ToProbeIndexConfig, probeIndex);


            // Same guard as the from side, so a short or null skew list leaves ToProbeValue
            // unchanged.
            if (MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList != null
                && MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList.Length > probeIndex)
            {
                string val = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList[probeIndex] + "ns";
                SetConfiguration(ToProbeValueConfig, val);
                DebugTracer.WriteDebug(GetType().Name, "ToSourceDropDown_ChangeString", "probe value at " + probeIndex + " "
                    + MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList[probeIndex]);


            }
            DebugTracer.WriteDebug(GetType().Name, "ToSourceDropDown_ChangeString", "Exit ");
        }

        /// <summary>
        /// Stores the selected probe position, then sets the from skew text: "0s" for position 0
        /// and the listed skew for any other probe.
        /// </summary>
        private void FromProbeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(GetType().Name, "FromProbeDropDown_ChangeString", "Enter ");

            //Set the from probe index configuration
            SetConfiguration(FromProbeIndexConfig, Convert.ToInt32(m_fromProbeDropDown.SelectedIndex));

            // Position 0 is handled as the nominal-delay entry and gets a fixed "0s" instead of a
            // lookup in ProbeSkewList.
            if (0 == m_fromProbeDropDown.SelectedIndex) //If Nominal Probe Delay
            {
                SetConfiguration(FromProbeValueConfig, "0s");
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeValue = "0s";
            }
            else
            {
                // Looks the probe up by its displayed name rather than by SelectedIndex, so the
                // result depends on the name matching an entry in ProbeList.
                string selProbeVal = SetNominalProbeDelayForProbe(p_strValue);
                SetConfiguration(FromProbeValueConfig, selProbeVal);
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeValue = selProbeVal;
            }
            DebugTracer.WriteDebug(GetType().Name, "FromProbeDropDown_ChangeString", "Exit ");
        }
        /// <summary>
        /// Same as the from probe handler for the to side; the value reaches the config only
        /// through SetConfiguration.
        /// </summary>
        private void ToProbeDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(GetType().Name, "ToProbeDropDown_ChangeString", "Enter ");

            //Set the to probe index configuration
            SetConfiguration(ToProbeIndexConfig, Convert.ToInt32(m_toProbeDropDown.SelectedIndex));

            if (0 == m_toProbeDropDown.SelectedIndex) //If Nominal Probe Delay
            {
                SetConfiguration(ToProbeValueConfig, "0s");
            }
            else
            {
                string selToProbeVal = SetNominalProbeDelayForProbe(p_strValue);
                SetConfiguration(ToProbeValueConfig, selToProbeVal);
            }
            DebugTracer.WriteDebug(GetType().Name, "ToProbeDropDown_ChangeString", "Exit ");

        }

        /// <summary>
        /// Method to get the Probe skew value for the given probe
        /// </summary>
        /// <param name="p_strValue"></param>
        private string SetNominalProbeDelayForProbe(string p_strValue)
        {
            // Returns the skew instead of storing it. It finds the probe name's position in
            // ProbeList and reads ProbeSkewList at that same position, so the two lists are
            // treated as parallel; 2.5 at that position returns "2.5ns".
            DebugTracer.WriteDebug(GetType().Name, "SetNominalProbeDelayForProbe", "Enter " + p_strValue);
            double[] skewvals = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList;
            string[] probeList = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList;
            int probeIndex = UtilityClass.GetProbeIndexForProbeName(p_strValue, probeList);
            DebugTracer.WriteDebug(GetType().Name, "SetNominalProbeDelayForProbe", "probe value at " + probeIndex + " "
                + MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList[probeIndex]);
            return skewvals[probeIndex] + "ns";
        }

        //will return probeIndex ,i.e. for Ch 1 which probe is selected.
        private int GetProbeIndex(int sourceIndex)
        {

            // Only source indices 0 to 3 are mapped to a probe; any other index falls through to
            // position 0.
            if (sourceIndex < 4)
            {
                // Finds the probe type attached to the channel and locates that name in ProbeList;
                // the position must lie inside the list to be used.
                string curProbeType = UtilityClass.GetProbeTypeForSourceIndex(sourceIndex);
                string[] probeList = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList;
                int curProbeIndex = UtilityClass.GetProbeIndexForProbeName(curProbeType, probeList);
                if (curProbeIndex >= 0 && probeList != null && (curProbeIndex < probeList.Length))
                {
                    // If "other is selected then add "other" probe at '0' position so no need to add 1 more. 
                    if (probeList[0] == "Other")
                    {
                        // With "Other" at the head of ProbeList, the found position is already the
                        // dropdown position and is returned unchanged.
                        return curProbeIndex;
                    }
                    else if (curProbeIndex + 1 < probeList.Length)// If "other is not selected then add "other" probe at end so 1 more is req. for index. 
                    {
                        // Without "Other" at the head, the position is shifted by one, provided it
                        // stays in range. In a 5-entry list, a probe found at 2 returns 3, while
                        // one found at 4 would give 5, fails the check, and returns 0.
                        return curProbeIndex + 1;
                    }
                }
            }
            // Position 0 is the default for unmapped sources, names not found in ProbeList, and
            // out-of-range shifts.
            return 0;

        }
        /// <summary>
        /// Bounds-checked read of ProbeSkewList that yields 0 for a negative index, a null list, or
        /// an index past the end.
        /// </summary>
        private double GetProbeValue(int probeIndex)
        {
            double[] probeSkewValues = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeSkewList;
            if (probeIndex >= 0 && probeSkewValues != null && (probeIndex < probeSkewValues.Length))
                return probeSkewValues[probeIndex];
            return 0;

        }        
        #region Event Handlers
        /// <summary>
        /// Property changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each property name is tested independently, so one event updates only the control
            // for that property; names that match no constant, or a null name, change nothing.
            DebugTracer.WriteDebug(GetType().Name, "HandlePropertyChanged", "Enter ");
            if (null != e)
            {
                string tag = e.PropertyName;
                {
                    //change UI based on model
                    if (null != tag)
                    {
                        if (tag.Equals(FromSourceConfig))
                        {
                            // A source name not found in DeskewSources yields -1, and that value
                            // is assigned to SelectedIndex as it is.
                            int index = Array.IndexOf(DPOPWRConstants.DeskewSources, MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromSource);
                            m_fromSourceDropDown.SelectedIndex = index;
                        }
                        if (tag.Equals(ToSourceConfig))
                        {
                            int index = Array.IndexOf(DPOPWRConstants.DeskewSources, MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToSource);
                            m_toSourceDropDown.SelectedIndex = index;
                        }
                        if (tag.Equals(FromProbeIndexConfig))
                        {
                            // Probe indices are copied straight from the config into the
                            // dropdowns, which hold the ProbeList loaded in SetValueFromModel.
                            m_fromProbeDropDown.SelectedIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeIndex;
                        }
                        if (tag.Equals(ToProbeIndexConfig))
                        {
                            m_toProbeDropDown.SelectedIndex = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToProbeIndex;
                        }
                        if (tag.Equals(FromProbeValueConfig))
                        {
                            m_fromSkewValue.Text = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.FromProbeValue;
                        }
                        if (tag.Equals(ToProbeValueConfig))
                        {
                            m_toSkewValue.Text = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ToProbeValue;
                        }
                    }
                }

            }
            DebugTracer.WriteDebug(GetType().Name, "HandlePropertyChanged", "Exit ");
        }

        #endregion

        /// <summary>
        /// Sets configuration
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        protected void SetConfiguration(string propertyName, object value)
        {
            // The comparison is done on ToString text, so an int 2 and a string "2" count as
            // equal. An unchanged value causes no SetProperty call and so no further change
            // notification.
            object oldValue = GetConfiguration(propertyName);
            if (!oldValue.ToString().Equals(value.ToString()))
            {
                MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.SetProperty(propertyName, value);
            }
        }

        /// <summary>
        /// Gets configuration
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected object GetConfiguration(string propertyName)
        {
            object value = null;
            // Passes straight through to the config's GetProperty with the same property-name key
            // that SetConfiguration uses.
            value = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.GetProperty(propertyName);
            return value;
        }

        #region Boilerplate code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singleton config outlives this control; detaching the handler stops it
                // keeping a reference to the disposed panel and calling into its controls.
                UnsubscribeConfigChangedEvent();
            }
            // InitializeComponent never assigns components, so this branch is skipped unless
            // another part of the control creates it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.mDeskew = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.m_toSkewValue = new Zalrotor.Scope.UI.CommonControls.BeltaraTextbox();
            this.m_fromSkewValue = new Zalrotor.Scope.UI.CommonControls.BeltaraTextbox();
            this.m_toSkewLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_fromSkewLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.Tolabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.fromLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.m_toSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_fromSourceDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.m_fromProbeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.m_toProbeDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.mDeskew.SuspendLayout();
            this.SuspendLayout();
            // 
            // mDeskew
            // 
            this.mDeskew.BackColor = System.Drawing.Color.Transparent;
            this.mDeskew.Controls.Add(this.m_toSkewValue);
            this.mDeskew.Controls.Add(this.m_fromSkewValue);
            this.mDeskew.Controls.Add(this.m_toSkewLabel);
            this.mDeskew.Controls.Add(this.m_fromSkewLabel);
            this.mDeskew.Controls.Add(this.Tolabel);
            this.mDeskew.Controls.Add(this.fromLabel);
            this.mDeskew.Controls.Add(this.m_toSourceDropDown);
            this.mDeskew.Controls.Add(this.m_fromSourceDropDown);
            this.mDeskew.Controls.Add(this.m_beltaraLine1);
            this.mDeskew.Controls.Add(this.m_fromProbeDropDown);
            this.mDeskew.Controls.Add(this.m_toProbeDropDown);
            this.mDeskew.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDeskew.Location = new System.Drawing.Point(0, 0);
            this.mDeskew.Name = "mDeskew";
            this.mDeskew.Size = new System.Drawing.Size(515, 210);
            this.mDeskew.TabIndex = 0;
            this.mDeskew.Text = "beltaraPanel1";
            // 
            // m_toSkewValue
            // 
            this.m_toSkewValue.Enabled = false;
            this.m_toSkewValue.Location = new System.Drawing.Point(253, 165);
            this.m_toSkewValue.Name = "m_toSkewValue";
            this.m_toSkewValue.Size = new System.Drawing.Size(112, 21);
            this.m_toSkewValue.TabIndex = 49;
            // 
            // m_fromSkewValue
            // 
            this.m_fromSkewValue.Enabled = false;
            this.m_fromSkewValue.Location = new System.Drawing.Point(11, 165);
            this.m_fromSkewValue.Name = "m_fromSkewValue";
            this.m_fromSkewValue.Size = new System.Drawing.Size(112, 21);
            this.m_fromSkewValue.TabIndex = 48;
            // 
            // m_toSkewLabel
            // 
            this.m_toSkewLabel.Arrow = false;
            this.m_toSkewLabel.AutoSize = true;
            this.m_toSkewLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_toSkewLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toSkewLabel.Invert = false;
            this.m_toSkewLabel.LineWidth = ((short)(1));
            this.m_toSkewLabel.Location = new System.Drawing.Point(250, 146);
            this.m_toSkewLabel.Name = "m_toSkewLabel";
            this.m_toSkewLabel.Size = new System.Drawing.Size(119, 16);
            this.m_toSkewLabel.TabIndex = 47;
            this.m_toSkewLabel.Text = "Skew Time Value";
            // 
            // m_fromSkewLabel
            // 
            this.m_fromSkewLabel.Arrow = false;
            this.m_fromSkewLabel.AutoSize = true;
            this.m_fromSkewLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.m_fromSkewLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromSkewLabel.Invert = false;
            this.m_fromSkewLabel.LineWidth = ((short)(1));
            this.m_fromSkewLabel.Location = new System.Drawing.Point(8, 146);
            this.m_fromSkewLabel.Name = "m_fromSkewLabel";
            this.m_fromSkewLabel.Size = new System.Drawing.Size(119, 16);
            this.m_fromSkewLabel.TabIndex = 46;
            this.m_fromSkewLabel.Text = "Skew Time Value";
            // 
            // Tolabel
            // 
            this.Tolabel.Arrow = false;
            this.Tolabel.AutoSize = true;
            this.Tolabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Tolabel.Invert = false;
            this.Tolabel.LineWidth = ((short)(1));
            this.Tolabel.Location = new System.Drawing.Point(256, 13);
            this.Tolabel.Name = "Tolabel";
            this.Tolabel.Size = new System.Drawing.Size(23, 16);
            this.Tolabel.TabIndex = 45;
            this.Tolabel.Text = "To";
            // 
            // fromLabel
            // 
            this.fromLabel.Arrow = false;
            this.fromLabel.AutoSize = true;
            this.fromLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.fromLabel.Font = new System.Drawing.Font("Arial", 9.57F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fromLabel.Invert = false;
            this.fromLabel.LineWidth = ((short)(1));
            this.fromLabel.Location = new System.Drawing.Point(8, 13);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(41, 16);
            this.fromLabel.TabIndex = 7;
            this.fromLabel.Text = "From";
            // 
            // m_toSourceDropDown
            // 
            this.m_toSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_toSourceDropDown.Caption = "Source";
            this.m_toSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_toSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toSourceDropDown.GrayedItems = new bool[] {
        false,
        false,
        false,
        false};
            this.m_toSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_toSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_toSourceDropDown.Location = new System.Drawing.Point(253, 43);
            this.m_toSourceDropDown.Name = "m_toSourceDropDown";
            this.m_toSourceDropDown.SelectedIndex = 1;
            this.m_toSourceDropDown.ShowGrayedListItems = true;
            this.m_toSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_toSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.PreferredSize;
            this.m_toSourceDropDown.TabIndex = 44;
            this.m_toSourceDropDown.Text = "PWR:Pereference:Deskew:Static:To:Source:DropDown";
            this.m_toSourceDropDown.UICurrentEnum = ((long)(0));
            this.m_toSourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_toSourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_toSourceDropDown.UICurrentStringValue = "";
            this.m_toSourceDropDown.UIParamID = null;
            this.m_toSourceDropDown.UIParamIndex = -1;
            this.m_toSourceDropDown.ValueItems = null;
            this.m_toSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.ToSourceDropDown_ChangeString);
            // 
            // m_fromSourceDropDown
            // 
            this.m_fromSourceDropDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_fromSourceDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_fromSourceDropDown.Caption = "Source";
            this.m_fromSourceDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_fromSourceDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromSourceDropDown.GrayedItems = new bool[] {
        false,
        false,
        false,
        false};
            this.m_fromSourceDropDown.Items = new string[] {
        "Ch1",
        "Ch2",
        "Ch3",
        "Ch4"};
            this.m_fromSourceDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_fromSourceDropDown.Location = new System.Drawing.Point(11, 43);
            this.m_fromSourceDropDown.Name = "m_fromSourceDropDown";
            this.m_fromSourceDropDown.SelectedIndex = 0;
            this.m_fromSourceDropDown.ShowGrayedListItems = true;
            this.m_fromSourceDropDown.Size = new System.Drawing.Size(80, 40);
            this.m_fromSourceDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.PreferredSize;
            this.m_fromSourceDropDown.TabIndex = 42;
            this.m_fromSourceDropDown.Text = "PWR:Pereference:Deskew:Static:From:Source:DropDown";
            this.m_fromSourceDropDown.UICurrentEnum = ((long)(0));
            this.m_fromSourceDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_fromSourceDropDown.UICurrentNumericValue = ((object)(0));
            this.m_fromSourceDropDown.UICurrentStringValue = "";
            this.m_fromSourceDropDown.UIParamID = null;
            this.m_fromSourceDropDown.UIParamIndex = -1;
            this.m_fromSourceDropDown.ValueItems = null;
            this.m_fromSourceDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.FromSourceDropDown_ChangeString);
            // 
            // m_beltaraLine1
            // 
            this.m_beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.VERT;
            this.m_beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.SOLID;
            this.m_beltaraLine1.Location = new System.Drawing.Point(246, 21);
            this.m_beltaraLine1.Name = "m_beltaraLine1";
            this.m_beltaraLine1.Size = new System.Drawing.Size(1, 166);
            this.m_beltaraLine1.SQEName = "";
            this.m_beltaraLine1.TabIndex = 16;
            // 
            // m_fromProbeDropDown
            // 
            this.m_fromProbeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_fromProbeDropDown.Caption = "Probe";
            this.m_fromProbeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_fromProbeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fromProbeDropDown.GrayedItems = new bool[] {
        false,
        false};
            this.m_fromProbeDropDown.Items = new string[] {
        "TCPA400 w/ TCP312XL ",
        "Absolute"};
            this.m_fromProbeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_fromProbeDropDown.Location = new System.Drawing.Point(10, 89);
            this.m_fromProbeDropDown.Name = "m_fromProbeDropDown";
            this.m_fromProbeDropDown.SelectedIndex = 0;
            this.m_fromProbeDropDown.ShowGrayedListItems = true;
            this.m_fromProbeDropDown.Size = new System.Drawing.Size(230, 44);
            this.m_fromProbeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.PreferredSize;
            this.m_fromProbeDropDown.TabIndex = 41;
            this.m_fromProbeDropDown.Text = "PWR:Pereference:Deskew:Static:From:Probe:DropDown";
            this.m_fromProbeDropDown.UICurrentEnum = ((long)(0));
            this.m_fromProbeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_fromProbeDropDown.UICurrentNumericValue = ((object)(0));
            this.m_fromProbeDropDown.UICurrentStringValue = "";
            this.m_fromProbeDropDown.UIParamID = null;
            this.m_fromProbeDropDown.UIParamIndex = -1;
            this.m_fromProbeDropDown.ValueItems = null;
            this.m_fromProbeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.FromProbeDropDown_ChangeString);
            // 
            // m_toProbeDropDown
            // 
            this.m_toProbeDropDown.BackColor = System.Drawing.Color.Transparent;
            this.m_toProbeDropDown.Caption = "Probe";
            this.m_toProbeDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_toProbeDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_toProbeDropDown.GrayedItems = new bool[] {
        false,
        false};
            this.m_toProbeDropDown.Items = new string[] {
        "Percentage",
        "Absolute"};
            this.m_toProbeDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.FromItems;
            this.m_toProbeDropDown.Location = new System.Drawing.Point(253, 89);
            this.m_toProbeDropDown.Name = "m_toProbeDropDown";
            this.m_toProbeDropDown.SelectedIndex = 0;
            this.m_toProbeDropDown.ShowGrayedListItems = true;
            this.m_toProbeDropDown.Size = new System.Drawing.Size(230, 44);
            this.m_toProbeDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.PreferredSize;
            this.m_toProbeDropDown.TabIndex = 43;
            this.m_toProbeDropDown.Text = "PWR:Pereference:Deskew:Static:To:Probe:DropDown";
            this.m_toProbeDropDown.UICurrentEnum = ((long)(0));
            this.m_toProbeDropDown.UICurrentEnumIndex = ((long)(0));
            this.m_toProbeDropDown.UICurrentNumericValue = ((object)(0));
            this.m_toProbeDropDown.UICurrentStringValue = "";
            this.m_toProbeDropDown.UIParamID = null;
            this.m_toProbeDropDown.UIParamIndex = -1;
            this.m_toProbeDropDown.ValueItems = null;
            this.m_toProbeDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.ToProbeDropDown_ChangeString);
            //
            // DeskewStaticPreferencesPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mDeskew);
            this.Name = "DeskewStaticPreferencesPanel";
            this.Size = new System.Drawing.Size(515, 210);
            this.mDeskew.ResumeLayout(false);
            this.mDeskew.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
#endregion
