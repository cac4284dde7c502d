// Stand-in for the scope's VISA driver (BeltaraVISANet.VISA): answers the SCPI subset the plug-in sends from the ScopeDevice stand-in.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Beltara.Scope.Support;
using ScopeStandIn;

namespace BeltaraVISANet
{
    /// <summary>A session to the scope. Commands change the ScopeDevice state; queries answer from it.</summary>
    public class VISA
    {
        private string mResource;
        private string mReply = string.Empty;

        public void Open(string resource)
        {
            // Only keeps the resource name, which Execute puts in its log lines; unlike a VISA
            // driver, no session to an instrument is opened here, and Close only clears the name.
            mResource = resource;
        }

        public void Close()
        {
            mResource = null;
        }

        /// <summary>Sends a command; the reply of a query is kept for Read.</summary>
        public void Write(string command)
        {
            mReply = Execute(command);
        }

        public void Read(out string reply)
        {
            reply = mReply;
            mReply = string.Empty;
        }

        public void Query(string query, out string reply)
        {
            reply = Execute(query);
        }

        public void Query(string query, out double reply)
        {
            double d;
            reply = double.TryParse(Execute(query), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public void Query(string query, out int reply)
        {
            double d;
            Query(query, out d);
            reply = (int)d;
        }

        private static string Number(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>True when the header matches a SCPI pattern like "HOR:MODE:RECORDLENGTH": each part may be shortened to its first letters.</summary>
        private static bool Is(string header, string pattern)
        {
            string[] h = header.Split(':'), p = pattern.Split(':');
            if (h.Length != p.Length) return false;
            for (int i = 0; i < h.Length; i++)
            {
                string part = h[i].ToUpperInvariant(), full = p[i];
                if (full.EndsWith("#"))
                {
                    // A trailing digit is a numeric suffix (e.g. SOURCE1), optional.
                    full = full.TrimEnd('#');
                    part = part.TrimEnd('1', '2', '3', '4');
                }
                if (part.Length < Math.Min(3, full.Length) || !full.StartsWith(part)) return false;
            }
            return true;
        }

        private string Execute(string line)
        {
            ScopeDevice scope = ScopeDevice.Instance;
            string text = (line ?? string.Empty).Trim();
            scope.Write("SCPI " + (mResource ?? "(not open)") + ": " + text);
            bool query = false;
            int space = text.IndexOf(' ');
            string header = space < 0 ? text : text.Substring(0, space);
            string argument = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
            if (header.EndsWith("?")) { query = true; header = header.TrimEnd('?'); }
            string upperArgument = argument.ToUpperInvariant();

            Match ch = Regex.Match(header, @"^(CH[1-4])(:.*)?$", RegexOptions.IgnoreCase);
            INormalizedVector any = ScopeDevice.SourceNames.Select(scope.GetWaveform).FirstOrDefault(w => w != null);

            if (ch.Success && Is(ch.Groups[2].Value.TrimStart(':'), "PROBE:ID:TYPE") && query)
                return "\"" + scope.GetParameter("signalPathMgr.probeType", ScopeDevice.SourceIndex(ch.Groups[1].Value)) + "\"";
            if (ch.Success && Is(ch.Groups[2].Value.TrimStart(':'), "DESKEW"))
            {
                int index = ScopeDevice.SourceIndex(ch.Groups[1].Value);
                if (query) return Number(scope.GetNumber("tposMgr.UIchannelDeskew", index));
                double d;
                if (double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    scope.SetParameter("tposMgr.UIchannelDeskew", index, Number(Math.Max(-100e-9, Math.Min(100e-9, d))));
                return string.Empty;
            }
            Match position = Regex.Match(header, @"^(CH[1-4]|MATH[1-4]|REF[1-4]):POS(ITION)?$", RegexOptions.IgnoreCase);
            if (position.Success && !query)
            {
                int index = ScopeDevice.SourceIndex(position.Groups[1].Value);
                if (index < 4) scope.SetParameter("signalPathMgr.UIposition", index, argument);
                return string.Empty;
            }
            Match select = Regex.Match(header, @"^SEL(ECT)?:(\w+)$", RegexOptions.IgnoreCase);
            if (select.Success)
            {
                int index = ScopeDevice.SourceIndex(select.Groups[2].Value);
                if (index < 0) return Unknown(scope, text);
                if (query) return scope.GetParameter("wfmMgr.state", index) == "ON" ? "1" : "0";
                scope.SetParameter("wfmMgr.state", index, upperArgument == "ON" || upperArgument == "1" ? "ON" : "OFF");
                return string.Empty;
            }
            Match mathDefine = Regex.Match(header, @"^MATH([1-4]):DEF(INE)?$", RegexOptions.IgnoreCase);
            if (mathDefine.Success && !query)
            {
                scope.SetParameter("mathWfmMgr.exprMath", int.Parse(mathDefine.Groups[1].Value) - 1, argument.Trim('\'', '"'));
                return string.Empty;
            }
            Match filter = Regex.Match(header, @"^MATHARBFLT([1-4]):FIL(EPATH)?$", RegexOptions.IgnoreCase);
            if (filter.Success && !query)
            {
                scope.SetScpiSetting("MATHARBFLT" + filter.Groups[1].Value + ":FILEPATH", argument.Trim('\'', '"'));
                return string.Empty;
            }
            if (Is(header, "RECALL:WAVEFORM") && !query)
            {
                int comma = argument.LastIndexOf(',');
                scope.RecallWaveform(argument.Substring(0, comma).Trim().Trim('"'), argument.Substring(comma + 1).Trim());
                return string.Empty;
            }
            if (Is(header, "AUTOSET") && !query)
                return string.Empty; // the scene's vertical settings already fit the data
            if (Is(header, "ACQUIRE:STATE"))
            {
                if (query) return "0"; // each acquisition completes at once
                if (upperArgument == "1" || upperArgument == "ON" || upperArgument.StartsWith("RUN")) scope.Acquire();
                return string.Empty;
            }
            if (Is(header, "HORIZONTAL:MODE:RECORDLENGTH") && query)
                return any == null ? "0" : Number(any.Count);
            if (Is(header, "HORIZONTAL:ACQDURATION") && query)
                return any == null ? "0" : Number(any.Count * any.Horizontal.Spacing);
            if (Is(header, "WFMOUTPRE:XINCR") && query)
                return any == null ? "0" : Number(any.Horizontal.Spacing);
            if ((Is(header, "WFMOUTPRE:YMULT") || Is(header, "WFMOUTPRE:YOFF")) && query)
            {
                // Samples are kept in physical units; a native count is 1/6400 of a division of (max-min)/8.
                INormalizedVector src = scope.GetWaveform(scope.ScpiSetting("DATA:SOURCE"));
                if (src == null || Is(header, "WFMOUTPRE:YOFF")) return "0";
                double[] x = src.ToArray();
                return Number((x.Max() - x.Min()) / 8 * (390.625 / 2500) * 0.01);
            }
            if (Is(header, "TRIGGER:A:EDGE:SOURCE") && !query)
            {
                scope.SetParameter("trigMgr.mainEdgeSource", 0, "WFM" + argument.ToLowerInvariant());
                return string.Empty;
            }
            if (Is(header, "TRIGGER:A") && upperArgument.StartsWith("SETLEV"))
            {
                scope.SetParameter("trigMgr.mainTriggerInit50", 0, "START");
                return string.Empty;
            }
            if (Is(header, "MEASUREMENT:IMMED:TYPE") && !query)
            {
                string type = upperArgument.StartsWith("PERI") ? "MEASperiod" : upperArgument.StartsWith("MEAN") ? "MEASmean"
                    : upperArgument.StartsWith("CMEAN") ? "MEAScmean" : upperArgument.StartsWith("AMP") ? "MEASamplitude"
                    : upperArgument.StartsWith("MINI") ? "MEASmin" : upperArgument.StartsWith("MAXI") ? "MEASmax"
                    : upperArgument.StartsWith("DEL") ? "MEASDelay" : upperArgument.StartsWith("ARE") ? "MEASarea" : argument;
                scope.SetParameter("measMgr.type", 0, type);
                return string.Empty;
            }
            if (Is(header, "MEASUREMENT:IMMED:SOURCE#") && !query)
            {
                string slot = header.EndsWith("2") ? "measMgr.source2" : "measMgr.source1";
                scope.SetParameter(slot, 0, "WFM" + argument.ToLowerInvariant());
                return string.Empty;
            }
            if (Is(header, "MEASUREMENT:IMMED:VALUE") && query)
            {
                scope.SetParameter("measMgr.gating", 0, "MEASgatingOff");
                scope.SetParameter("measMgr.doImmedMeas", 0, "START");
                return scope.GetParameter("measMgr.value", 0);
            }
            if (Is(header, "SAVE:WAVEFORM") && !query)
            {
                string[] parts = argument.Split(new[] { ',' }, 2);
                INormalizedVector src = parts.Length == 2 ? scope.GetWaveform(parts[0]) : null;
                if (src == null) return Unknown(scope, text);
                Writer.Write(src, parts[1].Trim().Trim('"', '\''));
                return string.Empty;
            }
            if (Is(header, "HORIZONTAL:MODE") || Is(header, "HORIZONTAL:MODE:SAMPLERATE") || Is(header, "HORIZONTAL:MODE:RECORDLENGTH")
                || Is(header, "HORIZONTAL:MODE:SCALE") || Is(header, "ACQUIRE:STOPAFTER") || Is(header, "TRIGGER:A:EDGE:SLOPE")
                || Is(header, "DATA:SOURCE"))
            {
                string key = header.ToUpperInvariant();
                if (query) return scope.ScpiSetting(key) ?? string.Empty;
                // Kept only: the scene's waveforms do not change with the horizontal settings.
                scope.SetScpiSetting(Is(header, "DATA:SOURCE") ? "DATA:SOURCE" : key, argument);
                return string.Empty;
            }
            return Unknown(scope, text);
        }

        private static string Unknown(ScopeDevice scope, string text)
        {
            scope.Write("SCPI not handled (kept): " + text);
            scope.SetScpiSetting(text, string.Empty);
            return string.Empty;
        }
    }
}

namespace Beltara.BeltaraVisaNet { internal static class NamespaceMarker { } }
namespace Zalrotor.Scope.Application.VISADriver { internal static class NamespaceMarker { } }
namespace Beltara.Scope.Application.VISADriver { internal static class NamespaceMarker { } }
