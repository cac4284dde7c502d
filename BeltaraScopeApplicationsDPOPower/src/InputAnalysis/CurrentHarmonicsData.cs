/*
 * Evaluates measured current-harmonic amplitudes against per-harmonic limits for the
 * SIGNAL_TYPE_61000_3_2, SIGNAL_TYPE_IEC_AM14 and SIGNAL_TYPE_MIL1399 signal types, and publishes
 * the outcome as DataTables, plot series and combined arrays. Callers set the input arrays, class,
 * mode and power values through properties. GetResultDataTables then rebuilds the tables, runs the
 * provider matching the signal type, and fills rows from the shared limit, dB, margin and
 * pass/fail arrays that provider left behind. The plot getters read those same fields, first
 * triggering a generation run if none has completed. With AM14 and the harmonic filter on, the
 * plot series, keys, colours and the four harmonic tables switch from a limit/value pair to an
 * averaged pair and a peak pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Drawing;

using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Utils;




namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Results are only as current as the last GetResultDataTables call. The providers overwrite
    /// limitAmp, limitDb, harmonicArraydB, passFailResult and the margin arrays in place, and the
    /// getters below read whatever the last run left.
    /// </summary>
    public class CurrentHarmonicsData
    {
        // class properties        
        private string verticleUnits = null;
        /// <summary>
        /// GetPlotArrayY writes the chosen StateForPlot name here, so after a call with index 1
        /// this holds "dB".
        /// </summary>
        public string VerticleUnits
        {
            get { return verticleUnits; }
            set { verticleUnits = value; }
        }

        /// <summary>
        /// The constructor sets this to "TPQ" or "CH", and CreateDataTables prefixes every table
        /// name with it, giving names such as "CH Result Table".
        /// </summary>
        public string measurementName; // Ch = Current harmonics, TPQ = True Power quality

        private string className = "Class A"; // Default class is A from the Application
        /// <summary>
        /// The providers compare this by exact string equality with "Class A" to "Class D", so
        /// spelling, case and the space all matter. A value matching none of them sends both IEC
        /// providers to GetLimitTableAmp. The MIL provider ignores it, and MIL results leave out
        /// the "Class" row.
        /// </summary>
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        // to know if this is CH or TPQ
        private bool isTPQ;
        /// <summary>
        /// Decides whether the 61000-3-2 provider computes the partial odd harmonic sums and
        /// whether the POHC rows appear for 61000-3-2. It also decides whether the power rows come
        /// from the power-quality object.
        /// </summary>
        public bool TPQ
        {
            get { return isTPQ; }
            set { isTPQ = value; }
        }

        // Power Quality object

        private PWRQualityAlgorithmClass pQObj = null;
        public PWRQualityAlgorithmClass PQObj
        {
            get { return null; }
            set { pQObj = value; }
        }
        
        // Object initialization
        public CurrentHarmonicsData(bool tpq)
        {
            // Only TPQ mode creates the power-quality object. In CH mode pQObj stays null, so
            // GetResultDataTables reports the TruePower property instead of the object's values.
            isTPQ = tpq;
            if (isTPQ)
            {
                measurementName = "TPQ";
                this.pQObj = new PWRQualityAlgorithmClass();
            }
            else
            {
                measurementName = "CH";
            }

        }


        private INormalizedVector voltageWaveform;
        public INormalizedVector VoltageWaveform
        {
            get { return voltageWaveform; }
            set { voltageWaveform = value; }
        }

        private INormalizedVector currentWaveform;
        public INormalizedVector CurrentWaveform
        {
            get { return currentWaveform; }
            set { currentWaveform = value; }
        }

        private IResultCollection output;
        public IResultCollection Output
        {
            get { return output; }
            set { output = value; }
        }

        private double cycleFreq; // measurement frequency
        /// <summary>
        /// Compared exactly with 400 when choosing MIL limit tables, so 399.9 counts as a non-400
        /// frequency. It is also what the "Harmonic Frequency" row shows.
        /// </summary>
        public double SignalFrequency
        {
            get { return cycleFreq; }
            set { cycleFreq = value; }
        }

        private double calcFreq; // actual frequency calculated
        /// <summary>
        /// Only reported, in the "Actual Signal Frequency" row; no limit selection reads it.
        /// </summary>
        public double CalcFreq
        {
            get { return calcFreq; }
            set { calcFreq = value; }
        }

        private int tableSize = 100;
        public int TableSize
        {
            get { return tableSize; }
            set { tableSize = value; }
        }
       

        // Class properties        
        private int mHarmonicOrder = 40;
        /// <summary>
        /// Number of harmonics evaluated, 40 by default. Index 0 of every per-harmonic array is
        /// harmonic 1, and index i is harmonic i+1. Each provider allocates its arrays at this
        /// length and each loop runs to it. The supplied amplitude, frequency, phase and percentage
        /// arrays, and each capture in the collections, therefore need at least this many entries,
        /// or indexing throws IndexOutOfRangeException.
        /// </summary>
        public int HarmonicOrder
        {
            get { return mHarmonicOrder; }
            set { mHarmonicOrder = value; }
        }

 
 

        private bool currentHarmonicsIProbeTableEnabled = false;
        public bool CurrentHarmonicsIProbeTableEnabled
        {
            set { currentHarmonicsIProbeTableEnabled = value; }
            get { return currentHarmonicsIProbeTableEnabled; }
        }

        /// <summary>
        /// Per-harmonic limit in amps, replaced by each provider run and by GetLimitTableAmp. It is
        /// the first series of every plot and fills the Limits column of the amp tables.
        /// </summary>
        double[] limitAmp;
        private SignalType signalType;

        // Current Harmonics signal type
        public int CHSignalType
        {
            // The setter casts any int to SignalType without a range check. A value outside the
            // three handled cases makes GetResultDataTables run no provider, so rows are built
            // from whatever arrays an earlier run left, and it throws NullReferenceException if
            // there was none.
            get { return (int)this.signalType; }
            set
            {
                this.signalType = (SignalType)value;
               
                


            }
        }

        // Current Harmonics signal type
        public string CHSignalTypeString
        {
            // Returns the enum member name, or the number as text when the stored int matches no
            // member.
            get { return this.signalType.ToString(); }
        }

        private double[] impedanceArray;
        /// <summary>
        /// Read by GetImpedanceArray, which takes column 1 of each row as a double.
        /// </summary>
        private DataTable impedanceTable;

        public DataTable ImpedanceTable
        {
            get { return impedanceTable; }
            set { impedanceTable = value; }
        }

        private double[] filteredLimitAmp;
        /// <summary>
        /// Filled by the AM14 provider with 1.5 times each nonzero limit. When the filter is on, it
        /// is plotted as the peak limit series and shown in the second Limits column.
        /// </summary>
        public double[] FilteredLimitAmp
        {
            get { return filteredLimitAmp; }
            set { filteredLimitAmp = value; }
        }

        /// <summary>
        /// Exposes the same limitAmp field the providers overwrite, so a value set here lasts only
        /// until the next generation run.
        /// </summary>
        public double[] LimitAmpTable
        {
            get { return limitAmp; }
            set { limitAmp = value; }
        }

        /// <summary>
        /// MIL limit values that GetLimitTableAmp hands out as they are; entry 0 belongs to the
        /// fundamental and is zero. GetLimitTableAmp assigns this array by reference, so any
        /// in-place change to limitAmp after that call would alter this table for later runs.
        /// </summary>
        private double[] tableMIL = new double[] {
0.0000, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 
0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.0303, 0.0294, 0.0285, 0.0277, 
0.0270, 0.0263, 0.0256, 0.0250, 0.0244, 0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.0200, 0.0196, 0.0192,
0.0189, 0.0185, 0.0182, 0.0179, 0.0175, 0.0172, 0.0169, 0.167, 0.0164, 0.0161, 0.0159, 0.0156, 0.0154, 0.0152, 0.0149, 0.0147,
0.0145, 0.0143, 0.0141, 0.0139, 0.0137, 0.0135, 0.0133, 0.0131, 0.0129800, 0.0128, 0.0126500, 0.0125, 0.0123, 0.0122, 0.0120, 0.0119,
0.0117, 0.0116, 0.0115, 0.0114, 0.0112, 0.0111, 0.0109, 0.0108, 0.0108, 0.0106, 0.0105, 0.0104, 0.0103, 0.0102, 0.0101, 0.01};

        /// <summary>
        /// The MIL table GetLimitTableAmp returns when none of its conditions for tableMIL hold. It
        /// is shared by reference in the same way and is also zero at index 0.
        /// </summary>
        private double[] tableMILRating = new double[] {
0.0000, 0.5, 0.3334, 0.25, 0.2, 0.1667, 0.1429, 0.1250, 0.1110, 0.1000, 0.0910, 0.0833, 0.0769, 0.0714, 0.0667, 0.0625 , 0.0588, 0.0556, 0.0526, 0.0500, 
0.0476, 0.0454, 0.0434, 0.0416, 0.0400, 0.0385, 0.0370, 0.0357, 0.0345, 0.0334, 0.0332, 0.03125, 0.0303, 0.0294, 0.0285, 0.0277,
0.0270, 0.0263, 0.0256, 0.0250, 0.0244, 0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.0200, 0.0196, 0.0192,
0.0189, 0.0185, 0.0182, 0.0179, 0.0175, 0.0172, 0.0169, 0.0167, 0.0164, 0.0161, 0.0159, 0.0156, 0.0154, 0.0152, 0.0149, 0.0147,
0.0145, 0.0143, 0.0141, 0.0139, 0.0137, 0.0135, 0.0133, 0.0131, 0.0129800, 0.0128, 0.0126500, 0.0125, 0.0123, 0.0122, 0.0120, 0.0119,
0.0117, 0.0116, 0.0115, 0.0114, 0.0112, 0.0111, 0.0109, 0.0108, 0.0108, 0.0106, 0.0105, 0.0104, 0.0103, 0.0102, 0.0101, 0.01 };


        /// <summary>
        /// Limit source for every non-MIL path through GetLimitTableAmp: column 1 of row i becomes
        /// the limit for harmonic i+1 and must hold a boxed double. The table starts with no rows
        /// or columns, so until it is filled the derived limit array has length zero.
        /// </summary>
        DataTable limitAmpDataTable = new DataTable();
        public DataTable LimitAmpDataTable
        {
            get { return limitAmpDataTable; }
            set { limitAmpDataTable = value; }
        }


        double[] driverDivAmp = { 0, 0 };
        double[] driverLimAmp = { 0, 0 };
        double[] driverMarginAmp = { 0, 0 };

        double[] driverDivDb = { 0, 0 };
        double[] driverLimDb = { 0, 0 };
        double[] driverMarginDb = { 0, 0 };





        /// <summary>
        /// Picks the limit array, stores it in limitAmp and also returns it. For MIL1399 it uses
        /// tableMIL when apparent power exceeds 1000, the frequency is exactly 400, or rmsA exceeds
        /// 2; otherwise it uses tableMILRating. For example, 800 at 60 Hz and 1.5 A gives the
        /// rating table, while 1500 gives tableMIL. Other signal types copy column 1 of
        /// LimitAmpDataTable row by row; a null table returns null and leaves limitAmp unchanged.
        /// </summary>
        private double[] GetLimitTableAmp()
        {
            //calculate the limit table based on user inputs if the parameters change, highly dependent on the properties of the class, to avoid complexity, it is using local variables like k in calculate function
            if (this.signalType == SignalType.SIGNAL_TYPE_MIL1399)
            {
                if ((((this.apparntPower / 1000) > 1) ||
                (this.cycleFreq == 400)))
                {
                    this.limitAmp = this.tableMIL;
                }
                else if (this.rmsA > 2)
                    this.limitAmp = this.tableMIL;
                else
                    this.limitAmp = this.tableMILRating;
            }
            else
            {
                if (this.limitAmpDataTable == null)
                {
                    return null;
                }
                else
                {
                    this.limitAmp = new double[this.limitAmpDataTable.Rows.Count];

                    for (int i = 0; i < this.limitAmpDataTable.Rows.Count; i++)
                    {
                        // Direct unboxing cast, so a cell holding an int, a decimal or DBNull
                        // throws InvalidCastException instead of converting.
                        this.limitAmp[i] = ((double)this.limitAmpDataTable.Rows[i][1]);
                    }
                }

                
            }

            return this.limitAmp;
            
 }


        /// <summary>
        /// THD_F_Current and THD_R_Current go into the TotalHarmonicDistF and TotalHarmonicDistR
        /// columns of ResultsHarmonicDist. The V-THD and I-THD rows of the summary table use
        /// HarmonicDistortionVoltage and HarmonicDistortionCurrent instead.
        /// </summary>
        protected double mTHD_F_Current;
        public double THD_F_Current
        {
            get { return mTHD_F_Current; }
            set { mTHD_F_Current = value; }
        }

        protected double mTHD_F_Voltage;
        public double THD_F_Voltage
        {
            get { return mTHD_F_Voltage; }
            set { mTHD_F_Voltage = value; }
        }

        protected double mTHD_R_Voltage;
        public double THD_R_Voltage
        {
            get { return mTHD_R_Voltage; }
            set { mTHD_R_Voltage = value; }
        }

        protected double mTHD_R_Current;
        public double THD_R_Current
        {
            get { return mTHD_R_Current; }
            set { mTHD_R_Current = value; }
        }

        protected double mRMS_Voltage;
        public double RMS_Voltage
        {
            get { return mRMS_Voltage; }
            set { mRMS_Voltage = value; }
        }

        protected double mRMS_Current;
        public double RMS_Current
        {
            get { return mRMS_Current; }
            set { mRMS_Current = value; }
        }



        private double[] harmonicFrequencyArray;
        /// <summary>
        /// Converted with ToString into the Frequency column of the marker table, one entry per
        /// harmonic up to HarmonicOrder.
        /// </summary>
        public double[] HarmonicFrequencyArray
        {
            get { return harmonicFrequencyArray; }
            set { harmonicFrequencyArray = value; }
        }

        private double[] harmonicFreqIndex;
        /// <summary>
        /// createXArrays adds this same array reference for every plot series, so all series share
        /// one X axis and a change to it moves them all.
        /// </summary>
        public double[] HarmonicFreqIndex
        {
            get { return harmonicFreqIndex; }
            set { harmonicFreqIndex = value; }
        }

        private double[] harmonicArrayAmp;
        /// <summary>
        /// Main input: the measured amplitude per harmonic in amps, with the fundamental at index
        /// 0. The MIL and 61000-3-2 providers use it to scale limits and compute percentages, and
        /// while it is null GetResultDataTables returns null. The AM14 provider replaces it with an
        /// array averaged from the capture collections, so in that mode the values set here only
        /// feed the class C fundamental check.
        /// </summary>
        public double[] HarmonicArrayAmp
        {
            get { return harmonicArrayAmp; }
            set { harmonicArrayAmp = value; }
        }

        private double[] phaseArrayAmp;
        /// <summary>
        /// Copied into the HarmonicPhase column of the marker table; no provider reads it.
        /// </summary>
        public double[] PhaseArrayAmp
        {
            get { return phaseArrayAmp; }
            set { phaseArrayAmp = value; }
        }

        private double[] harmonicArrayAmpPer;
        /// <summary>
        /// Caller-supplied percentage shown in the HarmonicMagPer column of the marker table. The
        /// providers compute their own percentages into separate arrays and leave this one alone.
        /// </summary>
        public double[] HarmonicArrayAmpPer
        {
            get { return harmonicArrayAmpPer; }
            set { harmonicArrayAmpPer = value; }
        }
        private double[] harmonicArraydB;

        public double[] HarmonicArraydB
        {
            get { return harmonicArraydB; }
            set 
            {
            }
        }

        /// <summary>
        /// Multiplying a natural log by this gives a base-10 log, so Math.Log(100) * LN_2_LOG = 2.
        /// Every dB conversion below uses 20 * log10(amps) + 120, so 1 A gives 120 and 0.01 A gives
        /// 80.
        /// </summary>
        protected internal double LN_2_LOG = 1 / Math.Log(10);

        private StateForPlot state;

        /// <summary>
        /// Maps index 0 to the amp array and 1 to the dB array; 2, 3 and any other value give null.
        /// It does not trigger a generation run, so the dB array may be null or left over from an
        /// earlier run. The state name, or the number for an undefined index, is written to
        /// VerticleUnits.
        /// </summary>
        public double[] GetPlotArrayY(int index)
        {
            state = (StateForPlot)index;

            double[] arrayY;

            switch (state)
            {
                case StateForPlot.A:
                    {
                        arrayY = this.harmonicArrayAmp;
                        break;
                    }
                case StateForPlot.dB:
                    {
                        arrayY = this.harmonicArraydB;
                        break;
                    }
                case StateForPlot.dBm:
                    {
                        arrayY = null;
                        break;
                    }
                case StateForPlot.dBu:
                    {
                        arrayY = null;
                        break;
                    }
                default:
                    {
                        arrayY = null;
                        break;
                    }
            }
            this.verticleUnits = state.ToString();
            return arrayY;
        }

        private bool harmonicFilterEnabled;
        /// <summary>
        /// Together with the AM14 signal type, this switches the plot getters, tables and combined
        /// arrays to four series. Inside the AM14 provider it also picks which capture collection
        /// is averaged, and whether pass/fail is judged on peaks or on averages.
        /// </summary>
        public bool HarmonicFilterEnabled
        {
            get { return harmonicFilterEnabled; }
            set { harmonicFilterEnabled = value; }
        }

        private double[] peakFilteredHarmonicArrayAmp;

        /// <summary>
        /// Set by the AM14 provider, when the filter is on, to the per-harmonic maximum over the
        /// filtered captures.
        /// </summary>
        public double[] PeakFilteredHarmonicArrayAmp
        {
            get { return peakFilteredHarmonicArrayAmp; }
            set { peakFilteredHarmonicArrayAmp = value; }
        }
        private double[] avgFilteredHarmonicArrayAmp;

        /// <summary>
        /// Set by the AM14 provider, when the filter is on, to the averaged harmonicArrayAmp; it
        /// shares that array reference.
        /// </summary>
        public double[] AvgFilteredHarmonicArrayAmp
        {
            get { return avgFilteredHarmonicArrayAmp; }
            set { avgFilteredHarmonicArrayAmp = value; }
        }

        /// <summary>
        /// dB counterparts of the two arrays above, set in the same AM14 branch and read by the dB
        /// plot series and the filtered table rows.
        /// </summary>
        private double[] peakFilteredHarmonicArrayDb;
        private double[] avgFilteredHarmonicArrayDb;

        /// <summary>
        /// Returns the X arrays for the series of GetPlotArrayAmpY, matching their count and order:
        /// four in filtered AM14 mode, two otherwise. The lists from GetPlotColors and GetPlotKeys
        /// line up with them index by index.
        /// </summary>
        public IList<double[]> GetPlotArrayAmpX()
        {
            IList<double[]> arrayList = new List<double[]>();
            // Create X array double []
            createXArrays(arrayList);

            return arrayList;
        }

        /// <summary>
        /// Runs a generation pass first when none has completed yet. The X arrays themselves come
        /// straight from HarmonicFreqIndex, which no provider writes.
        /// </summary>
        private void createXArrays(IList<double[]> arrayList)
        {
            if (!resultsGenerated)
            {
                GetResultDataTables();
            }

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayList.Add(this.harmonicFreqIndex);
                arrayList.Add(this.harmonicFreqIndex);
                arrayList.Add(this.harmonicFreqIndex);
                arrayList.Add(this.harmonicFreqIndex);

            }
            else
            {
                arrayList.Add(this.harmonicFreqIndex);
                arrayList.Add(this.harmonicFreqIndex);
            }
        }

        private double rmsA;
        /// <summary>
        /// Measured RMS current. Above 2 it selects tableMIL in GetLimitTableAmp, and the second
        /// limit table in the MIL provider at non-400 frequencies. It also fills the Irms row and
        /// the TotalRMS column.
        /// </summary>
        public double RmsA
        {
            get { return rmsA; }
            set { rmsA = value; }
        }
        private double rmsV;
        public double RmsV
        {
            get { return rmsV; }
            set { rmsV = value; }
        }

        private double truePower;
        /// <summary>
        /// Measured true power. The 61000-3-2 provider divides it by apparent power for class C and
        /// passes it directly for class D. The AM14 provider compares it with InputPower, and the
        /// summary table shows it outside TPQ mode.
        /// </summary>
        public double TruePower
        {
            get { return truePower; }
            set { truePower = value; }
        }
        private double apparntPower;
        /// <summary>
        /// Divided by 1000 and compared with 1 in the MIL paths. It is also the class C divisor in
        /// the 61000-3-2 provider, where a value of zero gives an infinite or NaN ratio.
        /// </summary>
        public double ApparantPower
        {
            get { return apparntPower; }
            set { apparntPower = value; }
        }

        private double totalVoltageHarmonicDistortion;
        public double HarmonicDistortionVoltage
        {
            get { return totalVoltageHarmonicDistortion; }
            set { totalVoltageHarmonicDistortion = value; }
        }
        /// <summary>
        /// The root-sum-square of the measured partial odd harmonics, its limit and its status are
        /// written by the 61000-3-2 and AM14 providers and shown in the POHC rows. The status reads
        /// "Fail" until a provider has run.
        /// </summary>
        private double partialOddHarmonics;
        private double partialOddHarmonicsLimit;
        private string partialOddHarmonicsTestStatus = "Fail";
        private double totalCurrentHarmonicDistortion;
        public double HarmonicDistortionCurrent
        {
            get { return totalCurrentHarmonicDistortion; }
            set { totalCurrentHarmonicDistortion = value; }
        }

        private DataTable resultTableDbAbs;
        /// <summary>
        /// The setters of these result tables discard their value, so the tables can only be
        /// replaced by CreateDataTables. It builds new instances on every GetResultDataTables call,
        /// so table references callers kept from an earlier run stop being updated.
        /// </summary>
        public DataTable ResultTableDbAbs
        {
            get { return resultTableDbAbs; }
            set { }
        }
        private DataTable resultTableAmpPct;
        public DataTable ResultTableAmpPct
        {
            get { return resultTableAmpPct; }
            set { }
        }

        private DataTable resultTableAmpAbs;

        public DataTable ResultTableAmpAbs
        {
            get { return resultTableAmpAbs; }
            set { }
        }
        private DataTable resultTableDbPct;//tableno3

        public DataTable ResultTableDbPct
        {
            get { return resultTableDbPct; }
            set { }
        }
        private DataTable resultTable;

        public DataTable ResultTable
        {
            get { return resultTable; }
            set { }
        }

        private DataTable resultTableMarkerValues;

        public DataTable ResultTableMarkerValues
        {
            get { return  resultTableMarkerValues; }
            set { } 
        }

        private DataTable resultsHarmonicDist;

        public DataTable ResultsHarmonicDist
        {
            get { return  resultsHarmonicDist; }
            set { }
        }

        // OutPut:
        public int noOfRow { get; set; }

        /// <summary>
        /// Creates all seven tables from scratch; the parameter is compared with the AM14 type
        /// together with the filter flag. Rows are added positionally, so the column lists must
        /// match the order of values passed to Rows.Add in GetResultDataTables. Passing more values
        /// than there are columns throws ArgumentException.
        /// </summary>
        private void CreateDataTables(SignalType isAM14)
        {

            // Create DataTable1
            resultTable = new DataTable(measurementName + " Result Table");
            resultTable.TableName = measurementName + " Result Table";

            resultTableDbAbs = new DataTable(measurementName + " Table Db abs");
            resultTableDbAbs.TableName = measurementName + " Table Db abs";

            resultTableDbPct = new DataTable(measurementName + " Table in Db%"); 
            resultTableDbPct.TableName = measurementName + " Table in Db%";

            resultTableAmpPct = new DataTable(measurementName + " Table in Amp abs");
            resultTableAmpPct.TableName = measurementName + " Table in Amp abs";

            resultTableAmpAbs = new DataTable(measurementName + " Table in Amp %");
            resultTableAmpAbs.TableName = measurementName + " Table in Amp %" ;

            resultTableMarkerValues = new DataTable(measurementName + " Table in MarkerV rms and db");
            resultTableMarkerValues.TableName = measurementName + " Table in MarkerV rms and db" ;

            resultsHarmonicDist = new DataTable(measurementName + " Table in Harmonic dist");
            resultsHarmonicDist.TableName = measurementName + " Table in Harmonic dist" ;

            // Create Column dataTable 5
            resultTableMarkerValues.Columns.Add("HarmonicIndex", typeof(string));
            // Every marker column is string-typed, so GetResultDataTables formats the numbers
            // before adding them.
            resultTableMarkerValues.Columns.Add("Frequency", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicLimit", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicMagPer", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicMagRMS", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicMagdB", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicPhase", typeof(string));
            resultTableMarkerValues.Columns.Add("HarmonicResult", typeof(string));

            // Create Column Harmonic Distortion table Table6
            resultsHarmonicDist.Columns.Add("TotalHarmonicDistF", typeof(string));
            // Receives one row per run, holding the current THD values and the RMS current as
            // formatted text.
            resultsHarmonicDist.Columns.Add("TotalHarmonicDistR", typeof(string));
            resultsHarmonicDist.Columns.Add("TotalRMS", typeof(string));

            if (isAM14 == SignalType.SIGNAL_TYPE_IEC_AM14  && harmonicFilterEnabled)
            {
                // Create Column1
                resultTable.Columns.Add("Field", typeof(string));
                resultTable.Columns.Add("Value", typeof(string));
                resultTable.Columns.Add("Unit", typeof(string));

                // Create Column3
                resultTableDbAbs.Columns.Add("Harmonics", typeof(int));
                resultTableDbAbs.Columns.Add("Value", typeof(double));
                resultTableDbAbs.Columns.Add("Limits", typeof(double));
                resultTableDbAbs.Columns.Add("Margin", typeof(double));

                // The trailing space makes these three names distinct from the trio above, since a
                // DataTable rejects a duplicate column name. The first trio takes the averaged
                // values and this one takes the peak values.
                resultTableDbAbs.Columns.Add("Value ", typeof(double));
                resultTableDbAbs.Columns.Add("Limits ", typeof(double));
                resultTableDbAbs.Columns.Add("Margin ", typeof(double));

                resultTableDbAbs.Columns.Add("Status", typeof(string));

                // Create Column dataTable3
                resultTableDbPct.Columns.Add("Harmonics", typeof(int));
                resultTableDbPct.Columns.Add("Value", typeof(double));
                resultTableDbPct.Columns.Add("Limits", typeof(double));
                resultTableDbPct.Columns.Add("Margin", typeof(double));

                resultTableDbPct.Columns.Add("Value ", typeof(double));
                resultTableDbPct.Columns.Add("Limits ", typeof(double));
                resultTableDbPct.Columns.Add("Margin ", typeof(double));

                resultTableDbPct.Columns.Add("Status", typeof(string));

                // Create Column4
                resultTableAmpPct.Columns.Add("Harmonics", typeof(int));
                resultTableAmpPct.Columns.Add("Value", typeof(double));
                resultTableAmpPct.Columns.Add("Limits", typeof(double));
                resultTableAmpPct.Columns.Add("Margin", typeof(double));

                resultTableAmpPct.Columns.Add("Value ", typeof(double));
                resultTableAmpPct.Columns.Add("Limits ", typeof(double));
                resultTableAmpPct.Columns.Add("Margin ", typeof(double));

                resultTableAmpPct.Columns.Add("Status", typeof(string));

                // Create Column5
                resultTableAmpAbs.Columns.Add("Harmonics", typeof(int));
                resultTableAmpAbs.Columns.Add("Value", typeof(double));
                resultTableAmpAbs.Columns.Add("Limits", typeof(double));
                resultTableAmpAbs.Columns.Add("Margin", typeof(double));

                resultTableAmpAbs.Columns.Add("Value ", typeof(double));
                resultTableAmpAbs.Columns.Add("Limits ", typeof(double));
                resultTableAmpAbs.Columns.Add("Margin ", typeof(double));

                resultTableAmpAbs.Columns.Add("Status", typeof(string));



         
            }
            else
            {
                // Create Column dataTable1
                resultTable.Columns.Add("Field", typeof(string));
                // The summary table has the same layout in both modes: a field label, a formatted
                // value and a unit.
                resultTable.Columns.Add("Value", typeof(string));
                resultTable.Columns.Add("Unit", typeof(string));

                // Create Column dataTable3
                resultTableDbAbs.Columns.Add("Harmonics", typeof(int));
                // In unfiltered mode each harmonic table has a single value, limit and margin
                // column, followed by the status.
                resultTableDbAbs.Columns.Add("Value", typeof(double));
                resultTableDbAbs.Columns.Add("Limits", typeof(double));
                resultTableDbAbs.Columns.Add("Margin", typeof(double));
                resultTableDbAbs.Columns.Add("Status", typeof(string));

                // Create Column dataTable3
                resultTableDbPct.Columns.Add("Harmonics", typeof(int));
                resultTableDbPct.Columns.Add("Value", typeof(double));
                resultTableDbPct.Columns.Add("Limits", typeof(double));
                resultTableDbPct.Columns.Add("Margin", typeof(double));
                resultTableDbPct.Columns.Add("Status", typeof(string));

                // Create Column4
                resultTableAmpPct.Columns.Add("Harmonics", typeof(int));
                resultTableAmpPct.Columns.Add("Value", typeof(double));
                resultTableAmpPct.Columns.Add("Limits", typeof(double));
                resultTableAmpPct.Columns.Add("Margin", typeof(double));
                resultTableAmpPct.Columns.Add("Status", typeof(string));

                // Create Column5
                resultTableAmpAbs.Columns.Add("Harmonics", typeof(int));
                resultTableAmpAbs.Columns.Add("Value", typeof(double));
                resultTableAmpAbs.Columns.Add("Limits", typeof(double));
                resultTableAmpAbs.Columns.Add("Margin", typeof(double));
                resultTableAmpAbs.Columns.Add("Status", typeof(string));
            }
            
        }

        /// <summary>
        /// Returns the same thing as GetPlotArrayAmpX, since the X axis is the harmonic index in
        /// both the amp and the dB views.
        /// </summary>
        public IList<double[]> GetPlotArraydBX()
        {
            //instantiate the list
            IList<double[]> arrayList = new List<double[]>();

            // Create X array double []
            createXArrays(arrayList);

            // arrays to a List and return the List
            return arrayList;

        }

        /// <summary>
        /// Set at the end of a completed GetResultDataTables run and never cleared in this class.
        /// After the first run, the plot getters stop regenerating, so callers that change inputs
        /// must call GetResultDataTables themselves. The flag stays false when that call returns
        /// null for missing amplitudes, so each getter tries again.
        /// </summary>
        private bool resultsGenerated = false;

        /// <summary>
        /// The order pairs with the keys and colours: limit then values, or, in filtered AM14 mode,
        /// averaged limit, averaged values, the 1.5-times limit, then peak values.
        /// </summary>
        public IList<double[]> GetPlotArrayAmpY()
        {
            if (!resultsGenerated)
            {
                GetResultDataTables();

            }

            //instantiate the list
            IList<double[]> arrayList = new List<double[]>();

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayList.Add(this.limitAmp);
                arrayList.Add(this.avgFilteredHarmonicArrayAmp);

                arrayList.Add(this.filteredLimitAmp);
                arrayList.Add(this.peakFilteredHarmonicArrayAmp);

            }
            else
            {
                arrayList.Add(this.limitAmp);
                arrayList.Add(this.harmonicArrayAmp);

            }

            // arrays to a List and return the List
            return arrayList;

        }

        /// <summary>
        /// dB version of GetPlotArrayAmpY with the same ordering. Its values are the 20 *
        /// log10(amps) + 120 figures computed by the providers.
        /// </summary>
        public IList<double[]> GetPlotArraydBY()
        {
            if (!resultsGenerated)
            {
                GetResultDataTables();

            }

            //instantiate the list
            IList<double[]> arrayList = new List<double[]>();

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayList.Add(this.limitDb);
                arrayList.Add(this.avgFilteredHarmonicArrayDb);

                arrayList.Add(this.filteredLimitDb);
                arrayList.Add(this.peakFilteredHarmonicArrayDb);

            }
            else
            {
                arrayList.Add(this.limitDb);
                arrayList.Add(this.harmonicArraydB);

            }

            // arrays to a List and return the List
            return arrayList;

        }

        /// <summary>
        /// Gray marks a limit series and yellow a measured series, repeating per pair in the same
        /// order as GetPlotArrayAmpY.
        /// </summary>
        public IList<Color> GetPlotColors()
        {
            if (!resultsGenerated)
            {
                GetResultDataTables();

            }

            //instantiate the list
            IList<Color> arrayList = new List<Color>();

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayList.Add(System.Drawing.Color.Gray);       
                arrayList.Add(System.Drawing.Color.Yellow);
                arrayList.Add(System.Drawing.Color.Gray);       
                arrayList.Add(System.Drawing.Color.Yellow);

            }
            else
            {
                arrayList.Add(System.Drawing.Color.Gray);
                arrayList.Add(System.Drawing.Color.Yellow);

            }
            
            return arrayList;
        }

        
        /// <summary>
        /// Legend labels, in the same order as the Y series lists.
        /// </summary>
        public IList<string> GetPlotKeys()
        {
            if (!resultsGenerated)
            {
                GetResultDataTables();

            }

            //instantiate the list
            IList<string> arrayList = new List<string>();

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayList.Add("avg filtered limits");
                arrayList.Add("avg filtered values");

                arrayList.Add("peak filtered limits");
                arrayList.Add("peak filtered values");

            }
            else
            {
                arrayList.Add("Limits");
                arrayList.Add("HarmonicValues");

            }

          
            return arrayList;
        }
       

        /// <summary>
        /// Interleaves averaged and peak amplitudes per harmonic for filtered AM14 mode: with
        /// HarmonicOrder 2 the result is [avg1, peak1, avg2, peak2]. It returns null unless both
        /// filtered arrays exist, and only the AM14 provider with the filter on creates them. It
        /// triggers no generation run.
        /// </summary>
        public double[] GetCombinedArrayYAmp()
        {
            double[] arrayDb = null;

            if (this.avgFilteredHarmonicArrayAmp != null && this.peakFilteredHarmonicArrayAmp != null)
            {
                if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
                {
                    arrayDb = new double[this.mHarmonicOrder * 2];

                    for (int i = 0; i < mHarmonicOrder; i++)
                    {
                        arrayDb[2 * i] = this.avgFilteredHarmonicArrayAmp[i];

                        arrayDb[2 * i + 1] = this.peakFilteredHarmonicArrayAmp[i];
                    }


                }
                else
                {
                    arrayDb = new double[mHarmonicOrder];

                    for (int i = 0; i < mHarmonicOrder; i++)
                    {
                        arrayDb[i] = this.HarmonicArrayAmp[i];
                    }

                }
            }
            return arrayDb;
        }

        /// <summary>
        /// Same interleaving and the same null rule, applied to the dB arrays.
        /// </summary>
        public double[] GetCombinedArrayYdB()
        {
            double[] arrayDb = null;

            if (this.avgFilteredHarmonicArrayDb != null && this.peakFilteredHarmonicArrayDb != null)
            {
                if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
                {
                    arrayDb = new double[mHarmonicOrder * 2];

                    for (int i = 0; i < mHarmonicOrder; i++)
                    {
                        arrayDb[2 * i] = this.avgFilteredHarmonicArrayDb[i];

                        arrayDb[2 * i + 1] = this.peakFilteredHarmonicArrayDb[i];


                    }


                }
                else
                {
                    arrayDb = new double[mHarmonicOrder];

                    for (int i = 0; i < mHarmonicOrder; i++)
                    {
                        arrayDb[i] = this.harmonicArraydB[i];

                    }

                }
            }

            return arrayDb;
        }

        /// <summary>
        /// X values matching the combined Y arrays: harmonic numbers from 1, each repeated in
        /// filtered AM14 mode. HarmonicOrder 3 gives [1,1,2,2,3,3] there and [1,2,3] otherwise.
        /// </summary>
        public double[] GetCombinedArrayX()
        {
            double[] arrayX;
            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayX = new double[mHarmonicOrder * 2];

                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    arrayX[2 * i] = i + 1;
                    arrayX[2 * i + 1] = i + 1;

                }



            }
            else
            {
                arrayX = new double[mHarmonicOrder];

                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    arrayX[i] = i+1;

                }

            }

            return arrayX;
        }

        /// <summary>
        /// One status string per harmonic, written by each provider: "Pass", "Fail", or "-NA-"
        /// where the limit is zero.
        /// </summary>
        string[] passFailResult;

        public string[] PassFailResult
        {
            get { return passFailResult; }
            set { passFailResult = value; }
        }


        /// <summary>
        /// Repeats each harmonic's status for its averaged and peak entries, so it lines up with
        /// the combined arrays. It throws NullReferenceException if no provider has run yet.
        /// </summary>
        public string[] GetCombinedArrayResult()
        {
            string[] arrayStatus;
            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                arrayStatus = new string[mHarmonicOrder * 2];


                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    arrayStatus[2 * i] = passFailResult[i];
                    arrayStatus[2 * i + 1] = passFailResult[i];



                }


            }
            else
            {
                arrayStatus = new string[mHarmonicOrder];

                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    arrayStatus[i] = passFailResult[i];

                }
            }
            return arrayStatus;
        }

        /// <summary>
        /// Runs a full evaluation. It recreates the tables, returns null if no amplitudes are set,
        /// dispatches to the provider for the signal type, then fills the four harmonic tables and
        /// the summary, marker and distortion tables. The returned list holds, in order, the dB
        /// absolute, dB percent, amp absolute, amp percent and summary tables. The marker and
        /// distortion tables are reachable only through their properties.
        /// </summary>
        public IList<DataTable> GetResultDataTables()
        {


            // create the tables again in case the limit changes
            CreateDataTables(signalType);

            // instantiate the list
            IList<DataTable> arrayList = new List<DataTable>();

            // The tables were already recreated above, so a null return leaves them empty and
            // leaves resultsGenerated false.
            if (harmonicArrayAmp == null)
            {
                return null;
            }
                // Only these three signal types run a provider.
                switch (this.signalType)
                {
                    case SignalType.SIGNAL_TYPE_61000_3_2:
                        this.IECHarmonicResultsProvider();
                        break;
                    case SignalType.SIGNAL_TYPE_IEC_AM14:
                        this.AM14HarmonicResultsProvider();
                        break;
                    case SignalType.SIGNAL_TYPE_MIL1399:
                        this.MILHarmonicResultsProvider();
                        break;
                }



            // This test mirrors the one in CreateDataTables, so the row width matches the columns
            // just built.
            if (this.signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {
                for (int i = 0; i < this.mHarmonicOrder; i++)
                {
                    // Each filtered row holds eight values: harmonic number, averaged value,
                    // limit, averaged margin, peak value, 1.5-times limit, peak margin and status.
                    // Measured values are rounded to 10 decimal places, while limits and margins
                    // go in unrounded.
                    resultTableDbAbs.Rows.Add(i + 1, Math.Round(this.avgFilteredHarmonicArrayDb[i], 10), this.limitDb[i], this.MarginDiffDbAvg[i], Math.Round(this.peakFilteredHarmonicArrayDb[i], 10), this.filteredLimitDb[i], this.MarginDiffDbPeak[i], passFailResult[i]);

                    resultTableDbPct.Rows.Add(i + 1, Math.Round(this.avgFilteredHarmonicArrayDb[i], 10), this.limitDb[i], this.MarginPctDbAvg[i], Math.Round(this.peakFilteredHarmonicArrayDb[i], 10), this.filteredLimitDb[i], this.MarginPctDbPeak[i], passFailResult[i]);

                    resultTableAmpAbs.Rows.Add(i + 1, Math.Round(this.avgFilteredHarmonicArrayAmp[i], 10), this.limitAmp[i], this.MarginDiffAmpAvg[i], Math.Round(this.peakFilteredHarmonicArrayAmp[i], 10), this.filteredLimitAmp[i],this.MarginDiffAmpPeak[i], passFailResult[i]);
                    resultTableAmpPct.Rows.Add(i + 1, Math.Round(this.avgFilteredHarmonicArrayAmp[i], 10), this.limitAmp[i], this.MarginPctAmpAvg[i], Math.Round(this.peakFilteredHarmonicArrayAmp[i], 10), this.filteredLimitAmp[i],this.MarginPctAmpPeak[i], passFailResult[i]);
                }
                arrayList.Add(resultTableDbAbs);
                
            }
            else
            {
                for (int i = 0; i < this.mHarmonicOrder; i++)
                {
                    // Unfiltered rows hold harmonic number, value, limit, margin and status. The
                    // percent tables put the percent-of-fundamental from marginPctDb and
                    // marginPctAmp in their Margin column.
                    resultTableDbAbs.Rows.Add(i + 1, Math.Round(this.harmonicArraydB[i], 10), this.limitDb[i], this.marginArraydB[i], passFailResult[i]);
                    resultTableDbPct.Rows.Add(i + 1, Math.Round(this.harmonicArraydB[i], 10), this.limitDb[i], this.marginPctDb[i], passFailResult[i]);
                    resultTableAmpAbs.Rows.Add(i + 1, Math.Round(this.harmonicArrayAmp[i], 10), this.limitAmp[i], this.marginArrayAmps[i], passFailResult[i]);
                    resultTableAmpPct.Rows.Add(i + 1, Math.Round(this.harmonicArrayAmp[i], 10), this.limitAmp[i], this.marginPctAmp[i], passFailResult[i]);
                }
                arrayList.Add(resultTableDbAbs);
                
            }

            arrayList.Add(resultTableDbPct);
            arrayList.Add(resultTableAmpAbs);
            arrayList.Add(resultTableAmpPct);

     
            this.resultTable.Clear();

            // Add all the rows (row values
            if (signalType != SignalType.SIGNAL_TYPE_MIL1399)
            {
                // This row supplies only two values, leaving its Unit cell null; MIL1399 results
                // omit it.
                resultTable.Rows.Add("Class", className);
            }
            // The static formatter appends the unit to the value text, and the unit is also stored
            // in the Unit column.
            resultTable.Rows.Add("V-THD", GetFormattedValue(totalVoltageHarmonicDistortion, "%"), "%");
            
            resultTable.Rows.Add("I-THD", GetFormattedValue(totalCurrentHarmonicDistortion, "%"), "%");
            resultTable.Rows.Add("Irms", GetFormattedValue(rmsA, "A"), "A");
            resultTable.Rows.Add("V⒡ rms", GetFormattedValue(rmsV, "V"), "V");
            


            // cycleFreq, the set measurement frequency, goes in this row; calcFreq goes in the
            // next.
            resultTable.Rows.Add("Harmonic Frequency", GetFormattedValue(cycleFreq, "Hz"), "Hz");
            resultTable.Rows.Add("Actual Signal Frequency", GetFormattedValue(calcFreq, "Hz"), "Hz");

            // POHC Measured, POHC Limit, POHC Status
            if ((this.signalType == SignalType.SIGNAL_TYPE_IEC_AM14) || (this.isTPQ && (this.signalType == SignalType.SIGNAL_TYPE_61000_3_2)))
            {
                // POHC rows appear for every AM14 run and for 61000-3-2 only in TPQ mode, matching
                // where the providers compute the sums; MIL1399 never shows them.
                resultTable.Rows.Add("POHC Measured", this.GetFormattedValue(this.partialOddHarmonics), string.Empty);
                resultTable.Rows.Add("POHC Limit", this.GetFormattedValue(this.partialOddHarmonicsLimit), string.Empty);
                resultTable.Rows.Add("POHC Status", this.partialOddHarmonicsTestStatus, string.Empty);
            }


            // In TPQ mode the power rows come from the power-quality object's fields rather than
            // the TruePower property. Only TPQ mode adds apparent power, the crest factors and the
            // power factor.
            if (this.isTPQ && this.pQObj != null)
            {
                // add TPQ results

                // Row6
                resultTable.Rows.Add("True Power", GetFormattedValue(this.pQObj.truePower, "W"), "W");

                // Row7
                resultTable.Rows.Add("Apparent Power", GetFormattedValue(this.pQObj.apparantPower, "VA"), "VA");

                // Row8
                resultTable.Rows.Add("V Crest Factor", this.GetFormattedValue(this.pQObj.voltageCrestFactor), string.Empty);

                // Row9
                resultTable.Rows.Add("I Crest Factor", this.GetFormattedValue(this.pQObj.currentCrestFactor), string.Empty);

                // Row10
                resultTable.Rows.Add("Power Factor", this.GetFormattedValue(this.pQObj.powerFactor), string.Empty);

            }
            else
            {
                resultTable.Rows.Add("True Power", GetFormattedValue(this.TruePower, "W"), "W");
            }

            arrayList.Add(resultTable);

            if (signalType == SignalType.SIGNAL_TYPE_IEC_AM14 && harmonicFilterEnabled)
            {

                // Filtered mode adds two blocks of HarmonicOrder rows, so harmonic numbers repeat.
                // The first block shows averaged amplitude and dB, and the second shows the
                // peak-filtered amplitude and dB; limit, percentage, phase and status appear in
                // both.
                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    this.resultTableMarkerValues.Rows.Add((i + 1).ToString(), this.HarmonicFrequencyArray[i].ToString(), this.GetFormattedValue(this.limitAmp[i]), this.GetFormattedValue(this.HarmonicArrayAmpPer[i]), this.GetFormattedValue(this.HarmonicArrayAmp[i]), this.GetFormattedValue(this.HarmonicArraydB[i]), this.GetFormattedValue(this.PhaseArrayAmp[i]),this.PassFailResult[i]);
                }

                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    this.resultTableMarkerValues.Rows.Add((i + 1).ToString(), this.HarmonicFrequencyArray[i].ToString(), this.GetFormattedValue(this.limitAmp[i]), this.GetFormattedValue(this.HarmonicArrayAmpPer[i]), this.GetFormattedValue(this.PeakFilteredHarmonicArrayAmp[i]), this.GetFormattedValue(this.peakFilteredHarmonicArrayDb[i]), this.GetFormattedValue(this.PhaseArrayAmp[i]), this.PassFailResult[i]);
                }


            }
            else
            {
                
                for (int i = 0; i < mHarmonicOrder; i++)
                {
                    this.resultTableMarkerValues.Rows.Add((i + 1).ToString(), this.HarmonicFrequencyArray[i].ToString(), this.GetFormattedValue(this.limitAmp[i]), this.GetFormattedValue(this.HarmonicArrayAmpPer[i]), this.GetFormattedValue(this.HarmonicArrayAmp[i]), this.GetFormattedValue(this.HarmonicArraydB[i]), this.GetFormattedValue(this.PhaseArrayAmp[i]), this.PassFailResult[i]);
                }


            }



         
            // Table 5
            resultsHarmonicDist.Rows.Add(this.GetFormattedValue(this.THD_F_Current), this.GetFormattedValue(this.THD_R_Current), this.GetFormattedValue(this.RmsA));

            // Marks the results as current, so the plot getters stop calling this method
            // implicitly.
            resultsGenerated = true;
            return arrayList;
        }

       

        /// <summary>
        /// Builds a new NumberToScientificFormatter with argument 4 on each call and returns its
        /// stringForScopeValue text. The static overload below appends the unit with no separator.
        /// </summary>
        public string GetFormattedValue(double resultValue)
        {
            string resultValueFormatted = string.Empty;
            NumberToScientificFormatter formatter = new NumberToScientificFormatter(4);

            resultValueFormatted = formatter.stringForScopeValue(resultValue);
            return resultValueFormatted;
        }
        public static string GetFormattedValue(double resultValue, string unit)
        {
            string resultValueFormatted = string.Empty;
            NumberToScientificFormatter formatter = new NumberToScientificFormatter(4);

            resultValueFormatted = formatter.stringForScopeValue(resultValue);
            return resultValueFormatted + unit;
        }



        /// <summary>
        /// Copies column 1 of every ImpedanceTable row into impedanceArray and returns it, or
        /// returns null when no table is set. Each cell must hold a boxed double.
        /// </summary>
        public double[] GetImpedanceArray()
        {
            if (this.impedanceTable == null)
            {
                return null;
            }
            else
            {
                this.impedanceArray = new double[this.impedanceTable.Rows.Count];

                if (this.impedanceTable != null)
                {
                    for (int i = 0; i < this.impedanceTable.Rows.Count; i++)
                    {
                        this.impedanceArray[i] = ((double)ImpedanceTable.Rows[i].ItemArray[1]);
                    }
                    return this.impedanceArray;
                }
            }
            return null;
        }
        // this is maths ops
        public double[] GetLimitArrayDb(double[] input)
        {
            // Converts each limit to 20 * log10(amps) + 120, clamped below at 0. For example, 0.1
            // A gives 100 and 1e-6 A gives 0. A zero limit gives negative infinity before the
            // clamp, so it ends up as 0.
            double[] output = new double[input.Length];
            if (input != null)
            {
                for (int i = 0; i < input.Length; i++)
                {
                    // Log of input arra

                    double value = 20 * (Math.Log(input[i])) * (1 / Math.Log(10)) + 120;
                    output[i] = Math.Max(0, value);
                }
            }
            return output;
        }

        /// <summary>
        /// Applies the same conversion as GetLimitArrayDb to the given amplitudes.
        /// </summary>
        public double[] GetHarmonicArrayDb(double[] input)
        {
            double[] output = new double[this.harmonicArrayAmp.Length];
            if (this.harmonicArrayAmp != null)
            {
                for (int i = 0; i < input.Length; i++)
                {
                    // Log of input arra

                    double value = 20 * (Math.Log(input[i])) * (1 / Math.Log(10)) + 120;
                    output[i] = Math.Max(0, value);
                }
            }
            return output;
        }


         

        // OutPut
        private double[] marginDiffAmp;
        /// <summary>
        /// Amp margins from the last MIL, 61000-3-2 or unfiltered AM14 run: limit minus measured
        /// amps, positive when under the limit. A 0.5 A limit with 0.3 A measured gives 0.2, and
        /// zero-limit harmonics keep 0.
        /// </summary>
        public double[] MarginDiffAmp
        {
            get { return marginDiffAmp; }
            set { marginDiffAmp = value; }
        }
        private double[] marginPctAmp;
        
        /// <summary>
        /// The providers store percent of fundamental here: each harmonic's amps divided by the
        /// fundamental's amps, times 100. So 0.5 A against a 5 A fundamental gives 10, and the
        /// value stays 0 when the fundamental is not positive.
        /// </summary>
        public double[] MarginPctAmp
        {
            get { return marginPctAmp; }
            set { marginPctAmp = value; }
        }

        /// <summary>
        /// Averaged and peak margin and percentage arrays, set only in filtered AM14 mode and read
        /// only by the filtered table rows.
        /// </summary>
        private double[] MarginDiffAmpAvg;
        private double[] MarginDiffAmpPeak;
        private double[] MarginPctAmpAvg;
        private double[] MarginPctAmpPeak;
        private double[] MarginDiffDbAvg;
        private double[] MarginDiffDbPeak;
        private double[] MarginPctDbAvg;
        private double[] MarginPctDbPeak;

        /// <summary>
        /// Limit dB minus measured dB, clamped at 0, so a failing harmonic shows 0 rather than a
        /// negative figure. A 100 dB limit with 94 dB measured gives 6.
        /// </summary>
        private  double[] marginDiffDb;

        // OutPut
        public double[] MarginDiffDb
        {
            get { return marginDiffDb; }
            set { marginDiffDb = value; }
        }
        /// <summary>
        /// Percent of fundamental computed on the dB values, so it is not an amplitude ratio: 100
        /// dB over a 140 dB fundamental gives about 71.4.
        /// </summary>
        private  double[] marginPctDb;
        

        public double[] MarginPctDb
        {
            get { return marginPctDb; }
            set { marginPctDb = value; }
        }

        /// <summary>
        /// dB form of the 1.5-times AM14 limits, clamped at 0.
        /// </summary>
        private  double[] filteredLimitDb;

        public double[] FilteredLimitDb
        {
            get { return filteredLimitDb; }
            set { filteredLimitDb = value; }
        }
        /// <summary>
        /// dB form of limitAmp, clamped at 0 and rebuilt on every provider run.
        /// </summary>
        private  double[] limitDb;

        public double[] LimitDb
        {
            get { return limitDb; }
            set { limitDb = value; }
        }

        

        // test setting
        private double inputPower;
        /// <summary>
        /// Measured power factor. The AM14 class C path at 25 W or more compares it with
        /// InputpowerFactor.
        /// </summary>
        private double powerFactor;

        public double PowerFactor
        {
            get { return powerFactor; }
            set { powerFactor = value; }
        }
        /// <summary>
        /// Reference power for AM14 classes C and D. When TruePower lies strictly within 10 percent
        /// of it, this value is used instead of the measured one. With 100 here, a measured 105
        /// uses 100, while 115 uses 115.
        /// </summary>
        public double InputPower
        {
            get { return inputPower; }
            set { inputPower = value; }
        }
        /// <summary>
        /// Reference power factor, 1.0 by default, with the same strict 10 percent band. At 0.9,
        /// any measured power factor between 0.81 and 0.99 is replaced by 0.9.
        /// </summary>
        private double inputpowerFactor = 1.0;

        public double InputpowerFactor
        {
            get { return inputpowerFactor; }
            set { inputpowerFactor = value; }
        }
        /// <summary>
        /// Reference fundamental current for AM14 class C at 25 W or more. A measured fundamental
        /// within 10 percent of it is replaced by this value before the limits are scaled.
        /// </summary>
        private double inputFandamentalCurrent;

        public double InputFandamentalCurrent
        {
            get { return inputFandamentalCurrent; }
            set { inputFandamentalCurrent = value; }
        }

        private double InputPowerAuto;

        // intermediate calculation arrays
        private double[] marginArrayAmps;
        /// <summary>
        /// Working arrays the providers allocate on each run. The public margin and filtered
        /// properties end up pointing at these same arrays, not at copies.
        /// </summary>
        private double[] marginArraydB;
        private double[] filteredMarginAmps;
        private double[] filteredMargindB;
        private double[] filteredPercFundamentalAmps;
        private double[] filteredPercFundamentaldB;
        private double[] percFundamentalArrayAmps;
        private double[] percFundamentalArraydB;
        private double[] filteredHarmonicsAmps;
        private double[] filteredHarmonicsdB;

        private void CalculateResultsIEC()
        {

            double[] required = GetLimitTableAmp();
            // Convert limit to DB

            double[] converted = GetLimitArrayDb(this.limitAmp);//original limit
            this.limitDb = converted;


            double val;
            int j;



            double[] input = harmonicArrayAmp;
            double[] harmonicArrayDbTemp = GetHarmonicArrayDb(this.harmonicArrayAmp);
            this.harmonicArraydB = harmonicArrayDbTemp;
            double[] marginArraysAmps = new double[this.mHarmonicOrder];
            double[] marginArrayPct = new double[this.mHarmonicOrder];

            double[] marginArrayDb = new double[this.mHarmonicOrder];
            double[] marginArrayDbPer = new double[this.mHarmonicOrder];
            string[] passFailResults = new string[this.mHarmonicOrder];

            switch (this.className)
            {
                case "Class A":
                case "Class B":
                case "Class D":
                    break;
                case "Class C":
                    val = input[0];
                    required[1] *= val;
                    for (j = 2; j < required.Length; j += 2)
                    {
                        required[j] *= val;
                    }
                    break;
                default:
                    return;
            }

            double[] d2 = GetMarginDiff(marginArraysAmps, this.limitAmp,input);
            double[] g = GetMarginPct(marginArrayPct, input);
            double[] g2 = GetMarginDiff(marginArrayDb, converted, harmonicArrayDbTemp);
            double[] g1 = GetMarginPct(marginArrayDbPer, harmonicArrayDbTemp);
            string[] passFailResults1 = GetPassFailResults(required, d2);

            marginDiffAmp = d2;
            marginPctAmp = g;

            marginDiffDb = g2;
            marginPctDb = g1;
            this.passFailResult = passFailResults1;




        }
        /// <summary>
        /// Gets MIL limits from CHMILStandardLimitsProvider and multiplies them by the fundamental
        /// amplitude from the 2nd harmonic upward. It then judges each harmonic, converts to dB and
        /// computes percentages. It never touches testResult or the POHC fields, so the POHC values
        /// from an earlier run remain, but MIL results do not show them.
        /// </summary>
        public virtual void MILHarmonicResultsProvider()
        {
            double milTruePower = this.apparntPower / 1000.0;
            double inputCurrent = this.rmsA;
            bool istable2 = false;
            // At exactly 400 only apparent power above 1000 selects the second table; at any other
            // frequency only RMS current above 2 does. So 60 Hz with 2.5 A selects it, while 400
            // Hz with 2.5 A and 800 apparent power does not.
            if (this.cycleFreq == 400)
            {
                if (milTruePower > 1.0)
                {
                    istable2 = true;
                }
            }
            else if (inputCurrent > 2.0)
            {
                istable2 = true;
            }
            CHMILStandardLimitsProvider milchStandardLimitObj = new CHMILStandardLimitsProvider(this.mHarmonicOrder);
            this.passFailResult = new string[this.mHarmonicOrder];
            this.marginArrayAmps = new double[this.mHarmonicOrder];
            this.marginArraydB = new double[this.mHarmonicOrder];
            this.percFundamentalArrayAmps = new double[this.mHarmonicOrder];
            this.percFundamentalArraydB = new double[this.mHarmonicOrder];
            this.harmonicArraydB = new double[this.mHarmonicOrder];
            this.limitAmp = new double[this.mHarmonicOrder];
            this.limitDb = new double[this.mHarmonicOrder];

            // Every harmonic starts as "-NA-" with zero margins, and only harmonics with a nonzero
            // limit get a Pass or Fail.
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                this.passFailResult[i] = this.na;
                this.marginArrayAmps[i] = 0.0;
                this.marginArraydB[i] = 0.0;
                this.percFundamentalArrayAmps[i] = 0.0;
                this.percFundamentalArraydB[i] = 0.0;
            }
            double[] limitTable1399 = new double[this.mHarmonicOrder];
            limitTable1399 = milchStandardLimitObj.getMILStandardLmitArray(istable2);
            // The array from the limits provider must have at least HarmonicOrder entries, or
            // Array.Copy throws ArgumentException.
            Array.Copy(limitTable1399, 0, this.limitAmp, 0, this.mHarmonicOrder);
            // new LimitAmp = (From Table) * Fundamental Value
            double fundamentalValue = harmonicArrayAmp[0];

            // Starting at 1 leaves the fundamental's own limit unscaled. A table value of 0.03
            // with a 5 A fundamental makes the 2nd harmonic limit 0.15 A.
            for (int i = 1; i < this.mHarmonicOrder; i++)
            {
                this.limitAmp[i] = this.limitAmp[i] * fundamentalValue;
            }
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {

                // A harmonic exactly at its limit has margin 0 and passes; any excess fails.
                if (System.Math.Abs(this.limitAmp[i]) > 0)
                {
                    this.marginArrayAmps[i] = this.limitAmp[i] - this.harmonicArrayAmp[i];

                    if (0 > (this.marginArrayAmps[i]))
                    {
                        this.passFailResult[i] = this.fail;
                    }
                    else
                    {
                        this.passFailResult[i] = this.pass;
                    }
                }

                // limitDb is clamped at 0 but harmonicArraydB is not, so a zero amplitude gives
                // negative infinity dB. The dB margin is clamped at 0, so a failing harmonic shows
                // a dB margin of 0.
                this.limitDb[i] = Math.Max(0, 20 * Math.Log(this.limitAmp[i]) * this.LN_2_LOG + 120);
                this.harmonicArraydB[i] = 20 * Math.Log(this.harmonicArrayAmp[i]) * this.LN_2_LOG + 120;
                this.marginArraydB[i] = Math.Max(0, this.limitDb[i] - this.harmonicArraydB[i]);

                // Percent of fundamental: 0.5 A against a 5 A fundamental gives 10, and the
                // fundamental itself gives 100. The dB percentages divide dB values in the same
                // way.
                if (this.harmonicArrayAmp[0] > 0)
                {
                    this.percFundamentalArrayAmps[i] = ((this.harmonicArrayAmp[i] / this.harmonicArrayAmp[0]) * 100);
                }
                if (this.harmonicArraydB[0] > 0)
                {
                    this.percFundamentalArraydB[i] = ((this.harmonicArraydB[i] / this.harmonicArraydB[0]) * 100);
                }

            }
            this.marginDiffAmp = this.marginArrayAmps;
            this.marginDiffDb = this.marginArraydB;
            this.marginPctAmp = this.percFundamentalArrayAmps;
            this.marginPctDb = this.percFundamentalArraydB;
        }
        /// <summary>
        /// Resets the working arrays and sets testResult to "Pass", then picks limits. In
        /// "Standard" mode, classes C and D come from CHStandardLimitsProvider, which is passed
        /// true over apparent power for C or true power for D. Everything else uses
        /// GetLimitTableAmp. Class C limits are then scaled by the fundamental, and pass/fail, dB
        /// values and percentages follow as in the MIL provider, plus the partial odd harmonic
        /// check in TPQ mode.
        /// </summary>
        public virtual void IECHarmonicResultsProvider()
        {
            // Standard Mode
            string standardClass = this.className;
            CHStandardLimitsProvider iecStandardLimitsProvdrObj = new CHStandardLimitsProvider(this.mHarmonicOrder);
            // Turns to "Fail" on any failing harmonic, or on the partial odd harmonic check in TPQ
            // mode. It becomes the POHC status shown in the summary.
            this.testResult = this.pass;
            this.passFailResult = new string[this.mHarmonicOrder];
            this.marginArrayAmps = new double[this.mHarmonicOrder];
            this.marginArraydB = new double[this.mHarmonicOrder];
            this.percFundamentalArrayAmps = new double[this.mHarmonicOrder];
            this.percFundamentalArraydB = new double[this.mHarmonicOrder];
            this.harmonicArraydB = new double[this.mHarmonicOrder];
            this.limitAmp = new double[this.mHarmonicOrder];
            this.limitDb = new double[this.mHarmonicOrder];
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                this.passFailResult[i] = this.na;
                this.marginArrayAmps[i] = 0.0;
                this.marginArraydB[i] = 0.0;
                this.percFundamentalArrayAmps[i] = 0.0;
                this.percFundamentalArraydB[i] = 0.0;
            }
            double TVPowerFactor = 0;

            double[] verticleLimitTable = new double[this.mHarmonicOrder];
            // For classes A and B this stays 0 and is never passed on, since those classes take
            // their limits from GetLimitTableAmp.
            if (standardClass.Equals(this.classC))
            {
                TVPowerFactor = (this.truePower / this.apparntPower);
            }
            else if(standardClass.Equals(this.classD))
            {
                TVPowerFactor = (this.truePower);
            }
            
            // Exact, case-sensitive match with "Standard"; any other mode text uses
            // LimitAmpDataTable for every class.
            if (this.mode.Equals("Standard"))
            {
                if (standardClass.Equals(this.classC) || standardClass.Equals(this.classD))
                {
                    verticleLimitTable = iecStandardLimitsProvdrObj.getStandardLimitArray(standardClass, TVPowerFactor);
                }
                else
                    verticleLimitTable = GetLimitTableAmp();
            }
            else
                verticleLimitTable = GetLimitTableAmp();

            // Both limit sources must yield at least HarmonicOrder entries. GetLimitTableAmp
            // returns null for a null LimitAmpDataTable, and Array.Copy then throws
            // ArgumentNullException. When GetLimitTableAmp is the source, limitAmp already is that
            // array, so the copy reads and writes the same storage.
            Array.Copy(verticleLimitTable, 0, this.limitAmp, 0, this.mHarmonicOrder);
            // Index 1 is the 2nd harmonic, and the even indices from 2 are harmonics 3, 5, 7 and
            // onward; the other indices keep their table values. A table value of 0.3 with a 2 A
            // fundamental makes the 3rd harmonic limit 0.6 A.
            if (standardClass.Equals(this.classC))
            {
                double fundamentalValue = this.harmonicArrayAmp[0];
                this.limitAmp[1] = this.limitAmp[1] * fundamentalValue;
                for (int j = 2; j < this.mHarmonicOrder; j += 2)
                {
                    this.limitAmp[j] = this.limitAmp[j] * fundamentalValue;
                }
            }
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                if (System.Math.Abs(this.limitAmp[i]) > 0)
                {

                    this.marginArrayAmps[i] = this.limitAmp[i] - this.harmonicArrayAmp[i];
                    if (marginArrayAmps[i] < 0.0)
                    {
                        this.passFailResult[i] = this.fail;
                        this.testResult = this.fail;
                    }
                    else
                    {
                        this.passFailResult[i] = this.pass;
                    }
                }

                this.limitDb[i] = Math.Max(0, 20 * Math.Log(this.limitAmp[i]) * this.LN_2_LOG + 120);
                this.harmonicArraydB[i] = (20 * Math.Log(this.harmonicArrayAmp[i]) * this.LN_2_LOG + 120);
                // The dB margin is computed only where a limit exists; elsewhere it stays 0.
                if (System.Math.Abs(this.limitAmp[i]) > 0)
                {
                    this.marginArraydB[i] = Math.Max(0.0, this.limitDb[i] - this.harmonicArraydB[i]);
                }

                if (this.harmonicArrayAmp[0] > 0)
                {
                    this.percFundamentalArrayAmps[i] = ((this.harmonicArrayAmp[i] / this.harmonicArrayAmp[0]) * 100);
                }
                if (this.harmonicArraydB[0] > 0)
                {
                    this.percFundamentalArraydB[i] = ((this.harmonicArraydB[i] / this.harmonicArraydB[0]) * 100);
                }

            }
            double Hp2 = 0, Hp3 = 0;
            if (this.isTPQ)
            {
                // Sums indices 20, 22 and so on below HarmonicOrder, that is harmonics 21, 23 and
                // up; with the default 40 this covers 21 through 39. Both sums are square-rooted,
                // and the check fails when the measured root exceeds the limit root. Outside TPQ
                // mode both stay 0.
                for (int i = 20; i < HarmonicOrder; i = i + 2)
                {
                    Hp2 = Hp2 + this.harmonicArrayAmp[i] * this.harmonicArrayAmp[i];
                    Hp3 = Hp3 + this.limitAmp[i] * this.limitAmp[i];

                }
                Hp3 = Math.Sqrt(Hp3);
                Hp2 = Math.Sqrt(Hp2);

                if (Hp2 > Hp3)
                {
                    this.testResult = this.fail;
                }

            }
            this.partialOddHarmonics = Hp2;
            this.partialOddHarmonicsLimit = Hp3;
            this.partialOddHarmonicsTestStatus = this.testResult;

            this.marginDiffAmp = this.marginArrayAmps;
            this.marginDiffDb = this.marginArraydB;
            this.marginPctAmp = this.percFundamentalArrayAmps;
            this.marginPctDb = this.percFundamentalArraydB;
        }

        private string mode = "Standard";
        public string Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        
        /// <summary>
        /// Each entry must be a double[] of at least HarmonicOrder amplitudes, one entry per
        /// capture. The unfiltered AM14 path averages them per harmonic, so captures of 0.2 and 0.4
        /// A give 0.3 A. An empty list gives NaN, because 0.0 / 0 is NaN.
        /// </summary>
        private ArrayList harmoniCollection = new ArrayList();

        public ArrayList HarmoniCollection
        {
            get { return harmoniCollection; }
            set { harmoniCollection = value; }
        }

        /// <summary>
        /// Capture list whose per-harmonic maxima become the peak values on every AM14 run, whether
        /// the filter is on or off. With the filter on it is also summed for the average, and an
        /// empty list gives peaks of 0.
        /// </summary>
        private ArrayList filteredHarmoniCollection = new ArrayList();

        public ArrayList FilteredHarmoniCollection
        {
            get { return filteredHarmoniCollection; }
            set { filteredHarmoniCollection = value; }
        }



        /// <summary>
        /// Resets the working arrays, chooses a power or power-factor value and a table flag for
        /// classes C and D, and obtains limits. It then scales class C limits, averages and peaks
        /// the captured harmonics, judges each harmonic, converts everything to dB and computes the
        /// partial odd harmonic sum. Unlike the 61000-3-2 provider, testResult here reflects only
        /// the partial odd harmonic check, not individual harmonic failures.
        /// </summary>
        private void AM14HarmonicResultsProvider()
        {

            CHStandardLimitsProvider iecAM14StandardLimitsProvdrObj = new CHStandardLimitsProvider(this.mHarmonicOrder);
            // Standard Mode - 

            bool istable2 = false;
            bool istruePowerAuto = true;

            // assinging values
            double actualTruePower = this.truePower;
            // These locals shadow the fields of the same names, and the rest of this method reads
            // the copies.
            double inputPower = this.inputPower;
            double powerFactor = this.powerFactor;
            double inputpowerFactor = this.inputpowerFactor;



            this.passFailResult = new string[this.mHarmonicOrder];
            this.marginArrayAmps = new double[this.mHarmonicOrder];
            this.marginArraydB = new double[this.mHarmonicOrder];
            this.filteredMarginAmps = new double[this.mHarmonicOrder];
            this.filteredMargindB = new double[this.mHarmonicOrder];
            this.filteredPercFundamentalAmps = new double[this.mHarmonicOrder];
            this.filteredPercFundamentaldB = new double[this.mHarmonicOrder];
            this.percFundamentalArrayAmps = new double[this.mHarmonicOrder];
            this.percFundamentalArraydB = new double[this.mHarmonicOrder];
            this.filteredHarmonicsAmps = new double[this.mHarmonicOrder];
            this.filteredHarmonicsdB = new double[this.mHarmonicOrder];
            this.limitDb = new double[this.mHarmonicOrder];

            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                this.passFailResult[i] = this.na;
                this.marginArrayAmps[i] = 0.0;
                this.marginArraydB[i] = 0.0;
                this.filteredMarginAmps[i] = 0.0;
                this.filteredMargindB[i] = 0.0;

                this.filteredPercFundamentalAmps[i] = 0.0;
                this.filteredPercFundamentaldB[i] = 0.0;

                this.percFundamentalArrayAmps[i] = 0.0;
                this.percFundamentalArraydB[i] = 0.0;
            }
            // Carries a power in W for class C below 25 W and for class D, but a power factor for
            // class C at 25 W or more. It is the second argument to getStandardLimitArray either
            // way.
            double autoPowerFactorManual = 0;
            double autoPowerValue = 0;

            // For class C, a measured true power strictly between 90 and 110 percent of InputPower
            // is replaced by InputPower. Below 25 W that power goes to the limits provider. At 25
            // W or more the second table is flagged and the power factor goes instead. For
            // example, InputPower 100 with 104 measured yields 100, which flags the second table.
            if (className == this.classC)
            {
                if ((actualTruePower < (1.1 * inputPower)) && (actualTruePower > (0.9 * inputPower)))
                {
                    autoPowerValue = inputPower;
                }
                else
                {
                    autoPowerValue = actualTruePower;
                    istruePowerAuto = false;
                }
                this.InputPowerAuto = autoPowerValue;
                if (autoPowerValue < 25.0)
                {
                    autoPowerFactorManual = autoPowerValue;
                }
                else
                {
                    // >=25W
                    istable2 = true;

                    if ((powerFactor < ((10 * inputpowerFactor) / 100 + inputpowerFactor)) &&
                        (powerFactor > (inputpowerFactor - (10 * inputpowerFactor) / 100)))
                    {
                        autoPowerFactorManual = inputpowerFactor;
                    }
                    else
                    {
                        autoPowerFactorManual = powerFactor;
                    }

                }
            }
            else if (className == this.classD)
            {
                // For class D, measured true power, snapped to InputPower within the same 10
                // percent band, becomes the provider argument. For classes A and B the value stays
                // 0 and is not passed.
                autoPowerFactorManual = actualTruePower;
                inputPower = this.inputPower;
                if ((autoPowerFactorManual < (1.1 * inputPower)) && (autoPowerFactorManual > (0.9 * inputPower)))
                {
                    autoPowerFactorManual = inputPower;
                }

            }
            // Standard mode gets class A and B limits from getStandardLmitArray, and class C and D
            // limits from getStandardLimitArray with the chosen value and table flag. Other class
            // names and non-standard mode use GetLimitTableAmp.
            if (this.mode.Equals("Standard"))
            {
                if (className.Equals(this.classC) || className.Equals(this.classD))
                {
                    this.limitAmp = iecAM14StandardLimitsProvdrObj.getStandardLimitArray(className, autoPowerFactorManual, istable2);
                }
                else if (className.Equals(this.classB) || className.Equals(this.classA))
                {
                    this.limitAmp = iecAM14StandardLimitsProvdrObj.getStandardLmitArray(className);
                }
                else
                {
                    this.limitAmp = GetLimitTableAmp();
                }
            }
            else
                this.limitAmp = GetLimitTableAmp();

            double fundamentalCurrent = this.inputFandamentalCurrent;
            if (className.Equals(this.classC))
            {
                double fundamentalValue = 0;
                // Class C scaling happens only when the second table is flagged, that is at 25 W
                // or more. It reads the caller-supplied fundamental before the averaging below
                // replaces harmonicArrayAmp. With InputFandamentalCurrent 2, a measured 2.1 A lies
                // within 1.8 to 2.2, so 2 A is used; a measured 2.5 A is used as it stands.
                if (istable2)
                {
                    if ((this.harmonicArrayAmp[0] < ((10 * fundamentalCurrent) / 100 + fundamentalCurrent)) &&
                        (this.harmonicArrayAmp[0] > (fundamentalCurrent - (10 * fundamentalCurrent) / 100)))
                    {
                        fundamentalValue = fundamentalCurrent;
                    }
                    else
                    {
                        fundamentalValue = this.harmonicArrayAmp[0];
                    }
                    this.limitAmp[1] = this.limitAmp[1] * fundamentalValue;
                    // Same harmonic selection as the 61000-3-2 class C scaling: index 1 and every
                    // even index from 2.
                    for (int j = 2; j < this.mHarmonicOrder; j = j + 2)
                    {
                        this.limitAmp[j] = this.limitAmp[j] * fundamentalValue;
                    }
                }

            }
            // Replaces the reference, so the array the caller set through HarmonicArrayAmp is no
            // longer used. Later table rows and plots show the average built here.
            this.harmonicArrayAmp = new double[this.mHarmonicOrder];
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                int tempHarmonicOrder = 0;
                if (harmonicFilterEnabled)
                {
                    // filteredHarmoniCollection
                    tempHarmonicOrder = filteredHarmoniCollection.Count;
                }
                else 
                {
                     tempHarmonicOrder = harmoniCollection.Count;
                }


                for (int j = 0; j < tempHarmonicOrder; j++)
                {
                    double[] inputDouble;

                    if (harmonicFilterEnabled)
                    {
                      inputDouble = (double[])filteredHarmoniCollection[j];

                    }
                    else
                   {
                       inputDouble = (double[])harmoniCollection[j];

                   }
                  

                    this.harmonicArrayAmp[i] = this.harmonicArrayAmp[i] + inputDouble[i];
                }

                this.harmonicArrayAmp[i] = this.harmonicArrayAmp[i] / this.harmoniCollection.Count;
                // Average it
            }
            double POHC = 0;
            double POHCLimits = 0;
            this.testResult = "Pass";
            // Peak per harmonic over the filtered captures, starting from 0. Captures of 0.2, 0.5
            // and 0.3 give 0.5, and negative values never replace the starting 0.
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                filteredHarmonicsAmps[i] = 0;
                for (int j = 0; j < filteredHarmoniCollection.Count; j++)
                {
                    double[] tempArray = (double[])filteredHarmoniCollection[j];
                    if (filteredHarmonicsAmps[i] < tempArray[i])
                    {
                        filteredHarmonicsAmps[i] = tempArray[i];
                    }
                }
            }


            filteredLimitAmp = new double[this.mHarmonicOrder];

            for (int i = 0; i < this.mHarmonicOrder; i++)
            {

                // Zero-limit harmonics keep "-NA-", zero margins and a filtered limit of 0.
                if (System.Math.Abs(this.limitAmp[i]) != 0)
                {

                    // The peak is judged against a raised limit: a 0.4 A limit becomes 0.6 A, so a
                    // 0.55 A peak has a margin of 0.05.
                    filteredLimitAmp[i] = this.limitAmp[i] * 1.5;

                    filteredMarginAmps[i] = this.filteredLimitAmp[i] - this.filteredHarmonicsAmps[i];
                    this.marginArrayAmps[i] = this.limitAmp[i] - this.harmonicArrayAmp[i];

                    // With the filter on, pass/fail follows the peak against the raised limit;
                    // otherwise it follows the average against the plain limit. Both margins are
                    // computed either way.
                    if (harmonicFilterEnabled)
                    {

                        if (0 > (this.filteredMarginAmps[i]))
                        {
                            this.passFailResult[i] = this.fail;
                        }
                        else
                        {
                            this.passFailResult[i] = this.pass;
                        }
                    }
                    else
                    {
                        if (0 > (this.marginArrayAmps[i]))
                        {
                            this.passFailResult[i] = this.fail;
                        }
                        else
                        {
                            this.passFailResult[i] = this.pass;
                        }
                    
                    }

                }
            }
            filteredLimitDb = new double[this.mHarmonicOrder];
            harmonicArraydB = new double[this.mHarmonicOrder];
            // Unlike the MIL and 61000-3-2 providers, this provider also clamps the measured dB
            // values at 0. Amplitudes of 1e-6 A or less therefore show 0 dB.
            for (int i = 0; i < this.mHarmonicOrder; i++)
            {
                // conversion to DB "Log"
                this.limitDb[i] = Math.Max(0, (20 * Math.Log(this.limitAmp[i]) * this.LN_2_LOG) + 120);
                
                // conversion of filtered limits to DB
                this.filteredLimitDb[i] = Math.Max(0, (20 * Math.Log(this.filteredLimitAmp[i]) * this.LN_2_LOG) + 120);
                
                this.harmonicArraydB[i] = Math.Max(0, (20 * Math.Log(this.harmonicArrayAmp[i]) * this.LN_2_LOG) + 120);
                this.filteredHarmonicsdB[i] = Math.Max(0, (20 * Math.Log(this.filteredHarmonicsAmps[i]) * this.LN_2_LOG) + 120);

                this.marginArraydB[i] = Math.Max(0, this.limitDb[i] - this.harmonicArraydB[i]);
                this.filteredMargindB[i] = Math.Max(0, this.filteredLimitDb[i] - this.filteredHarmonicsdB[i]);
                 
                if (this.harmonicArrayAmp[0] > 0)
                {
                    this.percFundamentalArrayAmps[i] = ((this.harmonicArrayAmp[i] / this.harmonicArrayAmp[0]) * 100);
                }
                if (this.harmonicArraydB[0] > 0)
                {
                    this.percFundamentalArraydB[i] = ((this.harmonicArraydB[i] / this.harmonicArraydB[0]) * 100);
                }
                if (this.filteredHarmonicsAmps[0] > 0)
                {
                    this.filteredPercFundamentalAmps[i] = ((this.filteredHarmonicsAmps[i] / this.filteredHarmonicsAmps[0]) * 100);
                }
                if (this.filteredHarmonicsdB[0] > 0)
                {
                    this.filteredPercFundamentaldB[i] = ((this.filteredHarmonicsdB[i] / this.filteredHarmonicsdB[0]) * 100);
                }

            }

            // Covers harmonics 21, 23 and up, as the 61000-3-2 provider does, but it runs on every
            // AM14 run and uses the averaged amplitudes.
            for (int i = 20; i < mHarmonicOrder; i = i + 2)
            {
                POHC = POHC + this.harmonicArrayAmp[i] * this.harmonicArrayAmp[i];
                POHCLimits = POHCLimits + this.limitAmp[i] * this.limitAmp[i];
            }
            POHCLimits = Math.Sqrt(POHCLimits);
            POHC = Math.Sqrt(POHC);

            if (POHC > POHCLimits)
            {
                this.testResult = this.fail;
            }


            // With the filter on, results go to the averaged and peak fields read by the filtered
            // rows and plots; otherwise they go to the single margin properties. Either way the
            // fields share the working arrays by reference.
            if (harmonicFilterEnabled)
            {
                this.avgFilteredHarmonicArrayAmp = this.harmonicArrayAmp;
                this.peakFilteredHarmonicArrayAmp = this.filteredHarmonicsAmps;

                //limit value is different in both
                this.avgFilteredHarmonicArrayDb = this.harmonicArraydB;
                this.peakFilteredHarmonicArrayDb = this.filteredHarmonicsdB;

                this.MarginDiffDbAvg = this.marginArraydB;
                this.MarginDiffDbPeak = this.filteredMargindB;
                this.MarginDiffAmpAvg = this.marginArrayAmps;
                this.MarginDiffAmpPeak = this.filteredMarginAmps;

                this.MarginPctAmpAvg = this.percFundamentalArrayAmps;
                this.MarginPctDbAvg = this.percFundamentalArraydB;
                this.MarginPctAmpPeak = this.filteredPercFundamentalAmps;
                this.MarginPctDbPeak = this.filteredPercFundamentaldB;
            }
            else
            {
                this.marginDiffAmp = this.marginArrayAmps;
                this.marginDiffDb = this.marginArraydB;
                this.marginPctAmp = this.percFundamentalArrayAmps;
                this.marginPctDb = this.percFundamentalArraydB;

            }

            this.partialOddHarmonics = POHC;
            this.partialOddHarmonicsLimit = POHCLimits;
            this.partialOddHarmonicsTestStatus = testResult;
        }

        private double[] getFilteredLimitAM14(double[] input)
        {
            double[] temporaryArray = new double[input.Length];
            for (int i = 0; i < temporaryArray.Length; i++)
            {
                temporaryArray[i] = 1.5 * input[i];
            }
            return temporaryArray;
        }
        // this is maths ops

        private double[] GetMarginDiff(double[] tampMarginDiff, double[] tempLimitTableAmp, double[] tempHarmonicArray)
        {
            // Margin and Pass/Fail for Harmonic order 1 has blanks
            // this is the default behaviour.
            tampMarginDiff[0] = 0;
            for (int i = 1; i < tampMarginDiff.Length; i++)
            {
                tampMarginDiff[i] = (tempLimitTableAmp[i] - tempHarmonicArray[i]);
            }
            return tampMarginDiff;
        }

        private double[] GetMarginPct(double[] tempMarginPct, double[] tempHarmonicArray)
        {
            double base_val = tempHarmonicArray[0];
            tempMarginPct[0] = 100;

            for (int i = 0; i < tempMarginPct.Length; i++)
            {
                tempMarginPct[i] = ((tempHarmonicArray[i] / base_val) * 100);
            }
            return tempMarginPct;
        }

        private string[] GetPassFailResults(double[] limitArray, double[] marginArray)
        {
            string[] arrayReturn = new string[limitArray.Length];

            for (int i = 0; i < marginArray.Length; i++)
            {
                if (limitArray[i] > 0)
                {
                    if (marginArray[i] <= 0)
                    {
                        arrayReturn[i] = fail; // Status
                    }
                    else
                    {
                        arrayReturn[i] = pass; // Status
                    }
                }
                else
                {
                    arrayReturn[i] = na; // Status
                }

            }

            return arrayReturn;
        }

        #region Readonly Messages
        /// <summary>
        /// Captures Test Results as string
        /// </summary>
        private string testResult = "Pass";

        /// <summary>
        /// This value indicates that there is no comparison done for the results
        /// </summary>
        private string na = "-NA-";
        /// <summary>
        /// This value indicates that the result is Test Failed
        /// </summary>
        private string fail = "Fail";
        /// <summary>
        /// This value indicates that the result is Test Passed
        /// </summary>
        private string pass = "Pass";

        /// <summary>
        /// This variable holds the class A
        /// </summary>
        private string classA = "Class A";

        /// <summary>
        /// This variable holds the class B
        /// </summary>
        private string classB = "Class B";

        /// <summary>
        /// This variable holds the class C
        /// </summary>
        private string classC = "Class C";

        /// <summary>
        /// This variable holds the class D
        /// </summary>
        private string classD = "Class D";

        #endregion

        /// <summary>
        /// The index passed to GetPlotArrayY maps onto these ordinal values 0 to 3; only A and dB
        /// yield data.
        /// </summary>
        public enum StateForPlot
        {
            A,
            dB,
            dBm,
            dBu
        }
    }
}
