namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;

	using INormalizedVector = Beltara.Scope.Support.INormalizedVector;

	/// <summary>
	/// Scaling calculator to convert and rescale the real and imaginary components
	/// from a fft into degrees based on the SpSignal specification.
	///
	/// Magnitudes at or below the suppress threshold give a phase of zero.
	/// </summary>
	public class SpectralPhaseScaler
	{
		#region fields/constructor
		protected internal double pi = Math.PI;
		protected internal double twoPi = 2 * Math.PI;
		private string phaseState = "Off";
		private string valueUnits = "Deg";
		private double phaseScale = 1.0;
		private double phaseOffset = 0.0;
		/// <summary>
		/// Stored in dB. The getter turns it into a squared-magnitude threshold.
		/// </summary>
		private double phaseSuppressThreshold = -35;
		private string unwrapState = "Off";

		private double horzScale = 1.0;
		private double horzOffset = 0.0;
		private double dbRef = 1.0;

		/// <summary>
		/// This is the delta hertz / delta bin index, with delta hertz weighting
		/// based on the amount of interpolation (zoom) used.  Not zoomed = 1.0 Hz.
		/// So if we are zoomed by 5 the number of bins is equal to (1/5)
		/// </summary>
		private double frequencyInterval = 1.0;

		/// <summary>
		/// Interpolation ration to move from zoomed to zoomed.
		/// </summary>
		private double interpRatio = 1.0;
		#endregion

		#region properties
		/// <summary>
		/// The reference value for phase calculations
		///
		/// </summary>
		/// <returns> the dbRef </returns>
		public virtual double DbRef
		{
			get => dbRef;
			set => dbRef = value;
		}

		public virtual double FrequencyInterval
		{
			get => frequencyInterval;
			set => frequencyInterval = value;
		}

		/// <summary>
		/// Get the horizontal offset.
		/// </summary>
		public virtual double HorzOffset
		{
			get => horzOffset;
			set => horzOffset = value;
		}

		/// <summary>
		/// Get the horizontal scale factor
		/// </summary>
		public virtual double HorzScale
		{
			get => horzScale;
			set => horzScale = value;
		}

		/// <summary>
		/// Set the interpolation ratio associated with zoomed fft waveforms.
		/// </summary>
		public virtual double InterpRatio
		{
			get => interpRatio;
			set => interpRatio = value;
		}

		/// <summary>
		/// Get the phase offset.
		/// </summary>
		public virtual double PhaseOffset
		{
			get => phaseOffset;
			set => phaseOffset = value;
		}

		/// <summary>
		/// Get the phase scale factor.
		///
		/// </summary>
		public virtual double PhaseScale
		{
			get => phaseScale;
			set => phaseScale = value;
		}

		/// <summary>
		/// Get the state for the phase calculations.
		///
		/// </summary>
		/// <returns> the "On" or "Off" state </returns>
		public virtual string PhaseState
		{
			get => phaseState;
			set => phaseState = value;
		}

		/// <summary>
		/// Get the phase suppress threshold.
		/// </summary>
		/// <returns> the threshold </returns>
		public virtual double PhaseSuppressThreshold
		{
			get
			{
				double logTen = Math.Log(10);
				double twiceLn = 2.0 * Math.Log(InterpRatio);
				// Works out 10^(T/10) * 2*dbRef² / interpRatio². Example: T -35, dbRef 1 and ratio
				// 1 give about 6.3e-4.
				double logResult = 0.1 * phaseSuppressThreshold * logTen + 2 * Math.Log(Math.Sqrt(2.0) * DbRef) - twiceLn;
				return Math.Pow(Math.E, logResult);
			}
			set => phaseSuppressThreshold = value;
		}

		public virtual string UnwrapState
		{
			get => unwrapState;
			set => unwrapState = value;
		}

		/// <summary>
		/// Set the unit type for the phase array to convert
		///
		/// Options are:
		/// "Degrees"
		/// "Time Phase"
		/// "Group Delay"
		/// "Deg"
		/// "deg"
		///
		/// </summary>
		public virtual string ValueUnits
		{
			get => valueUnits;
			set => valueUnits = value;
		}
		#endregion

		#region constructor
		public SpectralPhaseScaler()
		{
		} // SpectralPhaseScaler
		#endregion

		#region system api methods
		/// <summary>
		/// Given the array of real and imaginary components, calculate the phase.
		/// </summary>
		protected internal virtual float[] computePhase(float[] real, float[] imag, int offset, int length, double factor)
		{
			double re = 0.0;
			double im = 0.0;
			double magsq = 0.0;
			// Compared against re²+im², not against a magnitude.
			double suppress = PhaseSuppressThreshold;
			int j = offset + length;
			if (j > real.Length)
			{
				j = real.Length;
			}
			for (int i = offset; i < j; i++)
			{
				re = real[i];
				im = imag[i];
				magsq = (re * re) + (im * im);
				// Bins at or below the threshold show a phase of 0 instead of noise angles.
				if (magsq <= suppress)
				{
					// Overwrites real in place, and the caller's array gets the phase values.
					real[i] = 0.0f;
				}
				else
				{
					real[i] = (float)(Math.Atan2(im, re) * factor);
				}
			}
			// The same array is returned, and the loop stops at the array end.
			return real;
		} // computePhase

		/// <summary>
		/// Scale the real and imaginary part of the Fourier Transform into the desired
		/// measurement units and convert to 16 bit integers for the SpMlsWfmDB to convert
		/// back into engineering units.
		/// </summary>
		public virtual float[] execute(float[] real, float[] imag, int offset, int length, double interpRatio)
		{
			double degreeScale = 1.0;
			float[] result = new float[length];
			this.InterpRatio = interpRatio;

			if (ValueUnits.Equals("Imag"))
			{
				result = imagMagnitude(real, imag, offset, length);
			}
			else
			{
				if (ValueUnits.Equals("Degrees") || ValueUnits.Equals("Deg") || ValueUnits.Equals("deg") || ValueUnits.Equals("Group Delay"))
				{
					// Radians become degrees. Every other unit is left in radians.
					degreeScale = 360.0 / twoPi;
				}
				else
				{
					degreeScale = 1.0;
				}
				result = phase(real, imag, offset, length, degreeScale);
			}
			result = phaseScaleTds(result, length);
			return result;
		} // execute

		/// <summary>
		/// Given the array of real and imaginary components, calculate the magnitude.
		/// </summary>
		private float[] imagMagnitude(float[] real, float[] imag, int offset, int length)
		{
			int i = 0;
			float[] mag = new float[length];

			for (i = offset; i < offset + length; i++)
			{
				mag[i - offset] = imag[i];
			} // for (i = 0; i < ...
			return mag;
		} // getImagMagnitude

		/// <summary>
		/// Shift the location of the 0 degree point in an FFT spectrum to
		/// the middle of the data array.
		///
		///      - if the actual array is of dimension N, the input to this module
		///        is of dimension 2N
		///      - the input data is exactly half the length of the period of the
		///        data
		///      - the data passed into this module is assumed to be properly
		///        aligned (i.e. the first point corresponds to the first
		///        Real Part of the spectrum and the 2nd point to the first
		///        imaginary part).
		///
		/// </summary>
		public virtual void moveZeroPhaseRefTo50Percent(float[] real, float[] imag, int offset, int length)
		{
			// start on an odd index
			int rem = offset / 2;
			// rem is offset mod 2 for a non-negative offset. An even offset moves up by one, so
			// that only odd indices are flipped.
			rem = offset - 2 * rem;
			if (rem == 0)
			{
				offset += 1;
			}
			int j = offset + length;
			if (j > real.Length)
			{
				j = real.Length;
			}
			for (int i = offset; i < j; i += 2)
			{
				// Negating every other bin is the same as multiplying by (-1)^k. That moves the
				// time origin by half a record.
				real[i] = - real[i];
				imag[i] = - imag[i];
			}
		} // moveZeroPhaseRefTo50Percent

		/// <summary>
		/// Given the array of real and imaginary components, calculate the phase.
		/// </summary>
		private float[] phase(float[] real, float[] imag, int offset, int length, double factor)
		{
			int i = 0;
			float[] ph = new float[length];

			if (UnwrapState.Equals("On") || ValueUnits.Equals("Group Delay"))
			{
				// Unwrap needs the whole spectrum from bin 0 onward, so it processes up to offset
				// + length and not only the displayed span.
				moveZeroPhaseRefTo50Percent(real, imag, 1, offset + length);
				real = computePhase(real, imag, 0, offset + length, factor);
				phaseUnwrap(real, offset + length, factor);
			}
			else
			{
				moveZeroPhaseRefTo50Percent(real, imag, offset, length);
				real = computePhase(real, imag, offset, offset + length, factor);
			}
			double deltaHertz = FrequencyInterval;

			if (ValueUnits.Equals("Group Delay"))
			{
				// Radiants Per Hertz
				for (i = 0; i < length - 1; i++)
				{
					// The phase difference between neighbouring bins is divided by the bin width
					// in Hz.
					ph[i] = (float)((real[i + offset + 1] - real[i + offset]) / deltaHertz);
				}
				// The last bin repeats its neighbour. A length of 1 gives ph[-1] and throws.
				ph[i] = ph[i - 1];
			}
		 else
		 {
			 int j = offset + length;
			 if (j > real.Length)
			 {
				 j = real.Length;
			 }
			 for (i = offset; i < j; i++)
			 {
				ph[i - offset] = real[i];
			 } // for (i = 0; i < ...
		 }
			return ph;
		} // getPhase

		/// <summary>
		/// Convert data to 16-bit data for export, clamped to +/- 32767.
		/// </summary>
		protected internal virtual float[] phaseScaleTds(float[] phase, int length)
		{
			double tmpData = 0.0;
			double vertScale = (6400.0) / (PhaseScale);
			double vertOffset = (PhaseOffset) * vertScale;

			for (int i = 0; i < length; i++)
			{
				// Truncates to a whole count before clamping, so the output floats hold whole
				// numbers.
				tmpData = (int)(phase[i] * vertScale + vertOffset);
				if (tmpData > 32767)
				{
					tmpData = 32767;
				}
				if (tmpData < - 32767)
				{
					tmpData = - 32767;
				}
				phase[i] = (float)(tmpData);
			}
			return phase;
		} // phaseScaleTds

		/// <summary>
		/// Phase Unwrap the near-distortion free phase (to remove jumps in phase)
		/// </summary>
		private float[] phaseUnwrap(float[] phase, int length, double factor)
		{
			double unwrapped = phase[0];
			double outputResult = 0.0;
			double delta = 0.0;
			int nMinusOne = length - 1;
			int i = 0;
			double rolloverPt2Pi = twoPi * factor;
			double rolloverPtPi = pi * factor;
			// The result for bin i is written after phase[i] and phase[i + 1] are read, so that
			// each original value is read before it is overwritten.
			for (i = 0; i < length - 1; i++)
			{
				if (nMinusOne == 0)
				{
					delta = 0.0;
				}
				else
				{
					delta = phase[i] - phase[i + 1];
				}
				// A jump bigger than half a turn is taken as a wrap, and a full turn is added to
				// the running correction.
				if (delta > rolloverPtPi)
				{
					outputResult += rolloverPt2Pi;
				}
				else if (delta < - rolloverPtPi)
				{
					outputResult -= rolloverPt2Pi;
				}
				phase[i] = (float)(unwrapped);
				unwrapped = outputResult + phase[i + 1];
			} // for (i = 0; i < ...
			phase[i] = (float)(unwrapped);
			return phase;
		} // phaseUnwrap
		#endregion
	} // SpectralPhaseScaler
}
