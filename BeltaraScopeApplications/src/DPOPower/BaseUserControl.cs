using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.UI.CommonControls;
 
using Zalrotor.Scope.UI.Constants;
using Zalrotor.Scope.UI.Interface;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class BaseUserControl : System.Windows.Forms.UserControl, IImageManager
    {
        protected IConfiguration mMeasurementConfiguration = null;
        protected bool bProcessEvents = true;

		public BaseUserControl(IConfiguration config)
		{
			InitializeComponent();
			Initialize();
			RegisterForConfigChangedEvent(config);
		}

		public BaseUserControl()
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		bool IImageManager.DrawScreenImage(Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            // A hidden panel draws nothing but still reports success, so the caller keeps going
            // through its other image managers.
            if (!Visible)
            {
                return true;
            }

            // One PanelImageManager is created per direct child, and each child is drawn onto the
            // same graphics in turn.
            foreach (Control con in Controls)
            {
            	var panel = new PanelImageManager();
				panel.DrawTheScreenImage(p_objGrx, con, p_eDrawMode);
			}
            return true;
        }

        /// <summary>
        /// Subscribes to the config changed event
        /// </summary>
        /// <param name="measurementConfig"></param>
        protected void RegisterForConfigChangedEvent(IConfiguration measurementConfig)
        {
            // With a null configuration the control never subscribes, and SetConfiguration and
            // GetConfiguration then do nothing or return null.
            if (measurementConfig != null)
            {
                mMeasurementConfiguration = measurementConfig;
                mMeasurementConfiguration.PropertyChanged += HandlePropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes to the measurement config changed event to notify control about change
        /// in measurement configuration
        /// </summary>
        protected virtual void UnsubscribeConfigChangedEvent()
        {
            if (mMeasurementConfiguration != null)
            {
                mMeasurementConfiguration.PropertyChanged -= HandlePropertyChanged;
            }
        }

        /// <summary>
        /// Called when the configuration is changed.
        /// Derive and implement property changed in order to update control display after the change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The value read back here is discarded, so derived panels must override this method
            // to refresh their display.
            if (e.PropertyName != null)
            {
                string propertyname = e.PropertyName;
                mMeasurementConfiguration.GetProperty(propertyname);
            }
        }

        /// <summary>
        /// This API will be called by User control to send to view-model about the change
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        protected void SetConfiguration(string propertyName, object value)
        {
            if (this.mMeasurementConfiguration != null)
            {
                this.mMeasurementConfiguration.SetProperty(propertyName, value);
            }
        }
         
        protected object GetConfiguration(string propertyName)
        {
            object value = null;

            if (this.mMeasurementConfiguration != null)
            {
                value = this.mMeasurementConfiguration.GetProperty(propertyName);
            }

            return value;
        }

        /// <summary>
        /// This method is used  from CWWithTitleControl and it is a interface used to re-adjust control's position
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="numberOfColumnsInPanel"></param>
        /// <param name="controlsColumnNumber"></param>
        /// <param name="numberOfControlRowsInSelectedColumn"></param>
        /// <param name="controlsRowInSelectedColumn"></param>
        public void SetUserControlPosition(Control ctrl, int numberOfColumnsInPanel, int controlsColumnNumber, int numberOfControlRowsInSelectedColumn = 1, int controlsRowInSelectedColumn = 1)
        {
            // A null control is ignored, so callers can pass controls that do not exist in some
            // layouts.
            if (ctrl == null)
            {
                return;
            }

            #region  "If the user has entered negative or a zero values for parameters - do corrective action"

            numberOfColumnsInPanel = (numberOfColumnsInPanel <= 0) ? 1 : numberOfColumnsInPanel;
            controlsColumnNumber = (controlsColumnNumber <= 0) ? 1 : controlsColumnNumber;
            // A valid row count is raised by one, unlike the other arguments. With one row over a
            // height of 230, the height is split into two parts of 115 and the control is centred
            // at y 115.
            numberOfControlRowsInSelectedColumn = (numberOfControlRowsInSelectedColumn <= 0) ? 1 : numberOfControlRowsInSelectedColumn + 1;
            controlsRowInSelectedColumn = (controlsRowInSelectedColumn <= 0) ? 1 : controlsRowInSelectedColumn;
            #endregion

            //calculate the column position...
            Size parentControlSize = Size;

            Size controlSize = ctrl.Size;

            // Example: width 467, 2 columns and column 2 give a column width of 233, a midpoint of
            // 349, and a left edge of 349 minus half the control width.
            int ColumnWidth = parentControlSize.Width / numberOfColumnsInPanel;

            int midXOfColumn = (controlsColumnNumber - 1) * ColumnWidth + ColumnWidth / 2;
            int controlsStartX = midXOfColumn - controlSize.Width / 2;

            //adjust the control row position...
            int portionHeight = parentControlSize.Height;
            int heightOfRow = portionHeight / (numberOfControlRowsInSelectedColumn);
            // The row index times the row height is the centre line, so row 1 of 1 is centred
            // vertically in the whole control.
            int midYOfRowInSelectedColumn = (controlsRowInSelectedColumn) * heightOfRow;
            int controlsStartY = midYOfRowInSelectedColumn - controlSize.Height / 2;

            ctrl.Location = new Point(controlsStartX, controlsStartY);
        }


        /// <summary>
        /// Selects a BeltaraButton control on a BeltaraButtonPad
        /// </summary>
        /// <param name="btnPadcontrol">The BeltaraButton Pad object</param>
        /// <param name="valuetoset">The text on the button to select</param>
        /// <param name="state">The Radio Button state (select = true)</param>
        protected void SelectBeltaraButtonFromBeltaraButtonPad(BeltaraButtonPad btnPadcontrol, string valuetoset, bool state)
        {
            // Every radio button whose text matches is set, and buttons that do not match are left
            // as they are. This relies on the button pad being in radio mode to clear the others.
            foreach (Control control in btnPadcontrol.Controls)
            {
                if (control is BeltaraRadioButton)
                {
                    BeltaraRadioButton tekcontrol = (BeltaraRadioButton)control;
                    if (tekcontrol.ButtonText.Equals(valuetoset))
                    {
                        tekcontrol.Checked = state;
                    }
                }
            }
        }

        /// <summary>
        /// Update all the controls of different users controls
        /// </summary>
        public virtual void UpdateAllTheControls()
        {
        }
    }
}
