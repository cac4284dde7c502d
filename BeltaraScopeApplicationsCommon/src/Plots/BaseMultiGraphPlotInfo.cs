/*
 * Holds several named curves for one plot in a dictionary from name to graph data, plus a separate
 * list that remembers the order in which names were first added, which is the order GraphDataNames
 * reports. Both collections change together in the indexer setter, RemoveGraphData and Clear.
 * Whenever a stored graph is replaced or removed, this class disposes it, so callers must not keep
 * using a graph after it has been replaced here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Beltara.Scope.Applications.Common.Interfaces;

namespace Beltara.Scope.Applications.Common.Plots
{
    public class BaseMultiGraphPlotInfo: BasePlotInfo, IMultiGraphPlotInfo
    {
        private List<string> m_graphKeyNames = new List<string>();
        private Dictionary<string, IGraphData> m_graphData = new Dictionary<string, IGraphData>();

        /// <summary>
        /// constructor
        /// </summary>
        public BaseMultiGraphPlotInfo()
        {
            Initialize();
        }

        public BaseMultiGraphPlotInfo(PlotType plotType, string displayName)
            :base(plotType,displayName)
        {
            Initialize();
        }
        
        #region IMultiGraphPlotInfo Members

        public int GraphDataCount
        {
            get 
            {
                return m_graphData.Count; 
            }
        }

        public IGraphData this[string keyName]
        {
            get
            {
                // An unknown key throws KeyNotFoundException; check GraphDataNames first.
                return m_graphData[keyName];
            }
            set
            {
                if (m_graphData.ContainsKey(keyName))
                {
                    // Disposing is skipped when the same object is stored again, since that would
                    // clear the arrays of the graph being kept.
                    if (!object.ReferenceEquals(m_graphData[keyName], value))
                    {
                        m_graphData[keyName].Dispose();
                    }
                    // The order list already has this key, so it is not added again.
                    m_graphData[keyName] = value;
                }
                else
                {
                    // An empty name is silently not stored; a null name has already thrown
                    // ArgumentNullException from ContainsKey.
                    if (keyName != string.Empty)
                    {
                        m_graphData.Add(keyName, value);
                        m_graphKeyNames.Add(keyName);
                    }
                }
            }
        }

        public string[] GraphDataNames
        {
            get
            {
                return m_graphKeyNames.ToArray();
            }
        }

        private void Initialize()
        {
            GraphType = GraphType.Multiple;
        }

        public bool RemoveGraphData(string graphName)
        {
            bool status = false;
            if (m_graphData.ContainsKey(graphName))
            {
                IGraphData data=m_graphData[graphName];
                // Disposed before removal, so a caller still holding this graph finds its arrays
                // null.
                data.Dispose();
                m_graphData.Remove(graphName);
                m_graphKeyNames.Remove(graphName);
                status = true;
            }
            return status;
        }

        #endregion

        #region IPlotInfo Members

        /// <summary>
        /// This method adds Graph Data, CurrentPowerPlotInfo.AddGraphData(Xlist,Ylist,new string[] {"Source 1", "Source 2", "Source 3"});
        /// </summary>
        /// <param name="xList"></param>
        /// <param name="yList"></param>
        /// <param name="keyArray"></param>
        /// <param name="GraphColor"></param>
        public void AddGraphData(IList<double[]> xList, IList<double[]> yList, string[] keyArray,Color[] GraphColor)
        {
            int graphCount = keyArray.Length;
            // All four lengths must match or nothing is added and no error is raised; three keys
            // with two colors, for example, add none.
            if (xList.Count == graphCount && yList.Count == graphCount && GraphColor.Length == graphCount)
            {
                for (int i = 0; i < keyArray.Length; i++)
                {
                    // Going through the indexer means a key already present is replaced and its
                    // old graph disposed.
                    this[keyArray[i]] = new BaseGraphData(keyArray[i], xList[i], yList[i], GraphColor[i]);
                }
            }
        }
        #endregion

        public override void Clear()
        {
            base.Clear();
            if (m_graphData != null)
            {
                foreach (KeyValuePair<string, IGraphData> data in m_graphData)
                {
                    data.Value.Dispose();
                }
                m_graphData.Clear();
            }
            if (m_graphKeyNames != null)
            {
                m_graphKeyNames.Clear();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    base.Dispose(disposing);
                    // After disposal both collections are null; Clear checks for that, but the
                    // indexer, GraphDataCount and GraphDataNames would throw.
                    m_graphData=null ;
                    m_graphKeyNames =null ;
                }
            }
        }

    }
}
