using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
using Utilities;

namespace Beltara.Scope.Applications.DPOPower.Time
{
  /// <summary>
  /// Measures edge-to-edge skew between source 1 (voltage waveform) and source 2 (current
  /// waveform), producing per-pair skew in seconds plus degree and radian forms relative to the
  /// averaged edge period.
  /// </summary>
  public class SkewAlgorithm : BasePowerAlgorithm
  {
    string mFrmEdge = "";
    string mToEdge = "";

    double[] plotArrayX;
    double[] plotArrayY;

    IList<double> skewArray;

    bool bothEdges = false;

    List<double> skewStartIndexArray = new List<double>();
    List<double> skewStopIndexArray = new List<double>();

    int src1mStIndex;
    int src1mSpIndex;

    int src2mStIndex;
    int src2mSpIndex;

    IList<double> skewStartIndexList;
    IList<double> skewStopIndexList;

    string skewType = "all";

    public bool BothEdges
    {
      get { return bothEdges; }
      set { bothEdges = value; }
    }

    public string FromEdge
    {
      get { return mFrmEdge; }
      set { mFrmEdge = value; }
    }

    public double[] PlotArrayX
    {
      get { return plotArrayX; }
      set { plotArrayX = value; }
    }

    public double[] PlotArrayY
    {
      get { return plotArrayY; }
      set { plotArrayY = value; }
    }

    public double[] SkewArray
    {
      get { return skewArray.ToArray(); }
    }

    /// <summary>
    /// returns skew measurment Start Index
    /// </summary>
    public double[] SkewStartIndex
    {
      get
      {
        return skewStartIndexArray.ToArray();
      }
    }

    /// <summary>
    /// returns skew measurment Stop Index 
    /// </summary>
    public double[] SkewStopIndex
    {
      get
      {
        return skewStopIndexArray.ToArray();
      }
    }

    public string SkewType
    {
      get { return skewType; }
      set { skewType = value; }
    }

    public string ToEdge
    {
      get { return mToEdge; }
      set { mToEdge = value; }
    }

    double[] xArrayHistogram;
    double[] yArrayHistogram;

    public double[] XArrayHistogram
    {
      get { return xArrayHistogram; }
      set { xArrayHistogram = value; }
    }

    public double[] YArrayHistogram
    {
      get { return yArrayHistogram; }
      set { yArrayHistogram = value; }
    }

    /// <summary>
    /// Execute the Measurement
    /// </summary>
    /// <returns>measurement status</returns>
    public override MeasurementStatus Execute()
    {
      Measurement();
      return MeasurementStatus.Pass;
    }

    /// <summary>
    /// Computes the Skew value
    /// </summary>
    /// <param name="src1Index">source 1 array index</param>
    /// <param name="src2Index">source 2 array index</param>
    /// <param name="edge1"> source 1 edges</param>
    /// <param name="edge2">source 2 edges</param>
    /// <returns>skew value</returns>
    private double ComputeSkewValue(int src1Index, int src2Index, IEdges edge1, IEdges edge2)
    {
      // Worked example: source 1 edge at 2.0e-6 s and source 2 edge at 2.5e-6 s gives +0.5e-6 s,
      // so source 2 lags.
      double skewVal = 0;
      // Note: if skew value is negative source2 leads source1
      // Positive skew value says source 2 lags source 1
      skewVal = (double)edge2[(int)src2Index].Value - (double)edge1[(int)src1Index].Value;

      return skewVal;
    }

    /// <summary>
    /// Updates the data in skew list
    /// </summary>
    /// <param name="skew">skew value</param>
    /// <param name="edge1">source 1 edge</param>
    /// <param name="edge2">source 2 edge</param>
    /// <param name="index1">source 1 array index</param>
    /// <param name="index2">source 2 array index</param>
    private void UpdateResults(double skew, IEdges edge1, IEdges edge2, int index1, int index2)
    {
      if (skewArray != null && skewStartIndexList != null && skewStopIndexList != null)
      {
        skewArray.Add(skew);
        skewStartIndexList.Add((double)edge1[(int)index1].Value);
        skewStopIndexList.Add((double)edge2[(int)index2].Value);
      }
    }

    /// <summary>
    /// it returns the edge index at which required direction edge has occured 
    /// </summary>
    /// <param name="srcIndex"> source index</param>
    /// <param name="edge"> IEdges</param>
    /// <param name="edgeCount"> edgecount for each edge</param>
    /// <param name="edgeDirection">edgeDirection based on the user selection from GUI</param>
    private int edgeAdjustmentbasedOnSlope(int srcIndex, IEdges edge, int edgeCount, EdgeDirection edgeDirection)
    {
      // Stops at edgeCount even if no matching edge is found, so the caller's loop bound against
      // the edge count must still guard the returned index.
      while (srcIndex < edgeCount && edge.Direction[srcIndex] != edgeDirection)
      {
        srcIndex = srcIndex + 1;
      }
      return srcIndex;
    }
    
    /// <summary>
    /// it returns the edge direction configured from the UI
    /// </summary>
    /// <param name="setEdge">set edge</param>
    /// <param name="edgeFlag">true or false</param>
    /// <param name="OppositeEdge">rising or falling edge</param>
    /// <returns>returns the to edge direction</returns>
    private EdgeDirection findEdgeConfiguredDirectionFromUI(EdgeDirection setEdge, bool edgeFlag, EdgeDirection OppositeEdge)
    {
      EdgeDirection edgeD;

      if (edgeFlag)
      {
        edgeD = setEdge;
      }
      else
      {
        edgeD = OppositeEdge;
      }

      return edgeD;
    }

     /// <summary>
    ///it computes decreament value  if the slopes of src1 and src2 for first or last edges are differnet
    /// </summary>
    /// <param name="edge1">source 1 edge</param>
    /// <param name="edge2">source 2 edge</param> 
    /// <returns>adjusted edge count</returns>
    private int firstAndLastEdgeCountAdjustment(IEdges edge1, IEdges edge2)
    {
      // Starts from the smaller edge count and subtracts one for each mismatch in first or last
      // edge direction, limiting the search to edges both sources can pair.
      double decreament = 0;
      // if first edge slopes of src1 and src2 are same, decreament = 0
      if (edge1.FirstEdgeDirection != edge2.FirstEdgeDirection)              
        decreament = 1;

      // if last edge slopes of src1 and src2 are same, decreament = 0
      if (edge1.Direction[edge1.Count - 1] != edge2.Direction[edge2.Count - 1])     
        decreament++;

      int MinCount = Math.Min(edge1.Count, edge2.Count);     // extract minimum of two edge counts
      decreament = MinCount - decreament;

      return (int)decreament;
    }

      /// <summary>
      /// Creates the waveform between the gated start and stop indices
      /// </summary>
      /// <param name="srcWfm">source waveform</param>
      /// <returns>gated waveform</returns>
    private INormalizedVector createGatedWaveforms(INormalizedVector srcWfm)
    {
      INormalizedVector srcVector = new NormalizedVector(srcWfm);
      // Copies only the samples in [mStartIndex, mStopIndex), so the gated vector length is the
      // stop index minus the start index.
      srcVector.Count = mStopIndex - mStartIndex;

      int j = 0;

      for (int i = mStartIndex; i < mStopIndex; i++)
      {
        srcVector[j] = srcWfm[(int)i];
        j = j + 1;
      }

      return srcVector;
    }

    /// <summary>
    /// Measurement method
    /// </summary>
    [BeltaraScriptable("Measurement")]
    private void Measurement()
    {
      // Validate input Waveform
      ValidateWaveform(mVoltageWaveform, mCurrentWaveform);

      // Validate and apply cursor gating
      ValidateAndApplyCursorGating(mVoltageWaveform);

      //Save the Starting and stop Indices of the wavefrom for further adjustment while plotting
      src1mStIndex = mStartIndex;
      src1mSpIndex = mStopIndex;

      // Get the configuration for fromEdge and ToEdge
      EdgeDirection edgeDirection1;
      EdgeDirection edgeDirection2;

      // Get the Gated waveforms
      INormalizedVector VoltageWaveform = createGatedWaveforms(mVoltageWaveform);
      INormalizedVector CurrentWaveform = createGatedWaveforms(mCurrentWaveform);

      IEdges edges1 = null;

      // Cusrsor Gating
      if (CursorGating)
      {
        // Validate and apply edge threshold in ref units
        ValidateAndApplyEdgeRefUnits(VoltageWaveform);

        // Compute edge detector
        string edges1Script = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
        edges1 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edges1Script, VoltageWaveform);
      }
      else
      {
        // Validate and apply edge threshold in ref units
        ValidateAndApplyEdgeRefUnits(mVoltageWaveform);

        // Compute edge detector
        string edges1Script = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
        edges1 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edges1Script, mVoltageWaveform);
      }

      // Verify if edges exist for edges1
      if (edges1.Count == 0)
      {
        // Source 1 has no edges; the message is an error code rather than text.
        throw new Exception("1795");
      }
      else
      {
        edgeDirection1 = edges1.FirstEdgeDirection;
      }

      //Save the Starting and stop Indices of the wavefrom for further adjustment while plotting
      src2mStIndex = mStartIndex;
      src2mSpIndex = mStopIndex;

      IEdges edges2 = null;

      // Cusrsor Gating
      if (CursorGating)
      {
        // Validate and apply edge threshold in ref units
        ValidateAndApplyEdgeRefUnits(CurrentWaveform);

        // Compute edge detector
        string edges2Script = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
        edges2 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edges2Script, CurrentWaveform);
      }
      else
      {
        // Validate and apply edge threshold in ref units
        ValidateAndApplyEdgeRefUnits(mCurrentWaveform);

        // Compute edge detector
        string edges2Script = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
        edges2 = (IEdges)BeltaraScriptingEngineEx.Evaluate(edges2Script, mCurrentWaveform);
      }

      // Verify if edges exist for edges2
      if (edges2.Count == 0)
      {
        // Source 2 has no edges; same error code as source 1.
        throw new Exception("1795");
      }
      else
      {
        edgeDirection2 = edges2.FirstEdgeDirection;
      }

      // Initialize result variables
      skewArray = new List<double>();
      skewStartIndexList = new List<double>();
      skewStopIndexList = new List<double>();
      mSkewInSec.Clear();
      skewStartIndexArray.Clear();
      skewStopIndexArray.Clear();

      // Compute the result
      bool srcFrstEdgeDirection = true;
      bool fromEdgeFlag = false;

      int src1Start = 0;
      int src2Start = 0;
      // counter used for opposite edges
      int src1OpStart = 0;
      int src2OpStart = 0;

      int src1cont = 0;
      int src2cont = 0;
      double skew = 0;

      // A From edge naming neither rising nor falling means skew is measured on both edge
      // directions.
      if(!mFrmEdge.ToLower().Contains("ris") && !mFrmEdge.ToLower().Contains("fall") )
          bothEdges = true;  
      else
          bothEdges = false;

      // Computed before the direction choice so every search below uses the same upper bound on
      // edge positions.
      int decreamentforlessCount = firstAndLastEdgeCountAdjustment(edges1, edges2);

      if (mToEdge.Equals("Same as From"))
      {
        fromEdgeFlag = true;
      }

      //Source1 Rising Slope Excluding opposite edges
      if (mFrmEdge.ToLower().Contains("ris"))
      {
        edgeDirection1 = EdgeDirection.Rising;
        edgeDirection2 = findEdgeConfiguredDirectionFromUI(EdgeDirection.Rising, fromEdgeFlag, EdgeDirection.Falling);
      }
      //Source1 Falling Slope Excluding opposite edges
      if (mFrmEdge.ToLower().Contains("fall"))
      {
        edgeDirection1 = EdgeDirection.Falling;
        edgeDirection2 = findEdgeConfiguredDirectionFromUI(EdgeDirection.Falling, fromEdgeFlag, EdgeDirection.Rising);       
      }

      // compute skew for all the edges in both direction
      if (bothEdges)
      {
        edgeDirection1 = EdgeDirection.Rising;
        edgeDirection2 = findEdgeConfiguredDirectionFromUI(EdgeDirection.Rising, fromEdgeFlag, EdgeDirection.Falling);

        // Both-edges mode always starts with a rising edge on source 1; the To side follows it or
        // takes the opposite direction when To is not "Same as From".
        src1Start = edgeAdjustmentbasedOnSlope(src1Start, edges1, decreamentforlessCount, edgeDirection1);
        src1cont = src1Start;

        src2Start = edgeAdjustmentbasedOnSlope(src2Start, edges2, decreamentforlessCount, edgeDirection2);
        src2cont = src2Start;

        while (src1Start < edges1.Count && src2Start < edges2.Count)
        {
          // Compute Skew
          skew = ComputeSkewValue(src1Start, src2Start, edges1, edges2);
          mSkewInSec.Add(skew);
          // Update results
          UpdateResults(skew, edges1, edges2, src1Start, src2Start);
          // To consider all the successive edges it is +=2
          src1Start += 2;
          src2Start += 2;
          // The opposite-direction start positions are located once, on the first pass only;
          // afterwards they advance by 2 like the primary ones.
          if (srcFrstEdgeDirection)
          {
            // source1 falling slope start
            edgeDirection1 = EdgeDirection.Falling;
            edgeDirection2 = findEdgeConfiguredDirectionFromUI(EdgeDirection.Falling, fromEdgeFlag, EdgeDirection.Rising);

            src1OpStart = edgeAdjustmentbasedOnSlope(src1OpStart, edges1, decreamentforlessCount, edgeDirection1);
            src2OpStart = edgeAdjustmentbasedOnSlope(src2OpStart, edges2, decreamentforlessCount, edgeDirection2);
            // source1 falling slope end
            srcFrstEdgeDirection = false;
          }

          // Compute Skew where both sources still have an opposite edge; a source that ends on
          // its primary direction has one opposite edge fewer.
          if (src1OpStart < edges1.Count && src2OpStart < edges2.Count)
          {
            skew = ComputeSkewValue(src1OpStart, src2OpStart, edges1, edges2);  
            mSkewInSec.Add(skew);
            // Update results
            UpdateResults(skew, edges1, edges2, src1OpStart, src2OpStart);
          }
          // To consider all the successive edges it is +=2
          src1OpStart += 2;
          src2OpStart += 2;
        }
        
        // Degree and radian conversion uses the first matched edge positions as the starting
        // period reference.
        SkewCalInRadDegree(edges1, src1cont, edges2, src2cont);
      }
      else
      {
        src1Start = edgeAdjustmentbasedOnSlope(src1Start, edges1, decreamentforlessCount, edgeDirection1);
        src1cont = src1Start;

        src2Start = edgeAdjustmentbasedOnSlope(src2Start, edges2, decreamentforlessCount, edgeDirection2);
        src2cont = src2Start;

        while (src1Start < edges1.Count && src2Start < edges2.Count)
        {
          skew = ComputeSkewValue(src1Start, src2Start, edges1, edges2);
          mSkewInSec.Add(skew);
          UpdateResults(skew, edges1, edges2, src1Start, src2Start);
          src1Start += 2;
          src2Start += 2;
        }
        
        // Evaluate the Skew in Radian and degree for each Skew
        SkewCalInRadDegree(edges1, src1cont, edges2, src2cont);
      }
      
      mOutput = new ResultCollection();      // Fill in output for each loop, for results like Average, plot is required.
      plotArrayX = new double[skewArray.Count];
      plotArrayY = new double[skewArray.Count];
      for (int i = 0; i < skewArray.Count; i++)
      {
        //To Get the x-axis points to plot graph
        plotArrayX[i] = (skewStopIndexList[i] + skewStartIndexList[i]) / 2;
        plotArrayY[i] = skewArray[i];
        mOutput.Add(new Result(0, 0, 0, skewArray[i]));
      }

      // Verify if there is data in skewStopIndexList        
      if (skewStopIndexList.Count > 0)
      {
        // the below logic straightly calculate the starting and Stop index of a wavefrom to setup an accurate gaters plotting
        for (int i = 0; i < skewStopIndexList.ToArray().Length; i++)
        {
          // Converts edge times back to sample positions for gate drawing; stop times map through
          // the voltage waveform and start times through the current waveform.
          skewStopIndexArray.Add(VoltageWaveform.Horizontal.ValueToIndex(skewStopIndexList[i]));
          skewStartIndexArray.Add(CurrentWaveform.Horizontal.ValueToIndex(skewStartIndexList[i]));
        }

        skewStartIndexList.Clear();
        skewStopIndexList.Clear();
      }

     // Added for histogram generation
     CreateHistogram(plotArrayY, 100, out histarrayX, out histArrayY);      
     mOutput.Commit();
     mOutput.VUnits = "S";
    }

    /// <summary>
    /// Skew Array in Radian
    /// </summary>
    private double[] mSkewInRadian;
    public double[] SkewInRadian { get { return mSkewInRadian; } set { mSkewInRadian = value; } }

    /// <summary>
    /// Skew Array In Degree
    /// </summary>
    private double[] mSkewInDegree;
    public double[] SkewInDegree { get { return mSkewInDegree; } set { mSkewInDegree = value; } }

    /// <summary>
    /// Skew Array in Seconds
    /// </summary>
    private List<double> mSkewInSec = new List<double>();
    public List<double> SkewInSec { get { return mSkewInSec; } set { mSkewInSec = value; } }

    /// <summary>
    /// SkewCalInRadDegree
    /// </summary>
    /// <param name="edge1">source 1 edges</param>
    /// <param name="FromInd">source 1 start edge index</param>
    /// <param name="edge2">source 2 edges</param>
    /// <param name="ToInd">source 2 start edge index</param>
    private void SkewCalInRadDegree(IEdges edge1, int FromInd, IEdges edge2, int ToInd)
    {
      // iAvg keeps its last value across iterations, so skews past the last valid period pair
      // reuse the most recent period.
      double i1 = 0;
      double i2 = 0;
      double iAvg = 0;

      mSkewInDegree = new double[SkewInSec.Count];
      mSkewInRadian = new double[SkewInSec.Count];

      // For single Skew i.e for single cycle rising or falling
      if (SkewInSec.Count == 1 && (FromInd + 2) < edge1.Count && (ToInd + 2) < edge2.Count)
      {
        // With a single skew the loop may not find a following same-direction edge, so the period
        // is taken directly from the edge two positions later, where both sources have one;
        // otherwise no period is known and its degree and radian values stay 0.
        i1 = edge1[FromInd + 2].Begin - edge1[FromInd].Begin;
        i2 = edge2[ToInd + 2].Begin - edge2[ToInd].Begin;
        iAvg = (i1 + i2) / 2;
      }

      for (int i = 0; i < SkewInSec.Count; i++)
      {
        if ((FromInd + 2) < edge1.Count && (ToInd + 2) < edge2.Count)
        {
          // Only same-direction edges two apart form a full period; otherwise the previous period
          // average is kept.
          if (((edge1.Direction[FromInd + 2] == edge1.Direction[FromInd])) && ((edge2.Direction[ToInd + 2] == edge2.Direction[ToInd])))
          {
            i1 = edge1[FromInd + 2].Begin - edge1[FromInd].Begin;
            i2 = edge2[ToInd + 2].Begin - edge2[ToInd].Begin;
            iAvg = (i1 + i2) / 2;
          }
          FromInd += 2;
          ToInd += 2;
        }

        // Evaluate only if average value is not 0
        if (iAvg != 0)
        {
          // Worked example: 1 us skew over a 20 us average period gives 18 degrees, which is about
          // 0.314 radians.
          mSkewInDegree[i] = (SkewInSec[i] * 360) / iAvg;
          mSkewInRadian[i] = (mSkewInDegree[i] * Math.PI) / 180;
        }
      }
    }
  }
}
