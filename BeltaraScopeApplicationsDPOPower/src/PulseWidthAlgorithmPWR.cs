/*
 * Measures pulse widths, the time between an edge and the next edge of the opposite direction.
 * Measurement validates and gates the waveform, copies the gated samples into a separate vector
 * and gets the reference-crossing edges from that copy. It maps those edges back to the original
 * sample numbering to pick the edge range, then pairs consecutive edges and records each pair's
 * time difference. Widths go to mOutput in seconds and to YArray, each pulse's opening edge time
 * goes to XArray, and the sample indexes of both ends go to startIndexes and stopIndexes. Execute
 * marks the status Fail and rethrows on error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    public class PulseWidthAlgorithmPWR : BasePowerAlgorithm
    {
        private double[] yArray;
        private double[] xArray;       
        bool instance = false;
        private string edgePolarity;




        public double[] YArray
        {
            get { return yArray; }
        }


        public double[] XArray
        {
            get { return xArray; }
        }

        public PulseWidthAlgorithmPWR()
        {
            if (!instance)
            {
                instance = true;
            }
        }

       
        #region Properties
        public string EdgePolarity
        {
            get { return edgePolarity; }
            set { edgePolarity = value; }
        }
        #endregion




        #region Public Methods
        public override MeasurementStatus Execute()
        {
            try
            {
                Measurement();
                return MeasurementStatus.Pass;
            }
            catch (Exception ex)
            {
                mStatus = MeasurementStatus.Fail;
                throw ex;
            }
        }

        #region Private Methods
        /// <summary>
        /// To get the durations that the signal is either at "on" time
        /// or "off" time depending on the polarity set
        /// </summary>
        public void Measurement()
        {
            this.ValidateWaveform(this.mVoltageWaveform); 
            this.ValidateAndApplyEdgeRefUnits(this.mVoltageWaveform); 
            this.ValidateAndApplyCursorGating(this.mVoltageWaveform);
            long Count = this.mVoltageWaveform.Count;
            // Edges are searched only in the gated copy, so transitions outside the gate are never
            // seen.
            INormalizedVector wfm = createGatedWaveforms(this.mVoltageWaveform);


            string expr1 = "[MREF = " + Reference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF = " + Hysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
           

            var res = (IEdges)BeltaraScriptingEngineEx.Evaluate(expr1, wfm);

            // A gated copy without edges is reported as "1795" before any range work starts.
            if (res.Count == 0)
            {
                throw new Exception("1795"); //no Edges ?
            }

            double[] indexes = res.ToArray();
            double[] temp = new double[res.Count];
            int start = 0, last = temp.Length - 1;
            

            for (int i = 0; i < res.Count; i++)
            {
                // The gated copy starts at mStartIndex, so its indexes are shifted to the original
                // waveform's, which the gate bounds below are.
                temp[i] = wfm.Horizontal.ValueToIndex(indexes[i]) + mStartIndex;
            }

            // If the first edge lies beyond mStopIndex, nothing is in range, and this is reported
            // as "1801".
            if (temp[0] > mStopIndex)
            {
                throw new Exception("1801");
            }//Out of Range
            // start moves to the last edge that crosses upward past mStartIndex. last stops at the
            // edge before the first crossing of mStopIndex, or before an edge at index zero or
            // below; otherwise it stays at the final edge.
            for (int i = 1; i < temp.Length; i++)
            {
                if (temp[i] > mStartIndex && temp[i - 1] < mStartIndex)
                {
                    start = i;
                }
                if (temp[i] > 0)
                {
                    if (temp[i] > mStopIndex && temp[i - 1] < mStopIndex)
                    {
                        last = (i - 1);
                        break;
                    }
                }
                else
                {
                    last = (i - 1);
                    break;
                }
            }
            // A selected range that ends at index zero or below is reported as "1801".
            if (temp[last] <= 0)
            {
                throw new Exception("1801");
            }// Out of Range   


            double[] rVal = new double[last - start + 1];
            EdgeDirection[] rDir = new EdgeDirection[last - start + 1];

            int cF = 0;
            int cP = 0;
            int cIndex = 0;
            // Copies the chosen edges into zero-based arrays; rDir[0] then gives the direction of
            // the first selected edge.
            for (int i = start; i <= last; i++)
            {
                if (res.Direction[i] == EdgeDirection.falling) cP++;
                else cF++;
                rVal[cIndex] = temp[i];
                rDir[cIndex] = res.Direction[i];
                cIndex++;
            }
            temp = rVal;

            int size = temp.Length;
            if (size == 0)
            {
                throw new Exception("1795"); //no Edges ?
            }

            // The first edge's direction is compared below as text.
            string edgeDir = rDir[0].ToString();

            IList<double> vArray = new List<double>();
            IList<double> tArray = new List<double>();


            int vIndexEnd = size;
            cIndex = 0;
            int vIndex = 0;
            string edgDirection = edgeDir;
            
            // Pairing starts at the first selected edge when the polarity and first-edge strings
            // exactly match one of the two listed combinations; otherwise it starts at the next
            // edge.
            if ((edgePolarity == "Positive" && edgDirection == "Rising") || (edgePolarity == "Negative" && edgDirection == "Falling"))
            {
                vIndex = 0;
            }
            else
            {
                vIndex = 1;
            }
            cIndex = vIndex;
            double prev = 0.0; double cur = 0.0;
            IList<int> tPosition = new List<int>();
            IList<int> tNegation = new List<int>();
            tPosition.Clear();
            tNegation.Clear();
            // Each run starts a new collection, so a repeated run on one instance holds only its
            // own widths.
            mOutput = new ResultCollection();
            // The upper bound keeps cIndex+1 inside the edge list.
            for (; cIndex < vIndexEnd - 1; cIndex = cIndex + 2)
            {
                 // cIndex counts from the first selected edge, so res is read from start on.
                 prev = (double)res[start + cIndex].Value;
                 cur = (double)res[start + cIndex + 1].Value;

                // Widths are in horizontal units: edges at 2.0 and 2.3 s give a 0.3 s pulse, and
                // the next pair starts two edges later, at the next pulse.
                vArray.Add(cur - prev);
                mOutput.Add(new Result(0, 0, 0, cur - prev));
                tPosition.Add((int)wfm.Horizontal.ValueToIndex(prev));
                tNegation.Add((int)wfm.Horizontal.ValueToIndex(cur));

                // result equals prev, so XArray holds each pulse's opening edge time.
                var result = (double)res[start + cIndex].Value;
                tArray.Add(result);
            }

            yArray = vArray.ToArray();
            xArray = tArray.ToArray();
            
            // The index arrays are replaced only when at least one pulse was measured; otherwise
            // they are left as they were.
            if (mOutput.Count > 0)
            {
                startIndexes = tPosition.ToArray();
                tPosition.Clear();
                stopIndexes = tNegation.ToArray();
                tNegation.Clear();
            }
            mOutput.VUnits = "s";
            mOutput.Commit();
        }
        /// <summary>
        /// Function to create gated waveforms based on starting and stop indices
        /// </summary>
        /// <param name="srcWfm"></param>
        /// <returns></returns>
        private INormalizedVector createGatedWaveforms(INormalizedVector srcWfm)
        {
            //apply cursor gating on waveform
            INormalizedVector gatedWfm = new NormalizedVector(srcWfm);
            // The copy covers samples from mStartIndex up to, but not including, mStopIndex, so
            // mStopIndex must exceed mStartIndex for the copy to hold any samples.
            gatedWfm.Count = mStopIndex - mStartIndex;
            int j = 0;
            for (int i = mStartIndex; i < mStopIndex; i++)
            {
                gatedWfm[j] = srcWfm[i];
                j++;
            }
            return gatedWfm;
        }
        #endregion


        /// <summary>
        /// Scriptable entry point for the pulse width algorithm.
        /// </summary>
        [BeltaraScriptable("pulseWidthAlgorithm")]
        public static void pulseWidthAlgorithm(ISettings settings, IRange context, IResultCollection output,
        INormalizedVector inputWaveform)
        {

        }
        #endregion

    }
}
