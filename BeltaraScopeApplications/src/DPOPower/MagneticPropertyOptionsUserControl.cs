using System;
using Beltara.Scope.Applications.Common.UserInterface;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Microsoft.Win32;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.DPOPower {
    /// <summary>
    /// This class shows the edge source and level fields of the magnetic property options.
    /// </summary>

    public class MagneticPropertyOptionsUserControl : OptionsUserControl {
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Instantiates an instance of <see cref="MagneticPropertyOptionsUserControl"/> 
        /// </summary>
        /// <param name="configuration"></param>
        public MagneticPropertyOptionsUserControl(IConfiguration configuration)
            : base(configuration) {
            // initializing UI

            InitControls();
          

        }

        /// <summary>
        /// The edge-source dropdown and the displays used here belong to OptionsUserControl. This
        /// class's InitializeComponent creates no controls.
        /// </summary>
        private void InitControls() {
            
            // V/I Option 
            this.m_edgeSourceUnitsDropDown.Enabled = true;
            this.m_edgeSourceUnitsDropDown.Visible = true;
            // The stored EdgeSourceUnit string decides which displays
            // HandleBeltaraDisplayVisibility shows.
            string edgeSourceUnitsDropDown = Convert.ToString(GetConfiguration("EdgeSourceUnit"));
          
            HandleBeltaraDisplayVisibility(edgeSourceUnitsDropDown);

        }

        /// <summary>
        /// Overridden function to update Reference Level string display
        /// </summary>
        override protected void UpdateRefLevelBeltaraDisplay() {
            // for absolute value
            this.m_refLevelBeltaraDisplayAbs.Tag = this.mpkModelRefAbs;
            // The absolute reference level is limited to -5990 V through 5990 V, in coarse steps
            // of 0.001 V. The limits are set before Value, so the model holds its range before it
            // gets the stored value.
            this.mpkModelRefAbs.Min = -5990.0;
            this.mpkModelRefAbs.Max = 5990.0;
            this.mpkModelRefAbs.CoarseResolution = 0.001;
            // This is an unboxing cast. The stored setting must be a boxed double, because an int
            // or a null throws here.
            double refLevelAbs = (double)GetConfiguration("RefLevelAbsolute");
            this.mpkModelRefAbs.Value = refLevelAbs;
            this.mpkModelRefAbs.Units = "V";
            this.mpkModelRefAbs.IsFineResolution = true;
            // Process runs after Value and Units are set, so the shown string matches the stored
            // level.
            this.m_refLevelBeltaraDisplayAbs.UICurrentStringValue = mpkModelRefAbs.Process();
            // Every call of this method attaches the handler again. After two calls, one edit
            // raises HandleBeltaraDisplayChangeValue twice.
            this.m_refLevelBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            // The display's limit strings are built from the model's Min and Max, so they always
            // match the range set above.
            this.m_refLevelBeltaraDisplayAbs.MinValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Min);
            this.m_refLevelBeltaraDisplayAbs.MaxValue = this.mpkModelRefAbs.ConstructMinMaxWithUnits(this.mpkModelRefAbs.Max);

            // for percentage value
            this.m_refLevelBeltaraDisplayPercent.Tag = this.mpkModelRefPercnt;
            // The percentage reference level runs from 1 % to 99 % in coarse steps of 0.1 %.
            this.mpkModelRefPercnt.Min = 1.0;
            this.mpkModelRefPercnt.Max = 99.0;
            this.mpkModelRefPercnt.CoarseResolution = 0.1;
            double refLevelPercnt = (double)GetConfiguration("RefLevelPercentage");
            this.mpkModelRefPercnt.Value = refLevelPercnt;
            this.mpkModelRefPercnt.Units = "%";
            this.mpkModelRefPercnt.IsFineResolution = true;
            this.m_refLevelBeltaraDisplayPercent.UICurrentStringValue = mpkModelRefPercnt.Process();
            this.m_refLevelBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_refLevelBeltaraDisplayPercent.MinValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Min);
            this.m_refLevelBeltaraDisplayPercent.MaxValue = this.mpkModelRefPercnt.ConstructMinMaxWithUnits(this.mpkModelRefPercnt.Max);

        }

        /// <summary>
        /// Overridden function to update Hysteresis string display
        /// </summary>
        override protected void UpdateHysBeltaraDisplay() {
            // for absolute value
            this.m_hysBeltaraDisplayAbs.Tag = this.mpkModelHysAbs;
            // Absolute hysteresis runs from 0 V to 3000 V in coarse steps of 0.01 V.
            this.mpkModelHysAbs.Min = 0.0;
            this.mpkModelHysAbs.Max = 3000.0;
            this.mpkModelHysAbs.CoarseResolution = 0.01;
            double hysAbs = (double)GetConfiguration("HysteresisValueAbsolute");
            this.mpkModelHysAbs.Value = hysAbs;
            this.mpkModelHysAbs.Units = "V";
            this.mpkModelHysAbs.IsFineResolution = true;
            this.m_hysBeltaraDisplayAbs.UICurrentStringValue = mpkModelHysAbs.Process();
            this.m_hysBeltaraDisplayAbs.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayAbs.MinValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Min);
            this.m_hysBeltaraDisplayAbs.MaxValue = this.mpkModelHysAbs.ConstructMinMaxWithUnits(this.mpkModelHysAbs.Max);

            // for percentage value
            this.m_hysBeltaraDisplayPercent.Tag = this.mpkModelHysPercnt;
            // Percentage hysteresis runs from 1 % to 50 % in whole-percent coarse steps. Like the
            // other values, the stored setting must be a boxed double.
            this.mpkModelHysPercnt.Min = 1.0;
            this.mpkModelHysPercnt.Max = 50.0;
            this.mpkModelHysPercnt.CoarseResolution = 1;
            double hysPercnt = (double)GetConfiguration("HysteresisValuePercentage");
            this.mpkModelHysPercnt.Value = hysPercnt;
            this.mpkModelHysPercnt.Units = "%";
            this.mpkModelHysPercnt.IsFineResolution = true;
            this.m_hysBeltaraDisplayPercent.UICurrentStringValue = mpkModelHysPercnt.Process();
            this.m_hysBeltaraDisplayPercent.ChangeValue += new ChangeValueHandler(HandleBeltaraDisplayChangeValue);
            this.m_hysBeltaraDisplayPercent.MinValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Min);
            this.m_hysBeltaraDisplayPercent.MaxValue = this.mpkModelHysPercnt.ConstructMinMaxWithUnits(this.mpkModelHysPercnt.Max);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
        }
        #endregion
    }
}
