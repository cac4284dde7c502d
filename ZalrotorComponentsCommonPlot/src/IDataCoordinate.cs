namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Defines a data coordinate interface.
    /// </summary>
    public interface IDataCoordinate
    {
        /// <summary>
        /// Gets or sets the X coordinate.
        /// </summary>
        double X {get; set;}
        
        /// <summary>
        /// Gets or sets the Y coordinate.
        /// </summary>
        double Y {get; set;}
        
        /// <summary>
        /// Gets or sets the Z coordinate.
        /// </summary>
        double Z {get; set;}
    }
}
