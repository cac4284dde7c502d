using System;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
    /// <summary>
    /// Formats numbers as plain text with a limited number of fraction digits, in the current
    /// culture (so Double.Parse reads the text back).
    /// </summary>
    public class TextNumberFormat
    {
        private int maximumFractionDigits = 3;

        public static TextNumberFormat getTextNumberInstance()
        {
            return new TextNumberFormat();
        }

        public void setMaximumFractionDigits(int digits)
        {
            maximumFractionDigits = Math.Max(0, Math.Min(15, digits));
        }

        public string FormatDouble(double value)
        {
            return Math.Round(value, maximumFractionDigits, MidpointRounding.AwayFromZero).ToString("0.###############");
        }
    }
}
