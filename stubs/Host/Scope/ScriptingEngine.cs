// Stand-in for the scope's scripting engine (BeltaraScriptingEngineEx): evaluates "[k=v,...]sourceN.edges" and ".period".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Beltara.Scope.Support
{
    /// <summary>
    /// Evaluates edge and period expressions on waveforms. Levels: MPCT/HPCT/LPCT/HYSTPCT are percent of the
    /// base-to-top amplitude (EdgeMethod Histogram: base and top are the histogram modes; otherwise min and max),
    /// MREF/HREF/LREF/HYSTREF are absolute. An edge is a crossing of the mid level that leaves the hysteresis band
    /// (mid +- hysteresis/2) on the other side. "?=" gives a value only when the key was not given before.
    /// </summary>
    public static class BeltaraScriptingEngineEx
    {
        private static readonly Regex Expression = new Regex(@"^\s*(?:\[(?<args>[^\]]*)\])?\s*source(?<n>\d+)\s*\.\s*(?<what>edges|period)\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        public static object Evaluate(string expression, INormalizedVector source)
        {
            return Evaluate(expression, new object[] { source });
        }

        public static object Evaluate(string expression, object[] sources)
        {
            Match m = Expression.Match(expression ?? string.Empty);
            if (!m.Success)
                throw new ArgumentException("Expression not supported: " + expression);
            int n = int.Parse(m.Groups["n"].Value, CultureInfo.InvariantCulture);
            if (sources == null || n < 1 || n > sources.Length || !(sources[n - 1] is INormalizedVector))
                throw new ArgumentException("No waveform for source" + n + " in: " + expression);
            var wfm = (INormalizedVector)sources[n - 1];
            var args = ParseArguments(m.Groups["args"].Value);
            Edges edges = FindEdges(wfm, args);
            if (m.Groups["what"].Value.Equals("edges", StringComparison.OrdinalIgnoreCase))
                return edges;
            return Periods(edges, wfm);
        }

        private class Level
        {
            public double Number;
            public bool Percent;
        }

        private static Dictionary<string, object> ParseArguments(string text)
        {
            var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in text.Split(','))
            {
                if (part.Trim().Length == 0) continue;
                int q = part.IndexOf("?=", StringComparison.Ordinal);
                int eq = q >= 0 ? q : part.IndexOf('=');
                if (eq <= 0) throw new ArgumentException("Bad argument: " + part);
                string key = part.Substring(0, eq).Trim();
                string value = part.Substring(eq + (q >= 0 ? 2 : 1)).Trim().Trim('"').TrimStart(':').Trim();
                if (q >= 0 && args.ContainsKey(key)) continue;
                if (key.Equals("EdgeMethod", StringComparison.OrdinalIgnoreCase))
                {
                    args[key] = value;
                    continue;
                }
                var level = new Level();
                if (value.EndsWith("%")) { level.Percent = true; value = value.TrimEnd('%').Trim(); }
                if (!NumberParser.TryParse(value, out level.Number))
                    throw new ArgumentException("Bad number in argument: " + part);
                args[key] = level;
            }
            return args;
        }

        /// <summary>Base and top of the waveform: histogram modes of the lower and upper halves, or min and max.</summary>
        internal static void BaseTop(double[] data, bool histogram, out double bottom, out double top)
        {
            double min = data.Min(), max = data.Max();
            bottom = min; top = max;
            if (!histogram || max <= min) return;
            const int bins = 256;
            var counts = new int[bins];
            foreach (double v in data)
                counts[Math.Min(bins - 1, (int)((v - min) / (max - min) * bins))]++;
            int lo = 0, hi = bins - 1;
            for (int i = 0; i < bins / 2; i++) if (counts[i] > counts[lo]) lo = i;
            for (int i = bins - 1; i >= bins / 2; i--) if (counts[i] > counts[hi]) hi = i;
            // The level is the mean of the samples in the most populated bin of each half.
            Func<int, double> binMean = b => data.Where(v => Math.Min(bins - 1, (int)((v - min) / (max - min) * bins)) == b).Average();
            bottom = binMean(lo);
            top = binMean(hi);
        }

        private static double? LevelOf(Dictionary<string, object> args, string refKey, string pctKey, double bottom, double top)
        {
            object o;
            if (args.TryGetValue(refKey, out o))
            {
                var l = (Level)o;
                return l.Percent ? bottom + l.Number / 100.0 * (top - bottom) : l.Number;
            }
            if (args.TryGetValue(pctKey, out o))
                return bottom + ((Level)o).Number / 100.0 * (top - bottom);
            return null;
        }

        private static double? HysteresisOf(Dictionary<string, object> args, double bottom, double top)
        {
            object o;
            if (args.TryGetValue("HYSTREF", out o))
            {
                var l = (Level)o;
                return l.Percent ? l.Number / 100.0 * (top - bottom) : l.Number;
            }
            if (args.TryGetValue("HYSTPCT", out o))
                return ((Level)o).Number / 100.0 * (top - bottom);
            return null;
        }

        private static Edges FindEdges(INormalizedVector wfm, Dictionary<string, object> args)
        {
            var edges = new Edges();
            double[] x = wfm.ToArray();
            if (x.Length < 2) return edges;

            object method;
            bool histogram = args.TryGetValue("EdgeMethod", out method) && method.ToString().StartsWith("hist", StringComparison.OrdinalIgnoreCase);
            double bottom, top;
            BaseTop(x, histogram, out bottom, out top);

            double mid = LevelOf(args, "MREF", "MPCT", bottom, top) ?? (bottom + top) / 2;
            double hyst = Math.Abs(HysteresisOf(args, bottom, top) ?? 0.05 * (top - bottom));
            double bandLow = mid - hyst / 2, bandHigh = mid + hyst / 2;
            double low = LevelOf(args, "LREF", "LPCT", bottom, top) ?? bandLow;
            double high = LevelOf(args, "HREF", "HPCT", bottom, top) ?? bandHigh;

            // State: -1 below the band, +1 above it, 0 not known yet.
            int state = 0;
            int lastEdge = 0;
            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] < bandLow)
                {
                    if (state == 1) { edges.Add(MakeEdge(wfm, x, lastEdge, i, false, mid, low, high)); lastEdge = i; }
                    state = -1;
                }
                else if (x[i] > bandHigh)
                {
                    if (state == -1) { edges.Add(MakeEdge(wfm, x, lastEdge, i, true, mid, low, high)); lastEdge = i; }
                    state = 1;
                }
            }
            return edges;
        }

        /// <summary>
        /// Time of the crossing of 'level' searched backwards from i (down to 'from') or forwards from i,
        /// interpolated between the two samples around it.
        /// </summary>
        private static double Crossing(INormalizedVector wfm, double[] x, int from, int i, bool rising, double level)
        {
            Func<double, bool> before = v => rising ? v <= level : v >= level;
            if (before(x[i]))
            {
                for (int k = i; k < x.Length - 1; k++)
                    if (!before(x[k + 1])) return Interpolate(wfm, x, k, level);
                return wfm.Horizontal.IndexToValue(x.Length - 1);
            }
            for (int k = i - 1; k >= from; k--)
                if (before(x[k])) return Interpolate(wfm, x, k, level);
            return wfm.Horizontal.IndexToValue(from);
        }

        private static double Interpolate(INormalizedVector wfm, double[] x, int k, double level)
        {
            double d = x[k + 1] - x[k];
            double f = d == 0 ? 0 : (level - x[k]) / d;
            return wfm.Horizontal.IndexToValue(k + Math.Max(0, Math.Min(1, f)));
        }

        private static Edge MakeEdge(INormalizedVector wfm, double[] x, int from, int i, bool rising, double mid, double low, double high)
        {
            double t = Crossing(wfm, x, from, i, rising, mid);
            double tLow = Crossing(wfm, x, from, i, rising, low);
            double tHigh = Crossing(wfm, x, from, i, rising, high);
            return new Edge
            {
                Value = t,
                Focus = t,
                Begin = rising ? tLow : tHigh,
                End = rising ? tHigh : tLow,
                Direction = rising ? EdgeDirection.Rising : EdgeDirection.Falling
            };
        }

        /// <summary>One period per full cycle: between consecutive edges of the first edge's direction.</summary>
        private static ResultCollection Periods(Edges edges, INormalizedVector wfm)
        {
            var periods = new ResultCollection { Name = "period", VUnits = wfm.Horizontal.Units };
            if (edges.Count == 0) return periods;
            double[] times = edges.Where(e => e.Direction == edges.FirstEdgeDirection).Select(e => e.Value).ToArray();
            for (int i = 1; i < times.Length; i++)
                periods.Add(new Result(times[i - 1], times[i], times[i - 1], times[i] - times[i - 1]));
            return periods;
        }
    }
}
