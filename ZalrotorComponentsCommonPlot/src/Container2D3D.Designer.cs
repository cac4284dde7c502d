using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>Container for switching 2D and 3D Plot Controls.</summary>
    public class Container2D3D : UserControl
    {
        private IPlot plot = null;

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Gets the 2D plot control.</summary>
        public Common.Plot.PlotCtrl2D PlotCtrl2D { get { return this.plot.PlotControl2D; } }

        /// <summary>Gets the 3D plot control.</summary>
        public Common.Plot.PlotCtrl3D PlotCtrl3D { get { return this.plot.PlotControl3D; } }

        /// <summary>Gets the underlying Plot.</summary>
        public IPlot Plot { get { return this.plot; } }
               

        /// <summary>Initializes a new instance of the Container2D3D class.</summary>
        public Container2D3D()
        {
            this.SetStyle(ControlStyles.Selectable, true);
            this.InitializeComponent();
        }

        /// <summary>Initialize the plot.</summary>
        /// <param name="_plot">The basical plot object.</param>
        /// <param name="_show2D">Show 2D.</param>
        /// <param name="_show3D">Show 3D</param>
        /// <param name="_orientation">The orientation of 2D and 3D plot.</param>
        public void InitPlotContainer(IPlot _plot,
            bool _show2D,
            bool _show3D,
            Orientation _orientation)
        {
            this.plot = _plot;

            var is2DVisible = _show2D && this.plot.PlotControl2D != null;;
            var is3DVisible = _show3D && this.plot.PlotControl3D != null;

            this.SuspendLayout();

            this.Controls.Clear();
            this.MinimumSize = new System.Drawing.Size(400, 200);

            if (is2DVisible && is3DVisible != false)
            {
                // both 2D and 3D are visible.
                var splitContainer = new SplitContainer();
                splitContainer.Orientation = _orientation;

                var elementHost3D = new ElementHost();
                elementHost3D.Dock = DockStyle.Fill;
                elementHost3D.Child = _plot.PlotControl3D;
                splitContainer.Panel1.Controls.Add(elementHost3D);

                this.plot.PlotControl2D.Dock = DockStyle.Fill;
                splitContainer.Panel2.Controls.Add(this.plot.PlotControl2D);

                splitContainer.Dock = DockStyle.Fill;
                this.Controls.Add(splitContainer);

                this.MinimumSize = new System.Drawing.Size(400, 400);
            }
            else if (is2DVisible)
            {
                // only 2D is visible.
                this.plot.PlotControl2D.Dock = DockStyle.Fill;
                this.Controls.Add(this.plot.PlotControl2D);
            }
            else if (is3DVisible)
            {
                // only 3D is visible.
                var elementHost3D = new ElementHost();
                elementHost3D.Dock = DockStyle.Fill;
                elementHost3D.Child = this.plot.PlotControl3D;
                this.Controls.Add(elementHost3D);
            }

            this.SubscribeToEvents();
            this.ResumeLayout();           
        }

        /// <summary>Subscribe to events</summary>
        protected virtual void SubscribeToEvents()
        {
            this.UnsubscribeFromEvents();

            if (this.PlotCtrl2D != null)
            {
                this.PlotCtrl2D.GotFocus += this.plotCtrl2D_GotFocus;
                this.PlotCtrl2D.LostFocus += this.plotCtrl2D_LostFocus;
                this.PlotCtrl2D.Paint += this.plotCtrl2D_Paint;
            }           
        }

        private void plotCtrl2D_Paint(object sender, PaintEventArgs e)
        {
            if (this.PlotCtrl2D.Focused)
            {
                var pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(247, 151, 28), 3);

                using (pen)
                {
                    e.Graphics.DrawRectangle(
                        pen,
                        e.ClipRectangle);
                }
            }
        }

        /// <summary>Unsubscribe to events</summary>
        protected virtual void UnsubscribeFromEvents()
        {
            if (this.PlotCtrl2D != null)
            {
                this.PlotCtrl2D.GotFocus -= this.plotCtrl2D_GotFocus;
                this.PlotCtrl2D.LostFocus -= this.plotCtrl2D_LostFocus;
                this.PlotCtrl2D.Paint -= this.plotCtrl2D_Paint;
            }
        }

        private void plotCtrl2D_LostFocus(object sender, EventArgs e)
        {
            this.PlotCtrl2D.Invalidate();
            this.OnLostFocus(e);
        }

        private void plotCtrl2D_GotFocus(object sender, EventArgs e)
        {
            this.PlotCtrl2D.Invalidate();
            this.OnGotFocus(e);
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Container2D3D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PlotContainer";
            this.Size = new System.Drawing.Size(200, 200);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
