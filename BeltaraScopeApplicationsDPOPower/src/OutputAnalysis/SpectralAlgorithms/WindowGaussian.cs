namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;
	/// <summary>
	/// Window to implement  a Gaussian Window
	/// </summary>
	public class WindowGaussian : Window
	{
		#region fields/constructor
		private double alphaForGaussian = 3.75;
		#endregion

		#region properties
		public virtual double AlphaForGaussian
		{
			get => alphaForGaussian;
			set => alphaForGaussian = value;
		}
		#endregion

		#region constructor
		public WindowGaussian(string type, int aLength) : base(type, aLength)
		{
			AlphaForGaussian = 3.75;
			RbwInBins = 2.0;
		} // WindowGaussina
		#endregion

		#region system api methods
		public override double[] execute(int aLength, double[] data)
		{
			return gaussian(AlphaForGaussian, aLength, data);
		} // execute

		/// <summary>
		/// A gaussian window starts at 0 at the edges and increases towards the middle exponentially.
		/// This is supposed to be a lot better as far as the side lobes.
		/// Alpha = ((wlength-1)/2)/(horisontal distance in sigmas). Lowering the alpha parameter makes the main peak shirper
		/// but increases the noise in the sidelobes. Increasing the alpha parameter does the opposite.
		///
		/// </summary>
		private double[] gaussian(double alpha, int length, double[] aW)
		{
			double twoGaussSigLevel = 2.992604983;
			double alphaLocal = AlphaForGaussian;
			int windowLength = length;
			// The constant is (2*alpha/N)², negated and halved below. The alpha argument is
			// ignored in favour of the property.
			double gaussMultiplier = (2 * alphaLocal / windowLength);
			int halfLengthIndex = (int)(windowLength / 2);
			int isEven;
			// Zero when N is even. Example: 1024/2.0 - 512 gives 0.
			double evenTest = windowLength / 2.0 - windowLength / 2;
			gaussMultiplier *= gaussMultiplier;
			if (evenTest == 0)
			{
				isEven = 1;
			}
			else
			{
				isEven = 0;
			}
			int halfLengthM = windowLength - 1;
			gaussMultiplier = - .5 * gaussMultiplier;
			if (isEven == 1)
			{
				// For even N the loop includes halfLengthIndex, so aW[0] is written as the
				// outermost sample before mirroring.
				for (int windowIndex = 0; windowIndex <= halfLengthIndex; windowIndex++)
				{
					// The scale constant sets the peak height at the centre sample.
					aW[halfLengthIndex - windowIndex] = (float)(twoGaussSigLevel * System.Math.Exp(gaussMultiplier * windowIndex * windowIndex));
				}
				for (int windowIndex = 0; windowIndex < halfLengthIndex; windowIndex++)
				{
					// Mirrors the left half into the right. Aw[N-1] copies aW[0], which gives a
					// symmetric window.
					aW[halfLengthM - windowIndex] = aW[windowIndex];
				}
			}
			else
			{
				for (int windowIndex = 0; windowIndex <= halfLengthIndex; windowIndex++)
				{
					// For odd N the loop includes halfLengthIndex, so aW[0] is written before
					// the mirror copies it to aW[N-1].
					aW[halfLengthIndex - windowIndex] = (float)(twoGaussSigLevel * System.Math.Exp(gaussMultiplier * windowIndex * windowIndex));
				}
				for (int windowIndex = 0; windowIndex < halfLengthIndex; windowIndex++)
				{
					aW[halfLengthM - windowIndex] = aW[windowIndex];
				}
			}
			return aW;
		} // gaussian
		#endregion
	} // WindowGaussian
}
