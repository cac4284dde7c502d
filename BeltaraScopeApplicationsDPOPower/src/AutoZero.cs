/*
 * Runs a probe offset zeroing pass on the oscilloscope over a VISA session. Execute calls
 * PerformAutoZero, which collects the channel names used by the active power measurements and asks
 * the instrument for each channel's probe type. It keeps the channels whose type lacks "TCP".
 * After the user confirms, each kept channel is measured on its own, and its mean voltage is
 * stored as a DC offset in the global AutoZero configuration, applied to the channel and shown to
 * the user. Execute then turns the reported status into a notification and returns a null result
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeltaraVISANet;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Support;
using Zalrotor.Scope.UI.Constants;

namespace Beltara.Scope.Applications.DPOPower
{
    public class AutoZero : BaseBeltaraMeasurement
    {
        /// <summary>
        /// Starts true and is set to false only when the user declines the confirmation prompt;
        /// nothing in this class sets it back, so it keeps that value for later runs on the same
        /// instance.
        /// </summary>
        private bool yesClicked = true;
        public AutoZero()
        {
            this.mMeasurementName = "AutoZero";
            this.mMeasurementPIName = "AutoZero";
            this.mMeasurementCategory = MeasurementCategory.None;
        }

        /// <summary>
        /// Maps the status from PerformAutoZero: Success stays Success, Fail becomes Fail with the
        /// failed channel text as the message, and any other value, such as None, counts as
        /// Success. Notification 1841 is sent in every case, and timing is switched back on
        /// afterwards.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {
            ResultStatus autoZerostatus;
            string failedChannel;
            PerformAutoZero(out autoZerostatus, out failedChannel);
            int id = 1841;
            string message = "";
            if (autoZerostatus == ResultStatus.Success)
            {
                status = ResultStatus.Success;
            }
            else if (autoZerostatus == ResultStatus.Fail)
            {
                message = failedChannel;
                status = ResultStatus.Fail;
            }
            else if (autoZerostatus == ResultStatus.Fail)
            {
                if (yesClicked)
                {
                    message = failedChannel + ". Check the probe and autozero again";
                    id = 1021;
                }
                status = ResultStatus.Fail;
            }
            else
            {
                status = ResultStatus.Success;
            }
            ScopeUtility.Notifier(id, message);
            ScopeUtility.IsTimed(true);
            return null;
        }

        /// <summary>
        /// The finally block closes the VISA session whenever it was opened, even if a query or
        /// write throws; after the probe scan, status is left at None.
        /// </summary>
        private void PerformAutoZero(out ResultStatus status, out string failedChannel)
        {
            OnMeasProgressDataUpdated(new AppEventArgs("Application Progress Data", string.Empty, mMeasurementName));
            const string RESOURCE = "GPIB8::1::INSTR";
            VISA vi = null;
            try
            {
                vi = new VISA();
                vi.Open(RESOURCE);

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
                            // Keeps names containing "CH" and skips any name that contains an
                            // already kept name, so a channel used by several measurements is
                            // listed once; for example two measurements on CH2 give a single "CH2"
                            // entry.
                            if (sourceName.Contains("CH") && (!SelectedChannel.Any(sourceName.Contains)))
                            {
                                SelectedChannel.Add(sourceName.ToString().ToUpper());
                            }
                        }
                    }
                }

                string[] availableChannel = SelectedChannel.ToArray();
                for (int chNum = 0; chNum < availableChannel.Count(); chNum++)
                {
                    // Channels whose reply lacks "TCP" are the ones zeroed, and their names are
                    // joined with spaces to form the prompt text.
                    vi.Query(availableChannel[chNum] + ":PRObe:ID:TYPe?", out probeType);
                    if (!probeType.Contains("TCP"))
                    {
                        DebugTracer.WriteDebug(GetType().Name, "PerformAutoZero ", "Voltage probe at " + availableChannel[chNum]);
                        probeAvailable.Add(availableChannel[chNum]);
                        message = message + availableChannel[chNum] + " ";
                    }
                    probeType = "";
                }
                status = ResultStatus.None;

                if (probeAvailable.Count != 0)
                {
                    message += "  from the DUT and press Yes to continue";                    
                    // Timing is switched off for the confirmation prompt; only an OK result from
                    // notification 1010 starts the zeroing, and anything else takes the cancel
                    // branch.
                    ScopeUtility.IsTimed(false);
                    if (ErrorDialogResult.OK == ScopeUtility.Notifier(1010, message))
                    {
                        OnMeasProgressDataUpdated(new AppEventArgs("Application Progress Data", string.Empty, mMeasurementName));
                        for (int chNum = 0; chNum < (probeAvailable.Count); chNum++)
                        {
                            UtilityClass.TurnOnChannel(UtilityClass.GetChannelIndexForString(probeAvailable[chNum]));
                            System.Threading.Thread.Sleep(500);
                        }
                        // All kept channels are on when the autoset runs; the code then waits 7
                        // seconds before measuring.
                        vi.Write("AUTOSET EXECUTE");
                        System.Threading.Thread.Sleep(7000);
                        for (int chNum = 0; chNum < (probeAvailable.Count); chNum++)
                        {
                            vi.Write("ACQUIRE:STATE 1");
                            System.Threading.Thread.Sleep(500);
                            int index = UtilityClass.GetChannelIndexForString(probeAvailable[chNum]);

                            System.Threading.Thread.Sleep(500);
                            // Only the current channel is left on, and the edge trigger and the
                            // immediate measurement are pointed at it, so the mean read by the
                            // helper belongs to this channel.
                            UtilityClass.TurnOffAllChannels();
                            System.Threading.Thread.Sleep(500);
                            UtilityClass.TurnOnChannel(index);
                            System.Threading.Thread.Sleep(500);
                            System.Threading.Thread.Sleep(500);

                            vi.Write("TRIGGER:A:EDGE:SOURCE " + probeAvailable[chNum]);                            
                            System.Threading.Thread.Sleep(500);
                            vi.Write("TRIGGER:A SETLEVEL");
                            System.Threading.Thread.Sleep(500);

                            vi.Write("MEASUrement:IMMed:SOUrce " + probeAvailable[chNum]);
                            System.Threading.Thread.Sleep(1000);
                            double offset = PerformAutoZeroforBNC_ShuntIprobetype(vi);
                            // The same offset is recorded in the global AutoZero configuration
                            // under the channel index, applied to the channel, and then reported
                            // through notification 1842 as a value with unit V.
                            MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance().AutoZeroConfig.AddDCOffset(index, offset);
                            System.Threading.Thread.Sleep(500);
                            UtilityClass.SetOffsetForChannel(index, offset);
                            ScopeUtility.IsTimed(true);
                            ScopeUtility.Notifier(
                                1842,
                                " of " + probeAvailable[chNum] +" is " +
                                UtilityClass.GetFormattedValue(offset, "V", 4)
                                );
                        }
                        // The per-channel loop leaves only the last channel on, so every kept
                        // channel is switched back on here.
                        for (int chNum = 0; chNum < (probeAvailable.Count); chNum++)
                        {
                            UtilityClass.TurnOnChannel(UtilityClass.GetChannelIndexForString(probeAvailable[chNum]));
                            System.Threading.Thread.Sleep(500);
                        }
                        OnMeasProgressDataUpdated(new AppEventArgs("Application Progress Data", "Done", "Done"));
                    }
                    else
                    {
                        // Declining clears yesClicked and checks for a stop request; no offset is
                        // measured or stored.
                        yesClicked = false;
                        vi.Close();
                        IsStopRequested();
                    }
                    ScopeUtility.IsTimed(true);
                }
            }
            finally
            {
                if (vi != null)
                {
                    vi.Close();
                }
            }
        }

        /// <summary>
        /// Reads the mean of whatever source the immediate measurement already points to, so the
        /// caller must send MEASUrement:IMMed:SOUrce first. Before the MEAN value is queried, the
        /// horizontal mode is set to manual with a record length of 100000 points.
        /// </summary>
        private double PerformAutoZeroforBNC_ShuntIprobetype(VISA vi)
        {
            System.Threading.Thread.Sleep(500);
            vi.Write("HORIZONTAL:MODE MANUAL");
            System.Threading.Thread.Sleep(500);

            vi.Write("HORIZONTAL:MODE:RECORDLENGTH 100000");
            System.Threading.Thread.Sleep(500);

            vi.Write("MEASUREMENT:IMMED:Type MEAN");
            System.Threading.Thread.Sleep(1000);

            double returnValue;
            vi.Query("MEASUREMENT:IMMED:VALUE?", out returnValue);
            System.Threading.Thread.Sleep(1000);

            return returnValue;
        }
    }
}
