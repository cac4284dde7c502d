/*
 * Keeps a pane of plot-type buttons and a two-column grid of listed plots in step with a shared
 * measurement manager, and owns one floating plot window. Button clicks and the Clear buttons send
 * requests to the manager, while HandleMeasurementManager_PlotStateChangedEvent dispatches
 * plot-state notifications by name to edit grid rows and drive the plot window. Grid rows are
 * matched by plot display name plus the measurement name, which is the text before the first '-'
 * in the second column. The plot window is created on first use, closed once it holds no plots and
 * recreated later; its disposal cancels plot updates in the manager. When the manager asks for
 * plot images, the request is marshalled to the UI thread and the saved-image map is handed back
 * through a shared field.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using IconGraphicsNameSpace;

    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Interfaces;
    using Beltara.Scope.Applications.Common.Plots;
    using Beltara.Scope.Applications.Common.UserInterface;
    using Zalrotor.Scope.Applications.AILClassLibrary;
    using Beltara.Scope.Applications.Common.UserInterface.Utils;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
    using Zalrotor.Scope.UI.CommonControls;
    using Zalrotor.Scope.UI.Constants;
    using Zalrotor.Scope.UI.Interface;
    using Zalrotor.Scope.Applications.UI.CommonControls;

    /// <summary>
    /// Navigation pane for selecting, listing and clearing plots.
    /// </summary>
    public class PlotsNavigationBasePane : NavigationBasePane, IImageManager
    {
        #region Constants
        /// <summary>
        /// A Constant Class name
        /// </summary>
        private const string CLASS_NAME = "PlotsNavigationBasePane";
        /// <summary>
        /// Constant for the maximum plot count
        /// </summary>
        private const int MAXPLOTCOUNT = 4;
        #endregion Constants

        #region Fields
        #region Private Fields
        /// <summary>
        /// Lookup table of plot types with their display names and icon names, filled by
        /// InitPlotTable; its primary key is swapped temporarily by GetPlotTypeFromDisplayName.
        /// </summary>
        private DataTable mPlotsTable = null;
        /// <summary>
        /// Represents measurement name
        /// </summary>
        private List<string> mMeasurementTabNames = new List<string>();

        /// <summary>
        /// Represents the Controller
        /// </summary>
        private IMeasurementManager mMeasurementManager = PowerMeasurementManager.Instance;

        /// <summary>
        /// Holds the instance of PlotForm.
        /// </summary>
        private BasePlotForm plotForm;

        /// <summary>
        /// Gets or sets the SelectedMeasurementGridCtrl.
        /// </summary>
        /// <value>The SelectedMeasurementGridCtrl.</value>
        private DataGridView mSelectedMeasurementGridCtrl = null;

        /// <summary>
        /// Result of the last SavePlotImages call. It is kept in a field so that a call marshalled
        /// through Invoke can store it and the outer, off-thread call can return it.
        /// </summary>
        private IDictionary<string, string> returnValue = null;
        private Button mClearAllButton;
        private BeltaraButtonPad mPlotsButtonPad;
        private Button mClearButton;
        private DataGridView mSelectedPlotsList;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn ColSource;

        #endregion Private Fields
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotsNavigationBasePane"/> class.
        /// </summary>
        public PlotsNavigationBasePane()
        {
            // Initialize method
            this.InitializeComponent();
            // Must run after InitializeComponent because it walks the controls of mPlotsButtonPad,
            // which is created there.
            this.Initialize();
            // The handler's return value, the saved-image dictionary, goes back to whoever raises
            // PlotImagesSaved.
            mMeasurementManager.PlotImagesSaved += HandleMeasurementManager_PlotImagesSaved;
        }

        /// <summary>
        /// Handles the MeasurementManagers PlotImagesSaved event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        /// <returns>Returns the saved plot image dictionary</returns>
        protected IDictionary<string, string> HandleMeasurementManager_PlotImagesSaved(object sender, PlotImageEventArgs e)
        {
            // Plot forms are UI objects, so a call from another thread is re-entered on the UI
            // thread.
            if (base.InvokeRequired)
            {
                // Clearing the previous result first means the outer call returns null rather than
                // a stale map when the marshalled call saves nothing, for example when there are
                // no plot titles.
                if (returnValue != null)
                {
                    returnValue.Clear();
                    returnValue = null;
                }

                PlotImagesEventHandler method = HandleMeasurementManager_PlotImagesSaved;
                object[] args = new object[] { sender, e };
                // Invoke blocks until the UI thread has run the else branch, which stores its
                // result in returnValue before the return below reads it.
                this.Invoke(method, args);
            }
            else
            {
                // Nothing is saved unless there is at least one title and a live plot form. On the
                // UI thread the previous returnValue is then returned unchanged.
                if (sender != null && e != null && e.PlotTitles != null && e.PlotTitles.Count > 0)
                {
                    if (this.IsPlotFormNotDisposed())
                    {
                        // Images go into a "Plots" subfolder of e.AppSpecialPath, which is created
                        // if it is missing.
                        string imagePath = Path.Combine(e.AppSpecialPath, "Plots");
                        if (!Directory.Exists(imagePath))
                        {
                            Directory.CreateDirectory(imagePath);
                        }

                        returnValue = GetPlotForm().SavePlotImages(imagePath, e.PlotTitles);
                    }
                }
            }
            return returnValue;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the SelectedMeasurementGridCtrl.
        /// </summary>
        /// <value>The SelectedMeasurementGridCtrl.</value>
        public System.Windows.Forms.DataGridView SelectedMeasurementGridCtrl
        {
            get
            {
                return mSelectedMeasurementGridCtrl;
            }

            set
            {
                mSelectedMeasurementGridCtrl = value;
            }
        }
        #endregion Properties

        #region Virtual Methods
        /// <summary>
        /// Handles the plot state changes of the measurement manager.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Plot state event arguments</param>
        public virtual void HandleMeasurementManager_PlotStateChangedEvent(object sender, PlotStateEventArgs e)
        {
            // Notifications with a null sender or null arguments are ignored, and so are names not
            // listed in the switch.
            if (null != sender && null != e)
            {
                IPlotInfo plotInfo = e.PlotInfo;

                switch (e.Name)
                {
                    case "Add Plot":
                         // E.g. Measurement - Source
                        if (plotInfo != null)
                        { 
                            // For MeasName "Power" with sources S1 and S2 this yields "Power -
                            // S1,S2,"; the next line drops the trailing comma, leaving "Power -
                            // S1,S2".
                            string rowValueMeasName = ConstructMeasInfo(plotInfo);

                            rowValueMeasName = rowValueMeasName.Substring(0, rowValueMeasName.Length - 1);

                            string colPlotTypeValue = plotInfo.DisplayName;

                            bool selectPlotIndex = false;
                            // If a row already exists for this display name and measurement, only
                            // its measurement column is rewritten and the row is selected, so no
                            // duplicate row is added.
                            int index = GetPlotIndex(plotInfo, out selectPlotIndex);
                            if (selectPlotIndex)
                            {
                                mSelectedPlotsList[1, index].Value = rowValueMeasName;
                                mSelectedPlotsList.Rows[index].Selected = true;
                            }
                            else
                            {
                                // New plot type is added
                                mSelectedPlotsList.Rows.Add(colPlotTypeValue, rowValueMeasName);
                                // Selects the new last row and makes it the current cell, so the
                                // grid moves to it.
                                mSelectedPlotsList.Rows[mSelectedPlotsList.Rows.Count - 1].Selected = true;
                                mSelectedPlotsList.CurrentCell = mSelectedPlotsList.Rows[mSelectedPlotsList.Rows.Count - 1].Cells[0];
                            }
                        }
                        break;
                    case "UpdatePlotTitle":
                        // Update plot title in the plotsgrid
                        IPlotInfo oldPlotInfo = e.OldValue as IPlotInfo;
                        // The grid row is looked up with the old info because the grid still shows
                        // the old display name.
                        UpdatePlotGidPlotDisplayNames(oldPlotInfo, plotInfo);
                        UpdatePlotTitle(oldPlotInfo, plotInfo);
                        break;

                    case "Remove Plot":
                        RemovePlotFromGrid(plotInfo);
                        break;
                    case "Remove All Plots":
                        // Removing all plots also empties the grid, whereas "Clear All Plots"
                        // below clears only the plot window and leaves the grid rows in place.
                        mSelectedPlotsList.Rows.Clear();
                        ClearAllPlots();
                        break;
                    case "Clear Plot":
                        ClearPlot(plotInfo.PlotTitle);
                        break;

                    case "Clear All Plots":
                        ClearAllPlots();
                        break;
                    case "NumberOfMaskHits":
                        UpdateMaskHitsInFormDetails(e);
                        break;

                    case "Update Plots":
                    case "UpdateMeasPlot":
                    case "Show Plot":
                        // Three notification names share one path; UpdateAndShowPlotForm also
                        // checks for "Show Plot" to bring the window forward.
                        UpdateAndShowPlotForm(e);
                        break;
                    default:
                        break;
                }
            }
        }

        private void UpdatePlotTitle(IPlotInfo oldPlotInfo, IPlotInfo newPlotInfo)
        {
            // The title is forwarded only when a plot window exists and it holds a plot with the
            // old title.
            if (oldPlotInfo != null && plotForm != null && plotForm.ContainsPlot(oldPlotInfo.PlotTitle))
            {
                plotForm.UpdatePlotTitle(oldPlotInfo, newPlotInfo);
            }
        }

        /// <summary>
        /// Update plotDisplayName in the PlotGrid
        /// </summary>
        /// <param name="oldPlotInfo">Previous plot information</param>
        /// <param name="newPlotInfo">New plot information</param>
        private void UpdatePlotGidPlotDisplayNames(IPlotInfo oldPlotInfo, IPlotInfo newPlotInfo)
        {
            if (null != oldPlotInfo && null != newPlotInfo)
            {
                string rowValueMeasName = ConstructMeasInfo(newPlotInfo);
                // Same "Meas - sources" text as for a new row, with the trailing comma removed.
                rowValueMeasName = rowValueMeasName.Substring(0, rowValueMeasName.Length - 1);
                
                bool selectPlotIndex = false;
                int index = GetPlotIndex(oldPlotInfo, out selectPlotIndex);
                if (selectPlotIndex)
                {
                    // Both columns are rewritten, because a title update can change the display
                    // name as well as the sources.
                    mSelectedPlotsList[0, index].Value = newPlotInfo.DisplayName;
                    mSelectedPlotsList[1, index].Value = rowValueMeasName;
                    mSelectedPlotsList.Rows[index].Selected = true;
                }
            }
        }

        #endregion Virtual Methods

        #region Private Methods
        /// <summary>
        /// UpdateAndShowPlotForm
        /// </summary>
        /// <param name="e">plot state event args</param>
        private void UpdateAndShowPlotForm(PlotStateEventArgs e)
        {
            // Only a plot that has a data source is shown; otherwise the notification does
            // nothing.
            Zalrotor.Components.Common.Plot.IPlot plot = e.Plot;

            if (plot != null && plot.DataSource != null)
            {
                // GetPlotForm creates a new window if none exists or the last one was disposed.
                BasePlotForm plotForm = this.GetPlotForm();

                plotForm.UpdatePlots(plot, e.PlotInfo);
                // A hidden window is shown and raised on every update, not only for "Show Plot".
                if (plotForm.Visible == false)
                {
                    plotForm.Show();
                    plotForm.BringToFront();
                }

                // "Show Plot" additionally restores a minimized window, so the user sees it even
                // when it already exists.
                if (e.Name.Equals("Show Plot"))
                {
                    // For plot form is not in focus, Bring form to top.
                    if (plotForm.WindowState == FormWindowState.Minimized)
                    {
                        plotForm.WindowState = FormWindowState.Normal;
                    }

                    plotForm.BringToFront();
                }
            }
        }

        /// <summary>
        /// UpdateMaskHitsInFormDetails
        /// </summary>
        /// <param name="e">plot state event args</param>
        private void UpdateMaskHitsInFormDetails(PlotStateEventArgs e)
        {
            IPlotInfo info = e.PlotInfo;
            // The mask hit count is forwarded to the manager; the grid and plot window are not
            // touched here.
            mMeasurementManager.UpdateMaskHits(info);
        }

        /// <summary>
        /// RemovePlotFromGrid
        /// </summary>
        /// <param name="plotInfo">Plot information of the plot to remove</param>
        private void RemovePlotFromGrid(IPlotInfo plotInfo)
        {
            try
            {
                if (plotInfo != null)
                {
                    // A plot with a blank measurement name is ignored entirely.
                    if (!string.IsNullOrWhiteSpace(plotInfo.MeasName))
                    {
                        bool isPlotFound;
                        int rowIndex = GetPlotIndex(plotInfo, out isPlotFound);
                        // Callers must check the found flag, because a miss returns an index one
                        // past the last row.
                        if (isPlotFound)
                        { 
                            // if plot is found then remove the row from plotsgrid then clear the plot
                            mSelectedPlotsList.Rows.RemoveAt(rowIndex);
                        }                        

                        // The plot is cleared from the window even when no grid row matched.
                        ClearPlot(plotInfo.PlotTitle);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while removing is written to the trace and not rethrown, so the
                // notification handler carries on.
                Trace.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Gets the index of the plot.
        /// </summary>
        /// <param name="plotInfo">Plot information to search for.</param>
        /// <param name="isPlotFound">if set to <c>true</c> [is plot found].</param>
        /// <returns>selected index of the plot in the plot grid</returns>
        private int GetPlotIndex(IPlotInfo plotInfo, out bool isPlotFound)
        {
            int rowIndex = -1;
            isPlotFound = false;
            // Rows are scanned in order and the first match wins. With 3 rows and no match the
            // loop ends with rowIndex 3, which is returned together with isPlotFound false.
            for (rowIndex = 0; rowIndex < mSelectedPlotsList.RowCount; rowIndex++)
            {
                String colPlotTypeValue = mSelectedPlotsList[0, rowIndex].Value as String;
                String rowValue = mSelectedPlotsList[1, rowIndex].Value as String;
                // Only the text before the first '-' is compared, so "Power - S1,S2" is compared
                // as "Power".
                string[] measInfo = rowValue.Split('-');
                rowValue = measInfo[0];
                rowValue = rowValue.Trim(' ');

                if (plotInfo.DisplayName == colPlotTypeValue && plotInfo.MeasName == rowValue)
                {
                    isPlotFound = true;
                    break;
                }
            } 

            return rowIndex;
        }

        /// <summary>
        /// Method used to get plotform.
        /// </summary>
        /// <returns>Instance of PlotForm</returns>
        private BasePlotForm GetPlotForm()
        {
            // A new window is built when none exists or the previous one was disposed, for example
            // after ClosePlotForm closed it.
            if (!IsPlotFormNotDisposed())
            {
                plotForm = new BasePlotForm(DPOPowerApplication.Instance, PowerMeasurementManager.Instance);
                plotForm.Owner = AILClass.Instance.getParentForm();
                // The window always opens at (0, 25) with size 1025 x 425, in normal state.
                plotForm.Location = new System.Drawing.Point(0, 25);
                plotForm.Size = new Size(1025, 425);
                plotForm.WindowState = FormWindowState.Normal;
                // Each new window gets its own Disposed handler, so closing any of them cancels
                // plot updates in the manager.
                plotForm.Disposed += HandlePlotForm_Disposed;
            }

            return plotForm;
        }

        /// <summary>
        /// PlotForm_Disposed
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        private void HandlePlotForm_Disposed(object sender, EventArgs e)
        {
            // Runs whenever the window is disposed, including after ClosePlotForm closes an empty
            // window.
            PowerMeasurementManager.Instance.CancelPlotUpdation();
        }

        /// <summary>
        /// Method used to close the plot.
        /// </summary>
        /// <param name="plotTitle">plotname to be closed</param>
        /// <returns>is closing plot sucessful</returns>
        private bool ClearPlot(string plotTitle)
        {
            bool isPlotClosed = false;
            // Without a live window there is nothing to clear and false is returned.
            if (IsPlotFormNotDisposed())
            {
                isPlotClosed = this.plotForm.ClearPlot(plotTitle, true);
                // The window is closed at once if this was its last plot.
                ClosePlotForm();
            }

            return isPlotClosed;
        }

        /// <summary>
        /// Method used to close the plot form when it has no plots.
        /// </summary>
        private void ClosePlotForm()
        {
            if (this.IsPlotFormNotDisposed() && !plotForm.HasPlots())
            {
                // Closing a modeless WinForms form disposes it, so the next GetPlotForm call
                // builds a fresh one and HandlePlotForm_Disposed runs.
                this.plotForm.Close();
            }
        }

        /// <summary>
        /// Method used to check whether the plot form exists and is not disposed.
        /// </summary>
        /// <returns>Is plot form created or not</returns>
        private bool IsPlotFormNotDisposed()
        {
            // Both checks are needed: a field that is set can still refer to a form that has been
            // closed and disposed.
            return (null != plotForm && plotForm.IsDisposed != true);
        }

        /// <summary>
        /// Method used to close all the plots.
        /// </summary>
        /// <returns>Sucessfully cleared all plots or not</returns>
        private bool ClearAllPlots()
        {
            bool isCleared = false;
            if (IsPlotFormNotDisposed())
            {
                // Like ClearPlot, an emptied window is closed afterwards.
                isCleared = this.plotForm.ClearAllPlots(true);
                ClosePlotForm();
            }

            return isCleared;
        }

        /// <summary>
        /// is plot created
        /// </summary>
        /// <param name="plotInfo">Plot information to check</param>
        /// <returns>True if the plot form contains the plot</returns>
        public bool IsPlotCreated(IPlotInfo plotInfo)
        {
            // Goes through GetPlotForm, so this query creates a new, unshown plot window when none
            // is live.
            return this.GetPlotForm().ContainsPlot(plotInfo.PlotTitle);
        }

        /// <summary>
        /// ConstructMeasInfo
        /// </summary>
        /// <param name="plotInfo">Plot information</param>
        /// <returns>Measurement name followed by the comma separated sources</returns>
        private static string ConstructMeasInfo(IPlotInfo plotInfo)
        {
            // Format is the measurement name, " - ", then each source followed by a comma. With no
            // sources this gives "Power - ", and the callers' trimming of one character leaves
            // "Power -".
            string rowValue = plotInfo.MeasName + " - ";
            foreach (SourceName source in plotInfo.SourceNames)
            {
                rowValue += source.ToString() + ",";
            }

            return rowValue;
        }

        /// <summary>
        /// Method to update the Plots panel depending on the supported Plot Type.
        /// </summary>
        public void UpdatePlotsPanel()
        {
            ReadOnlyCollection<PlotTypeClass> supportedPlotTypes = null;

            // The finally block rebuilds the button pad even if reading the measurement throws;
            // with no measurement the pad is emptied.
            try
            {
                IMeasurement currentMeasurement = mMeasurementManager.GetMeasurement();

                if (null != currentMeasurement)
                {
                    supportedPlotTypes = currentMeasurement.SuportedPlotTypes;
                }
            }
            finally
            {
                this.AddPlotButtons(supportedPlotTypes);
            }

            // Reached only when no exception escaped the try block above.
            mMeasurementManager.SetActiveHelp(null, "VIEWING_PLOTS.htm");
        }

        /// <summary>
        /// To be called from Initialize Component
        /// </summary>
        private void Initialize()
        {
            // User painting, painting only in WM_PAINT and double buffering together reduce
            // flicker when the pane redraws.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            InitPlotTable();

            System.Drawing.Point ptPlotsButtonPad;
            BeltaraPushButton ch_Button;
            foreach (System.Windows.Forms.Control ctrl in mPlotsButtonPad.Controls)
            {
                ptPlotsButtonPad = mPlotsButtonPad.Location;
                ch_Button = ctrl as BeltaraPushButton;
                if (ch_Button != null)
                {
                    if (ch_Button.ButtonText.Equals("More"))
                    {
                        // The "More" button is moved 10000 pixels below the pad as well as hidden,
                        // so the pad's own layout does not bring it back into view.
                        ch_Button.Location = new System.Drawing.Point(ptPlotsButtonPad.X, ptPlotsButtonPad.Y + 10000);
                        ch_Button.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the plot table
        /// </summary>
        private void InitPlotTable()
        {
            mPlotsTable = new DataTable();

            // Column order matters: GetPlotTypeFromDisplayName uses index 1 for the display name
            // and the key below uses index 0 for the plot type.
            mPlotsTable.Columns.Add(new DataColumn("PlotType", typeof(PlotType)));
            mPlotsTable.Columns.Add(new DataColumn("DisplayName", typeof(string)));
            mPlotsTable.Columns.Add(new DataColumn("IconName", typeof(string)));

            DataColumn[] keys = new DataColumn[1];
            keys[0] = mPlotsTable.Columns[0];
            mPlotsTable.PrimaryKey = keys;

            // Seven plot types are registered and only Time Trend has an icon name. The display
            // names are distinct, which the temporary key on that column needs.
            mPlotsTable.Rows.Add(PlotType.TimeTrend, "Time Trend", "AppPlotTrend");
            mPlotsTable.Rows.Add(PlotType.FrequencyDomain, "Freq Domain", string.Empty);            
            mPlotsTable.Rows.Add(PlotType.XY, "X-Y", string.Empty);
            mPlotsTable.Rows.Add(PlotType.XYRealTime, "X-Y Real Time", string.Empty);
            mPlotsTable.Rows.Add(PlotType.XYWithCursorLinking, "X-Y Cursor Link", string.Empty);
            mPlotsTable.Rows.Add(PlotType.BarGraph, "Bar Graph", string.Empty);
            mPlotsTable.Rows.Add(PlotType.Histogram, "Histogram", string.Empty);
        }

        /// <summary>
        /// Add the plot buttons into plot pad
        /// </summary>
        /// <param name="listOfSupportedPlots">Supported plot types</param>
        private void AddPlotButtons(ReadOnlyCollection<PlotTypeClass> listOfSupportedPlots)
        {
            List<ButtonTextItem> listOfPlots = new List<ButtonTextItem>();

            try
            {
                if (null != listOfSupportedPlots)
                {
                    string imageFile;
                    string text;
                    foreach (PlotTypeClass plotType in listOfSupportedPlots)
                    {
                        imageFile = string.Empty;
                        // Each supported plot type becomes a text button whose caption is its
                        // display name; the click handler later reads that caption back as the
                        // plot name.
                        text = plotType.DisplayName;

                        ButtonTextItem item = new ButtonTextItem(text, new Point(0, 0), true, imageFile);
                        IAIGraphicObject vectorObject = null;
                        if (vectorObject != null)
                        {
                            item.CustomVectorImage = vectorObject;
                            item.UseCustomVectorImage = true;
                        }
                        else
                        {
                            item.VectorImageSource = imageFile;
                        }
                        listOfPlots.Add(item);
                    }
                }
            }
            finally
            {
                // Done in finally, so the pad is cleared and refilled with whatever items were
                // built, even if building them failed part way.
                mPlotsButtonPad.ClearControlList();
                mPlotsButtonPad.ButtonTextArray.AddRange(listOfPlots.ToArray());
            }
        }

        /// <summary>
        /// Retrieves the PlotType from the plot display name
        /// </summary>
        /// <param name="displayName">Plot Display Name</param>
        /// <returns>PlotType</returns>
        private PlotType GetPlotTypeFromDisplayName(string displayName)
        {
            // Returned unchanged when the name is blank or matches no row.
            PlotType plotType = default(PlotType);

            if (!string.IsNullOrWhiteSpace(displayName))
            {
                // Step-1: Backup the previous primary key columns
                DataColumn[] cols = mPlotsTable.PrimaryKey;

                // Step-2: Set the display name column as primary key
                DataColumn[] tempCols = new DataColumn[1];
                tempCols[0] = mPlotsTable.Columns[1];
                // Find only searches the primary key, so the key is moved to the display name
                // column for this lookup and put back afterwards. Setting a key on a column with
                // duplicate values throws, which the distinct seeded names avoid.
                mPlotsTable.PrimaryKey = tempCols;

                // Step-3: Find the measurement type from the table
                DataRow mrow = mPlotsTable.Rows.Find(displayName);
                if (mrow != null)
                {
                    // For example "X-Y" finds the row seeded with PlotType.XY.
                    plotType = (PlotType)mrow["PlotType"];
                }

                // Step-4: Restore the primary key
                mPlotsTable.PrimaryKey = cols;
            }

            return plotType;
        }
        #endregion Private Methods

        /// <summary>
        /// A plot-type button click turns into an AddPlot request for the active measurement, after
        /// two checks made in a fixed order.
        /// </summary>
        private void HandlePlotsButtonPad_ButtonClickedEvent(object p_objParent, EventArgs e)
        {
            IMeasurement activeMeasurement = PowerMeasurementManager.Instance.GetMeasurement();
            if (activeMeasurement == null)
            {
                return;
            }

            string measurementName = activeMeasurement.MeasurementDisplayName;
            string plotName = ((BeltaraPushButton)p_objParent).ButtonText;
            if (activeMeasurement.SelectedPlotInfoList.Exists(plotInfo => plotInfo.DisplayName == plotName))
            {
                // The duplicate check comes first: clicking a type already plotted for this
                // measurement reports this error even when the plot count is also at the limit.
                PowerMeasurementManager.Instance.NotifyError(504);
            }
            else if (PowerMeasurementManager.Instance.PlotCount >= MAXPLOTCOUNT)
            {
                // The limit counts every plot held by the manager, not only those of the active
                // measurement. With MAXPLOTCOUNT 4 and four plots, a fifth request is refused.
                PowerMeasurementManager.Instance.NotifyError(503);
            }
            else
            {
                // The button caption doubles as the plot's display name and is mapped to a
                // PlotType by UIUtilityClass.
                PowerMeasurementManager.Instance.AddPlot(measurementName, UIUtilityClass.GetPlotType(plotName), plotName);
            }
        }

        private void mClearAllButton_Click(object sender, EventArgs e)
        {
            // Only asks the manager; this handler does not change the grid or the plot window
            // itself.
            PowerMeasurementManager.Instance.RemoveAllPlots();
        }

        private void mClearButton_Click(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                EventHandler<PlotStateEventArgs> method = mClearButton_Click;
                object[] args = new object[] { sender, e };
                // BeginInvoke queues the call on the UI thread and returns without waiting for it.
                this.BeginInvoke(method, args);
            }
            else
            {
                // The grid allows only one selected row, so this loop runs at most once.
                if (mSelectedPlotsList.SelectedRows.Count > 0)
                {
                    for (int index = 0; index < mSelectedPlotsList.SelectedRows.Count; index++)
                    {
                        string plotTypeDislpayName = mSelectedPlotsList[0, mSelectedPlotsList.SelectedRows[index].Index].Value as string;

                        string rowValue = mSelectedPlotsList[1, mSelectedPlotsList.SelectedRows[index].Index].Value as string;
                        string[] measInfo = rowValue.Split('-');
                        // Recovers the measurement name from "Meas - sources" in the same way as
                        // GetPlotIndex.
                        rowValue = measInfo[0];
                        rowValue = rowValue.Trim(' ');

                        // The plot type is passed as default(PlotType); the measurement name and
                        // display name are what this pane supplies for the removal.
                        PowerMeasurementManager.Instance.RemovePlot(rowValue, default(PlotType), plotTypeDislpayName);
                    }
                }
            }
        }

        #region IImageManager Members

        /// <summary>
        /// Draws the TOC screen image
        /// </summary>
        /// <param name="p_objGrx">Screen's graphics object</param>
        /// <param name="p_eDrawMode">Draw Mode - Color/Monochrome</param>
        /// <returns>
        /// True if succeeds, otherwise False
        /// </returns>
        bool IImageManager.DrawScreenImage(System.Drawing.Graphics p_objGrx, ColorSchemes p_eDrawMode)
        {
            // A hidden pane reports success without drawing anything.
            if (!this.Visible)
            {
                return true;
            }

            foreach (System.Windows.Forms.Control ctrl in this.Controls)
            {
                // Each child control is drawn by its own new PanelImageManager.
                PanelImageManager imageManager = new PanelImageManager();
                imageManager.DrawTheScreenImage(p_objGrx, ctrl, p_eDrawMode);
            }

            // The grids are also rendered to bitmaps and drawn over their own client areas in
            // screen coordinates, so the target graphics must use screen coordinates.
            if (this.mSelectedPlotsList != null && this.mSelectedPlotsList.Visible)
            {
                // Creating Image of this control
                Bitmap bitMap = new Bitmap(this.mSelectedPlotsList.Width, this.mSelectedPlotsList.Height);
                Rectangle rectangle = new Rectangle(0, 0, this.mSelectedPlotsList.Width, this.mSelectedPlotsList.Height);

                this.mSelectedPlotsList.DrawToBitmap(bitMap, rectangle);

                Rectangle destRectangle = this.mSelectedPlotsList.RectangleToScreen(this.mSelectedPlotsList.ClientRectangle);
                p_objGrx.DrawImage(bitMap, destRectangle);
            }
            if (this.mSelectedMeasurementGridCtrl != null && this.mSelectedMeasurementGridCtrl.Visible)
            {
                // Creating Image of this control
                Bitmap bitMap = new Bitmap(this.mSelectedMeasurementGridCtrl.Width, this.mSelectedMeasurementGridCtrl.Height);
                Rectangle rectangle = new Rectangle(0, 0, this.mSelectedMeasurementGridCtrl.Width, this.mSelectedMeasurementGridCtrl.Height);

                this.mSelectedMeasurementGridCtrl.DrawToBitmap(bitMap, rectangle);

                Rectangle destRectangle = this.mSelectedMeasurementGridCtrl.RectangleToScreen(this.mSelectedMeasurementGridCtrl.ClientRectangle);
                p_objGrx.DrawImage(bitMap, destRectangle);
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Check whether the plot is present or not.
        /// </summary>
        /// <returns>Plot presence</returns>
        public bool HasPlots()
        {
            // The manager has already dropped a removed plot from its count, so any plot left counts.
            return (PowerMeasurementManager.Instance.PlotCount > 0);
        }

        /// <summary>
        /// Method used to dispose.
        /// </summary>
        /// <param name="disposing">Is Disposed or not</param>
        protected override void Dispose(bool disposing)
        {
            // The unsubscription is only done when disposing managed resources, not on a finalizer
            // path.
            if (disposing)
            {
                // Remove event on dispose
                mMeasurementManager.PlotStateChanged -= HandleMeasurementManager_PlotStateChangedEvent;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Method used to set the help context ID.
        /// </summary>
        public void SetHelpContext()
        {
            string measName = string.Empty;
            IMeasurement measurement = null;
            // Help is set only when there is at least one active measurement, it can be found by
            // its display name, it supports a plot type and it has a measurement name.
            if ((mMeasurementManager != null) && (mMeasurementManager.ActiveMeasurements.Count > 0))
            {
                measName = mMeasurementManager.SelectedMeasurementDisplayName;
                measurement = mMeasurementManager.GetMeasurement(measName);
                ContextSensitiveHelpController helpController = new ContextSensitiveHelpController();
                if (measurement != null && measurement.SuportedPlotTypes.Count > 0)
                {
                    // The first supported plot type stands for the whole measurement when the help
                    // context ID is chosen.
                    PlotType plotType = measurement.SuportedPlotTypes[0].PlotType;
                    if (measurement.MeasurementName != null)
                    {
                        mMeasurementManager.SetActiveHelp(null, helpController.FindContextIDPlot(measurement.MeasurementName, plotType));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Clear and Clear All buttons, the plot-type pad and the read-only,
        /// single-row-select grid. The grid's first column is the plot type and its second the
        /// measurement, which the indexes 0 and 1 used elsewhere depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mClearAllButton = new System.Windows.Forms.Button();
            this.mPlotsButtonPad = new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad();
            this.mClearButton = new System.Windows.Forms.Button();
            this.mSelectedPlotsList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedPlotsList)).BeginInit();
            this.SuspendLayout();
            // 
            // mClearAllButton
            // 
            this.mClearAllButton.BackColor = System.Drawing.Color.SkyBlue;
            this.mClearAllButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mClearAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClearAllButton.ForeColor = System.Drawing.Color.Black;
            this.mClearAllButton.Location = new System.Drawing.Point(673, 196);
            this.mClearAllButton.Name = "mClearAllButton";
            this.mClearAllButton.Size = new System.Drawing.Size(70, 23);
            this.mClearAllButton.TabIndex = 1;
            this.mClearAllButton.Text = "Clear All";
            this.mClearAllButton.UseVisualStyleBackColor = false;
            this.mClearAllButton.Click += new System.EventHandler(this.mClearAllButton_Click);
            // 
            // mPlotsButtonPad
            // 
            this.mPlotsButtonPad.ActionType = Zalrotor.Scope.UI.CommonControls.ActionType.ImmediateActionListDrive;
            this.mPlotsButtonPad.AttachedToTabs = true;
            this.mPlotsButtonPad.BackColor = System.Drawing.Color.Transparent;
            this.mPlotsButtonPad.ButtonImageList = null;
            this.mPlotsButtonPad.Caption = "Plots";
            this.mPlotsButtonPad.CurrentPage = 0;
            this.mPlotsButtonPad.EnabledEx = true;
            this.mPlotsButtonPad.FaceContents = Zalrotor.Scope.UI.CommonControls.FaceContentOption.TextOnly;
            this.mPlotsButtonPad.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mPlotsButtonPad.LayoutOrder = Zalrotor.Scope.UI.CommonControls.LayoutOrder.Column;
            this.mPlotsButtonPad.Location = new System.Drawing.Point(247, 19);
            this.mPlotsButtonPad.Name = "mPlotsButtonPad";
            this.mPlotsButtonPad.Size = new System.Drawing.Size(233, 200);
            this.mPlotsButtonPad.SizeMode = Zalrotor.Scope.UI.CommonControls.ControlSizeOption.AutoNoScroll;
            this.mPlotsButtonPad.TabIndex = 6;
            this.mPlotsButtonPad.UICurrentEnum = ((long)(0));
            this.mPlotsButtonPad.UICurrentStringValue = null;
            this.mPlotsButtonPad.UIParamID = null;
            this.mPlotsButtonPad.UIParamIndex = 0;
            this.mPlotsButtonPad.ButtonClicked += new Zalrotor.Scope.UI.CommonControls.BeltaraButtonPad.OnButtonClick(this.HandlePlotsButtonPad_ButtonClickedEvent);
            // 
            // mClearButton
            // 
            this.mClearButton.BackColor = System.Drawing.Color.SkyBlue;
            this.mClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.mClearButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mClearButton.ForeColor = System.Drawing.Color.Black;
            this.mClearButton.Location = new System.Drawing.Point(583, 196);
            this.mClearButton.Name = "mClearButton";
            this.mClearButton.Size = new System.Drawing.Size(70, 23);
            this.mClearButton.TabIndex = 8;
            this.mClearButton.Text = "Clear";
            this.mClearButton.UseVisualStyleBackColor = false;
            this.mClearButton.Click += new System.EventHandler(this.mClearButton_Click);
            // 
            // mSelectedPlotsList
            // 
            this.mSelectedPlotsList.AllowUserToAddRows = false;
            this.mSelectedPlotsList.AllowUserToResizeRows = false;
            this.mSelectedPlotsList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mSelectedPlotsList.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mSelectedPlotsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mSelectedPlotsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mSelectedPlotsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.ColSource});
            this.mSelectedPlotsList.EnableHeadersVisualStyles = false;
            this.mSelectedPlotsList.GridColor = System.Drawing.Color.Black;
            this.mSelectedPlotsList.Location = new System.Drawing.Point(558, 19);
            this.mSelectedPlotsList.MultiSelect = false;
            this.mSelectedPlotsList.Name = "mSelectedPlotsList";
            this.mSelectedPlotsList.ReadOnly = true;
            this.mSelectedPlotsList.RowHeadersVisible = false;
            this.mSelectedPlotsList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mSelectedPlotsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mSelectedPlotsList.Size = new System.Drawing.Size(210, 169);
            this.mSelectedPlotsList.TabIndex = 10;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Plot Type";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // ColSource
            // 
            this.ColSource.HeaderText = "Measurement";
            this.ColSource.Name = "ColSource";
            this.ColSource.ReadOnly = true;
            this.ColSource.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            // 
            // PlotsNavigationBasePane
            // 
            this.Controls.Add(this.mSelectedPlotsList);
            this.Controls.Add(this.mClearButton);
            this.Controls.Add(this.mPlotsButtonPad);
            this.Controls.Add(this.mClearAllButton);
            this.Name = PlotsNavigationBasePane.CLASS_NAME;
            this.Size = new System.Drawing.Size(821, 258);
            ((System.ComponentModel.ISupportInitialize)(this.mSelectedPlotsList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
