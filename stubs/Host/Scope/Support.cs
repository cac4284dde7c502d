// Stand-in for the scope's waveform and result support library (Beltara.Scope.Support): vectors, results, edges, settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Beltara.Scope.Support
{
    /// <summary>Time axis of a vector: time of sample i = (i - ZeroIndex) * Spacing.</summary>
    public class HorizontalAxis
    {
        public double Spacing = 1.0;
        public double ZeroIndex;
        public string Units = "s";
        public long PrechargeCount;
        public long PostchargeCount;

        public long IntegerZeroIndex
        {
            get { return (long)Math.Floor(ZeroIndex); }
            set { ZeroIndex = value + FractionalZeroIndex; }
        }

        public double FractionalZeroIndex
        {
            get { return ZeroIndex - Math.Floor(ZeroIndex); }
            set { ZeroIndex = Math.Floor(ZeroIndex) + value; }
        }

        public double IndexToValue(double index) { return (index - ZeroIndex) * Spacing; }

        public double ValueToIndex(double value) { return value / Spacing + ZeroIndex; }

        internal void CopyFrom(HorizontalAxis other)
        {
            Spacing = other.Spacing; ZeroIndex = other.ZeroIndex; Units = other.Units;
            PrechargeCount = other.PrechargeCount; PostchargeCount = other.PostchargeCount;
        }
    }

    /// <summary>Vertical axis of a vector.</summary>
    public class VerticalAxis
    {
        public string Units = "V";
        public double Position;
    }

    public interface INormalizedVector
    {
        int Count { get; set; }
        double this[long index] { get; set; }
        HorizontalAxis Horizontal { get; }
        VerticalAxis Vertical { get; }
        string SourceName { get; set; }
        double[] ToArray();
    }

    /// <summary>A waveform: samples with a uniform time axis.</summary>
    public class NormalizedVector : INormalizedVector
    {
        private double[] mData = new double[0];
        private readonly HorizontalAxis mHorizontal = new HorizontalAxis();
        private readonly VerticalAxis mVertical = new VerticalAxis();

        public NormalizedVector() { }

        public NormalizedVector(double[] data)
        {
            mData = (double[])data.Clone();
        }

        public NormalizedVector(INormalizedVector other)
        {
            mData = other.ToArray();
            mHorizontal.CopyFrom(other.Horizontal);
            mVertical.Units = other.Vertical.Units;
            mVertical.Position = other.Vertical.Position;
            SourceName = other.SourceName;
        }

        /// <summary>Setting the count resizes the record, keeping the first samples.</summary>
        public int Count
        {
            get { return mData.Length; }
            set { Array.Resize(ref mData, value); }
        }

        public double this[long index]
        {
            get { return mData[index]; }
            set { mData[index] = value; }
        }

        public HorizontalAxis Horizontal { get { return mHorizontal; } }
        public VerticalAxis Vertical { get { return mVertical; } }
        public string SourceName { get; set; }

        public double[] ToArray() { return (double[])mData.Clone(); }
    }

    /// <summary>One measured value with the time span it was measured over.</summary>
    public class Result
    {
        public double Begin;
        public double End;
        public double Focus;
        public object Value;

        public Result(double begin, double end, double focus, double value)
        {
            Begin = begin; End = end; Focus = focus; Value = value;
        }

        public Result(double begin, double end, double focus, object value)
        {
            Begin = begin; End = end; Focus = focus;
            Value = (value is IConvertible && !(value is string)) ? (object)Convert.ToDouble(value, CultureInfo.InvariantCulture) : value;
        }
    }

    public interface IStatistics
    {
        double Mean { get; }
        double Minimum { get; }
        double Maximum { get; }
        double StandardDeviation { get; }
        double PeakToPeak { get; }
    }

    public interface IResultCollection : IStatistics, IEnumerable<Result>
    {
        string Name { get; set; }
        string VUnits { get; set; }
        int Count { get; }
        Result this[int index] { get; }
        void Add(Result result);
        void Commit();
        void Clear();
    }

    /// <summary>Results of a measurement with their statistics (numeric values only; NaN when there are none).</summary>
    public class ResultCollection : IResultCollection
    {
        private readonly List<Result> mResults = new List<Result>();

        public string Name { get; set; }
        public string VUnits { get; set; }
        public int Count { get { return mResults.Count; } }
        public Result this[int index] { get { return mResults[index]; } }

        public void Add(Result result) { mResults.Add(result); }

        /// <summary>Statistics are computed on reading, so there is nothing left to commit.</summary>
        public void Commit() { }

        public void Clear() { mResults.Clear(); }

        private double[] Numbers()
        {
            return mResults.Where(r => r.Value is double).Select(r => (double)r.Value).ToArray();
        }

        public double Mean { get { var v = Numbers(); return v.Length == 0 ? double.NaN : v.Average(); } }
        public double Minimum { get { var v = Numbers(); return v.Length == 0 ? double.NaN : v.Min(); } }
        public double Maximum { get { var v = Numbers(); return v.Length == 0 ? double.NaN : v.Max(); } }
        public double PeakToPeak { get { return Maximum - Minimum; } }

        public double StandardDeviation
        {
            get
            {
                var v = Numbers();
                if (v.Length < 2) return 0;
                double m = v.Average();
                return Math.Sqrt(v.Sum(x => (x - m) * (x - m)) / (v.Length - 1));
            }
        }

        public IEnumerator<Result> GetEnumerator() { return mResults.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Edge direction. A struct so that ToString always gives "Rising" or "Falling" whatever spelling was used.</summary>
    [Serializable]
    public struct EdgeDirection : IEquatable<EdgeDirection>
    {
        private readonly bool mFalling;
        private EdgeDirection(bool falling) { mFalling = falling; }

        public static readonly EdgeDirection Rising = new EdgeDirection(false);
        public static readonly EdgeDirection Falling = new EdgeDirection(true);
        public static readonly EdgeDirection rising = Rising;
        public static readonly EdgeDirection falling = Falling;
        public static readonly EdgeDirection Fall = Falling;

        public static bool operator ==(EdgeDirection a, EdgeDirection b) { return a.mFalling == b.mFalling; }
        public static bool operator !=(EdgeDirection a, EdgeDirection b) { return a.mFalling != b.mFalling; }
        public bool Equals(EdgeDirection other) { return this == other; }
        public override bool Equals(object obj) { return obj is EdgeDirection && this == (EdgeDirection)obj; }
        public override int GetHashCode() { return mFalling ? 1 : 0; }
        public override string ToString() { return mFalling ? "Falling" : "Rising"; }
        public static explicit operator int(EdgeDirection d) { return d.mFalling ? 1 : 0; }
    }

    /// <summary>One level crossing: Value/Focus at the mid level, Begin and End at the outer levels, in time order.</summary>
    public class Edge
    {
        public double Value;
        public double Begin;
        public double End;
        public double Focus;
        public EdgeDirection Direction;
    }

    public interface IEdges : IEnumerable<Edge>
    {
        int Count { get; set; }
        Edge this[int index] { get; }
        IList<EdgeDirection> Direction { get; }
        EdgeDirection FirstEdgeDirection { get; }
        IList<Edge> Rise { get; }
        IList<Edge> Fall { get; }
        double Begin { get; }
        double[] ToArray();
        void Clear();
    }

    /// <summary>Edges found by the scripting engine, in time order.</summary>
    public class Edges : IEdges
    {
        private readonly List<Edge> mEdges = new List<Edge>();

        internal void Add(Edge edge) { mEdges.Add(edge); }

        /// <summary>Setting the count drops the last edges.</summary>
        public int Count
        {
            get { return mEdges.Count; }
            set { if (value >= 0 && value < mEdges.Count) mEdges.RemoveRange(value, mEdges.Count - value); }
        }

        public Edge this[int index] { get { return mEdges[index]; } }

        public IList<EdgeDirection> Direction
        {
            get { return mEdges.Select(e => e.Direction).ToList(); }
        }

        public EdgeDirection FirstEdgeDirection { get { return mEdges.Count > 0 ? mEdges[0].Direction : EdgeDirection.Rising; } }
        public IList<Edge> Rise { get { return mEdges.Where(e => e.Direction == EdgeDirection.Rising).ToList(); } }
        public IList<Edge> Fall { get { return mEdges.Where(e => e.Direction == EdgeDirection.Falling).ToList(); } }

        /// <summary>Time of the first edge.</summary>
        public double Begin { get { return mEdges.Count > 0 ? mEdges[0].Value : 0; } }

        public double[] ToArray() { return mEdges.Select(e => e.Value).ToArray(); }
        public void Clear() { mEdges.Clear(); }
        public IEnumerator<Edge> GetEnumerator() { return mEdges.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public interface ISettings
    {
        object this[string key] { get; set; }
        double GetNumber(string section, string key, double defaultValue);
        string GetString(string section, string key, string defaultValue);
        bool GetBoolean(string section, string key, bool defaultValue);
        object GetObject(string section, string key, object defaultValue);
    }

    /// <summary>Named values handed to an algorithm. Keys are case-insensitive; the section is not part of the key.</summary>
    public class Settings : ISettings, BeltaraScriptingEngine.ISymbolTable
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            get { object v; return mValues.TryGetValue(key, out v) ? v : null; }
            set { mValues[key] = value; }
        }

        public object GetObject(string section, string key, object defaultValue)
        {
            object v;
            return mValues.TryGetValue(key, out v) && v != null ? v : defaultValue;
        }

        public double GetNumber(string section, string key, double defaultValue)
        {
            object v = GetObject(section, key, null);
            if (v == null) return defaultValue;
            if (v is string)
            {
                double d;
                return NumberParser.TryParse((string)v, out d) ? d : defaultValue;
            }
            try { return Convert.ToDouble(v, CultureInfo.InvariantCulture); }
            catch (Exception) { return defaultValue; }
        }

        public string GetString(string section, string key, string defaultValue)
        {
            object v = GetObject(section, key, null);
            return v == null ? defaultValue : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public bool GetBoolean(string section, string key, bool defaultValue)
        {
            object v = GetObject(section, key, null);
            if (v == null) return defaultValue;
            if (v is bool) return (bool)v;
            bool b;
            if (bool.TryParse(v.ToString(), out b)) return b;
            double d;
            return NumberParser.TryParse(v.ToString(), out d) ? d != 0 : defaultValue;
        }
    }

    public interface IRange { }

    /// <summary>Context range handed to algorithms; the callers set nothing on it.</summary>
    public class Range : IRange { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class BeltaraScriptableAttribute : Attribute
    {
        public BeltaraScriptableAttribute() { }
        public BeltaraScriptableAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static class WaveformMath
    {
        /// <summary>Minimum and maximum of the samples start..stop (inclusive, clamped to the record).</summary>
        public static void MinMax(INormalizedVector wfm, int start, int stop, ref double min, ref double max)
        {
            start = Math.Max(0, start);
            stop = Math.Min(wfm.Count - 1, stop);
            if (start > stop) return;
            min = double.MaxValue; max = double.MinValue;
            for (int i = start; i <= stop; i++)
            {
                double v = wfm[i];
                if (v < min) min = v;
                if (v > max) max = v;
            }
        }
    }

    public enum AnalogWriterType { Csv, Wfm }

    /// <summary>Writes a vector in the scene file format: '# units=' and '# source=' headers, then time,value rows.</summary>
    public static class Writer
    {
        public static void Write(INormalizedVector wfm, string path)
        {
            Write(wfm, path, AnalogWriterType.Csv);
        }

        public static void Write(INormalizedVector wfm, string path, AnalogWriterType type)
        {
            var sb = new StringBuilder();
            sb.Append("# units=").Append(wfm.Vertical.Units).Append('\n');
            if (!string.IsNullOrEmpty(wfm.SourceName)) sb.Append("# source=").Append(wfm.SourceName).Append('\n');
            sb.Append("time,value\n");
            for (int i = 0; i < wfm.Count; i++)
            {
                sb.Append(wfm.Horizontal.IndexToValue(i).ToString("R", CultureInfo.InvariantCulture)).Append(',')
                  .Append(wfm[i].ToString("R", CultureInfo.InvariantCulture)).Append('\n');
            }
            File.WriteAllText(path, sb.ToString());
        }
    }

    /// <summary>Reads a vector in the scene file format. Header lines are '# key=value'; the time step must be uniform.</summary>
    public static class Reader
    {
        public static INormalizedVector Read(string path)
        {
            IDictionary<string, string> header;
            return Read(path, out header);
        }

        public static INormalizedVector Read(string path, out IDictionary<string, string> header)
        {
            header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var times = new List<double>();
            var values = new List<double>();
            int lineNo = 0;
            foreach (string raw in File.ReadLines(path))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0) continue;
                if (line.StartsWith("#"))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) header[line.Substring(1, eq - 1).Trim()] = line.Substring(eq + 1).Trim();
                    continue;
                }
                string[] parts = line.Split(',');
                double t, v;
                if (parts.Length < 2 || !NumberParser.TryParse(parts[0], out t) || !NumberParser.TryParse(parts[1], out v))
                {
                    if (times.Count == 0 && values.Count == 0) continue; // column titles
                    throw new FormatException(string.Format("{0}: line {1} is not 'time,value': {2}", path, lineNo, raw));
                }
                times.Add(t);
                values.Add(v);
            }
            if (values.Count < 2)
                throw new FormatException(path + ": needs at least two 'time,value' rows");

            double step = (times[times.Count - 1] - times[0]) / (times.Count - 1);
            if (!(step > 0))
                throw new FormatException(path + ": time must increase");
            for (int i = 1; i < times.Count; i++)
            {
                if (Math.Abs(times[i] - times[i - 1] - step) > step * 1e-3)
                    throw new FormatException(string.Format("{0}: time step is not uniform at line with time {1} (expected step {2})",
                        path, times[i].ToString("R", CultureInfo.InvariantCulture), step.ToString("R", CultureInfo.InvariantCulture)));
            }

            var wfm = new NormalizedVector(values.ToArray());
            wfm.Horizontal.Spacing = step;
            wfm.Horizontal.ZeroIndex = -times[0] / step;
            string s;
            if (header.TryGetValue("units", out s)) wfm.Vertical.Units = s;
            wfm.SourceName = header.TryGetValue("source", out s) ? s : Path.GetFileNameWithoutExtension(path).ToUpperInvariant();
            return wfm;
        }
    }

    /// <summary>Number parsing that accepts the invariant and the current culture.</summary>
    internal static class NumberParser
    {
        public static bool TryParse(string text, out double value)
        {
            text = text.Trim();
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
        }
    }
}

// Namespaces the code imports without taking anything from them. A namespace of a referenced assembly is only
// seen through its types, hence the internal marker.
namespace Beltara.Scope.Support.Achilles { internal static class NamespaceMarker { } }
namespace Beltara.Scope.Support.PowerConstants { internal static class NamespaceMarker { } }
namespace Beltara.Scope.Support.Utility { internal static class NamespaceMarker { } }
namespace Beltara.Scope.Support.Algorithm.Utility { internal static class NamespaceMarker { } }

namespace BeltaraScriptingEngine
{
    /// <summary>Named values the scripting engine reads.</summary>
    public interface ISymbolTable
    {
        object this[string name] { get; set; }
    }
}

namespace Beltara.Scripting
{
    /// <summary>The scripting engine's executor; the code only names it in an alias.</summary>
    public class ExecutionEngine { }
}

namespace Utilities
{
    /// <summary>Description of an enum member, with the resource its text comes from.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        public LocalizableDescriptionAttribute(string description) : base(description) { }
        public string Resource { get; set; }
    }
}
