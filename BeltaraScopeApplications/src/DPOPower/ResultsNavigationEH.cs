/*
 * Builds the results grids by joining rows from every active measurement into one DataTable, with
 * one method for accumulated results and one for the single-run summary. Both follow the same
 * steps: each measurement supplies a copy of its result table, or a default BaseMeasurementResult
 * table for its display name when it has no result. The first table seeds a null output, later
 * rows are imported into it, and a measurement that adds no rows gets its default rows instead.
 * With no active measurements the output is replaced by the default table of a parameterless
 * BaseMeasurementResult. The class also keeps a selected measurement name, set and read by callers
 * and not used by the builders.
 */
using System;
using Zalrotor.Scope.UI.Interface;
using Zalrotor.Scope.UI.Framework;
using Zalrotor.Scope.UI.CommonControls;
using Zalrotor.Scope.Applications.UI.CommonControls;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.UI.Interface;
using Beltara.Scope.UI.Constants;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.PowerData;
using Beltara.Scope.AIL.Forms;
using Beltara.Scope.AIL.Forms.ButtonPad;
using Beltara.Scope.AIL.Forms.Tab;
using Beltara.Scope.AIL.Forms.DropDown;
using Beltara.Scope.AIL.Forms.ControlWindow;
using Beltara.Scope.AIL.Forms.SelectList;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.UserInterface.Utils;
using System.Data;
using System.Security.AccessControl;

namespace Beltara.Scope.Applications.DPOPower
{
    public class ResultsNavigationEH
    {
        // Main class constats.
        private const string CLASS_NAME = "ResultsNavigationEH";

        // Container variable declarations.
        string measDisplayname = "";

        #region Constructor, Finalizer

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ResultsNavigationEH()
        {
            // Starts as an empty string, so the getter returns that rather than null before any
            // set call.
            measDisplayname = "";
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Create the accumulated result table to display when the customer presses ACCUMLATE (or "show all")
        /// </summary>
        /// <param name="mMeasurementManager">Measurement manger</param>
        /// <param name="accumulatedResultsTable">Accumulated result to be displayed</param>
        public void BuildAccumulatedResultsTable(IMeasurementManager mMeasurementManager, ref DataTable accumulatedResultsTable)
        {            
            DebugTracer.WriteDebug(CLASS_NAME, "BuildAccumulatedResultsTable", "Enter");

            // Remains false only when ActiveMeasurements is empty, which triggers the fallback
            // after the loop.
            bool isAnyActiveMeas = false;                                    
            foreach (IMeasurement meas in mMeasurementManager.ActiveMeasurements)
            {
                // At least one active measruement so the flag is enabled to indicate that
                isAnyActiveMeas = true;

                // Default table for this measurement's name, kept when it has no accumulated
                // results.
                DataTable accumulatedSingleResultsTable = new BaseMeasurementResult(meas.MeasurementDisplayName).AccumulatedResults;

                // If measurement result is not null then show the values , if values is null then show the names
                if (meas.AccumulatedResults != null)
                {
                    // A copy is taken so the Dispose at the end of the loop leaves the
                    // measurement's own table untouched.
                    accumulatedSingleResultsTable = meas.AccumulatedResults.AccumulatedResults.Copy();
                   
                }
                // A null output is seeded from the first table's copy, which fixes the schema
                // later rows are imported into; a non-null table passed in is appended to instead.
                if (accumulatedResultsTable == null)
                {
                    accumulatedResultsTable = accumulatedSingleResultsTable.Copy();
                    // If that first measurement has no rows, its default rows are added so the
                    // grid is not empty.
                    if (accumulatedResultsTable.Rows.Count == 0)
                    {
                        DataTable accumulatedEmptyResultsTable = new BaseMeasurementResult(meas.MeasurementDisplayName).AccumulatedResults;
                        foreach (DataRow row in accumulatedEmptyResultsTable.Rows)
                        {
                            accumulatedResultsTable.ImportRow(row);
                        }
                        accumulatedEmptyResultsTable.Dispose();
                    }
                }
                else
                {
                    // Stays true only when the loop below imports no row.
                    bool bAddback = true;

                    foreach (DataRow row in accumulatedSingleResultsTable.Rows)
                    {
                        accumulatedResultsTable.ImportRow(row);
                        bAddback = false;
                    }
                    // E.g. measurement A with 3 rows then measurement B with none gives A's 3 rows
                    // followed by B's default rows.
                    if (bAddback)
                    {
                        DataTable accumulatedEmptyResultsTable = new BaseMeasurementResult(meas.MeasurementDisplayName).AccumulatedResults;
                        foreach (DataRow row in accumulatedEmptyResultsTable.Rows)
                        {
                            accumulatedResultsTable.ImportRow(row);                            
                        }
                        accumulatedEmptyResultsTable.Dispose();
                    }
                }
                // Disposes the working copy or default table; the output holds its own rows.
                accumulatedSingleResultsTable.Dispose();
            }
            // Even a table passed in by the caller is replaced by the default one when there are
            // no measurements.
            if (!isAnyActiveMeas)
            {
                DataTable accumulatedEmptyResultsTable = new BaseMeasurementResult().AccumulatedResults;
                accumulatedResultsTable = accumulatedEmptyResultsTable.Copy();
                accumulatedEmptyResultsTable.Dispose();
            }
            DebugTracer.WriteDebug(CLASS_NAME, "BuildAccumulatedResultsTable", "exit");
        }

        /// <summary>
        /// Create Summary Table data to be displayed when user selects "Show Single"
        /// </summary>
        /// <param name="mMeasurementManager">Measurement manger</param>
        /// <param name="summaryTable">Summary data to display</param>
        public void BuildSummaryTable(IMeasurementManager mMeasurementManager, ref DataTable summaryTable)
        {
            DebugTracer.WriteDebug(CLASS_NAME, "BuildSummaryTable", "Enter");

            bool isAnyActiveMeas = false;
            foreach (IMeasurement meas in mMeasurementManager.ActiveMeasurements)
            {
                isAnyActiveMeas = true;

                // Initialize with an empty table
                DataTable measSummaryTable = new BaseMeasurementResult(meas.MeasurementDisplayName).Summary;

                // If measurement result is not null then show the values , if values is null then show the names
                if (meas.ExecutionResult != null)
                {
                    // Copied so disposing measSummaryTable below does not dispose the
                    // measurement's own summary.
                    measSummaryTable = meas.ExecutionResult.Summary.Copy();
                }
                if (summaryTable == null)
                {
                    // First contribution seeds a null output with its schema and rows.
                    summaryTable = measSummaryTable.Copy();
                    if (summaryTable.Rows.Count == 0)
                    {
                        DataTable measSummaryTableEmpty = new BaseMeasurementResult(meas.MeasurementDisplayName).Summary;
                        foreach (DataRow row in measSummaryTableEmpty.Rows)
                        {
                            summaryTable.ImportRow(row);
                        }
                        measSummaryTableEmpty.Dispose();
                    }
                }
                else
                {
                    bool bAddback = true;
                    foreach (DataRow row in measSummaryTable.Rows)
                    {
                        summaryTable.ImportRow(row);
                        bAddback = false;
                    }

                    // If measSummaryTable doesn't have any rows, summaryTable will have no rows to display, so importing 
                    // default contents to prevent crash
                    if (bAddback)
                    {
                        DataTable measSummaryTableEmpty = new BaseMeasurementResult(meas.MeasurementDisplayName).Summary;
                        foreach (DataRow row in measSummaryTableEmpty.Rows)
                        {
                            summaryTable.ImportRow(row);
                        }
                        measSummaryTableEmpty.Dispose();
                    }
                }
                // The working table is disposed once its rows have been imported.
                measSummaryTable.Dispose();
            }
            if (!isAnyActiveMeas)
            {
                // Uses the parameterless BaseMeasurementResult because there is no measurement
                // name to label the default rows.
                DataTable summaryEmptyTable = new BaseMeasurementResult().Summary;
                summaryTable = summaryEmptyTable.Copy();
                summaryEmptyTable.Dispose();
            }
            DebugTracer.WriteDebug(CLASS_NAME, "BuildSummaryTable", "exit");
        }

        /// <summary>
        /// Gets the selected measurement name.
        /// </summary>
        /// <returns>string</returns>
        public string GetSelectedMeasurementResultName()
        {
            return measDisplayname;
        }

        /// <summary>
        /// Sets the selected measurement name.
        /// </summary>
        /// <param name="MeasDisplayname">string</param>
        public void SetSelectedMeasurementResultName(string MeasDisplayname)
        {
            // Stored only; no method here reads it except the getter.
            measDisplayname = MeasDisplayname;
        }

        #endregion
    }
}
