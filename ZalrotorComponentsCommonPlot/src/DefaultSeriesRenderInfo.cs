/*
 * Holds how one data series is drawn: line width, color, visibility, whether data marks are shown,
 * a highlight marker, and a set of marked data indices. Init links the object to a series in both
 * directions, storing the series and setting its RenderInfo to this object, and gives it a fresh
 * DataHighlightMark. The parameterless constructor leaves both null until Init is called. Style
 * setters raise InfoChanged, while the index methods change the marked set without raising it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Zalrotor.Components.Common.Plot
{
    public class DefaultSeriesRenderInfo : IDataSeriesRenderInfo, IDisposable
    {
        #region Data Members

        protected float lineWidth = 1f;
        protected bool showDataSeries = true;
        protected Color color = Color.Yellow;
        protected bool showDataMarks = false;
        protected IDataSeries dataSeries;
        protected static int refCounter;
        /// <summary>
        /// Kept ascending and free of duplicates by AddDataMarkIndices. It stays null until the
        /// first add or remove, and GetDataMarkIndices distinguishes the two states by returning
        /// null or an empty array.
        /// </summary>
        protected List<int> dataMarkIndices;
        #endregion


        #region Data Members

        protected IDataHighlightMark dataHighlightMark;
        #endregion


        #region IIDataSeriesRenderInfo Implementation

        /// <summary>
        /// LineWidth, ShowSeries, Color and ShowDataMarks raise this only when their value changes.
        /// DataMarker raises it on every assignment.
        /// </summary>
        public event EventHandler InfoChanged;

        public float LineWidth
        {
            get { return lineWidth; }
            set
            {
                // A zero, negative or NaN width fails the test below and is dropped silently,
                // keeping the old width and raising nothing.
                if (lineWidth != value)
                {
                    if (value > 0)
                    {
                        lineWidth = value;
                        RaiseInfoChangeEvent();
                    }
                }
            }
        }

        public virtual bool ShowSeries
        {
            get
            {
                return showDataSeries;
            }
            set
            {
                if (showDataSeries != value)
                {
                    showDataSeries = value;
                    RaiseInfoChangeEvent();
                }
            }
        }

        public IDataHighlightMark DataMarker
        {
            get { return dataHighlightMark; }
            set
            {
                // There is no equality check, so assigning the same marker, or null, still raises
                // InfoChanged.
                dataHighlightMark = value;
                RaiseInfoChangeEvent();
            }
        }

        public virtual Color Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    RaiseInfoChangeEvent();
                }
            }
        }

        public virtual bool ShowDataMarks
        {
            get { return showDataMarks; }
            set
            {
                if (showDataMarks != value)
                {
                    showDataMarks = value;
                    RaiseInfoChangeEvent();
                }
            }
        }

        #endregion


        #region Constructor(s)

        /// <summary>
        /// Creates a default Series Render Info. Note that Init must be called
        /// to initialize a default render info.
        /// </summary>
        public DefaultSeriesRenderInfo()
        {
        }

        /// <summary>
        /// Creates an initialized default series render info object.
        /// </summary>
        /// <param name="_dataSeries">Data series which is being rendered.</param>
        public DefaultSeriesRenderInfo(IDataSeries _dataSeries)
        {
            Init(_dataSeries);
        }

        /// <summary>
        /// Initializes the default render information object for the input
        /// data series.
        /// </summary>
        /// <param name="_dataSeries">Data series to render</param>
        public virtual void Init(IDataSeries _dataSeries)
        {
            // _dataSeries must not be null, because the next line sets its RenderInfo. Calling
            // Init again replaces any marker set through DataMarker with a new default one, and it
            // does not raise InfoChanged.
            dataSeries = _dataSeries;
            dataSeries.RenderInfo = this;
            dataHighlightMark = new DataHighlightMark();
        }
        #endregion


        #region IDispose Implementation

        public void Dispose()
        {
        }

        #endregion


        #region Private Methods

        protected virtual void RaiseInfoChangeEvent()
        {
            if (InfoChanged != null)
            {
                InfoChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Public Methods

        public bool IsDataMarkIndex(int _dataIndex)
        {
            return (dataMarkIndices != null && dataMarkIndices.Contains(_dataIndex));
        }
        /// <summary>
        /// Bounds are inclusive, and the output keeps the list's ascending order. For example, with
        /// marks 2, 5 and 9, a range of 3 to 9 gives 5 and 9. A start above the end gives an empty
        /// array.
        /// </summary>
        public void GetDataMarkIndices(int _startIndex, int _endIndex, out int[] _indices)
        {
            if (dataMarkIndices != null)
            {
                List<int> _pointsMarked = new List<int>();
                foreach (int _index in dataMarkIndices)
                {
                    if (_index <= _endIndex && _index >= _startIndex)
                    {
                        _pointsMarked.Add(_index);
                    }
                }
                _indices = _pointsMarked.ToArray();
            }
            else
            {
                _indices = null;
            }
        }
        public void RemoveDataMarkIndices(int[] _indices)
        {
            if (_indices == null || _indices.Length == 0)
            {
                return;
            }
            // The list is created even though nothing can be removed from it, so
            // GetDataMarkIndices afterwards returns an empty array instead of null.
            if (dataMarkIndices == null)
            {
                dataMarkIndices = new List<int>();
            }
            foreach (int _index in _indices)
            {
                // Remove deletes only the first occurrence, which is enough because adds never
                // store duplicates. Removal also keeps the list sorted.
                if (dataMarkIndices.Contains(_index))
                {
                    dataMarkIndices.Remove(_index);
                }
            }
        }
        public virtual void AddDataMarkIndices(int[] _indices)
        {
            if (_indices == null || _indices.Length == 0)
            {
                return;
            }
            if (dataMarkIndices == null)
            {
                dataMarkIndices = new List<int>();
            }
            foreach (int _index in _indices)
            {
                // The check also catches duplicates within the input itself. For example, an
                // existing 4 plus input 7, 1, 7 yields 1, 4, 7 after the sort.
                if (!dataMarkIndices.Contains(_index))
                {
                    dataMarkIndices.Add(_index);
                }
            }
            dataMarkIndices.Sort();
        }
        public void ClearDataMarkIndices()
        {
            // Empties the list but keeps it, so later queries return empty arrays rather than
            // null.
            if (dataMarkIndices != null)
            {
                dataMarkIndices.Clear();
            }
        }
        #endregion


    }
}
