/*
 * Degausses current probes on the channels used by the active power measurements. PerformDeGauss
 * collects those channel names, asks ISDBCLASSRef for the probe type at each channel index, and
 * keeps the channels whose type contains "TCP". After the user confirms, it calls DeGaussProbe on
 * each kept channel, which starts a degauss and polls the probe's state until it reads OK or
 * Failed or 60 seconds pass. The combined status and failed channel flow back to Execute, which
 * sets the measurement status and may show a retry notice. Execute also reads yesClicked, which is
 * cleared when the user declines, to choose its branch.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;
using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.DPOPower
{
    public class DeGauss : BaseBeltaraMeasurement
    {
        /// <summary>
        /// Starts true and is only cleared, in PerformDeGauss when the user declines the prompt;
        /// nothing in this class sets it back.
        /// </summary>
        private bool yesClicked = true;
        public DeGauss()
        {
            this.mMeasurementName = "DeGauss";
            this.mMeasurementPIName = "DeGauss";
            this.mMeasurementCategory = MeasurementCategory.None;
        }

        /// <summary>
        /// A degauss failure gives Fail, with the retry message naming the probe's channel when the user went on.
        /// NotAvailable (no TCP probe present) falls through to success.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            ResultStatus degaussstatus;
            string probename;
            PerformDeGauss(out degaussstatus, out probename);

            if (degaussstatus == ResultStatus.Success)
            {
                status = ResultStatus.Success;
            }
            else if (degaussstatus == ResultStatus.Fail && !yesClicked)
            {
                // Reached for a Fail while yesClicked is false; no retry notice is shown in this
                // case.
                status = ResultStatus.Fail;
            }
            else if (degaussstatus == ResultStatus.Fail)
            {
                if (yesClicked)
                {
                    string message = probename + ". Check the probe and degauss again";
                    ScopeUtility.Notifier(1021, message);
                }
                status = ResultStatus.Fail;
            }
            else
            {
                status = ResultStatus.Success;
            }
            ScopeUtility.IsTimed(true);
            return null;
        }

        /// <summary>
        /// The probe type comes from ISDBCLASSRef by channel index rather than from a VISA query,
        /// and a channel is kept only when its type contains "TCP". Declining the prompt leaves
        /// status at None, which Execute treats as success.
        /// </summary>
        private void PerformDeGauss(out ResultStatus status, out string failedChannel)
        {
            
            DebugTracer.WriteDebug(GetType().ToString(), "PerformDeGauss", "Entry");            
            List<string> probeAvailable = new List<string>();
            string probeType;
            string message = "";
            failedChannel = "";

            List<string> SelectedChannel = new List<string>();
            if (PowerMeasurementManager.Instance.ActiveMeasurements.Count > 0)
            {
                foreach (IMeasurement activeMeasurement in PowerMeasurementManager.Instance.ActiveMeasurements)
                {
                    foreach (SourceChannel inputSource in activeMeasurement.SelectedSources)
                    {
                        string sourceName = inputSource.SourceName.ToString().ToUpper();
                        // A name that contains an already kept name is skipped, so CH1 used by two
                        // measurements is listed once.
                        if (sourceName.Contains("CH") && (!SelectedChannel.Any(sourceName.Contains)))
                        {
                            SelectedChannel.Add(sourceName.ToString().ToUpper());
                        }
                    }
                }
            }

            string[] availableChannel = SelectedChannel.ToArray();
            for (int chan = 0; chan < availableChannel.Count(); chan++)
            {
                int chNum = UtilityClass.GetChannelIndexForString(availableChannel[chan]);
                // Indices above 3 lie outside the four probe slots queried from ISDBCLASSRef, so
                // those channels are skipped.
                if (chNum > 3) continue;
                probeType = ISDBCLASSRef.GetProbeType(chNum);
                DebugTracer.WriteError(GetType().ToString(), "PerformDeGauss probename ", probeType);
                DebugTracer.WriteError(GetType().ToString(), "PerformDeGauss probecount ", chan.ToString());
                if (probeType.Contains("TCP"))
                {
                    DebugTracer.WriteError(GetType().Name, "PerformDeGauss ", "TCP probe at " + availableChannel[chan]);
                    probeAvailable.Add(availableChannel[chan]);
                    message = message + availableChannel[chan] + " ";
                }
                probeType = "";
            }
            status = ResultStatus.None;
        
            if ((probeAvailable.Count != 0))
            {
                message += "  from the DUT and press Yes to continue";
                // Timing is switched off while the user is asked to confirm; only an OK result
                // from notification 1025 starts degaussing, and timing is switched back on after
                // either branch.
                ScopeUtility.IsTimed(false);
                if (ErrorDialogResult.OK == ScopeUtility.Notifier(1025, message))
                {
                    for (int chNum = 0; chNum < (probeAvailable.Count); chNum++)
                    {
                        DebugTracer.WriteDebug(GetType().Name, "PerformDeGauss ", "degaussing " + probeAvailable[chNum]);
                        string chNumber = probeAvailable[chNum].ToLower();
                        int index = 0;
                        // Maps the lower-cased name to a 0-based probe index, so "CH3" gives 2; a
                        // name outside the four cases keeps index 0.
                        switch (chNumber)
                        {
                            case "ch1": index = 0; break;
                            case "ch2": index = 1; break;
                            case "ch3": index = 2; break;
                            case "ch4": index = 3; break;
                            default: break;
                        }
                        // Once a probe has failed, its status and channel are kept, so a later
                        // probe that degausses does not hide the failure from Execute.
                        ResultStatus probeStatus;
                        string probeChannel;
                        DeGaussProbe(index, probeAvailable[chNum], out probeStatus, out probeChannel);
                        // For example, CH1 Fail then CH2 Success leaves Fail with "CH1", and CH1
                        // Success then CH2 Fail ends with Fail and "CH2"; with no failure, the
                        // last probe's Success and empty channel text remain.
                        if (status != ResultStatus.Fail)
                        {
                            status = probeStatus;
                            failedChannel = probeChannel;
                        }
                    }
                }
                else
                {
                    yesClicked = false;
                    IsStopRequested();

                }
                ScopeUtility.IsTimed(true);
            }
            else
            {
                // No TCP probe among the selected channels: notification 1802 is shown, and
                // NotAvailable is returned with an empty failedChannel.
                ScopeUtility.Notifier(1802);
                status = ResultStatus.NotAvailable;
            }
        }

        /// <summary>
        /// Starts a degauss only when the probe does not already report OK, then polls every 5 s.
        /// Failed or a timeout gives Fail with the channel in failedChannel.
        /// </summary>
        private void DeGaussProbe(int chNum, string channel, out ResultStatus tempStatus, out string failedChannel)
        {            
            DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "Entry");
            string DegaussState = ISDBCLASSRef.GetDegaussState(chNum);
            DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe degaussState on " + chNum.ToString(), DegaussState);

            failedChannel = "";
            tempStatus = ResultStatus.Success;
            if (!DegaussState.Contains("OK"))
            {
                DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "Looks like we need to degaus it :@");
                ISDBCLASSRef.DegaussProbe(chNum);
                // The stopwatch starts on the first pass; calling Start on a Stopwatch that is
                // already running has no effect, so ElapsedMilliseconds counts from the first poll
                // across all the sleeps.
                var stopwatch = new System.Diagnostics.Stopwatch();

                while (true)
                {
                    stopwatch.Start();
                    DegaussState = ISDBCLASSRef.GetDegaussState(chNum);
                    if (DegaussState.Contains("OK"))
                    {
                        DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "Aha we are done here");
                        stopwatch.Stop();
                        break;
                    }
                    if (DegaussState.Contains("Failed"))
                    {
                        DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "It is so hard to degauss a probe man");
                        stopwatch.Stop();
                        tempStatus = ResultStatus.Fail;
                        failedChannel = channel;
                        break;
                    }
                    // The limit is checked after the OK and Failed tests, so a final reading of
                    // either one wins over the timeout; with the 5 second sleep, the limit is
                    // passed after about a dozen polls.
                    if (stopwatch.ElapsedMilliseconds > 60000)
                    {
                        DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "taking too long");
                        tempStatus = ResultStatus.Fail;
                        failedChannel = channel;
                        break;
                    }
                    System.Threading.Thread.Sleep(5000);
                }
            }
            else
            {
                // The probe already reports OK: timing is switched on, notification 1851 is shown,
                // and the status stays Success with no channel named.
                ScopeUtility.IsTimed(true);
                ScopeUtility.Notifier(1851);
                DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "peace no need of degaussing");
            }
            DebugTracer.WriteDebug(GetType().Name, "DeGaussProbe ", "Exit");
        }
    }
}
