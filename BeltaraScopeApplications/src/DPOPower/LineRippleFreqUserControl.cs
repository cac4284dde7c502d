/*
 * Sets up the shared ripple-frequency control by enabling and showing the inherited button pad at
 * (10, 26) once the base constructor has finished. Disposal releases the components container if
 * it is set and then hands off to the base.
 */
using Beltara.Scope.Applications.Common.Interfaces;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower;

namespace Beltara.Scope.Applications.DPOPower
{
    public class LineRippleFreqUserControl : BaseRipFreqUserControl
    {
        private IContainer components;

        public LineRippleFreqUserControl(IConfiguration configuration) : base(configuration)
        {
            // The base constructor has already run at this point, so the pad's placement is
            // applied after any layout the base sets.
            InitControls();
        }

        private void InitControls()
        {
            m_objRippleFreqButtonPad.Enabled = true;
            m_objRippleFreqButtonPad.Visible = true;
            m_objRippleFreqButtonPad.Location = new Point(10, 26);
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
