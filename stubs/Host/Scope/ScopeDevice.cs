// Stand-in for the oscilloscope itself: plain state (settings, waveforms of a scene folder, math, immediate measurements).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Beltara.Scope.Support;
using Zalrotor.Scope.ISDBClient;

namespace ScopeStandIn
{
    /// <summary>
    /// The scope as the plug-in sees it. Settings are kept under the ISDB names the code uses (case-insensitive,
    /// one value per element index) and read back as written; a few writes are hand-shakes that the scope answers
    /// at once (immediate measurement, trigger level 50 %, probe degauss, math expressions). Waveforms come from a
    /// scene folder (LoadScene); Acquire hands them out again with a new TOC, through the data store.
    /// </summary>
    public class ScopeDevice
    {
        public static readonly string[] SourceNames =
            { "CH1", "CH2", "CH3", "CH4", "MATH1", "MATH2", "MATH3", "MATH4", "REF1", "REF2", "REF3", "REF4" };

        private static readonly ScopeDevice mInstance = new ScopeDevice();
        public static ScopeDevice Instance { get { return mInstance; } }

        private readonly object mLock = new object();
        private readonly Dictionary<string, Dictionary<long, string>> mParameters =
            new Dictionary<string, Dictionary<long, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, ISDBParameterNotify>> mNotifications = new List<KeyValuePair<string, ISDBParameterNotify>>();
        private readonly Dictionary<string, INormalizedVector> mWaveforms = new Dictionary<string, INormalizedVector>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, long> mToc = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> mScpiSettings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Raised after each acquisition.</summary>
        public event EventHandler Acquired;

        private ScopeDevice()
        {
            Set("hwAccount.Acq_numChannels", 0, "4");
            Set("hwAccount.Scope_config", 0, "SIM5034");
            Set("hwAccount.Scope_version", 0, "1.0.0");
            Set("autosetMgr.autosetInProgress", 0, "AUTOSETrtlIdle");
            Set("acqMgr.acqStatus", 0, "ACQstopped");
            Set("acqMgr.runStop", 0, "ACQstop");
            Set("acqMgr.rollMode", 0, "OFF");
            Set("horzCmdr.HorzModel", 0, "modelAuto");
            Set("horzCmdr.acqMode", 0, "DIGsample");
            Set("measMgr.doImmedMeas", 0, "DONE");
            Set("measMgr.gating", 0, "MEASgatingOff");
            Set("cursorMgr.state", 0, "OFF");
            Set("cursorMgr.function", 0, "CURSORvbar");
            Set("cursorMgr.cursor1VBarPos", 0, "10");
            Set("cursorMgr.cursor2VBarPos", 0, "90");
            Set("zoomMgr.state", 0, "OFF");
            Set("zoomMgr.horzPos", 0, "50");
            Set("zoomMgr.horzScale", 0, "1");
            Set("dsyMgr.format", 0, "DSYyt");
            Set("dsyMgr.palette", 0, "DSYpalNormal");
            Set("dsyMgr.persistence", 0, "DSYoff");
            Set("trigMgr.mainTriggerType", 0, "TRIGedge");
            Set("trigMgr.mainEdgeSource", 0, "WFMch1");
            Set("trigMgr.aLevel", 0, "0");
            Set("signalPathMgr.bandwidthLimited", 0, "DBMSfalse");
            for (int i = 0; i < 4; i++)
            {
                Set("signalPathMgr.coupling", i, "VERTdc");
                Set("signalPathMgr.bandwidthReq", i, "1000T");
                Set("signalPathMgr.UIbandwidth", i, "1000T");
                Set("signalPathMgr.UIgain", i, "1");
                Set("signalPathMgr.gain", i, "1");
                Set("signalPathMgr.UIoffset", i, "0");
                Set("signalPathMgr.UIposition", i, "0");
                Set("signalPathMgr.probeType", i, "");
                Set("signalPathMgr.probeUnits", i, "V");
                Set("signalPathMgr.probeDegaussStatus", i, "DEGAUSSneeded");
                Set("tposMgr.UIchannelDeskew", i, "0");
                Set("mathWfmMgr.exprMath", i, "");
                Set("mathMgr.autoscaleIsEnabled", i, "ON");
            }
            for (int i = 0; i < SourceNames.Length; i++) Set("wfmMgr.state", i, "OFF");
        }

        #region Log

        internal void Write(string line)
        {
            System.Diagnostics.Trace.WriteLine("[scope] " + line);
        }

        #endregion

        #region Settings (ISDB)

        private void Set(string name, long index, string value)
        {
            Dictionary<long, string> elements;
            if (!mParameters.TryGetValue(name, out elements))
                mParameters[name] = elements = new Dictionary<long, string>();
            elements[index] = value ?? string.Empty;
        }

        /// <summary>Value of a setting as written; an unknown one reads as an empty string.</summary>
        public string GetParameter(string name, long index)
        {
            lock (mLock)
            {
                Dictionary<long, string> elements;
                string value;
                return mParameters.TryGetValue(name, out elements) && elements.TryGetValue(index, out value) ? value : string.Empty;
            }
        }

        public double GetNumber(string name, long index)
        {
            double d;
            return double.TryParse(GetParameter(name, index), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>Writes a setting, answers the hand-shakes, then calls the notifications registered for it.</summary>
        public void SetParameter(string name, long index, string value)
        {
            lock (mLock) Set(name, index, value);
            Write(string.Format(CultureInfo.InvariantCulture, "{0}[{1}] = {2}", name, index, value));

            string n = name.ToLowerInvariant();
            if (n == "measmgr.doimmedmeas" && value == "START")
            {
                double result;
                string error = MeasureImmediate(out result);
                lock (mLock)
                {
                    Set("measMgr.value", 0, result.ToString("R", CultureInfo.InvariantCulture));
                    Set("measMgr.errorState", 0, error == null ? "0" : "1");
                    Set("measMgr.doImmedMeas", 0, "DONE");
                }
                Write(error == null ? "immediate measurement = " + result.ToString("R", CultureInfo.InvariantCulture) : "immediate measurement failed: " + error);
            }
            else if (n == "trigmgr.maintriggerinit50" && value == "START")
            {
                INormalizedVector src = GetWaveform(ToSourceName(GetParameter("trigMgr.mainEdgeSource", 0)));
                if (src != null && src.Count > 0)
                {
                    double[] x = src.ToArray();
                    lock (mLock) Set("trigMgr.aLevel", 0, ((x.Max() + x.Min()) / 2).ToString("R", CultureInfo.InvariantCulture));
                }
            }
            else if (n == "signalpathmgr.probedegauss" && value == "START")
            {
                lock (mLock) Set("signalPathMgr.probeDegaussStatus", index, "DEGAUSSOK");
            }
            else if (n == "mathwfmmgr.exprmath" && index >= 0 && index < 4)
            {
                ComputeMath((int)index);
            }

            List<KeyValuePair<string, ISDBParameterNotify>> targets;
            lock (mLock)
                targets = mNotifications.Where(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var target in targets)
                target.Value(new CNotifyChangedParameterData { ParameterName = target.Key, ParameterIndex = index, StringValue = value });
        }

        public void AddNotification(string name, ISDBParameterNotify notify)
        {
            lock (mLock) mNotifications.Add(new KeyValuePair<string, ISDBParameterNotify>(name, notify));
        }

        public void RemoveNotification(string name, ISDBParameterNotify notify)
        {
            lock (mLock)
                mNotifications.RemoveAll(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase) && p.Value == notify);
        }

        #endregion

        #region Scene and acquisition

        /// <summary>Data-store name ("CH1", "MATH2", "REF3") of a source written as "Ch1", "WFMch1", "WFMMath1", "CH1" ...</summary>
        public static string ToSourceName(string name)
        {
            name = (name ?? string.Empty).Trim().Trim('"', '\'');
            if (name.StartsWith("WFM", StringComparison.OrdinalIgnoreCase)) name = name.Substring(3);
            return name.ToUpperInvariant();
        }

        /// <summary>wfmMgr.state index of a source: CH1-4 0-3, MATH1-4 4-7, REF1-4 8-11, or -1.</summary>
        public static int SourceIndex(string name)
        {
            return Array.IndexOf(SourceNames, ToSourceName(name));
        }

        /// <summary>
        /// Loads a scene folder: CH1.csv ... CH4.csv, REF1.csv ... (file format of Support.Reader: '# units=V' or 'A',
        /// optional '# probe=...', then 'time,value' rows with a uniform step). All sources must share count and step.
        /// Sets record length, sample rate, time/div, channel on, probe type and units; math channels are recomputed.
        /// </summary>
        public static void LoadScene(string folder)
        {
            Instance.Load(folder);
        }

        private void Load(string folder)
        {
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException("Scene folder not found: " + folder);
            var loaded = new List<KeyValuePair<string, INormalizedVector>>();
            var probes = new Dictionary<string, string>();
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                string source = Path.GetFileNameWithoutExtension(file).ToUpperInvariant();
                if (!Path.GetExtension(file).Equals(".csv", StringComparison.OrdinalIgnoreCase) || !Regex.IsMatch(source, "^(CH|REF)[1-4]$"))
                    continue;
                IDictionary<string, string> header;
                INormalizedVector wfm = Reader.Read(file, out header);
                wfm.SourceName = source;
                string probe;
                if (header.TryGetValue("probe", out probe)) probes[source] = probe;
                loaded.Add(new KeyValuePair<string, INormalizedVector>(source, wfm));
            }
            if (loaded.Count == 0)
                throw new InvalidDataException("Scene " + folder + " holds no CH1.csv ... CH4.csv or REF1.csv ... REF4.csv");

            INormalizedVector first = loaded[0].Value;
            foreach (var pair in loaded.Skip(1))
            {
                if (pair.Value.Count != first.Count)
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                        "Scene {0}: {1}.csv has {2} samples but {3}.csv has {4}; all sources of a scene must have the same count and time step",
                        folder, pair.Key, pair.Value.Count, loaded[0].Key, first.Count));
                if (Math.Abs(pair.Value.Horizontal.Spacing - first.Horizontal.Spacing) > first.Horizontal.Spacing * 1e-6)
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                        "Scene {0}: {1}.csv has a time step of {2} s but {3}.csv has {4} s; all sources of a scene must have the same count and time step",
                        folder, pair.Key, pair.Value.Horizontal.Spacing, loaded[0].Key, first.Horizontal.Spacing));
                pair.Value.Horizontal.Spacing = first.Horizontal.Spacing; // identical, as the algorithms compare with ==
            }

            lock (mLock)
            {
                mWaveforms.Clear();
                foreach (var pair in loaded)
                {
                    mWaveforms[pair.Key] = pair.Value;
                    long toc;
                    mToc[pair.Key] = mToc.TryGetValue(pair.Key, out toc) ? toc + 1 : 1;
                }
            }
            Write("scene loaded: " + folder + " (" + string.Join(", ", loaded.Select(p => p.Key)) + ")");

            double dt = first.Horizontal.Spacing;
            SetParameter("horzCmdr.mainRecLength", 0, first.Count.ToString(CultureInfo.InvariantCulture));
            SetParameter("horzCmdr.mainSpectralSampleRate", 0, (1.0 / dt).ToString("R", CultureInfo.InvariantCulture));
            SetParameter("horzCmdr.mainTimePerDiv", 0, (first.Count * dt / 10).ToString("R", CultureInfo.InvariantCulture));
            for (int i = 0; i < SourceNames.Length; i++)
            {
                if (SourceNames[i].StartsWith("MATH")) continue;
                SetParameter("wfmMgr.state", i, mWaveforms.ContainsKey(SourceNames[i]) ? "ON" : "OFF");
            }
            foreach (var pair in loaded.Where(p => p.Key.StartsWith("CH")))
            {
                int ch = SourceIndex(pair.Key);
                double[] x = pair.Value.ToArray();
                double scale = (x.Max() - x.Min()) / 8;
                string scaleText = (scale > 0 ? scale : 1).ToString("R", CultureInfo.InvariantCulture);
                SetParameter("signalPathMgr.UIgain", ch, scaleText);
                SetParameter("signalPathMgr.gain", ch, scaleText);
                SetParameter("signalPathMgr.probeUnits", ch, pair.Value.Vertical.Units);
                string probe;
                SetParameter("signalPathMgr.probeType", ch, probes.TryGetValue(pair.Key, out probe) ? probe : "");
            }
            for (int m = 0; m < 4; m++) ComputeMath(m);
        }

        /// <summary>Time one acquisition takes (trigger and record): it paces a free run.</summary>
        private const int AcquisitionMilliseconds = 100;

        /// <summary>One acquisition: every source gets a new TOC and the math channels are recomputed.</summary>
        public void Acquire()
        {
            // Each acquisition takes this fixed time whatever the record length, time base or
            // trigger settings, and it never waits for a trigger event. A real scope's acquisition
            // time depends on those.
            System.Threading.Thread.Sleep(AcquisitionMilliseconds);
            for (int m = 0; m < 4; m++) ComputeMath(m);
            lock (mLock)
            {
                foreach (string key in mWaveforms.Keys.ToList())
                {
                    long toc;
                    mToc[key] = mToc.TryGetValue(key, out toc) ? toc + 1 : 1;
                }
                Set("acqMgr.acqStatus", 0, "ACQstopped");
            }
            Write("acquisition");
            var handler = Acquired;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>A copy of the current waveform of a source ("CH1", "Ch1", "WFMch1", "MATH1" ...), or null.</summary>
        public INormalizedVector GetWaveform(string name)
        {
            lock (mLock)
            {
                INormalizedVector wfm;
                return mWaveforms.TryGetValue(ToSourceName(name), out wfm) ? new NormalizedVector(wfm) : null;
            }
        }

        /// <summary>Recalls a waveform file (Writer's format) into a source slot ("REF1", "Ref1" ...).</summary>
        public void RecallWaveform(string path, string name)
        {
            INormalizedVector wfm = Reader.Read(path);
            string key = ToSourceName(name);
            wfm.SourceName = key;
            lock (mLock)
            {
                mWaveforms[key] = wfm;
                long toc;
                mToc[key] = mToc.TryGetValue(key, out toc) ? toc + 1 : 1;
            }
            Write("recalled " + path + " into " + key);
        }

        /// <summary>Change token of a source: it changes at each acquisition (0 when the source holds no waveform).</summary>
        public long GetToc(string name)
        {
            lock (mLock)
            {
                long toc;
                return mToc.TryGetValue(ToSourceName(name), out toc) ? toc : 0;
            }
        }

        #endregion

        #region Math channels

        private void ComputeMath(int mathIndex)
        {
            string key = "MATH" + (mathIndex + 1);
            string expression = GetParameter("mathWfmMgr.exprMath", mathIndex);
            if (string.IsNullOrWhiteSpace(expression))
            {
                lock (mLock) mWaveforms.Remove(key);
                return;
            }
            try
            {
                var result = new MathExpression(expression, this).Evaluate();
                result.SourceName = key;
                lock (mLock)
                {
                    mWaveforms[key] = result;
                    long toc;
                    mToc[key] = mToc.TryGetValue(key, out toc) ? toc + 1 : 1;
                }
            }
            catch (Exception ex)
            {
                lock (mLock) mWaveforms.Remove(key);
                Write(key + " '" + expression + "' not computed: " + ex.Message);
            }
        }

        internal INormalizedVector SourceForMath(string name)
        {
            lock (mLock)
            {
                INormalizedVector wfm;
                if (!mWaveforms.TryGetValue(ToSourceName(name), out wfm))
                    throw new InvalidOperationException("no waveform on " + name);
                return wfm;
            }
        }

        internal string ScpiSetting(string key)
        {
            lock (mLock)
            {
                string value;
                return mScpiSettings.TryGetValue(key, out value) ? value : null;
            }
        }

        internal void SetScpiSetting(string key, string value)
        {
            lock (mLock) mScpiSettings[key] = value;
        }

        #endregion

        #region Immediate measurements

        /// <summary>Computes measMgr.type[0] on measMgr.source1[0] (and source2[0]); returns an error text or null.</summary>
        private string MeasureImmediate(out double value)
        {
            value = 0;
            string type = GetParameter("measMgr.type", 0).ToLowerInvariant();
            INormalizedVector src1 = GetWaveform(GetParameter("measMgr.source1", 0));
            if (src1 == null || src1.Count < 2) return "no waveform on " + GetParameter("measMgr.source1", 0);

            int start = 0, stop = src1.Count - 1;
            if (GetParameter("measMgr.gating", 0).Equals("MEASgatingCursor", StringComparison.OrdinalIgnoreCase))
            {
                double p1 = GetNumber("cursorMgr.cursor1VBarPos", 0), p2 = GetNumber("cursorMgr.cursor2VBarPos", 0);
                start = Math.Max(0, (int)(src1.Count * Math.Min(p1, p2) / 100.0));
                stop = Math.Min(src1.Count - 1, (int)(src1.Count * Math.Max(p1, p2) / 100.0));
                if (stop <= start) return "cursor gate is empty";
            }
            double[] x = src1.ToArray().Skip(start).Take(stop - start + 1).ToArray();
            double dt = src1.Horizontal.Spacing;

            switch (type)
            {
                case "measmean":
                    value = x.Average();
                    return null;
                case "measmin":
                    value = x.Min();
                    return null;
                case "measmax":
                    value = x.Max();
                    return null;
                case "measamplitude":
                    {
                        double bottom, top;
                        BeltaraScriptingEngineEx.BaseTop(x, true, out bottom, out top);
                        value = top - bottom;
                        return null;
                    }
                case "measarea":
                    for (int i = 0; i + 1 < x.Length; i++) value += (x[i] + x[i + 1]) / 2 * dt;
                    return null;
                case "measperiod":
                case "meascmean":
                    {
                        var gated = new NormalizedVector(x);
                        gated.Horizontal.Spacing = dt;
                        var periods = (IResultCollection)BeltaraScriptingEngineEx.Evaluate("[MPCT=50%,HYSTPCT=5%]source1.period", gated);
                        if (type == "measperiod")
                        {
                            if (periods.Count == 0) return "no full cycle";
                            value = periods.Mean;
                            return null;
                        }
                        if (periods.Count == 0) { value = x.Average(); return null; }
                        int a = (int)Math.Ceiling(gated.Horizontal.ValueToIndex(periods[0].Begin));
                        int b = (int)Math.Floor(gated.Horizontal.ValueToIndex(periods[periods.Count - 1].End));
                        value = x.Skip(a).Take(b - a + 1).Average();
                        return null;
                    }
                case "measdelay":
                    {
                        INormalizedVector src2 = GetWaveform(GetParameter("measMgr.source2", 0));
                        if (src2 == null) return "no waveform on " + GetParameter("measMgr.source2", 0);
                        var e1 = (IEdges)BeltaraScriptingEngineEx.Evaluate("[MPCT=50%,HYSTPCT=5%]source1.edges", src1);
                        var e2 = (IEdges)BeltaraScriptingEngineEx.Evaluate("[MPCT=50%,HYSTPCT=5%]source1.edges", src2);
                        if (e1.Count == 0 || e2.Count == 0) return "no edge";
                        value = e2[0].Value - e1[0].Value;
                        return null;
                    }
                default:
                    return "measurement type not supported: " + type;
            }
        }

        #endregion
    }

    /// <summary>
    /// Math expressions as the plug-in writes them: sources (Ch1..Ch4, Ref1..Ref4, Math1..Math4), numbers,
    /// + - * /, parentheses, DIFF(x) (derivative), AVG(x) (average over acquisitions: one static scene, so x),
    /// INTG(x) (running integral), ABS(x) and ArbfltN(x) (FIR filter with the coefficients of the file set by
    /// MATHArbfltN:FILepath, one per line).
    /// </summary>
    internal class MathExpression
    {
        private readonly string mText;
        private readonly ScopeDevice mDevice;
        private int mPos;
        private INormalizedVector mShape;

        public MathExpression(string text, ScopeDevice device)
        {
            mText = text;
            mDevice = device;
        }

        private class Value
        {
            public double[] Data;
            public double Constant;
            public string Units = "";
        }

        public INormalizedVector Evaluate()
        {
            Value v = Sum();
            Skip();
            if (mPos < mText.Length) throw new FormatException("unexpected '" + mText.Substring(mPos) + "'");
            if (v.Data == null || mShape == null) throw new FormatException("the expression names no source");
            var result = new NormalizedVector(mShape);
            for (int i = 0; i < result.Count; i++) result[i] = v.Data[i];
            result.Vertical.Units = v.Units;
            return result;
        }

        private void Skip() { while (mPos < mText.Length && char.IsWhiteSpace(mText[mPos])) mPos++; }

        private bool Accept(char c)
        {
            Skip();
            if (mPos < mText.Length && mText[mPos] == c) { mPos++; return true; }
            return false;
        }

        private Value Sum()
        {
            Value left = Product();
            while (true)
            {
                if (Accept('+')) left = Combine(left, Product(), (a, b) => a + b, "+");
                else if (Accept('-')) left = Combine(left, Product(), (a, b) => a - b, "-");
                else return left;
            }
        }

        private Value Product()
        {
            Value left = Unary();
            while (true)
            {
                if (Accept('*')) left = Combine(left, Unary(), (a, b) => a * b, "*");
                else if (Accept('/')) left = Combine(left, Unary(), (a, b) => a / b, "/");
                else return left;
            }
        }

        private Value Unary()
        {
            if (Accept('-')) return Combine(new Value { Constant = 0 }, Unary(), (a, b) => a - b, "-");
            if (Accept('(')) { Value v = Sum(); if (!Accept(')')) throw new FormatException("missing ')'"); return v; }
            Skip();
            Match number = Regex.Match(mText.Substring(mPos), @"^\d+(\.\d*)?([eE][-+]?\d+)?");
            if (number.Success)
            {
                mPos += number.Length;
                return new Value { Constant = double.Parse(number.Value, CultureInfo.InvariantCulture) };
            }
            Match name = Regex.Match(mText.Substring(mPos), @"^[A-Za-z]+\d*");
            if (!name.Success) throw new FormatException("unexpected '" + mText.Substring(mPos) + "'");
            mPos += name.Length;
            string word = name.Value.ToUpperInvariant();
            if (Accept('('))
            {
                Value arg = Sum();
                if (!Accept(')')) throw new FormatException("missing ')'");
                return Function(word, arg);
            }
            INormalizedVector wfm = mDevice.SourceForMath(word);
            if (mShape == null) mShape = wfm;
            else if (wfm.Count != mShape.Count) throw new FormatException("sources of different lengths");
            return new Value { Data = wfm.ToArray(), Units = wfm.Vertical.Units };
        }

        private Value Function(string name, Value arg)
        {
            if (arg.Data == null) throw new FormatException(name + " needs a waveform");
            double dt = mShape.Horizontal.Spacing;
            double[] x = arg.Data, y = new double[x.Length];
            switch (name)
            {
                case "DIFF":
                    for (int i = 0; i < x.Length; i++)
                        y[i] = i + 1 < x.Length ? (x[i + 1] - x[i]) / dt : (x.Length > 1 ? (x[i] - x[i - 1]) / dt : 0);
                    return new Value { Data = y, Units = arg.Units + "/s" };
                case "AVG":
                    return arg;
                case "INTG":
                    for (int i = 1; i < x.Length; i++) y[i] = y[i - 1] + (x[i] + x[i - 1]) / 2 * dt;
                    return new Value { Data = y, Units = arg.Units + "s" };
                case "ABS":
                    return new Value { Data = x.Select(Math.Abs).ToArray(), Units = arg.Units };
            }
            Match filter = Regex.Match(name, @"^ARBFLT(\d)$");
            if (filter.Success)
            {
                string path = mDevice.ScpiSetting("MATHARBFLT" + filter.Groups[1].Value + ":FILEPATH");
                if (path == null || !File.Exists(path)) throw new FileNotFoundException("filter file not set or missing for " + name);
                double[] taps = File.ReadAllLines(path).Select(l => l.Split(',')[0].Trim())
                    .Where(l => Regex.IsMatch(l, @"^[-+]?(\d|\.\d)")).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
                for (int i = 0; i < x.Length; i++)
                    for (int k = 0; k < taps.Length && k <= i; k++) y[i] += taps[k] * x[i - k];
                return new Value { Data = y, Units = arg.Units };
            }
            throw new FormatException("function not supported: " + name);
        }

        private static Value Combine(Value a, Value b, Func<double, double, double> op, string symbol)
        {
            if (a.Data == null && b.Data == null) return new Value { Constant = op(a.Constant, b.Constant) };
            int n = a.Data != null ? a.Data.Length : b.Data.Length;
            var y = new double[n];
            for (int i = 0; i < n; i++)
                y[i] = op(a.Data != null ? a.Data[i] : a.Constant, b.Data != null ? b.Data[i] : b.Constant);
            string units = a.Data != null && b.Data != null
                ? (symbol == "*" && new[] { a.Units, b.Units }.OrderBy(u => u).SequenceEqual(new[] { "A", "V" }) ? "W"
                   : symbol == "+" || symbol == "-" ? a.Units : a.Units + symbol + b.Units)
                : (a.Data != null ? a.Units : b.Units);
            return new Value { Data = y, Units = units };
        }
    }
}
