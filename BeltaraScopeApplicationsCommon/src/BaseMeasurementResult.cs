/*
 * Holds one measurement's statistics as two eight-column DataTables: Summary for the current
 * acquisition and AccumulatedResults for the running totals, each keyed on the measurement name.
 * Each constructor fills each table with one row, either formatted statistics or a placeholder row
 * of empty cells whose Result shows the NotAvailable display state. Statistics whose
 * MeasurementResultStateDetails entry is NotAvailable are written as "NA" instead of a number. The
 * two getters read row 0 by column position, so the column order built by the Create methods must
 * match their switch. ClearUpResults swaps in fresh placeholder tables, replacing the objects the
 * properties hand out.
 */
using System;
using System.Data;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// MeasurementResult class represents the object to store measurement results
    /// </summary>
    public class BaseMeasurementResult : BasePropertyInfo, IMeasurementResult
    {

        /// <summary>
        /// Text written into a statistic cell when its status is NotAvailable; it is also the
        /// starting value of response, returned when a table has no row to read.
        /// </summary>
        private const string na = "NA";
        private string measname;
        /// <summary>
        /// Both tables are replaced, not cleared, by the Create methods, so a reference taken from
        /// Summary or AccumulatedResults before a rebuild still points at the old table.
        /// </summary>
        private DataTable mSummary;
        private DataTable mAccumulatedResults;

        /// <summary>
        /// Gets the results summary table
        /// </summary>
        public DataTable Summary
        {
            get { return mSummary; }
        }

        /// <summary>
        /// Gets accumulated measurement results table
        /// </summary>
        public DataTable AccumulatedResults
        {
            get { return mAccumulatedResults; }
        }

        /// <summary>
        ///  generic method to the results field from the summary table .
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public string GetResultFieldInSummary(ResultField field)
        {
            // With no table or no rows the switch is skipped and response is returned as it
            // stands: "NA" unless an earlier lookup on this instance stored a value.
            if (mSummary != null && mSummary.Rows.Count > 0)
            {
                // Column positions are 0 Measurement, 1 Min, 2 Max, 3 Mean, 4 Std Dev, 5
                // Peak-Peak, 6 Population, 7 Result; only the first row is read. The casts work
                // because columns added by name alone are typed string.
                switch (field)
                {
                    case ResultField.Minimum:
                        response = (string)mSummary.Rows[0].ItemArray[1];
                        break;

                    case ResultField.Maximum:
                        response = (string)mSummary.Rows[0].ItemArray[2];
                        break;

                    case ResultField.Mean:
                        response = (string)mSummary.Rows[0].ItemArray[3];
                        break;

                    case ResultField.StdDev:
                        response = (string)mSummary.Rows[0].ItemArray[4];
                        break;
                    case ResultField.PkPk:
                        response = (string)mSummary.Rows[0].ItemArray[5];
                        break;
                    case ResultField.Population:
                        response = (string)mSummary.Rows[0].ItemArray[6];
                        break;
                    case ResultField.Status:
                        response = (string)mSummary.Rows[0].ItemArray[7];
                        break;
                }

            }

            // An enum value with no case leaves response unchanged.
            return response;
        }

        /// <summary>
        /// generic method to the results field from the Accuulated table .
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public string GetResultFieldInAccumulated(ResultField field)
        {
            // Same lookup as GetResultFieldInSummary, against the accumulated table; both methods
            // write the same response field.
            if (mAccumulatedResults != null && mAccumulatedResults.Rows.Count > 0)
            {
                switch (field)
                {
                    case ResultField.Minimum:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[1];
                        break;

                    case ResultField.Maximum:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[2];
                        break;

                    case ResultField.Mean:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[3];
                        break;

                    case ResultField.StdDev:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[4];
                        break;
                    case ResultField.PkPk:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[5];
                        break;
                    case ResultField.Population:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[6];
                        break;
                    case ResultField.Status:
                        response = (string)mAccumulatedResults.Rows[0].ItemArray[7];
                        break;
                }

            }

            return response;
        }

        #region Properties
        /// <summary>
        /// Gets / sets the measurement full name
        /// </summary>
        public string MeasurementName
        {
            get { return measname; }
            set { measname = value; }
        }

        #endregion

        /// <summary>
        /// Raises the change notification for MeasurementName through the inherited
        /// OnPropertyChanged and always reports true.
        /// </summary>
        public bool ResultsUpdated()
        {
            // Bound views listening for MeasurementName are told to refresh.
            OnPropertyChanged("MeasurementName"); // this to update the front panel

            return true;
        }

        /// <summary>
        /// Shared result slot for both getters, starting at "NA".
        /// </summary>
        private string response = na;

        /// <summary>
        /// Default constructor.
        /// creates summary Table and accumulated table.
        /// </summary>
        public BaseMeasurementResult()
        {
            // The tables are built without rows here, so both getters return "NA" until a row is
            // added or ClearUpResults rebuilds them.
            MeasurementName = "Measurement Name";
            CreateSummaryTable();
            CreateAccumulatedResultsTable();
        }


        /// <summary>
        /// Constructor with 2 parameter.
        /// creates summary Table and accumulated table.
        /// </summary>
        /// <param name="aResultStatisticsInfo">result statistics information</param>
        /// <param name="resultStatus">measurement result state information</param>
        public BaseMeasurementResult(ResultStatisticsInfo aResultStatisticsInfo, MeasurementResultStateDetails resultStatus)
        {
            // A null status is replaced by a fresh object whose entries are all Success, so no
            // statistic is masked and Result becomes Success.
            if (resultStatus == null)
            {
                resultStatus = new MeasurementResultStateDetails();
            }

            // Each statistic is formatted with the measurement's unit and 4 as the third argument
            // to GetFormattedValue; population has no unit.
            string min = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MinCurrentAcq,
                aResultStatisticsInfo.Unit, 4);

            string max = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MaxCurrentAcq,
                aResultStatisticsInfo.Unit, 4);

            string mean = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MeanCurrentAcq,
                aResultStatisticsInfo.Unit, 4);

            string stdDev = UtilityClass.GetFormattedValue(aResultStatisticsInfo.StandardDeviationCurrentAcq,
                aResultStatisticsInfo.Unit, 4);

            string ptp = UtilityClass.GetFormattedValue(aResultStatisticsInfo.Peak2PeakCurrentAcq,
                aResultStatisticsInfo.Unit, 4);

            string pop = UtilityClass.GetFormattedValue((double)aResultStatisticsInfo.PopulationCurrentAcq,
                "", 4);

            // The same status object masks both tables: for example, Mean set to NotAvailable
            // writes "NA" into the Mean column of Summary and of AccumulatedResults.
            if (resultStatus.Minimum == ResultStatus.NotAvailable)
                min = na;
            if (resultStatus.Maximum == ResultStatus.NotAvailable)
                max = na;
            if (resultStatus.Mean == ResultStatus.NotAvailable)
                mean = na;
            if (resultStatus.Std == ResultStatus.NotAvailable)
                stdDev = na;
            if (resultStatus.PktoPk == ResultStatus.NotAvailable)
                ptp = na;
            if (resultStatus.Population == ResultStatus.NotAvailable)
                pop = na;

            // Summary receives the current-acquisition figures; MeasurementName is not set by this
            // constructor.
            CreateSummaryTable();
            mSummary.Rows.Add(
                new object[] { 
                        aResultStatisticsInfo.MeasName, 
                        min, 
                        max, 
                        mean, 
                        stdDev, 
                        ptp,
                        pop, 
                        resultStatus.Result});


            // The locals are reused for the accumulated figures, so the NotAvailable checks must
            // be repeated below or the masking would be lost.
            min = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MinAcuumulatedAcq, aResultStatisticsInfo.Unit, 4);
            max = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MaxAcuumulatedAcq, aResultStatisticsInfo.Unit, 4);
            mean = UtilityClass.GetFormattedValue(aResultStatisticsInfo.MeanAcuumulatedAcq, aResultStatisticsInfo.Unit, 4);
            stdDev = UtilityClass.GetFormattedValue(aResultStatisticsInfo.StandardDeviationAccumulatedAcq, aResultStatisticsInfo.Unit, 4);
            ptp = UtilityClass.GetFormattedValue(aResultStatisticsInfo.Peak2PeakAccumulatedAcq, aResultStatisticsInfo.Unit, 4);
            pop = UtilityClass.GetFormattedValue((double)aResultStatisticsInfo.PopulationAcuumulatedAcq, "", 4);

            if (resultStatus.Minimum == ResultStatus.NotAvailable)
                min = na;
            if (resultStatus.Maximum == ResultStatus.NotAvailable)
                max = na;
            if (resultStatus.Mean == ResultStatus.NotAvailable)
                mean = na;
            if (resultStatus.Std == ResultStatus.NotAvailable)
                stdDev = na;
            if (resultStatus.PktoPk == ResultStatus.NotAvailable)
                ptp = na;
            if (resultStatus.Population == ResultStatus.NotAvailable)
                pop = na;



            // The accumulated table is built only after all its values are ready; its key column
            // holds the same MeasName as the summary row.
            CreateAccumulatedResultsTable();
            mAccumulatedResults.Rows.Add(
                new object[] {
                    aResultStatisticsInfo.MeasName,
                    min,
                    max,
                    mean,
                    stdDev,
                    ptp,
                    pop,
                    resultStatus.Result });


        }


        /// <summary>
        /// Constructor with one parameter.
        /// Initializes summary Table and accumulated table.
        /// </summary>
        /// <param name="measurementDisplayName"> measurement name</param>
        public BaseMeasurementResult(string measurementDisplayName)
        {
            // Both tables get one placeholder row named after the measurement, so the getters
            // return empty strings for the statistics.
            CreateAndInitializeTables(measurementDisplayName);
        }

        /// <summary>
        /// Constructor with 2 parameter.
        /// creates summary Table and accumulated table.
        /// </summary>
        /// <param name="result">IResultCollection</param>
        /// <param name="status">measurement return code inforamation</param>
        public BaseMeasurementResult(IResultCollection result, ResultStatus status)
        {

            // Both tables receive identical rows; the population is written as Count.ToString()
            // rather than through GetFormattedValue, and the given status fills the Result column.
            CreateAccumulatedResultsTable();
            mAccumulatedResults.Rows.Add(
                new object[] {
										result.Name,
										UtilityClass.GetFormattedValue(result.Minimum, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.Maximum, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.Mean, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.StandardDeviation, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.PeakToPeak, result.VUnits, 4),
										result.Count.ToString(),
                                        status});

            CreateSummaryTable();
            mSummary.Rows.Add(
                new object[] {
										result.Name,
										UtilityClass.GetFormattedValue(result.Minimum, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.Maximum, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.Mean, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.StandardDeviation, result.VUnits, 4),
										UtilityClass.GetFormattedValue(result.PeakToPeak, result.VUnits, 4),
									    result.Count.ToString(),
                                        status});

        }


        /// <summary>
        /// Like the ResultStatus overload but with per-statistic masking: fields marked
        /// NotAvailable become "NA" and status.Result fills the Result column.
        /// </summary>
        public BaseMeasurementResult(IResultCollection result, MeasurementResultStateDetails status)
        {
            CreateAccumulatedResultsTable();

            string min = UtilityClass.GetFormattedValue(result.Minimum, result.VUnits, 4);
            string max = UtilityClass.GetFormattedValue(result.Maximum, result.VUnits, 4);
            string mean = UtilityClass.GetFormattedValue(result.Mean, result.VUnits, 4);
            string stdDev = UtilityClass.GetFormattedValue(result.StandardDeviation, result.VUnits, 4);
            string ptp = UtilityClass.GetFormattedValue(result.PeakToPeak, result.VUnits, 4);
            // Here the count goes through GetFormattedValue with an empty unit, unlike the other
            // IResultCollection constructor.
            string pop = UtilityClass.GetFormattedValue(result.Count, "", 4);

            if (status.Minimum == ResultStatus.NotAvailable)
                min = na;
            if (status.Maximum == ResultStatus.NotAvailable)
                max = na;
            if (status.Mean == ResultStatus.NotAvailable)
                mean = na;
            if (status.Std == ResultStatus.NotAvailable)
                stdDev = na;
            if (status.PktoPk == ResultStatus.NotAvailable)
                ptp = na;
            if (status.Population == ResultStatus.NotAvailable)
                pop = na;

            // The same masked values go into both tables, so Summary and AccumulatedResults match
            // after construction.
            mAccumulatedResults.Rows.Add(
                new object[] {
										result.Name,
										min,
										max,
										mean,
										stdDev,
										ptp,
										pop,
                                        status.Result});

            CreateSummaryTable();
            mSummary.Rows.Add(
                new object[] {
										result.Name,
										min,
										max,
										mean,
										stdDev,
										ptp,
										pop,
                                        status.Result});

        }

        /// <summary>
        /// clears the summary table abd accumulated table.
        /// </summary>
        /// <param name="clearType">indicates which table to clear.</param>
        /// <param name="measName">measurement name</param>
        /// <returns></returns>
        public virtual bool ClearUpResults(ClearType clearType, string measName)
        {

            // ClearSummary rebuilds only the summary and keeps the accumulated table; Clear
            // rebuilds both; any other ClearType leaves both untouched. The method returns true in
            // every case.
            if (clearType == ClearType.ClearSummary)
            {
                mSummary = null;
                CreateAndInitializeSummaryTable(measName);
            }

            if (clearType == ClearType.Clear)
            {
                mAccumulatedResults = null;
                mSummary = null;

                // Rebuilds the summary first, then the accumulated table, each with a placeholder
                // row for measName.
                CreateAndInitializeTables(measName);
            }
            return true;
        }

        /// <summary>
        /// Placeholder row: the name, six empty statistic cells and the display text the singleton
        /// mapping object gives for NotAvailable.
        /// </summary>
        private void CreateAndInitializeAccumulatedResultsTable(string measName)
        {
            CreateAccumulatedResultsTable();
            mAccumulatedResults.Rows.Add(
                new object[] { 
                        measName, string.Empty, string.Empty, string.Empty, string.Empty, 
                        string.Empty, string.Empty,
                        MeasurementResultStateNameMapping.GetMeasurementResultStateNameMappingObject().GetMeasurementResultDisplayState(MeasurementResultState.NotAvailable)});
        }

        private void CreateAndInitializeSummaryTable(string measName)
        {
            CreateSummaryTable();
            mSummary.Rows.Add(
                new object[] { 
                        measName, string.Empty, string.Empty, string.Empty, string.Empty, 
                        string.Empty, string.Empty,
                        MeasurementResultStateNameMapping.GetMeasurementResultStateNameMappingObject().GetMeasurementResultDisplayState(MeasurementResultState.NotAvailable)});
        }

        /// <summary>
        /// Summary is built before the accumulated table; neither depends on the other.
        /// </summary>
        private void CreateAndInitializeTables(string measName)
        {
            CreateAndInitializeSummaryTable(measName);
            CreateAndInitializeAccumulatedResultsTable(measName);
        }

        /// <summary>
        /// Every call discards the previous table and starts empty; callers add the single row
        /// afterwards.
        /// </summary>
        private void CreateAccumulatedResultsTable()
        {
            mAccumulatedResults = new DataTable("AccumulatedResults");
            mAccumulatedResults.Columns.Add("Measurement");
            mAccumulatedResults.Columns.Add("Min");
            mAccumulatedResults.Columns.Add("Max");
            mAccumulatedResults.Columns.Add("Mean");
            mAccumulatedResults.Columns.Add("Std Dev");
            mAccumulatedResults.Columns.Add("Peak-Peak");
            mAccumulatedResults.Columns.Add("Population");
            mAccumulatedResults.Columns.Add("Result");

            // Measurement is the primary key, so adding a second row with a name already present
            // throws a ConstraintException.
            DataColumn[] pk = { mAccumulatedResults.Columns[0] };

            mAccumulatedResults.PrimaryKey = pk;

        }


        /// <summary>
        /// Column layout must stay identical to the accumulated table, since both getters use the
        /// same positions.
        /// </summary>
        private void CreateSummaryTable()
        {
            mSummary = new DataTable("Summary");
            mSummary.Columns.Add("Measurement");
            mSummary.Columns.Add("Min");
            mSummary.Columns.Add("Max");
            mSummary.Columns.Add("Mean");
            mSummary.Columns.Add("Std Dev");
            mSummary.Columns.Add("Peak-Peak");
            mSummary.Columns.Add("Population");
            mSummary.Columns.Add("Result");

            DataColumn[] pk = { mSummary.Columns[0] };

            mSummary.PrimaryKey = pk;
        }
    }

    /// <summary>
    /// Per-statistic flags that tell the BaseMeasurementResult constructors which cells to write as
    /// "NA" and what to put in the Result column.
    /// </summary>
    public class MeasurementResultStateDetails
    {

        private ResultStatus mMinimum;
        private ResultStatus mMaximum;
        private ResultStatus mMean;
        private ResultStatus mStd;
        private ResultStatus mPktoPk;
        private ResultStatus mResult;
        private ResultStatus mPopulation;
        /// <summary>
        /// Status is kept apart from the per-statistic flags and is not read by
        /// BaseMeasurementResult.
        /// </summary>
        private ResultStatus status;

        public ResultStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Everything starts as Success, so a default instance masks nothing; callers lower single
        /// entries to NotAvailable as needed.
        /// </summary>
        public MeasurementResultStateDetails()
        {
            Minimum = ResultStatus.Success;
            Maximum = ResultStatus.Success;
            Mean = ResultStatus.Success;
            Std = ResultStatus.Success;
            PktoPk = ResultStatus.Success;
            Result = ResultStatus.Success;
            Population = ResultStatus.Success;
            status = ResultStatus.Success;
        }

        public ResultStatus Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public ResultStatus Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public ResultStatus Mean
        {
            get { return mMean; }
            set { mMean = value; }
        }

        public ResultStatus Std
        {
            get { return mStd; }
            set { mStd = value; }
        }

        public ResultStatus PktoPk
        {
            get { return mPktoPk; }
            set { mPktoPk = value; }
        }

        /// <summary>
        /// Copied as-is into the Result column of both tables, whatever the other flags say.
        /// </summary>
        public ResultStatus Result
        {
            get { return mResult; }
            set { mResult = value; }
        }

        public ResultStatus Population
        {
            get { return mPopulation; }
            set { mPopulation = value; }
        }
    }
}
