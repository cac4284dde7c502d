/*
 * Shows the results of a peak finder measurement: a summary table, a list of peak values, and a
 * pair of Start and End knob displays used to narrow that list. All state lives in configuration
 * properties read and written through GetConfiguration and SetConfiguration. HandlePropertyChanged
 * reacts to those properties by moving the knob limits or the zoom box, or, on a measurement name
 * change, by reloading everything. Turning a knob stores StartRange or EndRange, and pressing
 * Update filters the full peak table into a smaller table with matching value and index arrays.
 * Row clicks, Prev, Next and Link then store the selected index, and all but a row click ask
 * scopeUtils to place a peak cursor.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.ISDBClient;
using Zalrotor.Scope.UI.CommonControls;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower
{
    public class HPFPeakFinderResultsUserControl : BaseResultsUserControl
    {
        #region private string consts

        // Property Names
        const string EndRangePropertyName = "EndRange";
        const string StartRangePropertyName = "StartRange";
        const string MinValPropertyName = "MinVal";
        const string MaxValPropertyName = "MaxVal";
        const string EndValPropertyName = "EndVal";
        const string StartValPropertyName = "StartVal";
        const string SummaryTablePropertyName = "SummaryTable";
        const string PeakValueTablePropertyName = "PeakValueTable";
        const string TempPeakValTabPropName = "TempPeakValueTable";
        /// <summary>
        /// Despite the name, this property holds a double[] of peak values, the full array or its
        /// filtered part, as SetPeakValues and RisizePeakValTable store it.
        /// </summary>
        const string ResizedPeakTabPropName = "ResizedPeakTable";
        const string DetailsZoomPropName = "ZoomPeakFinder";
        const string SelectedIndexPropName = "SelectedIndex";
        const string SelectedValuePropName = "SelectedValue";
        const string PeakValueArrayPropName = "PeakValues";
        const string PeakIndexArraySortedPropName = "PeakIndexArraySorted";
        const string ResizedPeakIndexArraySortedPropName = "ResizedPeakIndexArraySorted";

        #endregion

        #region Designer Members

        private System.ComponentModel.IContainer components = null;
        private DataGridView mSummaryTableDataGridView;
        private BeltaraLabel mSummaryLabel;
        private BeltaraLabel mPeakValLabel;
        private DataGridView mPeakValueDataGridView;
        private BeltaraPushButton mLinkButton;
        private BeltaraPushButton mNextButton;
        private BeltaraPushButton mPrevButton;
        private BeltaraPushButton mUpdateButton;
        private BeltaraLabel mRangeLabel;
        private BeltaraPanel mRangeBeltaraPanel;
        private CheckBox mZoomChkBox;
        private BeltaraLine mRangeToUpdateLine;
        private BeltaraLine mUpdateToPeakValLine;
        private BeltaraDisplay mEndBeltaraDisplay;
        private BeltaraDisplay mStartBeltaraDisplay;

        #endregion

        #region Private Members

        /// <summary>
        /// Model behind the End knob; UpdateRangeBeltaraDisplay attaches it through the display's
        /// Tag, and HandleBeltaraDisplayChangeValue reads it back from there.
        /// </summary>
        protected MPKModel mpkModelEndRange;
        protected MPKModel mpkModelStartRange;
        protected IMeasurementResult mResult;

        /// <summary>
        /// Bounds read from MinVal and MaxVal; minValue is the End knob's lower limit, and both are
        /// fallbacks when a knob lands on the other knob's value.
        /// </summary>
        private double minValue;
        private double maxValue;
        /// <summary>
        /// Stored StartVal and EndVal, loaded before the knobs are set up so that they start where
        /// they were last left.
        /// </summary>
        private double startVal;
        private double endVal;

        private IScopeUtils scopeUtils = new ScopeUtilities();
        /// <summary>
        /// Row of the peak grid last acted on and its peak value, mirrored into the SelectedIndex
        /// and SelectedValue properties.
        /// </summary>
        private int m_nCurrentItemIndex = 0;
        private double m_nCurrentItemValue = 0;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Standard designer dispose; only the components container is disposed here, and the base
        /// class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the summary grid on the left, the range panel with both knobs in the
        /// middle, then Update, the zoom box, the peak grid and the Prev, Link and Next buttons,
        /// each wired to its handler below.
        /// </summary>
        private void InitializeComponent()
        {
            this.mEndBeltaraDisplay = new BeltaraDisplay();
            this.mStartBeltaraDisplay = new BeltaraDisplay();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.mSummaryTableDataGridView = new DataGridView();
            this.mSummaryLabel = new BeltaraLabel();
            this.mPeakValLabel = new BeltaraLabel();
            this.mPeakValueDataGridView = new DataGridView();
            this.mPrevButton = new BeltaraPushButton();
            this.mNextButton = new BeltaraPushButton();
            this.mLinkButton = new BeltaraPushButton();
            this.mUpdateButton = new BeltaraPushButton();
            this.mRangeLabel = new BeltaraLabel();
            this.mRangeBeltaraPanel = new BeltaraPanel();
            this.mZoomChkBox = new CheckBox();
            this.mRangeToUpdateLine = new BeltaraLine();
            this.mUpdateToPeakValLine = new BeltaraLine();
            this.mMainPanel.SuspendLayout();
            ((ISupportInitialize)(this.mSummaryTableDataGridView)).BeginInit();
            ((ISupportInitialize)(this.mPeakValueDataGridView)).BeginInit();
            this.mRangeBeltaraPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.Controls.Add(this.mUpdateToPeakValLine);
            this.mMainPanel.Controls.Add(this.mRangeToUpdateLine);
            this.mMainPanel.Controls.Add(this.mZoomChkBox);
            this.mMainPanel.Controls.Add(this.mRangeBeltaraPanel);
            this.mMainPanel.Controls.Add(this.mUpdateButton);
            this.mMainPanel.Controls.Add(this.mLinkButton);
            this.mMainPanel.Controls.Add(this.mNextButton);
            this.mMainPanel.Controls.Add(this.mPrevButton);
            this.mMainPanel.Controls.Add(this.mPeakValLabel);
            this.mMainPanel.Controls.Add(this.mPeakValueDataGridView);
            this.mMainPanel.Controls.Add(this.mSummaryLabel);
            this.mMainPanel.Controls.Add(this.mSummaryTableDataGridView);
            this.mMainPanel.Controls.SetChildIndex(this.mSummaryTableDataGridView, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mSummaryLabel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mPeakValueDataGridView, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mPeakValLabel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mPrevButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mNextButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mLinkButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mUpdateButton, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mRangeBeltaraPanel, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mZoomChkBox, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mRangeToUpdateLine, 0);
            this.mMainPanel.Controls.SetChildIndex(this.mUpdateToPeakValLine, 0);
            // 
            // mSummaryTableDataGridView
            // 
            this.mSummaryTableDataGridView.AllowUserToAddRows = false;
            this.mSummaryTableDataGridView.AllowUserToDeleteRows = false;
            this.mSummaryTableDataGridView.AllowUserToResizeColumns = false;
            this.mSummaryTableDataGridView.AllowUserToResizeRows = false;
            this.mSummaryTableDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mSummaryTableDataGridView.BackgroundColor = Color.Gainsboro;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.mSummaryTableDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mSummaryTableDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSummaryTableDataGridView.EnableHeadersVisualStyles = false;
            this.mSummaryTableDataGridView.GridColor = SystemColors.GradientActiveCaption;
            this.mSummaryTableDataGridView.Location = new Point(15, 38);
            this.mSummaryTableDataGridView.ReadOnly = true;
            this.mSummaryTableDataGridView.MultiSelect = false;
            this.mSummaryTableDataGridView.Name = "mSummaryTable";
            this.mSummaryTableDataGridView.RowHeadersVisible = false;
            this.mSummaryTableDataGridView.ScrollBars = ScrollBars.None;
            this.mSummaryTableDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mSummaryTableDataGridView.Size = new Size(175, 69);
            this.mSummaryTableDataGridView.TabIndex = 16;
            this.mSummaryTableDataGridView.ShowEditingIcon = false;
            // 
            // mSummaryLabel
            // 
            this.mSummaryLabel.Arrow = false;
            this.mSummaryLabel.AutoSize = true;
            this.mSummaryLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mSummaryLabel.Invert = false;
            this.mSummaryLabel.LineWidth = ((short)(1));
            this.mSummaryLabel.Location = new Point(57, 17);
            this.mSummaryLabel.Name = "mSummaryLabel";
            this.mSummaryLabel.Size = new Size(62, 15);
            this.mSummaryLabel.TabIndex = 14;
            this.mSummaryLabel.Text = "Summary";
            // 
            // mPeakValLabel
            // 
            this.mPeakValLabel.Arrow = false;
            this.mPeakValLabel.AutoSize = true;
            this.mPeakValLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mPeakValLabel.Invert = false;
            this.mPeakValLabel.LineWidth = ((short)(1));
            this.mPeakValLabel.Location = new Point(476, 17);
            this.mPeakValLabel.Name = "mPeakValLabel";
            this.mPeakValLabel.Size = new Size(70, 15);
            this.mPeakValLabel.TabIndex = 16;
            this.mPeakValLabel.Text = "Peak Value";
            // 
            // mPeakValueDataGridView
            // 
            this.mPeakValueDataGridView.AllowUserToAddRows = false;
            this.mPeakValueDataGridView.AllowUserToDeleteRows = false;
            this.mPeakValueDataGridView.AllowUserToResizeColumns = false;
            this.mPeakValueDataGridView.AllowUserToResizeRows = false;
            this.mPeakValueDataGridView.BackgroundColor = Color.Gainsboro;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.mPeakValueDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mPeakValueDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mPeakValueDataGridView.EnableHeadersVisualStyles = false;
            this.mPeakValueDataGridView.ReadOnly = true;
            this.mPeakValueDataGridView.GridColor = SystemColors.GradientActiveCaption;
            this.mPeakValueDataGridView.Location = new Point(443, 38);
            this.mPeakValueDataGridView.MultiSelect = false;
            this.mPeakValueDataGridView.Name = "mPeakValue";
            this.mPeakValueDataGridView.RowHeadersVisible = false;
            this.mPeakValueDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mPeakValueDataGridView.Size = new Size(120, 169);
            this.mPeakValueDataGridView.TabIndex = 20;
            this.mPeakValueDataGridView.ShowEditingIcon = false;
            this.mPeakValueDataGridView.CellClick += new DataGridViewCellEventHandler(this.PeakValueGrid_Click);
            // 
            // mPrevButton
            // 
            this.mPrevButton.BackColor = Color.Transparent;
            this.mPrevButton.ButtonMode = ButtonTypes.Normal;
            this.mPrevButton.ButtonText = "Prev";
            this.mPrevButton.Caption = "";
            this.mPrevButton.CaptionID = "";
            this.mPrevButton.CaptionIndex = -1;
            this.mPrevButton.DrawingMargin = 4;
            this.mPrevButton.DrawingSize = new Size(8, 8);
            this.mPrevButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.mPrevButton.EnumStrings = null;
            this.mPrevButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mPrevButton.ImageColor = Color.White;
            this.mPrevButton.ImageColorParamID = "";
            this.mPrevButton.ImageColorParamIndex = -1;
            this.mPrevButton.ImageColorSource = ImageColorSource.Fixed;
            this.mPrevButton.IndexEnumString = -1;
            this.mPrevButton.Location = new Point(589, 60);
            this.mPrevButton.Name = "mPrevButton";
            this.mPrevButton.Size = new Size(55, 28);
            this.mPrevButton.SizeMode = ControlSizeOption.Normal;
            this.mPrevButton.TabIndex = 17;
            this.mPrevButton.Text = "PWR:Result:HighPowerFinder:Prev:PushButton";
            this.mPrevButton.TextAlign = ContentAlignment.MiddleCenter;
            this.mPrevButton.UICurrentStringValue = null;
            this.mPrevButton.UIParamID = null;
            this.mPrevButton.UIParamIndex = 0;
            this.mPrevButton.VectorImageSource = null;
            this.mPrevButton.Click += new EventHandler(this.Prev_Click);
            // 
            // mNextButton
            // 
            this.mNextButton.BackColor = Color.Transparent;
            this.mNextButton.ButtonMode = ButtonTypes.Normal;
            this.mNextButton.ButtonText = "Next";
            this.mNextButton.Caption = "";
            this.mNextButton.CaptionID = "";
            this.mNextButton.CaptionIndex = -1;
            this.mNextButton.DrawingMargin = 4;
            this.mNextButton.DrawingSize = new Size(8, 8);
            this.mNextButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.mNextButton.EnumStrings = null;
            this.mNextButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mNextButton.ImageColor = Color.White;
            this.mNextButton.ImageColorParamID = "";
            this.mNextButton.ImageColorParamIndex = -1;
            this.mNextButton.ImageColorSource = ImageColorSource.Fixed;
            this.mNextButton.IndexEnumString = -1;
            this.mNextButton.Location = new Point(589, 158);
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.Size = new Size(55, 28);
            this.mNextButton.SizeMode = ControlSizeOption.Normal;
            this.mNextButton.TabIndex = 18;
            this.mNextButton.Text = "PWR:Result:HighPowerFinder:Next:PushButton";
            this.mNextButton.TextAlign = ContentAlignment.MiddleCenter;
            this.mNextButton.UICurrentStringValue = null;
            this.mNextButton.UIParamID = null;
            this.mNextButton.UIParamIndex = 0;
            this.mNextButton.VectorImageSource = null;
            this.mNextButton.Click += new EventHandler(this.Next_Click);
            // 
            // mLinkButton
            // 
            this.mLinkButton.BackColor = Color.Transparent;
            this.mLinkButton.ButtonMode = ButtonTypes.Normal;
            this.mLinkButton.ButtonText = "Link";
            this.mLinkButton.Caption = "";
            this.mLinkButton.CaptionID = "";
            this.mLinkButton.CaptionIndex = -1;
            this.mLinkButton.DrawingMargin = 4;
            this.mLinkButton.DrawingSize = new Size(8, 8);
            this.mLinkButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.mLinkButton.EnumStrings = null;
            this.mLinkButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mLinkButton.ImageColor = Color.White;
            this.mLinkButton.ImageColorParamID = "";
            this.mLinkButton.ImageColorParamIndex = -1;
            this.mLinkButton.ImageColorSource = ImageColorSource.Fixed;
            this.mLinkButton.IndexEnumString = -1;
            this.mLinkButton.Location = new Point(589, 109);
            this.mLinkButton.Name = "mLinkButton";
            this.mLinkButton.Size = new Size(55, 28);
            this.mLinkButton.SizeMode = ControlSizeOption.Normal;
            this.mLinkButton.TabIndex = 19;
            this.mLinkButton.Text = "PWR:Result:HighPowerFinder:Link:PushButton";
            this.mLinkButton.TextAlign = ContentAlignment.MiddleCenter;
            this.mLinkButton.UICurrentStringValue = null;
            this.mLinkButton.UIParamID = null;
            this.mLinkButton.UIParamIndex = 0;
            this.mLinkButton.VectorImageSource = null;
            this.mLinkButton.Click += new EventHandler(this.Link_Click);
            // 
            // mUpdateButton
            // 
            this.mUpdateButton.BackColor = Color.Transparent;
            this.mUpdateButton.ButtonMode = ButtonTypes.Normal;
            this.mUpdateButton.ButtonText = "Update";
            this.mUpdateButton.Caption = "";
            this.mUpdateButton.CaptionID = "";
            this.mUpdateButton.CaptionIndex = -1;
            this.mUpdateButton.DrawingMargin = 4;
            this.mUpdateButton.DrawingSize = new Size(8, 8);
            this.mUpdateButton.DrawingType = BeltaraPushButton.drawingTypes.None;
            this.mUpdateButton.EnumStrings = null;
            this.mUpdateButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mUpdateButton.ImageColor = Color.White;
            this.mUpdateButton.ImageColorParamID = "";
            this.mUpdateButton.ImageColorParamIndex = -1;
            this.mUpdateButton.ImageColorSource = ImageColorSource.Fixed;
            this.mUpdateButton.IndexEnumString = -1;
            this.mUpdateButton.Location = new Point(364, 90);
            this.mUpdateButton.Name = "mUpdateButton";
            this.mUpdateButton.Size = new Size(55, 28);
            this.mUpdateButton.SizeMode = ControlSizeOption.Normal;
            this.mUpdateButton.TabIndex = 20;
            this.mUpdateButton.Text = "PWR:Result:HighPowerFinder:Update:PushButton";
            this.mUpdateButton.TextAlign = ContentAlignment.MiddleCenter;
            this.mUpdateButton.UICurrentStringValue = null;
            this.mUpdateButton.UIParamID = null;
            this.mUpdateButton.UIParamIndex = 0;
            this.mUpdateButton.VectorImageSource = null;
            this.mUpdateButton.Click += new EventHandler(this.Update_Click);
            // 
            // mRangeLabel
            // 
            this.mRangeLabel.Arrow = false;
            this.mRangeLabel.AutoSize = true;
            this.mRangeLabel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mRangeLabel.Invert = false;
            this.mRangeLabel.LineWidth = ((short)(1));
            this.mRangeLabel.Location = new Point(45, 8);
            this.mRangeLabel.Name = "mRangeLabel";
            this.mRangeLabel.Size = new Size(43, 15);
            this.mRangeLabel.TabIndex = 21;
            this.mRangeLabel.Text = "Range";
            // 
            // mStartBeltaraDisplay
            // 
            this.mStartBeltaraDisplay.AppControl = true;
            this.mStartBeltaraDisplay.BackColor = Color.Transparent;
            this.mStartBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.mStartBeltaraDisplay.Caption = "Start";
            this.mStartBeltaraDisplay.CaptionSource = CaptionSourceOption.Custom;
            this.mStartBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mStartBeltaraDisplay.IncDecButtonEnable = false;
            this.mStartBeltaraDisplay.ISDBPrecisionFormat = "";
            this.mStartBeltaraDisplay.Location = new Point(7, 100);
            this.mStartBeltaraDisplay.MPKConnection = MPKConnectionType.KnobB;
            this.mStartBeltaraDisplay.Name = "mStartBeltaraDisplay";
            this.mStartBeltaraDisplay.Size = new Size(122, 50);
            this.mStartBeltaraDisplay.TabIndex = 15;
            this.mStartBeltaraDisplay.Text = "PWR:Result:HiPower:StartRange:BeltaraDisplay";
            this.mEndBeltaraDisplay.UICurrentStringValue = (-1d).ToString();
            this.mStartBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // mEndBeltaraDisplay
            // 
            this.mEndBeltaraDisplay.AppControl = true;
            this.mEndBeltaraDisplay.BackColor = Color.Transparent;
            this.mEndBeltaraDisplay.BuddyISDBPrecisionFormat = "";
            this.mEndBeltaraDisplay.Caption = "End";
            this.mEndBeltaraDisplay.CaptionSource = CaptionSourceOption.Custom;
            this.mEndBeltaraDisplay.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mEndBeltaraDisplay.IncDecButtonEnable = false;
            this.mEndBeltaraDisplay.ISDBPrecisionFormat = "";
            this.mEndBeltaraDisplay.Location = new Point(7, 35);
            this.mEndBeltaraDisplay.MPKConnection = MPKConnectionType.KnobA;
            this.mEndBeltaraDisplay.Name = "mEndBeltaraDisplay";
            this.mEndBeltaraDisplay.Size = new Size(122, 50);
            this.mEndBeltaraDisplay.TabIndex = 15;
            this.mEndBeltaraDisplay.Text = "PWR:Result:HiPower:EndRange:BeltaraDisplay";
            this.mEndBeltaraDisplay.UICurrentStringValue = (1d).ToString();
            this.mEndBeltaraDisplay.OnDisplayMouseDown += new OnDisplayMouseDownDelegate(this.HandleBeltaraDisplayOnDisplayMouseDown);
            // 
            // mRangeBeltaraPanel
            // 
            this.mRangeBeltaraPanel.Controls.Add(this.mRangeLabel);
            this.mRangeBeltaraPanel.Controls.Add(this.mStartBeltaraDisplay);
            this.mRangeBeltaraPanel.Controls.Add(this.mEndBeltaraDisplay);
            this.mRangeBeltaraPanel.Location = new Point(202, 9);
            this.mRangeBeltaraPanel.Name = "mRangeBeltaraPanel";
            this.mRangeBeltaraPanel.Size = new Size(138, 194);
            this.mRangeBeltaraPanel.TabIndex = 22;
            this.mRangeBeltaraPanel.Text = "Range Panel";
            // 
            // mZoomChkBox
            // 
            this.mZoomChkBox.AutoSize = true;
            this.mZoomChkBox.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mZoomChkBox.Location = new Point(375, 143);
            this.mZoomChkBox.Name = "mZoomChkBox";
            this.mZoomChkBox.Size = new Size(58, 19);
            this.mZoomChkBox.TabIndex = 23;
            this.mZoomChkBox.Text = "Zoom";
            this.mZoomChkBox.UseVisualStyleBackColor = true;
            this.mZoomChkBox.Click += new EventHandler(this.m_ZoomCheckBox_Click);
            // 
            // mRangeToUpdateLine
            // 
            this.mRangeToUpdateLine.LineColor = Color.FromArgb(255, 128, 0);
            this.mRangeToUpdateLine.LineDirection = EnumLineDirection.Horizontal;
            this.mRangeToUpdateLine.LineType = EnumLineType.Solid;
            this.mRangeToUpdateLine.Location = new Point(339, 101);
            this.mRangeToUpdateLine.Name = "mRangeToUpdateLine";
            this.mRangeToUpdateLine.Size = new Size(21, 3);
            this.mRangeToUpdateLine.SQEName = "";
            this.mRangeToUpdateLine.TabIndex = 19;
            // 
            // mUpdateToPeakValLine
            // 
            this.mUpdateToPeakValLine.LineColor = Color.FromArgb(255, 128, 0);
            this.mUpdateToPeakValLine.LineDirection = EnumLineDirection.Horizontal;
            this.mUpdateToPeakValLine.LineType = EnumLineType.Solid;
            this.mUpdateToPeakValLine.Location = new Point(421, 101);
            this.mUpdateToPeakValLine.Name = "mUpdateToPeakValLine";
            this.mUpdateToPeakValLine.Size = new Size(22, 3);
            this.mUpdateToPeakValLine.SQEName = "";
            this.mUpdateToPeakValLine.TabIndex = 24;
            // 
            // HPFPeakFinderResultsUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "HiPowerFinderResultDetailsUserControl";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            ((ISupportInitialize)(this.mSummaryTableDataGridView)).EndInit();
            ((ISupportInitialize)(this.mPeakValueDataGridView)).EndInit();
            this.mRangeBeltaraPanel.ResumeLayout(false);
            this.mRangeBeltaraPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize must run after InitializeComponent because it touches the grids. The MPK
        /// models must exist before UpdateRangeBeltaraDisplay attaches them. With a null result
        /// nothing is loaded, and the knobs keep their designer values.
        /// </summary>
        public HPFPeakFinderResultsUserControl(IMeasurementResult result)
           : base(result)
        {
            InitializeComponent();
            Initialize();

            mpkModelEndRange = new MPKModel();
            mpkModelStartRange = new MPKModel();

            if (result != null)
            {
                this.mResult = result;
                //initialize utility class
                scopeUtils.SwitchingController(this.mResult);
                //set Peak Values
                SetPeakValues();
                //set Summary
                SetSummaryTable();
                // Min and max must be loaded before UpdateRangeBeltaraDisplay, because it uses
                // minValue as the lower bound of the End knob.
                GetMinMaxValues();
                GetStartEndValues();
                UpdateRangeBeltaraDisplay(endVal, startVal);
                UpdateZoomChkBox();
            }
        }

        /// <summary>
        /// Also run again on a MeasurementName change, so it must stay safe to repeat.
        /// </summary>
        public void Initialize()
        {
            // Hide X (default) legend
            beltaraLabel1.Enabled = false;
            beltaraLabel1.Visible = false;

            this.mSummaryTableDataGridView.ColumnHeadersVisible = false;
            this.mPeakValueDataGridView.ColumnHeadersVisible = false;
           
        }

        #endregion

        #region Set Methods

        private void SetSummaryTable()
        {
            // The as cast leaves the grid empty when the property is missing or is not a
            // DataTable.
            object obj = GetConfiguration(SummaryTablePropertyName);

            this.mSummaryTableDataGridView.DataSource = obj as DataTable;
        }

        private void SetPeakValues()
        {
            // TempPeakValueTable is the table the grid shows; RisizePeakValTable replaces it with
            // the filtered table, so a reload shows the last filtered view.
            object obj = GetConfiguration(TempPeakValTabPropName);

            if (obj != null)
            {
                DataTable peakTab = (DataTable)obj;
                this.mPeakValueDataGridView.DataSource = peakTab;

                // Until Update is pressed, the filtered arrays are plain copies of the full ones.
                // UpdateCurrentIndexAndValue can then index them as soon as the grid is first
                // shown. A stored filtered table keeps its stored filtered arrays.
                double[] temp_PeakValuesArray = (double[])GetConfiguration(PeakValueArrayPropName);
                int[] temp_PeakIndexSortedArray = (int[])GetConfiguration(PeakIndexArraySortedPropName);

                // Copying happens when there is no value array, when the table has as many rows as
                // the full array, or when no filtered array has been stored yet.
                if (temp_PeakValuesArray == null || peakTab.Rows.Count == temp_PeakValuesArray.Length
                    || GetConfiguration(ResizedPeakTabPropName) == null)
                {
                    SetConfiguration(ResizedPeakTabPropName, temp_PeakValuesArray);
                    SetConfiguration(ResizedPeakIndexArraySortedPropName, temp_PeakIndexSortedArray);
                }
            }
        }
        #endregion

        private void GetMinMaxValues()
        {
            // These properties must hold boxed doubles: unboxing null or another type throws, so
            // the configuration has to be filled before the control is built.
            minValue = (Double)GetConfiguration(MinValPropertyName);
            maxValue = (Double)GetConfiguration(MaxValPropertyName);
        }       


        private void GetStartEndValues()
        {
            endVal = (Double)GetConfiguration(EndValPropertyName);
            startVal = (Double)GetConfiguration(StartValPropertyName);
        }

        protected void HandleBeltaraDisplayOnDisplayMouseDown(object sender, MouseEventArgs e)
        {
            // Both knob displays share this handler, so the sender tells which one was pressed.
            BeltaraDisplay beltaraDisp = sender as BeltaraDisplay;

            if (beltaraDisp != null)
            {
                string text = beltaraDisp.Text;
                SetBeltaraDisplay(text);
            }
        }


        /// <summary>
        /// set the active beltara display and set the buddy beltara display
        /// </summary>
        /// <param name="text"></param>
        private void SetBeltaraDisplay(string text)
        {
            // Pressing either knob assigns both to the shared MPK controller. Start always takes
            // slot 0 and End slot 1, and each display's buddy index points to the other's slot, so
            // both knobs stay live together. Text that matches neither display changes nothing.
            MPKController mpkController = MPKController.GetInstance();
            int index = -1;
            int buddyindex = -1;

            if (mStartBeltaraDisplay.Text.Equals(text) ||
                                     mEndBeltaraDisplay.Text.Equals(text))
            {
                index = 0;
                buddyindex = 1;

                mpkController.BuddyAvailable = true;
                mpkController.KeyBoardNeeded = false;

                mpkController.AssignOwner(mStartBeltaraDisplay, index);

                mStartBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                mStartBeltaraDisplay.BuddyParamIndex = buddyindex;

                mpkController.AssignOwner(mEndBeltaraDisplay, buddyindex);

                mEndBeltaraDisplay.BuddyParamID = "extAppMgr.MPKvalues";
                mEndBeltaraDisplay.BuddyParamIndex = index;
            }
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propName = e.PropertyName;

            // Changes may arrive off the UI thread; the call is re-posted to the UI thread with
            // BeginInvoke and this pass returns without touching any control.
            if (InvokeRequired)
            {
                MethodInvoker method = delegate()
                {
                    HandlePropertyChanged(sender, e);
                };
                BeginInvoke(method);
                return;
            }

            // The new value is read back from the configuration rather than from the event, and a
            // null value ignores the change.
            object value = GetConfiguration(propName);
            if (value != null)
            {
                switch (propName)
                {
                    // A new End becomes the Start knob's upper limit, and a new Start becomes the
                    // End knob's lower limit, so the two knobs cannot cross.
                    case EndRangePropertyName:
                        {
                            double endVal = Convert.ToDouble(value);
                            SetEndBeltaraDisplayRange(endVal);
                            break;
                        }
                    case StartRangePropertyName:
                        {
                            double startVal = Convert.ToDouble(value);
                            SetStartBeltaraDisplayRange(startVal);
                            break;
                        }
                    case DetailsZoomPropName:
                        {
                            bool zoomOn = Convert.ToBoolean(value);
                            SetZoomState(zoomOn);
                            break;
                        }
                    case "MeasurementName":
                    {
                        // Full reload for a new measurement. Unlike the constructor, the zoom box
                        // is set before the knobs and the Prev and Next buttons are refreshed at
                        // the end.
                        Initialize();
                        //initialize utility class
                        scopeUtils.SwitchingController(this.mResult);
                        //set Peak Values
                        SetPeakValues();
                        //set Summary
                        SetSummaryTable();
                        GetMinMaxValues();
                        GetStartEndValues();
                        UpdateZoomChkBox();
                        UpdateRangeBeltaraDisplay(endVal, startVal);
                        UpdateButtons();
                        break;
                    }

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Prev and Next only make sense with two or more rows; with one row both stay disabled,
        /// because a circular step would return to the same row.
        /// </summary>
        private void UpdateButtons()
        {
            // For button, when there are at least two items, enable
            if (mPeakValueDataGridView != null)
            {
                mPrevButton.Enabled = mPeakValueDataGridView.Rows.Count > 1;
                mNextButton.Enabled = mPeakValueDataGridView.Rows.Count > 1;
            }
            else
            {
                mPrevButton.Enabled = false;
                mNextButton.Enabled = false;
            }
        }

        /// <summary>
        /// The value is only taken when the display has a UIParamID and the text is not empty. The
        /// number itself comes from the MPKModel in the display's Tag, not from the text.
        /// </summary>
        protected virtual void HandleBeltaraDisplayChangeValue(object parent, object objValue)
        {
            if (parent != null && objValue != null)
            {
                BeltaraDisplay beltaraDisp = (BeltaraDisplay)parent;
                string value = (string)objValue;

                if (beltaraDisp.UIParamID != null && beltaraDisp.UIParamID.Length > 0 && value.Length > 0)
                {
                    MPKModel mpkModel = ((Control)beltaraDisp).Tag as MPKModel;

                    string propName = null;
                    double dValue = 0.0;

                    if (mpkModel != null)
                    {
                        if (beltaraDisp == mEndBeltaraDisplay)
                        {
                            dValue = Convert.ToDouble(mpkModel.Value);
                            propName = EndRangePropertyName;
                            //Condition added to avoid case when End equals Start
                            double startValue = (Double)GetConfiguration(StartRangePropertyName);
                            // For example, with Start at 3, maxValue 10.4 and End turned to 3, End
                            // jumps to 10.4 and is then rounded up to 11.
                            if(startValue == dValue)
                                dValue = maxValue;

                            // End is always rounded up and Start down, so the chosen range only
                            // widens to whole watts.
                            dValue = Math.Ceiling(dValue);
                            SetConfiguration(propName, dValue);

                        }
                        else if (beltaraDisp == mStartBeltaraDisplay)
                        {
                            dValue = Convert.ToDouble(mpkModel.Value);
                            propName = StartRangePropertyName;
                            //Condition added to avoid case when End equals Start
                            double endValue = (Double)this.GetConfiguration(EndRangePropertyName);
                            // For example, with End at 8, minValue 0.6 and Start turned to 8,
                            // Start drops to 0.6 and is then rounded down to 0.
                            if (dValue == endValue)
                                dValue = minValue;

                            dValue = Math.Floor(dValue);
                            SetConfiguration(propName, dValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A row click stores the new index and value but places no cursor; Link or the zoom box
        /// does that.
        /// </summary>
        private void PeakValueGrid_Click(object sender, EventArgs e)
        {
            UpdateCurrentIndexAndValue();
        }

        /// <summary>
        /// The End knob spans minValue to endVal and the Start knob spans startVal to endVal, both
        /// in W with a 0.01 coarse step. For example, with minValue 0, startVal 2 and endVal 50,
        /// End shows 50 within 0 to 50, and Start shows 2 within 2 to 50.
        /// </summary>
        private void UpdateRangeBeltaraDisplay(double endVal, double startVal)
        {
            //For End BeltaraDisplay
            mEndBeltaraDisplay.Tag = mpkModelEndRange;
            mpkModelEndRange.Min = minValue;
            mpkModelEndRange.Max = endVal;
            mpkModelEndRange.CoarseResolution = 0.01d;
            double dValue = endVal;
            mpkModelEndRange.Value = dValue;
            mpkModelEndRange.Units = "W";
            mpkModelEndRange.IsFineResolution = true;

            mEndBeltaraDisplay.UICurrentStringValue = mpkModelEndRange.Process();
            // Each call adds the handler again, and it runs once for every time it was added.
            mEndBeltaraDisplay.ChangeValue += HandleBeltaraDisplayChangeValue;
            mEndBeltaraDisplay.MinValue = mpkModelEndRange.ConstructMinMaxWithUnits(mpkModelEndRange.Min);
            mEndBeltaraDisplay.MaxValue = mpkModelEndRange.ConstructMinMaxWithUnits(mpkModelEndRange.Max);

            //For Start BeltaraDisplay
            mStartBeltaraDisplay.Tag = mpkModelStartRange;
            mpkModelStartRange.Min = startVal;
            mpkModelStartRange.Max = endVal;
            mpkModelStartRange.CoarseResolution = 0.01d;
            dValue = startVal;
            mpkModelStartRange.Value = dValue;
            mpkModelStartRange.Units = "W";
            mpkModelStartRange.IsFineResolution = true;

            mStartBeltaraDisplay.UICurrentStringValue = mpkModelStartRange.Process();
            mStartBeltaraDisplay.ChangeValue += HandleBeltaraDisplayChangeValue;
            mStartBeltaraDisplay.MinValue = mpkModelStartRange.ConstructMinMaxWithUnits(mpkModelStartRange.Min);
            mStartBeltaraDisplay.MaxValue = mpkModelStartRange.ConstructMinMaxWithUnits(mpkModelStartRange.Max);

        }

        protected void SetEndBeltaraDisplayRange(double value)
        {
            // For example, 12.3 becomes 13, which is shown on End, set as Start's upper limit and
            // stored as EndVal for the next load.
            value = Math.Ceiling(value);
            mpkModelStartRange.Max = value;
            mEndBeltaraDisplay.UICurrentStringValue = mpkModelEndRange.ProcessValue(value);
            mStartBeltaraDisplay.MaxValue = mpkModelStartRange.ConstructMinMaxWithUnits(value);

            SetConfiguration(EndValPropertyName, value);
        }

        /// <summary>
        /// Mirror of SetEndBeltaraDisplayRange. A new Start becomes the lower limit of the End knob
        /// and is stored as StartVal.
        /// </summary>
        protected void SetStartBeltaraDisplayRange(double value)
        {
            // For example, 4.7 becomes 4.
            value = Math.Floor(value);
            mpkModelEndRange.Min = value;
            mStartBeltaraDisplay.UICurrentStringValue = mpkModelStartRange.ProcessValue(value);
            mEndBeltaraDisplay.MinValue = mpkModelEndRange.ConstructMinMaxWithUnits(value);

            SetConfiguration(StartValPropertyName, value);
        }

        private void UpdateZoomChkBox()
        {
            // DetailsZoom must hold a boxed bool; the tab index decides whether the zoom state is
            // also pushed to the instrument.
            bool detailsZoomOn = (Boolean)this.GetConfiguration(DetailsZoomPropName);
            mZoomChkBox.Checked = detailsZoomOn;

            int currentTabIndex = PowerMeasurementManager.Instance.CurrentTabIndexHPF;
            UpdateZoomState(detailsZoomOn,currentTabIndex);
        }

        private void UpdateZoomState(bool zoomState, int currentTab)
        {
            // The zoomMgr.state parameter is only written when the current tab index is 2;
            // otherwise only the check box changes.
            if (currentTab == 2)
            {
                if (zoomState)
                {
                    CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "ON";
                }
                else
                {
                    CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "OFF";
                }
            }
        }

        private void m_ZoomCheckBox_Click(object sender, EventArgs e)
        {
            if(sender!=null)
            {
                // A row must be selected here, or SelectedRows[0] throws.
                m_nCurrentItemIndex = this.mPeakValueDataGridView.SelectedRows[0].Index;
                SetConfiguration(DetailsZoomPropName, mZoomChkBox.Checked);
                if (m_nCurrentItemIndex >= 0)
                {
                    scopeUtils.PeakCursorPlacer(mResult);
                }
            }

            // Tab 2 is passed directly, so a click on the box always writes the zoom state
            // whatever tab is current.
            UpdateZoomState(mZoomChkBox.Checked, 2);
            
        }

        private void SetZoomState(bool value)
        {
            mZoomChkBox.Checked = value;
        }

        private void Update_Click(object sender, EventArgs e)
        {
           RisizePeakValTable();
        }

        private void Link_Click(object sender, EventArgs e)
        {
            // The index is stored before the cursor is placed, so that PeakCursorPlacer can read
            // the new selection.
            m_nCurrentItemIndex = this.mPeakValueDataGridView.SelectedRows[0].Index;
            SetConfiguration(SelectedIndexPropName,m_nCurrentItemIndex);
            scopeUtils.PeakCursorPlacer(mResult);
        }

        private void Next_Click(object sender, EventArgs e)
        {
             //Update Peak grid
            int newIndex = mPeakValueDataGridView.SelectedRows[0].Index;
            int temp = newIndex + 1;
            // Stepping forward wraps: with 5 rows, row 4 plus 1 gives 5, and 5 % 5 gives row 0.
            CalculateCircularIndex(temp);

        }

        /// <summary>
        /// Both Next and Prev pass a non-negative number, so the modulo always yields a valid row.
        /// A failure to place the cursor is only logged, and the selection and buttons are still
        /// updated.
        /// </summary>
        private int CalculateCircularIndex(int newIndex)
        {
            newIndex = newIndex % mPeakValueDataGridView.Rows.Count;

            if (newIndex >= 0 && newIndex < mPeakValueDataGridView.Rows.Count)
            {
                m_nCurrentItemIndex = newIndex;
                SetConfiguration(SelectedIndexPropName, m_nCurrentItemIndex);
                GridAutoSrollToIndex(m_nCurrentItemIndex);
                try
                {
                    scopeUtils.PeakCursorPlacer(mResult);
                }
                catch (Exception ex)
                {
                    DebugTracer.WriteDebug(this.GetType().ToString(), "CalculateCircularIndex", ex.Message);
                }
                UpdateButtons();
            }

            return newIndex;
        }

        private void GridAutoSrollToIndex(int selectedIndex)
        {
            // Only the upper bound is checked; callers pass indexes already reduced into range.
            if ((mPeakValueDataGridView.Rows.Count - 1) >= selectedIndex)
            {
                mPeakValueDataGridView.FirstDisplayedScrollingRowIndex = selectedIndex;
                mPeakValueDataGridView.Rows[selectedIndex].Selected = true;
                mPeakValueDataGridView.Rows[selectedIndex].Cells[0].Selected = true;
            }

        }

        private void Prev_Click(object sender, EventArgs e)
        {
            //Update Peak grid
            int newIndex = mPeakValueDataGridView.SelectedRows[0].Index;
            // Adding Count - 1 steps back by one without going negative: with 5 rows, row 0 gives
            // 4, and 4 % 5 gives row 4, the last row.
            int temp = newIndex + (mPeakValueDataGridView.Rows.Count - 1);
            this.CalculateCircularIndex(temp);
        }

        /// <summary>
        /// Filters the full peak table down to rows between EndRange and StartRange. The rows
        /// appear to be in falling value order. The range bounds are rounded to whole numbers by
        /// Convert.ToInt32.
        /// </summary>
        private void RisizePeakValTable()
        {
            DataTable tempTab = new DataTable(PeakValueArrayPropName);
            
            tempTab.Columns.Add();

            DataTable objNew_Tab = (DataTable)GetConfiguration(PeakValueTablePropertyName);
            double[] PeakValueArray = (double[])GetConfiguration(PeakValueArrayPropName);
            int[] PeakIndexArray = (int[])GetConfiguration(PeakIndexArraySortedPropName);
            int startRange = Convert.ToInt32(GetConfiguration(StartRangePropertyName));
            int endRange = Convert.ToInt32(GetConfiguration(EndRangePropertyName));

            // If no boundary is crossed, BeginRefIndex stays 0 and BeginIndex stays at the row
            // count, so every row is copied. A value exactly equal to a bound does not count as
            // crossing it.
            int rowCount = objNew_Tab != null ? objNew_Tab.Rows.Count : 0;
            int BeginIndex = rowCount;
            int BeginRefIndex = 0;
            int minIndexSoFar = 1;
            // If values rise and fall more than once, the last crossing found wins for each bound.
            for (int index = minIndexSoFar; index < rowCount - 1; index++)
            {
                // For example, with values {9, 7, 5, 3, 1}, Start 4 and End 8: End is crossed at
                // index 1, so BeginRefIndex is 1. Start is crossed at index 3, so BeginIndex is 3.
                // Rows 1 to 2 are copied, giving 7 and 5.
                if ((PeakValueArray[index - 1] > startRange) && (PeakValueArray[index] < startRange))
                {
                    BeginIndex = index;
                }

                if ((PeakValueArray[index - 1] > endRange) && (PeakValueArray[index] < endRange))
                {
                    BeginRefIndex = index;
                }
            }
            //Building arrays inside new ranges for future Peak navigation 
            double[] newSortedPeakArray = new double[BeginIndex - BeginRefIndex + 1];
            int[] PeakIndexArray_New = new int[BeginIndex - BeginRefIndex + 1];
            int IndNew = 0;

            if (objNew_Tab != null)
            {
                for (int i = BeginRefIndex; i < BeginIndex; i++)
                {
                    tempTab.Rows.Add(new object[] { objNew_Tab.Rows[i]["Value"] });
                    newSortedPeakArray[IndNew] = PeakValueArray[i];
                    PeakIndexArray_New[IndNew] = PeakIndexArray[i];
                    IndNew++;
                }

                // The filtered arrays are stored under the same properties SetPeakValues fills, so
                // UpdateCurrentIndexAndValue indexes the filtered values by grid row.
                SetConfiguration(ResizedPeakTabPropName, newSortedPeakArray);
                SetConfiguration(ResizedPeakIndexArraySortedPropName, PeakIndexArray_New);
                SetConfiguration(TempPeakValTabPropName, tempTab);
                this.mPeakValueDataGridView.DataSource = tempTab;
            }

            // The grid has a new data source, so the stored selection is refreshed from the row it
            // now selects.
            UpdateCurrentIndexAndValue();
        }

        private void UpdateCurrentIndexAndValue()
        {
            // The array is indexed by grid row, so it must be aligned with the table shown, as
            // SetPeakValues and RisizePeakValTable keep it. A row must be selected, or
            // SelectedRows[0] throws.
            double[] peakValTab = (double[])GetConfiguration(ResizedPeakTabPropName);

            if(mPeakValueDataGridView.SelectedRows[0].Index < 0)
            {
                m_nCurrentItemIndex = 0;
                m_nCurrentItemValue = peakValTab[0];
            }
            else
            {
                m_nCurrentItemIndex = mPeakValueDataGridView.SelectedRows[0].Index;
                m_nCurrentItemValue = peakValTab[m_nCurrentItemIndex];
            }
            // Index and value are stored together so that readers of SelectedIndex and
            // SelectedValue see the same row.
            SetConfiguration(SelectedIndexPropName, m_nCurrentItemIndex);
            SetConfiguration(SelectedValuePropName, m_nCurrentItemValue);

            UpdateButtons();
        }
    }
}
