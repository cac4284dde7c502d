using System;

namespace Beltara.Scope.Applications.Common
{
    /// <summary>
    /// This class holds the attributes of the Plot.
    /// </summary>
    public class PlotTypeClass
    {
        /// <summary>
        /// Type of the Plot.
        /// </summary>
        private PlotType mPlotType;

        /// <summary>
        /// Pairs a plot type with the text shown for it; both can be changed after construction.
        /// </summary>
        private string displayName = string.Empty;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="type">Plot Type</param>
        /// <param name="displayName">Plot Display Name</param>
        public PlotTypeClass(PlotType type, string displayName)
        {
            mPlotType = type;
            this.displayName = displayName;
        }

        /// <summary>
        /// Gets or sets the type of the plot
        /// </summary>
        public PlotType PlotType
        {
            get { return mPlotType; }
            set { mPlotType = value; }
        }

        /// <summary>
        /// Gets or sets the displayName of the plot.
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

    }
}
