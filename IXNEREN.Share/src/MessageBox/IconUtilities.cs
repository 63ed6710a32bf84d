/*
 * Converts a GDI icon into a WPF ImageSource by way of a temporary GDI bitmap handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace IXNEREN.Share.MessageBox
{
	internal static class IconUtilities
	{
		[DllImport("gdi32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool DeleteObject(IntPtr hObject);

		public static ImageSource ToImageSource(this Icon icon)
		{
			// GetHbitmap allocates a GDI object the caller owns, which is freed with DeleteObject
			// once the BitmapSource is built.
			IntPtr hBitmap = icon.ToBitmap().GetHbitmap();
			ImageSource result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
			if (!DeleteObject(hBitmap))
			{
				// The parameterless Win32Exception reads the last Win32 error, which is captured
				// because DeleteObject is declared with SetLastError.
				throw new Win32Exception();
			}
			return result;
		}
	}
}
