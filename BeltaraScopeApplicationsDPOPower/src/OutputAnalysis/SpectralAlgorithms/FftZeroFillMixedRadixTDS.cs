namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	/// <summary>
	/// ZeroFillTDS subclass for TDS scopes that use a Mixed-Radix FFT algorithm
	/// </summary>
	public class FftZeroFillMixedRadixTDS : FftZeroFillMixedRadix
	{
		#region fields/constructor
		internal int[] validOutputLengths = new int[]{500, 1000, 2500, 5000, 15000, 50000};
		#endregion

		#region properties
		public virtual int[] ValidOutputLengths { get => validOutputLengths;
			set => validOutputLengths = value;
		}
		#endregion

		#region constructor
		public FftZeroFillMixedRadixTDS(string aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg) : base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
		} // FftZeroFillMixedRadixTDS
		#endregion

		#region system api methods
		/// <summary>
		/// Set the location in the fft real/imag arrays where the data begins.
		///
		/// This is based on the center frequency location and the span relative
		/// to the frequency interval of the fft.
		///</summary>
		public override void computeOutputIndexAndLength()
		{
			// when the screen is at full span, set the output index to 0
			double fftLength = getFftLength();
			double freqIntv = SampleRate / fftLength;
			double desired = FreqSpan / freqIntv;

			// Bin where a span centred on CenterFreq would start. Example: fftLength 1024,
			// SampleRate 1e6, CenterFreq 250e3, FreqSpan 100e3 gives desired 102.4 bins and an
			// index of 256 - 51.2 = 204.8.
			double outputIndex = fftLength * (CenterFreq / SampleRate) - (desired / 2.0);
			// An index below zero or past the Nyquist bin falls back to the start of the spectrum.
			if (outputIndex < 0.0 || outputIndex > fftLength / 2.0)
			{
				outputIndex = 0.0;
			}
			// Trim the span so that it ends at or before the Nyquist bin, fftLength / 2.
			if (desired + outputIndex > fftLength / 2.0)
			{
				desired = (fftLength / 2.0) - outputIndex;
			}
			// The index is worked out again from the trimmed span and held at zero or above,
			// so it cannot come out negative.
			outputIndex = System.Math.Max(0.0, fftLength * (CenterFreq / SampleRate) - (desired / 2.0));
			// Truncation toward zero: 204.8 becomes 204.
			OutputIndex = (int)outputIndex;
		} // computeOutputIndexAndLength
		#endregion
	} // FftZeroFillMixedRadixTDS
}
