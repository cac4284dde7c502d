using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Beltara.Scope.Applications.Common.Utils;

namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    /// Saves and recalls the user harmonics limit tables ("Table 1" to "Table 10"), one text file
    /// per table in the application's CurrentHarmonics folder. A file holds the lines
    /// Class=, Standards=, InputPower=, PowerFactor= and then one limit per line.
    /// </summary>
    public class CHHarmonicsTableSaveRecall
    {
        /// <summary>
        /// Writes the table named by data.Table with the first harmonicOrder limits.
        /// </summary>
        public void saveDataToFile(CHLimitsFileData data, int harmonicOrder)
        {
            if (data == null || data.LimitsArray == null)
            {
                return;
            }
            try
            {
                List<string> lines = new List<string>();
                lines.Add("Class=" + data.Class);
                lines.Add("Standards=" + data.TableStandards);
                lines.Add("InputPower=" + data.InputPower.ToString("R", CultureInfo.InvariantCulture));
                lines.Add("PowerFactor=" + data.PowerFactor.ToString("R", CultureInfo.InvariantCulture));
                for (int i = 0; i < Math.Min(harmonicOrder, data.LimitsArray.Length); i++)
                {
                    lines.Add(data.LimitsArray[i].ToString("R", CultureInfo.InvariantCulture));
                }
                Directory.CreateDirectory(CHImpedanceTableSaveRecall.Folder);
                File.WriteAllLines(GetFileName(data.Table), lines.ToArray());
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("CHHarmonicsTableSaveRecall", "saveDataToFile", e.Message);
            }
        }

        /// <summary>
        /// Reads the given table. A table never saved gives the standard limits of the given
        /// class; a saved table shorter than harmonicOrder is completed with the standard limits.
        /// </summary>
        public CHLimitsFileData recallDataFromFile(int table, int harmonicOrder, string harmonicClass)
        {
            CHLimitsFileData data = new CHLimitsFileData();
            data.Table = table;
            data.Class = harmonicClass;
            List<double> limits = new List<double>();
            string fileName = GetFileName(table);
            try
            {
                if (File.Exists(fileName))
                {
                    foreach (string line in File.ReadAllLines(fileName))
                    {
                        int separator = line.IndexOf('=');
                        string value = separator < 0 ? line : line.Substring(separator + 1);
                        if (line.StartsWith("Class=")) data.Class = value;
                        else if (line.StartsWith("Standards=")) data.TableStandards = value;
                        else if (line.StartsWith("InputPower=")) data.InputPower = double.Parse(value, CultureInfo.InvariantCulture);
                        else if (line.StartsWith("PowerFactor=")) data.PowerFactor = double.Parse(value, CultureInfo.InvariantCulture);
                        else if (line.Trim().Length > 0) limits.Add(double.Parse(line, CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (Exception e)
            {
                DebugTracer.WriteError("CHHarmonicsTableSaveRecall", "recallDataFromFile", e.Message);
                limits.Clear();
                data.TableStandards = "Standard";
            }

            double[] limitsArray = new double[harmonicOrder];
            if (limits.Count < harmonicOrder)
            {
                double[] standard = new CHStandardLimitsProvider(harmonicOrder).GenerateLimitTable(data);
                Array.Copy(standard, limitsArray, Math.Min(harmonicOrder, standard.Length));
            }
            for (int i = 0; i < Math.Min(harmonicOrder, limits.Count); i++)
            {
                limitsArray[i] = limits[i];
            }
            data.LimitsArray = limitsArray;
            return data;
        }

        private static string GetFileName(int table)
        {
            return Path.Combine(CHImpedanceTableSaveRecall.Folder, "HarmonicsTable" + table + ".lim");
        }
    }
}
