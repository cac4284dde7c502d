// Stand-in for the scope's control-window library (Zalrotor.Scope.UI.ControlWindows): the overlay
// control window (a Form with a close button and a gripper) and the captioned panel used inside it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrotor.Scope.UI.ControlWindows
{
    public enum CaptionBarWidthEnum { Full, RegularWidth, Standard = RegularWidth, Wide, OCW, Narrow }

    /// <summary>The close button; Text is its identifier, it shows "X".</summary>
    public class ControlWindowCloseButton : Button
    {
        private string id = string.Empty;

        public ControlWindowCloseButton()
        {
            base.Text = "X";
            Size = new Size(24, 24);
        }

        public new string Text
        {
            get { return id; }
            set { id = value ?? string.Empty; }
        }
    }

    /// <summary>The grip by which an overlay window is dragged.</summary>
    public class BeltaraControlWindowGripper : Panel
    {
        public string SQEName { get; set; }
    }

    /// <summary>A panel with a caption line at its top.</summary>
    public class ControlWindowPanel : Panel
    {
        private string caption = string.Empty;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Invalidate(); }
        }

        public CaptionBarWidthEnum CaptionBarWidth { get; set; }

        public bool ShowDropShadow { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, caption, Font, new Point(4, 2), ForeColor);
        }
    }

    /// <summary>
    /// An overlay control window: a borderless Form with a close button and a gripper that moves it.
    /// The close button calls OnCloseButtonClick, which closes the window.
    /// </summary>
    public class OverlayControlWindowBase : Form
    {
        protected ControlWindowCloseButton m_objOCWCloseButton;

        protected BeltaraControlWindowGripper m_objCWGripper;

        private Point dragStart;

        public OverlayControlWindowBase()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            KeyPreview = true;

            m_objCWGripper = new BeltaraControlWindowGripper { Location = new Point(0, 0), Size = new Size(40, 24), Cursor = Cursors.SizeAll };
            m_objCWGripper.MouseDown += (s, e) => dragStart = e.Location;
            m_objCWGripper.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
                }
            };

            m_objOCWCloseButton = new ControlWindowCloseButton { Location = new Point(ClientSize.Width - 28, 4) };
            m_objOCWCloseButton.Click += (s, e) => OnCloseButtonClick(s, e);

            Controls.Add(m_objCWGripper);
            Controls.Add(m_objOCWCloseButton);
            KeyDown += (s, e) => OnOCWKeyDown(s, e);
        }

        public virtual void OnOCWKeyDown(object sender, KeyEventArgs e)
        {
        }

        protected virtual void OnCloseButtonClick(object p_objCloseButton, EventArgs p_objEventArg)
        {
            Close();
        }

        public virtual void OCWHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            p_strHelpFileName = string.Empty;
            p_ContextID = string.Empty;
        }
    }
}
