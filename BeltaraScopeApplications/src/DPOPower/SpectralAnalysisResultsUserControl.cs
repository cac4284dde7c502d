/*
 * Shows one spectral analysis result as a title, two read-only grids and an optional log-file
 * link, all filled from base-class GetConfiguration values. The result constructor and
 * HandlePropertyChanged run the same three setters in the same order: title, main table plus log
 * link, then specific table. Each grid is sized to its rows with a cap, and the control's own
 * height follows whichever grid is sized last.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.ComponentModel;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common;

#endregion

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// To display the Spectral Analysis results
    /// </summary>
    public partial class SpectralAnalysisResultsUserControl : BaseResultsUserControl
    {
        /// <summary>
        /// Height cap in pixels for either grid; taller content scrolls (main grid) or is cut off
        /// (specific grid, which has no scroll bars).
        /// </summary>
        const int MaxHeightOfTable = 135;
        #region C'Tor
        /// <summary>
        /// Measurement result for which this UI need to be created
        /// </summary>
        /// <param name="result"></param>
        public SpectralAnalysisResultsUserControl(IMeasurementResult result)
            : base(result)
        {
            InitializeComponent();
            Initialize();
            SetMeasmntName();
            SetSpectralAnalysisTable();
            SetSpectralAnalysisSpecificTable();

        }

        /// <summary>
        /// Only lays out and shows the controls; no configuration values are read, so the title and
        /// grids keep their designer defaults.
        /// </summary>
        public SpectralAnalysisResultsUserControl()
        {
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Resets the Counts and enables all the components.
        /// </summary>
        private void Initialize()
        {
            // The base class's beltaraLabel1 is hidden so that only this panel's title shows.
            this.beltaraLabel1.Enabled = false;
            this.beltaraLabel1.Visible = false;
            this.m_label.Enabled = true;
            this.m_label.Visible = true;
            this.mSpectralAnalysisTable.Enabled = true;
            this.mSpectralAnalysisTable.Visible = true;
            this.mSpectralAnalysisSpecificdataGrid.Enabled = true;
            this.mSpectralAnalysisSpecificdataGrid.Visible = true;

        }
        /// <summary>
        /// Sets the Measurement Name
        /// </summary>
        private void SetMeasmntName()
        {
            object objMeasmntName = GetConfiguration("MeasurementName");
            if (objMeasmntName != null)
            {
                // For example, a name of "Spectrum" gives the title "Spectrum - Top Peak Values".
                this.m_label.Text = objMeasmntName.ToString() + " - Top Peak Values";
            }
        }


        /// <summary>
        /// Sets the Analysis results table
        /// </summary>
        private void SetSpectralAnalysisTable()
        {
            object objSpectralAnalysisTable = GetConfiguration("SpectralAnalysisTable");
            if (objSpectralAnalysisTable != null)
            {
                // When the value is null the previous DataSource stays bound, so a refresh without
                // a table keeps the old rows.
                this.mSpectralAnalysisTable.DataSource = (DataTable)objSpectralAnalysisTable;
            }
                 
            AdjustHeightOfAnalysisTableBasedOnRowNumber(this.mSpectralAnalysisTable);
           
            // Expects IsLog to hold a boxed bool, since the cast unboxes it directly.
            if((Boolean)(GetConfiguration("IsLog")))
            {
                logLabel.Visible = true;
                logFileLink.Visible = true;
                this.logLabel.Text = "Results log file:";

                #region workaround
                // Only the last backslash-separated part is shown, e.g. "C:\logs\run1.csv" shows
                // as "run1.csv"; the full path is read again when the link is clicked.
                string[] linkText = GetConfiguration("LogPath").ToString().Split('\\');
               
                if (linkText != null && linkText.Length > 0)
                {
                    this.logFileLink.Text = linkText[linkText.Length - 1];
                }
               #endregion
            }
            else
            {
                logLabel.Visible = false;
                logFileLink.Visible = false;
            }
      
        }

        /// <summary>
        /// Adjust height of tables
        /// </summary>
        private void AdjustHeightOfAnalysisTableBasedOnRowNumber(DataGridView dataGrid)
        {
            // Height is column header height plus every row's height. With a 23-pixel header and
            // three 22-pixel rows that is 89, below the cap, so the grid becomes 89 high; six rows
            // give 155, which is clamped to 135.
            int tableHeight = dataGrid.ColumnHeadersHeight;
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                tableHeight += row.Height;
            }

            if (tableHeight < MaxHeightOfTable)
            {
                dataGrid.Height = tableHeight;
                // The control's height is set from this grid each call, so when both tables are
                // set, the specific table, sized second, decides the final height.
                this.Height = dataGrid.Height;
            }
            else
            {
                dataGrid.Height = MaxHeightOfTable;
                this.Height = dataGrid.Height;
            }
        
        }

        
        /// <summary>
        /// Sets the Analysis results specific table
        /// </summary>
        private void SetSpectralAnalysisSpecificTable()
        {
            object objSpecificResultTable = GetConfiguration("SpecificResultTable");
            if (objSpecificResultTable != null)
            {
                this.mSpectralAnalysisSpecificdataGrid.DataSource = (DataTable)objSpecificResultTable;
            }

            AdjustHeightOfAnalysisTableBasedOnRowNumber(this.mSpectralAnalysisSpecificdataGrid);

            foreach (DataGridViewColumn col in mSpectralAnalysisSpecificdataGrid.Columns)
            {
                // Matches the header case-insensitively, so "Field" or "FIELD" also get the fixed
                // width.
                if (col.HeaderText.ToLower().Equals("field"))
                {
                    col.Width = 132;
                }
            }
        }
        #endregion

        #region Protected Methods
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications raised on another thread are re-posted to the UI thread with
            // BeginInvoke, which returns without waiting for the refresh.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate()
                {
                    this.HandlePropertyChanged(sender, e);
                };
                this.BeginInvoke(del);
                return;
            }
            SetMeasmntName();
            SetSpectralAnalysisTable();
            SetSpectralAnalysisSpecificTable();
        }

        #endregion

        #region Events
        private void logFileLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process process = new Process();
                // The path is wrapped in quotes so that a path with spaces reaches the program as
                // a single argument.
                string path = "\"" + GetConfiguration("LogPath").ToString() + "\"";
                try
                {                    
                    process.StartInfo = new ProcessStartInfo("excel.exe", path);
                    process.Start();                
                }
                catch (Exception ex)
                {
                    // A start failure whose message mentions "excel" is reported as error 1832;
                    // any other failure falls back to opening the file in Notepad.
                    if (ex.Message.Contains("excel"))
                    {
                        throw new BeltaraAppException(1832, "Could not open " + logFileLink.Text);
                    }
                    else
                    {
                        process.StartInfo = new ProcessStartInfo("notepad.exe", path);
                        process.Start();
                    }
                }
 
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the inner catch also land here; only those whose
                // message contains "process" are rethrown as error 1832, and all others end
                // silently with nothing opened.
                if (ex.Message.Contains("process"))
                {
                    throw new BeltaraAppException(1832, "Could not open " + logFileLink.Text);
                }
            }
        }
        #endregion

    
    }
}
