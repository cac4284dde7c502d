using System;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	
	/// <summary> FFT algorithm code for DFT and zero fill methodology.  This version uses a mixed
	/// radix approach with zero-fill and decimation in time.  Any supported
	/// length FFT which backs out to factors of 2 and 5 are supported.
	/// </summary>
	
	public class FftZeroFillMixedRadix:FftAlgorithm
	{
		internal WindowSelector aWindow;
		protected internal virtual double[] BasisImag
		{
			get
			{
				return basisImag;
			}
			
			set
			{
				basisImag = value;
			}
		}
		protected internal virtual double[] BasisReal
		{
			get
			{
				return basisReal;
			}
			
			set
			{
				basisReal = value;
			}
			
		}
		protected internal double[] basisReal;
		protected internal double[] basisImag;
		
		private bool complexBasisFlag = true;
		
		public FftZeroFillMixedRadix(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg) : base(aName, maxFFTSize, averageResolution, minNumAvg, maxNumAvg)
		{
			// The length table is filled only after the base constructors finish, so nothing in
			// those constructors may look up lengths.
			initializeFftLengths();
		}
		// Generic radix 2 butterfly
		internal virtual void  butterflyRadix2(int i1, int i2, int w)
		{
			int fftLength = getFftLength();
			double temp0_0 = getRealX()[i1];
			double temp1_0 = imagX[i1];
			double temp0_1 = getRealX()[i2];
			double temp1_1 = imagX[i2];
			
			// First element is basis_0
			getRealX()[i1] = temp0_0 + temp0_1 * basisReal[w] - temp1_1 * basisImag[w];
			imagX[i1] = temp1_0 + temp1_1 * basisReal[w] + temp0_1 * basisImag[w];
			
			// Second element is basis_(n+(N/2))
			w = (w + fftLength / 2) % fftLength;
			getRealX()[i2] = temp0_0 + temp0_1 * basisReal[w] - temp1_1 * basisImag[w];
			imagX[i2] = temp1_0 + temp1_1 * basisReal[w] + temp0_1 * basisImag[w];
		}
		// Generic radix 5 butterfly 
		internal virtual void  butterflyRadix5(int i1, int inc, int twid0)
		{
			int fftLength = getFftLength();
			double[] array_realx = BasisReal;
			double[] array_imagx = BasisImag;
			
			// Get array of inputs
			// Inputs are inc apart in 1D array
			double real0 = getRealX()[i1];
			double imag0 = imagX[i1];
			double real1 = getRealX()[i1 + inc];
			double imag1 = imagX[i1 + inc];
			double real2 = getRealX()[i1 + inc * 2];
			double imag2 = imagX[i1 + inc * 2];
			double real3 = getRealX()[i1 + inc * 3];
			double imag3 = imagX[i1 + inc * 3];
			double real4 = getRealX()[i1 + inc * 4];
			double imag4 = imagX[i1 + inc * 4];
			
			// Compute
			// (n1 * ts^k) + (n2 * ts^2k) + (n3 * ts^3k) + (n4 * ts^4k)  
			int twid1 = twid0;
			int rotate = 0;
			
			for (int j = 0; j < 5; j++)
			{
				
				// First element never moves 
				double temp0 = real0;
				double temp1 = imag0;
				
				rotate = (rotate + twid1) % fftLength;
				temp0 += real1 * array_realx[rotate] - imag1 * array_imagx[rotate];
				temp1 += imag1 * array_realx[rotate] + real1 * array_imagx[rotate];
				
				rotate = (rotate + twid1) % fftLength;
				temp0 += real2 * array_realx[rotate] - imag2 * array_imagx[rotate];
				temp1 += imag2 * array_realx[rotate] + real2 * array_imagx[rotate];
				
				rotate = (rotate + twid1) % fftLength;
				temp0 += real3 * array_realx[rotate] - imag3 * array_imagx[rotate];
				temp1 += imag3 * array_realx[rotate] + real3 * array_imagx[rotate];
				
				rotate = (rotate + twid1) % fftLength;
				temp0 += real4 * array_realx[rotate] - imag4 * array_imagx[rotate];
				temp1 += imag4 * array_realx[rotate] + real4 * array_imagx[rotate];
				
				// Writing output j to i1 is only safe because all five inputs were copied into
				// locals first.
				getRealX()[i1] = temp0;
				imagX[i1] = temp1;
				
				i1 += inc;
				
				twid1 = (twid1 + fftLength / 5) % fftLength;
				rotate = 0;
			}
		}
		/// <summary> Executes standard FFT algo on a DoubleDataset.  The scaling
		/// is exactly the same as MathWorks Matlab 5.2
		/// 
		/// </summary>
		/// <param name="data">Arbitrary length data set to perform FFT on.
		/// The data is basically just a group of doubles for real and imaginary.
		/// 
		/// </param>
		/// <param name="w">a WindowSelector object .
		/// 
		/// </param>
		public override void  execute(double[] data, WindowSelector w)
		{
			
			// The base call windows, zero-fills and scrambles; the basis tables have to be ready
			// before the butterflies.
			aWindow = w;
			base.execute(data, w);
			// Setup required complex basis functions (must be done first)
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			
			mixedRadixFft();
		}

		/// <summary> Executes standard FFT algo on a Wfm.  The scaling
		/// is exactly the same as MathWorks Matlab 5.2
		/// </summary>
		/// <param name="wfm">INormalizedVector which is an Arbitrary length data set
		/// to perform FFT on. The data is basically just a group of doubles
		/// for real.
		/// 
		/// </param>
		/// <param name="w">a WindowSelector object .
		/// 
		/// </param>
		public override void  execute(Beltara.Scope.Support.INormalizedVector wfm, WindowSelector w)
		{
		        double[] wfm_mantissas = null;
			wfm_mantissas = new double[wfm.Count];
                        wfm_mantissas = wfm.ToArray();
			w.execute();
			
			float wfmScale = 1.0F;
			float wfmOffset = 0.0F;
			setImagX(setupZeroFillVector(wfm_mantissas, w,wfmScale, wfmOffset));
			// getRealX returns aWindow.Data, so this must be set before scrambling and the window
			// buffer is overwritten by the spectrum.
			aWindow = w;
			scrambleTheData();
			FrequencyInterval = SampleRate / getFftLength();
			// Setup required complex basis functions (must be done first)
			if (getComplexBasisFlag())
			{
				initializeComplexBasis();
				setComplexBasisFlag(false);
			}
			mixedRadixFft();
			
		}
		protected internal virtual bool getComplexBasisFlag()
		{
			return complexBasisFlag;
		}
		
		/// <summary>
		/// The real spectrum lives in the selector's window data buffer; aWindow is null until an
		/// execute runs.
		/// </summary>
		public override double[] getRealX()
		{
			return aWindow.Data;
		}
		/// <summary> Perform any initialization of the members of this class</summary>
		protected internal override void  initialize(System.String aName, int maxFFTSize)
		{
			base.initialize(aName, maxFFTSize);
			
			BasisImag = new double[maxFFTSize];
			BasisReal = new double[maxFFTSize];
		}
		// Set up complex basis array
		internal virtual void  initializeComplexBasis()
		{
			double[] arrayReal = BasisReal;
			double[] arrayImag = BasisImag;
			double fftLength = getFftLength();
			int i = 0;
			double delta = twoPi / fftLength;
			
			for (i = 0; i < fftLength; i++)
			{
				// Twiddle k is e^(-2πik/N), stored in single precision.
				arrayReal[i] = (float) System.Math.Cos(i * delta);
				arrayImag[i] = (float) (- System.Math.Sin(i * delta));
			}
		}
		
		protected internal override void  initializeFftLengths()
		{
			double[] lengthArray = new double[]{32.0, 40.0, 50.0, 64.0, 80.0, 100.0, 125.0, 128.0, 160.0, 200.0, 256.0, 320.0, 400.0, 500.0, 512.0, 625.0, 640.0, 800.0, 1000.0, 1250.0, 1280.0, 1600.0, 2000.0, 2500.0, 2560.0, 3125.0, 3200.0, 4000.0, 5000.0, 6250.0, 6400.0, 8000.0, 10000.0, 12500.0, 12800.0, 15625.0, 16000.0, 20000.0, 25000.0, 31250.0, 40000.0, 50000.0, 62500.0, 100000.0, 125000.0, 128000.0, 160000.0, 200000.0, 250000.0, 312500.0, 400000.0, 500000.0, 625000.0, 1000000.0, 1250000.0, 1280000.0, 1600000.0, 2000000.0, 2500000.0, 3125000.0, 4000000.0, 8000000.0, 12500000.0, 15625000.0, 16000000.0};
			ValidFftLengths = lengthArray;
		}
		/// <summary>
		/// Runs the radix-5 stages first and the radix-2 stages after, matching the digit order
		/// used by the scramble.
		/// </summary>
		private void  mixedRadixFft()
		{
			int N = getFftLength();
			int length = N;
			
			while (length % 5 == 0)
			{
				length /= 5;
				stage5(length);
			}
			while (length % 2 == 0)
			{
				length /= 2;
				stage2(length);
			}
			double[] realX = getRealX();
			double[] imagX = getImagX();
			
			// Divides by N, so a constant input of 1 gives a DC bin of 1.
			float scale = 1.0f / N;
			
			for (length = 0; length < N; length++)
			{
				realX[length] *= scale;
				imagX[length] *= scale;
			}
		}
		///<summary> Scramble data using index table. 
		///</summary>
		private void  scrambleTheData()
		{
			double[] realX = getRealX();
			double[] imagX = getImagX();
			
			int fftLength = getFftLength();
			// Index table length = max number of supported factors
			
			int numberOfDigits = 17;
			int n0 = 0, n1 = 0, n2 = 0, n3 = 0, n4 = 0, n5 = 0, n6 = 0, n7 = 0, n8 = 0, n9 = 0;
			int n10 = 0, n11 = 0, n12 = 0, n13 = 0, n14 = 0, n15 = 0, n16 = 0;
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
			while (divisor != 1)
			{
				divisor /= 2;
				factor[iCount] = 2;
				increment[iCount] = divisor;
				iCount++;
			}
			
			int index0, index1, index2, index3, index4, index5, index6, index7, index8;
			int index9, index10, index11, index12, index13, index14, index15, index16;
			int sortedCount = 0;
			
			for (n16 = 0; n16 < factor[16]; n16++)
			{
				index16 = n16 * increment[16];
				for (n15 = 0; n15 < factor[15]; n15++)
				{
					index15 = index16 + n15 * increment[15];
					for (n14 = 0; n14 < factor[14]; n14++)
					{
						index14 = index15 + n14 * increment[14];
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
				}//n15
			}//n16
		}
		public virtual void  setComplexBasisFlag(bool newValue)
		{
			complexBasisFlag = newValue;
		}
		public override void  setFftLength(int newValue)
		{
			// The basis is rebuilt only when the requested width differs from the current length;
			// a width that rounds to the same length still goes through the base call.
			if (newValue != getFftLength())
			{
				base.setFftLength(newValue);
				initializeComplexBasis();
			}
		}
		// We need to do ngroup different 2-point butterflies.
		// Between them, we increment one of the pointers by column_jump
		// and the other by column_jump+1.  This causes the increment by 
		// 1/2 row for each new block, causing us to go between two adjacent
		// positions for each basis element.
		
		internal virtual void  stage2(int ngroups)
		{
			// ngroups independent blocks of N/ngroups points; each block's butterflies pair points
			// half a block apart, with twiddles spaced N/blocklen.
			int N = getFftLength();
			int blocklen = N / ngroups;
			int nblks_per_row = blocklen / 2;
			int twid_step = N / 2 / nblks_per_row;
			int b0 = 0, n, i;
			
			for (n = 0; n < ngroups; n++)
			{
				int tempb0 = b0;
				int b1 = 0;
				for (i = 0; i < nblks_per_row; i++)
				{
					butterflyRadix2(tempb0, tempb0 + nblks_per_row, b1);
					tempb0 += 1;
					b1 += twid_step;
				}
				b0 += blocklen;
			}
		}
		
		//     Blk:  0  1  2  3  4|5  6  7  8  9|10 11 12 13 14|15 16 17 18 19|20 21 22 23 24
		//     Idx: (0, 5,10,15,20)-pt.0 
		//           1, 6,11,16,21-pt.1
		//           2, 7,12,17,22-pt.2
		//           3, 8,13,18,23-pt.3
		//           4, 9,14,19,24-pt.4 
		//
		// We need to do ngroup different 5-point butterflies.
		// Between them, we increment one of the pointers by column_jump
		// and the other by column_jump+1.  This causes the increment by 
		// 1/5 row for each new block, causing us to go between two adjacent
		// positions for each basis element.
		
		internal virtual void  stage5(int ngroups)
		{
			int N = getFftLength();
			int blocklen = N / ngroups;
			int nblks_per_row = blocklen / 5;
			// For N = 25 and ngroups = 1, blocklen is 25, there are 5 butterflies with stride 5,
			// and the twiddle step is 1.
			int twid_step = N / 5 / nblks_per_row;
			int b0 = 0, n, i;
			
			for (n = 0; n < ngroups; n++)
			{
				int tempb0 = b0;
				int b1 = 0;
				for (i = 0; i < nblks_per_row; i++)
				{
					butterflyRadix5(tempb0, nblks_per_row, b1);
					tempb0 += 1;
					b1 += twid_step;
				}
				b0 += blocklen;
			}
		}
	}
}
