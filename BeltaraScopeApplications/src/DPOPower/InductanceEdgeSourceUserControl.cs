/*
 * Reuses the base edge-source selector as it is, except that the drop-down moves to (25, 10) after
 * the empty designer setup.
 */
using Beltara.Scope.Applications.Common.Interfaces;
namespace Beltara.Scope.Applications.DPOPower
{
    public class InductanceEdgeSourceUserControl : EdgeSourceSelectionUserControl
    {
        private System.ComponentModel.IContainer components;
        public InductanceEdgeSourceUserControl(IConfiguration config)
            : base(config)
        {
            InitializeComponent();
            mEdgeSourceDropDown.Location = new System.Drawing.Point(25, 10);
        }
        #region IDisposable Members
        /// <summary>
        /// components is never assigned, so this only forwards to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
