using System;
using System.Collections;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	
	/// <summary> FFT algorithm code.  This is an abstract class
	/// which provides the basic functions for dealing with an FFT with all
	/// inputs zero-filled.  It does not provide the execute function.
	/// </summary>
	
	public abstract class FftAlgorithm : SpectralAnalyzerAlgorithm
	{
		protected internal virtual double AP
		{
			get
			{
				return aP;
			}
			
			set
			{
				aP = value;
			}
		}
		public virtual double FrequencyInterval
		{
			get
			{
				return frequencyInterval;
			}
			
			set
			{
				frequencyInterval = value;
			}
		}
		public virtual double InterpolationRatio
		{
			get
			{
				return interpolationRatio;
			}
			
			set
			{
				interpolationRatio = value;
			}
		}
		public virtual int MaxFFTLength
		{
			get
			{
				return maxFFTLength;
			}
			
			set
			{
				maxFFTLength = value;
			}
		}
		public virtual int OutputIndex
		{
			get
			{
				return outputIndex;
			}
			
			set
			{
				outputIndex = value;
			}
		}
		public virtual int OutputLength
		{
			get
			{
				return outputLength;
			}
			
			set
			{
				outputLength = value;
			}
		}
		public virtual Window SpectralWindow
		{
			get
			{
				return spectralWindow;
			}
			
			set
			{
				spectralWindow = value;
			}
		}
		public virtual double WindowBinWidth
		{
			get
			{
				return windowBinWidth;
			}
			
			set
			{
				windowBinWidth = value;
			}
		}
		protected internal virtual double[] ValidFftLengths
		{
			set
			{
				validFftLengths = value;
			}
			
			get
			{
				return validFftLengths;
			}
			
		}
		protected internal virtual Hashtable WindowObjectsHashtable
		{
			get
			{
				return windowObjectsHashtable;
			}
			
			set
			{
				windowObjectsHashtable = value;
			}
			
		}
		/// <summary>
		/// This field hides the base FreqSpan backing field; the FreqSpan property still reads the
		/// base value, so setting this one does not change FreqSpan.
		/// </summary>
		protected internal double freqSpan = 1;
		
		private double[] validFftLengths;
		private int fftLength;
		private double nSpan = 1;
		private double interpolationRatio = 1;
		private int maxFFTLength = 50000;
		private Window spectralWindow;
		private double aP;
		private double windowBinWidth = 1;
		private System.Collections.Hashtable windowObjectsHashtable;
		private int outputIndex = 0;
		private int outputLength = 10;
		/// <summary>
		/// This also hides the base field, and getNumberOfDisplayColumns and
		/// setNumberOfDisplayColumns are overridden to use this copy.
		/// </summary>
		private double numberOfDisplayColumns = 500;
		private double frequencyInterval = 1;
		
		public FftAlgorithm(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg) : base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
			
			// The window table must exist before windowSelector looks up the default window.
			windowObjectsInitialize();
			
			MaxFFTLength = maxFFTSize;
			// Gaussian .35 default
			windowSelector("Gaussian", 500);
			
			ResolutionBandwidth = computeRBW();
		}
		/// <summary> Fills the table of supported FFT lengths.</summary>
		protected internal abstract void initializeFftLengths();
		/// <summary> Computing Actual Span using the requested span, number of display cols,
		/// fft length, sample rate, and P values.
		/// Actual span is input to Zero Fill Algo to compute other values,
		/// Span is rounded off to nearest vaues and used in getOutputIndex, and
		/// getOutputlength.
		/// </summary>
		/// <param name="span">double which represents the requested span.
		/// 
		/// </param>
		/// <param name="numberOfDisplayColumns">double which represents
		/// the number of display columns.
		/// 
		/// </param>
		/// <param name="fftLength">int which represents the length of fft.
		/// 
		/// </param>
		/// <param name="sampleRate">double which represents the sample rate.
		/// 
		/// </param>
		/// <param name="P">double which represents the P value.
		/// 
		/// </param>
		public virtual double computeActualSpan(double span, double numberOfDisplayColumns, double fftLength, double sampleRate, double P)
		{
			double actualSpan = 1.0;		// in samples
			double scale = numberOfDisplayColumns;
			double fl = fftLength;
			
			// Span is normalised to the Nyquist frequency, so a span of 1 MHz at 10 MS/s becomes
			// 0.2.
			span = 2.0 * span / sampleRate;

			// When the span covers fewer bins beyond P than the display columns, only P bins are
			// kept; otherwise P plus one screen width. With fl = 1000, P = 50 and 500 columns, the
			// result is 100/1000 or 1100/1000 of Nyquist.
			if ((span * (fl / 2.0) - P) < scale)
				actualSpan = 2.0 / fl * P;
			else
				actualSpan = 2.0 / fl * (P + scale);
			
			// Converts the normalised span back to Hz.
			return actualSpan * sampleRate / 2.0;
		}
		/// <summary> Computing FFT input length using the interpolation ratio and gate width.
		/// 
		/// </summary>
		/// <param name="interpRatio">double which represents the interpolation ratio.
		/// 
		/// </param>
		/// <param name="gateWidth">double which represents the gate width.
		/// 
		/// 
		/// </param>
		/// <returns> int represents the FFT input length.
		/// 
		/// </returns>
		public virtual int computeFFTInputLength(double interpRatio, double gateWidth)
		{
			double inputLength = interpRatio * gateWidth;
			double tempLength = 0;			// supported FFT lengths
			double[] validLengths = this.ValidFftLengths;
			int max = MaxFFTLength;
			int n;
			
			// Walks the ascending length table to the first entry not shorter than the requested
			// input; at the 16000000 cap it stops there. The loop starts at -1 so the first pass
			// reads index 0.
			for (n = - 1; (n < validLengths.Length) && (tempLength < inputLength) && (tempLength < 16000000);)
			{
				n++;
				// A request larger than the last entry stops on the cap, so this index never runs
				// past the end as long as the table ends at 16000000.
				tempLength = validLengths[n];
			}
			
			return (int) validLengths[Math.Max(n, 0)];
		}
		/// <summary> Computing Interpolation Ratio using the desired gate width i.e., requestedSpan.
		/// 
		/// </summary>
		/// <param name="requestedSpan">double which represents the requested span.
		/// 
		/// </param>
		/// <param name="gateWidthInSamples">double which represents the gate 
		/// width in samples.
		/// 
		/// </param>
		/// <param name="sampleRate">double which represents the sampling 
		/// rate Hz.
		/// 
		/// </param>
		/// <param name="nc">double which represents the NC.
		/// 
		/// 
		/// </param>
		/// <returns> double which represents the IR.
		/// 
		/// </returns>
		public virtual double computeInterpolationRatio(double requestedSpan, double gateWidthInSamples, double sampleRate, double nc)
		{
			// The input length is the gate width expressed in units of the requested span; it is
			// rounded up to a multiple of nc. For example, 350 over nc = 100 becomes 400, giving a
			// ratio of about 1.143. A zero input length makes the ratio NaN.
			double inputLength = (requestedSpan * gateWidthInSamples) / sampleRate;
			double outputLength = System.Math.Ceiling(inputLength / nc) * nc;
			
			return outputLength / inputLength;
		}
		/// <summary> Computing outputIndex and outputLength.
		/// 
		/// </summary>
		public virtual void  computeOutputIndexAndLength()
		{
			double displayColumns = getNumberOfDisplayColumns();
			double fftLength = getFftLength();
			double binFreq = SampleRate / fftLength;
			// Despite the name, this is the span measured in bins; after rounding it becomes the
			// output length.
			double columnStart = FreqSpan / binFreq;			// in bins
			// First displayed bin: the center bin minus half the span. For N = 1000, fs = 1000,
			// center 100 and span 200, this gives 100 - 100 = 0.
			double displayStart = fftLength * (CenterFreq / SampleRate) - (columnStart / 2.0);		// in bins
			
			// Align to display columns
			if ((columnStart % displayColumns) < (displayColumns / 2.0))
				columnStart = System.Math.Floor(columnStart / displayColumns) * displayColumns;
			else
				columnStart = System.Math.Ceiling(columnStart / displayColumns) * displayColumns;
			
			// Data limiting: If below 0, set index and Length to zero
			
			if ((displayStart < 0) || (displayStart > (fftLength / 2.0)))
				displayStart = 0;
			
			// Trims the length so the window ends at N/2, where the positive-frequency half ends.
			if ((columnStart + displayStart) > (fftLength / 2.0))
				columnStart = (fftLength / 2.0 - displayStart);
			
			OutputIndex = (int) displayStart;
			OutputLength = (int) columnStart;
		}
		/// <summary> Computing The RBW using the bin width, gate width and sample rate.
		/// 
		/// </summary>
		/// <returns> double which represents the RBW.
		/// 
		/// </returns>
		public virtual double computeRBW()
		{
			// RBW is the window's width in bins times the sample rate over the gate width.
			double tempRBW = SpectralWindow.RbwInBins * SampleRate / GateWidth;
			
			return tempRBW;
		}
		/// <summary> Computing Rather than an abstract method, make sure everyone has
		/// a working execute.
		/// </summary>
		public override void  execute(double[] data, WindowSelector w)
		{
			// The window data has to be computed before it multiplies the samples in the zero-fill
			// step.
			w.execute();
			setupZeroFillVector(data, w);
			// The scramble reads the windowed samples from the imaginary array and zeroes it, so
			// it must follow the zero fill.
			scrambleTheData();
			
			FrequencyInterval = SampleRate / getFftLength();
		}
		public virtual void  execute(Beltara.Scope.Support.INormalizedVector wfm, WindowSelector w)
		{
            double[] internal_wfm = wfm.ToArray();
			w.execute();
			float wfmScale = 1.0F;
			float wfmOffset = 0.0F;
		
			// The zero-filled vector is stored back as imagX because the scramble reads its input
			// from there.
			setImagX(setupZeroFillVector(internal_wfm, w, wfmScale, wfmOffset));
			scrambleTheData();
			FrequencyInterval = SampleRate / getFftLength();
		}
		public virtual int getFftLength()
		{
			return fftLength;
		}
		public virtual double getnSpan()
		{
			return nSpan;
		}
		public override double getNumberOfDisplayColumns()
		{
			return numberOfDisplayColumns;
		}
		/// <summary> Perform any initialization of the members of this class</summary>
		protected internal override void  initialize(System.String aName, int maxFFTSize)
		{
			base.initialize(aName, maxFFTSize);
			setnSpan(2.0 * FreqSpan / SampleRate);
		}
		/// <summary>
		/// Copies imagX into realX in mixed-radix digit-reversed order and clears imagX, so the
		/// following butterflies start from real-only input.
		/// </summary>
		private void  scrambleTheData()
		{
			double[] realX = getRealX();
			double[] imagX = getImagX();
			int fftLength = getFftLength();
			int numberOfDigits = 15;
			int n0 = 0, n1 = 0, n2 = 0, n3 = 0, n4 = 0, n5 = 0, n6 = 0, n7 = 0, n8 = 0, n9 = 0;
			int n10 = 0, n11 = 0, n12 = 0, n13 = 0, n14 = 0;
			int[] factor = new int[numberOfDigits];
			int[] increment = new int[numberOfDigits];
			int iCount = 0;
			int iLoop;
			
			int divisor = fftLength;
			bool stop = false;
			for (iLoop = 0; iLoop < numberOfDigits; iLoop++)
			{
				factor[iLoop] = 1;
				increment[iLoop] = 0;
			}
			// iCount in case 5 divides length evenly n or more times
			while (!stop)
			{
				if ((divisor % 5) != 0)
					stop = true;
				else
				{
					divisor /= 5;
					factor[iCount] = 5;
					increment[iCount] = divisor;
					iCount++;
				}
			}
			// This only ends if the length left after removing the 5s is a power of two; any other
			// length loops without end or overruns the factor table.
			while (divisor != 1)
			{
				divisor /= 2;
				factor[iCount] = 2;
				increment[iCount] = divisor;
				iCount++;
			}
			
			int index0, index1, index2, index3, index4, index5, index6, index7;
			int index8, index9, index10, index11, index12, index13, index14;
			int sortedCount = 0;
			
			for (n14 = 0; n14 < factor[14]; n14++)
			{
				index14 = n14 * increment[14];
				for (n13 = 0; n13 < factor[13]; n13++)
				{
					index13 = index14 + n13 * increment[13];
					for (n12 = 0; n12 < factor[12]; n12++)
					{
						index12 = index13 + n12 * increment[12];
						for (n11 = 0; n11 < factor[11]; n11++)
						{
							index11 = index12 + n11 * increment[11];
							for (n10 = 0; n10 < factor[10]; n10++)
							{
								index10 = index11 + n10 * increment[10];
								for (n9 = 0; n9 < factor[9]; n9++)
								{
									index9 = index10 + n9 * increment[9];
									for (n8 = 0; n8 < factor[8]; n8++)
									{
										index8 = index9 + n8 * increment[8];
										for (n7 = 0; n7 < factor[7]; n7++)
										{
											index7 = index8 + n7 * increment[7];
											for (n6 = 0; n6 < factor[6]; n6++)
											{
												index6 = index7 + n6 * increment[6];
												for (n5 = 0; n5 < factor[5]; n5++)
												{
													index5 = index6 + n5 * increment[5];
													for (n4 = 0; n4 < factor[4]; n4++)
													{
														index4 = index5 + n4 * increment[4];
														for (n3 = 0; n3 < factor[3]; n3++)
														{
															index3 = index4 + n3 * increment[3];
															for (n2 = 0; n2 < factor[2]; n2++)
															{
																index2 = index3 + n2 * increment[2];
																for (n1 = 0; n1 < factor[1]; n1++)
																{
																	index1 = index2 + n1 * increment[1];
																	for (n0 = 0; n0 < factor[0]; n0++)
																	{
																		index0 = index1 + n0 * increment[0];
																		// The innermost digit steps by the largest
																		// increment, so consecutive outputs take elements
																		// spread furthest apart. For N = 10 the order is
																		// 0,2,4,6,8,1,3,5,7,9.
																		realX[sortedCount] = imagX[index0];
																		imagX[index0] = 0;
																		sortedCount++;
																	}
																}//n1
															}//n2
														}//n3
													}//n4
												}//n5
											}//n6
										}//n7
									}//n8
								}//n9
							}//n10
						}//n11
					}//n12
				}//n13
			}//n14
		}
		public virtual void  setFftLength(int newValue)
		{
			// The argument is a gate width; the stored length is the smallest supported length of
			// at least InterpolationRatio times that width.
			int tempFftLength = computeFFTInputLength(InterpolationRatio, newValue);
			fftLength = tempFftLength;
		}
		public virtual void  setnSpan(double newValue)
		{
			nSpan = newValue;
		}
		public override void  setNumberOfDisplayColumns(double newValue)
		{
			numberOfDisplayColumns = newValue;
		}
		/// <summary> Computing set up the FFT input vector with Hamming windowed data.
		/// It is up to the caller to limit the length of data to fit in an array
		/// of size DisplayLength, if necessary.  For example, if the waveform
		/// length is 5001 and the maxFFTLength is 5000, it is up to the caller
		/// to prevent an array bounds error.
		/// wfm is narrow type.
		/// </summary>
		protected internal virtual double[] setupZeroFillVector(double[] wfm, WindowSelector aWindowSelector)
		{
			double[] x = getImagX();
			double N = (double) getFftLength();
			double wfmLength = wfm.Length;
			double[] w = aWindowSelector.Data;
			int offset, i;
			
			// Centers the samples in the FFT frame: 300 samples in 1000 leave 350 leading and 350
			// trailing zeros. Data longer than N gives a negative offset and writes outside the
			// array.
			offset = (int) System.Math.Floor(N / 2.0 - wfmLength / 2.0);
			for (i = 0; i < offset; i++)
				x[i] = 0;
			
			// Index where the trailing zeros begin, assuming symmetric padding; odd differences
			// leave one sample before it written only by the fill.
			int N6 = (int) (N - offset);
			
			for (i = (int) N - 1; i >= N6; i--)
				x[i] = 0;
			// Zero fill if rectangular
			if (aWindowSelector.Type.Equals("Rectangular"))
				x = zeroFillWithoutWindow(offset, (int) wfmLength, wfm, x, 0);
			else
				x = zeroFillWithWindow(offset, (int) wfmLength, w, wfm, x, 0);
			return x;
		}
		/// <summary> Computing set up the FFT input vector with Hamming windowed data.
		/// It is up to the caller to limit the length of data to fit in an array
		/// of size DisplayLength, if necessary.  For example, if the waveform
		/// length is 5001 and the maxFFTLength is 5000, it is up to the caller
		/// to prevent an array bounds error.
		/// </summary>
		protected internal virtual double[] setupZeroFillVector(double[] wfm, WindowSelector aWindowSelector, float wfmScale, float wfmOffset)
		{
			double[] copy = wfm;
			double[] x = getImagX();
			double N = (double) getFftLength();
			double wfmLength = wfm.Length;
			
			// The length is capped at maxFFTLength only, not at the current FFT length, so data
			// between the two still overruns x.
			if (wfmLength > maxFFTLength)
				wfmLength = maxFFTLength;
			double[] w = aWindowSelector.Data;
			int offset, i;
			
			double filledOffset = 0;
			
			// Padding is only added when the frame is longer than the data; equal lengths give an
			// offset of zero.
			if (N > wfmLength)
				filledOffset = System.Math.Floor(N / 2.0 - wfmLength / 2.0);
			for (i = 0; i < filledOffset; i++)
				x[i] = 0;
			
			int N6 = (int) (N - filledOffset);
			
			for (i = (int) N - 1; i >= N6; i--)
				x[i] = 0;
			// Zero fill if rectangular
			if (aWindowSelector.Type.Equals("Rectangular"))
				x = zeroFillWithoutWindow((int) filledOffset, (int) wfmLength, copy, x, 0, wfmScale, wfmOffset);
			else
				x = zeroFillWithWindow((int) filledOffset, (int) wfmLength, w, copy, x, 0, wfmScale, wfmOffset);
			
			return x;
		}
		/// <summary> Computing this method instantiates all the windows you add.  These
		/// are instantiated once and later when you make a new window of a
		/// different type it takes from the hashtable vs. instantiating a new window.
		/// To add new windows you must add a new block to this method.
		/// </summary>
		protected internal virtual void  windowObjectsInitialize()
		{
			// Windows are built once and kept here; the keys are the names used by windowSelector,
			// not the names passed to each window.
			Hashtable tempWindowObjectsHashtable = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
			int size = 500;
			tempWindowObjectsHashtable["Rectangular"] = new WindowRectangular("Rectangular", size);
			tempWindowObjectsHashtable["Hamming"] = new WindowCosineSeries("Hamming", size);
			tempWindowObjectsHashtable["Hanning"] = new WindowCosineSeries("Hanning", size);
			tempWindowObjectsHashtable["KaiserBessel"] = new WindowCosineSeries("KaiserBessel", size);
			tempWindowObjectsHashtable["BlackHarris"] = new WindowCosineSeries("BlackHarris", size);
			tempWindowObjectsHashtable["Flattop2"] = new WindowCosineSeries("Flattop2", size);
			tempWindowObjectsHashtable["Gaussian"] = new WindowGaussian("Gausian", size);
			tempWindowObjectsHashtable["Pickerd"] = new WindowPickerd("Pickerd", size);
			
			WindowObjectsHashtable = tempWindowObjectsHashtable;
			
		}
		public virtual void  windowSelector(System.String aWindow, int aLength)
		{
			
			// An unknown name returns null from the Hashtable rather than throwing, and
			// SpectralWindow becomes null. aLength is not used.
			Window window = (Window) WindowObjectsHashtable[aWindow];
			
			SpectralWindow = window;
		}
		/// <summary> Initialize the input vector with all zeros</summary>
		protected internal virtual void  zeroFillInput(float[] realImag)
		{
			
			for (int i = 0; i < getFftLength(); i++)
			{
				realImag[i] = 0;
			}
			
		}
		public virtual double[] zeroFillWithoutWindow(int k, int N, double[] data, double[] x, int offset)
		{
			int n = 0, j = 0;
			double sin_a;
			sin_a = pi / N;
			for (n = k; n < k + N; n++)
			{
				// Values pass through float, so each sample loses precision beyond single
				// precision.
				x[n] = (float) data[offset + j];
				j++;
			}
			return x;
		}
		public virtual double[] zeroFillWithoutWindow(int k, int N, double[] wfm, double[] x, int offset, float wfmScale, float wfmOffset)
		{
			
			int n = 0, j = 0;
			double sin_a;
			sin_a = pi / N;
			for (n = k; n < k + N; n++)
			{
				x[n] = ((float) wfm[offset + j] * wfmScale + wfmOffset);
				j++;
			}
			return x;
		}
		// narrow type version
		public virtual double[] zeroFillWithWindow(int k, int N, double[] w, double[] data, double[] x, int offset)
		{
			int n = 0, j = 0;

			for (n = k; n < k + N; n++)
			{
				// The window index j runs from 0, so the window must hold at least N points, one
				// per sample, not per FFT bin.
				x[n] = (float) data[offset + j] * w[j];
				j++;
			}
			return x;
		}
		public virtual double[] zeroFillWithWindow(int k, int N, double[] w, double[] wfm, double[] x, int offset, float wfmScale, float wfmOffset)
		{
			
			int n = 0, j = 0;
			
			for (n = k; n < k + N; n++)
			{
				
				// Scale and offset are applied before windowing, so the offset is tapered by the
				// window too.
				x[n] = (float) wfm[offset + j] * wfmScale + wfmOffset;
				
				x[n] = x[n] * w[j];
				j++;
			}
			return x;
		}
	}
}
