/*
 * Provides static helpers that read and write scope settings as named parameters in
 * CISDBClient.ISDBParameter, and route alerts and stop requests through
 * PowerMeasurementManager.Instance. Per-channel parameters are indexed by slot: 0–3 for the four
 * channels, 4–7 for Math1–Math4 and 8–11 for Ref1–Ref4, as GetChannelForName returns them.
 * Math-only parameters use the index minus 4, so the math helpers index with 0–3 while
 * wfmMgr.state uses 4–7. The notifier helpers switch the manager's TimedMessage flag around a call
 * to show an untimed alert. The cursor helpers wrap any failure in a new Exception whose message
 * has a cursor-error note appended.
 */
#region

using System;
using Zalrotor.Scope.ISDBClient;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.DPOPower.PowerData.Configurations;
using static Beltara.Scope.Applications.Common.Constants;

using Zalrotor.Scope.UI.Constants;

#endregion

namespace Beltara.Scope.Applications.DPOPower
{
	public class ScopeUtility
	{


		/// <summary>
		/// Read by StopSequencerfromAlgorithm, which stops processing while it is true; nothing in
		/// this class sets it.
		/// </summary>
		public static bool IsCancellationRequired = false;


		/// <summary>
		/// Set the Coupling for all channels.
		/// </summary>
		/// <param name="couplinType">Disconnect(Dc) or DC50ohms</param>
		public static void SetCoupling(string couplinType)
		{

			// Writes the same string to entries 0–3 of the coupling parameter, one for each analog
			// channel.
			for (int i = 0; i < 4; i++)
			{
				string chanindx = DPOPWRConstants.channelList[i];
				CISDBParameter mSPMCoupling = CISDBClient.ISDBParameter["signalPathMgr.coupling"];
				mSPMCoupling[i].StringValue = couplinType;
			}
		}


		/// <summary>
		/// Set the BandWidth for all channels.
		/// </summary>
		public static void SetBandWidth(string bandWidth)
		{

			// Same four-entry loop as SetCoupling, on the requested-bandwidth parameter.
			for (int i = 0; i < 4; i++)
			{
				string chanindx = DPOPWRConstants.channelList[i];
				CISDBParameter mSPMBandwith = CISDBClient.ISDBParameter["signalPathMgr.bandwidthReq"];
				mSPMBandwith[i].StringValue = bandWidth;
			}
		}


		/// <summary>
		/// Sets the acquisition mode of scope
		/// </summary>
		public static void SetAcquisitionMode(string mode)
		{
			CISDBParameter RTAcq = CISDBClient.ISDBParameter["horzCmdr.acqMode"];
			RTAcq.StringValue = mode;
		}

		/// <summary>
		/// Get the cursor status
		/// </summary>
		public static string GetCursorStatus()
		{
			CISDBParameter cursorState = CISDBClient.ISDBParameter["cursorMgr.state"];
			return cursorState.StringValue;
		}

		/// <summary>
		/// Sets the cursor function
		/// </summary>
		public static void SetCursorFunction(string function)
		{
			try
			{
				// A null, empty or whitespace function is ignored. Any exception is rethrown as a
				// new Exception carrying the original message plus a cursor note.
				if (!string.IsNullOrWhiteSpace(function))
				{
					CISDBParameter cursorFunction = CISDBClient.ISDBParameter["cursorMgr.function"];
					cursorFunction.StringValue = function;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error reading the cursor position" + "/" + "cursors are turned off");
			}
		}

		public static void SetCursorStatus(string status)
		{
			CISDBParameter cursorState = CISDBClient.ISDBParameter["cursorMgr.state"];
			cursorState.StringValue = status;
		}

		/// <summary>
		/// The c1 and c2 flags pick which cursor sources get the new source name; both may be set
		/// at once.
		/// </summary>
		public static void SetCursorSources(string source, bool c1, bool c2)
		{
			if (c1)
			{
				CISDBParameter cursor1Source = CISDBClient.ISDBParameter["cursorMgr.source1"];
				cursor1Source.StringValue = source;
			}
			if (c2)
			{
				CISDBParameter cursor2Source = CISDBClient.ISDBParameter["cursorMgr.source2"];
				cursor2Source.StringValue = source;
			}
		}


		public static void SetDisplayRecordViewPallette(string pallatte)
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.palette"];
			dispMode.StringValue = pallatte;
		}

		public static string GetDisplayRecordViewPallette()
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.palette"];
			return dispMode.StringValue;
		}

		public static void SetDisplayFomrat(string format)
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.format"];
			dispMode.StringValue = format;
		}

		public static string GetDisplayFomrat()
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.format"];
			return dispMode.StringValue;
		}

		public static void SetDisplayPersistance(string persistnce)
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.persistence"];
			dispMode.StringValue = persistnce;
		}

		public static string GetDisplayPersistance()
		{
			CISDBParameter dispMode = CISDBClient.ISDBParameter["dsyMgr.persistence"];
			return dispMode.StringValue;
		}

		public static void SetZoomState(string state)
		{
			CISDBParameter zoomState = CISDBClient.ISDBParameter["zoomMgr.state"];
			zoomState.StringValue = state;
		}

		public static void SetZoomHorPositionPerc(double position)
		{
			CISDBParameter zoomHorPosition = CISDBClient.ISDBParameter["zoomMgr.horzPos"];
			// Horizontal zoom settings use entry 0 only, while the vertical ones are indexed by
			// channel.
			zoomHorPosition[0].dValue = position;
		}

		public static void SetZoomVertPosition(double position, int channel)
		{
			CISDBParameter zoomVertPosition = CISDBClient.ISDBParameter["zoomMgr.vertPos"];
			zoomVertPosition[channel].dValue = position;
		}

		public static void SetZoomHorScale(double scale)
		{
			CISDBParameter zoomHorScale = CISDBClient.ISDBParameter["zoomMgr.horzScale"];
			zoomHorScale[0].dValue = scale;
		}

		public static void StZoomVerticalScale(int channel, double scale)
		{
			CISDBParameter zoomVertScale = CISDBClient.ISDBParameter["zoomMgr.vertScale"];
			zoomVertScale[channel].dValue = scale;
		}

		/// <summary>
		/// "get" returns the gain and "set" writes it and then returns the value read back. Any
		/// other command only reads, and the gain argument is used only by "set".
		/// </summary>
		public static double SignaLVerticalGain(int channel, double gain, string cmd)
		{

			CISDBParameter signalVertGain = CISDBClient.ISDBParameter["signalPathMgr.gain"];
			if (cmd == "get")
			{
				return signalVertGain[channel].dValue;
			}
			else if (cmd == "set")
			{
				signalVertGain[channel].dValue = gain;
			}
			return signalVertGain[channel].dValue;
		}

		public static void SetMainTrigto50()
		{
			CISDBParameter tempMainTrig50 = CISDBClient.ISDBParameter["trigMgr.mainTriggerInit50"];

			// Writing "START" through SyncStringValue starts the set-main-trigger-to-50 action.
			tempMainTrig50.SyncStringValue = "START";
		}

		public static void SetZoomVertScale(double scale, int channel)
		{
			CISDBParameter zoomVertScale = CISDBClient.ISDBParameter["zoomMgr.vertScale"];
			zoomVertScale[channel].dValue = scale;
		}

		public static double GetCursor1Position()
		{
			double cursorValue = 0;
			try
			{
				// Returns the smaller of the two vertical bar positions, so the name "cursor 1"
				// means the leftmost bar whatever its own number.
				cursorValue = Math.Min(CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"].dValue, CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"].dValue);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error reading the cursor position" + "/" + "cursors are turned off");
			}

			return cursorValue;
		}

		public static void SetCursor1Position(double value)
		{
			try
			{
				// Writes the ReadOut parameter, while SetCursor1PositionPerc writes
				// cursor1VBarPos, the parameter the getters read.
				CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPosReadOut"].dValue = value;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error setting the cursor position" + "/" + "cursors are turned off");
			}
		}

		public static void SetCursor1PositionPerc(double value)
		{
			try
			{
				CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"].dValue = value;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error setting the cursor position" + "/" + "cursors are turned off");
			}
		}

		public static double GetCursor2Position()
		{
			double cursorValue = 0;
			try
			{
				// Returns the larger of the two bar positions, the counterpart of
				// GetCursor1Position.
				cursorValue = Math.Max(CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"].dValue, CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"].dValue);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error reading the cursor position" + "/" + "cursors are turned off");
			}

			return cursorValue;
		}

		public static void SetCursor2Position(double value)
		{

			try
			{
				CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPosReadOut"].dValue = value;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error setting the cursor position" + "/" + "cursors are turned off");
			}

		}

		public static void SetCursor2PositionPerc(double value)
		{

			try
			{
				CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"].dValue = value;

			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message + "Error setting the cursor position" + "/" + "cursors are turned off");
			}

		}

		public static int GetChannelsOnscope()
		{
			CISDBParameter numChannels = CISDBClient.ISDBParameter["hwAccount.Acq_numChannels"];
			// The count is held as a double; the cast drops any fractional part.
			return (int)numChannels.dValue;
		}

		public static string ChannelSetSelectedState(int p_strch, string p_strstate)
		{
			CISDBParameter chinfo = CISDBClient.ISDBParameter["wfmMgr.state"];
			// An empty state means query, and the current state of the slot is returned. Otherwise
			// the state is written only when it differs, and "" is returned.
			if (p_strstate == "")
				return chinfo[p_strch].SyncStringValue;
			else
			{
				if (chinfo[p_strch].SyncStringValue != p_strstate)
					chinfo[p_strch].SyncStringValue = p_strstate;
				return "";
			}
		}

		public static int GetChannelForName(string name)
		{
			// Matching ignores case and the first hit wins, so "CH3_Volts" gives 2 and "Math2"
			// gives 5. A name with none of these tokens gives 1.
			if (name.ToLower().Contains("ch1"))
				return 0;
			else if (name.ToLower().Contains("ch2"))
				return 1;
			else if (name.ToLower().Contains("ch3"))
				return 2;
			else if (name.ToLower().Contains("ch4"))
				return 3;
			else if (name.ToLower().Contains("math1"))
				return 4;
			else if (name.ToLower().Contains("math2"))
				return 5;
			else if (name.ToLower().Contains("math3"))
				return 6;
			else if (name.ToLower().Contains("math4"))
				return 7;
			else if (name.ToLower().Contains("ref1"))
				return 8;
			else if (name.ToLower().Contains("ref2"))
				return 9;
			else if (name.ToLower().Contains("ref3"))
				return 10;
			else if (name.ToLower().Contains("ref4"))
				return 11;
			else
				return 1;

		}

		/// <summary>
		/// Sends error object to notifier
		/// Needs localization(!)
		/// </summary>
		/// <param name="errorCode"></param>
		public static ErrorDialogResult Notifier(int errorCode)
		{
			// Passes the code straight to the manager and does not check ShowErrorPopUps.
			ErrorDialogResult result = PowerMeasurementManager.Instance.NotifyError(errorCode);
			return result;
		}

		public static ErrorDialogResult Notifier(string popupMsg)
		{
			// Always uses code 1003 for a free-text message and does not check ShowErrorPopUps.
			ErrorDialogResult result = PowerMeasurementManager.Instance.NotifyError(1003, popupMsg);
			return result;
		}

		public static ErrorDialogResult Notifier(int errorCode, string popupMsg)
		{
			ErrorDialogResult result;
			// When pop-ups are disabled, no alert is raised and Skip is returned, so callers must
			// treat Skip as a possible answer.
			if (!PowerMeasurementManager.Instance.ShowErrorPopUps)
				result = ErrorDialogResult.Skip;
			else
				result = PowerMeasurementManager.Instance.NotifyError(errorCode, popupMsg);
			return result;
		}


		/// <summary>
		/// Sets the countdown on MSD Alerts whether to display in centre of Screen(timed alert) or in top of MSD (untimed alert)
		/// </summary>
		/// <param name="isTimed">Setting to true displays alert timed</param>
		public static void IsTimed(bool isTimed)
		{
			// Sets the manager's TimedMessage flag, which the next notifier call uses.
			PowerMeasurementManager.Instance.TimedMessage = isTimed;
		}

		/// <summary>
		/// Sets the rollmode 
		/// </summary>
		public static void SetRollmode(string mode)
		{
			CISDBParameter rollMode = CISDBClient.ISDBParameter["acqmgr.rollmode"];
			rollMode.StringValue = mode;
		}

		/// <summary>
		/// Notifies the non-timed accurate Alerts.
		/// </summary>
		/// <param name="errorCode"></param>
		public static ErrorDialogResult NonTimedNotifier(int errorCode)
		{
			// Clears the timed flag for this one alert and then sets it to true, whatever its
			// value was before.
			IsTimed(false);
			ErrorDialogResult errresult = Notifier(errorCode);
			IsTimed(true);
			return errresult;
		}
		public static ErrorDialogResult NonTimedNotifier(int errorCode, string message)
		{
			IsTimed(false);
			ErrorDialogResult errresult = Notifier(errorCode, message);
			IsTimed(true);
			return errresult;
		}

		public static void StopSequencerfromAlgorithm()
		{
			// A stop happens only when IsCancellationRequired is set; otherwise the call does
			// nothing.
			if (IsCancellationRequired)
			{
				PowerMeasurementManager.Instance.StopProcessing();
			}
		}

		public static void ApplyMathExpression(string mathDest, string expression)
		{
			DebugTracer.WriteDebug("ScopeUtilities", "ApplyMathExpression", "Enter");
			int destIndex = 0;
			// Any name other than Math2–Math4, including null, falls to the Math1 slot, index 4.
			switch (mathDest)
			{
				case "Math1":
				default:
					destIndex = 4;
					break;
				case "Math2":
					destIndex = 5;
					break;
				case "Math3":
					destIndex = 6;
					break;
				case "Math4":
					destIndex = 7;
					break;
			}

			CISDBParameter ParamAutoScale = CISDBClient.ISDBParameter["mathMgr.autoscaleIsEnabled"];
			// Math-only parameters use the slot index minus 4, so Math3 (slot 6) is entry 2.
			// Autoscale is turned on if it was off.
			if (ParamAutoScale[destIndex - 4].StringValue == "OFF")
			{
				ParamAutoScale[destIndex - 4].StringValue = "ON";
			}
			if (!string.IsNullOrEmpty(expression))
			{
				CISDBParameter mathExpr = CISDBClient.ISDBParameter["mathWfmMgr.exprMath"];
				mathExpr[destIndex - 4].StringValue = expression;
				string exprValue = mathExpr[destIndex - 4].StringValue;
				// The expression is read back up to ten more times, 100 ms apart, which waits
				// about one second for the scope to take it.
				for (int i = 0; i < 10 && !exprValue.Equals(expression); i++)
				{
					exprValue = mathExpr[destIndex - 4].StringValue;
					System.Threading.Thread.Sleep(100);
				}
				// The waveform is shown only if the read-back expression matches; otherwise the
				// expression stays written but the slot is left off.
				if (exprValue.Equals(expression))
				{
					CISDBParameter wfmState = CISDBClient.ISDBParameter["wfmMgr.state"];
					wfmState[destIndex].StringValue = "ON";
				}
			}
			DebugTracer.WriteDebug("ScopeUtilities", "ApplyMathExpression", "Exit");
		}

		public static void ClearMathExpression(string mathDest, string expression)
		{
			DebugTracer.WriteDebug("ScopeUtilities", "ClearMathExpression", "Enter");
			int destIndex = 0;

			switch (mathDest)
			{
				case "Math1":
					destIndex = 4;
					break;
				case "Math2":
					destIndex = 5;
					break;
				case "Math3":
					destIndex = 6;
					break;
				case "Math4":
					destIndex = 7;
					break;
			}
			CISDBParameter wfmState = CISDBClient.ISDBParameter["wfmMgr.state"];
			CISDBParameter mathExpr = CISDBClient.ISDBParameter["mathWfmMgr.exprMath"];
			string exprValue = mathExpr[destIndex - 4].StringValue;
			// Clears the slot only if it still holds this exact expression, so an expression set
			// by someone else is not removed.
			if (exprValue.Equals(expression))
			{
				wfmState[destIndex].StringValue = "OFF";
				// The slot is switched off before its expression is emptied.
				mathExpr[destIndex - 4].StringValue = string.Empty;
			}
			DebugTracer.WriteDebug("ScopeUtilities", "ClearMathExpression", "Exit");
		}


	}
}
