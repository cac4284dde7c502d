/*
 * A detail panel for magnetic plots that adds a two-button marker selector and X/Y readouts to the
 * base plot control. When a plot whose title contains "BH" is initialized, it computes
 * permeability between the measurement's StartIndexMagProp and StopIndexMagProp, adds that as a
 * marker table row, shows the extra controls, and places two coloured delta cursors on those
 * points. A button press stores 1 or 2 in Measurement.CursorSelected. A later plot click moves
 * that cursor and refreshes the readouts. The measurement object carries this state between the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common.Framework;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.UserInterface.Plots;
using System.Drawing;

namespace Beltara.Scope.Applications.Common.UserInterface.Plots.Common
{
    public class MagneticPlotDetailsUserControl : BasePlotUserControl
    {
        #region Private Variables
        /// <summary>
        /// Two-button selector whose clicks choose which delta cursor a plot click will move. It
        /// stays hidden unless a BH plot is initialized.
        /// </summary>
        private BeltaraButtonPad mCursorButtonPad;
        /// <summary>
        /// Static "X:" and "Y:" captions. label1 and label2 belong to marker 1 in aqua; label3 and
        /// label4 belong to marker 2 in orange.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Value readouts whose text is set only in Initialize and HandlePlotMouseDown. They show X
        /// in AT/m and Y in T.
        /// </summary>
        private Label marker1YValue;
        private Label marker1XValue;
        private Label marker2YValue;
        private Label marker2XValue;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public MagneticPlotDetailsUserControl() { }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="plotDetailsconfig"></param>
        public MagneticPlotDetailsUserControl(IConfiguration plotDetailsconfig)
            : base(plotDetailsconfig)
        {
            // Init creates these controls and adds them to Controls. The Initialize override
            // touches them later, so they must exist before it runs.
            Init();
            // The fourth base flag is on only in this panel among the three in this folder.
            Initialize(false, false, true, true);
            // The panel is 75 high and the grid 340 by 43. The vertical scale drop-down sits at x
            // 360, to the right of that width.
            this.Size = new System.Drawing.Size(611, 75);
            mMarkerValueDataGrid.Size = new System.Drawing.Size(340, 43);
            mVerScaleDropDown.Location = new System.Drawing.Point(360, 3);
        }

        /// <summary>
        /// Create cursor buttonpad and labels
        /// </summary>
        private void Init()
        {
            //Cursor buttonpad and labels
            this.mCursorButtonPad = new BeltaraButtonPad();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.marker1YValue = new Label();
            this.marker1XValue = new Label();
            this.marker2YValue = new Label();
            this.marker2XValue = new Label();
            //
            // mCursorButtonPad
            // 
            this.mCursorButtonPad.ActionType = ActionType.AutomationActionBox;
            this.mCursorButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.mCursorButtonPad.ButtonImageList = null;
            this.mCursorButtonPad.ButtonLabel = ButtonLabelOption.None;
            // Marker_ButtonsClicked inspects these two texts: a text containing "1" selects cursor
            // 1, and any other text selects cursor 2.
            this.mCursorButtonPad.ButtonTextArray.AddRange(new ButtonTextItem[] {
            new ButtonTextItem("Marker1", new System.Drawing.Point(0, 0), true, ""),
            new ButtonTextItem("Marker2", new System.Drawing.Point(0, 0), true, "")});
            this.mCursorButtonPad.Caption = "Data Pair Selectors";
            this.mCursorButtonPad.CurrentPage = 0;
            this.mCursorButtonPad.EnabledEx = true;
            this.mCursorButtonPad.ForeColor = System.Drawing.Color.White;
            this.mCursorButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCursorButtonPad.LayoutOrder = LayoutOrder.LeftToRight;
            this.mCursorButtonPad.Location = new System.Drawing.Point(460, 0);
            this.mCursorButtonPad.Name = "mCursorButtonPad";
            this.mCursorButtonPad.Size = new System.Drawing.Size(220, 60);
            this.mCursorButtonPad.SizeMode = ControlSizeOption.Manual;
            this.mCursorButtonPad.TabIndex = 40;
            this.mCursorButtonPad.Text = "PWR:PlotPanels:ModuleAnalysis:Cursor:ButtonPad";
            this.mCursorButtonPad.UICurrentEnum = 0L;
            this.mCursorButtonPad.UICurrentStringValue = null;
            this.mCursorButtonPad.UIParamID = null;
            this.mCursorButtonPad.UIParamIndex = 0;
            // Hidden at creation. Only the "BH" branch of Initialize makes it visible.
            this.mCursorButtonPad.Visible = false;
            this.mCursorButtonPad.ButtonClicked += new BeltaraButtonPad.OnButtonClick(Marker_ButtonsClicked);


            // 
            // label1:"X:"
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Aqua links marker 1's captions and values to DeltaCursor1, which Initialize and
            // HandlePlotMouseDown also colour aqua.
            label1.ForeColor = Color.Aqua;
            label1.Location = new System.Drawing.Point(389, 105);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(18, 15);
            label1.TabIndex = 47;
            label1.Text = "X:";
            label1.Visible = false;

            // 
            // label2:"Y:"
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = Color.Aqua;
            label2.Location = new System.Drawing.Point(389, 131);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(16, 15);
            label2.TabIndex = 48;
            label2.Text = "Y:";
            label2.Visible = false;
            // 
            // label3:"Y:"
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // Orange links marker 2's captions and values to DeltaCursor2, which is drawn in
            // orange.
            label3.ForeColor = Color.Orange;
            label3.Location = new System.Drawing.Point(508, 131);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(16, 15);
            label3.TabIndex = 50;
            label3.Text = "Y:";
            label3.Visible = false;

            // 
            // label4:"X:"
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label4.ForeColor = Color.Orange;
            label4.Location = new System.Drawing.Point(507, 107);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(18, 15);
            label4.TabIndex = 49;
            label4.Text = "X:";
            label4.Visible = false;


            // 
            // marker1YValue
            // 
            marker1YValue.AutoSize = true;
            marker1YValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            marker1YValue.ForeColor = Color.Aqua;
            marker1YValue.Location = new System.Drawing.Point(409, 131);
            marker1YValue.Name = "marker1YValue";
            // The width starts at zero, and AutoSize lets the label grow once text is assigned.
            marker1YValue.Size = new System.Drawing.Size(0, 15);
            marker1YValue.TabIndex = 52;
            marker1YValue.Visible = false;
            // 
            // marker1XValue
            // 
            marker1XValue.AutoSize = true;
            marker1XValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            marker1XValue.ForeColor = Color.Aqua;
            marker1XValue.Location = new System.Drawing.Point(410, 107);
            marker1XValue.Name = "marker1XValue";
            marker1XValue.Size = new System.Drawing.Size(0, 15);
            marker1XValue.TabIndex = 51;
            marker1XValue.Visible = false;

            // 
            // marker2YValue
            // 
            marker2YValue.AutoSize = true;
            marker2YValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            marker2YValue.ForeColor = Color.Orange;
            marker2YValue.Location = new System.Drawing.Point(528, 131);
            marker2YValue.Name = "marker2YValue";
            marker2YValue.Size = new System.Drawing.Size(0, 15);
            marker2YValue.TabIndex = 54;
            marker2YValue.Visible = false;
            // 
            // marker2XValue
            // 
            marker2XValue.AutoSize = true;
            marker2XValue.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            marker2XValue.ForeColor = Color.Orange;
            marker2XValue.Location = new System.Drawing.Point(528, 107);
            marker2XValue.Name = "marker2XValue";
            marker2XValue.Size = new System.Drawing.Size(0, 15);
            marker2XValue.TabIndex = 53;
            marker2XValue.Visible = false;

            //position clashes with cutoff lines label and new values
            label1.Location = new System.Drawing.Point(698, 17);
            marker1XValue.Location = new System.Drawing.Point(715, 17);
            label2.Location = new System.Drawing.Point(699, 40);
            marker1YValue.Location = new System.Drawing.Point(715, 40);
            label4.Location = new System.Drawing.Point(814, 17);
            marker2XValue.Location = new System.Drawing.Point(830, 17);
            label3.Location = new System.Drawing.Point(815, 40);
            marker2YValue.Location = new System.Drawing.Point(830, 40);

            // 
            // Add Cursors to User Control
            // 
            this.Controls.Add(this.mCursorButtonPad);
            this.Controls.Add(this.marker2YValue);
            this.Controls.Add(this.marker2XValue);
            this.Controls.Add(this.marker1YValue);
            this.Controls.Add(this.marker1XValue);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
        }

        /// <summary>
        /// The sender is cast to BeltaraRadioButton and its ButtonText read. With the texts from
        /// Init, "Marker1" contains "1" and gives 1, while "Marker2" has no "1" and falls to the
        /// else branch, giving 2.
        /// </summary>
        private void Marker_ButtonsClicked(object pObjParent, object pObjValue)
        {

            string selectedbutton = ((BeltaraRadioButton)pObjParent).ButtonText;
            if (selectedbutton.Contains("1"))
            {
                // HandlePlotMouseDown reads this stored choice to decide which cursor to move.
                Measurement.CursorSelected = 1;
            }
            else
            {
                Measurement.CursorSelected = 2;
            }
        }

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="measurement">Measurement of which plot should
        /// be initialized.</param>
        /// <param name="plotInfo">plotInfo from which the data has to
        /// be read.</param>
        /// <param name="plot">Plot to be initialized.</param>
        public override void Initialize(IMeasurement measurement, IPlotInfo plotInfo, IPlot plot)
        {
            // Base setup runs before anything below reads Plot, m_PlotInfo or m_PlotDataHandling.
            base.Initialize(measurement, plotInfo, plot);
            // Only titles containing "BH" get the permeability row, the visible selector and the
            // positioned cursors. Other titles go straight to the marker update and the save
            // button.
            if (Plot.Title.Contains("BH"))
            {
                System.Collections.Generic.List<string> tempMarkerValueString2 = new System.Collections.Generic.List<string>();
                // The measurement's stored start and stop indices become the data handler's first
                // and current index and are also the two marker points.
                PlotDataHandling.FirstValueIndex = measurement.StartIndexMagProp;
                PlotDataHandling.CurrentValueIndex = measurement.StopIndexMagProp;
                // The result's first three strings form one new marker table row, so the list must
                // hold at least three entries or indexing it throws.
                tempMarkerValueString2 = m_PlotDataHandling.CalculatePermeability(measurement.StartIndexMagProp, measurement.StopIndexMagProp);
                this.m_PlotDataHandling.MarkerValueTable.Rows.Add(new object[] { tempMarkerValueString2[0], tempMarkerValueString2[1], tempMarkerValueString2[2] });
                mMarkerValueDataGrid.DataSource = this.m_PlotDataHandling.MarkerValueTable;
                mMarkerValueDataGrid.Refresh();
                mVerScaleDropDown.Caption = "Cycles";
                mCursorButtonPad.Visible = true;
                this.label1.Visible = true;
                this.label2.Visible = true;
                this.label3.Visible = true;
                this.label4.Visible = true;
                this.marker1XValue.Visible = true;
                this.marker1YValue.Visible = true;
                this.marker2XValue.Visible = true;
                this.marker2YValue.Visible = true;

                // Sets the cursor fields to the points which are already marked in table.
                SelectBeltaraButtonFromBeltaraButtonPad(mCursorButtonPad, "Marker1", true);
                int PointSel1 = measurement.StartIndexMagProp;
                int PointSel2 = measurement.StopIndexMagProp;
                // Values are formatted with UtilityClass.GetFormattedValue, passing 4, and get the
                // suffix AT/m for X and T for Y. No length check happens here, so both indices
                // must lie inside both axis arrays.
                this.marker1XValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.X_Axis[PointSel1], 4) + "AT/m";
                this.marker1YValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.Y_Axis[PointSel1], 4) + "T";
                this.marker2XValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.X_Axis[PointSel2], 4) + "AT/m";
                this.marker2YValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.Y_Axis[PointSel2], 4) + "T";

                // Cusor1 Logic
                this.Plot.XAxis.DataCursorManager.DeltaCursor1.DataValue = m_PlotInfo.X_Axis[PointSel1]; //setting cursor x and y values with UI DataPoints
                this.Plot.YAxis.DataCursorManager.DeltaCursor1.DataValue = m_PlotInfo.Y_Axis[PointSel1];
                this.Plot.XAxis.DataCursorManager.DeltaCursor1.Color = Color.Aqua;
                this.Plot.YAxis.DataCursorManager.DeltaCursor1.Color = Color.Aqua;

                // Cusor2 Logic
                this.Plot.XAxis.DataCursorManager.DeltaCursor2.DataValue = m_PlotInfo.X_Axis[PointSel2]; //setting cursor x and y values with UI DataPoints
                this.Plot.YAxis.DataCursorManager.DeltaCursor2.DataValue = m_PlotInfo.Y_Axis[PointSel2];
                this.Plot.XAxis.DataCursorManager.DeltaCursor2.Color = Color.Orange;
                this.Plot.YAxis.DataCursorManager.DeltaCursor2.Color = Color.Orange;
            }

            // This runs for every plot, whether or not the title contains "BH".
            UpdateDataMarker();
            EnableSaveButton();
            UpdateDataMarker();


        }

        private IConfiguration GetConfig()
        {
            IConfiguration config = mPlotDetailsConfiguration;
            return config;
        }

        /// <summary>
        /// Handles the PropertyChangedEvent.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Event being handled</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null name is ignored. Otherwise the property is looked up on the configuration,
            // and the returned value is not kept.
            if (e.PropertyName != null)
            {
                string propertyToChange = e.PropertyName;
                ((IPropertyInfo)mPlotDetailsConfiguration).GetProperty(propertyToChange);
            }
        }

        public override void SetupPlotDataForPostProcessing()
        {
            // Nothing is assigned unless plot info, measurement and data handler are all set.
            if (m_PlotInfo != null && Measurement != null && m_PlotDataHandling != null)
            {
                // With more than three series, series 1 and series 3 feed the two point sets.
                // Otherwise only the selected series is used, and Xpoint2/Ypoint2 are left as they
                // were.
                int count = Plot.DataSource.DataSeriesCount;
                // With 4 series (indices 0 to 3), series 1 and 3 are read. With exactly 3, the
                // else branch runs, so index 3, which would be past the end, is never requested.
                if (count > 3)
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

        /// <summary>
        /// Update the marker on the plot representing the
        /// value in the table
        /// </summary>
        public override void UpdateDataMarker()
        {
            // Only series 0 is touched. The previously marked indices in mCurrIndexArray are
            // removed before mCurrentIndex is recorded and added, so the mark follows the current
            // index rather than piling up.
            if (Plot != null && m_PlotDataHandling != null)
            {
                var dataSeries = Plot.DataSource.GetDataSeries(0) as PlotDataSeries;
                dataSeries.RenderInfo.RemoveDataMarkIndices(mCurrIndexArray);
                mCurrIndexArray = new[] { mCurrentIndex };
                dataSeries.RenderInfo.AddDataMarkIndices(mCurrIndexArray);
                // The mark index is registered, but ShowDataMarks is off, so no mark is drawn.
                dataSeries.RenderInfo.ShowDataMarks = false;
            }
        }

        /// <summary>
        /// Handles plot MouseDown event.
        /// </summary>
        /// <param name="x">Mouse X.</param>
        /// <param name="y">Mouse Y.</param>
        public override void HandlePlotMouseDown(double x, double y)
        {
            // Cursors on both axes are switched on at every click, even if no cursor is selected
            // yet.
            this.Plot.XAxis.Renderer.ShowCursors = true;
            this.Plot.YAxis.Renderer.ShowCursors = true;

            // CursorSelected picks the cursor to move. Any value other than 1 or 2 moves neither,
            // yet the readouts below are still refreshed.
            if (Measurement.CursorSelected == 1) //setting delta cursor for Marker1
            {
                // Pixel2DataVal turns the click's pixel position into a data value on each axis,
                // so the cursor lands where the user clicked.
                this.Plot.XAxis.DataCursorManager.DeltaCursor1.DataValue = this.Plot.XAxis.Scale.Pixel2DataVal(x);
                this.Plot.YAxis.DataCursorManager.DeltaCursor1.DataValue = this.Plot.YAxis.Scale.Pixel2DataVal(y);
                this.Plot.XAxis.DataCursorManager.DeltaCursor1.Color = Color.Aqua;
                this.Plot.YAxis.DataCursorManager.DeltaCursor1.Color = Color.Aqua;
            }
            else if (Measurement.CursorSelected == 2) //setting delta cursor for Marker2
            {
                this.Plot.XAxis.DataCursorManager.DeltaCursor2.DataValue = this.Plot.XAxis.Scale.Pixel2DataVal(x);
                this.Plot.YAxis.DataCursorManager.DeltaCursor2.DataValue = this.Plot.YAxis.Scale.Pixel2DataVal(y);
                this.Plot.XAxis.DataCursorManager.DeltaCursor2.Color = Color.Orange;
                this.Plot.YAxis.DataCursorManager.DeltaCursor2.Color = Color.Orange;
            }


            // Invalidate makes the plot redraw with the moved cursor.
            Plot.Invalidate();
            // The readouts come from the stored start and stop indices, not from the clicked
            // point, so a click changes them only if those indices have changed.
            int PointSel1 = Measurement.StartIndexMagProp;
            int PointSel2 = Measurement.StopIndexMagProp;
            // Both arrays must exist and be longer than both indices. For example, with 100
            // points, index 99 passes, while index 100 skips the update and leaves the old text.
            if (m_PlotInfo.X_Axis != null && m_PlotInfo.Y_Axis != null &&
                m_PlotInfo.X_Axis.Length > PointSel1 && m_PlotInfo.X_Axis.Length > PointSel2 &&
                m_PlotInfo.Y_Axis.Length > PointSel1 && m_PlotInfo.Y_Axis.Length > PointSel2)
            {
                this.marker1XValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.X_Axis[PointSel1], 4) + "AT/m";
                this.marker1YValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.Y_Axis[PointSel1], 4) + "T";
                this.marker2XValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.X_Axis[PointSel2], 4) + "AT/m";
                this.marker2YValue.Text = UtilityClass.GetFormattedValue(m_PlotInfo.Y_Axis[PointSel2], 4) + "T";
            }
        }

        public override void FillVerticalUnitsDropDwonValue()
        {
            // This panel's vertical scale drop-down offers exactly two choices, All and Bpeak.
            SetVerticalScaleDropdown(new string[] { "All", "Bpeak" });
        }

        /// <summary>
        /// Performs custom dispose logic.
        /// </summary>
        /// <param name="disposing">True if explicitly called</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
