namespace Beltara.Scope.Applications.DPOPower
{
    using System;
    using System.Threading;

    using Zalrotor.Scope.ISDBClient;

    /// <summary>
    /// Class for all ISDB calls.
    /// </summary>
    public static class ISDBCLASSRef
    {        
        /// <summary>
        /// Performs  Immedate measurement .
        /// </summary>
        public static void DoImmedMeas()
        {
            // Writing START begins the measurement; the loop then waits for the value to change
            // from START, which marks completion.
            CISDBParameter measMgrParameter = CISDBClient.ISDBParameter["measMgr.doImmedMeas"];
            measMgrParameter.StringValue = "START";
            int count = 0;
            // Polls every 100 ms and gives up after ten polls, about one second, returning
            // silently whether or not the measurement has finished.
            while (measMgrParameter.StringValue == "START")
            {
                // The parameter is fetched again on each pass so the loop sees the current value
                // rather than the one read before.
                measMgrParameter = CISDBClient.ISDBParameter["measMgr.doImmedMeas"];
                if (count == 10)
                {
                    return;
                }

                count++;
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Set Display format
        /// </summary>
        /// <param name="format">Display format</param>
        public static void SetDisplayFormat(string format)
        {
            CISDBParameter dsyMgrParameter = CISDBClient.ISDBParameter["dsyMgr.format"];
            dsyMgrParameter.SyncStringValue = format;
        }

        public static void SetDisplayRecorViewPalette(string palette)
        {
            CISDBParameter dsyMgrParameter = CISDBClient.ISDBParameter["dsyMgr.palette"];
            // Only the first element of the palette parameter is written.
            dsyMgrParameter[0].SyncStringValue = palette;
        }

        public static void SetDisplayPersistence(string persistence)
        {
            CISDBParameter dsyMgrParameter = CISDBClient.ISDBParameter["dsyMgr.persistence"];
            dsyMgrParameter.SyncStringValue = persistence;
        }

        /// <summary>
        /// Set the Cursor State.
        /// </summary>
        /// <param name="state">Cursor state to set</param>
        public static void SetCursorState(string state)
        {
            CISDBParameter cursParameter = CISDBClient.ISDBParameter["cursorMgr.state"];
            cursParameter.SyncStringValue = state;
        }

        public static string ProbeDegaussState(int channel)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.probeDegaussStatus"];
            return sigParameter[channel].StringValue;
        }

        public static double GetDeskewForChannel(int channel)
        {
            CISDBParameter tposParameter = CISDBClient.ISDBParameter["tposMgr.UIchannelDeskew"];
            return tposParameter[channel].dValue;
        }

        public static void SetDeskewForChannel(int channel, double deskew)
        {
            CISDBParameter tposParameter = CISDBClient.ISDBParameter["tposMgr.UIchannelDeskew"];

            tposParameter[channel].dValue = deskew;
        }

        /// <summary>
        /// Set Offsent to mean 
        /// </summary>
        /// <param name="source">parameter to be set</param>
        /// <returns>returncode</returns>
        public static double SetOffsetToMean(int source)
        {
            // Channel indices are zero-based here while source names count from 1, so channel 0
            // becomes WFMch1.
            string sourceString = "WFMch" + (source + 1);
            double mean = DoImmedMeas(sourceString, string.Empty, "MEAScmean");
            double gOffSet = 0;

            int counter = 0;
            // Moves the offset to the measured mean and measures again, at most three times, since
            // shifting the offset can change the next mean reading; the loop exits early only when
            // the measured mean equals the offset last set.
            while (gOffSet != mean)
            {
                if (counter > 2)
                {
                    break;
                }

                SetOffsetForChannel(source, mean);
                mean = DoImmedMeas(sourceString, string.Empty, "MEAScmean");

                counter++;
            }

            // Returns the offset read back from the instrument, which may not equal the last
            // measured mean if the loop ran out of attempts.
            return GetOffsetForChannel(source);
        }

        /// <summary>
        /// Set acquire to AC mode.
        /// </summary>
        /// <param name="source">parameter to be set</param>
        /// <param name="coupling">DC or AC value</param>
        /// <param name="closest">AC in our case</param>
        /// <returns>coupling value AC in our case</returns>
        public static string SetCouplingForChannel(int source, string coupling, string closest)
        {
            string tempCoupling = string.Empty;
            string tempClosest = closest;
            int counter = 0;
            // Tries the requested coupling up to three times and accepts it as soon as the
            // read-back value matches.
            while (tempCoupling != coupling)
            {
                if (counter > 2)
                {
                    break;
                }
                SetCouplingForChannel(source, coupling);
                tempCoupling = GetCouplingForChannel(source);
                counter++;
            }

            // Only when all three attempts failed does it fall back to the closest alternative
            // coupling, again trying up to three times.
            if (counter > 2)
            {
                counter = 0;
                while (tempCoupling != tempClosest)
                {
                    if (counter > 2)
                    {
                        break;
                    }
                    SetCouplingForChannel(source, tempClosest);
                    tempCoupling = GetCouplingForChannel(source);
                    counter++;
                }
            }

            // Returns the coupling actually in effect, which may be neither the requested nor the
            // fallback value if both failed.
            return GetCouplingForChannel(source);
        }

        public static double GetBanWidthForChannel(int ch, double bandwidth)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIbandwidth"];
            // Returns the current bandwidth; the bandwidth argument is not used.
            return sigParameter[ch].dValue;
        }

        public static string SetBanWidthForChannel(int ch, string bandwidth)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIbandwidth"];
            sigParameter[ch].SyncStringValue = bandwidth;
            // Reads back the synchronised value so the caller sees the bandwidth the instrument
            // accepted, which may differ from the requested one.
            return sigParameter[ch].SyncStringValue;
        }

        /// <summary>
        /// Set the BandWidthLimited for Scope 1GHz mode.
        /// </summary>
        public static string BandWidthLimited(bool status)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.bandwidthLimited"];
            if (status == true)
            {
                // The instrument expects the boolean as the strings DBMStrue and DBMSfalse.
                sigParameter.SyncStringValue = "DBMStrue";
            }
            else
            {
                sigParameter.SyncStringValue = "DBMSfalse";
            }

            // Returns the parameter state as read after the write.
            return sigParameter.StringValue;
        }

        // get bandwidth limited flag
        /// <summary>
        /// Get the BandWidthLimited for Scope 1GHz mode.
        /// </summary>
        public static string IsBandWidthLimited()
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.bandwidthLimited"];
            return sigParameter.StringValue;
        }

        #region Measurement
        // get measurement
        /// <summary>
        /// To get the actual measurement.
        /// Index is assumed to be Zero.
        /// </summary>
        /// <returns>Immedate Measurement.</returns>
        public static double GetImmedMeas()
        {
            CISDBParameter immedmeasParameter = CISDBClient.ISDBParameter["measMgr.value"];
            // Only element 0 is read, so this returns the first measurement slot.
            double dRetVal = immedmeasParameter[0].dValue;
            return dRetVal;
        }

        /// <summary>
        /// Sets Mesaurement to Pk-Pk
        /// </summary>
        public static void measurePkPk()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            // Despite the method name, the measurement type written is MEASamplitude.
            cISDBParameter[0].StringValue = "MEASamplitude";
        }

        public static int getMeasError(int num)
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.errorState"];
            // The num argument is not used; the error state always comes from slot 0.
            return (int)cISDBParameter[0].dValue;
        }

        /// <summary>
        /// Sets Mesaurement to Period
        /// </summary>
        public static void measurePeriod()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            cISDBParameter[0].StringValue = "MEASperiod";
        }

        /// <summary>
        /// Function to Perform a Measurement
        /// </summary>
        /// <param name="source1">Source Channel Info</param>
        /// <param name="source2">Source2 Channel Info</param>
        /// <param name="meas">Measurement Type</param>
        /// <returns>double Value of the measurement</returns>
        public static double DoImmedMeas(string source1, string source2, string meas)
        {
            CISDBParameter measMgrParameter = CISDBClient.ISDBParameter["measMgr.type"];
            // Type and sources are configured before the measurement is triggered, because
            // DoImmedMeas reads whatever is set at that moment.
            measMgrParameter[0].StringValue = meas;
            measureSource1(source1);
            // An empty source2 leaves the second source as it was, which suits single-source
            // measurements.
            if (source2 != string.Empty)
            {
                measureSource2(source2);
            }

            // Writes the same type again just before triggering the measurement.
            SetImmedMeas(meas);
            DoImmedMeas();

            // If the wait in DoImmedMeas timed out, this value may come from an earlier
            // measurement.
            double result = GetImmedMeas();
            return result;
        }

        /// <summary>
        /// Function to Perform a Measurement
        /// </summary>
        /// <param name="meas">Measurement Type</param>
        public static void SetImmedMeas(string meas)
        {
            CISDBParameter measMgrParameter = CISDBClient.ISDBParameter["measMgr.type"];
            measMgrParameter[0].StringValue = meas;
        }

        /// <summary>
        /// Set the measurement to VMIN.
        /// </summary>
        public static void measureMin()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            cISDBParameter[0].StringValue = "MEASmin";
        }

        public static void measureMax()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            cISDBParameter[0].StringValue = "MEASmax";
        }

        public static void measureMean()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            cISDBParameter[0].StringValue = "MEASmean";
        }

        public static void measureDelay()
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.type"];
            cISDBParameter[0].StringValue = "MEASDelay";
        }

        public static void measureSource1(string channel)
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.source1"];
            cISDBParameter[0].StringValue = channel;
        }

        public static void measureSource2(string channel)
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["measMgr.source2"];
            cISDBParameter[0].StringValue = channel;
        }
        #endregion
        /// <summary>
        /// Sets Horizontal Mode
        /// </summary>
        /// <param name="mode">Mode(Auto/Manual) to be set</param>
        public static void SetHorizontalMode(string mode)
        {
            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.HorzModel"];
            horzCmdrParameter.SyncStringValue = mode;
        }

        /// <summary>
        /// Sets the HorMainScale with Horizontal Position Value
        /// </summary>
        /// <param name="p_dscale">Horizontal Position Value</param>
        /// <param name="is_auto"> auto Value</param>
        public static void SetHorMainScale(double p_dscale, bool is_auto)
        {
            if (is_auto == true)
            {
                // The horizontal mode is set before the scale because the scale is written in
                // whichever mode is then active.
                SetHorizontalMode("modelAuto");
            }
            else
            {
                SetHorizontalMode("modelManual");
            }

            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"];
            horzCmdrParameter.dValue = p_dscale;
        }

        // set record length
        /// <summary>
        /// Set the record length.
        /// </summary>
        /// <param name="rl">Recordlenght value to be set.</param>
        /// <param name="is_auto">Auto Value</param>
        public static void SetRecordLength(double rl, bool is_auto)
        {
            if (is_auto == true)
            {
                SetHorizontalMode("modelAuto");
            }
            else
            {
                SetHorizontalMode("modelManual");
            }

            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainRecLength"];
            horzCmdrParameter.dValue = rl;
        }

        /// <summary>
        /// Get the record length set values in the scope.
        /// </summary>
        public static double GetRecordLength()
        {
            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainRecLength"];
            double dRetval = horzCmdrParameter.dValue;
            return dRetval;
        }

        /// <summary>
        /// Sets Sample Rate Value
        /// </summary>
        /// <param name="sr">Sample Rate Value</param>
        /// <param name="is_auto">Auto Value</param>
        public static void SetSampleRate(double sr, bool is_auto)
        {
            if (is_auto == true)
            {
                SetHorizontalMode("modelAuto");
            }
            else
            {
                SetHorizontalMode("modelManual");
            }

            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainSpectralSampleRate"];
            horzCmdrParameter.dValue = sr;
        }

        public static double GetMainScale()
        {
            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"];
            return horzCmdrParameter.dValue;
        }

        public static void SetMainScale(double mainscale)
        {
            // Always switches to auto mode, unlike SetHorMainScale, which lets the caller choose.
            SetHorizontalMode("modelAuto");
            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainTimePerDiv"];
            horzCmdrParameter.dValue = mainscale;
        }

        /// <summary>
        /// Get sample rate.
        /// </summary>
        public static double GetSampleRate()
        {
            CISDBParameter horzCmdrParameter = CISDBClient.ISDBParameter["horzCmdr.mainSpectralSampleRate"];
            double dRetval = horzCmdrParameter.dValue;
            return dRetval;
        }

        #region WFM ACTION
        /// <summary>
        /// TO set offset for the channel.
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <param name="p_doffset">Offset Value.</param>
        public static void SetOffsetForChannel(int p_strch, double p_doffset)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIoffset"];
            // Indexed by zero-based channel number.
            sigParameter[p_strch].SyncdValue = p_doffset;
        }
        
        /// <summary>
        /// To Get the Offset for the channel.
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <returns>double. Returns the offset value set in the scope.</returns>
        public static double GetOffsetForChannel(int p_strch)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIoffset"];
            return sigParameter[p_strch].dValue;
        }

        /// <summary>
        /// Get the position value.
        /// </summary>
        /// <param name="p_strch">Channel Value.</param>
        /// <returns>double Value accquired from ISDB.</returns>
        public static double GetPositionForChannel(int p_strch)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIposition"];
            // Reads the synchronised value, where the other getters in this class read dValue.
            return sigParameter[p_strch].SyncdValue;
        }

        /// <summary>
        /// Set the position.
        /// </summary>
        /// <param name="p_strch">Channel Number.</param>
        /// <param name="p_dposition">Position Value</param>
        public static void SetPositionForChannel(int p_strch, double p_dposition)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIposition"];
            sigParameter[p_strch].SyncdValue = p_dposition;
        }

        /// <summary>
        /// Get the sclae value.
        /// </summary>
        /// <param name="p_strch">Channel Value.</param>
        /// <returns>double Value accquired from ISDB.</returns>
        public static double GetScaleForChannel(int p_strch)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIgain"];
            return sigParameter[p_strch].dValue;
        }

        /// <summary>
        /// Set the sclae value.
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <param name="p_dscale">0.001 to 1,000fine scale</param>
        public static void SetScaleForChannel(int p_strch, double p_dscale)
        {
            CISDBParameter sigParameter = CISDBClient.ISDBParameter["signalPathMgr.UIgain"];
            sigParameter[p_strch].SyncdValue = p_dscale;
        }

        /// <summary>
        /// Set the state value.
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <param name="p_strstate">OFF/ ON </param>
        public static void ChannelSetSelectedState(int p_strch, string p_strstate)
        {
            CISDBParameter cpyMgrParameter = CISDBClient.ISDBParameter["wfmMgr.state"];
            cpyMgrParameter[p_strch].SyncStringValue = p_strstate;
        }

        /// <summary>
        /// Get the state value..
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <param name="p_strstate">OFF/ ON </param>
        public static string GetChannelSetSelectedState(int p_strch, string p_strstate)
        {
            CISDBParameter cpyMgrParameter = CISDBClient.ISDBParameter["wfmMgr.state"];
            // The p_strstate argument is not used; the current state is returned.
            return cpyMgrParameter[p_strch].SyncStringValue;
        }
        #endregion

        #region RUN STOP

        public static void RunScope()
        {
            CISDBParameter st_param = CISDBClient.ISDBParameter["acqMgr.FPrunStop"];
            CISDBParameter st_param1 = CISDBClient.ISDBParameter["acqMgr.acqStatus"];            

            st_param.SyncStringValue = "ON";
            // Waits half a second between two writes of ON; the acquisition status read in between
            // is not used.
            System.Threading.Thread.Sleep(500);

            string acqstatus = st_param1.StringValue;
                st_param.SyncStringValue = "ON";
        }

        public static void RunMode()
        {
            CISDBParameter st_param = CISDBClient.ISDBParameter["acqMgr.runStop"];
            CISDBParameter st_param1 = CISDBClient.ISDBParameter["acqMgr.acqStatus"];

            st_param.SyncStringValue = "ACQrun";
            // Same sequence as RunScope, using the runStop parameter and the ACQrun value.
            System.Threading.Thread.Sleep(500);

            string acqstatus = st_param1.StringValue;
                st_param.SyncStringValue = "ACQrun";
        }
        #endregion RUN STOP

        public static void SetMeasMethod(string p_strmethod)
        {
            CISDBParameter parameter = CISDBClient.ISDBParameter["measMgr.highLowMethodAll"];
            parameter.StringValue = p_strmethod;
        }       

        public static void SetMeasGatingState(string p_strgateValue)
        {
            CISDBParameter parameter = CISDBClient.ISDBParameter["measMgr.gating"];
            parameter.StringValue = p_strgateValue;
        }

        /// <summary>
        /// To Set Main Trigger Source
        /// </summary>
        /// <param name="p_strSrc">Trigger Source</param>
        public static void SetMainTrigSource(string p_strSrc)
        {
            CISDBParameter cisdbParameter = CISDBClient.ISDBParameter["trigMgr.mainTriggerType"];
            // The trigger type is forced to edge first, so the edge source set next is the one in
            // use.
            cisdbParameter.SyncStringValue = "TRIGedge";

            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["trigMgr.mainEdgeSource"];
            cISDBParameter.SyncStringValue = p_strSrc;
        }

        public static string GetMainTrigSource()
        {
            CISDBParameter cISDBParameter1 = CISDBClient.ISDBParameter["trigMgr.mainTriggerType"];
            // Reading the source also switches the trigger type to edge as a side effect.
            cISDBParameter1.SyncStringValue = "TRIGedge";

            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["trigMgr.mainEdgeSource"];
            return cISDBParameter.SyncStringValue;
        }

        public static void SetMainTrigType(string p_strType)
        {
            CISDBParameter cisdbParameter = CISDBClient.ISDBParameter["trigMgr.mainTriggerType"];
            cisdbParameter.SyncStringValue = p_strType;
        }

        public static string GetMainTrigType()
        {
            CISDBParameter cisdbParameter = CISDBClient.ISDBParameter["trigMgr.mainTriggerType"];
            // Returns the trigger type currently set on the instrument.
            return cisdbParameter.SyncStringValue;
        }

        /// <summary>
        /// Set the Main Trigger level to 50 percentage level.
        /// </summary>
        public static void SetMainTrigto50()
        {
            CISDBParameter cisdbParameter = CISDBClient.ISDBParameter["trigMgr.mainTriggerInit50"];
            cisdbParameter.SyncStringValue = "START";
        }

        /// <summary>
        /// Set the trigger level
        /// </summary>
        /// <param name="level">Level value</param>
        public static void SetATriglevel(double level)
        {
            CISDBParameter cISDBParameter = CISDBClient.ISDBParameter["trigMgr.aLevel"];
            // The instrument parameter takes a float, so level loses precision beyond single
            // precision.
            cISDBParameter.SyncfValue = (float)level;
        }

        /// <summary>
        /// Get the Coupling for channel
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <returns>coupling name</returns>
        public static String GetCouplingForChannel(int p_strch)
        {
            CISDBParameter cpyMgrParameter = CISDBClient.ISDBParameter["signalPathMgr.coupling"];
            return cpyMgrParameter[p_strch].StringValue;
        }

        public static void SetRollModeOff()
        {
            CISDBParameter cpyMgrParameter = CISDBClient.ISDBParameter["acqMgr.rollMode"];
            cpyMgrParameter.SyncStringValue = "OFF";
        }

        /// <summary>
        /// Set the Coupling for channel
        /// </summary>
        /// <param name="p_strch">Channel Number</param>
        /// <param name="p_strcoupling">DC/AC /With Imp </param>
        public static void SetCouplingForChannel(int p_strch, string p_strcoupling)
        {
            CISDBParameter cpyMgrParameter = CISDBClient.ISDBParameter["signalPathMgr.coupling"];

            cpyMgrParameter[p_strch].SyncStringValue = p_strcoupling;
        }

        /// <summary>
        /// Sets the Acquisition Mode
        /// </summary>
        /// <param name="p_strmode">Acquisition Mode</param>
        public static void SetAcquisitionMode(string p_strmode)
        {
            CISDBParameter horzcmdrParameter = CISDBClient.ISDBParameter["horzCmdr.acqMode"];
            horzcmdrParameter.StringValue = p_strmode;
        }

        /// <summary>
        /// Set the Zoom State
        /// </summary>
        /// <param name="state"></param>
        public static void SetZoomState(string state)
        {
            CISDBParameter zoomParameter = CISDBClient.ISDBParameter["zoomMgr.state"];
            zoomParameter.StringValue = state;
        }

        /// <summary>
        /// Get the Zoom State
        /// </summary>
        public static string GetZoomState()
        {
            CISDBParameter zoomParameter = CISDBClient.ISDBParameter["zoomMgr.state"];
            return zoomParameter.StringValue;
        }

        /// <summary>
        /// Sets the Horizontal Zoom Position.
        /// </summary>
        /// <param name="position">The Zoom Position</param>
        public static void SetZoomHorPositionPerc(double position)
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.horzPos"];
            // Horizontal zoom settings apply to slot 0 only, while vertical zoom settings are
            // indexed by channel.
            zooMgrParameter[0].dValue = position;
        }

         /// <summary>
        /// Gets the Horizontal Zoom Position%.
        /// </summary>
        public static double GetZoomHorPositionPerc()
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.horzPos"];
            return zooMgrParameter[0].dValue;
        }

        /// <summary>
        /// Sets the Vertical Position of a particular channel.
        /// </summary>
        /// <param name="position">The Vertical Position Zoom Position.</param>
        /// <param name="channel">Channel 1 / 2.</param>
        public static void SetZoomVertPosition(double position, int channel)
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.vertPos"];
            zooMgrParameter[channel].dValue = position;
        }

        /// <summary>
        /// Set the Horizontal Zoom Scale.
        /// </summary>
        /// <param name="scale"></param>
        public static void SetZoomHorScale(double scale)
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.horzScale"];
            zooMgrParameter[0].dValue = scale;
        }

        /// <summary>
        /// Set the horizontal zoom to readout
        /// </summary>
        /// <param name="scale">scaled value</param>
        public static void SetZoomHorScaleReadout(double scale)
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.horzScaleReadout"];
            zooMgrParameter[0].dValue = scale;
        }

        /// <summary>
        /// Get the Horizontal Zoom Scale.
        /// </summary>
        public static double GetZoomHorScale()
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.horzScale"];
            return zooMgrParameter[0].dValue;
        }

         /// <summary>
        /// Set the Vertical Zoom Scale of a particular channel.
        /// </summary>
        /// <param name="scale">Scale value to be set.</param>
        /// <param name="channel">Channel 1 / 2</param>
        public static void SetZoomVertScale(double scale, int channel)
        {
            CISDBParameter zooMgrParameter = CISDBClient.ISDBParameter["zoomMgr.vertScale"];
            zooMgrParameter[channel].dValue = scale;
        }

        /// <summary>
        /// Get the Probe Type connected to the scope.
        /// </summary>
        public static string GetProbeType( int channel)
        {
            CISDBParameter signalPathMgrParameter = CISDBClient.ISDBParameter["signalPathMgr.probeType"];            
            return signalPathMgrParameter[channel].StringValue;
        }

        /// <summary>
        /// Perform Probe Degaussing Operation 
        /// </summary>
        public static void DegaussProbe(int channel)
        {
            CISDBParameter signalPathMgrParameter = CISDBClient.ISDBParameter["signalPathMgr.probeDegauss"];
            signalPathMgrParameter[channel].SyncStringValue = "START";
        }

        /// <summary>
        /// Get the Degauss State        
        /// </summary>
        public static string GetDegaussState(int channel)
        {
            CISDBParameter signalPathMgrParameter = CISDBClient.ISDBParameter["signalPathMgr.probeDegaussStatus"];
            return signalPathMgrParameter[channel].StringValue;
        }
    }
}
