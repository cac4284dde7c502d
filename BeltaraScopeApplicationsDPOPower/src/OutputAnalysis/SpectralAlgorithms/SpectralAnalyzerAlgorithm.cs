using System ;
using System.Runtime.Remoting.Contexts ;

/// <summary> The base class for a spectral analyzer algorithm, which
/// provides a basic spectral computation based on an input waveform.  
/// 
/// This is an abstract class that provides for control of center frequency,
/// span and other parameters.  And a possible method "execute" which must
/// be provided by a subclass.
/// 
/// In the default case, the "execute" method is defined to do DFT
/// processing of the data.
/// </summary>
namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	/// <summary>
	/// Holds the shared settings of a spectral analysis (gate, span, center, averaging, units) and
	/// the two working arrays that subclasses fill and transform in place.
	/// </summary>
	public abstract class SpectralAnalyzerAlgorithm
	{
		protected internal double[] realX;
		protected internal double[] imagX;
		private double gatePosition;
		private int gatePositionInSamples;
		private double resolutionBandwidth;
		
		public virtual double CenterFreq
		{
			get
			{
				return centerFreq;
			}
			
			set
			{
				centerFreq = value;
			}
		}
		public virtual System.String DifferentiateState
		{
			get
			{
				return differentiateState;
			}
			
			set
			{
				differentiateState = value;
			}
		}
		public virtual System.String ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			
			set
			{
				errorMessage = value;
			}
		}
		public virtual double FreqSpan
		{
			get
			{
				return freqSpan;
			}
			
			set
			{
				freqSpan = value;
			}
		}
		public virtual double GatePosition
		{
			get
			{
				return gatePosition;
			}
			
			set
			{
				gatePosition = value;
			}
		}
		public virtual int GatePositionInSamples
		{
			get
			{
				return gatePositionInSamples;
			}
			
			set
			{
				gatePositionInSamples = value;
			}
		}
		public virtual double GateWidth
		{
			get
			{
				return gateWidth;
			}
			
			set
			{
				gateWidth = value;
			}
			
		}
		public virtual double GateWidthInSamples
		{
			get
			{
				return gateWidthInSamples;
			}
			
			set
			{
				gateWidthInSamples = value;
			}
		}
		public virtual int MaxNumAvg
		{
			get
			{
				return maxNumAvg;
			}
			
			set
			{
				maxNumAvg = value;
			}
		}
		public virtual int MinNumAvg
		{
			get
			{
				return minNumAvg;
			}
			
			set
			{
				minNumAvg = value;
			}
		}
		public virtual System.String Name
		{
			get
			{
				return name;
			}
			
			set
			{
				name = value;
			}
		}
		public virtual int NumAverages
		{
			get
			{
				return numAverages;
			}
			
			set
			{
				numAverages = value;
			}
		}
		public virtual double ResolutionBandwidth
		{
			get
			{
				return resolutionBandwidth;
			}
			
			set
			{
				resolutionBandwidth = value;
			}
		}
		public virtual int ResolutionNumAvg
		{
			get
			{
				return resolutionNumAvg;
			}
			
			set
			{
				resolutionNumAvg = value;
			}
		}
		public virtual double SampleRate
		{
			get
			{
				return sampleRate;
			}
			
			set
			{
				sampleRate = value;
			}
		}
		public virtual System.String Source
		{
			get
			{
				return source;
			}
			
			set
			{
				source = value;
			}
		}
		public virtual System.String ValueUnits
		{
			get
			{
				return valueUnits;
			}
			
			set
			{
				valueUnits = value;
			}
		}
		private double gateWidth = 1;
		private double numberOfDisplayColumns = 500;
		private double sampleRate = 1;
		private double centerFreq = 1;
		private double freqSpan = 1;
		private System.String errorMessage = "";
		private System.String valueUnits = "";
		private System.String name = "spectralAnalyzer1";
		private int numAverages = 1;
		private int maxNumAvg = 150;
		private int minNumAvg = 1;
		private int resolutionNumAvg = 1;
		protected internal double pi = System.Math.PI;
		protected internal double twoPi = 2.0 * System.Math.PI;
		
		private System.String differentiateState = "Off";
		private System.String source = "Ch1";
		private double gateWidthInSamples = 500;
		
		public SpectralAnalyzerAlgorithm(System.String aName, int maxFFTSize, int averageResolution, int minNumAvg, int maxNumAvg)
		{
			// Only the imaginary array is allocated here, sized to the largest FFT; it serves as
			// the input staging buffer before the data is reordered into the real array.
			setImagX(new double[maxFFTSize]);
			// go to the subclass version
			initialize(aName, maxFFTSize);
			this.MinNumAvg = minNumAvg;
			this.MaxNumAvg = maxNumAvg;
			ResolutionNumAvg = averageResolution;
		}
		/// <summary>
		/// Replaces each sample by the difference to its successor when DifferentiateState is "On";
		/// any other value, including "on", leaves the data untouched.
		/// </summary>
		public virtual void  differentiateSource(Beltara.Scope.Support.INormalizedVector aWfm)
		{
			// b_k = f_k+1 - f_k
			if (DifferentiateState.Equals("On"))
			{
				// The differences are written into this array, so the result only reaches the
				// caller if ToArray hands back the vector's own storage.
				double[] wfmData = aWfm.ToArray();
				int tempOverflow = 0;
				int aIndex = 0;
				for (; aIndex < wfmData.Length - 1; aIndex++)
				{
					// A difference clipped to plus or minus 32767 carries its excess into the next
					// sample, so a step of 40000 becomes 32767 followed by the next difference
					// plus 7233.
					int tempValue = (int) (tempOverflow + wfmData[aIndex + 1] - wfmData[aIndex]);
					if (tempValue > 32767)
					{
						tempOverflow = tempValue - 32767;
						tempValue = 32767;
					}
					else if (tempValue < - 32767)
					{
						tempOverflow = tempValue + 32767;
						tempValue = - 32767;
					}
					else
					{
						tempOverflow = 0;
					}
					// The cast to short keeps the stored values integral within the 16-bit range.
					wfmData[aIndex] = (short) tempValue;
				}
				// The last sample has no successor, so it is set to zero; an empty waveform makes
				// this index zero and throws.
				wfmData[aIndex] = 0;
			}
		}
		
		/// <summary> The method can fire Property Change Event.
		/// 
		/// </summary>
		/// <param name="propertyName">string which represents the property name.
		/// </param>
		/// <param name="oldValue">object which represents the old value.
		/// </param>
		/// <param name="newValue">object which represents the new value.
		/// 
		/// </param>
		public virtual void  firePropertyChange(System.String propertyName, System.Object oldValue, System.Object newValue)
		{
		}
		
		public virtual double[] getImagX()
		{
			return imagX;
		}
		public virtual double getNumberOfDisplayColumns()
		{
			return numberOfDisplayColumns;
		}
		public virtual double[] getRealX()
		{
			return realX;
		}
		/// <summary> Perform any initialization of the members of this class</summary>
		protected internal virtual void  initialize(System.String aName, int aSize)
		{
			Name = aName;
		}
		protected internal virtual void  setImagX(double[] newValue)
		{
			imagX = newValue;
			return;
		}
		public virtual void  setNumberOfDisplayColumns(double newValue)
		{
			numberOfDisplayColumns = newValue;
		}
		protected internal virtual void  setRealX(double[] newValue)
		{
			realX = newValue;
			return;
		}
		/// <summary> The methods "execute" provides controls for performing spectral analysis.
		/// 
		/// </summary>
		/// <param name="wfmData">a double[] for the internal waveform.
		/// </param>
		/// <param name="w">a object for the window waveform.
		/// </param>
		public abstract void execute(double[] wfmData, WindowSelector w);
	}
}
