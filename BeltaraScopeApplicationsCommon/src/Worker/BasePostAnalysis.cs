/*
 * Runs a plot, cursor or zoom update after a measurement, but only if the waveforms it depends on
 * are unchanged. UpdateWfmTOCs records each source's TOC, and StartProcessing then records the
 * measurement and mode. PerformPostAnalysis compares the stored TOCs with the current ones before
 * dispatching. UpdateWfmTOCs clears the mode, so calling it after StartProcessing undoes that
 * setup.
 */
using System;
using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Scope.ISDBClient;
using Beltara.Interface.Proxies;

namespace Beltara.Scope.Applications.Common.Worker
{
    public class BasePostAnalysis : IPostAnalysis
    {
        #region Member Variables

        protected IDictionary<string, string> tocTable;
        protected PostAnalysisMode postAnalysisMode;
        protected IMeasurement postAnalysisOnMeas;
        /// <summary>
        /// Runs after each successful post analysis. It defaults to ClearPostAnalysis, and
        /// subclasses may replace it.
        /// </summary>
        protected Func<bool> resetParams;
        protected DataStore dataStore;

        #endregion Member Variables

        #region Constructor/Destructor

        public BasePostAnalysis(DataStore dataStore)
        {
            this.dataStore = dataStore;
            resetParams = ClearPostAnalysis;
            tocTable = new Dictionary<string, string>();
        }

        #endregion Constructor/Destructor

        #region IPostAnlaysis Members

        public virtual void StartProcessing(IMeasurement activeMeasurement, PostAnalysisMode postAnalysisMode)
        {
            this.postAnalysisOnMeas = activeMeasurement;
            this.postAnalysisMode = postAnalysisMode;

            DebugTracer.WriteDebug(GetType().Name, "StartProcessing", "DataStore.StartSequence");
            // Static call on the DataStore type, not on the dataStore instance field.
            DataStore.StartSequence();  // Start tracking changes made to DataStore items.
        }

        /// <summary>
        /// Does nothing when the mode is None or validation fails. After a successful dispatch, the
        /// default reset sets the mode back to None, so later calls do nothing until
        /// StartProcessing runs again.
        /// </summary>
        public virtual void PerformPostAnalysis()
        {
            if (postAnalysisMode != PostAnalysisMode.None)
            {
                if (ValidatePostAnalysisInputs())
                {
                    switch (postAnalysisMode)
                    {
                        case PostAnalysisMode.Plot:
                            UpdatePlots();
                            break;
                        case PostAnalysisMode.Cursor:
                            UpdateCursors();
                            break;
                        case PostAnalysisMode.Zoom:
                            UpdateZoom();
                            break;
                    }

                    if (resetParams != null)
                    {
                        resetParams();
                    }
                }
            }
        }

        /// <summary>
        /// Only selected sources with a recorded TOC are compared. The result is false if none of
        /// them has a record. For example, if CH1 and CH2 are selected, CH1 is recorded and its TOC
        /// still matches, the result is true.
        /// </summary>
        protected virtual bool ValidatePostAnalysisInputs()
        {
            bool postAnalysisInputsValid = false;
            IMeasurement meas = postAnalysisOnMeas;
            foreach (var sourceChannel in meas.SelectedSources)
            {
                string sourceName = sourceChannel.SourceName.ToString().ToUpper();
                if (tocTable.ContainsKey(sourceName))
                {
                    IDataWrapper waveWrapper = dataStore.Open(sourceName);
                    IDataStatus waveWrapperStatus = waveWrapper as IDataStatus;
                    string currentWfmTOC = waveWrapperStatus.TOC.ToString();
                    postAnalysisInputsValid = currentWfmTOC.Equals(tocTable[sourceName]);
                    if (!postAnalysisInputsValid) break;    // Even one fails then we need to skip post analysis.
                }
            }
            return postAnalysisInputsValid;
        }

        #region Update Helpers

        /// <summary>
        /// The empty update methods are hooks that derived classes override. Modes with no case in
        /// PerformPostAnalysis still trigger the reset.
        /// </summary>
        protected virtual void UpdatePlots()
        { }

        protected virtual void UpdateCursors()
        { }

        protected virtual void UpdateZoom()
        { }

        #endregion Update Helpers

        #endregion IPostAnlaysis Members

        #region Post Analysis Helpers

        /// <summary>
        /// Returns true so it fits the Func&lt;bool&gt; signature of resetParams.
        /// </summary>
        public virtual bool ClearPostAnalysis()
        {
            DebugTracer.WriteDebug(GetType().Name, "ResetWorkerState", "ENTRY");
            tocTable.Clear();
            postAnalysisMode = PostAnalysisMode.None;
            postAnalysisOnMeas = null;
            DebugTracer.WriteDebug(GetType().Name, "ResetWorkerState", "EXIT");
            return true;
        }

        /// <summary>
        /// Names are upper-cased to match the keys used in validation. Dictionary.Add throws if two
        /// sources share a name after upper-casing.
        /// </summary>
        public void UpdateWfmTOCs(IList<SourceName> sourceList)
        {
            DebugTracer.WriteDebug(GetType().Name, "UpdateWfmTOCs", "ENTRY");
            ClearPostAnalysis();

            foreach (SourceName source in sourceList)
            {
                string sourceName = source.ToString().ToUpper();
                var result = dataStore.Open(sourceName);
                var resultStatus = result as IDataStatus;
                tocTable.Add(sourceName, resultStatus.TOC.ToString());
            }
            DebugTracer.WriteDebug(GetType().Name, "UpdateWfmTOCs", "EXIT");

        }
        #endregion Post Analysis Helpers
    }
}
