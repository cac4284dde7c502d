/*
 * Data source for a harmonics bar chart that also decides how each bar and label looks.
 * GetAlphaComponent dims values whose parity (even or odd) is switched off, and both bar renderers
 * and the X-axis renderer call it with the harmonic number. GetBarFillColor picks the N/A, fail or
 * pass colour by comparing one data series against another at the same index. Both show flags
 * default to true, so nothing is dimmed until a caller turns one off.
 */
using System.Drawing;
using Zalrotor.Components.Common.Plot;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BarGraphDataSource : PlotDataSource
    {
        /// <summary>
        /// Show/Hide Even Harmonics in range chart
        /// </summary>
        private bool showEvenHarmonics = true;
        public bool ShowEvenHarmonics
        {
            get { return showEvenHarmonics; }
            set { showEvenHarmonics = value; }
        }
        /// <summary>
        /// Show/Hide Odd Harmonics in range chart
        /// </summary>
        private bool showOddHarmonics = true;
        public bool ShowOddHarmonics
        {
            get { return showOddHarmonics; }
            set { showOddHarmonics = value; }
        }

        /// <summary>
        /// Even values follow showEvenHarmonics and odd values follow showOddHarmonics. Visible
        /// values keep defaultAlpha and hidden ones get 50. Example: 3 with odd harmonics hidden
        /// gives 50. Negative odd values also count as odd, because -3 % 2 is -1.
        /// </summary>
        public int GetAlphaComponent(int _dataValue, int defaultAlpha)
        {
            if (((_dataValue ) % 2 == 0) && (showEvenHarmonics) ||
                    ((_dataValue ) % 2 != 0) && (showOddHarmonics))
            {
                return defaultAlpha;
            }
            else
            {
                return 100 / 2;
            }
        }
        public Color GetBarFillColor(int _dataIndex)
        {
            var dataMax = 175;

            // Index 0 always gets the N/A colour, whatever the data.
            if (_dataIndex == 0) 
            {
                return Color.FromArgb(dataMax, PlotColorConstants.NAColor);
            }

            int eFirst = 0;
            int eSecond = 1;
            bool eValid = false;

            // With two series, series 0 is compared to series 1; with four, series 2 is compared
            // to series 3. Any other count skips the comparison, and the bar gets the pass colour.
            if (DataSeriesCount == 2)
            {
                eFirst = 0;
                eSecond = 1;
                eValid = true;
            }
            else if (DataSeriesCount == 4)
            {
                eFirst = 2;
                eSecond = 3;
                eValid = true;
            }

            // The index must be inside the first series and both series must have the same length;
            // otherwise the bar falls through to the pass colour.
            if (eValid &&
                (_dataIndex >= 0) && (_dataIndex < dataSeriesList[eFirst].YAxisData.Length) &&
                (dataSeriesList[eFirst].YAxisData.Length == dataSeriesList[eSecond].YAxisData.Length))
            {
                // A value of zero in the first series means N/A. A value below the second series
                // means fail. Example: 3.2 against 5 gives the fail colour.
                if (dataSeriesList[eFirst].YAxisData[_dataIndex] == 0)
                {
                    return Color.FromArgb(dataMax, PlotColorConstants.NAColor);
                }
                else if (dataSeriesList[eFirst].YAxisData[_dataIndex] < dataSeriesList[eSecond].YAxisData[_dataIndex])
                {
                    return Color.FromArgb(dataMax, PlotColorConstants.FailColor);
                }
            }

            return Color.FromArgb(dataMax, PlotColorConstants.PassColor);
        }

    }
}
