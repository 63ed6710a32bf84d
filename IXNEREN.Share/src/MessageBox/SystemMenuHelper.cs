using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace IXNEREN.Share.MessageBox
{
    /// <summary>
    /// Edits a window's system menu. The window must have its handle, so create it from
    /// OnSourceInitialized or later.
    /// </summary>
    public class SystemMenuHelper
    {
        private const uint SC_SIZE = 0xF000, SC_MINIMIZE = 0xF020, SC_MAXIMIZE = 0xF030, SC_RESTORE = 0xF120, SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x0000, MF_ENABLED = 0x0000, MF_GRAYED = 0x0001;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hwnd, bool revert);

        [DllImport("user32.dll")]
        private static extern bool RemoveMenu(IntPtr menu, uint position, uint flags);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr menu, uint item, uint enable);

        private readonly IntPtr _hwnd;

        public SystemMenuHelper(Window window)
        {
            _hwnd = new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// True removes the Size, Minimize, Maximize and Restore entries; the removal is not undone
        /// by setting false.
        /// </summary>
        public bool RemoveResizeMenu
        {
            set
            {
                if (!value)
                    return;
                IntPtr menu = GetSystemMenu(_hwnd, false);
                foreach (uint item in new[] { SC_SIZE, SC_MINIMIZE, SC_MAXIMIZE, SC_RESTORE })
                    RemoveMenu(menu, item, MF_BYCOMMAND);
            }
        }

        /// <summary>
        /// Greys out the Close entry, which also disables the title bar's close button and Alt+F4.
        /// </summary>
        public bool DisableCloseButton
        {
            set { EnableMenuItem(GetSystemMenu(_hwnd, false), SC_CLOSE, MF_BYCOMMAND | (value ? MF_GRAYED : MF_ENABLED)); }
        }
    }
}
