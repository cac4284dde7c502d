using System.Drawing;

namespace Beltara.Scope.Applications.Common.Plots
{
    /// <summary>
    /// GetBarFillColor delegate, can be used to get the FillColor for Bars for BarCharts on case-by-case basis.
    /// </summary>
    /// <param name="_dataIndex">Index of the Result Data</param>
    /// <returns>Color in which the bar needs to be filled.</returns>
    public delegate Color GetBarFillColor(int _dataIndex);
}
