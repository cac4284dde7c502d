using System;
using System.Globalization;

namespace Beltara.Scope.Applications.Common.Utils
{
    /// <summary>
    /// Formats a value the way the scope shows readouts: a mantissa between 1 and 1000 with the
    /// given number of significant digits, followed by its SI prefix (for example 1.235k, 5.000m).
    /// A mantissa with no digits left after the point keeps the point ("123.").
    /// </summary>
    public class NumberToScientificFormatter
    {
        private static readonly string[] Prefixes = { "f", "p", "n", "µ", "m", string.Empty, "k", "M", "G", "T" };

        private const int UnitPrefixIndex = 5;

        private readonly int significantDigits;

        public NumberToScientificFormatter(int significantDigits)
        {
            this.significantDigits = Math.Max(1, significantDigits);
        }

        public string stringForScopeValue(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }
            if (value == 0.0)
            {
                return (0.0).ToString("F" + (significantDigits - 1), CultureInfo.InvariantCulture);
            }

            int exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3.0) * 3;
            int prefixIndex = Math.Min(Math.Max(exponent / 3 + UnitPrefixIndex, 0), Prefixes.Length - 1);
            exponent = (prefixIndex - UnitPrefixIndex) * 3;
            double mantissa = value / Math.Pow(10, exponent);

            int integerDigits = Math.Max(1, (int)Math.Floor(Math.Log10(Math.Abs(mantissa))) + 1);
            int fractionDigits = Math.Max(0, significantDigits - integerDigits);
            double rounded = Math.Round(mantissa, fractionDigits, MidpointRounding.AwayFromZero);
            if (Math.Abs(rounded) >= 1000.0 && prefixIndex < Prefixes.Length - 1)
            {
                // Rounding carried the mantissa to the next prefix (999.96 -> 1.000k).
                return stringForScopeValue(rounded * Math.Pow(10, exponent));
            }

            string text = rounded.ToString("F" + fractionDigits, CultureInfo.InvariantCulture);
            if (fractionDigits == 0)
            {
                text += ".";
            }
            return text + Prefixes[prefixIndex];
        }
    }
}
