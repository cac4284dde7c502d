/*
 * Drag event arguments holding pixel offsets, set once in the constructor and read-only; the
 * subclass adds the data cursor being dragged.
 */
using System;

namespace Zalrotor.Components.Common.Plot
{
    public class DragEventArgs:EventArgs
    {
        private int deltaX;
        private int deltaY;
        public int DeltaX
        {
            get { return deltaX; }
        }
        public int DeltaY
        {
            get { return deltaY; }
        }
        public DragEventArgs(int _deltaX, int _deltaY)
        {
            deltaX = _deltaX;
            deltaY = _deltaY;
        }
    }

    public class DataCursorDragEventArgs : DragEventArgs
    {
        private IDataCursor dataCursor;
        public IDataCursor DataCursor
        {
            get { return dataCursor;  }
        }

        /// <summary>
        /// Deltas go to the base constructor, so one handler can read the offsets from either type.
        /// </summary>
        public DataCursorDragEventArgs(int _deltaX, int _deltaY, IDataCursor _dataCursor)
            : base(_deltaX, _deltaY)
        {
            this.dataCursor = _dataCursor;
        }
    }
}
