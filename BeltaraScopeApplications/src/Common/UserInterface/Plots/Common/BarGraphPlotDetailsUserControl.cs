/*
 * Shows the detail panel for a bar-graph harmonics plot: a results overview table, an All/Even/Odd
 * harmonics view drop-down, and handling that moves a data mark along the bars. The configuration
 * constructor builds the extra controls and rearranges inherited ones. Initialize later binds a
 * measurement, plot and plot info, restores the saved view and draws the mark. The drop-down and
 * the Next and Previous buttons share mCurrIndexArray, mCurrentIndex and the configuration
 * returned by GetConfig. In Odd or Even view they shift the mark onto another bar before the base
 * button handlers step from mCurrentIndex. Property changes may arrive off the UI thread and are
 * moved onto it before the overview table is rebound.
 */
namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Plots;
    using Beltara.Scope.Applications.Common.Utils;
    using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
    using Zalrotor.Components.Common.Plot;
    using Zalrotor.Scope.UI.CommonControls;

    /// <summary>
    /// This user control shows the details of bar graph plots.
    /// It is inherited from the the BasePlotUserControl class.
    /// </summary>
    public class BarGraphPlotDetailsUserControl : BasePlotUserControl
    {
        /// <summary>
        /// Read-only grid that shows the DataTable stored under "ResultsOverviewTable" in the plot
        /// details configuration; only SetResultsOverviewDataGrid changes its source.
        /// </summary>
        private DataGridView mResultsOverviewDataGrid;
        /// <summary>
        /// Offers All, Even and Odd; its item strings are the HarmonicsViewType names, and both the
        /// change handler and Initialize compare against those names as plain strings.
        /// </summary>
        private BeltaraDropDown mHarmonicsViewDropDown;
        private BeltaraLabel mResultsOverviewLabel;
        private BeltaraLabel mPlotConfigurationLabel;
        protected IConfiguration mMeasurementConfiguration;
        private IContainer components;

        /// <summary>
        /// Init is not called here, so the drop-down, overview grid and both labels stay null when
        /// the control is built through this constructor.
        /// </summary>
        public BarGraphPlotDetailsUserControl() : base()
        {
        }

        /// <summary>
        /// This is a constructor that takes the plot details configuration interface as input and sets it to items
        /// in the user interface and also triggers the base class constructor.
        /// </summary>
        /// <param name="plotDetailsconfig"></param>
        public BarGraphPlotDetailsUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            // Init runs before Initialize(true, true, true, true), so the drop-down, grid and
            // labels already exist when that call runs. Init also binds the overview table if
            // mPlotDetailsConfiguration is already set by this point.
            Init();
            // BasePlotUserControl related design-time customizations
            Initialize(true, true, true, true);
            // These lines act on controls inherited from the base class. Because they come after
            // the Initialize call, they replace whatever that call gave these properties. The
            // marker grid becomes 530 by 60, and the Previous and Next buttons are placed at x
            // 550, at y 20 and y 55.
            this.mVerScaleDropDown.Location = new System.Drawing.Point(635, 32);
            this.mVerScaleDropDown.ForeColor = Color.White;
            this.mMarkerValueLabel.Location = new System.Drawing.Point(10, 3);
            this.mMarkerValueLabel.ForeColor = Color.White;
            this.mMarkerValueDataGrid.Size = new System.Drawing.Size(530, 60);
            // The selection handler only rewrites the caption of mMarkerValueLabel to match the
            // row the user picks in the marker grid.
            this.mMarkerValueDataGrid.SelectionChanged += new EventHandler(mMarkerValueDataGrid_SelectionChanged);
            this.mPrevButton.Location = new System.Drawing.Point(550, 20);
            this.mNextButton.Location = new System.Drawing.Point(550, 55);
            this.Size = new System.Drawing.Size(611, 200);
        }

        /// <summary>
        /// Handle the data grid selection changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mMarkerValueDataGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Runs only when a row is current and the measurement name, lowered, has no "voltage"
            // in it; otherwise the caption keeps its last text. Rows 0 and 1 get distinct captions
            // only under an AM14 standard, and any other row leaves the caption as it is.
            if (this.mMarkerValueDataGrid.CurrentRow != null && !Measurement.MeasurementName.ToLower().Contains("voltage"))
            {
                if (this.mMarkerValueDataGrid.CurrentRow.Index == 0)
                {
                    // Only the first configuration entry is examined, because both branches break.
                    // The entry is read as a StandardConfig, and a StandardType containing "AM14"
                    // picks the longer caption.
                    foreach (IConfiguration config in Measurement.MeasConfigurationData)
                    {
                        StandardConfig stdConfig = config as StandardConfig;

                        if (stdConfig.StandardType.Contains("AM14"))
                        {
                            this.mMarkerValueLabel.Text = "Marker Value (Without Filtered Harmonic Values)";
                            break;
                        }
                        else
                        {
                            this.mMarkerValueLabel.Text = "Marker Value";
                            break;
                        }
                    }
                }
                else if (this.mMarkerValueDataGrid.CurrentRow.Index == 1)
                {
                    // Same first-entry test as for row 0, but here the AM14 case names the
                    // filtered harmonic values.
                    foreach (IConfiguration config in Measurement.MeasConfigurationData)
                    {
                        StandardConfig stdConfig = config as StandardConfig;

                        if (stdConfig.StandardType.Contains("AM14"))
                        {
                            this.mMarkerValueLabel.Text = "Marker Value (Filtered Harmonic Values)";
                            break;
                        }
                        else
                        {
                            this.mMarkerValueLabel.Text = "Marker Value";
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the UI controls needed for this plot type
        /// </summary>
        private void Init()
        {
            // Builds the harmonics drop-down, the overview grid, its label and the plot
            // configuration label, and adds each to Controls. It ends by binding the overview
            // table, so it must run after the base constructor has had the chance to set the
            // configuration.
            this.mHarmonicsViewDropDown = new BeltaraDropDown();
            this.mHarmonicsViewDropDown.BackColor = Color.Transparent;
            this.mHarmonicsViewDropDown.Caption = "Harmonics View";
            this.mHarmonicsViewDropDown.ForeColor = Color.White;
            this.mHarmonicsViewDropDown.CaptionSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.eCaptionSourceNoChange;
            this.mHarmonicsViewDropDown.Font =
            new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHarmonicsViewDropDown.GrayedItems = new bool[1] { false };
            // The items are the enum names in the order All, Even, Odd, so a selected string can
            // be compared directly with HarmonicsViewType.ToString().
            this.mHarmonicsViewDropDown.Items = new string[3] {
                HarmonicsViewType.All.ToString(),
                HarmonicsViewType.Even.ToString(),
                HarmonicsViewType.Odd.ToString()
            };
            this.mHarmonicsViewDropDown.ListItemSource = Zalrotor.Scope.UI.CommonControls.CaptionSourceOption.eCaptionSourceNoChange;
            this.mHarmonicsViewDropDown.Location = new System.Drawing.Point(636, 96);
            this.mHarmonicsViewDropDown.Name = "harmonicsViewDropDown";
            // Index 0 is All, the same value the change handler falls back to when a string
            // matches no item.
            this.mHarmonicsViewDropDown.SelectedIndex = ((long)(0));
            this.mHarmonicsViewDropDown.ShowGrayedListItems = true;
            this.mHarmonicsViewDropDown.Size = new Size(100, 50);
            this.mHarmonicsViewDropDown.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.eControlSizeCaptionBig;
            this.mHarmonicsViewDropDown.TabIndex = 15;
            this.mHarmonicsViewDropDown.Text = "PWR:PlotPanels:HarmonicsView:DropDown";
            this.mHarmonicsViewDropDown.UICurrentEnum = ((long)(0));
            this.mHarmonicsViewDropDown.UICurrentEnumIndex = ((long)(0));
            this.mHarmonicsViewDropDown.UICurrentNumericValue = 0;
            this.mHarmonicsViewDropDown.UICurrentStringValue = "";
            this.mHarmonicsViewDropDown.UIParamID = null;
            this.mHarmonicsViewDropDown.UIParamIndex = -1;
            this.mHarmonicsViewDropDown.ValueItems = null;
            this.mHarmonicsViewDropDown.BringToFront();
            // Every selection change reaches HandleHarmonicsViewDropDown_ChangeStringEvent, which
            // stores the view and may move the mark. Dispose detaches this handler again.
            this.mHarmonicsViewDropDown.ChangeString += new ChangeStringHandler(HandleHarmonicsViewDropDown_ChangeStringEvent);
            this.Controls.Add(this.mHarmonicsViewDropDown);

            // Overview of Results (dynamic data grid)
            this.mResultsOverviewDataGrid = new DataGridView();
            DataGridViewCellStyle dataGridStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridStyle2 = new DataGridViewCellStyle();

            // The grid only displays data. Users cannot add, delete or resize rows or columns,
            // editing is programmatic only, ReadOnly is set, and a single full row is selected at
            // a time.
            this.mResultsOverviewDataGrid.AllowUserToAddRows = false;
            this.mResultsOverviewDataGrid.AllowUserToDeleteRows = false;
            this.mResultsOverviewDataGrid.AllowUserToResizeColumns = false;
            this.mResultsOverviewDataGrid.AllowUserToResizeRows = false;
            dataGridStyle1.Font = new Font(
                "Arial",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            dataGridStyle1.ForeColor = System.Drawing.Color.Black;
            this.mResultsOverviewDataGrid.Font = new System.Drawing.Font(
                "Arial",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            // Fill mode shares the grid width among whatever columns the bound DataTable brings,
            // so the column count can change without any layout code here.
            this.mResultsOverviewDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mResultsOverviewDataGrid.BackgroundColor = Color.Gainsboro;
            dataGridStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridStyle2.BackColor = System.Drawing.Color.LightBlue;
            dataGridStyle2.Font = new System.Drawing.Font(
                "Arial",
                9F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            dataGridStyle2.ForeColor = System.Drawing.Color.Navy;
            dataGridStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            // Header cells get the LightBlue and Navy style with wrapping text, and their height
            // sizes to fit that text.
            this.mResultsOverviewDataGrid.ColumnHeadersDefaultCellStyle = dataGridStyle2;
            this.mResultsOverviewDataGrid.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mResultsOverviewDataGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Visual styles are turned off for the headers; with them on, WinForms would draw the
            // system header look and ignore the custom header colours.
            this.mResultsOverviewDataGrid.EnableHeadersVisualStyles = false;
            this.mResultsOverviewDataGrid.GridColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.mResultsOverviewDataGrid.Location = new System.Drawing.Point(5, 134);
            this.mResultsOverviewDataGrid.MultiSelect = false;
            this.mResultsOverviewDataGrid.Name = "mResultsOverviewDataGrid";
            this.mResultsOverviewDataGrid.ReadOnly = true;
            this.mResultsOverviewDataGrid.RowHeadersVisible = false;
            this.mResultsOverviewDataGrid.RowHeadersWidthSizeMode =
                System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            // Only a vertical scroll bar is allowed, so rows beyond the 45-pixel height scroll
            // while the Fill columns never need a horizontal bar.
            this.mResultsOverviewDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mResultsOverviewDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mResultsOverviewDataGrid.ShowEditingIcon = false;
            this.mResultsOverviewDataGrid.Size = new System.Drawing.Size(230, 45);
            this.mResultsOverviewDataGrid.TabIndex = 30;
            this.Controls.Add(this.mResultsOverviewDataGrid);

            // Overview of Results (Label)
            this.mResultsOverviewLabel = new BeltaraLabel { Arrow = false };
            this.mResultsOverviewLabel.Font = new System.Drawing.Font(
                "Arial",
                9.75F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.mResultsOverviewLabel.Invert = false;
            this.mResultsOverviewLabel.LineWidth = ((short)(1));
            // The label sits at y 114, just above the grid at y 134.
            this.mResultsOverviewLabel.Location = new System.Drawing.Point(10, 114);
            this.mResultsOverviewLabel.Name = "mResultsOverviewLabel";
            this.mResultsOverviewLabel.Size = new System.Drawing.Size(200, 16);
            this.mResultsOverviewLabel.TabIndex = 7;
            this.mResultsOverviewLabel.Text = "Overview of Results";
            this.mResultsOverviewLabel.TextAlign = ContentAlignment.TopLeft;
            this.mResultsOverviewLabel.ForeColor = Color.White;
            this.Controls.Add(this.mResultsOverviewLabel);

            // Plot configuration (Label)
            this.mPlotConfigurationLabel = new BeltaraLabel { Arrow = false };
            this.mPlotConfigurationLabel.Font = new System.Drawing.Font(
                "Arial",
                9.75F,
                System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.mPlotConfigurationLabel.Invert = false;
            this.mPlotConfigurationLabel.LineWidth = ((short)(1));
            // Placed at x 630, which lines it up over the vertical scale drop-down moved to (635,
            // 32) in the constructor and the harmonics drop-down at (636, 96).
            this.mPlotConfigurationLabel.Location = new System.Drawing.Point(630, 8);
            this.mPlotConfigurationLabel.Name = "mPlotConfigurationLabel";
            this.mPlotConfigurationLabel.Size = new System.Drawing.Size(150, 16);
            this.mPlotConfigurationLabel.TabIndex = 7;
            this.mPlotConfigurationLabel.Text = "Plot Configuration";
            this.mPlotConfigurationLabel.TextAlign = ContentAlignment.TopLeft;
            this.Controls.Add(this.mPlotConfigurationLabel);
            this.mPlotConfigurationLabel.ForeColor = Color.White;

            // Results overview datagrid styles
            SetResultsOverviewDataGrid();
        }

        /// <summary>
        /// Sets the UI values for results overview data grid.
        /// </summary>
        protected void SetResultsOverviewDataGrid()
        {
            // Does nothing while no plot details configuration is set. If the value stored under
            // "ResultsOverviewTable" is missing or is not a DataTable, the grid keeps its earlier
            // source. HandlePropertyChanged calls this method again whenever that property
            // changes.
            if (mPlotDetailsConfiguration != null)
            {
                object dataItem;
                dataItem = GetConfiguration("ResultsOverviewTable");

                System.Data.DataTable overviewDataTable = dataItem as System.Data.DataTable;
                if (overviewDataTable != null)
                {
                    // Binding replaces any earlier source, and Refresh repaints the grid with the
                    // new rows.
                    this.mResultsOverviewDataGrid.DataSource = overviewDataTable;
                    this.mResultsOverviewDataGrid.Refresh();
                }
            }
        }

        /// <summary>
        /// This event handler is invoked every time when the Harmonics View drop down is changed
        /// </summary>
        /// <param name="p_objParent"></param>
        /// <param name="p_strValue"></param>
        private void HandleHarmonicsViewDropDown_ChangeStringEvent(object p_objParent, string p_strValue)
        {
            // Null, empty or whitespace strings are ignored. Nothing happens either when GetConfig
            // yields no HarmonicsPlotDetailsConfig.
            if (!string.IsNullOrWhiteSpace(p_strValue))
            {
                // GetConfig returns the cached configuration, so the view written below lands in
                // the same object the button handlers read.
                HarmonicsPlotDetailsConfig config = this.GetConfig() as HarmonicsPlotDetailsConfig;
                if (config != null)
                {
                    HarmonicsViewType harmonicsView = HarmonicsViewType.All;

                    if (p_strValue.Equals(HarmonicsViewType.All.ToString()))
                    {
                        harmonicsView = HarmonicsViewType.All;
                    }
                    else if (p_strValue.Equals(HarmonicsViewType.Even.ToString()))
                    {
                        harmonicsView = HarmonicsViewType.Even;
                        // On a switch to Even or Odd, the marker moves to a bar of that parity
                        // before the view is stored. isNextButtonClicked is false here, so it
                        // moves only if the current bar does not match. All leaves the marker
                        // where it is.
                        UpdateDataMarkerForNextButtonClick(harmonicsView);
                    }
                    else if (p_strValue.Equals(HarmonicsViewType.Odd.ToString()))
                    {
                        harmonicsView = HarmonicsViewType.Odd;
                        UpdateDataMarkerForNextButtonClick(harmonicsView);
                    }
                    // The view is written even when the string matched no item, and it then falls
                    // back to All.
                    config.HarmonicsView = harmonicsView;

                    // Update plot details
                    Measurement.UpdatePlotInfo(m_PlotInfo);
                }
            }
        }

        /// <summary>
        /// Handles the plot mouse down event
        /// </summary>
        /// <param name="x">x param</param>
        /// <param name="y">y param</param>
        public override void HandlePlotMouseDown(double x, double y)
        {
            // Update the Plot and Datamarkers
            this.UpdateDataMarker();
        }

        /// <summary>
        /// This initializes the user interface for the plots user interface
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="plotInfo"></param>
        /// <param name="plot"></param>
        public override void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot)
        {
            // Must run first, because every later step reads Measurement, Plot or
            // m_PlotDataHandling.
            base.Initialize(measurement, plotInfo, plot);

            // For these two measurement names, the marker grid height follows the standard of the
            // first configuration entry. It is 45 pixels for a non-AM14 standard, or 64 pixels
            // with scroll bars removed under AM14.
            if (Measurement.MeasurementName.Equals("Current Harmonics") ||
                Measurement.MeasurementName.Equals("Total Power Quality"))
            {
                foreach (IConfiguration config in Measurement.MeasConfigurationData)
                {
                    StandardConfig stdConfig = config as StandardConfig;

                    if (!stdConfig.StandardType.Contains("AM14"))
                    {
                        this.mMarkerValueDataGrid.Size = new System.Drawing.Size(530, 45);
                        break;
                    }
                    else
                    {
                        this.mMarkerValueDataGrid.Size = new System.Drawing.Size(530, 64);
                        this.mMarkerValueDataGrid.ScrollBars = ScrollBars.None;
                        break;
                    }
                }
            }

            // With exactly four series, series 3 feeds the second point set, and
            // CalculateValueIndex(ValueIndex.First, 0) is run on the data handler.
            // SetupPlotDataForPostProcessing pairs series 1 and 3 in the same way.
            if (Plot.DataSource.DataSeriesCount == 4)
            {
                m_PlotDataHandling.Xpoint2 = this.Plot.DataSource.GetDataSeries(3).XAxisData;
                m_PlotDataHandling.Ypoint2 = this.Plot.DataSource.GetDataSeries(3).YAxisData;
                m_PlotDataHandling.CalculateValueIndex(ValueIndex.First, 0);
            }

            HarmonicsPlotDetailsConfig harmonicsConfig = GetConfig() as HarmonicsPlotDetailsConfig;
            if (harmonicsConfig != null)
            {
                var harmonicsView = harmonicsConfig.HarmonicsView;
                var itemslist = mHarmonicsViewDropDown.Items;
                // This restores the saved view in the drop-down. The item strings are the enum
                // names set in Init, so the match succeeds for All, Even and Odd.
                int index = Array.FindIndex(itemslist, item => item == harmonicsView.ToString());
                mHarmonicsViewDropDown.SelectedIndex = index;
            }

            // The mark is drawn at mCurrentIndex only after the series and the saved view are in
            // place.
            UpdateDataMarker();
        }

        /// <summary>
        /// Gets the Goto configuration Config interface from the Measurement configuration data
        /// </summary>
        /// <returns>Returns the configuration values</returns>
        private IConfiguration GetConfig()
        {
            // Looks up the "HarmonicsView" entry only while mPlotDetailsConfiguration is null, and
            // caches the result in that field. Any value the field already holds, including one
            // set before the first call, is returned unchanged. The result can be null:
            // Initialize, the change handler and both button handlers test their cast for null.
            if (mPlotDetailsConfiguration == null)
            {
                mPlotDetailsConfiguration = UtilityClass.GetConfiguration("HarmonicsView", Measurement.MeasConfigurationData);
            }

            return mPlotDetailsConfiguration;
        }

        /// <summary>
		/// Handle Property Changed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Events may be raised off the UI thread. BeginInvoke queues the same call on the
			// control's thread and returns at once, so the grid is only touched on the UI thread.
			if(InvokeRequired)
			{
                BeginInvoke(new MethodInvoker(()=>HandlePropertyChanged(sender,e)));
                return;
			}

            string propertyName = e.PropertyName;

            // An event with a null property name changes nothing.
            if (propertyName != null)
            {
                propertyName = e.PropertyName;
                ((IPropertyInfo)this.mPlotDetailsConfiguration).GetProperty(propertyName);

                // Only a change to the overview table rebinds the grid; every other property name
                // is ignored here.
                if (propertyName == "ResultsOverviewTable")
                {
                    this.SetResultsOverviewDataGrid();
                }
            }
		}

        /// <summary>
        /// Sets up the plot data for post processing
        /// </summary>
        public override void SetupPlotDataForPostProcessing()
        {
            // Does nothing unless plot info, measurement and data handler are all set.
            if (m_PlotInfo != null && Measurement != null && m_PlotDataHandling != null)
            {
                // A series count above three is read as the four-series layout used by Initialize
                // and UpdateDataMarker.
                int seriesCount = Plot.DataSource.DataSeriesCount;

                // With at least four series, series 1 and 3 supply the two bar sets. Otherwise the
                // selected series alone is used.
                if (seriesCount > 3)
                {
                    m_PlotDataHandling.Xpoint = this.Plot.DataSource.GetDataSeries(1).XAxisData;
                    m_PlotDataHandling.Ypoint = this.Plot.DataSource.GetDataSeries(1).YAxisData;
                    m_PlotDataHandling.Xpoint2 = this.Plot.DataSource.GetDataSeries(3).XAxisData;
                    m_PlotDataHandling.Ypoint2 = this.Plot.DataSource.GetDataSeries(3).YAxisData;
                }
                else
                {
                    // With three or fewer series, MSelectedDatasourceNumber picks the series.
                    // Xpoint2 and Ypoint2 keep whatever they held before.
                    m_PlotDataHandling.Xpoint = this.Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).XAxisData;
                    m_PlotDataHandling.Ypoint = this.Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).YAxisData;
                }
            }
        }

        /// <summary>
        /// This updates the data markers to the given points.
        /// </summary>
        public override void UpdateDataMarker()
        {
            // First clears and hides marks on every series. It then marks mCurrentIndex on the
            // series this layout uses: series 1 and 3 for four series, the selected series for
            // two, and series 0 otherwise. Example: with four series and mCurrentIndex 7, bar 7 is
            // marked on both series 1 and 3.
            if (this.Plot != null && m_PlotDataHandling != null)
            {
                // Clear all the data marks
                int seriesCount = Plot.DataSource.DataSeriesCount;
                for (int currSeries = 0; currSeries < seriesCount; currSeries++)
                {
                    var dataSeries = Plot.DataSource.GetDataSeries(currSeries) as PlotDataSeries;
                    // If a series is not a PlotDataSeries, the method returns here. The series
                    // before it are already cleared, and no new mark is added.
                    if (dataSeries == null)
                    {
                        return;
                    }
                    dataSeries.RenderInfo.ClearDataMarkIndices();
                    dataSeries.RenderInfo.ShowDataMarks = false;
                }

                // Add the data mark
                if (this.Plot.DataSource.DataSeriesCount == 4)
                {
                    var dataSeries = this.Plot.DataSource.GetDataSeries(1) as PlotDataSeries;
                    // Both series share the one-element mCurrIndexArray, which is rebuilt from
                    // mCurrentIndex before each add.
                    dataSeries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                    mCurrIndexArray = new[] { this.mCurrentIndex };
                    dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                    dataSeries.RenderInfo.ShowDataMarks = true;
                    dataSeries = this.Plot.DataSource.GetDataSeries(3) as PlotDataSeries;
                    dataSeries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                    mCurrIndexArray = new[] { this.mCurrentIndex };
                    dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                    dataSeries.RenderInfo.ShowDataMarks = true;
                    // Each branch sets UpdateMarker on the data handler and invalidates the plot,
                    // so the plot repaints with the new mark.
                    m_PlotDataHandling.UpdateMarker = true;
                    this.mCurrentIndex = mCurrIndexArray[0];
                    Plot.Invalidate();
                }
                else if (this.Plot.DataSource.DataSeriesCount == 2)
                {
                    // In the two-series layout only the series the data handler has selected
                    // carries the mark.
                    var dataSeries = this.Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber) as PlotDataSeries;
                    mCurrIndexArray = new[] { this.mCurrentIndex };
                    dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                    dataSeries.RenderInfo.ShowDataMarks = true;
                    m_PlotDataHandling.UpdateMarker = true;
                    this.mCurrentIndex = mCurrIndexArray[0];
                    Plot.Invalidate();
                }
                else
                {
                    // Any other count, such as one or three series, puts the mark on series 0.
                    var dataSeries = this.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                    dataSeries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                    mCurrIndexArray = new[] { this.mCurrentIndex };
                    dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                    dataSeries.RenderInfo.ShowDataMarks = true;
                    m_PlotDataHandling.UpdateMarker = true;
                    this.mCurrentIndex = mCurrIndexArray[0];
                    Plot.Invalidate();
                }
            }
        }

        /// <summary>
        /// Update the Vertical Scale DropDown value
        /// </summary>
        public override void FillVerticalUnitsDropDwonValue()
        {
            // set the scope parameter values into the vertical units drop down, in the order of HarmonicsUnits
            // (the measurement draws the units at the drop-down's index)
            this.SetVerticalScaleDropdown(new string[2] { "Rms", "dBu" });
        }

        /// <summary>
        /// Handler for when the next button is clicked. If there are results, then the next result is displayed.
        /// The Configuration page will be scrolled to show the next results.
        /// </summary>
        private bool isNextButtonClicked = false;
        public override void mNextButton_Click(object sender, EventArgs e)
        {
            // The flag tells UpdateDataMarkerForNextButtonClick that it runs for a button step
            // rather than a drop-down change. With the flag set, it takes its button path, moving
            // or wrapping the index and setting mCurrentIndex one below the new mark.
            isNextButtonClicked = true;
            HarmonicsPlotDetailsConfig config = this.GetConfig() as HarmonicsPlotDetailsConfig;
            if (config == null)
            {
                return;
            }
            // The view comes from the stored configuration, not from the drop-down, so it is the
            // one the last ChangeString event wrote.
            var harmonicsViewType = config.HarmonicsView;

            // For All, the base handler steps one bar at a time. For Odd and Even, the marker is
            // first moved to a bar of that parity, and the base handler then steps from the
            // adjusted mCurrentIndex.
            if (harmonicsViewType == HarmonicsViewType.All)
            {
                base.mNextButton_Click(sender, e);
            }
            else
            {
                UpdateDataMarkerForNextButtonClick(harmonicsViewType);
                base.mNextButton_Click(sender, e);
            }
            // Lowered again so that later drop-down changes take the X-parity path instead of the
            // button path.
            isNextButtonClicked = false;
        }

        /// <summary>
        /// Handler for when the Previous button is clicked. If there are results, then the previous result is displayed.
        /// The Configuration page will be scrolled to show the previous results.
        /// </summary>
        public override void mPrevButton_Click(object sender, EventArgs e)
        {
            // Mirrors the Next handler but sets no flag, because the Previous adjustment moves the
            // mark on every path.
            HarmonicsPlotDetailsConfig config = this.GetConfig() as HarmonicsPlotDetailsConfig;
            if (config == null)
            {
                return;
            }
            var harmonicsViewType = config.HarmonicsView;

            if (harmonicsViewType == HarmonicsViewType.All)
            {
                base.mPrevButton_Click(sender, e);
            }
            else
            {
                UpdateDataMarkerForPrevButtonClick(harmonicsViewType);
                base.mPrevButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Update the data marker while pressing the Previous button
        /// </summary>
        /// <param name="harmonicsViewType"></param>
        private void UpdateDataMarkerForPrevButtonClick(HarmonicsViewType harmonicsViewType)
        {
            // Moves the mark one or two bars down before the base Previous handler runs. In Odd
            // and Even view it leaves mCurrentIndex one above the new mark below the top, or equal
            // to it near the top.
            HarmonicsPlotDetailsConfig harmonicsPlotDetailsConfig = this.GetConfig() as HarmonicsPlotDetailsConfig;
            var harmonicsView = harmonicsPlotDetailsConfig.HarmonicsView;
            // Does nothing until a marker array exists; UpdateDataMarker is one place that creates
            // it.
            if (this.Plot != null && m_PlotDataHandling != null && mCurrIndexArray != null)
            {
                // Clear all the data marks
                int seriesCount = Plot.DataSource.DataSeriesCount;
                // Clears and hides the marks on every series so that only the mark added below
                // remains. This loop expects every series to be a PlotDataSeries.
                for (int currSeries = 0; currSeries < seriesCount; currSeries++)
                {
                    var dataSeries = Plot.DataSource.GetDataSeries(currSeries) as PlotDataSeries;
                    dataSeries.RenderInfo.ClearDataMarkIndices();
                    dataSeries.RenderInfo.ShowDataMarks = false;
                }
                double maxDataMarkerRange = 0;
                PlotDataSeries datamarkerseries = this.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;

                // With more than one series, the mark lives on series 1; otherwise it lives on
                // series 0. maxDataMarkerRange is that series' largest X value, and the index
                // tests below compare against it.
                if (this.Plot.DataSource.DataSeriesCount > 1)
                {
                    maxDataMarkerRange = this.Plot.DataSource.GetDataSeries(1).XDataMax;
                    double minDataMarkerRange = this.Plot.DataSource.GetDataSeries(1).XDataMin;
                    datamarkerseries = this.Plot.DataSource.GetDataSeries(1) as PlotDataSeries;
                }
                else
                {
                    maxDataMarkerRange = this.Plot.DataSource.GetDataSeries(0).XDataMax;
                    double minDataMarkerRange = this.Plot.DataSource.GetDataSeries(0).XDataMin;
                    datamarkerseries = this.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                }

                switch (harmonicsViewType)
                {
                    // Odd view below the top: index 0 goes to mCurrentIndex - 1, an odd index
                    // drops by 2, and a nonzero even index drops by 1. Example: mark 5 with X max
                    // 50 moves to 3 and mCurrentIndex becomes 4; mark 4 also moves to 3.
                    case HarmonicsViewType.Odd:
                        {
                            if ((mCurrIndexArray[0] + 1) < maxDataMarkerRange)
                            {
                                if (mCurrIndexArray[0] == 0)
                                {
                                    mCurrIndexArray = new[] { this.mCurrentIndex - 1 };
                                }
                                else if ((mCurrIndexArray[0] + 1) % 2 == 0)
                                {
                                    mCurrIndexArray = new[] { mCurrIndexArray[0] - 2 };
                                }
                                else
                                {
                                    mCurrIndexArray = new[] { mCurrIndexArray[0] - 1 };
                                }

                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                this.mCurrentIndex = mCurrIndexArray[0] + 1;
                                Plot.Invalidate();
                            }
                            else
                            {
                                // At or past the top, the mark steps down one and mCurrentIndex is
                                // set equal to it.
                                mCurrIndexArray = new[] { mCurrIndexArray[0] - 1 };
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                this.mCurrentIndex = mCurrIndexArray[0];
                                Plot.Invalidate();
                            }
                        }
                        break;
                    // Even view below the top: index 0 goes to mCurrentIndex - 2, an odd index
                    // drops by 1, and a nonzero even index drops by 2. Example: mark 5 moves to 4
                    // and mark 6 also moves to 4, both leaving mCurrentIndex at 5.
                    case HarmonicsViewType.Even:
                        {
                            datamarkerseries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                            if ((mCurrIndexArray[0] + 2) < maxDataMarkerRange)
                            {
                                if (mCurrIndexArray[0] == 0)
                                {
                                    mCurrIndexArray = new[] { this.mCurrentIndex - 2 };
                                }
                                else if ((mCurrIndexArray[0] + 1) % 2 == 0)
                                {
                                    mCurrIndexArray = new[] { mCurrIndexArray[0] - 1 };
                                }
                                else
                                {
                                    mCurrIndexArray = new[] { mCurrIndexArray[0] - 2 };
                                }
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                this.mCurrentIndex = mCurrIndexArray[0] + 1;
                                Plot.Invalidate();
                            }
                            else
                            {
                                mCurrIndexArray = new[] { mCurrIndexArray[0] - 1 };
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                this.mCurrentIndex = mCurrIndexArray[0];
                                Plot.Invalidate();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Update the data marker while pressing the Next button
        /// </summary>
        /// <param name="harmonicsViewType"></param>
        int[] mTempCurrentIndex;
        /// <summary>
        /// Moves the mark on the marker series for Odd, Even or All view. On a Next click it moves,
        /// or wraps near the top, and sets mCurrentIndex one below the new mark, so the base
        /// handler steps from there. On a drop-down change below the top, it moves only when the X
        /// value at the current mark is odd in Odd view or even in Even view. mTempCurrentIndex
        /// keeps the array of the last mark placed.
        /// </summary>
        private void UpdateDataMarkerForNextButtonClick(HarmonicsViewType harmonicsViewType)
        {
            HarmonicsPlotDetailsConfig harmonicsPlotDetailsConfig = this.GetConfig() as HarmonicsPlotDetailsConfig;
            var harmonicsView = harmonicsPlotDetailsConfig.HarmonicsView;
            if (this.Plot != null && m_PlotDataHandling != null && mCurrIndexArray != null)
            {
                // Clear all the data marks
                int seriesCount = Plot.DataSource.DataSeriesCount;
                for (int currSeries = 0; currSeries < seriesCount; currSeries++)
                {
                    var dataSeries = Plot.DataSource.GetDataSeries(currSeries) as PlotDataSeries;
                    // Unlike the Previous version, this loop only hides marks and keeps their
                    // stored indices. Just the current mark is removed, from the marker series
                    // alone.
                    dataSeries.RenderInfo.ShowDataMarks = false;
                }

                double maxDataMarkerRange = 0;
                double minDataMarkerRange = 0;
                PlotDataSeries datamarkerseries = this.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;

                if (this.Plot.DataSource.DataSeriesCount > 1)
                {
                    maxDataMarkerRange = this.Plot.DataSource.GetDataSeries(1).XDataMax;
                    minDataMarkerRange = this.Plot.DataSource.GetDataSeries(1).XDataMin;
                    datamarkerseries = this.Plot.DataSource.GetDataSeries(1) as PlotDataSeries;
                }
                else
                {
                    maxDataMarkerRange = this.Plot.DataSource.GetDataSeries(0).XDataMax;
                    minDataMarkerRange = this.Plot.DataSource.GetDataSeries(0).XDataMin;
                    datamarkerseries = this.Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                }

                datamarkerseries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                // This is the X value at the current mark, not its index; the drop-down path tests
                // the parity of this value.
                var previousDataMarkerPosition = datamarkerseries.XAxisData[mCurrIndexArray[0]];
                switch (harmonicsViewType)
                {
                    case HarmonicsViewType.Odd:
                        {
                            // Odd view below the top: index 0 and nonzero even indices move up 1,
                            // and odd indices move up 2. Example: a Next click at index 3 with X
                            // max 50 marks 5 and sets mCurrentIndex to 4.
                            if ((mCurrIndexArray[0] + 1) < maxDataMarkerRange)
                            {
                                if (mCurrIndexArray[0] == 0) //if previous datamarker position is zero
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                    else if (previousDataMarkerPosition % 2 != 0) //if previous datamarker position is odd then datamarker is incremented
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                }
                                else if ((mCurrIndexArray[0] + 1) % 2 == 0) //if previous datamarker position is even then that is incremented
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                    else if (previousDataMarkerPosition % 2 != 0) //if previous datamarker position is odd then that is incremented
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                }
                                else
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                    else if (previousDataMarkerPosition % 2 != 0) //if previous datamarker position is odd then datamarker is incremented
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                }
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                mTempCurrentIndex = mCurrIndexArray;
                                if (isNextButtonClicked)
                                    this.mCurrentIndex = mTempCurrentIndex[0] - 1;
                                Plot.Invalidate();
                            }
                            else
                            {
                                // At or past the top, the mark wraps to the series' smallest X
                                // value cast to an index. mCurrentIndex is then set one below it,
                                // for a drop-down change as well.
                                mCurrIndexArray = new[] { (int)minDataMarkerRange };
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                mTempCurrentIndex = mCurrIndexArray;
                                this.mCurrentIndex = mTempCurrentIndex[0] - 1;
                                Plot.Invalidate();
                            }
                        }
                        break;
                    case HarmonicsViewType.Even:
                        {
                            datamarkerseries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                            // Even view below the top: on a Next click, index 0 moves up 2 and odd
                            // indices move up 1. Example: a Next click at index 5 with X max 50
                            // marks 6 and sets mCurrentIndex to 5.
                            if ((mCurrIndexArray[0] + 2) < maxDataMarkerRange)
                            {
                                if (mCurrIndexArray[0] == 0)
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                    else if (previousDataMarkerPosition % 2 == 0)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                }
                                else if ((mCurrIndexArray[0] + 1) % 2 == 0)
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                    else if (previousDataMarkerPosition % 2 == 0)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 1 };
                                }
                                else
                                {
                                    if (isNextButtonClicked)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                    if (previousDataMarkerPosition % 2 == 0)
                                        mCurrIndexArray = new[] { mCurrIndexArray[0] + 2 };
                                }
                            }
                            else
                            {
                                // Near the top, a Next click wraps to one below the smallest X
                                // value. A drop-down change keeps the index, and the mark is added
                                // back at the same bar.
                                if (isNextButtonClicked)
                                    mCurrIndexArray = new[] { (int)minDataMarkerRange - 1 };
                            }
                            datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                            datamarkerseries.RenderInfo.ShowDataMarks = true;
                            m_PlotDataHandling.UpdateMarker = true;
                            mTempCurrentIndex = mCurrIndexArray;
                            if (isNextButtonClicked)
                                this.mCurrentIndex = mTempCurrentIndex[0] - 1;
                            Plot.Invalidate();
                        }
                        break;
                    case HarmonicsViewType.All:
                        {
                            // All view steps two past mTempCurrentIndex, so an earlier Odd or Even
                            // pass must have set that field. Example: with mTempCurrentIndex 3 and
                            // X max 50, the mark goes to 5. This branch never changes
                            // mCurrentIndex.
                            if ((mCurrIndexArray[0] + 2) < maxDataMarkerRange)
                            {
                                mCurrIndexArray = mTempCurrentIndex;
                                mCurrIndexArray = new[] { mTempCurrentIndex[0] + 2 };
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                // This stores one below the new mark so that the next All step
                                // continues two bars on from it.
                                mTempCurrentIndex = new[] { mCurrIndexArray[0] - 1 };
                                Plot.Invalidate();
                            }
                            else
                            {
                                // Near the top, the mark goes to one below the smallest X value,
                                // and mTempCurrentIndex takes that same array.
                                mCurrIndexArray = new[] { (int)minDataMarkerRange - 1 };
                                datamarkerseries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                                datamarkerseries.RenderInfo.ShowDataMarks = true;
                                m_PlotDataHandling.UpdateMarker = true;
                                mTempCurrentIndex = mCurrIndexArray;
                                Plot.Invalidate();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Called by to the framework to clean up the object, when Dispose is called.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call. The drop-down handler is
            // detached in both cases while the drop-down exists and is not yet disposed. Removing
            // a new delegate works because delegates for the same target and method compare equal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (this.mHarmonicsViewDropDown != null && !this.mHarmonicsViewDropDown.IsDisposed)
            {
                this.mHarmonicsViewDropDown.ChangeString -= new ChangeStringHandler(HandleHarmonicsViewDropDown_ChangeStringEvent);
            }

            // The base class is disposed last, after this control's own cleanup.
            base.Dispose(disposing);
        }
    }
}
