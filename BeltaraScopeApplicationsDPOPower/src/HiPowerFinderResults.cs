namespace Beltara.Scope.Applications.DPOPower
{
    using System.Data;

    using System;

    using Beltara.Scope.Applications.Common;
    using Beltara.Scope.Applications.Common.Utils;

    /// <summary>
    /// Class for holding measurement  results
    /// </summary>
    public class HiPowerFinderResults : BaseMeasurementResult
    {
        /// <summary>Holds  Horizontal Times</summary>
        private double[] horzTimes;

        /// <summary>Name of the test process status</summary>
        private string procStatus;

        /// <summary>flag for more option on next.</summary>
        private bool moreNextStatus;

        /// <summary>flag for more option on previous.</summary>
        private bool morePrevStatus;

        /// <summary>
        /// _mEndRange member variable
        /// </summary>
        private double _mEndRange;

        /// <summary>
        /// _mStartRange member variable
        /// </summary>
        private double _mStartRange;

        /// <summary>
        /// _mSummaryTable member variable
        /// </summary>
        private DataTable _mSummaryTable;

        /// <summary>
        /// _mPeakValueTable member variable
        /// </summary>
        private DataTable _mPeakValueTable;

        /// <summary>
        /// _mTempPeakValueTable member variable for holding the temp peak value
        /// </summary>
        private DataTable _mTempPeakValueTable;

        /// <summary>
        /// _mResizedPeakTable member variable
        /// </summary>
        private double[] _mResizedPeakTable;

        /// <summary>
        /// _mZoomPeakFinder member variable
        /// </summary>
        private bool _mZoomPeakFinder;

        /// <summary>
        /// _mMaxVal member variable
        /// </summary>
        private double _mMaxVal;

        /// <summary>
        /// _mMinVal member variable
        /// </summary>
        private double _mMinVal;

        /// <summary>
        /// _mEndVal member variable
        /// </summary>
        private double _mEndVal;

        /// <summary>
        /// _mStartVal member variable
        /// </summary>
        private double _mStartVal;

        /// <summary>
        /// _mCycles member variable
        /// </summary>
        private double _mCycles;

        /// <summary>
        /// _mPeakValues member variable
        /// </summary>
        private double[] _mPeakValues;

        /// <summary>
        /// _mCursor1 member variable
        /// </summary>
        private double _mCursor1;

        /// <summary>
        /// _mCursor2 member variable
        /// </summary>
        private double _mCursor2;

        /// <summary>
        /// _mIndex1 member variable
        /// </summary>
        private int _mIndex1;

        /// <summary>
        /// _mIndex2 member variable
        /// </summary>
        private int _mIndex2;

        /// <summary>
        /// _mNoOfPeaks member variable
        /// </summary>
        private int _mNoOfPeaks;

        /// <summary>
        /// _mEvenMovement member variable
        /// </summary>
        private bool _mEvenMovement;

        /// <summary>
        /// _mScale member variable
        /// </summary>
        private double _mScale;

        /// <summary>
        /// _mRecordLength member variable
        /// </summary>
        private int _mRecordLength;

        /// <summary>
        /// _mIChannel member variable
        /// </summary>
        private string _mIChannel;

        /// <summary>
        /// _mSelectedIndex member variable
        /// </summary>
        private int _mSelectedIndex;

        /// <summary>
        /// _mSelectedValue member variable
        /// </summary>
        private double _mSelectedValue;

        /// <summary>
        /// _mPowerArray member variable
        /// </summary>
        private double[] _mPowerArray;

        /// <summary>
        /// _mPeakIndexArraySorted member variable
        /// </summary>
        private int[] _mPeakIndexArraySorted;

        /// <summary>
        /// _mResizedPeakIndexArraySorted member variable
        /// </summary>
        private int[] _mResizedPeakIndexArraySorted;

        /// <summary>
        /// _mPeakIndexArrayActual member variable
        /// </summary>
        private int[] _mPeakIndexArrayActual;

        /// <summary>
        /// _mFirstPeak member variable
        /// </summary>
        private string _mFirstPeak;

        /// <summary>
        /// _mLastPeakIndex member variable
        /// </summary>
        private int _mLastPeakIndex;

        /// <summary>
        /// _mMathDest member variable
        /// </summary>
        private string _mMathDest;

        /// <summary>
        /// _mZoomSwitchFinder member variable
        /// </summary>
        private bool _mZoomSwitchFinder;

        /// <summary>
        /// _mOnTime member variable
        /// </summary>
        private string _mOnTime;

        /// <summary>
        /// _mEnergy member variable
        /// </summary>
        private string _mEnergy;

        /// <summary>
        /// property for HorzTimes
        /// </summary>
        public double[] HorzTimes
        {
            get
            {
                return this.horzTimes;
            }

            set
            {
                this.horzTimes = value;
            }
        }

        /// <summary>
        /// property for ProcStatus
        /// </summary>
        public string ProcStatus
        {
            get
            {
                return this.procStatus;
            }

            set
            {
                this.procStatus = value;
            }
        }

        /// <summary>
        /// property for MoreNextStatus
        /// </summary>
        public bool MoreNextStatus
        {
            get
            {
                return this.moreNextStatus;
            }

            set
            {
                this.moreNextStatus = value;
            }
        }

        /// <summary>
        /// property for MorePrevStatus
        /// </summary>
        public bool MorePrevStatus
        {
            get
            {
                return this.morePrevStatus;
            }

            set
            {
                this.morePrevStatus = value;
            }
        }

        /// <summary>
        /// EndRange
        /// </summary>
        public double EndRange
        {
            get
            {
                return _mEndRange;
            }

            set
            {
                _mEndRange = value;
            }
        }

        /// <summary>
        /// StartRange
        /// </summary>
        public double StartRange
        {
            get
            {
                return _mStartRange;
            }

            set
            {
                _mStartRange = value;
            }
        }

        /// <summary>
        /// SummaryTable
        /// </summary>
        public DataTable SummaryTable
        {
            get
            {
                return _mSummaryTable;
            }

            set
            {
                _mSummaryTable = value;
            }
        }

        /// <summary>
        /// PeakValueTable
        /// </summary>
        public DataTable PeakValueTable
        {
            get
            {
                return _mPeakValueTable;
            }

            set
            {
                _mPeakValueTable = value;
            }
        }

        /// <summary>
        /// TempPeakValueTable
        /// </summary>
        public DataTable TempPeakValueTable
        {
            get
            {
                return _mTempPeakValueTable;
            }

            set
            {
                _mTempPeakValueTable = value;
            }
        }

        /// <summary>
        /// ResizedPeakTable
        /// </summary>
        public double[] ResizedPeakTable
        {
            get
            {
                return _mResizedPeakTable;
            }

            set
            {
                _mResizedPeakTable = value;
            }
        }

        /// <summary>
        /// ZoomPeakFinder
        /// </summary>
        public bool ZoomPeakFinder
        {
            get
            {
                return _mZoomPeakFinder;
            }

            set
            {
                _mZoomPeakFinder = value;
            }
        }

        /// <summary>
        /// MaxVal
        /// </summary>
        public double MaxVal
        {
            get
            {
                return _mMaxVal;
            }

            set
            {
                _mMaxVal = value;
            }
        }

        /// <summary>
        /// MinVal
        /// </summary>
        public double MinVal
        {
            get
            {
                return _mMinVal;
            }

            set
            {
                _mMinVal = value;
            }
        }

        /// <summary>
        /// EndVal
        /// </summary>
        public double EndVal
        {
            get
            {
                return _mEndVal;
            }

            set
            {
                _mEndVal = value;
            }
        }

        /// <summary>
        /// StartVal
        /// </summary>
        public double StartVal
        {
            get
            {
                return _mStartVal;
            }

            set
            {
                _mStartVal = value;
            }
        }

        /// <summary>
        /// Cycles
        /// </summary>
        public double Cycles
        {
            get
            {
                return _mCycles;
            }

            set
            {
                _mCycles = value;
            }
        }

        /// <summary>
        /// PeakValues
        /// </summary>
        public double[] PeakValues
        {
            get
            {
                return _mPeakValues;
            }

            set
            {
                _mPeakValues = value;
            }
        }

        /// <summary>
        /// Cursor1
        /// </summary>
        public double Cursor1
        {
            get
            {
                return _mCursor1;
            }

            set
            {
                _mCursor1 = value;
            }
        }

        /// <summary>
        /// Cursor2
        /// </summary>
        public double Cursor2
        {
            get
            {
                return _mCursor2;
            }

            set
            {
                _mCursor2 = value;
            }
        }

        /// <summary>
        /// Index1
        /// </summary>
        public int Index1
        {
            get
            {
                return _mIndex1;
            }

            set
            {
                _mIndex1 = value;
            }
        }

        /// <summary>
        /// Index2
        /// </summary>
        public int Index2
        {
            get
            {
                return _mIndex2;
            }

            set
            {
                _mIndex2 = value;
            }
        }

        /// <summary>
        /// NoOfPeaks
        /// </summary>
        public int NoOfPeaks
        {
            get
            {
                return _mNoOfPeaks;
            }

            set
            {
                _mNoOfPeaks = value;
            }
        }

        /// <summary>
        /// EvenMovement
        /// </summary>
        public bool EvenMovement
        {
            get
            {
                return _mEvenMovement;
            }

            set
            {
                _mEvenMovement = value;
            }
        }

        /// <summary>
        /// Scale
        /// </summary>
        public double Scale
        {
            get
            {
                return _mScale;
            }

            set
            {
                _mScale = value;
            }
        }

        /// <summary>
        /// RecordLength
        /// </summary>
        public int RecordLength
        {
            get
            {
                return _mRecordLength;
            }

            set
            {
                _mRecordLength = value;
            }
        }

        /// <summary>
        /// IChannel
        /// </summary>
        public string IChannel
        {
            get
            {
                return _mIChannel;
            }

            set
            {
                _mIChannel = value;
            }
        }

        /// <summary>
        /// SelectedIndex
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _mSelectedIndex;
            }

            set
            {
                _mSelectedIndex = value;
            }
        }

        /// <summary>
        /// SelectedValue
        /// </summary>
        public double SelectedValue
        {
            get
            {
                return _mSelectedValue;
            }

            set
            {
                _mSelectedValue = value;
            }
        }

        /// <summary>
        /// PowerArray
        /// </summary>
        public double[] PowerArray
        {
            get
            {
                return _mPowerArray;
            }

            set
            {
                _mPowerArray = value;
            }
        }

        /// <summary>
        /// PeakIndexArraySorted
        /// </summary>
        public int[] PeakIndexArraySorted
        {
            get
            {
                return _mPeakIndexArraySorted;
            }

            set
            {
                _mPeakIndexArraySorted = value;
            }
        }

        /// <summary>
        /// ResizedPeakIndexArraySorted
        /// </summary>
        public int[] ResizedPeakIndexArraySorted
        {
            get
            {
                return _mResizedPeakIndexArraySorted;
            }

            set
            {
                _mResizedPeakIndexArraySorted = value;
            }
        }

        /// <summary>
        /// PeakIndexArrayActual
        /// </summary>
        public int[] PeakIndexArrayActual
        {
            get
            {
                return _mPeakIndexArrayActual;
            }

            set
            {
                _mPeakIndexArrayActual = value;
            }
        }

        /// <summary>
        /// FirstPeak
        /// </summary>
        public string FirstPeak
        {
            get
            {
                return _mFirstPeak;
            }

            set
            {
                _mFirstPeak = value;
            }
        }

        /// <summary>
        /// LastPeakIndex
        /// </summary>
        public int LastPeakIndex
        {
            get
            {
                return _mLastPeakIndex;
            }

            set
            {
                _mLastPeakIndex = value;
            }
        }

        /// <summary>
        /// MathChannel
        /// </summary>
        public string MathChannel
        {
            get
            {
                return _mMathDest;
            }

            set
            {
                _mMathDest = value;
            }
        }

        /// <summary>
        /// ZoomSwitchFinder
        /// </summary>
        public bool ZoomSwitchFinder
        {
            get
            {
                return _mZoomSwitchFinder;
            }

            set
            {
                _mZoomSwitchFinder = value;
            }
        }

        /// <summary>
        /// OnTime
        /// </summary>
        public string OnTime
        {
            get
            {
                return _mOnTime;
            }

            set
            {
                _mOnTime = value;
            }
        }

        /// <summary>
        /// Energy
        /// </summary>
        public string Energy
        {
            get
            {
                return _mEnergy;
            }

            set
            {
                _mEnergy = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HiPowerFinderResults"/> class.
        /// </summary>
        public HiPowerFinderResults()
        {
            // The three tables are built before any results arrive, so the add methods normally
            // find them present; their null checks only matter after ClearUpResults has dropped
            // them.
            this.CreateSummaryTable();
            this.CreatePeakValueTable();
            this.CreateTempPeakValueTable();
            // Both zoom flags start false here and are reset to false again by ClearUpResults, so
            // a fresh instance and a fully cleared one look the same.
            this.SetToDefault();
        }

        /// <summary>
        /// To set the defult value
        /// </summary>
        private void SetToDefault()
        {
            this._mZoomPeakFinder = false;
            this._mZoomSwitchFinder = false;
        }

        /// <summary>
        /// Creates the summary table which is to be displayed in gui 
        /// </summary>
        private void CreateSummaryTable()
        {
            // The summary table holds Parameter/Value text pairs; every value is stored as a
            // string, already formatted with its unit.
            this._mSummaryTable = new DataTable("SummaryTable");
            this._mSummaryTable.Columns.Add("Parameter", typeof(System.String));
            this._mSummaryTable.Columns.Add("Value", typeof(System.String));
        }

        /// <summary>
        /// Creates the peak value table which is to be hold all the peak
        /// values and is dispayed in last table list control in gui 
        /// </summary>
        private void CreatePeakValueTable()
        {
            // A single text column holds one formatted peak per row, in the same order as the
            // array passed to AddPeakResults.
            this._mPeakValueTable = new DataTable("PeakValues");
            this._mPeakValueTable.Columns.Add("Value", typeof(System.String));
        }


        /// <summary>
        /// Creates the Temp peak value table which is to be hold all the peak
        /// values and is dispayed in last table list control in gui 
        /// </summary>
        private void CreateTempPeakValueTable()
        {
            // This table has the same name and column as the peak table, but AddPeakResults later
            // points the temp property at the peak table itself, so this separate instance only
            // lasts until the first peaks are added.
            this._mTempPeakValueTable = new DataTable("PeakValues");
            this._mTempPeakValueTable.Columns.Add("Value", typeof(System.String));
        }
        
        /// <summary>
        /// AddSummaryResults
        /// </summary>
        /// <param name="dMax">double</param>
        /// <param name="strMaxUnit">string</param>
        /// <param name="dMin">double</param>
        /// <param name="strMinUnit">string</param>
        /// <param name="dCycles">double</param>
        /// <returns>int</returns>
        public int AddSummaryResults(double dMax, string strMaxUnit, double dMin, string strMinUnit, double dCycles)
        {
            // Returns the summary row count after adding, or 0 if no table exists; rows pile up
            // across calls because nothing here empties the table first.
            int result = 0;
            if (null == this.SummaryTable)
            {
                this.CreateSummaryTable();
            }
            
            // The minimum is rounded down and the maximum rounded up to whole numbers, so the
            // range always encloses the raw values. For example, dMin 2.3 and dMax 7.1 give MinVal
            // 2 and MaxVal 8.
            this.MinVal = Math.Floor(dMin);
            this.MaxVal = Math.Ceiling(dMax);
            // The start/end values and the start/end range all begin as copies of the rounded
            // bounds; ClearUpResults sets them all back to 0.
            this.EndVal = this.MaxVal;
            this.StartVal = this.MinVal;

            this.Cycles = dCycles;

            this.StartRange = this.MinVal;
            this.EndRange = this.MaxVal;
            // This check always passes, because the table was created above if it was missing.
            if (null != this.SummaryTable)
            {                
                // Values are formatted to 4 places by the shared utility and the unit is appended
                // straight after, with no space added here.
                this.SummaryTable.Rows.Add(new object[] { "Maximum", UtilityClass.GetFormattedValue(dMax,4 ) + strMaxUnit});
                this.SummaryTable.Rows.Add(new object[] { "Minimum", UtilityClass.GetFormattedValue(dMin,4) + strMinUnit });                
                // The cycle count goes in as a raw double; the column is typed String, so the
                // table converts it on the way in.
                this.SummaryTable.Rows.Add(new object[] { "Cycles#", dCycles });
                result = this.SummaryTable.Rows.Count;
            }
            return result;
        }

        /// <summary>
        /// Add results PeakResults
        /// </summary>
        /// <param name="dPeakVal">double[]</param>
        /// <returns>int</returns>
        public int AddPeakResults(double[] dPeakVal)
        {
            // Returns the peak row count, or 0 if there is no table. dPeakVal must be non-null
            // with at least one element, since its length and first entry are read without a
            // check.
            int result = 0;
            if (null == this.PeakValueTable)
            {
                this.CreatePeakValueTable();
            }

            if (null == this.TempPeakValueTable)
            {
                this.CreateTempPeakValueTable();
            }

            int count = dPeakVal.Length;
            // The new array is replaced on the next line; PeakValues ends up holding the caller's
            // own array, so later changes to that array show through here.
            this.PeakValues = new double[count];
            this.PeakValues = dPeakVal;

            // Selection starts on the first peak every time new peaks are added.
            this.SelectedValue = dPeakVal[0];
            this.SelectedIndex = 0;
            
            if (null != this.PeakValueTable)
            {
                for (int i = 0; i < count; i++)
                {
                    this.PeakValueTable.Rows.Add(new object[] { UtilityClass.GetFormattedValue(dPeakVal[i], 4) });
                }

                // After this line both properties refer to the same DataTable object, so rows
                // added through either one appear in both.
                this.TempPeakValueTable = this.PeakValueTable;
                result = this.PeakValueTable.Rows.Count;
            }
            return result;            
        }

        /// <summary>
        /// Clear up the results.
        /// </summary>
        /// <param name="clearType">Type of the clear.</param>
        /// <param name="measName">Name of the measure.</param>
        /// <returns>True</returns>
        public override bool ClearUpResults(ClearType clearType, string measName)
        {
            // Only Clear clears anything; any other clear type, and measName in every case, is
            // ignored, and the method always returns true.
            if (ClearType.Clear == clearType)
            {
                // Tables are dropped, not emptied; the add methods rebuild them when they find
                // null.
                this._mSummaryTable = null;
                this._mPeakValueTable = null;
                this._mTempPeakValueTable = null;

                // Cycles, the peak arrays, the cursors and the selection fields are left as they
                // were; only the bounds, ranges and zoom flags are reset.
                this.MinVal = 0;
                this.MaxVal = 0;
                this.StartVal = 0;
                this.EndVal = 0;

                this.StartRange = 0;
                this.EndRange = 0;

                SetToDefault();
            }
            return true;
        }
    }
}
