// Stand-in for the scope's Application Integration Layer (Zalrotor.Scope.Applications.AILClassLibrary):
// the parent form, the plug-in and save/recall interfaces, the XML save/recall helper and the
// multipurpose-knob (MPK) value model.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Zalrotor.Scope.UI.CommonControls;

namespace Zalrotor.Scope.Applications.AILClassLibrary
{
    /// <summary>Hands the scope's main form to the application.</summary>
    public class AILClass
    {
        private static readonly AILClass instance = new AILClass();
        private Form parentForm;

        public static AILClass Instance
        {
            get { return instance; }
        }

        public Form getParentForm()
        {
            return parentForm;
        }

        /// <summary>Set by the host program when it has created its main form.</summary>
        public void SetParentForm(Form form)
        {
            parentForm = form;
        }
    }

    /// <summary>An advanced-analysis application that the scope loads.</summary>
    public interface IAdvancedAnalysis
    {
        string Name { get; }
    }

    /// <summary>An object whose settings are saved into and recalled from a setup file.</summary>
    public interface ISaveRecall
    {
        void LoadProperties(XmlDocument doc);

        void SetProperties(XmlDocument doc);

        void SetDefaultProperties(XmlDocument doc);
    }

    /// <summary>
    /// Sections and values of a setup file: a section is a &lt;section name=".."&gt; element below the root,
    /// a value a &lt;Value name=".."&gt; element in its section.
    /// </summary>
    public static class SaveRecallXmlUtility
    {
        public static XmlElement GetSection(XmlDocument doc, string name)
        {
            return doc == null ? null : FindNamed(doc.DocumentElement, "section", name);
        }

        public static XmlElement CreateSection(XmlDocument doc, string name)
        {
            if (doc.DocumentElement == null)
            {
                doc.AppendChild(doc.CreateElement("Setup"));
            }

            return GetSection(doc, name) ?? AppendNamed(doc, doc.DocumentElement, "section", name);
        }

        /// <summary>A value missing from the section (or a missing section) reads as empty text: the callers test for it.</summary>
        public static string GetValue(XmlElement section, string name)
        {
            XmlElement value = FindNamed(section, "Value", name);
            return value == null ? string.Empty : value.InnerText;
        }

        public static void SetValue(XmlDocument doc, XmlElement section, string name, string value)
        {
            XmlElement element = FindNamed(section, "Value", name) ?? AppendNamed(doc, section, "Value", name);
            element.InnerText = value ?? string.Empty;
        }

        private static XmlElement FindNamed(XmlElement parent, string tag, string name)
        {
            if (parent != null)
            {
                foreach (XmlNode node in parent.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.Name == tag && element.GetAttribute("name") == name)
                    {
                        return element;
                    }
                }
            }

            return null;
        }

        private static XmlElement AppendNamed(XmlDocument doc, XmlElement parent, string tag, string name)
        {
            XmlElement element = doc.CreateElement(tag);
            element.SetAttribute("name", name);
            parent.AppendChild(element);
            return element;
        }
    }

    /// <summary>The value behind a display: range, resolution and units; formats values with SI prefixes.</summary>
    public class MPKModel
    {
        private static readonly string[] Prefixes = { "f", "p", "n", "µ", "m", "", "k", "M", "G", "T" };
        private static readonly Regex NumberWithUnits =
            new Regex(@"^\s*([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)\s*([fpnuµmkMGT]?)\s*([^\d\s]*)\s*$");

        public double Min { get; set; } = double.MinValue;
        public double Max { get; set; } = double.MaxValue;
        public double Value { get; set; }
        public string Units { get; set; } = string.Empty;
        public double CoarseResolution { get; set; }
        public double FineResolution { get; set; }
        public bool IsFineResolution { get; set; }

        private double Resolution
        {
            get { return IsFineResolution && FineResolution > 0 ? FineResolution : CoarseResolution; }
        }

        /// <summary>The current value as text with units.</summary>
        public string Process()
        {
            return Format(Value);
        }

        /// <summary>Takes a value and returns it as text with units.</summary>
        public string ProcessValue(double value)
        {
            Value = value;
            return Format(value);
        }

        public string ConstructMinMaxWithUnits(double value)
        {
            return Format(value);
        }

        private string Format(double value)
        {
            string units = Units ?? string.Empty;
            int exponent = 0;
            bool prefixed = units.Length > 0 && units != "%" && !units.StartsWith("dB") && !units.StartsWith("°");
            if (prefixed && value != 0 && !double.IsInfinity(value) && !double.IsNaN(value))
            {
                exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
                exponent = Math.Max(-15, Math.Min(12, exponent));
            }

            double mantissa = value / Math.Pow(10, exponent);
            double step = Resolution / Math.Pow(10, exponent);
            int decimals = step > 0 ? Math.Max(0, Math.Min(6, (int)Math.Ceiling(-Math.Log10(step) - 1e-9))) : 3;
            string number = Math.Round(mantissa, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture);
            if (number.Contains("."))
            {
                number = number.TrimEnd('0').TrimEnd('.');
            }

            string prefix = Prefixes[exponent / 3 + 5];
            return (prefix + units).Length > 0 ? number + " " + prefix + units : number;
        }

        /// <summary>Reads a number written with an optional SI prefix and units, e.g. "2.5 mV" or "10k".</summary>
        public static bool TryParseWithUnits(string text, out double value)
        {
            value = 0;
            Match match = text == null ? Match.Empty : NumberWithUnits.Match(text);
            if (!match.Success || !double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }

            string prefix = match.Groups[2].Value == "u" ? "µ" : match.Groups[2].Value;
            if (prefix.Length > 0)
            {
                value *= Math.Pow(10, (Array.IndexOf(Prefixes, prefix) - 5) * 3);
            }

            return true;
        }
    }

    /// <summary>The multipurpose knobs and keypad: remember which display they edit.</summary>
    public class MPKController
    {
        private static readonly MPKController instance = new MPKController();

        public static MPKController GetInstance()
        {
            return instance;
        }

        public bool BuddyAvailable { get; set; }

        public bool KeyBoardNeeded { get; set; }

        private BeltaraDisplay owner;
        private int ownerParamIndex;

        public void AssignOwner(BeltaraDisplay display, int paramIndex)
        {
            owner = display;
            ownerParamIndex = paramIndex;
        }
    }
}
