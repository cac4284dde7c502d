/*
 * Declares P/Invoke entry points into kernel32.dll for adding and deleting global atoms and for
 * locking and unlocking global memory handles.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeProject.Win32
{
    /// <summary>
    /// Summary description for Kernel32.
    /// </summary>
    public class Kernel32
    {
        /// <summary>
        /// Returns the new atom, or zero when the call fails.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GlobalAddAtom(
            string Name
            );
        [DllImport("kernel32.dll")]
        public static extern int GlobalDeleteAtom(
            int atom
            );
        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(
            IntPtr hMem
            );
        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(
            IntPtr hMem
            );
    }
}
