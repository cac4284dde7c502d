/*
 * Measures magnetic loss from one voltage and one current waveform and exposes a single results
 * panel for it. The constructor registers the Global configuration, the DetailedResults and More
 * result types and one BaseMeasurementResult. It also selects voltage and current sources from the
 * probe list. Execute packs cursor settings into a Settings object and probe settings into a new
 * algorithm object, checks the waveforms, and lets the algorithm fill a ResultCollection. It then
 * sets mMeasurementStatus, which GetResultsPanel checks before building a panel, and Dispose
 * releases the panel controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Support;



namespace Beltara.Scope.Applications.DPOPower
{
    [Location(14, 0)]
    public class MagneticLoss : BaseBeltaraMeasurement
    {
        private const string CLASS_NAME = "Magnetic Loss";

        /// <summary>
        /// Null until results are first requested after a successful run. Later requests recreate
        /// it in place, and Dispose releases it.
        /// </summary>
        private UserControl mMeasResMoreUC;
        /// <summary>
        /// Passed by reference to the panel creator together with the handle below, so the creator
        /// may replace either one. Dispose releases both.
        /// </summary>
        private List<Control> listResultsPanelControlsMore;
        private Control _mHandleResultsMorePanel;

        /// <summary>
        /// Replaced by a new instance on every Execute. Apart from that call, nothing in this class
        /// reads it.
        /// </summary>
        private magneticLossAlgorithmPWR measObj;

        public MagneticLoss()
            : base()
        {
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            mMeasurementCategory = MeasurementCategory.Magnetics;

            // Clearing the list leaves this measurement with no supported plot types.
            if (mSuportedPlotTypes != null)
                mSuportedPlotTypes.Clear();

            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            // Global is the only configuration type added here, so GetConfigPanel builds a panel
            // for no other type.
            mSupportedConfigurations.Add(ConfigurationType.Global);

            if (mSupportedResults != null)
            {
                // Both result types are served by the same More panel in GetResultsPanel.
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }

            if (MeasResultData != null)
                MeasResultData.Add(new BaseMeasurementResult());

            mconfigpanelCreator = new BaseUICreator();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
        }

        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl d = null;
            switch (configType)
            {
                case ConfigurationType.Global:
                {
                    // Global returns the global panel. Any other type returns null,
                    // and ActiveConfigIndex is still set from the list (-1 for a type not in it).
                    d = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                    break;
                }
            }
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);

            return d ;
        }

        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl d = null;
            // Any status other than Success gives null, so no panel is shown after ClearResults,
            // an error or a NaN result.
            if (mMeasurementStatus == ResultStatus.Success)
            {
                switch (resultsType)
                {
                    case ResultsType.DetailedResults:
                    case ResultsType.More:
                        // The More panel is built once and then recreated in place on later calls,
                        // reusing the same control list and handle. DetailedResults and More
                        // therefore share one panel.
                        if (mMeasResMoreUC == null)
                            mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.More, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        else
                            mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                        
                        d = mMeasResMoreUC;
                        break;
                }
            }

            return d;
        }

        public override bool GetConfigsForAutoset()
        {
            // Sets fields on the shared autoset instance. As a worked figure, 500000 samples at
            // 1e7 samples per second span 50 ms, so ten cycles fit in that span when one cycle
            // lasts no more than 5 ms.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 1e+07;
            AutosetFunction.GetInstance().MinSamplingRate = 1e+07;
            AutosetFunction.GetInstance().MaxRecordLength = 500000;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;
            // Always reports true, since no step here can fail.
            return true;
        }

        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            // A new algorithm object is created for every run, so no probe setting from a previous
            // run stays in it.
            measObj = new magneticLossAlgorithmPWR();
            IResultCollection results = new ResultCollection();
            ISettings settings = new Settings();

            // The voltage must be at index 0 and the current at index 1. With fewer than two
            // waveforms this line throws before the try block is reached.
            INormalizedVector inputVoltage = inputWFMs[0];
            INormalizedVector inputCurrent = inputWFMs[1];

            MeasurementGlobalConfiguration global = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            // Without cursor gating the range covers the whole voltage record, from 1 to its
            // sample count, for example 1 to 500000 for a 500000-sample record. With gating ON,
            // both ends come from the scope cursors.
            Double cursorPos1 = 1;
            Double cursorPos2 = inputVoltage.Count;
            Boolean isCursors = false;

            if (global.CursorGating == PowerConstants.CursorGating.ON)
            {
                isCursors = true;
                cursorPos1 = ScopeUtility.GetCursor1Position();
                cursorPos2 = ScopeUtility.GetCursor2Position();
            }

            // The algorithm receives the cursor range only through these three keys.
            settings["iscursor"] = isCursors;
            settings["cursor1position"] = cursorPos1;
            settings["cursor2position"] = cursorPos2;

            // Probe type, shunt impedance, scale factor, range and current channel all come from
            // the global probe settings at the time of this call.
            measObj.ProbeType = global.ProbeSetting.CurrentProbe.ToString();
            measObj.ShuntTransferImpedence = global.ProbeSetting.TransferImpedance;
            measObj.ProbeScaleFactor = global.ProbeSetting.ScaleFactor;
            measObj.Am503sType = global.ProbeSetting.ProbeType;
            measObj.Am503sRange = global.ProbeSetting.Range;
            measObj.CurrentChannel = global.ProbeSetting.CurrentSource;

            status = ResultStatus.None;

            try
            {
                // Both checks run before the algorithm. If either one throws, the algorithm is
                // skipped, and the finally block then judges the results collection as it was
                // created.
                CheckWfmLengths(inputWFMs);
                CheckLevels(settings, inputWFMs);
                // The algorithm writes its values into the results collection created above, which
                // is also what this method returns.
                measObj.magneticLossAlgorithm(settings, null, results, inputVoltage, inputCurrent);
                status = ResultStatus.Success;
            }
            catch (Exception e)
            {
                DebugTracer.WriteDebug(typeof(MagneticLoss).ToString(), "Execute", e.ToString());
                status = ResultStatus.Error;
                // This indicates Algo failures.
                NotifyError(e);
            }
            finally
            {
                // The status is decided again here whatever happened in the try block. A NaN mean
                // becomes NotAvailable with an empty result set even after success, and any other
                // mean becomes Success even after an exception.
                if (results == null || double.IsNaN(results.Mean))
                {
                    DebugTracer.WriteDebug(typeof(SwitchingRipple).ToString(), "Execute", "Measurement returned no results");
                    status = ResultStatus.NotAvailable;
                    results = new ResultCollection();

                }
                else
                    status = ResultStatus.Success;

                DebugTracer.WriteDebug(GetType().Name, "Execute", "Updating detailed results");
                mMeasurementStatus = status;
                mResult = results;
                if (detailedStatus == null)
                    detailedStatus = new MeasurementResultStateDetails();

                // Std and PktoPk are set to NotAvailable, and Result takes the final status.
                // Minimum and Maximum are left as they are.
                detailedStatus.Std = ResultStatus.NotAvailable;
                detailedStatus.PktoPk = ResultStatus.NotAvailable;
                detailedStatus.Result = status;

                // This indicates that the measurment is complete and
                // the measurement is reported 
                UpdateExecutionResultSummary();
            }

         return results;   
        }
        public override bool ClearResults(ClearType cleanUpType)
        {

            // The base clear runs first. Afterwards the status is always reset to None, so
            // GetResultsPanel returns null until the next successful run.
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
                return true;
            }
            catch (Exception e)
            {
                // Reached only if the status reset throws. The base clear has already run outside
                // the try block.
                DebugTracer.WriteDebug(GetType().Name, "ClearResults", "Exception -\n" + e.ToString());
                mMeasurementStatus = ResultStatus.Error;
                return false;
            }
        }

        #region IDisposable

        protected override void Dispose(Boolean disposing)
        {
            // The disposed check makes a repeated call do nothing.
            if (!disposed)
            {
                // The panel, its control list and its handle are released only when disposing is
                // true. The base Dispose runs in both cases.
                if (disposing)
                {
                    base.DisposeUserControl(mMeasResMoreUC);
                    base.DisposeUserControl(listResultsPanelControlsMore);
                    base.DisposeUserControl(_mHandleResultsMorePanel);

                }

                // Call Dispose of base class.
                base.Dispose(disposing);
            }
        }
        #endregion

    }
}
