/*
 * Runs the Total Power Quality input-analysis measurement and publishes its harmonics result
 * tables, overall status and overview figures. The constructor sets the measurement's names and
 * category, loads sources from the global deskew probe list and registers a
 * CurrentHarmonicsResults holder. Execute copies cursor gating, cursor positions, chDataModel and
 * the line-frequency mode into a new TotalPowerQualityAlgorithm, runs it and takes the updated
 * data model back. Its finally block then sets the status, the detailed tables and the overview
 * row whether or not the algorithm threw. ClearResults depends on Execute having created the
 * algorithm object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.DPOPower.UIFactory;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.DPOPower.InputAnalysis;
using System.ComponentModel.Design;

namespace Beltara.Scope.Applications.DPOPower
{
    [Location(18, 0)]
    public class TotalPowerQuality : BaseInputMeasurement
    {
        /// <summary>
        /// Created anew by each Execute call and null before the first one.
        /// </summary>
        private TotalPowerQualityAlgorithm TPQObject;
        private string CLASS_NAME = "TotalPowerQuality";

        public TotalPowerQuality()
        {
            mMeasurementName = "Total Power Quality";
            mMeasurementPIName = "Total Power Quality";
            mMeasurementCategory = MeasurementCategory.InputAnalysis;
            // Sources are reset only when the inherited list exists; the new entries come from the
            // global deskew probe list.
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }
            
            
            if (MeasResultData != null)
            {
                // The results holder is labelled with the display name when one is set, and with
                // the fixed measurement name otherwise.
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

        public override Beltara.Scope.Support.IResultCollection Execute(IList<INormalizedVector> inputWFMs, out Beltara.Scope.Applications.Common.ResultStatus status)
        {
            GetCHConfigs(inputWFMs, true);
            IResultCollection results = new ResultCollection();

            HarmonicsPlotDetailsConfig plotConfiguration = MeasPlotConfigurationData[0] as HarmonicsPlotDetailsConfig;
                        
            try
            {
                TPQObject = new TotalPowerQualityAlgorithm();
                MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                
                // The algorithm takes a bool, so the enum reduces to ON versus any other value.
                if (globalConfig.CursorGating == CursorGating.ON)
                    TPQObject.CursorGating = true;
                else
                    TPQObject.CursorGating = false;
                
                TPQObject.Cursor1Pos = globalConfig.Cursor1Position;
                TPQObject.Cursor2Pos = globalConfig.Cursor2Position;
                TPQObject.TPQData = chDataModel;



                StandardConfig measConfig = MeasConfigurationData[0] as StandardConfig;
                // Matching is case-insensitive on the substring auto, so any value containing it
                // selects automatic line frequency; otherwise neither flag is assigned and both
                // keep their earlier or default values.
                if (measConfig.LineFrequencyType.ToLower().Contains("auto"))
                {
                    IsLINEFrequercyTypeAuto = true;
                    TPQObject.IsLINEFrequercyTypeAuto = true;
                }

                TPQObject.Execute();
                // The algorithm's TPQData replaces chDataModel, so the finally block reads the
                // algorithm's output.
                chDataModel = (TPQObject).TPQData;
                status = Common.ResultStatus.Success;
            }
            catch (Exception ex)
            {
                status = Common.ResultStatus.Error;
                DebugTracer.WriteDebug(typeof(TotalPowerQuality).ToString(), "Execute", ex.ToString());
                // The exception message is converted to an integer error code; a message that is
                // not numeric is reported as the generic code 100.
                NotifyError(ex);
            }
            finally
            {
                
                // This block sets the final status and overrides whatever try or catch assigned: a
                // null Output or a NaN mean gives NotAvailable with an empty collection, and any
                // other Output gives Success, even after an exception.
                if (chDataModel.Output == null || double.IsNaN(chDataModel.Output.Mean))
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "measuremetn returned no results");
                    chDataModel.Output = new ResultCollection();
                    status = Common.ResultStatus.NotAvailable;
                }
                else
                {
                    DebugTracer.WriteDebug(this.GetType().Name, "Execute", "Updating detailed results");
                    status = Common.ResultStatus.Success;
                    

                    CurrentHarmonicsResults hp = MeasResultData[0] as CurrentHarmonicsResults;
                    hp.MeasurementDisplayName = MeasurementDisplayName;
                    chDataModel.GetResultDataTables();

                    // Example: class name A, signal type Current and frequency 50 give
                    // TotalPowerQuality(A  Current 50), with two spaces after the class name.
                    hp.MeasurementName = this.CLASS_NAME+"("+chDataModel.ClassName+"  "+chDataModel.CHSignalTypeString+" "+chDataModel.SignalFrequency.ToString()+")";
                    chDataModel.TPQ = true;
                    hp.AddDataTables(chDataModel.ResultTableDbAbs, chDataModel.ResultTableAmpAbs, chDataModel.ResultTableDbPct, chDataModel.ResultTableAmpPct, chDataModel.ResultTable);

                }
                this.mMeasurementStatus = status;
                this.mResult = chDataModel.Output;
                

                // Only the overall Result carries the measurement status; the statistics entries
                // are set to NotAvailable on every run.
                if (detailedStatus == null)
                    detailedStatus = new MeasurementResultStateDetails();
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Minimum = ResultStatus.NotAvailable;
                detailedStatus.Maximum = ResultStatus.NotAvailable;
                detailedStatus.Result = mMeasurementStatus;

                UpdateExecutionResultSummary();
               
                
                // Runs on every path, including errors, and writes the two THD figures as
                // percentages and the RMS current in amperes.
                plotConfiguration.UpdateOverviewTableResults(UtilityClass.GetFormattedValue(chDataModel.THD_F_Current, 4) + "%", UtilityClass.GetFormattedValue(chDataModel.THD_R_Current, 4) + "%", UtilityClass.GetFormattedValue(chDataModel.RMS_Current, 4) + "A");
                
            }//finally
            // Never null, because the finally block replaces a null Output with an empty
            // collection.
            return chDataModel.Output;
        }

        public override bool PreExecute()
        {
            StandardConfig measConfig = MeasConfigurationData[0] as StandardConfig;
            DebugTracer.WriteDebug(this.GetType().Name, "PreExecute", "ENTRY");
            // Returns the isPreExecuteDone flag; this override does no preparation of its own.
            return isPreExecuteDone && isPreExecuteDone;
        }

        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base results are cleared first; if Execute has never run, TPQObject is null, so
            // the call below throws and the method reports Error and returns false.
            base.ClearResults(cleanUpType);
            try
            {
                TPQObject.ClearResults();
                
                mMeasurementStatus = ResultStatus.None;
               
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
            
        }

        public override bool HasDetailedResults()
        {
            return true;
        }

        /// <summary>
        /// Case-insensitive: any plot name containing bargraph, such as BarGraph1, maps to
        /// Harmonics Bar Graph, and every other name maps to an empty string.
        /// </summary>
        public override string PlotMappedName(string plotname)
        {
            if (plotname.ToLower().Contains("bargraph"))
                return "Harmonics Bar Graph";
            return string.Empty;
        }
        
    }
}
