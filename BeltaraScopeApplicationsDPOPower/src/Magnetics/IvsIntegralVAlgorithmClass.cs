/*
 * Integrates a voltage waveform over time, pairs it sample by sample with a current waveform, and
 * reports the integral's largest value in volt-seconds. Measurement can cut both records to a
 * cursor window given in percent of the record. Integrate builds a trapezoidal running integral of
 * the whole voltage record through a round trip into 16-bit codes, and Measurement then slices it
 * to the window and drops the first current sample so the two series match in length. Execute
 * turns any exception from Measurement into a Fail status, and the scripted entry point runs a
 * fresh instance configured from settings, then copies any results into the caller's collection.
 * srcChannel must be set before Integrate runs because it selects where the vertical scale is read
 * from.
 */
using System;
using System.Linq;
using Beltara.Scope.Support;

using Zalrotor.Scope.ISDBClient;
using BeltaraVISANet;

using System.Diagnostics;


namespace Beltara.Scope.Applications.DPOPower.Magnetics
{
    public class IvsIntegralVAlgorithmClass : BasePowerAlgorithm
    {
        /// <summary>
        /// Copied from the voltage waveform at the start of each measurement; Integrate reads it to
        /// choose between an instrument query and the stored channel settings.
        /// </summary>
        string srcChannel;
        /// <summary>
        /// False while a measurement runs or after one fails; true only after Measurement has
        /// committed its output.
        /// </summary>
        public bool measurementStatus = false;
        bool test = false;
        
        /// <summary>
        /// Element j is the current at sample j + 1 of the record or window, which is the sample
        /// where the matching integral value ends.
        /// </summary>
        double[] currentData;
        /// <summary>
        /// Volt-second values, one element shorter than the window they cover; null until a
        /// Measurement reaches its integration step.
        /// </summary>
        double[] voltageIntegralData;

        public IvsIntegralVAlgorithmClass()
        {
            Initialize();
        }

        private void Initialize()
        {
            if (!test)
            { test = true;}

        }
    

        /// <summary>
        /// The setter discards any value, so in effect this property only returns the aligned
        /// current series from the last measurement.
        /// </summary>
        public double[] getXAxisData
        {
            get { return currentData; }
            set { }
        }


        /// <summary>
        /// As with getXAxisData, assignments are ignored; this returns the integral series that
        /// pairs with it index by index.
        /// </summary>
        public double[] getIntVData
        {
            get { return voltageIntegralData; }
            set { }
        }

        /// <summary>
        /// The coded "1806" exception, an empty window that makes Max throw, and any other failure
        /// are traced and returned as Fail; Pass means the output was committed.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            try
            {
                Measurement();
                return MeasurementStatus.Pass;
            }
            catch (Exception ex)
            {
                Trace.Write("measurment failed" + ex.Message);
                return MeasurementStatus.Fail;
            }
        }

        void Measurement()
        {
            srcChannel = mVoltageWaveform.SourceName;
            // Reset first, so a measurement that throws leaves the flag false.
            measurementStatus = false;
            double[] dataArray;
            double[] currentArray;
            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);
            double totalSamples = (double)mVoltageWaveform.Count;
            double sampleInterval = 1.0 / mVoltageWaveform.Horizontal.Spacing;//1/timescalepersamplewidth

            if (CursorGating)
            {
                // Cursor positions are percentages of the record. With 1000 samples, Cursor1Pos 10
                // and Cursor2Pos 60 give indices 100 and 600, a 500-sample window. Equal indices
                // throw "1806". A first cursor past the second gives a negative length, and the
                // allocation below throws.
                mStartIndex = (int)((Cursor1Pos * totalSamples) / 100);
                mStopIndex = (int)((Cursor2Pos * totalSamples) / 100);
                if (mStartIndex == mStopIndex)
                {
                    throw new Exception("1806");
                }
                int arrayLength = mStopIndex - mStartIndex;

                dataArray = new double[arrayLength];
                currentArray = new double[arrayLength];

                int n = 0;
                for (int index = mStartIndex; index < mStopIndex; index++)
                {
                    dataArray[n] = (double)mVoltageWaveform[index];
                    currentArray[n] = (double)mCurrentWaveform[index];
                    n = n + 1;

                }
            }//cursor gating if loop close
            else
            {
                dataArray = mVoltageWaveform.ToArray();
                currentArray = mCurrentWaveform.ToArray();
            }
            // Integrate reads its samples straight from the waveform, so interArray covers the
            // whole record, indexed like it, and is cut to the window afterwards.
            double[] interArray = Integrate(mVoltageWaveform,dataArray);
            int k = 0;
            if (CursorGating)
            {
                // The integral is one sample shorter than the record, so the window ends one
                // sample early, matching the shifted current series below.
                voltageIntegralData = new double[mStopIndex - mStartIndex - 1];

                // For the 100 to 600 window above, this copies interArray[100] through
                // interArray[598], which is 499 values.
                for (int i = mStartIndex; i < mStopIndex - 1; i++)
                {
                    voltageIntegralData[k] = (double)interArray[i];
                    k = k + 1;
                }
            }//cursor gating if loop close
            else
            {
                
                voltageIntegralData= interArray;
                
            }//cursor gating close loop

            // Dropping the first current sample lines current[j + 1] up with the integral value
            // that ends at sample j + 1. In both modes the two series then have the same length.
            currentData = new double[currentArray.Length - 1];
           
            Array.Copy(currentArray, 1, currentData, 0, currentArray.Length - 1);


          
                mOutput = new ResultCollection();
                // The single result is the largest integral value. The third argument is the
                // collection's count, which is 0 for this fresh collection. A one-sample window
                // leaves the integral empty, and then Max throws.
                mOutput.Add(new Result(0, 0, mOutput.Count, voltageIntegralData.Max()));

                mOutput.VUnits = "Vs";
                mOutput.Commit();
                
                measurementStatus = true;           

        }


        /// <summary>
        /// Reads cursor percentages (defaults 1 and 100) and the gating switch (default off) from
        /// the "test" section, runs a separate instance on the two waveforms, and ignores the Pass
        /// or Fail it returns.
        /// </summary>
        [BeltaraScriptableAttribute("IvsIntegralVAlgorithm")]
        public  void IvsIntegralVAlgorithm(Beltara.Scope.Support.ISettings settings, Beltara.Scope.Support.IRange context,
            Beltara.Scope.Support.IResultCollection output, Beltara.Scope.Support.INormalizedVector voltagewaveform, Beltara.Scope.Support.INormalizedVector currentWaveform)
        {
            IvsIntegralVAlgorithmClass _test = new IvsIntegralVAlgorithmClass();
            _test.Cursor1Pos = (double)settings.GetNumber("test", "cursor1position", 1);
            _test.Cursor2Pos = (double)settings.GetNumber("test", "cursor2position", 100);
            _test.CursorGating = settings.GetBoolean("test", "iscursor", false);

            _test.VoltageWaveform = voltagewaveform;
            _test.CurrentWaveform = currentWaveform;
            _test.Execute();
            // The measurement makes a new output collection, so its results are copied into the
            // caller's.
            if (output != null && _test.Output != null)
            {
                foreach (Result r in _test.Output)
                    output.Add(r);
                output.VUnits = _test.Output.VUnits;
                output.Commit();
            }
            output = _test.Output;
        }

        /// <summary>
        /// Case-insensitive: "ch1" to "ch4" map to 1 to 4, and any other name, including a
        /// reference name, falls back to 1.
        /// </summary>
        private int ChannelnameTONumber(string channel)
        {
            // Method to retrieve the Channel Number from Channel Name (eg. Ch1 - 1)
            int chNum = 1;
            switch (channel.ToLower())
            {
                case "ch1":
                    chNum = 1;
                    break;

                case "ch2":
                    chNum = 2;
                    break;
                case "ch3":
                    chNum = 3;
                    break;
                case "ch4":
                    chNum = 4;
                    break;
                default:
                    chNum = 1;
                    break;

            }
            return chNum;
        }

        /// <summary>
        /// Works in two passes and needs at least two samples. The first pass finds the running
        /// integral's extreme values, which fix a code step and a centring offset. The second pass
        /// recomputes the integral from the 16-bit sample codes and stores each running value as a
        /// code. Returns Count − 1 values.
        /// </summary>
        private double[] Integrate(INormalizedVector voltageWaveform, double[] voltArray)
        {
            voltArray = voltageWaveform.ToArray();
            double[] ntvVoltage = null;
            

            #region for NTV values
            double lsb = 0;
            double offsetInNtv = 0;
            // A name containing "ref" gets its scale and offset from the instrument over a VISA
            // session, which is closed in finally even if a query throws. Any other name reads the
            // gain and position settings at index channel number − 1.
            if (srcChannel.ToLower().Contains("ref"))
            {

                VISA session = null;
                try
                {
                    session = new VISA();
                    string address = "GPIB8::1::INSTR";

                    session.Open(address);

                    session.Write("data:source " + srcChannel);
                    session.Query("wfmoutpre:ymult?", out lsb);
                    session.Query("wfmoutpre:yoff?", out offsetInNtv);
                }
                finally
                {
                    if (session != null)
                        session.Close();
                }
            }
            else
            {
                int source1_position = ChannelnameTONumber(srcChannel) - 1;
                CISDBParameter ch1VerticalScale = CISDBClient.ISDBParameter["signalPathMgr.UIgain"];
                lsb = (ch1VerticalScale[source1_position].dValue) * (390.625 / 2500) * 0.01;
                CISDBParameter ch1VerticalOffset = CISDBClient.ISDBParameter["signalPathMgr.UIposition"];
                offsetInNtv = (ch1VerticalOffset[source1_position].SyncdValue) / 0.00015625;

            }
            // The offset is moved into volts, so each sample becomes a short code as (v + offset)
            // / lsb.
            offsetInNtv = offsetInNtv * lsb;
            short[] ntvVoltarray = new short[voltArray.Length];
            for (int ii = 0; ii < ntvVoltarray.Length; ii++)
            {
                ntvVoltarray[ii] = (short)((voltArray[ii] + offsetInNtv) / lsb);
            }

            #endregion
            #region for life cycle
            double x1 = 0, x2 = 0;
            double sumcd_t = 0, sumid_t = 0, sumcd = 0, sumid = 0, avgd_t = 0, avgid = 0, summ_t = 0;
            double totalIntegField = 0, area = 0, timeIncrement = 0;
            double t = 0, x = 0, dt = 0;
            double d, d1, d2;
            double voltageLevel = 0, vOffset = 0, vPeak2Peak = 0, vOneLsb = 0, endVolt, startVolt,
                maxValue = 0, minValue = 0;


            double offsetValue = 0;
            double dispValue = 0;
            double multiplyer = 0;
            double nom_vstep = voltageWaveform.Count;
            timeIncrement = voltageWaveform.Horizontal.Spacing;



            int startTerminal = 0; ;
            int endTerminal = (int)nom_vstep - 1;
            // The running sum is seeded with the first trapezoid, and the loop adds that trapezoid
            // again at i = 0. Despite the names, endVolt ends up holding the largest running value
            // and maxValue the smallest.
            area = (voltageWaveform[startTerminal] + voltageWaveform[startTerminal + 1]) / 2 * timeIncrement;
            endVolt = area + ((voltageWaveform[startTerminal + 1]) + (voltageWaveform[startTerminal])) / 2 * timeIncrement;
            maxValue = endVolt;
            for (int i = startTerminal; i < endTerminal; i++)
            {
                x1 = area + ((voltageWaveform[i + 1]) + (voltageWaveform[i])) / 2 * timeIncrement;
                area = x1;
                if (x1 > endVolt)
                    endVolt = x1;

                if (x1 < maxValue)
                    maxValue = x1;

                x1 = 0;
            }
            vPeak2Peak = 38400;
            // The range is split into 38400 steps, and vOffset centres it on zero so codes stay
            // within about ±19200. Example: a range of −0.2 to 0.6 Vs gives vOneLsb = 0.8/38400
            // and vOffset = −0.2, so a running value of 0.6 is stored as 0.4 / vOneLsb = 19200.
            vOneLsb = (endVolt - maxValue) / vPeak2Peak;
            vOffset = -(endVolt + maxValue) / 2;


            area = 0;
            for (int i = startTerminal; i < endTerminal; i++)
            {
                // Writing in place is consistent because indices i and i + 1 are both read before
                // index i is replaced, and i + 1 still holds its sample code. The last index is
                // never overwritten.
                area = area + (((ntvVoltarray[i + 1]*lsb-offsetInNtv) + (ntvVoltarray[i]*lsb-offsetInNtv)) / 2 * timeIncrement);

                ntvVoltarray[i]=(short)((area + vOffset) / (vOneLsb));
            }

            #endregion

            ntvVoltage = new double[voltArray.Length-1];
            for (int i = 0; i < ntvVoltarray.Length-1; i++)
            {
                // Decoding reverses the encoding: 19200 · vOneLsb − vOffset gives back 0.6 in the
                // example above. The unconverted last code is left out.
                ntvVoltage[i] = ntvVoltarray[i] * vOneLsb - vOffset;              
            }
            return ntvVoltage;
        }

        /// <summary>
        /// Copies the last computed integral into the first samples of the given waveform and
        /// writes it to a file as Wfm; Measurement must have run first.
        /// </summary>
        private void DumpIntoWaveform(INormalizedVector waveform, string filepath)
        {
            for (int i = 0; i < voltageIntegralData.Length; i++)
            {
                waveform[i] = voltageIntegralData[i];
            }
            Writer.Write(waveform, filepath, AnalogWriterType.Wfm);
        }
    }
}
