/*
 * Runs a window function, chosen by name, over a buffer that is allocated once at construction
 * with the initial length and is not resized when Length changes. Type and Length each keep their
 * previous value for the change flags. The four window objects are held only through the setters,
 * so each kind used must be set before execute reaches it.
 */
namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	/// <summary>
	/// Class to select from the ArrayCalculator and implement a
	/// wide range of windowing functions including:<p>
	///
	/// Gaussian
	/// Rectangular
	/// Hamming
	/// Hanning
	/// Blackman
	/// Beltara Pickerd
	/// Blackman-Harris
	/// Kaiser-Bessel
	/// Flattop 2<p>
	/// </summary>
	public class WindowSelector
	{
		#region fields/constructor
		private double[] data;

		private WindowGaussian gaussian;
		private WindowPickerd pickerd;
		private WindowRectangular rectangle;
		private WindowCosineSeries cosineSeries;

		private string type;
		private int length;

		protected internal string prevType;

		protected internal int prevLength;
		#endregion

		#region properties
		public virtual double[] Data
		{
			get => data;
			set => data = value;
		}

		public virtual int Length
		{
			get => length;
			set
			{
				// Keeps the old value so LengthChanged can compare. Right after construction
				// prevLength is 0, so LengthChanged is true for any nonzero initial length.
				prevLength = length;
				length = value;
			}
		}

		protected internal virtual int PrevLength
		{
			get => prevLength;
			set => prevLength = value;
		}

		protected internal virtual string PrevType
		{
			get => prevType;
			set => prevType = value;
		}

		public virtual string Type
		{
			get => type;
			set
			{
				prevType = type;
				type = value;
			}
		}

		public virtual bool LengthChanged
		{
			get => !(length == prevLength);
		}

		public virtual bool TypeChanged
		{
			get
			{
				// After the first assignment prevType is null, so this returns true until Type is
				// assigned again.
				return !type.Equals(prevType);
			}
		}
		#endregion

		#region constructor
		public WindowSelector(string windowType, int length)
		{
			initialize(windowType, length);
		} // WindowSelector
		#endregion

		#region system api methods
		public virtual void execute()
		{
			int aLength = Length;
			if (LengthChanged)
			{
				// Reassigning the same value copies it into prevLength, which makes LengthChanged
				// false. Type is reassigned below for the same effect on TypeChanged.
				Length = aLength;
				// so the length will be recalculated
			}

			int dlength;
			// Every window is limited to the buffer size, so none writes past the end of
			// Data if it is shorter than aLength.
			if (aLength > Data.Length)
			{
				// For example, a buffer built with 1024 and Length later set to 2048 gives dlength
				// 1024.
				dlength = data.Length;
			}
			else
			{
				dlength = aLength;
			}
			string tstype = Type;
			Type = tstype;
			// Matching uses the lower-cased name, so "Hanning" and "hanning" both select a window.
			// A name that matches no branch leaves Data untouched.
			tstype = Type.ToLower();
			if (tstype.Equals("gaussian"))
			{
				getGaussian().execute(dlength, Data);
			}
			else
			{
				if (tstype.Equals("pickerd"))
				{
					getPickerd().execute(dlength, Data);
				}
				else
				{
					if (tstype.Equals("rectangular"))
					{
						getRectangle().execute(dlength, Data);
					}
					else
					{
						if (tstype.Equals("hamming") || tstype.Equals("hanning") || tstype.Equals("blackman") || tstype.Equals("black-harris") || tstype.Equals("kaiser-bessel") || tstype.Equals("flattop2"))
						{
							// Type is passed on in its original case because WindowCosineSeries
							// looks its coefficients up by exact key. Only the table's spelling,
							// such as "Hanning", finds coefficients.
							getCosineSeries().WindowType = Type;
							getCosineSeries().execute(dlength, Data);
						}
					}
				}
			}
		} // execute

		private WindowCosineSeries getCosineSeries()
		{
			return cosineSeries;
		} // getCosineSeries

		private WindowGaussian getGaussian()
		{
			return gaussian;
		} // getGaussian

		private WindowPickerd getPickerd()
		{
			return pickerd;
		} // getPickerd

		private WindowRectangular getRectangle()
		{
			return rectangle;
		} // getRectangle

		private void initialize(string windowType, int length)
		{
			Data = new double[length];
			Type = windowType;
			Length = length;
		} // initialize

		public virtual void setCosineSeries(WindowCosineSeries newValue)
		{
			this.cosineSeries = newValue;
		} // setCosineSeries

		public virtual void setGaussian(WindowGaussian newValue)
		{
			this.gaussian = newValue;
		} // setGaussian

		public virtual void setPickerd(WindowPickerd newValue)
		{
			this.pickerd = newValue;
		} // setPickerd

		public virtual void setRectangle(WindowRectangular newValue)
		{
			this.rectangle = newValue;
		} // setRectangle
		#endregion
	} // WindowSelector
}
