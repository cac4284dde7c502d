/*
 * Runs a current harmonics measurement on the input waveforms and turns the harmonic data model
 * into a status, result tables and overview values. The constructor selects voltage and current
 * sources from the deskew probe list and registers one CurrentHarmonicsResults object, which
 * Execute fills later. Execute copies cursor, probe and line frequency settings into a new
 * algorithm object and runs it on chDataModel. Its finally block then derives the status from that
 * model's output and passes tables and overview text to the results and the plot configuration.
 * ClearResults resets the algorithm object from the latest run, if there is one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using Beltara.Scope.Applications.DPOPower.PowerConstants;

namespace Beltara.Scope.Applications.DPOPower
{
    [Location(17, 0)]
    public class CurrentHarmonics : BaseInputMeasurement
    {
        /// <summary>
        /// Replaced by a new instance on every Execute, so ClearResults only reaches the object of
        /// the latest run. It stays null until the first run.
        /// </summary>
        private CurrentHarmonicsAlgorithmClass measObj;
        /// <summary>
        /// Prefix of the result name built in Execute, followed by the data model's class name and
        /// signal type in parentheses.
        /// </summary>
        public string CLASS_NAME = "CurrentHarmonics";

        public CurrentHarmonics()
            : base()
        {
            mMeasurementName = "Current Harmonics";
            mMeasurementPIName = "Current Harmonics";
            mMeasurementCategory = MeasurementCategory.InputAnalysis;

            // Any default sources are dropped first, so the list holds only the voltage and
            // current sources taken from the probe list.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            if (MeasResultData != null)
            {
                // The single result entry is named by the display name when one exists, otherwise
                // by "Current Harmonics". Execute reads it back as MeasResultData[0].
                if (MeasurementDisplayName != null)
                    MeasResultData.Add(new CurrentHarmonicsResults(MeasurementDisplayName));
                else
                    MeasResultData.Add(new CurrentHarmonicsResults(mMeasurementName));
            }

            mlistDetailResultsPanelControls = new List<Control>();
            mHandleDetailResultsPanel = new Control();

            mlistMoreResultsPanelControls = new List<Control>();
            mHandleMoreResultsPanel = new Control();

        }

        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
        
            GetCHConfigs(inputWFMs, false);

            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            // This collection is returned empty. The measured values reach mResult from
            // chDataModel.Output in the finally block.
            IResultCollection results = new ResultCollection();
            status = ResultStatus.None;

            // Each run starts from a new algorithm object, so it carries no setting from a
            // previous run. All probe values come from the global probe settings at the time of
            // this call.
            measObj = new CurrentHarmonicsAlgorithmClass();
            measObj.Cursor1Pos = global.Cursor1Position;
            measObj.Cursor2Pos = global.Cursor2Position;
            measObj.ProbeType = global.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = global.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = global.ProbeSetting.ScaleFactor;
            measObj.Am503sType = global.ProbeSetting.ProbeType;
            measObj.Am503sRange = global.ProbeSetting.Range;

            StandardConfig standardConfig = MeasConfigurationData[0] as StandardConfig;
            // The match ignores case and accepts any type string containing "auto", such as "Auto"
            // or "AUTO". This method only ever sets the flag to true, and the flag later selects
            // the " Auto)" result name.
            if (standardConfig.LineFrequencyType.ToLower().Contains("auto"))
            {
                IsLINEFrequercyTypeAuto = true;
                measObj.IsLINEFrequercyTypeAuto = true;
            }
            // Only CursorGating.ON enables gating. Every other value turns it off.
            if (global.CursorGating == CursorGating.ON)
                measObj.CursorGating = true;
            else
                measObj.CursorGating = false;
            // Read before the try block because the finally block uses it for the overview table
            // on every path, including after an exception.
            HarmonicsPlotDetailsConfig pc = MeasPlotConfigurationData[0] as HarmonicsPlotDetailsConfig;
            try
            {
                // The algorithm works on chDataModel, and the finally block then reads its Output,
                // tables and THD values.
                measObj.dataObj = chDataModel;
                measObj.Execute();
                status = ResultStatus.Success;
            }
            catch (Exception ex)
            {
                // NotifyError reports the failure, but the finally block always recomputes the
                // status from the output. Error therefore never ends up in mMeasurementStatus.
                status = ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(CurrentHarmonics).ToString(), "Execute", ex.ToString());
                NotifyError(ex);
            }

            finally
            {

                // As in the try path, the final status comes only from the output. An output that
                // is null or NaN is replaced with an empty collection and marked NotAvailable.
                if (chDataModel.Output == null || double.IsNaN(chDataModel.Output.Mean))
                {
                    chDataModel.Output = new ResultCollection();
                    status = ResultStatus.NotAvailable;
                }
                else
                {
                    DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                    status = ResultStatus.Success;
                
                    CurrentHarmonicsResults harmResults = MeasResultData[0] as CurrentHarmonicsResults;
                    harmResults.MeasurementDisplayName = MeasurementDisplayName;

                    // Result tables are required for a Success status. Without them the run is
                    // reported NotAvailable, even when the output has a valid mean.
                    if ( chDataModel.GetResultDataTables() != null)
                    {
                        
                        // Harmonics auto means  LINE_FREQ_AUTOMATIC is selected.
                        if (IsLINEFrequercyTypeAuto == true)
                        {
                            // With auto off and a signal frequency of 50, the name ends in " 50)"
                            // instead of " Auto)". The class name and the signal type are
                            // separated by two spaces.
                            harmResults.MeasurementName = CLASS_NAME + "(" + chDataModel.ClassName + "  " + chDataModel.CHSignalTypeString + " Auto)";
                        }
                        else
                            harmResults.MeasurementName = CLASS_NAME + "(" + chDataModel.ClassName + "  " + chDataModel.CHSignalTypeString  + " " + chDataModel.SignalFrequency + ")";

                        // TPQ is set only on this path, just before the tables are handed to the
                        // results object.
                        chDataModel.TPQ = true;
                            // Only this branch passes tables to the results object. On a
                            // NotAvailable run the results object keeps whatever it held before.
                            harmResults.AddDataTables(chDataModel.ResultTableDbAbs, chDataModel.ResultTableAmpAbs, chDataModel.ResultTableDbPct, chDataModel.ResultTableAmpPct, chDataModel.ResultTable);
                    }
                    else
                        status = ResultStatus.NotAvailable;
                }

                mMeasurementStatus = status;
                mResult = chDataModel.Output;
                if (detailedStatus == null)
                    detailedStatus = new MeasurementResultStateDetails();

                // Std, PktoPk, Minimum and Maximum are always NotAvailable for this measurement.
                // Only Result follows the computed status.
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Minimum = ResultStatus.NotAvailable;
                detailedStatus.Maximum = ResultStatus.NotAvailable;
                detailedStatus.Result = mMeasurementStatus;

                DebugTracer.WriteDebug("CH meas UpdateExecutionResultSummary - entry","", " output Vertical units = " + mResult.VUnits);
                // Runs after mResult is set, so the summary sees the empty collection when the
                // output was missing or NaN.
                UpdateExecutionResultSummary();
                DebugTracer.WriteDebug("CH meas UpdateExecutionResultSummary - Exit", "", " output Vertical units = " + mResult.VUnits);
                // The overview always shows THD-F and THD-R as percentages and RMS current in
                // amperes, each formatted with precision 4. This happens even when the status is
                // NotAvailable.
                pc.UpdateOverviewTableResults(UtilityClass.GetFormattedValue((chDataModel.THD_F_Current),4) + "%",
                UtilityClass.GetFormattedValue((chDataModel.THD_R_Current),4) + "%",UtilityClass.GetFormattedValue((chDataModel.RMS_Current),4) + "A");
            }

            return results;
        }

        /// <summary>
        /// Returns true only when isPreExecuteDone is already set. Nothing here sets it, and the
        /// EXIT trace is written only on the false path.
        /// </summary>
        public override bool PreExecute()
        {
            StandardConfig standardConfig = MeasConfigurationData[0] as StandardConfig;

            DebugTracer.WriteDebug(GetType().Name, "PreExecute", "ENTRY");
            if (isPreExecuteDone)
                return isPreExecuteDone;

            DebugTracer.WriteDebug(GetType().Name, "PreExecute", "EXIT");
            return false;
        }

        public override bool ClearResults(ClearType cleanUpType)
        {
            base.ClearResults(cleanUpType);
            try
            {
                // measObj is null until the first Execute, so the algorithm clear is skipped
                // before any run.
                if (measObj != null)
                {
                    measObj.ClearResults();
                }
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (Exception e)
            {
                // Reached only when the algorithm clear or the status reset throws. The base clear
                // runs outside the try block, so its failures are not caught here.
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }
        /// <summary>
        /// Always true, so detailed results are offered whatever the last status was.
        /// </summary>
        public override Boolean HasDetailedResults()
        {
            return true;
        }

        public override string PlotMappedName(string plotname)
        {
            // The match ignores case and looks for a substring, so "HarmonicsBarGraph" maps to
            // "Harmonics Bar Graph". Any other name gives an empty string.
            if (plotname.ToLower().Contains("bargraph"))
                return "Harmonics Bar Graph";

            return string.Empty;
        }
    }
}
