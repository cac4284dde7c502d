namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;

    /// <summary>
    /// This class defines the results of the Voltage Harmonics measurement: the harmonics in dB
    /// and in volts, and the overview table (THD and RMS). It is shown by the harmonics results
    /// panel and its "View Results" window, so it holds them as the current harmonics results do;
    /// voltage harmonics have no limits, so the difference and percent views show the same table.
    /// </summary>
    public class VoltageHarmonicsResults : CurrentHarmonicsResults
    {
        public VoltageHarmonicsResults(string measurementDisplayName)
            : base(measurementDisplayName)
        {
        }

        public void AddDataTables(DataTable resultTableDb, DataTable resultTableVolt, DataTable smallResultTable)
        {
            // The window reads each overview row as field, value and unit; the voltage overview has
            // formatted values and no unit column.
            if (smallResultTable != null && smallResultTable.Columns.Count < 3)
            {
                smallResultTable.Columns.Add("Unit", typeof(string));
            }
            AddDataTables(resultTableDb, resultTableVolt, resultTableDb, resultTableVolt, smallResultTable);
        }
    }
}
