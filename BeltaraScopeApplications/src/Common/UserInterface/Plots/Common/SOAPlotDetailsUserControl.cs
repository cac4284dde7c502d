#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Threading.Tasks;
#endregion

namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    /// <summary>
    ///   This class shows Plot, DataGrid view and bunch of drop down e.g Move-To which
    ///  defines jump to features .Navigation buttons are also provided .
    ///  Parent class for all the plot Details user controls
    /// </summary>
    public class SOAPlotDetailsUserControl : BasePlotUserControl
    {
        /// <summary>
        /// Caption label for the clicked point's count; it stays hidden until the first plot click.
        /// </summary>
        private BeltaraLabel m_valueLabel;
        /// <summary>
        /// Starts as a blank, never null, so OnPaint can call ToLower on it before any mask status
        /// is read; a blank draws no badge.
        /// </summary>
        private string maskMsg = " ";

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SOAPlotDetailsUserControl()
        {
        }

        /// <summary>
        ///   Initialize new Instance for SOAC  Plot Control
        /// </summary>
        /// <param name="plotDetailsconfig">
        ///   Configuration
        /// </param>
        public SOAPlotDetailsUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            // The label must be created before the base initialization and SetMaskStatus run,
            // because later steps may touch it.
            Init();

            Initialize(false, false, true, true);
            // Reads any mask status already in the configuration, so a panel created after a mask
            // change still shows the badge.
            SetMaskStatus();//set when the DataPanel is created

            // Increasing the distance between Prev and Next Button 
            mPrevButton.Visible = true; mPrevButton.Enabled = false;
            // Prev and Next sit in one column at x 353, Prev at y 20 and Next at y 50; both stay
            // disabled until a click enables them.
            mPrevButton.Location = new Point(353, 20);
            mNextButton.Visible = true; mNextButton.Enabled = false;
            mNextButton.Location = new Point(353, 50);

            // Sizes are set after Initialize has hidden the unused parts, so the grid and the
            // panel shrink to fit what is left.
            mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 85); //calling this here after hiding unwanted components
            this.Size = new System.Drawing.Size(611, 115);//calling this here after hiding unwanted components
         }

        private void Init()
        {
            // Initialize the m_valueLabel object
            m_valueLabel = new BeltaraLabel();


            // Add the label control to the controls collection of this control
            this.Controls.Add(m_valueLabel);


            

            // Set the properties required for the m_valueLabel
            m_valueLabel.BackColor = Color.Transparent;
            m_valueLabel.Text = "";
            m_valueLabel.Font = new Font("Arial", 9, FontStyle.Bold);
            m_valueLabel.ForeColor = Color.White;
            m_valueLabel.Location = new Point(110, 1);
            
            m_valueLabel.Size = new Size(50, 17);
            m_valueLabel.TabIndex = 20;

            // This text replaces the empty one set above; it looks like a lookup key and is shown
            // as it stands.
            m_valueLabel.Text = "PWR:PlotPanels:ModuleAnalysis:valueLabel";

            m_valueLabel.TextAlign = ContentAlignment.MiddleCenter;

            // Hidden at start; PlotDataHandling_PlotClicked shows it again.
            DisbleValueLabel();
        }
        #endregion

        #region Public Methods

        /// <summary>
        ///To initialize the measurement, plotInfo, plot
        /// </summary>
        /// <param name="measurement">
        /// IMeasurement instance
        /// </param>
        /// <param name="plotInfo">
        /// IPlotInfo instance
        /// </param>
        /// <param name="plot">
        /// BeltaraPlot  instance
        /// </param>
        public override void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot)
        {
            base.Initialize(measurement, plotInfo, plot);
            EnableSaveButton();
        }

        /// <summary>
        ///To initialize PlotDataHandling
        /// </summary>
        /// <param name="plotDataHandling">
        /// IPlotDataHandling instance
        /// </param>
        public override void InitPlotDataHandling(IPlotDataHandling plotDataHandling)
        {
            m_PlotDataHandling = plotDataHandling;

            // Each call adds one more handler. Calling this twice with the same object raises
            // PlotClicked twice per click.
            m_PlotDataHandling.PlotClicked += PlotDataHandling_PlotClicked; // Attaching a handler to the Plot Click event

        }

        private void PlotDataHandling_PlotClicked(object sender, PlotClickedEventArgs e)
        {
            // The label is shown even when the event args are null; the text then keeps whatever
            // it held before.
            EnableValueLabel();

            if (e != null)
            {
                // An empty Count gives a single blank rather than empty brackets.
                if (e.Count.Length > 0)
                {
                    // For example, a Count of "12" shows as " [ 12 ] ".
                    m_valueLabel.Text = " [ " + e.Count + " ] ";

                }
                else
                {
                    m_valueLabel.Text = " ";
                }
            }

        }


        public void EnableValueLabel()
        {
            m_valueLabel.Visible = true;
            m_valueLabel.Enabled = true;
        }
        
        public void DisbleValueLabel()
        {
            m_valueLabel.Visible = false;
            m_valueLabel.Enabled = false;
        }


        /// <summary>
        /// When user right clicks on the plot mask menu is available.
        ///  status of Mask is sent as a msg to Event Manager which has tied-up with handler -SOAPlotHandle 
        ///  this handler is called when MASK msg is posted by user. so this time the mask status is already present
        /// </summary>

        protected void SetMaskStatus()
        {
            // Before a configuration is present, maskMsg keeps its last value.
            if (mPlotDetailsConfiguration != null)
            {
                Object objectMaskStatus = GetConfiguration("MaskStatus");
                if (objectMaskStatus != null)
                {
                  string  strMaskStatus= objectMaskStatus.ToString();
                    DebugTracer.WriteDebug(this.GetType().Name, "SetMaskStatus in Details panel with ", strMaskStatus);
                    // Any text is kept here. OnPaint draws a badge only when the text holds "fail"
                    // or "pass", and "fail" is checked first.
                    maskMsg = strMaskStatus;
                    // Invalidate only queues a repaint, so the badge changes on the next paint and
                    // not inside this call.
                    this.Invalidate();            //   this is triggers - OnPaint( maskMsg is changed)
                }

            }
        }


       //updated after setting new property 
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // A new Font is made on every paint.
            Font fontObj = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
            SizeF textSize = e.Graphics.MeasureString(maskMsg, fontObj);
            // The badge is anchored at (570, 26) and sized to the measured text, so a longer
            // status grows it to the right.
            RectangleF rect = new RectangleF(570, 26, textSize.Width, textSize.Height);

            // A text holding both words shows as a fail.
            if( maskMsg.ToLower().Contains("fail"))
            {
                e.Graphics.FillRectangle(Brushes.Transparent, rect);
                e.Graphics.DrawRectangle(Pens.Orange, rect.X, rect.Y, rect.Width, rect.Height);
                e.Graphics.DrawString(maskMsg, fontObj, Brushes.Orange, rect);
            }
            else  if (maskMsg.ToLower().Contains("pass"))
            {
                e.Graphics.FillRectangle(Brushes.Transparent, rect);
                e.Graphics.DrawRectangle(Pens.LightGreen, rect.X, rect.Y, rect.Width, rect.Height);
                e.Graphics.DrawString(maskMsg, fontObj, Brushes.Aqua, rect);
            }
        }

        private IConfiguration GetConfig()
        {
            return mPlotDetailsConfiguration;
        }


        
        /// <summary>
        /// Event handler for Property changed event.
        /// </summary>
        /// <param name="sender">
        ///  Message sender.
        /// </param>
        /// <param name="e">
        ///  Message data.
        /// </param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Form parentForm = AILClass.Instance.getParentForm();

            if (parentForm != null)
            {
                // SetMaskStatus changes a control and invalidates it, so it must run on the UI
                // thread. The parent form's thread is used to decide this.
                if (!parentForm.InvokeRequired)
                    SetMaskStatus();


                else
                {
                    // Re-spawn this method since it needs to be executed on the UI Thread
                    parentForm.BeginInvoke((MethodInvoker)(() => HandlePropertyChanged(sender, e))); }
            }

        }



        public override void SetupPlotDataForPostProcessing()
        {
            if (m_PlotInfo != null && Measurement != null && m_PlotDataHandling != null)
            {


                // Both axes are read from the one selected series, so Xpoint and Ypoint always
                // come from the same series.
                m_PlotDataHandling.Xpoint = Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).XAxisData;
                m_PlotDataHandling.Ypoint = Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).YAxisData;
            }
        }




        public override void UpdateDataMarker()
        {
            if ((Plot != null) && (m_PlotDataHandling != null))
            {
                // Marks are always drawn on series 0. A series that is not a PlotDataSeries makes
                // dataSeries null, and the next line then throws.
                PlotDataSeries dataSeries = Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                dataSeries.RenderInfo.ClearDataMarkIndices();

                // CurrentValueIndex picks an entry in ClickPointIndex, and that entry is the point
                // index that gets marked. It must be a valid index in that array.
                int currentIndex = m_PlotDataHandling.ClickPointIndex[m_PlotDataHandling.CurrentValueIndex];
                // Clearing first and then adding one index keeps exactly one mark on the plot.
                mCurrIndexArray = new int[1] { currentIndex };
                dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                m_PlotDataHandling.UpdateMarker = true;

                Plot.Invalidate();
            }
        }

        /// <summary>
        /// Event handler for vertical scale drop down change.
        /// </summary>
        /// <param name="p_objParent">
        /// Parent drop down.
        /// </param>
        /// <param name="p_strValue">
        /// Selected value.
        /// </param>
        protected override void mVerScaleDropDown_ChangeStringHandling(object p_objParent, string p_strValue)
        {
            isVerticalScaleChanged = true;
            // Navigation is turned off while the rescale runs; HandleClick turns it back on.
            mNextButton.Enabled = mPrevButton.Enabled = false;
            m_PlotDataHandling.ValueIndexState = ValueIndex.None;
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Entry");
            // Any running plot update is cancelled before waiting on it, so the WaitAll below does
            // not wait for a full update.
            PowerMeasurementManager.Instance.CancelPlotUpdation_noClose();
            // This blocks the calling thread until earlier scale changes finish, so two rescale
            // jobs never run at once.
            Task.WaitAll(tasks.ToArray());
            tasks.Clear();
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Starting the thread");
            // Only the newest task is kept in the list, so the next change waits on just this one.
            tasks.Add(Task.Factory.StartNew(() => ChangePlotScalesWorkItem(p_strValue), System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()));
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Exit");
        }

        /// <summary>
        /// Handler for the plot mouse down event
        /// </summary>
        /// <param name="x">
        /// X-coordinate of the plot point which is clicked
        /// </param>
        /// <param name="y">
        /// Y-coordinate of the plot point which is clicked
        /// </param>
        public override void HandlePlotMouseDown(double x, double y)
        {
            UpdateDataMarker();
        }

        /// <summary>
        /// Handler for the Click event in the Details User Control.
        /// </summary>
        public override void HandleClick()
        {
            EnableNextButton();
            EnablePrevButton();
        }

        /// <summary>
        /// This function updates Plot scales
        /// </summary>
        public override void UpdatePlotScales()
        {
            base.UpdatePlotScales();
            // Any selection that holds "log" uses log scales on both axes; any other selection
            // uses linear.
            if (mVerScaleDropDown.UICurrentStringValue.ToLower().Contains("log"))
            {
                // The axes are replaced only when the X scale's type name does not already hold
                // "log". This check is done on the X axis only.
                if (!(Plot.XAxis.Scale).ToString().ToLower().Contains("log"))
                {
                    BasePlotForm parentForm = this.ParentForm as BasePlotForm;
                    if (parentForm != null)
                    {
                        parentForm.SetAxisScale(AxisType.X_AXIS, Plot, new LogarithmicScaleEx());
                        parentForm.SetAxisScale(AxisType.Y_AXIS, Plot, new LogarithmicScaleEx());
                    }
                }
                if (m_PlotInfo != null)
                {
                    m_PlotInfo.Plot_Scale = "Log";
                }
            }
            else
            {
                if (!(Plot.XAxis.Scale).ToString().ToLower().Contains("linear"))
                {
                    BasePlotForm parentForm = this.ParentForm as BasePlotForm;

                    if (parentForm != null)
                    {
                        parentForm.SetAxisScale(AxisType.X_AXIS, Plot, new LinearScaleEx());
                        parentForm.SetAxisScale(AxisType.Y_AXIS, Plot, new LinearScaleEx());

                        // The 5% margin comes from the span of the new scale before SetMinMax. For
                        // example, a span of 0 to 100 gives a delta of 5, so a data range of 10 to
                        // 90 becomes 5 to 95.
                        double deltaXAxis = Math.Abs(0.05 * (Plot.XAxis.Scale.Max - Plot.XAxis.Scale.Min));
                        if (Plot.XAxis.Scale is LinearScaleEx)
                        {
                            Plot.XAxis.Scale.SetMinMax(Plot.DataSource.XDataMin - deltaXAxis, Plot.DataSource.XDataMax + deltaXAxis);
                        }

                        double deltaYAxis = Math.Abs(0.05 * (Plot.YAxis.Scale.Max - Plot.YAxis.Scale.Min));
                        if (Plot.YAxis.Scale is LinearScaleEx)
                        {
                            Plot.YAxis.Scale.SetMinMax(Plot.DataSource.YDataMin - deltaYAxis, Plot.DataSource.YDataMax + deltaYAxis);
                        }

                    }
                }
                if (m_PlotInfo != null)
                {
                    m_PlotInfo.Plot_Scale = "Linear";
                }
            }
        }

        /// <summary>
        /// This function sets the values which need to be set in Vertical Scale Drop Down
        /// </summary>
        public override void FillVerticalUnitsDropDwonValue()
        {
            SetVerticalScaleDropdown(new string[] { "Linear", "Log-Log" });
        }

        #endregion
    }
}
