/*
 * Keeps an ordered list of polygon masks and hands out ids from a counter shared by every
 * instance. Three derived views follow the list: the id array, the combined data extents and the
 * DataMaskListChanged event. List order is drawing order: the renderer walks DataMaskIDList from
 * first to last, so index 0 is painted first and the last index on top, and BringToFront,
 * SendToBack and Select reorder by rotating the list. Until InitPlot supplies a plot whose axes
 * have scales, GetPixelCoordinates returns null, so GetDataMasks finds nothing.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;

namespace Zalrotor.Components.Common.Plot
{
    public class DataMaskManager : IDataMaskManager, IDisposable
    {
        #region Private

        /// <summary>
        /// Static, so all managers draw from one sequence. The first id is "0", and ids are not
        /// reused after removal.
        /// </summary>
        protected static int idCounter = -1;

        #endregion


        #region Data Members

        /// <summary>
        /// Fill colors are handed out round-robin by counter value in AddDataMask. The array needs
        /// at least one entry, or the modulo there divides by zero.
        /// </summary>
        protected Color[] colorMap = { Color.Blue };
        protected List<IDataMask> dataMaskList = new List<IDataMask>();
        /// <summary>
        /// Ids in list order, rebuilt after adds, removals, clears and reorders. The renderer reads
        /// this array to decide drawing order.
        /// </summary>
        protected string[] dataMaskIdList = null;
        /// <summary>
        /// The extents are NaN until the first add. After that they are the union of the masks' own
        /// extents, recomputed only in AddDataMask and RemoveDataMask.
        /// </summary>
        protected double xMax = double.NaN;
        protected double yMax = double.NaN;
        protected double zMax = double.NaN;
        protected double xMin = double.NaN;
        protected double yMin = double.NaN;
        protected double zMin = double.NaN;
        /// <summary>
        /// Only a real change of value raises DataMaskListChanged. Nothing in the manager reads the
        /// flag itself.
        /// </summary>
        protected bool includeInPlotDataRange = true;
        protected IPlot plot = null;

        #endregion


        #region Constructor(s)

        public DataMaskManager()
        {
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Linear search that returns the first mask with an equal id. It returns null when none
        /// matches or after Dispose.
        /// </summary>
        public virtual IDataMask GetDataMask(string _id)
        {
            if (dataMaskList != null)
            {
                foreach (IDataMask _mask in dataMaskList)
                {
                    if (_mask.Id == _id)
                    {
                        return _mask;
                    }
                }
            }
            return null;
        }

        #endregion


        #region IDataMaskManager Implementation

        public virtual Color[] DataMaskColorMap
        {
            get { return colorMap; }
            set { colorMap = value; }
        }

        public virtual bool IncludeInPlotDataRange
        {
            get { return includeInPlotDataRange; }
            set
            {
                if (includeInPlotDataRange != value)
                {
                    includeInPlotDataRange = value;
                    RaiseDataMaskListChanged();
                }
            }
        }

        public virtual IPlot Plot
        {
            get { return plot; }
        }

        public virtual string[] DataMaskIDList
        {
            get { return dataMaskIdList; }
        }

        public virtual double XMax
        {
            get { return xMax; }
        }

        public virtual double YMax
        {
            get { return yMax; }
        }

        public virtual double ZMax
        {
            get { return zMax; }
        }

        public virtual double XMin
        {
            get { return xMin; }
        }

        public virtual double YMin
        {
            get { return yMin; }
        }

        public virtual double ZMin
        {
            get { return zMin; }
        }

        /// <summary>
        /// For example, with a three-color map and the counter at 3, the new id is "4" and its fill
        /// is colorMap[1]. The id list and extents are updated before the event, so handlers see
        /// the new state.
        /// </summary>
        public virtual string AddDataMask(IDataCoordinate[] _dataCoordinates, bool _isReadOnly)
        {
            string _id = (++idCounter).ToString();
            IDataMask _newMask = new DataMask(_id, _dataCoordinates, _isReadOnly);
            _newMask.FillColor = colorMap[idCounter % colorMap.Length];
            dataMaskList.Add(_newMask);
            UpdateIdList();
            UpdateMinMax();
            RaiseDataMaskListChanged();
            return _id;
        }

        /// <summary>
        /// Removes only the first match. An unknown id leaves the list unchanged but still rebuilds
        /// the id list and raises the event.
        /// </summary>
        public virtual void RemoveDataMask(string _id)
        {
            if (dataMaskList != null)
            {
                for (int i = 0; i < dataMaskList.Count; i++)
                {
                    if (dataMaskList[i].Id == _id)
                    {
                        dataMaskList.RemoveAt(i);
                        break;
                    }
                }
            }
            UpdateIdList();
            UpdateMinMax();
            RaiseDataMaskListChanged();
        }

        /// <summary>
        /// Rebuilds the id list (now empty) but does not reset extents, so the extents still
        /// describe the removed masks until the next add, as after removing the last mask.
        /// </summary>
        public virtual void Clear()
        {
            if (dataMaskList != null)
            {
                dataMaskList.Clear();
            }
            UpdateIdList();
            RaiseDataMaskListChanged();
        }

        public virtual void InitPlot(IPlot _plot)
        {
            plot = _plot;
        }

        /// <summary>
        /// _location is in pixels. The result holds every mask whose filled polygon contains the
        /// point, in list order from back to front. It is null when the list is empty, when nothing
        /// is hit, or when pixel conversion is unavailable.
        /// </summary>
        public virtual IDataMask[] GetDataMasks(Point _location)
        {
            if (dataMaskList == null || dataMaskList.Count == 0)
            {
                return null;
            }

            List<IDataMask> _dataMasksFound = new List<IDataMask>();
            GraphicsPath _path = new GraphicsPath();
            try
            {
                for (int i = 0; i < dataMaskList.Count; i++)
                {
                    Point[] _ptArray = GetPixelCoordinates(dataMaskList[i].DataMaskDataCoordinates);
                    if (_ptArray != null && _ptArray.Length > 0)
                    {
                        _path = new GraphicsPath();
                        _path.AddPolygon(_ptArray.ToArray());
                        // IsVisible follows the path's default alternate fill mode. In a
                        // self-intersecting polygon, areas covered an even number of times
                        // therefore count as outside.
                        if (_path.IsVisible(_location))
                        {
                            _dataMasksFound.Add(dataMaskList[i]);
                        }
                    }
                }
                _path.Dispose();
                if (_dataMasksFound.Count > 0)
                {
                    return _dataMasksFound.ToArray();
                }
                return null;


            }
            finally
            {
                if (_path != null)
                {
                    _path.Dispose();
                }
            }

            
        }

        #endregion


        #region Events

        /// <summary>
        /// Raised by AddDataMask, RemoveDataMask, Clear and changes to IncludeInPlotDataRange.
        /// Reordering does not raise it.
        /// </summary>
        public event EventHandler DataMaskListChanged;

        #endregion


        #region Public Methods

        /// <summary>
        /// Rotates the list left by index + 1, so the mask ends up at the last index, which is
        /// drawn last, on top. An unknown id is treated as index 1.
        /// </summary>
        public virtual void BringToFront(string _id)
        {
            // For example, [A,B,C,D] with "B" at index 1 takes two rotations and becomes
            // [C,D,A,B]. An unknown id gives the same result. With one mask the list is unchanged,
            // but the id list is still rebuilt.
            if (dataMaskList != null && dataMaskList.Count > 1)
            {
                int _index = IndexOf(_id);
                _index = (_index < 0) ? 1 : _index;
                // Re-order. Bring the mask with the _id to the front
                for (int i = 0; i <= _index; i++)
                {
                    // Move the 0 index mask to last index
                    IDataMask _tempMask = dataMaskList[0];
                    dataMaskList.RemoveAt(0);
                    dataMaskList.Add(_tempMask);
                }
            }
            UpdateIdList();
        }

        /// <summary>
        /// Rotates the list left by the mask's index until it reaches index 0, which is drawn
        /// first, behind the others. An unknown id rotates by one.
        /// </summary>
        public virtual void SendToBack(string _id)
        {
            if (dataMaskList != null && dataMaskList.Count > 1)
            {
                int _index = IndexOf(_id);
                _index = (_index < 0) ? 1 : _index;
                // For example, [A,B,C,D] with "C" at index 2 takes two rotations and becomes
                // [C,D,A,B], so the other masks keep their cyclic order. Like BringToFront, this
                // raises no DataMaskListChanged.
                if(_index == 0)
                {
                    // already at the back
                    return;
                }
                // Re-order. Send the mask with the _id to the back
                for (int i = 0; i < _index; i++)
                {
                    // Move the 0 index mask to last index
                    IDataMask _tempMask = dataMaskList[0];
                    dataMaskList.RemoveAt(0);
                    dataMaskList.Add(_tempMask);
                }
            }
            UpdateIdList();
        }

        /// <summary>
        /// Same rotation as BringToFront, including its handling of unknown ids.
        /// </summary>
        public virtual void Select(string _id)
        {
            BringToFront(_id);
        }

        #endregion


        #region Private Methods

        protected virtual void UpdateIdList()
        {
            if (dataMaskList != null)
            {
                dataMaskIdList = new string[dataMaskList.Count];
                for (int i = 0; i < dataMaskList.Count; i++)
                {
                    dataMaskIdList[i] = dataMaskList[i].Id;
                }
            }
            else
            {
                dataMaskIdList = null;
            }
        }

        protected virtual int IndexOf(string _id)
        {
            if (dataMaskList != null)
            {
                for (int i = 0; i < dataMaskList.Count; i++)
                {
                    if (dataMaskList[i].Id == _id)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        protected virtual void RaiseDataMaskListChanged()
        {
            if (DataMaskListChanged != null)
            {
                DataMaskListChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Z is ignored. The result is null for null or empty input and whenever the plot, an axis
        /// or an axis scale is missing.
        /// </summary>
        public virtual Point[] GetPixelCoordinates(IDataCoordinate[] dataCoordinates)
        {
            if (dataCoordinates != null)
            {
                List<Point> _ptList = null;
                if (plot != null
                    && plot.XAxis != null
                     && plot.YAxis != null
                     && plot.XAxis.Scale != null
                     && plot.YAxis.Scale != null)
                {
                    _ptList = new List<Point>();
                    foreach (IDataCoordinate _coordinate in dataCoordinates)
                    {
                        // The int cast truncates toward zero, so 12.9 becomes 12 and -0.5 becomes
                        // 0.
                        int _x = (int)plot.XAxis.Scale.DataVal2Pixel(_coordinate.X);
                        int _y = (int)plot.YAxis.Scale.DataVal2Pixel(_coordinate.Y);
                        _ptList.Add(new Point(_x, _y));
                    }

                    if (_ptList != null && _ptList.Count > 0)
                    {
                        return _ptList.ToArray();
                    }
                }

            }
            return null;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Seeds from the first mask, then folds all masks. For example, X ranges [0,4] and [-2,3]
        /// give XMin -2 and XMax 4. An empty list returns early and leaves the previous values in
        /// place.
        /// </summary>
        protected virtual void UpdateMinMax()
        {
            if (dataMaskList == null || dataMaskList.Count == 0)
            {
                return;
            }
            xMax = dataMaskList[0].XMax;
            xMin = dataMaskList[0].XMin;
            yMax = dataMaskList[0].YMax;
            yMin = dataMaskList[0].YMin;
            zMax = dataMaskList[0].ZMax;
            zMin = dataMaskList[0].ZMin;

            foreach (IDataMask _mask in dataMaskList)
            {
                xMax = System.Math.Max(xMax, _mask.XMax);
                yMax = System.Math.Max(yMax, _mask.YMax);
                zMax = System.Math.Max(zMax, _mask.ZMax);
                xMin = System.Math.Min(xMin, _mask.XMin);
                yMin = System.Math.Min(yMin, _mask.YMin);
                zMin = System.Math.Min(zMin, _mask.ZMin);
            }
        }

        #endregion


        #region IDisposable Implementation

        /// <summary>
        /// Disposes masks from last to first and clears each slot, then nulls the list. Afterwards,
        /// the null-checked methods treat the manager as empty.
        /// </summary>
        public virtual void Dispose()
        {
            if (dataMaskList != null)
            {
                for (int i = dataMaskList.Count - 1; i >= 0; i--)
                {
                    dataMaskList[i].Dispose();
                    dataMaskList[i] = null;
                }

                dataMaskList.Clear();
                dataMaskList = null;
            }
        }

        #endregion
    }
}
