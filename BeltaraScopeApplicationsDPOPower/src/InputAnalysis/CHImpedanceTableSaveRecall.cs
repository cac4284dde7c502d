using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    /// Saves and recalls the probe impedance tables ("Table 1" to "Table 10"): the ratio of each
    /// harmonic, one per line, in ImpedanceTable{n}.imp in the application's CurrentHarmonics
    /// folder. A table never saved has the ratio 1 for every harmonic.
    /// </summary>
    public class CHImpedanceTableSaveRecall
    {
        /// <summary> Largest number of harmonics a table holds. </summary>
        public const int TableSize = 100;

        /// <summary> Folder of the current harmonics table files. </summary>
        public const string Folder = "C:\\ProgramData\\Zalrotor\\BeltaraApplications\\Advanced Power Analysis\\CurrentHarmonics";

        private double[] dataArray = CreateDefault();

        /// <summary> Ratios of the table last recalled. </summary>
        public double[] DataArray
        {
            get { return dataArray; }
        }

        /// <summary>
        /// Writes the default table into the given slot unless the slot already holds a table, so
        /// tables edited before are kept.
        /// </summary>
        public void saveDataToFile(int table)
        {
            if (!File.Exists(GetFileName(table)))
            {
                UpdateDataToFile(CreateDefault(), table);
            }
        }

        /// <summary>
        /// Writes the given ratios into the given slot; harmonics beyond them keep the ratio 1.
        /// </summary>
        public void UpdateDataToFile(double[] data, int table)
        {
            if (data == null)
            {
                return;
            }
            try
            {
                double[] ratios = CreateDefault();
                Array.Copy(data, ratios, Math.Min(data.Length, TableSize));
                List<string> lines = new List<string>();
                foreach (double ratio in ratios)
                {
                    lines.Add(ratio.ToString("R", CultureInfo.InvariantCulture));
                }
                Directory.CreateDirectory(Folder);
                File.WriteAllLines(GetFileName(table), lines.ToArray());
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("CHImpedanceTableSaveRecall", "UpdateDataToFile", e.Message);
            }
        }

        /// <summary>
        /// Reads the given slot into DataArray; a missing or unreadable file gives the default.
        /// </summary>
        public void recallDataFromFile(int table)
        {
            double[] ratios = CreateDefault();
            try
            {
                string fileName = GetFileName(table);
                if (File.Exists(fileName))
                {
                    string[] lines = File.ReadAllLines(fileName);
                    for (int i = 0; i < Math.Min(lines.Length, TableSize); i++)
                    {
                        ratios[i] = double.Parse(lines[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("CHImpedanceTableSaveRecall", "recallDataFromFile", e.Message);
                ratios = CreateDefault();
            }
            dataArray = ratios;
        }

        private static double[] CreateDefault()
        {
            double[] ratios = new double[TableSize];
            for (int i = 0; i < ratios.Length; i++)
            {
                ratios[i] = 1.0;
            }
            return ratios;
        }

        private static string GetFileName(int table)
        {
            return Path.Combine(Folder, "ImpedanceTable" + table + ".imp");
        }
    }
}
