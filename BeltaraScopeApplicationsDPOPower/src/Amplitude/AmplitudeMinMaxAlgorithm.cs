namespace Beltara.Scope.Applications.DPOPower.Amplitude
{
    using System;
    using System.Linq;
    using Beltara.Scope.Support.PowerConstants;
    using Beltara.Scope.Support;
    using System.Collections.Generic;

    /// <summary>
    /// Per-cycle minimum, maximum or peak-to-peak between edges for AC signals, or a single value
    /// over the gated range for DC signals.
    /// </summary>
    public class AmplitudeMinMaxAlgorithm : AmplitudeAlgorithm
    {
        private string NOT_ENOUGH_EDGES = "1795";
        string amplitudeSignalType = "dc";
        private bool cycleMin;
        private bool cycleMax;
        private bool cyclePkPK;
        public string AmplitudeSignalType
        {
            get
            {
                return amplitudeSignalType;
            }
            set
            {
                amplitudeSignalType = value;
            }
        }

        public bool CycleMin
        {
            get
            {
                return cycleMin;
            }
            set
            {
                cycleMin = value;
                cycleMax &= !value;
                cyclePkPK &= !value;
            }
        }

        public bool CycleMax
        {
            get
            {
                return cycleMax;
            }
            set
            {
                cycleMax = value;
                cycleMin &= !value;
                cyclePkPK &= !value;
            }
        }

        public bool CyclePkPK
        {
            get
            {
                return cyclePkPK;
            }
            set
            {
                cyclePkPK = value;
                cycleMin &= !value;
                cycleMax &= !value;
            }
        }

        private void Measurement()
        {
            ValidateWaveform(mVoltageWaveform);
            ValidateAndApplyCursorGating(mVoltageWaveform);
            mOutput = new ResultCollection();

            // Any signal type containing "dc", ignoring case, takes the single-value path and
            // needs no edges.
            if (amplitudeSignalType.ToLower().Contains("dc"))
            {
                CalculateMinMaxForDcSignal(mOutput);
            }
            else
            {
                CalculateMinMaxForACSignal(mOutput);
            }

            mOutput.VUnits = mVoltageWaveform.Vertical.Units;
            mOutput.Commit();
        }

        private void CalculateMinMaxForACSignal(IResultCollection output)
        {
            if (!ValidateWaveformEdges(mVoltageWaveform))
            {
                throw new Exception(NOT_ENOUGH_EDGES);
            }

            IEdges edges1 = CalculateEdges();
            int startHere = 0;
            int stopHere = edges1.Count - 1;

            // First edge at or after the gate start; if none is found, startHere stays 0.
            for (int i = 0; i < (edges1.Count); i++)
            {
                if (this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i].Value) >= this.mStartIndex)
                {
                    startHere = i;
                    break;
                }
            }

            // Last edge at or before the gate stop; if none is found, stopHere stays at the last
            // edge.
            for (int i = edges1.Count - 1; i >= 0; i--)
            {
                if (this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i].Value) <= this.mStopIndex)
                {
                    stopHere = i;
                    break;
                }
            }

            EdgeDirection direction = edges1.Direction[startHere];
            // Same half-cycle alignment as the base class: minimum starts on a falling edge,
            // maximum on a rising edge.
            if (((cycleMin == true) && (direction == EdgeDirection.Rising))
                || ((cycleMax == true) && (direction == EdgeDirection.Falling)))
            {
                startHere = startHere + 1;
            }

            int lastEdgeRead = startHere;

            double edge2;
            // Throws when the aligned start has no following edge.
            edge2 = this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[lastEdgeRead + 1].Value);

            IList<double> plotArrayXList = new List<double>();
            IList<double> plotArrayYList = new List<double>();
            for (int i = startHere; i < stopHere; i = i + 2)
            {
                int edge1 = (int)this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i].Value);
                int edge2x = (int)this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i + 1].Value);
                double min = double.MaxValue;
                double max = double.MinValue;
                WaveformMath.MinMax(this.mVoltageWaveform, edge1, edge2x, ref min, ref max);
                if (cycleMin)
                {
                    output.Add(new Result(0, 0, 0, min));
                    plotArrayYList.Add(min);
                    plotArrayXList.Add((Convert.ToDouble(edges1[i].Value) + Convert.ToDouble(edges1[i + 1].Value)) / 2);
                    lastEdgeRead = lastEdgeRead + 2;
                }
                else if (cycleMax)
                {
                    output.Add(new Result(0, 0, 0, max));
                    plotArrayYList.Add(max);
                    plotArrayXList.Add((Convert.ToDouble(edges1[i].Value) + Convert.ToDouble(edges1[i + 1].Value)) / 2);
                    lastEdgeRead = lastEdgeRead + 2;
                }
                else if (cyclePkPK && ((i + 2) < edges1.Count()))
                {
                    double min1 = double.MaxValue;
                    double max1 = double.MinValue;
                    WaveformMath.MinMax(this.mVoltageWaveform, (int)this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i + 1].Value), (int)this.mVoltageWaveform.Horizontal.ValueToIndex(edges1[i + 2].Value), ref min1, ref max1);
                    // After a rising edge the current half holds the peak and the next the trough,
                    // so subtract next min from this max; otherwise the reverse.
                    if (edges1.Direction[i] == EdgeDirection.Rising)
                    {
                        output.Add(new Result(0, 0, 0, max - min1));
                        plotArrayYList.Add(max - min1);
                    }
                    else
                    {
                        output.Add(new Result(0, 0, 0, max1 - min));
                        plotArrayYList.Add(max1 - min);
                    }

                    plotArrayXList.Add(edges1[i + 1].Value);
                }
            }

            PlotArrayX = plotArrayXList.ToArray();
            PlotArrayY = plotArrayYList.ToArray();
            CreateHistogram(PlotArrayY, 10, out histarrayX, out histArrayY);
        }

        private void CalculateMinMaxForDcSignal(IResultCollection output)
        {
            double amplitude = 0;
            double min = 0;
            double max = 0;

            // Stop index is exclusive here, hence the minus one.
            WaveformMath.MinMax(this.mVoltageWaveform, mStartIndex, mStopIndex - 1, ref min, ref max);
            if (cycleMin)
            {
                amplitude = min;
            }
            else if (cycleMax)
            {
                amplitude = max;
            }
            else
            {
                amplitude = max - min;
            }

            output.Add(new Result(0, 0, 0, amplitude));
        }

        private IEdges CalculateEdges()
        {
            // Create the edges source
            ValidateAndApplyEdgeRefUnits(this.mVoltageWaveform);
            string code = "[MPCT?=" + mReference_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,HYSTPCT?=" + mHysteresys_pct.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%,EdgeMethod?=:Histogram" + "]source1.edges";
            IEdges edges1 = (IEdges)(BeltaraScriptingEngineEx.Evaluate(code, this.mVoltageWaveform));

            // Return if there are no edges
            if ((edges1 == null) || (edges1.Count == 0))
            {
                throw new Exception(NOT_ENOUGH_EDGES);
            }

            return edges1;
        }

        public override MeasurementStatus Execute()
        {
            Measurement();
            return MeasurementStatus.Pass;
        }
    }
}
