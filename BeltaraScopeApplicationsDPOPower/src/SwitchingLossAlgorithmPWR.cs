using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Support;

using System.Data;

namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
	/// This class performs Switching Loss Algorithm (ON state loss and OFF state loss) that produces Switching Loss Measurement waveform
	/// data from a given set of Voltage waveform ,current waveform and additional IEdges on the same set of data.
	/// </summary>
	public class SwitchingLossAlgorithmPWR : BasePowerAlgorithm
	{
		#region PlotCursor

        int mSavedONStopCursor;
        int mSavedOFFStartCursor;
		/// <summary>
		/// Gets and sets the saved ON cursor position
		/// </summary>
		///
		public int SavedONStopCursor
		{
			get { return mSavedONStopCursor; }
			set { mSavedONStopCursor = value; }
		}

		/// <summary>
		/// Gets and sets the saved OFF cursor position
		/// </summary>
		///
		public int SavedOFFStartCursor
		{
			get { return mSavedOFFStartCursor; }
			set { mSavedOFFStartCursor = value; }
		}

		#endregion

		/// <summary>
		/// Bin count for the power histogram built in SwitchingLossAlgo; it also bounds the search
		/// for the most populated bin, so changing it changes which power levels become h_low and
		/// h_high.
		/// </summary>
		const int binSize = 20;
		bool instance;
		/// <summary>
		/// Peak current used as the percentage reference in the manual path; it is only refreshed
		/// from curdata when the filter is enabled and otherwise keeps its last value.
		/// </summary>
		public double maxScopeSwitchCurrent;
		public double minScopeSwitchCurrent;
		/// <summary>
		/// Peak switch voltage, filled by WaveformMath.MinMax over the gated range only when
		/// isGateVoltage is set; the ON and OFF searches receive it as their starting voltage
		/// reference in either mode, so outside gate mode it carries the value from an earlier run,
		/// or zero.
		/// </summary>
		double maxScopeSwitchVoltage;
		double minScopeSwitchVoltage;
		/// <summary>
		/// Per ON cycle, the first sample index at which current reaches the threshold inside that
		/// cycle's window, produced by calculateTenLevelIndexOnFilteredCur and read by
		/// findstartAndStopONwithSwitchV when the filter is on. Entries for cycles with no crossing
		/// stay 0.
		/// </summary>
		public double[] filteredCurrentIndex;
		/// <summary>
		/// Gate-waveform crossing indexes, two per switching period (one at vgLevel on the rising
		/// side, one at CalcLevel of the gate maximum on the falling side), filled by
		/// find5perAnd80perEdgeonGateVolt and read through a stride-2 cursor by the gate-mode ON
		/// and OFF searches.
		/// </summary>
		public int[] gateVoltageIndex;
		/// <summary>
		/// Error code strings thrown as exception messages; callers receive only this text as
		/// Exception.Message.
		/// </summary>
		private string NOT_ENOUGH_EDGES = "1846";
        private string NEGATIVE_WFM = "1834";
		/// <summary>
		/// The ON and OFF search loops set these to the loop counter, so after a run they hold the
		/// index of the last processed cycle rather than a count; calculateEnergyTonToff uses
		/// cyclesON as the number of complete cycles to evaluate.
		/// </summary>
		int cyclesON;
		int cyclesOFF;
		/// <summary>
		/// Start and stop sample indexes of each turn-on and turn-off transition. In the manual
		/// path they are sized to the edge count, so only about half the slots are used; in the
		/// auto path they are sized to the cycle count. Indexes are relative to the gated waveform.
		/// </summary>
		int[] startIndexONarray, stopIndexONarray, startIndexOFFarray, stopIndexOFFarray;
		/// <summary>
		/// Multiplier passed to mavFilter; at 1 the filter leaves the sign and scale of the current
		/// unchanged.
		/// </summary>
		int inverseFactor = 1;
		/// <summary>
		/// Window length of the trailing moving average in mavFilter; with 4, each filtered sample
		/// is the mean of itself and the three before it.
		/// </summary>
		public int noOfSamplesAvg = 4;
        private List<int> mLinkCursorStartIndexOnList;
        private List<int> mLinkCursorStopIndexOnList;
        private List<int> mLinkCursorStartIndexOffList;
        private List<int> mLinkCursorStopIndexOffList;
		/// <summary>
		/// Per-cycle results shared by both paths: ON and OFF loss in watts (energy divided by the
		/// cycle period), ON and OFF energy in joules, and conduction loss in watts.
		/// SwitchingLossAlgorithm builds the result table from them and LogSwitchigCycles writes
		/// them out, so their indexes must stay aligned by cycle.
		/// </summary>
		List<double> tOnList = new List<double>();
		List<double> tOffList = new List<double>();
		List<double> eOnList = new List<double>();
		List<double> eOffList = new List<double>();
		List<double> conductionLossList = new List<double>();
		private bool mIsPFCenable;

		/// <summary>
		/// Sample position of the current ON and OFF edge. findfirstEdgeisforTonToff seeds them
		/// from the edge buffer and the ON/OFF search loops move them forward by two edges per
		/// cycle, so their values after a run depend on the last loop executed.
		/// </summary>
		public double startIndexON;
		double startIndexOFF;
		/// <summary>
		/// Summary results exposed through the read-only properties below; calculateEnergyTonToff,
		/// CalculateEnergyAndLossForEachCycle or resultCompulation overwrite them on each run, and
		/// checkForNegativeValueAndReset clamps the ON/OFF energies and losses at zero.
		/// </summary>
		double maxtOFFEnergy;
		double mintOFFEnergy;
		double maxtONEnergy;
		double mintONEnergy;
		double averageTONEnergy;
		double averageTOFFEnergy;
		double tONAvgLoss;
		double tOFFAvgLoss;
		double minTonLoss;
		double maxTonLoss;
		double minToffLoss;
		double maxToffLoss;
		double totalLoss;
		double totalEnergy;
		double conductionLossMin;
		double conductionLossMax;
		double conductionLossAverage;
		double conductionLossEnergyMin;
		double conductionLossEnergyMax;
		double conductionLossEnergyAverage;

		#region Result Properties
		public int CyclesON
		{
			get { return cyclesON; }
			set { cyclesON = value; }
		}
		public int CyclesOFF
		{
			get { return cyclesOFF; }
			set { cyclesOFF = value; }
		}
		public int[] StartIndexONarray
		{
			get { return startIndexONarray; }
			set { startIndexONarray = value; }
		}
		public int[] StopIndexONarray
		{
			get { return stopIndexONarray; }
			set { stopIndexONarray = value; }
		}
		public int[] StartIndexOFFarray
		{
			get { return startIndexOFFarray; }
			set { startIndexOFFarray = value; }
		}
		public int[] StopIndexOFFarray
		{
			get { return stopIndexOFFarray; }
			set { stopIndexOFFarray = value; }
		}
		public double ToffEnergyMax
		{
			get { return maxtOFFEnergy; }
		}
		public double ToffEnergyMin
		{
			get { return mintOFFEnergy; }
		}
		public double TonEnergyMax
		{
			get { return maxtONEnergy; }
		}
		public double TonEnergyMin
		{
			get { return mintONEnergy; }
		}
		public double TonEnergyAverage
		{
			get { return averageTONEnergy; }
		}
		public double ToffEnergyAverage
		{
			get { return averageTOFFEnergy; }
		}
		public double TonLossAverage
		{
			get { return tONAvgLoss; }
		}
		public double ToffLossAverage
		{
			get { return tOFFAvgLoss; }
		}
		public double TonLossMin
		{
			get { return minTonLoss; }
		}
		public double TonLossMax
		{
			get { return maxTonLoss; }
		}
		public double ToffLossMin
		{
			get { return minToffLoss; }
		}
		public double ToffLossMax
		{
			get { return maxToffLoss; }
		}
		public double TotalLoss
		{
			get { return totalLoss; }
		}
		public double TotalEnergy
		{
			get { return totalEnergy; }
		}
		public double ConductionLossMin
		{
			get { return conductionLossMin; }
		}
		public double ConductionLossMax
		{
			get { return conductionLossMax; }
		}
		public double ConductionLossAverage
		{
			get { return conductionLossAverage; }
		}
		public double ConductionLossEnergyMin
		{
			get { return conductionLossEnergyMin; }
		}
		public double ConductionLossEnergyMax
		{
			get { return conductionLossEnergyMax; }
		}
		public double ConductionLossEnergyAverage
		{
			get { return conductionLossEnergyAverage; }
		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public SwitchingLossAlgorithmPWR()
		{
			// Conduction-loss summaries start at zero so their properties read 0 before any run;
			// the other summaries keep the language default of 0.
			if (instance != true)
			{
				instance = true;
			}
			conductionLossMin = 0.0;
			conductionLossMax = 0.0;
			conductionLossAverage = 0.0;
			conductionLossEnergyMin = 0.0;
			conductionLossEnergyMax = 0.0;
			conductionLossEnergyAverage = 0.0;

		}

		/// <summary>
		/// This function clears the previous results
		/// </summary>
		public override bool ClearResults()
		{
			// Only the plot cache is dropped; the per-cycle lists and summary fields keep their
			// values until the next run overwrites them.
			if (plotData != null)
			{
				plotData.ClearData();
			}
			return true;
		}

		#region Test Usability parameters
		/// <summary>
		/// Any deviceChannel other than "P-Channel" skips the negative-waveform check, and any
		/// levelUnits other than "Percentage" makes the level helpers use the absolute values
		/// vLevelAbs and iLevelAbs.
		/// </summary>
		string deviceChannel = "N-Channel", levelUnits = "Percentage";
		double vLevelAbs = 5, iLevelAbs = 5, vLevelPct = 5, iLevelPct = 5;
		/// <summary>
		/// Base on-resistance, in ohms, for the profile model RdsOn = rdsOnMinValue + coefficient ×
		/// current; with the defaults and 5 A this gives 0.020 + 0.010 × 5 = 0.07 ohm.
		/// </summary>
		double rdsOnMinValue = 0.020;

		//Property to allow user to set Gate Connection
		bool isGateVoltage = false;
		/// <summary>
		/// When true the edge source is a gate drive: findfirstEdgeisforTonToff swaps which edge
		/// direction starts a turn-on, and the ON/OFF searches take their starting points from
		/// gateVoltageIndex instead of switch-voltage windows.
		/// </summary>
		public bool IsGateVoltage
		{
			get { return isGateVoltage; }
			set { isGateVoltage = value; }
		}

		//Property to allow user to Enable/Disable Filter
		bool isFilterEnabled = true;
		/// <summary>
		/// When true the manual path runs mavFilter and uses the crossings from
		/// calculateTenLevelIndexOnFilteredCur as the upper bound of each turn-on search.
		/// </summary>
		public bool IsFilterEnabled
		{
			get { return isFilterEnabled; }
			set { isFilterEnabled = value; }
		}

		//Property to allow user to Select DeviceChannel
		public string DeviceChannel
		{
			get { return deviceChannel; }
			set { deviceChannel = value; }
		}
		//Property to allow user to Select LevelUnits Percentage/Absolute
		public string LevelUnits
		{
			get { return levelUnits; }
			set { levelUnits = value; }
		}
		//Property to allow user to Select Voltage Threshold levels in Absolute
		public double VLevelAbs
		{
			get { return vLevelAbs; }
			set { vLevelAbs = value; }
		}
		//Property to allow user to Select Current Threshold levels in Absolute
		public double ILevelAbs
		{
			get { return iLevelAbs; }
			set { iLevelAbs = value; }
		}
		//Property to allow user to Select Voltage Threshold levels in Percentage
		public double VLevelPct
		{
			get { return vLevelPct; }
			set { vLevelPct = value; }
		}
		//Property to allow user to Select Current Threshold levels in Percentage
		public double ILevelPct
		{
			get { return iLevelPct; }
			set { iLevelPct = value; }
		}
		//Property to allow user to Select RDSOn Minimum Value
		public double RdsOnMinValue
		{
			get { return rdsOnMinValue; }
			set { rdsOnMinValue = value; }
		}
	    //Property to set the deviceType
	    string deviceType = "MOSFET";
	    public string DeviceType
	    {
	        get { return deviceType; }
	        set { deviceType = value; }
	    }

		//Property to check if RdsOn calculations is selected for Conduction Loss.
		bool rdsOnEnabled = false;
		public bool RdsOnEnabled
		{
			get { return rdsOnEnabled; }
			set { rdsOnEnabled = value; }
		}
		//Property to set Vg Level
		double vgLevel = 2.0;
		public double VgLevel
		{
			get { return vgLevel; }
			set { vgLevel = value; }
		}

		//Property to set Signal Conditioning to Remove Spike.
		bool signalConditioning = true;
		public bool SignalConditioning
		{
			get { return signalConditioning; }
			set { signalConditioning = value; }
		}

		//Property to retrieve Stop Index from Switching Loss
		public int MStopIndex
		{
			// Gated range bound held by the base class. After cursor gating SwitchingLossAlgorithm
			// resets the range to 0 and the gated length, so every later index in this class is
			// relative to the gated waveform.
			get { return mStopIndex; }
			set { mStopIndex = value; }
		}

		//Property to retrieve Start Index from Switching Loss
		public int MStartIndex
		{
			get { return mStartIndex; }
			set { mStartIndex = value; }
		}

		//Property to retreive integeral of Cycles On
		double integralCyclesON;
		/// <summary>
		/// Number of ON transitions the loops iterate over; findfirstEdgeisforTonToff sets it from
		/// the edge count, and SwitchingLossAlgorithm and sWLAuto later overwrite it with the
		/// number of result rows.
		/// </summary>
		public double IntegralCyclesON
		{
			get { return integralCyclesON; }
			set { integralCyclesON = value; }
		}
		//Property to retreive integeral of Cycles OFF
		double integralCyclesOFF;
		public double IntegralCyclesOFF
		{
			get { return integralCyclesOFF; }
			set { integralCyclesOFF = value; }
		}

		//Property to number of cycles to Plot
		int mNoOfPlotedCycles;
		/// <summary>
		/// Set by CreatePlotStructure to the larger of the ON and OFF plotted-cycle counts.
		/// </summary>
		public int NoofPlotedCycles
		{
			get { return mNoOfPlotedCycles; }
			set { mNoOfPlotedCycles = value; }
		}
		//Property for AutoLevels
		bool mAutoLevels;
		/// <summary>
		/// Selects the path: false runs the edge-driven manual algorithm, true runs sWLAuto, which
		/// picks its own reference levels.
		/// </summary>
		public bool AutoLevels
		{
			get { return mAutoLevels; }
			set { mAutoLevels = value; }
		}

		/// <summary>
		/// Sample spacing used as dt by the conduction-area helpers; they multiply their sums by
		/// it, so at the default 0 those energies come out as 0 unless a caller sets it.
		/// </summary>
		double samplingInterval = 0;
		public double SamplingInterval
		{
			get { return samplingInterval; }
			set { samplingInterval = value; }
		}

		/// <summary>
		/// Scans indexes 1 to Count-1 for the minimum and maximum and returns true when their sum
		/// is below 0.05. For example min -10 and max 2 give -8, so the waveform counts as
		/// negative; min 0 and max 10 give 10 and it does not.
		/// </summary>
		public bool checkWfmnegative(INormalizedVector inpWfm)
		{
			int startIndex = 1;
			int stopIndex = (int)inpWfm.Count - 1;

			double minDataV = 0;
			double maxDataV = 0;
			double peakToPeak = 0;
			if (inpWfm != null)
			{
				//Find Max
			    calculateMax(inpWfm, startIndex, stopIndex, out maxDataV);
			    calculateMin(inpWfm, startIndex, stopIndex, out minDataV);
				peakToPeak = minDataV + maxDataV;
			}
			if (peakToPeak < (0.05))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds an edge query at the percentage reference and hysteresis, runs it through the
		/// scripting engine, and accepts the waveform only when it has at least two edges and every
		/// pair of neighbouring edges is at least 6 samples apart. Edges at indexes 100 and 104 are
		/// 4 samples apart, so the check fails.
		/// </summary>
		protected override bool ValidateWaveformEdges(INormalizedVector waveform)
		{
			if (waveform == null || waveform.Count < 1)
			{
				return false;
			}
			string cmdStr = "[MPCT = " + mReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT = " + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + "]source1.edges";
			IEdges edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStr, waveform);
			if (edges == null || edges.Count <= 1)
			{
				return false;
			}
			for (int i = 1; i < edges.Count; i++)
			{
				double cycleLen = waveform.Horizontal.ValueToIndex((double)edges[i].Value) - waveform.Horizontal.ValueToIndex((double)edges[i - 1].Value);
				if (cycleLen < 6)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Copies samples [begin, end) into a new vector and carries over the horizontal and
		/// vertical scale so index-to-time conversions keep working on the slice. For begin 100 and
		/// end 600 the slice holds 500 samples and its index 0 is sample 100 of the input.
		/// Array.Copy throws if the range runs past the input.
		/// </summary>
		INormalizedVector CraeteGatedWaveform(INormalizedVector input, int begin, int end)
		{
			INormalizedVector output;

			double[] inputArray = input.ToArray();
			double[] inputArrayGated = new double[end - begin];

			Array.Copy(inputArray, begin, inputArrayGated, 0, (end - begin));
			output = new NormalizedVector(inputArrayGated);
			//Copy Horizontal and Vertical components.

			output.Horizontal.FractionalZeroIndex = input.Horizontal.FractionalZeroIndex;
			output.Horizontal.IntegerZeroIndex = input.Horizontal.IntegerZeroIndex;
			output.Horizontal.PostchargeCount = input.Horizontal.PostchargeCount;
			output.Horizontal.PrechargeCount = output.Horizontal.PrechargeCount;
			output.Horizontal.Spacing = input.Horizontal.Spacing;
			output.Horizontal.Units = input.Horizontal.Units;
			output.Horizontal.ZeroIndex = input.Horizontal.ZeroIndex;
			output.Vertical.Position = input.Vertical.Position;
			output.Vertical.Units = input.Vertical.Units;
			output.SourceName = input.SourceName;

			// Count is assigned after the metadata copy so the slice length is end - begin.
			output.Count = (end - begin);

			return output;
        }
		/// <summary>
		/// Only allocates four zero-filled arrays of edgeBuffer.Length; it assigns no indexes.
		/// </summary>
		private void FindStartStopIndexes(int startTimeON, int startTimeOff, INormalizedVector voltageWaveform, INormalizedVector cyrrentWaveform, INormalizedVector edgeWaveform, INormalizedVector filteredCurrent, double[] edgeBuffer, out int[] startIndexONarray, out int[] stopIndexONarray, out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{
			startIndexONarray = new int[edgeBuffer.Length];
			stopIndexONarray = new int[edgeBuffer.Length];
			startIndexOFFarray = new int[edgeBuffer.Length];
			stopIndexOFFarray = new int[edgeBuffer.Length];
		}
		#endregion Test Usability parameters


		#region JAVA_PORT
		/// <summary>
		/// Runs one complete measurement: checks polarity for P-channel devices, validates and
		/// optionally gates the waveforms, finds edges on the edge source, then either the manual
		/// edge-driven path or the automatic path fills the per-cycle lists, and finally one row
		/// per cycle goes into PlotResultTable and one total-loss result per cycle into output.
		/// Most steps read the mVoltageWaveform and mCurrentWaveform fields or the VoltageWaveform
		/// and CurrentWaveform properties rather than the voltageWaveform and currentWaveform
		/// arguments.
		/// </summary>
		[BeltaraScriptableAttribute("SwitchingLossAlgorithm")]
		public void SwitchingLossAlgorithm(IRange context, IResultCollection output, INormalizedVector voltageWaveform, INormalizedVector currentWaveform, INormalizedVector edgeWaveform)
        {
			bool MOSFETBelowZero = false;
			bool ImosfetBelowZero = false;
			// For P-channel devices neither waveform may count as negative under checkWfmnegative;
			// if either does, the run stops with the NEGATIVE_WFM code before any validation.
			if (deviceChannel == "P-Channel")
			{
				MOSFETBelowZero = this.checkWfmnegative(mVoltageWaveform);
				ImosfetBelowZero = this.checkWfmnegative(mCurrentWaveform);	
				if (MOSFETBelowZero || ImosfetBelowZero)
				{					
					throw new Exception(NEGATIVE_WFM);
				}
			}

			this.ValidateWaveform(mVoltageWaveform, mCurrentWaveform);
			this.ValidateAndApplyEdgeRefUnits(mEdgeWaveform);			
			this.ValidateAndApplyCursorGating(mVoltageWaveform);
			int displayResultInfoFlag = 1;
			// With cursor gating, the voltage and current fields and the edge source are cut to
			// the cursor range, the original cursor positions are saved so plot cursors can be
			// shifted back later, and the range is reset to cover the whole slice. The slice must
			// then still hold at least two edges spaced 6 or more samples apart.
			if (CursorGating == true)
			{
				mVoltageWaveform = CraeteGatedWaveform(mVoltageWaveform, mStartIndex, mStopIndex);
				mCurrentWaveform = CraeteGatedWaveform(mCurrentWaveform, mStartIndex, mStopIndex);
				if (edgeWaveform != null)
				{
					edgeWaveform = this.CreateGatedWaveforms(edgeWaveform, mStartIndex, mStopIndex);
				}
				this.SavedStartOfCycleCursorPos = mStartIndex;
				this.SavedEndOfCycleCursorPos = mStopIndex;
				mStartIndex = 0;
				mStopIndex = (int)(mVoltageWaveform.Count);
				if (edgeWaveform != null)
				{
					if (!ValidateWaveformEdges(edgeWaveform))
					{
						throw new Exception(NOT_ENOUGH_EDGES);
					}
				}
				else if (!ValidateWaveformEdges(mVoltageWaveform))
				{
					throw new Exception(NOT_ENOUGH_EDGES);
				}
			}

			// Edges for the cycle structure come from the edge source at an absolute reference and
			// hysteresis, unlike ValidateWaveformEdges which uses percentages.
			String cmdString = "[MREF = " + mReference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + mHysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
			this.edges = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdString, edgeWaveform);
			EdgeDirection[] direction = edges.Direction.ToArray();

			// No edges at all stops the run here; the manual path further requires at least two.
			if (edges.Count == 0)
			{
				throw new Exception(NOT_ENOUGH_EDGES);
			}

			// Plain array copies used for whole-record maxima, plot slices and signal
			// conditioning; makeZeroAfterSwitchingOFF writes into curdata, so after conditioning
			// the plot data shows the zeroed current.
			voldata = mVoltageWaveform.ToArray();
			curdata = mCurrentWaveform.ToArray();
			//Perform SWl after checking auto level
			if (!IsStopRequested())
			{
				if (AutoLevels == false)
				{
					// Switching frequency is the inverse of the mean spacing between edges two
					// apart, which are edges of the same direction. Edge times 0, 2, 10, 12 and 20
					// µs give spacings 10 and 10 µs, so the mean is 10 µs and the frequency 100
					// kHz.
					int firstEdge = 0, lastEdge = edges.Count - 1;
					double[] EdgeBuffer = edges.ToArray();
					int count = 0;
					switchingFreq = 0;
					for (int i = 0, Len = EdgeBuffer.Length; i < Len - 2; i += 2)
					{
						switchingFreq += EdgeBuffer[i + 2] - EdgeBuffer[i];
						count++;
					}
					if (count > 0)
					{
						switchingFreq = switchingFreq / count;
					}
					switchingFreq = 1 / switchingFreq;
					int edgeLength = (lastEdge - firstEdge + 1);
					if (edgeLength <= 1)
					{
						throw new Exception(NOT_ENOUGH_EDGES);
					}
					// The buffer has room for twice the edge count, but only the first edgeLength
					// slots receive sample positions; the rest stay 0.
					double[] edgeBuffer = new double[(lastEdge - firstEdge + 1) * 2];
					direction = edges.Direction.ToArray();
					for (int i = firstEdge; i <= lastEdge; i++)
					{
						// Edge times become fractional sample indexes on the voltage axis, so
						// edgeBuffer holds positions, not times, from here on.
						edgeBuffer[i - firstEdge] = VoltageWaveform.Horizontal.ValueToIndex(EdgeBuffer[i]);
						direction[i - firstEdge] = edges.Direction[i];
					}
					// Decides whether edge 0 starts a turn-on or a turn-off and how many of each
					// to expect; every later search steps through edgeBuffer two edges at a time
					// from these starting slots.
					findfirstEdgeisforTonToff(edgeBuffer, edgeLength, direction[0].ToString(), out startTimeON, out startTimeOFF);
					if (startTimeON == -1 || startTimeOFF == -1)
					{
						throw new Exception(NOT_ENOUGH_EDGES);
					}
					
					// Gate mode needs the switch-voltage peak over the gated range and the gate
					// crossing indexes before the ON/OFF searches run.
					if (isGateVoltage)
					{
						WaveformMath.MinMax(mVoltageWaveform, mStartIndex, mStopIndex, ref minScopeSwitchVoltage,
												   ref maxScopeSwitchVoltage);
						find5perAnd80perEdgeonGateVolt(voltageWaveform, edgeWaveform, startTimeON, edgeBuffer, edgeLength);
					}
					// The mavFilter output is passed as the first argument of
					// calculateTenLevelIndexOnFilteredCur, which only uses it to size its result;
					// the crossing search and all later steps run on the CurrentWaveform property.
					if (isFilterEnabled)
					{
						INormalizedVector filteredCurrentWaveform;
						mavFilter(CurrentWaveform,out filteredCurrentWaveform, inverseFactor);
						currentWaveform = filteredCurrentWaveform;
						maxScopeSwitchCurrent = curdata.Max();
						filteredCurrentIndex = calculateTenLevelIndexOnFilteredCur(filteredCurrentWaveform, CurrentWaveform, edgeBuffer, edgeLength, startTimeON, startTimeOFF);
					}
					// Start and stop indexes for every transition must exist before the energy
					// step, which integrates voltage times current between them.
					findStartStopFromONtoONandOFFtoOFF(VoltageWaveform, CurrentWaveform, edgeWaveform, startTimeON, startTimeOFF, edgeBuffer, edgeLength, filteredCurrentIndex, maxScopeSwitchVoltage, out startIndexONarray, out stopIndexONarray, out startIndexOFFarray, out stopIndexOFFarray);
					calculateEnergyTonToff(VoltageWaveform, CurrentWaveform, edgeBuffer, edgeLength, integralCyclesON, integralCyclesOFF, startTimeON, startTimeOFF, cyclesON, cyclesOFF, startIndexONarray, stopIndexONarray, startIndexOFFarray, stopIndexOFFarray);

				}
				else
				{
					//auto
					sWLAuto(mVoltageWaveform, mCurrentWaveform);
					// The automatic path fills the per-cycle lists itself; displayResultInfoFlag 0
					// lets every one of its cycles reach the table, while the manual path drops
					// the last cycle.
					displayResultInfoFlag = 0;
				}
			}

			plotResultTable = new DataTable("PlotResultTable");
			plotResultTable.Columns.Add("Cycle #");
			plotResultTable.Columns.Add("ON Loss");
			plotResultTable.Columns.Add("OFF Loss");
			plotResultTable.Columns.Add("Total Loss");

			// The number of rows is the shortest of the three per-cycle lists so each row has an
			// ON, OFF and conduction value. With 5, 5 and 4 entries the auto path writes 4 rows
			// and the manual path 3.
			integralCyclesON = Math.Min(tOnList.Count, tOffList.Count);
			integralCyclesON = Math.Min(integralCyclesON, conductionLossList.Count);
			
			for (int count = 0; count < integralCyclesON - displayResultInfoFlag; count++)
			{
				plotResultTable.Rows.Add(count + 1, tOnList[count], tOffList[count], tOnList[count] + tOffList[count] + conductionLossList[count]);

				// Each result carries the cycle index as its position and the total loss of that
				// cycle, ON plus OFF plus conduction, in watts.
				output.Add(new Result(0, 0, (double)count, tOnList[count] + tOffList[count] + conductionLossList[count]));
			}

			LogSwitchigCycles(edges, direction);

			//Commit results.				
			output.VUnits = "W";
            output.Commit();
            // mOutput keeps the committed collection so ExecuteAlgorithm can return it.
            mOutput = output;
		}
		bool isLog;
		public bool IsLog
		{
			get { return isLog; }
			set { isLog = value; }
		}

		string dataLogPath = "";
		public string DataLogPath
		{
			get { return dataLogPath; }
			set { dataLogPath = value; }
		}

		/// <summary>
		/// Writes a CSV file at dataLogPath with one row per cycle except the last, only when isLog
		/// is set. Edge times come from every second edge, starting at edge 0 when the first edge
		/// falls and at edge 1 otherwise; with a rising first edge the rows use edges 1, 3, 5 and
		/// so on. Numbers use the current culture, and any exception while writing is replaced by
		/// one with the code "1828".
		/// </summary>
		public void LogSwitchigCycles(IEdges edges, EdgeDirection[] directions)
		{
			if (isLog)
			{
				try
				{
					// File.CreateText overwrites an existing file at the path.
					System.IO.StreamWriter log = System.IO.File.CreateText(dataLogPath);
					log.Write("Edge Time (s),");
					log.Write("Conduction Loss(W),");
					log.Write("Ton Loss (W),");
					log.Write("Toff Loss (W),");
					log.Write("Total Loss (W),");
					log.Write("Ton Energy  (J),");
					log.WriteLine("Toff Energy  (J)");

					int startEdge = 0;
                    if ((int)directions[0] == (int)(EdgeDirection.Falling))
					{
						startEdge = 0;
					}
					else
					{
						startEdge = 1;
					}

					// Indexing conductionLossList, eOnList and eOffList by the tOnList cycle needs
					// each of them to hold at least tOnList.Count - 1 entries.
					for (int cycle = 0; cycle < tOnList.Count - 1; cycle++)
					{
						String edgeTime, tOnLossStr, tOffLossStr, tOnEnergyStr, tOffEnergyStr;
						String totalLossStr;
						double total1 = tOnList[cycle] + tOffList[cycle] + conductionLossList[cycle];
						totalLossStr = total1.ToString();
						edgeTime = edges[startEdge].Value.ToString();
						log.Write(edgeTime + ",");
						log.Write(conductionLossList[cycle].ToString() + ",");

						tOnLossStr = tOnList[cycle].ToString();
						log.Write(tOnLossStr + ",");
						tOffLossStr = tOffList[cycle].ToString();
						log.Write(tOffLossStr + ",");
						log.Write(totalLossStr + ",");
						tOnEnergyStr = eOnList[cycle].ToString();
						log.Write(tOnEnergyStr + ",");
						tOffEnergyStr = eOffList[cycle].ToString();
						log.WriteLine(tOffEnergyStr);
						startEdge += 2;
					}
					log.Close();
				}
				catch (Exception)
				{
					throw new Exception("1828");
				}
			}
		}

	    /// <summary>
	    /// Scans from startIndex through stopIndex inclusive. The stored maximum is the sample
	    /// times mulfactor, while the comparison uses the raw sample; with mulfactor 1 this is a
	    /// plain maximum. A null array returns false with Double.MinValue.
	    /// </summary>
	    public bool calculateMax(double[] inpWfm, int startIndex, int stopIndex, out double maxData, int mulfactor)
	    {
            if (inpWfm != null)
            {
                maxData = inpWfm[startIndex] * mulfactor;

                for (int i = startIndex; i <= stopIndex; i++)
                {
                    if (maxData < inpWfm[i])
                    {
                        maxData = inpWfm[i] * mulfactor;
                    }
                }
                return true;
            }
            maxData = Double.MinValue;
            return false;
	    }
        /// <summary>
        /// The vector overloads of calculateMin and calculateMax include stopIndex, while the array
        /// overloads stop one sample before it, so the same range can give different results by its
        /// last sample. A null input returns false and Double.MinValue in every overload.
        /// </summary>
        public bool calculateMin(INormalizedVector inpWfm, int startIndex, int stopIndex, out double minData)
        {
            if (inpWfm != null)
            {
                minData = inpWfm[startIndex];
                for (int i = startIndex; i <= stopIndex; i++)
                {
                    if (minData > inpWfm[i])
                    {
                        minData = inpWfm[i];
                    }
                }
                return true;
            }
            minData = Double.MinValue;
            return false;
        }
        public bool calculateMin(double[] inpWfm, int startIndex, int stopIndex, out double minData)
        {
            if (inpWfm != null)
            {
                minData = inpWfm[startIndex];

                for (int i = startIndex; i < stopIndex; i++)
                {
                    if (minData > inpWfm[i])
                    {
                        minData = inpWfm[i];
                    }
                }
                return true;
            }
            minData = Double.MinValue;
            return false;
        }
        public bool calculateMax(INormalizedVector inpWfm, int startIndex, int stopIndex, out double maxData)
        {
            if (inpWfm != null)
            {
                maxData = inpWfm[startIndex];

                for (int i = startIndex; i <= stopIndex; i++)
                {
                    if (maxData < inpWfm[i])
                    {
                        maxData = inpWfm[i];
                    }
                }
                return true;
            }
            maxData = Double.MinValue;
            return false;
        }
        public bool calculateMax(double[] inpWfm, int startIndex, int stopIndex, out double maxData)
        {
            if (inpWfm != null)
            {
                maxData = inpWfm[startIndex];

                for (int i = startIndex; i < stopIndex; i++)
                {
                    if (maxData < inpWfm[i])
                    {
                        maxData = inpWfm[i];
                    }
                }
                return true;
            }
            maxData = Double.MinValue;
            return false;
        }
        /// <summary>
		/// Compute Average from the given start and stop index with the inpWaveform.
		/// </summary>
		/// <param name="inpWaveform"></param>
		/// <param name="startIndex"></param>
		/// <param name="stopIndex"></param>
		/// <param name="avgData"></param>
		/// <returns></returns>
		public bool calculateAvg(INormalizedVector inpWaveform, int startIndex, int stopIndex, out double avgData,
														out double maxValue, out double minValue)
		{
			// Averages the inclusive range and tracks its extremes in the same pass. Samples 1, 2
			// and 6 at indexes 2 to 4 give sum 9 over 3 samples, so avgData 3, maxValue 6,
			// minValue 1. A null waveform returns false with 0, Double.MinValue and
			// Double.MaxValue.
			if (inpWaveform != null)
			{
				double sumInpWaveform = 0;
				maxValue = inpWaveform[startIndex];
				minValue = inpWaveform[startIndex];
				// Loop to the end of the Index			  
				double value = 0.0;


				for (int i = startIndex; i <= stopIndex; i++)
				{
					// Get the value of the data
					value = inpWaveform[i];
					sumInpWaveform += value;
					if (maxValue < value)
					{
						maxValue = value;
					}

					if (minValue > value)
					{
						minValue = value;
					}
				}
				avgData = sumInpWaveform / ((stopIndex - startIndex) + 1);
				return true;
			}
			avgData = 0.0;
			maxValue = Double.MinValue;
			minValue = Double.MaxValue;
			return false;
		}
		#region Previously Static.
		/// <summary>
		/// Trapezoidal integral of current times saturation voltage: end samples get weight 1,
		/// inner samples weight 2, and the sum is multiplied by SamplingInterval / 2. With
		/// UserProfile the voltage comes from VCE_SAT, one entry per sample from startIndex on, and
		/// inner samples past its length add nothing; otherwise the Vcesatvalue property is used
		/// for every sample. Currents 1, 2, 3 A at 0.02 V and 1 ns give (0.02 + 0.08 + 0.06) × 1 ns
		/// / 2 = 8e-11 J.
		/// </summary>
		public void ConductionAreaComputationbySWF(double[] inpWaveform, int startIndex, int stopIndex, double Vcsat, out double conductioEnergy, Boolean UserProfile, double[] VCE_SAT)
		{
			double areaUnderCurve = 0.0;
			conductioEnergy = 0.0;
			if (inpWaveform != null)
			{
				if (UserProfile)
				{
					int length = VCE_SAT.ToArray().Length;
					conductioEnergy = 0;
					int index = 1;
					areaUnderCurve = inpWaveform[startIndex] * VCE_SAT[0];
					for (int i = startIndex + 1; i < stopIndex; i++)
					{
						if (index < length)
						{
							areaUnderCurve += (2 * inpWaveform[i] * VCE_SAT[index]);
						}
						index++;
					}
					areaUnderCurve += inpWaveform[stopIndex] * VCE_SAT[length - 1];
				}
				else
				{
					areaUnderCurve = inpWaveform[startIndex] * Vcesatvalue;
					for (int i = startIndex + 1; i < stopIndex; i++)
					{
						areaUnderCurve += (2 * inpWaveform[i] * Vcesatvalue);
					}
					areaUnderCurve += inpWaveform[stopIndex] * Vcesatvalue;
				}

			}
			conductioEnergy = areaUnderCurve * SamplingInterval / 2.0;
		}
		#endregion
		/// <summary>
		/// Assigns edge 0 to ON or OFF. A rising edge on the switch voltage starts a turn-off and a
		/// falling one a turn-on; with a gate source the roles are reversed. The type that starts
		/// first gets ceil(n/2) transitions and the other floor(n/2): five edges with a rising
		/// first switch-voltage edge give 3 OFF and 2 ON. A null buffer returns false with
		/// Int32.MinValue slots and zero counts.
		/// </summary>
		public bool findfirstEdgeisforTonToff(double[] edgeBuffer, int numberofEdges, String firstEdge, out int startTimeON, out int startTimeOFF)
		{
			if (edgeBuffer != null)
			{
				startTimeON = 0;
				startTimeOFF = 0;
				integralCyclesON = 1;
				integralCyclesOFF = 1;
				// This branch covers every case where edge 0 is a turn-off and the else-if covers
				// every remaining case, so exactly one branch runs for a non-null buffer.
				if (((firstEdge == "Rising") && !isGateVoltage) || ((firstEdge != "Rising") && isGateVoltage))
				{
					if (numberofEdges > 1)
					{
						startIndexOFF = edgeBuffer[0];
						startTimeOFF = 0;

						startIndexON = edgeBuffer[1];
						startTimeON = 1;
						integralCyclesOFF = ((numberofEdges % 2) + ((numberofEdges - (numberofEdges % 2)) / 2));
						integralCyclesON = (numberofEdges - integralCyclesOFF);
					}
					else if (numberofEdges == 1)
					{
						startTimeOFF = 0;
					}
				}
				else if (((firstEdge == "Rising") && isGateVoltage) || ((firstEdge != "Rising") && !isGateVoltage))
				{
					if (numberofEdges > 1)
					{
						startIndexON = edgeBuffer[0];
						startTimeON = 0;
						startIndexOFF = edgeBuffer[1];
						startTimeOFF = 1;
						integralCyclesON = ((numberofEdges % 2) + ((numberofEdges - (numberofEdges % 2)) / 2));
						integralCyclesOFF = (numberofEdges - integralCyclesON);
					}
					else if (numberofEdges == 1)
					{
						startTimeON = 0;
					}
				}
				return true;
			}
			integralCyclesOFF = 0;
			integralCyclesON = 0;
			startTimeON = Int32.MinValue;
			startTimeOFF = Int32.MinValue;
			return false;
		}

		/// <summary>
		/// Builds a trailing moving average of noOfSamplesAvg samples, each scaled by mulFactor;
		/// from index noOfSamplesAvg - 1 on, sample i is the mean of samples i - noOfSamplesAvg + 1
		/// to i. Samples 0 to 2 get their own start-up formulas. With a window of 4 and input 4, 8,
		/// 12, 16, sample 3 becomes 10. The input needs at least 3 samples.
		/// </summary>
		public bool mavFilter(INormalizedVector currentWaveform, out INormalizedVector filteredCurrentWfm, int mulFactor)
		{
			double sum = 0;
			//Fill 0's in output
			filteredCurrentWfm = new NormalizedVector();
			filteredCurrentWfm.Count = currentWaveform.Count;
			filteredCurrentWfm[0] = (currentWaveform[0] * mulFactor) / 4;
			filteredCurrentWfm[1] = (currentWaveform[0] * mulFactor + (currentWaveform[1] * mulFactor) / 4);
			filteredCurrentWfm[2] = (currentWaveform[0] + currentWaveform[1] * mulFactor +
														 ((currentWaveform[2] * mulFactor / 4)));

			for (int i = (noOfSamplesAvg - 1); i < currentWaveform.Count; i++)
			{
				sum = 0.0;
				for (int index = 0; index < noOfSamplesAvg; index++)
				{
					sum += (currentWaveform[(i - index)] * mulFactor);
				}

				sum /= noOfSamplesAvg;
				filteredCurrentWfm[i] = sum;
			}
			return true;
		}


		/// <summary>
		/// Finds, for each ON cycle, the first sample in a window around its turn-on edge at which
		/// current reaches the threshold. The threshold is iLevelPct percent of the peak (at least
		/// 10 percent) in percentage mode, or iLevelAbs otherwise, and with many edges it is
		/// refreshed each cycle from the peak current between two same-direction edges. The first
		/// argument only sets the result length, Count / 20 entries; slots for cycles without a
		/// crossing stay 0.
		/// </summary>
		public double[] calculateTenLevelIndexOnFilteredCur(INormalizedVector voltageWaveform, INormalizedVector currentWaveform, double[] edgeBuffer, int numberofEdges, int startTimeON, int startTimeOFF)
		{
			double[] tenVlevelArray = new double[voltageWaveform.Count / 20];
			if ((voltageWaveform != null) && (currentWaveform != null) && edgeBuffer != null)
			{

				bool isFirstCycle = false;
				if (startTimeON == 0)
				{
					isFirstCycle = true;
				}

				double tenIlevel = 0;
				double userIlevel = 0;
				//User level in percentage or absolute.
				if (levelUnits == "Percentage")
				{
					// Percent settings of 10 or less fall back to 10 percent: with a 20 A peak and
					// iLevelPct 5 the level is 2 A, and userIlevel 0.1 scales later per-cycle
					// peaks the same way.
					if ((iLevelPct) > 10)
					{
						tenIlevel = maxScopeSwitchCurrent * (iLevelPct / 100);
						userIlevel = (iLevelPct / 100);
					}
					else
					{
						tenIlevel = (maxScopeSwitchCurrent * 0.1);
						userIlevel = 0.1;
					}
				}
				else  //If Absolute.
				{
					tenIlevel = iLevelAbs;
				}

				//Find max value of current between On Off Cycle

				int first = 0, second = 0, count = 0;
				// With two edges only one crossing is searched: from halfway between the edges to
				// near the end of the range when the ON edge is second, or from the range start to
				// halfway between the edges when it is first.
				if (numberofEdges == 2)
				{
					if (startTimeON == 1)
					{
						first = (int)(edgeBuffer[startTimeON] - ((edgeBuffer[startTimeON] - edgeBuffer[startTimeON - 1]) / 2));
						second = (mStopIndex - 2);
					}
					else if (startTimeON == 0)
					{
						first = (mStartIndex);
						second = (int)(edgeBuffer[startTimeON] + ((edgeBuffer[startTimeON + 1] - edgeBuffer[startTimeON]) / 2));
					}
					for (int i = first; i < second; i++)
					{
						if (currentWaveform[i] >= tenIlevel)
						{
							tenVlevelArray[0] = i;
							break;
						}
					}
				}
				else if (numberofEdges == 1)
				{
					if (startTimeON == 1)
					{
						first = mStartIndex;
						second = (mStopIndex - 2);
					}
					else if (startTimeON == 0)
					{
						first = mStartIndex;
						second = (mStopIndex - 2);
					}
					for (int i = first; i < second; i++)
					{
						if (currentWaveform[i] >= tenIlevel)
						{
							tenVlevelArray[0] = i;
							break;
						}
					}

				}
				else
				{
					// The first window runs from halfway back to the previous edge (or the range
					// start when the ON edge is first) to halfway forward to the next edge. Edges
					// at 100, 300 and 500 with the ON edge in slot 1 give the window 200 to 400.
					if (startTimeON == 0)
					{
						first = mStartIndex;
						second = (int)(edgeBuffer[startTimeON] + ((edgeBuffer[startTimeON + 1] - edgeBuffer[startTimeON]) / 2));
					}
					else
					{
						first = (int)(edgeBuffer[startTimeON] - ((edgeBuffer[startTimeON] - edgeBuffer[startTimeON - 1]) / 2));
						second = (int)(edgeBuffer[startTimeON] + ((edgeBuffer[startTimeON + 1] - edgeBuffer[startTimeON]) / 2));
					}
					int firstLoopCondn = startTimeOFF;
					// Each pass refreshes the level from the peak between two same-direction
					// edges, searches the current window, and moves on to the ON edge two slots
					// later; later windows start a third of the gap before the edge instead of
					// half.
					for (int cycles = 0; cycles < integralCyclesON; cycles++)
					{
						double mCurrentMax = 0;
						int st = 0, spp = 0;
						double currentTemp = tenIlevel;
						if (isFirstCycle)
						{
							st = (int)(edgeBuffer[(startTimeON + 0)]);
							spp = (int)(edgeBuffer[(startTimeON + 2)]);
							calculateMax(currentWaveform, st, spp, out mCurrentMax);
							tenIlevel = (levelUnits == "Percentage") ? mCurrentMax * userIlevel : iLevelAbs;
						}
						else
						{
							// Near the end of the buffer there is no later same-direction edge, so
							// the previous level is kept.
							if ((firstLoopCondn + 2) > (numberofEdges - 1))
							{
								tenIlevel = currentTemp;
							}
							else
							{
								if ((firstLoopCondn - 2) < numberofEdges)
								{
									st = (int)(edgeBuffer[firstLoopCondn]);
									spp = (int)(edgeBuffer[firstLoopCondn + 2]);
								}
								else
								{
									spp = (int)(edgeBuffer[firstLoopCondn]);
									st = (int)(edgeBuffer[firstLoopCondn - 2]);
								}
								calculateMax(currentWaveform, st, spp, out mCurrentMax);
								if (spp == 0)
								{
									tenIlevel = currentTemp;
								}
								else
								{
									tenIlevel = (levelUnits == "Percentage") ? mCurrentMax * userIlevel : iLevelAbs;
								}
							}
							firstLoopCondn += 2;
						}
						isFirstCycle = false;
						for (int i = first; i < second; i++)
						{
							if (currentWaveform[i] >= tenIlevel)
							{
								tenVlevelArray[cycles] = i;
								break;
							}
						}

						count += 2;
						// Example: ON edges at 300 and 700 with an OFF edge at 500 make the second
						// window start at 700 - (700 - 500) / 3 = 634.
						first = (int)(edgeBuffer[(startTimeON + count)] - ((edgeBuffer[startTimeON + count] - edgeBuffer[(startTimeON + count) - 1]) / 3));
						// When no edge follows, the window extends to two samples before the end
						// of the range.
						if (((1 + startTimeON + count) < numberofEdges))
						{
							second = (int)(edgeBuffer[startTimeON + count] + ((edgeBuffer[(1 + startTimeON + count)] - edgeBuffer[(startTimeON + count)]) / 2));
						}
						else
						{
							second = (mStopIndex - 2);
						}
					}
				}
				return tenVlevelArray;
			}
			else
			{
				return tenVlevelArray;
			}

		}

		/// <summary>
		/// Compares the edge sample with the voltage level: in percentage mode it returns without
		/// output either way, and in absolute mode it writes a console message when the sample is
		/// below VLevelAbs. It changes no state.
		/// </summary>
		public void checkForedgeLevelLessThanVLevel(INormalizedVector inpWaveform, int stIndex, int stopIndex, int edgeIndex, double maxValue)
		{
			double percent = 0.0;
			if (levelUnits == "Percentage")
			{
				percent = 100 * (inpWaveform[edgeIndex] / maxValue);
				if (percent < (vLevelPct))
				{
					return;
				}
			}
			else
			{
				double actual = inpWaveform[edgeIndex];
				if (actual < (VLevelAbs))
				{
					Console.Write("The calculated edge at(Ref Level +/- Hysteresis/2)is less than Ton and Toff voltage level");
				}
			}
		}
		#region Previously Static.
		/// <summary>
		/// Writes "E487" to the console when the gate sample at edgeIndex is above 80 percent of
		/// maxValue; nothing else happens.
		/// </summary>
		public void checkForGateEdgeLevelLessThanEightyPercentLevel(INormalizedVector inpWfm, int stIndex, int stopIndex, int edgeIndex, double maxValue)
		{
			double percent = 100 * (inpWfm[edgeIndex] / maxValue);
			if (percent > (80))
			{
				Console.Write("E487");
			}
		}
		#endregion

		#region Previously Static.
		/// <summary>
		/// For each gate edge it walks backward from the edge to where the gate last stood on the
		/// near side of the crossing level: vgLevel for a rising gate edge and CalcLevel of the
		/// gate maximum for a falling one. The maximum covers samples 0 to mStopIndex - 1. The
		/// array has numberofEdges + 2 slots; when the period starts with a turn-on the pairs are
		/// written in order through k, otherwise into slots i and i + 1.
		/// </summary>
		public void find5perAnd80perEdgeonGateVolt(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, int startTimeON, double[] edgeBuffer, int numberofEdges)
		{
			gateVoltageIndex = new int[numberofEdges + 2];
			int k = 0;

			int eightyPercentLevelindex = 0;
			eightyPercentLevelindex = mStopIndex;

			double maxData = 0.0, minData = 0.0;
			WaveformMath.MinMax(edgeWaveform, 0, eightyPercentLevelindex - 1, ref minData, ref maxData);
			if (startTimeON == 0)
			{
				for (int i = 0; i < numberofEdges; i = (i + 2))
				{
					gateVoltageIndex[k] = MoveBackwardToRefLevel(edgeWaveform, 0, (vgLevel),
					                                                    "Rising", (int)Math.Ceiling(edgeBuffer[i]));
					if ((i + 1 < numberofEdges))
					{
						gateVoltageIndex[++k] = MoveBackwardToRefLevel(edgeWaveform, 0, (CalcLevel(maxData)),
					                                                        "Falling", (int)Math.Ceiling(edgeBuffer[i + 1]));
					}
					else
					{
						gateVoltageIndex[++k] = MoveBackwardToRefLevel(edgeWaveform, 0, (CalcLevel(maxData)),
					                                                        "Falling", mStopIndex - 0);
					}
					k++;
				}
			}
			else
			{
				for (int i = 0; i < numberofEdges; i = (i + 2))
				{
					gateVoltageIndex[i] = MoveBackwardToRefLevel(edgeWaveform, 0, (CalcLevel(maxData)),
					                                                    "Falling", (int)Math.Ceiling(edgeBuffer[i]));
					if ((i + 1 < numberofEdges))
					{
						gateVoltageIndex[i + 1] = MoveBackwardToRefLevel(edgeWaveform, 0, (vgLevel), "Rising",
					                                                        (int)Math.Ceiling(edgeBuffer[i + 1]));
					}
					else
					{
						gateVoltageIndex[i + 1] = MoveBackwardToRefLevel(edgeWaveform, 0, (vgLevel), "Rising",
					                                                        mStopIndex - 0);
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// 80 percent of a positive maximum, or 120 percent of a zero or negative one: 15 gives 12
		/// and -10 gives -12.
		/// </summary>
		private Func<double, double> CalcLevel = (_inp) =>
		                                        _inp > 0 ? (0.8*_inp) : (1.2*_inp);
		bool isSwitchON = true;
		public bool IsSwitchON
		{
			get { return isSwitchON; }
			set { isSwitchON = value; }
		}

	    /// <summary>
	    /// Walks back from stIndex while the sample is at or above the VgLevel property (tenVlevel
	    /// is not read) and returns the first index below it. Running past index 0 throws with the
	    /// code "1755".
	    /// </summary>
	    public int moveBackwardToTenLevelW(INormalizedVector inpWaveform, double tenVlevel, int stIndex)
	    {
            while (inpWaveform[stIndex] >= VgLevel)
            {
                stIndex--;
                if (stIndex < 0)
                {
                    throw new Exception("1755");
                }
            }
            return stIndex;
	    }
        /// <summary>
        /// Walks back from stopIndex toward stIndex while samples are at or above tenVlevel and
        /// returns the first index below the level, or stIndex if none is. Samples 0.1, 0.2, 3, 4,
        /// 5 at indexes 10 to 14 with level 1 return 11. When a stop is requested, stopIndex is
        /// returned unchanged.
        /// </summary>
        public int moveBackwardToTenLevelW(INormalizedVector inpWaveform, int stIndex, int stopIndex, double tenVlevel)
        {
            int stPrevious = stopIndex;
            if (!IsStopRequested())
            {
                for (; (inpWaveform[stopIndex] >= tenVlevel && stopIndex > stIndex); stopIndex--) ;

                stopIndex = stopIndex < 0 ? 0 : stopIndex;
            }
            if (stPrevious - stopIndex < 0)
            {
                throw new Exception("1755");
            }
            return stopIndex;
        }
		/// <summary>
		/// Looks backward from stopIndex (the filtered crossing) for the last sample at or below
		/// the level, not going below a lower bound. The bound is stIndex, moved 4 samples earlier
		/// (not below 0) when the sample at stIndex is already at or below the level. If no sample
		/// qualifies the bound itself is returned.
		/// </summary>
		public int moveBackwardToTenLevelWFilter(INormalizedVector currentWaveform, int stIndex, int stopIndex, double tenVlevel)
		{
			int t1Index = stIndex;
			if (!IsStopRequested())
			{
                if (currentWaveform[t1Index] <= tenVlevel)
                {
                    t1Index = ((t1Index - 4) < 0 ? 0 : (t1Index - 4));
                }

                for (int i = stopIndex; i >= t1Index; i--)
                {
                    if (currentWaveform[i] <= tenVlevel)
                    {
                        t1Index = i;
                        break;
                    }
                }
			}
			return t1Index;
		}
		#region Previously Static.
		/// <summary>
		/// Walks forward from stIndex to the first sample on the far side of refLevel: below it for
		/// "Falling", above it for any other slope. Both branches stop at stopIndex, so the result
		/// never passes stopIndex when stIndex starts at or before it. With "Falling", samples 10,
		/// 8, 3 from stIndex and level 5 return the index of 3.
		/// </summary>
		public int MoveForwardToRefLevel(INormalizedVector wfm, int stIndex, double refLevel,
																string firstEdgeSlope, int stopIndex)
		{
			if ((firstEdgeSlope == "Falling"))
			{
				while (wfm[stIndex] >= refLevel)
				{
                    if (stIndex > stopIndex - 1)
                    {
                        break;
                    }
					stIndex = stIndex + 1;
				}
				return stIndex;
			}
			else
			{
				while ((wfm[stIndex] <= refLevel) && stIndex <= stopIndex - 1)
				{
					stIndex = stIndex + 1;
				}

				return stIndex;

			}
		}
		#endregion
		#region Previously Static.
		/// <summary>
		/// Walks backward from fromIndex toward toIndex: for "Falling" past samples at or below
		/// refLevel, for other slopes past samples at or above it, and returns the first index on
		/// the other side, or toIndex. For current that has dropped to 0 after a turn-off, a
		/// "Falling" walk from a low sample returns the last sample above the level.
		/// </summary>
		public int MoveBackwardToRefLevel(INormalizedVector wfm, int toIndex, double refLevel,
																 string firstEdgeSlope, int fromIndex)
		{
			if ((firstEdgeSlope == "Falling"))
			{
				while (wfm[fromIndex] <= refLevel)
				{
				    if (fromIndex <= toIndex)
				    {
				        break;
				    }
					fromIndex = fromIndex - 1;
				}
				return fromIndex;

			}
			else
			{
				while ((wfm[fromIndex] >= refLevel) && fromIndex > toIndex)
				{
					fromIndex = fromIndex - 1;
				}
				return fromIndex;
			}
		}
		#endregion
		/// <summary>
		/// Reads deviceChannel from the "test" section of the settings (default "N-Channel") before
		/// delegating, so the setting also applies to later runs of SwitchingLossAlgorithm.
		/// </summary>
		public void findStartStopFromONtoONandOFFtoOFF(ISettings settings, INormalizedVector voltageWaveform, INormalizedVector currentWaveform,
																			 INormalizedVector edgeWaveform, int startTimeON, int startTimeOFF, double[] edgeBuffer,
																			 int numberofEdges, double[] filteredCurrentIndex, double maxScopeSwitchVoltage, out int[] startIndexONarray,
																			 out int[] stopIndexONarray, out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{

            this.deviceChannel = settings.GetString("test", "deviceChannel", "N-Channel");
			findStartStopFromONtoONandOFFtoOFF(voltageWaveform, currentWaveform,
																			 edgeWaveform, startTimeON, startTimeOFF, edgeBuffer,
																			 numberofEdges, filteredCurrentIndex, maxScopeSwitchVoltage, out startIndexONarray,
																			 out stopIndexONarray, out startIndexOFFarray, out stopIndexOFFarray);
		}

		/// <summary>
		/// Resets both cycle counters, then fills the ON and then the OFF index arrays; a stop
		/// request skips a search and leaves its freshly allocated zero arrays.
		/// </summary>
		public void findStartStopFromONtoONandOFFtoOFF(INormalizedVector voltageWaveform, INormalizedVector currentWaveform,
																			 INormalizedVector edgeWaveform, int startTimeON, int startTimeOFF, double[] edgeBuffer,
																			 int numberofEdges, double[] filteredCurrentIndex, double maxScopeSwitchVoltage, out int[] startIndexONarray,
																			 out int[] stopIndexONarray, out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{

			cyclesON = 0;
			cyclesOFF = 0;
			startIndexONarray = new int[numberofEdges];
			stopIndexONarray = new int[numberofEdges];
			startIndexOFFarray = new int[numberofEdges];
			stopIndexOFFarray = new int[numberofEdges];
			if (startTimeON != -1)
			{
				if (!IsStopRequested())
					findTONstartstopIndex(voltageWaveform, edgeWaveform, currentWaveform, startTimeON, startTimeOFF, edgeBuffer,
										  numberofEdges, integralCyclesON, filteredCurrentIndex, maxScopeSwitchVoltage, out cyclesON,
										  out startIndexONarray, out stopIndexONarray);
			}
			if (startTimeOFF != -1)
			{

				if (!IsStopRequested())
					findTOFFstartstopIndex(voltageWaveform, edgeWaveform, currentWaveform, startTimeON, startTimeOFF, edgeBuffer,
										   numberofEdges, integralCyclesOFF, filteredCurrentIndex, maxScopeSwitchVoltage, out cyclesOFF, out startIndexOFFarray,
										   out stopIndexOFFarray);
			}
		}

		/// <summary>
		/// Chooses the gate-based or switch-voltage-based ON search; both write cyclesON as the
		/// index of the last processed cycle.
		/// </summary>
		public void findTONstartstopIndex(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, INormalizedVector currentWaveform, int startTimeON, int startTimeOFF,
															double[] edgeBuffer, int numberofEdges, double integralofCyclesON,
															double[] filteredCurrentIndex, double maxScopeSwitchVoltage, out int cyclesON, out int[] startIndexONarray, out int[] stopIndexONarray)
		{
		
			cyclesON = 0;
			if (isGateVoltage)
			{
				cyclesON = findstartAndStopONwithGateV(voltageWaveform, edgeWaveform, startTimeON, edgeBuffer, numberofEdges, integralofCyclesON, gateVoltageIndex, out startIndexONarray, out stopIndexONarray);
			}
			else
			{
				cyclesON = findstartAndStopONwithSwitchV(voltageWaveform, edgeWaveform, currentWaveform, startTimeON, startTimeOFF, edgeBuffer, numberofEdges, integralofCyclesON,
					                                         filteredCurrentIndex, maxScopeSwitchVoltage, out startIndexONarray, out stopIndexONarray);
			}
		}

		public void findTOFFstartstopIndex(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, INormalizedVector currentWaveform, int startTimeON, int startTimeOFF,
																double[] edgeBuffer, int numberofEdges, double integralofCyclesOFF, double[] filteredCurrentIndex,
																double maxScopeSwitchVoltage, out int cyclesOFF, out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{

			cyclesOFF = 0;
			startIndexOFFarray = new int[numberofEdges];
			stopIndexOFFarray = new int[numberofEdges];
			if (isGateVoltage)
			{
				cyclesOFF = findstartAndStopOFFwithGateV(voltageWaveform, edgeWaveform, currentWaveform, startTimeOFF, edgeBuffer, numberofEdges, integralofCyclesOFF,
					                                         gateVoltageIndex, out startIndexOFFarray, out stopIndexOFFarray);
			}
			else
			{
				cyclesOFF = findstartAndStopOFFwithSwitchV(voltageWaveform, currentWaveform, startTimeON, startTimeOFF, edgeBuffer, numberofEdges, integralofCyclesOFF, maxScopeSwitchVoltage,
					                                         out startIndexOFFarray, out stopIndexOFFarray);
			}
		}

		/// <summary>
		/// Each turn-on starts at a gate crossing from gateVoltageIndex, read through a cursor that
		/// starts at slot 0 or 1 and advances by 2, and ends at the first later sample where switch
		/// voltage falls below the V level. With one or two edges the level comes from the
		/// whole-record voltage maximum; with more it is recomputed each cycle from the peak
		/// between two same-direction edges. With vLevelPct 5 and a 400 V peak the stop is the
		/// first sample after the gate crossing below 20 V.
		/// </summary>
		public int findstartAndStopONwithGateV(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, int startTimeON, double[] edgeBuffer,
																	 int numberofEdges, double integralofCyclesON, int[] gateVoltageIndex, out int[] startIndexONarray,
																	 out int[] stopIndexONarray)
		{
			startIndexONarray = new int[numberofEdges];
			stopIndexONarray = new int[numberofEdges];
			int iterations = 1;
			int counter = 0;
			int count = startTimeON;

			cyclesON = 0;
			int st = mStartIndex;
			double mVoltageMax = 0, mCurrentMax = 0;

			int sp, spp;
			int mod = startTimeON == 0 ? 0 : 1;
			if (numberofEdges == 1)
			{
				sp = mStopIndex - 0;
				st = mStartIndex;
				startIndexONarray[0] = gateVoltageIndex[0];
				mVoltageMax = voldata.Max();
				double userLevel, userILevel;
				convertPercentToAbsLevel(0, mVoltageMax, out userLevel, out userILevel);
				stopIndexONarray[0] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[0], (userLevel), "Falling",
					                                            mStopIndex - 0);
			}
			else if (numberofEdges == 2)
			{
				sp = (int)edgeBuffer[0];
				count = ((int)(edgeBuffer[1] - edgeBuffer[0]) / 2);
				st = mStartIndex;
				startIndexONarray[0] = gateVoltageIndex[0];
				mVoltageMax = voldata.Max();
				double userLevel, userILevel;
				convertPercentToAbsLevel(0, mVoltageMax, out userLevel, out userILevel);
				stopIndexONarray[0] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[mod], (userLevel), "Falling",
					                                            mStopIndex - 0);
			}
			else
			{
				if (startTimeON > 0)
				{
					int newCount = (int)Math.Abs((startIndexON - startIndexOFF) / 2);
				}
				if (((startTimeON + 1) < numberofEdges))
				{
					sp = (int)edgeBuffer[startTimeON];
					count = ((int)(edgeBuffer[(startTimeON + 1)] - edgeBuffer[startTimeON]) / 2);
				}
				else
				{
					sp = (mStopIndex - 0);
				}
				// The multi-edge loop starts from the stored peak switch voltage and replaces it
				// with the per-window peak whenever a later same-direction edge exists.
				mVoltageMax = maxScopeSwitchVoltage;
				for (int cycles = 0; cycles < integralofCyclesON; cycles++)
				{
					if (!IsStopRequested())
					{
						cyclesON = cycles;
						startIndexONarray[cycles] = (gateVoltageIndex[mod]);
						double temp = mVoltageMax;
						double tmpCurr = mCurrentMax;
						double refLevel, Ilevel;
						convertPercentToAbsLevel(0, mVoltageMax, out refLevel, out Ilevel);
						if ((startTimeON + 2) > (numberofEdges - 1))
						{
							mVoltageMax = temp;
							mCurrentMax = tmpCurr;
						}
						else
						{
						    int i;
						    if ((startTimeON - 2) < numberofEdges)
							{
								i = (int)(edgeBuffer[startTimeON]);
								spp = (int)(edgeBuffer[(startTimeON + 2)]);
							}
							else
							{
								spp = (int)(edgeBuffer[startTimeON]);
								i = (int)(edgeBuffer[(startTimeON - 2)]);
							}
							double mCurrentMin = 0;
							WaveformMath.MinMax(voltageWaveform, i, spp,
													ref mCurrentMin, ref mVoltageMax);
							// A window ending at index 0 points at an unused buffer slot, so the
							// previous peaks are restored.
							if (spp == 0)
							{
								mVoltageMax = temp;
								mCurrentMax = tmpCurr;
							}
						}

						convertPercentToAbsLevel(0, mVoltageMax, out refLevel, out Ilevel);

						stopIndexONarray[cycles] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[mod], (refLevel),
							                                                 "Falling", mStopIndex - 0);
						mod += 2;
						// The loop ends once the next same-direction edge would lie past the edge
						// count.
						if ((startTimeON + 2) > numberofEdges)
						{
							break;
						}
						count = (int)((edgeBuffer[(startTimeON + 2)] - edgeBuffer[(startTimeON + 1)]) / 2);
						if (((startTimeON + 2) + 1) >= numberofEdges)
						{
							count = mStopIndex - 0;
						}
						else {
							count = (int)((edgeBuffer[(startTimeON + 2)] - edgeBuffer[((startTimeON + 2) + 1)]) / 2);
						}

						counter += 1;
						iterations += 2;
						startTimeON += 2;

						if (numberofEdges >= startTimeON)
						{
							startIndexON = (edgeBuffer[startTimeON]);
						}

					}

				}
			}
			return cyclesON;
		}

		public int findstartAndStopOFFwithGateV(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, INormalizedVector currentWaveform, int startTimeOFF,
																	  double[] edgeBuffer, int numberofEdges, double integralofCyclesOFF, int[] gateVoltageIndex,
																	  out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{
			startIndexOFFarray = new int[numberofEdges];
			stopIndexOFFarray = new int[numberofEdges];
			int iterations = 1;
			int counter = 1;
			int count = startTimeOFF;

			cyclesOFF = 0;
			int st = mStartIndex;
			double mVoltageMax = 0, mCurrentMax = 0;
			int sp;
			int mod = startTimeOFF == 0 ? 0 : 1;
			if (numberofEdges == 1)
			{
				sp = mStopIndex - 0;
				st = mStartIndex;
				mVoltageMax = maxScopeSwitchVoltage;
				mCurrentMax = maxScopeSwitchCurrent;
				double userVLevel, userILevel;
				convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out userVLevel, out userILevel);
				startIndexOFFarray[0] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[0], userVLevel,
																												 "Rising", mStopIndex - 2);
				stopIndexOFFarray[0] = MoveForwardToRefLevel(currentWaveform, gateVoltageIndex[0], userILevel,
																												"Falling", mStopIndex - 2);
			}
			else if (numberofEdges == 2)
			{
				if (startTimeOFF == 0)
				{
					sp = (int)edgeBuffer[0];
					count = ((int)(edgeBuffer[1] - edgeBuffer[0]) / 2);
					st = mStartIndex;
					calculateMax(voltageWaveform, mStartIndex, mStopIndex, out mVoltageMax);
					calculateMax(currentWaveform, mStartIndex, mStopIndex, out mCurrentMax);
					double userVLevel, userILevel;
					convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out userVLevel, out userILevel);
					startIndexOFFarray[0] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[mod],
																													 userVLevel, "Rising", mStopIndex);
					stopIndexOFFarray[0] = MoveForwardToRefLevel(currentWaveform, gateVoltageIndex[mod], userILevel,
																													"Falling", mStopIndex);
				}

			}
			else
			{
				if ((((startIndexOFF > mStartIndex) && (startTimeOFF > 1))))
				{
					int stopCount = (int)(Math.Abs(((startIndexOFF) - (startIndexOFF - 1)) / 2));
				}


				if (((startTimeOFF + 1) <= numberofEdges))
				{
					sp = (int)edgeBuffer[startTimeOFF];
					count = ((int)(edgeBuffer[(startTimeOFF + 1)] - edgeBuffer[startTimeOFF]) / 2);
				}
				else
				{
					sp = (mStopIndex - 0);
				}
				mVoltageMax = maxScopeSwitchVoltage;
				mCurrentMax = maxScopeSwitchCurrent;
				for (int cycles = 0; cycles < integralofCyclesOFF; cycles++)
				{
					if (!IsStopRequested())
					{
						cyclesOFF = cycles;

						double temp = mVoltageMax;
						double tmpCurr = mCurrentMax;
						if ((startTimeOFF + 2) > (numberofEdges - 1))
						{
							mVoltageMax = temp;
							mCurrentMax = tmpCurr;
						}
						else
						{
							// After the first cycle the peak window looks back to the previous
							// same-direction edge; in the first cycle it looks forward two edges.
							if (startTimeOFF > 1)
							{
								st = (int)(edgeBuffer[(startTimeOFF - 2)]);
								sp = (int)(edgeBuffer[(startTimeOFF)]);
							}
							else
							{
								st = (int)(edgeBuffer[(startTimeOFF)]);
								sp = (int)(edgeBuffer[(startTimeOFF + 2)]);
							}
							calculateMax(currentWaveform, st, sp,out mCurrentMax);
							calculateMax(voltageWaveform, st, sp,out mVoltageMax);
							if (sp == 0)
							{
								mVoltageMax = temp;
								mCurrentMax = tmpCurr;
							}
						}
						double userVLevel, userILevel;
						convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out userVLevel, out userILevel);
						startIndexOFFarray[cycles] = MoveForwardToRefLevel(voltageWaveform, gateVoltageIndex[mod],
																														 userVLevel, "Rising", mStopIndex);
						stopIndexOFFarray[cycles] = MoveForwardToRefLevel(currentWaveform, gateVoltageIndex[mod], userILevel,
																														"Falling", mStopIndex);
						mod += 2;
						if (((startTimeOFF + 2) > numberofEdges)) { break; }
						count = (int)((edgeBuffer[(startTimeOFF + 2)] - edgeBuffer[(startTimeOFF + 1)]) / 2);
						if (((startTimeOFF + 2) + 1) >= numberofEdges)
						{
							count = (mStopIndex - 0);
						}
						else {
							count = (int)((edgeBuffer[(startTimeOFF + 2)] - edgeBuffer[((startTimeOFF + 2) + 1)]) / 2);
						}
						counter += 1;
						iterations += 2;
						startTimeOFF += 2;
						if ((numberofEdges >= startTimeOFF))
						{
							startIndexOFF = (edgeBuffer[startTimeOFF]);
						}
					}

				}
			}
			return cyclesOFF;
		}

		/// <summary>
		/// Each turn-on is searched in a window st to sp around its ON edge, from halfway back to
		/// the previous edge to halfway forward to the next. The start is where current last stood
		/// below its level before rising, taken from the filtered crossing when the filter is on;
		/// the stop is the first sample from st where switch voltage falls below the V level.
		/// Levels are refreshed per cycle from peaks between two same-direction edges. With three
		/// or more edges cycles are only searched when the first ON edge lies after the range
		/// start.
		/// </summary>
		public int findstartAndStopONwithSwitchV(INormalizedVector voltageWaveform, INormalizedVector edgeWaveform, INormalizedVector currentWaveform, int startTimeON, int startTimeOFF,
																		  double[] edgeBuffer, int numberofEdges, double integralofCyclesON, double[] filteredCurrentIndex,
																		  double maxScopeSwitchVoltage, out int[] startIndexONarray, out int[] stopIndexONarray)
		{
			startIndexONarray = new int[numberofEdges];
			stopIndexONarray = new int[numberofEdges];
			int iterations = 1;
			int counter = 0;
			int count = startTimeON;
			int tmpstartTimeOFF = startTimeOFF;
			Boolean isFirstCycle = false;
			if (startTimeON == 0)
			{
				isFirstCycle = true;
			}
			cyclesON = 0;
			double mVoltageMax, mCurrentMax;
			int st = mStartIndex;
			int sp = 0;
			int refStart = 0;
			int refStop = 0;
			double maxValue = 0;
			if (numberofEdges == 1)
			{
				sp = (mStopIndex - 2);
				st = mStartIndex;
				mVoltageMax = maxScopeSwitchVoltage;
				mCurrentMax = maxScopeSwitchCurrent;
				double userILevel, userVLevel;
				convertPercentToAbsLevel(0, mVoltageMax, out userVLevel, out userILevel);
				if (isFilterEnabled)
				{
					startIndexONarray[0] = MoveBackwardToRefLevel(currentWaveform, st, st, "Falling",
					                                              (int)filteredCurrentIndex[0]);
				}
				else {
					startIndexONarray[0] = moveBackwardToTenLevelW(currentWaveform, st, sp, userILevel);
				}
				stopIndexONarray[0] = MoveForwardToRefLevel(voltageWaveform, st, (userVLevel), "Falling", sp);
			}
			else if (numberofEdges == 2)
			{
				if (startTimeON == 0)
				{
					sp = (int)(edgeBuffer[0] + ((edgeBuffer[1] - edgeBuffer[0]) / 2));
					st = mStartIndex;
				}
				else if (startTimeON == 1)
				{
					sp = (mStopIndex - 2);
					st = ((int)(edgeBuffer[1] - ((edgeBuffer[1] - edgeBuffer[0]) / 2)));
				}

				calculateMax(currentWaveform, mStartIndex, mStopIndex, out mCurrentMax);
				calculateMax(voltageWaveform, mStartIndex, mStopIndex, out mVoltageMax);
				double userILevel, userVLevel;
				convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out userVLevel, out userILevel);

				if (isFilterEnabled)
				{
					startIndexONarray[0] = MoveBackwardToRefLevel(currentWaveform, st, st, "Falling",
						                                              (int)filteredCurrentIndex[0]);
				}
				else {
					startIndexONarray[0] = moveBackwardToTenLevelW(currentWaveform, st, sp, userILevel);
				}
				stopIndexONarray[0] = MoveForwardToRefLevel(voltageWaveform, st, (userVLevel), "Falling", sp);
			}

			else if (startIndexON > mStartIndex)
			{

				// Example: an ON edge at 300 and an OFF edge at 100 give count1 = 100, so the
				// first window starts at 200.
				if (startTimeON > 0)
				{
					//First Cycle Generated out of multiple Cycles.
					int count1 = (int)(Math.Abs((startIndexON - startIndexOFF) / 2));
					st = (int)(startIndexON) - count1;
				}
				else {
					//First Cycle Generated out of multiple Cycles.
					int count1 = (int)(Math.Abs((startIndexON - mStartIndex) / 2));
					st = (int)(startIndexON) - count1;
				}

				if (((startTimeON + 1) < numberofEdges))
				{
					sp = (int)(edgeBuffer[startTimeON] + ((edgeBuffer[(startTimeON + 1)] - edgeBuffer[startTimeON]) / 2));
					count = ((int)(edgeBuffer[(startTimeON + 1)]));
				}
				else
				{
					sp = (mStopIndex - 2);
					count = (mStopIndex);
				}
				mCurrentMax = maxScopeSwitchCurrent;
				mVoltageMax = maxScopeSwitchVoltage;
				for (int cycles = 0; cycles < integralofCyclesON; cycles++)
				{
					if (!IsStopRequested())
					{
						cyclesON = cycles;
						double temp = mVoltageMax;
						double tmpCurr = mCurrentMax;
						// The first cycle takes its peaks from its ON edge to the next ON edge;
						// later cycles use windows anchored on the OFF edges through
						// tmpstartTimeOFF.
						if (isFirstCycle)
						{
							refStart = (int)edgeBuffer[(startTimeON + 0)];

							refStop = (int)(edgeBuffer[(startTimeON + 2)]);
							calculateMax(voltageWaveform, refStart, refStop,out mVoltageMax);
							calculateMax(currentWaveform, refStart, refStop,out mCurrentMax);
						}
						else
						{
							if ((tmpstartTimeOFF + 2) > (numberofEdges - 1))
							{
								mVoltageMax = temp;
								mCurrentMax = tmpCurr;
							}
							else
							{
								if ((tmpstartTimeOFF - 2) < numberofEdges)
								{
									refStart = (int)edgeBuffer[(tmpstartTimeOFF + 0)];
									refStop = (int)edgeBuffer[(tmpstartTimeOFF + 2)];
								}
								else
								{
									refStop = (int)edgeBuffer[(tmpstartTimeOFF + 0)];
									refStart = (int)edgeBuffer[(tmpstartTimeOFF - 2)];
								}

								double mVoltageMin = 0;
								WaveformMath.MinMax(voltageWaveform, refStart, refStop, ref mVoltageMin, ref mVoltageMax);
								// With the filter on the current peak is not refreshed per cycle,
								// since the start comes from the precomputed crossing.
								if (!isFilterEnabled)
								{
									double mCurrentMin = 0;
									WaveformMath.MinMax(currentWaveform, refStart, refStop, ref mCurrentMin, ref mCurrentMax);
								}
								if (refStop == 0)
								{
									mVoltageMax = temp;
									mCurrentMax = tmpCurr;
								}
							}
							tmpstartTimeOFF += 2;
						}
						double tenVlevel;
						// convertPercentToAbsLevel returns the voltage level first, so maxValue
						// holds the V level and tenVlevel the current level.
						convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out maxValue, out tenVlevel);
						isFirstCycle = false;
						if (isFilterEnabled)
						{
							startIndexONarray[cycles] = moveBackwardToTenLevelWFilter(currentWaveform, st,
							                                                          (int)filteredCurrentIndex[cycles],
							                                                          tenVlevel);

						}
						else {
							startIndexONarray[cycles] = MoveBackwardToRefLevel(currentWaveform, st, tenVlevel, "Rising",
								                                                   sp);
						}


						stopIndexONarray[cycles] = MoveForwardToRefLevel(voltageWaveform, st, (maxValue), "Falling", sp);
						if (((startTimeON + 2) >= numberofEdges))
						{
							break;
						}
						// The next window centres on the ON edge two slots later: an OFF edge at
						// 500 and an ON edge at 700 give st = 600.
						st = (int)(edgeBuffer[(startTimeON + 2)] -
								   ((edgeBuffer[(startTimeON + 2)] - edgeBuffer[(startTimeON + 1)]) / 2));
						if (((startTimeON + 2) + 1) >= numberofEdges)
						{
							sp = (mStopIndex - 2);
						}
						else {
							sp = (int)(edgeBuffer[(startTimeON + 2)] + ((edgeBuffer[((startTimeON + 2) + 1)] -
																			edgeBuffer[(startTimeON + 2)]) / 2));
						}
						counter += 1;
						iterations += 2;
						startTimeON += 2;
						if (numberofEdges >= startTimeON)
						{
							startIndexON = (int)(edgeBuffer[startTimeON]);
							//First Edge Generated out of multiple Cycles.
							startIndexOFF = (int)(edgeBuffer[startTimeON - 1]);
						}
					}
				}
			}
			return cyclesON;
		}

		public int findstartAndStopOFFwithSwitchV(INormalizedVector voltageWaveform, INormalizedVector currentWaveform, int startTimeON, int startTimeOFF,
																			double[] edgeBuffer, int numberofEdges, double integralofCyclesOFF, double maxScopeSwitchVoltage,
																			out int[] startIndexOFFarray, out int[] stopIndexOFFarray)
		{
			if (voltageWaveform == null || currentWaveform == null || edgeBuffer == null)
			{
				stopIndexOFFarray = null;
				startIndexOFFarray = null;
				return 0;
			}

			startIndexOFFarray = new int[numberofEdges];
			stopIndexOFFarray = new int[numberofEdges];
			int iterations = 1;
			int counter = 1;
			int count = startTimeOFF;


			cyclesOFF = 0;
			double mVoltageMax, mCurrentMax;
			int st = mStartIndex;
			int sp = 0;
			int refStart = 0;
			int refStop = 0;
			double maxValue = 0;
			double tenVlevel = 0;
			mCurrentMax = curdata.Max();
			mVoltageMax = voldata.Max();
			// Output order is voltage level then current level, so tenVlevel holds the V level and
			// maxValue the current level here.
			convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out tenVlevel, out maxValue);
			if (numberofEdges == 1)
			{
				sp = (mStopIndex - 2);
				st = mStartIndex;
				startIndexOFFarray[0] = moveBackwardToTenLevelW(voltageWaveform, st, sp, tenVlevel);
				stopIndexOFFarray[0] = MoveForwardToRefLevel(currentWaveform, st, (maxValue), "Falling", sp);
			}
			else if (numberofEdges == 2)
			{
				if (startTimeOFF == 0)
				{
					sp = (int)(edgeBuffer[0] + ((edgeBuffer[1] - edgeBuffer[0]) / 2));
					st = mStartIndex;
				}
				else if (startTimeOFF == 1)
				{
					sp = mStopIndex - 2;
					st = ((int)(edgeBuffer[1] - ((edgeBuffer[1] - edgeBuffer[0]) / 2)));
				}
				startIndexOFFarray[0] = moveBackwardToTenLevelW(voltageWaveform, st, sp, tenVlevel);
				stopIndexOFFarray[0] = MoveForwardToRefLevel(currentWaveform, st, (maxValue), "Falling", sp);
			}
			else
			{
				if (startTimeOFF > 0)
				{
					//First Cycle Generated out of multiple Cycles.
					int count1 = (int)Math.Abs((edgeBuffer[startTimeOFF] - edgeBuffer[startTimeOFF - 1]) / 2);
					st = (int)(edgeBuffer[startTimeOFF] - count1);
				}
				else {
					st = (mStartIndex);
				}
				if (((startTimeOFF + 1) <= numberofEdges))
				{
					sp = (int)(edgeBuffer[startTimeOFF] + ((edgeBuffer[(startTimeOFF + 1)] -
														 edgeBuffer[startTimeOFF]) / 2));
					count = ((int)(edgeBuffer[(startTimeOFF + 1)] - edgeBuffer[startTimeOFF]) / 2);
				}
				for (int cycles = 0; cycles < integralofCyclesOFF; cycles++)
				{
					if (!IsStopRequested())
					{
						cyclesOFF = cycles;
						double temp = mVoltageMax;
						double tmpCurr = mCurrentMax;
						if ((startTimeOFF + 2) > (numberofEdges - 1))
						{

							mVoltageMax = temp;
							mCurrentMax = tmpCurr;
						}
						else
						{
							if (startTimeOFF > 1)
							{
								refStart = (int)edgeBuffer[(startTimeOFF - 2)];
								refStop = (int)edgeBuffer[(startTimeOFF)];

							}
							else
							{
								refStart = (int)edgeBuffer[(startTimeOFF)];
								refStop = (int)edgeBuffer[(startTimeOFF + 2)];
							}
							// A window ending at index 0 points at an unused buffer slot, so the
							// previous peaks are kept.
							if (refStop == 0)
							{
								mVoltageMax = temp;
								mCurrentMax = tmpCurr;
							}
							else
							{
								calculateMax(currentWaveform, refStart, refStop,out mCurrentMax);
								calculateMax(voltageWaveform, refStart, refStop,out mVoltageMax);
							}
						}
						double userILevel, userVLevel;
						convertPercentToAbsLevel(mCurrentMax, mVoltageMax, out userVLevel, out userILevel);

						startIndexOFFarray[cycles] = moveBackwardToTenLevelW(voltageWaveform, st, sp, userVLevel);

						stopIndexOFFarray[cycles] = MoveForwardToRefLevel(currentWaveform, st, (userILevel),
																				 "Falling", sp);
						if ((startTimeOFF + 2) > numberofEdges)
						{
							break;
						}
						st = (int)(edgeBuffer[(startTimeOFF + 2)] - ((edgeBuffer[(startTimeOFF + 2)] -
																	edgeBuffer[(startTimeOFF + 1)]) / 2));
						if (((startTimeOFF + 2) + 1) >= numberofEdges)
						{
							sp = (mStopIndex - 2);
						}
						else {
							sp = (int)((edgeBuffer[(startTimeOFF + 2)]) + (((edgeBuffer[((startTimeOFF + 2) + 1)] -
																			edgeBuffer[(startTimeOFF + 2)]) / 2)));
						}
						counter += 1;
						iterations += 2;
						startTimeOFF += 2;
						if ((numberofEdges > startTimeOFF))
						{
							startIndexOFF = (edgeBuffer[startTimeOFF]);
						}
					}

				}
			}
			return cyclesOFF;
		}


		/// <summary>
		/// Convert Levels in to Percentage or Absolute.
		/// </summary>
		/// <param name="maxSWC"></param>
		/// <param name="maxSWV"></param>
		/// <param name="lowLevelVol"></param>
		/// <param name="lowLevelCur"></param>
		public void convertPercentToAbsLevel(double maxSWC, double maxSWV, out double lowLevelVol, out double lowLevelCur)
		{
			// In percentage mode the levels scale the given maxima: vLevelPct 5 with maxSWV 400 V
			// gives 20 V, and iLevelPct 5 with maxSWC 20 A gives 1 A. Any other unit string
			// returns vLevelAbs and iLevelAbs and ignores the maxima; callers that pass 0 for
			// maxSWC get a 0 A current level in percentage mode.
			if (levelUnits == "Percentage")
			{
				lowLevelVol = (((vLevelPct / 100) * maxSWV));
				lowLevelCur = ((iLevelPct / 100) * maxSWC);
			}
			else {
				lowLevelVol = vLevelAbs;
				lowLevelCur = iLevelAbs;
			}
		}


		/// <summary>
		/// Chooses the calculation from the edge count. Two edges: one ON and one OFF energy,
		/// losses left at 0. Three edges with more OFF than ON transitions: one ON energy, OFF
		/// energies summed for their average, and losses as the first ON and first OFF energy
		/// divided by the time from the first to the last OFF start. One edge: only the energy of
		/// the transition present. Every other count goes to the general branch, which optionally
		/// conditions the current and hands per-cycle work to CalculateEnergyAndLossForEachCycle.
		/// </summary>
		public void calculateEnergyTonToff(INormalizedVector voltageWaveform, INormalizedVector currentWaveform,
																 double[] edgeBuffer, int numberOfEdges, double integraofCyclesON, double integraofCyclesOFF,
																 int startTimeON, int startTimeOFF, int cyclesON, int cyclesOFF, int[] startIndexONarray,
																 int[] stopIndexONarray, int[] startIndexOFFarray, int[] stopIndexOFFarray)
		{
			int startFirst = -1;
			int lastLoopCount = 0;
			int lossLoopCount = 0;
			//Only Edges On present.
			if ((numberOfEdges == 2))
			{
				tONAvgLoss = 0.0;
				tOFFAvgLoss = 0.0;
				totalLoss = 0;
				maxtOFFEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexOFFarray[0],
															stopIndexOFFarray[0]);
				mintOFFEnergy = maxtOFFEnergy;
				maxtONEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexONarray[0],
														   stopIndexONarray[0]);
				mintONEnergy = maxtONEnergy;
				totalEnergy = 0;
				averageTONEnergy = maxtONEnergy;
				averageTOFFEnergy = maxtOFFEnergy;
				minTonLoss = 0;
				maxTonLoss = 0;
				minToffLoss = 0;
				maxToffLoss = 0;
				return;
			}
			else if ((numberOfEdges == 3) && (integraofCyclesOFF > integraofCyclesON))
			{
				maxtONEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexONarray[0],
														   stopIndexONarray[0]);
				maxtOFFEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexOFFarray[0],
															stopIndexOFFarray[0]);
				mintONEnergy = maxtONEnergy;
				mintOFFEnergy = maxtOFFEnergy;
				double energy1 = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexONarray[0],
															 stopIndexONarray[0]);
				double EnergyON = energy1;
				double EnergyOFF1 = 0.0;
				// Loop for Off Energy Min and Max.
				for (int i = 0; i < integraofCyclesOFF; i++)
				{
					energy1 = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexOFFarray[i], stopIndexOFFarray[i]);
					if (energy1 > maxtOFFEnergy)
					{
						maxtOFFEnergy = energy1;
					}
					if (energy1 < mintOFFEnergy)
					{
						mintOFFEnergy = energy1;
					}
					EnergyOFF1 = EnergyOFF1 + energy1;
				}
				double patNum;
				patNum = calculateAreaofResultantWfm(voltageWaveform, currentWaveform,
																					startIndexOFFarray[0], stopIndexOFFarray[0]);
                // Duration from the first to the last processed OFF start; starts at samples 100
                // and 1100 at 1 ns give 1 µs, and 2 µJ of ON energy then gives 2 W.
                double duration = (startIndexOFFarray[cyclesOFF] - startIndexOFFarray[0]) *
								   voltageWaveform.Horizontal.Spacing;
				int index = startIndexOFFarray[cyclesOFF];
				int temp = startIndexOFFarray[0];
				tONAvgLoss = EnergyON / duration;
				tOFFAvgLoss = patNum / duration;

				// With RdsOn enabled the total adds a conduction term from the RdsOn model for
				// MOSFETs and from the saturation-voltage model otherwise; without it the total is
				// the whole v·i integral over the same span divided by its duration.
				if (rdsOnEnabled)
				{
					double conductionLoss = 0.0;
					if (deviceType == "MOSFET")
						conductionLoss = calculateConductionLoss(currentWaveform, temp, index);
					else
						conductionLoss = calculateConductionLossUsingVceSAT(currentWaveform, temp, index);
					totalLoss = conductionLoss + tONAvgLoss + tOFFAvgLoss;
				}
				else {
				    totalLoss = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, temp,
				                                            index)/duration;									   
				}
				totalEnergy = totalLoss * duration;         //knowing totalLoss    
				// Negative energy minima from the integrals are reported as 0.
				if (mintONEnergy < 0)
				{
					mintONEnergy = 0;
				}
				if (mintOFFEnergy < 0)
				{
					mintOFFEnergy = 0;
				}
				averageTONEnergy = EnergyON;
				averageTOFFEnergy = EnergyOFF1 / integraofCyclesOFF;

				minTonLoss = tONAvgLoss;  //We dont care about lossON because no parameter in UI i.e perticular single cycle
				maxTonLoss = tONAvgLoss;  //not possible to decide whose average (from available average of lossON of 3 cycles)
				minToffLoss = tOFFAvgLoss;
				maxToffLoss = tOFFAvgLoss;
				return;
			}
			else if ((numberOfEdges == 1))
			{
				if (startTimeON == 0)
				{
					tONAvgLoss = 0;
					tOFFAvgLoss = 0.0;
					totalLoss = 0;
					maxtOFFEnergy = 0;
					mintOFFEnergy = 0;
					maxtONEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexONarray[0],
															   stopIndexONarray[0]);
					mintONEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexONarray[0],
							stopIndexONarray[0]);
					averageTONEnergy = maxtONEnergy;
					totalEnergy = 0;
					minTonLoss = 0;
					maxTonLoss = 0;
					minToffLoss = 0;
					maxToffLoss = 0;
					return;
				}
				else if (startTimeOFF == 0)
				{
					tONAvgLoss = 0;
					tOFFAvgLoss = 0;
					totalLoss = 0;
					maxtOFFEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexOFFarray[0],
							stopIndexOFFarray[0]);
					mintOFFEnergy = calculateAreaofResultantWfm(voltageWaveform, currentWaveform, startIndexOFFarray[0],
							stopIndexOFFarray[0]);
					maxtONEnergy = 0;
					mintONEnergy = 0;
					totalEnergy = 0;
					averageTOFFEnergy = maxtOFFEnergy;
					minTonLoss = 0;
					maxTonLoss = 0;
					minToffLoss = 0;
					maxToffLoss = 0;
					return;
				}

			}
			else
			{
				bool entryIntoLossComputation = false;
				// Both branches take cyclesON, so the number of cycles evaluated follows the ON
				// search.
				if (cyclesON > cyclesOFF || cyclesON == cyclesOFF)
				{
					lastLoopCount = cyclesON;
				}
				else if (cyclesOFF > cyclesON)
				{
					lastLoopCount = cyclesON;
				}

				if (cyclesON >= 1)
				{
					entryIntoLossComputation = true;             //generalization statement.
				}

				// startFirst tells makeZeroAfterSwitchingOFF which transition comes first: 1 when
				// edge 0 is a turn-off, 0 when it is a turn-on, and -1 when conditioning is off or
				// neither slot is 0.
				if (signalConditioning)
				{
					if (startTimeOFF == 0)
					{
						startFirst = 1;
					}
					else if (startTimeON == 0)
					{
						startFirst = 0;
					}
				}

				int indexComputaton1 = stopIndexONarray[lastLoopCount];
				int indexComputaton2;
				if (startTimeON == 0)
				{
					indexComputaton2 = startIndexONarray[0];
				}
				else
				{
					indexComputaton2 = startIndexONarray[1];
				}
				if (numberOfEdges >= 2)
				{
					if (entryIntoLossComputation)
					{
						lossLoopCount = lastLoopCount;
					}
				}

				Double[] currdataTest = curdata;
				// currdataTest is the same array as curdata, so conditioning changes curdata for
				// every later reader, including the plot slices.
				if (signalConditioning)
				{
					makeZeroAfterSwitchingOFF(stopIndexOFFarray, startIndexONarray, cyclesON, cyclesOFF, integraofCyclesON,
											  integraofCyclesOFF, mStopIndex, startFirst, startTimeON, currentWaveform, out currdataTest);	
				}
				// First-cycle energies seed the min/max trackers;
				// CalculateEnergyAndLossForEachCycle widens them when at least one complete cycle
				// exists, and otherwise the loss fields keep these energies.
				maxtONEnergy = calculateAreaofResultantWfm(voltageWaveform, currdataTest, startIndexONarray[0], stopIndexONarray[0]);
				maxtOFFEnergy = calculateAreaofResultantWfm(voltageWaveform, currdataTest, startIndexOFFarray[0],
															stopIndexOFFarray[0]);
				mintONEnergy = maxtONEnergy;
				mintOFFEnergy = maxtOFFEnergy;

				minTonLoss = maxtONEnergy;
				maxTonLoss = maxtONEnergy;
				minToffLoss = maxtOFFEnergy;
				maxToffLoss = maxtOFFEnergy;

				if (lossLoopCount >= 1)
				{
					CalculateEnergyAndLossForEachCycle(voltageWaveform, currdataTest, lastLoopCount, integraofCyclesON);
				}
			}
		}

		#region Previously Static
		/// <summary>
		/// Trapezoidal integral of inpWaveform1 × inpWaveform2 that stops before stopIndex, unlike
		/// the vector/vector overload which includes it. Powers 0, 100 and 100 W at 1 ns with start
		/// 0 and stop 3 give 50 + 100 = 150 W·ns, that is 1.5e-7 J.
		/// </summary>
		public double calculateAreaofResultantWfm(INormalizedVector inpWaveform1, double[] inpWaveform2, int startIndex,
																	 int stopIndex)
		{
			double areaUnderCurve = 0.0;
			double aEven = 0.0;
			double aOdd = 0.0;
			double bEven = 0.0;
			double bOdd = 0.0;
			double dt = inpWaveform1.Horizontal.Spacing;
			for (int i = (startIndex + 1); i < stopIndex; i++)
			{
				aEven = inpWaveform1[i];
				bEven = inpWaveform2[i];
				aOdd = inpWaveform1[i - 1];
				bOdd = inpWaveform2[i - 1];
				areaUnderCurve += ((((aEven * bEven) + (aOdd * bOdd)) * dt) / 2);
			}
			return areaUnderCurve;
		}
		#endregion

		/// <summary>
		/// Calculate Area between tWfm and iWfm using trapezoidal rule.
		/// </summary>
		/// <param name="inpWaveform1"></param>
		/// <param name="inpWaveform2"></param>
		/// <param name="startIndex"></param>
		/// <param name="stopIndex"></param>
		/// <returns></returns>
		public double calculateAreaofResultantWfm(INormalizedVector inpWaveform1, INormalizedVector inpWaveform2, int startIndex,
																	 int stopIndex)
		{
			double areaUnderCurve = 0.0;
			double aEven = 0.0;
			double aOdd = 0.0;
			double bEven = 0.0;
			double bOdd = 0.0;
			double dt = inpWaveform1.Horizontal.Spacing;
			// Includes stopIndex: powers 0, 100, 100 W at 1 ns with start 0 and stop 2 already
			// give 150 W·ns, one sample fewer than the array overload needs.
			for (int i = (startIndex + 1); i <= stopIndex; i++)
			{
				aEven = inpWaveform1[i];
				bEven = inpWaveform2[i];
				aOdd = inpWaveform1[i - 1];
				bOdd = inpWaveform2[i - 1];
				areaUnderCurve += ((((aEven * bEven) + (aOdd * bOdd)) * dt) / 2);
			}
			return areaUnderCurve;

		}

		#region Member Properties.
		/// <summary>
		/// Switches the conduction models from the fixed RdsOn or Vcesat value to current-dependent
		/// ones.
		/// </summary>
		public bool ProfileEnabled
		{
			get { return profileEnabled; }
			set { profileEnabled = value; }
		}

		double coefficient = 0.010;
		public double Coefficient
		{
			get { return coefficient; }
			set { coefficient = value; }
		}
		double rdsOnValue = 0.020;
		public double RdsOnValue
		{
			get { return rdsOnValue; }
			set { rdsOnValue = value; }
		}

		/// <summary>
		/// Squares samples from startIndex to stopIndex - 1, divides by stopIndex - startIndex + 1,
		/// takes the root, and returns RdsOn × I². With the profile on, RdsOn = rdsOnMinValue +
		/// coefficient × that root.
		/// </summary>
		public double calculateConductionLoss(double[] currentWaveform, int startIndex, int stopIndex)
		{
			double avg = 0.0;
			double RdsOnValue = rdsOnValue;
			double current;
			for (int i = startIndex; i < stopIndex; i++)
			{
				current = currentWaveform[i];
				avg += (current * current);
			}
			avg = Math.Sqrt(avg / ((stopIndex - startIndex) + 1));

			if (profileEnabled)
			{
				RdsOnValue = rdsOnMinValue + (coefficient * avg);
			}

			return (RdsOnValue) * avg * avg;
		}

		/// <summary>
		/// Fills one RdsOn value per sample from startIndex to stopIndex - 1 using RdsOnMinValue +
		/// Coefficient × current; samples past the array length are skipped.
		/// </summary>
		public void CondRDSonProfileComputation(Double[] inpWaveform, int startIndex, int stopIndex, ref Double[] RDSON)
		{
			int j = 0;
			int length = RDSON.ToArray().Length;
			for (int i = startIndex; i < stopIndex; i++)
			{
				if (j < length)
				{
					RDSON[j] = RdsOnMinValue + (Coefficient * inpWaveform[i]);
				}
				j++;
			}
		}

		/// <summary>
		/// Trapezoidal integral of i² × RdsOn times SamplingInterval / 2, with inner samples
		/// weighted 2. With the profile on, RdsOn varies per sample through
		/// CondRDSonProfileComputation; otherwise rdsOnValue is used. A null array returns 0.
		/// </summary>
		public double ConductionAreaComputationbySWFforMOSFET(double[] inpWaveform, int startIndex, int stopIndex)
		{
			double areaUnderCurve = 0.0;
			double conductioEnergy = 0.0;
			if (inpWaveform != null)
			{
				if (profileEnabled)
				{
					int iofi = stopIndex - startIndex;
					double[] iinput = new double[iofi];
					CondRDSonProfileComputation(inpWaveform, startIndex, stopIndex, ref iinput);
					conductioEnergy = 0.0;
					int index1 = 1;
					areaUnderCurve = inpWaveform[startIndex] * inpWaveform[startIndex] * iinput[0];
					for (int i = startIndex + 1; i < stopIndex; i++)
					{
						if (index1 < iofi)
						{
							areaUnderCurve += 2 * inpWaveform[i] * inpWaveform[i] * iinput[index1];
						}
						index1++;
					}
					areaUnderCurve += inpWaveform[stopIndex] * inpWaveform[stopIndex] * iinput[iofi - 1];
				}
				else
				{
					areaUnderCurve = inpWaveform[stopIndex] * inpWaveform[startIndex] * RdsOnValue;
					for (int i = startIndex + 1; i < stopIndex; i++)
					{
						areaUnderCurve += (2 * inpWaveform[i] * inpWaveform[i] * RdsOnValue);
					}
					areaUnderCurve += inpWaveform[stopIndex] * inpWaveform[stopIndex] * RdsOnValue;
				}
			}
			conductioEnergy = areaUnderCurve * SamplingInterval / 2.0;
			return conductioEnergy;
		}

		/// <summary>
		/// Coefficients of the saturation-voltage model Vce = VCEMin + A·I + B·I² + C·I³ + D·I⁴;
		/// with every default at 0.02 and I = 10 A this gives 0.02 + 0.2 + 2 + 20 + 200 = 222.22 V.
		/// </summary>
		double vCEMinValue = 0.02;
		double coeffAValue = 0.02, coeffBValue = 0.02, coeffCValue = 0.02, coeffDValue = 0.02;
		public double VCEMinValue
		{
			get { return vCEMinValue; }
			set { vCEMinValue = value; }
		}
		public double CoeffAValue
		{
			get { return coeffAValue; }
			set { coeffAValue = value; }
		}
		public double CoeffBValue
		{
			get { return coeffBValue; }
			set { coeffBValue = value; }
		}
		public double CoeffCValue
		{
			get { return coeffCValue; }
			set { coeffCValue = value; }
		}
		public double CoeffDValue
		{
			get { return coeffDValue; }
			set { coeffDValue = value; }
		}
		/// <summary>
		/// Without the profile the Vcesat array stays zero and ConductionAreaComputationbySWF uses
		/// the Vcesatvalue property instead. With the profile on, spIndex - stIndex must be at
		/// least 1 because its first and last slots are read.
		/// </summary>
		public double calculateConductionaEnergyUsingVceSAT(double[] currentWaveform, int stIndex, int spIndex)
		{
			double conductionEnergy = 0.0;
			double[] Vcesat = new double[spIndex - stIndex];
			if (profileEnabled)
			{
				ComputeVcesatatEachCurrentpoint(currentWaveform, stIndex, spIndex, vCEMinValue, ref Vcesat);
			}
			ConductionAreaComputationbySWF(currentWaveform, stIndex, spIndex, vCEMinValue, out conductionEnergy, profileEnabled, Vcesat);
			return conductionEnergy;
		}

		/// <summary>
		/// Evaluates the polynomial for each current sample from stIndex; stIndex through spIndex
		/// is spIndex - stIndex + 1 samples, so with the usual array length of spIndex - stIndex
		/// the last one is not stored.
		/// </summary>
		public void ComputeVcesatatEachCurrentpoint(double[] CurrentWfm, int stIndex, int spIndex, double VceMin, ref double[] Vcesat)
		{
			int j = 0;
			int length = Vcesat.ToArray().Length;
			Vcesat[0] = 0;
			for (int i = stIndex; i <= spIndex; i++)
			{
				if (j < length)
				{
					Vcesat[j] = 0;
					Vcesat[j] = VceMin + (coeffAValue * CurrentWfm[i]) + (coeffBValue * CurrentWfm[i] * CurrentWfm[i]) +
								(coeffCValue * CurrentWfm[i] * CurrentWfm[i] * CurrentWfm[i]) +
								(coeffDValue * CurrentWfm[i] * CurrentWfm[i] * CurrentWfm[i] * CurrentWfm[i]);
				}
				j++;
			}
		}

		/// <summary>
		/// Inclusive RMS: currents 2, 2, 2 A at indexes 0 to 2 give sqrt(12 / 3) = 2 A, and with
		/// rdsOnValue 0.020 the loss is 0.020 × 4 = 0.08 W.
		/// </summary>
		public double calculateConductionLoss(INormalizedVector currentWaveform, int startIndex, int stopIndex)
		{
			double avg = 0.0;
			double RdsOnValue = rdsOnValue;
			double current;
			for (int i = startIndex; i <= stopIndex; i++)
			{
				current = currentWaveform[i];
				avg += (current * current);
			}
			avg = Math.Sqrt(avg / ((stopIndex - startIndex) + 1));

			if (profileEnabled)
			{
				RdsOnValue = rdsOnMinValue + (coefficient * avg);
			}

			return (RdsOnValue) * avg * avg;
		}

		/// <summary>
		/// Uses the mean current over the inclusive range. With the profile on, Vcesat is
		/// recomputed from the polynomial and stored in vcesatvalue, so the Vcesatvalue property
		/// reports it afterwards, and a negative result throws with the code "1770". The loss is
		/// Vcesat × mean: 5 A at 0.02 V gives 0.1 W.
		/// </summary>
		public double calculateConductionLossUsingVceSAT(INormalizedVector currentWaveform, int stIndex, int spIndex)
		{
			double conductionLoss;
			double IAvg, iMax, iMin;
			calculateAvg(currentWaveform, stIndex, spIndex, out IAvg, out iMax, out iMin);
			double avg = IAvg;

			if (profileEnabled)
			{
				vcesatvalue = vCEMinValue + coeffAValue * avg + coeffBValue * Math.Pow(avg, 2) + coeffCValue * Math.Pow(avg, 3) + coeffDValue * Math.Pow(avg, 4);
				if (vcesatvalue < 0)
				{
					throw new Exception("1770");
				}
			}

			conductionLoss = (vcesatvalue) * avg;
			return conductionLoss;
		}

		double vcesatvalue = 0.02;
		public double Vcesatvalue
		{
			get { return vcesatvalue; }
			set { vcesatvalue = value; }
		}
		#endregion

		/* ************ java port ends ************************/
		#endregion

		public void makeZeroAfterSwitchingOFF(int[] stopIndexOFF1, int[] startIndexON1, int cyclesON, int cyclesOFF, double integraofCyclesON,
											  double integraofCyclesOFF, int mStopIndex, int firstOFF, int startTimeON, INormalizedVector inpWaveform, out double[] currentArray)
		{
			// currentArray refers to curdata itself, so the zeros land in the shared current data.
			// With a turn-on first (firstOFF 0), current is zeroed from the end of turn-off i to
			// the start of turn-on i + 1; with a turn-off first, up to the start of turn-on i. Any
			// other firstOFF skips these loops.
			currentArray = curdata;
			int minCycles = cyclesOFF;
			if (cyclesON < cyclesOFF)
			{
				minCycles = cyclesON;
			}
			if (firstOFF == 0)
			{
				for (int i = 0; i < minCycles; i++)
				{
					for (int k = stopIndexOFF1[i]; k < startIndexON1[i + 1]; k++)
					{
						currentArray[k] = 0;
					}
				}
			}
			else if (firstOFF == 1)
			{
				for (int i = 0; i < minCycles; i++)
				{
					for (int k = stopIndexOFF1[i]; k < startIndexON1[i]; k++)
					{
						currentArray[k] = 0;
					}
				}
			}
			// When ON and OFF counts match and the record starts with a turn-on, the tail after
			// the last turn-off up to the range end is zeroed too.
			if ((integraofCyclesON == integraofCyclesOFF) && startTimeON == 0 && (stopIndexOFF1[minCycles] < mStopIndex - 0))
			{
				for (int i = stopIndexOFF1[minCycles]; i < (mStopIndex - 0); i++)
				{
					currentArray[i] = 0;
				}
			}

		}

		/// <summary>
		/// Rebuilds all per-cycle lists. Conduction intervals run from the end of each turn-on to
		/// the start of the following turn-off, and their energy from the selected model is divided
		/// by the ON-to-ON period. Switching energies are integrated per cycle and divided by the
		/// same period, except the last cycle, which only feeds the sums and min/max. Lists shorter
		/// than cyclesONOFF are padded with the last values, then summaries are formed with
		/// averages divided by integeralofCyclesON - 1.
		/// </summary>
		public void CalculateEnergyAndLossForEachCycle(INormalizedVector voltageWaveform, double[] currentWaveform,
				int cyclesONOFF, double integeralofCyclesON)
		{
			double tONEnergy = 0.0;
			double tONEnergy1 = 0.0;
			double tONEnergy2 = 0.0;
			double tOffEnergy = 0.0;
			double tOFFEnergy3 = 0.0;
			double tOFFEnergy4 = 0.0;

			conductionLossList.Clear();
			tOnList.Clear();
			tOffList.Clear();
			eOnList.Clear();
			eOffList.Clear();
			int noOfCycles = (int)integeralofCyclesON;
			int[] startIndex = new int[noOfCycles];
			int[] stopIndex = new int[noOfCycles];
			double[] compCycle = new double[noOfCycles];

			double compStop = voltageWaveform.Horizontal.Spacing;
			List<double> listCond = new List<double>();
			// When the first turn-on ends after the first turn-off, the conduction interval of
			// cycle j ends at the start of turn-off j + 1. The index arrays here are sized to the
			// edge count, hence the halved lengths as cycle limits.
			if ((stopIndexONarray[0] > stopIndexOFFarray[0]))
			{
				for (int i = 0, j = 0; i + 1 < (startIndexOFFarray.Length / 2) && i < (stopIndexONarray.Length / 2) && j < noOfCycles; i++, j++)
				{
					stopIndex[j] = stopIndexONarray[i];
					startIndex[j] = startIndexOFFarray[i + 1];
					// Period example: turn-on starts at 1000 and 3000 with 1 ns spacing give 2 µs.
					compCycle[j] = (double)((startIndexONarray[(i + 1)] - startIndexONarray[i]) * compStop);
				}
			}
			else
			{
				for (int i = 0, j = 0; i < (startIndexOFFarray.Length / 2) && i < (stopIndexONarray.Length / 2) && j < noOfCycles; i++, j++)
				{
					stopIndex[j] = stopIndexONarray[i];
					startIndex[j] = startIndexOFFarray[i];
					compCycle[j] = (double)((startIndexONarray[(i + 1)] - startIndexONarray[i]) * compStop);
				}
			}
			double conductionLoss;
			for (int i = 0; i < noOfCycles; i++)
			{
				// Equal start and stop indexes add no conduction entry.
				if (stopIndex[i] != startIndex[i])
				{
					if (deviceType == "MOSFET")
						conductionLoss = ConductionAreaComputationbySWFforMOSFET(currentWaveform, stopIndex[i], startIndex[i]);
					else
						conductionLoss = calculateConductionaEnergyUsingVceSAT(currentWaveform, stopIndex[i], startIndex[i]);
					listCond.Add(conductionLoss);
					// A non-positive period adds 0 for cycles 0 and 1; from cycle 2 on it borrows
					// the previous period when that is positive and otherwise adds nothing, so
					// conductionLossList can end shorter than the cycle count.
					if (compCycle[i] > 0)
						conductionLossList.Add((conductionLoss / compCycle[i]));
					else if ((i - 1) > 0)
					{
						if (compCycle[i - 1] > 0)
						{
							conductionLossList.Add(conductionLoss / compCycle[i - 1]);
						}
					}
					else
					{
						conductionLossList.Add(0.0);
					}
				}
			}
			for (int i = 0; i < cyclesONOFF; i++)
			{
				tONEnergy = calculateAreaofResultantWfm(VoltageWaveform, currentWaveform, startIndexONarray[i], stopIndexONarray[i]);

				if (i < (cyclesONOFF - 1))
				{
					compStop = ((startIndexONarray[i + 1]) - (startIndexONarray[i]))
								   * (VoltageWaveform.Horizontal.Spacing);
					if (compStop != 0)
					{
						// Example: 2 µJ over a 10 µs period gives 0.2 W.
						tONAvgLoss = tONEnergy / compStop;
						tOnList.Add(tONAvgLoss);
						eOnList.Add(tONEnergy);
					}
				}

				// Only positive energies update the min/max trackers.
				if (tONEnergy > 0)
				{
					if ((tONEnergy > maxtONEnergy))
					{
						maxtONEnergy = tONEnergy;
					}
					if (tONEnergy < mintONEnergy)
					{
						mintONEnergy = tONEnergy;
					}
				}
				tONEnergy1 += tONEnergy;
				tONEnergy2 += tONAvgLoss;                                           //TON LOSS
			}

			for (int i = 0; i < cyclesONOFF; i++)
			{
					tOffEnergy = calculateAreaofResultantWfm(VoltageWaveform, currentWaveform, startIndexOFFarray[i],
					                                         stopIndexOFFarray[i]);
				
				if (i < (cyclesONOFF - 1))
				{
					compStop = ((startIndexONarray[(i + 1)]) - (startIndexONarray[i])) * (VoltageWaveform.Horizontal.Spacing);
					if (compStop != 0)
					{
						tOFFAvgLoss = tOffEnergy / compStop;
						tOffList.Add(tOFFAvgLoss);
						eOffList.Add(tOffEnergy);
					}
				}
				if (tOffEnergy > 0)
				{
					if (tOffEnergy > maxtOFFEnergy)
					{
						maxtOFFEnergy = tOffEnergy;
					}
					if (tOffEnergy < mintOFFEnergy)
					{
						mintOFFEnergy = tOffEnergy;
					}
				}
				tOFFEnergy3 += tOffEnergy;
				tOFFEnergy4 += tOFFAvgLoss;
			}

			//Eliminate Discrepancies
			int diff = cyclesONOFF - tOnList.Count;

			// Padding repeats the last per-cycle averages so every list has cyclesONOFF entries
			// for the table; conductionLossList.Last() throws when that list is empty.
			for (int i = 0; i < diff; i++)
			{
				tOnList.Add(tONAvgLoss);
				conductionLossList.Add(conductionLossList.Last());
				tOffList.Add(tOFFAvgLoss);
			}

			double ne1 = stopIndexONarray[(cyclesONOFF - 0)];
			double ne2 = startIndexONarray[0];

			double var1 = (startIndexONarray[cyclesONOFF]) - (startIndexONarray[0]);
			compStop = (var1) * (VoltageWaveform.Horizontal.Spacing);
			minTonLoss = tOnList.Min();
			maxTonLoss = tOnList.Max();
			minToffLoss = tOffList.Min();
			maxToffLoss = tOffList.Max();
			conductionLossMin = conductionLossList.Min();
			conductionLossMax = conductionLossList.Max();
			conductionLossAverage = conductionLossList.Average();
			// The sums are divided by integeralofCyclesON - 1; with 5 ON transitions that is 4.
			tONAvgLoss = tONEnergy2 / ((integeralofCyclesON) - 1);
			tOFFAvgLoss = tOFFEnergy4 / ((integeralofCyclesON) - 1);
			totalLoss = (conductionLossAverage + tONAvgLoss + tOFFAvgLoss);
			if (listCond.Count > 0)
			{
				conductionLossEnergyMin = listCond.Min();
				conductionLossEnergyMax = listCond.Max();
				conductionLossEnergyAverage = listCond.Average();
			}
			averageTONEnergy = tONEnergy1 / (integeralofCyclesON - 1);
			averageTOFFEnergy = tOFFEnergy3 / (integeralofCyclesON - 1);
			totalEnergy = averageTONEnergy + averageTOFFEnergy + conductionLossEnergyAverage;
			checkForNegativeValueAndReset();
		}

		/// <summary>
		/// Clamps the ON/OFF energy and loss summaries at zero; totals and conduction values are
		/// left as computed.
		/// </summary>
		public void checkForNegativeValueAndReset()
		{
			if (mintONEnergy < 0)
			{
				mintONEnergy = 0;
			}
			if (mintOFFEnergy < 0)
			{
				mintOFFEnergy = 0;
			}
			if (maxtONEnergy < 0)
			{
				maxtONEnergy = 0;
			}
			if (maxtOFFEnergy < 0)
			{
				maxtOFFEnergy = 0;
			}
			if (minTonLoss < 0)
			{
				minTonLoss = 0;
			}
			if (minToffLoss < 0)
			{
				minToffLoss = 0;
			}
			if (maxTonLoss < 0)
			{
				maxTonLoss = 0;
			}
			if (maxToffLoss < 0)
			{
				maxToffLoss = 0;
			}
			if (averageTONEnergy < 0)
			{
				averageTONEnergy = 0;
			}
			if (averageTOFFEnergy < 0)
			{
				averageTOFFEnergy = 0;
			}
			if (tONAvgLoss < 0)
			{
				tONAvgLoss = 0;
			}
			if (tOFFAvgLoss < 0)
			{
				tOFFAvgLoss = 0;
			}
		}

		#region Member Variables
		/// <summary>
		/// Fixed length of the per-transition energy arrays in CalculateResults.
		/// </summary>
		int len = 1000;
		/// <summary>
		/// ON or OFF label per power pulse, filled by validateWithCurrenWfm and read by
		/// identifyMissingRegions.
		/// </summary>
		List<string> startTOnOFFList = new List<string>();
		//For normal levels
		public List<int> startIndexONnew = new List<int>();
		List<int> stopIndexONnew = new List<int>();
		List<int> startIndexOFFnew = new List<int>();
		List<int> stopIndexOFFnew = new List<int>();
		#endregion
		#region PlotCalculations

		/// <summary>
		/// Builds the plot cache if needed, then selects what to draw: type 0 gives the all-cycles
		/// ON and OFF traces, type 1 one individual cycle, and larger types both. The requested
		/// cycle wraps around the number of complete cycles: with 5 cycles, -1 becomes 4 and 7
		/// becomes 2. Returns the cycle actually used.
		/// </summary>
		public int CreatePlotStructure(int type, int cycle, int DataSourceCount)
		{
			if (plotData == null || plotData.DataAvailable == false)
			{
				CreatePlotStructure();
			}

			if (xPlotsData == null || yPlotsData == null)
			{
				xPlotsData = new List<double[]>();
				yPlotsData = new List<double[]>();
			}
            
			xPlotsData.Clear();
			yPlotsData.Clear();

			if (type == 0 || type > 1)
			{
				xPlotsData.Add(plotData.XAllCyclesOn[0]);
				xPlotsData.Add(plotData.XAllCyclesOff[0]);
				yPlotsData.Add(plotData.YAllCyclesOn[0]);
				yPlotsData.Add(plotData.YAllCyclesOff[0]);

				if (type > 1)
				{
					int cycleCount = (int)Math.Min(integralCyclesOFF, integralCyclesON);
					cycle = cycleCount == 0 ? cycle : (cycle + cycleCount) % cycleCount;

					if (cycle >= 0)
					{
						xPlotsData.Add(plotData.XIndCyclesOn[cycle]);
						xPlotsData.Add(plotData.XIndCyclesOff[cycle]);
						yPlotsData.Add(plotData.YIndCyclesOn[cycle]);
						yPlotsData.Add(plotData.YIndCyclesOff[cycle]);
					}
				}
			}
			else
			{
				int cycleCount = (int)Math.Min(integralCyclesOFF, integralCyclesON);
				cycle = cycleCount == 0 ? cycle : (cycle + cycleCount) % cycleCount;
				if (cycle >= 0)
				{
					xPlotsData.Add(plotData.XIndCyclesOn[cycle]);
					xPlotsData.Add(plotData.XIndCyclesOff[cycle]);
					yPlotsData.Add(plotData.YIndCyclesOn[cycle]);
					yPlotsData.Add(plotData.YIndCyclesOff[cycle]);
				}

			}

			return cycle;
		}
		public List<int> LinkCursorStartIndexOnList
		{
			get { return mLinkCursorStartIndexOnList; }
			set { mLinkCursorStartIndexOnList = value; }
		}

		public List<int> LinkCursorStopIndexOnList
		{
			get { return mLinkCursorStopIndexOnList; }
			set { mLinkCursorStopIndexOnList = value; }
		}
		public List<int> LinkCursorStartIndexOffList
		{
			get { return mLinkCursorStartIndexOffList; }
			set { mLinkCursorStartIndexOffList = value; }
		}
		public List<int> LinkCursorStopIndexOffList
		{
			get { return mLinkCursorStopIndexOffList; }
			set { mLinkCursorStopIndexOffList = value; }

		}
		public bool IsPFCenable { get => mIsPFCenable; set => mIsPFCenable = value; }

		/// <summary>
		/// Manual path: inverse of the mean same-direction edge spacing. Auto path: mean of 1 /
		/// (period × dt) over the processed edges.
		/// </summary>
		double switchingFreq = 0;
		public double SwitchingFreq
		{
			get { return switchingFreq; }
			set { switchingFreq = value; }
		}

		List<double[]> xPlotsData;
		public List<double[]> XPlotsData
		{
			get { return xPlotsData; }
			set { xPlotsData = value; }
		}

		List<double[]> yPlotsData;
		public List<double[]> YPlotsData
		{
			get { return yPlotsData; }
			set { yPlotsData = value; }
		}
		/// <summary>
		/// Edge slots (0 or 1) of the first ON and OFF transition, written by
		/// findfirstEdgeisforTonToff.
		/// </summary>
		int startTimeON, startTimeOFF;
		Support.IEdges edges;
		bool profileEnabled = false;
		double[] voldata, curdata;
		DataTable plotResultTable;
		public double[] VoltageData
		{
			get { return voldata; }
			set { voldata = value; }
		}
		public double[] CurrentData
		{
			get { return curdata; }
			set { curdata = value; }
		}
		public DataTable PlotResultTable
		{
			get { return plotResultTable; }
			set { plotResultTable = value; }
		}

		SwlPlotDtata plotData;

		/// <summary>
		/// Slices voldata (X) and curdata (Y) between each transition's start and stop to give
		/// voltage-current trajectories per cycle, and appends each slice followed by its reverse
		/// to the all-cycles traces so the plot returns along the same path. Must run after
		/// SwitchingLossAlgorithm has filled the index arrays and data copies. Link-cursor lists
		/// add SavedStartOfCycleCursorPos so they point into the ungated record.
		/// </summary>
		public void CreatePlotStructure()
		{
			plotData = new SwlPlotDtata();
			List<double> XPlotDataOn = new List<double>();
			List<double> YPlotDataOn = new List<double>();
			List<double> XPlotDataOff = new List<double>();
			List<double> YPlotDataOff = new List<double>();
			int minCount = 0;
			if (AutoLevels == true)
			{
				minCount = Math.Min(startIndexONarray.Length, startIndexOFFarray.Length);
			}
			else
			{
				// Manual-path arrays are sized to the edge count, so half their length is the
				// number of cycles.
				minCount = Math.Min(startIndexONarray.Length, startIndexOFFarray.Length) / 2;
			}
			int iONIndex = 0, sONIndex = 0, iOFFIndex = 0, sOFFIndex = 0, OnCount = 0, OffCount = 0;

			LinkCursorStartIndexOnList = new List<int>();
			LinkCursorStopIndexOnList = new List<int>();
			LinkCursorStartIndexOffList = new List<int>();
			LinkCursorStopIndexOffList = new List<int>();

			for (int indexOn = 0; indexOn < minCount; indexOn++)
			{
				if (iONIndex < startIndexONarray.Length && sONIndex < stopIndexONarray.Length && iOFFIndex < startIndexOFFarray.Length && sOFFIndex < stopIndexOFFarray.Length)
				{
					// On the first cycle, an OFF transition that ends before the first ON one, or
					// an ON stop that lies before its start, is skipped so ON and OFF slices pair
					// up.
					if ((indexOn == 0) && stopIndexONarray[sONIndex] > stopIndexOFFarray[sOFFIndex])
					{
						iOFFIndex++;
						sOFFIndex++;
					}

					if ((indexOn == 0) && startIndexONarray[iONIndex] > stopIndexONarray[sONIndex])
					{
						sONIndex++;
					}

					int onCompCyc = (stopIndexONarray[sONIndex]) - (startIndexONarray[iONIndex]);
					int offCompCyc = (stopIndexOFFarray[sOFFIndex]) - (startIndexOFFarray[iOFFIndex]);

					if (onCompCyc >= 0)
					{
						// A zero-length transition still gets one sample so every cycle has a plot
						// entry; a negative length skips the cycle.
						int length = (onCompCyc == 0) ? 1 : (onCompCyc);
						double[] XPlotOn = new double[length];
						double[] YPlotOn = new double[length];

						if ((startIndexONarray[iONIndex] < stopIndexONarray[sONIndex]))
						{
							Array.Copy(voldata, startIndexONarray[iONIndex], XPlotOn, 0, length);
							Array.Copy(curdata, startIndexONarray[iONIndex], YPlotOn, 0, length);
						}
						else
						{
							Array.Copy(voldata, stopIndexONarray[sONIndex], XPlotOn, 0, length);
							Array.Copy(curdata, stopIndexONarray[sONIndex], YPlotOn, 0, length);
						}

						plotData.XIndCyclesOn.Add(XPlotOn);
						plotData.YIndCyclesOn.Add(YPlotOn);

						XPlotDataOn.AddRange(XPlotOn);
						YPlotDataOn.AddRange(YPlotOn);

						// ReverseAndAppendArrays reverses XPlotOn and YPlotOn in place, so the
						// arrays just stored for the individual cycle end up in reverse order.
						ReverseAndAppendArrays(XPlotOn, YPlotOn, XPlotDataOn, YPlotDataOn);

						LinkCursorStartIndexOnList.Add(startIndexONarray[iONIndex] + SavedStartOfCycleCursorPos);
						LinkCursorStopIndexOnList.Add(stopIndexONarray[sONIndex] + SavedStartOfCycleCursorPos);

						plotData.cycleCountOn.Add(OnCount++);
					}
					if (offCompCyc >= 0)
					{
						int length = (offCompCyc == 0) ? 1 : (offCompCyc);
						double[] XPlotOff = new double[length];
						double[] YPlotOff = new double[length];

						if ((startIndexOFFarray[iOFFIndex] < stopIndexOFFarray[sOFFIndex]))
						{
							Array.Copy(voldata, startIndexOFFarray[iOFFIndex], XPlotOff, 0, length);
							Array.Copy(curdata, startIndexOFFarray[iOFFIndex], YPlotOff, 0, length);
						}
						else
						{
							Array.Copy(voldata, stopIndexOFFarray[sOFFIndex], XPlotOff, 0, length);
							Array.Copy(curdata, stopIndexOFFarray[sOFFIndex], YPlotOff, 0, length);
						}

						plotData.XIndCyclesOff.Add(XPlotOff);
						plotData.YIndCyclesOff.Add(YPlotOff);

						XPlotDataOff.AddRange(XPlotOff);
						YPlotDataOff.AddRange(YPlotOff);

						ReverseAndAppendArrays(XPlotOff, YPlotOff, XPlotDataOff, YPlotDataOff);

						LinkCursorStartIndexOffList.Add(startIndexOFFarray[iOFFIndex] + SavedStartOfCycleCursorPos);
						LinkCursorStopIndexOffList.Add(stopIndexOFFarray[sOFFIndex] + SavedStartOfCycleCursorPos);


						plotData.cycleCountOff.Add(OffCount++);
					}

					iONIndex += 1;
					sONIndex += 1;
					iOFFIndex += 1;
					sOFFIndex += 1;
				}

			}
			plotData.XAllCyclesOn.Add(XPlotDataOn.ToArray());
			plotData.YAllCyclesOn.Add(YPlotDataOn.ToArray());
			plotData.XAllCyclesOff.Add(XPlotDataOff.ToArray());
			plotData.YAllCyclesOff.Add(YPlotDataOff.ToArray());


			if (plotData.cycleCountOff.Count > plotData.cycleCountOn.Count)
			{
				mNoOfPlotedCycles = plotData.cycleCountOff.Count;
			}
			else
			{
				mNoOfPlotedCycles = plotData.cycleCountOn.Count;
			}

			XPlotDataOn.Clear();
			YPlotDataOn.Clear();
			XPlotDataOff.Clear();
			YPlotDataOff.Clear();
			plotData.DataAvailable = true;
		}

		/// <summary>
		/// Reverses both arrays in place, then appends them; the caller's arrays stay reversed
		/// afterwards.
		/// </summary>
		public void ReverseAndAppendArrays(Double[] array1, Double[] array2, List<double> list1, List<double> list2)
		{
			Array.Reverse(array1);
			Array.Reverse(array2);

			for (int i = 0; i < array1.Length; i++)
			{
				list1.Add(array1[i]);
				list2.Add(array2[i]);
			}

		}

		#endregion

		#region Member Overrides
		/// <summary>
		/// Runs the algorithm on the waveforms held by the base class with a new result collection.
		/// If a stop is already requested the previous mOutput is returned unchanged.
		/// </summary>
		protected override Support.IResultCollection ExecuteAlgorithm()
		{
			if (!IsStopRequested())
			{
				ISettings thisSetting = this.Settings;
				INormalizedVector voltageWaveform = this.mVoltageWaveform;
				INormalizedVector currentWaveform = this.mCurrentWaveform;
				INormalizedVector edgeWaveform = this.mEdgeWaveform;
				mOutput = new ResultCollection();
				SwitchingLossAlgorithm(null, mOutput, voltageWaveform, currentWaveform, edgeWaveform);
                
			}
			return mOutput;
		}

        #endregion

        #region AutoLevels

        double mVReference_pct;
		public double VReference_pct
		{
			get { return mVReference_pct; }
			set { mVReference_pct = value; }
		}
		double mIReference_pct;
		public double IReference_pct
		{
			get { return mIReference_pct; }
			set { mIReference_pct = value; }
		}
		bool mIsVRefApplicable;
		public bool IsVRefApplicable
		{
			get { return mIsVRefApplicable; }
			set { mIsVRefApplicable = value; }
		}
		bool mIsIRefApplicable;
		public bool IsIRefApplicable
		{
			get { return mIsIRefApplicable; }
			set { mIsIRefApplicable = value; }
		}

		double mVmin;
		public double Vmin
		{
			get
			{
				return mVmin;
			}
			set
			{
				mVmin = value;
			}
		}
		double mImin;
		public double Imin
		{
			get
			{
				return mImin;
			}
			set
			{
				mImin = value;
			}
		}
		double mAvgI5perAbs;
		public double AvgI5perAbs
		{
			get
			{
				return mAvgI5perAbs;
			}
			set
			{
				mAvgI5perAbs = value;
			}
		}
		double mAvgV5perAbs;
		public double AvgV5perAbs
		{
			get
			{
				return mAvgV5perAbs;
			}
			set
			{
				mAvgV5perAbs = value;
			}
		}

		Support.IEdges edgesV;
		Support.IEdges edgesI;
		Support.INormalizedVector V;
		Support.INormalizedVector I;
		private int Vlength;
		/// <summary>
		/// Lazily caches the sample count of V; sWLAuto sets it back to 0 at the end so the next
		/// run measures its own waveform.
		/// </summary>
		private int VLength
		{
			get
			{
                if (this.Vlength == 0 && V != null)
                {
                    this.Vlength = V.ToArray().Length;
                }
				return Vlength;
			}
			set
			{
				Vlength = value;
			}
		}

		public List<double> VEdgesList = new List<double>();
		public List<double> IEdgesList = new List<double>();

		Support.IEdges edgesP;
		/// <summary>
		/// Power levels from the histogram: h_low is the most populated bin and h_high the highest
		/// bin holding more than 2 samples; their sum divided by 1.7 gives the power threshold.
		/// </summary>
		public double h_low;
		public double h_high;
		public double thresholdLvl;
		double[] indexFromEdgeP;
		public int numberOfpeaks;
		public int integralNumOfCycles;
		public double swlFreq;
		public double acqDuration;
		public double minEnergyON;
		public double maxEnergyON;
		public double meanEnergyON;
		public double minEnergyOFF;
		public double maxEnergyOFF;
		public double meanEnergyOFF;
		int wfmLen;
		Support.INormalizedVector powerWfm;


		/// <summary>
		/// Sets the auto-path inputs directly: the first flag goes to the current-reference flag,
		/// the second to the voltage-reference flag, then the two reference percentages.
		/// </summary>
		public void initializeForfindRegionOfTOnTOffandLossComputation(Support.INormalizedVector VolTest, Support.INormalizedVector CurTest, bool mIsVRefApplicableTest, bool IsVRefApplicableTest, double mVReference_pctTest, double mIReference_pctTest)
		{
			V = VolTest;
			I = CurTest;
			mIsIRefApplicable = mIsVRefApplicableTest;
			IsVRefApplicable = IsVRefApplicableTest;
			mVReference_pct = mVReference_pctTest;
			mIReference_pct = mIReference_pctTest;
		}

		/// <summary>
		/// Works on full-length copies of both waveforms (the current cut to the voltage length),
		/// records their minima, picks reference levels, locates every turn-on and turn-off power
		/// window, then computes conduction loss and the summaries. The number of cycles is the
		/// shorter of the OFF start and ON stop arrays.
		/// </summary>
		public void sWLAuto(Support.INormalizedVector Vol, Support.INormalizedVector Curr)
		{
			V = CreateGatedWaveforms(Vol, 0, Vol.ToArray().Length);
			I = CreateGatedWaveforms(Curr, 0, Vol.ToArray().Length);
			Vmin = V.ToArray().Min();
			Imin = I.ToArray().Min();
			autoFindTREFLevelOfVandI(V, I);
			findRegionOfTOnTOffandLossComputation();
			integralCyclesON = Math.Min(startIndexOFFarray.Length, StopIndexONarray.Length);
			conductioLossComputation((int)integralCyclesON, V.Horizontal.Spacing);
			resultCompulation(V.Horizontal.Spacing, (int)integralCyclesON);
			VLength = 0;
		}
		public void autoFindTREFLevelOfVandI(INormalizedVector V, INormalizedVector I)
		{
			double[] PCTArray = new double[] { 10, 20, 30, 40, 50, 60, 70, 80 };
			int VLength;
			VLength = V.ToArray().Length;
			// Only the first 8000 samples are used for level selection; shorter records are used
			// whole and ErrorCode is set to 1855.
			double mMaxNumberOfCycles = 8000.0;
			INormalizedVector Vopt, Iopt;
			if (VLength > mMaxNumberOfCycles)
			{
				Vopt = this.CreateGatedWaveforms(V, 0, (int)mMaxNumberOfCycles);
				Iopt = this.CreateGatedWaveforms(I, 0, (int)mMaxNumberOfCycles);
			}
			else {
				ErrorCode = 1855;
				Vopt = V; Iopt = I;                                        //entire data is taken as its size is smaller than 8000
			}

			VEdgesList.Clear();
			IEdgesList.Clear();
			foreach (double f in PCTArray)
			{
				double PCTLevel = (double)f;
				String cmdStrVol = @"[MPCT?=" + PCTLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesV = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrVol, Vopt);
				VEdgesList.Add(edgesV.Count);
				String cmdStrIcur = @"[MPCT?=" + PCTLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesI = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrIcur, Iopt);
				IEdgesList.Add(edgesI.Count);
			}

			double[] VHistColumn, IHistColumn;                      //column array
			VHistColumn = new double[VEdgesList.ToArray().Length];
			histogramOfLevel(VEdgesList, ref VHistColumn);          //histogram maintains the count of steps that are saved
			IHistColumn = new double[IEdgesList.ToArray().Length];
			histogramOfLevel(IEdgesList, ref IHistColumn);
			int i = 0, j;
			j = 0;
			bool FirstTestFlag = true;
			bool SecondTestFlag = false;
			i = 0;
			for (; i < VHistColumn.Length; i++)
			{
				double percVal = VEdgesList[i];
				double diff = 0.0;
				j = 0;
				for (; j < IHistColumn.Length; j++)
				{
					diff = Math.Abs(percVal - IEdgesList[j]);
					if (diff < 2 && (VHistColumn[i] == VHistColumn.Max() || IHistColumn[j] == IHistColumn.Max()))       // if the level count matches and one of them is max..					
					{
						// This also checks the next level up and moves to it when it also matches.
						// The look-ahead is skipped at the last level.
						diff = (j + 1 < IHistColumn.Length) ? (percVal - IEdgesList[j + 1]) : 2;
						if (diff < 2 && (VHistColumn[i] == VHistColumn.Max() || IHistColumn[j + 1] == IHistColumn.Max()))
						{
							j = j + 1;
						}
						diff = (i + 1 < VHistColumn.Length) ? (VEdgesList[i + 1] - IEdgesList[j]) : 2;
						if (diff < 2 && (VHistColumn[i + 1] == VHistColumn.Max() || IHistColumn[j] == IHistColumn.Max()))
						{
							i = i + 1;
						}
						FirstTestFlag = false;
						SecondTestFlag = true;
						break;
					}
				}
				if (!FirstTestFlag)
				{
					break;
				}
			}
			if (SecondTestFlag)
			{
				mVReference_pct = PCTArray[i];
				mIReference_pct = PCTArray[j];
				mIsVRefApplicable = true;
				mIsIRefApplicable = true;
			}
			else
			{                           //if maxi errors are achieved..
				double maxV = 0.0;
				i = 0;
				for (; i < VHistColumn.Length; i++)
				{
					if (VHistColumn[i] == VHistColumn.Max())
					{
						break;
					}
				}
				maxV = VEdgesList[i];
				double maxI = 0.0;
				j = 0;
				for (; j < IHistColumn.Length; j++)
				{
					if (IHistColumn[j] == IHistColumn.Max())
					{
						break;
					}
				}
				maxI = IEdgesList[j];
				if ((VHistColumn.Max() >= IHistColumn.Max() && (maxV <= maxI)))
				{
					mVReference_pct = PCTArray[i];
					mIsVRefApplicable = true;
				}
				else if (VHistColumn.Max() <= IHistColumn.Max() && (maxV >= maxI))
				{
					mIReference_pct = PCTArray[j];
					mIsIRefApplicable = true;
				}
				else
				{
					throw new Exception("1854");
				}
			}
		}

		/// <summary>
		/// For each entry, counts how many entries share its value: [40, 40, 12] gives [2, 2, 1].
		/// Count must be at least as long as EdgesList.
		/// </summary>
		public void histogramOfLevel(List<double> EdgesList, ref double[] Count)
		{
            int j = 0;
            double currData;
			foreach (double edge in EdgesList)
			{
				currData = (double)edge;
				double counts = 0.0;
				for (int i = 0; i < EdgesList.ToArray().Length; i++)
				{
					if (currData == EdgesList[i])
					{
						counts++;
					}
				}
				Count[j] = counts;
				j++;
			}
		}
		public void findRegionOfTOnTOffandLossComputation()
		{
			edgesV = null;
			edgesI = null;
			switchingFreq = 0;
			int noOfEdgesOfV = 0, noOfEdgesOfI = 0, centerIndex = 0;
			double dt = V.Horizontal.Spacing;
			if ((mIsVRefApplicable))
			{
				string cmdStrVol = @"[MPCT?=" + mVReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesV = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrVol, V);
				noOfEdgesOfV = edgesV.Rise.Count();
				noOfEdgesOfI = edgesV.Fall.Count();
			}
			if ((mIsIRefApplicable))
			{
				string cmdStrVol = @"[MPCT?=" + mIReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesI = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrVol, I);
				if (noOfEdgesOfV > edgesI.Rise.Count())
				{
					noOfEdgesOfV = edgesI.Rise.Count();
				}
				if (noOfEdgesOfI > edgesI.Fall.Count())
				{
					noOfEdgesOfI = edgesI.Fall.Count();
				}
			}

			if (noOfEdgesOfV < noOfEdgesOfI)
			{
				centerIndex = noOfEdgesOfV;
			}
			else
			{
				centerIndex = noOfEdgesOfI;
			}
			tOnList.Clear();
			tOffList.Clear();
			eOnList.Clear();
			eOffList.Clear();
			int i = 0, j = 0, k = 0, StartOFFarrayCount = 0, edgeCount = 0;
			double NSWL = 0.0;

			if ((IsVRefApplicable && IsIRefApplicable))   //case of OFF-to-ON or ON-to-OFF switching in the same cycle
			{
				EdgeDirection[] EdgeDirectionV;     // first edge rise or fall of Vol
				EdgeDirection[] EdgeDirectionI;     // first edge rise or fall of Cur
				double[] edgesVArray;				// Array of Vol edges
				double[] edgesIArray;			    // Array of Cur edges
				EdgeDirectionV = edgesV.Direction.ToArray();
				edgesVArray = edgesV.ToArray();
				EdgeDirectionI = edgesI.Direction.ToArray();
				edgesIArray = edgesI.ToArray();
				if ((EdgeDirectionV[0] == EdgeDirectionI[0]))   //"same first edge of v and I"case of ON-to-ON or OFF-to-OFF switching in the same cycle
				{
					if ((V.Horizontal.ValueToIndex(edgesVArray[0]) < I.Horizontal.ValueToIndex(edgesIArray[0])))
					{
						i = i + 1;
					}
					else
					{
						j = j + 1;
					}
				}
				if ((EdgeDirectionV[i].ToString() == "Rising" && EdgeDirectionI[j].ToString() == "Falling"))
				{
					i = i + 1;
					j = j + 1;
				}
				int countOfEdgesOfVArray = edgesVArray.ToArray().Length;
				int countOfEdgesOfIArray = edgesIArray.ToArray().Length;
				int min;
				min = (Math.Min(countOfEdgesOfVArray, countOfEdgesOfIArray) - i);
				min -= (int)(min % 2);
				centerIndex = min / 2;
				StartIndexOFFarray = new int[centerIndex];
				StopIndexOFFarray = new int[centerIndex];
				StartIndexONarray = new int[centerIndex];
				StopIndexONarray = new int[centerIndex];
				edgeCount = 0;
				while ((edgeCount < min))
				{
					double currentIndexForI = I.Horizontal.ValueToIndex(edgesIArray[j]);
					double currentIndexForV = V.Horizontal.ValueToIndex(edgesVArray[i]);
					if ((EdgeDirectionV[i].ToString() == "Falling" && EdgeDirectionI[j].ToString() == "Rising"))  //for ON details
					{
						StartIndexONarray[k] = (int)(currentIndexForI + currentIndexForV) / 2;
						StopIndexONarray[k] = (StartIndexONarray[k]);
						if ((i + 2) < countOfEdgesOfVArray)
						{
							// NSWL is the distance to the next V edge of the same direction, one
							// switching period in samples; at the last edges the previous value is
							// reused.
							NSWL = V.Horizontal.ValueToIndex(edgesVArray[(i + 2)]) - currentIndexForV;
						}

						locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexONarray[k], ref StopIndexONarray[k], "TOn");
						k = k + 1;
					}
					if ((EdgeDirectionV[i].ToString() == "Rising" && EdgeDirectionI[j].ToString() == "Falling"))  //for OFF details
					{
						StartIndexOFFarray[StartOFFarrayCount] = (int)(currentIndexForI + currentIndexForV) / 2;
						StopIndexOFFarray[StartOFFarrayCount] = StartIndexOFFarray[StartOFFarrayCount];
						if ((i + 2) < countOfEdgesOfVArray)
						{
							NSWL = V.Horizontal.ValueToIndex(edgesVArray[(i + 2)]) - currentIndexForV;
						}

						locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexOFFarray[StartOFFarrayCount], ref StopIndexOFFarray[StartOFFarrayCount], "TOff");
						StartOFFarrayCount = StartOFFarrayCount + 1;
					}
					i = i + 1;
					j = j + 1;
					edgeCount = edgeCount + 1;
					switchingFreq = switchingFreq + 1 / (NSWL * dt);
				}
				// AvgI5perAbs and AvgV5perAbs accumulate one level per located transition and are
				// divided by the slot count here.
				switchingFreq = switchingFreq / min;
				this.AvgI5perAbs = this.AvgI5perAbs / centerIndex;
				this.AvgV5perAbs = this.AvgV5perAbs / centerIndex;
			}
			else if ((IsVRefApplicable || IsIRefApplicable))  // case of ON only or OFF only switching
			{
				INormalizedVector V_I;
				EdgeDirection[] EdgeDirectionV_I;     // first edge rise or fall of Vol
				double[] edgesArray;				  // Array of Vol edges
				// Skips a first edge that would start a turn-off: a falling current edge or a
				// rising voltage edge.
				int addAfterCalculatedEdge = 0;       //1 if only VIEdges else 0
				if (IsIRefApplicable)
				{
					V_I = I;
					EdgeDirectionV_I = edgesI.Direction.ToArray();
					edgesArray = edgesI.ToArray();
					if ((EdgeDirectionV_I[0].ToString() == "Falling"))
					{
						addAfterCalculatedEdge = addAfterCalculatedEdge + 1;
					}
				}
				else
				{
					V_I = V;
					EdgeDirectionV_I = edgesV.Direction.ToArray();
					edgesArray = edgesV.ToArray();
					if ((EdgeDirectionV_I[0].ToString() == "Rising"))
					{
						addAfterCalculatedEdge = addAfterCalculatedEdge + 1;
					}
				}
				int countOfEdges = edgesArray.Length - addAfterCalculatedEdge;
				countOfEdges -= (int)(countOfEdges % 2);
				centerIndex = countOfEdges / 2;
				StartIndexOFFarray = new int[centerIndex];
				StopIndexOFFarray = new int[centerIndex];
				StartIndexONarray = new int[centerIndex];
				StopIndexONarray = new int[centerIndex];

				// (swl start and stop for each cycle computed from current above a threshold usually 2% or 5%
				NSWL = 0.0;
				i = 0;
				int StartIndexarrayCount = 0;
				while ((i < countOfEdges))
				{
					// currentIndex reads edgesArray[addAfterCalculatedEdge], which advances by one
					// per pass, so i only counts passes.
					double currentIndex = V_I.Horizontal.ValueToIndex(edgesArray[addAfterCalculatedEdge]);
					if ((EdgeDirectionV_I[addAfterCalculatedEdge].ToString() == "Rising"))
					{
						if (IsIRefApplicable)
						{
							StartIndexONarray[StartIndexarrayCount] = (int)currentIndex;
							StopIndexONarray[StartIndexarrayCount] = (int)currentIndex;
							if ((addAfterCalculatedEdge + 2) < countOfEdges)
							{
								NSWL = V_I.Horizontal.ValueToIndex(edgesArray[(addAfterCalculatedEdge + 2)]) - currentIndex;
							}

							locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexONarray[StartIndexarrayCount], ref StopIndexONarray[StartIndexarrayCount], "TOn");
							StartIndexarrayCount = StartIndexarrayCount + 1;
						}
						else
						{
							StartIndexOFFarray[StartOFFarrayCount] = (int)currentIndex;
							StopIndexOFFarray[StartOFFarrayCount] = (int)currentIndex;
							if ((addAfterCalculatedEdge + 2) < countOfEdges)
							{
								NSWL = V_I.Horizontal.ValueToIndex(edgesArray[(addAfterCalculatedEdge + 2)]) - currentIndex;
							}

							// Any region label other than "TOn" is handled as a turn-off by
							// locatePowerLossRegionAndLossComputation.
							locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexOFFarray[StartOFFarrayCount], ref StopIndexOFFarray[StartOFFarrayCount], "TOnff");
							StartOFFarrayCount = StartOFFarrayCount + 1;
						}
						addAfterCalculatedEdge = addAfterCalculatedEdge + 1;
					}
					else
					{
						if (IsIRefApplicable)
						{
							StartIndexOFFarray[StartOFFarrayCount] = (int)currentIndex;
							StopIndexOFFarray[StartOFFarrayCount] = (int)currentIndex;
							if ((addAfterCalculatedEdge + 2) < countOfEdges)
							{
								NSWL = V_I.Horizontal.ValueToIndex(edgesArray[(addAfterCalculatedEdge + 2)]) - currentIndex;
							}

							locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexOFFarray[StartOFFarrayCount], ref StopIndexOFFarray[StartOFFarrayCount], "TOff");
							StartOFFarrayCount = StartOFFarrayCount + 1;
						}
						else
						{
							StartIndexONarray[StartIndexarrayCount] = (int)currentIndex;
							StopIndexONarray[StartIndexarrayCount] = (int)currentIndex;
							if ((addAfterCalculatedEdge + 2) < countOfEdges)
							{
								NSWL = V_I.Horizontal.ValueToIndex(edgesArray[(addAfterCalculatedEdge + 2)]) - currentIndex;
							}

							locatePowerLossRegionAndLossComputation(NSWL, ref StartIndexONarray[StartIndexarrayCount], ref StopIndexONarray[StartIndexarrayCount], "TOn");
							StartIndexarrayCount = StartIndexarrayCount + 1;
						}
						addAfterCalculatedEdge = addAfterCalculatedEdge + 1;
					}
					i = i + 1;
					switchingFreq = switchingFreq + 1 / (NSWL * dt);
				}
				switchingFreq = switchingFreq / countOfEdges;
				this.AvgI5perAbs = this.AvgI5perAbs / centerIndex;
				this.AvgV5perAbs = this.AvgV5perAbs / centerIndex;
			}
		}


		public void locatePowerLossRegionAndLossComputation(double NSWL, ref int StartInd, ref int StopInd, string region)
		{
			int Del;
			int startIndex;
			int stopIndex;
			// The window reaches 7.5% of the period (NSWL samples) on each side of the edge. For
			// example, NSWL = 1000 gives Del = 75, so the window runs from edge-75 to edge+75,
			// clipped to the record ends.
			Del = (int)((0.15 * NSWL) / 2);
			startIndex = StartInd;
			int VlengthRound = 0;
			VlengthRound = startIndex + Del;
			if (VlengthRound > VLength - 2)
			{
				VlengthRound = VLength - 2;
			}
			stopIndex = startIndex - Del;
			// With only a current reference, the window reaches 10 percent of the period back from
			// the edge.
			if (IsIRefApplicable && (!mIsVRefApplicable))
			{
				stopIndex = startIndex - (int)((0.2 * NSWL) / 2);
			}
			if (stopIndex < 0)
			{
				stopIndex = 0;
			}
			double maxP, maxV, maxI;
			maxP = double.MinValue;
			maxV = double.MinValue;
			Vmin = double.MaxValue;
			Imin = double.MaxValue;
			maxI = double.MinValue;
			int maxIndex = 0;
			int i = 0, j = 0;
			// Power holds one value per window sample from stopIndex (the window start) to
			// VlengthRound + 1.
			int SizePower = Math.Abs(VlengthRound - stopIndex + 2);
			double[] Power = new double[SizePower];
			i = stopIndex;
			for (; i < VlengthRound + 2; i++)
			{
				Power[j] = V[i] * I[i];
				if (maxP < Power[j])
				{
					maxP = Power[j];
					maxIndex = j;
				}
				if (maxV < V[i])
				{
					maxV = V[i];
				}
				if (maxI < I[i])
				{
					maxI = I[i];
				}
				if (Vmin > V[i])
				{
					Vmin = V[i];
				}
				if (Imin > I[i])
				{
					Imin = I[i];
				}
				j = j + 1;
			}
			double minPower = Power.Min();                              //get Min
			double subV = maxV - Vmin;
			double subI = maxI - Imin;
			double tOnToffLoss = 0.0, tOffToOnLoss = 0.0;
			double horizScale = V.Horizontal.Spacing;
			double iLevel = subI * (ILevelPct / 100) + Imin;
			double userILevel80 = subI * 0.8 + Imin;
			double vLevel = subV * (VLevelPct / 100) + Vmin;
			double userVLevel80 = subV * 0.8 + Vmin;
			double fivePerOfMaxPower = 0.05 * maxP;
			double twentyPerOfMaxPower = 0.2 * maxP;
			if (IsIRefApplicable)
			{
				AvgI5perAbs += iLevel;
			}
			if (IsVRefApplicable)
			{
				AvgV5perAbs += vLevel;
			}
			// With both references a turn-on starts where current last exceeded its level with
			// power above threshold, walking back from the peak, and ends where voltage drops
			// below its level walking forward; a turn-off swaps the roles of voltage and current.
			if ((IsIRefApplicable && IsVRefApplicable)) // V-I loops
			{
				if ((region == "TOn"))
				{
					i = maxIndex + stopIndex;
					while ((((I[i] >= iLevel) & IsIRefApplicable)) & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower)))
					{
						i = i - 1;
						if (i < stopIndex)
						{
							i = stopIndex;
							break;
						}
					}
					StartInd = i;
					i = maxIndex + stopIndex;
					while ((V[i] >= vLevel) & IsVRefApplicable & (Power[i - stopIndex] >= fivePerOfMaxPower || Power[i - stopIndex] >= twentyPerOfMaxPower))
					{
						i = i + 1;
						if (i > VlengthRound)
						{
							i = VlengthRound;
							break;
						}
					}
					StopInd = i;
					// Indexes are shifted by stopIndex to address Power. Loss is the average power
					// over one period: 2 µJ over NSWL 1000 samples at 1 ns gives 2 W, and the
					// energy list receives 2 W × 1 µs = 2 µJ.
					tOnToffLoss = tOnTOffLossComputations(Power, StartInd - stopIndex, StopInd - stopIndex, horizScale, NSWL * horizScale);
					tOnList.Add(tOnToffLoss);
					eOnList.Add(tOnToffLoss * (NSWL * horizScale));
				}
				else
				{
					i = maxIndex + stopIndex;
					while ((((V[i] >= vLevel) & IsVRefApplicable)) & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower)))
					{
						i = i - 1;
						if (i < stopIndex)
						{
							i = stopIndex;
							break;
						}
					}
					StartInd = i;
					i = maxIndex + stopIndex;
					while ((I[i] >= iLevel) & IsIRefApplicable & (Power[i - stopIndex] >= fivePerOfMaxPower || Power[i - stopIndex] >= twentyPerOfMaxPower))
					{
						i = i + 1;
						if (i > VlengthRound)
						{
							i = VlengthRound;
							break;
						}
					}
					StopInd = i;
					tOffToOnLoss = tOnTOffLossComputations(Power, StartInd - stopIndex, StopInd - stopIndex, horizScale, NSWL * horizScale);
					tOffList.Add(tOffToOnLoss);
					eOffList.Add(tOffToOnLoss * (NSWL * horizScale));
				}
			}
			else
			{
				// With a single reference the active signal is followed with both its user level
				// and its 80 percent level, and the flags switch the other signal's tests off.
				if ((region == "TOn"))
				{
					i = maxIndex + stopIndex;
					while (((I[i] >= iLevel) & IsIRefApplicable) || ((V[i] <= userVLevel80) & IsVRefApplicable & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower))))
					{
						i = i - 1;
						if (i < stopIndex)
						{
							i = stopIndex;
							break;
						}
					}
					StartInd = i;
					i = maxIndex + stopIndex;
					while (((I[i] <= userILevel80) & IsIRefApplicable) || ((V[i] >= vLevel) & IsVRefApplicable & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower))))
					{
						i = i + 1;
						if (i > VlengthRound)
						{
							i = VlengthRound;
							break;
						}
					}
					StopInd = i;
					tOnToffLoss = tOnTOffLossComputations(Power, StartInd - stopIndex, StopInd - stopIndex, horizScale, NSWL * horizScale);
					tOnList.Add(tOnToffLoss);
					eOnList.Add(tOnToffLoss * (NSWL * horizScale));
				}
				else
				{
					i = maxIndex + stopIndex;
					while (((I[i] <= userILevel80) & IsIRefApplicable) || ((V[i] >= vLevel) & IsVRefApplicable & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower))))
					{
						i = i - 1;
						if (i < stopIndex)
						{
							i = stopIndex;
							break;
						}
					}
					StartInd = i;
					i = maxIndex + stopIndex;
					while (((I[i] >= iLevel) & IsIRefApplicable) || ((V[i] <= userVLevel80) & IsVRefApplicable & ((Power[i - stopIndex] >= fivePerOfMaxPower) || (Power[i - stopIndex] >= twentyPerOfMaxPower))))
					{
						i = i + 1;
						if (i > VlengthRound)
						{
							i = VlengthRound;
							break;
						}
					}
					StopInd = i;
					tOffToOnLoss = tOnTOffLossComputations(Power, StartInd - stopIndex, StopInd - stopIndex, horizScale, NSWL * horizScale);
					tOffList.Add(tOffToOnLoss);
					eOffList.Add(tOffToOnLoss * (NSWL * horizScale));
				}
			}
		}

		/// <summary>
		/// Trapezoidal integral of Power between the two indexes (swapped if reversed), stopping
		/// before stopIndex, divided by CycleInterval when positive and clamped at 0. Powers 0, 10,
		/// 10 W at 1 ns from index 0 to 3 give 5 + 10 = 15 W·ns; over a 1 µs cycle that is 0.015 W.
		/// </summary>
		public double tOnTOffLossComputations(double[] Power, int startIndex, int stopIndex, double horizScale, double CycleInterval)
		{
			double tOnOff = 0.0;
			double dt = horizScale / 2.0;
			if ((stopIndex < startIndex))
			{
                int startIndex1;
                startIndex1 = stopIndex;
				stopIndex = startIndex;
				startIndex = startIndex1;
			}
			for (int i = startIndex + 1; i < stopIndex; i++)
			{
				tOnOff += ((Power[i] + Power[i - 1]) * dt);
			}
			if (CycleInterval > 0)
			{
				tOnOff /= CycleInterval;
			}
			if (tOnOff < 0)
			{
				tOnOff = 0;
			}
			return tOnOff;
		}

		/// <summary>
		/// Auto-path counterpart of the conduction part of CalculateEnergyAndLossForEachCycle, with
		/// arrays holding one entry per cycle. Each interval runs from a turn-on end to the next
		/// turn-off start and its energy is divided by the ON-to-ON period; the last cycle reuses
		/// the period before it. Average, Min and Max throw InvalidOperationException when no
		/// interval was added.
		/// </summary>
		public void conductioLossComputation(int min, double dt)
		{
			conductionLossList.Clear();
			double conductioEnergy = 0.0;
			int[] offEndIndex = new int[min];
			int[] onStartIndex = new int[min];
			double[] currentSWLDurationArray = new double[min];

			conductionLossAverage = 0.0;
			List<double> listCond = new List<double>();
			double[] getCurdata = I.ToArray();
			if ((stopIndexONarray[0] > stopIndexOFFarray[0]))
			{
				for (int i = 0, j = 0; i + 1 < (startIndexOFFarray.Length) && i < (stopIndexONarray.Length) && j < min; i++, j++)
				{
					offEndIndex[j] = stopIndexONarray[i];
					onStartIndex[j] = StartIndexOFFarray[i + 1];
					if (i + 1 < stopIndexONarray.Length)
					{
						currentSWLDurationArray[j] = ((startIndexONarray[i + 1] - startIndexONarray[i]) * dt);
					}
					else
					{
						currentSWLDurationArray[j] = ((startIndexONarray[i] - startIndexONarray[i - 1]) * dt);
					}
				}
			}
			else
			{
				for (int i = 0, j = 0; i < (StartIndexOFFarray.Length) && i < (stopIndexONarray.Length) && j < min; i++, j++)
				{
					offEndIndex[j] = stopIndexONarray[i];
					onStartIndex[j] = StartIndexOFFarray[i];
					if (i + 1 < stopIndexONarray.Length)
					{
						currentSWLDurationArray[j] = ((startIndexONarray[i + 1] - startIndexONarray[i]) * dt);
					}
					else
					{
						currentSWLDurationArray[j] = ((startIndexONarray[i] - startIndexONarray[i - 1]) * dt);
					}
				}
			}
			for (int i = 0; i < min; i++)
			{
				if (offEndIndex[i] != onStartIndex[i])
				{
					if (deviceType == "MOSFET")
						conductioEnergy = ConductionAreaComputationbySWFforMOSFET(getCurdata, offEndIndex[i], onStartIndex[i]);
					else
						conductioEnergy = calculateConductionaEnergyUsingVceSAT(getCurdata, offEndIndex[i], onStartIndex[i]);
					listCond.Add(conductioEnergy);
					if (currentSWLDurationArray[i] > 0)
					{
						conductionLossList.Add((conductioEnergy / currentSWLDurationArray[i]));
					}
					else if ((i - 1) > 0)
					{
						if (currentSWLDurationArray[i - 1] > 0)
						{
							conductionLossList.Add(conductioEnergy / (currentSWLDurationArray[i - 1]));
						}
					}
					else
					{
						conductionLossList.Add(0.0);
					}
				}
			}
			conductionLossAverage = conductionLossList.Average();
			conductionLossMin = conductionLossList.Min();
			conductionLossMax = conductionLossList.Max();
			conductionLossEnergyMin = listCond.Min();
			conductionLossEnergyMax = listCond.Max();
			conductionLossEnergyAverage = listCond.Average();
		}

		/// <summary>
		/// Pads the per-cycle lists to cyclesONOFF with the current averages and the last
		/// conduction value, takes min, max and mean losses from the lists when the span from the
		/// first to the last non-zero ON start is positive, and takes the energy summaries from
		/// eOnList and eOffList. Total energy adds the mean conduction energy to the mean ON and
		/// OFF energies.
		/// </summary>
		public void resultCompulation(double dt, int cyclesONOFF)
		{
			double totEon = 0.0, totTon = 0.0, totEoff = 0.0, totToff = 0.0, compStop = 0.0;
			double computeCond = conductionLossList[conductionLossList.ToArray().Length - 1];
			int diff = cyclesONOFF - tOnList.Count;
			for (int i = 0; i < diff; i++)
			{
				tOnList.Add(tONAvgLoss);
				conductionLossList.Add(computeCond);
				tOffList.Add(tOFFAvgLoss);
			}
			double ne1 = (stopIndexONarray[(cyclesONOFF - 1)]);
			double ne2 = (startIndexONarray[0]);
			int var = 1;
			// Walks back past trailing zero ON starts to find the last slot that was filled.
			while ((startIndexONarray[(startIndexONarray.Length - var)]) == 0)
			{
				var = var + 1;
				if (var > startIndexONarray.Length)
				{
					var = startIndexONarray.Length;
					break;
				}
			}

			compStop = ((startIndexONarray[(startIndexONarray.Length - var)]) - (startIndexONarray[0])) * (dt);
			if ((compStop > 0))
			{
				minTonLoss = tOnList.Min();
				maxTonLoss = tOnList.Max();
				minToffLoss = tOffList.Min();
				maxToffLoss = tOffList.Max();
				tONAvgLoss = tOnList.Average();
				tOFFAvgLoss = tOffList.Average();
			}
			totalLoss = conductionLossAverage + tONAvgLoss + tOFFAvgLoss;
			if (cyclesONOFF > 0)
			{
				double eon = totTon / cyclesONOFF;
				double eoff = totToff / cyclesONOFF;
				averageTONEnergy = totEon / cyclesONOFF;
				averageTOFFEnergy = totEoff / cyclesONOFF;
			}
			totEon = eOnList.Sum();
			totTon = tOnList.Sum();
			totEoff = eOffList.Sum();
			totToff = tOffList.Sum();
			mintONEnergy = eOnList.ToArray().Min();
			maxtONEnergy = eOnList.ToArray().Max();
			mintOFFEnergy = eOffList.ToArray().Min();
			maxtOFFEnergy = eOffList.ToArray().Max();
			averageTONEnergy = eOnList.Average();
			averageTOFFEnergy = eOffList.Average();
			totalEnergy = averageTONEnergy + averageTOFFEnergy + conductionLossEnergyAverage;   //totalLoss as parameter
			checkForNegativeValueAndReset();

		}

		/// <summary>
		/// Builds p = V × I, histograms it into binSize bins, and sets a threshold at (h_low +
		/// h_high) / 1.7, so 0 and 170 W give 100 W. Power edges at that threshold mark pulses,
		/// which validateWithCurrenWfm labels ON or OFF from the current slope and
		/// identifyMissingRegions turns into transition windows, adding a transition wherever two
		/// neighbouring pulses carry the same label.
		/// </summary>
		public void SwitchingLossAlgo()
		{
			wfmLen = VoltageWaveform.ToArray().Length;
			computePowerWfm();
			double[] arrX;
			double[] arrY;
			CreateHistogram(powerWfm.ToArray(), binSize, out arrX, out arrY);
			HistArrayX = arrX;
			HistArrayY = arrY;
			//Perform calculation Start

			int posOfMax = findMax(histArrayY, 0, binSize);
			int numOccur = 2;
			// h_high is the highest bin above the peak bin that holds more than numOccur samples.
			int binNo = findIndexFromBackOfHisto(histArrayY, posOfMax, (histArrayY.Length - 1), numOccur);
			h_low = HistArrayX[posOfMax];
			h_high = HistArrayX[binNo];
			double thresholdLvl = (h_low + h_high) / 1.7;
			computePowerPeaksusingThreshold(thresholdLvl);        //edges computation using threshold level
			validateWithCurrenWfm();
			identifyMissingRegions();
			integralCyclesON = Math.Min(startIndexONnew.Count, startIndexOFFnew.Count);
			resultCompulation(V.Horizontal.Spacing, (int)integralCyclesON);
		}

		/// <summary>
		/// Repeats the level search inside one slice with an exact count match, and falls back to
		/// the current reference whenever voltage does not clearly win. It returns the position
		/// inside the slice of the last current edge matching the missing transition (rising
		/// current for a missing turn-on) or, with the voltage reference, the last voltage edge of
		/// the opposite direction. It sets mHysteresys_pct to 5 for all later queries.
		/// </summary>
		public int autoFindTREFLevelOfVandIForAcycle(INormalizedVector Vopt, INormalizedVector Iopt, string MissingRegion)
		{
			double[] PCTArray = new double[] { 10, 20, 30, 40, 50, 60, 70, 80 };
			List<double> VEdgesListOfAcycle = new List<double>();
			List<double> IEdgesListOfAcycle = new List<double>();
			mHysteresys_pct = 5;
			Vopt.ToArray();

			foreach (double f in PCTArray)
			{
				double PCTLevel = (double)f;
				String cmdStrVol = @"[MPCT?=" + PCTLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesV = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrVol, Vopt);
				VEdgesListOfAcycle.Add(edgesV.Count);
				String cmdStrIcur = @"[MPCT?=" + PCTLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesI = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrIcur, Iopt);
				IEdgesListOfAcycle.Add(edgesI.Count);
			}
			double[] VHistColumn, IHistColumn;                      //column array
			VHistColumn = new double[VEdgesListOfAcycle.ToArray().Length];
			histogramOfLevel(VEdgesListOfAcycle, ref VHistColumn);          //histogram maintains the count of steps that are saved
			IHistColumn = new double[IEdgesListOfAcycle.ToArray().Length];
			histogramOfLevel(IEdgesListOfAcycle, ref IHistColumn);
			int i = 0, j;
			j = 0;
			bool FirstTestFlag = true;
			bool SecondTestFlag = false;
			i = 0;
			for (; i < VHistColumn.Length; i++)
			{
				double percVal = VEdgesListOfAcycle[i];
				double diff = 0.0;
				j = 0;
				for (; j < IHistColumn.Length; j++)
				{
					diff = Math.Abs(percVal - IEdgesListOfAcycle[j]);
					if (diff < 1 && (VHistColumn[i] == VHistColumn.Max() || IHistColumn[j] == IHistColumn.Max()))       // if the level count matches and one of them is max..					
					{
						diff = (percVal - IEdgesListOfAcycle[j + 1]);
						if (diff < 1 && (VHistColumn[i] == VHistColumn.Max() || IHistColumn[j + 1] == IHistColumn.Max()))   //checking next also
						{
							j = j + 1;
						}
						FirstTestFlag = false;
						SecondTestFlag = true;
						break;
					}
				}
				if (!FirstTestFlag)
				{
					break;
				}
			}
			if (SecondTestFlag)
			{
				mVReference_pct = PCTArray[i];      //Re-Ref are the levels at which Vol and curr are found by histogram
				mIReference_pct = PCTArray[j];
				mIsVRefApplicable = true;
				mIsIRefApplicable = true;
			}
			else
			{
				double maxV = 0.0;
				i = 0;
				for (; i < VHistColumn.Length; i++)
				{
					if (VHistColumn[i] == VHistColumn.Max())
					{
						break;
					}
				}
				maxV = VEdgesListOfAcycle[i];
				double maxI = 0.0;
				j = 0;
				for (; j < IHistColumn.Length; j++)
				{
					if (IHistColumn[j] == IHistColumn.Max())
					{
						break;
					}
				}
				maxI = IEdgesListOfAcycle[j];
				if ((VHistColumn.Max() > IHistColumn.Max() && (maxV <= maxI)))
				{
					mVReference_pct = PCTArray[i];
					mIsVRefApplicable = true;
				}
				else
				{
					mIReference_pct = PCTArray[j];
					mIsIRefApplicable = true;
				}
			}
			int indexBetweenMissing = 0;
			if (mIsIRefApplicable)
			{
				String cmdStrIcur = @"[MPCT?=" + mIReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesI = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrIcur, Iopt);
				double[] iTemp = edgesI.ToArray();
				if (MissingRegion == "ON")
				{
					j = 0;
					for (; j < edgesI.ToArray().Length; j++)
					{
						if (edgesI.Direction[j].ToString() == "Rising")
						{
							indexBetweenMissing = (int)Iopt.Horizontal.ValueToIndex(iTemp[j]);
						}
					}
				}
				else
				{
					j = 0;
					for (; j < edgesI.ToArray().Length; j++)
					{
						if (edgesI.Direction[j].ToString() == "Falling")
						{
							indexBetweenMissing = (int)Iopt.Horizontal.ValueToIndex(iTemp[j]);
						}
					}
				}
			}
			else if (mIsVRefApplicable)
			{
				String cmdStrVol = @"[MPCT?=" + mVReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%" + ",EdgeMethod?=:Histogram]source1.edges";
				edgesV = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStrVol, Vopt);
				double[] vTemp = edgesV.ToArray();
				if (MissingRegion == "ON")
				{
					j = 0;
					for (; j < edgesV.ToArray().Length; j++)
					{
						if (edgesV.Direction[j].ToString() == "Falling")
						{
							indexBetweenMissing = (int)Vopt.Horizontal.ValueToIndex(vTemp[j]);
						}
					}
				}
				else
				{
					j = 0;
					for (; j < edgesV.ToArray().Length; j++)
					{
						if (edgesV.Direction[j].ToString() == "Rising")
						{
							indexBetweenMissing = (int)Vopt.Horizontal.ValueToIndex(vTemp[j]);
						}
					}
				}
			}
			return indexBetweenMissing;
		}

		public void identifyMissingRegions()
		{
			int edgeNo = startTOnOFFList.Count;
			int length = indexFromEdgeP.Length;
			int IndexMissStart, IndexMissEnd;
			IndexMissStart = 0;
			IndexMissEnd = 0;
			INormalizedVector Vopt, Iopt;
			Vopt = null;
			Iopt = null;
			string missingRegion = null;
			int IndexBetTwoMiss = 0;
			int integerIndexMS, integerIndexME;
			integerIndexME = 0;
			integerIndexMS = 0;
			double nSWL = 0.0;
			V = VoltageWaveform;
			I = CurrentWaveform;          //original copy terminal is used in other module alone,thus must not be lost
			for (int st = 0; st < edgeNo - 1; st++)
			{
				indexAdjustmentAndLossComputation(st);
				if ((st * 2 + 2 < indexFromEdgeP.Length))
				{
					// Period in samples from this pulse's first edge to the next pulse's first
					// edge; each pulse owns two edges.
					nSWL = indexFromEdgeP[st * 2 + 2] - indexFromEdgeP[st * 2];
				}
				if ((startTOnOFFList[st] == startTOnOFFList[st + 1]))  //missing Regions
				{
					if ((startTOnOFFList[st] == "ON"))
					{
						missingRegion = "OFF";
					}
					else
					{
						missingRegion = "ON";
					}
					if (st * 2 + 2 < length)
					{
						IndexMissStart = (int)indexFromEdgeP[(st * 2 + 0)];
						IndexMissEnd = (int)indexFromEdgeP[(st * 2 + 2 - 0)];
						Vopt = this.CreateGatedWaveforms(VoltageWaveform, IndexMissStart, IndexMissEnd);
						Iopt = this.CreateGatedWaveforms(CurrentWaveform, IndexMissStart, IndexMissEnd);
						IndexBetTwoMiss = autoFindTREFLevelOfVandIForAcycle(Vopt, Iopt, missingRegion);
						IndexBetTwoMiss = IndexBetTwoMiss + (int)IndexMissStart;

						if (missingRegion == "ON")
						{
							integerIndexMS = IndexBetTwoMiss;
							integerIndexME = IndexBetTwoMiss;
							locatePowerLossRegionAndLossComputation(nSWL, ref integerIndexMS, ref integerIndexME, "TOn");
							startIndexONnew.Add(integerIndexMS);
							stopIndexONnew.Add(integerIndexME);
						}
						if (missingRegion == "OFF")
						{
							integerIndexMS = IndexBetTwoMiss;
							integerIndexME = IndexBetTwoMiss;
							locatePowerLossRegionAndLossComputation(nSWL, ref integerIndexMS, ref integerIndexME, "OFF");
							startIndexOFFnew.Add(integerIndexMS);
							stopIndexOFFnew.Add(integerIndexME);
						}
					}
				}
			}

			startIndexONarray = new int[startIndexONnew.Count()];
			startIndexONarray = startIndexONnew.ToArray();
			stopIndexONarray = new int[stopIndexONnew.Count()];
			stopIndexONarray = stopIndexONnew.ToArray();
			startIndexOFFarray = new int[startIndexOFFnew.Count()];
			startIndexOFFarray = startIndexOFFnew.ToArray();
			stopIndexOFFarray = new int[stopIndexOFFnew.Count()];
			stopIndexOFFarray = stopIndexOFFnew.ToArray();
		}
		/// <summary>
		/// Pulse k owns power edges 2k and 2k+1. An ON pulse is centred on its first edge and an
		/// OFF pulse on the midpoint of its two edges, so edges 1000 and 1200 give 1100. The centre
		/// goes to locatePowerLossRegionAndLossComputation, which replaces both indexes.
		/// </summary>
		public void indexAdjustmentAndLossComputation(int index)
		{
			int integerIndexMS, integerIndexME;
			integerIndexME = 0;
			integerIndexMS = 0;
			int indexLocate = index;
			int edgeLocate = index * 2;
			double nSWL = 0.0;

			if ((edgeLocate < indexFromEdgeP.Length))
			{
				nSWL = indexFromEdgeP[edgeLocate + 2] - indexFromEdgeP[edgeLocate];
			}
			if ((startTOnOFFList[indexLocate] == "ON"))
			{
				integerIndexMS = (int)indexFromEdgeP[edgeLocate];
				integerIndexME = (int)indexFromEdgeP[edgeLocate + 1];
				locatePowerLossRegionAndLossComputation(nSWL, ref integerIndexMS, ref integerIndexME, "TOn");
				startIndexONnew.Add(integerIndexMS);
				stopIndexONnew.Add(integerIndexME);
			}
			if ((startTOnOFFList[indexLocate] == "OFF"))
			{

				integerIndexMS = (int)indexFromEdgeP[edgeLocate];
				integerIndexME = (int)indexFromEdgeP[edgeLocate + 1];
				integerIndexMS = (integerIndexMS + integerIndexME) / 2;
				integerIndexME = integerIndexMS;
				locatePowerLossRegionAndLossComputation(nSWL, ref integerIndexMS, ref integerIndexME, "OFF");
				startIndexOFFnew.Add(integerIndexMS);
				stopIndexOFFnew.Add(integerIndexME);
			}
		}

		/// <summary>
		/// Labels each power pulse from the current shape: the pulse window is widened by 10
		/// percent of the pulse-to-pulse period on each side, then "ON" is given if current rises
		/// for five samples in a row scanning forward, otherwise "OFF" if it keeps rising for five
		/// samples in a row scanning backward. A pulse meeting neither gets no label. Start 1000,
		/// end 1100 and period 2000 give the window 800 to 1300.
		/// </summary>
		public void validateWithCurrenWfm()
		{
			double[] edgesGet = edgesP.ToArray();
			indexFromEdgeP = new double[edgesGet.Length];
			List<string> StartTOnOFF = new List<string>();
			bool getONEdgeState = true;
			bool getOFFEdgeState = true;
			for (int i = 0; i < edgesGet.Length; i++)
			{
				indexFromEdgeP[i] = powerWfm.Horizontal.ValueToIndex(edgesGet[i]);
			}
			for (int i = 0; i < edgesGet.Length - 2; i = (i + 2))  //Taking two edge
			{
				int Start = (int)indexFromEdgeP[i];    //start of the particular region
				int End = (int)indexFromEdgeP[i + 1];  //end of the particular region
				int X = (int)(indexFromEdgeP[i + 2] - indexFromEdgeP[i]);
				int Y = (int)(0.1 * X);
				int count1 = 0;
				int labelCount = StartTOnOFF.Count;
				Start = Start - Y;
				if (Start < 0)
				{
					Start = 0;
				}
				End = End + Y;
				if (End > wfmLen)
				{
					End = wfmLen;
				}
				if (getONEdgeState == true)
				{
					for (int j = Start; j < End; j++)
					{
						count1 = 0;
						while ((CurrentWaveform[j + 1] > CurrentWaveform[j]) && (count1 < 5))
						{
							j += 1;
							count1 += 1;
						}
						if (count1 == 5)
						{
							StartTOnOFF.Add("ON");
							break;
						}
					}
				}
				if (getOFFEdgeState == true && StartTOnOFF.Count == labelCount)
				{
					for (int j = End; j > Start; j--)
					{
						count1 = 0;
						while ((CurrentWaveform[j - 1] > CurrentWaveform[j]) && (count1 < 5))
						{
							j -= 1;
							count1 += 1;
						}
						if (count1 == 5)
						{
							StartTOnOFF.Add("OFF");
							break;
						}
					}
				}
			}
			startTOnOFFList = StartTOnOFF;
		}
		#region Start and Stop

		/// <summary>
		/// ON energies integrate from startIndex[i] to stopIndex[i] and OFF energies from
		/// stopIndex[i] to startIndex[i + 1] for even i; acqDuration ends at 1, so the energies are
		/// reported unscaled, and each mean is the midpoint of its min and max.
		/// </summary>
		private void CalculateResults(int[] startIndex, int[] stopIndex, INormalizedVector inpWaveform1, int numberOfpeaks, double swlFreq)
		{
			acqDuration = (stopIndex[numberOfpeaks] - startIndex[0]) * powerWfm.Horizontal.Spacing;
			acqDuration = acqDuration / Math.Floor((double)numberOfpeaks / 2);
			acqDuration = Math.Abs(acqDuration);
			integralNumOfCycles = (int)Math.Floor((double)numberOfpeaks / 2);
			acqDuration = 1;
			// Variables Declaration
			double energyON = 0.0;
			double energyOFF = 0.0;
			double[] energyONArray = new double[len];
			double[] energyOFFArray = new double[len];

			int j = 0, k = 0;
			for (int i = 0; i < numberOfpeaks; i = i + 2)
			{
				energyONArray[i] = calculateAreaofResultantWfm(startIndex[i], stopIndex[i], VoltageWaveform, CurrentWaveform);
				energyON = energyON + energyONArray[i];
				j = j + 1;
			}

			for (int i = 0; i < numberOfpeaks - 1; i = i + 2)
			{
				energyOFFArray[i] = calculateAreaofResultantWfm(stopIndex[i], startIndex[i + 1], VoltageWaveform, CurrentWaveform);
				energyOFF = energyOFF + energyOFFArray[i];
				k = k + 1;
			}


			minEnergyON = energyONArray[0];
			maxEnergyON = energyONArray[0];
			meanEnergyON = energyON / (integralNumOfCycles / 2);

			minEnergyOFF = energyOFFArray[0];
			maxEnergyOFF = energyOFFArray[0];
			meanEnergyOFF = energyOFF / (integralNumOfCycles / 2);
			for (int i = 0; i < integralNumOfCycles; i = i + 2)
			{
				if (minEnergyON > energyONArray[i])
				{
					minEnergyON = energyONArray[i];
				}
				if (maxEnergyON < energyONArray[i])
				{
					maxEnergyON = energyONArray[i];
				}
				if (minEnergyOFF > energyOFFArray[i])
				{
					minEnergyOFF = energyOFFArray[i];
				}
				if (maxEnergyOFF < energyOFFArray[i])
				{
					maxEnergyOFF = energyOFFArray[i];
				}
			}
			minEnergyON = minEnergyON / acqDuration;
			maxEnergyON = maxEnergyON / acqDuration;
			meanEnergyON = (minEnergyON + maxEnergyON) / 2.0;

			minEnergyOFF = minEnergyOFF / acqDuration;
			maxEnergyOFF = maxEnergyOFF / acqDuration;
			meanEnergyOFF = (minEnergyOFF + maxEnergyOFF) / 2.0;
		}
		/// <summary>
		/// Returns the index of the largest value in [st, sp); it returns 0, not st, when nothing
		/// after arrData[st] is larger.
		/// </summary>
		public int findMax(double[] arrData, int st, int sp)
		{
			int len = arrData.Count();
			double max = arrData[st];
			int indx = 0;
			for (int i = st; i < sp; i++)
			{
				if (arrData[i] > max)
				{
					max = arrData[i];
					indx = i;
				}
			}
			return indx;
		}
		/// <summary>
		/// Scans from sp down to st + 1 and returns the first index whose value exceeds count, or 0
		/// if none does.
		/// </summary>
		public int findIndexFromBackOfHisto(double[] arrData, int st, int sp, int count)
		{
			int len = arrData.Count();
			int indx = 0;
			for (int i = sp; i > st; i--)
			{
				if (arrData[i] > count)
				{
					indx = i;
					break;
				}
			}
			return indx;
		}
		public double findMin(double[] arrData, int st, int sp)
		{
			int len = arrData.Count();
			double min = arrData[st];
			for (int i = st; i < sp; i++)
			{
				if (arrData[i] < min)
				{
					min = arrData[i];
				}
			}
			return min;
		}
		public void RemoveNegatives(double[] arrData)
		{
			for (int i = 0; i < arrData.Length; i++)
				if (arrData[i] < 0.0)
					arrData[i] = 0;
		}

		/// <summary>
		/// Trapezoidal v × i integral that stops before stopIndex, like the array overload.
		/// </summary>
		public double calculateAreaofResultantWfm(int startIndex, int stopIndex, INormalizedVector vol, INormalizedVector Cur)
		{
			double areaUnderCurve = 0.0;
			double Odd, Even;
			Odd = 0.0;
			Even = 0.0;
			double dt = vol.Horizontal.Spacing;
			for (int i = startIndex + 1; i < stopIndex; i++)
			{
				Even = vol[i] * Cur[i];
				Odd = vol[i - 1] * Cur[i - 1];
				areaUnderCurve += (Even + Odd) * dt / 2;
			}
			return areaUnderCurve;
		}
		/// <summary>
		/// Frequency from a sample span: 1000 samples at 1 ns give 1 MHz; the result is also stored
		/// in swlFreq.
		/// </summary>
		public double computeSWFreq(int startIndex, int stopIndex, double[] pwrData, INormalizedVector inpWaveform1)
		{
			double dt = inpWaveform1.Horizontal.Spacing;
			swlFreq = 1 / ((stopIndex - startIndex) * dt);   //(samples per second)
			return swlFreq;
		}
		#endregion
		/// <summary>
		/// Power edges at an absolute threshold with zero hysteresis; the result replaces edgesP.
		/// </summary>
		public void computePowerPeaksusingThreshold(double thresholdLvl)
		{
			String cmdStr = @"[MREF = " + thresholdLvl.ToString(System.Globalization.CultureInfo.InvariantCulture) + @",HYSTREF = " + 0.0 + "]source1.edges";
			edgesP = (IEdges)BeltaraScriptingEngineEx.Evaluate(cmdStr, powerWfm);
		}
		/// <summary>
		/// wfmLen must be set first; the voltage copy is multiplied sample by sample by the
		/// current, so powerWfm keeps the voltage's time axis.
		/// </summary>
		public void computePowerWfm()
		{
			powerWfm = CreateGatedWaveforms(VoltageWaveform, 0, wfmLen);
			for (int i = 0; i < wfmLen; i++)
			{
				powerWfm[i] = powerWfm[i] * CurrentWaveform[i];
			}
		}
		#endregion

	}
}
