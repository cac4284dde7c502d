/*
 * Base class for one measurement's plot: it holds the X/Y point arrays, the selection and cursor
 * state, and the link to the owning measurement. The constructor stores the arrays. HandleSavePlot
 * writes them through DumpArray as a text file with a four-line header (measurement name, plot
 * title, "Mode: " scale line, column header) and then records the path in the measurement's
 * SavedPlots. HandleRecallPlot reads that same layout back and replaces the arrays. The two
 * CalculateCircularIndex overloads and CalculateValueIndex step through value indexes, and the
 * empty virtual hooks (FindDataValues, HandleClick, Reset, LinkCursors, Dispose) are filled in by
 * subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common.Interfaces;
using System.IO;
using System.Data;
using static Beltara.Scope.Applications.Common.Constants;
using Zalrotor.Components.Common.Plot;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.Common.Utils;
using Zalrotor.Components.Common.Plot;
namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// MMeas must be assigned before save or recall, and PlotInfo before save, because both methods
    /// dereference them without checks.
    /// </summary>
    public class PlotDataHandling : IPlotDataHandling
    {
        #region IPlotDataHandling Members

        /// <summary>
        /// Supplies the MeasurementName written to and checked in the plot file, and owns the
        /// SavedPlots list that save appends to.
        /// </summary>
        private IMeasurement m_Measurement;
        protected IPlotInfo m_plotinfo;
        public IMeasurement MMeas
        {
            get { return m_Measurement; }
            set { m_Measurement = value; }
        }
        public IPlotInfo PlotInfo
        {
            get { return m_plotinfo; }
            set { m_plotinfo = value; }
        }

        private int mselectedDatasourceNumber = 0;
        public int MSelectedDatasourceNumber
        {
            get { return mselectedDatasourceNumber; }
            set { mselectedDatasourceNumber = value; }
        }
        

        protected bool calcPeaksDone = false;
        public bool IsCalcPeaksDone
        {
            get { return calcPeaksDone; }
            set { calcPeaksDone = value; }
        }

        private String mVScale;
        public String VScaleDropDownValue
        {
            get { return mVScale; }
            set { mVScale = value;}
        }        

        private int[] clickPointIndex;
        public int[] ClickPointIndex
        {
            get
            {
                return clickPointIndex;
            }
            set
            {
                clickPointIndex = value;
            }
        }

        /// <summary>
        /// Paired index by index with mYPoints; DumpArray walks this array and reads mYPoints at
        /// the same index, and recall replaces both together.
        /// </summary>
        protected double[] mXPoints = null;
        public double[] Xpoint 
        {
            get
            {
                return mXPoints;
            }
            set
            {
                mXPoints = value;
            }
        }

        protected double[] mYPoints = null;
        public double[] Ypoint 
        {
            get
            {
                return mYPoints;
            }
            set
            {
                mYPoints = value;
            }
        }

        /// <summary>
        /// The second pair of arrays is only stored and returned here; no method in this class
        /// reads or writes it.
        /// </summary>
        private double[] mXPoints2 = null;
        public double[] Xpoint2 
        {
            get
            {
                return mXPoints2;
            }
            set
            {
                mXPoints2 = value;
            }
        }

        private double[] mYPoints2 = null; 
        public double[] Ypoint2 
        {
            get
            {
                return mYPoints2;
            }
            set
            {
                mYPoints2 = value;
            }
        }

        protected bool updateCursors = false;
        public bool UpdateCursor 
        {
            get
            {
                return updateCursors;
            }
            set
            {
                updateCursors = value;
            }
        }

        protected bool updateMarker = false;
        public bool UpdateMarker 
        {
            get
            {
                return updateMarker;
            }
            set
            {
                updateMarker = value;
            }
        }

        /// <summary>
        /// Defaults to Cycle until a caller or subclass changes it.
        /// </summary>
        protected CursorPosition mCursorPositioning = CursorPosition.Cycle;
        public CursorPosition CursorPositioning 
        {
            get
            {
                return mCursorPositioning;
            }
            set
            {
                mCursorPositioning = value;
            }
        }

        /// <summary>
        /// Empty in the base class; subclasses fill in the value search.
        /// </summary>
        public virtual void FindDataValues() { 
        }


        #endregion

        #region IPlotDataHandling Members


        /// <summary>
        /// Raised only through OnPlotClicked.
        /// </summary>
        public event PlotClickedEventHandler PlotClicked;
        #endregion

        #region IPlotDataHandling Members


        protected int mFirstValueIndex = 0;
        public DataTable MarkerValueTable { get; set; }

        /// <summary>
        /// Never assigned in this class, so a subclass must fill it before CalculateValueIndex or
        /// the three-argument-free CalculateCircularIndex is called, or those calls dereference
        /// null.
        /// </summary>
        protected int[] mValueIndexes;
        protected int mCurrentValueIndex = 0;
        public int CurrentValueIndex
        {
            get
            {
                return mCurrentValueIndex;
            }
            set
            {
                mCurrentValueIndex = value;
            }
        }
        protected int plotArrayCount;
        public int PlotArrayCount
        {
            get { return plotArrayCount; }
            set { plotArrayCount = value; }
        }

        protected ValueIndex mValueIndexState;
        public ValueIndex ValueIndexState
        {
            get
            {
                return mValueIndexState;
            }
            set
            {
                mValueIndexState = value;
            }
        }
        public int FirstValueIndex
        {
            get
            {
                return mFirstValueIndex;
            }
            set
            {
                mFirstValueIndex = value;
            }
        }
        #endregion

        /// <summary>
        /// Keeps the caller's array references as they are; no copy is made here.
        /// </summary>
        public PlotDataHandling(double[] xpoints, double[] ypoints)
        {
            mXPoints = xpoints;
            mYPoints = ypoints;
        }

        /// <summary>
        /// Clamps CurrentIndex to the valid positions of mValueIndexes and ignores peakIndex.
        /// Example with 5 entries: 7 becomes 4 and -2 becomes 0. With an empty array, a positive
        /// index becomes -1.
        /// </summary>
        public virtual int CalculateValueIndex(ValueIndex peakIndex, int CurrentIndex)
        {
            if (CurrentIndex <= 0)
            {
                CurrentIndex = 0;
            }
            else if (CurrentIndex >= mValueIndexes.Length)
            {
                CurrentIndex = mValueIndexes.Length - 1;
            }

            return CurrentIndex;
        }

        /// <summary>
        /// The base returns null; callers get a list only from subclasses that override it.
        /// </summary>
        public virtual List<String> CalculatePermeability(int start, int stop)
        {
            return null;
        }

        public virtual void HandleClick(double x, double y)
        {
            
        }

        /// <summary>
        /// Nothing happens when no handler is subscribed.
        /// </summary>
        protected virtual void OnPlotClicked(PlotClickedEventArgs e)
        {
            if (PlotClicked != null)
                PlotClicked(this, e);
        }

        #region IPlotDataHandling Members

        public virtual void Dispose()
        {
        }

        #endregion

       
        


        #region IPlotDataHandling Members

        /// <summary>
        /// Handles onclick event for the plot popup menu - Save Plot
        /// </summary>
        /// <Arg>filePath</Arg>
        /// <retrun>void</retrun>
        public virtual void HandleSavePlot(String filePath)
        {
            // The file is written first; DumpArray throws on any failure, so a path is recorded
            // below only after a successful write.
            DumpArray(m_Measurement.MeasurementName, m_plotinfo.PlotTitle, mVScale,
                mXPoints, mYPoints, filePath);
            // The list is created lazily the first time a plot is saved for this measurement.
            if (m_Measurement.SavedPlots == null)
            {
                m_Measurement.SavedPlots = new List<String>();
            }
            // Saving twice to the same path keeps a single entry.
            if (!m_Measurement.SavedPlots.Contains(filePath))
            {
                m_Measurement.SavedPlots.Add(filePath);
            }
        }


        #endregion

        /// <summary>
        /// Here CurrentIndex is a value stored in mValueIndexes, not a position. Its position is
        /// found, moved by one, wrapped, and the value at the new position becomes
        /// mCurrentValueIndex. Example: {10, 40, 90}, CurrentIndex 90, Next gives position 3, which
        /// wraps to 0, so mCurrentValueIndex becomes 10 and 0 is returned. With None, CurrentIndex
        /// is returned unchanged and no state changes.
        /// </summary>
        public virtual int CalculateCircularIndex(ValueIndex peakIndex, int CurrentIndex)
        {
            int listIndex = CurrentIndex;
            if (peakIndex != ValueIndex.None)
            {
                listIndex = mValueIndexes.ToList<int>().IndexOf(CurrentIndex);
                listIndex = peakIndex == ValueIndex.Next ? listIndex + 1 : listIndex;
                listIndex = peakIndex == ValueIndex.Previous ? listIndex - 1 : listIndex;
                //to cycle through the array circularly
                listIndex = (listIndex + mValueIndexes.Length) % mValueIndexes.Length;
                mCurrentValueIndex = mValueIndexes[listIndex];
                // With a single entry there is nothing to step to, so the state becomes None.
                mValueIndexState = mValueIndexes.Length > 1 ? ValueIndex.Next : ValueIndex.None;
            }
            return listIndex;
        }

        #region IPlotDataHandling Members

        /// <summary>
        /// Recall the plot
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="yScale"></param>
        public virtual void HandleRecallPlot(String filepath, string yScale)
        {
            DebugTracer.WriteDebug(this.GetType().ToString(), "HandleRecallPlot", "Entry");
            
            // A missing file is a silent no-op that leaves the current arrays and scale untouched.
            if (System.IO.File.Exists(filepath))
            {                
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filepath))
                {
                    String line;
                    IList<double> xpoints = new List<double>();
                    IList<double> ypoints = new List<double>();
                    // The four header lines are read in the order DumpArray wrote them: the
                    // measurement name, the plot title (discarded), the scale line, and the column
                    // header (discarded).
                    string measname = sr.ReadLine();
                    sr.ReadLine();
                    string recalScale = sr.ReadLine();
                    sr.ReadLine();

                    // A file saved for a different measurement is rejected with the same error
                    // code as a scale mismatch or bad data.
                    if (measname == m_Measurement.MeasurementName)
                    {
                        // The raw third line is compared, including any "Mode: " prefix. An empty
                        // yScale skips the check.
                        if (recalScale != yScale && yScale != "")
                        {
                            throw new Exception("1789");
                        }

                        //Read the data from the file
                        // Read each line and split it into an array
                        // Check if its null. If it is not null store x axis and y axis data
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Only the first two comma-separated fields are used. A line with
                            // fewer fields or a value double.Parse rejects aborts the whole
                            // recall.
                            string[] splitarray = line.Split(',');
                            try
                            {
                                xpoints.Add(double.Parse(splitarray[0]));
                                ypoints.Add(double.Parse(splitarray[1]));
                            }
                            catch (Exception)
                            {
                                throw new Exception("1789");
                            }
                        }
                        //asssign the data to the plot
                        mXPoints = xpoints.ToArray();
                        mYPoints = ypoints.ToArray();
                        
                    }
                    else
                    {
                        //if the measurements do not match
                        throw new Exception("1789");
                    }
                    // The stored scale becomes the file's scale line, without the "Mode: "
                    // prefix that DumpArray wrote.
                    mVScale = (recalScale != null && recalScale.StartsWith("Mode: "))
                        ? recalScale.Substring("Mode: ".Length) : recalScale;
                }
            }
            // Not reached when any of the throws above fires.
            DebugTracer.WriteDebug(this.GetType().ToString(), "HandleRecallPlot", "Exit");
        }
        #endregion

        /// <summary>
        /// Empty in the base class; subclasses clear their own state here.
        /// </summary>
        public virtual void Reset()
        {
        }

        /// <summary>
        /// Works on positions 0..count-1 rather than stored values. Previous adds count-1, which is
        /// -1 modulo count but never negative. Example with count 4: 0 with Previous gives 3, and 3
        /// with Next gives 4%4 = 0. A count of 0 throws DivideByZeroException at the modulo.
        /// </summary>
        public virtual int CalculateCircularIndex(ValueIndex peakIndex, int CurrentIndex, int count)
        {
            if (peakIndex == ValueIndex.Next)
            {
                CurrentIndex++;
            }
            else if (peakIndex == ValueIndex.Previous)
            {
                CurrentIndex = (CurrentIndex + count - 1);
            }
            CurrentIndex = CurrentIndex % count;
            if (count > 1)
            {
                mValueIndexState = ValueIndex.Next;
            }
            else
            {
                mValueIndexState = ValueIndex.None;
            }
            return CurrentIndex;
        }


        /// <summary>
        /// Gets value in required format
        /// </summary>
        /// <param name="resultValue"></param>
        /// <returns></returns>
        public virtual string GetFormattedValue(double resultValue)
        {
            // A new formatter is built on every call, so there is no shared formatting state
            // between values.
            string strResult = string.Empty;
            NumberToScientificFormatter formatter = new NumberToScientificFormatter(4);
            strResult = formatter.stringForScopeValue(resultValue);
            return strResult;
        }

        
        /// <summary>
        /// Dump double array i.e Xpoints and Ypoints to the file , referened by 'fileName' argument.
        /// </summary>
        /// <param name="arr1">The arr1.</param>
        /// <param name="arr2">The arr2.</param>
        /// <param name="fileName">Name of the file.</param>
        public virtual void DumpArray(String measName, String plotname, String vScale, double[] arr1, double[] arr2, String fileName)
        {
            // Any failure, including arr2 being shorter than arr1, is logged and rethrown as the
            // generic "1828" exception, so callers never see the original exception type.
            try
            {
                // An existing file is deleted and fully rewritten, never appended to.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    int index = 0;
                    sw.Write(measName);
                    sw.Write(sw.NewLine);
                    sw.Write(plotname);
                    sw.Write(sw.NewLine);
                    // The newline below is written even when vScale is empty. This keeps the
                    // header at exactly four lines so HandleRecallPlot's fixed header reads still
                    // line up.
                    if (!String.IsNullOrEmpty(vScale))
                        sw.Write("Mode: " + vScale);
                    sw.Write(sw.NewLine);
                    sw.Write("X-Axis Data,Y-Axis Data");
                    sw.Write(sw.NewLine);
                    // arr1 sets the row count, and any extra entries in arr2 are ignored. Values
                    // use the default ToString, and double.Parse on recall reads that same text
                    // back.
                    foreach (var xVal in arr1)
                    {
                        double baseValue = (double)xVal;

                        sw.Write(baseValue.ToString() + ",");
                        sw.Write(arr2[index].ToString());
                        sw.Write(sw.NewLine);
                        index++;
                    }
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError(this.GetType().Name, "save plot data ", e.Message);
                throw new Exception("1828");
            }
        }

        #region IPlotDataHandling Members

        /// <summary>
        /// Empty in the base class; subclasses that use cursors override it.
        /// </summary>
        public virtual void LinkCursors()
        {
        }

        #endregion
    }//end of class
}
