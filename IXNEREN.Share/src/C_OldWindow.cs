/*
 * Wraps a native window handle as the Windows Forms IWin32Window interface, so a WPF visual can be
 * passed where Windows Forms expects an owner window.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Interop;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace IXNEREN.Share
{
    //Implement IWin32Window wrapper for WPF window
    public class C_OldWindow : IWin32Window
    {
        readonly IntPtr _handle;
        public C_OldWindow(IntPtr handle)
        {
            _handle = handle;
        }

        #region IWin32Window Members
        /// <summary>
        /// Explicit implementation, so the handle can only be read through the interface.
        /// </summary>
        IntPtr IWin32Window.Handle
        {
            get { return _handle; }
        }
        #endregion

        /// <summary>
        /// The visual must currently be shown in an HwndSource-backed window. Otherwise the cast
        /// yields null and reading Handle throws.
        /// </summary>
        public static IWin32Window GetIWin32Window(Visual visual)
        {
            var source = PresentationSource.FromVisual(visual) as HwndSource;
            IWin32Window win = new C_OldWindow(source.Handle);
            return win;
        }
    }
}
