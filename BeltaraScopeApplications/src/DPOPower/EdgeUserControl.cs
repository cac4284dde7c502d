/*
 * Binds an edge type pad (Rise, Fall) and a polarity pad (Positive, Negative) to the string
 * configuration properties "EdgeType" and "Polarity". A click stores the button text, and a change
 * event for either property re-checks the matching button. Both pads start hidden and disabled
 * until their Enable methods run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using BeltaraRadioButton = Zalrotor.Scope.UI.CommonControls.BeltaraRadioButton;

namespace Beltara.Scope.Applications.DPOPower
{
	public partial class EdgeUserControl : BaseUserControl
	{
		#region  "Constants"

		private const String CLASS_NAME = "EdgeUserControl";

		#endregion
		#region  "Constructors"

        /// <summary>
        /// Builds only the base layout; the two pads exist only after the configuration constructor
        /// runs InitializeComponent.
        /// </summary>
        public EdgeUserControl()
		{
        }
		/// <summary>
		/// The base constructor subscribes to configuration changes before this body runs;
		/// InitializeComponent must come before Initialize, which uses the pads.
		/// </summary>
		public EdgeUserControl(IConfiguration configuration) : base(configuration)
		{
			DebugTracer.WriteDebug(this.GetType().Name, "ctor", "ENTRY");
			InitializeComponent();
			Initialize();
			DebugTracer.WriteDebug(this.GetType().Name, "ctor", "EXIT");
		}
		#endregion

		private void Initialize()
		{
			SetEdgetypeDisplayState();
			SetPolarityDisplayState();
			SetDefault();
		}

		private void SetDefault()
		{
			SetEdgeTypeButton();
			SetPolarityButton();
		}

		/// <summary>
		/// Checks each radio button whose text equals the current "EdgeType" string, reading the
		/// configuration once per button; a non-string value makes the cast throw, and non-matching
		/// buttons are left untouched.
		/// </summary>
		private void SetEdgeTypeButton()
		{
			foreach (Control control in m_edgeTypeButtonPad.Controls)
			{
				BeltaraRadioButton beltaraButton = control as BeltaraRadioButton;
				if (beltaraButton != null)
				{
					BeltaraRadioButton objcontrol = (BeltaraRadioButton)beltaraButton;
					if (objcontrol.ButtonText == (String)GetConfiguration("EdgeType"))
					{
						beltaraButton.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Same matching as SetEdgeTypeButton, against "Polarity".
		/// </summary>
		private void SetPolarityButton()
		{
			foreach (Control control in m_polarityButtonPad.Controls)
			{
				BeltaraRadioButton beltaraButton = control as BeltaraRadioButton;
				if (beltaraButton != null)
				{
					BeltaraRadioButton objcontrol = (BeltaraRadioButton)beltaraButton;
					if (objcontrol.ButtonText == (String)GetConfiguration("Polarity"))
					{
						beltaraButton.Checked = true;
					}
				}
			}
		}

		#region  "External Publishable Public Method(s)"

		private void SetEdgetypeDisplayState()
		{
			m_edgeTypeButtonPad.Visible = false;
			m_edgeTypeButtonPad.Enabled = false;
		}

		private void SetPolarityDisplayState()
		{
			m_polarityButtonPad.Visible = false;
			m_polarityButtonPad.Enabled = false;
		}

		public void EnableEdgeTypeDisplays()
		{
			m_edgeTypeButtonPad.Visible = true;
			m_edgeTypeButtonPad.Enabled = true;
		}

		public void EnablePolarityDisplays()
		{
			m_polarityButtonPad.Visible = true;
			m_polarityButtonPad.Enabled = true;
		}

		/// <summary>
		/// controlPosition is the 1-based column among numberOfControls columns, and the row
		/// arguments centre the pad vertically. For example, in a 467 x 230 control at position 1
		/// of 2, the 115 x 104 pad lands at x = 116 - 57 = 59, y = 115 - 52 = 63.
		/// </summary>
		public void SetEdgeTypeControlPosition(int numberOfControls, int controlPosition)
		{
			this.SetUserControlPosition(m_edgeTypeButtonPad, numberOfControls, controlPosition, 1, 1);
		}

		public void SetPolarityControlPosition(int numberOfControls, int controlPosition)
		{
			this.SetUserControlPosition(m_polarityButtonPad, numberOfControls, controlPosition, 1, 1);
		}

		#endregion

		#region "BeltaraButtonPad Events"

		/// <summary>
		/// Stores the clicked button's text, e.g. "Fall", as EdgeType.
		/// </summary>
		protected void m_edgeTypeButtonPad_ButtonClicked(Object p_objParent, EventArgs e)
		{
			if (p_objParent != null)
			{
				String propValue = ((BeltaraRadioButton)p_objParent).ButtonText;
				this.SetConfiguration("EdgeType", propValue);
            }
		}

		protected void m_polarityButtonPad_ButtonClicked(Object p_objParent, EventArgs e)
		{
			if (p_objParent != null)
			{
				String propValue = ((BeltaraRadioButton)p_objParent).ButtonText;
				this.SetConfiguration("Polarity", propValue);
			}
		}

		#endregion

		#region "PowerConfigurationProperty Events Handler(s)"

		/// <summary>
		/// The base handler is not called; only EdgeType and Polarity trigger a refresh.
		/// </summary>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			String propertyName = e.PropertyName;
			if (propertyName == "EdgeType")
			{
				this.SetEdgeTypeButton();
			}

			if (propertyName == "Polarity")
			{
				this.SetPolarityButton();
			}
		}

        #endregion
    }
}
