/*
 * Base for window generators. It keeps the window name and the resolution bandwidth in bins that
 * each subclass sets, and leaves filling a sample buffer to execute.
 */
namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;
	/// <summary>
	/// Base class for windowing functions
	/// </summary>
	public abstract class Window
	{
		#region fields/constructor
		private string windowType = "aWindow";
		public double pi = Math.PI;
		public double pi2 = 2.0 * Math.PI;
		private double rbwInBins = 1.0;
		#endregion

		#region properties
		public virtual double RbwInBins
		{
			get => rbwInBins;
			set => rbwInBins = value;
		}

		public virtual string WindowType
		{
			get => windowType;
			set
			{
				string oldWindowType = windowType;
				windowType = value;
				// Every change goes through firePropertyChange, which does nothing unless a
				// subclass overrides it. This includes the change initialize makes during
				// construction.
				firePropertyChange("windowType", oldWindowType, value);
			}
		}
		#endregion

		#region constructor
		public Window(string type, int aLength)
		{
			initialize(type, aLength);
		} // Window
		#endregion

		#region system api methods
		public virtual void firePropertyChange(string propertyName, object oldValue, object newValue)
		{
		} // firePropertyChange

		public virtual void initialize(string type, int aLength)
		{
			WindowType = type;
		} // initialize
		#endregion

		#region abstract methods
		/// <summary>
		/// Implementations write aLength values into data and return it.
		/// </summary>
		abstract public double[] execute(int aLength, double[] data);
		#endregion
	} // Window
}
