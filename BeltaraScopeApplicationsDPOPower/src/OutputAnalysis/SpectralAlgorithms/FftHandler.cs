using System;

namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	
	/// <summary> Class manages the FFT and Hamming activities in the EnvelopeRipple application.
	/// 
	/// </summary>
	public class FftHandler
	{
		public virtual FftZeroFillMixedRadix FftZeroFillMixedRadix
		{
			get
			{
				return fftAlgo;
			}
			
		}
		public virtual WindowSelector WindowSelector
		{
			get
			{
				return aWindowSelector;
			}
			
		}
		private FftZeroFillMixedRadix fftAlgo;
		private System.String selectedWindow = "Rectangular";
		private WindowSelector aWindowSelector;
		/// <summary>
		/// Written by getFftHandler, which builds a separate handler each call.
		/// </summary>
		private FftHandler aFftHandler;
		private int maxFftLength;
		
		/// <summary> Constructor takes the length of the FFT to perform
		/// 
		/// </summary>
		/// <param name="fftLength">int which represents the length of FFT.
		/// 
		/// </param>
		public FftHandler(int fftLength)
		{
			
			initialize(fftLength);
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
			double[] validLengths = new double[]{32.0, 40.0, 50.0, 64.0, 80.0, 100.0, 125.0, 128.0, 160.0, 200.0, 256.0, 320.0, 400.0, 500.0, 512.0, 625.0, 640.0, 800.0, 1000.0, 1250.0, 1280.0, 1600.0, 2000.0, 2500.0, 2560.0, 3125.0, 3200.0, 4000.0, 5000.0, 6250.0, 6400.0, 8000.0, 10000.0, 12500.0, 12800.0, 15625.0, 16000.0, 20000.0, 25000.0, 31250.0, 40000.0, 50000.0, 62500.0, 100000.0, 125000.0, 128000.0, 160000.0, 200000.0, 250000.0, 312500.0, 400000.0, 500000.0, 625000.0, 1000000.0, 1250000.0, 1280000.0, 1600000.0, 2000000.0, 2500000.0, 3125000.0, 4000000.0, 8000000.0, 12500000.0, 15625000.0, 16000000.0};
			int n;
			
			// Same search as FftAlgorithm.computeFFTInputLength, with the table inlined; it must
			// stay identical to initializeFftLengths.
			for (n = - 1; (n < validLengths.Length) && (tempLength < inputLength) && (tempLength < 16000000);)
			{
				n++;
				tempLength = validLengths[n];
			}
			
			return (int) validLengths[Math.Max(n, 0)];
		}
		
		/// <summary> Initializes the FFT handler.</summary>
		public virtual void  initialize(int fftLength)
		{
			
			// Buffers are sized to the smallest supported length at least fftLength, so 300
			// allocates 320.
			maxFftLength = computeFFTInputLength(1, fftLength);
			// The FFT length is still zero here; setFftLength below rounds fftLength up with the
			// default interpolation ratio of 1.
			fftAlgo = new FftZeroFillMixedRadix("Myalgo", maxFftLength, 100, 2, 10);
			fftAlgo.setFftLength(fftLength);
			// The selector is sized to the actual FFT length, while the window objects below use
			// the buffer size.
			aWindowSelector = new WindowSelector(selectedWindow, fftAlgo.getFftLength());
			initializeWindows();
		}
		public FftHandler getFftHandler(int fftLength)
		{
			
			aFftHandler = null;
			aFftHandler = new FftHandler(fftLength);
			return aFftHandler;
		}
		
		public virtual void  initializeWindows()
		{
			WindowRectangular rectWindow = new WindowRectangular("aRectWindow", maxFftLength);
			
			aWindowSelector.setRectangle(rectWindow);
			WindowGaussian gaussWindow = new WindowGaussian("aGaussWindow", maxFftLength);
			
			aWindowSelector.setGaussian(gaussWindow);
			WindowPickerd beltaraWindow = new WindowPickerd("aBeltaraWindow", maxFftLength);
			
			aWindowSelector.setPickerd(beltaraWindow);
			WindowCosineSeries cosineWindow = new WindowCosineSeries("aCosWindow", maxFftLength);
			
			aWindowSelector.setCosineSeries(cosineWindow);
			
		}
	}
}
