/*
 * Keeps an ordered list of active measurements and a selected index into it, and joins the worker,
 * plot, report, probe, error and help managers that Initialize hands over. Initialize subscribes
 * to the parts' events and raises this class's own events from them, so the UI listens only here.
 * Adding, removing, selecting and renaming raise ActiveMeasurementListUpdated,
 * SelectedMeasurementUpdate or MeasurementDisplayNameUpdate with the old and new index.
 * ProcessMeasurements passes the whole list to the worker, or runs one pre-requisite measurement;
 * autoset requests go to SourceAutoSet.Run for the selected measurement. SetProperties writes an
 * "ActiveMeasurements" section with Count and Selected plus one "Measurement" + index section per
 * measurement, and LoadProperties rebuilds the list from those sections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Error;
using Beltara.Scope.Applications.Common.Help;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Reports;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Worker;
using Zalrotor.Components.Common.Plot;
using Zalrotor.Scope.Applications.AILClassLibrary;
using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Keeps the active measurements and the selection, and joins the worker, plot, report, probe,
    /// error and help managers; the UI reaches all of them through this class and its events.
    /// </summary>
    public class BaseMeasurementManager : IMeasurementManager
    {
        #region Members

        // Framework error codes (FrameworkErrorCreator).
        private const int NO_MEASUREMENT_SELECTED = 502;
        /// <summary>
        /// Unlike 502, which ProcessMeasurements hands to the error manager, 516 is only returned
        /// to the caller of UpdateMeasurementDisplayName.
        /// </summary>
        private const int MEASUREMENT_NAME_EXISTS = 516;
        private const string ACTIVE_MEASUREMENTS_SECTION = "ActiveMeasurements";
        private const string MEASUREMENT_SECTION = "Measurement";
        /// <summary>
        /// LoadProperties gives each measurement section this name while that measurement's
        /// configurations load, then sets its indexed name back.
        /// </summary>
        private const string CURRENT_MEASUREMENT_SECTION = "CurrentMeasuremnt";

        /// <summary>
        /// The position in this list is the index that selection, removal, the events and the saved
        /// "Measurement" + index sections use.
        /// </summary>
        protected readonly List<IMeasurement> activeMeasurements = new List<IMeasurement>();
        protected BaseMeasurementWorker worker;
        protected IPlotManager plotManager;
        protected IReportManager reportManager;
        protected IProbeManager probeManager;
        protected IErrorManager errorManager;
        protected IHelpManager helpManager;
        protected BasePostAnalysis postAnalysis;
        /// <summary>
        /// Stays -1 while nothing is selected; adding selects the new last item, and removal and
        /// recall clamp it to Count - 1, which is -1 for an empty list.
        /// </summary>
        private int selectedMeasurementIndex = -1;
        /// <summary>
        /// Both table names are only stored and returned by their properties here.
        /// </summary>
        private string selectedSummaryTable = string.Empty;
        private string selectedAccumulatedTable = string.Empty;
        /// <summary>
        /// Set only when ProcessMeasurements actually starts the worker; while it is still None,
        /// IsMeasurementSpecificDefaults returns false.
        /// </summary>
        private SequenceMode lastSequenceMode = SequenceMode.None;

        #endregion Members

        #region Events

        /// <summary>
        /// Each event is tested for null when it is raised, so handlers that subscribe after
        /// Initialize still receive the forwarded events.
        /// </summary>
        public event EventHandler<ActiveMeasurementEventArgs> ActiveMeasurementListUpdated;
        public event EventHandler<SequencerControlsEventArgs> SequencerControlsUpdated;
        public event EventHandler<SelectedMeasurementEventArgs> SelectedMeasurementUpdate;
        public event EventHandler<MeasurementDisplayNameEventArgs> MeasurementDisplayNameUpdate;
        public event EventHandler<WorkerStateEventArgs> WorkerStateChanged;
        public event EventHandler<MeasurementSummaryResultsUpdateEventArgs> WorkerMeasSummaryResultsChanged;
        public event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> WorkerMeasAccumulatedResultsChanged;
        public event EventHandler<ProbeStateEventArgs> ProbeStateChanged;
        public event EventHandler<PlotStateEventArgs> PlotStateChanged;
        public event EventHandler<ReportStateChangedArgs> ReportStateChanged;
        public event EventHandler<ReportOperationArgs> ReportOperation;
        public event EventHandler<MeasurementResultsUpdateEventArgs> MeasResultsUpdated;
        public event EventHandler<AppEventArgs> AppStateChanged;
        /// <summary>
        /// The handler's return value is the user's answer, which NotifyError(ErrorEventArgs)
        /// returns unchanged.
        /// </summary>
        public event ErrorResponseEventHandler ErrorResponseStateUpdated;
        /// <summary>
        /// The handler returns the saved images as a dictionary, and GetPlotImages passes that
        /// dictionary on.
        /// </summary>
        public event PlotImagesEventHandler PlotImagesSaved;
        public event SequenceModeChangedEventHandler SequenceModeChanged;
        public event EventHandler<EventArgs> ClearResultsOperation;
        public event EventHandler<EventArgs> DefaultSetupIsBeingDone;

        #endregion Events

        #region Initialisation

        /// <summary>
        /// Joins the parts; called once by the derived manager after it made them.
        /// </summary>
        protected void Initialize(BaseMeasurementWorker worker, IPlotManager plotManager, IReportManager reportManager,
            IProbeManager probeManager, IErrorManager errorManager, IHelpManager helpManager, BasePostAnalysis postAnalysis)
        {
            // Outside the subscriptions below, the other methods use worker, plotManager,
            // reportManager, errorManager and helpManager without null checks, so Initialize has
            // to run before any of them.
            this.worker = worker;
            this.plotManager = plotManager;
            this.reportManager = reportManager;
            this.probeManager = probeManager;
            this.errorManager = errorManager;
            this.helpManager = helpManager;
            this.postAnalysis = postAnalysis;

            // Worker state is re-raised with this manager as sender.
            worker.StateChanged += (s, e) => { if (WorkerStateChanged != null) WorkerStateChanged(this, e); };
            // The summary-results event keeps the worker as sender and also raises
            // MeasResultsUpdated, so listeners of either event see each update.
            worker.MeasurementSummaryResultsUpdated += (s, e) =>
            {
                if (WorkerMeasSummaryResultsChanged != null)
                    WorkerMeasSummaryResultsChanged(s, e);
                if (MeasResultsUpdated != null)
                    MeasResultsUpdated(s, new MeasurementResultsUpdateEventArgs(e.SummaryResultsAvailable));
                // While Run goes on, its button (now Stop) is the one the sequencer offers.
                if (worker.CurrentSequenceMode == SequenceMode.FreeRun)
                {
                    // Arguments are recalc, single and run: only the run control stays enabled
                    // during FreeRun.
                    RaiseSequencerControlsUpdated(false, false, true);
                }
            };
            worker.MeasurementAccumulatedResultsUpdated += (s, e) =>
            {
                if (WorkerMeasAccumulatedResultsChanged != null)
                    WorkerMeasAccumulatedResultsChanged(s, e);
                if (MeasResultsUpdated != null)
                    MeasResultsUpdated(s, new MeasurementResultsUpdateEventArgs(e.AccumulatedResultsAvailable));
            };
            // Worker errors carry only a code, which goes to the error manager through
            // NotifyError(int).
            worker.ErrorStateUpdated += (s, e) => { NotifyError(e.ErrorCode); };
            worker.AppProgressDataUpdated += (s, e) => { if (AppStateChanged != null) AppStateChanged(this, e); };
            // Plot, report and probe managers may be null here; their forwarding is then skipped,
            // although later methods still call them directly.
            if (plotManager != null)
            {
                plotManager.PlotStateChanged += (s, e) => { if (PlotStateChanged != null) PlotStateChanged(this, e); };
            }
            if (reportManager != null)
            {
                reportManager.ReportStateChanged += (s, e) => { if (ReportStateChanged != null) ReportStateChanged(this, e); };
            }
            if (probeManager != null)
            {
                probeManager.ProbeStateChanged += (s, e) => { if (ProbeStateChanged != null) ProbeStateChanged(this, e); };
            }
        }

        #endregion Initialisation

        #region Active list and selection

        public IList<IMeasurement> ActiveMeasurements
        {
            get { return activeMeasurements; }
        }

        /// <summary>
        /// Returns the index of the new measurement, which also becomes the selection, or -1 when
        /// the factory creates nothing for the name; the list event carries the old and the new
        /// index.
        /// </summary>
        public int AddMeasurementToActiveList(string measurementName)
        {
            IMeasurement measurement = MeasurementFactory.Instance.CreateMeasurement(measurementName);
            if (measurement == null)
            {
                return -1;
            }
            // A second measurement of the same kind gets a number, for example "Efficiency 2".
            measurement.MeasurementDisplayName = GetUniqueDisplayName(measurement.MeasurementName);
            measurement.PlotStateChanged += HandleMeasurementPlotStateChanged;
            // Progress of the measurement is forwarded with the measurement itself as sender.
            measurement.MeasProgressDataUpdated += (s, e) => { if (AppStateChanged != null) AppStateChanged(s, e); };
            int oldIndex = selectedMeasurementIndex;
            activeMeasurements.Add(measurement);
            selectedMeasurementIndex = activeMeasurements.Count - 1;
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(oldIndex, selectedMeasurementIndex));
            return selectedMeasurementIndex;
        }

        /// <summary>
        /// Tries the bare name first, then appends 2, 3 and so on; with "Ripple" and "Ripple 2" in
        /// the list, "Ripple" returns "Ripple 3". Display names are compared, so a renamed
        /// measurement counts under its new name.
        /// </summary>
        private string GetUniqueDisplayName(string name)
        {
            string displayName = name;
            for (int n = 2; activeMeasurements.Any(m => m.MeasurementDisplayName == displayName); n++)
            {
                displayName = name + " " + n;
            }
            return displayName;
        }

        public IMeasurement GetMeasurement()
        {
            return GetMeasurement(selectedMeasurementIndex);
        }

        /// <summary>
        /// Any index outside the list, -1 included, gives null instead of throwing.
        /// </summary>
        public IMeasurement GetMeasurement(int measurementIndex)
        {
            return measurementIndex >= 0 && measurementIndex < activeMeasurements.Count ? activeMeasurements[measurementIndex] : null;
        }

        /// <summary>
        /// Returns the first measurement with that display name, or null when no measurement has
        /// it.
        /// </summary>
        public IMeasurement GetMeasurement(string measurementDisplayName)
        {
            return activeMeasurements.FirstOrDefault(m => m.MeasurementDisplayName == measurementDisplayName);
        }

        public void RemoveAllMeasurementsFromActiveList()
        {
            // The worker is stopped and the plots are removed before the measurements it was given
            // are cleared and disposed.
            StopProcessing();
            RemoveAllPlots();
            foreach (IMeasurement measurement in activeMeasurements)
            {
                // Each measurement restores its scope parameters before it is disposed.
                ClearScopeParameters(measurement);
                measurement.Dispose();
            }
            activeMeasurements.Clear();
            // The event reports the old selection and -1, since nothing is left to select.
            int oldIndex = selectedMeasurementIndex;
            selectedMeasurementIndex = -1;
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(oldIndex, -1));
        }

        public void RemoveMeasurementFromActiveList(int measurementIndex)
        {
            IMeasurement measurement = GetMeasurement(measurementIndex);
            if (measurement == null)
            {
                return;
            }
            // The loop runs over a copy, so removing plots cannot disturb it even if the
            // measurement's list changes meanwhile.
            foreach (IPlotInfo plotInfo in measurement.SelectedPlotInfoList.ToArray())
            {
                plotManager.RemovePlot(ClearType.Remove, plotInfo.MeasName, plotInfo.PlotType, plotInfo.DisplayName);
            }
            ClearScopeParameters(measurement);
            activeMeasurements.RemoveAt(measurementIndex);
            measurement.Dispose();
            int oldIndex = selectedMeasurementIndex;
            // With three measurements and index 2 selected, any removal leaves the selection at
            // min(2, 1) = 1; removing the only measurement leaves -1.
            selectedMeasurementIndex = Math.Min(selectedMeasurementIndex, activeMeasurements.Count - 1);
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(oldIndex, selectedMeasurementIndex));
        }

        /// <summary>
        /// Only BaseBeltaraMeasurement instances hold scope parameters to clear; any other
        /// measurement is passed over.
        /// </summary>
        private static void ClearScopeParameters(IMeasurement measurement)
        {
            BaseBeltaraMeasurement powerMeasurement = measurement as BaseBeltaraMeasurement;
            if (powerMeasurement != null)
            {
                powerMeasurement.ClearScopeParameters();
            }
        }

        public void SelectMeasurement(int measurementIndex)
        {
            // Goes through the property setter, so an invalid or unchanged index raises nothing.
            SelectedMeasurementIndex = measurementIndex;
        }

        public int SelectedMeasurementIndex
        {
            get { return selectedMeasurementIndex; }
            set
            {
                // An out-of-range or unchanged index is ignored, and SelectedMeasurementUpdate
                // fires only on an actual change.
                if (value >= 0 && value < activeMeasurements.Count && value != selectedMeasurementIndex)
                {
                    selectedMeasurementIndex = value;
                    if (SelectedMeasurementUpdate != null)
                        SelectedMeasurementUpdate(this,
                            new SelectedMeasurementEventArgs(Constants.PROPERTY_CHANGE_SELECTED_MEASUREMENT_INDEX, value));
                }
            }
        }

        public string SelectedMeasurementDisplayName
        {
            get
            {
                IMeasurement measurement = GetMeasurement();
                return measurement != null ? measurement.MeasurementDisplayName : string.Empty;
            }
            set
            {
                // The first measurement with that display name is selected; an unknown name leaves
                // the selection as it is.
                int index = activeMeasurements.FindIndex(m => m.MeasurementDisplayName == value);
                if (index >= 0)
                {
                    SelectedMeasurementIndex = index;
                }
            }
        }

        public string SelectedMeasurementSummaryTable
        {
            get { return selectedSummaryTable; }
            set { selectedSummaryTable = value; }
        }

        public string SelectedMeasurementAccumulatedResultsTable
        {
            get { return selectedAccumulatedTable; }
            set { selectedAccumulatedTable = value; }
        }

        /// <summary>
        /// Renames the selected measurement; 0 on success, else the error code of a name in use.
        /// </summary>
        public int UpdateMeasurementDisplayName(string measDisplayName)
        {
            // With no selection nothing is renamed, yet 0 is returned, the same code as success.
            IMeasurement measurement = GetMeasurement();
            if (measurement == null)
            {
                return 0;
            }
            // The selected measurement itself is excluded, so giving it its own current name again
            // succeeds.
            if (activeMeasurements.Any(m => m != measurement && m.MeasurementDisplayName == measDisplayName))
            {
                return MEASUREMENT_NAME_EXISTS;
            }
            measurement.MeasurementDisplayName = measDisplayName;
            // Plot titles include the display name, so they are rebuilt after the rename.
            measurement.UpdatePlotTitles();
            if (MeasurementDisplayNameUpdate != null)
                MeasurementDisplayNameUpdate(this, new MeasurementDisplayNameEventArgs(selectedMeasurementIndex, measDisplayName));
            return 0;
        }

        #endregion Active list and selection

        #region Sources

        /// <summary>
        /// Sets the source of role measSourceType ("V", "I", "Vg") of the selected measurement.
        /// </summary>
        public void UpdateSourceConfig(string measSourceType, string source)
        {
            IMeasurement measurement = GetMeasurement();
            if (measurement == null)
            {
                return;
            }
            // An unrecognised string becomes SourceName.Undefined, and that value is still
            // applied.
            SourceName sourceName = GetSourceNameForString(source);
            // Every source with the given role is set, so a measurement with two "V" sources gets
            // the new source on both.
            for (int i = 0; i < measurement.SelectedSources.Count; i++)
            {
                if (measurement.SelectedSources[i].DisplayPrefix == measSourceType)
                {
                    measurement.SetSource(i, sourceName);
                }
            }
            // Old and new index are the same here; the event signals changed contents of the
            // selected measurement, not a new selection.
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(selectedMeasurementIndex, selectedMeasurementIndex));
        }

        /// <summary>
        /// Gives every active measurement the sources of the selected one, role by role.
        /// </summary>
        public bool ApplyLikeSources()
        {
            // Returns false only when nothing is selected; otherwise the list event fires even if
            // no source changed.
            IMeasurement selected = GetMeasurement();
            if (selected == null)
            {
                return false;
            }
            foreach (IMeasurement measurement in activeMeasurements)
            {
                if (measurement == selected)
                {
                    continue;
                }
                for (int i = 0; i < measurement.SelectedSources.Count; i++)
                {
                    // For each role, the first source of the selected measurement with that prefix
                    // is used; roles the selected measurement lacks keep their sources.
                    SourceChannel like = selected.SelectedSources.FirstOrDefault(s => s.DisplayPrefix == measurement.SelectedSources[i].DisplayPrefix);
                    if (like != null)
                    {
                        measurement.SetSource(i, like.SourceName);
                    }
                }
            }
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(selectedMeasurementIndex, selectedMeasurementIndex));
            return true;
        }

        /// <summary>
        /// "Ch1"/"Chan1"/"CH1", "Ref1", "Math1" to the source name; Undefined if none.
        /// </summary>
        public SourceName GetSourceNameForString(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return SourceName.Undefined;
            }
            // The string is trimmed and lowercased and "chan" becomes "ch", so " Chan2 " is
            // compared as "ch2" against each SourceName's lowercased name.
            string name = source.Trim().ToLower().Replace("chan", "ch");
            foreach (SourceName sourceName in Enum.GetValues(typeof(SourceName)))
            {
                if (sourceName.ToString().ToLower() == name)
                {
                    return sourceName;
                }
            }
            return SourceName.Undefined;
        }

        #endregion Sources

        #region Sequencing

        public string SeqMode { get; set; }

        public SequenceMode CurrentSequenceMode
        {
            // The sequence mode is held by the worker, not by this manager.
            get { return worker.CurrentSequenceMode; }
        }

        public BaseMeasurementWorker Worker
        {
            get { return worker; }
        }

        public void ProcessMeasurements(SequenceMode seqMode)
        {
            // With an empty list, error 502 is shown and Idle/Idle is raised, so the sequencer
            // resets without the worker ever starting.
            if (activeMeasurements.Count == 0)
            {
                NotifyError(NO_MEASUREMENT_SELECTED);
                // Run has already turned into Stop: Idle puts the sequencer back as after a sequence.
                if (WorkerStateChanged != null)
                    WorkerStateChanged(this, new WorkerStateEventArgs(WorkerState.Idle, WorkerState.Idle));
                return;
            }
            // Stored only on an actual start, for IsMeasurementSpecificDefaults.
            lastSequenceMode = seqMode;
            if (SequenceModeChanged != null)
                SequenceModeChanged(this, new ActiveSequenceModeEventArgs(seqMode));
            // Each run draws its plots anew, also after a closed plot form cancelled the earlier updates.
            plotManager.SetupPlotUpdationCancellationTokenSource();
            // The worker receives the live list, not a copy.
            worker.StartProcessing(activeMeasurements, seqMode);
        }

        /// <summary>
        /// Runs a pre-requisite (deskew, auto-zero, degauss) as its own measurement on the worker.
        /// </summary>
        public void ProcessMeasurements(PreRequisiteType preRequisiteType)
        {
            // Deskew, auto-zero and degauss each run as a new measurement that never joins the
            // active list; a type that matches no case leaves the measurement null, and nothing
            // runs.
            IMeasurement measurement = null;
            SequenceMode seqMode = SequenceMode.None;
            switch (preRequisiteType)
            {
                case PreRequisiteType.Deskew:
                    measurement = new Deskew();
                    seqMode = SequenceMode.Deskew;
                    break;
                case PreRequisiteType.AutoZero:
                    measurement = new AutoZero();
                    seqMode = SequenceMode.AutoZero;
                    break;
                case PreRequisiteType.DeGauss:
                    measurement = new DeGauss();
                    seqMode = SequenceMode.Degauss;
                    break;
                case PreRequisiteType.VertAutoSet:
                case PreRequisiteType.HorizontalAutoSet:
                case PreRequisiteType.VertNHorizAutoSet:
                case PreRequisiteType.UndoAutoSet:
                    // The four autoset kinds run at once on the selected measurement, which may be
                    // null, and do not use the worker.
                    SourceAutoSet.Run(preRequisiteType, GetMeasurement());
                    return;
            }
            if (measurement != null)
            {
                // Only progress is forwarded from the pre-requisite measurement; its plot events
                // are not subscribed.
                measurement.MeasProgressDataUpdated += (s, e) => { if (AppStateChanged != null) AppStateChanged(s, e); };
                worker.StartProcessing(new List<IMeasurement> { measurement }, seqMode);
            }
        }

        public void PostProcess(string measName, PostAnalysisMode postAnalysisMode)
        {
            // The measurement is looked up by display name, so an unknown name hands null to the
            // worker.
            worker.StartProcessing(GetMeasurement(measName), postAnalysisMode);
        }

        public bool StopProcessing()
        {
            return worker.StopProcessing();
        }

        public bool IsWorkerProcessing()
        {
            return worker.IsProcessing;
        }

        /// <summary>
        /// True when the last results come from a measurement that can only run Single.
        /// </summary>
        public bool IsMeasurementSpecificDefaults()
        {
            // For example, after one run with a list holding one measurement whose modes lack
            // ReCalc, this is true; before any run, it is false whatever the list holds.
            return lastSequenceMode != SequenceMode.None
                && activeMeasurements.Any(m => !m.ApplicableSeqModes.Contains(SequenceMode.ReCalc));
        }

        public void ResetMaskCounter(SequenceMode seqMode)
        {
            foreach (IMeasurement measurement in activeMeasurements)
            {
                // Each active measurement resets its own mask counter for the given mode.
                measurement.ResetMaskCounter(seqMode);
            }
        }

        #endregion Sequencing

        #region Results

        public bool ClearMeasurementResults(ClearType clearType)
        {
            foreach (IMeasurement measurement in activeMeasurements)
            {
                // Every measurement clears its own results first, then the worker's results are
                // cleared.
                measurement.ClearResults(clearType);
            }
            worker.ClearResults();
            // Only a full clear is a clear operation, not the summary cleared before Single or Run;
            // while a sequence runs, it resets the sequencer itself when it ends.
            if (clearType == ClearType.Clear && !worker.IsProcessing)
            {
                if (ClearResultsOperation != null)
                    ClearResultsOperation(this, EventArgs.Empty);
            }
            return true;
        }

        public bool ClearMeasurementResults(ClearType clearType, int measurementIndex)
        {
            // Returns false for an index outside the list, yet ClearResultsOperation is raised
            // whatever the clear type or worker state.
            IMeasurement measurement = GetMeasurement(measurementIndex);
            bool cleared = measurement != null && measurement.ClearResults(clearType);
            if (ClearResultsOperation != null)
                ClearResultsOperation(this, EventArgs.Empty);
            return cleared;
        }

        #endregion Results

        #region Plots

        private void HandleMeasurementPlotStateChanged(object sender, PlotStateEventArgs e)
        {
            // A measurement's request to redraw a plot with plot info goes straight to the plot
            // manager; every other plot event is re-raised with the measurement as sender.
            if (e.Name == PlotStateEventArgs.UPDATE_PLOTS && e.PlotInfo != null)
            {
                plotManager.UpdatePlots(e.PlotInfo);
            }
            else
            {
                if (PlotStateChanged != null)
                    PlotStateChanged(sender, e);
            }
        }

        public bool ClearMeasurementPlots(ClearType clearType)
        {
            // Each measurement drops its plot infos before the plot manager removes the plot
            // windows, and the plot manager's result is returned.
            foreach (IMeasurement measurement in activeMeasurements)
            {
                measurement.RemoveAllPlotInfo(clearType);
            }
            return plotManager.RemoveAllPlots(clearType);
        }

        public bool AddPlot(string measName, PlotType plotType, string displayName)
        {
            return plotManager.AddPlot(measName, plotType, displayName);
        }

        public bool RemovePlot(string measName, PlotType plotType, string displayName)
        {
            return plotManager.RemovePlot(measName, plotType, displayName);
        }

        public bool RemoveAllPlots()
        {
            // ClearType.Remove is used, the same type RemoveMeasurementFromActiveList passes for
            // single plots.
            return plotManager.RemoveAllPlots(ClearType.Remove);
        }

        public bool UpdatePlots(IPlotInfo plotInfo)
        {
            return plotManager.UpdatePlots(plotInfo);
        }

        public bool ShowPlots(IPlot selectedPlot = null)
        {
            return plotManager.ShowPlots(selectedPlot);
        }

        public bool ShowPlots(bool isShowPlots, IPlot selectedPlot = null)
        {
            return plotManager.ShowPlots(isShowPlots, selectedPlot);
        }

        /// <summary>
        /// A results panel's plot button: adds the measurement's plot as the Plots tab does, or
        /// brings it to front when it is added (a Show Plot event without the plot shows nothing).
        /// </summary>
        public void ShowPlot(IMeasurement measurement, string plotDispName)
        {
            if (measurement != null)
            {
                IPlotInfo plotInfo = measurement.GetPlotInfo(plotDispName);
                // SuportedPlotTypes may be null, and then only the plot info can give the type.
                PlotTypeClass supported = measurement.SuportedPlotTypes != null ? measurement.SuportedPlotTypes.FirstOrDefault(p => p.DisplayName == plotDispName) : null;
                // The supported plot type with this display name wins, then the plot info's own
                // type, else the enum's default value.
                PlotType plotType = supported != null ? supported.PlotType : plotInfo != null ? plotInfo.PlotType : default(PlotType);
                plotManager.AddPlot(measurement.MeasurementDisplayName, plotType, plotDispName);
                // A plot info the measurement holds itself (the shared SOA overlay) is drawn as it stands.
                if (plotInfo != null && !measurement.SelectedPlotInfoList.Contains(plotInfo))
                {
                    plotManager.UpdatePlots(plotInfo);
                }
            }
        }

        public void CancelPlotUpdation()
        {
            // Only cancels; ProcessMeasurements and CancelPlotUpdation_noClose set up the next
            // cancellation source.
            plotManager.CancelPlotUpdation();
        }

        /// <summary>
        /// Cancels the plots being drawn and prepares a new cancellation, leaving the plot windows open.
        /// </summary>
        public void CancelPlotUpdation_noClose()
        {
            plotManager.CancelPlotUpdation();
            plotManager.SetupPlotUpdationCancellationTokenSource();
        }

        public int PlotCount
        {
            get { return plotManager.PlotCount; }
        }

        public bool ResetSelectedPlotScales(IPlot selectedPlot = null)
        {
            return plotManager.ResetSelectedPlotScales(selectedPlot);
        }

        public bool IsPlotsDataAvailable()
        {
            return plotManager.IsPlotsDataAvailable();
        }

        public void UpdateMaskHits(IPlotInfo plotinfo)
        {
            foreach (IMeasurement measurement in activeMeasurements)
            {
                if (measurement.SelectedPlotInfoList.Contains(plotinfo))
                {
                    measurement.UpdateMaskHits(plotinfo);
                }
            }
        }

        public IDictionary<string, string> GetPlotImages(string appSpecialFolder)
        {
            // The delegate is read once into a local, and with no subscriber an empty dictionary
            // is returned instead of null.
            PlotImagesEventHandler handler = PlotImagesSaved;
            if (handler == null)
            {
                return new Dictionary<string, string>();
            }
            // The plot titles come from the plot manager, and the handler saves the images into
            // the given folder.
            return handler(this, new PlotImageEventArgs(plotManager.GetPlotTitleList(), appSpecialFolder));
        }

        #endregion Plots

        #region Errors

        public bool AddErrorBuilderClient(BaseErrorCreator creator)
        {
            // Error creators register with the error manager, which resolves the codes passed to
            // NotifyError.
            return errorManager.AddErrorBuilderClient(creator);
        }

        public ErrorDialogResult NotifyError(int errorCode)
        {
            // The error manager resolves the code and returns the dialog result.
            return errorManager.Notify(errorCode);
        }

        public ErrorDialogResult NotifyError(int errorCode, string message)
        {
            return errorManager.Notify(errorCode, message);
        }

        /// <summary>
        /// Hands the error to the UI (ErrorResponseStateUpdated) and returns the user's answer.
        /// </summary>
        public ErrorDialogResult NotifyError(Common.ErrorEventArgs e)
        {
            ErrorResponseEventHandler handler = ErrorResponseStateUpdated;
            // Without a subscriber, arguments or error data, no dialog is shown and OK is
            // returned.
            if (handler == null || e == null || e.ErrorData == null)
            {
                return ErrorDialogResult.OK;
            }
            return handler(this, e);
        }

        public IErrorData GetErrorInformation(int errorCode)
        {
            return errorManager.GetErrorInformation(errorCode);
        }

        public bool TimedMessage
        {
            get { return errorManager.TimedMessage; }
            set { errorManager.TimedMessage = value; }
        }

        public IErrorData GetLastError(string measDisplayName)
        {
            IMeasurement measurement = GetMeasurement(measDisplayName);
            // Returns null when no measurement has that display name.
            return measurement != null ? measurement.GetLastError() : null;
        }

        public IErrorData GetLastError(int measIndex)
        {
            // Returns null for an index outside the list.
            IMeasurement measurement = GetMeasurement(measIndex);
            return measurement != null ? measurement.GetLastError() : null;
        }

        #endregion Errors

        #region Application

        public virtual string GetAppVersion()
        {
            // GetType() gives the runtime type, so a derived manager in another assembly reports
            // its own assembly's version and name.
            return GetType().Assembly.GetName().Version.ToString();
        }

        public virtual string GetAppName()
        {
            return GetType().Assembly.GetName().Name;
        }

        public bool ShowAboutDialog()
        {
            if (AppStateChanged != null)
                AppStateChanged(this, new AppEventArgs(AppEventArgs.SHOW_ABOUT_OCW, string.Empty, string.Empty));
            return true;
        }

        public bool ShowHelpFile()
        {
            if (AppStateChanged != null)
                AppStateChanged(this, new AppEventArgs(AppEventArgs.SHOW_HELP_FILE, string.Empty, string.Empty));
            return true;
        }

        public void ReturnHelpInformation(out string p_strHelpFileName, out string p_ContextID)
        {
            helpManager.ReturnHelpInformation(out p_strHelpFileName, out p_ContextID);
        }

        public void SetActiveHelp(string p_strHelpFileName, string p_ContextID)
        {
            helpManager.SetActiveHelp(p_strHelpFileName, p_ContextID);
        }

        public virtual IConfiguration GetGlobalConfig()
        {
            // With the base's null, LoadProperties and SetProperties skip the global configuration
            // until a derived manager overrides this.
            return null;
        }

        /// <summary>
        /// The base class does nothing here; a derived manager fills it in.
        /// </summary>
        public virtual void RestoreStaticProbestoCurrentState()
        {
        }

        #endregion Application

        #region Reports

        /// <summary>
        /// Asks the Reports pane to save the report with its current settings.
        /// </summary>
        public void SaveReport()
        {
            // The save itself is done by whoever handles ReportOperation.
            if (ReportOperation != null)
                ReportOperation(this, new ReportOperationArgs(ReportActionType.Save));
        }

        public void ChangeReportState(string reportProp, object propValue)
        {
            // reportProp must exactly match a ReportConfigType name; Enum.Parse throws for any
            // other string.
            reportManager.ChangeReportState((ReportConfigType)Enum.Parse(typeof(ReportConfigType), reportProp), propValue);
        }

        public object GetReportState(string reportProp)
        {
            return reportManager.GetReportState(reportProp);
        }

        #endregion Reports

        #region Save and recall

        public virtual void PreRecallDefaultSetup()
        {
            // Listeners are told first, then the list is cleared, which also stops processing and
            // removes plots.
            if (DefaultSetupIsBeingDone != null)
                DefaultSetupIsBeingDone(this, EventArgs.Empty);
            RemoveAllMeasurementsFromActiveList();
        }

        /// <summary>
        /// Recalls the report and global configuration, then the active measurements with their
        /// display names, sources and configurations (each configuration reads the measurement's
        /// section as "CurrentMeasuremnt").
        /// </summary>
        public virtual void LoadProperties(XmlDocument srXmlDocument)
        {
            // The report and global configuration are loaded even when the document holds no
            // measurement list.
            reportManager.LoadProperties(srXmlDocument);
            IConfiguration globalConfig = GetGlobalConfig();
            if (globalConfig != null)
            {
                globalConfig.LoadProperties(srXmlDocument);
            }
            XmlElement listSection = SaveRecallXmlUtility.GetSection(srXmlDocument, ACTIVE_MEASUREMENTS_SECTION);
            if (listSection == null)
            {
                return;
            }
            // The current list is replaced only when the document has a measurement list section.
            RemoveAllMeasurementsFromActiveList();
            // int.Parse throws when Count is missing or not a number; SetProperties always writes
            // it.
            int count = int.Parse(SaveRecallXmlUtility.GetValue(listSection, "Count"));
            for (int i = 0; i < count; i++)
            {
                XmlElement section = SaveRecallXmlUtility.GetSection(srXmlDocument, MEASUREMENT_SECTION + i);
                // A saved name the factory does not create is skipped, so loaded measurements can
                // be fewer than Count.
                IMeasurement measurement = MeasurementFactory.Instance.CreateMeasurement(SaveRecallXmlUtility.GetValue(section, "Name"));
                if (measurement == null)
                {
                    continue;
                }
                // The display name is taken as saved, without GetUniqueDisplayName.
                measurement.MeasurementDisplayName = SaveRecallXmlUtility.GetValue(section, "DisplayName");
                // Sources are comma-separated in the order SetProperties wrote them; surplus
                // entries are ignored, and missing ones leave the measurement's default sources.
                string[] sources = SaveRecallXmlUtility.GetValue(section, "Sources").Split(',');
                for (int j = 0; j < sources.Length && j < measurement.SelectedSources.Count; j++)
                {
                    measurement.SetSource(j, GetSourceNameForString(sources[j]));
                }
                // Renaming the section lets each configuration read this measurement's values
                // under the shared name; the indexed name is restored afterwards so later lookups
                // by index still work.
                section.SetAttribute("name", CURRENT_MEASUREMENT_SECTION);
                foreach (IConfiguration configuration in measurement.MeasConfigurationData)
                {
                    // Plain values are set by reflection first, then the configuration loads its
                    // own lists.
                    LoadSavedValues(configuration, section);
                    configuration.LoadProperties(srXmlDocument);
                }
                section.SetAttribute("name", MEASUREMENT_SECTION + i);
                // The same subscriptions as AddMeasurementToActiveList, so recalled measurements
                // forward plot and progress events.
                measurement.PlotStateChanged += HandleMeasurementPlotStateChanged;
                measurement.MeasProgressDataUpdated += (s, e) => { if (AppStateChanged != null) AppStateChanged(s, e); };
                activeMeasurements.Add(measurement);
            }
            int selected;
            // A missing or unreadable value parses to 0; with Selected = 3 and two measurements
            // loaded, the selection becomes 1, and with none loaded it becomes -1.
            int.TryParse(SaveRecallXmlUtility.GetValue(listSection, "Selected"), out selected);
            selectedMeasurementIndex = Math.Min(selected, activeMeasurements.Count - 1);
            if (ActiveMeasurementListUpdated != null)
                ActiveMeasurementListUpdated(this, new ActiveMeasurementEventArgs(-1, selectedMeasurementIndex));
        }

        /// <summary>
        /// Sets each plain property of the configuration whose value the section holds under its name,
        /// as the report configuration loads its own; the configurations' LoadProperties read only lists.
        /// </summary>
        private static void LoadSavedValues(IConfiguration configuration, XmlElement section)
        {
            // Only public properties that are writable, have an IConvertible type and have a
            // non-empty saved value are set.
            foreach (PropertyInfo property in configuration.GetType().GetProperties())
            {
                string value = SaveRecallXmlUtility.GetValue(section, property.Name);
                if (!string.IsNullOrEmpty(value) && property.CanWrite && typeof(IConvertible).IsAssignableFrom(property.PropertyType))
                {
                    // Enum values are parsed by name, other types by Convert.ChangeType; for
                    // example "2.5" becomes 2.5 for a double property.
                    configuration.SetProperty(property.Name, property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType));
                }
            }
        }

        public virtual void SetDefaultProperties(XmlDocument srXmlDocument)
        {
            // The list is cleared before the report defaults are applied.
            PreRecallDefaultSetup();
            reportManager.SetDefaultProperties(srXmlDocument);
        }

        /// <summary>
        /// Saves the report and global configuration, then each active measurement in its own
        /// section: name, display name, sources and its configurations.
        /// </summary>
        public virtual void SetProperties(XmlDocument srXmlDocument)
        {
            // Written in the same order that LoadProperties reads.
            reportManager.SetProperties(srXmlDocument);
            IConfiguration globalConfig = GetGlobalConfig();
            if (globalConfig != null)
            {
                globalConfig.SetProperties(srXmlDocument);
            }
            XmlElement listSection = SaveRecallXmlUtility.CreateSection(srXmlDocument, ACTIVE_MEASUREMENTS_SECTION);
            SaveRecallXmlUtility.SetValue(srXmlDocument, listSection, "Count", activeMeasurements.Count.ToString());
            // A selection of -1 is saved as is, and LoadProperties clamps it back to -1.
            SaveRecallXmlUtility.SetValue(srXmlDocument, listSection, "Selected", selectedMeasurementIndex.ToString());
            for (int i = 0; i < activeMeasurements.Count; i++)
            {
                IMeasurement measurement = activeMeasurements[i];
                XmlElement section = SaveRecallXmlUtility.CreateSection(srXmlDocument, MEASUREMENT_SECTION + i);
                SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Name", measurement.MeasurementName);
                SaveRecallXmlUtility.SetValue(srXmlDocument, section, "DisplayName", measurement.MeasurementDisplayName);
                SaveRecallXmlUtility.SetValue(srXmlDocument, section, "Sources",
                    string.Join(",", measurement.SelectedSources.Select(source => source.SourceName.ToString())));
                foreach (IConfiguration configuration in measurement.MeasConfigurationData)
                {
                    // Each configuration writes its own section; LoadProperties later reads it
                    // through the renamed measurement section.
                    configuration.SetProperties(srXmlDocument);
                }
            }
        }

        #endregion Save and recall

        protected void RaiseSequencerControlsUpdated(bool recalc, bool single, bool run)
        {
            // Derived managers raise this through the same call the worker subscription uses
            // during FreeRun.
            if (SequencerControlsUpdated != null)
                SequencerControlsUpdated(this, new SequencerControlsEventArgs(recalc, single, run));
        }
    }
}
