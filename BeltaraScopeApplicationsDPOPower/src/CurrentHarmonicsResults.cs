/*
 * Holds the result tables of a current-harmonics measurement: four harmonics tables, a small
 * summary table and a flag for showing an overload view. AddDataTables installs a new set, and
 * ClearUpResults either drops them or flips the flag. Each table setter empties the rows of the
 * table it replaces before swapping it in, so a caller still holding the old table sees it
 * emptied.
 */
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.Applications.AILClassLibrary;
using System.Data;

namespace Beltara.Scope.Applications.DPOPower
{
    public class CurrentHarmonicsResults : BaseMeasurementResult 
    {

        private string m_strMeasurementName;

        DataTable mHarmonicsDBuADiffTable;
        DataTable mHarmonicsADiffTable;
        DataTable mHarmonicsDBuAPerTable;
        DataTable mHarmonicsAPerTable;
        DataTable mResultsTable;
        private bool m_resultOCWVisible;


        public string MeasurementDisplayName
        {
            get { return m_strMeasurementName; }
            set { m_strMeasurementName = value; }
        }

        public DataTable ResultHarmonicsDBuADiffTable
        {
            get { return mHarmonicsDBuADiffTable; }
            set
            {
                // Clear removes the outgoing table's rows in place; assigning the table that is
                // already held empties it too, because it is cleared and then stored again.
                if (mHarmonicsDBuADiffTable != null) { mHarmonicsDBuADiffTable.Clear(); }
                mHarmonicsDBuADiffTable = value;
                
            }
        }

        public DataTable ResultHarmonicsDBuAPerTable
        {
            get { return mHarmonicsDBuAPerTable; }
            set 
            {
                if (mHarmonicsDBuAPerTable != null) { mHarmonicsDBuAPerTable.Clear(); }
            mHarmonicsDBuAPerTable = value; }
        }

        public DataTable ResultHarmonicsAPerTable
        {
            get { return mHarmonicsAPerTable; }
            set
            {
                if (mHarmonicsAPerTable != null) { mHarmonicsAPerTable.Clear(); }
                mHarmonicsAPerTable = value;
            }
        }

        public DataTable ResultHarmonicsADiffTable
        {
            get { return mHarmonicsADiffTable; }
            set 
            {
                if (mHarmonicsADiffTable != null) { mHarmonicsADiffTable.Clear(); }
                mHarmonicsADiffTable = value; }
        }

        public DataTable ResultSmallTable
        {
            get { return mResultsTable; }
            set {
                if (mResultsTable != null) { mResultsTable.Clear(); }
                mResultsTable = value;
            }
        }

        public bool ResultOCWVisible
        {
            get { return m_resultOCWVisible; }
            set { m_resultOCWVisible = value ; }
        }

        /// <summary>
        /// Stores the name both as the display name and as the base class's MeasurementName; the
        /// overload view starts hidden.
        /// </summary>
        public CurrentHarmonicsResults(string measurmentName)
        {
            m_strMeasurementName = measurmentName;
            this.MeasurementName = measurmentName;
            m_resultOCWVisible = false;
        }

        /// <summary>
        /// The four harmonics tables go through their property setters, so the old ones are
        /// emptied. The small table is instead passed to the base class's SetProperty by name.
        /// </summary>
        public void AddDataTables(DataTable harmoincsDBuADiffTable, DataTable harmoincsADiffTable, DataTable harmoincsDBuAPerTable, DataTable harmoincsAPerTable, DataTable smallDataTable)
        {
            this.ResultHarmonicsDBuADiffTable = harmoincsDBuADiffTable;
            this.ResultHarmonicsADiffTable = harmoincsADiffTable;
            this.ResultHarmonicsDBuAPerTable = harmoincsDBuAPerTable;
            this.ResultHarmonicsAPerTable = harmoincsAPerTable;
            this.SetProperty("ResultSmallTable", smallDataTable);
        }

        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            // Clear nulls the harmonics fields directly, which skips the setters, so the dropped
            // tables keep their rows. The small table is reset through SetProperty.
            if (clearType == ClearType.Clear)
            {
                mHarmonicsDBuADiffTable = null;
                mHarmonicsADiffTable = null;
                mHarmonicsDBuAPerTable = null;
                mHarmonicsAPerTable = null;
                this.SetProperty("ResultSmallTable", null);
           }
            else if (clearType == ClearType.ToggleOverloadView)
            {
                // Flips the flag through SetProperty by name. Any other ClearType changes nothing,
                // and every path returns true.
                this.SetProperty("ResultOCWVisible", !m_resultOCWVisible);
            }
            return true;
        }

    }
}
