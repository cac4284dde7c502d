namespace Beltara.Scope.Applications.DPOPower.OutputAnalysis.SpectralAlgorithms
{
	using System;
	/// <summary>
	/// Window to implement  the BELTARA non-symmetric Pickerd Window
	/// </summary>
	public class WindowPickerd : Window
	{
		#region constructor
		public WindowPickerd(string type, int aLength) : base(type, aLength)
		{
			RbwInBins = 2.4;
		} // WindowPickerd
		#endregion

		#region system api methods
		public override double[] execute(int aLength, double[] data)
		{
			return beltaraNonSymetricWindow(aLength, data);
		} // execute

		/// <summary>
		/// Calculate the BELTARA Nonsymetric Pickerd window coefficients.
		/// </summary>
		private double[] beltaraNonSymetricWindow(int length, double[] aW)
		{
			// Some of the multipliers below might look weird. They are intended
			// to make the window scalable.
			double factor = 4.30461857905;

			double locLength = (double)length;
			int arrayLength = length;
			double confYcalc = (locLength - 1) / 5.0;
			double confTcalc = (locLength - 1) / 3.0;
			// All the slopes and offsets scale with length, so the shape stays the same at any N.
			double multovYcaclc = 0.03125 * locLength;
			double multovTcaclc = 0.5 * locLength;
			double wSuperval = - 12;
			double voltaConstCalc = Math.Pow(2.0, - (locLength / 5 - confYcalc + confTcalc / 2.0) / multovYcaclc);
			double voltaConstCalc_multTcalc = Math.Pow(2.0, - (locLength / 5 - confYcalc - confTcalc / 2.0) / multovTcaclc);
			double voltaConstCalc_sum = (1 / (1 + voltaConstCalc) * (1 - 1 / (1 + voltaConstCalc_multTcalc)));
			// Scales the peak of the product of the two sigmoids, raised to the 12th power, to a
			// set level.
			double HalfvoltaConstr = factor * Math.Pow(voltaConstCalc_sum, wSuperval);
			// index calc
			voltaConstCalc = - confYcalc + confTcalc / 2.0;
			voltaConstCalc_multTcalc = - confYcalc - confTcalc / 2.0;
			double wval = 0.0;
			double W_VAL2 = 0.0;
			int this_Tstep = 0;
			//WValCalc is calculation for W(n)
			for (this_Tstep = 0; this_Tstep < arrayLength; this_Tstep++)
			{
				// The product of a rising sigmoid and a falling sigmoid, which makes the window
				// asymmetric.
				wval = 1 / (1 + Math.Pow(2.0, - (this_Tstep + voltaConstCalc) / multovYcaclc));
				W_VAL2 = 1 - 1 / (1 + Math.Pow(2.0, - (this_Tstep + voltaConstCalc_multTcalc) / multovTcaclc));
				aW[this_Tstep] = (float)(HalfvoltaConstr * Math.Pow(wval * W_VAL2, -wSuperval));
			} // for (this_Tstep = 0; this_Tstep < arrayLength; this_Tstep++)
			return aW;
		} // nonSymmetricWindow
		#endregion
	} // WindowPickerd
}
