/*
 * Sets up an oscilloscope's cursors, zoom and cursor-gated measurements from values held on an
 * IMeasurementResult, and reads probe types and deskew delays. Most methods read named properties
 * from the result (peak index arrays, selected index, sample scale, record length, channel names),
 * turn sample indices into a percent of the record, and write those to CISDBClient.ISDBParameter
 * entries. Switching navigation runs through SwitchFinder or the Next/Previous placers. These
 * compute a pair of positions in PeakIndexArrayActual, keep it in switchIndex1/switchIndex2 and
 * call SwitchingCursorPlacer. That method starts a background task which writes Index1/Index2 back
 * to the result, places the cursors, runs an area measurement and stores onTime and energy. The
 * out values are read from those fields when the caller returns, so they hold whatever the last
 * finished task stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Applications.DPOPower.PowerConstants;
using System.Data;
using Beltara.Scope.Applications.Common.Interfaces;
using Zalrotor.Scope.ISDBClient;
using Beltara.Scope.Applications.Common.Utils;
using System.Runtime;
using System.Collections;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using BeltaraVISANet;


namespace Beltara.Scope.Applications.DPOPower.PowerData
{
    /// <summary>
    /// Keeps the switching state (pair positions, onTime, energy, toSetSwitching) per instance. The
    /// switchFlag guard is static, so it is shared by every instance.
    /// </summary>
    public class ScopeUtilities:IScopeUtils
    {
       
        
        private const string CLASS_NAME = "IScopeUtils";

       
       
        #region PROPERTY_NAMES
        
        /// <summary>
        /// Keys for IMeasurementResult.GetProperty/SetProperty. Each string must match the key the
        /// result was filled with; a missing key makes the unboxing casts below throw.
        /// </summary>
        private const string PeakValuesPropName = "PeakValues";
        /// <summary>
        /// SwitchFinder reads this key only when the resized sorted array is absent from the
        /// result.
        /// </summary>
        private const string ActualPeakIndexArraySortedPropName = "PeakIndexArraySorted";
        private const string ResizedPeakIndexArraySortedPropName = "ResizedPeakIndexArraySorted";
        private const string PeakIndexArrayActualPropName = "PeakIndexArrayActual";

        private const string PowerArrayPropName = "PowerArray";
        private const string Cursor1PropName = "Cursor1";
        private const string Cursor2PropName = "Cursor2";
        private const string Index1PropName = "Index1";
        private const string Index2PropName = "Index2";
        private const string SelectedIndexPropName = "SelectedIndex";
        private const string SelectedValuePropName = "SelectedValue";
        private const string IChannelPropName = "IChannel";
        private const string ScalePropName = "Scale";
        private const string RecordLengthPropName = "RecordLength";

        private const string LastPeakIndexPropName = "LastPeakIndex";
        private const string NoOfPeaksPropName = "NoOfPeaks";
        private const string EvenMovementPropName = "EvenMovement";
        private const string FirstPeakPropName = "FirstPeak";
        private const string DetailsZoomPropName = "ZoomPeakFinder";
        private const string MoreZoomPropName = "ZoomSwitchFinder";

        private const string OnTimePropName = "OnTime";
        private const string EnergyPropName = "Energy";

        private const string MathChannelPropName = "MathChannel";

        //Rising and Falling Properties
        private const string RiseEdgeBeginIndexArrayPropName = "RiseEdgeBeginIndexArray";
        private const string RiseEdgeEndIndexArrayPropName = "RiseEdgeEndIndexArray";
        private const string FallEdgeBeginIndexArrayPropName = "FallEdgeBeginIndexArray";
        private const string FallEdgeEndIndexArrayPropName = "FallEdgeEndIndexArray";
        
        private const string RiseSelectedIndexPropName = "RiseSelectedIndex";
        private const string FallSelectedIndexPropName = "FallSelectedIndex";
        /// <summary>
        /// Same key as RecordLengthPropName, so the edge placers read the same record length as the
        /// switching code.
        /// </summary>
        private const string EdgesRecordLengthPropName = "RecordLength";
        private const string EdgeChannelPropName = "EdgeChannel";


        private const string HorzTimesPropName = "HorzTimes";
        #endregion


        #region PROBE_CONSTANTS
        /// <summary>
        /// Single probe name returned by GetProbesAndTheirDelays when the XML file is absent or
        /// empty.
        /// </summary>
        private const string DefaultProbeName = "Custom";
      
        private const double DefaultProbeDelay = 0.0;
        /// <summary>
        /// XML file of probe names and delays read by both probe-detection methods.
        /// </summary>
        private const string filePathName = @"C:\ProgramData\Zalrotor\BeltaraApplications\Advanced Power Analysis\Deskew\Probe_Delays.xml";
       
       
       
        #endregion

        #region Private Fields
        /// <summary>
        /// Recomputed on every SwitchFinder call from the first peak type and the peak count, then
        /// passed by value into SwitchExecute.
        /// </summary>
        private bool isDisableBoth = false;
        private DataTable _mCursorTable;
        /// <summary>
        /// Written by FindingEnergyWorkItem on the background task and read by SwitchFinder and the
        /// Next/Previous placers to fill their out values. energy keeps its earlier value when a
        /// measurement does not report DONE.
        /// </summary>
        private double onTime=0.0;
        private double energy=0.0;
       
        /// <summary>
        /// Static guard: while it is true, SwitchingCursorPlacer starts no new task, so only one
        /// placement runs at a time across all instances.
        /// </summary>
        private static bool switchFlag;
        /// <summary>
        /// Positions in PeakIndexArrayActual for the two cursors. SwitchExecute and the
        /// Next/Previous placers set them before calling SwitchingCursorPlacer.
        /// </summary>
        private int switchIndex1= 0;
        private int switchIndex2 = 0;

        /// <summary>
        /// When true, the work item copies switchIndex1/2 onto the result as Index1/Index2 before
        /// reading them. Nothing in this class sets it back to false.
        /// </summary>
        private bool toSetSwitching;
        #endregion


        #region PUBLIC_PROPERTIES

        /// <summary>
        /// Two string columns, Parameter and Value. Only the parameterless constructor creates it;
        /// AddCursorResults fills it.
        /// </summary>
        public DataTable CursorTable
        {
            get
            {
                return _mCursorTable;
            }

            set
            {
                _mCursorTable = value;
            }
        }
        #endregion

        /// <summary>
        /// ScopeUtilities Constructor.
        /// </summary>
        public ScopeUtilities()
        {
            // The table must exist before AddCursorResults; otherwise that method returns 0 rows.
            CreateCursorTable();
        }
        /// <summary>
        /// Creates no cursor table, so CursorTable stays null for instances built this way.
        /// </summary>
        public ScopeUtilities(string uses)
        {

        }
        #region GENERAL METHODS
        /// <summary>
        /// Opens a VISA session, fills the out arrays from the probe XML file, then queries the
        /// probe type of ch1 and ch2. The out arrays come only from GetProbesAndTheirDelays.
        /// </summary>
        public void DetectProbeTypes(out string[] probesList, out double[] delaysList)
        {




            // Fixed VISA resource string the session is opened on.
            string connectString = "GPIB8::1::INSTR";
            VISA ch1VISA = null;
            // The finally block closes the session even when Open, Write or Read throws. The null
            // check covers a failure in the VISA constructor itself.
            try
            {
                ch1VISA = new VISA();
                ch1VISA.Open(connectString);
                
               
                GetProbesAndTheirDelays(filePathName, out probesList, out delaysList);
                
                
                //Reading probe types for channels 1 and 2 by connecting to Scope through VISA

                string[] channels = { "ch1", "ch2" };

                string ref_string;
                for (int i = 0; i < channels.ToList().Count(); i++)
                {


                    // One query per channel; the Read that follows takes that channel's reply.
                    ch1VISA.Write(channels[i] + ":PRObe:ID:TYPe?");
                    ch1VISA.Read(out ref_string);
                    // Backslash and double-quote characters become spaces, then Trim drops the
                    // outer ones. For example, a reply of "ABC" wrapped in quotes becomes ABC. Any
                    // inner ones stay as spaces.
                    char[] charArray = ref_string.ToCharArray();
                    for (int j = 0; j < charArray.ToList().Count(); j++)
                    {
                        if (charArray[j] == '\\' || charArray[j] == '"')
                        {
                            charArray[j] = ' ';
                        }

                    }
                    ref_string = new string(charArray);
                    ref_string = ref_string.Trim();




                }


            }
            finally
            {
                if (ch1VISA != null)
                    ch1VISA.Close();
                
            }

        }

        /// <summary>
        /// GetProbesAndTheirDelays
        /// This Method is used to Extract the ProbeTypes and their Delay Times from the XML File
        /// </summary>
        public void GetProbesAndTheirDelays(string fileName, out string[] probesList,out double[] delaysList)
        {



            // getaHashTable loads the file into the reader first; the probe and delay lists are
            // then taken from that same reader.
            Autodeskew.ReadProbesXmlFile objProbesXmlReader = new Autodeskew.ReadProbesXmlFile();

            // The file is parsed only when the name is non-null and non-empty, the file exists and
            // its length is above zero. In every other case the defaults below are returned.
            if (fileName != null && fileName != string.Empty && File.Exists(fileName) && new FileInfo(fileName).Length > 0 && objProbesXmlReader != null)
            {
                Hashtable.Synchronized(new Hashtable());
                objProbesXmlReader.getaHashTable(fileName);

                probesList = objProbesXmlReader.getprobes().ToArray();
                delaysList = objProbesXmlReader.getdelays().ToArray();

            }
            else
            {
                // Fallback: one entry, the default probe name, paired with a delay of zero.
                List<string> lsproblist = new List<string>();
                lsproblist.Add(DefaultProbeName);
                probesList = lsproblist.ToArray();

                List<double> lsProbeDelay = new List<double>();
                lsProbeDelay.Add(0.0);
                delaysList = lsProbeDelay.ToArray();

            }


        }


        
        /// <summary>
        /// Same result as DetectProbeTypes, but the probe types come from the ISDB parameter table
        /// instead of a VISA session, so no instrument connection is opened.
        /// </summary>
        public void DetectProbeTypesThroughISDB(out string[] probesList, out double[] delaysList)
        {

            GetProbesAndTheirDelays(filePathName, out probesList, out delaysList);



            
            //Reading probe types for channels 1 and 2 through ISDB

            string[] channels = { "ch1", "ch2" };
            string ref_string;

            for (int i = 0; i < channels.ToList().Count(); i++)
            {





                // Element i of the probeType parameter is taken for the i-th channel, so position
                // 0 stands for ch1 and 1 for ch2.
                CISDBParameter objCISDBParameter = CISDBClient.ISDBParameter["signalPathMgr.probeType"];
                ref_string = objCISDBParameter[i].StringValue;
                
                // Same cleanup as in DetectProbeTypes: quote and backslash characters become
                // spaces, then the ends are trimmed.
                char[] charArray = ref_string.ToCharArray();
                for (int j = 0; j < charArray.ToList().Count(); j++)
                {
                    if (charArray[j] == '\\' || charArray[j] == '"')
                    {
                        charArray[j] = ' ';
                    }

                }
                ref_string = new string(charArray);
                ref_string = ref_string.Trim();
                    
                      
            }
            
        }

        /// <summary>
        /// Peak Cursor Placer
        /// This method Places the initial 2 cursors at the peak highlighted
        /// </summary>
        /// <returns>nothing</returns>
        public void PeakCursorPlacer(IMeasurementResult result)


        {
            // The unboxing casts below throw if a property is missing or holds another type. The
            // as-casts yield null instead, and the later ToLower call or indexing then fails.
            int[] resizedPeakIndexArraySorted = result.GetProperty(ResizedPeakIndexArraySortedPropName) as int[];
            string ichannel = result.GetProperty(IChannelPropName) as string;
            ichannel = "WFM" + ichannel.ToLower();
            string mathChannelName = result.GetProperty(MathChannelPropName) as string;
            // The math channel name is prefixed with "WFM" but not lower-cased, unlike the input
            // channel; it is the source written to both cursors.
            mathChannelName = "WFM" + mathChannelName;
            int[] PeakIndexArrayActual = result.GetProperty(PeakIndexArrayActualPropName) as int[];

            

            int selectedIndex = (int)result.GetProperty(SelectedIndexPropName);
            double scale = (double)result.GetProperty(ScalePropName);
            int recordLength = (int)result.GetProperty(RecordLengthPropName);
            bool zoomPeakFinder = (bool)result.GetProperty(DetailsZoomPropName);
            double[] HorzTimes = result.GetProperty(HorzTimesPropName) as double[];
            // Stays at 100 unless the zoom branch below replaces it.
            int zoomFactor = 100;//Initializing the zoom to 100% by default
      


            if (zoomPeakFinder)
            {

               
                int Index1=0;
                int Index2=0;
                // The selected peak's sample index is located in PeakIndexArrayActual. Its
                // neighbour (the next entry when it is first, otherwise the previous entry) gives
                // the other end of the interval, so the peak must be present in that array.
                int firstPeakIndex = resizedPeakIndexArraySorted[selectedIndex];


                int arrayIndex = Array.IndexOf(PeakIndexArrayActual, firstPeakIndex);
                if (arrayIndex == 0)
                {
                    Index1 = PeakIndexArrayActual[arrayIndex + 1];
                }

                else
                {
                    Index1 = PeakIndexArrayActual[arrayIndex - 1];
                }

                Index2 = firstPeakIndex;
                // Interval length in time, with scale as the time per sample.
                double onTimeResult = Math.Abs((Index2 - Index1) * scale);

                // Record duration divided by the interval, then reduced to 70 percent and rounded.
                // For example, 10000 samples at 1e-9 with peaks 500 samples apart gives 1e-5 /
                // 5e-7 = 20, then 14.
                zoomFactor = (int)Math.Abs(recordLength * scale / onTimeResult);
                zoomFactor = (int)Math.Round(0.7 * zoomFactor);



                
            
        }

            // Sample index as a percent of the record, kept as double. For example, sample 2500 of
            // 10000 gives 25.0.
            double indexToPlace = resizedPeakIndexArraySorted[selectedIndex];
            indexToPlace = (indexToPlace * 100) / recordLength;
           
        


            
            // Zoom is switched on, centred at the peak's percent position and set to zoomFactor
            // through element 0 of each zoom parameter.
            if (zoomPeakFinder)
            {
                CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "ON";
                CISDBParameter zoomPositionParameter = CISDBClient.ISDBParameter["zoomMgr.horzPos"];
                zoomPositionParameter[(long)0].dValue = indexToPlace;
               
                
                CISDBParameter zoomFactorParameter = CISDBClient.ISDBParameter["zoomMgr.horzScale"];
                zoomFactorParameter[(long)0].dValue = zoomFactor;
            

            }

            // Cursors go on in split mode with both sources on the math channel, and both vertical
            // bars are placed at the same percent position.
            CISDBClient.ISDBParameter["cursorMgr.state"].StringValue = "ON";
           
          
            
            CISDBParameter cursorSource1 = CISDBClient.ISDBParameter["cursorMgr.source1"];
            cursorSource1.StringValue = mathChannelName;
            
      
          
          
            CISDBParameter cursorSource2 = CISDBClient.ISDBParameter["cursorMgr.source2"];
            cursorSource2.StringValue = mathChannelName;


            
            CISDBParameter cursorType = CISDBClient.ISDBParameter["cursorMgr.function"];
            cursorType.StringValue= "CURSORsplit";
            

            

        

            CISDBParameter cursor1PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"];
            cursor1PosParameter.dValue = indexToPlace;
            
        

            

            CISDBParameter cursor2PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"];
            cursor2PosParameter.dValue = indexToPlace;
            
           
            //Updating the properties
            result.SetProperty(Cursor1PropName, indexToPlace);
            // Only Cursor1 records the placed position; Cursor2 is stored as NaN even though the
            // second bar was moved too.
            result.SetProperty(Cursor2PropName, Double.NaN);



            }

        /// <summary>
        /// SwitchFinder
        /// This method holds the logic to place cursors at Next and Previous Switching pair (based on the click event). This method also
        /// places the cursors on the intial detected switching pair if the next and previous cursor movement happens multiple times.
        /// </summary>
        public void SwitchFinder(IMeasurementResult result, out bool prevState, out bool nextState, out DataTable returnTable, out double returnOn, out double returnEnergy)
        {


            // The selected peak value and index, the peak arrays and the FirstPeak/LastPeakIndex
            // settings all come from the result; the unboxing casts throw if any is missing.
            double[] peakValues = result.GetProperty(PeakValuesPropName) as double[];
            int[] resizedPeakIndexArraySorted = result.GetProperty(ResizedPeakIndexArraySortedPropName) as int[]; 
            // Falls back to the unresized sorted array when no resized one was stored.
            if (resizedPeakIndexArraySorted == null)
                resizedPeakIndexArraySorted = result.GetProperty(ActualPeakIndexArraySortedPropName) as int[];
            int[]   peakIndexArrayActual = result.GetProperty(PeakIndexArrayActualPropName) as int[];
            string  ichannel = result.GetProperty(IChannelPropName) as string;
            ichannel = "WFM" + ichannel.ToLower();
            int     selectedIndex = (int)result.GetProperty(SelectedIndexPropName);
            double  selectedValue = (double)result.GetProperty(SelectedValuePropName);
      
            double scale = (double)result.GetProperty(ScalePropName);
            int recordLength = (int)result.GetProperty(RecordLengthPropName);
            bool    moreZoomPeakFinder = (bool)result.GetProperty(MoreZoomPropName);
            int lastPeakIndex = (int)result.GetProperty(LastPeakIndexPropName);
            string firstPeak = result.GetProperty(FirstPeakPropName) as string;
            // currentIndex is fixed at 1, so the loop below sets newIndex to the matching position
            // itself.
            int currentIndex=1;
            int newIndex = selectedIndex;
            int flag = 0;
            bool evenMovement=false;
            
            string returnPeakType="";
            int diffPeak;
            // Linear search for the first exact double match of selectedValue in peakValues. If
            // none matches, newIndex keeps selectedIndex. The exact comparison works only when
            // selectedValue was taken from this same array.
            for (diffPeak = 0; diffPeak < peakValues.Length; diffPeak++)
            {
                if (peakValues[diffPeak] == selectedValue)
                {
                    newIndex = diffPeak + (currentIndex - 1);
                    break;
                }


            }
            // The peak's sample index is looked up by position in PeakIndexArrayActual. flag
            // becomes that position, or stays 0 when it is absent.
            int originalPeakIndexValue = resizedPeakIndexArraySorted[newIndex];
            for (int i = 0; i < peakIndexArrayActual.Length; i++)
            {
                if (peakIndexArrayActual[i] == originalPeakIndexValue)
                {
                    flag = i;
                    break;
                }
            }

            // Stores EvenMovement on the result for the later Next/Previous clicks; the parity
            // test below works separately from that flag.
            SwitchingController(result);
            // Positions of even parity share the first peak's type, odd ones have the other type.
            // For example, FirstPeak "ON" and flag 3 give "OFF"; FirstPeak "OFF" and flag 4 give
            // "OFF".
            if (flag % 2 == 0)
            {

                evenMovement = true;
            }
            else
            {

                evenMovement = false;
            }

            if (evenMovement)
            {
                if (firstPeak == "OFF")
                {

                    returnPeakType = "OFF";

                }
                else
                {
                    returnPeakType = "ON";

                }
            }
            else
            {
                if (firstPeak == "ON")
                {
                    returnPeakType = "OFF";
                }
                else
                {
                    returnPeakType = "ON";

                }

            }
           
            //Handling the Peak Mode When it is Disable
            
            if(firstPeak=="ON")
            {
                // With only two or three peaks (three or four when the first peak is OFF), there
                // is no further pair to step to, so both Next and Previous are disabled.
                // isDisableBoth is recomputed on every call, so an earlier dataset does not carry over.
                isDisableBoth = false;
                if (lastPeakIndex + 1 == 2 || lastPeakIndex + 1 == 3)
                    isDisableBoth = true;

            }
            else
            {
                isDisableBoth = false;
                if (lastPeakIndex + 1 == 3 || lastPeakIndex + 1 == 4)
                    isDisableBoth = true;
            }
            //Calling the Switch Executor to decide the cursors to be placed for next/Previous click
            SwitchExecute(result, flag, lastPeakIndex, returnPeakType, isDisableBoth, out nextState, out prevState);
            // The button states are also kept on the result so the Next/Previous handlers can read
            // them.
            result.SetProperty("MoreNextStatus", nextState);
            result.SetProperty("MorePrevStatus", prevState);
            // Read right away, while the placement task may still be running, so these can be
            // values from the previous measurement.
            returnTable = CursorTable;
            returnOn = onTime;
            returnEnergy = energy;
           


        }



        /// <summary>
        /// index1 and index1Actual both start at flag. For "ON" the usual pair is (flag, flag+1);
        /// for "OFF" it is (flag-1, flag). The branches clamp the pair at either end of the peak
        /// list and set which of Next/Previous stays enabled.
        /// </summary>
        private void SwitchExecute(IMeasurementResult result, int index1, int lastPeak, string peakType, bool isDisableBoth, out bool nextState, out bool prevState)
        {

            int index1Actual = index1;
            int index2Actual = index1;
            // Number of peaks, since lastPeak is the last position.
            int lastPeakRevert = lastPeak+1;
            
            // Defaults that each branch below overrides.
            nextState = true;
            prevState = true;

            if (peakType == "ON")
            {
                
                // Too few peaks to step: with 3 or 4 peaks the pair is (0,2), otherwise (0,1), and
                // both buttons are disabled. For example, FirstPeak "OFF" with 4 peaks and flag 1
                // gives "ON", which lands here.
                if (isDisableBoth)
                {
                    if (lastPeakRevert == 3 || lastPeakRevert == 4)
                    {
                        index1 = 0;
                        index1Actual = 2;
                    }
                    else
                    {
                        
                        index1 = 0;
                        index1Actual = 1;
                    }

                    nextState = false;
                    prevState = false;
                    isDisableBoth = false;
                }
                
                else if (index1Actual > lastPeak)
                {
                    
                    


                    // flag lies past the last peak. One past gives (lastPeak-1, lastPeak); farther
                    // gives (lastPeak, lastPeak+1). In both cases only Previous stays enabled.
                    if (index1Actual - lastPeak == 1)
                    {
                        index1 = lastPeak - 1;
                        index1Actual = lastPeak;

                        nextState = false;
                        prevState = true;
                    }
                    else
                    {
                        index1 = lastPeak;
                        index1Actual = lastPeak + 1;
                        nextState = false;
                        prevState = true;
                    }


                }
                else if (index1Actual == 0 || index1Actual == 1)
                {
                    

                    // At the start of the list the pair is (flag, flag+1) and Previous is
                    // disabled. For example, flag 1 gives (1,2).
                    index1Actual = index1Actual + 1;
                    
                    nextState = true;
                    prevState = false;
                }
                else if (index1Actual == lastPeak)
                {
                    
                    // On the last peak the pair moves back to (lastPeak-2, lastPeak-1). For
                    // example, lastPeak 7 gives (5,6), with Next disabled.
                    index1 = index1 - 2;
                    index1Actual = index1Actual - 1;

                    nextState = false;
                    prevState = true;
                }
                else if (index1Actual == lastPeak - 1)
                {
                    
                    // One before the last gives (lastPeak-1, lastPeak), the final pair, so Next is
                    // disabled.
                    index1Actual = index1Actual + 1;
                    nextState = false;
                    prevState = true;
                }
                else if (index1Actual == lastPeak - 2)
                {
                    // Two before the last gives (lastPeak-2, lastPeak-1); Next is disabled here as
                    // well.
                    index1Actual = index1Actual + 1;
                    nextState = false;
                    prevState = true;
                }

                else if (index1Actual != lastPeak)
                {
                    // Any middle position gives (flag, flag+1) with both buttons enabled.
                    index1Actual = index1Actual + 1;
                    nextState = true;
                    prevState = true;

                }
                // The pair goes into the fields that the work item copies onto the result, because
                // toSetSwitching is set.
                toSetSwitching = true;
                switchIndex1 = index1;
                switchIndex2 = index1Actual;
                SwitchingCursorPlacer(result);
            }


            if (peakType == "OFF")
            {
                // Too few peaks: with 4 peaks the pair is (1,3), otherwise (0,1), and both buttons
                // are disabled.
                if (isDisableBoth)
                {
                    if (lastPeakRevert == 4)
                    {
                        index1 = 1;
                        index1Actual = 3;
                    }
                    else
                    {
                        index1 = 0;
                        index1Actual = 1;
                    }
                    nextState = false;
                    prevState = false;
                    isDisableBoth = false;
                }
                
                
                else if (index1Actual > lastPeak)
                {

                    


                    // flag lies past the last peak. One past gives (lastPeak, lastPeak+1); farther
                    // gives (lastPeak-1, lastPeak). Only Previous stays enabled.
                    if (index1Actual - lastPeak == 1)
                    {
                        index1 = lastPeak ;
                        index1Actual = lastPeak+1;
                        nextState = false;
                        prevState = true;
                    }
                    else
                    {
                        index1 = lastPeak - 1;
                        index1Actual = lastPeak;
                        nextState = false;
                        prevState = true;
                    }


                }
                else if (index1Actual == 0)
                {
                    
                    // At position 0 there is no earlier peak, so the pair becomes (1,2) and
                    // Previous is disabled.
                    index1 = index1 + 1;
                    index1Actual = index1Actual + 2;
                    nextState = true;
                    prevState = false;
                }

                else if (index1Actual == 1 || index1Actual == 2)
                {
                    
                    // Positions 1 and 2 give (flag-1, flag). For example, flag 2 gives (1,2), with
                    // Previous disabled.
                    index1 = index1 - 1;
                    nextState = true;
                    prevState = false;
                }
                else if (index1Actual == lastPeak - 1)
                {

                    // One before the last gives (lastPeak-2, lastPeak-1), and Next is disabled.
                    index1 = index1 - 1;
                    nextState = false;
                    prevState = true;
                }
                
                else if (index1Actual != lastPeak)
                {
                    // Middle positions give (flag-1, flag). For example, flag 5 gives (4,5), with
                    // both buttons enabled.
                    index1 = index1 - 1;
                    nextState = true;
                    prevState = true;

                }
                else
                {
                    // Reached only when flag equals lastPeak, giving (lastPeak-1, lastPeak) with
                    // Next disabled.
                    index1 = index1 - 1;
                    nextState = false;
                    prevState = true;

                }
                // Same hand-off to the background placement as in the ON branch.
                toSetSwitching = true;
                switchIndex1 = index1;
                switchIndex2 = index1Actual;
                SwitchingCursorPlacer(result);
            }
            


        }


        /// <summary>
        /// SwitchingPreviousCursorPlacer (Click event)
        /// This method will set the cursor index values with new values for Previous click.
        /// </summary>
        public void SwitchingPreviousCursorPlacer(IMeasurementResult result, out bool prevPairState, out DataTable returnTable, out double returnOn, out double returnEnergy)
        {

            //The value is calculated to place the Previous Cursors when Previous Pressed.
            
            //Getting the previous and actual index values

            switchIndex1 = (int)result.GetProperty(Index1PropName);
            // Starts from the pair last written to the result by the work item, and from the
            // EvenMovement flag set by SwitchingController.
            switchIndex2 = (int)result.GetProperty(Index2PropName);
            bool evenMove = (bool)result.GetProperty(EvenMovementPropName);
            int[] peakIndexArrayActual = result.GetProperty(PeakIndexArrayActualPropName) as int[];
            int peakIndexArrayLength = peakIndexArrayActual.Length;
            
            //Calculating the new values
            if(evenMove)
            {
                
                // Steps back two positions so the pair keeps its parity. Below zero it wraps to
                // the last two entries. For example, length 8 and pair (0,1) give (6,7); a length
                // of 2 or less gives (0,1).
                switchIndex1 = switchIndex1 - 2;
                switchIndex2 = switchIndex2 - 2;

                if(switchIndex1<0 || switchIndex2<0)
                {
                    if (peakIndexArrayLength - 2 > 0)
                    {
                        switchIndex1 = peakIndexArrayLength - 2;
                        switchIndex2 = peakIndexArrayLength - 1;
                    }

                    else
                    {
                        switchIndex1 = 0;
                        switchIndex2 = 1;
                    }

                }
                prevPairState = true;
                // On this path an exception from starting the placement reaches the caller.
                try
                {
                    toSetSwitching = true;
                    SwitchingCursorPlacer(result);
                }
                catch (Exception)
                {
                    throw;
                }

            }
            else
            {
                // Same two-step move, but the wrap goes to (length-3, length-2). For example,
                // length 8 gives (5,6); a length of 3 or less gives (0,1).
                switchIndex1 = switchIndex1 - 2;
                switchIndex2 = switchIndex2 - 2;
                if (switchIndex1 < 0 || switchIndex2 < 0)
                {
                    
                        if (peakIndexArrayLength - 3 > 0)
                        {
                            switchIndex1 = peakIndexArrayLength - 3;
                            switchIndex2 = peakIndexArrayLength - 2;
                        }

                        else
                        {
                            switchIndex1 = 0;
                            switchIndex2 = 1;
                        }

                }
                prevPairState = true;
                // On this path any exception from starting the placement is discarded.
                try
                {
                    toSetSwitching = true;
                    SwitchingCursorPlacer(result);
                }
                catch
                {
                }
            }


            
            // After a Previous click, Next is always enabled. The current table is also stored on
            // the result.
            result.SetProperty("MoreNextStatus", true);
            result.SetProperty("MorePrevStatus", prevPairState);
            returnTable = CursorTable;
            returnOn = onTime;
            returnEnergy = energy;
            result.SetProperty("CursorTable", CursorTable);
            
        }


        /// <summary>
        /// SwitchingNextCursorPlacer (Click event)
        /// This method will set the cursor index values with new values for Next click.
        /// </summary>
        public void SwitchingNextCursorPlacer(IMeasurementResult result, out bool nextPairState, out DataTable returnTable, out double returnOn, out double returnEnergy)
        {

            //The value is calculated to place the Next Cursors when Next Pressed.

            //Getting the previous and actual index values
            
            switchIndex1 = (int)result.GetProperty(Index1PropName);
            // Starts from the pair last written to the result; the new pair must be valid
            // positions in PeakIndexArrayActual.
            switchIndex2 = (int)result.GetProperty(Index2PropName);
            bool evenMove = (bool)result.GetProperty(EvenMovementPropName);
            int lastPeak = (int)result.GetProperty(LastPeakIndexPropName);
            int[] peakIndexArrayActual = result.GetProperty(PeakIndexArrayActualPropName) as int[];
            int peakIndexArrayLength = peakIndexArrayActual.Length;
            //Calculating the new values
            if (evenMove)
            {
                
                // Steps forward two positions. Past the end it wraps to (0,1). For example, length
                // 8 and pair (6,7) give (8,9), then (0,1).
                switchIndex1 = switchIndex1 + 2;
                switchIndex2 = switchIndex2 + 2;

                if (switchIndex1 >= peakIndexArrayLength || switchIndex2 >= peakIndexArrayLength)
                {

                    
                        switchIndex1 = 0;
                        switchIndex2 = 1;

                }

                nextPairState = true;

                try
                {
                    toSetSwitching = true;
                    SwitchingCursorPlacer(result);
                }
                catch(Exception)
                {
                    throw ;
                }

            }
            else
            {
                
                // The odd case uses the same step and the same (0,1) wrap as the even case.
                switchIndex1 = switchIndex1 + 2;
                switchIndex2 = switchIndex2 + 2;
                if (switchIndex1 >= peakIndexArrayLength || switchIndex2 >= peakIndexArrayLength)
                {

                            switchIndex1 = 0;
                            switchIndex2 = 1;
                }
                nextPairState = true;
                try
                {
                    toSetSwitching = true;
                    SwitchingCursorPlacer(result);
                }
                catch
                {
                }

            }



            // After a Next click, Previous is always enabled, and the table is stored on the
            // result.
            result.SetProperty("MorePrevStatus", true);
            result.SetProperty("MoreNextStatus", nextPairState);
            returnTable = CursorTable;
            returnOn = onTime;
            returnEnergy = energy;
            result.SetProperty("CursorTable", CursorTable);
            
        }

        /// <summary>
        /// SwitchingController
        /// This method sets the even movement state used by the Switching Cursor Placer methods
        /// </summary>
        public void SwitchingController(IMeasurementResult result)
        {
           
           
           
            int index1 = 0;
            int index2 = 1;

            
            
            // A null result leaves EvenMovement unchanged.
            if (result == null)
            {
                return;
            }

            string firstPeak = result.GetProperty(FirstPeakPropName) as string;
            // The unboxing cast throws if LastPeakIndex is missing.
            int lastPeak = (int)result.GetProperty(LastPeakIndexPropName);
            
           
           
                bool evenLastPeak;
                int lastPeakIndex = (int)result.GetProperty(LastPeakIndexPropName);
                if (lastPeakIndex % 2==0)
                    {
                        evenLastPeak = true;
                    }
                    else
                    {
                        evenLastPeak = false;
                    }
                
            
           
            bool evenMovement;
            // Only the exact string "ON" gives true; null or any other value gives false.
            if(firstPeak=="ON")
            {
                evenMovement = true;
        
            }

            else
            {
                evenMovement = false;
                index1++;
                index2++;

                
              
            }
            
            // Read by the Next/Previous placers to pick the wrap rule.
            result.SetProperty(EvenMovementPropName, evenMovement);
      


            }
           


        /// <summary>
        /// SwitchingCursorPlacer
        /// This method acts like an executer and it holds the code to place the cursors for switching
        /// </summary>
        public void SwitchingCursorPlacer(IMeasurementResult mResult)
        {


            // A call made while a task is running is ignored, not queued. The fields it relies on
            // may still have been updated by the caller.
            if (!switchFlag)
            {
                switchFlag = true;
                // Runs on the thread pool and returns at once. Exceptions inside the task do not
                // reach the caller.
                Task.Factory.StartNew(() => { SwitchingCursorPlacerWorkItem(mResult); });
            }

            

        }

        /// <summary>
        /// SwitchingCursorPlacerWorkItem
        /// </summary>
        /// <param name="result"></param>
        private void SwitchingCursorPlacerWorkItem(IMeasurementResult result)
        {
            // Writing Index1/Index2 first makes the reads below pick up the pair that the
            // navigation code chose.
            if (toSetSwitching)
            {
                result.SetProperty(Index1PropName, switchIndex1);
                result.SetProperty(Index2PropName, switchIndex2);
            }

            string ichannel = result.GetProperty(IChannelPropName) as string;
            ichannel = "WFM" + ichannel.ToLower();
            string mathChannelName = result.GetProperty(MathChannelPropName) as string;
            mathChannelName = "WFM" + mathChannelName;
            int[] PeakIndexArrayActual = result.GetProperty(PeakIndexArrayActualPropName) as int[];
            
            int selectedIndex = (int)result.GetProperty(SelectedIndexPropName);
            double scale = (double)result.GetProperty(ScalePropName);
            int recordLength = (int)result.GetProperty(RecordLengthPropName);
            bool moreZoomPeakFinder = (bool)result.GetProperty(MoreZoomPropName);
            // Positions in PeakIndexArrayActual; both must be in range, or the lookups below
            // throw.
            int index1 = (int)result.GetProperty(Index1PropName);
            int index2 = (int)result.GetProperty(Index2PropName);


            int zoomFactor = 100;//Initializing the zoom to 100% by default
            double[] HorzTimes = result.GetProperty(HorzTimesPropName) as double[];
            // Zoom factor uses the same formula as PeakCursorPlacer, applied to the span between
            // the two peaks.
            if (moreZoomPeakFinder == true)
            {
                int peakIndex1;
                int peakIndex2;
                peakIndex1 = PeakIndexArrayActual[index1];
                peakIndex2 = PeakIndexArrayActual[index2];
                
                double onTimeResult = Math.Abs((peakIndex2 - peakIndex1) * scale);
                zoomFactor = (int)Math.Abs(recordLength * scale / onTimeResult);
                zoomFactor = (int)Math.Round(0.7 * zoomFactor);

            }

            // Sample indices of the two peaks. They are used both for the cursor percents and for
            // the on-time in FindingEnergy.
            double indexValue1 = PeakIndexArrayActual[index1];
            double indexValue2 = PeakIndexArrayActual[index2];


            double indexToPlace1 = (indexValue1 * 100) / recordLength;
            double indexToPlace2 = (indexValue2 * 100) / recordLength;



            if (moreZoomPeakFinder == true)
            {
                CISDBClient.ISDBParameter["zoomMgr.state"].StringValue = "ON";

                CISDBParameter zoomPositionParameter = CISDBClient.ISDBParameter["zoomMgr.horzPos"];
                // Zoom is centred midway between the cursors. For example, 20 and 30 percent give
                // 25.
                double avgZoomPos = (indexToPlace1 + indexToPlace2) / 2;
                zoomPositionParameter[(long)0].dValue = avgZoomPos;

                
                CISDBParameter zoomFactorParameter = CISDBClient.ISDBParameter["zoomMgr.horzScale"];
                zoomFactorParameter[(long)0].dValue = zoomFactor;

               
            }

            
            CISDBClient.ISDBParameter["cursorMgr.state"].StringValue = "ON";

            CISDBParameter cursorSource1 = CISDBClient.ISDBParameter["cursorMgr.source1"];
            cursorSource1.StringValue = mathChannelName;

            CISDBParameter cursorSource2 = CISDBClient.ISDBParameter["cursorMgr.source2"];
            cursorSource2.StringValue = mathChannelName;


            CISDBParameter cursorType = CISDBClient.ISDBParameter["cursorMgr.function"];
            // Vertical-bar mode here, unlike the split mode used by the peak and edge placers.
            cursorType.StringValue = "CURSORvbar";

            
            CISDBParameter cursor1PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"];
            cursor1PosParameter.dValue = indexToPlace1;

            
            CISDBParameter cursor2PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"];
            cursor2PosParameter.dValue = indexToPlace2;

            // Runs on this background thread and blocks for the fixed measurement wait before the
            // results are stored.
            FindingEnergy(result, indexValue1, indexValue2);
           
            // Formatted strings go on the result; ProcStatus "done" marks that this placement has
            // finished.
            result.SetProperty(OnTimePropName, GetFormattedValue(onTime));
            result.SetProperty(EnergyPropName, GetFormattedValue( energy));
            result.SetProperty("ProcStatus", "done");
            
            CursorTable = _mCursorTable;



            // Clearing the guard lets the next SwitchingCursorPlacer call start a task. This line
            // is reached only if nothing above threw.
            switchFlag = false;

        }

        /// <summary>
        /// FindingEnergy
        /// Finds the Energy and the OnTime Values
        /// </summary>
       private void FindingEnergy(IMeasurementResult result, double indexValue1, double indexValue2)
        {

            // Runs synchronously; the calling task waits for the whole measurement.
            FindingEnergyWorkItem(result, indexValue1, indexValue2);

        }


        /// <summary>
        /// FindingEnergyWorkItem
        /// </summary>
        /// <param name="result"></param>
        /// <param name="indexValue1"></param>
        /// <param name="indexValue2"></param>
        private void FindingEnergyWorkItem(IMeasurementResult result, double indexValue1, double indexValue2)
        {
            double scale = (double)result.GetProperty(ScalePropName);
            string mathChannelName = result.GetProperty(MathChannelPropName) as string;
            mathChannelName = "WFM" + mathChannelName;


            // An area measurement on the math waveform, gated by the cursors just placed, is set
            // up through element 0 of each measurement parameter.
            CISDBParameter measMgrSource1 = CISDBClient.ISDBParameter["measMgr.source1"];
            measMgrSource1[(long)0].StringValue = mathChannelName;

            CISDBParameter measMgrGating = CISDBClient.ISDBParameter["measMgr.gating"];
            measMgrGating[(long)0].StringValue = "MEASgatingCursor";

            CISDBParameter measMgrType = CISDBClient.ISDBParameter["measMgr.type"];
            measMgrType[(long)0].StringValue = "MEASarea";

            // Starts the measurement, waits a fixed 2000 ms and checks the status once. energy is
            // updated only if the status reads DONE; otherwise it keeps its previous value.
            CISDBClient.ISDBParameter["measMgr.doImmedMeas"].StringValue = "START";

            System.Threading.Thread.Sleep(2000);
            if (CISDBClient.ISDBParameter["measMgr.doImmedMeas"].StringValue == "DONE")
            {
                CISDBParameter measMgrValue = CISDBClient.ISDBParameter["measMgr.value"];
                energy = measMgrValue[(long)0].dValue;
                
            }

            // Computed from the sample indices whatever the measurement status. For example, 4000
            // and 4500 at a scale of 2e-9 give 1e-6.
            onTime = Math.Abs((indexValue2 - indexValue1) * scale);

            
        }


        /// <summary>
        /// CreateCursorTable
        /// This method is used to create a cursor table, which holds the Cursor On Time and Energy Values
        /// </summary>
        /// <returns>nothing</returns>
        private void CreateCursorTable()
        {
            // Both columns hold strings, so the values are stored already formatted.
            _mCursorTable = new DataTable("CursorTable");
            _mCursorTable.Columns.Add("Parameter", typeof(string));
            _mCursorTable.Columns.Add("Value", typeof(string));



        }




        /// <summary>
        /// GetFormattedValue
        /// </summary>
        /// <param name="resultValue"></param>
        /// <returns></returns>
        public string GetFormattedValue(Double resultValue)
        {
            string resultString = string.Empty;
            // A new formatter is built on each call, and the string comes from its
            // stringForScopeValue.
            NumberToScientificFormatter af = new NumberToScientificFormatter(4);
            resultString = af.stringForScopeValue(resultValue);
            

            return resultString;
        }


        /// <summary>
        /// AddCursorResults
        /// </summary>
        /// <param name="dOnTime"></param>
        /// <param name="dEnergy"></param>
        /// <returns>Table Row count(int)</returns>
        public int AddCursorResults(double dOnTime, double dEnergy)
        {
            int rowCount = 0;

            // With no table, 0 is returned; otherwise old rows are cleared, so the count is
            // normally 2.
            if (CursorTable != null)
            {
                CursorTable.Rows.Clear();
                // The unit letters s and J are appended after formatting. The energy row's label
                // is the "Energy" property key.
                CursorTable.Rows.Add(new object[] { "On Time", GetFormattedValue(dOnTime)+ "s" });
                CursorTable.Rows.Add(new object[] { EnergyPropName, GetFormattedValue(dEnergy) + "J" });

                
                rowCount = CursorTable.Rows.Count;
            }
            return rowCount;
        }




        /// <summary>
        /// RisingCursorPlacer
        /// This method is used to place the cursors at rising edge arrows when clicked on rising graphic button on Edges plot.
        /// </summary>
        public void RisingCursorPlacer(IMeasurementResult result)
        { 



            // The begin and end arrays are read at the same selected index, so both must hold at
            // least riseSelectedIndex+1 entries.
            double[] riseEdgeBeginIndexArray = result.GetProperty(RiseEdgeBeginIndexArrayPropName) as double[];
            double[] riseEdgeEndIndexArray = result.GetProperty(RiseEdgeEndIndexArrayPropName) as double[];
            int riseSelectedIndex = (int)result.GetProperty(RiseSelectedIndexPropName);
            int recordLength = (int)result.GetProperty(EdgesRecordLengthPropName);
            string edgeChannel = result.GetProperty(EdgeChannelPropName) as string;
            // Edge channels are lower-cased and prefixed. For example, "CH1" becomes "WFMch1".
            edgeChannel = "WFM" + edgeChannel.ToLower();
            double indexValue1 = riseEdgeBeginIndexArray[riseSelectedIndex];
            double indexValue2 = riseEdgeEndIndexArray[riseSelectedIndex];

            // Both edge samples become percents of the record, as in the peak placers.
            indexValue2 = (indexValue2 * 100) / recordLength;
            indexValue1 = (indexValue1 * 100) / recordLength;



            // set the cursor locations 

            CISDBClient.ISDBParameter["cursorMgr.state"].StringValue = "ON";


            // Both cursor sources use the edge channel, not the math channel.
            CISDBParameter cursorSource1 = CISDBClient.ISDBParameter["cursorMgr.source1"];
            cursorSource1.StringValue = edgeChannel;



            CISDBParameter cursorSource2 = CISDBClient.ISDBParameter["cursorMgr.source2"];
            cursorSource2.StringValue = edgeChannel;



            CISDBParameter cursorType = CISDBClient.ISDBParameter["cursorMgr.function"];
            cursorType.StringValue = "CURSORsplit";


            CISDBParameter cursor1PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"];
            // Cursor 1 goes to the edge end and cursor 2 to the edge start, the reverse of
            // FallingCursorPlacer.
            cursor1PosParameter.dValue = indexValue2;


            CISDBParameter cursor2PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"];
            cursor2PosParameter.dValue = indexValue1;



           
        }



        /// <summary>
        /// FallingCursorPlacer
        /// This method is used to place the cursors at falling edge arrows when clicked on falling graphic button on edges plot.
        /// </summary>
        public void FallingCursorPlacer(IMeasurementResult result)
        {           

            double[] fallEdgeBeginIndexArray = result.GetProperty(FallEdgeBeginIndexArrayPropName) as double[];
            double[] fallEdgeEndIndexArray = result.GetProperty(FallEdgeEndIndexArrayPropName) as double[];
            // Same reads as RisingCursorPlacer but from the fall arrays; the selected index must
            // be valid for both.
            int fallSelectedIndex = (int)result.GetProperty(FallSelectedIndexPropName);
            int recordLength = (int)result.GetProperty(EdgesRecordLengthPropName);
            string edgeChannel = result.GetProperty(EdgeChannelPropName) as string;
            edgeChannel = "WFM" + edgeChannel.ToLower();
            double indexValue1 = fallEdgeBeginIndexArray[fallSelectedIndex];
            double indexValue2 = fallEdgeEndIndexArray[fallSelectedIndex];

            indexValue2 = (indexValue2 * 100) / recordLength;
            indexValue1 = (indexValue1 * 100) / recordLength;



            // set the cursor locations 

            CISDBClient.ISDBParameter["cursorMgr.state"].StringValue = "ON";
            CISDBParameter cursorSource1 = CISDBClient.ISDBParameter["cursorMgr.source1"];
            cursorSource1.StringValue = edgeChannel;


       

            CISDBParameter cursorSource2 = CISDBClient.ISDBParameter["cursorMgr.source2"];
            cursorSource2.StringValue = edgeChannel;

            CISDBParameter cursorType = CISDBClient.ISDBParameter["cursorMgr.function"];
            cursorType.StringValue = "CURSORsplit";

            CISDBParameter cursor1PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor1VBarPos"];
            // Here cursor 1 marks the edge start and cursor 2 the edge end.
            cursor1PosParameter.dValue = indexValue1;

            CISDBParameter cursor2PosParameter = CISDBClient.ISDBParameter["cursorMgr.cursor2VBarPos"];
            cursor2PosParameter.dValue = indexValue2;

        }

        #endregion

    }
            

}
