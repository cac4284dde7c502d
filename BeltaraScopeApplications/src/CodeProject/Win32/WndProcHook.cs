/*
 * Lets callers intercept window messages through an event: NativeWindowWithEvent raises
 * ProcessMessage for each message and passes the message on to default handling only when no
 * handler set the handled flag. DummyWindowWithEvent creates a bare native window in its
 * constructor so its messages can be hooked, and destroys that handle on Dispose.
 */
using System;
using System.Windows.Forms;

namespace CodeProject.Win32
{
    #region MessageEventHandler
    public delegate void MessageEventHandler( 
        object sender, 
        ref Message msg,
        ref bool bHandled );
    #endregion

    #region NativeWindowWithEvent
    public class NativeWindowWithEvent : NativeWindow
    {
        public event MessageEventHandler ProcessMessage;

        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Starts false, so a handler must set it to true to stop default processing of the
            // message.
            bool bHandled = false;

            if ( ProcessMessage != null )
            {
                ProcessMessage( this, ref m, ref bHandled );
                if ( !bHandled )
                {
                    base.WndProc( ref m );
                }
            }
            else
            {
                // just call the original message handler as this event isn't being handled
                base.WndProc( ref m );
            }
        }
    }
    #endregion

    #region DummyWindowWithEvent
    public class DummyWindowWithEvent: NativeWindowWithEvent, IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DummyWindowWithEvent()
        {
            CreateParams cp = new CreateParams();
            CreateHandle( cp );
        }

        #region IDisposable Members
        public void Dispose()
        {
            if( Handle != IntPtr.Zero )
            {
                DestroyHandle();
            }
        }
        #endregion
    }
    #endregion
}
