/*
 * Sets up the shared ripple-frequency control by enabling and showing the inherited frequency
 * display at (3, 28) once the base constructor has finished. Disposal releases the components
 * container if it is set and then hands off to the base.
 */
using Beltara.Scope.Applications.Common.Interfaces;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower;

namespace Beltara.Scope.Applications.DPOPower
{
    public class SwitchingRippleFreqUserControl : BaseRipFreqUserControl
    {
        private IContainer components;

        public SwitchingRippleFreqUserControl(IConfiguration configuration) : base(configuration)
        {
            // The base constructor has already run at this point, so the display's placement is
            // applied after any layout the base sets.
            InitControls();
        }

        private void InitControls()
        {
            m_objRippleFreqDisplay.Enabled = true;
            m_objRippleFreqDisplay.Visible = true;
            m_objRippleFreqDisplay.Location = new Point(3, 28);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
