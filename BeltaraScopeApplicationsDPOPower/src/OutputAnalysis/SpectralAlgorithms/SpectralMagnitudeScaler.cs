namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;

	using INormalizedVector = Beltara.Scope.Support.INormalizedVector;
	/// <summary>
	/// Scaling calculator to convert and rescale the real and imaginary components
	/// from a fft into magnitude based on the SpSignal specification.
	///
	/// </summary>
	public class SpectralMagnitudeScaler
	{
		#region fields/constructor
		private double magScale = 1.0;
		private double magOffset = 0.0;
		private string magState = "On";
		private string valueUnits = "dBm";

		/// <summary>
		/// This indicates the absolute level in terms of which the dB
		/// measuremnt is made.
		/// </summary>
		private double dbRef = 1.0;
		private double horzOffset = 0.0;
		private double horzScale = 1.0;
		#endregion

		#region properties
		public virtual double HorzOffset
		{
			get => horzOffset;
			set => horzOffset = value;
		}

		public virtual double HorzScale
		{
			get => horzScale;
			set => horzScale = value;
		}

		public virtual double MagOffset
		{
			get => magOffset;
			set => magOffset = value;
		}

		public virtual double MagScale
		{
			get => magScale;
			set => magScale = value;
		}

		public virtual string MagState
		{
			get => magState;
			set => magState = value;
		}

		/// <summary>
		/// Set the unit type for the magnitude array to convert
		///
		/// Options are:
		///
		/// "Log Mag"
		/// "Lin Mag"
		/// "Real"
		/// "Imag"
		/// </summary>
		public virtual string ValueUnits
		{
			get => valueUnits;
			set => valueUnits = value;
		}
		#endregion

		#region constructor
		public SpectralMagnitudeScaler()
		{
		} // SpectralMagnitudeScaler
		#endregion

		#region system api methods
		/// <summary>
		/// Scale the real and imaginary part of the Fourier Transform into the desired
		/// measurement units and convert to 16 bit integers for the SpMlsWfmDB to convert
		/// back into engineering units.
		/// </summary>
		public virtual void execute(int offset, int length, float[] real, float[] imag, INormalizedVector aWfm, double interpRatio, int maxFftLength)
		{
			float[] magnitude = new float[length];
			double[] outputData = aWfm.ToArray();
			int i;
			int scaledValue;

			// Pre-calculate the scale factors
			float magScale1 = (float)(6400.0 / (MagScale));
			float magOffset1 = (float)((MagOffset) * magScale1);

			if (ValueUnits.Equals("Log Mag"))
			{
				magnitude = logMagnitude(real, imag, offset, length, maxFftLength);
				// Adds 20*log10(interpRatio) dB. Example: a ratio of 10 adds 20 dB before the
				// count conversion.
				double logDeltaHertzInBins = 20.0 * Math.Log(interpRatio) / Math.Log(10);
				for (i = 0; i < length; i++)
				{
					// convert to 16 bits
					scaledValue = (int)((magnitude[i] + logDeltaHertzInBins) * magScale1 + magOffset1);
					// Clamped to ±32767 so the cast to short cannot wrap around.
					if (scaledValue > 32767)
					{
						scaledValue = 32767;
					}
					if (scaledValue < -32767)
					{
						scaledValue = -32767;
					}
					// Writes into the array returned by aWfm.ToArray(). That array is a local
					// here, and the values reach aWfm only if ToArray returns its own storage.
					outputData[i] = (short)scaledValue;
				} // for (i = 0; i < ...
			} // if (ValueTypeDesc.equals("Log Mag")) {

			// The units checks are separate ifs rather than else-ifs. Any string that is not
			// matched leaves outputData unchanged.
			if (ValueUnits.Equals("Lin Mag"))
			{
				magnitude = linearMagnitude(real, imag, offset, length, maxFftLength);
				// The linear modes multiply by interpRatio directly instead of adding it in dB.
				magScale1 = (float)(interpRatio * magScale1);
				for (i = 0; i < length; i++)
				{
					scaledValue = (int)((magnitude[i]) * magScale1 + magOffset1);
					if (scaledValue > 32767)
					{
						scaledValue = 32767;
					}
					if (scaledValue < -32767)
					{
						scaledValue = -32767;
					}
					outputData[i] = (short)scaledValue;
				} // for (i = 0; i < ...
			} // if (ValueTypeDesc.equals("Lin Mag")) {

			if (ValueUnits.Equals("Real"))
			{
				magnitude = realMagnitude(real, imag, offset, length);
				magScale1 = (float)(interpRatio * magScale1);
				for (i = 0; i < length; i++)
				{
					// convert to 16 bits
					scaledValue = (int)((magnitude[i]) * magScale1 + magOffset1);
					if (scaledValue > 32767)
					{
						scaledValue = 32767;
					}
					if (scaledValue < -32767)
					{
						scaledValue = -32767;
					}
					outputData[i] = (short)scaledValue;
				} // for (i = 0; i < ...
			} // if (ValueTypeDesc.equals("real")) {

			if (ValueUnits.Equals("Imag"))
			{
				magnitude = imagMagnitude(real, imag, offset, length);
				magScale1 = (float)(interpRatio * magScale1);
				for (i = 0; i < length; i++)
				{
					// convert to 16 bits
					scaledValue = (int)((magnitude[i]) * magScale1 + magOffset1);
					if (scaledValue > 32767)
					{
						scaledValue = 32767;
					}
					if (scaledValue < -32767)
					{
						scaledValue = -32767;
					}
					outputData[i] = (short)scaledValue;
				} // for (i = 0; i < ...
			} // if (ValueTypeDesc.equals("imag")) {
		} // execute

		public virtual double getDbRef()
		{
			return dbRef;
		} // getDbRef

		/// <summary>
		/// Given the array of real and imaginary components, calculate the magnitude.
		/// </summary>
		private float[] imagMagnitude(float[] real, float[] imag, int offset, int length)
		{
			int i = 0;
			int j;
			float[] mag = new float[length];

			j = offset + length;
			// Stops at the end of the array; the rest of mag stays 0.
			if (j > real.Length)
			{
				j = real.Length;
			}

			for (i = offset; i < j; i++)
			{
				mag[i - offset] = imag[i];
			} // for (i = 0; i < ...
			return mag;
		} // imagMagnitude

		/// <summary>
		/// Given the array of real and imaginary components, calculate the magnitude.
		/// </summary>
		private float[] linearMagnitude(float[] real, float[] imag, int offset, int length, int maxFftLength)
		{
			int i = 0;
			int j;
			float[] mag = new float[length];
			double re = 0.0;
			double im = 0.0;

			j = offset + length;
			if (j > real.Length)
			{
				j = real.Length;
			}

			for (i = offset; i < j; i++)
			{
				re = real[i];
				im = imag[i];
				mag[i - offset] = (float)(Math.Sqrt((re * re) + (im * im)));
			} // for (i = 0; i < ...
			return mag;
		} // getLinearMagnitude

		/// <summary>
		/// Given the array of real and imaginary components, calculate the magnitude.
		/// Convert all the vlaues to dB.  Zero values should default to -200 dBm.
		/// </summary>
		private float[] logMagnitude(float[] real, float[] imag, int offset, int length, int maxFftLength)
		{
			int i = 0;
			// length>maxFftLength,need >maxFftLength
			float[] mag = new float[length + offset];
			double re = 0.0;
			double im = 0.0;
			double msq = 0.0;
			double log10 = Math.Log(10);
			// The reference is sqrt(2)*dbRef expressed in dB. With dbRef 1.0 this is about 3.01
			// dB, taken off every bin.
			double logDbRef = 20.0 * Math.Log(Math.Sqrt(2) * getDbRef()) / log10;
			// doing padding
			int magPadding = 0;
			int maxLengthHalf = maxFftLength / 2;
			int paddingAgain = length;
			int paddingSetting = 0;
			// Example: length 1200 and maxFftLength 1024 give 512 real bins centred with 344 pad
			// slots on each side.
			if (maxLengthHalf < length)
			{
				magPadding = (paddingAgain - maxLengthHalf) / 2;
				// do not include padding in length
				length = maxLengthHalf;
				paddingSetting = 1;
			}
			for (i = offset; i < offset + length; i++)
			{
				re = real[i];
				im = imag[i];
				msq = (re * re) + (im * im);
				// A zero-power bin gets -200 so the log is never taken of zero.
				if (msq == 0.0)
				{
					mag[i - offset + magPadding] = - 200;
				}
				else
				{
					mag[i - offset + magPadding] = (float)(10.0 * Math.Log(msq) / log10 - logDbRef);
				}
			} // for (i = 0; i < ...
			if (paddingSetting == 1)
			{
				for (i = 0; i < magPadding; i++)
				{
					// Pad slots are set to -32768, which the caller's clamp then pulls to -32767.
					mag[i] = - 32768;
				} // for
				for (i = length + magPadding; i < paddingAgain; i++)
				{
					mag[i] = - 32768;
				}
			}
			return mag;
		} // getLogMagnitude

		/// <summary>
		/// Given the array of real and imaginary components, calculate the magnitude.
		/// </summary>
		private float[] realMagnitude(float[] real, float[] imag, int offset, int length)
		{
			int i = 0;
			int j;
			float[] mag = new float[length];

			j = offset + length;
			if (j > real.Length)
			{
				j = real.Length;
			}

			for (i = offset; i < j; i++)
			{
				mag[i - offset] = real[i];
			} // for (i = 0; i < ...
			return mag;
		} // realMagnitude

		public virtual void setDbRef(double newValue)
		{
			dbRef = newValue;
		} // setDbRef

		public virtual void setDbRef(string toWhat)
		{
			// The comparison is case-sensitive, and any other string leaves dbRef unchanged.
			if (toWhat.Equals("dbm"))
			{
				dbRef = 1.0;
			}
		} // setDbRef
		#endregion
	} // SpectralMagnitudeScaler
}
