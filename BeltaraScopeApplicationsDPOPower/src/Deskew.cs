/*
 * Measures the timing skew between two scope channels and writes it into the scope's deskew
 * setting for the target channel. The constructor picks the two sources from the global
 * configuration, according to whether static or real-time deskew is selected. For real time,
 * PreExecute first prepares the scope over VISA with an autoset and a single acquisition. Execute
 * then copies the configuration into a settings table, and PerformDeskew computes the skew from
 * probe delays (static) or from edge times in the two input waveforms (real time). It writes the
 * result and checks it by reading it back. The deskewSuccess field is reset by Execute, cleared by
 * performDeskew on a mismatch, and read afterwards to decide whether to confirm and store the
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;
using Beltara.Scope.MeasurementCore;
using Zalrotor.Scope.UI.Constants;
using Beltara.Scope.Applications.Common;
using Beltara.Scope.Applications.Common.Utils;
using Beltara.Scope.Applications.DPOPower.PowerData;
using PowerConstants = Beltara.Scope.Applications.DPOPower.PowerConstants.DPOPWRConstants;
using Beltara.Scope.Applications.Common.Interfaces;
using BeltaraVISANet;
using ISDB = Zalrotor.Scope.ISDBClient;
using BeltaraScriptingEngine;
namespace Beltara.Scope.Applications.DPOPower
{
    /// <summary>
    /// Deskew
    /// </summary>
    [Location(25, 0)]
    public class Deskew : BaseBeltaraMeasurement
    {

        #region fields
        /// <summary>
        /// Set back to true at the start of each Execute and set to false by performDeskew when the
        /// scope's read-back value differs from the requested skew; Execute only confirms and
        /// stores the value while this stays true.
        /// </summary>
        private Boolean deskewSuccess = true;
        #endregion fields

        #region !--- Constructors ---!
        /// <summary>
        /// Default constructor
        /// </summary>
        public Deskew()
        {
            //Setting the name and other properties.
            mMeasurementName = "Deskew";
            // The same name is used for both the measurement name and the PI name.
            mMeasurementPIName = "Deskew";
            mMeasurementCategory = MeasurementCategory.None;

            // The source list is replaced rather than appended to, so the measurement ends up with
            // exactly two sources: the "From" channel tagged "V" and the "To" channel tagged "I".
            if (mSelectedSources != null)
            {
                //Adding the sources on which extension would be applicable.
                mSelectedSources.Clear();
                // Real-time deskew measures the waveforms of its own From and To channels, as Execute reads them.
                MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
                // A substring test on the selected deskew mode; any mode containing "Stat" takes
                // its channels from the static configuration, and every other mode takes them from
                // the real-time configuration.
                bool isStatic = globalConfig.DeskewSelected.Contains("Stat");
                mSelectedSources.Add(new SourceChannel(UtilityClass.GetSourceNameForString(isStatic ? globalConfig.DeskewStaticConfig.FromSource : globalConfig.ObjDeskewRealTime.FromSource), "V", SourceChannelType.Undefined));
                mSelectedSources.Add(new SourceChannel(UtilityClass.GetSourceNameForString(isStatic ? globalConfig.DeskewStaticConfig.ToSource : globalConfig.ObjDeskewRealTime.ToSource), "I", SourceChannelType.Undefined));
            }
        }
        #endregion !--- Constructors ---!

        #region !--- Override/Overload methods ---!
        /// <summary>
        /// Prepping setup for real time only. Checking this bcz need to change HR setup to manual to get multiple records as lower HR doesn't capture any change.
        /// </summary>
        /// <returns></returns>
        public override bool PreExecute()
        {
            // Only real-time mode touches the scope here; static mode goes straight to returning
            // true.
            bool setupStatus = false;
            MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();
            string deskewSelected = globalConfig.DeskewSelected;

            if (deskewSelected.Contains("Real"))
            {
                // The source type must be exactly "Internal" or "External"; any other value skips
                // the autoset but still reports a successful setup.
                if (globalConfig.ObjDeskewRealTime.SourceType == "Internal")
                    DoAutosetforInternal(globalConfig);
                else if (globalConfig.ObjDeskewRealTime.SourceType == "External")
                    DoAutosetforExternal(globalConfig);
            }

            // The method returns true whenever it completes; exceptions thrown by the autoset
            // helpers propagate to the caller instead.
            setupStatus = true;
            return setupStatus;
        }

        /// <summary>
        /// Prepares an internal-source real-time deskew: runs autoset, then forces a short
        /// manual-mode record and arms a single acquisition. The VISA session opened here is
        /// private to this call and is closed in the finally block even if a write throws.
        /// </summary>
        void DoAutosetforInternal(MeasurementGlobalConfiguration globalConfig)
        {

            string address = "GPIB8::1::INSTR";
            VISA vi = null;

            try
            {
                vi = new VISA();
                vi.Open(address);

                string fromSource = globalConfig.ObjDeskewRealTime.FromSource;
                string toSource = globalConfig.ObjDeskewRealTime.ToSource;

                // After a fixed 5 s wait, the loop keeps sleeping in 5 s steps while the ISDB
                // autoset parameter still reads "AUTOSETrtlStart". The channel commands below are
                // therefore sent only once autoset has left that state.
                vi.Write("AUTOSET EXECUTE");
                System.Threading.Thread.Sleep(5000);
                ISDB.CISDBParameter autosetParameter = ISDB.CISDBClient.ISDBParameter["autosetMgr.autosetInProgress"];
                while (autosetParameter.StringValue == "AUTOSETrtlStart")
                {
                    System.Threading.Thread.Sleep(5000);
                }

                vi.Write("SELECT:" + fromSource + " ON");
                vi.Write("SELECT:" + toSource + " ON");

                // The horizontal mode is switched to Manual before the sample rate and record
                // length are set. At 10e9 samples per second, a 2e3-point record spans 2e-7 s.
                vi.Write("HORizontal:MODE Manual");
                vi.Write("HORIZONTAL:MODE:SAMPLERATE 10e9");
                System.Threading.Thread.Sleep(1000);

                vi.Write("HORIZONTAL:MODE:RECORDLENGTH 2e3");
                System.Threading.Thread.Sleep(500);

                // Both channels are given a vertical position of 0 so that their waveforms share
                // the same baseline.
                vi.Write(fromSource + ":POSITION 0");
                vi.Write(toSource + ":POSITION 0");
                System.Threading.Thread.Sleep(1000);

                // "STOPAfter SEQuence" followed by "STATE 1" captures one acquisition and then
                // stops, so Execute works on a single frozen record.
                vi.Write("ACQuire:STOPAfter SEQuence");
                System.Threading.Thread.Sleep(500);

                vi.Write("ACQuire:STATE 1");
                System.Threading.Thread.Sleep(500);
            }
            finally
            {
                if(vi != null)
                    vi.Close();
            }
        }

        /// <summary>
        /// Prepares an external-source real-time deskew. The record length is sized so that it
        /// holds roughly the requested number of edges, and the method does not return until the
        /// triggered single acquisition has finished.
        /// </summary>
        void DoAutosetforExternal(MeasurementGlobalConfiguration globalConfig)
        {

            //Forcefully make the scope working under stop mode before send autoset commands;
            ScopeUtility.IsTimed(false);

            string address = "GPIB8::1::INSTR";
            VISA vi = null;

            try
            {
                vi = new VISA();

                vi.Open(address);

                // When the notifier returns No, autoset is skipped. Only the trigger slope is set
                // and a single acquisition is started, and the timed state is restored before
                // returning early. Any other answer restores the timed state and continues with a
                // full autoset.
                if (ErrorDialogResult.No == ScopeUtility.Notifier(1797))
                {
                    vi.Write("TRIGGER:A:EDGE:SLOPE " + globalConfig.ObjDeskewRealTime.Slope);

                    vi.Write("ACQuire:STOPAfter SEQuence");
                    System.Threading.Thread.Sleep(500);

                    vi.Write("ACQuire:STATE 1");
                    System.Threading.Thread.Sleep(500);

                    vi.Close();
                    ScopeUtility.IsTimed(true);
                    return;
                }
                else
                {
                    ScopeUtility.IsTimed(true); // Scope release STOP mode here.
                }

                string fromSource = globalConfig.ObjDeskewRealTime.FromSource;
                string toSource = globalConfig.ObjDeskewRealTime.ToSource;

                vi.Write("AUTOSET EXECUTE");
                System.Threading.Thread.Sleep(5000);

                ISDB.CISDBParameter autosetParameter = ISDB.CISDBClient.ISDBParameter["autosetMgr.autosetInProgress"];
                while (autosetParameter.StringValue == "AUTOSETrtlStart")
                {
                    System.Threading.Thread.Sleep(5000);
                }

                vi.Write("TRIGGER:A:EDGE:SLOPE " + globalConfig.ObjDeskewRealTime.Slope);

                vi.Write("SELECT:" + fromSource + " ON");
                vi.Write("SELECT:" + toSource + " ON");
                System.Threading.Thread.Sleep(1000);

                // An edge count of 1 takes the same short 2e3-point manual record as the internal
                // case. Any other count sizes the record from the measured signal period.
                int userEdge = globalConfig.ObjDeskewRealTime.Edge;
                if (userEdge == 1)
                {
                    vi.Write("HORizontal:MODE Manual");
                    vi.Write("HORIZONTAL:MODE:SAMPLERATE 10e9");
                    System.Threading.Thread.Sleep(1000);

                    vi.Write(fromSource + ":POSITION 0");
                    vi.Write(toSource + ":POSITION 0");
                    System.Threading.Thread.Sleep(500);

                    vi.Write("HORIZONTAL:MODE:RECORDLENGTH 2e3");
                    System.Threading.Thread.Sleep(500);
                }
                else
                {
                    // Constant mode at 5e9 samples per second and 200 µs per division gives a long
                    // record, so that the period measurement on the From source sees several
                    // cycles.
                    vi.Write("HORizontal:MODE Constant");

                    System.Threading.Thread.Sleep(1000);
                    vi.Write("HORIZONTAL:MODE:SAMPLERATE 5e9");
                    System.Threading.Thread.Sleep(1000);
                    vi.Write("HORizontal:MODE:SCAle 200e-06");
                    System.Threading.Thread.Sleep(1000);

                    vi.Write("MEASUREMENT:IMMED:TYPE period");
                    System.Threading.Thread.Sleep(1000);
                    vi.Write("MEASUREMENT:IMMED:SOURCE1 " + fromSource);
                    System.Threading.Thread.Sleep(1000);

                    double period;
                    vi.Query("MEASUrement:IMMed:VALue?", out period);
                    System.Threading.Thread.Sleep(1000);

                    double acqDuration;
                    vi.Query("HORIZONTAL:ACQDURATION?", out acqDuration);
                    System.Threading.Thread.Sleep(1000);

                    // The record length is scaled so that, if the sample rate holds, the record
                    // covers about userEdge + 0.5 periods. For example, an acquisition duration of
                    // 2e-3 s and a period of 1e-4 s give 20 periods. With userEdge 3, totalEdge =
                    // 20 / 3.5 ≈ 5.71, so a queried length of 1e7 becomes about 1.75e6.
                    double edge = (double)(acqDuration / period);
                    double totalEdge = edge / (userEdge + 0.5);

                    double recordLength;                    
                    vi.Query("HORIZONTAL:MODE:RECORDLENGTH?", out recordLength);                    
                    recordLength = recordLength / totalEdge;

                    // Manual mode is entered before the computed length is written, so the scope
                    // keeps that length instead of deriving one from the time scale.
                    vi.Write("HORizontal:MODE Manual");
                    vi.Write("HORIZONTAL:MODE:RECORDLENGTH " + recordLength);
                    System.Threading.Thread.Sleep(1000);

                    vi.Write(fromSource + ":POSITION 0");
                    vi.Write(toSource + ":POSITION 0");
                }

                vi.Write("ACQuire:STOPAfter SEQuence");
                System.Threading.Thread.Sleep(500);

                vi.Write("ACQuire:STATE 1");
                System.Threading.Thread.Sleep(1000);

                //Make scope in stop mode; required by MultiWFM by external sync. mode;
                int runstate;
                // Polls the acquisition state once a second and leaves only when the scope reports
                // 0 (stopped). The method therefore blocks until the single sequence has
                // completed.
                do
                {

                    vi.Query("ACQuire:STATE?", out runstate);
                    if (runstate == 0)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                } while (true);

            }
            finally
            {
                if (vi != null)
                    vi.Close();
            }
        }

        /// <summary>
        /// Gathers every deskew parameter into a settings table and runs PerformDeskew. It returns
        /// no result collection; the outcome is reported through the notifier and the stored
        /// "DeskewValue" property.
        /// </summary>
        public override IResultCollection Execute(IList<INormalizedVector> inputWFMs, out ResultStatus status)
        {

            ISettings settings = new Settings();
            MeasurementGlobalConfiguration globalConfig = MeasurementGlobalConfiguration.GetMeasurementGlobalConfigurationInstance();

            string deskewSelected = globalConfig.DeskewSelected;
            string tempDeskewType = null;
            // In static mode both waveforms stay null; the static calculation never reads them.
            INormalizedVector fromWaveform = null;
            INormalizedVector toWaveform = null;
            // Static sources are the default and are overwritten only in the real-time branch. The
            // input list is expected to hold the From waveform at index 0 and the To waveform at
            // index 1, matching the order of the sources added in the constructor.
            string fromSource = globalConfig.DeskewStaticConfig.FromSource;
            string toSource = globalConfig.DeskewStaticConfig.ToSource;

            if (deskewSelected.Contains("Stat"))
            {
                tempDeskewType = "Static";
            }
            else
            {
                tempDeskewType = "Real Time";
                fromSource = globalConfig.ObjDeskewRealTime.FromSource;                
                toSource = globalConfig.ObjDeskewRealTime.ToSource;
                /* Store normalized waveforms for both sources. These waveforms are required 
                 * to get the source1.edges for the from and to signals.
                 */

                fromWaveform = (INormalizedVector)inputWFMs[0];
                // Indexing the list requires at least two input waveforms in real-time mode.
                toWaveform = (INormalizedVector)inputWFMs[1];
            }

            // The real-time reference levels, hysteresis, edge count, source type and slope are
            // copied even for static deskew, and the static probe indices are copied even for real
            // time. Each calculation reads only the keys it needs.
            double fromRefLevel = globalConfig.ObjDeskewRealTime.FromRefLevel;
            double fromHysteresis = globalConfig.ObjDeskewRealTime.FromHysteresis;

            double toRefLevel = globalConfig.ObjDeskewRealTime.ToRefLevel;
            double toHysteresis = globalConfig.ObjDeskewRealTime.ToHysteresis;

            int numEdges = globalConfig.ObjDeskewRealTime.Edge;
            string sourceType = globalConfig.ObjDeskewRealTime.SourceType;
            string slope = globalConfig.ObjDeskewRealTime.Slope;

            int fromProbeIndex = globalConfig.DeskewStaticConfig.FromProbeIndex;
            int toProbeIndex = globalConfig.DeskewStaticConfig.ToProbeIndex;
            // The probe type and propagation delay are added only for a "Custom" probe. Otherwise
            // the static calculation falls back to a delay of 0 for any probe that reports
            // "Custom".
            string curProbe = globalConfig.ProbeSetting.CurrentProbe.ToString();

            if (curProbe == "Custom")
            {
                ((ISymbolTable)settings)["probetype"] = globalConfig.ProbeSetting.ProbeType;
                ((ISymbolTable)settings)["propagationdelay"] = globalConfig.ProbeSetting.PropogationDelay;
            }
            ((ISymbolTable)settings)["deskewtype"] = tempDeskewType;
            ((ISymbolTable)settings)["fromchannel"] = fromSource;
            ((ISymbolTable)settings)["tochannel"] = toSource;
            ((ISymbolTable)settings)["fromreflevel"] = fromRefLevel;
            ((ISymbolTable)settings)["toreflevel"] = toRefLevel;
            ((ISymbolTable)settings)["fromhysteresis"] = fromHysteresis;
            ((ISymbolTable)settings)["tohysteresis"] = toHysteresis;
            ((ISymbolTable)settings)["numberofedges"] = numEdges;
            ((ISymbolTable)settings)["sourcetype"] = sourceType;
            ((ISymbolTable)settings)["slope"] = slope;
            ((ISymbolTable)settings)["fromprobeindex"] = fromProbeIndex;
            ((ISymbolTable)settings)["toprobeindex"] = toProbeIndex;
            double skewValue;

            // The flag is reset before each run, so a failure from an earlier Execute does not
            // suppress this run's confirmation.
            deskewSuccess = true;
            PerformDeskew(settings, fromWaveform, toWaveform, out skewValue);

            //Display message in the table - Deskew "value"
            if (deskewSuccess == true)
            {
                ScopeUtility.Notifier(1791);
                // The stored text joins the type and "Deskew " with no space between them. For
                // example, a static skew of 7e-9 is stored as "StaticDeskew 7E-09".
                globalConfig.DeskewStaticConfig.SetProperty("DeskewValue", tempDeskewType + "Deskew " + skewValue.ToString());
            }

            // The status is Success whenever PerformDeskew returns, even when the read-back check
            // cleared deskewSuccess; exceptions from the skew calculation skip this line and
            // propagate.
            status = ResultStatus.Success;


            return null;
        }

        #endregion !--- Override/Overload methods ---!

        #region !--- Public methods ---!
        #region Perform Deskew
        /// <summary>
        /// Opens one VISA session that is shared by the limit probe and the final write. The skew
        /// value itself comes from either the static or the real-time calculation, and the session
        /// is closed in the finally block.
        /// </summary>
        private void PerformDeskew(ISettings settings, INormalizedVector fromWaveform, INormalizedVector toWaveform, out double skewValue)
        {
            double minValue, maxValue;

            string address = "GPIB8::1::INSTR";
            VISA vi = null;
            try
            {
                vi = new VISA();
                vi.Open(address);

                //Calculate the Vertical  Deskew limits.
                calculateScopeSkewLimits(vi, out minValue, out maxValue);

                //Get the required parameters to execute the Vertical De-skew routine.
                string deskewType = settings.GetString("test", "deskewtype", "Static");
                // The defaults "Ch1" and "Ch2" apply only when the key is absent; Execute always
                // sets both channel keys.
                string fromSource = settings.GetString("test", "fromchannel", "Ch1");
                string toSource = settings.GetString("test", "tochannel", "Ch2");

                //check if both the source are same or not
                if (fromSource == toSource)
                {
                    // Matching From and To channels raise a notification, but processing continues
                    // and the skew is still computed and applied.
                    ScopeUtility.Notifier(1772);
                }

                //If Static skew is selected - calculate the skew value based on the probe type.
                if (deskewType == "Static")
                {
                    calcStaticDeskew(settings, out skewValue);
                }
                else
                {
                    calcRealTimeDeskew(settings, fromWaveform, toWaveform, out skewValue);
                }

                //Now perform the Deskew operation using the skew value.
                performDeskew(vi, toSource, minValue, maxValue, skewValue);
            }
            finally
            {
                if (vi != null)
                    vi.Close();
            }
        }

        #endregion Perform Deskew

        #region Calculate vertical De-skew Limits
        /// <summary>
        /// Finds the deskew range by requesting -1000 and 1000 on CH1 and reading back whatever the
        /// scope accepted; the two read-backs are taken as the minimum and maximum. The limits are
        /// probed on CH1 only and are then used for whichever channel is deskewed.
        /// </summary>
        private void calculateScopeSkewLimits(VISA vi, out double minValue, out double maxValue)
        {
            double skewValue;
            vi.Query("CH1:DESKEW?", out skewValue);

            vi.Write("CH1:DESKEW -1000");
            vi.Query("CH1:DESKEW?", out minValue);

            vi.Write("CH1:DESKEW 1000");
            vi.Query("CH1:DESKEW?", out maxValue);

            //Restore the skew value, so that user's setting is unaffected.
            vi.Write("CH1:DESKEW " + skewValue.ToString());

        }
        #endregion Calculate Limits

        #region Calculate Static De-skew
        /// <summary>
        /// Derives the skew from the delay of each selected probe as reported by probe detection.
        /// Non-custom delays are converted from nanoseconds to seconds, while the custom
        /// propagation delay is used as given.
        /// </summary>
        private void calcStaticDeskew(ISettings settings, out double skewValue)
        {
            // The stored indices are unboxed with an int cast, so each value must be a boxed int.
            // An index beyond the detected probe arrays throws from the array access.
            int fromProbeIndex = (int)settings.GetObject("test", "fromprobeindex", 0);
            int toProbeIndex = (int)settings.GetObject("test", "toprobeindex", 0);
            double propagationDelay = settings.GetNumber("test", "propagationdelay", 0);
            skewValue = 0;

            ScopeUtilities scopeUtilities = new ScopeUtilities("ProbeList");
            string[] probeTypes;
            double[] probeDelays;
            scopeUtilities.DetectProbeTypes(out probeTypes, out probeDelays);

            //Custom probes use the user given propagation delay, others the detected delay in ns.
            double fromDelay;
            if (probeTypes[fromProbeIndex] == "Custom")
            {
                fromDelay = propagationDelay;
            }
            else
            {
                fromDelay = probeDelays[fromProbeIndex];
                fromDelay *= 1e-09;
            }

            double toDelay;
            if (probeTypes[toProbeIndex] == "Custom")
            {
                // The From and To probes share the single custom propagation delay, so when both
                // are "Custom" the result is 0.
                toDelay = propagationDelay;
            }
            else
            {
                toDelay = probeDelays[toProbeIndex];
                toDelay *= 1e-09;
            }

            // This is a signed difference: positive when the target probe delay is larger. For
            // example, delays of 5 ns and 12 ns give 7e-9 when the 12 ns probe is the target.
            skewValue = toDelay - fromDelay;
        }
        #endregion Calculate Static De-skew

        #region Calculate Real Time De-skew
        /// <summary>
        /// Measures the skew from edge times found in the two waveforms. The result is either the
        /// difference of the first edges or the average of several paired edges whose To edge
        /// matches the selected slope.
        /// </summary>
        private void calcRealTimeDeskew(ISettings settings, INormalizedVector fromWaveform, INormalizedVector toWaveform, out double skewValue)
        {
            skewValue = 0;
            IEdges fromEdges, toEdges;
            double edgeSkew;
            List<double> skewList = new List<double>();

            double fromRefLevel = settings.GetNumber("test", "fromreflevel", 50);
            double fromHysteresis = settings.GetNumber("test", "fromhysteresis", 10);

            double toRefLevel = settings.GetNumber("test", "toreflevel", 50);
            double toHysteresis = settings.GetNumber("test", "tohysteresis", 10);

            int edges = (int)settings.GetObject("test", "numberofedges", 1);
            string sourceType = settings.GetString("test", "sourcetype", "External");
            string slope = settings.GetString("test", "slope", "Rise");

            // The invariant culture keeps the decimal point as '.', so a level of 50 and
            // hysteresis of 10 produce "[MPCT = 50%,HYSTPCT = 10%]source1.edges" on any locale.
            string fromExpression = "[MPCT = " + fromRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,HYSTPCT = " + fromHysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%]source1.edges";
            fromEdges = (IEdges)BeltaraScriptingEngineEx.Evaluate(fromExpression, fromWaveform);

            string toExpression = "[MPCT = " + toRefLevel.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,HYSTPCT = " + toHysteresis.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%]source1.edges";
            toEdges = (IEdges)BeltaraScriptingEngineEx.Evaluate(toExpression, toWaveform);

            // A waveform with no detected edges cannot be paired, so the method throws before any
            // edge is indexed.
            if (fromEdges.Count == 0 || toEdges.Count == 0)
            {
                throw new BeltaraAppException(1795);
            }

            // For a non-internal source with more than one requested edge, each waveform must hold
            // at least twice that many edges, using integer division. For example, 7 detected
            // edges allow at most 3.
            if (sourceType != "Internal" && edges != 1)
            {
                if (edges > fromEdges.Count / 2 || edges > toEdges.Count / 2)
                {
                    throw new BeltaraAppException(1743);
                }
            }

            // An internal source must yield at most one edge per waveform.
            if (sourceType == "Internal")
            {
                if (1 < fromEdges.Count || 1 < toEdges.Count)
                {
                    throw new BeltaraAppException(1744);
                }
            }

            // The single-edge case uses the first To edge minus the first From edge, so the result
            // is positive when the To signal is later.
            if (edges == 1 || sourceType == "Internal")
            {
                skewValue = (double)toEdges[0].Value - (double)fromEdges[0].Value;
                return;
            }

            //Find the pair of starting edges that lie closest to each other.
            int toIndex = 0;
            // When edges is at least 2, the count check above guarantees four or more edges on
            // each waveform, so indexes 0 and 1 exist. With From edges at 1.0 and 2.0 µs and To
            // edges at 1.9 and 2.9 µs, |1.9 − 2.0| = 0.1 is the smallest difference, so From index
            // 1 is paired with To index 0.
            int fromIndex = 0;
            double minDifference = Math.Abs((double)toEdges[0].Value - (double)fromEdges[0].Value);
            double difference = Math.Abs((double)toEdges[0].Value - (double)fromEdges[1].Value);
            if (difference < minDifference)
            {
                fromIndex = 1;
                minDifference = difference;
            }

            difference = Math.Abs((double)toEdges[1].Value - (double)fromEdges[0].Value);
            if (difference < minDifference)
            {
                fromIndex = 0;
                toIndex = 1;
            }

            //Move to the next edge when the starting edge doesn't have the selected slope.
            string direction = fromEdges.Direction[fromIndex].ToString();
            // The slope is checked on the chosen From edge. If that edge matches neither a rising
            // nor a falling selection, both indices advance together so the pairing offset between
            // the waveforms is kept.
            if (!(slope.Contains("Ris") && direction.Contains("Ris")))
            {
                if (!(slope.Contains("Fal") && direction.Contains("Fal")))
                {
                    fromIndex++;
                    toIndex++;
                }
            }

            // The loop walks both edge lists in step from the chosen offsets and stops at the
            // shorter list. Only the To edge's direction is tested, and collection ends once the
            // requested number of skews has been gathered.
            for (int index = 0; index + toIndex < toEdges.Count && index + fromIndex < fromEdges.Count; index++)
            {
                direction = toEdges.Direction[index + toIndex].ToString();
                if ((slope.Contains("Ris") && direction.Contains("Ris")) || (slope.Contains("Fal") && direction.Contains("Fal")))
                {
                    edgeSkew = (double)toEdges[index + toIndex].Value - (double)fromEdges[index + fromIndex].Value;
                    skewList.Add(edgeSkew);
                    if (skewList.Count == edges)
                    {
                        break;
                    }
                }
            }

            // The sum is divided by the requested edge count. For example, three skews of 2, 4 and
            // 3 ns with edges 3 give 3 ns.
            skewValue = skewList.Sum() / edges;
        }
        #endregion Calculate Real Time De-skew

        #region Perform vertical De-skew
        /// <summary>
        /// Writes the skew to the target channel and reads it back. If the values differ at four
        /// formatted digits, the success flag is cleared and one message is chosen: the sample
        /// interval is checked first, then the maximum limit, then the minimum limit, with "not a
        /// multiple of the sample interval" as the fallback.
        /// </summary>
        private void performDeskew(VISA vi, string toChannel, double minValue, double maxValue, double skewValue)
        {
            // The channel name is upper-cased for the command, so "Ch2" becomes "CH2:DESKEW".
            vi.Write(toChannel.ToUpper() + ":DESKEW " + skewValue.ToString());

            double deskewValue;
            vi.Query(toChannel.ToUpper() + ":DESKEW?", out deskewValue);

            System.Threading.Thread.Sleep(500);

            double SampleInterval;
            // The sample interval is taken from the waveform output preamble's X increment.
            vi.Query("WFMOUTPRE:XINCR?", out SampleInterval);

            string strMaxValue = maxValue.ToString();
            string strMinValue = minValue.ToString();

            // Comparing formatted values means small differences beyond four digits are not
            // treated as a mismatch.
            if (UtilityClass.GetFormattedValue(skewValue, 4) != UtilityClass.GetFormattedValue(deskewValue, 4))
            {
                deskewSuccess = false;
                string infoMessage;

                if (SampleInterval > skewValue)
                {
                    infoMessage = UtilityClass.GetFormattedValue(skewValue, 4) + " value in scope vertical De-skew, since the Skew value is < Sample Interval. Increase the sample Rate and adjust the Record Length, such that Sample Interval is < " + UtilityClass.GetFormattedValue(skewValue, 4) + "\n The skew value has been set to " + UtilityClass.GetFormattedValue(deskewValue, 4) + " by scpoe";
                    ScopeUtility.Notifier(1798, infoMessage);
                }
                else if (skewValue > maxValue)
                {
                    ScopeUtility.Notifier(1774, strMaxValue);
                }
                else if (skewValue < minValue)
                {
                    ScopeUtility.Notifier(1775, strMinValue);
                }
                else
                {
                    infoMessage = UtilityClass.GetFormattedValue(skewValue, 4) + " value in scope vertical De-skew, since the Skew value is not a multiple of Sample Interval. \n The skew value has been set to " + UtilityClass.GetFormattedValue(deskewValue, 4) + " by scpoe";
                    ScopeUtility.Notifier(1798, infoMessage);
                }
            }
        }
        #endregion Perform vertical De-skew

        /// <summary>
        /// Initialize the top and bottom range
        /// </summary>
        /// <param name="toWaveform">Signal whose range is to be initialized.</param>
        private void initializeRanges(INormalizedVector toWaveform, out double upperRange, out double lowerRange)
        {
            // Takes the mean of the "source1.period" result evaluated on the waveform and returns
            // half of it as the upper bound and minus half as the lower bound. For example, a mean
            // period of 1e-6 s gives 5e-7 and -5e-7.
            double temp;
            IResultCollection scopeVariable = (IResultCollection)BeltaraScriptingEngineEx.Evaluate("source1.period", toWaveform);
            temp = ((IStatistics)scopeVariable).Mean;
            //Calculating range such that, -0.5 <= range <= 0.5 * value.
            upperRange = temp * 0.5;
            lowerRange = temp * -0.5;

        }





        #endregion !--- Public methods ---!

        #region !--- Private methods ---!

        /// <summary>
        /// Averages data from start to stop inclusive and returns the mean through skewValue.
        /// </summary>
        void updateStats(double[] data, int start, int stop, out double skewValue)
        {
            double data_j;
            int n = 0;
            double avg = 0;

            for (int j = start; j <= stop; j++)
            {
                data_j = data[j];
                avg += data_j;
            }
            // The inclusive bounds give a count of stop − start + 1; for example, start 2 and stop
            // 4 average three values. Indices outside the array throw.
            n = stop - start + 1;
            int fhsn = n;
            double sg = avg / fhsn;
            skewValue = sg;
        }
        #endregion !--- Private methods ---!
    }
}
