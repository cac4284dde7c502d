using System.Linq;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// Plain record of one measurement's statistics. Its fields are public and can be changed after
    /// construction.
    /// </summary>
    public class CustomResultCollection
    {

        public double Minimum;                  // The statistical min measure
        public double Maximum;                  // The statistical max measure
        public double Mean;                     // The statistical mean measure
        public double PeakToPeak;               // The statistical Peak-to-Peak from max to min
        public double StandardDeviation;        // The statistical standard deviation
        /// <summary>
        /// Stored as a double even though it holds a count.
        /// </summary>
        public double Population;               // The number of samples collected
        public string Result;                   // Used to display Measurement Results
        public string Unit;

        public CustomResultCollection(double min, double max, double mean, double pkpk, double stdd, double population,string result,string unit)
        {
            Minimum = min;
            Maximum = max;
            Mean = mean;
            PeakToPeak = pkpk;
            StandardDeviation = stdd;
            Population = population;
            Result = result;
            Unit = unit;
        }
    }
}
