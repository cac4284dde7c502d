/*
 * Holds the look of a highlight marker (symbol, size, optional image, border thickness and colors)
 * as plain get/set properties over protected fields with fixed defaults. Nothing is validated and
 * no event is raised on change; DefaultSeriesRenderInfo.Init creates one of these for each series
 * it initializes.
 */
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    public class DataHighlightMark : IDataHighlightMark
    {
        #region Data Members

        protected DataHighlightSymbol symbol = DataHighlightSymbol.DIAMOND;
        /// <summary>
        /// Size and BorderThickness accept any double, including zero or negative values, because
        /// no clamping happens here.
        /// </summary>
        protected double size = 10;
        protected Image image = null;
        protected double borderThickness = 1;
        protected Color borderColor = Color.Chartreuse;
        protected Color fillColor = Color.Coral;

        #endregion


        #region Public Properties

        public DataHighlightSymbol Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public double Size
        {
            get { return size; }
            set { size = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public double BorderThickness
        {
            get { return borderThickness; }
            set { borderThickness = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        #endregion
    }
}
