/*
 * Holds one curve of a plot: its name, its color, and the x and y arrays. The arrays are kept by
 * reference, not copied, so later changes to the caller's arrays show up here.
 * BaseMultiGraphPlotInfo creates one of these per key and disposes it when it is replaced or
 * removed.
 */
using System;
using Beltara.Scope.Applications.Common.Interfaces;
using System.Drawing;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BaseGraphData : IGraphData
    {
        private double[] xAxis;
        private double[] yAxis;
        private string name = string.Empty;
        /// <summary>
        /// Used when the parameterless constructor creates the instance and no color is set
        /// afterwards.
        /// </summary>
        private Color graphColor = Color.Yellow;
        protected bool disposed = false;
        
        public BaseGraphData()
        {
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="xAxis">xAxis</param>
        /// <param name="yAxis">yAxis</param>
        /// <param name="graphColor">graphColor</param>
        public BaseGraphData(string name, double[] xAxis, double[] yAxis, Color graphColor)
        {
            // The constructor assigns the name directly, so unlike the Name setter it accepts null
            // or blank text.
            this.name = name;
            this.xAxis = xAxis;
            this.yAxis = yAxis;
            this.graphColor = graphColor;

        }

        /// <summary>
        /// Name of the graph
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // A null, empty or whitespace value is ignored and the previous name stays.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    name = value;
                }
            }
        }

        /// <summary>
        /// X axis values of the graph
        /// </summary>
        public double[] XAxis
        {
            get
            {
                return xAxis;
            }
            set
            {
            xAxis =value;
            }
        }

        /// <summary>
        /// Y axis values of the graph
        /// </summary>
        public double[] YAxis
        {
            get
            {
                return yAxis;
            }
            set
            {
               yAxis=value;
            }
        }
       
        /// <summary>
        /// Color of the graph
        /// </summary>
        public Color GraphColor
        {
            get
            {
                return graphColor;
            }
            set
            {
               graphColor=value;
            }
        }

        /// <summary>
        /// Drops the array references so they can be collected; the disposed flag makes a second
        /// call do nothing, and name and color stay readable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    xAxis = null;
                    yAxis = null;
                }

                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
