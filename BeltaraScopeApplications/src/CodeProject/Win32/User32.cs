using System;
using System.Runtime.InteropServices;

namespace CodeProject.Win32
{
    /// <summary>
    /// Summary description for User32.
    /// </summary>
    public class User32
    {
        /// <summary>
        /// Returns false on failure, for example when the key combination is already registered.
        /// The id must be unique per window.
        /// </summary>
        [ DllImport("user32.dll" ) ]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,                //handle to window that will
                                        //receive messages generated
                                        //by the hot key
            int id,                     //identifier of hotkey
            int fsModifiers,            //key-modifier flags
            int vlc                     //virtual-key code
            );

        /// <summary>
        /// hWnd and id must match the earlier RegisterHotKey call.
        /// </summary>
        [ DllImport("user32.dll" ) ]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,                //handle to window
            int id                      //identifier of hot key
            );
    }
}
