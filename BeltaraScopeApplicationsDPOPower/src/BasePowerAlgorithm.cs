/*
 * Provides the shared base for power measurement algorithms: it holds the voltage, current and
 * edge waveforms, the probe, cursor and edge-reference settings, and the helpers that derived
 * algorithms call. Execute(CancellationTokenSource) stores the token source, rescales matching
 * waveforms to amperes according to the probe type, and then hands control to the overridable
 * ExecuteAlgorithm, which returns null here. The validation helpers throw exceptions whose message
 * is a numeric code string. ValidateAndApplyCursorGating turns cursor percentages into the
 * mStartIndex/mStopIndex range, which the period-gating and gated-copy helpers then use. The
 * histogram, edge-range and interpolation helpers work on plain arrays, edge lists and waveforms
 * passed in by the caller.
 */
namespace Beltara.Scope.Applications.DPOPower
{
	#region
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Beltara.Scope.Support;
	using System.Threading;
    #endregion

	
    /// <summary>
    /// represents a custom algorithm
    /// </summary>
    public class BasePowerAlgorithm : IPowerAlgorithm
    {
        #region Fields
        /// <summary>
        /// store the error code
        /// </summary>
        private int errorCode;

        private string probeType = "";
        private string am503sType = "";

		/// <summary>
		/// Both channel type strings default to "Ch1" and are only stored and exposed through
		/// VoltageChannelType and CurrentChannelType in this class.
		/// </summary>
		protected string mVoltageChannelType = "Ch1";
        protected string mCurrentChannelType = "Ch1";
        /// <summary>
        /// ApplyProbeSettings compares this against each waveform's SourceName ignoring case, as a
        /// substring; only waveforms whose source name contains it get probe scaling.
        /// </summary>
        private string currentChannel;
        private double shuntTransferImpedence;
        private double probeScaleFactor;
        private double am503sRange;
        protected bool plotAvailable;
		/// <summary>
		/// Default edge reference and hysteresis as percentages of the waveform amplitude;
		/// ValidateAndApplyEdgeRefUnits overwrites both from the absolute values when the edge
		/// units contain "abs".
		/// </summary>
		protected double mReference_pct = 50;
        protected double mHysteresys_pct = 5;
        /// <summary>
        /// Exposed read-only through StartIndexes and StopIndexes; nothing in this class assigns
        /// them, so they stay null until a derived class fills them.
        /// </summary>
        protected int[] startIndexes;
        protected int[] stopIndexes;
        /// <summary>
        /// Assigned by Execute(CancellationTokenSource) and polled by IsStopRequested; it stays
        /// null when the algorithm runs without going through that overload.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
		public BasePowerAlgorithm()
        {
            // A new instance reports Pass until a derived algorithm changes mStatus.
            mStatus = MeasurementStatus.Pass;
        }

        public event WarningEventHandler Warning;

        /// <summary>
        /// gets or sets the error code
        /// </summary>
        /// <value>The error code.</value>
        protected int ErrorCode
        {
            get { return this.errorCode; }
            set
            {
                // The field is stored before the event fires so handlers that read ErrorCode see
                // the new value; every assignment raises Warning, even one that repeats the
                // current value.
                this.errorCode = value;

                this.OnErrorOrWarning();
            }
        }

        protected virtual void OnErrorOrWarning()
        {
            // The event args carry the runtime type name of the concrete derived algorithm, not of
            // this base class, together with the current code.
            ErrorEventArgs e = new ErrorEventArgs(GetType().ToString(), this.ErrorCode);

            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            WarningEventHandler handler = this.Warning;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public string CurrentChannel
        {
            get { return currentChannel; }
            set { currentChannel = value; }
        }
        public string ProbeType
        {
            get { return probeType; } set { probeType = value; }
        }
        public double ShuntTransferImpedence
        {
            get { return shuntTransferImpedence; } set { shuntTransferImpedence = value; }
        }
        public double ProbeScaleFactor
        {
            get { return probeScaleFactor; } set { probeScaleFactor = value; }
        }
        public double Am503sRange
        {
            get { return am503sRange; } set { am503sRange = value; }
        }
        public string Am503sType
        {
            get { return am503sType; } set { am503sType = value; }
        }

		public virtual void ApplyProbeSettings()
        {
            INormalizedVector modifiedWaveform = null;
            // The current waveform is considered only when it exists, has samples, and its
            // SourceName contains CurrentChannel ignoring case.
            if (mCurrentWaveform != null && mCurrentWaveform.SourceName.ToLower().Contains(currentChannel.ToLower()) && mCurrentWaveform != null
                && mCurrentWaveform.Count > 0)
            {
                modifiedWaveform = ApplyPreferencesSettings(modifiedWaveform, mCurrentWaveform);
                // The scaled copy replaces the stored waveform only when it is non-null and has
                // the same sample count, so when no probe branch applies and null comes back the
                // original is kept.
                if (modifiedWaveform != null && modifiedWaveform.Count == mCurrentWaveform.Count)
                {
                    mCurrentWaveform = modifiedWaveform;
                }
            }

            // The voltage waveform is tested independently under the same channel rule, so both
            // waveforms are scaled when both source names contain the channel.
            if (mVoltageWaveform != null && mVoltageWaveform.SourceName.ToLower().Contains(currentChannel.ToLower()) && mVoltageWaveform != null
                && mVoltageWaveform.Count > 0)
            {
                modifiedWaveform = ApplyPreferencesSettings(modifiedWaveform, mVoltageWaveform);
                if (modifiedWaveform != null && modifiedWaveform.Count == mVoltageWaveform.Count)
                {
                    mVoltageWaveform = modifiedWaveform;
                }
            }
        }

        /// <summary>
        /// Returns a scaled copy of currentWaveform with vertical units set to "A", or returns the
        /// tempWfm argument unchanged when no branch applies; the input vector itself is never
        /// written.
        /// </summary>
        private INormalizedVector ApplyPreferencesSettings(INormalizedVector tempWfm, INormalizedVector currentWaveform)
        {
            // Branches are tried in order and the first substring match wins. Shunt divides each
            // sample by the transfer impedance, e.g. 0.05 with impedance 0.01 gives 5; an
            // impedance of zero or less skips this branch and falls through to the later tests.
            if (probeType.ToLower().Contains("shunt") && ShuntTransferImpedence > 0)
            {
                //Calculation for Shunt Settings
                tempWfm = new NormalizedVector(currentWaveform);
                for (int iCnt = 0; iCnt < tempWfm.Count; iCnt++)
                {
                    tempWfm[iCnt] = tempWfm[iCnt] / shuntTransferImpedence;
                }
                tempWfm.Vertical.Units = "A";
            }
            else if (probeType.ToLower().Contains("custom") && probeScaleFactor > 0)
            {
                tempWfm = new NormalizedVector(currentWaveform);
                for (int iCnt = 0; iCnt < tempWfm.Count; iCnt++)
                {
                    tempWfm[iCnt] = tempWfm[iCnt] * probeScaleFactor;
                }
                tempWfm.Vertical.Units = "A";
            }
            else if (probeType.ToLower().Contains("am503s"))
            {
                //Calculation for Am503 Settings
                tempWfm = new NormalizedVector(currentWaveform);
                for (int iCnt = 0; iCnt < tempWfm.Count; iCnt++)
                {
                    tempWfm[iCnt] = tempWfm[iCnt] * (am503sRange / 0.01);
                }
                tempWfm.Vertical.Units = "A";
            }
            return tempWfm;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [plot available].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [plot available]; otherwise, <c>false</c>.
        /// </value>
        public bool PlotAvailable
        {
            get { return plotAvailable; }
            set { plotAvailable = value; }
        }

        /// <summary>
        /// The base version keeps nothing to clear and reports success; derived algorithms override
        /// it to discard their own results.
        /// </summary>
        public virtual bool ClearResults()
        {
            return true;
        }

        #endregion

        #region Protected Fields

        /// <summary>
        /// normalized vector representing the voltage waveform
        /// </summary>
        protected INormalizedVector mVoltageWaveform;

        public INormalizedVector VoltageWaveform
        {
            get { return mVoltageWaveform; }
            set { mVoltageWaveform = value; }
        }
        public string VoltageChannelType
        {
            get { return mVoltageChannelType; }
            set { mVoltageChannelType = value; }
        }
        public string CurrentChannelType
        {
            get { return mCurrentChannelType; }
            set { mCurrentChannelType = value; }
        }
        /// <summary>
        /// normalized vector representing the current waveform
        /// </summary>
        protected INormalizedVector mCurrentWaveform;
        public INormalizedVector CurrentWaveform { get { return mCurrentWaveform; } set { mCurrentWaveform = value; } }

        protected INormalizedVector mEdgeWaveform;
        public INormalizedVector EdgeWaveform
        {
            get { return mEdgeWaveform; }
            set { mEdgeWaveform = value; }
        }
        /// <summary>
        /// ISetting objecst used to store setting information used by the scripting engine to perform calculations
        /// </summary>
        protected ISettings mSettings;
        public ISettings Settings { get { return mSettings; } set { mSettings = value; } }

        /// <summary>
        /// integer value representing the start index of the waveform (defaults to 0)
        /// </summary>
        protected int mStartIndex;
        public int StartIndex { get { return mStartIndex; } set { mStartIndex = value; } }

        /// <summary>
        /// integer value repersenting the stop index of the waveform (defaults to (count-1))
        /// </summary>
        protected int mStopIndex;
        /// <summary>
        /// ValidateAndApplyCursorGating sets this one past the last gated sample, equal to Count
        /// when gating is off, so loops and CreateGatedWaveforms treat it as an exclusive bound.
        /// </summary>
        public int StopIndex { get { return mStopIndex; } set { mStopIndex = value; } }

        /// <summary>
        /// MeasurementStatus object i
        /// ndicating the status of a measurement (Pass,Fail,Unknown)
        /// </summary>
        protected MeasurementStatus mStatus;
        public MeasurementStatus Status { get { return mStatus; } set { mStatus = value; } }

        /// <summary>
        /// Boolean variable indicating wether waveform cursor (cursor2) gating should be performed
        /// </summary>
        protected bool mCursorGating;
        public bool CursorGating { get { return mCursorGating; } set { mCursorGating = value; } }

        /// <summary>
        /// double variable indicationg cursor1pos
        /// </summary>
        protected double mCursor1Pos;
        /// <summary>
        /// Both cursor positions are percentages of the record length: ValidateAndApplyCursorGating
        /// multiplies Count by them and divides by 100.
        /// </summary>
        public double Cursor1Pos { get { return mCursor1Pos; } set { mCursor1Pos = value; } }

        /// <summary>
        /// double varibale indication cursor2pos
        /// </summary>
        protected double mCursor2Pos;
        public double Cursor2Pos { get { return mCursor2Pos; } set { mCursor2Pos = value; } }

        /// <summary>
        /// Gets or Sets value variable indicating whether to use percentage or absolute units to compute the edge source references
        /// </summary>
        protected string mEdgeUnits;
        /// <summary>
        /// ValidateAndApplyEdgeRefUnits replaces a null or empty value with "perc"; any value
        /// containing "abs", ignoring case, selects absolute levels and anything else selects
        /// percentages.
        /// </summary>
        public string EdgeRefUnits { get { return mEdgeUnits; } set { mEdgeUnits = value; } }

        /// <summary>
        /// double variable indicating reference level when using percentage units
        /// </summary>
		
        public double Reference_pct { get { return mReference_pct; } set { mReference_pct = value; } }

        /// <summary>
        /// double variable indicating indicating hysteresys level when using percentage units (defualts to 5% or (level + hyst))
        /// </summary>
		
        public double Hysterisys_pct { get { return mHysteresys_pct; } set { mHysteresys_pct = value; } }

        /// <summary>
        /// double variable indicating reference level when using absolute units
        /// </summary>
        protected double mReference_abs;
        public double Reference_abs { get { return mReference_abs; } set { mReference_abs = value; } }

        /// <summary>
        /// double variable indicating hysterisys level when using absolute units (deafult is 5% of the amplitde or reference + hyst)
        /// </summary>
        protected double mHysteresys_abs;
        public double Hysteresys_abs { get { return mHysteresys_abs; } set { mHysteresys_abs = value; } }

        /// <summary>
		/// array of x-axis values used to plot histogram data
        /// </summary>
        protected double[] histarrayX;

        /// <summary>
        /// Gets or sets the histarray x.
        /// </summary>
        /// <value>The histarray x.</value>
        public double[] HistArrayX { get { return histarrayX; } set { histarrayX = value; } }
        /// <summary>
        /// array of y-axis values used to plot histogram data
        /// </summary>
        protected double[] histArrayY;

        public double[] HistArrayY { get { return histArrayY; } set { histArrayY = value; } }

        /// <summary>
        /// Result objectused to store the results of a measurement
        /// </summary>
        protected IResultCollection mOutput;
        public IResultCollection Output { get { return mOutput; } set { mOutput = value; } }

        #endregion

        #region Private Fields

        /// <summary>
        /// Integer used to store the original start of the cursor position
        /// </summary>
        private int mSavedStartOfCycleCursorPos;
        /// <summary>
        /// Written by ValidateAndApplyCursorGating only when gating is on, so with gating off they
        /// keep whatever values they had before.
        /// </summary>
        public int SavedStartOfCycleCursorPos { get { return mSavedStartOfCycleCursorPos; } set { mSavedStartOfCycleCursorPos = value; } }

        /// <summary>
        /// Integers used to store the original end of the cursor position
        /// </summary>
        private int mSavedEndOfCycleCursorPos;
        public int SavedEndOfCycleCursorPos { get { return mSavedEndOfCycleCursorPos; } set { mSavedEndOfCycleCursorPos = value; } }

        /// <summary>
        /// store the origianl waveform length
        /// </summary>
        private int mSigLength;
        /// <summary>
        /// Set by ValidateAndApplyCursorGating to the full sample count of the waveform passed in,
        /// before any gating is applied.
        /// </summary>
        public int SigLength { get { return mSigLength; } set { mSigLength = value; } }
        #endregion

        #region IAlgorithm Members

        ///Virtual Members
        /// <summary>
        /// this is called by DPOPOWER to perform a measurement
        /// </summary>
        public virtual MeasurementStatus Execute() { return MeasurementStatus.NotImplemented; }

        /// <summary>
        /// validates waveform (not null and count >0)
        /// </summary>
        public virtual void ValidateWaveform(INormalizedVector wfm)
        {
            // On failure mOutput is replaced with an empty collection before throwing, so Output
            // read after the exception holds no earlier results; a valid waveform leaves mOutput
            // alone.
            if (null == wfm || wfm.Count == 0)
            {
                mOutput = new ResultCollection();
				throw new Exception("1004");
            }
        }
        /// <summary>
        /// validates edges of the waveform
        /// </summary>
        protected virtual bool ValidateWaveformEdges(INormalizedVector waveform)
        {
            if (null == waveform || waveform.Count < 1)
            {
                return false;
            }

            // The edges are found at a fixed 50% reference with 5% hysteresis, independent of
            // Reference_pct and Hysterisys_pct.
            double reference = 50.0;
            double hyst = 5.0;
            string evalString = string.Format("[MPCT = {0}%,HYSTPCT = {1}%]source1.edges", reference, hyst);
            IEdges edges = BeltaraScriptingEngineEx.Evaluate(evalString, waveform) as IEdges;
            // Fewer than two edges cannot form an interval, so validation fails.
            if (null == edges || edges.Count <= 1)
            {
                return false;
            }

            //Greater than 6 is required for quadratic interpolation and 
            //garuantees atleast 2 points in the middle
            for (int i = 1; i < edges.Count; i++)
            {
                // Edge times are converted to sample indexes, and any two consecutive edges closer
                // than 6 samples fail validation: edges at indexes 100 and 104 differ by 4 and
                // return false, while 100 and 106 pass.
                if (waveform.Horizontal.ValueToIndex(edges[i].Value) - waveform.Horizontal.ValueToIndex(edges[i - 1].Value) < 6)
                {
                    edges.Clear();
                    return false;
                }
            }
            edges.Clear();


            return true;
        }

        /// <summary>
        /// validates 2 waveforms (not null, count >0 and spacing and count equal)
        /// </summary>
        public virtual void ValidateWaveform(INormalizedVector wfm1, INormalizedVector wfm2)
        {
            // Unlike the single-waveform overload, mOutput is emptied before any check, so it is
            // reset even when validation passes. Null or empty input throws "1004"; spacings must
            // be exactly equal and counts identical, or "1781" is thrown.
            mOutput = new ResultCollection();
            if (null == wfm1 || null == wfm2 || wfm1.Count == 0 || wfm2.Count == 0)
            {
                throw new Exception("1004");
            }
            else
            {
                double wfm1Spacing = wfm1.Horizontal.Spacing;
                double wfm2Spacing = wfm2.Horizontal.Spacing;

                if (wfm1Spacing != wfm2Spacing || wfm1.Count != wfm2.Count)
                {
                    throw new Exception("1781");
                }
            }
        }

        /// <summary>
        /// validates the cursor gating
        /// </summary>
        public virtual void ValidateAndApplyCursorGating(INormalizedVector waveform)
        {
            // check if ok to do cursor gating.
            if (mCursorGating)
            {
                // Equal cursors would give an empty range, so "1795" is thrown. Min and Max make
                // cursor order irrelevant: Count 1000 with cursors 70 and 20 gives start 200 and
                // stop 700.
                if (Cursor1Pos != Cursor2Pos)//check for zero modulation length
                {
                    mStartIndex = (int)(waveform.Count * Math.Min(mCursor1Pos, mCursor2Pos) / (100.0));
                    mStopIndex = (int)(waveform.Count * Math.Max(mCursor1Pos, mCursor2Pos) / (100.0));
                }
                else
                {
                    throw new Exception("1795");
                }
            }
            else
            {
                // Without gating the range is the whole record, with stop equal to Count as an
                // exclusive end.
                mStartIndex = 0;
                mStopIndex = (int)waveform.Count;
            }

            // This can still happen with gating when distinct cursors truncate to the same index,
            // e.g. Count 100 with cursors 10.2 and 10.5 both give 10.
            if (mStartIndex == mStopIndex)
            {
                throw new Exception("1806");
            }
            if (CursorGating)
            {
                SavedStartOfCycleCursorPos = mStartIndex;
                SavedEndOfCycleCursorPos = mStopIndex;
            }

            SigLength = waveform.ToArray().Length;
        }

        /// <summary>
        /// returns the indices of the edges that represent periods "inside" the gating vertical bars
        /// </summary>

        public virtual int[] ValidateAndApplyCursorGatingOnPeriods(INormalizedVector waveform, double absoluteReference, double absolutHyst)
        {
            IResultCollection resultCollection = new ResultCollection();
            // Invariant culture keeps a period as the decimal separator in the expression whatever
            // the locale. The periods are measured on mVoltageWaveform, while the gating times
            // come from the axis of the waveform argument.
            string evalString = string.Format(System.Globalization.CultureInfo.InvariantCulture, "[MREF = {0},HYSTREF = {1}]source1.period", absoluteReference, absolutHyst);
            resultCollection = BeltaraScriptingEngineEx.Evaluate(evalString, this.mVoltageWaveform) as IResultCollection;
            IList<int> foundIndices = new List<int>();
            double gatingStart = waveform.Horizontal.IndexToValue(mStartIndex);
            double gatingEnd = waveform.Horizontal.IndexToValue(mStopIndex);
            for (int i = 0; i < resultCollection.Count; i++)
            {
                // A period is kept when its begin or its end lies strictly inside the window; one
                // that spans the whole window with both ends outside, or that touches only a
                // boundary, is left out. The returned values are positions in the result
                // collection, not sample indexes.
                if ((resultCollection[i].Begin > gatingStart && resultCollection[i].Begin < gatingEnd)
                  || (resultCollection[i].End < gatingEnd && resultCollection[i].End > gatingStart))
                {
                    foundIndices.Add(i);
                }
            }
            return foundIndices.ToArray<int>();
        }

        /// <summary>
        /// Validate and apply the edge ref units.
        /// </summary>
        /// <param name="waveform">The waveform.</param>
        public virtual void ValidateAndApplyEdgeRefUnits(INormalizedVector waveform)
        {
            if (null == waveform || waveform.Count == 0)
            {
                throw new Exception("1004");
            }

            double waveformMin = waveform.ToArray().Min();
            double waveformMax = waveform.ToArray().Max();
            double waveformAmplitude = waveformMax - waveformMin;

            if (string.IsNullOrEmpty(mEdgeUnits))
            {
                mEdgeUnits = "perc";
            }
            if (mEdgeUnits.ToLower().Contains("abs"))
            {
                // Absolute levels are rejected with "1786" when the reference exceeds 0.9 times
                // the maximum, falls below 0.1 times the minimum, or the hysteresis exceeds half
                // the amplitude.
                if (mReference_abs > 0.9 * waveformMax || mReference_abs < 0.1 * waveformMin || mHysteresys_abs > 0.5 * waveformAmplitude)
				throw new Exception("1786");

                // Converts absolute levels to percentages: with minimum -1 and maximum 3 the
                // amplitude is 4, so a reference of 1 gives 50% and a hysteresis of 0.2 gives 5%.
                mReference_pct = ((mReference_abs - waveformMin) * 100) / waveformAmplitude;
                mHysteresys_pct = (mHysteresys_abs * 100) / waveformAmplitude;
            }
            else
            {
                // The reverse conversion: 50% of amplitude 4 plus minimum -1 gives a reference of
                // 1, and 5% gives a hysteresis of 0.2. After either branch the percent and
                // absolute fields describe the same levels.
                mReference_abs = ((mReference_pct * waveformAmplitude) / 100.0) + waveformMin;
                mHysteresys_abs = (mHysteresys_pct * waveformAmplitude) / 100.0; 
            }
        }

        public int[] StartIndexes
        {
            get
            {
                return startIndexes;
            }
        }

        public int[] StopIndexes
        {
            get
            {
                return stopIndexes;
            }
        }

        /// <summary>
        /// Creates a histogram given a datasource
        /// </summary>
        /// <param name="source">array from which to derive historgram data</param>
        /// <param name="totalBuckets">total number of buckets to place data</param>
        /// <param name="xArr">x-axis array used for plotting historgram data</param>
        /// <param name="yArr">y-axis array used for plotting historgram data</param>
        public virtual void CreateHistogram(double[] source, int totalBuckets, out double[] xArr, out double[] yArr)
        {
            // Null or empty input, or zero buckets, returns null for both arrays instead of
            // throwing.
            if (null == source || source.Length == 0 || totalBuckets == 0)
            {
                xArr = null;
                yArr = null;
                return;
            }

            double minValue = source.Min();
            double maxValue = source.Max();

            double[] yValues;
            double arange = maxValue - minValue;
            double inc = arange / totalBuckets;
            yValues = new double[totalBuckets];
            foreach (double ss in source)
            {
                double val = (double)ss;
                int idx = 0;
                // When every value is equal, inc is 0 and every value is counted in the first bucket.
                if (inc > 0)
                {
                    // The value equal to the maximum lands one past the last bucket and is moved
                    // back. Example: source {0,1,2,3,4} with 4 buckets gives inc 1, value 4 gives
                    // index 4 and moves to 3, so the counts are {1,1,1,2}.
                    idx = (int)((val - minValue) / inc);//this gets index for each value lies in array
                    if (idx == totalBuckets)
                    {
                        idx--;
                    }
                }
                ++yValues[idx];
            }
            xArr = new double[totalBuckets];
            for (int i = 0; i < totalBuckets; i++)
            {
                // Each x value is the lower edge of its bucket, {0,1,2,3} in the example above, so
                // the maximum itself never appears as an x value.
                xArr[i] = minValue + i * inc;
            }
            yArr = yValues.ToArray();
        }
        /// <summary>
        /// the function that is called by test cases for computing various power measurements
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="context"></param>
        /// <param name="output"></param>
        /// <param name="voltageWaveform"></param>
        /// <param name="currentWaveform"></param>
        [BeltaraScriptable]
        public virtual void PowerAlgorithm(ISettings settings, IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform)
        {


        }

        #endregion

        #region PowerAlgorithm Members


        /// <summary>
        /// Executes the specified cancellation token source.
        /// </summary>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <returns></returns>
        public IResultCollection Execute(CancellationTokenSource cancellationTokenSource)
        {
            // The token source is stored first so IsStopRequested works during ExecuteAlgorithm,
            // and probe scaling runs before the algorithm so the algorithm sees waveforms in
            // amperes.
            this.cancellationTokenSource = cancellationTokenSource;
            ApplyProbeSettings();
            IResultCollection result = this.ExecuteAlgorithm();
            return result;
        }

        /// <summary>
        /// Derived algorithms override this to compute and return their results; the base returns
        /// null, which Execute passes straight back.
        /// </summary>
        protected virtual IResultCollection ExecuteAlgorithm()
        {

            return null;
        }

        /// <summary>
        /// Determines whether [is stop requested].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [is stop requested]; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsStopRequested()
        {
            // Returns false when no token source was stored, so stop checks in an algorithm run
            // without Execute(CancellationTokenSource) never trigger.
            bool stopRequested = false;
            if (cancellationTokenSource != null)
            {
                if (cancellationTokenSource.Token.IsCancellationRequested)
                {
                    stopRequested = true;
                }
            }
            return stopRequested;
        }

        #endregion

		#region IFRPowerAlgorithm Members

        /// <summary>
        /// edgeBuffer holds ascending sample positions, and an entry of zero or less ends the list.
        /// Example: {10,50,90,130,0} with start 40 and stop 100 sets edgeCutoffStart to 1 and
        /// edgeCutoffEnd to 2, selecting 50 and 90; when no crossing is found the ref values are
        /// left as passed.
        /// </summary>
        public virtual void GetEdgesInStartStopRange(double[] edgeBuffer, ref int edgeCutoffStart, ref int edgeCutoffEnd, int startIndex, int stopIndex)
        {
            for (int iEdgeIndex = 1; iEdgeIndex < edgeBuffer.Length; iEdgeIndex++)
            {
                if ((edgeBuffer[iEdgeIndex] > startIndex) && (edgeBuffer[iEdgeIndex - 1] < startIndex))
                {
                    edgeCutoffStart = iEdgeIndex;
                }

                if (edgeBuffer[iEdgeIndex] > 0)
                {
                    if ((edgeBuffer[iEdgeIndex] > stopIndex) && (edgeBuffer[iEdgeIndex - 1] < stopIndex))
                    {
                        edgeCutoffEnd = iEdgeIndex - 1;
                        break;
                    }
                }
                else
                {
                    // A terminator entry means the list ended before stopIndex was crossed, so the
                    // last real edge becomes the end cutoff.
                    edgeCutoffEnd = iEdgeIndex - 1;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies samples from startIndex up to but not including stopIndex into a new vector,
        /// matching the exclusive mStopIndex; a null source returns null.
        /// </summary>
        public virtual INormalizedVector CreateGatedWaveforms(INormalizedVector srcWfm, int startIndex, int stopIndex)
        {
            INormalizedVector dstWfm = null;
            if(srcWfm!=null)
            {
                dstWfm = new NormalizedVector(srcWfm);
                // Count is cut after copying the source's metadata, so start 200 and stop 700 give
                // 500 samples with dst[0] taken from src[200].
                dstWfm.Count = stopIndex - startIndex;
                dstWfm.Horizontal.Spacing = srcWfm.Horizontal.Spacing;
                int newWfmIdx = 0;
                for (int iInnerCnt = startIndex; iInnerCnt < stopIndex; iInnerCnt++)
                {
                    dstWfm[newWfmIdx] = srcWfm[iInnerCnt];
                    newWfmIdx++;
                }
            }
            return dstWfm;
        }

        #endregion
        /// <summary>
        /// Returns the waveform value at the fractional position interpIndex + interpPhase /
        /// interpFactor, weighting eight neighbouring samples by entries of the taps table.
        /// </summary>
        protected static double sincInterp(int interpPhase, long interpIndex, int interpFactor, INormalizedVector wfm)
        {
            int srcWindowLength = 8;
            double[] taps = { 0,
        -0.00123337253069167,
        -0.00243121300252369,
        -0.00355282611099028,
        -0.00455931939120546,
        -0.00541466953063718,
        -0.00608673948090654,
        -0.00654822547232925,
        -0.00677751383068426,
        -0.00675942860095802,
        -0.00648585232727328,
        -0.00595620397621133,
        -0.00517775986020297,
        -0.00416580549506307,
        -0.00294360862721987,
        -0.00154220612057543,
        0,
        0.00684261316564516,
        0.0135716402619437,
        0.0199598775479899,
        0.025784400964767,
        0.0308323480894614,
        0.0349066333083101,
        0.0378314949307423,
        0.0394577742304136,
        0.0396678290394448,
        0.0383799884207292,
        0.0355524601404795,
        0.0311866090719377,
        0.0253295322017948,
        0.0180758645283277,
        0.00956875973815841,
        0,
        -0.0224178484668300,
        -0.0449928600273779,
        -0.0670017657930657,
        -0.0877010984440858,
        -0.106341910533047,
        -0.122184827315323,
        -0.134515196378743,
        -0.142658093427599,
        -0.145992943848796,
        -0.143967522813909,
        -0.136111103020994,
        -0.122046528393184,
        -0.101501004092825,
        -0.0743154081410467,
        -0.0404519473322580,
        0,
        0.0657852114236448,
        0.136968069753493,
        0.212442806427134,
        0.291005785233210,
        0.371376221895844,
        0.452218214990353,
        0.532163754405701,
        0.609836360659756,
        0.683874999534964,
        0.752957912297461,
        0.815826001847199,
        0.871305419831515,
        0.918329008733053,
        0.955956266329849,
        0.983391517525888,
        1,
        0.983391517525888,
        0.955956266329849,
        0.918329008733053,
        0.871305419831515,
        0.815826001847199,
        0.752957912297461,
        0.683874999534964,
        0.609836360659756,
        0.532163754405701,
        0.452218214990353,
        0.371376221895844,
        0.291005785233210,
        0.212442806427134,
        0.136968069753493,
        0.0657852114236448,
        0,
        -0.0404519473322580,
        -0.0743154081410467,
        -0.101501004092825,
        -0.122046528393184,
        -0.136111103020994,
        -0.143967522813909,
        -0.145992943848796,
        -0.142658093427599,
        -0.134515196378743,
        -0.122184827315323,
        -0.106341910533047,
        -0.0877010984440858,
        -0.0670017657930657,
        -0.0449928600273779,
        -0.0224178484668300,
        0,
        0.00956875973815841,
        0.0180758645283277,
        0.0253295322017948,
        0.0311866090719377,
        0.0355524601404795,
        0.0383799884207292,
        0.0396678290394448,
        0.0394577742304136,
        0.0378314949307423,
        0.0349066333083101,
        0.0308323480894614,
        0.025784400964767,
        0.0199598775479899,
        0.0135716402619437,
        0.00684261316564516,
        0,
        -0.00154220612057543,
        -0.00294360862721987,
        -0.00416580549506307,
        -0.00517775986020297,
        -0.00595620397621133,
        -0.00648585232727328,
        -0.00675942860095802,
        -0.00677751383068426,
        -0.00654822547232925,
        -0.00608673948090654,
        -0.00541466953063718,
        -0.00455931939120546,
        -0.00355282611099028,
        -0.00243121300252369,
        -0.00123337253069167,
        0 };


            // Phase 0 lies exactly on a sample, so the sample is returned without filtering.
            if (interpPhase == 0)
                return wfm[interpIndex];

            int inCount = 16;
            int half_size = srcWindowLength / 2;
            // Within 4 samples of either end the eight-sample window does not fit, so the value is
            // interpolated linearly toward the next sample: phase 3 of factor 8 gives p1 + 0.375 *
            // (p2 - p1).
            if ((interpIndex < half_size) || (interpIndex >= (wfm.Count - half_size)))
            {
                double p1 = wfm[interpIndex];
                double p2 = wfm[interpIndex + 1];
                return p1 + (interpPhase / (double)interpFactor) * (p2 - p1);
            }

            double val = 0;
            // The table offset rar is phase * 16 / factor in integer arithmetic, e.g. 6 for phase
            // 3 of 8; xar starts at 112 and drops by 16 per tap, so samples interpIndex-3 through
            // interpIndex+4 use taps[rar+112] down to taps[rar].
            int xar = (srcWindowLength - 1) * inCount;
            int rar = interpPhase * 16 / interpFactor;
            for (int i = -half_size + 1; i <= half_size; i++)
            {
                val += taps[rar + xar] * wfm[interpIndex + i];
                xar -= inCount;
            }

            return val;
        }

        protected double getInterpolatedValueAt(double time, INormalizedVector wfm, int factor)
        {
            double val = 0;
            double ts = wfm.Horizontal.Spacing;
            if (factor < 1)
            {
                // A factor below 1 is raised to 1 so sub-sample phases and the division in
                // sincInterp stay valid.
                factor = 1;
            }
            int newRatio = factor;

            long srcStartIndex = (long)Math.Ceiling(wfm.Horizontal.ValueToIndex(0));
            double time2 = wfm.Horizontal.IndexToValue(srcStartIndex);
            // time0 is the time of sample index 0, derived from the sample nearest time zero: with
            // spacing 1, if index 5 sits at time 5 then time0 is 0.
            double time0 = time2 - srcStartIndex * ts;
            double idx = (time - time0) / ts;
            long srcStopIndex = (long)Math.Floor(idx);
            double srcFract = (idx - srcStopIndex) * newRatio;
            // Splits the position into a sample index, a phase and a remainder: time 10.3 with
            // spacing 1, time0 0 and factor 8 gives index 10, srcFract 2.4, phase 2 and
            // interpFract 0.4.
            int interpPhase = (int)Math.Floor(srcFract);
            double interpFract = srcFract - interpPhase;
            double p1 = sincInterp(interpPhase, srcStopIndex, newRatio, wfm);
            // Stepping past the last phase wraps to phase 0 of the next sample, so phase 7 of 8 at
            // index 10 pairs with index 11.
            if ((++interpPhase) >= newRatio)
            {
                interpPhase = 0;
                srcStopIndex++;
            }
            double p2 = sincInterp(interpPhase, srcStopIndex, newRatio, wfm);
            // Blends the two neighbouring phases linearly; in the example above the result is p1 +
            // 0.4 * (p2 - p1).
            val = p1 + ((p2 - p1) * interpFract);

            return val;
        }

        #region performInterpolation

        /// <summary>
        /// Sums the differences between successive edge values and divides by the number of edges.
        /// </summary>
        private double computePeriod(IEdges edge1)
        {
            double UI;
            double sum = 0;
            for (int i = 0; i < edge1.Count - 1; i++)
            {
                sum = sum + edge1[i + 1].Value - edge1[i].Value;
            }
            UI = sum / edge1.Count;
            return UI;
        }
        private double getSamplesPerBit(IEdges edge1, INormalizedVector wfm)
        {
            double UI = computePeriod(edge1);
            // Converts the interval into a sample count: an interval of 1e-6 with a spacing of
            // 1e-8 gives 100 samples.
            double UI_smpls = UI / wfm.Horizontal.Spacing;
            return UI_smpls;
        }

        private int computeInterpolationFactor(IEdges edge1, INormalizedVector wfm, int minSamplesPerUI)
        {
            double UI_smpls = getSamplesPerBit(edge1, wfm);
            int interpolationFactor = (int)(Math.Pow(2, Math.Ceiling(Math.Log10((double)(minSamplesPerUI / UI_smpls)) / Math.Log10(2))));
            interpolationFactor = 8;
            return interpolationFactor;
        }
        
        private int NoOfBins = 10;
        private double MeasureLeftOfBit = 40;
        protected double[] PerformInterpolation(IEdges edge1, int edgeindex, double MeasureCenterOfBit, INormalizedVector wfm, int startIdx, int endIdx, int minSamplesPerUI)
        {
            // The positions run from MeasureLeftOfBit to 100 minus MeasureLeftOfBit percent of the
            // interval. With MeasureLeftOfBit 40, the ten positions span 40 to 60 percent.
            double increment = (100.0 - 2 * MeasureLeftOfBit) / (NoOfBins - 1);
            // MeasureCenterOfBit is used only when NoOfBins is 1; with ten bins every position
            // comes from MeasureLeftOfBit and increment.
            double scaledPercent = MeasureCenterOfBit / 100;
            double Res = 0;
            IList<double> BitList = new List<double>();

            for (int i = 0; i < NoOfBins; i++)
            {
                if (NoOfBins == 1)
                {
                    scaledPercent = MeasureCenterOfBit / 100;
                }
                else
                {
                    scaledPercent = (MeasureLeftOfBit + (increment * i)) / 100;
                }
                int interpolationFactor = computeInterpolationFactor(edge1, wfm, minSamplesPerUI);
                double yCoordinate1 = (edge1[edgeindex].Value);
                // Despite its name this is a time: the point scaledPercent of the way from edge
                // edgeindex to the next one, so edges at 2.0 and 3.0 with 40% give 2.4; edgeindex
                // + 1 must be a valid edge index.
                double yCoordinate2 = yCoordinate1 + (((edge1[edgeindex + 1].Value) - (yCoordinate1)) * scaledPercent); // Y coordinate for which to find X coordinate
                Res = (getInterpolatedValueAt(yCoordinate2, wfm, interpolationFactor));
                // NaN results are dropped, so the returned array can hold fewer than NoOfBins
                // values.
                if (!Double.IsNaN(Res))
                {
                    BitList.Add(Res);
                }
            }
            return BitList.ToArray();
        }
        #endregion 
    }
}
