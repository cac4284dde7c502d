#region Namespaces

using System;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;


using Zalrotor.Scope.UI.CommonControls;

using Zalrotor.Components.Common.Plot;

using System.Drawing;
#endregion

namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    /// <summary>
    ///   This class shows Plot, DataGrid view and bunch of drop down e.g Move-To which
    ///  defines jump to features .Navigation buttons are also provided .
    ///  Parent class for all the plot Details user controls
    /// </summary>
    public class SpectralPlotDetailsUserControl : BasePlotUserControl
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SpectralPlotDetailsUserControl() { }
        /// <summary>
        /// The four true flags differ from the SOA panel, which passes false, false, true, true.
        /// Because of that, the sizes below are smaller.
        /// </summary>
        public SpectralPlotDetailsUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            Init();
            Initialize(true, true, true, true);
            
            mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 45); //calling this here after hiding unwanted components
            this.Size = new System.Drawing.Size(611, 80);//calling this here after hiding unwanted components


        }

        private void Init()
        {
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
            // The marker is placed as soon as the plot is attached, using the current
            // CurrentValueIndex.
            UpdateDataMarker();

        }

        private IConfiguration GetConfig()
        {
            return mPlotDetailsConfiguration;
        }



        public override void SetupPlotDataForPostProcessing()
        {
            if (m_PlotInfo != null && Measurement != null && m_PlotDataHandling != null)
            {

                int dataSeriesCount = Plot.DataSource.DataSeriesCount;
                // With at least four series, series 1 and series 3 are used as the two traces.
                if (dataSeriesCount > 3)
                {
                    m_PlotDataHandling.Xpoint = Plot.DataSource.GetDataSeries(1).XAxisData;
                    m_PlotDataHandling.Ypoint = Plot.DataSource.GetDataSeries(1).YAxisData;

                    m_PlotDataHandling.Xpoint2 = Plot.DataSource.GetDataSeries(3).XAxisData;
                    m_PlotDataHandling.Ypoint2 = Plot.DataSource.GetDataSeries(3).YAxisData;

                }
                else
                {
                    m_PlotDataHandling.Xpoint = Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).XAxisData;
                    m_PlotDataHandling.Ypoint = Plot.DataSource.GetDataSeries(m_PlotDataHandling.MSelectedDatasourceNumber).YAxisData;
                }
            }
        }

        public override void UpdateDataMarker()
        {
            if ((Plot != null) && (m_PlotDataHandling != null))
            {
                PlotDataSeries dataSeries = Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                dataSeries.RenderInfo.ClearDataMarkIndices();
                // Marks are hidden while the index set is rebuilt and shown again at the end. Here
                // CurrentValueIndex is used directly as the point index.
                dataSeries.RenderInfo.ShowDataMarks = false;

                int currentIndex = m_PlotDataHandling.CurrentValueIndex;
                // This removes the mark from the last call; mCurrIndexArray may still be its unset
                // value on the first call.
                dataSeries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                mCurrIndexArray = new int[1] { currentIndex };
                dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                dataSeries.RenderInfo.ShowDataMarks = true;
                m_PlotDataHandling.UpdateMarker = true;

                Plot.Invalidate();
            }
        }


        /// <summary>
        /// This function updates Plot scales
        /// </summary>
        public override void ChangePlotScalesWorkItem(string p_strValue)
        {
            if (m_Measurement != null && m_PlotInfo != null && m_PlotDataHandling != null && m_Plot != null)
            {
                try
                {
                   

                    m_Measurement.VertScaleDropDownIndex = (int)mVerScaleDropDown.SelectedIndex;
                    mVScale = p_strValue;
                    m_PlotDataHandling.VScaleDropDownValue = p_strValue;
                    // Clearing this flag makes the peak search run again in the new units.
                    m_PlotDataHandling.IsCalcPeaksDone = false;
                    UpdateDataMarker();

                    // The marker and scales are updated once before the data is reloaded and again
                    // after the new peak is found, so the plot matches the new units at both
                    // stages.
                    UpdatePlotScales();
                  
                    UpdateMeasurementPlotInfo();
                    SetupPlotDataForPostProcessing();
                    PostProcessPlotData();
                    UpdateDataMarker();
                  
                    UpdatePlotScales();
                }
                catch (Exception ex)
                {
                    // Errors are only logged. A failure partway through can leave the units
                    // changed but the peak and marker from the earlier units.
                    DebugTracer.WriteError(this.GetType().Name, "ChangePlotScalesWorkItem", "Exception - \n" + ex.ToString());
                }
            }
        }

        private void PostProcessPlotData()
        {
            if (m_PlotDataHandling != null && m_PlotDataHandling.Xpoint != null && m_PlotDataHandling.Ypoint != null)
            {
                m_PlotDataHandling.FindDataValues();

                // The value index is reset to the peak of trace 0, and the button state follows
                // from the state the search leaves behind.
                mCurrentIndex = m_PlotDataHandling.CalculateValueIndex(ValueIndex.First, 0);
                mPeakIndexState = m_PlotDataHandling.ValueIndexState;
                SetMarkerButtonState(mPeakIndexState);
                mMarkerValueDataGrid.Refresh();
            }
        }

        /// <summary>
        /// This function sets the values which need to be set in Vertical Scale Drop Down
        /// </summary>
        public override void FillVerticalUnitsDropDwonValue()
        {
            SetVerticalScaleDropdown(new string[] { "Rms", "dB" });
        }

        /// <summary>
        /// This function disposes onto unwanted resources
        /// </summary>
        /// <param name="disposing">
        /// bool variable
        /// </param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion
    }
}
