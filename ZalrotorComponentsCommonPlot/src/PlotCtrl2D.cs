using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Windows Forms control that hosts 2D plots. A plot subscribes to the control's mouse, size
    /// and paint events and draws itself with its renderers inside its bounding box.
    /// </summary>
    public class PlotCtrl2D : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotCtrl2D"/> class.
        /// </summary>
        public PlotCtrl2D()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PlotCtrl2D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // Plots repaint on every mouse move of a drag, so painting is double buffered.
            this.DoubleBuffered = true;
            this.Name = "PlotCtrl2D";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
