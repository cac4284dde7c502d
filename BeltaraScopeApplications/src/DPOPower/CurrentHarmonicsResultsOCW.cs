/*
 * Shows harmonic measurement results in a window and saves them to CSV. ShowResultOCW is the entry
 * point: it stores four prepared harmonics tables (dBuA or A units, each with Diff or percent
 * margins) and a summary table, then draws one of the four. The current Unit and Margins strings
 * choose the table, and the Harmonics drop-down either shows all of it or builds a copy with every
 * second row. DrawHarmonicsTable fills the grid under one or two bold header rows and records that
 * header count in columnGap, which the tooltip handler needs to map grid rows back to table rows.
 * Saving writes a header, the summary results and the selected table.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.UI.ControlWindows;
using Zalrotor.Scope.Applications.Common.Proxies;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower
{
   public partial class CurrentHarmonicsResultsOCW : BaseOCW
   {
           #region Constants

            /// <summary>
            /// Column header from AM14 test
            /// </summary>
            private const string AM14Header1 = "Average Filter Harmonics";

            /// <summary>
            /// Column header from AM14 test
            /// </summary>
            private const string AM14Header2 = "Peak Filter Harmonics";

            /// <summary>
            /// Text for dBuA button
            /// </summary>
            private const string dBuAUnit = "dBuA";

            /// <summary>
            /// Text for Difference button
            /// </summary>
            private const string diffMargin = "Diff";

            /// <summary>
            /// Char for next Column
            /// </summary>
            private const string NextColumnChar=",";
        #endregion
        #region Class Variables

        // datatable used to save data in csv file
        public DataTable HarmonicsDBuADiffTable, HarmonicsADiffTable, HarmonicsDBuAPerTable, HarmonicsAPerTable;

        // table of result or value in data format (not string format)
        public DataTable SmallResultTable;

        // to draw the table best will be the copy of the active table
        public DataTable ActivateDataTable;

        // to save Unit data as dBuA or Amps.
        public string Unit;
        /// <summary>
        /// Holds the checked margin button's text, "Diff" or "% of F"; getDataSource treats
        /// anything but "Diff" as the percent tables.
        /// </summary>
        public string Margins;
        /// <summary>
        /// Used as the panel caption, the default save file name and a CSV line, and searched by
        /// writeData to decide whether the extra group header line is written.
        /// </summary>
        public string MeasurementName;

        // represents total number of header column in table
        private int columnGap;
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because setDefaults works on the button pads it
        /// creates.
        /// </summary>
        public CurrentHarmonicsResultsOCW()
        {
            // initialize the controls, which would instantiate the controls in the .Designer.cs file and store them in the private member variables.
            InitializeComponent();

            setDefaults();

        }

        /// <summary>
        /// The margin pad gets its buttons from InitializeComponent, but the unit pad gets them
        /// here. SetValueForButtonPad looks up radio buttons by their text, so it runs only after
        /// the unit entries exist. Unit and Margins are set to match the checked buttons, so the
        /// first draw picks the dBuA / Diff table.
        /// </summary>
        private void setDefaults()
        { 
            m_unitsBeltaraButtonPad.ButtonTextArray.AddRange(new ButtonTextItem[]{new ButtonTextItem(dBuAUnit,new System.Drawing.Point(0, 0),true,""),new ButtonTextItem("A",new System.Drawing.Point(0, 0),true,"")});
            SetValueForButtonPad(m_unitsBeltaraButtonPad, dBuAUnit);
            Unit = dBuAUnit;
            SetValueForButtonPad(m_marginBeltaraButtonPad, diffMargin);
            Margins = diffMargin;
        }

        //hide the margins button(% ) for CurrentHarmonics OCW since this test uses Absolute units
        public void MarginBeltaraButtonPadDisabled()
        {
            // Hiding the pad does not change Margins, so the table chosen keeps the Diff default
            // or the last clicked choice.
            m_marginBeltaraButtonPad.Enabled = false;
            m_marginBeltaraButtonPad.Visible = false;
        }

        public void SetResultTableHeight(int size)
        { 
            // Only the height changes; the width stays at the 204 pixels used elsewhere for this
            // grid.
            m_resultsTable.Size = new System.Drawing.Size(204, size);
        }

        public void SetResultsControlWindowPanelCaption(string text)
        {
            resultsControlWindowPanel.Caption = text;
        }

        /// <summary>
        /// To change the Unit and Margin button from OCW
        /// </summary>
        public void SetValueForButtonPad(BeltaraButtonPad beltaraButtonPad,string selectedValue)
        {
            // Checks each radio button whose ButtonText matches exactly (case-sensitive). Other
            // buttons are not unchecked here, and when nothing matches nothing changes.
            foreach(Control r in beltaraButtonPad.Controls)
            {
                if (r is BeltaraRadioButton)
                {
                    BeltaraRadioButton TRB = (BeltaraRadioButton)r;
                    if (TRB.ButtonText.Equals(selectedValue))
                    {
                        TRB.Checked = true;
                    }
                }
            }
        }


        /// <summary>
        /// Show the OCW
        /// </summary>

        public int ShowResultOCW(DataTable harmonicsDBuADiffTable, DataTable harmonicsADiffTable, DataTable harmonicsDBuAPerTable, DataTable harmonicsAPerTable, DataTable smallResultTable,string measuremeantName)
        {
            try
            {

                // The four tables are kept by reference. getDataSource and GenerateDataTable read
                // them again on every button or drop-down change.
                HarmonicsDBuADiffTable = harmonicsDBuADiffTable;
                HarmonicsADiffTable = harmonicsADiffTable;
                HarmonicsDBuAPerTable = harmonicsDBuAPerTable;
                HarmonicsAPerTable = harmonicsAPerTable;
                // The summary is converted to string form once here. The same converted table is
                // later written to the CSV by writeResults.
                SmallResultTable = GenerateSmallResultTable(smallResultTable);
                MeasurementName = measuremeantName;
                resultsControlWindowPanel.Caption = MeasurementName;

                try
                {
                    // Draws using the current drop-down index, Unit and Margins, so the previous
                    // filter and unit choices carry over to new data.
                    UpdateTableAccoringToUIState();
                    UpdateResultsDatatable(SmallResultTable);

                    // to show no horizontal ruler in results table
                    int newSize = 20 + 23 * SmallResultTable.Rows.Count;
                    m_resultsTable.Size = new System.Drawing.Size(204, newSize);
                }
                catch (Exception ex)
                {
                    // Any exception while drawing is caught and discarded. The window is still
                    // shown and the method still returns 0.
                    ex.StackTrace.ToString();
                }
                // Show is only called when the window is hidden; if it is already visible, it is
                // just redrawn.
                if (!Visible)
                {
                    Show();
                }
            }
            catch (Exception ex)
            {
                // Errors from the assignments above are also caught, so callers always receive 0.
                ex.StackTrace.ToString();
            }
            return 0;
         }

        /// <summary>
        /// Update the results datatable in the OCW
        /// </summary>
        protected void UpdateResultsDatatable(DataTable table)
            {
                // Field and Value columns are created only when the grid has none, for example on
                // first use or after Cleartables removed them.
                if (m_resultsTable.Columns.Count == 0)
                {
                    string column1 = "Field";
                    string column2 = "Value";
                    m_resultsTable.Columns.Add(column1, column1);
                    m_resultsTable.Columns.Add(column2, column2);
                    int i = 0;
                    for (; i < table.Rows.Count; ++i)
                    {
                        if (i >= m_resultsTable.Rows.Count)
                        {
                            // New rows start with placeholder text, which the next two lines
                            // replace at once.
                            m_resultsTable.Rows.Add(new string[] { "A","V"});
                        }
                        m_resultsTable.Rows[i].Cells[0].Value = table.Rows[i][0].ToString();
                        m_resultsTable.Rows[i].Cells[1].Value = table.Rows[i][1].ToString();
                    }

                    // Removes grid rows left from a longer earlier table; for example 5 old rows
                    // and 3 new ones drop rows 3 and 4.
                    while (m_resultsTable.Rows.Count > i)
                        m_resultsTable.Rows.RemoveAt(i);
                }
                // update the already present result table
                else
                {
                    int i;
                    for (i = 0; i < table.Rows.Count; ++i)
                    {
                        if (i >= m_resultsTable.Rows.Count)
                        {
                            m_resultsTable.Rows.Add(new string[] { "A", "V" });
                        }
                        m_resultsTable.Rows[i].Cells[0].Value = table.Rows[i][0].ToString();
                        m_resultsTable.Rows[i].Cells[1].Value = table.Rows[i][1].ToString();
                    }

                    // Same trimming as above, so the grid row count always equals the table's row
                    // count.
                    while (m_resultsTable.Rows.Count > i)
                        m_resultsTable.Rows.RemoveAt(i);
                }

            }

        /// <summary>
        /// Update table according to Units and Margins
        /// </summary>
        public void UpdateTableAccoringToUIState()
        {
            // Index 0 is "All", 1 "Even" and 2 "Odd", in the order of the drop-down's Items. Any
            // other index leaves the grid as it is.
            int iIndex = (int)m_harmonicsBeltaraDropDown.SelectedIndex;
            if (iIndex == 0)
                DrawHarmonicsTable(getDataSource());
            else if (iIndex == 1)
                DrawHarmonicsTable(GenerateDataTable(1));
            else if(iIndex == 2)
                DrawHarmonicsTable(GenerateDataTable(0));

        }

        /// <summary>
        /// to get the datatable according to Units and Margins
        /// </summary>
        protected virtual DataTable getDataSource()
        {
            // The choice depends only on the Unit and Margins strings, which hold the texts of the
            // checked buttons.
            DataTable table;

            // Any unit other than "dBuA" (in practice "A") selects the amp tables, and any margin
            // other than "Diff" selects the percent tables.
            if (Unit == dBuAUnit)
            {
                if (Margins == diffMargin) table = HarmonicsDBuADiffTable;
                else table = HarmonicsDBuAPerTable;

            }

            else
            {
                if (Margins == diffMargin) table = HarmonicsADiffTable;
                else table = HarmonicsAPerTable;
            }

            return table;
        }

        /// <summary>
        /// Handling the clicks of unitsBeltaraButtonPad
        /// </summary>
      
        private void m_unitsBeltaraButtonPad_ButtonClicked(object sender, EventArgs e)
        {

            // Requires the sender to be a BeltaraRadioButton; its button text becomes the unit
            // compared in getDataSource.
            string unitType = ((BeltaraRadioButton)sender).ButtonText;
            Unit = unitType;
            int index = Convert.ToInt32(m_harmonicsBeltaraDropDown.SelectedIndex);
            // Redraws with the drop-down's current filter, so switching units keeps All, Even or
            // Odd in place.
            DrawHarmonicsTable(getDataSource(index));

        }
        #endregion

        #region Event Handler
        private void m_marginBeltaraButtonPad_ButtonClicked(object sender, EventArgs e)
        {

            // Stores the button text ("Diff" or "% of F") so the next table lookup uses it.
            string marginType = ((BeltaraRadioButton)sender).ButtonText;
            Margins = marginType;
            int index = Convert.ToInt32(m_harmonicsBeltaraDropDown.SelectedIndex);
            DrawHarmonicsTable(getDataSource(index));
        }

        /// <summary>
        /// Maps a drop-down index to a table in the same way as UpdateTableAccoringToUIState. Any
        /// other index returns null, and DrawHarmonicsTable then removes all grid columns.
        /// </summary>
        private DataTable getDataSource(int dropDownSelection)
        {
            DataTable table = null;
            switch (dropDownSelection)
            {
                case 0:
                    table = getDataSource(); 
                    break;
                case 1:
                    table = GenerateDataTable(1); 
                    break;
                case 2:
                    table = GenerateDataTable(0); 
                    break;
            }

            return table;
        }

        /// <summary>
        /// Matches on the item text rather than the index, and does nothing when objParent is null.
        /// </summary>
        private void m_harmonicsBeltaraDropDown_ChangeString(object objParent, string stringValue)
        {
            if (objParent != null)
            {

                if (stringValue == "All") DrawHarmonicsTable(getDataSource());
                else if (stringValue == "Even") DrawHarmonicsTable(GenerateDataTable(1));
                else if (stringValue == "Odd") DrawHarmonicsTable(GenerateDataTable(0));

            }
        }


        /// <summary>
        /// Returns a copy of the current table that keeps every second row, starting at index type.
        /// With 6 rows, type 1 ("Even") keeps rows 1, 3 and 5, and type 0 ("Odd") keeps rows 0, 2
        /// and 4. It returns null when no source table is set.
        /// </summary>
        private DataTable GenerateDataTable(int type)
        {
            DataTable OriginalTable = getDataSource();
            if (OriginalTable != null)
            {
                DataTable tempTable = new DataTable();
                // Copy keeps the column schema. Clear then empties it, and the rows are imported
                // again from the original.
                tempTable = OriginalTable.Copy();
                DataRow[] rowArray = OriginalTable.Select();
                tempTable.Clear();
                for (int i = type; i < rowArray.Length;)
                {
                    tempTable.ImportRow(rowArray[i]);
                    i += 2;
                }

                return tempTable;
            }
            return null;

        }
        #endregion

        #region Draw Table
       /// <summary>
       /// Sets a cell's tooltip to the unformatted value from ActivateDataTable, offset by
       /// columnGap, so the tooltip can show more than the 4-digit value shown in the cell.
       /// </summary>
       private void m_HarmonicsTable_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if ((ActivateDataTable != null) &&
                (e.ColumnIndex == m_HarmonicsTable.Columns[e.ColumnIndex].Index) &&
                 (ActivateDataTable.Rows.Count > e.RowIndex - columnGap) &&
                  (ActivateDataTable.Columns.Count > e.ColumnIndex))
            {
                DataGridViewCell cell = m_HarmonicsTable.Rows[e.RowIndex].Cells[e.ColumnIndex];

                // Header rows (grid rows below columnGap) get no tooltip.
                if (e.RowIndex >= columnGap)
                {
                   string res = Convert.ToString(ActivateDataTable.Rows[e.RowIndex - columnGap].ItemArray[e.ColumnIndex]);
                    cell.ToolTipText = Convert.ToString(res);
                }
            }
        }

            /// <summary>
            /// To Draw the Harmonics Table
            /// Removed the column and row first and then create new row and column according to datatable
            /// </summary>
            /// <param name="dataTable">table which will be drawn</param>

            private void DrawHarmonicsTable(DataTable dataTable)
            {
                // A null table is treated as "nothing to show": the else branch below removes
                // every column.
                if (dataTable != null)
                {
                    ActivateDataTable = dataTable;

                    // The below if -else for Drawing the table in which we have Extra Header of average and peak.
                    int rows = dataTable.Rows.Count;
                    int cols = dataTable.Columns.Count;

                    int temp = m_HarmonicsTable.Columns.Count;

                    int i = 0;
                    int j;


                    // The grid layout is rebuilt only when the column count changes. With an equal
                    // count, the header rows are kept and only the data is rewritten.
                    if (cols != temp)// we will clear table and change the number of column in the table
                    {

                        for (int k = 0; k < temp; ++k)
                        {
                            // Always removes the first column, so after temp passes the grid has
                            // no columns left.
                            m_HarmonicsTable.Columns[0].Visible = false;
                            m_HarmonicsTable.Columns.Remove(m_HarmonicsTable.Columns[0]);
                        }


                        DataGridViewCellStyle CS2 = new DataGridViewCellStyle();
                        // Bold style used for the header rows.
                        CS2.Font = new Font(m_HarmonicsTable.Font,FontStyle.Bold);

                        m_HarmonicsTable.Rows.Clear();
                        for (; i < cols; ++i)
                        {
                            string s = dataTable.Columns[i].ColumnName;
                            m_HarmonicsTable.Columns.Add(s, s);
                        }          

                        // Eight-column tables need two header rows, others one. For example 10
                        // data rows and 8 columns give 12 grid rows.
                        if (cols == 8)  // Get the total number of Header Row
                            m_HarmonicsTable.Rows.Add(rows + 2);
                        else 
                            m_HarmonicsTable.Rows.Add(rows + 1);

                        int range = 0;

                        i = 0;

                        if (cols == 8)
                        {
                            //to make extra header row for AM14 MIL-STD 461F tests for results.
                            for (; i < 2; ++i)
                            {
                                for (j = range; j < range + 4; ++j)
                                {
                                    // Cells 0–3 and 4–7 of row 0 become two merged spans, which
                                    // carry the two group headings set below.
                                    m_HarmonicsTable.Rows[0].Cells[j] = new HorizontalMergedCell();
                                    HorizontalMergedCell HMC = (HorizontalMergedCell)m_HarmonicsTable.Rows[0].Cells[j];
                                    HMC.LeftColumn = range;
                                    HMC.RightColumn = range + 3;
                                }
                                range += 4;
                            }
                            m_HarmonicsTable.Rows[0].Cells[0].Value = AM14Header1;
                            m_HarmonicsTable.Rows[0].Cells[4].Value = AM14Header2;
                            m_HarmonicsTable.Rows[0].Frozen = true;
                            m_HarmonicsTable.Rows[0].DefaultCellStyle = CS2;

                            m_HarmonicsTable.Rows[1].Frozen = true;
                            m_HarmonicsTable.Rows[1].DefaultCellStyle = CS2;
                            // Column names go into row 1, under the group headings.
                            i = 1;
                        }
                        else // make extra header row for (limit line => or other ) test.
                        {
                            m_HarmonicsTable.Rows[0].Frozen = true;
                            m_HarmonicsTable.Rows[0].DefaultCellStyle = CS2;
                        }

                        //now to fill header row with value.

                        for (int t = 0; t < cols; t++)
                        {

                            m_HarmonicsTable.Rows[i].Cells[t].Value = dataTable.Columns[t].ColumnName;
                        }              
                        // i now equals the number of header rows, which is the first grid row for
                        // data.
                        i++; // now start filling from second row from 1 so i+1
                    }// to replace table and adjust the Header row.

                    // to draw Table
                    else
                    {
                        // Column count is unchanged, so the existing header rows stay and data
                        // starts right under them.
                        if (cols != 8) // one header row, data starts at second row
                            i = 1;
                        else
                            i = 2;  // two header rows, data starts at third row
                    }
                     // Stored for the tooltip handler, which needs the same offset.
                     columnGap = i;
                    for (; i < rows + columnGap; ++i)
                    {
                        for (j = 0; j < cols; ++j)
                        {
                            // Grows the grid by copying the previous row when the new table has
                            // more rows than before.
                            if (m_HarmonicsTable.Rows.Count <= i) m_HarmonicsTable.Rows.AddCopy(i - 1);

                            if (j > 0 && j < cols - 1)
                            {

                                // Columns between the first and the last must convert to double (a
                                // non-numeric value throws). They are shown through
                                // GetFormattedValue with 4, while the first and last columns are
                                // shown as plain text.
                                double currentValue = Convert.ToDouble(dataTable.Rows[i - columnGap][j]);
                                string res = UtilityClass.GetFormattedValue(currentValue,4);
                                m_HarmonicsTable.Rows[i].Cells[j].Value = res;

                            }
                            else
                                m_HarmonicsTable.Rows[i].Cells[j].Value = Convert.ToString(dataTable.Rows[i - columnGap][j]);

                            DataGridViewCell myCell = m_HarmonicsTable.Rows[i].Cells[j];
                        // Exact "Pass" and "Fail" cells are colored green and red; all other cells
                        // are set back to black, so colors from an earlier draw do not remain.
                        if (Convert.ToString(dataTable.Rows[i - columnGap][j]) == "Pass")
                        {
                            myCell.Style.ForeColor = System.Drawing.Color.Green;
                            
                        }
                        else if (Convert.ToString(dataTable.Rows[i - columnGap][j]) == "Fail")
                        {
                            myCell.Style.ForeColor = System.Drawing.Color.Red;
                        }
                        else {
                            myCell.Style.ForeColor = System.Drawing.Color.Black;
                        }
                        }
                    }

                    // Drops grid rows left over from a longer earlier table.
                    while (m_HarmonicsTable.Rows.Count > i)
                        m_HarmonicsTable.Rows.RemoveAt(i);

                }

                else
                {
                    int i, num;
                    for (i = 0, num = m_HarmonicsTable.Columns.Count; i < num; ++i)
                    {
                        m_HarmonicsTable.Columns[0].Visible = false;
                        m_HarmonicsTable.Columns.Remove(m_HarmonicsTable.Columns[0]);
                    }
                }
            }

            #endregion

            /// <summary>
            /// A simple method to convert result table having Double Data type value to string value which we can show on the OCW
            /// </summary>
            protected DataTable GenerateSmallResultTable(DataTable smallResultTable)
            {
                // The result always has two string columns. The input must have at least three:
                // name, value and unit.
                DataTable table = new DataTable();
                table.Columns.Add("Field", typeof(string));
                table.Columns.Add("Value", typeof(string));
                int iRows = smallResultTable.Rows.Count;
                for (int i = 0; i < iRows; i++)
                {
                    int j = 0, k = 1, l = 2;
                    string column1 = Convert.ToString(smallResultTable.Rows[i][j]);
                    double nRes;
                    // A value that parses as a double is formatted with its unit; otherwise it is
                    // copied as text. For example "N/A" stays "N/A".
                    bool isNumeric = Double.TryParse(Convert.ToString(smallResultTable.Rows[i][k]), out nRes);
                    string sUnit = Convert.ToString(smallResultTable.Rows[i][l]);

                    string column2;

                    // check for numeric value => for calculation do String2Doubleconversion.
                    // for non numeric value => just use it as it is.
                    if (isNumeric)
                        column2 = UtilityClass.GetFormattedValue(nRes, sUnit,4);
                    else
                        column2 = Convert.ToString(smallResultTable.Rows[i][k]);
                    table.Rows.Add(column1, column2);
                }
                return table;
            }

            /// <summary>
            /// clear the tables
            /// </summary>
            public void Cleartables()
            {
                // Removes every column from both grids. UpdateResultsDatatable rebuilds the Field
                // and Value columns on its next call because the count is then zero.
                int totalColumns = m_HarmonicsTable.Columns.Count;
                for (int i = 0; i < totalColumns; ++i)
                {
                    m_HarmonicsTable.Columns[0].Visible = false;
                    m_HarmonicsTable.Columns.Remove(m_HarmonicsTable.Columns[0]);
                }

                totalColumns = m_resultsTable.Columns.Count;
                for (int i = 0; i < totalColumns; ++i)
                {
                    m_resultsTable.Columns[0].Visible = false;
                    m_resultsTable.Columns.RemoveAt(0);
                }
               
            }
            
            #region CSV SAVING STUFF
            /// <summary>
            /// To save executed measurement data in csv file
            /// Write header, results and table
            /// </summary>

        private void m_saveBeltaraPushButtonClick(object sender, EventArgs e)
        {

            // Offers CSV files only and suggests the measurement name followed by " data" as the
            // file name. Nothing is written when the dialog is cancelled.
            FileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = "C:\\Users\\Public\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\";
            dlg.Filter = "CSV files (*.csv)|*.csv";
            dlg.Title = "Save Table Data.";


            
            dlg.FileName = MeasurementName + " data";
            if (dlg.ShowDialog() == DialogResult.OK)
                WriteFile(dlg.FileName);

        }
        private void WriteFile(string fileName)
        {
            // An existing file is deleted first so the new content replaces it completely.
            if (File.Exists(fileName))
                File.Delete(fileName);

            using (StreamWriter file = new StreamWriter(fileName))
            {
                // Sections are written in this order: identification header, summary results, then
                // the harmonics table.
                this.writeHeader(file);
                this.writeResults(file);
                this.writeData(file);

                file.Close();
            }

        }

        private void writeHeader(StreamWriter file)
        {
            // Writes two comma-separated lines (application name and version, then instrument
            // model and scope version), a blank line, the measurement name and the local time at
            // saving.
            file.Write(PowerMeasurementManager.Instance.GetAppName() + "," + PowerMeasurementManager.Instance.GetAppVersion());
            file.Write(file.NewLine);
            file.Write(UtilityClass.GetInstrumentModelName() + "," + ApplicationBridgeProxy.getApplicationBridgeProxy().getScopeVersion());
            file.Write(file.NewLine);
            file.Write(file.NewLine);
            file.Write(MeasurementName);
            file.Write(file.NewLine);
            file.Write(System.DateTime.Now.ToString());
            file.Write(file.NewLine);
        }

        private void writeResults(StreamWriter file)
        {
            // Writes two summary rows per CSV line. For rows (A,1), (B,2), (C,3) the output is
            // "A,1,B,2" then "C,3," followed by a closing blank line. A trailing comma follows the
            // first pair and a line break follows the second.
            int totalColumns = SmallResultTable.Columns.Count;
            int count = 0;
            foreach (DataRow row in SmallResultTable.Rows)
            {
                for (int i = 0; i < totalColumns; ++i)
                {
                    // DBNull values are written as empty fields, so the column positions stay the
                    // same.
                    if (!Convert.IsDBNull(row[i]))
                        file.Write(row[i].ToString());
                    if (i < totalColumns - 1 || count % 2 == 0)
                        file.Write(NextColumnChar);
                }
                if (count % 2 == 1)
                    file.Write(file.NewLine);
                ++count;
            }
            file.Write(file.NewLine);
        }

        /// <summary>
        /// To write the data of the results table in the csv file
        /// </summary>

        private void writeData(StreamWriter file)
        {
            // Writes the full table for the current Unit and Margins, even when the grid shows
            // only even or odd rows.
            DataTable tempTable = getDataSource();
            if (tempTable == null)
                return;

            // To write the highter Header
            if (MeasurementName.Contains(PowerConstants.DPOPWRConstants.CurrHarmType[1]))
            {
                // The four commas put the second heading over the fifth column, matching the
                // merged span that starts at column 4 in the grid.
                file.Write(AM14Header1+NextColumnChar+NextColumnChar+NextColumnChar+NextColumnChar+ AM14Header2);
                file.Write(file.NewLine);
            }

                          
            int cols = tempTable.Columns.Count;
            int j;
            for (j = 0; j < cols; ++j)
            {
                string colname = tempTable.Columns[j].ColumnName;

                file.Write(colname);
                // Value columns get the unit in parentheses, and margin columns also get the
                // margin mode. For example "Margin" becomes "Margin(dBuA)in Diff". Every header,
                // including the last, is followed by a comma.
                if (!colname.Contains("Harmonics") && !colname.Contains("Status"))
                {
                    file.Write("(" + Unit + ")");
                    if (colname.Contains("Margin"))
                        file.Write("in "+ Margins);
                }
                file.Write(",");
            }
            file.Write(file.NewLine);


            // Data rows are written with raw values and without the 4-digit formatting used in the
            // grid.
            foreach (DataRow row in tempTable.Rows)
            {
                for (j = 0; j < cols; ++j)
                {
                    if (!Convert.IsDBNull(row[j]))
                        file.Write(row[j].ToString());

                    if (j < cols - 1)
                        file.Write(NextColumnChar);
                }
                file.Write(file.NewLine);

            }

        }
        #endregion
     }
}
