namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;

	using INormalizedVector = Beltara.Scope.Support.INormalizedVector;
	/// <summary>
	/// Implementation of the fft based on the Givens Algorithm.
	/// </summary>
	public class FftZeroFillRadix2 : FftAlgorithm
	{
		#region fields/constructor
		protected internal float[] basisReal;
		protected internal float[] basisImag;

		/// <summary>
		/// Flag to determine whether the basisReal/basisImag arrays need to be initialized
		/// </summary>
		private bool complexBasisFlag = true;
		#endregion

		#region properties
		protected internal virtual float[] BasisImag
		{
			get => basisImag;
			set => basisImag = value;
		}

		protected internal virtual float[] BasisReal
		{
			get => basisReal;
			set => basisReal = value;
		}
		#endregion

		#region constructor
		public FftZeroFillRadix2(string aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg) : base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
			initializeFftLengths();
		} // FftZeroFillRadix2
		#endregion

		#region system api methods
		/// <summary>
		/// There are two fundamental momdules for calculating the DFT.  This is the
		/// basic memory swapper.  The compute model applies a Givens rotation on the
		/// two memory locations identified as input to the module.
		///
		/// Formally, the DFT is summed and there is no memory rotation.  Memory location
		/// 1 is considered to be the real part of x and memory location two to be the imaginary
		/// part of x.
		///
		/// </summary>
		internal virtual void butterflyRadix2(int a, int b, int w)
		{
			int fftLength = getFftLength();
			double x1 = realX[a];
			double x2 = imagX[a];
			double x3 = realX[b];
			double x4 = imagX[b];

			// The top output uses twiddle w and the bottom uses w + N/2. With a basis of cos - j
			// sin, that second twiddle is the first one negated.
			realX[a] = x1 + x3 * basisReal[w] - x4 * basisImag[w];
			imagX[a] = x2 + x4 * basisReal[w] + x3 * basisImag[w];
			// modulo (fftLength/2)
			w = (w + fftLength / 2) % fftLength;
			realX[b] = x1 + x3 * basisReal[w] - x4 * basisImag[w];
			imagX[b] = x2 + x4 * basisReal[w] + x3 * basisImag[w];
		} // butterfly

		/// <summary>
		/// Calculate the dft of the data in x using the butterfly computational engine.
		/// This calculates the positive half of the spectrum.  For a complex 2^n input,
		/// the algorithm is of order n * 2^(n-1)
		/// </summary>
		public override void execute(double[] data, WindowSelector w)
		{
			// push the existing data into the FFT.
			// to perform the complex operation.
			base.execute(data, w);
			// Builds the basis table only on the first execute. After that, setFftLength rebuilds
			// it whenever the length changes.
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			radix2Fft();
		} // execute

		/// <summary>
		/// Override this so that we can perform the windowing
		/// </summary>
		public override void execute(INormalizedVector wfm, WindowSelector w)
		{
			// The waveform is copied to a plain array so that both execute overloads take the same
			// windowing path through the base class.
			double[] tdWfmData = wfm.ToArray();
			base.execute(tdWfmData, w);
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			radix2Fft();
		} // execute

		protected internal virtual bool getComplexBasisFlag()
		{
			return complexBasisFlag;
		} // getCompelxBasisFlag

		protected internal override void initialize(string aName, int maxFFTSize)
		{
			base.initialize(aName, maxFFTSize);
			// Sized for the largest FFT so that any shorter length reuses the same arrays. A
			// length above maxFFTSize would overrun them.
			BasisImag = new float[maxFFTSize];
			BasisReal = new float[maxFFTSize];
		} // initialize

		/// <summary>
		/// Basis components are complex exponentials, cos(angle) - jsin(angle), where
		/// angle = 2 * PI * k / N.  We pre-calculate this for speed
		/// </summary>
		internal virtual void initializeComplexBasis()
		{
			float[] br = BasisReal;
			float[] bi = BasisImag;
			double aLength = getFftLength();
			double twopi_N;
			int k = 0;

			twopi_N = twoPi / aLength;
			// One twiddle per bin over a full turn, k = 0..N-1. Example: N = 8 gives steps of 45
			// degrees.
			for (k = 0; k < aLength; k++)
			{
				br[k] = (float)(Math.Cos(((k) * twopi_N)));
				bi[k] = (float)(-(Math.Sin(((k) * twopi_N))));
			}
		} // initializeComplexBasis

		protected internal override void initializeFftLengths()
		{
			// Only powers of two are listed, because radix2Fft halves the group count until it is
			// odd.
			double[] values = new double[]{32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576};
			ValidFftLengths = values;
		} // initializeFftLengths

		/// <summary>
		/// Calculate the dft of the data in x using the butterfly computational engine.
		/// We are going to assume that the data has already been buffered into the inputs.
		///
		/// This calculates the positive half of the spectrum.  For a complex 2^n input,
		/// the algorithm is of order n * 2^(n-1).
		///
		/// </summary>
		private void radix2Fft()
		{
			int fftLength = getFftLength();
			int ngroups = fftLength;
			// ngroups is the number of groups in the decomp
			while ((ngroups % 2) == 0)
			{
				ngroups /= 2;
				stage2(ngroups);
			}
			// normalize ...
			double[] realX = getRealX();
			double[] imagX = getImagX();
			// Divides by N after the last stage, so a DC input of 1.0 comes out as 1.0 in bin 0.
			float normFactor = 1.0f / fftLength;

			for (ngroups = 0; ngroups < fftLength; ngroups++)
			{
				realX[ngroups] *= normFactor;
				imagX[ngroups] *= normFactor;
			}
		} // radix2Fft

		public virtual void setComplexBasisFlag(bool newValue)
		{
			this.complexBasisFlag = newValue;
		} // setCompelxBasisFlag

		public override void setFftLength(int newValue)
		{
			// Rebuilds the basis only when the length actually changes, which avoids N trig calls
			// on every set.
			if (newValue != getFftLength())
			{
				base.setFftLength(newValue);
				initializeComplexBasis();
			}
		} // setFftLength

		/// <summary>
		/// Calculate the Stage2 part of the radix2fft.
		///
		/// This calculates the positive half of the spectrum.  For a complex 2^n input,
		/// the algorithm is of order.
		/// </summary>
		internal virtual void stage2(int ngroups)
		{
			int fftLength = getFftLength();
			// Example: N = 8 with ngroups = 2 gives group_span 4, hlf_gsp 2 and napts 2, so the
			// twiddles used are 0 and 2.
			int group_span = (int)(fftLength / ngroups);
			int hlf_gsp = (int)(group_span >> 1);
			int napts = (int)(fftLength >> 1) / hlf_gsp;
			int j2;
			int k;
			// Start of this set of butterflys
			int group_start = 0;
			// Starting angular displacement
			int ang = 0;
			for (j2 = 0; j2 < ngroups; j2++)
			{
				// move along the group, constructing pairs of complex numbers in memory
				// and accumulating the group ...
				int self = group_start;
				// self addressing pointer
				ang = 0;
				// angular addressing in the basis set
				for (k = 0; k < hlf_gsp; k++)
				{
					// Invoke a General transformation on the array for
					// a pair of data addresses.
					butterflyRadix2(self, self + hlf_gsp, ang);
					// increment each component along the group
					self++;
					// The angle step grows as the groups get wider, so each stage walks the basis
					// with its own stride.
					ang += napts;
				} // for (k=0...
				// increment the group to the next group
				group_start += group_span;
			} // for (j=0...
		} // stage2
		#endregion
	} // FftZeroFillRadix2
}
