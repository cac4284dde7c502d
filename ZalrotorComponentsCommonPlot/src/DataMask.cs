/*
 * Holds one polygon mask: an id, fill and border styling, a read-only flag, an array of data
 * coordinates, and the smallest and largest X, Y and Z over those coordinates. UpdateMinMax
 * computes the extents in the constructor and again only when the whole array is replaced through
 * DataMaskDataCoordinates. Changing elements of the array in place therefore leaves the extents
 * stale. The array is kept by reference, not copied.
 */
using System;
using System.Drawing;
using System.Linq;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// A filled polygon mask in data coordinates, with cached extents computed at
    /// construction and whenever the coordinates are replaced.
    /// </summary>
    public class DataMask : IDataMask, IDisposable
    {
        #region Data Members

        protected string id = string.Empty;
        protected Color fillColor = Color.Blue;
        protected Color borderColor = Color.Blue;
        protected float borderThickness = 1;
        protected IDataCoordinate[] dataCoordinates;
        protected bool isReadOnly = false;
        /// <summary>
        /// All six extents start at double.MinValue, the minima included. They keep those values if
        /// the mask is built with null or empty coordinates, because UpdateMinMax then returns
        /// early.
        /// </summary>
        protected double xMax = double.MinValue;
        protected double yMax = double.MinValue;
        protected double zMax = double.MinValue;
        protected double xMin = double.MinValue;
        protected double yMin = double.MinValue;
        protected double zMin = double.MinValue;

        #endregion


        #region Constructor(s)

        /// <summary>
        /// The read-only flag does not block this first assignment; it only stops later replacement
        /// through DataMaskDataCoordinates. The id is fixed here because Id has no setter.
        /// </summary>
        public DataMask(string _id, IDataCoordinate[] _dataCoordinates,
                        bool _isReadOnly)
        {
            id = _id;
            isReadOnly = _isReadOnly;
            dataCoordinates = _dataCoordinates;
            UpdateMinMax();
        }

        #endregion


        #region Public Properties

        public virtual string Id
        {
            get { return id; }
        }

        public virtual Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public virtual Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public virtual float BorderThickness
        {
            get { return borderThickness; }
            set { borderThickness = value; }
        }

        /// <summary>
        /// Silently ignores assignment when read-only. When writable, setting new coordinates
        /// calls UpdateMinMax so the extents describe the new coordinates.
        /// </summary>
        public virtual IDataCoordinate[] DataMaskDataCoordinates
        {
            get { return dataCoordinates; }
            set
            {
                if (!isReadOnly)
                {
                    dataCoordinates = value;
                    UpdateMinMax();
                }
            }
        }

        public virtual bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public virtual double XMax
        {
            get { return xMax; }
        }

        public virtual double YMax
        {
            get { return yMax; }
        }

        public virtual double ZMax
        {
            get { return zMax; }
        }

        public virtual double XMin
        {
            get { return xMin; }
        }

        public double YMin
        {
            get { return yMin; }
        }

        public virtual double ZMin
        {
            get { return zMin; }
        }
        #endregion


        #region Protected Methods

        protected virtual void UpdateMinMax()
        {
            if (dataCoordinates == null || dataCoordinates.Length == 0)
            {
                return;
            }
            // Seeding from the first coordinate keeps the fold correct for any values. For points
            // (1,5,0), (-3,2,0) and (4,7,0) the loop gives X from -3 to 4 and Y from 2 to 7.
            xMax = dataCoordinates[0].X;
            xMin = dataCoordinates[0].X;
            yMax = dataCoordinates[0].Y;
            yMin = dataCoordinates[0].Y;
            zMax = dataCoordinates[0].Z;
            zMin = dataCoordinates[0].Z;

            foreach (IDataCoordinate _coord in dataCoordinates)
            {
                xMax = System.Math.Max(xMax, _coord.X);
                yMax = System.Math.Max(yMax, _coord.Y);
                zMax = System.Math.Max(zMax, _coord.Z);
                xMin = System.Math.Min(xMin, _coord.X);
                yMin = System.Math.Min(yMin, _coord.Y);
                zMin = System.Math.Min(zMin, _coord.Z);
            }
        }

        #endregion


        #region IDisposable Implementation

        public virtual void Dispose()
        {
            // Only drops the coordinate reference. The extents keep their last values, and
            // DataMaskDataCoordinates returns null afterwards.
            dataCoordinates = null;
        }

        #endregion
    }
}
