/*
 * Shows one of three preference panels at a time next to a tab strip and keeps the global
 * measurement configuration's DeskewSelected value in step with the chosen tab. The constructor
 * places all three panels at one spot, starts on the static deskew panel, and adds them to the
 * window panel. A tab change hides every panel, shows the one for the new tab, and toggles the
 * Perform Deskew button. That button hands a Deskew prerequisite to the shared power measurement
 * manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.UI.CommonControls;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class PreferenceSetupOCW : BaseOCW
    {
        /// <summary>
        /// All three panels share the location (103, 30), so visibility alone decides which one the
        /// user sees.
        /// </summary>
        DeskewStaticPreferencesPanel m_DeskewStaticPreferencesPanel = new DeskewStaticPreferencesPanel();
        DeskewRealPreferencesPanel m_DeskewRealPreferencesPanel = new DeskewRealPreferencesPanel();
        IProbePreferancesPanel m_IprobePrefreancesPanel = new IProbePreferancesPanel();        
        public PreferenceSetupOCW()
        {            
            InitializeComponent();

            // Set directly so the global value matches the starting tab before any tab change
            // happens.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewSelected = "Deskew Static";

            m_DeskewStaticPreferencesPanel.Location = new Point(103, 30);
            m_DeskewRealPreferencesPanel.Location = new Point(103, 30);
            m_IprobePrefreancesPanel.Location = new Point(103, 30);

            m_DeskewRealPreferencesPanel.Visible = false;
            m_DeskewStaticPreferencesPanel.Visible = true;
            m_IprobePrefreancesPanel.Visible = false;
            performDeskewPushButton.Visible = true;

            // Index 1 is the second designer tab, "Deskew Static", matching the visible panel and
            // the value set above.
            preferenceBeltaraTab.CurrentTab = 1;

            controlWindowPanel.Controls.Add(m_DeskewStaticPreferencesPanel);
            controlWindowPanel.Controls.Add(m_DeskewRealPreferencesPanel);
            controlWindowPanel.Controls.Add(m_IprobePrefreancesPanel);
        }
 /// <summary>
        /// Handles the tab change event of the beltara tab
        /// </summary>
        /// <param name="obj">The sender object</param>
        /// <param name="e">The event type argument</param>
        public void preferenceBeltaraTab_OnTabChange(object obj, EventArgs e)
        {        
            // Hiding every panel first guarantees only the chosen one ends up visible.
            int tabIndex = preferenceBeltaraTab.CurrentTab;
            m_DeskewRealPreferencesPanel.Visible = false;
            m_DeskewStaticPreferencesPanel.Visible = false;
            m_IprobePrefreancesPanel.Visible = false;

            // Example: index 0 (IProbe) shows its panel and hides the deskew button; an index
            // outside 0 to 2 leaves every panel hidden and the button unchanged.
            switch (tabIndex)
            {
                case 0:                    
                    m_IprobePrefreancesPanel.Visible = true;
                    performDeskewPushButton.Visible = false;
                    break;
                case 1:
                    m_DeskewStaticPreferencesPanel.Visible = true;
                    performDeskewPushButton.Visible = true;
                    break;
                case 2:                    
                    m_DeskewRealPreferencesPanel.Visible = true;
                    performDeskewPushButton.Visible = true;
                    break;             
            }

            // Stores the tab's text, for example "Deskew Real Time" for index 2.
            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewSelected = preferenceBeltaraTab.Items[tabIndex];
        }

        /// <summary>
        /// Handles the click event of the perform deskew button
        /// </summary>
        /// <param name="obj">The sender object</param>
        /// <param name="e">The event type argument</param>
        public void performDeskewPushButton_Click(object obj, EventArgs e)
        {
            Beltara.Scope.Applications.Common.PreRequisiteType deskewType = Beltara.Scope.Applications.Common.PreRequisiteType.Deskew;
            PowerMeasurementManager.Instance.ProcessMeasurements(deskewType);
        }
    }
}
