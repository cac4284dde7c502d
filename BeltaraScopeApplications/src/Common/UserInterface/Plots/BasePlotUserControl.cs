/*
 * Builds a panel that sits beside a plot and moves a single highlighted data point through the
 * plotted data, with Prev/Next buttons, a vertical-scale drop-down, a marker-value grid and a Save
 * button. The work is delegated to an IPlotDataHandling object: InitPlotDataHandling must supply
 * it before Initialize(measurement, plotInfo, plot), which clears the data marks, fills the
 * drop-down, asks the handler for a starting index, binds the grid and hooks the mouse events.
 * Each path then reads the handler's CurrentValueIndex or ValueIndexState into mCurrentIndex and
 * mPeakIndexState: a click inside the plot area, a Prev/Next step, or a scale change. It then
 * enables or disables the buttons and redraws the data mark. A scale change also rewrites the plot
 * units, copies the axes back into the handler and recomputes the values.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Components.Common.Plot;
using System.ComponentModel;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.DPOPower;
using Beltara.Scope.Applications.Common.UserInterface.Plots;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

#endregion

namespace Beltara.Scope.Applications.Common.UserInterface.Plots
{
    /// <summary>
    /// Base panel for plot detail views; derived panels override the virtual hooks (HandleClick,
    /// HandlePlotMouseDown, UpdatePlotScales, FillVerticalUnitsDropDwonValue) to add
    /// measurement-specific behaviour.
    /// </summary>
    public class BasePlotUserControl : BasePlotDetailsUserControl, IPlotDetailsUserControl
    {
        #region Protected_Members

        /// <summary>
        /// Index into the handler's Xpoint/Ypoint arrays of the marked point; it is both the data
        /// mark index on series 0 and the position given to the axis cursors.
        /// </summary>
        protected int mCurrentIndex;
        protected IPlotInfo m_PlotInfo;
        protected IPlot m_Plot;
        /// <summary>
        /// Set only for the measurement named "SOA" when the drop-down changes, and cleared by
        /// Prev/Next; PostProcessPlotData reads it to force the state to None.
        /// </summary>
        public bool isVerticalScaleChanged = false;
        protected IPlotDataHandling m_PlotDataHandling;
        protected IMeasurement m_Measurement;
        /// <summary>
        /// Copy of the handler's ValueIndexState taken after each step; SetMarkerButtonState uses
        /// it to enable or disable the Prev/Next buttons.
        /// </summary>
        protected ValueIndex mPeakIndexState;
        /// <summary>
        /// Last vertical scale string chosen; UpdateMeasurementPlotInfo writes it into the plot
        /// info as the Y units.
        /// </summary>
        protected string mVScale;
        /// <summary>
        /// One-element array holding mCurrentIndex, rebuilt on each UpdateDataMarker call and
        /// passed to AddDataMarkIndices.
        /// </summary>
        protected int[] mCurrIndexArray;
        protected BeltaraPushButton mPrevButton;
        protected BeltaraPushButton mNextButton;
        protected BeltaraDropDown mVerScaleDropDown;
        protected BeltaraLabel mMarkerValueLabel;
        /// <summary>
        /// Pixel position recorded at mouse-down; m_Plot_MouseUp treats the gesture as a click only
        /// when the release happens at exactly this point.
        /// </summary>
        protected double inclickX;
        protected double inclickY;
        protected System.Windows.Forms.DataGridView mMarkerValueDataGrid;
        protected BeltaraPushButton mSavePlotButton;
        protected Thread plotThread;
        /// <summary>
        /// Backing flag for ShowVerticalScale; Initialize(bool...) and EnableVScaleDisplays set the
        /// drop-down's visibility directly without updating it.
        /// </summary>
        private bool bShowVerticalScale = true;
        #endregion

        #region Properties

        /// <summary>
        /// Property to identify Plot value
        /// </summary>
        public IPlot Plot
        {
            get
            {
                return m_Plot;
            }
            set
            {
                m_Plot = value;
            }
        }

        /// <summary>
        /// Property to identify PlotDataHandling value
        /// </summary>        
        public IPlotDataHandling PlotDataHandling
        {
            get
            {
                return m_PlotDataHandling;
            }
            set
            {
                m_PlotDataHandling = value;
            }
        }

        /// <summary>
        /// Property to identify Measurement value
        /// </summary>
        public IMeasurement Measurement
        {
            get
            {
                return m_Measurement;
            }
            set
            {
                m_Measurement = value;
            }
        }
        
        /// <summary>
        /// Property to identify ShowVerticalScale value
        /// </summary>
        public bool ShowVerticalScale
        {
            get
            {
                return bShowVerticalScale;
            }
            set
            {
                bShowVerticalScale = value;
                // Needs InitializeComponent to have created the drop-down first, otherwise this
                // assignment dereferences null.
                mVerScaleDropDown.Visible = bShowVerticalScale;
            }
        }

        #endregion
        protected BeltaraLabel markerValueRowSelectedLabel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Dispose waits for every task in this list before it releases any resource.
        /// </summary>
        protected List<Task> tasks = new List<Task>();
        #region Constructor
        /// <summary>
        /// Constructor with configuration parameter
        /// </summary>
        public BasePlotUserControl(IConfiguration config)
            : base(config)
        {
        }
        #endregion
        #region Protected_Methods
        /// <summary>
        /// Method to initialize some variables
        /// </summary>
        protected void Initialize(bool nextButton, bool prevButton, bool table, bool verDropDown)
        {
            // SetMaxThreads changes the limit for the whole process thread pool, not only this
            // control. That includes tasks started by other components.
            ThreadPool.SetMaxThreads(4, 4);
            // Creates the child controls, so the visibility assignments that follow must come
            // after it.
            InitializeComponent();
            mNextButton.Visible = nextButton;
            mPrevButton.Visible = prevButton;
            mMarkerValueDataGrid.Visible = table;
            mMarkerValueLabel.Visible = table;
            markerValueRowSelectedLabel.Visible = table;
            mVerScaleDropDown.Visible = verDropDown;
        }
        /// <summary>
        /// Only stores the press position; the decision whether a click happened is made on
        /// mouse-up.
        /// </summary>
        private void m_Plot_MouseDown(object sender, MouseEventArgs e)
        {
            inclickX = e.X;
            inclickY = e.Y;
        }
        /// <summary>
        /// Hook called last in a plot click, with the pixel coordinates, after the index, state and
        /// buttons have been updated.
        /// </summary>
        public virtual void HandlePlotMouseDown(double x, double y)
        {
            
        }
        /// <summary>
        /// Hook called first in a plot click, before MMeas is assigned and before the handler
        /// computes the new index.
        /// </summary>
        public virtual void HandleClick()
        {
            
        }
        /// <summary>
        /// Method for marker whose width can be set mouse  click or buttons on the front panel.
        /// </summary>
        public virtual void m_Plot_MouseUp(object sender)
        {
            // m_Plot_MouseUpHandle passes the mouse arguments in place of a sender; any other
            // object here throws InvalidCastException.
            MouseEventArgs e = (MouseEventArgs)sender;
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUp", "Entry");
            // Need to filter when client click on Plot
            if (inclickX == e.X && inclickY == e.Y)
            {
                // ptY holds the area's Bottom and pbY its Top; in screen pixels y grows downward,
                // so Top is the smaller value.
                double plX = m_Plot.PlotArea.Left;
                double prX = m_Plot.PlotArea.Right;
                double ptY = m_Plot.PlotArea.Bottom;
                double pbY = m_Plot.PlotArea.Top;

                double cX1 = e.X - plX;
                double cX2 = e.X - prX;
                double cY1 = e.Y - ptY;
                double cY2 = e.Y - pbY;

                // Accepts only points strictly inside the area, edges excluded; e.g. with Left 50,
                // Right 550, Top 20, Bottom 300, a click at (100,100) gives cX1=50, cX2=-450,
                // cY1=-200, cY2=80 and passes, while x=50 gives cX1=0 and is ignored.
                if (cX1 > 0 && cY1 < 0 && cX2 < 0 && cY2 > 0)
                {
                    HandleClick();
                    m_PlotDataHandling.MMeas = m_Measurement;
                    // 1. Calculate current peak index
                    m_PlotDataHandling.HandleClick(m_Plot.XAxis.Scale.Pixel2DataVal(e.X), m_Plot.YAxis.Scale.Pixel2DataVal(e.Y));
                    // The handler computes the nearest value from data coordinates converted from
                    // pixels; the control only reads back the resulting index and state.
                    mCurrentIndex = m_PlotDataHandling.CurrentValueIndex;
                    mPeakIndexState = m_PlotDataHandling.ValueIndexState;
                    //2.Set Marker Buttons appropriately
                    SetMarkerButtonState(mPeakIndexState);
                    //3. update peak datarow label 
                    HandlePlotMouseDown(e.X, e.Y);
                }
            }
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUp", "Exit");
        }
        #endregion
        /// <summary>
        /// Parameterless constructor for the designer; it builds the controls but leaves the plot,
        /// measurement and handler unset.
        /// </summary>
        public BasePlotUserControl()
        {
            InitializeComponent();
            // The designer-time constructor starts with None, so the buttons are not disabled
            // until a real state arrives.
            mPeakIndexState = ValueIndex.None;
        }

        /// <summary>
        /// Shows and enables the drop-down together; ShowVerticalScale changes only visibility.
        /// </summary>
        public void EnableVScaleDisplays()
        {
            mVerScaleDropDown.Visible = true;
            mVerScaleDropDown.Enabled = true;
        }

        /// <summary>
        /// Methos to make next button visible
        /// </summary>
        public void EnableNextButton()
        {
            mNextButton.Visible = true;
        }

        /// <summary>
        /// Methos to make next button invisible
        /// </summary>
        public void DisbleNextButton()
        {
            mNextButton.Visible = false;
        }

        /// <summary>
        /// Methos to make prev button visible
        /// </summary>
        public void EnablePrevButton()
        {
            mPrevButton.Visible = true;
        }

        /// <summary>
        /// Methos to make prev button invisible
        /// </summary>
        public void DisblePrevButton()
        {
            mPrevButton.Visible = false;
        }
        /// <summary>
        /// Method to  handle prev button click that adjusts plot scope cursor device accordingly.
        /// </summary>
        public virtual void mPrevButton_Click(object sender, EventArgs e)
        {
            // Exact, case-sensitive name comparison; m_Measurement must be set, or this line
            // throws.
            if(m_Measurement.MeasurementName.Equals("SOA"))
            {
                // Resetting vertical Scale changed flag only when previous/ next key is pressed after ChangePlotScales
                isVerticalScaleChanged = false;
            }

            // 1. Calculate current datamark selected index
            mCurrentIndex = m_PlotDataHandling.CalculateValueIndex(ValueIndex.Previous, mCurrentIndex);
            // The state is read only after CalculateValueIndex has run, because that call updates
            // it.
            mPeakIndexState = m_PlotDataHandling.ValueIndexState;
            // 2. Set Marker Buttons appropriately
            SetMarkerButtonState(mPeakIndexState);
            // 4. update peak data row label
            UpdateDataMarker();

            //Update the cursors only when MarkerTable value is updated,this is done to provide flexibility in OPM markers.
            if (m_PlotDataHandling.UpdateCursor)
            {
                // mCurrentIndex must lie within both Xpoint and Ypoint; the cursors are placed in
                // data units, not pixels.
                SetCursorsXY(m_PlotDataHandling.Xpoint[mCurrentIndex], m_PlotDataHandling.Ypoint[mCurrentIndex]); 
            }
        }
        private void SetMarker(double dataValue)
        {
        }
        #region DebugCode
        /// <summary>
        /// Method to update the cursors 
        /// </summary>
        private void SetCursors(double cursor1, double cursor2)
        {
            // Moves the first two Y-axis cursors to the given values; it needs at least two
            // cursors in the list, else indexing throws.
            IDataCursorManager dcMgr = this.m_Plot.YAxis.DataCursorManager;
            string[] cursorsList = dcMgr.GetDataCursorList();

            IDataCursor cs1 = this.m_Plot.YAxis.DataCursorManager.GetDataCursor(cursorsList[0]);
            cs1.DataValue = cursor1;

            IDataCursor cs2 = this.m_Plot.YAxis.DataCursorManager.GetDataCursor(cursorsList[1]);
            cs2.DataValue = cursor2;

        }
        /// <summary>
        /// Method to handle Data Error event of mMarkerValueDataGrid
        /// </summary>
        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
             // Having this handler attached stops the grid's default error dialog; errors are only
             // logged.
             if (e.Exception != null)
             {
                 DebugTracer.WriteError(this.GetType().Name, "DataGridView Data Error", "Exception - \n" + e.ToString());
             }
        }
        /// <summary>
        ///  Method to update the cursors of  X and Y axes
        /// </summary>
        private void SetCursorsXY(double cursorX, double cursorY)
        {
            // Turns on cursor drawing for both axes, then moves the first cursor of each axis;
            // each axis must already have at least one cursor.
            m_Plot.XAxis.Renderer.ShowCursors = true;
            m_Plot.YAxis.Renderer.ShowCursors = true;

            IDataCursorManager dcMgrX = this.m_Plot.XAxis.DataCursorManager;
            string[] cursorsListX = dcMgrX.GetDataCursorList();
            IDataCursor csX = dcMgrX.GetDataCursor(cursorsListX[0]);
            csX.DataValue = cursorX;

            IDataCursorManager dcMgrY = this.m_Plot.YAxis.DataCursorManager;
            string[] cursorsListY = dcMgrY.GetDataCursorList();
            IDataCursor csY = this.m_Plot.YAxis.DataCursorManager.GetDataCursor(cursorsListY[0]);
            csY.DataValue = cursorY;

        }
        #endregion

        /// <summary>
        /// Method to  handle next button click that adjusts oscillascope cursor device accordingly
        /// </summary>
        public virtual void mNextButton_Click(object sender, EventArgs e)
        {
            if (m_Measurement.MeasurementName.Equals("SOA"))
            {
                // Resetting vertical Scale changed flag only when previous/ next key is pressed after ChangePlotScales
                isVerticalScaleChanged = false;
            }
            // Unlike Prev, Next redraws the data mark before reading the new state; both end with
            // the same button and cursor updates.
            mCurrentIndex = m_PlotDataHandling.CalculateValueIndex(ValueIndex.Next, mCurrentIndex);
            m_Plot.DataSource.GetDataSeries(0);

            //5) Update Marker.
            UpdateDataMarker();
            mPeakIndexState = m_PlotDataHandling.ValueIndexState;
            //2.Set Marker Buttons appropriately
            SetMarkerButtonState(mPeakIndexState);

            //Update the cursors only when MarkerTable value is updated,this is done to provide flexibility in OPM markers.
            if (m_PlotDataHandling.UpdateCursor)
            {
                // Same bounds requirement as Prev: the index returned by the handler must fit both
                // point arrays.
                SetCursorsXY(m_PlotDataHandling.Xpoint[mCurrentIndex], m_PlotDataHandling.Ypoint[mCurrentIndex]);
            }
        }
        
        /// <summary>
        /// Method to Change the Value index of Index for a particular 
        /// </summary>        
        public void SetMarkerButtonState(ValueIndex peakIndex)
        {
            //1. If there is no Peak, disable both Prev Sig and Next Sig Button
            if (peakIndex == ValueIndex.None)
            {
                // None means there is nothing to step to, so both buttons are disabled; any other
                // value enables both, without checking first or last position.
                mPrevButton.Enabled = false;
                mNextButton.Enabled = false;
                return;
            }
            else
            {
                mPrevButton.Enabled =true;
                mNextButton.Enabled =true;
            }
        }

        /// <summary>
        /// Method to Change plot scales.
        /// </summary>  
        protected void mVerScaleDropDown_ChangeString(object p_objParent, string p_strValue)
        {
            // Any exception outside the guarded work item, such as from a null m_Measurement in
            // the name check, is logged here instead of reaching the drop-down.
            try
            {
                if(m_Measurement.MeasurementName.Equals("SOA"))
                {
                    isVerticalScaleChanged = true;
                }
                // The rescale runs on the UI thread because it reads and updates the controls.
                // Errors inside the work are logged by ChangePlotScalesWorkItem.
                ChangePlotScalesWorkItem(p_strValue);
            }
            catch (Exception e)
            {
                DebugTracer.WriteError(this.GetType().Name, "mVerScaleDropDown_ChangeString", "Exception - \n" + e.ToString()); ;
            }
        }
        /// <summary>
        /// Method to handle change plot scalse drop down work item, changes axis + handling measurement plot info
        /// </summary>
        /// <param name="p_strValue"></param>
        public virtual void ChangePlotScalesWorkItem(string p_strValue)
        {
            // All four references are required; if any is null the scale change is silently
            // skipped.
            if (m_Measurement != null && m_PlotInfo != null && m_PlotDataHandling != null && m_Plot != null)
            {
                try
                {
                    // SelectedIndex is a long (the designer assigns a long), so it is cast down;
                    // storing it lets Initialize restore the selection for this measurement later.
                    m_Measurement.VertScaleDropDownIndex = (int)mVerScaleDropDown.SelectedIndex;
                    mVScale = p_strValue;

                    m_PlotDataHandling.VScaleDropDownValue = p_strValue;
                    // Clearing this flag makes the handler recompute its values for the new scale
                    // instead of reusing the earlier results.
                    m_PlotDataHandling.IsCalcPeaksDone = false;
                    // Order matters: the mark is redrawn at the old index, the units are written
                    // and the measurement refreshes the plot info, then the refreshed axes are
                    // copied to the handler and the index is recalculated on them.
                    UpdateDataMarker();
                    UpdatePlotScales();
                    UpdateMeasurementPlotInfo();
                    SetupPlotDataForPostProcessing();
                    PostProcessPlotData();
                }
                catch (Exception e)
                {
                    DebugTracer.WriteError(this.GetType().Name, "ChangePlotScalesWorkItem", "Exception - \n" + e.ToString()); ;
                }
            }
        }
        /// <summary>
        /// Method to Update the Measurement Plot Info for different units.
        /// </summary>  
        protected void UpdateMeasurementPlotInfo()
        {
            if ((m_PlotInfo != null) && (m_Measurement != null))
            {
                // The units string becomes the plot's Y units before the measurement is asked to
                // update the plot info.
                m_PlotInfo.Y_Units = this.mVScale;
                m_Measurement.UpdatePlotInfo(m_PlotInfo);
            }
        }
        /// <summary>
        /// Method to Change plot Scales.
        /// </summary>  
        public virtual void UpdatePlotScales()
        {
            // The base version changes nothing; derived panels override it to rescale their axes.
            IPlot Charting = this.m_Plot;
        }
        /// <summary>
        /// Method to Change Plot Data.
        /// </summary>  
        private void PostProcessPlotData()
        {
            //Post Process only if xpoint and ypoint array are NOT NULL
            if ((m_PlotDataHandling != null) && (m_PlotDataHandling.Xpoint != null) && (m_PlotDataHandling.Ypoint != null))
            {
                // Recomputes values on the freshly copied arrays, then recalculates the index with
                // ValueIndex.None, the same non-step value Initialize uses.
                m_PlotDataHandling.FindDataValues();
                mCurrentIndex = m_PlotDataHandling.CalculateValueIndex(ValueIndex.None, mCurrentIndex);

                if (m_Measurement.MeasurementName.Equals("SOA"))
                {
                    // If Vertical Scale is Changed using dropdown, set the postion to None,after that set its state
                    if (isVerticalScaleChanged)
                    {
                        // Forcing None here disables both buttons through SetMarkerButtonState
                        // after an SOA scale change.
                        m_PlotDataHandling.ValueIndexState = ValueIndex.None;
                        mPeakIndexState = m_PlotDataHandling.ValueIndexState;
                    }
                    else
                    {
                        mPeakIndexState = m_PlotDataHandling.ValueIndexState;
                    }
                }
                else
                {
                    mPeakIndexState = m_PlotDataHandling.ValueIndexState;
                }
                //Set Marker Buttons appropriately
                SetMarkerButtonState(mPeakIndexState);
                // Repaints the grid, which is bound to the handler's MarkerValueTable and may have
                // changed during FindDataValues.
                mMarkerValueDataGrid.Refresh();
            }
        }
        /// <summary>
        /// Method to Setup Pulse Vertical Plot Data.
        /// </summary>  
        public virtual void SetupPlotDataForPostProcessing()
        {
         
            if ((m_PlotInfo != null) && (m_Measurement != null) && (m_PlotDataHandling != null))
            {
                // Hands the handler the current axis arrays from the plot info, so later index
                // lookups use the values for the selected scale.
                m_PlotDataHandling.Xpoint = this.m_PlotInfo.X_Axis;
                m_PlotDataHandling.Ypoint = this.m_PlotInfo.Y_Axis;
            }
        }

        public virtual void ClearDataMarkers()
        {
            // Walks every series; a series that is not a PlotDataSeries becomes null after the
            // 'as' cast and would throw on RenderInfo.
            for (int p = 0; p < m_Plot.DataSource.DataSeriesCount; p++)
            {
                PlotDataSeries cur = m_Plot.DataSource.GetDataSeries(p) as PlotDataSeries;
                // Clear all data mark indices and point the cursor to the first datamark
                cur.RenderInfo.ClearDataMarkIndices();
                // Do not show the data marks on the plot. Instead, we will create a data cursor.
                cur.RenderInfo.ShowDataMarks = false;
            }
        }

        /// <summary>
        /// Updates the Data Marker.
        /// </summary>  
        public virtual void UpdateDataMarker()
        {
            // Handles only series 0: it hides and clears the marks, adds one mark at
            // mCurrentIndex, shows marks again and then invalidates the plot so it repaints.
            if ((m_Plot != null) && (m_PlotDataHandling != null))
            {
                PlotDataSeries curDataSeries = m_Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                // Clear all data mark indices and point the cursor to the first datamark
                curDataSeries.RenderInfo.ClearDataMarkIndices();
                // Do not show the data marks on the plot. Instead, we will create a data cursor.
                curDataSeries.RenderInfo.ShowDataMarks = false;
                //Set Selected data point in the plot
                mCurrIndexArray = new int[1] { this.mCurrentIndex };
                // Add datamark for this data point
                curDataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                //  ShowDataMarks is set to true only after datamark has been added. So data mark will show pink point on plot.
                curDataSeries.RenderInfo.ShowDataMarks = true;
                //  Update Marker flag to TOTRUE
                m_PlotDataHandling.UpdateMarker = true;
                // Invalidate only queues a repaint; the new mark appears on the next paint.
                m_Plot.Invalidate();                
            }
        }
        /// <summary>
        /// Method to handle save plot click
        /// </summary>        
        protected virtual void mSavePlotButtonClick(object sender, EventArgs e)
        {
            // need it for hadling get datamarkers
            m_PlotDataHandling.PlotInfo = this.m_PlotInfo;
            // The handler receives the plot info and measurement here because it builds the saved
            // data from them.
            m_PlotDataHandling.MMeas = this.m_Measurement;

            // The default file name is the measurement's display name plus " plot", with only CSV
            // files offered.
            System.Windows.Forms.FileDialog fd = new System.Windows.Forms.SaveFileDialog();
            fd.InitialDirectory = "C:\\Users\\Public\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\";
            fd.Filter = "CSV files (*.csv)|*.csv";
            fd.Title = "Save Plot Data.";
            fd.FileName = m_Measurement.MeasurementDisplayName + " plot";

            // The scale is read from the drop-down only when it is visible; otherwise the handler
            // keeps its previous VScaleDropDownValue.
            if (mVerScaleDropDown.Visible)
            {
                mVScale = mVerScaleDropDown.Items[mVerScaleDropDown.SelectedIndex];
                // need to pass this vertiacl scale.. 
                m_PlotDataHandling.VScaleDropDownValue = mVScale;
            }
            // Cancelling the dialog skips the save entirely.
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                try
                {

                    // Writing the CSV is done entirely by the handler at the chosen path.
                    m_PlotDataHandling.HandleSavePlot(fd.FileName);
                }

                catch (Exception ex)
                {
                    // The exception message is parsed as an integer code and passed to the
                    // notifier.
                    ScopeUtility.Notifier(int.Parse(ex.Message));
                }
            }
        }
        /// <summary>
        /// Method to Initialize the Plot Data.
        /// </summary>  
        public virtual void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot)
        {
            // References are stored before the null check, so passing null clears the earlier
            // values even though nothing else runs.
            m_Plot = plot;
            m_PlotInfo = plotInfo;
            m_Measurement = measurement;

            if ((measurement != null) && (plotInfo != null) && (plot != null))
            {
                // Only series 0 is used; if it is not a PlotDataSeries the method returns before
                // the drop-down, grid and mouse handlers are set up.
                PlotDataSeries curDataSeries = m_Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                if (curDataSeries == null)
                {
                    return;
                }

                curDataSeries.RenderInfo.ShowDataMarks = false;
                curDataSeries.RenderInfo.ClearDataMarkIndices();

                // The drop-down is filled before the stored index is applied, so the index refers
                // to the new item list.
                FillVerticalUnitsDropDwonValue();

                // With one item or none the stored index is not applied, and the designer's
                // selection of 0 stays.
                if (mVerScaleDropDown.Items.Count() > 1)
                {
                    mVerScaleDropDown.SelectedIndex = m_Measurement.VertScaleDropDownIndex;
                }
                // Attach a Event Handler (once: the panel is initialised again for each new plot)
                mVerScaleDropDown.ChangeString -= new ChangeStringHandler(mVerScaleDropDown_ChangeStringHandling);
                // Removing before adding keeps exactly one subscription when Initialize runs
                // again; removing a delegate that is not attached has no effect.
                mVerScaleDropDown.ChangeString += new ChangeStringHandler(mVerScaleDropDown_ChangeStringHandling);
                if (m_PlotDataHandling != null)
                {
                    // MMeas must be set before CalculateValueIndex so the handler works against
                    // the current measurement.
                    m_PlotDataHandling.MMeas = this.m_Measurement;


                    // Starts from index 0 with None, so the first marker position comes from
                    // the handler rather than from a user step.
                    this.mCurrentIndex = m_PlotDataHandling.CalculateValueIndex(ValueIndex.None, 0);

                    // The grid shows the handler's MarkerValueTable directly, so later changes to
                    // that table appear after a Refresh.
                    this.mMarkerValueDataGrid.DataSource = m_PlotDataHandling.MarkerValueTable;
                    this.mMarkerValueDataGrid.Refresh();
                }

                // The same remove-then-add pattern keeps the plot and button mouse handlers from
                // being attached twice across repeated Initialize calls.
                m_Plot.MouseDown -= new MouseEventHandler(this.m_Plot_MouseDown);
                m_Plot.MouseUp -= new MouseEventHandler(this.m_Plot_MouseUpHandle);
                this.mVerScaleDropDown.MouseDown -= new MouseEventHandler(this.m_MouseEventHandlerCommon);
                this.mNextButton.MouseDown -= new MouseEventHandler(this.m_MouseEventHandlerCommon);
                this.mPrevButton.MouseDown -= new MouseEventHandler(this.m_MouseEventHandlerCommon);
                m_Plot.MouseDown += new MouseEventHandler(this.m_Plot_MouseDown);
                m_Plot.MouseUp += new MouseEventHandler(this.m_Plot_MouseUpHandle);
                this.mVerScaleDropDown.MouseDown += new MouseEventHandler(this.m_MouseEventHandlerCommon);
                this.mNextButton.MouseDown += new MouseEventHandler(this.m_MouseEventHandlerCommon);
                this.mPrevButton.MouseDown += new MouseEventHandler(this.m_MouseEventHandlerCommon);
            }
        }

        /// <summary>
        /// Empty hook shared by the drop-down and both buttons on mouse-down; derived panels
        /// override it.
        /// </summary>
        protected virtual void m_MouseEventHandlerCommon(object sender, MouseEventArgs e)
        {
        }

        protected virtual void m_Plot_MouseUpHandle(object sender, MouseEventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUpHandle", "Entry");
            // The event arguments are passed as the sender argument, matching the cast at the
            // start of m_Plot_MouseUp.
            this.m_Plot_MouseUp(e);
            DebugTracer.WriteDebug(this.GetType().ToString(), "m_Plot_MouseUpHandle", "Exit");
        }

        /// <summary>
        /// These wrappers only add entry and exit tracing around the overridable work methods; the
        /// designer code wires the button clicks to them.
        /// </summary>
        protected virtual void mNextButton_ClickHandle(object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mNextButton_ClickHandle", "Entry");
            this.mNextButton_Click(sender, e);
            DebugTracer.WriteDebug(this.GetType().ToString(), "mNextButton_ClickHandle", "Exit");
        }

        protected virtual void mPrevButton_ClickHandle(object sender, EventArgs e)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mPrevButton_ClickHandle", "Entry");
            this.mPrevButton_Click(sender, e);
            DebugTracer.WriteDebug(this.GetType().ToString(), "mPrevButton_ClickHandle", "Exit");
        }

        protected virtual void mVerScaleDropDown_ChangeStringHandling(object p_objParent, string p_strValue)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Entry");
            this.mVerScaleDropDown_ChangeString(p_objParent, p_strValue);
            DebugTracer.WriteDebug(this.GetType().ToString(), "mVerScaleDropDown_ChangeStringHandling", "Exit");
        }

        #region common functions

        /// <summary>
        /// To select the radio button contorl of the BeltaraButton Pad.
        /// </summary>
        /// <param name="btnPadcontrol">BeltaRaButton pad control</param>
        /// <param name="valuetoset">On which value the button needs to be set.</param>
        /// <param name="state">Radio Button state</param>
        protected void SelectBeltaraButtonFromBeltaraButtonPad(BeltaraButtonPad btnPadcontrol, string valuetoset, bool state)
        {

            // Checks only direct children of the pad and compares ButtonText exactly; every
            // matching radio button gets the given state.
            foreach (Control tempControl in btnPadcontrol.Controls)
            {
                if (tempControl is BeltaraRadioButton)
                {
                    BeltaraRadioButton tempButton = (BeltaraRadioButton)tempControl;
                    if (tempButton.ButtonText.Equals(valuetoset))
                    {
                        tempButton.Checked = state;
                    }
                }
            }
        }

        /// <summary>
        /// Method to Set the Vertical Drop Down with actual values and Translated values.
        /// </summary>
        /// <param name="items">Actual Values</param>        
        protected void SetVerticalScaleDropdown(string[] items)
        {
            // A null or empty array leaves the current items in place, which is the designer's
            // single "RMS" entry until something else is set.
            if (items != null && items.Length > 0)
            {
                mVerScaleDropDown.Items = items;
            }
        }
        /// <summary>
        /// Method to Set the Save Button
        /// </summary>       
        protected void EnableSaveButton()
        {
            mSavePlotButton.Visible = true;
        }

        /// <summary>
        /// Method to Disable the Next Button
        /// </summary>       
        protected void DisableNextButton()
        {
            mNextButton.Visible = false;
        }

        /// <summary>
        /// Method to Disable the Prev Button
        /// </summary>       
        protected void DisablePrevButton()
        {
            mPrevButton.Visible = false;
        }

        /// <summary>
        /// Method to Disable the Save Button
        /// </summary>       
        public void DisableSaveButton()
        {
            mSavePlotButton.Visible = false;
        }

        /// <summary>
        /// Method to Change plot Scales.
        /// </summary>  
        public virtual void FillVerticalUnitsDropDwonValue()
        {            
        }
        /// <summary>
        /// Must run before Initialize(measurement, plotInfo, plot); otherwise that call skips the
        /// grid binding and the starting index.
        /// </summary>
        public virtual void InitPlotDataHandling(IPlotDataHandling plotDataHandling)
        {
            m_PlotDataHandling = plotDataHandling;
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Blocks the calling thread until every tracked task finishes, so none of them run
            // against disposed objects.
            Task.WaitAll(tasks.ToArray());
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (m_Plot != null)
            {
                // Detaches the plot handlers so the plot, which this control does not dispose, no
                // longer calls into it.
                m_Plot.MouseDown -= new MouseEventHandler(this.m_Plot_MouseDown);
                m_Plot.MouseUp -= new MouseEventHandler(this.m_Plot_MouseUpHandle);
            }
            m_PlotInfo = null;
            base.Dispose(disposing);
          
            if (PlotDataHandling != null)
            {
                // The handler is disposed last, after the base disposal, through the public
                // property.
                PlotDataHandling.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Builds and lays out the child controls, wires the Prev, Next and Save clicks and the
        /// grid's DataError event, and adds every control to this panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.markerValueRowSelectedLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mPrevButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mNextButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mVerScaleDropDown = new Zalrotor.Scope.UI.CommonControls.BeltaraDropDown();
            this.mMarkerValueLabel = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.mMarkerValueDataGrid = new System.Windows.Forms.DataGridView();
            this.mSavePlotButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            ((System.ComponentModel.ISupportInitialize)(this.mMarkerValueDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mPrevButton
            // 
            this.mPrevButton.BackColor = System.Drawing.Color.Transparent;
            this.mPrevButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.mPrevButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.mPrevButton.ButtonText = "<<Prev";
            this.mPrevButton.Caption = "Label";
            this.mPrevButton.CaptionID = "";
            this.mPrevButton.CaptionIndex = -1;
            this.mPrevButton.DrawingMargin = 4;
            this.mPrevButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mPrevButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes._Square;
            this.mPrevButton.EnumStrings = null;
            this.mPrevButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mPrevButton.ImageColor = System.Drawing.Color.White;
            this.mPrevButton.ImageColorParamID = "";
            this.mPrevButton.ImageColorParamIndex = -1;
            this.mPrevButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.PlainText;
            this.mPrevButton.IndexEnumString = -1;
            this.mPrevButton.Location = new System.Drawing.Point(351, 13);
            this.mPrevButton.Name = "mPrevButton";
            this.mPrevButton.Size = new System.Drawing.Size(55, 28);
            this.mPrevButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShadowButton;
            this.mPrevButton.TabIndex = 9;
            this.mPrevButton.Text = "PWR:PlotPanels:ModuleAnalysis:Prev:Button";
            this.mPrevButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mPrevButton.UICurrentStringValue = null;
            this.mPrevButton.UIParamID = null;
            this.mPrevButton.UIParamIndex = 0;
            this.mPrevButton.VectorImageSource = null;
            this.mPrevButton.Click += new System.EventHandler(this.mPrevButton_ClickHandle);
            // 
            // mNextButton
            // 
            this.mNextButton.BackColor = System.Drawing.Color.Transparent;
            this.mNextButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.mNextButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.mNextButton.ButtonText = "Next>>";
            this.mNextButton.Caption = "Label";
            this.mNextButton.CaptionID = "";
            this.mNextButton.CaptionIndex = -1;
            this.mNextButton.DrawingMargin = 4;
            this.mNextButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mNextButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes._Square;
            this.mNextButton.EnumStrings = null;
            this.mNextButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mNextButton.ImageColor = System.Drawing.Color.White;
            this.mNextButton.ImageColorParamID = "";
            this.mNextButton.ImageColorParamIndex = -1;
            this.mNextButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.PlainText;
            this.mNextButton.IndexEnumString = -1;
            this.mNextButton.Location = new System.Drawing.Point(351, 43);
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.Size = new System.Drawing.Size(56, 28);
            this.mNextButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShadowButton;
            this.mNextButton.TabIndex = 10;
            this.mNextButton.Text = "PWR:PlotPanels:ModuleAnalysis:Next:Button";
            this.mNextButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mNextButton.UICurrentStringValue = null;
            this.mNextButton.UIParamID = null;
            this.mNextButton.UIParamIndex = 0;
            this.mNextButton.VectorImageSource = null;
            this.mNextButton.Click += new System.EventHandler(this.mNextButton_ClickHandle);
            // 
            // mVerScaleDropDown
            // 
            this.mVerScaleDropDown.BackColor = System.Drawing.Color.Transparent;
            this.mVerScaleDropDown.Caption = "Vertical Scale";
            this.mVerScaleDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Normal;
            this.mVerScaleDropDown.Font = new System.Drawing.Font("Arial", 9.75F);
            this.mVerScaleDropDown.GrayedItems = new bool[] {
        false};
            this.mVerScaleDropDown.Items = new string[] {
        "RMS"};
            this.mVerScaleDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.Normal;
            this.mVerScaleDropDown.Location = new System.Drawing.Point(420, 3);
            this.mVerScaleDropDown.Name = "mVerScaleDropDown";
            this.mVerScaleDropDown.ForeColor = System.Drawing.Color.White;
            this.mVerScaleDropDown.SelectedIndex = ((long)(0));
            this.mVerScaleDropDown.ShowGrayedListItems = true;
            this.mVerScaleDropDown.Size = new System.Drawing.Size(100, 40);
            this.mVerScaleDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DropDownList;
            this.mVerScaleDropDown.TabIndex = 15;
            this.mVerScaleDropDown.Text = "PWR:PlotPanels:ModuleAnalysis:VerticalScale:DropDown";
            this.mVerScaleDropDown.UICurrentEnum = ((long)(0));
            this.mVerScaleDropDown.UICurrentEnumIndex = ((long)(0));
            this.mVerScaleDropDown.UICurrentNumericValue = ((object)(0));
            this.mVerScaleDropDown.UICurrentStringValue = "";
            this.mVerScaleDropDown.UIParamID = null;
            this.mVerScaleDropDown.UIParamIndex = -1;
            this.mVerScaleDropDown.ValueItems = null;
            // 
            // mMarkerValueLabel
            // 
            this.mMarkerValueLabel.Arrow = false;
            this.mMarkerValueLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.mMarkerValueLabel.Invert = false;
            this.mMarkerValueLabel.LineWidth = ((short)(1));
            this.mMarkerValueLabel.Location = new System.Drawing.Point(10, 3);
            this.mMarkerValueLabel.Name = "mMarkerValueLabel";
            this.mMarkerValueLabel.ForeColor = System.Drawing.Color.White;
            this.mMarkerValueLabel.Size = new System.Drawing.Size(200, 16);
            this.mMarkerValueLabel.TabIndex = 7;
            this.mMarkerValueLabel.Text = "Marker Value";
            this.mMarkerValueLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // markerValueRowSelectedLabel
            // 
            this.markerValueRowSelectedLabel.Arrow = false;
            this.markerValueRowSelectedLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.markerValueRowSelectedLabel.ForeColor = System.Drawing.Color.White;
            this.markerValueRowSelectedLabel.Visible = true;
            this.markerValueRowSelectedLabel.Invert = false;
            this.markerValueRowSelectedLabel.LineWidth = ((short)(1));
            this.markerValueRowSelectedLabel.Location = new System.Drawing.Point(14, 3);
            this.markerValueRowSelectedLabel.BringToFront();
            this.markerValueRowSelectedLabel.Name = "markerValueRowSelectedLabel";
            this.markerValueRowSelectedLabel.ForeColor = System.Drawing.Color.White;
            this.markerValueRowSelectedLabel.Size = new System.Drawing.Size(93, 16);
            this.markerValueRowSelectedLabel.TabIndex = 7;
            this.markerValueRowSelectedLabel.Text = "djfdlfjdlfjd";
            this.markerValueRowSelectedLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mMarkerValueDataGrid
            // 
            this.mMarkerValueDataGrid.AllowUserToAddRows = false;
            this.mMarkerValueDataGrid.AllowUserToDeleteRows = false;
            this.mMarkerValueDataGrid.AllowUserToResizeColumns = true;
            this.mMarkerValueDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.mMarkerValueDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mMarkerValueDataGrid.BackgroundColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mMarkerValueDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mMarkerValueDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mMarkerValueDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mMarkerValueDataGrid.EnableHeadersVisualStyles = false;
            this.mMarkerValueDataGrid.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mMarkerValueDataGrid.Location = new System.Drawing.Point(5, 20);
            this.mMarkerValueDataGrid.MultiSelect = false;
            this.mMarkerValueDataGrid.Name = "mMarkerValueDataGrid";
            this.mMarkerValueDataGrid.ReadOnly = true;
            this.mMarkerValueDataGrid.RowHeadersVisible = false;
            this.mMarkerValueDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.mMarkerValueDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mMarkerValueDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mMarkerValueDataGrid.ShowEditingIcon = false;
            this.mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 45);
            this.mMarkerValueDataGrid.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMarkerValueDataGrid.TabIndex = 29;
            this.mMarkerValueDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            // 
            // mSavePlotButton
            // 
            this.mSavePlotButton.BackColor = System.Drawing.Color.Transparent;
            this.mSavePlotButton.ButtonLabel = Zalrotor.Scope.UI.CommonControls.ButtonLabelOption.Normal;
            this.mSavePlotButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Normal;
            this.mSavePlotButton.ButtonText = "Save Data";
            this.mSavePlotButton.Caption = "Label";
            this.mSavePlotButton.CaptionID = "";
            this.mSavePlotButton.CaptionIndex = -1;
            this.mSavePlotButton.DrawingMargin = 4;
            this.mSavePlotButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mSavePlotButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes._Square;
            this.mSavePlotButton.EnumStrings = null;
            this.mSavePlotButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mSavePlotButton.ImageColor = System.Drawing.Color.White;
            this.mSavePlotButton.ImageColorParamID = "";
            this.mSavePlotButton.ImageColorParamIndex = -1;
            this.mSavePlotButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.PlainText;
            this.mSavePlotButton.IndexEnumString = -1;
            this.mSavePlotButton.Location = new System.Drawing.Point(940, 15);
            this.mSavePlotButton.Name = "mSavePlotButton";
            this.mSavePlotButton.Size = new System.Drawing.Size(57, 28);
            this.mSavePlotButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.ShadowButton;
            this.mSavePlotButton.TabIndex = 41;
            this.mSavePlotButton.Text = "PWR:PlotPanels:ModuleAnalysis:Next:Button";
            this.mSavePlotButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mSavePlotButton.UICurrentStringValue = null;
            this.mSavePlotButton.UIParamID = null;
            this.mSavePlotButton.UIParamIndex = 0;
            this.mSavePlotButton.VectorImageSource = null;
            this.mSavePlotButton.Click += new System.EventHandler(this.mSavePlotButtonClick);
            // 
            // BasePlotUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(104)))), ((int)(((byte)(167)))));
            this.Controls.Add(this.mSavePlotButton);
            this.Controls.Add(this.mMarkerValueDataGrid);
            this.Controls.Add(this.mMarkerValueLabel);
            this.Controls.Add(this.mVerScaleDropDown);
            this.Controls.Add(this.mNextButton);
            this.Controls.Add(this.mPrevButton);
            this.Controls.Add(this.markerValueRowSelectedLabel);
            this.Name = "MarkersAndVScalesPlotUserControl";
            this.Size = new System.Drawing.Size(611, 163);
            ((System.ComponentModel.ISupportInitialize)(this.mMarkerValueDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
