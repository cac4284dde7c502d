using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// IDataMask interface.
    /// </summary>
    public interface IDataMask : IDisposable
    {
        /// <summary>
        /// Gets the string identifier for this IDataMask.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets or sets the mask fill color.
        /// </summary>
        Color FillColor { get; set; }

        /// <summary>
        /// Gets or sets the mask border color.
        /// </summary>
        Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the mask border thickness.
        /// </summary>
        float BorderThickness { get; set; }

        /// <summary>
        /// Gets or sets the IDataMask's IDataCoordinates.
        /// </summary>
        IDataCoordinate[] DataMaskDataCoordinates { get; set; }

        /// <summary>
        /// Returns an indication whether the IDataMask can be modified.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Gets the maximum X value of all IDataCoordinates.
        /// </summary>
        double XMax { get; }

        /// <summary>
        /// Gets the maximum Y value of all IDataCoordinates.
        /// </summary>
        double YMax { get; }

        /// <summary>
        /// Gets the maximum Z value of all IDataCoordinates.
        /// </summary>
        double ZMax { get; }

        /// <summary>
        /// Gets the minimum X value of all IDataCoordinates.
        /// </summary>
        double XMin { get; }

        /// <summary>
        /// Gets the minimum Y value of all IDataCoordinates.
        /// </summary>
        double YMin { get; }

        /// <summary>
        /// Gets the minimum Z value of all IDataCoordinates.
        /// </summary>
        double ZMin { get; }
    }
}
