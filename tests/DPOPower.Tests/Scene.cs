using System;
using System.Globalization;
using System.IO;
using System.Text;
using ScopeStandIn;

namespace DPOPower.Tests
{
    /// <summary>
    /// Writes a scene folder (one CSV per source) into a temporary folder and loads it into the scope stand-in.
    /// </summary>
    public static class Scene
    {
        /// <summary>Samples of a source: name (CH1 ...), units (V or A), value at sample i.</summary>
        public static void Load(int count, double step, params Tuple<string, string, Func<int, double>>[] sources)
        {
            string folder = Path.Combine(Path.GetTempPath(), "dpopower-scene-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (Tuple<string, string, Func<int, double>> source in sources)
            {
                StringBuilder text = new StringBuilder("# units=" + source.Item2 + "\ntime,value\n");
                for (int i = 0; i < count; i++)
                {
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R}", i * step, source.Item3(i)));
                }
                File.WriteAllText(Path.Combine(folder, source.Item1 + ".csv"), text.ToString());
            }
            ScopeDevice.LoadScene(folder);
        }

        public static Tuple<string, string, Func<int, double>> Source(string name, string units, Func<int, double> value)
        {
            return Tuple.Create(name, units, value);
        }

        /// <summary>A square wave between low and high with the given period in samples (high first).</summary>
        public static Func<int, double> Square(double low, double high, int period)
        {
            return i => (i % period) < period / 2 ? high : low;
        }
    }
}
