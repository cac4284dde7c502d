using System;

namespace Beltara.Scope.Applications.Common.Interfaces
{
    ///<summary>
    ///Defines the attribute to get the coordinates of the control
    ///</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
    public class LocationAttribute : Attribute
    {
        #region Private Members

        /// <summary>
        /// Private Members 
        /// </summary>
        private int xCoordinate;
        private int yCoordinate;

        #endregion Private Members

        #region Constructor

        ///<summary>
        ///Constructor for LocationAttribute
        ///</summary>
        ///<param name="xCoordinate">xCoordinate</param>
        ///<param name="yCoordinate">yCoordinate</param>
        public LocationAttribute(int xCoordinate, int yCoordinate)
        {
            // Coordinates are stored unvalidated. Negative values are accepted.
            this.xCoordinate = xCoordinate;
            this.yCoordinate = yCoordinate;
        }

        ///<summary>
        ///Constructor for LocationAttribute with yCoordinate 0
        ///</summary>
        ///<param name="xCoordinate">xCoordinate</param>
        public LocationAttribute(int xCoordinate)
            : this(xCoordinate, 0)
        {
        }

        #endregion Constructor

        #region Public Properties

        ///<summary>
        ///Public property to set and get the xCoordinate
        ///</summary>
        public int XCoordinate
        {
            get { return xCoordinate; }
            set { xCoordinate = value; }
        }

        ///<summary>
        ///Public property to set and get the yCoordinate
        ///</summary>
        public int YCoordinate
        {
            get { return yCoordinate; }
            set { yCoordinate = value; }
        }

        #endregion Public Properties
    }
}
