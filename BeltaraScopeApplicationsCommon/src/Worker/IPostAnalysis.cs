using System.Collections.Generic;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Worker
{
    /// <summary>
    /// The IPostAnalysis
    /// </summary>
    public interface IPostAnalysis
    {
        /// <summary>
        /// Method to check Wfm Time Of Capture [TOC], Pulse count and 
        /// abort accordingly.
        /// </summary>
        /// <param name="sourceList"></param>
        void UpdateWfmTOCs(IList<SourceName> sourceList);

        /// <summary>
        /// Method Start Data Processing for Results, based on SequenceMode.
        /// </summary>
        /// <param name="activeMeasurement">Measurement instance</param>
        /// <param name="postAnalysisMode">Analysis mode to select Post-processed modes.</param>
        void StartProcessing(IMeasurement activeMeasurement, PostAnalysisMode postAnalysisMode);

        /// <summary>
        /// Invokes post-analysis computation.
        /// </summary>
        void PerformPostAnalysis();

        /// <summary>
        /// Invokes Clear Accumulated Result Tables for all measurements.
        /// </summary>
        /// <returns></returns>
        bool ClearPostAnalysis();
    }
}
