/*
 * Defines small data holders for the plot: a record of indices into one chunk of a data series,
 * and event-argument classes. Each argument class pairs the PlotEventSource that raised a plot
 * event with, for mouse and keyboard events, the Windows Forms arguments of the input event.
 * Values are set once in the constructor and exposed through read-only properties over protected
 * fields, so only subclasses can change them after construction.
 */
using System.Windows.Forms;

namespace Zalrotor.Components.Common.Plot
{
    public class DataChunk
    {
        /// <summary>
        /// Every index starts at -1, meaning no position has been assigned yet; GetDataRange in
        /// XYDataChunkRenderer fills all four, with FirstIndex and LastIndex bounding the chunk and
        /// MinIndex and MaxIndex pointing at its extreme Y samples.
        /// </summary>
        public int MaxIndex = -1, MinIndex = -1, FirstIndex = -1, LastIndex = -1;
    }

    public class DataChunkList
    {
    }

    public class PlotInvalidatedEventArgs
    {
        protected PlotEventSource eventSource;
        public PlotEventSource EventSource
        {
            get { return eventSource; }
        }

        public PlotInvalidatedEventArgs(PlotEventSource _eventSource)
        {
            eventSource = _eventSource;
        }
    }

    public class PlotFocusEventArgs
    {
        protected PlotEventSource eventSource;
        public PlotEventSource EventSource
        {
            get { return eventSource; }
        }

        public PlotFocusEventArgs(PlotEventSource _eventSource)
        {
            eventSource = _eventSource;
        }
    }

    public class PlotMouseEventArgs
    {
        protected PlotEventSource eventSource;
        public PlotEventSource EventSource
        {
            get { return eventSource; }
        }

        protected MouseEventArgs mouseEventArgs;
        public MouseEventArgs MouseEventArgs
        {
            get { return mouseEventArgs; }
        }

        /// <summary>
        /// Handlers read pointer position and buttons from the wrapped MouseEventArgs; this class
        /// adds only the source.
        /// </summary>
        public PlotMouseEventArgs(PlotEventSource _eventSource, MouseEventArgs _mouseEventArgs)
        {
            eventSource = _eventSource;
            mouseEventArgs = _mouseEventArgs;
        }
    }

    public class PlotKeyEventArgs
    {
        protected PlotEventSource eventSource;
        public PlotEventSource EventSource
        {
            get { return eventSource; }
        }

        protected KeyEventArgs keyEventArgs;
        public KeyEventArgs KeyEventArgs
        {
            get { return keyEventArgs; }
        }

        public PlotKeyEventArgs(PlotEventSource _eventSource, KeyEventArgs _keyEventArgs)
        {
            eventSource = _eventSource;
            keyEventArgs = _keyEventArgs;
        }
    }

    public class PlotKeyPressEventArgs
    {
        protected PlotEventSource eventSource;
        public PlotEventSource EventSource
        {
            get { return eventSource; }
        }

        protected KeyPressEventArgs keyPressEventArgs;
        public KeyPressEventArgs KeyPressEventArgs
        {
            get { return keyPressEventArgs; }
        }

        public PlotKeyPressEventArgs(PlotEventSource _eventSource, KeyPressEventArgs _keyPressEventArgs)
        {
            eventSource = _eventSource;
            keyPressEventArgs = _keyPressEventArgs;
        }
    }
}
