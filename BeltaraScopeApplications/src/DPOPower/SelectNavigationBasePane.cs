/*
 * Lets the user pick power measurements by category and manages the list of active measurements.
 * The category tabs come from MeasurementFactory's category names, in order, and tab index i maps
 * to entry i of mMeasurementTabNames. Selecting a tab rebuilds the button pad from that category's
 * measurement names, shifts certain buttons and labels for some categories, and sets the help
 * page. A measurement button adds its name to the manager's active list, and Clear and Clear All
 * remove entries from it; Clear reads the row selected in a grid assigned from outside. The pane
 * can also paint its children and that grid into a Graphics for a screen image.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Zalrotor.Scope.UI.Interface;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
    public class SelectNavigationBasePane :
        Zalrotor.Scope.Applications.UI.CommonControls.NavigationBasePane, IImageManager
    {
        #region Private Data Members
        /// <summary>
        /// Tag passed to DebugTracer so logged errors name this class.
        /// </summary>
        private const string CLASS_NAME = "SelectNavigationBasePane";
        /// <summary>
        /// Starts empty and is replaced in Initialize; positions must match the tab order in
        /// mCategoryTab, because handlers turn a tab index into a category name through this list.
        /// </summary>
        private List<string> mMeasurementTabNames = new List<string>();
        /// <summary>
        /// Not created by this pane; it arrives through SelectedMeasurementGridCtrl and is read by
        /// the Clear handler and by DrawScreenImage.
        /// </summary>
        private DataGridView mSelectedMeasurementGridCtrl;
        private Zalrotor.Scope.UI.CommonControls.BeltaraTab mCategoryTab;
        private Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad mMeasurementsButtonPad;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton mClearButton;
        private Zalrotor.Scope.UI.CommonControls.BeltaraPushButton mClearAllButton;
        /// <summary>
        /// Every handler works through this one manager instance, so additions and removals all hit
        /// the same active list.
        /// </summary>
        private IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine1;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine2;
        private Zalrotor.Scope.UI.CommonControls.BeltaraLine beltaraLine3;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabelModulation;
        protected Zalrotor.Scope.UI.CommonControls.BeltaraLabel beltaraLabelTime;
        #endregion
        #region Public Methods
        /// <summary>
        /// Must be assigned before Clear is clicked, because mClearButton_Click reads SelectedRows
        /// from it without checking for null.
        /// </summary>
        public System.Windows.Forms.DataGridView SelectedMeasurementGridCtrl
        {
            get { return mSelectedMeasurementGridCtrl; }
            set { mSelectedMeasurementGridCtrl = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// SelectNavigationBasePane constructor for the main dialog box that displays 
        /// the available measurements.
        /// </summary>
        public SelectNavigationBasePane()
        {
            // Order matters: InitializeComponent creates the tab and the pad that Initialize works
            // on, and Initialize fills mMeasurementTabNames, which the next lines index.
            InitializeComponent();
            Initialize();
            mCategoryTab.CurrentTab = 0;
            // With no categories the array is empty and GetValue(0) throws
            // IndexOutOfRangeException; a null category list throws NullReferenceException at
            // ToArray.
            string s = mMeasurementTabNames.ToArray().GetValue(mCategoryTab.CurrentTab).ToString();
            this.AddMeasurementButtons(s);
            // Runs after the first fill, so both labels end hidden here even when tab 0 is "Timing
            // Analysis", whose setup has just shown them.
            InitializeCategoryLabels();
        }
        #endregion

        #region Private Methods

        #region Load and TOP level initialization of the dialog box

        private void Initialize()
        {
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer together make the control paint
            // itself off-screen, which reduces flicker.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);

            // Any "More" button already in the pad is moved 10000 pixels left and up from the
            // pad's own location and then hidden.
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Point temp = mMeasurementsButtonPad.Location;
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                             c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                if (b != null && b.ButtonText.Equals("More"))
                {
                    b.Location = new Point(temp.X - 10000, temp.Y - 10000);
                    b.Hide();
                }
            }

            // Each name becomes one tab, in list order; a null or empty list adds no tabs.
            this.mMeasurementTabNames = MeasurementFactory.Instance.MeasurementCategoryNames;
            if (mMeasurementTabNames != null && mMeasurementTabNames.Count > 0)
            {
                for (int i = 0; i < mMeasurementTabNames.Count; i++)
                {
                    mCategoryTab.TabText.Add(new Zalrotor.Scope.UI.CommonControls.BeltaraTabItem(mMeasurementTabNames[i]));
                }

            }
        }

        /// <summary>
        /// Hides and disables both section labels; AddMeasurementButtons calls this first, so the
        /// labels appear only when the timing setup shows them again.
        /// </summary>
        private void InitializeCategoryLabels()
        {
            beltaraLabelModulation.Enabled = false;
            beltaraLabelTime.Enabled = false;
            beltaraLabelModulation.Visible = false;
            beltaraLabelTime.Visible = false;
        }

        private void EnableCategoryLabels()
        {
            beltaraLabelModulation.Enabled = true;
            beltaraLabelTime.Enabled = true;
            beltaraLabelModulation.Visible = true;
            beltaraLabelTime.Visible = true;
        }
        
        #endregion
        #region required IImage Manager implementation
        /// <summary>
        /// Returns true in every case, and returns at once when the pane is hidden. Each child
        /// control is drawn by a new PanelImageManager. The grid is then rendered to a bitmap of
        /// its own size and drawn at its client area in screen coordinates.
        /// </summary>
        bool IImageManager.DrawScreenImage(System.Drawing.Graphics p_objGrx, Zalrotor.Scope.UI.Constants.ColorSchemes p_eDrawMode)
        {
            if (!this.Visible)
                return true;

            foreach (Control item in base.Controls)
            {
                PanelImageManager newMgr = new PanelImageManager();
                newMgr.DrawTheScreenImage(p_objGrx, item, p_eDrawMode);
            }
            if (mSelectedMeasurementGridCtrl != null && mSelectedMeasurementGridCtrl.Visible)
            {
                Bitmap bitmap = new Bitmap(mSelectedMeasurementGridCtrl.Width, mSelectedMeasurementGridCtrl.Height);
                Rectangle _Rect = new Rectangle(0, 0, mSelectedMeasurementGridCtrl.Width, mSelectedMeasurementGridCtrl.Height);
                // DrawToBitmap renders the whole grid into the bitmap starting at (0, 0), so the
                // rectangle covers the full Width by Height.
                mSelectedMeasurementGridCtrl.DrawToBitmap(bitmap, _Rect);
                Rectangle grxRectangle = mSelectedMeasurementGridCtrl.RectangleToScreen(mSelectedMeasurementGridCtrl.ClientRectangle);
                p_objGrx.DrawImage(bitmap, grxRectangle);
            }
            return true;
        }
        #endregion
        #region Tab Control methods
        /// <summary>
        /// Tab Control change event method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void beltaraTab1_OnTabChange(object sender, EventArgs e)
        {
            // CurrentTab is used as an index into mMeasurementTabNames, so the two lists must have
            // the same order.
            Zalrotor.Scope.UI.CommonControls.BeltaraTab selectedTab = sender as Zalrotor.Scope.UI.CommonControls.BeltaraTab;
            string s = mMeasurementTabNames.ToArray().GetValue(selectedTab.CurrentTab).ToString();
            this.AddMeasurementButtons(s);
            // The buttons are rebuilt before the help page is chosen; both steps use the same
            // category name.
            SetHelpContext(s);
        }
        

        #endregion
        #region Creating Measurement Buttons

        /// <summary>
        /// Resets the labels first. If the category has no measurements, the pad keeps the buttons
        /// from the last category, because it is only cleared in the overload. Any exception,
        /// including a null list from the factory, is logged under "CreateButtonPad" and swallowed.
        /// </summary>
        private void AddMeasurementButtons(string tabName)
        {
            InitializeCategoryLabels();
            
            try
            {
                List<string> measList = MeasurementFactory.Instance.RetrieveMeasurementNames(tabName);
                if (measList.Count != 0)
                {
                    AddMeasurementButtons(measList);
                    // Category names are compared here without regard to case. The setup methods
                    // move the pad's button controls, so they run after the pad is filled.
                    if (string.Compare(tabName, "Timing Analysis", true) == 0)
                    {
                        SetTimingAnalysisContext();
                        
                    }
                    else if (string.Compare(tabName, "Switching Analysis", true) == 0)
                    {
                        SetupSOAXYContext();
                    }
                    else if (string.Compare(tabName, "Input Analysis", true) == 0)
                    {
                        SetupInrushCurrentContext();
                    }
                    else if (string.Compare(tabName, "Output Analysis", true) == 0)
                    {
                        SetupOutputAnalysisContext();
                    }
                }
            }
            catch (System.Exception ex)
            {
                DebugTracer.WriteError(CLASS_NAME, "CreateButtonPad", "Exception CreateButtonPad Category,StackTrace: " + ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the whole set of button items with one item per name. The pad goes to the right
        /// of the tab strip: X = tab X + tab width, Y = tab Y − 10. With the designer bounds (5,
        /// 10) and width 86 this gives (91, 0).
        /// </summary>
        private void AddMeasurementButtons(List<string> measurementsList)
        {
            this.mMeasurementsButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActionButton;
            // Setting the Location of the Button pad as per the current tabControl's location 
            // with a small offset added to the X and Y Axis so it is aligned properly
            this.mMeasurementsButtonPad.Location = new Point(mCategoryTab.Location.X + mCategoryTab.Width, mCategoryTab.Location.Y - 10);

            List<Zalrotor.Scope.UI.CommonControls.ButtonTextItem> buttonItemList = new List<Zalrotor.Scope.UI.CommonControls.ButtonTextItem>();

            foreach (string measurement in measurementsList)
            {
                try
                {
                    // Each item starts at (0, 0) with an empty image source. An item that throws
                    // is logged and skipped, so the other names still get buttons.
                    Zalrotor.Scope.UI.CommonControls.ButtonTextItem buttonItem = new Zalrotor.Scope.UI.CommonControls.ButtonTextItem(measurement, new Point(0, 0), true, string.Empty);
                    buttonItem.VectorImageSource = "";
                    buttonItemList.Add(buttonItem);
                }
                catch (System.Exception ex)
                {
                    DebugTracer.WriteError(CLASS_NAME, "CreateButtonPad", ex.ToString());
                }
            }
            // Clear runs before AddRange so that items from the previous category do not remain.
            mMeasurementsButtonPad.ButtonTextArray.Clear();
            mMeasurementsButtonPad.ButtonTextArray.AddRange(buttonItemList.ToArray());
        }

        /// <summary>
        /// "Skew" moves down 40 pixels; the continue keeps it from taking the 16-pixel shift as
        /// well, so it moves 40 and not 56. Every other button except "More" moves down 16. A
        /// button matches if either its ButtonText or its Text equals the name, but the "More"
        /// check reads ButtonText only. The labels are then shown at (105, 30) and (105, 115) and
        /// brought to the front.
        /// </summary>
        private void SetTimingAnalysisContext()
        {
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                    c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                {
                    if (b != null)
                    {
                        if (b.ButtonText.Equals("Skew") || b.Text.Equals("Skew"))
                        {
                            b.Location = new Point(b.Location.X, b.Location.Y + 40);
                            b.BringToFront(); 
                            continue;
                        }
                    }
                    if (b != null && !b.ButtonText.Equals("More"))
                    {
                        b.Location = new Point(b.Location.X, b.Location.Y + 16);
                        b.BringToFront();
                    }
                }
            }
            EnableCategoryLabels();
            this.beltaraLabelModulation.Location = new Point(105, 30);
            this.beltaraLabelTime.Location = new Point(105, 115);
            this.beltaraLabelModulation.BringToFront();
            this.beltaraLabelTime.BringToFront();
        }

        /// <summary>
        /// Only the "SOA X-Y (DPX)" button moves: 160 pixels left and 79 down from wherever it is
        /// now.
        /// </summary>
        private void SetupSOAXYContext()
        {
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                    c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                {
                    if (b != null)
                    {
                        if (b.ButtonText.Equals("SOA X-Y (DPX)") || b.Text.Equals("SOA X-Y (DPX)"))
                        {
                            b.Location = new Point(b.Location.X - 160, b.Location.Y + 79);
                            b.BringToFront();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two passes over the pad: "Turn On Time" moves 240 left and 66 down, then "Spectral
        /// Analysis" moves 3 left and 1 up. All offsets are relative to the button's current
        /// location.
        /// </summary>
        private void SetupOutputAnalysisContext()
        {
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                    c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                {
                    if (b != null)
                    {
                        if (b.ButtonText.Equals("Turn On Time") || b.Text.Equals("Turn On Time"))
                        {
                            b.Location = new Point(b.Location.X - 240, b.Location.Y + 66);
                            b.BringToFront();
                        }
                    }
                }
            }
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                    c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                {
                    if (b != null)
                    {
                        if (b.ButtonText.Equals("Spectral Analysis") || b.Text.Equals("Spectral Analysis"))
                        {
                            b.Location = new Point(b.Location.X - 3, b.Location.Y - 1);
                            b.BringToFront();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the "In Rush Current" button moves: 240 pixels left and 127 down from its current
        /// location.
        /// </summary>
        private void SetupInrushCurrentContext()
        {
            foreach (Control c in this.mMeasurementsButtonPad.Controls)
            {
                Zalrotor.Scope.UI.CommonControls.BeltaraPushButton b =
                    c as Zalrotor.Scope.UI.CommonControls.BeltaraPushButton;
                {
                    if (b != null)
                    {
                        if (b.ButtonText.Equals("In Rush Current") || b.Text.Equals("In Rush Current"))
                        {
                            b.Location = new Point(b.Location.X - 240, b.Location.Y + 127);
                            b.BringToFront();
                        }
                    }
                }
            }
        }
        #endregion
        #region measurement select methods

        /// <summary>
        /// The switch matches case exactly, unlike the case-insensitive checks in
        /// AddMeasurementButtons. A category that is not listed leaves the active help page as it
        /// was.
        /// </summary>
        private void SetHelpContext (string  tabName)
        {
            MeasurementCategoryNameMapping MeasurementCategoryNameMapping = new MeasurementCategoryNameMapping();
            switch (tabName)
            {
                case "Timing Analysis":
                    mMeasurementManager.SetActiveHelp(null, "TABLE_OF_MEASUREMENTS_AND_CONFIGURATION_TIMING_ANALYSIS.htm");
                    break;
                case "Magnetics":
                    mMeasurementManager.SetActiveHelp(null, "TABLE_OF_MEASUREMENTS_AND_CONFIGURATIONS-MAGNETICS.htm");
                    break;
                case "Input Analysis":
                    mMeasurementManager.SetActiveHelp(null, "TABLE_OF_MEASUREMENTS_AND_CONFIGURATIONS-INPUT_ANALYSIS.htm");
                    break;
                case "Output Analysis":
                    mMeasurementManager.SetActiveHelp(null, "TABLE_OF_MEASUREMENTS_AND_CONFIGURATIONS-OUTPUT_ANALYSIS.htm");
                    break;
                case "Amplitude":
                    mMeasurementManager.SetActiveHelp(null, "TABLE_OF_MEASUREMENTS_AND_CONFIGURATIONS-AMPLITUDE.htm");
                    break;
                case "Switching Analysis":
                    mMeasurementManager.SetActiveHelp(null, "SETTING_UP_THE_SOFTWARE_TO_TAKE_MEASUREMENTS_TABLE_OF_ACTIVE_MEASUREMENT_AREAS_AND_OPTIONS-POWER_DEVICE_ANALYSIS.htm");
                    break;
            }
        }
        /// <summary>
        /// The pad raises this handler with the clicked push button. Its ButtonText is added to the
        /// active list. The manager then reads its entry at SelectedMeasurementIndex, and
        /// FindContextID maps that measurement's name to the help page. A bad cast or an index out
        /// of range is logged and swallowed.
        /// </summary>
        private void OnMeasurementButtonClicked(object button, EventArgs e)
        {
            ContextSensitiveHelpController shc = new ContextSensitiveHelpController();
            try
            {
                // The sender must be an BeltaraPushButton; its ButtonText is the measurement name
                // passed to the manager.
                string buttonNamme = ((Zalrotor.Scope.UI.CommonControls.BeltaraPushButton)button).ButtonText;
                this.mMeasurementManager.AddMeasurementToActiveList (buttonNamme);
                IMeasurement measurement = mMeasurementManager.ActiveMeasurements[mMeasurementManager.SelectedMeasurementIndex];
                if (measurement != null && measurement.MeasurementName != null)
                {
                    mMeasurementManager.SetActiveHelp(null, shc.FindContextID(measurement.MeasurementName));
                }
                 
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(CLASS_NAME, "beltaraButtonPad_ButtonClicked", "Exception:" + ex.ToString());
            }
        }
        #endregion

        #region Clear buttons event methods

        /// <summary>
        /// All removal is left to the manager; the grid is not touched here.
        /// </summary>
        private void mClearAllButton_Click(object sender, EventArgs e)
        {
            this.mMeasurementManager.RemoveAllMeasurementsFromActiveList ();
        }

        /// <summary>
        /// Only the first selected row is removed, and its grid row index is used as the position
        /// in the active list, so grid rows must follow the manager's order. When no row is
        /// selected, nothing happens.
        /// </summary>
        private void mClearButton_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (this.SelectedMeasurementGridCtrl.SelectedRows != null && this.SelectedMeasurementGridCtrl.SelectedRows.Count > 0)
            {
                index = this.SelectedMeasurementGridCtrl.SelectedRows[0].Index;
                this.mMeasurementManager.RemoveMeasurementFromActiveList(index);
            }
        }

        #endregion

        private void mMeasurementsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Only forwards to the base class; this class releases nothing of its own here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mCategoryTab = new Zalrotor.Scope.UI.CommonControls.BeltaraTab();
            this.mMeasurementsButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mClearButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.mClearAllButton = new Zalrotor.Scope.UI.CommonControls.BeltaraPushButton();
            this.beltaraLine1 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine2 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLine3 = new Zalrotor.Scope.UI.CommonControls.BeltaraLine();
            this.beltaraLabelModulation = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.beltaraLabelTime = new Zalrotor.Scope.UI.CommonControls.BeltaraLabel();
            this.SuspendLayout();
            // 
            // mCategoryTab
            // 
            this.mCategoryTab.BackColor = System.Drawing.Color.Transparent;
            this.mCategoryTab.Font = new System.Drawing.Font("Arial", 9F);
            this.mCategoryTab.ForeColor = System.Drawing.Color.White;
            this.mCategoryTab.Location = new System.Drawing.Point(5, 10);
            this.mCategoryTab.Name = "mCategoryTab";
            this.mCategoryTab.Size = new System.Drawing.Size(86, 10);
            this.mCategoryTab.SQEName = "BeltaraTab";
            this.mCategoryTab.TabIndex = 4;
            this.mCategoryTab.TabSize = new System.Drawing.Size(81, 35);
            this.mCategoryTab.Text = "beltaraTab1";
            this.mCategoryTab.OnTabChange += new Zalrotor.Scope.UI.CommonControls.BeltaraTab.TabChange(this.beltaraTab1_OnTabChange);
            // 
            // mMeasurementsButtonPad
            // 
            this.mMeasurementsButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ActionButton;
            this.mMeasurementsButtonPad.AttachedToTabs = true;
            this.mMeasurementsButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.mMeasurementsButtonPad.ButtonImageList = null;
            this.mMeasurementsButtonPad.Caption = "Measurements";
            this.mMeasurementsButtonPad.CurrentPage = 0;
            this.mMeasurementsButtonPad.EnabledEx = true;
            this.mMeasurementsButtonPad.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.ImageOrText;
            this.mMeasurementsButtonPad.Font = new System.Drawing.Font("Arial", 9F);
            this.mMeasurementsButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Vertical;
            this.mMeasurementsButtonPad.Location = new System.Drawing.Point(107, 3);
            this.mMeasurementsButtonPad.Name = "mMeasurementsButtonPad";
            this.mMeasurementsButtonPad.Size = new System.Drawing.Size(350, 235);
            this.mMeasurementsButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DefaultSize;
            this.mMeasurementsButtonPad.TabIndex = 5;
            this.mMeasurementsButtonPad.UICurrentEnum = ((long)(0));
            this.mMeasurementsButtonPad.UICurrentStringValue = null;
            this.mMeasurementsButtonPad.UIParamID = null;
            this.mMeasurementsButtonPad.UIParamIndex = 0;
            this.mMeasurementsButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.OnMeasurementButtonClicked);
            // 
            // mClearButton
            // 
            this.mClearButton.BackColor = System.Drawing.Color.Transparent;
            this.mClearButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.mClearButton.ButtonText = "Clear";
            this.mClearButton.Caption = "";
            this.mClearButton.CaptionID = "";
            this.mClearButton.CaptionIndex = -1;
            this.mClearButton.DrawingMargin = 4;
            this.mClearButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mClearButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.StandardButton;
            this.mClearButton.EnumStrings = null;
            this.mClearButton.Font = new System.Drawing.Font("Arial", 9F);
            this.mClearButton.ImageColor = System.Drawing.Color.White;
            this.mClearButton.ImageColorParamID = "";
            this.mClearButton.ImageColorParamIndex = -1;
            this.mClearButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.ColorScheme;
            this.mClearButton.IndexEnumString = -1;
            this.mClearButton.Location = new System.Drawing.Point(450, 82);
            this.mClearButton.Name = "mClearButton";
            this.mClearButton.Size = new System.Drawing.Size(65, 31);
            this.mClearButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DefaultSize;
            this.mClearButton.TabIndex = 7;
            this.mClearButton.Text = "mClearButton";
            this.mClearButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mClearButton.UICurrentStringValue = null;
            this.mClearButton.UIParamID = null;
            this.mClearButton.UIParamIndex = 0;
            this.mClearButton.VectorImageSource = null;
            this.mClearButton.Click += new System.EventHandler(this.mClearButton_Click);
            // 
            // mClearAllButton
            // 
            this.mClearAllButton.BackColor = System.Drawing.Color.Transparent;
            this.mClearAllButton.ButtonMode = Zalrotor.Scope.UI.CommonControls.ButtonTypes.Standard;
            this.mClearAllButton.ButtonText = "Clear All";
            this.mClearAllButton.Caption = "";
            this.mClearAllButton.CaptionID = "";
            this.mClearAllButton.CaptionIndex = -1;
            this.mClearAllButton.DrawingMargin = 4;
            this.mClearAllButton.DrawingSize = new System.Drawing.Size(8, 8);
            this.mClearAllButton.DrawingType = Zalrotor.Scope.UI.CommonControls.BeltaraPushButton.drawingTypes.StandardButton;
            this.mClearAllButton.EnumStrings = null;
            this.mClearAllButton.Font = new System.Drawing.Font("Arial", 9F);
            this.mClearAllButton.ImageColor = System.Drawing.Color.White;
            this.mClearAllButton.ImageColorParamID = "";
            this.mClearAllButton.ImageColorParamIndex = -1;
            this.mClearAllButton.ImageColorSource = Zalrotor.Scope.UI.CommonControls.ImageColorSource.ColorScheme;
            this.mClearAllButton.IndexEnumString = -1;
            this.mClearAllButton.Location = new System.Drawing.Point(450, 144);
            this.mClearAllButton.Name = "mClearAllButton";
            this.mClearAllButton.Size = new System.Drawing.Size(65, 32);
            this.mClearAllButton.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.DefaultSize;
            this.mClearAllButton.TabIndex = 8;
            this.mClearAllButton.Text = "mClearAllButton";
            this.mClearAllButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mClearAllButton.UICurrentStringValue = null;
            this.mClearAllButton.UIParamID = null;
            this.mClearAllButton.UIParamIndex = 0;
            this.mClearAllButton.VectorImageSource = null;
            this.mClearAllButton.Click += new System.EventHandler(this.mClearAllButton_Click);
            // 
            // beltaraLine1
            // 
            this.beltaraLine1.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.beltaraLine1.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Horizontal;
            this.beltaraLine1.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine1.Location = new System.Drawing.Point(528, 27);
            this.beltaraLine1.Name = "beltaraLine1";
            this.beltaraLine1.Size = new System.Drawing.Size(4, 209);
            this.beltaraLine1.SQEName = "";
            this.beltaraLine1.TabIndex = 2;
            // 
            // beltaraLine2
            // 
            this.beltaraLine2.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLine2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.beltaraLine2.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine2.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine2.Location = new System.Drawing.Point(510, 97);
            this.beltaraLine2.Name = "beltaraLine2";
            this.beltaraLine2.Size = new System.Drawing.Size(20, 4);
            this.beltaraLine2.SQEName = "";
            this.beltaraLine2.TabIndex = 3;
            // 
            // beltaraLine3
            // 
            this.beltaraLine3.BackColor = System.Drawing.Color.Transparent;
            this.beltaraLine3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.beltaraLine3.LineDirection = Zalrotor.Scope.UI.CommonControls.EnumLineDirection.Vertical;
            this.beltaraLine3.LineType = Zalrotor.Scope.UI.CommonControls.EnumLineType.Solid;
            this.beltaraLine3.Location = new System.Drawing.Point(510, 160);
            this.beltaraLine3.Name = "beltaraLine3";
            this.beltaraLine3.Size = new System.Drawing.Size(20, 4);
            this.beltaraLine3.SQEName = "";
            this.beltaraLine3.TabIndex = 4;
            // 
            // beltaraLabelModulation
            // 
            this.beltaraLabelModulation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.beltaraLabelModulation.ForeColor = System.Drawing.Color.Black;
            this.beltaraLabelModulation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabelModulation.Location = new System.Drawing.Point(110, 12);
            this.beltaraLabelModulation.Name = "beltaraLabelModulation";
            this.beltaraLabelModulation.Size = new System.Drawing.Size(170, 12);
            this.beltaraLabelModulation.TabIndex = 0;
            this.beltaraLabelModulation.Text = "Modulation Measurements";
            //
            //beltaraLabelTime
            //
            this.beltaraLabelTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.beltaraLabelTime.ForeColor = System.Drawing.Color.Black;
            this.beltaraLabelTime.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.beltaraLabelTime.Location = new System.Drawing.Point(110, 90);
            this.beltaraLabelTime.Name = "beltaraLabelTime";
            this.beltaraLabelTime.Size = new System.Drawing.Size(170, 12);
            this.beltaraLabelTime.TabIndex = 0;
            this.beltaraLabelTime.Text = "Time Measurements";
            // 
            // SelectNavigationBasePane
            // 
            this.Controls.Add(this.beltaraLine3);
            this.Controls.Add(this.beltaraLine2);
            this.Controls.Add(this.beltaraLine1);
            this.Controls.Add(this.mClearAllButton);
            this.Controls.Add(this.mClearButton);
            this.Controls.Add(this.mCategoryTab);
            this.Controls.Add(this.mMeasurementsButtonPad);
            this.Controls.Add(this.beltaraLabelModulation);
            this.Controls.Add(this.beltaraLabelTime);
            this.Name = "SelectNavigationBasePane";
            this.Size = new System.Drawing.Size(809, 248);
            this.ResumeLayout (false);
        }
        #endregion
    }
}
