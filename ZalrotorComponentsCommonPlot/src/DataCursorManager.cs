using System;
using System.Collections.Generic;
using System.Drawing;

namespace Zalrotor.Components.Common.Plot
{
    /// <summary>
    /// The DataCursorManager defines the default data cursor manager class.
    /// DataCursorManagers are used by axes to manage all the data cursors for that axis.
    /// </summary>
    public class DataCursorManager : IDataCursorManager
    {
        /// <summary>
        /// Upper bound used only as the initial list capacity in Init. The Add methods never check
        /// it, so the list can grow past this value.
        /// </summary>
        protected int maxDataCursors = 2;
        protected int defaultNumberOfDataCursors = 2;
        protected DataCursorAlignment alignment = DataCursorAlignment.Left;
        protected List<IDataCursor> dataCursorList;
        protected IAxis axis;
        protected IDataCursor deltaCursor1;
        protected IDataCursor deltaCursor2;
        /// <summary>
        /// Next number for generated names and labels. It starts at 1 and only ever increases, so
        /// removing a cursor never frees its number.
        /// </summary>
        protected int curDataCursorIndex = 1;
        public event DataCursorEventHandler DataCursorPositionChanged;

        #region Constructors

        /// <summary>
        /// A DataCursorManager always needs to be initialzied with the data cursor alignment and with
        /// the maximum number of cursors that the it can manage. And additional
        /// optional parameter is the default number of data cursors, which represents the number of cursors
        /// created.
        /// </summary>
        /// <param name="_alignment">DataCursor Alignment</param>
        /// <param name="_maxdataCursors">maximum number of data cursors to handle</param>
        /// <param name="_defaultdataCursors">number of data cursors to create. 2 by default.</param>
        public DataCursorManager(DataCursorAlignment _alignment, int _maxdataCursors = 2, int _defaultdataCursors = 2)
        {
            // Init clamps the default count to the maximum, so asking for 5 cursors with a maximum
            // of 2 creates 2.
            Init(_maxdataCursors, _defaultdataCursors, _alignment);
        }
        #endregion




        #region IDataCursorManager Members

        /// <summary>
        /// A method to initialize one or more DataCursorManager classes (one per axis).
        /// </summary>
        /// <param name="_axis">the axis for which the data cursor manager object is created.</param>
        public virtual void InitAxis(IAxis _axis)
        {
            // Re-initialising with the same axis is a no-op. Without this check, a repeated call
            // would append another set of default cursors to the list.
            if (axis != null && axis.Equals(_axis))
            {
                return;
            }
            // Detaches from the previous axis before the field is overwritten. Otherwise the old
            // axis would keep calling OnAxisUpdated on this manager.
            UnSubscribeFromAxisEvents();
            axis = _axis;
            // init the default position once here.
            GetDefaultPosition();
            // initialize data cursors here
            for (int i = 0; i < defaultNumberOfDataCursors; i++)
            {
                // Cursors are appended to whatever the list already holds. Switching to a
                // different axis therefore keeps the old cursors as well as adding new ones.
                AddNewDataCursor();
            }
            // Must run after the cursors are created, because it picks the first two entries of
            // the list.
            InitDeltaCursors();
            SubscribeToAxisEvents();
        }

        /// <summary>
        /// Whenever a data cursor position changed event is raised, individual DataCursorManager 
        /// objects raises an event. This method actually raises that event to notify the
        /// CursorManager.
        /// </summary>
        /// <param name="_dataCursor"></param>
        protected virtual void RaisePositionChangeEvent(IDataCursor _dataCursor)
        {
            if (DataCursorPositionChanged != null)
            {
                DataCursorPositionChanged(this, new DataCursorEventArgs(_dataCursor));
            }
        }

        /// <summary>
        /// Requires axis to be set, because GetDefaultPosition reads axis.Plot. The new cursor is
        /// subscribed to, listed, and consumes one index number.
        /// </summary>
        protected IDataCursor AddNewDataCursor()
        {
            // The name is built from the counter before the counter is incremented, so the first
            // cursor is "Cursor 1" and the second "Cursor 2".
            IDataCursor dataCursor = new DataCursor(axis, "Cursor " + curDataCursorIndex.ToString(), Color.Red, GetDefaultPosition(), alignment);
            // label is not unique
            dataCursor.Label = curDataCursorIndex.ToString();
            dataCursor.Tooltip = dataCursor.Name;
            // NaN marks the cursor as having no value yet. UpdateDataCursors then moves it to the
            // middle of the axis data range.
            dataCursor.DataValue = Double.NaN;
            // sample for alternate colors.
            dataCursor.Color = (curDataCursorIndex % 2 == 0) ? Color.FromArgb(0xFF, 0x1E, 0x1E) : System.Drawing.Color.DarkBlue;

            // Position changes of each cursor are forwarded through this manager's
            // DataCursorPositionChanged event.
            dataCursor.DataCursorPositionChanged += this.OnDataCursorPositionChanged;
            dataCursorList.Add(dataCursor);
            curDataCursorIndex++;
            return dataCursor;
        }

        /// <summary>
        /// Default implementation assumes that the manager contains exactly
        /// two data cursors.
        /// </summary>
        protected virtual void InitDeltaCursors()
        {
            // can be any two pair of data cursors.
            if (dataCursorList == null || dataCursorList.Count < 2)
                return;
            // Delta cursors are always the first two in the list, whatever their names.
            deltaCursor1 = dataCursorList[0];
            deltaCursor2 = dataCursorList[1];
        }

        /// <summary>
        /// Whenever a data cursor posiiton changed event is raised, individual DataCursorManager 
        /// objects raises an event. This method actually handles that event to notify the
        /// SlotManager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        protected void OnDataCursorPositionChanged(object sender, DataCursorEventArgs eventArgs)
        {
            RaisePositionChangeEvent(eventArgs.DataCursor);
        }

        /// <summary>
        /// Resubscribe to the axis events for updates.
        /// </summary>
        protected virtual void SubscribeToAxisEvents()
        {
            if (axis == null)
                return;
            // Unsubscribing first keeps a single handler attached even if this method is called
            // more than once.
            UnSubscribeFromAxisEvents();
            axis.Updated += this.OnAxisUpdated;
        }


        /// <summary>
        /// We should always unsubscribe when we create a new axis object, if any.
        /// </summary>
        protected virtual void UnSubscribeFromAxisEvents()
        {
            if (axis == null)
                return;
            axis.Updated -= this.OnAxisUpdated;
        }
        #endregion





        #region IDataCursorManager Members


        /// <summary>
        /// Returns null rather than an empty array when there are no cursors.
        /// </summary>
        public string[] GetDataCursorList()
        {
            if (dataCursorList == null || dataCursorList.Count == 0)
                return null;
            string[] names = new string[dataCursorList.Count];
            for (int i = 0; i < dataCursorList.Count; i++)
            {
                names[i] = dataCursorList[i].Name;
            }
            return names;
        }
        public double GetDeltaValue(string _dataCursor1, string _dataCursor2)
        {
            IDataCursor c1 = this.GetDataCursor(_dataCursor1);
            IDataCursor c2 = this.GetDataCursor(_dataCursor2);
            if (c1 == null || c2 == null)
                throw new System.InvalidOperationException("Invalid data cursor name");
            // The result is the first cursor's value minus the second's. Swapping the arguments
            // flips the sign, so cursor values 3 and 5 give -2.
            return c1.DataValue - c2.DataValue;
        }

        /// <summary>
        /// OnAxis Updated event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnAxisUpdated(Object sender, EventArgs e)
        {
            UpdateDataCursors();
        }

        /// <summary>
        /// A method to return the default data cursor position.
        /// </summary>
        /// <returns></returns>
        protected Point GetDefaultPosition()
        {
            Point pt = Point.Empty;
            // axis must not be null here. With no plot attached, the result is Point.Empty.
            if (axis.Plot != null)
            {
                switch (alignment)
                {
                    case DataCursorAlignment.Bottom:
                        pt = Utils.GetBottomMidPoint(axis.Plot.PlotArea);
                        break;
                    case DataCursorAlignment.Top:
                        pt = Utils.GetTopMidPoint(axis.Plot.PlotArea);
                        break;
                    case DataCursorAlignment.Right:
                        pt = Utils.GetRightMidPoint(axis.Plot.PlotArea);
                        break;
                    case DataCursorAlignment.Left:
                        pt = Utils.GetLeftMidPoint(axis.Plot.PlotArea);
                        break;
                }
            }
            return pt;
        }

        /// <summary>
        /// A method to update data cursors when the axis data or axis ranges change.
        /// Make sure to only adjust the appropriate coordinate so that the data cursor remains on the axis that it is aligned to.
        /// </summary>
        protected void UpdateDataCursors()
        {
            PointF location;
            foreach (IDataCursor dataCursor in dataCursorList)
            {
                // Starts from the aligned mid-point of the plot area and then replaces one
                // coordinate from the data value. This keeps the cursor on its own edge.
                location = GetDefaultPosition();
                if (!axis.IsValidData(dataCursor.DataValue))
                    dataCursor.DataValue = axis.DataMin + ((axis.DataMax - axis.DataMin) / 2);
                if (alignment == DataCursorAlignment.Top || alignment == DataCursorAlignment.Bottom)
                {
                    // Top and Bottom alignment move the cursor along X; Left and Right move it
                    // along Y.
                    location.X = (float)axis.Scale.DataVal2Pixel(dataCursor.DataValue);
                }
                else
                {
                    location.Y = (float)axis.Scale.DataVal2Pixel(dataCursor.DataValue);
                }
                dataCursor.Position = location;
            }
        }


        /// <summary>
        /// Given a point, this method returns the closest data cursor to that point.
        /// </summary>
        /// <param name="_location"></param>
        /// <returns></returns>
        public IDataCursor GetDataCursor(System.Drawing.Point _location)
        {
            if (dataCursorList == null || dataCursorList.Count == 0)
                return null;
            RectangleF bounds;
            foreach (IDataCursor dataCursor in dataCursorList)
            {
                bounds = axis.GetDataCursorBounds(dataCursor);
                // give an extra 5 pixels in each direction to make it easier to grab data cursors.
                bounds.Inflate(5, 5);
                if (dataCursor.Bounds.Contains(_location) || bounds.Contains(_location))
                {
                    return dataCursor;
                }
            }
            return null;
        }
        public virtual bool Contains(IDataCursor _dataCursor)
        {
            if (dataCursorList == null)
                return false;
            return dataCursorList.Contains(_dataCursor);
        }

        /// <summary>
        /// Return the data cursor with the given name.
        /// </summary>
        
        public IDataCursor GetDataCursor(string _name)
        {
            // Throws if called after Dispose, because the list is then null. With duplicate names,
            // only the first match is returned.
            foreach (IDataCursor dataCursor in dataCursorList)
            {
                if (dataCursor.Name == _name)
                {
                    return dataCursor;
                }
            }
            return null;
        }
        public void AddDataCursor(IDataCursor _dataCursor)
        {
            if (dataCursorList == null || dataCursorList.Contains(_dataCursor))
                return;
            dataCursorList.Add(_dataCursor);
            // Cursors added this way are not subscribed to, so their position changes are not
            // forwarded.
            _dataCursor.Label = curDataCursorIndex.ToString();
            curDataCursorIndex++;
        }
        public void RemoveDataCursor(IDataCursor _dataCursor)
        {
            if (dataCursorList == null || !dataCursorList.Contains(_dataCursor))
                return;
             dataCursorList.Remove(_dataCursor);
        }
        public void AddDataCursor(string _name)
        {
            // AddNewDataCursor has already used one index number. The extra increment below makes
            // the label differ from the number in the default name, for example "Cursor 3" with
            // label "4".
            IDataCursor newCursor = AddNewDataCursor();
            newCursor.Name = _name;
            newCursor.Label = curDataCursorIndex.ToString();
            curDataCursorIndex++;
        }
        public void RemoveDataCursor(string _name)
        {
            IDataCursor dataCursor = GetDataCursor(_name);
            if (dataCursor != null)
            {
                // Removed cursors are not disposed and stay subscribed. Delta cursors that pointed
                // at them keep their references.
                dataCursorList.Remove(dataCursor);
            }
        }
        public void SetZOrder(IDataCursor _dataCursor, int _zOrder)
        {
        }

        public void SetZOrder(string _name, int _zOrder)
        {
        }
        public int GetZOrder(IDataCursor _dataCursor)
        {
            return -1;
        }
        public int GetZOrder(string _name)
        {
            return 0;
        }
        public void Clear()
        {
            if (dataCursorList != null)
                dataCursorList.Clear();
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Clean up and dispose all the data cursors in a datacursor manager.
        /// </summary>
        public virtual void Dispose()
        {
            UnSubscribeFromAxisEvents();
            if (dataCursorList != null)
            {
                // Each cursor is disposed before its slot is cleared. Afterwards the list is null,
                // so the lookups that do not check for null will throw.
                for (int i = dataCursorList.Count - 1; i >= 0; i--)
                {
                    dataCursorList[i].Dispose();
                    dataCursorList[i] = null;
                }
                dataCursorList = null;
            }
        }

        /// <summary>
        /// Get the index into the data cursor list.
        /// </summary>
        /// <param name="_name"></param>
        /// <returns></returns>
        public int GetDataCursorIndex(string _name)
        {
            IDataCursor _cursor = GetDataCursor(_name);
            return GetDataCursorIndex(_cursor);
        }
        public int GetDataCursorIndex(IDataCursor _dataCursor)
        {
            if (_dataCursor == null)
                return -1;
            // Returns -1 for a null cursor or a name that is not found.
            return dataCursorList.IndexOf(_dataCursor);
        }
        #endregion

        #region IManager Interface 
        /// <summary>
        /// A method to initialize the data cursor manager. The maximum number of data cursors is 
        /// 2 by default. Depending on the number of datacursors available on a scope, this 
        /// number could be higher.
        /// </summary>
        /// <param name="_maxdataCursors">maximum number of data cursors to handle</param>
        protected virtual void Init(int _maxdataCursors, int _defaultdataCursors, DataCursorAlignment _alignment)
        {
            // The default count is clamped to the maximum. The maximum itself is not validated,
            // and a negative value makes the List constructor throw.
            if (_defaultdataCursors > _maxdataCursors)
                _defaultdataCursors = _maxdataCursors;
            this.alignment = _alignment;
            this.maxDataCursors = _maxdataCursors;
            this.defaultNumberOfDataCursors = _defaultdataCursors;
            dataCursorList = new List<IDataCursor>(_maxdataCursors);
        }
        #endregion



        #region Public Properties

        /// <summary>
        /// Returns the maximum number of data cursors that this manager can manage.
        /// </summary>
        public int MaxDataCursors
        {
            get { return maxDataCursors; }
        }
        public int DataCursorCount
        {
            get { return ((dataCursorList == null) ? 0 : dataCursorList.Count); }
        }
        /// <summary>
        /// The alignment where this cursor is aligned (left, right, top or bottom)
        /// </summary>
        public DataCursorAlignment Alignment
        {
            get { return alignment; }
        }
        /// <summary>
        /// The axis object that this data cursor is aligned to.
        /// </summary>
        public IAxis Axis
        {
            get { return axis; }
        }

        public int DefaultNumberOfDataCursors
        {
            get { return defaultNumberOfDataCursors; }
        }
        #endregion
        #region IDataCursorManager Members


        public void Invalidate(Graphics _graphics)
        {
            // Nothing is drawn unless the axis renderer has ShowCursors enabled.
            if (dataCursorList == null || dataCursorList.Count == 0 || axis == null || axis.Renderer == null || !axis.Renderer.ShowCursors)
                return;
            // Iterates from the end, so cursors earlier in the list are drawn last.
            for (int i = dataCursorList.Count - 1; i >= 0; i--)
            {                
                dataCursorList[i].Invalidate(_graphics);
            }
        }

        public IDataCursor DeltaCursor1
        {
            get
            {
                return deltaCursor1;
            }
            set
            {
                deltaCursor1 = value;
            }
        }

        public IDataCursor DeltaCursor2
        {
            get
            {
                return deltaCursor2;
            }
            set
            {
                deltaCursor2 = value;
            }
        }
        #endregion
    }
}
