namespace Zalrotor.Components.Common.Plot
{
	/// <summary>
	/// A class that defines a data coordinate
	/// </summary>
	public class DataCoordinate : IDataCoordinate
	{
		/// <summary>
		/// Values are stored as given, with no range check; NaN and infinities are accepted.
		/// </summary>
		protected double x;
		protected double y;
		protected double z;

		/// <summary>
		/// The single dimension value of the coordinate
		/// </summary>
		public double X
		{
			// The coordinate is mutable, so a shared instance changes for every holder.
			set { x = value; }
			get { return x; }
		}

		/// <summary>
		/// The two dimension Y value of the coordinate
		/// </summary>
		public double Y
		{
			set { y = value; }
			get { return y; }
		}
		
		/// <summary>
		/// The three dimension Z value of the coordinate
		/// </summary>
		public double Z
		{
			set { z = value; }
			get { return z; }
		}
		
		/// <summary>
		/// A constructor for a data coordinate
		/// </summary>
		/// <param name="_x">The single dimension value of the coordinate</param>
		/// <param name="_y">The two dimension Y value of the coordinate</param>
		/// <param name="_z">The three dimension Z value of the coordinate</param>
		public DataCoordinate(double _x, double _y, double _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
	}
}
