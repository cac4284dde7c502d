using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;

namespace Beltara.Scope.Applications.Common.UserInterface.Utils
{
    /// <summary>
    /// Draws the screen image of a panel's child controls for the scope's screen capture. A control
    /// that draws its own image (IImageManager) is asked to do so; any other visible control is
    /// rendered to a bitmap and drawn at its place on the screen.
    /// </summary>
    public class PanelImageManager
    {
        /// <summary>
        /// Draws one control into the screen graphics.
        /// </summary>
        /// <param name="p_objGrx">Screen's graphics object</param>
        /// <param name="p_objControl">Control to draw</param>
        /// <param name="p_eDrawMode">Draw Mode - Color/Monochrome</param>
        /// <returns>True if succeeds, otherwise False</returns>
        public bool DrawTheScreenImage(Graphics p_objGrx, Control p_objControl, ColorSchemes p_eDrawMode)
        {
            if (p_objGrx == null || p_objControl == null || !p_objControl.Visible)
            {
                return true;
            }

            IImageManager imageManager = p_objControl as IImageManager;
            if (imageManager != null)
            {
                return imageManager.DrawScreenImage(p_objGrx, p_eDrawMode);
            }

            DrawControl(p_objGrx, p_objControl);
            return true;
        }

        /// <summary>
        /// Draws a picture box into the screen graphics.
        /// </summary>
        /// <param name="p_objGrx">Screen's graphics object</param>
        /// <param name="p_objPictureBox">Picture box to draw</param>
        public void DrawPictureBox(Graphics p_objGrx, PictureBox p_objPictureBox)
        {
            if (p_objGrx == null || p_objPictureBox == null || !p_objPictureBox.Visible)
            {
                return;
            }

            if (p_objPictureBox.Image != null)
            {
                Rectangle destRectangle = p_objPictureBox.RectangleToScreen(p_objPictureBox.ClientRectangle);
                p_objGrx.DrawImage(p_objPictureBox.Image, destRectangle);
            }
            else
            {
                DrawControl(p_objGrx, p_objPictureBox);
            }
        }

        /// <summary>
        /// Renders the control to a bitmap of its own size and draws it at its screen rectangle.
        /// </summary>
        private void DrawControl(Graphics p_objGrx, Control p_objControl)
        {
            if (p_objControl.Width <= 0 || p_objControl.Height <= 0)
            {
                return;
            }

            using (Bitmap bitmap = new Bitmap(p_objControl.Width, p_objControl.Height))
            {
                Rectangle rectangle = new Rectangle(0, 0, p_objControl.Width, p_objControl.Height);
                p_objControl.DrawToBitmap(bitmap, rectangle);
                Rectangle destRectangle = p_objControl.RectangleToScreen(p_objControl.ClientRectangle);
                p_objGrx.DrawImage(bitmap, destRectangle);
            }
        }
    }
}
