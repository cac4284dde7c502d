using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.Controller;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    [LocationAttribute(6, 0)]
    public class SOAXY : BaseBeltaraMeasurement
    {
        /// <summary>
        /// The measurement name
        /// </summary>
        private const string CLASS_NAME = "SOA X-Y (DPX)";

        #region private members

        #region UserControl declarations

        /// <summary>
        /// Results of measurements more panel user control
        /// </summary>
        private UserControl mMeasResMoreUC = null;

        /// <summary>
        /// List of User controls for More result panel
        /// </summary>
        private List<Control> listResultsPanelControlsMore = null;

        /// <summary>
        /// Handles measurement results panel controls.
        /// </summary>
        private Control _mHandleResultsMorePanel = null;


        #endregion

        #region Oldvalues

        /// <summary>
        /// Last cursor state set on the scope
        /// </summary>
        private string oldcursorState = null;

        /// <summary>
        /// Last Record view plaette set on scope
        /// </summary>
        private string oldDisplayRecordViewPallette = null;

        /// <summary>
        /// Last display format set on the scope
        /// </summary>
        private string oldDisplayFormat = null;

        /// <summary>
        /// Last display persistance set on the scope
        /// </summary>
        private string oldDisplayPersistance = null;

        #endregion

        /// <summary>
        /// Keeps track of whether to keep previous scope
        /// parameters or not.
        /// </summary>
        private bool keepParameters = true;
        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Measurement SOAXY.
        /// </summary>
        public SOAXY()
        {
            // The ReCalc sequence mode is removed from the applicable list, so this
            // measurement is not offered in those modes.
            ApplicableSeqModes.RemoveAll(item => item == SequenceMode.ReCalc);
            mMeasurementName = CLASS_NAME;
            mMeasurementPIName = CLASS_NAME;
            IsRefApplicable = false;
            IsMathApplicable = false;
            IsGlobalApplicable = false;
            mMeasurementCategory = MeasurementCategory.SwitchingAnalysis;
            if (mSuportedPlotTypes != null)
            {
                mSuportedPlotTypes.Clear();
            }
            if (mSelectedSources != null)
            {
                mSelectedSources.Clear();
                // The source list is rebuilt from the deskew probe list; PreExecute and Execute
                // index sources 0 and 1, so this must yield at least a voltage and a current
                // source.
                SetVoltageAndCurrentSources(MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().DeskewStaticConfig.ProbeList);
            }

            if (mSupportedResults != null)
            {
                mSupportedResults.Add(ResultsType.DetailedResults);
                mSupportedResults.Add(ResultsType.More);
            }
            if (MeasResultData != null)
            {
                // A single result entry is added; GetResultsPanel reads MeasResultData[0], which
                // relies on this entry existing.
                MeasResultData.Add(new BaseMeasurementResult());
            }
            mconfigpanelCreator = new BaseUICreator();
            listResultsPanelControlsMore = new List<Control>();
            _mHandleResultsMorePanel = new Control();
        }
        #endregion       

        /// <summary>
        /// Returns the UI panel of the measurement corresponding to the requested configuration type.
        /// </summary>
        /// <param name="configType">Configuration type that the measurement supports</param>
        /// <returns>Returns the measurement-specific User control containing the UI corresponding 
        /// to settings of the requested configuration type.</returns>
        public override UserControl GetConfigPanel(ConfigurationType configType)
        {
            UserControl configUC = null;
            switch (configType)
            {
                case ConfigurationType.Global:
                    configUC = mconfigpanelCreator.CreateGlobalConfigpanelUI();
                    break;
            }
            // set the active configuration index to that of the current configuration
            ActiveConfigIndex = mSupportedConfigurations.IndexOf(configType);
            return configUC;

        }

        /// <summary>
        /// Returns the corresponding result panel to be shown in the Measurement UI.
        /// </summary>
        /// <param name="resultsType">The type of results requested by the caller</param>
        /// <returns>Returns the measurement-specific result panel corresponding to the requested results type.</returns>
        public override UserControl GetResultsPanel(ResultsType resultsType)
        {
            UserControl resultsUC = null;            
            switch (resultsType)
            {

                case ResultsType.DetailedResults:
                case ResultsType.More:
                    // The panel is created once and rebuilt on later requests. Both DetailedResults
                    // and More share this single More panel.
                    if (mMeasResMoreUC == null)
                    {
                        mMeasResMoreUC = mconfigpanelCreator.CreateResultspanelUI(ResultsType.More, MeasResultData[0], ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);
                    }
                    else
                    {
                        mMeasResMoreUC = mconfigpanelCreator.RecreateConfigPanelUI(ref mMeasResMoreUC, ref listResultsPanelControlsMore, ref _mHandleResultsMorePanel);                      
                    }
                    resultsUC = mMeasResMoreUC;
                    break;
            }
            return resultsUC;

        }
        #region Execution related overrides

        /// <summary>
        /// Method to restore the scope cursor and display settings saved before execution.
        /// </summary>
        public override void ClearScopeParameters()
        {
            // Restores only when keepParameters is false, meaning PreExecute or Execute captured
            // the settings and the scope still shows this measurement's display. Once restored,
            // keepParameters is set back to true, so a second call (for example ClearResults
            // followed by Dispose) does not push the saved values again.
            if (keepParameters == false)
            {
                ScopeUtility.SetCursorStatus(oldcursorState);
                ScopeUtility.SetDisplayFomrat(oldDisplayFormat);
                ScopeUtility.SetDisplayPersistance(oldDisplayPersistance);
                ScopeUtility.SetDisplayRecordViewPallette(oldDisplayRecordViewPallette);
            }
            keepParameters = true;
        }

        /// <summary>
        /// Includes operations/actions related to measurement which needs to be done before calling Execute()
        /// </summary>
        /// <returns>Result if PreExecution on measurement was successful or not</returns>
        public override bool PreExecute()
        {
            bool result = false;
            try
            {
                string CHANNEL1 = mSelectedSources[0].DisplayPrefix.ToUpper();
                string CHANNEL2 = mSelectedSources[1].DisplayPrefix.ToUpper();
                // CHANNEL1 and CHANNEL2 are not used after this point, but reading them makes the
                // try block fail and return false when fewer than two sources are selected.
                if (keepParameters == true)
                {
                    // Saves the scope state only on the first run after a restore. Later runs find
                    // keepParameters false and keep the first snapshot, so the values written to
                    // the scope below never overwrite the user's original settings.
                    oldcursorState = ScopeUtility.GetCursorStatus();
                    oldDisplayRecordViewPallette = ScopeUtility.GetDisplayRecordViewPallette();
                    oldDisplayFormat = ScopeUtility.GetDisplayFomrat();
                    oldDisplayPersistance = ScopeUtility.GetDisplayPersistance();
                    keepParameters = false; 
                }

                ScopeUtility.SetCursorStatus("OFF");               
                ScopeUtility.SetDisplayRecordViewPallette("DSYpalTemperature");
                ScopeUtility.SetDisplayFomrat("DSYxyFormat");
                ScopeUtility.SetDisplayPersistance("DSYinfinite");
                result = true;
                ScopeParametersChanged = true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError(this.GetType().ToString(), "PreExecute", ex.Message);
                result = false;
            }
            return result;
        }



        /// <summary>
        /// The main execute function that sets up the scope display for the SOA X-Y view
        /// </summary>
        /// <param name="inputWFMs">List of input waveforms</param>
        /// <param name="status">Measurement execution status</param>
        /// <returns>Always null; the result is shown on the scope display</returns>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            status = ResultStatus.NotAvailable;
            mMeasurementStatus = status;
            DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Entry");            

            // Get and Set all the scope configurations required for this measurement
            string CHANNEL1 = mSelectedSources[0].DisplayPrefix.ToUpper();
            string CHANNEL2 = mSelectedSources[1].DisplayPrefix.ToUpper();
            // PreExecute normally clears keepParameters first, so this branch runs only when
            // Execute is called without PreExecute or after ClearScopeParameters has run in
            // between.
            if (keepParameters == true)
            {
                oldcursorState = ScopeUtility.GetCursorStatus();
                oldDisplayRecordViewPallette = ScopeUtility.GetDisplayRecordViewPallette();
                oldDisplayFormat = ScopeUtility.GetDisplayFomrat();
                oldDisplayPersistance = ScopeUtility.GetDisplayPersistance();
                keepParameters = false;

                ScopeUtility.SetCursorStatus("OFF");            
                ScopeUtility.SetDisplayRecordViewPallette("DSYpalTemperature");
                ScopeUtility.SetDisplayFomrat("DSYxyFormat");
                ScopeUtility.SetDisplayPersistance("DSYinfinite");
                DebugTracer.WriteDebug(this.GetType().ToString(), "Execute", "Exit");
            }
            else
            {
                // When the display settings were already applied by PreExecute or an earlier run,
                // nothing is reconfigured. The one-second sleep is the only work on this path, so
                // each repeated execution takes at least that long.
                System.Threading.Thread.Sleep(1000);
            }

            if (ResultStatisticsInfo == null)
            {
                ResultStatisticsInfo = new ResultStatisticsInfo();
            }
            ScopeParametersChanged = true;
            // No result collection is produced; the SOA view is the persistent X-Y display on the
            // scope itself, and status stays NotAvailable.
            return null;
        }
        #endregion

        #region Autoset related overrides

        /// <summary>
        /// Retrieves configuration value for autoset purpose
        /// </summary>
        /// <returns>Configuration retrieval status</returns>
        public override bool GetConfigsForAutoset()
        {
            // Autoset targets are at least 10 cycles at 1e7 samples per second, with records
            // capped at 500E3 points, so one record spans at most 500E3 / 1e7 = 50 ms.
            AutosetFunction.GetInstance().MinNumberOfCycles = 10;
            AutosetFunction.GetInstance().SampleRate = 1e7;
            AutosetFunction.GetInstance().MinSamplingRate = 1e7;
            AutosetFunction.GetInstance().MaxRecordLength = 500E3;
            AutosetFunction.GetInstance().SamplingrateCheck = true;
            AutosetFunction.GetInstance().RecordLengthCheck = true;           
            return true;
        }
        #endregion

        #region Cleanup methods

        /// <summary>
        /// Clears the results corresponding to LastExecution
        /// </summary>
        /// <param name="cleanUpType">Type of cleanup</param>
        /// <returns> Returns if result clearing was success</returns>
        public override bool ClearResults(ClearType cleanUpType)
        {
            // The base cleanup runs outside the try block, so an exception from it is not caught
            // here.
            base.ClearResults(cleanUpType);
            try
            {
                mMeasurementStatus = ResultStatus.None;
                // Clearing results also returns the scope's cursor, palette, format and
                // persistence to the values saved before the first run.
                ClearScopeParameters();
                return true;
            }
            catch (Exception ex)
            {
                DebugTracer.WriteDebug(this.GetType().Name, "ClearResults", "Exception -\n" + ex.ToString());
                mMeasurementStatus = ResultStatus.Fail;
                // The exception message is parsed as an error code. A non-numeric message is
                // reported as the generic code 100.
                NotifyError(ex);
                return false;
            }
        }


        #region IDisposable Members

        /// <summary>
        /// Dispose the object
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The UI controls are released only when disposing is true, and the scope
                    // display is restored there as well. Finalizer-driven disposal leaves the
                    // scope settings as they are.
                    DisposeUserControl(listResultsPanelControlsMore);
                    DisposeUserControl(_mHandleResultsMorePanel);
                    DisposeUserControl(mMeasResMoreUC);
                    ClearScopeParameters();

                }
                base.Dispose(disposing);
            }
        }
        #endregion

        #endregion
    }
}
