using System;
using System.Drawing;
using System.Runtime.Remoting;
using Beltara.Scope.Applications.Common.Interfaces;
using Beltara.Scope.Applications.Common.Error;


namespace Beltara.Scope.Applications.Common.Interfaces
{
    /// <summary>
    /// Interface to data generated for plotting
    /// </summary>
    public interface IGraphData : IDisposable
    {
        /// <summary>
        /// Name of the Graph
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Color of the Graph
        /// </summary>
        Color GraphColor { get; set; }
        
        /// <summary>
        /// XAxis Values
        /// </summary>
        double[] XAxis { get; set; }

        /// <summary>
        ///  YAxis Values
        /// </summary>
        double[] YAxis { get; set; }

     }


}
