/*
 * Shows switching-loss results in a fixed grid of seven columns and seven rows whose title and
 * total rows use horizontally merged cells. The constructor builds the grid layout once and then
 * fills the data rows from the PowerLossTable, EnergyTable, AverageLossTable and
 * AverageEnergyTable configuration values. HandlePropertyChanged moves to the UI thread and then
 * repeats that fill and refreshes the measurement name. When IsLog is set, a link shows the
 * per-cycle log path, and clicking it tries Excel first and then Notepad to open that file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.UserInterface;
using Beltara.Scope.Applications.DPOPower.PowerData;

namespace Beltara.Scope.Applications.DPOPower
{
    public partial class SwitchingLossResultsUserControl : BaseResultsUserControl
    {
        private const string CLASS_NAME = "SwitchingLossResultsUserControl";
        /// <summary>
        /// Assigned only after InitializeComponent and Initialize have run, so neither of them may
        /// read it.
        /// </summary>
        protected IMeasurementResult mResult;
        IScopeUtils scopeUtils = new ScopeUtilities();

        public SwitchingLossResultsUserControl(IMeasurementResult result)
            : base(result)
        {
            // Order matters: InitializeComponent creates the grid, Initialize adds its columns,
            // rows and merged cells, and only then can SetSwitchingLossTable write into fixed row
            // and cell indexes.
            InitializeComponent();
            Initialize();
            mResult = result;
            this.SetSwitchingLossTable();
        }

        // Initializes the user control
        private void Initialize()
        {
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;
            this.SetMeasmntName();
            this.InitializeSwitchingLossTable();
        }

        //set the measurement name
        private void SetMeasmntName()
        {
            // When the value is null the designer placeholder text is kept.
            object measName = GetConfiguration("MeasurementName");
            if (measName != null)
            {
                this.MeasurementName.Text = measName.ToString();
            }
        }

        /// <summary>
        /// Copies values from the four configuration tables into rows 2 to 5 of the grid built by
        /// InitializeSwitchingLossTable, then shows or hides the log link.
        /// </summary>
        private void SetSwitchingLossTable()
        {
            object switchingLossTableData = GetConfiguration("PowerLossTable");
            System.Data.DataTable switchingLossTableSrc = switchingLossTableData as System.Data.DataTable;


            object energyTableData = GetConfiguration("EnergyTable");
            System.Data.DataTable energyTableSrc = energyTableData as System.Data.DataTable;

            object avgLossTableData = GetConfiguration("AverageLossTable");
            System.Data.DataTable avgLossTableSrc = avgLossTableData as System.Data.DataTable;

            object avgEnergyTableData = GetConfiguration("AverageEnergyTable");
            System.Data.DataTable avgEnergyTableSrc = avgEnergyTableData as System.Data.DataTable;

            // The loss table needs at least three rows. Source rows 0, 1 and 2 go to grid rows 2,
            // 3 and 4 (TOn, TOff, Conduction). Source columns 1 to 3 go to grid columns 1 to 3 for
            // loss and to 4 to 6 for energy. For example, switchingLossTableSrc.Rows[1][2] becomes
            // the TOff loss Max cell at row 3, column 2.
            if (this.mSwitchingLossResultsTable.Rows.Count > 0 && switchingLossTableSrc != null && switchingLossTableSrc.Rows.Count > 2)
            {
                mSwitchingLossResultsTable.Rows[2].Cells[1].Value = switchingLossTableSrc.Rows[0][1];
                mSwitchingLossResultsTable.Rows[2].Cells[2].Value = switchingLossTableSrc.Rows[0][2];
                mSwitchingLossResultsTable.Rows[2].Cells[3].Value = switchingLossTableSrc.Rows[0][3];

                mSwitchingLossResultsTable.Rows[2].Cells[4].Value = energyTableSrc.Rows[0][1];
                mSwitchingLossResultsTable.Rows[2].Cells[5].Value = energyTableSrc.Rows[0][2];
                mSwitchingLossResultsTable.Rows[2].Cells[6].Value = energyTableSrc.Rows[0][3];

                mSwitchingLossResultsTable.Rows[3].Cells[1].Value = switchingLossTableSrc.Rows[1][1];
                mSwitchingLossResultsTable.Rows[3].Cells[2].Value = switchingLossTableSrc.Rows[1][2];
                mSwitchingLossResultsTable.Rows[3].Cells[3].Value = switchingLossTableSrc.Rows[1][3];

                mSwitchingLossResultsTable.Rows[3].Cells[4].Value = energyTableSrc.Rows[1][1];
                mSwitchingLossResultsTable.Rows[3].Cells[5].Value = energyTableSrc.Rows[1][2];
                mSwitchingLossResultsTable.Rows[3].Cells[6].Value = energyTableSrc.Rows[1][3];

                mSwitchingLossResultsTable.Rows[4].Cells[1].Value = switchingLossTableSrc.Rows[2][1];
                mSwitchingLossResultsTable.Rows[4].Cells[2].Value = switchingLossTableSrc.Rows[2][2];
                mSwitchingLossResultsTable.Rows[4].Cells[3].Value = switchingLossTableSrc.Rows[2][3];

                mSwitchingLossResultsTable.Rows[4].Cells[4].Value = energyTableSrc.Rows[2][1];
                mSwitchingLossResultsTable.Rows[4].Cells[5].Value = energyTableSrc.Rows[2][2];
                mSwitchingLossResultsTable.Rows[4].Cells[6].Value = energyTableSrc.Rows[2][3];


                // Row 5 is made of merged spans over columns 1 to 3 and 4 to 6, so only cells 1
                // and 4 are written. Each takes row 0, column 1 of its average table behind a
                // label and replaces the placeholder caption set during initialization.
                mSwitchingLossResultsTable.Rows[5].Cells[1].Value = "Total Avg Loss:" + avgLossTableSrc.Rows[0][1];
                mSwitchingLossResultsTable.Rows[5].Cells[4].Value = "Total Avg Energy:" + avgEnergyTableSrc.Rows[0][1];
                // Forces a repaint so the grid redraws with the new values.
                mSwitchingLossResultsTable.Invalidate();
            }

            // The value is cast directly to bool, so the configuration must hold a boolean under
            // IsLog. When it is true, the text of LogPath becomes the link text, which the click
            // handler uses as the file to open.
            if ((bool)GetConfiguration("IsLog"))
            {
                logLabel.Visible = true;
                logFileLink.Visible = true;
                logLabel.Text = "Per cycle log location: ";
                logFileLink.Text = GetConfiguration("LogPath").ToString();
            }
            else
            {
                logLabel.Visible = false;
                logFileLink.Visible = false;
            }
        }

        /// <summary>
        /// Opens the path shown in the link. The path is wrapped in quotes so that a path with
        /// spaces reaches the program as one argument. Excel is tried first, and if starting it
        /// throws an exception whose message does not mention "excel", Notepad is started with the
        /// same argument.
        /// </summary>
        private void logFileLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            try
            {
                System.Diagnostics.Process logFile = new System.Diagnostics.Process();
                string logURL = "\"" + logFileLink.Text + "\"";
                try
                {
                    logFile.StartInfo = new System.Diagnostics.ProcessStartInfo("excel.exe", logURL);
                    logFile.Start();
                }
                catch (Exception ex)
                {
                    // A failure whose message contains "excel" becomes an application error with
                    // code 1832 instead of falling back to Notepad.
                    if (ex.Message.Contains("excel"))
                    {
                        throw new BeltaraAppException(1832, "Could not open " + logFileLink.Text);

                    }
                    else
                    {
                        logFile.StartInfo = new System.Diagnostics.ProcessStartInfo("notepad.exe", logURL);
                        logFile.Start();

                    }

                }
            }
            catch (Exception ex)
            {
                // Only exceptions whose message contains "process" are rethrown as error 1832.
                // Every other exception caught here, including one thrown by the inner catch, ends
                // the handler without being rethrown.
                if (ex.Message.Contains("process"))
                {
                    throw new BeltaraAppException(1832, "Could not open " + logFileLink.Text);
                }

            }
        }


        /// <summary>
        /// Called when a property of the result changes. If the call arrives off the UI thread, it
        /// reposts itself with BeginInvoke and returns, so the grid and label are only changed on
        /// the thread that owns the control.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate
                {
                    HandlePropertyChanged(sender, e);
                };
                this.BeginInvoke(del);
                return;
            }
            this.SetSwitchingLossTable();
            //Set measurement name in measurement results
            this.SetMeasmntName();
        }


        // Initializes table
        private void InitializeSwitchingLossTable()
        {
            // Clears any data binding, because rows can only be added by hand to an unbound
            // DataGridView.
            mSwitchingLossResultsTable.DataSource = null;

            System.Windows.Forms.DataGridViewCellStyle boldCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            boldCellStyle.Font = new System.Drawing.Font(mSwitchingLossResultsTable.Font, System.Drawing.FontStyle.Bold);
            boldCellStyle.BackColor = System.Drawing.Color.AliceBlue;

            this.mSwitchingLossResultsTable.Rows.Clear();

            // Builds seven columns: Type, then Min, Max and Average twice, at indexes 1 to 3 for
            // loss and 4 to 6 for energy. The headers are empty because grid rows 0 and 1 carry
            // the titles.
            this.mSwitchingLossResultsTable.Columns.Add("Type", "");
            DataGridViewColumn currColumn = this.mSwitchingLossResultsTable.Columns["Type"];
            // Sorting is turned off on every column so the user cannot reorder the rows that
            // SetSwitchingLossTable fills by index.
            currColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            for (int i = 0; i < 2; i++)
            {
                mSwitchingLossResultsTable.Columns.Add("Min" + i, "");
                currColumn = this.mSwitchingLossResultsTable.Columns["Min" + i];
                currColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                mSwitchingLossResultsTable.Columns.Add("Max" + i, "");
                currColumn = this.mSwitchingLossResultsTable.Columns["Max" + i];
                currColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

                mSwitchingLossResultsTable.Columns.Add("Average" + i, "");
                currColumn = this.mSwitchingLossResultsTable.Columns["Average" + i];
                currColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Row 0 holds the group titles, row 1 the Min, Max and Average titles, rows 2 to 4
            // TOn, TOff and Conduction, and row 5 the totals. Nothing here writes to row 6.
            this.mSwitchingLossResultsTable.Rows.Add(7);

            // Holds LeftColumn and RightColumn pairs for cells 1 to 6. Cells 1, 2 and 3 each get
            // the span 1 to 3, and cells 4, 5 and 6 get 4 to 6. Each row's loop reads all twelve
            // entries.
            int[] mergeCellPositionArray = new int[] { 1, 3, 1, 3, 1, 3, 4, 6, 4, 6, 4, 6 };
            int mergeCellPositionIndex = 0;

            HorizontalMergedCell currentMergedCell;
            for (int i = 1; i < 7; i++)
            {
                // Each cell in columns 1 to 6 is given the span it belongs to. Captions are
                // written only to cells 1 and 4, the left edge of each span.
                this.mSwitchingLossResultsTable.Rows[0].Cells[i] = new HorizontalMergedCell();
                currentMergedCell = (HorizontalMergedCell)this.mSwitchingLossResultsTable.Rows[0].Cells[i];
                currentMergedCell.LeftColumn = mergeCellPositionArray[mergeCellPositionIndex++];
                currentMergedCell.RightColumn = mergeCellPositionArray[mergeCellPositionIndex++];
            }

            this.mSwitchingLossResultsTable.Rows[0].Cells[0].Value = "Type";
            this.mSwitchingLossResultsTable.Rows[0].Cells[1].Value = "Power Loss";
            this.mSwitchingLossResultsTable.Rows[0].Cells[4].Value = "Energy";
            // Freezing keeps the title row in place while the grid scrolls vertically.
            this.mSwitchingLossResultsTable.Rows[0].Frozen = true;
            this.mSwitchingLossResultsTable.Rows[0].DefaultCellStyle = boldCellStyle;

            //Write titles
            for (int i = 0; i < 2 * 2; i = i + 3)
            {
                // Runs for i = 0 and i = 3 (the limit 2 * 2 is 4), writing Min, Max and Average
                // into cells 1 to 3 and then into cells 4 to 6.
                this.mSwitchingLossResultsTable.Rows[1].Cells[i + 1].Value = "Min";
                this.mSwitchingLossResultsTable.Rows[1].Cells[i + 2].Value = "Max";
                this.mSwitchingLossResultsTable.Rows[1].Cells[i + 3].Value = "Average";
            }

            this.mSwitchingLossResultsTable.Rows[2].Cells[0].Value = "TOn";
            this.mSwitchingLossResultsTable.Rows[3].Cells[0].Value = "TOff";
            this.mSwitchingLossResultsTable.Rows[4].Cells[0].Value = "Conduction";
            this.mSwitchingLossResultsTable.Rows[5].Cells[0].Value = "Total Avg";


            // Resets the index so row 5 gets the same span pairs as row 0.
            mergeCellPositionIndex = 0;
            for (int i = 1; i < 7; i++)
            {
                this.mSwitchingLossResultsTable.Rows[5].Cells[i] = new HorizontalMergedCell();
                currentMergedCell = (HorizontalMergedCell)this.mSwitchingLossResultsTable.Rows[5].Cells[i];
                currentMergedCell.LeftColumn = mergeCellPositionArray[mergeCellPositionIndex++];
                currentMergedCell.RightColumn = mergeCellPositionArray[mergeCellPositionIndex++];
            }
            // Placeholder captions, which SetSwitchingLossTable replaces with the "Total Avg
            // Loss:" and "Total Avg Energy:" values when data is present.
            this.mSwitchingLossResultsTable.Rows[5].Cells[1].Value = "Average Total Loss";
            this.mSwitchingLossResultsTable.Rows[5].Cells[4].Value = "Average Energy";
            mSwitchingLossResultsTable.Rows[5].Frozen = true;
            this.mSwitchingLossResultsTable.Rows[5].DefaultCellStyle = boldCellStyle;

            this.mSwitchingLossResultsTable.Enabled = true;
            this.mSwitchingLossResultsTable.Visible = true;
        }

    }
}
