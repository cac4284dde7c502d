/*
 * Detail plot panel whose "Plot View" drop-down, Prev/Next buttons and cursor-position drop-down
 * share one plot-info object and a plot-data-handling helper. A click inside the plot area finds
 * the nearest data point of the first two series within a small window, stores its index in
 * selectedIndexes and moves the view drop-down to its second entry. Prev and Next then either wrap
 * through selectedIndexes or step CycleCount by one. Each step is passed to the measurement's
 * UpdatePlotInfo, and the resulting CycleCount is written back as the helper's current value
 * index. Next, Prev and view-change events cancel pending plot updates, wait for earlier queued
 * work and queue the real handler on the UI synchronization context, while SetMarkerButtonState
 * enables or disables Prev, Next and the cursor drop-down together.
 */
namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Framework;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.PowerPlots;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Beltara.Scope.Applications.DPOPower.PowerData;
    using Zalrotor.Components.Common.Plot;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Zalrotor.Scope.UI.CommonControls;
    using System.Linq;
    using System.Threading.Tasks;



    /// <summary>
    /// SWL Plot Details User Control representing Detailed plot view
    /// </summary>
    public class SWLPlotDetailUserControl : BasePlotUserControl
    {
        #region Public Properties

        /// <summary>
        /// Backing field for SelectedCursorPosition; the cursor drop-down handler writes it before
        /// pushing it to the data-handling helper.
        /// </summary>
        CursorPosition selectedCursorPosition;
        /// <summary>
        /// Created by InitializeCursorPositionDropDown rather than by the designer code, so it
        /// stays null until that method runs.
        /// </summary>
        protected BeltaraDropDown mCursorPositionDropDown;

        /// <summary>
        /// Plain get/set with no side effect: assigning it does not move cursors; only the cursor
        /// drop-down handler also calls UpdateCursorPosition.
        /// </summary>
        public CursorPosition SelectedCursorPosition
        {
            get
            {
                return selectedCursorPosition;
            }

            set
            {
                selectedCursorPosition = value;
            }
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Default Constructor for SWL Plot Detail User Control
        /// </summary>
        public SWLPlotDetailUserControl()
        {
            // Only this constructor builds the components container; the configuration constructor
            // below does not call InitializeComponent.
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor for SWL Plot Detail User Control
        /// </summary>
        /// <param name="plotDetailsconfig">Configuration parameter</param>
        public SWLPlotDetailUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            Initialize(true, true, true, true);
            // Must run before SetMarkerButtonState below, which enables or disables this drop-down
            // and needs the field to exist.
            InitializeCursorPositionDropDown();

            this.mVerScaleDropDown.Caption = "Plot View";

            // Drop-down index 0 gives None, which disables Prev, Next and the cursor
            // drop-down. Any other index enables them.
            mPeakIndexState = (this.mVerScaleDropDown.SelectedIndex == 0) ? ValueIndex.None : ValueIndex.Next;
            SetMarkerButtonState(mPeakIndexState);

            // Prev and Next share x 360. Both drop-downs share x 470: the view drop-down sits at y
            // 0 with height 40 and the cursor drop-down at y 45 just below it, all inside a 611 by
            // 90 control.
            this.mPrevButton.Location = new Point(360, 24);
            this.mNextButton.Location = new Point(360, 56);
            this.mVerScaleDropDown.Location = new Point(470, 0);
            this.mVerScaleDropDown.Size = new Size(128, 40);
            this.Size = new Size(611, 90);


        }

        #endregion

        #region Overriden Methods

        /// <overloads>This method is overloaded</overloads>
        /// <summary>
        /// Resolves to the initialization in this Plot type(Peak Hits Plot)
        /// </summary>
        /// <param name="measurement">Peak Hits measurement instance</param>
        /// <param name="plotInfo">Plot Information of the plot</param>
        /// <param name="plot">The Plot on which vertical scale settings is to apply</param>
        public override void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot)
        {
            base.Initialize(measurement, plotInfo, plot);

            this.FillVerticalUnitsDropDwonValue();
            // The stored index is applied only when the refilled list has more than one entry;
            // otherwise the current selection is kept.
            if (this.mVerScaleDropDown.Items.Count() > 1)
            {
                this.mVerScaleDropDown.SelectedIndex = measurement.VertScaleDropDownIndex;
            }
            // Index 0 disables navigation and any other index enables it; mPeakIndexState is not
            // updated here.
            SetMarkerButtonState(mVerScaleDropDown.SelectedIndex == 0 ? ValueIndex.None : ValueIndex.Next);
        }

        /// <summary>
        /// this method will fill the value in vertical drop down
        /// </summary>
        public override void FillVerticalUnitsDropDwonValue()
        {
            // The item list comes from a shared constant, so the indexes 0 and 1 tested elsewhere
            // in this class refer to its first two entries.
            this.SetVerticalScaleDropdown(DPOPWRConstants.SWLPlotVerticalDropDownItems);
        }

        #endregion

        /// <summary>
        /// Holds the data-point indexes found by the last plot click. UpdatePlotInfo(int) consumes
        /// the first one and resets the field to null, and Next/Prev wrap around it while it is
        /// set.
        /// </summary>
        int[] selectedIndexes;
        public int[] SelectedIndexes
        {
            get { return selectedIndexes; }
            set { selectedIndexes = value; }
        }
        /// <summary>
        /// True after UpdatePlotInfo(int) has positioned the plot on a clicked point; it is cleared
        /// when the view returns to index 0 or when no clicked point is pending.
        /// </summary>
        bool pointSelected;

        public override void m_Plot_MouseUp(Object sender)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUp", "Entry");
            // m_Plot_MouseUpHandle passes the mouse arguments as sender, so this cast holds only
            // for MouseEventArgs.
            MouseEventArgs e = (MouseEventArgs)sender;
            // No point picking happens while the measurement's view index is 1.
            if (Measurement.VertScaleDropDownIndex == 1)
            {
                DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUp", "Exit");
                return;
            }

            // A pick counts only when the release coordinates equal inclickX and inclickY exactly,
            // so any drag skips it.
            if (inclickX == e.X && inclickY == e.Y)
            {
                double plotLeft, plotRight, plotBottom, plotTop, distx, disxx, disy, disyy;
                plotLeft = Plot.PlotArea.Left;
                plotRight = Plot.PlotArea.Right;
                plotBottom = Plot.PlotArea.Bottom;
                plotTop = Plot.PlotArea.Top;
                distx = e.X - plotLeft;
                disxx = e.X - plotRight;
                disy = e.Y - plotBottom;
                disyy = e.Y - plotTop;
                // The click must lie strictly inside PlotArea on all four sides; a click on the
                // border picks nothing.
                if (distx > 0 && disy < 0 && disxx < 0 && disyy > 0)
                {
                    double pointX = Plot.XAxis.Scale.Pixel2DataVal(e.X);
                    double pointY = Plot.YAxis.Scale.Pixel2DataVal(e.Y);
                    // The search window is ±2% of the clicked data value on each axis. Example:
                    // pointX 10 and pointY -5 give windows of 9.8 to 10.2 and -5.1 to -4.9. A
                    // click at value 0 on an axis gives a zero-width window there, so nothing can
                    // match.
                    double distX = System.Math.Abs(0.02 * pointX);
                    double distY = System.Math.Abs(0.02 * pointY);
                    double xLeft = pointX - distX;
                    double xRight = pointX + distX;
                    double yLeft = pointY - distY;
                    double yRight = pointY + distY;

                    IList<int> selectedValueIndexes1 = new List<int>();
                    IList<int> selectedValueIndexes2 = new List<int>();

                    double distance = 0;
                    // minDest is shared by both series loops, so the second series wins only with
                    // a point strictly closer than the best point of the first.
                    double minDest = double.MaxValue;

                    if ((Plot.DataSource.GetDataSeries(0).XAxisData != null) && (Plot.DataSource.GetDataSeries(0).YAxisData != null))
                    {
                        double[] xValArray = (double[])Plot.DataSource.GetDataSeries(0).XAxisData;
                        double[] yValArray = (double[])Plot.DataSource.GetDataSeries(0).YAxisData;
                        for (int indexIX = 0; indexIX < xValArray.Length; indexIX++)
                        {
                            double dataXPt = xValArray[indexIX];
                            if (dataXPt > xLeft && dataXPt < xRight && yValArray[indexIX] > yLeft && yValArray[indexIX] < yRight)
                            {
                                // Distance is Euclidean in data units, mixing X and Y units, not
                                // measured in pixels.
                                distance = System.Math.Sqrt(System.Math.Pow(dataXPt - pointX, 2) + System.Math.Pow(yValArray[indexIX] - pointY, 2));
                                if (distance < minDest) 
                                {
                                    minDest = distance;
                                    // Only the single closest index is kept, so each list ends
                                    // with zero or one entry.
                                    selectedValueIndexes1.Clear();
                                    selectedValueIndexes1.Add(indexIX);
                                }                               
                            }
                        }
                    }

                    if (Plot.DataSource.DataSeriesCount > 1)
                    {
                        double[] xValArray = (double[])Plot.DataSource.GetDataSeries(1).XAxisData;
                        double[] yValArray = (double[])Plot.DataSource.GetDataSeries(1).YAxisData;
                        for (int indexIX = 0; indexIX < xValArray.Length; indexIX++)
                        {
                            double dataXPt = xValArray[indexIX];
                            if (dataXPt > xLeft && dataXPt < xRight && yValArray[indexIX] > yLeft && yValArray[indexIX] < yRight)
                            {
                                distance = System.Math.Sqrt(System.Math.Pow(dataXPt - pointX, 2) + System.Math.Pow(yValArray[indexIX] - pointY, 2));
                                if (distance < minDest)
                                {
                                    minDest = distance;
                                    selectedValueIndexes1.Clear();
                                    // Both lists are cleared so that at most one series holds the
                                    // winning index.
                                    selectedValueIndexes2.Clear();
                                    selectedValueIndexes2.Add(indexIX);
                                }
                            }
                        }                        
                    }

                    if (selectedValueIndexes1.Count > 0 || selectedValueIndexes2.Count > 0)
                    {
                        // The series whose list holds the winner becomes the data source index: 0
                        // for the first series, 1 for the second.
                        m_PlotInfo.DataSourceIndex = selectedValueIndexes1.Count > selectedValueIndexes2.Count ? 0 : 1;
                        m_PlotInfo.CycleCount = 0;

                        selectedIndexes = selectedValueIndexes1.Count > selectedValueIndexes2.Count ? selectedValueIndexes1.ToArray() : selectedValueIndexes2.ToArray();
                        // Each list holds at most one index, so this array has length 1 and the
                        // state set here is None.
                        PlotDataHandling.ValueIndexState = selectedIndexes.Length > 1 ? ValueIndex.Next : ValueIndex.None;

                        mCurrentIndex = selectedIndexes[0];
                        // mCurrentIndex takes the picked data index, and the view drop-down moves
                        // to its second entry.
                        this.mVerScaleDropDown.SelectedIndex = 1;
                    }

                    selectedValueIndexes1.Clear();
                    selectedValueIndexes2.Clear();
                    // The measurement's view index is reset to 0 and markers are cleared after
                    // every in-area click, whether or not a point was found.
                    Measurement.VertScaleDropDownIndex = 0;
                    ClearDataMarkers();
                }
            }
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUp", "Exit");
        }

        /// <summary>
        /// Update the Plot info according to next and prev button press
        /// </summary>
        /// <param name="add">integer value 1 if dir is Next and -1 for Previous Button</param>
        private void UpdatePlotInfoNextPrev(int add)
        {
            // At view index 0, stepping goes through selectedIndexes; nothing happens until a
            // click has filled it.
            if (Measurement.VertScaleDropDownIndex == 0)
            {
                if (selectedIndexes == null)
                    return;

                int originalCycleCount = m_PlotInfo.CycleCount;
                // The wrapped position is (CycleCount + Length + add) % Length, and adding Length
                // keeps it non-negative for add -1. Example with 3 indexes: from 2, Next gives 6 %
                // 3 = 0; from 0, Prev gives 2 % 3 = 2. CycleCount briefly holds the data index at
                // that position.
                m_PlotInfo.CycleCount = selectedIndexes[(originalCycleCount + selectedIndexes.Length + add) % selectedIndexes.Length];

                
                // Buttons stay disabled while the measurement recomputes. The measurement's view
                // index is forced to 2 for that call and then restored from the drop-down.
                SetMarkerButtonState(ValueIndex.None);
                Measurement.VertScaleDropDownIndex = 2;
                m_PlotInfo.CycleCount = UpdatePlotInfo();
                m_PlotDataHandling.CurrentValueIndex = m_PlotInfo.CycleCount;
                Measurement.VertScaleDropDownIndex = (int)this.mVerScaleDropDown.SelectedIndex;
                // Between clicks CycleCount holds the position within selectedIndexes, not the
                // data index, so the next wrap starts from that position.
                m_PlotInfo.CycleCount = (originalCycleCount + selectedIndexes.Length + add) % selectedIndexes.Length;
                SetMarkerButtonState(mPeakIndexState);
                return;
            }

            // Same stepping for a clicked point, except that the measurement's view index is
            // forced to 1 during the update.
            if (pointSelected && selectedIndexes != null)
            {
                int originalCycleCount = m_PlotInfo.CycleCount;
                m_PlotInfo.CycleCount = selectedIndexes[(originalCycleCount + selectedIndexes.Length + add) % selectedIndexes.Length];

                SetMarkerButtonState(ValueIndex.None);
                Measurement.VertScaleDropDownIndex = 1;
                m_PlotInfo.CycleCount = UpdatePlotInfo();
                m_PlotDataHandling.CurrentValueIndex = m_PlotInfo.CycleCount;
                Measurement.VertScaleDropDownIndex = (int)this.mVerScaleDropDown.SelectedIndex;


                m_PlotInfo.CycleCount = (originalCycleCount + selectedIndexes.Length + add) % selectedIndexes.Length;
                SetMarkerButtonState(mPeakIndexState);
            }
            else
            {
                // Plain stepping moves CycleCount by one and hands the raw value to
                // Measurement.UpdatePlotInfo. No wrap or bounds check happens here, and navigation
                // is re-enabled afterwards.
                SetMarkerButtonState(ValueIndex.None);
                m_PlotInfo.CycleCount = m_PlotInfo.CycleCount + add;
                m_PlotInfo.CycleCount = UpdatePlotInfo();
                m_PlotDataHandling.CurrentValueIndex = m_PlotInfo.CycleCount;

                SetMarkerButtonState(ValueIndex.Next);
            }
        }

        /// <summary>
        /// Event handler when mouse up occurs on the plot
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event mouse event arguments</param>
        protected override void m_Plot_MouseUpHandle(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUpHandle", "Entry");
            // The mouse arguments travel as the sender argument of m_Plot_MouseUp.
            this.m_Plot_MouseUp(e);
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUpHandle", "Exit");
        }

        /// <summary>
        /// Handler when user clicks next button
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        protected override void mNextButton_ClickHandle(Object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mNextButton_ClickHandle", "Entry");
            ((BaseMeasurementManager)PowerMeasurementManager.Instance).CancelPlotUpdation_noClose();
            // Pending plot updates are cancelled on the line above and earlier queued work is
            // awaited here; clearing the list leaves it holding only the newest item.
            Task.WaitAll(tasks.ToArray());
            tasks.Clear();

            DebugTracer.WriteDebug(this.GetType().ToString(), "mNextButton_ClickHandle", "Starting the thread");
            // The click itself runs as a task scheduled on the UI thread.
            tasks.Add(Task.Factory.StartNew(() => { mNextButton_Click(sender, e); }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()));

            
            DebugTracer.WriteDebug(this.GetType().ToString(), "mNextButton_ClickHandle", "Exit");
        }

        /// <summary>
        /// Handler when user clicks prev button
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">event arguments</param>
        protected override void mPrevButton_ClickHandle(Object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mPrevButton_ClickHandle", "Entry");
            ((BaseMeasurementManager)PowerMeasurementManager.Instance).CancelPlotUpdation_noClose();
            Task.WaitAll(tasks.ToArray());
            tasks.Clear();

            DebugTracer.WriteDebug(this.GetType().ToString(), "mPrevButton_ClickHandle", "Starting the thread");
            // As with Next, the click runs on the current synchronization context;
            // TaskScheduler.FromCurrentSynchronizationContext throws InvalidOperationException
            // when the calling thread has none.
            tasks.Add(Task.Factory.StartNew(() => { mPrevButton_Click(sender, e); }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()));

            DebugTracer.WriteDebug(this.GetType().ToString(), "mPrevButton_ClickHandle", "Exit");

        }

        /// <summary>
        /// Event handler for drop down entry
        /// </summary>
        /// <param name="p_objParent">object source</param>
        /// <param name="p_strValue">string value</param>
        protected override void mVerScaleDropDown_ChangeStringHandling(System.Object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Entry");
            ((BaseMeasurementManager)PowerMeasurementManager.Instance).CancelPlotUpdation_noClose();
            Task.WaitAll(tasks.ToArray());
            tasks.Clear();

            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Starting the thread");
            // View changes are queued in the same way as the button clicks, so they share one
            // tasks list with them.
            tasks.Add(Task.Factory.StartNew(() => { mVerScaleDropDown_ChangeString(p_objParent, p_strValue); }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()));

            
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Exit");
        }

        /// <summary>
        /// Handler when user clicks on previous button
        /// </summary>
        /// <param name="sender">Object that raises this event/Source</param>
        /// <param name="e">Event Argument</param>
        public override void mPrevButton_Click(System.Object sender, EventArgs e)
        {
            // Steps back by one, then HandleClick(0, 0) runs at the new index and the data markers
            // are cleared.
            this.UpdatePlotInfoNextPrev(-1);
            m_PlotDataHandling.HandleClick(0, 0);
            ClearDataMarkers();
        }

        /// <summary>
        /// Handler when user clicks on next button
        /// </summary>
        /// <param name="sender">Object that raises this event/Source</param>
        /// <param name="e">Event Argument</param>
        public override void mNextButton_Click(System.Object sender, EventArgs e)
        {
            // Same sequence as Prev, stepping forward with +1.
            this.UpdatePlotInfoNextPrev(1);
            m_PlotDataHandling.HandleClick(0, 0);
            ClearDataMarkers();
        }

        /// <summary>
        /// Changing the plot scales
        /// </summary>
        public override void ChangePlotScalesWorkItem(string p_strValue)
        {
            // Null or empty scale text leaves everything unchanged.
            if (String.IsNullOrEmpty(p_strValue))
            {
                return;
            }
            // All four objects must exist; otherwise the call is silently ignored.
            if (Measurement != null && m_PlotInfo != null && m_PlotDataHandling != null && this.Plot != null)
            {
                try
                {
                    mVScale = p_strValue;

                    m_PlotDataHandling.VScaleDropDownValue = p_strValue;
                    // The helper's peak flag is reset before markers and scales are recomputed
                    // with the new scale text.
                    m_PlotDataHandling.IsCalcPeaksDone = false;
                    UpdateDataMarker(); //data handling calc dmm values
                    UpdatePlotScales(); //update displayed plot.
                    // Reapplies the current drop-down index, which also sets the Prev/Next state.
                    this.UpdatePlotInfo((int)this.mVerScaleDropDown.SelectedIndex);
                    this.SetupPlotDataForPostProcessing();
                }
                catch (Exception ex)
                {
                    // Errors are only logged, and the scale text assigned above stays in place.
                    DebugTracer.WriteError(this.GetType().Name, "ChangePlotScalesWorkItem", "Exception - \n" + ex.ToString());
                }
            }
        }

        private void UpdatePlotInfo(int vIndex)
        {
            DebugTracer.WriteDebug("SWLPlotDetailUserControl", "UpdatePlotInfo", "Entry");
            if (m_PlotInfo != null && Measurement != null)
            {
                // From here on, the measurement's view index follows vIndex.
                Measurement.VertScaleDropDownIndex = vIndex;
                if (vIndex == 0)
                {
                    // For index 0, plot info is recomputed, the value index is reset to 0 and any
                    // pending clicked point is discarded.
                    m_PlotInfo.CycleCount = UpdatePlotInfo();
                    PlotDataHandling.CurrentValueIndex = 0;
                    m_PlotDataHandling.HandleClick(0, 0);

                    Measurement.VertScaleDropDownIndex = vIndex;

                    selectedIndexes = null;
                    pointSelected = false;
                }
                else
                {
                    // A pending clicked point takes priority and is consumed here, so a later call
                    // falls back to CurrentValueIndex unless another click fills the field again.
                    if (selectedIndexes != null)
                    {
                        m_PlotInfo.CycleCount = selectedIndexes[0];
                        selectedIndexes = null;
                        pointSelected = true;
                    }
                    else
                    {
                        m_PlotInfo.CycleCount = m_PlotDataHandling.CurrentValueIndex;
                        pointSelected = false;
                    }
                    m_PlotInfo.CycleCount = UpdatePlotInfo();

                    m_PlotDataHandling.CurrentValueIndex = m_PlotInfo.CycleCount;
                    m_PlotDataHandling.HandleClick(0, 0);
                    SetMarkerButtonState(ValueIndex.Next);
                }
            }
            // With both objects present, index 0 always leaves selectedIndexes null and so gives
            // None, while any other index gives Next.
            mPeakIndexState = (Measurement.VertScaleDropDownIndex == 0 && selectedIndexes == null) ? ValueIndex.None : ValueIndex.Next;
            SetMarkerButtonState(mPeakIndexState);

            DebugTracer.WriteDebug("SWLPlotDetailUserControl", "UpdatePlotInfo", "Exit");
        }

        private int UpdatePlotInfo()
        {
            DebugTracer.WriteDebug("SWLPlotDetailUserControl", "UpdatePlotInfo()", "Entry");
            try
            {
                // The measurement updates m_PlotInfo in place, and the CycleCount returned below
                // is whatever it left there.
                Measurement.UpdatePlotInfo(m_PlotInfo);
            }
            catch (Exception ex) { DebugTracer.WriteDebug("SWLPlotDetailUserControl", "UpdatePlotInfo()", ex.StackTrace); }
            DebugTracer.WriteDebug("SWLPlotDetailUserControl", "UpdatePlotInfo()", "Exit");
            // If the call threw, the exception is only logged and the CycleCount that was passed
            // in comes back unchanged.
            return m_PlotInfo.CycleCount;
        }
      
        /// <summary>
        /// Save Plot Button click handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        protected override void mSavePlotButtonClick(object sender, EventArgs e)
        {
            // The plot info and measurement are handed to the helper before the dialog opens.
            m_PlotDataHandling.PlotInfo = m_PlotInfo;
            m_PlotDataHandling.MMeas = this.Measurement;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = @"C:\Users\Public\Zalrotor\BeltaraApplications\Advanced Power Analysis\";
            saveFileDialog1.Filter = "CSV files (*.csv)|*.csv";
            saveFileDialog1.Title = "Save Plot Data.";
            // The default file name is the measurement display name followed by " plot".
            saveFileDialog1.FileName = this.Measurement.MeasurementDisplayName + " plot";
            // The scale text is pushed to the helper only when the view drop-down is visible.
            if (this.mVerScaleDropDown.Visible)
            {
                this.m_PlotDataHandling.VScaleDropDownValue = mVScale;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // When a second series is present, its arrays are passed to the helper as
                    // Xpoint2 and Ypoint2 before HandleSavePlot runs.
                    if (this.Plot.DataSource.DataSeriesCount > 1)
                    {
                        m_PlotDataHandling.Xpoint2 = (double[])Plot.DataSource.GetDataSeries(1).XAxisData;
                        m_PlotDataHandling.Ypoint2 = (double[])Plot.DataSource.GetDataSeries(1).YAxisData;
                    }
                    this.m_PlotDataHandling.HandleSavePlot(saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    // The exception message is converted with Convert.ToInt32 and passed as a code
                    // to ScopeUtility.Notifier.
                    ScopeUtility.Notifier(Convert.ToInt32(ex.Message));
                }
            }
        }
        /// <summary>
        /// This method will set the marker buttons state
        /// </summary>
        public void SetMarkerButtonState(ValueIndex peakIndex)
        {
            // None disables Prev, Next and the cursor drop-down; every other state
            // enables all three.
            if (peakIndex == ValueIndex.None)
            {
                // The cursor drop-down is set only by InitializeCursorPositionDropDown, so that
                // method must run before the first call here.
                this.mPrevButton.Enabled = false;
                this.mNextButton.Enabled = false;
                this.mCursorPositionDropDown.Enabled = false;
            }
            else
            {
                this.mPrevButton.Enabled = true;
                this.mNextButton.Enabled = true;
                this.mCursorPositionDropDown.Enabled = true;
            }
        }

        /// <summary>
        /// This method will Initialize Cursor Postiion drop down 
        /// </summary>
        public void InitializeCursorPositionDropDown()
        {
            this.mCursorPositionDropDown = new BeltaraDropDown();
            // Layout is suspended while the properties are set and resumed after the control is
            // added.
            this.SuspendLayout();
            this.mCursorPositionDropDown.BackColor = System.Drawing.Color.Transparent;
            this.mCursorPositionDropDown.Caption = "Cursor Position";
            this.mCursorPositionDropDown.CaptionSource = CaptionSourceOption.MEASUREMENT;
            this.mCursorPositionDropDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCursorPositionDropDown.GrayedItems = new bool[1] { false };
            // Items are the enum names in this order, so index 0 is OnLoss. The change handler
            // parses the shown text back with Enum.Parse, so each item must stay an exact,
            // case-sensitive enum name.
            this.mCursorPositionDropDown.Items = new string[] { CursorPosition.OnLoss.ToString(), CursorPosition.OffLoss.ToString(), CursorPosition.ConductionLoss.ToString(), CursorPosition.Cycle.ToString() };

            this.mCursorPositionDropDown.ListItemSource = CaptionSourceOption.MEASUREMENT;
            // Placed at y 45, just below the view drop-down's height of 40.
            this.mCursorPositionDropDown.Location = new System.Drawing.Point(470, 45);
            this.mCursorPositionDropDown.Name = "mCursorPositionDropDown";
            this.mCursorPositionDropDown.ForeColor = System.Drawing.Color.White;
            // The handler is attached further down, so selecting index 0 here does not run it and
            // does not set SelectedCursorPosition.
            this.mCursorPositionDropDown.SelectedIndex = 0;
            this.mCursorPositionDropDown.ShowGrayedListItems = true;
            this.mCursorPositionDropDown.Size = new System.Drawing.Size(128, 40);
            this.mCursorPositionDropDown.SizeMode = ControlSizeOption.LARGE;
            this.mCursorPositionDropDown.TabIndex = 15;
            this.mCursorPositionDropDown.Text = "PWR:PlotPanels:ModuleAnalysis:CursorPosition:DropDown";
            this.mCursorPositionDropDown.UICurrentEnum = (long)0;
            this.mCursorPositionDropDown.UICurrentEnumIndex = (long)0;
            this.mCursorPositionDropDown.UICurrentNumericValue = 0;
            this.mCursorPositionDropDown.UICurrentStringValue = "";
            this.mCursorPositionDropDown.UIParamID = null;
            this.mCursorPositionDropDown.UIParamIndex = -1;
            this.mCursorPositionDropDown.ValueItems = null;
            // The handler is subscribed only after every property is set.
            this.mCursorPositionDropDown.ChangeString += new Zalrotor.Scope.UI.CommonControls.ChangeStringHandler(this.mCursorPositionDropDown_ChangeStringHandling);
            this.Controls.Add(this.mCursorPositionDropDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected virtual void mCursorPositionDropDown_ChangeStringHandling(System.Object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mCursorPositionDropDown_ChangeStringHandling", "Entry");
            // Enum.Parse is case-sensitive and throws ArgumentException for text that is not a
            // CursorPosition name; the text is parsed again in each branch.
            if (Enum.Parse(typeof(CursorPosition), p_strValue) is CursorPosition.OnLoss)
            {
                this.SelectedCursorPosition = CursorPosition.OnLoss;
            }
            else if (Enum.Parse(typeof(CursorPosition), p_strValue) is CursorPosition.ConductionLoss)
            {
                this.SelectedCursorPosition = CursorPosition.ConductionLoss;
            }
            else if (Enum.Parse(typeof(CursorPosition), p_strValue) is CursorPosition.Cycle)
            {
                this.SelectedCursorPosition = CursorPosition.Cycle;
            }
            else if (Enum.Parse(typeof(CursorPosition), p_strValue) is CursorPosition.OffLoss)
            {
                this.SelectedCursorPosition = CursorPosition.OffLoss;                
            }

            // A parsed member other than these four leaves the previous selection in place, and
            // that selection is still pushed to the helper.
            UpdateCursorPosition(this.SelectedCursorPosition);
            DebugTracer.WriteDebug(this.GetType().ToString(), "mCursorPositionDropDown_ChangeStringHandling", "Exit");
        }

        private void UpdateCursorPosition(CursorPosition cursorPos)
        {
            // The helper's positioning is set before LinkCursors runs, so the cursors are linked
            // for the new position.
            this.m_PlotDataHandling.CursorPositioning = cursorPos;
            this.m_PlotDataHandling.LinkCursors();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components exists only after InitializeComponent, which the configuration
            // constructor does not run, so it can be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
