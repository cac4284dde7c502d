/*
 * Fills a one-row marker table with switching-loss figures for a plot and links the scope cursors
 * to the selected cycle. The constructor keeps the caller's per-cycle loss table, builds the
 * marker table, fills it either from that table for the current cycle or from the measurement's
 * all-cycle loss tables, then links cursors. HandleClick repeats that refresh and link, picking
 * the source from the measurement's vertical-scale index. DumpArray writes the ON and optional OFF
 * sample pairs to a CSV file. The marker table's five columns are set by CreateTable, and both
 * fill methods add rows in that same column order.
 */
namespace Beltara.Scope.Applications.DPOPower.Plots
{
    using System;
    using System.IO;
    using System.Linq;
    using Common;
    using Common.Interfaces;
    using Common.Utils;

    /// <summary>
    /// Switching Loss plot data handling
    /// </summary>
    public class SwitchingLossPlotDataHandling : PlotDataHandling
    {
        /// <summary>
        /// Data Table Variable
        /// </summary>
        private System.Data.DataTable tempTable;

        /// <summary>
        /// Initializes a new instance of the SwitchingLossPlotDataHandling class
        /// </summary>
        /// <param name="xpoints">plot array x</param>
        /// <param name="ypoints">plot array y</param>
        /// <param name="table">Data Table</param>
        public SwitchingLossPlotDataHandling(double[] xpoints, double[] ypoints, System.Data.DataTable table)
            : base(xpoints, ypoints)
        {
            if (xpoints != null && ypoints != null && xpoints != null)
            {
                if (table != null)
                {
                    // The table must be stored before UpdateTable runs, because UpdateTable reads
                    // its rows for the current cycle.
                    tempTable = table;
                    // Table creation, first fill and cursor linking happen only while no marker
                    // table exists yet.
                    if (this.MarkerValueTable == null)
                    {
                        this.CreateTable();
                        if (this.VScaleDropDownValue == "1")
                        {
                            this.UpdateTable();
                        }
                        else
                        {
                            this.UpdateTableForAllSwCycles();
                        }

                        this.LinkCursors();
                    }

                    this.FindDataValues();

                    // Selects the first value index before the flags below are reset.
                    this.CalculateValueIndex(Common.ValueIndex.First, mFirstValueIndex);
                    
                    updateMarker = false;
                    updateCursors = false;
                    plotArrayCount = 0;
                }
            }
        }

        /// <summary>
        /// Dispose the objects – default cleanup operation 
        /// </summary>
        public override void Dispose()
        {
            if (this.MMeas != null)
            {
                // Passing null arrays with removeLink true asks the measurement to drop its cursor
                // link.
                this.MMeas.LinkCursorOnScope(null, null, null, false, true, this.CursorPositioning);
            }
        }

        /// <summary>
        /// Handles a click on the plot by refreshing the marker table
        /// and linking the scope cursors
        /// </summary>
        /// <param name="x">the x position of the click</param>
        /// <param name="y">the y position of the click</param>
        public override void HandleClick(double x, double y)
        {
            try
            {
                // Index 0 shows the all-cycle summary; any other index, or no measurement, shows
                // the current cycle from the stored table.
                if (this.MMeas != null && this.MMeas.VertScaleDropDownIndex == 0)
                {
                    this.UpdateTableForAllSwCycles();
                }
                else
                {
                    this.UpdateTable();
                }

                this.LinkCursors();
            }
            catch (Exception)
            {
                // Any failure in filling the table or linking cursors is only logged, so a click
                // never throws.
                Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteDebug("SwitchingLossPlotDataHandling", "UpdateTable", "UpdateTable - Data Handling Error");
            }
        }

        /// <summary>
        /// Update Table with switching losses for all cycles
        /// </summary>
        private void UpdateTableForAllSwCycles()
        {
            if (this.MMeas != null)
            {
                // Both loss tables come from the first result object and may be absent, in which
                // case the cast leaves them null.
                object lossTable = ((IPropertyInfo)this.MMeas.MeasResultData[0]).GetProperty("PowerLossTable");
                System.Data.DataTable rippleData = lossTable as System.Data.DataTable;
                object avgLossTable = ((IPropertyInfo)this.MMeas.MeasResultData[0]).GetProperty("AverageLossTable");
                System.Data.DataTable avgLossData = avgLossTable as System.Data.DataTable;
                string avgPower = this.MMeas.ExecutionResult.GetResultFieldInSummary(ResultField.Population);
                // The summary's population (the number of cycles, e.g. "2.000") is parsed and
                // truncated to the whole count shown under "Cycle #".
                decimal val = decimal.Truncate(decimal.Parse(avgPower));

                if (rippleData != null)
                {
                    // Nothing is written when the current index is not below the loss table's row
                    // count.
                    if (mCurrentValueIndex < rippleData.Rows.Count)
                    {
                        Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteDebug("SwitchingLossPlotDataHandling", "UpdateTable", "UpdateTable - Entry");

                        if (this.MarkerValueTable == null)
                        {
                            this.CreateTable();
                        }

                        // Clearing first keeps the marker table to exactly one row.
                        this.MarkerValueTable.Rows.Clear();
                        // The row holds the cycle count, column 3 of the first three loss
                        // rows, and the average loss from the second table.
                        this.MarkerValueTable.Rows.Add(val, rippleData.Rows[0][3], rippleData.Rows[1][3], rippleData.Rows[2][3], avgLossData.Rows[0][1]);
                        Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteDebug("SwitchingLossPlotDataHandling", "UpdateTable", "UpdateTable - Exit");
                    }
                }
            }
        }

        /// <summary>
        /// Links the Scope's cursors in Start Cycle mode
        /// </summary>
        public override void LinkCursors()
        {
            if (this.MMeas != null)
            {
                // In the all-cycle view there is no single cycle to mark, so the link is removed
                // instead of set.
                if (this.MMeas.VertScaleDropDownIndex == 0)
                {
                    this.MMeas.LinkCursorOnScope(null, null, null, false, true, this.CursorPositioning);
                }
                else
                {
                    // Only the current cycle index is passed as the position; all four cursor
                    // flags are set and zoom is requested.
                    double[] positions = new double[1];
                    positions[0] = mCurrentValueIndex;

                    bool[] cursors = new bool[4];
                    cursors[0] = true;
                    cursors[1] = true;
                    cursors[2] = true;
                    cursors[3] = true;

                    this.MMeas.LinkCursorOnScope(cursors, null, positions, true, false, this.CursorPositioning);
                }
            }
        }

        /// <summary>
        /// Update Table
        /// </summary>
        private void UpdateTable()
        {            
            if (tempTable != null)
            {
                // An index at or past the stored table's row count leaves the marker table
                // unchanged.
                if (mCurrentValueIndex < tempTable.Rows.Count)
                {
                    Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteDebug("SwitchingLossPlotDataHandling", "UpdateTable", "UpdateTable - Entry");

                    if (this.MarkerValueTable == null)
                    {
                        this.CreateTable();
                    }

                    this.MarkerValueTable.Rows.Clear();
                    // Column 3 of the stored row is shown as total loss, columns 1 and 2 as ON and
                    // OFF loss, and column 0 as the cycle label.
                    double vds = double.Parse(tempTable.Rows[mCurrentValueIndex].ItemArray[3].ToString());
                    double idon = double.Parse(tempTable.Rows[mCurrentValueIndex].ItemArray[1].ToString());
                    double idoff = double.Parse(tempTable.Rows[mCurrentValueIndex].ItemArray[2].ToString());
                    // Conduction loss is what remains of the total after the ON and OFF losses,
                    // kept positive; for total 10, ON 2 and OFF 3 it is |10 - 2 - 3| = 5.
                    double cond = Math.Abs(vds - idon - idoff);
    
                    // Values go in the order Cycle #, ON, OFF, Conduction, Total, matching the
                    // columns from CreateTable.
                    this.MarkerValueTable.Rows.Add(tempTable.Rows[mCurrentValueIndex].ItemArray[0].ToString(), GetFormattedValue(idon), GetFormattedValue(idoff), GetFormattedValue(cond), GetFormattedValue(vds));
                    Beltara.Scope.Applications.Common.Utils.DebugTracer.WriteDebug("SwitchingLossPlotDataHandling", "UpdateTable", "UpdateTable - Exit");
                }
            }
        }

        /// <summary>
        /// used to compute the losses for all cycles and 
        /// dump the array values to a csv file at the specified location.
        /// </summary>
        /// <param name="measName">measurement name</param>
        /// <param name="plotname">plot name</param>
        /// <param name="vScale">scale mode</param>
        /// <param name="arr1">first array</param>
        /// <param name="arr2">second array</param>
        /// <param name="fileName">name of the file</param>
        public override void DumpArray(string measName, string plotname, string vScale, double[] arr1, double[] arr2, string fileName)
        {
            try
            {
                // Any existing file at the path is replaced rather than appended to.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                using (StreamWriter file = new StreamWriter(fileName))
                {                                        
                    int index = 0;
                    // The file starts with three header lines (measurement name, plot name, mode)
                    // and then the column titles.
                    file.Write(measName);
                    file.Write(file.NewLine);
                    file.Write(plotname);
                    file.Write(file.NewLine);
                    file.Write("Mode: " + vScale);
                    file.Write(file.NewLine);
                    file.Write("ON Period Voltage Samples,");
                    file.Write("ON Period Current Samples");
                    file.Write(file.NewLine);
                    // Each line pairs arr1[i] with arr2[i], for example "0.5,1.2"; arr2 needs at
                    // least as many entries as arr1, or indexing throws and the catch below
                    // handles it.
                    foreach (double xpoint in arr1)
                    {
                        double val1 = xpoint;
                        file.Write(val1.ToString() + ",");
                        file.Write(arr2[index].ToString());
                        file.Write(file.NewLine);
                        index++;
                    }

                    // The OFF-period block is written only when both second arrays exist, after a
                    // blank separating line.
                    if (this.Xpoint2 != null && this.Ypoint2 != null)
                    {
                        // The shared counter is reset so the OFF block starts from its own first
                        // element.
                        index = 0;
                        file.Write(file.NewLine);
                        file.Write("OFF period Voltage Samples,");
                        file.Write("OFF Period Current Samples");
                        file.Write(file.NewLine);
                        foreach (double xpoint2 in Xpoint2)
                        {
                            double val2 = xpoint2;
                            file.Write(val2.ToString() + ",");
                            file.Write(Ypoint2[index].ToString());
                            file.Write(file.NewLine);
                            index++;
                        }
                    }

                    file.Close();
                }
            }
            catch (Exception e)
            {
                // The original message is kept only in the error log, since the rethrown exception
                // carries just the code text.
                DebugTracer.WriteError(this.GetType().Name, "save plot data ", e.Message);
                throw new Exception("1828");
            }
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        private void CreateTable()
        {
            // These five columns define the row layout that both UpdateTable and
            // UpdateTableForAllSwCycles fill positionally.
            this.MarkerValueTable = new System.Data.DataTable("MarkerTable");
            this.MarkerValueTable.Columns.Add("Cycle #");
            this.MarkerValueTable.Columns.Add("ON Loss(W)");
            this.MarkerValueTable.Columns.Add("OFF Loss(W)");
            this.MarkerValueTable.Columns.Add("Conduction Loss(W)");
            this.MarkerValueTable.Columns.Add("Total Loss(W)");            
        }
    }
}
