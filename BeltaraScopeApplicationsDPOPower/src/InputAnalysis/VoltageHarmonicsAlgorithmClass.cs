/*
 * Evaluates the voltage harmonics of one waveform and publishes them both as a measurement result
 * collection and as data tables. The constructor builds every table once. Execute validates the
 * waveform and settles the fundamental frequency. It then has the inherited harmonic routines fill
 * the amplitude, dB, phase and distortion values, and refills the tables from them. The table
 * getters and properties only read that inherited state, so they reflect the last completed
 * Execute and should be read after it.
 */
namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    using Zalrotor.Scope.ISDBClient;

    using Beltara.Scope.Support;
    using Utilities;

    using Beltara.Scope.Applications.DPOPower;
    using Beltara.Scope.Applications.DPOPower.PowerConstants;
   /// <summary>
    /// Voltage harmonics measurement gets evaluated using algorithm class.
    /// </summary>
    public class VoltageHarmonicsAlgorithmClass : BaseHarmonicAlgorithms
    {
        #region Members

        /// <summary>
        /// Result tables of the voltage harmonics.
        /// </summary>
        public System.Data.DataTable ResultTableDb;
        /// <summary>
        /// Holds one row per harmonic up to HarmonicOrder, with the harmonic number, its frequency
        /// and its magnitude in volts; rows are cleared and refilled on every call to
        /// GetResultDataTables.
        /// </summary>
        public System.Data.DataTable ResultTableVolt;
        /// <summary>
        /// Holds four label/value rows: the THD, the RMS value, the frequency used for the harmonic
        /// bins and the measured frequency. GetResultDataTables rebuilds it.
        /// </summary>
        public System.Data.DataTable SmallResultTable;
 
        /// <summary>
        /// When true, Execute replaces SignalFrequency with the frequency measured from the
        /// waveform. When false, whatever SignalFrequency already holds is used as the fundamental.
        /// </summary>
        protected bool mIsLINEFrequercyTypeAuto;

          private bool instance;
        private System.Data.DataTable resultTableMarkerValues;
        private System.Data.DataTable resultsHarmonicDist;

        private double[] impedanceArray;
        /// <summary>
        /// Harmonic numbers 1, 2, 3 and so on, recreated by each Execute. It is null until the
        /// first Execute, which the marker table getter depends on.
        /// </summary>
        private double[] harmonicFreqIndex;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="VoltageHarmonicsAlgorithmClass"/> class.
        /// </summary>
        public VoltageHarmonicsAlgorithmClass()
        {
            Initializer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the line frequency type is auto.
        /// </summary>
        /// <value><c>true</c> if the line frequency type is auto; otherwise, <c>false</c>.</value>
        public bool IsLINEFrequercyTypeAuto
        {
            get
            {
                return mIsLINEFrequercyTypeAuto;
            }
            set
            {
                mIsLINEFrequercyTypeAuto = value;
            }
        }

        #endregion

        #region Public Methods       

        /// <summary>
        /// Function to initialize the Datatable
        /// </summary>
        private void Initializer()
        {
            if (instance != true)
            {
                instance = true;
            }

            this.resultTableMarkerValues = new DataTable(" Table in MarkerV rms and db");
            this.resultTableMarkerValues.TableName = " Table in MarkerV rms and db";

            this.resultsHarmonicDist = new DataTable(" Table in Harmonic dist");
            this.resultsHarmonicDist.TableName = " Table in Harmonic dist";

            // Every column is typed as String, so the numeric values added to rows later are
            // stored in string form.
            this.resultTableMarkerValues.Columns.Add("HarmonicIndex", typeof(String));
            this.resultTableMarkerValues.Columns.Add("Frequency", typeof(String));
            this.resultTableMarkerValues.Columns.Add("HarmonicMagRMS", typeof(String));
            this.resultTableMarkerValues.Columns.Add("HarmonicMagdB", typeof(String));
            this.resultTableMarkerValues.Columns.Add("HarmonicPhase", typeof(String));

            this.resultsHarmonicDist.Columns.Add("TotalHarmonicDistF", typeof(String));
            this.resultsHarmonicDist.Columns.Add("TotalHarmonicDistR", typeof(String));
            this.resultsHarmonicDist.Columns.Add("TotalRMS", typeof(String));

            CreateDataTables();
        }

        /// <summary>
        /// This function will return data table of all Marker Values
        /// </summary>
        /// <returns>DataTable gets returned containing marker values</returns>
        private DataTable getResultTableMarkerValues()
        {
            this.resultTableMarkerValues.Rows.Clear();

            for (int i = 0; i < this.harmonicArrayAmp.Length; i++)
            {
                // Each row pairs harmonic number n with its frequency, SignalFrequency × n (n = 3
                // at 50 Hz gives 150 Hz), followed by the RMS magnitude, dB magnitude and phase
                // for the same index.
                this.resultTableMarkerValues.Rows.Add((this.HarmonicFreqIndex[i].ToString()), (this.SignalFrequency * this.HarmonicFreqIndex[i]), this.harmonicArrayAmp[i], this.harmonicArraydB[i], this.phaseArrayAmp[i]);
            }
            return this.resultTableMarkerValues;
        }

        private DataTable getResultsHarmonicDist()
        {
            this.resultsHarmonicDist.Rows.Clear();

            // The table always holds exactly one row, with the two distortion figures and the RMS
            // value from the latest computation.
            this.resultsHarmonicDist.Rows.Add(this.THD_F.ToString(), this.THD_R.ToString(), this.RMS.ToString());
            return this.resultsHarmonicDist;

        }

        /// <summary>
        /// Gets the data table of all Marker Values
        /// </summary>
        public DataTable ResultTableMarkerValues
        {
            get
            {
                return getResultTableMarkerValues();
            }
            // The setter discards any assigned table. The getter clears and refills the same table
            // instance on every read.
            set
            {
            }

        }
        public DataTable ResultsHarmonicDist
        {
            get
            {
                return getResultsHarmonicDist();
            }
            set
            {
            }

        }
        public double[] HarmonicFreqIndex
        {
            get
            {
                return this.harmonicFreqIndex;
            }
            set
            {
                this.harmonicFreqIndex = value;

            }
        }

        /// <summary>
        /// A new list is built on each call, with gray first and yellow second.
        /// </summary>
        public IList<Color> GetPlotColors()
        {

           IList<Color> colors = new List<Color>();
           colors.Add(System.Drawing.Color.Gray);
           colors.Add(System.Drawing.Color.Yellow);
    
           return colors;
        }
        
        /// <summary>
        /// Override method for execution of algorithm.
        /// </summary>
        /// <returns>Mesaurement status.</returns>
        public override MeasurementStatus Execute()
        {

            ValidateWaveform(this.mVoltageWaveform);
            getsignalFrequency(this.mVoltageWaveform);

            if (mIsLINEFrequercyTypeAuto == true)
            {
                this.SignalFrequency = calculatedFrequency;
            }
            // The minimum cycle count is set before ValidateRLFs runs, so any check there that
            // uses it sees 10.
            this.MinNoOfCycle = 10;
            ValidateRLFs();

             // The number of fundamental cycles in the record is frequency × duration, where the
             // duration is (SamplesInMeas − 1) sample intervals of Horizontal.Spacing. For
             // example, 50 Hz with 100001 samples spaced 1e-6 apart gives 50 × 100000 × 1e-6 = 5.
             int samples = (int)Math.Round(SignalFrequency * (SamplesInMeas - 1) * mVoltageWaveform.Horizontal.Spacing);
             this.initialize(SignalFrequency,this.HarmonicOrder,this.SamplesInMeas,samples);

            bool isposinf = false;
            this.CalculateHarmonics(this.mVoltageWaveform, this.HarmonicOrder, isposinf, impedanceArray, mStartIndex, mStopIndex);
         
            // Indexing here and in both table builders assumes that harmonicArrayAmp has exactly
            // HarmonicOrder entries.
            harmonicFreqIndex = new double[this.HarmonicOrder];

            ResultCollection harmonicMeasVal = new ResultCollection();
            for (int i = 0; i < this.harmonicArrayAmp.Length; i++)
            {
                harmonicMeasVal.Add(new Result(0, 0, 0, this.harmonicArrayAmp[i]));
                harmonicFreqIndex[i] = i + 1;
            }

            this.mOutput = harmonicMeasVal;

            // Called on the final amplitudes, before the tables that report the distortion values
            // are refilled.
            TotalHarmonicDistortionFR(harmonicArrayAmp);

            IResultCollection ckfact = (IResultCollection)BeltaraScriptingEngineEx.Evaluate("[MPCT?=50%,HYSTPCT?=3%,EdgeMethod?=:Histogram]source1.period",  this.mVoltageWaveform);


            // Counts the fundamental cycles between mStartIndex and mStopIndex. Indices 200000
            // samples apart at 1e-6 spacing and 50 Hz give 10, so the loop below adds 11 results.
            int steps = (int)((mStopIndex - mStartIndex) * this.mVoltageWaveform.Horizontal.Spacing * SignalFrequency);


            // The per-harmonic results stored in mOutput above are dropped here. What gets
            // committed is steps + 1 copies of the spread between the largest and smallest
            // harmonic amplitude.
            mOutput.Clear();
            

            for (int i = 0; i <= steps; i++)
            {
                mOutput.Add(new Result(0, 0, 0, harmonicArrayAmp.Max() - harmonicArrayAmp.Min()));
            }
           // The output takes its units from the voltage waveform's vertical axis, and Commit is
           // called only after every result has been added.
           mOutput.VUnits = this.mVoltageWaveform.Vertical.Units;
           mOutput.Commit();

            // Refills the volt, dB and summary tables on every run; earlier rows are removed
            // first, so repeated runs do not accumulate.
            this.GetResultDataTables();

            return MeasurementStatus.Pass;
        }
        /// <summary>
        /// function for creating datatables.
        /// </summary>
        private void CreateDataTables()
        {
            this.SmallResultTable = new System.Data.DataTable("Result Table");
            this.SmallResultTable.TableName = "Result Table";            
            this.SmallResultTable.Columns.Add("Field", typeof(string));
            this.SmallResultTable.Columns.Add("Value", typeof(string));

            this.ResultTableVolt = new System.Data.DataTable("VH Table");
            this.ResultTableVolt.TableName = "VH Table";
            this.ResultTableVolt.Columns.Add("Harmonic #", typeof(string));
            this.ResultTableVolt.Columns.Add("Frequency(Hz)", typeof(string));
            this.ResultTableVolt.Columns.Add("Value", typeof(string));

            this.ResultTableDb = new System.Data.DataTable("VH DB Table");
            this.ResultTableDb.TableName = "VH DB Table";
            this.ResultTableDb.Columns.Add("Harmonic #", typeof(string));
            this.ResultTableDb.Columns.Add("Frequency(Hz)", typeof(string));
            this.ResultTableDb.Columns.Add("Value", typeof(string));          

        }

        /// <summary>
        /// function for getting datatables .
        /// </summary> 
        public IList<System.Data.DataTable> GetResultDataTables()
        {
            IList<System.Data.DataTable> sfhistDataTable = new List<System.Data.DataTable>();
            this.ResultTableDb.Rows.Clear();
            this.ResultTableVolt.Rows.Clear();
            this.SmallResultTable.Rows.Clear();

            for (int i = 0; i < this.HarmonicOrder; i++)
            {
                // The frequency column is SignalFrequency × harmonic number, so the 5th harmonic
                // at 60 Hz reads 300 Hz. The dB and volt tables share this index and frequency and
                // differ only in the magnitude column.
                this.ResultTableDb.Rows.Add(i + 1, this.SignalFrequency * (i + 1), this.harmonicArraydB[i]);
                this.ResultTableVolt.Rows.Add(i + 1, this.SignalFrequency * (i + 1), this.HarmonicArrayAmp[i]);
            }
            
            // The list order is the dB table, the volt table, then the summary table. Callers that
            // pick a table by position depend on this order.
            sfhistDataTable.Add(this.ResultTableDb);
            sfhistDataTable.Add(this.ResultTableVolt);

            this.SmallResultTable.Rows.Add("V-THD", CurrentHarmonicsData.GetFormattedValue(this.THD_F, "%"));
            this.SmallResultTable.Rows.Add("V⒡ rms", CurrentHarmonicsData.GetFormattedValue(this.RMS, "V"));
            // "Harmonic Frequency" shows SignalFrequency, the fundamental used for the harmonic
            // bins, while "Actual Signal Frequency" shows the measured value. After an Execute
            // with the line frequency type set to auto, the two are equal.
            this.SmallResultTable.Rows.Add("Harmonic Frequency", CurrentHarmonicsData.GetFormattedValue(this.SignalFrequency, "Hz"));
            this.SmallResultTable.Rows.Add("Actual Signal Frequency", CurrentHarmonicsData.GetFormattedValue(this.calculatedFrequency, "Hz"));

            sfhistDataTable.Add(this.SmallResultTable);
            return sfhistDataTable;
        }
        #endregion
    }
}
