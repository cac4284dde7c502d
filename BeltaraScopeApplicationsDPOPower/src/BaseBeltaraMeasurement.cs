/*
 * Base of the power measurements: it keeps one measurement's sources, configuration objects,
 * results, statistics and plot infos, and derived classes override the virtual hooks, above all
 * Execute. A run enters through the Execute overload that takes a CancellationTokenSource and a
 * SequenceMode. It stores both and records the facts of each waveform, then calls the virtual
 * Execute. That Execute can validate input with CheckWfmLengths and CheckLevels, which throw
 * exceptions whose message is a numeric code that NotifyError(Exception) parses back. It then sets
 * mResult and calls UpdateExecutionResultSummary, which folds the result into the statistics and
 * raises the summary and accumulated events. Plots are found by display name in mSelectedPlotInfo
 * and announced through PlotStateChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Plots;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Base of every power measurement. Holds the sources, configurations, results and plots of
    /// one measurement; the derived classes fill them in their constructors and in Execute.
    /// </summary>
    public class BaseBeltaraMeasurement : IMeasurement
    {
        #region Protected Members

        /// <summary>
        /// Also served as IconName, and as MeasurementDisplayName while no display name has been
        /// set.
        /// </summary>
        protected string mMeasurementName = string.Empty;
        protected string mMeasurementPIName = string.Empty;
        protected MeasurementCategory mMeasurementCategory = MeasurementCategory.None;
        /// <summary>
        /// ClearResults puts this back to ResultStatus.None.
        /// </summary>
        protected ResultStatus mMeasurementStatus = ResultStatus.None;

        /// <summary>
        /// Order matters: SetSource works by position, the grid text lists the sources in this
        /// order, and CheckLevels looks only at entry 0 to choose its error code. Code that changes
        /// this list must rebuild or null mSourceDisplayName, as the methods below do.
        /// </summary>
        protected List<SourceChannel> mSelectedSources = new List<SourceChannel>();
        /// <summary>
        /// Null means no additional sources; ClearAdditionalSources returns to that state.
        /// </summary>
        protected string[] mAdditionalSources = null;
        protected List<ConfigurationType> mSupportedConfigurations = new List<ConfigurationType>();
        /// <summary>
        /// HasDetailedResults is true only while this list has entries, and the results pane adds
        /// one tab per entry in this order.
        /// </summary>
        protected List<ResultsType> mSupportedResults = new List<ResultsType>();
        protected List<PlotTypeClass> mSuportedPlotTypes = new List<PlotTypeClass>();
        /// <summary>
        /// Plots are looked up here by DisplayName; AddPlotInfo refuses an entry already in the
        /// list.
        /// </summary>
        protected List<IPlotInfo> mSelectedPlotInfo = new List<IPlotInfo>();
        protected List<string> mSavedPlots = new List<string>();

        protected IConfigPanelCreator mconfigpanelCreator;
        protected List<Control> mlistPanelControls;
        protected Control mHandleConfigPanel;

        /// <summary>Result collection of the last Execute.</summary>
        protected IResultCollection mResult;
        /// <summary>
        /// Handed to BaseMeasurementResult with the statistics; ClearResults sets it to null.
        /// </summary>
        protected MeasurementResultStateDetails detailedStatus;
        /// <summary>
        /// Makes a second Dispose call do nothing.
        /// </summary>
        protected bool disposed;

        /// <summary>Sequence mode and cancellation of the running Execute, set by the worker.</summary>
        protected SequenceMode measSequnceMode = SequenceMode.None;
        /// <summary>
        /// Null until the first Execute through the worker overload, and IsStopRequested then
        /// answers false.
        /// </summary>
        protected CancellationTokenSource measurementCancellationTokenSource;

        // Cursor linking: waveform facts of the last Execute.
        protected bool cursorLinked;
        /// <summary>
        /// Set by derived code; InitiateCursorLinking removes a link only while this is true.
        /// </summary>
        protected bool cursorZoomed;
        /// <summary>
        /// These four arrays run parallel to the input waveforms of the last Execute, indexed by
        /// position, and are empty before any run.
        /// </summary>
        protected string[] WFMsources = new string[0];
        protected int[] recordLengths = new int[0];
        protected double[] spacings = new double[0];
        protected double[] zeroIndexes = new double[0];

        protected string mMathExpression = string.Empty;
        protected bool isMathApplicable = true;
        protected int vertScaleDropDownIndex;
        protected bool ScopeParametersChanged;

        #endregion Protected Members

        #region Private Members

        /// <summary>
        /// Fixed per instance, so two measurements of the same type still differ by ID.
        /// </summary>
        private readonly Guid mMeasurementID = Guid.NewGuid();
        /// <summary>
        /// Null means "use mMeasurementName"; an empty string is returned as it is.
        /// </summary>
        private string mMeasurementDisplayName;
        /// <summary>
        /// Null marks the cached grid text as stale; the SourceDisplayName getter rebuilds it on
        /// the next read.
        /// </summary>
        private string mSourceDisplayName;
        /// <summary>
        /// SetConfiguration and GetConfiguration search these objects in list order and use the
        /// first that has the named property.
        /// </summary>
        protected List<IConfiguration> _measConfigurationData = new List<IConfiguration>();
        private List<IConfiguration> mMeasPlotConfigurationData = new List<IConfiguration>();
        private List<IMeasurementResult> mMeasResultData = new List<IMeasurementResult>();
        /// <summary>
        /// Defaults to all three modes; the setter replaces the whole list.
        /// </summary>
        private List<SequenceMode> mApplicableSeqModes = new List<SequenceMode>
            { SequenceMode.ReCalc, SequenceMode.SingleRun, SequenceMode.FreeRun };
        /// <summary>
        /// Accumulates over runs; ClearResults empties it for every clear type except ClearSummary.
        /// </summary>
        private ResultStatisticsInfo mResultStatisticsInfo = new ResultStatisticsInfo();
        /// <summary>
        /// Returned by both ExecutionResult and AccumulatedResults; rebuilt on every
        /// UpdateExecutionResultSummary and set to null by ClearResults.
        /// </summary>
        private IMeasurementResult mExecutionResult;
        /// <summary>
        /// Filled by SetLastError from the manager's error table for the last code.
        /// </summary>
        private IErrorData mLastError;
        private string mAssignedMathChannel = string.Empty;
        private bool isRefApplicable = true;
        private bool isGlobalApplicable = true;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Derived constructors fill the name, category, sources and supported lists.
        /// </summary>
        public BaseBeltaraMeasurement()
        {
        }

        #endregion Constructor

        #region Events

        public event EventHandler<AppEventArgs> MeasProgressDataUpdated;
        public event EventHandler<PlotStateEventArgs> PlotStateChanged;
        /// <summary>
        /// Raised with true after UpdateExecutionResultSummary and with false after ClearResults;
        /// the accumulated event follows in the same way.
        /// </summary>
        public event EventHandler<MeasurementSummaryResultsUpdateEventArgs> MeasurementSummaryResultsUpdated;
        public event EventHandler<MeasurementAccumulatedResultsUpdateEventArgs> MeasurementAccumulatedResultsUpdated;

        /// <summary>
        /// Raises MeasProgressDataUpdated with this measurement as sender, if anyone subscribed.
        /// </summary>
        protected void OnMeasProgressDataUpdated(AppEventArgs e)
        {
            if (MeasProgressDataUpdated != null)
                MeasProgressDataUpdated(this, e);
        }

        /// <summary>
        /// plotStateEvent is one of the PlotStateEventArgs constants, such as UPDATE_PLOTS or
        /// UPDATE_PLOT_TITLE; the plot info travels in the args.
        /// </summary>
        protected virtual void NotifyUpdatePlotInfo(IPlotInfo plotInfo, string plotStateEvent)
        {
            if (PlotStateChanged != null)
                PlotStateChanged(this, new PlotStateEventArgs(plotStateEvent) { PlotInfo = plotInfo });
        }

        #endregion Events

        #region Identity

        public Guid MeasurementID { get { return mMeasurementID; } }
        public string MeasurementName { get { return mMeasurementName; } }
        public string MeasurementPIName { get { return mMeasurementPIName; } }
        public MeasurementCategory MeasurementCategory { get { return mMeasurementCategory; } }
        /// <summary>
        /// The runtime type's full name, so each derived class reports its own type.
        /// </summary>
        public string MeasurementType { get { return GetType().FullName; } }
        public string AssemblyName { get { return GetType().Assembly.GetName().Name; } }
        public string IconName { get { return mMeasurementName; } }
        public string StandardName { get { return string.Empty; } }
        public bool DigitalSupported { get { return false; } }
        public bool TestPointSupported { get { return false; } }

        public string MeasurementDisplayName
        {
            // Only null falls back to the measurement name.
            get { return mMeasurementDisplayName ?? mMeasurementName; }
            set { mMeasurementDisplayName = value; }
        }

        public string SourceDisplayName
        {
            get
            {
                // Built lazily, so a reset to null after a source change costs nothing until the
                // text is needed.
                if (mSourceDisplayName == null)
                {
                    UpdateSourceDisplayName();
                }
                return mSourceDisplayName;
            }
            set { mSourceDisplayName = value; }
        }

        /// <summary>
        /// Rebuilds the grid text of the sources, e.g. "V:Ch1,I:Ch2".
        /// </summary>
        protected void UpdateSourceDisplayName()
        {
            // A source whose DisplayPrefix is null or empty shows only its name; with no sources
            // the result is the empty string.
            mSourceDisplayName = string.Join(",", mSelectedSources.Select(src =>
                string.IsNullOrEmpty(src.DisplayPrefix) ? src.SourceName.ToString() : src.DisplayPrefix + ":" + src.SourceName));
        }

        #endregion Identity

        #region Settings

        public string MaskStatus { get; set; }
        public int ActiveConfigIndex { get; set; }
        public int CursorSelected { get; set; }
        public int StartIndexMagProp { get; set; }
        public int StopIndexMagProp { get; set; }

        public bool IsMathApplicable
        {
            get { return isMathApplicable; }
            set { isMathApplicable = value; }
        }

        public bool IsRefApplicable
        {
            get { return isRefApplicable; }
            set { isRefApplicable = value; }
        }

        public bool IsGlobalApplicable
        {
            get { return isGlobalApplicable; }
            set { isGlobalApplicable = value; }
        }

        public int VertScaleDropDownIndex
        {
            get { return vertScaleDropDownIndex; }
            set { vertScaleDropDownIndex = value; }
        }

        public List<SequenceMode> ApplicableSeqModes
        {
            get { return mApplicableSeqModes; }
            set { mApplicableSeqModes = value; }
        }

        public List<IConfiguration> MeasConfigurationData
        {
            get { return _measConfigurationData; }
            set { _measConfigurationData = value; }
        }

        public List<IConfiguration> MeasPlotConfigurationData
        {
            get { return mMeasPlotConfigurationData; }
            set { mMeasPlotConfigurationData = value; }
        }

        public List<IMeasurementResult> MeasResultData
        {
            get { return mMeasResultData; }
            set { mMeasResultData = value; }
        }

        public ReadOnlyCollection<ConfigurationType> SupportedConfigurations
        {
            get { return mSupportedConfigurations.AsReadOnly(); }
        }

        public ReadOnlyCollection<ResultsType> SupportedResults
        {
            get { return mSupportedResults.AsReadOnly(); }
        }

        public ReadOnlyCollection<PlotTypeClass> SuportedPlotTypes
        {
            get { return mSuportedPlotTypes.AsReadOnly(); }
        }

        public ReadOnlyCollection<int> OptionKeys
        {
            get { return new List<int>().AsReadOnly(); }
        }

        /// <summary>
        /// Uses reflection on each configuration object's runtime type; null entries are skipped,
        /// only the first match is set, and an unknown name changes nothing and raises no error.
        /// </summary>
        public virtual void SetConfiguration(string confName, object confValue)
        {
            foreach (IConfiguration config in MeasConfigurationData)
            {
                if (config != null && config.GetType().GetProperty(confName) != null)
                {
                    config.SetProperty(confName, confValue);
                    return;
                }
            }
        }

        /// <summary>
        /// Same search as SetConfiguration; returns null when no configuration has the property.
        /// </summary>
        public virtual object GetConfiguration(string confName)
        {
            foreach (IConfiguration config in MeasConfigurationData)
            {
                if (config != null && config.GetType().GetProperty(confName) != null)
                {
                    return config.GetProperty(confName);
                }
            }
            return null;
        }

        /// <summary>
        /// Hook for derived classes; the base does nothing.
        /// </summary>
        public virtual void PropertyChanged(string porpertyName)
        {
        }

        #endregion Settings

        #region Sources

        /// <summary>
        /// A read-only wrapper over the live list, so it shows later changes; Sources hands out the
        /// list itself.
        /// </summary>
        public ReadOnlyCollection<SourceChannel> SelectedSources
        {
            get { return mSelectedSources.AsReadOnly(); }
        }

        public IList<SourceChannel> Sources
        {
            get { return mSelectedSources; }
            // The incoming sequence is copied, so the caller's list is not kept; null gives an
            // empty list, and the cached grid text is dropped for a rebuild.
            set { mSelectedSources = value == null ? new List<SourceChannel>() : value.ToList(); mSourceDisplayName = null; }
        }

        /// <summary>
        /// Sources read after the selected ones, by waveform name (e.g. "CH3", "MATH1").
        /// </summary>
        public virtual string[] GetadditionalIOSources()
        {
            return mAdditionalSources;
        }

        public virtual void ClearAdditionalSources()
        {
            mAdditionalSources = null;
        }

        /// <summary>
        /// An index outside the list is ignored with no event. Otherwise the channel type is
        /// derived from the new name, the grid text is rebuilt and SourcesChanged runs, in that
        /// order.
        /// </summary>
        public virtual void SetSource(int sourceIndex, SourceName sourceName)
        {
            if (sourceIndex >= 0 && sourceIndex < mSelectedSources.Count)
            {
                mSelectedSources[sourceIndex].SourceName = sourceName;
                mSelectedSources[sourceIndex].SourceType = GetSourceChannelType(sourceName);
                UpdateSourceDisplayName();
                SourcesChanged();
            }
        }

        /// <summary>
        /// Only rebuilds the grid text; useful after entries were changed through the list returned
        /// by Sources.
        /// </summary>
        public virtual void ResetSources()
        {
            UpdateSourceDisplayName();
        }

        /// <summary>
        /// Hook called by SetSource after a source changes.
        /// </summary>
        public virtual void SourcesChanged()
        {
        }

        /// <summary>
        /// The base accepts any source types.
        /// </summary>
        public virtual bool HasValidateSourceTypes()
        {
            return true;
        }

        /// <summary>
        /// Selects the voltage source (V) and the current source (I) from the probes on the channels.
        /// </summary>
        protected void SetVoltageAndCurrentSources(string[] probeList)
        {
            // The list is replaced with exactly two entries, V then I. When no fitting probe is
            // found (Undefined), voltage falls back to Ch1 and current to Ch2.
            List<ProbeInfo> probes = GetProbes(probeList);
            mSelectedSources.Clear();
            mSelectedSources.Add(new SourceChannel(ValidOr(UtilityClass.GetSourceForValidVoltageProbe(probes), SourceName.Ch1), "V", SourceChannelType.Live));
            mSelectedSources.Add(new SourceChannel(ValidOr(UtilityClass.GetSourceForValidCurrentProbe(probes), SourceName.Ch2), "I", SourceChannelType.Live));
            UpdateSourceDisplayName();
        }

        protected void SetVoltageSource(string[] probeList)
        {
            // Replaces the list with the single voltage source, falling back to Ch1.
            List<ProbeInfo> probes = GetProbes(probeList);
            mSelectedSources.Clear();
            mSelectedSources.Add(new SourceChannel(ValidOr(UtilityClass.GetSourceForValidVoltageProbe(probes), SourceName.Ch1), "V", SourceChannelType.Live));
            UpdateSourceDisplayName();
        }

        protected void SetCurrentSource(string[] probeList)
        {
            // Replaces the list with the single current source; its fallback is Ch1 as well.
            List<ProbeInfo> probes = GetProbes(probeList);
            mSelectedSources.Clear();
            mSelectedSources.Add(new SourceChannel(ValidOr(UtilityClass.GetSourceForValidCurrentProbe(probes), SourceName.Ch1), "I", SourceChannelType.Live));
            UpdateSourceDisplayName();
        }

        /// <summary>
        /// A failure in the probe query is logged and not rethrown; the caller gets whatever was
        /// collected before it.
        /// </summary>
        private static List<ProbeInfo> GetProbes(string[] probeList)
        {
            List<ProbeInfo> probes = new List<ProbeInfo>();
            try
            {
                UtilityClass.GetCurrentlySetSourcesAndTheirProbes(probes, probeList);
            }
            catch (Exception ex)
            {
                DebugTracer.WriteError("BaseBeltaraMeasurement", "GetProbes", ex.Message);
            }
            return probes;
        }

        /// <summary>
        /// Only SourceName.Undefined is replaced by the fallback.
        /// </summary>
        private static SourceName ValidOr(SourceName source, SourceName fallback)
        {
            return source == SourceName.Undefined ? fallback : source;
        }

        /// <summary>
        /// Decided by the enum name's prefix, checked in the order Ref, Math, Ch; for example Ch1
        /// gives Live, and a name matching none gives Undefined.
        /// </summary>
        internal static SourceChannelType GetSourceChannelType(SourceName sourceName)
        {
            string name = sourceName.ToString();
            if (name.StartsWith("Ref")) return SourceChannelType.Ref;
            if (name.StartsWith("Math")) return SourceChannelType.Math;
            if (name.StartsWith("Ch")) return SourceChannelType.Live;
            return SourceChannelType.Undefined;
        }

        #endregion Sources

        #region Math channel

        public string AssignedMathChannel
        {
            get { return mAssignedMathChannel; }
            set { mAssignedMathChannel = value; }
        }

        public string MathExpression
        {
            get { return mMathExpression; }
        }

        public virtual string GetMathExpression()
        {
            return mMathExpression;
        }

        /// <summary>
        /// Only stores the channel; AssignedMathChannel reads it back.
        /// </summary>
        public virtual void SetMathChannel(string channel)
        {
            AssignedMathChannel = channel;
        }

        #endregion Math channel

        #region Execution

        /// <summary>
        /// The base has no checks before a run.
        /// </summary>
        public virtual bool PreExecute()
        {
            return true;
        }

        public virtual bool GetConfigsForAutoset()
        {
            return true;
        }

        /// <summary>
        /// Overridden by each measurement; the base reports NotAvailable and no results.
        /// </summary>
        public virtual IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            status = ResultStatus.NotAvailable;
            return null;
        }

        /// <summary>
        /// Runs Execute with the worker's cancellation and sequence mode, after keeping the facts
        /// of the waveforms that cursor linking needs.
        /// </summary>
        public IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status, CancellationTokenSource cts, SequenceMode sqm)
        {
            // Stored before Execute runs, so IsStopRequested and the derived code see this run's
            // token and mode, and the cursor helpers see this run's waveforms.
            measurementCancellationTokenSource = cts;
            measSequnceMode = sqm;
            KeepWaveformInfo(inputWFMs);
            return Execute(inputWFMs, out status);
        }

        /// <summary>
        /// False when no token source was handed in.
        /// </summary>
        protected bool IsStopRequested()
        {
            return measurementCancellationTokenSource != null && measurementCancellationTokenSource.IsCancellationRequested;
        }

        private void KeepWaveformInfo(IList<INormalizedVector> inputWFMs)
        {
            // A null list keeps the facts of the previous run.
            if (inputWFMs == null)
            {
                return;
            }
            // New arrays are made on every call, sized to the input count. A null waveform leaves
            // its slot at the defaults (null name, length 0, spacing 0, zero index 0), so
            // GetVerticalCursorPosition returns 0 for it.
            int n = inputWFMs.Count;
            WFMsources = new string[n];
            recordLengths = new int[n];
            spacings = new double[n];
            zeroIndexes = new double[n];
            for (int i = 0; i < n; i++)
            {
                INormalizedVector wfm = inputWFMs[i];
                if (wfm != null)
                {
                    WFMsources[i] = wfm.SourceName;
                    recordLengths[i] = (int)wfm.Count;
                    spacings[i] = wfm.Horizontal.Spacing;
                    zeroIndexes[i] = wfm.Horizontal.FractionalZeroIndex;
                }
            }
        }

        /// <summary>
        /// All waveforms of one execution must have the same record length.
        /// </summary>
        protected void CheckWfmLengths(IList<INormalizedVector> inputWFMs)
        {
            // Each waveform is compared with the first. Zero or one waveform passes; a mismatch
            // throws an exception whose message is the numeric InconsistentWfmLengths code.
            if (inputWFMs != null && inputWFMs.Count > 1)
            {
                for (int i = 1; i < inputWFMs.Count; i++)
                {
                    if (inputWFMs[i].Count != inputWFMs[0].Count)
                    {
                        throw new Exception(((int)UserMessageCodes.InconsistentWfmLengths).ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Absolute reference levels of the settings (anything but "Percentage") must lie within
        /// the signal of the first waveform; percentages always do.
        /// </summary>
        protected void CheckLevels(ISettings settings, IList<INormalizedVector> inputWFMs)
        {
            if (settings == null || inputWFMs == null || inputWFMs.Count == 0 || inputWFMs[0] == null)
            {
                return;
            }
            // Read from section "test"; a missing setting counts as "Percentage", which skips the
            // check.
            string refType = settings.GetString("test", "refleveltype", "Percentage");
            if (refType == "Percentage")
            {
                return;
            }
            // Minimum and maximum come from the whole record of the first waveform only.
            double[] values = inputWFMs[0].ToArray();
            if (values.Length == 0)
            {
                return;
            }
            double min = values.Min();
            double max = values.Max();
            foreach (string level in new string[] { "reflevelmid", "reflevelhigh", "reflevellow" })
            {
                // A missing level defaults to the minimum and so passes. The levels are checked
                // mid, high, low, and the first out-of-range one throws; for example a signal from
                // -1 to 3 with reflevelhigh 5 fails on the high level.
                double value = (double)settings.GetNumber("test", level, min);
                if (value < min || value > max)
                {
                    // The code differs when the first selected source is a reference waveform;
                    // with no sources the live-signal code is used.
                    UserMessageCodes code = mSelectedSources.Count > 0 && mSelectedSources[0].SourceType == SourceChannelType.Ref
                        ? UserMessageCodes.TriggerLevelForRefExceeded : UserMessageCodes.TriggerLevelExceeded;
                    throw new Exception(((int)code).ToString());
                }
            }
        }

        #endregion Execution

        #region Results

        public ResultStatus MeasurementStatus { get { return mMeasurementStatus; } }
        public MeasurementResultStateDetails DetailedStatus { get { return detailedStatus; } }
        /// <summary>
        /// SummaryResults and AccumelatedReslut both return the same last result collection.
        /// </summary>
        public IResultCollection SummaryResults { get { return mResult; } }
        public IResultCollection AccumelatedReslut { get { return mResult; } }
        public IMeasurementResult ExecutionResult { get { return mExecutionResult; } }
        public IMeasurementResult AccumulatedResults { get { return mExecutionResult; } }
        /// <summary>
        /// Derived classes may swap in another statistics object; the clear and update methods then
        /// work on that one.
        /// </summary>
        public ResultStatisticsInfo ResultStatisticsInfo { get { return mResultStatisticsInfo; } protected set { mResultStatisticsInfo = value; } }

        /// <summary>
        /// Adds the last result (mResult) to the statistics and rebuilds the summary and
        /// accumulated tables from them.
        /// </summary>
        protected void UpdateExecutionResultSummary()
        {
            // Set on every update, so a renamed measurement shows its new name in the statistics.
            mResultStatisticsInfo.MeasName = MeasurementDisplayName;
            // With results, the unit and statistics are updated, the stop flag is passed along,
            // and the execution result is built from the statistics. With a null or empty
            // collection, the result carries only the name. Both events fire in either case.
            if (mResult != null && mResult.Count > 0)
            {
                mResultStatisticsInfo.Unit = mResult.VUnits;
                mResultStatisticsInfo.UpdateStatistics(mResult, IsStopRequested());
                mExecutionResult = new BaseMeasurementResult(mResultStatisticsInfo, detailedStatus);
            }
            else
            {
                mExecutionResult = new BaseMeasurementResult(MeasurementDisplayName);
            }
            if (MeasurementSummaryResultsUpdated != null)
                MeasurementSummaryResultsUpdated(this, new MeasurementSummaryResultsUpdateEventArgs(true));
            if (MeasurementAccumulatedResultsUpdated != null)
                MeasurementAccumulatedResultsUpdated(this, new MeasurementAccumulatedResultsUpdateEventArgs(true));
        }

        /// <summary>
        /// Always returns true. ClearSummary keeps the accumulated statistics while every other
        /// clear type also resets them; every non-null entry of MeasResultData is cleared with the
        /// display name, then both events fire with false.
        /// </summary>
        public virtual bool ClearResults(ClearType clearType)
        {
            mResult = null;
            detailedStatus = null;
            mMeasurementStatus = ResultStatus.None;
            if (clearType != ClearType.ClearSummary)
            {
                mResultStatisticsInfo.ClearStatistics();
            }
            mExecutionResult = null;
            foreach (IMeasurementResult result in MeasResultData)
            {
                if (result != null)
                {
                    result.ClearUpResults(clearType, MeasurementDisplayName);
                }
            }
            if (MeasurementSummaryResultsUpdated != null)
                MeasurementSummaryResultsUpdated(this, new MeasurementSummaryResultsUpdateEventArgs(false));
            if (MeasurementAccumulatedResultsUpdated != null)
                MeasurementAccumulatedResultsUpdated(this, new MeasurementAccumulatedResultsUpdateEventArgs(false));
            return true;
        }

        /// <summary>
        /// True exactly when at least one results type is supported.
        /// </summary>
        public virtual bool HasDetailedResults()
        {
            return mSupportedResults.Count > 0;
        }

        public virtual bool HasMoreDetailedResults()
        {
            return false;
        }

        public virtual void UpdateOtherResultsOnScope()
        {
        }

        #endregion Results

        #region Errors

        public void NotifyError(int errorCode)
        {
            // The last error is recorded before the manager is told, so a listener that asks
            // GetLastError sees this code.
            SetLastError(errorCode);
            PowerMeasurementManager.Instance.NotifyError(errorCode);
        }

        /// <summary>
        /// Notifies the error code that the exception's message holds; any other message is
        /// reported as the generic code 100.
        /// </summary>
        public void NotifyError(Exception e)
        {
            // A message that parses as an integer is used as the code, so "42" reports 42, while
            // text such as "timeout" reports 100. This pairs with the checks above that throw
            // numeric messages.
            int errorCode;
            NotifyError(int.TryParse(e.Message, out errorCode) ? errorCode : 100);
        }

        public void SetLastError(int errorCode)
        {
            // Looks the code up in the measurement manager's error information.
            mLastError = PowerMeasurementManager.Instance.GetErrorInformation(errorCode);
        }

        public IErrorData GetLastError()
        {
            return mLastError;
        }

        #endregion Errors

        #region Panels

        /// <summary>
        /// Only the Global type is served, and only when a creator is set; every other case returns
        /// null.
        /// </summary>
        public virtual UserControl GetConfigPanel(ConfigurationType configType)
        {
            if (configType == ConfigurationType.Global && mconfigpanelCreator != null)
            {
                return mconfigpanelCreator.CreateGlobalConfigpanelUI();
            }
            return null;
        }

        /// <summary>
        /// The base has no results panel; the results pane then shows its empty results view.
        /// </summary>
        public virtual UserControl GetResultsPanel(ResultsType resultsType)
        {
            return null;
        }

        public virtual UserControl GetPlotDetailsPanel(IPlotInfo plotInfo)
        {
            return null;
        }

        public virtual bool isPlotDetailsPanelAvailable(IPlotInfo plotInfo)
        {
            return false;
        }

        /// <summary>
        /// Skips null and already disposed controls, so disposing a control twice through here is
        /// harmless.
        /// </summary>
        protected void DisposeUserControl(Control control)
        {
            if (control != null && !control.IsDisposed)
            {
                control.Dispose();
            }
        }

        /// <summary>
        /// A null list is ignored; each entry goes through the single-control overload.
        /// </summary>
        protected void DisposeUserControl(List<Control> controlsList)
        {
            if (controlsList != null)
            {
                foreach (Control control in controlsList)
                {
                    DisposeUserControl(control);
                }
            }
        }

        #endregion Panels

        #region Plots

        public List<IPlotInfo> SelectedPlotInfoList
        {
            get { return mSelectedPlotInfo; }
            // Null is replaced by an empty list, so the plot lookups never see a null list.
            set { mSelectedPlotInfo = value ?? new List<IPlotInfo>(); }
        }

        public List<string> SavedPlots
        {
            get { return mSavedPlots; }
            // Stored as given, null included.
            set { mSavedPlots = value; }
        }

        public bool AddPlotInfo(IPlotInfo plotInfo)
        {
            // Returns false, with no change, for null or for an entry already in the list.
            if (plotInfo == null || mSelectedPlotInfo.Contains(plotInfo))
            {
                return false;
            }
            mSelectedPlotInfo.Add(plotInfo);
            return true;
        }

        public bool RemovePlotInfo(IPlotInfo plotInfo)
        {
            return mSelectedPlotInfo.Remove(plotInfo);
        }

        /// <summary>
        /// Always returns true. ClearType.Remove drops every plot info; any other clear type keeps
        /// the entries and clears each one's contents.
        /// </summary>
        public virtual bool RemoveAllPlotInfo(ClearType clearType)
        {
            if (clearType == ClearType.Remove)
            {
                mSelectedPlotInfo.Clear();
            }
            else
            {
                foreach (IPlotInfo plotInfo in mSelectedPlotInfo)
                {
                    plotInfo.Clear();
                }
            }
            return true;
        }

        public virtual IPlotInfo GetPlotInfo(string displayName)
        {
            // The first entry with a matching name wins; null when none matches.
            return mSelectedPlotInfo.FirstOrDefault(p => p.DisplayName == displayName);
        }

        public virtual bool RunPlots(IPlotInfo plotInfo)
        {
            return false;
        }

        public virtual string PlotMappedName(string plotname)
        {
            return plotname;
        }

        public virtual void UpdatePlotInfo(IPlotInfo plotInfo)
        {
        }

        public virtual void UpdateMaskHits(IPlotInfo plotInfo)
        {
        }

        public virtual void ResetMaskCounter(SequenceMode seqMode)
        {
        }

        public virtual bool IsScopePlotRequired(IPlotInfo plotInfo)
        {
            return false;
        }

        /// <summary>
        /// Example: a display name "M1" and a plot "P" give the title "M1 : P"; each plot's title
        /// change is announced separately.
        /// </summary>
        public void UpdatePlotTitles()
        {
            foreach (IPlotInfo plotInfo in mSelectedPlotInfo)
            {
                // Rebuilt as the plot manager first titles a plot, so a title a run extends does not grow run by run.
                plotInfo.PlotTitle = MeasurementDisplayName + " : " + plotInfo.DisplayName;
                NotifyUpdatePlotInfo(plotInfo, PlotStateEventArgs.UPDATE_PLOT_TITLE);
            }
        }

        /// <summary>
        /// No graph key, so a multi-graph plot gets its single X and Y arrays replaced; Color.Empty
        /// leaves the color as it is, and the mask is turned off.
        /// </summary>
        public bool UpdatePlots(string displayName, double[] xArray, double[] yArray, string xLabel, string yLabel, string xUnit, string yUnit)
        {
            return UpdatePlots(displayName, xArray, yArray, xLabel, yLabel, xUnit, yUnit, null, Color.Empty, false, null, null);
        }

        /// <summary>
        /// Hands the computed data of one plot to its plot info and tells the plot manager.
        /// </summary>
        public bool UpdatePlots(string displayName, double[] xArray, double[] yArray, string xLabel, string yLabel, string xUnit, string yUnit,
            string graphDataKey, Color graphColor, bool mask = false, double[] maskX = null, double[] maskY = null)
        {
            // An unknown display name returns false and changes nothing.
            IPlotInfo plotInfo = GetPlotInfo(displayName);
            if (plotInfo == null)
            {
                return false;
            }
            SetPlotLabels(plotInfo, xLabel, yLabel, xUnit, yUnit);
            IMultiGraphPlotInfo multiGraph = plotInfo as IMultiGraphPlotInfo;
            // Graph data is added by key only when the plot is multi-graph and a key is given;
            // otherwise the plot's single X and Y arrays are replaced.
            if (multiGraph != null && graphDataKey != null)
            {
                multiGraph.AddGraphData(new List<double[]> { xArray }, new List<double[]> { yArray },
                    new string[] { graphDataKey }, new Color[] { graphColor });
            }
            else
            {
                plotInfo.X_Axis = xArray;
                plotInfo.Y_Axis = yArray;
                if (graphColor != Color.Empty)
                {
                    plotInfo.GraphColor = graphColor;
                }
            }
            // Labels, data and mask are all set before the notification, so listeners see the
            // complete plot.
            SetMask(plotInfo, mask, maskX, maskY);
            NotifyUpdatePlotInfo(plotInfo, PlotStateEventArgs.UPDATE_PLOTS);
            return true;
        }

        /// <summary>
        /// Only multi-graph plots are handled; an unknown name or a single-graph plot returns false
        /// with nothing changed.
        /// </summary>
        public bool UpdatePlots(string displayName, IList<double[]> xList, IList<double[]> yList, string xLabel, string yLabel, string xUnit, string yUnit,
            IList<string> graphDataKeys, IList<Color> graphColors, bool mask, double[] maskX = null, double[] maskY = null)
        {
            IPlotInfo plotInfo = GetPlotInfo(displayName);
            IMultiGraphPlotInfo multiGraph = plotInfo as IMultiGraphPlotInfo;
            if (multiGraph == null)
            {
                return false;
            }
            SetPlotLabels(plotInfo, xLabel, yLabel, xUnit, yUnit);
            multiGraph.AddGraphData(xList, yList, graphDataKeys.ToArray(), graphColors.ToArray());
            SetMask(plotInfo, mask, maskX, maskY);
            NotifyUpdatePlotInfo(plotInfo, PlotStateEventArgs.UPDATE_PLOTS);
            return true;
        }

        public bool RemoveGraphData(IPlotInfo plotInfo, string graphName)
        {
            IMultiGraphPlotInfo multiGraph = plotInfo as IMultiGraphPlotInfo;
            // False for a null or single-graph plot info, otherwise the multi-graph's own answer.
            return multiGraph != null && multiGraph.RemoveGraphData(graphName);
        }

        private static void SetPlotLabels(IPlotInfo plotInfo, string xLabel, string yLabel, string xUnit, string yUnit)
        {
            plotInfo.X_Label = xLabel;
            plotInfo.Y_Label = yLabel;
            plotInfo.X_Units = xUnit;
            plotInfo.Y_Units = yUnit;
        }

        private static void SetMask(IPlotInfo plotInfo, bool mask, double[] maskX, double[] maskY)
        {
            // MaskEnabled is always written, but the mask arrays only when masking is on, so
            // turning the mask off leaves the last arrays on the plot info.
            plotInfo.MaskEnabled = mask;
            if (mask)
            {
                plotInfo.Mask_X = maskX;
                plotInfo.Mask_Y = maskY;
            }
        }

        #endregion Plots

        #region Cursor linking

        /// <summary>
        /// Derived classes that link cursors override this; the base does nothing.
        /// </summary>
        public virtual void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink)
        {
        }

        /// <summary>
        /// The cursor position is dropped and the five-argument overload is called.
        /// </summary>
        public virtual void LinkCursorOnScope(bool[] cursors, int[] sources, double[] positions, bool zoom, bool removeLink, CursorPosition cursorPos)
        {
            LinkCursorOnScope(cursors, sources, positions, zoom, removeLink);
        }

        /// <summary>
        /// After an execution, any earlier cursor link is removed so that the scope shows the new
        /// waveforms; the results panel links the cursors again when a cycle is picked.
        /// </summary>
        protected void InitiateCursorLinking(IList<INormalizedVector> inputWFMs)
        {
            // Only an existing link is removed, with removeLink set and no cursors, sources or
            // positions.
            if (cursorLinked)
            {
                LinkCursorOnScope(null, null, null, false, true);
            }
        }

        /// <summary>
        /// Converts a sample index of source sourceIndex into a time from the trigger point, the
        /// unit of the scope's vertical cursors.
        /// </summary>
        protected double GetVerticalCursorPosition(double index, int sourceIndex)
        {
            // A source index outside the last run's waveforms gives 0.0. Example: index 1500, zero
            // index 1000 and spacing 1e-6 give (1500 - 1000) * 1e-6 = 0.0005.
            if (sourceIndex < 0 || sourceIndex >= spacings.Length)
            {
                return 0.0;
            }
            return (index - zeroIndexes[sourceIndex]) * spacings[sourceIndex];
        }

        /// <summary>
        /// Hook; the base keeps no scope parameters to clear.
        /// </summary>
        public virtual void ClearScopeParameters()
        {
        }

        #endregion Cursor linking

        #region Reports

        /// <summary>
        /// Each call starts from an empty builder.
        /// </summary>
        public string ReportOutConfigData()
        {
            return PropertyValuesToString(new StringBuilder());
        }

        /// <summary>The sources, then the measurement's settings (the overrides add their sources themselves).</summary>
        protected virtual string PropertyValuesToString(StringBuilder builder)
        {
            UtilityClass.AddSourceForReport(builder, this, true);
            return builder.ToString();
        }

        /// <summary>
        /// Writes each result table of the detailed results to an XML file in appSpecialFolder.
        /// </summary>
        public IDictionary<string, string> ReportOutResultsDetailsData(string appSpecialFolder)
        {
            // Keys have the form "<display name> <property name>" and map to the written XML path.
            // Null results, non-table properties and empty tables are skipped, and when two
            // results give the same key the first one is kept.
            IDictionary<string, string> tables = new Dictionary<string, string>();
            foreach (IMeasurementResult result in MeasResultData)
            {
                if (result == null)
                {
                    continue;
                }
                foreach (string propName in UtilityClass.GetResultDataTablePropertyNames(new List<IMeasurementResult> { result }))
                {
                    // The table is read by reflection from the property the utility named on that
                    // result.
                    DataTable table = result.GetType().GetProperty(propName).GetValue(result, null) as DataTable;
                    string key = MeasurementDisplayName + " " + propName;
                    // The summary and accumulated tables are already the report's results summary.
                    if (table != null && table.Rows.Count > 0 && !tables.ContainsKey(key) && propName != "Summary" && propName != "AccumulatedResults")
                    {
                        string xmlPath;
                        UtilityClass.CreateXMLForReport(key, table, appSpecialFolder, out xmlPath);
                        tables.Add(key, xmlPath);
                    }
                }
            }
            return tables;
        }

        public virtual IDictionary<string, string> GetMiscResultsDetailsWithDataTableNameAndXMLPaths(string appSpecialFolder)
        {
            return null;
        }

        #endregion Reports

        #region IDisposable

        public void Dispose()
        {
            // The finalizer is suppressed because the work has been done.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The config panel creator is disposed only on an explicit Dispose and only if it
                // implements IDisposable; the flag is set either way.
                if (disposing && mconfigpanelCreator is IDisposable)
                {
                    ((IDisposable)mconfigpanelCreator).Dispose();
                }
                disposed = true;
            }
        }

        #endregion IDisposable
    }
}
