/*
 * Measures signal periods between successive edges of one chosen direction. Measurement validates
 * and gates the waveform, gets the reference-crossing edges from the scripting engine and limits
 * them to the gate. It then picks the first edge matching EdgeType and measures from it to the
 * edge two places later, repeating along the list. Periods go to mOutput in seconds and to YArray,
 * each period's start time goes to XArray, and startIndexes and stopIndexes receive the sample
 * indexes of both ends. Execute rewraps any error as a plain Exception with the same message code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower
{
    public class PeriodAlgorithmPWR : BasePowerAlgorithm
    {
        private double[] yArray;
        private double[] xArray;
        bool instance = false;
        private EdgeDirection edgeType;
        public double[] YArray
        {
            get { return yArray; }
        }


        public double[] XArray
        {
            get { return xArray; }
        }

        public PeriodAlgorithmPWR()
        {
            if (!instance)
            {
                instance = true;
            }
        }
        /// <summary>
        /// Runs the period measurement on the input waveform.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            try
            {
                Measurement();
            }
            catch (Exception ex)
            {
                // The new exception keeps only the message, such as "1795" or "1801", and drops
                // the original type and stack.
                throw (new Exception(ex.Message));
            }
            return MeasurementStatus.Pass;
        }


        #region Properties
        public string EdgeType
        {
            get { return edgeType.ToString(); }
            set
            {
                // value must not be null, because it is lowered before the test. Matching is
                // case-insensitive, so "Rise" selects rising edges, and any text without "rise"
                // selects falling.
                if (value.ToLower().Contains("rise"))
                    edgeType = EdgeDirection.rising;
                else
                    edgeType = EdgeDirection.falling;
            }
        }
        #endregion
        [BeltaraScriptable("periodAlgorithm")]
        public void periodAlgorithm()
        {

        }
        #region Private Methods
        /// <summary>
        /// TO get the period of the input wave form with respect to the
        /// Edge type selected in the script
        /// </summary>
        public virtual void Measurement()
        {
            this.ValidateWaveform(this.mVoltageWaveform); 
            this.ValidateAndApplyEdgeRefUnits(this.mVoltageWaveform); 
            this.ValidateAndApplyCursorGating(this.mVoltageWaveform);
            string expr = "[MREF= " + Reference_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",HYSTREF=" + Hysteresys_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + "]source1.edges";
            var res = (IEdges)BeltaraScriptingEngineEx.Evaluate(expr, this.mVoltageWaveform);
            // indexes holds edge times on the horizontal axis; temp converts each one to a sample
            // index so it can be compared with the gate bounds.
            double[] indexes = res.ToArray();
            double[] temp = new double[res.Count];
            int start = 0, last = temp.Length-1;
            
            for (int i = 0; i < res.Count; i++)
            {
                temp[i] = this.mVoltageWaveform.Horizontal.ValueToIndex(indexes[i]);
            }

            // A waveform with no edges at all is reported as "1795".
            if (temp.Length == 0) //no Edges ?
            {
                throw new Exception("1795");
            }
            // Check for valid inputs
            if (temp[0] > mStartIndex && temp[0] > mStopIndex)
            {
                throw new Exception("1801");
            }// Out of Range   
            // start and last are passed by reference so the gate bounds can narrow the selected
            // edge range before the second range check.
            GetEdgesInStartStopRange(temp, ref start, ref last, mStartIndex, mStopIndex);
            // Check for valid inputs
            if (temp[last] < mStartIndex && temp[last] < mStopIndex)
            {
                throw new Exception("1801");
            }// Out of Range 

            // Assign the values to input wave form temp variable
            double[] rVal = new double[last - start + 1];
            EdgeDirection[] rDir = new EdgeDirection[last - start + 1];

            int cF = 0;
            int cP = 0;
            int cIndex = 0;

            // Copies the selected edges and their directions into zero-based arrays; res keeps its
            // original numbering, so later reads add start back.
            for (int i = start; i <= last; i++)
            {
                if (res.Direction[i] == EdgeDirection.falling) cP++;
                else cF++;
                rVal[cIndex] = temp[i];
                rDir[cIndex] = res.Direction[i];
                cIndex++;
            }
            temp = null;
            temp = rVal;
            
            int Count = temp.Length;
            if (Count  == 0) //no Edges ?
            {
                throw new Exception("1795");
            }

            EdgeDirection edgeDir = (EdgeDirection)rDir[0];
            IList<double> vArray = new List<double>();
            IList<double> tArray = new List<double>();
            int size = Count;
            cIndex = 0;
            EdgeDirection edgDirection = edgeDir ;
            // If the first selected edge runs in the chosen direction, it opens the first period;
            // otherwise the next edge does.
            if ((edgeType == EdgeDirection.rising && edgDirection == EdgeDirection.rising) || (edgeType == EdgeDirection.falling && edgDirection == EdgeDirection.falling))
            {
                cIndex = 0;
            }
            else
            {
                cIndex = 1;
            }
            // prev is an edge time, and each pass jumps two edges to the next edge of the same
            // direction. With rising edges at 1.0, 2.0 and 3.0 s and falling edges between them,
            // the loop records two 1.0 s periods, starting at 1.0 and 2.0 s.
            double prev = (double)res[cIndex + start].Value;
            cIndex += 2;
            double cur = prev;
            IList<int> tPosition = new List<int>();
            IList<int> tNegation = new List<int>();
            tPosition.Clear();
            tNegation.Clear();
            mOutput = new ResultCollection();
            // When too few edges remain for one full period, the loop does not run. The method
            // then ends with empty YArray, XArray and mOutput and raises no exception.
            for (; cIndex < size; cIndex = cIndex + 2)
            {
                cur = (double)res[cIndex + start].Value;
                vArray.Add(cur - prev);
                mOutput.Add(new Result(0, 0, 0, cur - prev));
                tPosition.Add((int)mVoltageWaveform.Horizontal.ValueToIndex(prev));
                tNegation.Add((int)mVoltageWaveform.Horizontal.ValueToIndex(cur));
                var result = (double)res[cIndex + start].Value;
                tArray.Add(prev);              
                prev = cur;
            }
            // The index arrays are replaced only when at least one period was found.
            if (mOutput.Count > 0)
            {
                startIndexes = tPosition.ToArray();
                tPosition.Clear();
                stopIndexes = tNegation.ToArray();
                tNegation.Clear();
            }
            yArray = vArray.ToArray();
            xArray = tArray.ToArray();
            mOutput.VUnits = "s";
            mOutput.Commit();
         }
        #endregion
    }
}
