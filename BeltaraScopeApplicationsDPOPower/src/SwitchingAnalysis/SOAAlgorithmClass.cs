using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Beltara.Scope.Support;

namespace Beltara.Scope.Applications.DPOPower.SwitchingAnalysis
{
    /// <summary>
    /// Safe operating area: pairs each voltage sample with the current sample taken at the same
    /// time, inside the gated region, for the current-versus-voltage plot, and checks the mask the
    /// points are tested against. The mask hits themselves are counted on the rendered plot by the
    /// SOA measurement.
    /// </summary>
    public class SOAAlgorithmClass : BasePowerAlgorithm
    {
        private double[] voltagePoints;
        private double[] currentPoints;
        private double[] xArrayMask;
        private double[] yArrayMask;
        private bool mask;
        private bool linearmask = true;
        private bool maskValid = true;
        private int populationofSOA;
        private string plotId = "SOA";
        private Color plotColors = Color.Yellow;

        /// <summary> True when the mask is defined on linear axes, false for log-log. </summary>
        public bool Linearmask
        {
            get { return linearmask; }
            set { linearmask = value; }
        }

        /// <summary> True when a mask is to be checked. </summary>
        public bool Mask
        {
            get { return mask; }
            set { mask = value; }
        }

        /// <summary> Voltage coordinates of the mask points. </summary>
        public double[] XArray_mask
        {
            get { return xArrayMask; }
            set { xArrayMask = value; }
        }

        /// <summary> Current coordinates of the mask points. </summary>
        public double[] YArray_mask
        {
            get { return yArrayMask; }
            set { yArrayMask = value; }
        }

        /// <summary> False when the enabled mask cannot enclose an area. </summary>
        public bool MaskValid
        {
            get { return maskValid; }
        }

        /// <summary> Number of SOA evaluations made by the last Execute (one per acquisition). </summary>
        public int PopulationofSOA
        {
            get { return populationofSOA; }
        }

        public string PlotId
        {
            get { return plotId; }
            set { plotId = value; }
        }

        public Color PlotColors
        {
            get { return plotColors; }
            set { plotColors = value; }
        }

        /// <summary>
        /// Throws "1004"/"1781" for missing or mismatched waveforms, "1813" for an enabled mask
        /// with fewer than three points or all points on one line, and "1708" when the gated
        /// region holds fewer than two samples.
        /// </summary>
        public override MeasurementStatus Execute()
        {
            populationofSOA = 0;
            voltagePoints = null;
            currentPoints = null;

            ValidateWaveform(mVoltageWaveform, mCurrentWaveform);
            if (!string.IsNullOrEmpty(CurrentChannel))
            {
                ApplyProbeSettings();
            }
            ValidateAndApplyCursorGating(mVoltageWaveform);

            maskValid = !mask || IsValidMask(xArrayMask, yArrayMask);
            if (!maskValid)
            {
                throw new Exception("1813");
            }

            int count = Math.Min(mStopIndex, Math.Min(mVoltageWaveform.Count, mCurrentWaveform.Count)) - mStartIndex;
            if (count < 2)
            {
                throw new Exception("1708");
            }

            double[] voltage = mVoltageWaveform.ToArray();
            double[] current = mCurrentWaveform.ToArray();
            voltagePoints = new double[count];
            currentPoints = new double[count];
            Array.Copy(voltage, mStartIndex, voltagePoints, 0, count);
            Array.Copy(current, mStartIndex, currentPoints, 0, count);

            populationofSOA = 1;
            return MeasurementStatus.Pass;
        }

        /// <summary>
        /// Voltage coordinates of the plotted points for the given vertical scale (VertScaleIndex):
        /// all points on linear axes, only the points with positive voltage and current on log-log
        /// axes.
        /// </summary>
        public double[] GetMaskHitColllectionX(int scaleIndex)
        {
            return SelectPoints(scaleIndex, true);
        }

        /// <summary>
        /// Current coordinates matching GetMaskHitColllectionX.
        /// </summary>
        public double[] GetMaskHitColllectionY(int scaleIndex)
        {
            return SelectPoints(scaleIndex, false);
        }

        /// <summary>
        /// Mask result of the last run as a table of field and value.
        /// </summary>
        public DataTable GetMaskHitsTable(int maskHits)
        {
            DataTable table = new DataTable("MaskHits");
            table.Columns.Add("Field", typeof(string));
            table.Columns.Add("Value", typeof(string));
            table.Rows.Add(new object[] { "Mask Hits", maskHits.ToString() });
            table.Rows.Add(new object[] { "Points", voltagePoints == null ? "0" : voltagePoints.Length.ToString() });
            return table;
        }

        private double[] SelectPoints(int scaleIndex, bool voltage)
        {
            if (voltagePoints == null || currentPoints == null)
            {
                return null;
            }
            if (scaleIndex == (int)VertScaleIndex.Linear)
            {
                return voltage ? voltagePoints : currentPoints;
            }
            List<double> points = new List<double>();
            for (int i = 0; i < voltagePoints.Length; i++)
            {
                if (voltagePoints[i] > 0 && currentPoints[i] > 0)
                {
                    points.Add(voltage ? voltagePoints[i] : currentPoints[i]);
                }
            }
            return points.ToArray();
        }

        private static bool IsValidMask(double[] x, double[] y)
        {
            if (x == null || y == null || x.Length < 3 || y.Length < x.Length)
            {
                return false;
            }
            // The mask encloses an area when some point lies off the line through the first
            // point and the first point that differs from it.
            int j = 1;
            while (j < x.Length && x[j] == x[0] && y[j] == y[0])
            {
                j++;
            }
            for (int i = j + 1; i < x.Length; i++)
            {
                double cross = (x[j] - x[0]) * (y[i] - y[0]) - (y[j] - y[0]) * (x[i] - x[0]);
                if (cross != 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
