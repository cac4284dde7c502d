/*
 * Common base for the results views: a main panel holding a "Results Not Available" label, a
 * subscription to one measurement result's PropertyChanged event, and screen-image drawing for
 * IImageManager. A result passed to the constructor or to RegisterForResultsUpdatedEvent becomes
 * mMeasurementResult, and its changes reach the virtual HandlePropertyChanged that derived views
 * override. GetConfiguration and SetConfiguration pass property access to that result and do
 * nothing while none is held. Dispose removes the subscription.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
 using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.ModulesCW;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.PowerPlots;

namespace Beltara.Scope.Applications.DPOPower
{
    public class BaseResultsUserControl : UserControl, Zalrotor.Scope.UI.Interface.IImageManager
    {
        // Fields
        protected IMeasurementResult mMeasurementResult;

	

        public BaseResultsUserControl(IMeasurementResult result)
        {
            InitializeComponent();
            Initialize();
            this.RegisterForResultsUpdatedEvent(result);
        }

        public BaseResultsUserControl()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // DoubleBuffer with AllPaintingInWmPaint and UserPaint make the control paint through
            // an off-screen buffer; ResizeRedraw repaints it whole after a resize.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            
        }

        #region IImageManager Implementation
        /// <summary>
        /// Returns true even when hidden, drawing nothing then; otherwise each direct child, here
        /// mMainPanel, is handed to a new PanelImageManager.
        /// </summary>
        bool Zalrotor.Scope.UI.Interface.IImageManager.DrawScreenImage(Graphics p_objGrx,
            Zalrotor.Scope.UI.Constants.ColorSchemes p_eDrawMode)
        {
            if (!Visible)
                return true;

            foreach (Control c in this.Controls)
            {
                PanelImageManager manager = new PanelImageManager();
                manager.DrawTheScreenImage(p_objGrx, c, p_eDrawMode);
            }

            return true;
        }
        #endregion
        // Methods

        #region Private Methods
        /// <summary>
        /// Subscribes to the property changes of the given measurement result
        /// </summary>
        /// <param name="measurementResult"></param>
        protected  void RegisterForResultsUpdatedEvent(IMeasurementResult measurementResult)
        {
            if (measurementResult != null)
            {
                mMeasurementResult = measurementResult;
                mMeasurementResult.PropertyChanged += new PropertyChangedEventHandler(HandlePropertyChanged);
            }
        }

        // Methods
        protected virtual void UnsubscribeConfigChangedEvent()
        {
            if (mMeasurementResult != null)
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added at registration.
                mMeasurementResult.PropertyChanged -= new PropertyChangedEventHandler(this.HandlePropertyChanged);
            }
        }

        /// <summary>
        /// Fetches the changed property's value only when a name is given and keeps nothing; the
        /// accumulated view overrides this without calling it.
        /// </summary>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != null)
            {
                string configName = e.PropertyName;
                object value = mMeasurementResult.GetProperty(configName);
            }
        }

        #endregion

        #region Protected Methods

        protected void SetConfiguration(string propertyName, object value)
        {
            if(mMeasurementResult != null)
            {
                mMeasurementResult.SetProperty(propertyName, value);
            }
        }

        protected object GetConfiguration(string propertyName)
        {
            object result = null;

            if (mMeasurementResult != null)
            {
                result = mMeasurementResult.GetProperty(propertyName);
            }

            return result;
        }

        /// <summary>
        /// Sums the header height and every row's height and caps it at MaxHeightOfTable, giving
        /// the same height to the grid and this control. Example: a 20-pixel header and three
        /// 22-pixel rows give 86, so with a cap of 150 both become 86, and with a cap of 60 both
        /// become 60.
        /// </summary>
        protected virtual void AdjustHeightOfAnalysisTableBasedOnRowNumber(int MaxHeightOfTable, DataGridView dataGrid)
        {
            int dataGridHeight = dataGrid.ColumnHeadersHeight;
            foreach (DataGridViewRow row in dataGrid.Rows)
                dataGridHeight += row.Height;
            if (dataGridHeight < MaxHeightOfTable)
            {
                dataGrid.Height = dataGridHeight;
                this.Height = dataGrid.Height;
            }
            else
            {
                dataGrid.Height = MaxHeightOfTable;
                this.Height = dataGrid.Height;
            }
        }
        #endregion

	/// <summary>
	/// Unsubscribing runs whether or not disposing is true.
	/// </summary>
	protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            UnsubscribeConfigChangedEvent();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMainPanel = new Zalrotor.Scope.UI.CommonControls.BeltaraPanel();
            this.beltaraLabel1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.BackColor = Color.Transparent;
            this.mMainPanel.Controls.Add(this.beltaraLabel1);
            this.mMainPanel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mMainPanel.Location = new Point(10, 0);
            this.mMainPanel.Name = "mMainPanel";
            this.mMainPanel.Size = new Size(662, 216);
            this.mMainPanel.TabIndex = 6;
            this.mMainPanel.Text = "beltaraPanel1";
            // 
            // beltaraLabel1
            // 
            this.beltaraLabel1.Arrow = false;
            this.beltaraLabel1.AutoSize = true;
            this.beltaraLabel1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.beltaraLabel1.Invert = false;
            this.beltaraLabel1.LineWidth = ((short)(1));
            this.beltaraLabel1.Location = new Point(241, 90);
            this.beltaraLabel1.Name = "beltaraLabel1";
            this.beltaraLabel1.Size = new Size(126, 15);
            this.beltaraLabel1.TabIndex = 0;
            this.beltaraLabel1.Text = "Results Not Available";
            // 
            // BaseResultsUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mMainPanel);
            this.Name = "BaseResultsUserControl";
            this.Size = new Size(668, 218);
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        IContainer components = null;

        /// <summary>
        /// Protected so derived views add their controls to it; beltaraLabel1 is the message label
        /// they hide or retitle.
        /// </summary>
        protected Zalrotor.Scope.UI.CommonControls.BeltaraPanel mMainPanel;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabel1;
        #endregion
    }
}
