/*
 * Overlay control window that builds its designer layout, takes as Owner the parent form the AIL
 * singleton returns, and ignores key presses.
 */
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class BaseOCW : Zalrotor.Scope.UI.ControlWindows.OverlayControlWindowBase
	{
		public BaseOCW()
		{
			InitializeComponent();

            Owner = AILClass.Instance.getParentForm();
		}

		public override void OnOCWKeyDown(object sender, KeyEventArgs e)
		{
			
		}
	}
}
