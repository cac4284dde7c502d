/*
 * Collects power quality results into two Parameter/Value string tables. AddVIResults stores the
 * RMS, crest factor and frequency values in properties and appends five rows to the voltage table.
 * AddPowerResults does the same for apparent, true and reactive power, power factor and phase
 * angle, appending five rows to the current table. Each table is created with its columns in the
 * constructor and rebuilt by its own add method after ClearUpResults with Clear has set both to
 * null. Rows are only appended, so repeated calls without a clear stack further sets of five rows.
 */
namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;
    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;
using System;

    /// <summary>
    /// Class for holding Power Quality results
    /// </summary>
    public class PowerQualityResults : BaseMeasurementResult
    {
        /// <summary>
        /// mVoltageTable
        /// </summary>
        private DataTable mVoltageTable;

        /// <summary>
        /// mCurrentTable
        /// </summary>
        private DataTable mCurrentTable;

        /// <summary>
        /// dVrms
        /// </summary>
        private double dVrms;

        /// <summary>
        /// dTruePower
        /// </summary>
        private double dTruePower;

        /// <summary>
        /// dVCrestFactor
        /// </summary>
        private double dVCrestFactor;

        /// <summary>
        /// dFrequency
        /// </summary>
        private double dFrequency;

        /// <summary>
        /// dIrms
        /// </summary>
        private double dIrms;

        /// <summary>
        /// dAppntPower
        /// </summary>
        private double dAppntPower;

        /// <summary>
        /// dICrestFactor
        /// </summary>
        private double dICrestFactor;

        /// <summary>
        /// dPowerFactor
        /// </summary>
        private double dPowerFactor;

        /// <summary>
        /// dPhaseAngle
        /// </summary>
        private double dPhaseAngle;

        /// <summary>
        /// VoltageTable
        /// </summary>
        public DataTable VoltageTable
        {
            get
            {
                return this.mVoltageTable;
            }
            set
            {
                this.mVoltageTable = value;
            }
        }

        /// <summary>
        /// CurrentTable
        /// </summary>
        public DataTable CurrentTable
        {
            get
            {
                return this.mCurrentTable;
            }
            set
            {
                this.mCurrentTable = value;
            }
        }

        /// <summary>
        /// Vrms
        /// </summary>
        public double Vrms
        {
            get
            {
                return this.dVrms;
            }
            set
            {
                this.dVrms = value;
            }
        }

        /// <summary>
        /// TruePower
        /// </summary>
        public double TruePower
        {
            get
            {
                return this.dTruePower;
            }
            set
            {
                this.dTruePower = value;
            }
        }

        /// <summary>
        /// VCrestFactor
        /// </summary>
        public double VCrestFactor
        {
            get
            {
                return this.dVCrestFactor;
            }
            set
            {
                this.dVCrestFactor = value;
            }
        }

        /// <summary>
        /// Frequency
        /// </summary>
        public double Frequency
        {
            get
            {
                return this.dFrequency;
            }
            set
            {
                this.dFrequency = value;
            }
        }

        /// <summary>
        /// Irms
        /// </summary>
        public double Irms
        {
            get
            {
                return this.dIrms;
            }
            set
            {
                this.dIrms = value;
            }
        }

        /// <summary>
        /// AppntPower
        /// </summary>
        public double AppntPower
        {
            get
            {
                return this.dAppntPower;
            }
            set
            {
                this.dAppntPower = value;
            }
        }

        /// <summary>
        /// ICrestFactor
        /// </summary>
        public double ICrestFactor
        {
            get
            {
                return this.dICrestFactor;
            }
            set
            {
                this.dICrestFactor = value;
            }
        }

        /// <summary>
        /// PowerFactor
        /// </summary>
        public double PowerFactor
        {
            get
            {
                return this.dPowerFactor;
            }
            set
            {
                this.dPowerFactor = value;
            }
        }

        /// <summary>
        /// PhaseAngle
        /// </summary>
        public double PhaseAngle
        {
            get
            {
                return this.dPhaseAngle;
            }
            set
            {
                this.dPhaseAngle = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerQualityResults"/> class.
        /// </summary>
        public PowerQualityResults()
        {
            this.MeasurementName = "Measurement Name";
            // The two tables get different names but identical columns.
            this.VoltageTable = new DataTable("Voltage");
            this.CurrentTable = new DataTable("Current");

            // CreateDataTable only adds columns, so each table must exist first. Passing the field
            // by ref hands it the table just assigned through the property.
            this.CreateDataTable(ref this.mVoltageTable);
            this.CreateDataTable(ref this.mCurrentTable);
        }

        /// <summary>
        /// AddVIResults
        /// </summary>
        /// <param name="dVrms">double</param>
        /// <param name="strVrmsUnit">string</param>
        /// <param name="dIrms">double</param>
        /// <param name="strIrmsUnit">string</param>
        /// <param name="dFrequency">double</param>
        /// <param name="strFrequencyUnit">string</param>
        /// <param name="dICrestFactor">double</param>
        /// <param name="dVCrestFactor">double</param>
        /// <returns> int</returns>
        public int AddVIResults(double dVrms, string strVrmsUnit, double dIrms, string strIrmsUnit, double dFrequency, string strFrequencyUnit, double dICrestFactor, double dVCrestFactor)
        {
            int result = 0;
            /* Create the voltage results datatable if it is null. */
            if (null == this.VoltageTable)
            {
                // Only the voltage table is rebuilt here; the current table is rebuilt only by
                // AddPowerResults, so after a clear each method can be called on its own.
                this.VoltageTable = new DataTable("Voltage");
                this.CreateDataTable(ref this.mVoltageTable);                
            }

            // The properties keep only the latest values, while the table keeps the rows from
            // every call.
            this.Vrms = dVrms;
            this.Irms = dIrms;
            this.TruePower = dTruePower;
            this.VCrestFactor = dVCrestFactor;
            this.ICrestFactor = dICrestFactor;
            this.Frequency = dFrequency;

            // Irms is written into the voltage table and also stored in the Irms property by this
            // method.
            this.VoltageTable.Rows.Add(new object[] { "Vrms", UtilityClass.GetFormattedValue(dVrms,4) + strVrmsUnit });
            this.VoltageTable.Rows.Add(new object[] { "Irms", UtilityClass.GetFormattedValue(dIrms,4) + strIrmsUnit });
            // Crest factors are written without a unit. The ICrestFactor row reads back the
            // property set above, which holds dICrestFactor.
            this.VoltageTable.Rows.Add(new object[] { "VCrestFactor", UtilityClass.GetFormattedValue(dVCrestFactor, 4).ToString() });
            this.VoltageTable.Rows.Add(new object[] { "ICrestFactor", UtilityClass.GetFormattedValue(this.ICrestFactor, 4).ToString() });
            this.VoltageTable.Rows.Add(new object[] { "Frequency", UtilityClass.GetFormattedValue(dFrequency, 4) + strFrequencyUnit });

            // Returns the table's total row count: 5 after the first call on a fresh table, and 10
            // after a second call without a clear.
            result = this.VoltageTable.Rows.Count;
            return result;
        }

        /// <summary>
        /// AddPowerResults
        /// </summary>
        /// <param name="dAppntPower">double</param>
        /// <param name="strAPUnit">string</param>
        /// <param name="dTruePower">double</param>
        /// <param name="strTPUnit">string</param>
        /// <param name="reactivePower"></param>
        /// <param name="reactPowerUnit"></param>
        /// <param name="dPowerFactor">double</param>
        /// <param name="dPhaseAngle">double</param>
        /// <param name="phaseAngleUnit"></param>
        /// <returns> int</returns>
        public int AddPowerResults(double dAppntPower, string strAPUnit, double dTruePower, string strTPUnit, double reactivePower, string reactPowerUnit, double dPowerFactor, double dPhaseAngle, string phaseAngleUnit)
        {
            int result = 0;
            /* Create the current results datatable if it is null. */
            if (null == this.CurrentTable)
            {
                // Rebuilds only the current table after a clear, mirroring what AddVIResults does
                // for the voltage table.
                this.CurrentTable = new DataTable("Current");
                this.CreateDataTable(ref this.mCurrentTable);                
            }
            this.Irms = dIrms;
            // Reactive power and the units are not kept in any property; they exist only in the
            // rows added below.
            this.AppntPower = dAppntPower;
            this.TruePower = dTruePower;
            this.ICrestFactor = dICrestFactor;
            this.PowerFactor = dPowerFactor;
            this.PhaseAngle = dPhaseAngle;
            
            // Apparent power and power factor are read back from the properties just set, so the
            // rows match the parameters passed in.
            this.CurrentTable.Rows.Add(new object[] { "Apparent Power", UtilityClass.GetFormattedValue(this.AppntPower, 4) + strAPUnit});
            this.CurrentTable.Rows.Add(new object[] { "True Power", UtilityClass.GetFormattedValue(dTruePower, 4) + strTPUnit});
            this.CurrentTable.Rows.Add(new object[] { "Reactive Power", UtilityClass.GetFormattedValue(reactivePower, 4).ToString() + reactPowerUnit});
            this.CurrentTable.Rows.Add(new object[] { "Power Factor", UtilityClass.GetFormattedValue(this.PowerFactor, 4).ToString() });
            // Phase angle is formatted by FormattedValueOfPhaseAngle rather than UtilityClass, so
            // its text is truncated, and the unit is appended after it.
            this.CurrentTable.Rows.Add(new object[] { "Phase Angle", FormattedValueOfPhaseAngle(this.PhaseAngle) + phaseAngleUnit });
            // As in AddVIResults, this is the running row count of the current table, growing by
            // five per call.
            result = this.CurrentTable.Rows.Count;
            return result;
        }

        /// <summary>
        /// Format value of phase angle 
        /// </summary>
        /// <param name="pAngle"></param>
        /// <returns></returns>
        private string FormattedValueOfPhaseAngle(double pAngle)
        {
            // A fixed en-US culture makes the decimal separator a period whatever the machine's
            // culture is, so the truncation below counts the same characters everywhere.
            System.Globalization.CultureInfo culstureinfo = new System.Globalization.CultureInfo("en-US");
            string pFactor = System.Convert.ToString(pAngle, culstureinfo);
            int maxLength = pFactor.Length;
            // The text is cut to at most six characters, not rounded, and the sign and decimal
            // point count toward the six. So -37.123456 becomes "-37.12", 123.456789 becomes
            // "123.45", and 12.5 stays "12.5".
            return pFactor.Substring(0, maxLength < 6 ? maxLength : 6);
        }

        /// <summary>
        /// CreateDataTable
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        private void CreateDataTable(ref DataTable dataTable)
        {
            // Adds the Parameter and Value string columns that both tables share. A null table
            // here would throw NullReferenceException, which is why every caller assigns the table
            // before calling.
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
            // Only Clear drops the tables; the numeric properties keep their last values. Other
            // clear types and measName are ignored, and true is always returned.
            if (ClearType.Clear == clearType)
            {
                this.CurrentTable = null;
                this.VoltageTable = null;
            }

            return true;
        }
    }
}
