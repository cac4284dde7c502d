using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Bar settings; both colours currently follow the series colour, and the setters here raise no
    /// change event.
    /// </summary>
    public class DataSeriesBarRenderInfo : DefaultSeriesRenderInfo, IDataSeriesBarRenderInfo
    {
        #region Data Members

        protected double barThickness = 25;
        protected double barLength = 2;
        /// <summary>
        /// Has no setter here, so stays 0 unless a subclass assigns it.
        /// </summary>
        protected float borderWidth;

        #endregion


        #region Public Properties

        public virtual double BarThickness
        {
            get { return barThickness; }
            set { barThickness = value; }
        }

        public virtual double BarLength
        {
            get { return barLength; }
            set { barLength = value; }
        }

        /// <summary>
        /// Always true; overriding is the only way to change it.
        /// </summary>
        public virtual bool ExtendBarToAxis
        {
            get { return true; }
        }

        public virtual float BorderWidth
        {
            get
            {
                return borderWidth;
            }
        }

        #endregion


        #region Constructor(s)

        /// <summary>
        /// Default constructor. Init must be called prior to rendering.
        /// </summary>
        public DataSeriesBarRenderInfo()
        {
        }

        /// <summary>
        /// Creates an initialized render information object for the input data series.
        /// </summary>
        /// <param name="_series">Data series to render</param>
        public DataSeriesBarRenderInfo(IDataSeries _series)
            : base(_series)
        {
        }

        #endregion


        #region Bar Series Render Info Implementation

        /// <summary>
        /// The data index is ignored; every bar uses the series colour.
        /// </summary>
        public virtual Color GetBarFillColor(int _dataIndex)
        {
            // Simple rendering for now
            return color;
        }

        public virtual Color GetBarBorderColor(int _dataIndex)
        {
            return color;
        }

        #endregion
    }
}
