using System;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// Maps a value within a range onto an ordered colour array and blends between neighbouring
    /// colours.
    /// </summary>
    public class ColorMap
    {
        #region Delegate Implementation


        /// <summary>
        /// Gets/Sets color map colors
        /// </summary>
        public Color[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        #endregion

        /// <summary>
        /// The array must be non-empty; GetColor and SetColor index it without checks.
        /// </summary>
        protected Color[] colors;

        /// <summary>
        /// Get color map instance
        /// </summary>
        /// <param name="_colors">Color map colors</param>
        public ColorMap(Color[] _colors)
        {
            colors = _colors;
        }

        /// <summary>
        /// Gets color based on the position within the color map
        /// </summary>
        /// <param name="_position">Position within the color map</param>
        /// <param name="_maxPosition">Id of last color map</param>
        /// <param name="_minPosition">Id of first color map</param>
        /// <returns>color contained within the color map</returns>
        public Color GetColor(double _position, double _maxPosition, double _minPosition)
        {
            // step is the value's share of the range; equal min and max divide by zero and give
            // infinity or NaN.
            double step = (_position - _minPosition) / (_maxPosition - _minPosition);
            // Flooring picks the slot containing the value; e.g. step 0.3 with 4 colours gives index 1, clamped
            // into the array.
            int index1 = (int)Math.Floor(step * colors.Length);
            index1 = index1 < 0 ? 0 : index1;
            index1 = index1 >= colors.Length ? colors.Length - 1 : index1;

            // The second colour is the next slot, clamped so the last colour blends with itself.
            int index2 = index1 + 1;
            index2 = index2 < 0 ? 0 : index2;
            index2 = index2 >= colors.Length ? colors.Length - 1 : index2;

            // start and end are the slot boundaries as fractions; e.g. indices 1 and 2 of 4 give
            // 0.25 and 0.5.
            float start = (float)index1 / (float)colors.Length;
            float end = (float)index2 / (float)colors.Length;

            // When both indices are the last colour the span is zero and the position is set to 1,
            // returning that colour.
            float position = end - start > 0 ? (float)((step - start) / (end - start)) : 1.0f;
            return GetColor(colors[index1], colors[index2], position);
        }


        /// <summary>
        /// Set color on the linear gradient brush based on the position within the color map
        /// </summary>
        /// <param name="_brush">LinearGradientBrush</param>
        /// <param name="_position">Position within the color map</param>
        /// <param name="_maxPosition">Id of last color map</param>
        /// <param name="_minPosition">Id of first color map</param>
        public void SetColor(ref System.Drawing.Drawing2D.LinearGradientBrush _brush , double _position, double _maxPosition, double _minPosition)
        {
            if (_brush == null)
                return;

            // Index selection like GetColor, but rounding to the nearest slot; only the two neighbouring colours are set on the
            // brush, with no blend position applied.
            double step = (_position - _minPosition) / (_maxPosition - _minPosition);
            int index1 = (int)Math.Round(step * colors.Length);
            index1 = index1 < 0 ? 0 : index1;
            index1 = index1 >= colors.Length ? colors.Length - 1 : index1;

            int index2 = index1 + 1;
            index2 = index2 < 0 ? 0 : index2;
            index2 = index2 >= colors.Length ? colors.Length - 1 : index2;

            float start = (float)index1 / (float)colors.Length;
            float end = (float)index2 / (float)colors.Length;

            _brush.LinearColors = new Color[] { colors[index1], colors[index2] };
        }

        /// <summary>
        /// Gets color component based on the start color, end color and position
        /// within the color map
        /// </summary>
        /// <param name="_startColor">start color</param>
        /// <param name="_endColor">end color</param>
        /// <param name="_position">position within the colormap</param>
        /// <returns>interpolated color</returns>
        private Color GetColor(Color _startColor, Color _endColor, double _position)
        {
            // Channel differences are signed, so the blend can move up or down per channel.
            double a = _endColor.A - _startColor.A;
            double r = _endColor.R - _startColor.R;
            double g = _endColor.G - _startColor.G;
            double b = _endColor.B - _startColor.B;

            // Casting to byte wraps rather than clamps if the position falls outside 0 to 1.
            return Color.FromArgb((byte)(_startColor.A + (_position * a)),
                                   (byte)(_startColor.R + (_position * r)),
                                   (byte)(_startColor.G + (_position * g)),
                                   (byte)(_startColor.B + (_position * b)));
        }
    }
}
