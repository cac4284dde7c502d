/*
 * Supplies two 100-entry limit tables for a MIL-standard check. The constructor fills both tables
 * once through initializeTablesMIL, and getMILStandardLmitArray then returns one of them according
 * to a flag; nothing changes them afterwards unless initializeTablesMIL is called again.
 */
using System;

namespace Beltara.Scope.Applications.DPOPower.InputAnalysis
{
	public class CHMILStandardLimitsProvider
	{
		/// <summary>
		/// Table returned when the flag is true. It starts at 0.0, holds 0.03 through index 31, and
		/// matches the other table from index 32 on.
		/// </summary>
		private double[] limitStandard;

		private double[] limitStandardRating;

		public CHMILStandardLimitsProvider(int tableSize)
		{
			initializeTablesMIL(tableSize);
		}

		/// <summary>
		/// Returns the stored array itself rather than a copy, so a caller that writes into it
		/// changes what later calls see. True selects limitStandard and false selects
		/// limitStandardRating.
		/// </summary>
		public virtual double[] getMILStandardLmitArray(bool isPWRRating)
		{
			if (isPWRRating)
			{
				return limitStandard;
			}
			return limitStandardRating;
		}

		public virtual void initializeTablesMIL(int tableSize)
		{
			// A tableSize above 100 makes the loop index past both arrays and throw
			// IndexOutOfRangeException, while zero or a negative value skips the loop. Only the
			// first tableSize entries are rounded; the rest keep their literal values.
			int i = 0;
			TextNumberFormat textNumberFormat = TextNumberFormat.getTextNumberInstance();
			// Each entry is written as text with at most five fraction digits and parsed back,
			// which rounds it to that precision.
			textNumberFormat.setMaximumFractionDigits(5);
			double[] array = new double[100]
			{
				0.0, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03,
				0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03,
				0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03, 0.03,
				0.03, 0.03, 0.0303, 0.0294, 0.0285, 0.0277, 0.027, 0.0263, 0.0256, 0.025,
				0.0244, 0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.02,
				0.0196, 0.0192, 0.0189, 0.0185, 0.0182, 0.0179, 0.0175, 0.0172, 0.0169, 0.0167,
				0.0164, 0.0161, 0.0159, 0.0156, 0.0154, 0.0152, 0.0149, 0.0147, 0.0145, 0.0143,
				0.0141, 0.0139, 0.0137, 0.0135, 0.0133, 0.0131, 0.01298, 0.0128, 0.01265, 0.0125,
				0.0123, 0.0122, 0.012, 0.0119, 0.0117, 0.0116, 0.0115, 0.0114, 0.0112, 0.0111,
				0.0109, 0.0108, 0.0108, 0.0106, 0.0105, 0.0104, 0.0103, 0.0102, 0.0101, 0.01
			};
			double[] array2 = new double[100]
			{
				0.0, 0.5, 0.3334, 0.25, 0.2, 0.1667, 0.1429, 0.125, 0.111, 0.1,
				0.091, 0.0833, 0.0769, 0.0714, 0.0667, 0.0625, 0.0588, 0.0556, 0.0526, 0.05,
				0.0476, 0.0454, 0.0434, 0.0416, 0.04, 0.0385, 0.037, 0.0357, 0.0345, 0.0334,
				0.0332, 0.03125, 0.0303, 0.0294, 0.0285, 0.0277, 0.027, 0.0263, 0.0256, 0.025,
				0.0244, 0.0238, 0.0233, 0.0227, 0.0223, 0.0217, 0.0213, 0.0208, 0.0204, 0.02,
				0.0196, 0.0192, 0.0189, 0.0185, 0.0182, 0.0179, 0.0175, 0.0172, 0.0169, 0.0167,
				0.0164, 0.0161, 0.0159, 0.0156, 0.0154, 0.0152, 0.0149, 0.0147, 0.0145, 0.0143,
				0.0141, 0.0139, 0.0137, 0.0135, 0.0133, 0.0131, 0.01298, 0.0128, 0.01265, 0.0125,
				0.0123, 0.0122, 0.012, 0.0119, 0.0117, 0.0116, 0.0115, 0.0114, 0.0112, 0.0111,
				0.0109, 0.0108, 0.0108, 0.0106, 0.0105, 0.0104, 0.0103, 0.0102, 0.0101, 0.01
			};
			for (i = 0; i < tableSize; i++)
			{
				// formated value 
				string limitIAString = textNumberFormat.FormatDouble(array[i]);
				string rating_limitIAString = textNumberFormat.FormatDouble(array2[i]);

				double number = Double.Parse(limitIAString);
				array[i]=number;

				double rating_number = Double.Parse(rating_limitIAString);
				array2[i]=rating_number;
			}
			// Both arrays are built fresh on every call, so a rerun replaces the tables instead of
			// rounding the old ones again.
			limitStandard = array;
			limitStandardRating = array2;
		}
	}
}
