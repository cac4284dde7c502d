/*
 * Runs a list of measurements on one long-running background task. StartProcessing copies the
 * caller's list, creates a new cancellation source and hands both to Process. StopProcessing only
 * cancels that source, so a pass stops between measurements or between plots, not inside a call.
 * Process acquires when needed, runs each measurement through ExecuteMeasurement and refreshes the
 * post-analysis waveform list, looping only in FreeRun mode. An error in one measurement is
 * reported through ErrorStateUpdated and the next one still runs. StateChanged for Idle and all
 * result and error events are raised on the worker task's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Worker;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Runs the active measurements on a background task: Single and Recalc once, Run until
    /// StopProcessing. Each pass acquires (not for Recalc), reads every measurement's sources
    /// from the data store in the measurement's source order, and executes the measurement.
    /// </summary>
    public class BaseMeasurementWorker : IMeasurementWorker
    {
        #region Private Members

        private readonly DataStore dataStore;
        private readonly BasePostAnalysis postAnalysis;
        /// <summary>
        /// Guards StartProcessing only, so the IsProcessing check and the start of the task happen
        /// as one step and two concurrent calls cannot both start a sequence; the other members
        /// read the fields without it.
        /// </summary>
        private readonly object stateLock = new object();
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Null until the first start; IsProcessing and Wait both read it.
        /// </summary>
        private Task workerTask;
        /// <summary>
        /// Kept only so that StateChanged can report the previous state next to the new one.
        /// </summary>
        private WorkerState state = WorkerState.Idle;
        /// <summary>
        /// Set when a sequence starts and reset to None when Process ends.
        /// </summary>
        private SequenceMode currentSequenceMode = SequenceMode.None;

        #endregion Private Members

        #region Constructor

        public BaseMeasurementWorker(DataStore dataStore, BasePostAnalysis postAnalysis)
        {
            this.dataStore = dataStore;
            this.postAnalysis = postAnalysis;
        }

        #endregion Constructor

        #region IMeasurementWorker Members

        public event EventHandler<WorkerStateEventArgs> StateChanged;
        public event EventHandler<MeasurementSummaryResultsUpdateEventArgs> MeasurementSummaryResultsUpdated;
        public event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> MeasurementAccumulatedResultsUpdated;
        public event EventHandler<WorkerErrorEventArgs> ErrorStateUpdated;
        public event EventHandler<AppEventArgs> AppProgressDataUpdated;

        public SequenceMode CurrentSequenceMode
        {
            get { return currentSequenceMode; }
        }

        public bool IsProcessing
        {
            // Becomes false only after Process has returned, so a StateChanged handler for the
            // final Idle still sees true here.
            get { return workerTask != null && !workerTask.IsCompleted; }
        }

        public void StartProcessing(List<IMeasurement> activeMeasurements, SequenceMode sequenceMode)
        {
            lock (stateLock)
            {
                // Nothing happens, and no state is raised, when a sequence is already running or
                // the list is null or empty.
                if (IsProcessing || activeMeasurements == null || activeMeasurements.Count == 0)
                {
                    return;
                }
                // The task works on this copy, so the caller may change its own list while the
                // sequence runs.
                List<IMeasurement> measurements = new List<IMeasurement>(activeMeasurements);
                cancellationTokenSource = new CancellationTokenSource();
                currentSequenceMode = sequenceMode;
                // The lambda captures this local, so a later start that replaces the field cannot
                // redirect this run's cancellation checks.
                CancellationTokenSource cts = cancellationTokenSource;
                // Raised on the caller's thread before the task exists, so listeners see the
                // running state before the task can raise Idle.
                ChangeState(WorkerStateFor(sequenceMode), sequenceMode);
                workerTask = Task.Factory.StartNew(() => Process(measurements, sequenceMode, cts),
                    cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            }
        }

        public void StartProcessing(IMeasurement activeMeasurement, PostAnalysisMode postAnalysisMode)
        {
            // Post-analysis runs synchronously on the caller's thread, and only while no sequence
            // is running; otherwise the call does nothing.
            if (postAnalysis != null && activeMeasurement != null && !IsProcessing)
            {
                postAnalysis.StartProcessing(activeMeasurement, postAnalysisMode);
                postAnalysis.PerformPostAnalysis();
            }
        }

        public bool StopProcessing()
        {
            CancellationTokenSource cts = cancellationTokenSource;
            // False when nothing was started yet or a stop is already pending. True means only
            // that cancellation was requested; Wait tells when the task has ended.
            if (cts == null || cts.IsCancellationRequested)
            {
                return false;
            }
            cts.Cancel();
            return true;
        }

        public bool ClearResults()
        {
            // Without a post-analysis there is nothing to clear, which counts as success.
            return postAnalysis == null || postAnalysis.ClearPostAnalysis();
        }

        /// <summary>
        /// Waits for the running sequence to end (tests and shutdown).
        /// </summary>
        public bool Wait(int millisecondsTimeout)
        {
            // Read once so the null check and the Wait use the same task; the result is true with
            // no task, and false when the timeout passes first.
            Task task = workerTask;
            return task == null || task.Wait(millisecondsTimeout);
        }

        #endregion IMeasurementWorker Members

        #region Sequencing

        private void Process(List<IMeasurement> measurements, SequenceMode sequenceMode, CancellationTokenSource cts)
        {
            try
            {
                // A measurement sequence sets the global acquisition settings and gates on the scope's
                // cursor bars as they are when it starts.
                if (WorkerStateFor(sequenceMode) == WorkerState.Sequencing)
                {
                    MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ApplyGlobalConfigs(true);
                    MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().ApplyCursors();
                }
                // A do-while, so one pass runs even if a stop arrived before it started.
                do
                {
                    // ReCalc reuses the waveforms already in the data store. Other modes acquire
                    // only when UtilityClass finds that some measurement needs it.
                    if (sequenceMode != SequenceMode.ReCalc && UtilityClass.IsAcquisitionRequired(measurements))
                    {
                        Acquire();
                    }
                    foreach (IMeasurement measurement in measurements)
                    {
                        // Checked before each measurement, so a stop lets the current measurement
                        // finish and skips the rest.
                        if (cts.IsCancellationRequested)
                        {
                            break;
                        }
                        ExecuteMeasurement(measurement, sequenceMode, cts);
                    }
                    if (postAnalysis != null)
                    {
                        // Runs even after a stop has cut the loop short, and lists the sources of
                        // all measurements, skipped ones included.
                        postAnalysis.UpdateWfmTOCs(UtilityClass.GetActiveSourceList(measurements));
                    }
                }
                while (sequenceMode == SequenceMode.FreeRun && !cts.IsCancellationRequested);
            }
            catch (Exception ex)
            {
                // Only errors outside ExecuteMeasurement reach this point, such as those from the
                // configuration calls or Acquire, and they end the whole sequence.
                DebugTracer.WriteError(GetType().Name, "Process", ex.ToString());
                RaiseError(ex);
            }
            finally
            {
                // Reset before the Idle event, so its handlers already read None; the finished
                // mode travels in the event arguments.
                currentSequenceMode = SequenceMode.None;
                ChangeState(WorkerState.Idle, sequenceMode);
            }
        }

        private void ExecuteMeasurement(IMeasurement measurement, SequenceMode sequenceMode, CancellationTokenSource cts)
        {
            try
            {
                // PreExecute tells whether the scope set-up it does was done (false, e.g., for a
                // reference source or an unused filter); the measurement runs either way. The
                // math expression of the selected sources is built first: PreExecute applies it.
                measurement.GetMathExpression();
                // The return value is not used.
                measurement.PreExecute();
                IList<INormalizedVector> inputWFMs = ReadSources(measurement);
                ResultStatus status;
                measurement.Execute(inputWFMs, out status, cts, sequenceMode);
                if (measurement.SelectedPlotInfoList != null)
                {
                    // ToArray takes a snapshot, so plotting does not depend on the list staying
                    // unchanged.
                    foreach (IPlotInfo plotInfo in measurement.SelectedPlotInfoList.ToArray())
                    {
                        if (cts.IsCancellationRequested)
                        {
                            break;
                        }
                        measurement.RunPlots(plotInfo);
                    }
                }
                // The measurement, not the worker, is passed as sender.
                if (MeasurementSummaryResultsUpdated != null)
                    MeasurementSummaryResultsUpdated(measurement, new MeasurementSummaryResultsUpdateEventArgs(true));
                if (MeasurementAccumulatedResultsUpdated != null)
                    MeasurementAccumulatedResultsUpdated(measurement, new MeasurementAccumulatedResultsUpdateEventArgs(true));
            }
            catch (Exception ex)
            {
                // The error is reported and Process goes on with the next measurement.
                DebugTracer.WriteError(GetType().Name, "ExecuteMeasurement", ex.ToString());
                RaiseError(ex);
            }
        }

        /// <summary>
        /// The selected sources, then the additional sources that hold a waveform and are not read yet,
        /// read from the data store.
        /// </summary>
        private IList<INormalizedVector> ReadSources(IMeasurement measurement)
        {
            List<INormalizedVector> inputWFMs = new List<INormalizedVector>();
            foreach (SourceChannel source in measurement.SelectedSources)
            {
                // Display names are turned into data store names. A null read is still added, so
                // entry i stays aligned with the i-th selected source.
                inputWFMs.Add(ReadWaveform(WfmNameTranslationTable.GetDataStoreNameForDisplayName(source.SourceName.ToString())));
            }
            string[] additional = measurement.GetadditionalIOSources();
            if (additional != null)
            {
                foreach (string source in additional)
                {
                    // Additional names are upper-cased before the read; null or empty names are
                    // skipped.
                    INormalizedVector wfm = string.IsNullOrEmpty(source) ? null : ReadWaveform(source.ToUpper());
                    // Drops empty waveforms and any whose SourceName matches one already in the
                    // list, the selected sources included. Example: selected CH1, additional "ch1"
                    // and "ref1" gives CH1 once, plus REF1 if it holds samples.
                    if (wfm != null && wfm.Count > 0 && !inputWFMs.Any(w => w != null && w.SourceName == wfm.SourceName))
                    {
                        inputWFMs.Add(wfm);
                    }
                }
            }
            return inputWFMs;
        }

        /// <summary>
        /// One acquisition of the scope: the data store then holds the new waveforms.
        /// </summary>
        protected virtual void Acquire()
        {
            dataStore.Acquire();
        }

        protected virtual INormalizedVector ReadWaveform(string dataStoreName)
        {
            // The as cast gives null when the stored object is not an INormalizedVector.
            return dataStore.Open(dataStoreName) as INormalizedVector;
        }

        private void RaiseError(Exception ex)
        {
            int errorCode;
            // An integer message is taken as the error code: a message of "42" gives code 42, and
            // any other text gives NoWfmExecErr.
            if (!int.TryParse(ex.Message, out errorCode))
            {
                errorCode = (int)UserMessageCodes.NoWfmExecErr;
            }
            if (ErrorStateUpdated != null)
                ErrorStateUpdated(this, new WorkerErrorEventArgs(errorCode, ex.Message));
        }

        private void ChangeState(WorkerState newState, SequenceMode sequenceMode)
        {
            WorkerState oldState = state;
            // No check is made for a repeated state; the event is raised even when old and new are
            // equal.
            state = newState;
            if (StateChanged != null)
                StateChanged(this, new WorkerStateEventArgs(oldState, newState, sequenceMode));
        }

        private static WorkerState WorkerStateFor(SequenceMode sequenceMode)
        {
            // Each calibration mode has its own worker state, and any other mode counts as
            // Sequencing.
            switch (sequenceMode)
            {
                case SequenceMode.SourceAutoset: return WorkerState.SourceAutoset;
                case SequenceMode.Degauss: return WorkerState.DeGauss;
                case SequenceMode.Deskew: return WorkerState.Deskew;
                case SequenceMode.AutoZero: return WorkerState.AutoZero;
                default: return WorkerState.Sequencing;
            }
        }

        #endregion Sequencing
    }
}
