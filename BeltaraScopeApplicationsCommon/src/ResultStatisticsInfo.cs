using System;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Holds one measurement's statistics for the latest acquisition and running totals across
    /// acquisitions. Accumulated fields start at their sentinel values so the first merge takes the
    /// current values.
    /// </summary>
    public class ResultStatisticsInfo
    {
         #region Data Members

        private double minCurrentAcq = 0;

        private double maxCurrentAcq = 0;

        private double meanCurrentAcq = 0;

        private double standardDeviationCurrentAcq = 0;

        private double peak2PeakCurrentAcq = 0;

        private long populationCurrentAcq = 0;

        private double sumCurrentAcq = 0;

        /// <summary>
        /// MaxValue and MinValue are sentinels, so any real value replaces them on the first
        /// comparison in UpdateAccumulatedAcqStats.
        /// </summary>
        private double minAcuumulatedAcq = Double.MaxValue;

        private double maxAcuumulatedAcq = Double.MinValue;

        private double meanAcuumulatedAcq = 0;

        private double standardDeviationAccumulatedAcq = 0;

        private double peak2PeakAccumulatedAcq = 0;

        private long populationAcuumulatedAcq = 0;

        private double sumAccumulatedAcq = 0;

        private string measName = string.Empty;

        private string unit = string.Empty; 

        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the minimum current acq.
        /// </summary>
        /// <value>The minimum current acq.</value>
        public double MinCurrentAcq
        {
            get { return minCurrentAcq; }
            set { minCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the maximum current acq.
        /// </summary>
        /// <value>The maximum current acq.</value>
        public double MaxCurrentAcq
        {
            get { return maxCurrentAcq; }
            set { maxCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the mean current acq.
        /// </summary>
        /// <value>The mean current acq.</value>
        public double MeanCurrentAcq
        {
            get { return meanCurrentAcq; }
            set { meanCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the standard deviation current acq.
        /// </summary>
        /// <value>The standard deviation current acq.</value>
        public double StandardDeviationCurrentAcq
        {
            get { return standardDeviationCurrentAcq; }
            set { standardDeviationCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the peak2 peak current acq.
        /// </summary>
        /// <value>The peak2 peak current acq.</value>
        public double Peak2PeakCurrentAcq
        {
            get { return peak2PeakCurrentAcq; }
            set { peak2PeakCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the population current acq.
        /// </summary>
        /// <value>The population current acq.</value>
        public long PopulationCurrentAcq
        {
            get { return populationCurrentAcq; }

            set { populationCurrentAcq = value; }
        }

        /// <summary>
        /// Gets or sets the minimum acuumulated acq.
        /// </summary>
        /// <value>The minimum acuumulated acq.</value>
        public double MinAcuumulatedAcq
        {
            get { return minAcuumulatedAcq; }
            set { minAcuumulatedAcq = value; }
        }

        /// <summary>
        /// Gets or sets the maximum acuumulated acq.
        /// </summary>
        /// <value>The maximum acuumulated acq.</value>
        public double MaxAcuumulatedAcq
        {
            get { return maxAcuumulatedAcq; }
            set { maxAcuumulatedAcq = value; }
        }

        /// <summary>
        /// Gets or sets the mean acuumulated acq.
        /// </summary>
        /// <value>The mean acuumulated acq.</value>
        public double MeanAcuumulatedAcq
        {
            get { return meanAcuumulatedAcq; }
            set { meanAcuumulatedAcq = value; }
        }

        /// <summary>
        /// Gets or sets the standard deviation accumulated acq.
        /// </summary>
        /// <value>The standard deviation accumulated acq.</value>
        public double StandardDeviationAccumulatedAcq
        {
            get { return standardDeviationAccumulatedAcq; }
            set { standardDeviationAccumulatedAcq = value; }
        }

        /// <summary>
        /// Gets or sets the peak2 peak accumulated acq.
        /// </summary>
        /// <value>The peak2 peak accumulated acq.</value>
        public double Peak2PeakAccumulatedAcq
        {
            get { return peak2PeakAccumulatedAcq; }
            set { peak2PeakAccumulatedAcq = value; }
        }

        /// <summary>
        /// Gets or sets the population acuumulated acq.
        /// </summary>
        /// <value>The population acuumulated acq.</value>
        public long PopulationAcuumulatedAcq
        {
            get { return populationAcuumulatedAcq; }
            set { populationAcuumulatedAcq = value; }
        } 

        /// <summary>
        /// Gets or sets the meaqs name.
        /// </summary>
        /// <value>The name of the meaqs.</value>
        public String MeasName
        {
            get { return measName; }
            set { measName = value; }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public String Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        #endregion

        #region Public Methods

        public ResultStatisticsInfo()
        {
            ClearStatistics();
        }

        /// <summary>
        /// Clear all the statistics 
        /// </summary>
        public void ClearStatistics()
        {
            // Current min and max are reset to the sentinels as well, so a merge before any update
            // leaves the accumulated extremes untouched.
            minCurrentAcq = double.MaxValue;
            maxCurrentAcq = double.MinValue ;
            meanCurrentAcq = 0;
            standardDeviationCurrentAcq = 0;
            peak2PeakCurrentAcq = 0;
            populationCurrentAcq =0;
            sumCurrentAcq = 0;

            minAcuumulatedAcq = double.MaxValue ;
            maxAcuumulatedAcq = double.MinValue ;
            meanAcuumulatedAcq = 0;
            standardDeviationAccumulatedAcq = 0;
            peak2PeakAccumulatedAcq = 0;
            populationAcuumulatedAcq = 0;
            sumAccumulatedAcq = 0;
        }

        /// <summary>
        /// The current values are always replaced. The running totals are merged only while no stop
        /// is requested, so a final read after stopping is not counted twice.
        /// </summary>
        public void UpdateStatistics(CustomResultCollection result, Boolean IsStopRequested)
        {
            DebugTracer.WriteDebug(GetType().Name, "UpdateStatistics - aResultStatisticsInfo.Unit", result.Unit);
            // Current stats must be loaded before the merge, which reads them.
            UpdateCurrentAcqStats(result);

            if (!IsStopRequested)
                UpdateAccumulatedAcqStats();
            DebugTracer.WriteDebug(GetType().Name, "UpdateStatistics - aResultStatisticsInfo.Unit", result.Unit);
        }

        public void UpdateStatistics(IResultCollection result, Boolean IsStopRequested)
        {
            DebugTracer.WriteDebug(GetType().Name, "UpdateStatistics - aResultStatisticsInfo.Unit", result.VUnits);
            UpdateCurrentAcqStats(result);

            if (!IsStopRequested)
                UpdateAccumulatedAcqStats();
            DebugTracer.WriteDebug(GetType().Name, "UpdateStatistics - aResultStatisticsInfo.Unit", result.VUnits);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Merges the current acquisition into the totals by combining sums of squared deviations.
        /// The accumulated population is added only after the mean shift term uses the old count.
        /// </summary>
        private void UpdateAccumulatedAcqStats()
        {
            // An acquisition without values is left out: merged first, it would make the mean 0/0
            // and the deviation NaN, which every later merge would keep.
            if (populationCurrentAcq == 0)
                return;

            minAcuumulatedAcq = (minAcuumulatedAcq < minCurrentAcq) ? minAcuumulatedAcq : minCurrentAcq;
            maxAcuumulatedAcq = (maxAcuumulatedAcq > maxCurrentAcq) ? maxAcuumulatedAcq : maxCurrentAcq;
            peak2PeakAccumulatedAcq = Math.Abs(maxAcuumulatedAcq - minAcuumulatedAcq);
            double oldMean = meanAcuumulatedAcq;
            sumAccumulatedAcq += sumCurrentAcq;
            // The divisor is the combined count because populationAcuumulatedAcq is not yet
            // updated.
            meanAcuumulatedAcq = (sumAccumulatedAcq) / (populationCurrentAcq + populationAcuumulatedAcq);

            // Recovers the sum of squared deviations from a sample standard deviation: s=2 over
            // n=5 gives 2*2*4 = 16.
            double oldSumMeasMinusMeanSq = SumMeasMinusMeanSquare(standardDeviationAccumulatedAcq, populationAcuumulatedAcq);
            double measSumMeasMinusMeanSq = SumMeasMinusMeanSquare(standardDeviationCurrentAcq, populationCurrentAcq);

            double meanChange = meanAcuumulatedAcq - oldMean;
            double currentMeanOffset = meanCurrentAcq - meanAcuumulatedAcq;
            // Each part adds its count times the squared distance of its mean from the new mean.
            // Example: old mean 10 over 4 points, current mean 14 over 4 points, new mean 12, adds
            // 4*2*2 + 4*2*2 = 32.
            measSumMeasMinusMeanSq = measSumMeasMinusMeanSq + oldSumMeasMinusMeanSq + (populationAcuumulatedAcq * meanChange * meanChange)
                + (populationCurrentAcq * currentMeanOffset * currentMeanOffset);
            // This must follow the line above, which needs the count from before this acquisition.
            populationAcuumulatedAcq += populationCurrentAcq;

            UpdateAccumulatedStandardDeviation(measSumMeasMinusMeanSq);
        }

        /// <summary>
        /// Uses a sample (n-1) standard deviation. A single point has no spread, so it is set to 0
        /// instead of dividing by zero.
        /// </summary>
        private void UpdateAccumulatedStandardDeviation(double newSumMeasMinusMeanSq)
        {
            if (1 == populationAcuumulatedAcq)
            {
                standardDeviationAccumulatedAcq = 0;
                return;
            }

            standardDeviationAccumulatedAcq = Math.Sqrt(newSumMeasMinusMeanSq / (populationAcuumulatedAcq - 1));
        }

        /// <summary>
        /// Inverse of a sample standard deviation: s*s*(n-1). A length of 1 gives 0.
        /// </summary>
        private double SumMeasMinusMeanSquare(double data, long length)
        {
            return data * data * (length - 1);
        }

        /// <summary>
        /// The collection holds no values, so sumCurrentAcq is rebuilt from its mean and population.
        /// </summary>
        private void UpdateCurrentAcqStats(CustomResultCollection result)
        {
            minCurrentAcq = result.Minimum;
            maxCurrentAcq = result.Maximum;
            meanCurrentAcq = result.Mean;
            peak2PeakCurrentAcq = result.PeakToPeak;
            populationCurrentAcq = (long)result.Population;
            standardDeviationCurrentAcq = result.StandardDeviation;
            sumCurrentAcq = result.Mean * populationCurrentAcq;
        }

        private void UpdateCurrentAcqStats(IResultCollection result)
        {
            minCurrentAcq = result.Minimum;
            maxCurrentAcq = result.Maximum;
            meanCurrentAcq = result.Mean;
            peak2PeakCurrentAcq = result.PeakToPeak;
            populationCurrentAcq = result.Count;
            standardDeviationCurrentAcq = result.StandardDeviation;
            CalculateCurrentAcqSum(result);

        }

        /// <summary>
        /// Rebuilds the sum from the values so the accumulated mean can be total sum divided by
        /// total count. An empty collection gives 0.
        /// </summary>
        private void CalculateCurrentAcqSum(IResultCollection result)
        {
            sumCurrentAcq = 0;
            for (int i = 0; i < result.Count; i++)
            {
                sumCurrentAcq += (double)result[i].Value;
            }
        }   

        #endregion
    }
}
