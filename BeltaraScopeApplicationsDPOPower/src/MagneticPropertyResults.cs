/*
 * Collects magnetic property results for display. UpdateMagneticPropertyTable stores the raw
 * values in properties and appends five formatted Parameter/Value rows to a two-column string
 * table. UpdateTableWithMagPermeability then appends, or refreshes in place, three trailing rows
 * for ΔB, ΔH and permeability. IsRemnance and IsCoercive must be set before a property update,
 * because they decide whether Br and Hc are formatted or shown as "-N.A.-". Rows only accumulate;
 * ClearUpResults with Clear drops the table, and the next property update rebuilds it with its
 * columns.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;
using System;

    /// <summary>
    /// Class for holding power magnetic property results.
    /// </summary>
    public class MagneticPropertyResults : BaseMeasurementResult
    {
        /// <summary> MagneticPropertyTable </summary>
        private DataTable magPropTable;
        
        /// <summary> peakSaturFluxDensity </summary>
        private double peakSaturFluxDensity;

        /// <summary> remnanceFluxDensity </summary>
        private string remnanceFluxDensity;

        /// <summary> coerciveForce </summary>
        private string coerciveForce;

        /// <summary> maxCoerciveForce </summary>
        private double maxCoerciveForce;

        /// <summary> rippleCurrent </summary>
        private double rippleCurrent;

        /// <summary> isRemnance </summary>
        private bool isRemnance;

        /// <summary> isCoercive </summary>
        private bool isCoercive;

        /// <summary> magneticPermeability </summary>
        private string magneticPermeability;

        /// <summary>
        /// Gets or sets MagneticPropertyTable
        /// </summary>
        public DataTable MagneticPropertyTable
        {
            get
            {
                return this.magPropTable;
            }

            set
            {
                this.magPropTable = value;
            }
        }

        /// <summary>
        /// Gets or sets peakSaturFluxDensity
        /// </summary>
        public double Bpeak
        {
            get
            {
                return this.peakSaturFluxDensity;
            }

            set
            {
                this.peakSaturFluxDensity = value;
            }
        }

        /// <summary>
        /// Gets or sets remnanceFluxDensity
        /// </summary>
        public string Br
        {
            get
            {
                return this.remnanceFluxDensity;
            }

            set
            {
                this.remnanceFluxDensity = value;
            }
        }

        /// <summary>
        /// Gets or sets coerciveForce
        /// </summary>
        public string Hc
        {
            get
            {
                return this.coerciveForce;
            }

            set
            {
                this.coerciveForce = value;
            }
        }

        /// <summary>
        /// Gets or sets maxCoerciveForce
        /// </summary>
        public double Hmax
        {
            get
            {
                return this.maxCoerciveForce;
            }

            set
            {
                this.maxCoerciveForce = value;
            }
        }

        /// <summary>
        /// Gets or sets rippleCurrent
        /// </summary>
        public double IRipple
        {
            get
            {
                return this.rippleCurrent;
            }

            set
            {
                this.rippleCurrent = value;
            }
        }

        /// <summary>
        /// Gets or sets isRemnance
        /// </summary>
        public bool IsRemnance
        {
            get
            {
                return this.isRemnance;
            }

            set
            {
                this.isRemnance = value;
            }
        }

        /// <summary>
        /// Gets or sets isCoercive
        /// </summary>
        public bool IsCoercive
        {
            get
            {
                return this.isCoercive;
            }

            set
            {
                this.isCoercive = value;
            }
        }

        /// <summary>Gets or sets magneticPermeability</summary>
        public string MagneticPermeability
        { 
            get 
            {
                return this.magneticPermeability; 
            }

            set 
            {
                this.magneticPermeability = value; 
            }
        }

        /// <summary>
        /// The table is built up front so the permeability update, which does nothing on a null
        /// table, finds a table even before the first property update.
        /// </summary>
        public MagneticPropertyResults()
        {
            this.MeasurementName = "Measurement Name";
            this.CreateDataTable(ref this.magPropTable);
        }

        /// <summary>
        /// Returns the table's total row count after the append, not the number of rows added by
        /// this call. Five rows are added each time, so a fresh table gives 5 and a second call
        /// without a clear gives 10.
        /// </summary>
        public int UpdateMagneticPropertyTable(double peakSaturFluxDensity, string strPeakSaturFluxDensityUnit, 
                                          string remnanceFluxDensity, string strRemnanceFluxDensityUnit,
                                          string coerciveForce, string strCoerciveForceUnit, 
                                          double maxCoerciveForce, string strMaxCoerciveForceUnit,
                                          double rippleCurrent, string stRrippleCurrentUnit)
        {
            int result = 0;

            // A table dropped by ClearUpResults is rebuilt here, columns included, so rows can be
            // added right after a clear.
            if (null == this.MagneticPropertyTable)
            {
                this.CreateDataTable(ref this.magPropTable);                
            }

            // The permeability text is blanked on every property update, and nothing else in this
            // class assigns it.
            this.MagneticPermeability = "";
            this.Bpeak = peakSaturFluxDensity;
            this.Br = remnanceFluxDensity;
            this.Hc = coerciveForce;
            this.Hmax = maxCoerciveForce;
            this.IRipple = rippleCurrent;

            this.MagneticPropertyTable.Rows.Add(new object[] { "Bpeak", UtilityClass.GetFormattedValue(peakSaturFluxDensity, 4) + strPeakSaturFluxDensityUnit });

            if (this.isRemnance)
            {
                this.MagneticPropertyTable.Rows.Add(new object[] { "Br", UtilityClass.GetFormattedValue(Convert.ToDouble(remnanceFluxDensity), 4) + strRemnanceFluxDensityUnit });
            }
            else
            {
                this.MagneticPropertyTable.Rows.Add(new object[] { "Br", "-N.A.-" });
            }

            if (this.isCoercive)
            {
                this.MagneticPropertyTable.Rows.Add(new object[] { "Hc", UtilityClass.GetFormattedValue(Convert.ToDouble(coerciveForce),4) + strCoerciveForceUnit });
            }
            else
            {
                this.MagneticPropertyTable.Rows.Add(new object[] { "Hc", "-N.A.-" });
            }

            this.MagneticPropertyTable.Rows.Add(new object[] { "Hmax", UtilityClass.GetFormattedValue(maxCoerciveForce, 4) + strMaxCoerciveForceUnit });
            this.MagneticPropertyTable.Rows.Add(new object[] { "I-Ripple", UtilityClass.GetFormattedValue(rippleCurrent, 4) + stRrippleCurrentUnit });
            result = this.MagneticPropertyTable.Rows.Count;
            return result;
        }

        /// <summary>
        /// Keeps the three permeability rows at the end of the table. For example, after one
        /// property update (5 rows), the first call appends three rows to make 8, and a second call
        /// rewrites rows 5 to 7 and leaves 8. A null table is left untouched.
        /// </summary>
        public void UpdateTableWithMagPermeability(string deltaB, string deltaH, string perm)
        {
            if (null != this.MagneticPropertyTable)
            {
                // The check relies on ΔB, ΔH and Permeability being the last three rows, in that
                // order. A property update after them pushes Permeability off the end, so the next
                // call appends a fresh set instead of replacing the old one.
                if (this.MagneticPropertyTable.Rows.Count > 3 && this.MagneticPropertyTable.Rows[this.MagneticPropertyTable.Rows.Count - 1]["Parameter"].Equals("Permeability"))
                {
                    this.MagneticPropertyTable.Rows[this.MagneticPropertyTable.Rows.Count - 3]["Value"] = deltaB;
                    this.MagneticPropertyTable.Rows[this.MagneticPropertyTable.Rows.Count - 2]["Value"] = deltaH;
                    this.MagneticPropertyTable.Rows[this.MagneticPropertyTable.Rows.Count - 1]["Value"] = perm;
                }
                else
                {
                    this.MagneticPropertyTable.Rows.Add(new object[] { "ΔB", deltaB });
                    this.MagneticPropertyTable.Rows.Add(new object[] { "ΔH", deltaH });
                    this.MagneticPropertyTable.Rows.Add(new object[] { "Permeability", perm });
                }
            }
        }

        /// <summary>
        /// Create Data Tables
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        private void CreateDataTable(ref DataTable dataTable)
        {
            // The new table is assigned through the property, but the columns are added through
            // dataTable. They land on the same new table only because every caller passes
            // this.magPropTable by ref, so the parameter aliases the field.
            this.MagneticPropertyTable = new DataTable("MagneticPropertyResults");    
            dataTable.Columns.Add("Parameter", typeof(System.String));
            dataTable.Columns.Add("Value", typeof(System.String));
        }

        /// <summary>
        /// Clear up the results.
        /// </summary>
        /// <param name="clearType">Type of the clear.</param>
        /// <param name="measName">Name of the measure.</param>
        /// <returns>True</returns>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {   
            if (ClearType.Clear == clearType)
            {
                // Only Clear drops the table; other clear types and measName are ignored, and true
                // is always returned. The stored values and the IsRemnance and IsCoercive flags
                // keep their last settings.
                this.MagneticPropertyTable = null;
            }

            return true;
        }
    }
}
