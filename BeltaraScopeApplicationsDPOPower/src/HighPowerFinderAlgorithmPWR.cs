/*
 * Finds the highest instantaneous power (voltage times current) in each switching ON and OFF
 * region of a captured waveform pair and reports the peaks sorted from largest to smallest.
 * HighPowerFinderAlgorithm detects edges on the edge waveform, keeps those between the two
 * cursors, and hands them to a SwitchingLossAlgorithmPWR helper that returns start and stop sample
 * indices for each ON and OFF region. newEfficentFindingPeaks and calculatePeakFromStartStop then
 * scan each region for its largest product. The results stay in fields and are exposed through the
 * read-only properties after a run. ExecuteAlgorithm runs the whole pass on the base class's
 * waveforms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
using Beltara.Scope.Applications.DPOPower.SwitchingAnalysis;

namespace Beltara.Scope.Applications.DPOPower
{
   /// <summary>
   /// Every result is held in instance fields that each call to HighPowerFinderAlgorithm
   /// overwrites, so the properties describe only the latest run.
   /// </summary>
   public class HighPowerFinderAlgorithmPWR : BasePowerAlgorithm
   {
      /// <summary>
      /// Sample indices that bound the analysed span. They are either fixed defaults or percentages
      /// of the record length.
      /// </summary>
      int cursor1 = 0;
      int cursor2 = 0;
      double maxValue = 0.0;
      double minValue = 0.0;
      int numberOfCycles = 0;
      /// <summary>
      /// Peak values in descending order, with the matching sample indices in sortedIndexValues at
      /// the same positions.
      /// </summary>
      double[] sortedPeakValues = null;
      int[] sortedIndexValues = null;
      /// <summary>
      /// Set from the first edge's direction during the run, then overwritten by
      /// newEfficentFindingPeaks from startTimeOFF.
      /// </summary>
      string firstPeak;
      int lastPeakIndex = 0;
      int noOfPeaks = 0;
      double[] powerArray = null;
      bool instance = false;
      /// <summary>
      /// Maximum of the whole voltage and current records. The gate-voltage and filter branches can
      /// overwrite them later in the run.
      /// </summary>
      public double maxScopeSwitchCurrent = 0.0;
      public double maxScopeSwitchVoltage = 0.0;
      double minScopeSwitchVoltage = 0.0;

      /// <summary>
      /// Allocated at one twentieth of the record length and zeroed. It keeps that state unless the
      /// filter branch replaces it.
      /// </summary>
      public double[] filteredCurrentIndex = null;
      public Int32[] gateVoltageIndex = null;
      public int cyclesON = 0;
      public int cyclesOFF = 0;
      /// <summary>
      /// Preallocated and zeroed, then replaced by the out arrays of
      /// findStartStopFromONtoONandOFFtoOFF.
      /// </summary>
      public int[] startIndexONarray = null;
      public int[] stopIndexONarray = null;
      public int[] startIndexOFFarray = null;
      public int[] stopIndexOFFarray = null;
      public double startIndexON = 1;
      public double startIndexOFF = 1;
      /// <summary>
      /// Peak sample indices and values in region order, two entries (ON and OFF) per cycle.
      /// </summary>
      public int[] switchingPeakBuffer = null;
      public double[] switchingPeakBufferValue = null;
      /// <summary>
      /// Message text of the exception thrown when the edge checks fail or no start time is found.
      /// </summary>
      private string NOT_ENOUGH_EDGES = "1795";
      SwitchingLossAlgorithmPWR SwlAlgo = null;

      double[] horzTimes = null;
      private double[] curdata = null;

      // Inverse Factor used for Pchannel device
      int inverseFactor = 1;

      #region Properties

      public double Maximum
      {
         get { return maxValue; }
      }

      public double Minimum
      {
         get { return minValue; }
      }

      public int NumberOfCycles
      {
         get { return numberOfCycles; }
      }

      public double[] TopPeakValues
      {
         get { return sortedPeakValues; }
      }

      public string FirstPeak
      {
         get { return firstPeak; }
      }

      public int[] PeakIndexArraySorted
      {
         get { return sortedIndexValues; }
      }

      /// <summary>
      /// Peak sample indices in the order the regions occur, unlike PeakIndexArraySorted, which
      /// follows descending peak value.
      /// </summary>
      public int[] PeakIndexArrayActual
      {
         get { return switchingPeakBuffer; }
      }

      public int LastPeakIndex
      {
         get { return lastPeakIndex; }
      }

      public double[] PowerArray
      {
         get { return powerArray; }
      }

      public int NoOfPeaks
      {
         get { return noOfPeaks; }
      }

      /// <summary>
      /// Rebuilt from the edge waveform on every run, so a value set here lasts only until the next
      /// run.
      /// </summary>
      public double[] HorzTimes
      {
         get { return horzTimes; }
         set { horzTimes = value; }
      }
      #endregion Properties

      public HighPowerFinderAlgorithmPWR()
      {
         if (!instance)
            instance = true;
      }

      /// <summary>
      /// Overwritten on each run with the base class's current waveform, not the currentWaveform
      /// argument.
      /// </summary>
      public double[] CurrentData
      {
         get { return curdata; }
         set { curdata = value; }
      }

      /// <summary>
      /// Find the maximum power in switching operation
      /// </summary>
      /// <param name="settings"></param>
      /// <param name="context"></param>
      /// <param name="output"></param>
      /// <param name="voltageWaveform"></param>
      /// <param name="currentWaveform"></param>
      /// <param name="edgeWaveform"></param>        
      [BeltaraScriptableAttribute("HighPowerFinderAlgorithm")]
      public void HighPowerFinderAlgorithm(ISettings settings, IRange context,
                                                       IResultCollection output,
                                                       INormalizedVector voltageWaveform,
                                                       INormalizedVector currentWaveform,
                                                       INormalizedVector edgeWaveform)
      {
         // A new helper is created on each call so that no edge or cycle data carries over from an
         // earlier run.
         SwlAlgo = new SwitchingLossAlgorithmPWR();
         cyclesON = 0;
         cyclesOFF = 0;
         startIndexON = 1;
         startIndexOFF = 1;

         // Rejects the edge waveform before any work is done.
         if (!ValidateWaveformEdges(edgeWaveform))
         {
            throw new Exception(NOT_ENOUGH_EDGES);
         }
         // Multiplies sample by sample over the voltage length. The current waveform must have at
         // least as many samples.
         powerArray = new double[voltageWaveform.Count];
         double voltageMul, currentMul;
         for (int i = 0; i < voltageWaveform.Count; i++)
         {
            voltageMul = voltageWaveform[i];
            currentMul = currentWaveform[i];
            powerArray[i] = voltageMul * currentMul;
         }

         // Converts each edge-waveform sample index to its horizontal value.
         horzTimes = new double[edgeWaveform.Count];
         for (int edgeIndex = 0; edgeIndex < edgeWaveform.Count; edgeIndex++)
            horzTimes[edgeIndex] =
              edgeWaveform.Horizontal.IndexToValue(edgeIndex);

         #region Initialization
         // Sized at one twentieth of the sample count; 10000 samples give 500 slots.
         filteredCurrentIndex = new double[voltageWaveform.Count / 20];
         startIndexONarray = new int[voltageWaveform.Count / 20];
         stopIndexONarray = new int[voltageWaveform.Count / 20];
         startIndexOFFarray = new int[voltageWaveform.Count / 20];
         stopIndexOFFarray = new int[voltageWaveform.Count / 20];
         INormalizedVector filteredCurrent = new NormalizedVector();
         #endregion Initialization

         #region Fetching Inputs
         // All inputs come from the "test" section, with the defaults shown used when a key is
         // missing.
         bool isGateVoltage = settings.GetBoolean("test", "isgatevoltage", false);
         bool isfilterEnabled = settings.GetBoolean("test", "isfilterenabled", true);
         bool isCursorEnabled = settings.GetBoolean("test", "iscursorenabled", true);
         string reflevelType = settings.GetString("test", "refleveltype", "Percentage");
         double reflevel_pct = (double)settings.GetNumber("test", "reflevel", 50.0);
         double hysteresis_pct = (double)settings.GetNumber("test", "hysteresis", 10.0);
         string channelType = settings.GetString("test", "devicechannel", "N-Channel");
         double cursor1PosPct = (double)settings.GetNumber("test", "cursor1position", 1.0);
         double cursor2PosPct = (double)settings.GetNumber("test", "cursor2position", 100.0);

         int totalSamples = (int)voltageWaveform.Count;
         maxScopeSwitchVoltage = voltageWaveform.ToArray().Max();
         maxScopeSwitchCurrent = currentWaveform.ToArray().Max();

         SwlAlgo.VoltageData = voltageWaveform.ToArray();
         SwlAlgo.CurrentData = currentWaveform.ToArray();

         // Defaults cover the whole record except sample 0. With cursors enabled they become
         // percentages of the record length. For 10000 samples at 1% and 100%, cursor1 = 100 and
         // cursor2 = 10000.
         cursor1 = 1;
         cursor2 = (int)(voltageWaveform.Count) - 1;

         if (isCursorEnabled)
         {
            cursor1 = ((int)(cursor1PosPct * totalSamples)) / 100;
            cursor2 = ((int)(cursor2PosPct * totalSamples)) / 100;
         }

         for (int i = 0; i < startIndexONarray.Length; ++i)
         {
            startIndexONarray[i] = 0;
            stopIndexONarray[i] = 0;
            startIndexOFFarray[i] = 0;
            stopIndexOFFarray[i] = 0;
            filteredCurrentIndex[i] = 0.0;
         }

         double[] voltageData = voltageWaveform.ToArray();
         double[] currentData = currentWaveform.ToArray();

         // Read from the base class field, not from the currentWaveform parameter.
         curdata = mCurrentWaveform.ToArray();
         #endregion Fetching Inputs
         if (!this.IsStopRequested() && !this.IsStopRequested())
         {
            #region Calculation
            IEdges edgeData;
            // Builds the edge query for the scripting engine. Percentage mode uses MPCT and
            // HYSTPCT with a % suffix, and any other type uses absolute MREF and HYSTREF.
            // InvariantCulture keeps the decimal point a '.' whatever the locale.
            if (reflevelType == "Percentage")
            {
               string edgeExp = "[MPCT = " + reflevel_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,HYSTPCT = " + hysteresis_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%]source1.edges";
               edgeData = BeltaraScriptingEngineEx.Evaluate(edgeExp, edgeWaveform) as IEdges;
            }
            else
            {
               string edgeExp = "[MREF = " + reflevel_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + hysteresis_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
               edgeData = BeltaraScriptingEngineEx.Evaluate(edgeExp, edgeWaveform) as IEdges;
            }
            if (edgeData.Count == 0)
               throw new Exception("1795");

            // An edge direction of "Rising" marks the first region as ON.
            if (edgeData.FirstEdgeDirection.ToString() == "Rising")
               firstPeak = "ON";
            else
               firstPeak = "OFF";

            if (!this.IsStopRequested())
            {
               #region Separation of ON and OFF regions on Voltage waveform
               double[] edgeDataArray = edgeData.ToArray();
               // Twice the edge count. Only the first half is filled, so the zero tail marks where
               // the real edges end.
               double[] edgeIndexArray = new double[edgeData.Count * 2];

               int cursorIndex1 = 0;
               int cursorIndex2 = edgeIndexArray.Length - 1;

               for (int i = 0; i < edgeData.Count; i++)
                  edgeIndexArray[i] = voltageWaveform.Horizontal.ValueToIndex(edgeDataArray[i]);

               // Both edges are outside the cursor
               if (edgeIndexArray[0] > cursor1 && edgeIndexArray[0] > cursor2)
               {
                  if (isCursorEnabled)
                     // User has to move the cursor within two edges 
                     throw new Exception("1801");
               }

               // cursorIndex1 becomes the first edge past cursor1. cursorIndex2 becomes the last
               // edge before cursor2, or the last filled edge when the zero tail is reached. If
               // the first edge is already past cursor1, cursorIndex1 stays 0.
               for (int i = 1; i < edgeIndexArray.Length; i++)
               {
                  if (edgeIndexArray[i] > cursor1 && edgeIndexArray[i - 1] < cursor1)
                     cursorIndex1 = i;
                  if (edgeIndexArray[i] <= 0)
                  {
                     cursorIndex2 = i - 1;
                     break;
                  }
                  else if (edgeIndexArray[i] > cursor2 && edgeIndexArray[i - 1] < cursor2)
                  {
                     cursorIndex2 = i - 1;
                     break;
                  }
               }

               // Both edges are outside the cursor
               if (edgeIndexArray[cursorIndex2] < cursor1 && edgeIndexArray[cursorIndex2] < cursor2)
               {
                  if (isCursorEnabled)
                     // User has to move the cursor within two edges 
                     throw new Exception("1801");
               }

               // Without cursors, every detected edge is used.
               if (!isCursorEnabled)
               {
                  cursorIndex1 = 0;
                  cursorIndex2 = (edgeData.Count) - 1;
               }

               #region selecting the  samples(edgeData and edgeDataArray) between two cursors start and stop
               // Copies the selected edges to the front of a new array. This array then replaces
               // edgeIndexArray, so later index 0 is the first edge inside the cursors.
               double[] signalDataArray = new double[((cursorIndex2 - cursorIndex1) + 1) * 2];
               EdgeDirection[] edgeDirArray = new EdgeDirection[((cursorIndex2 - cursorIndex1) + 1) * 2];
               int selectedRisingEdgeCounter = 0;
               int selectedfallingEdgedCounter = 0;
               int counter = 0;
               for (int i = cursorIndex1; i <= cursorIndex2; i++)
               {
                  if (edgeData.Direction[i] == EdgeDirection.Falling)
                     selectedfallingEdgedCounter++;
                  else
                     selectedRisingEdgeCounter++;

                  signalDataArray[counter] = edgeIndexArray[i];
                  edgeDirArray[counter] = edgeData.Direction[i];

                  counter++;
               }
               edgeIndexArray = signalDataArray;
               int totalNoOfEdges = (cursorIndex2 - cursorIndex1) + 1;
               #endregion
               // At least two edges are needed to bound one region.
               if (totalNoOfEdges <= 1)
                  throw new Exception("1795");

               // Rejects the data when the first two selected edges are 2 samples apart or less.
               if (totalNoOfEdges > 1 && edgeIndexArray[1] - edgeIndexArray[0] <= 2)
                  throw new Exception("1771");
               #endregion Separation of ON and OFF regions on Voltage waveform

               string firstEdgedirection = edgeData.FirstEdgeDirection.ToString();

               SwlAlgo.IsGateVoltage = isGateVoltage;
               int startTime1 = 0, startTime0 = 0;
               // Returns the start indices of the ON and OFF regions. A value of -1 means one of
               // them was not found and is checked below.
               SwlAlgo.findfirstEdgeisforTonToff(edgeIndexArray, totalNoOfEdges, firstEdgedirection,
                                                 out startTime1, out startTime0);
               // The percent and absolute values of each pair read the same key, so a stored value
               // applies to both. The different defaults apply only when the key is absent.
               SwlAlgo.ILevelPct = settings.GetNumber("test", "ilevel", 10.0);
               SwlAlgo.ILevelAbs = (double)settings.GetNumber("test", "ilevel", 0.02);
               SwlAlgo.LevelUnits = settings.GetString("test", "levelUnits", "Percentage");
               SwlAlgo.VLevelPct = (double)settings.GetNumber("test", "vlevel", 10.0);
               SwlAlgo.VLevelAbs = (double)settings.GetNumber("test", "vlevel", 0.02);
               SwlAlgo.MStartIndex = cursor1;
               SwlAlgo.MStopIndex = cursor2;
               if (startTime1 == -1 || startTime0 == -1)
               {
                  throw new Exception(NOT_ENOUGH_EDGES);
               }

               // Gate-voltage mode takes the voltage range between the base class's start and stop
               // indices. Otherwise, the filter branch computes the 10% crossing indices on the
               // moving-average-filtered current.
               if (isGateVoltage)
               {
                  WaveformMath.MinMax(mVoltageWaveform, mStartIndex, mStopIndex, ref minScopeSwitchVoltage, ref maxScopeSwitchVoltage);
                  SwlAlgo.find5perAnd80perEdgeonGateVolt(voltageWaveform, edgeWaveform, startTime1, edgeIndexArray, totalNoOfEdges);
               }
               else if (isfilterEnabled)
               {
                  //Filtering the signals using Mov.Avg.filter
                  SwlAlgo.mavFilter(CurrentWaveform, out filteredCurrent, inverseFactor);
                  maxScopeSwitchCurrent = curdata.Max();
                  filteredCurrentIndex = SwlAlgo.calculateTenLevelIndexOnFilteredCur(
                                         filteredCurrent, CurrentWaveform, edgeIndexArray, totalNoOfEdges, startTime1, startTime0);

               }

               // The device channel is forced to N-Channel in settings before the helper reads
               // them.
               settings["deviceChannel"] = "N-Channel";
               // Fills the ON and OFF start and stop arrays that the peak search scans. After
               // this, the helper exposes the counts of whole ON and OFF cycles.
               SwlAlgo.findStartStopFromONtoONandOFFtoOFF(settings, voltageWaveform,
               currentWaveform, edgeWaveform, startTime1, startTime0, edgeIndexArray,
               totalNoOfEdges, filteredCurrentIndex, maxScopeSwitchVoltage,
               out startIndexONarray, out stopIndexONarray, out startIndexOFFarray,
               out stopIndexOFFarray);

               if (!this.IsStopRequested())
               {
                  cyclesON = (int)SwlAlgo.IntegralCyclesON;
                  cyclesOFF = (int)SwlAlgo.IntegralCyclesOFF;


                  // Produces two peaks per cycle in switchingPeakBuffer and
                  // switchingPeakBufferValue.
                  newEfficentFindingPeaks(voltageWaveform, currentWaveform, startTime1, startTime0, cyclesON, cyclesOFF,
                                         startIndexONarray, stopIndexONarray, startIndexOFFarray, stopIndexOFFarray,
                                         out switchingPeakBuffer, out switchingPeakBufferValue);

                  if (!this.IsStopRequested())
                  {
                     #region resize the peaks to number of cycles
                     // Keeps one peak per region between consecutive edges. Five selected edges
                     // keep four peaks. The peak buffer must hold at least totalNoOfEdges - 1
                     // entries, or Array.Copy throws.
                     int trimLength = totalNoOfEdges - 1;
                     double[] tempvar = new double[trimLength];
                     Array.Copy(switchingPeakBufferValue, tempvar, trimLength);
                     switchingPeakBufferValue = null;
                     switchingPeakBufferValue = tempvar;
                     #endregion resize the peaks to number of cycles

                     maxValue = switchingPeakBufferValue.Max();
                     minValue = switchingPeakBufferValue.Min();

                     // One less than the helper's count of whole ON cycles.
                     numberOfCycles = (int)SwlAlgo.IntegralCyclesON - 1;

                     #region findTopPeakCounts

                     // Selection sort. Each pass takes the current maximum, records it and its
                     // sample index, then replaces it with double.MinValue so the next pass finds
                     // the runner-up. On ties, IndexOf picks the earliest entry first. Skipped
                     // passes after a stop request leave zeros.
                     List<Double> peakarray = switchingPeakBufferValue.ToList();
                     double maxPeak = 0;
                     double maxIndex = 0;
                     double[] sortedPeaks = new double[switchingPeakBufferValue.Length];
                     int[] sortedPeakIndex = new int[switchingPeakBufferValue.Length];

                     for (int count = 0; count < Math.Min(sortedPeaks.Length, switchingPeakBufferValue.Length); count++)
                     {
                        if (this.IsStopRequested())
                           continue;

                        maxPeak = peakarray.Max();
                        maxIndex = peakarray.IndexOf(maxPeak);
                        sortedPeaks[count] = maxPeak;
                        sortedPeakIndex[count] = switchingPeakBuffer[(int)maxIndex];
                        peakarray[(int)maxIndex] = double.MinValue;
                     }

                     // Some times sinal will be having constant values and DUT never turn on or off
                     // There should not be any Swithcing loss.
                     if (!this.IsStopRequested())
                     {
                        // Only one ON cycle counted, so no switching pass is reported.
                        if (numberOfCycles == 0) throw new Exception("1809");

                        // One result per peak, in descending order, with the rank as its index.
                        for (int i = 0; i < sortedPeaks.Length; i++)
                           output.Add(new Result(0, 0, i, sortedPeaks[i]));


                        sortedPeakValues = sortedPeaks;
                        // Save the sorted indices 
                        sortedIndexValues = sortedPeakIndex;
                        // Both values count every detected edge, not only the ones inside the
                        // cursors.
                        lastPeakIndex = edgeData.Count - 1;
                        noOfPeaks = edgeData.Count;
                     }
                     #endregion
                  }
               }
            }
            #endregion Calculation
         }

         // Units and commit apply even when a stop request skipped the calculation.
         output.VUnits = "W";
         output.Commit();
      }

      /// <summary>
      /// Scans only the whole cycles present in both ON and OFF counts. Each call to
      /// calculatePeakFromStartStop fills two slots and moves indexPeak forward by 2. Three cycles
      /// fill slots 0 to 5.
      /// </summary>
      public void newEfficentFindingPeaks(INormalizedVector voltageWaveform,
                                         INormalizedVector currentWaveform, int startTimeON, int startTimeOFF, int cyclesON, int cyclesOFF,
                                         Int32[] startIndexONarray, Int32[] stopIndexONarray, Int32[] startIndexOFFarray,
                                         Int32[] stopIndexOFFarray, out Int32[] tempBuffer, out double[] tempBufferValue)
      {
         int cycles = 0;
         cycles = Math.Min(cyclesON, cyclesOFF);
         // Overwrites the field set from the edge direction. A startTimeOFF of 0 makes the OFF
         // region come first in each pair.
         firstPeak = (startTimeOFF == 0) ? "OFF" : "ON";
         tempBuffer = new Int32[2 * (cycles)];
         tempBufferValue = new Double[2 * (cycles)];
         int indexPeak = 0;
         for (int i = 0; i < (cycles); i++)
         {
            if (this.IsStopRequested())
               continue;
                        calculatePeakFromStartStop(indexPeak, tempBuffer, tempBufferValue, voltageWaveform,
                                             currentWaveform, startIndexONarray[i], stopIndexONarray[i], startIndexOFFarray[i],
                                                 stopIndexOFFarray[i], firstPeak, out tempBuffer, out tempBufferValue, out indexPeak);
         }
      }

      /// <summary>
      /// Returns new waveforms holding each sample of the inputs negated, with the horizontal
      /// spacing copied across.
      /// </summary>
      public void forPchannelInvertSwitchVoltageAndSwitchCurrent(INormalizedVector voltageWaveform, INormalizedVector currentWaveform,
      out INormalizedVector invVoltageWaveform, out INormalizedVector invCurrentWaveform)
      {
         invVoltageWaveform = new NormalizedVector();
         invVoltageWaveform.Count = voltageWaveform.Count;
         for (int i = 0; i < invVoltageWaveform.Count; ++i)
         {
            invVoltageWaveform[i] = -voltageWaveform[i];
         }
         invVoltageWaveform.Horizontal.Spacing = voltageWaveform.Horizontal.Spacing;

         invCurrentWaveform = new NormalizedVector();
         invCurrentWaveform.Count = currentWaveform.Count;
         for (int i = 0; i < invCurrentWaveform.Count; ++i)
         {
            invCurrentWaveform[i] = -currentWaveform[i];
         }
         invCurrentWaveform.Horizontal.Spacing = currentWaveform.Horizontal.Spacing;
      }

      #region calculatepeakFromStartStop
      /// <summary>
      /// Estimate the peaks from the given stop and start ON and OFF states
      /// </summary>
      /// <param name="indexPeak"></param>
      /// <param name="tempBuffer"></param>
      /// <param name="tempBufferValue"></param>
      /// <param name="voltageWaveform"></param>
      /// <param name="currentWaveform"></param>
      /// <param name="newStartONIndex"></param>
      /// <param name="newStopONIndex"></param>
      /// <param name="newStartOFFIndex"></param>
      /// <param name="newStopOFFIndex"></param>
      /// <param name="firstPeak"></param>
      /// <param name="tempBufferOut"></param>
      /// <param name="tempBufferValueOut"></param>
      /// <param name="indexPeakOut"></param>
      public void calculatePeakFromStartStop(int indexPeak, int[] tempBuffer, double[] tempBufferValue, INormalizedVector voltageWaveform,
      INormalizedVector currentWaveform, int newStartONIndex, int newStopONIndex,
      int newStartOFFIndex, int newStopOFFIndex, string firstPeak,
      out int[] tempBufferOut, out double[] tempBufferValueOut, out int indexPeakOut)
      {
         // The out arrays are the same array objects as the inputs, so the writes below land in
         // the caller's buffers.
         indexPeakOut = indexPeak;
         tempBufferOut = tempBuffer;
         tempBufferValueOut = tempBufferValue;

         int dummyPeakIndex;
         double dummyPeakValue;
         int i;
         // The region named by firstPeak goes at indexPeak and the other region at indexPeak + 1.
         // Each scan starts from the product at its start index and covers start to stop
         // inclusive.
         if (firstPeak.Equals("ON"))
         {
            dummyPeakIndex = newStartONIndex;

            dummyPeakValue = voltageWaveform[newStartONIndex] * currentWaveform[newStartONIndex];
            for (i = newStartONIndex; i <= newStopONIndex; i++)
            {
               if (this.IsStopRequested())
                  continue;
               // Using >= means that when several samples tie for the maximum, the latest one is
               // kept.
               if ((currentWaveform[i] * voltageWaveform[i]) >= dummyPeakValue)
               {
                  dummyPeakValue = currentWaveform[i] * voltageWaveform[i];
                  dummyPeakIndex = i;
               }
            }
            tempBufferOut[indexPeakOut] = dummyPeakIndex;
            tempBufferValueOut[indexPeakOut] = dummyPeakValue;

            dummyPeakValue = voltageWaveform[newStartOFFIndex] * currentWaveform[newStartOFFIndex];
            dummyPeakIndex = newStartOFFIndex;
            for (i = newStartOFFIndex; i <= newStopOFFIndex; ++i)
            {
               if (this.IsStopRequested())
                  continue;
               if ((currentWaveform[i] * voltageWaveform[i]) >= dummyPeakValue)
               {
                  dummyPeakValue = currentWaveform[i] * voltageWaveform[i];
                  dummyPeakIndex = i;
               }
            }
            tempBufferOut[indexPeakOut + 1] = dummyPeakIndex;
            tempBufferValueOut[indexPeakOut + 1] = dummyPeakValue;

            indexPeakOut = indexPeakOut + 2;
         }
         else
         {
            // Mirror of the branch above, with the OFF region placed first.
            dummyPeakValue = voltageWaveform[newStartOFFIndex] * currentWaveform[newStartOFFIndex];
            dummyPeakIndex = newStartOFFIndex;
            for (i = newStartOFFIndex; i <= newStopOFFIndex; ++i)
            {
               if (this.IsStopRequested())
                  continue;
               if ((currentWaveform[i] * voltageWaveform[i]) >= dummyPeakValue)
               {
                  dummyPeakValue = currentWaveform[i] * voltageWaveform[i];
                  dummyPeakIndex = i;
               }
            }
            tempBufferOut[indexPeakOut] = dummyPeakIndex;
            tempBufferValueOut[indexPeakOut] = dummyPeakValue;

            dummyPeakIndex = newStartONIndex;
            dummyPeakValue = voltageWaveform[newStartONIndex] * currentWaveform[newStartONIndex];
            for (i = newStartONIndex; i <= newStopONIndex; ++i)
            {
               if (this.IsStopRequested())
                  continue;
               if ((currentWaveform[i] * voltageWaveform[i]) >= dummyPeakValue)
               {
                  dummyPeakValue = currentWaveform[i] * voltageWaveform[i];
                  dummyPeakIndex = i;
               }
            }
            tempBufferOut[indexPeakOut + 1] = dummyPeakIndex;
            tempBufferValueOut[indexPeakOut + 1] = dummyPeakValue;

            indexPeakOut = indexPeakOut + 2;
         }
      }
      #endregion calculatepeakFromStartStop

      /// <summary>
      /// When a stop is already requested, nothing runs and mOutput is returned as it stood.
      /// </summary>
      protected override IResultCollection ExecuteAlgorithm()
      {
         if (!this.IsStopRequested())
         {
            ISettings settings = this.Settings;
            INormalizedVector voltageWaveform = this.mVoltageWaveform;
            INormalizedVector currentWaveform = this.mCurrentWaveform;
            INormalizedVector edgeWaveform = this.mEdgeWaveform;
            // A fresh collection for each run, passed to HighPowerFinderAlgorithm with a null
            // context.
            this.mOutput = new ResultCollection();
            this.HighPowerFinderAlgorithm(settings, null, this.mOutput, voltageWaveform, currentWaveform, edgeWaveform);
         }
         return this.mOutput;
      }

   }
}
