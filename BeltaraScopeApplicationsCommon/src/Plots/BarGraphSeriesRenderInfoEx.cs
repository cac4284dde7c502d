/*
 * Bar series render info whose fill colour can come from a caller-supplied delegate. Its
 * ExtendBarToAxis answer is settable through ExtendBar and defaults to true, so bars reach down to
 * the axis unless turned off.
 */
using System.Drawing;
using Zalrotor.Components.Common.Plot;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BarGraphSeriesRenderInfoEx : DataSeriesBarRenderInfo
    {
        private GetBarFillColor colorFillDelegate;
        public GetBarFillColor ColorFillDelegate
        {
            get { return colorFillDelegate; }
            set { colorFillDelegate = value; }
        }

        private bool extendBar = true;
        public override bool ExtendBarToAxis
        {
            get
            {
                return extendBar;
            }
        }

        public bool ExtendBar
        {
            get
            {
                return extendBar;
            }
            set
            {
                extendBar = value;
            }
        }
  
        /// <summary>
        /// A set delegate decides the colour for every index; otherwise the base colour is used.
        /// </summary>
        public override Color GetBarFillColor(int _dataIndex )
        {
            if (colorFillDelegate != null)
            {
                return colorFillDelegate(_dataIndex);
            }
            return base.GetBarFillColor(_dataIndex);
        }

    }
}
