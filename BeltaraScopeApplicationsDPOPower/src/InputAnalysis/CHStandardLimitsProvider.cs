using System;

namespace Beltara.Scope.Applications.DPOPower.PowerConstants
{
    /// <summary>
    /// Harmonic current limits of IEC 61000-3-2 by equipment class. Index i holds the limit of
    /// harmonic i + 1; index 0 (the fundamental) has no limit and holds 0. Class A and B limits
    /// and the Class D limits are in amperes; Class C limits (25 W and above) are fractions of the
    /// fundamental current.
    /// </summary>
    public class CHStandardLimitsProvider
    {
        private readonly int tableSize;

        public CHStandardLimitsProvider(int tableSize)
        {
            this.tableSize = Math.Max(1, tableSize);
        }

        /// <summary>
        /// Limits of the class held by the data: Class C from its power factor, Class D from its
        /// input power.
        /// </summary>
        public double[] GenerateLimitTable(CHLimitsFileData data)
        {
            if (data == null)
            {
                return ClassA(1.0);
            }
            if (IsClass(data.Class, "C") || IsClass(data.Class, "D"))
            {
                return getStandardLimitArray(data.Class, IsClass(data.Class, "C") ? data.PowerFactor : data.InputPower);
            }
            return getStandardLmitArray(data.Class);
        }

        /// <summary>
        /// Class A limits, or Class B (1.5 times Class A).
        /// </summary>
        public double[] getStandardLmitArray(string harmonicClass)
        {
            return ClassA(IsClass(harmonicClass, "B") ? 1.5 : 1.0);
        }

        /// <summary>
        /// Class C (value: circuit power factor) or Class D (value: input power in W); any other
        /// class gives its Class A or B limits.
        /// </summary>
        public double[] getStandardLimitArray(string harmonicClass, double value)
        {
            if (IsClass(harmonicClass, "C"))
            {
                return ClassC(value);
            }
            if (IsClass(harmonicClass, "D"))
            {
                return ClassD(value);
            }
            return getStandardLmitArray(harmonicClass);
        }

        /// <summary>
        /// As above, for Class C choosing between the table for 25 W and above (isTable2, value is
        /// the power factor) and the one below 25 W (value is the power in W: 3.4 mA/W for the
        /// 3rd and 1.9 mA/W for the 5th harmonic, Class A limits for the others).
        /// </summary>
        public double[] getStandardLimitArray(string harmonicClass, double value, bool isTable2)
        {
            if (IsClass(harmonicClass, "C") && !isTable2)
            {
                double[] limits = ClassA(1.0);
                SetLimit(limits, 3, 3.4e-3 * value);
                SetLimit(limits, 5, 1.9e-3 * value);
                return limits;
            }
            return getStandardLimitArray(harmonicClass, value);
        }

        private double[] ClassA(double factor)
        {
            double[] limits = new double[tableSize];
            for (int n = 2; n <= tableSize && n <= 40; n++)
            {
                double limit;
                switch (n)
                {
                    case 2: limit = 1.08; break;
                    case 3: limit = 2.30; break;
                    case 4: limit = 0.43; break;
                    case 5: limit = 1.14; break;
                    case 6: limit = 0.30; break;
                    case 7: limit = 0.77; break;
                    case 9: limit = 0.40; break;
                    case 11: limit = 0.33; break;
                    case 13: limit = 0.21; break;
                    default: limit = (n % 2 == 0) ? 0.23 * 8 / n : 0.15 * 15 / n; break;
                }
                limits[n - 1] = limit * factor;
            }
            return limits;
        }

        private double[] ClassC(double powerFactor)
        {
            double[] limits = new double[tableSize];
            SetLimit(limits, 2, 0.02);
            SetLimit(limits, 3, 0.30 * powerFactor);
            SetLimit(limits, 5, 0.10);
            SetLimit(limits, 7, 0.07);
            SetLimit(limits, 9, 0.05);
            for (int n = 11; n <= 39; n += 2)
            {
                SetLimit(limits, n, 0.03);
            }
            return limits;
        }

        private double[] ClassD(double power)
        {
            // Per-watt limits (mA/W) of the odd harmonics, never above the Class A limit.
            double[] limits = ClassA(1.0);
            for (int n = 3; n <= 39; n += 2)
            {
                double perWatt;
                switch (n)
                {
                    case 3: perWatt = 3.4; break;
                    case 5: perWatt = 1.9; break;
                    case 7: perWatt = 1.0; break;
                    case 9: perWatt = 0.5; break;
                    case 11: perWatt = 0.35; break;
                    default: perWatt = 3.85 / n; break;
                }
                if (n <= tableSize)
                {
                    limits[n - 1] = Math.Min(limits[n - 1], perWatt * 1e-3 * power);
                }
            }
            return limits;
        }

        private void SetLimit(double[] limits, int harmonic, double limit)
        {
            if (harmonic <= tableSize)
            {
                limits[harmonic - 1] = limit;
            }
        }

        private static bool IsClass(string harmonicClass, string letter)
        {
            return harmonicClass != null && harmonicClass.Trim().EndsWith(" " + letter, StringComparison.OrdinalIgnoreCase);
        }
    }
}
