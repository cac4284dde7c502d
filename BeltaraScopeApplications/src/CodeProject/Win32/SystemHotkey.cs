using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CodeProject.Win32
{
    /// <summary>
    /// Component that registers a system-wide hot key (for example Alt+1) and raises Pressed when it
    /// is hit. The key arrives as WM_HOTKEY at a hidden window. Where the Win32 hot key calls are not
    /// available (not Windows, or user32 missing, as under Mono), no key is registered and Pressed
    /// is never raised.
    /// </summary>
    public class SystemHotkey : Component, IDisposable
    {
        private const int WM_HOTKEY = 0x0312;
        private const int MOD_ALT = 0x0001;
        private const int MOD_CONTROL = 0x0002;
        private const int MOD_SHIFT = 0x0004;

        private DummyWindowWithEvent m_Window = null;
        private Shortcut m_HotKey = Shortcut.None;
        private int m_HotKeyId = 0;
        private bool m_IsRegistered = false;
        private bool m_IsDisposed = false;

        /// <summary>
        /// Raised when the registered hot key is pressed.
        /// </summary>
        public event EventHandler Pressed;

        public SystemHotkey(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public SystemHotkey()
        {
        }

        /// <summary>
        /// The hot key. Setting it replaces the key registered before.
        /// </summary>
        public Shortcut Shortcut
        {
            get { return m_HotKey; }
            set
            {
                if (m_IsDisposed)
                {
                    return;
                }
                UnregisterHotkey();
                m_HotKey = value;
                if (m_HotKey != Shortcut.None)
                {
                    RegisterHotkey(m_HotKey);
                }
            }
        }

        private bool RegisterHotkey(Shortcut hotKey)
        {
            // The hot key calls exist only in Windows' user32.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            try
            {
                if (m_Window == null)
                {
                    m_Window = new DummyWindowWithEvent();
                    m_Window.ProcessMessage += new MessageEventHandler(HandleWindowMessage);
                }

                Keys keys = (Keys)hotKey;
                int modifiers = 0;
                if ((keys & Keys.Alt) == Keys.Alt)
                {
                    modifiers |= MOD_ALT;
                }
                if ((keys & Keys.Control) == Keys.Control)
                {
                    modifiers |= MOD_CONTROL;
                }
                if ((keys & Keys.Shift) == Keys.Shift)
                {
                    modifiers |= MOD_SHIFT;
                }

                m_HotKeyId = Kernel32.GlobalAddAtom("SystemHotkey" + this.GetHashCode().ToString() + hotKey.ToString());
                m_IsRegistered = User32.RegisterHotKey(m_Window.Handle, m_HotKeyId, modifiers, (int)(keys & Keys.KeyCode));
            }
            catch (Exception)
            {
                // DllNotFoundException or EntryPointNotFoundException where user32/kernel32 are
                // not there: the window still opens, without the hot key.
                m_IsRegistered = false;
            }
            return m_IsRegistered;
        }

        private void UnregisterHotkey()
        {
            if (!m_IsRegistered)
            {
                return;
            }

            try
            {
                User32.UnregisterHotKey(m_Window.Handle, m_HotKeyId);
                Kernel32.GlobalDeleteAtom(m_HotKeyId);
            }
            catch (Exception)
            {
            }
            m_IsRegistered = false;
        }

        private void HandleWindowMessage(object sender, ref Message msg, ref bool bHandled)
        {
            if (msg.Msg == WM_HOTKEY && (int)msg.WParam == m_HotKeyId)
            {
                bHandled = true;
                if (Pressed != null)
                {
                    Pressed(this, EventArgs.Empty);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The owner disposes it through its container and once more directly.
            if (!m_IsDisposed)
            {
                m_IsDisposed = true;
                UnregisterHotkey();
                if (m_Window != null)
                {
                    m_Window.Dispose();
                    m_Window = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
