/*
 * An options panel that adds a "Filter Current" check box to the inherited edge source controls
 * and sets the limits of the reference level and hysteresis inputs. The constructor builds the
 * check box first, then InitControls reads the edge source unit and the FilterCurrent setting from
 * the configuration. Clicking the box writes FilterCurrent back to the configuration. A
 * FilterCurrent property change from the measurement configuration pushes the value back into the
 * box, so box and setting follow each other in both directions. Each display override fills an
 * absolute model in volts and a percent model with limits, coarse step and current value, then
 * binds each model to its display.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Framework;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Summary description for EdgeSourceUserControl.
    /// </summary>
    public class HiPowerFinderEdgeSourceUserControl : OptionsUserControl
    {
        #region instance variables

        /// <summary>
        /// One key serves for reading, writing and matching change notifications, so those three
        /// uses always refer to the same setting.
        /// </summary>
        private const string FilterCurrPropertyName = "FilterCurrent";
        /// <summary>
        /// Coarse steps handed to the display models: percent hysteresis moves in steps of 10,
        /// while percent reference level moves in steps of 1.
        /// </summary>
        private const double HystresisResolutionForPercentage = 10.0F;
        private const double RefLevelResolutionForPercentage = 1.0F;
        private const double RefLevelResolutionForAbsolute = 0.001;
        private const double HystresisResolutionForAbsolute = 0.01;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox m_filterCurrentCheckBox;

        #endregion 

        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Beltara.Scope.Applications.DPOPower.HiPowerFinderEdgeSourceUserControl"/> class.
        /// </summary>
        /// <param name="configuration"></param>
        public HiPowerFinderEdgeSourceUserControl(IConfiguration configuration) : base(configuration)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Set the controls as per the measurement configuration
            InitControls();
        }
        #endregion

        #region private/protected methods

        /// <summary>
        /// Must run after InitializeComponent, because the check box only exists once it has been
        /// created there.
        /// </summary>
        private void InitControls()
        {
            m_filterCurrentCheckBox.Enabled = true;
            m_filterCurrentCheckBox.Visible = true;
            m_edgeSourceUnitsDropDown.Enabled = true;
            m_edgeSourceUnitsDropDown.Visible = true;

            string currentSourceUnit = Convert.ToString(this.GetConfiguration("EdgeSourceUnit"));
            // The unit is read as text and handed to the inherited visibility handler, which
            // decides which displays to show for that unit.
            HandleBeltaraDisplayVisibility(currentSourceUnit);

            UpdateFilterCurrent();
        }

        /// <summary>
        /// The base handling runs first. Only a change named FilterCurrent with a non-null value
        /// touches this control; other properties and null values are ignored here.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);

            string propertyName = e.PropertyName;
            // The cast throws InvalidCastException if the measurement configuration does not
            // implement IPropertyInfo.
            object filterCurrent = ((IPropertyInfo)mMeasurementConfiguration).GetProperty(propertyName);
            if (filterCurrent != null)
            {
                // Update controls accordingly
                if (propertyName == FilterCurrPropertyName)
                {
                    // Convert.ToBoolean accepts a boxed bool or text such as "True", so this path
                    // is looser than the direct cast in UpdateFilterCurrent.
                    bool value = Convert.ToBoolean(filterCurrent);
                    SetFilterCurrentState(value);
                }
            }
        }

        /// <summary>
        /// Setting Checked in code raises CheckedChanged but not Click, so mirroring a
        /// configuration change does not write the value back again.
        /// </summary>
        private void SetFilterCurrentState(bool value)
        {
            m_filterCurrentCheckBox.Checked = value;
        }

        /// <summary>
        /// Update the reference level beltara display
        /// </summary>
        protected override void UpdateRefLevelBeltaraDisplay() 
        {
			// beltara display absolute
			m_refLevelBeltaraDisplayAbs.Tag = mpkModelRefAbs;
			
			/* set levels right */
			mpkModelRefAbs.Min = -5990d;
			// The absolute reference level spans -5990 V to 5990 V with a coarse step of 0.001.
			mpkModelRefAbs.Max = 5990d;
			mpkModelRefAbs.CoarseResolution = RefLevelResolutionForAbsolute;
			// This is an unboxing cast: a setting stored as anything other than a boxed double,
			// even an int, throws InvalidCastException.
			double refLevelAbsoluteVal = (double)GetConfiguration("RefLevelAbsolute");
			mpkModelRefAbs.Value = refLevelAbsoluteVal;
			mpkModelRefAbs.Units = "V";
			mpkModelRefAbs.IsFineResolution = true;
			// The displayed text comes from the model's Process result. The min and max strings
			// come from the same model, so the limits show in the same units.
			m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
			m_refLevelBeltaraDisplayAbs.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
			m_refLevelBeltaraDisplayAbs.MinValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Min);
			m_refLevelBeltaraDisplayAbs.MaxValue = mpkModelRefAbs.ConstructMinMaxWithUnits(mpkModelRefAbs.Max);


			m_refLevelBeltaraDisplayPercent.Tag = mpkModelRefPercnt;

			// The percent reference level is limited to 10 to 90 with a coarse step of 1.
			mpkModelRefPercnt.Min = 10d;
			mpkModelRefPercnt.Max = 90d;
			mpkModelRefPercnt.CoarseResolution = RefLevelResolutionForPercentage;
			double refLevelPercnt = (double)GetConfiguration("RefLevelPercentage");
			mpkModelRefPercnt.Value = refLevelPercnt;
			mpkModelRefPercnt.Units = "%";
			mpkModelRefPercnt.IsFineResolution = true;
			m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
			m_refLevelBeltaraDisplayPercent.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
			m_refLevelBeltaraDisplayPercent.MinValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Min);
			m_refLevelBeltaraDisplayPercent.MaxValue = mpkModelRefPercnt.ConstructMinMaxWithUnits(mpkModelRefPercnt.Max);
        }

        /// <summary>
        /// Update the hysteresis beltara dipslay
        /// </summary>
        protected override void UpdateHysBeltaraDisplay()
        {
	// beltara display absolute/percent
			m_hysBeltaraDisplayAbs.Tag = mpkModelHysAbs;
			/* set levels right */
			mpkModelHysAbs.Min = 0d;
			// The absolute hysteresis spans 0 V to 3000 V with a coarse step of 0.01.
			mpkModelHysAbs.Max = 3000d;
			mpkModelHysAbs.CoarseResolution = HystresisResolutionForAbsolute;
			// Despite its name, refLevelAbsoluteVal holds the absolute hysteresis setting here.
			double refLevelAbsoluteVal = (double)GetConfiguration("HysteresisValueAbsolute");
			mpkModelHysAbs.Value = refLevelAbsoluteVal;
			mpkModelHysAbs.Units = "V";
			mpkModelHysAbs.IsFineResolution = true;
			m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
			m_hysBeltaraDisplayAbs.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
			m_hysBeltaraDisplayAbs.MinValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Min);
			m_hysBeltaraDisplayAbs.MaxValue = mpkModelHysAbs.ConstructMinMaxWithUnits(mpkModelHysAbs.Max);


			m_hysBeltaraDisplayPercent.Tag = mpkModelHysPercnt;
			
			mpkModelHysPercnt.Min = 1d;
			mpkModelHysPercnt.Max = 40d;
			// With a range of 1 to 40 and a coarse step of 10, a coarse move from 1 lands on 11,
			// then 21, then 31.
			mpkModelHysPercnt.CoarseResolution = HystresisResolutionForPercentage;
			double refLevelPercnt = (double)GetConfiguration("HysteresisValuePercentage");
			mpkModelHysPercnt.Value = refLevelPercnt;
			mpkModelHysPercnt.Units = "%";
			mpkModelHysPercnt.IsFineResolution = true;
			m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
			m_hysBeltaraDisplayPercent.ChangeValue += new Zalrotor.Scope.UI.CommonControls.ChangeValueHandler(this.HandleBeltaraDisplayChangeValue);
			m_hysBeltaraDisplayPercent.MinValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Min);
			m_hysBeltaraDisplayPercent.MaxValue = mpkModelHysPercnt.ConstructMinMaxWithUnits(mpkModelHysPercnt.Max);
		
        }

        private void UpdateFilterCurrent()
        {
            // A direct unboxing cast, so the FilterCurrent setting must be stored as a bool or
            // this throws.
            bool isFlterCurrent = (bool)GetConfiguration(FilterCurrPropertyName);
            m_filterCurrentCheckBox.Checked = isFlterCurrent;
        }

        #endregion 


        #region Handlers


        /// <summary>
        /// With the default AutoCheck, the box toggles Checked before raising Click, so the value
        /// written here is already the new state.
        /// </summary>
        private void m_filterCurrentCheckBox_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                SetConfiguration(FilterCurrPropertyName, (bool)(m_filterCurrentCheckBox.Checked));
            }
        }


        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When called from a finalizer, disposing is false and managed components are left
            // alone.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_filterCurrentCheckBox = new System.Windows.Forms.CheckBox();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.m_filterCurrentCheckBox);
            // 
            // m_filterCurrentButton
            // 
            this.m_filterCurrentCheckBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.m_filterCurrentCheckBox.Location = new System.Drawing.Point(180, 34);
            this.m_filterCurrentCheckBox.Name = "m_filterCurrentButton";
            this.m_filterCurrentCheckBox.TabIndex = 45;
            this.m_filterCurrentCheckBox.Text = "Filter Current";
            this.m_filterCurrentCheckBox.Click += new System.EventHandler(this.m_filterCurrentCheckBox_Click);
            this.mMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
