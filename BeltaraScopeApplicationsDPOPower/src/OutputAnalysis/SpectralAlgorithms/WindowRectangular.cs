namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	/// <summary>
	/// Window to implement  the Rectangular Window
	/// </summary>
	public class WindowRectangular : Window
	{
		#region constructor
		public WindowRectangular(string type, int aLength) : base(type, aLength)
		{
			RbwInBins = 0.89;
		} // WindowRectangular
		#endregion

		#region system api methods
		public override double[] execute(int aLength, double[] data)
		{
			// Fills only aLength entries, and the caller limits that to the data size.
			for (int i = 0; i < aLength; i++)
			{
				data[i] = 1.0;
			} // for (i = 0; i < ...
			return data;
		} // execute
		#endregion
	} // WindowRectangular
}
