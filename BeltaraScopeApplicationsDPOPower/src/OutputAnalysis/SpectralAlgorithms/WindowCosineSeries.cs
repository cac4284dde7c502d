/*
 * Generates cosine-sum windows from a coefficient table keyed by window name. The constructor
 * fills the table and sets RbwInBins to 2.4. execute passes the current WindowType to
 * cosSeriesWindow, which writes length values into the caller's array in place and returns that
 * same array.
 */
namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;
	using System.Collections;
	/// <summary>
	/// Window to implement  Raised Cosine Windows - Hamming, Hanning etc.
	/// </summary>
	public class WindowCosineSeries : Window
	{
		#region fields/constructor
		private Hashtable winCoeffHashtable;
		#endregion

		#region properties
		private Hashtable WinCoeffHashtable
		{
			get => winCoeffHashtable;
			set => winCoeffHashtable = value;
		}
		#endregion

		#region constructor
		public WindowCosineSeries(string type, int aLength) : base(type, aLength)
		{
			initializeCosWindowsCoefficients();
			RbwInBins = 2.4;
		} // WindowCosineSeries
		#endregion

		#region system api methods
		/// <summary>
		/// W[index] = sum { k[0] - k[i]*cos(PI2*(index-(length/2))*i/(length-index1))}
		/// where k[] is the hashtable.
		///
		/// </summary>
		public virtual double[] cosSeriesWindow(string type, int length, double[] aW)
		{
			// The lookup uses the exact key, so a name absent from the table yields null and the
			// loops below then throw.
			double[] cosSeries = (double[])(WinCoeffHashtable[type]);
			double sumSquared = 0.0;
			int valLength = length;
			double valHalfLength = valLength / 2.0;
			double valOmega = pi2 / length;
			if (type.Equals("Flattop2"))
			{
				for (int index = 0; index < valLength; index++)
				{
					aW[index] = 0.0;
					for (int index2 = 0; index2 < cosSeries.Length; index2++)
					{
						// Flattop2 treats its nine coefficients as harmonics -4 to 4, measured
						// from sample 0. The sum is about -0.002 at index 0 and about 0.998 at
						// index length/2.
						aW[index] = (float)(aW[index] + cosSeries[index2] * Math.Cos(valOmega * (index2 - 4) * index));
					}
					sumSquared += aW[index] * aW[index];
				}
			}
			else
			{
				for (int index = 0; index < valLength; index++)
				{
					aW[index] = 0.0;
					for (int index2 = 0; index2 < cosSeries.Length; index2++)
					{
						// Other types sum c[k]·cos(2πk(index − length/2)/length). Hanning with
						// length 8: index 0 gives 0.5 + 0.5·cos(−π) = 0, and index 4 gives 1.0.
						aW[index] += (float)(cosSeries[index2] * Math.Cos(valOmega * index2 * (index - valHalfLength)));
					} //
					sumSquared += aW[index] * aW[index];
				}
			}
			if (type.Equals("Flattop2"))
			{
				for (int index = 0; index < valLength; index++)
				{
					aW[index] = aW[index] / 0.20999999344348907;
				}
			}
			else
			{
				for (int index = 0; index < valLength; index++)
				{
					// Dividing by the constant term scales the centre of the window to 1/c[0].
					// Hanning's centre of 1.0 becomes 2.0, and Hamming's becomes about 1.84.
					aW[index] = aW[index] / (float)cosSeries[0];
				}
			}
			return aW;
		} // cosSeriesWindow

		public override double[] execute(int aLength, double[] data)
		{
			return cosSeriesWindow(WindowType, aLength, data);
		} // execute

		/// <summary>
		/// Each family of cosine family windows is defined by a set of coefficients.
		/// Hard code the coefficients here once.
		/// </summary>
		public virtual void initializeCosWindowsCoefficients()
		{
			Hashtable coefficients;
			coefficients = Hashtable.Synchronized(new Hashtable());
			coefficients["Hamming"] = new double[]{0.543478, 0.456522};
			coefficients["Hanning"] = new double[]{0.5, 0.5};
			coefficients["Blackman"] = new double[]{0.42, 0.5, 0.08};
			coefficients["Black-Harris"] = new double[]{0.35875, 0.48829, 0.14128, 0.01168};
			// Unlike the other entries, these coefficients are not a constant term followed by
			// rising harmonics; the Flattop2 branch pairs them symmetrically around the fifth one.
			coefficients["Flattop2"] = new double[]{0.003745, -0.043084, 0.139512, -0.206985, 0.2113348, -0.206985, 0.139512, -0.043084, 0.003745};
			coefficients["Kaiser-Bessel"] = new double[]{0.40243, 0.49804, 0.09831, 0.00122};
			WinCoeffHashtable = coefficients;
		} // initializeCosWindowsCoefficients
		#endregion
	} // WindowCosineSeries
}
