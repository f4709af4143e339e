/*
 * Finds where a process's main window client area sits on screen and copies those desktop pixels
 * into a bitmap.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace FF14MMP
{
	public class Util
	{
		public static Rectangle GetWindowRect(Process proc)
		{
			RECT lpRect = new RECT();
			POINT lpPoint = new POINT();
			User32.GetClientRect(proc.MainWindowHandle, ref lpRect);
			// The zeroed point is the client origin, so this yields the client area's top-left in
			// screen coordinates.
			User32.ClientToScreen(proc.MainWindowHandle, ref lpPoint);
			return new Rectangle(lpPoint.x, lpPoint.y, lpRect.Right - lpRect.Left, lpRect.Bottom - lpRect.Top);
		}

		public static Bitmap CaptureScreen(Rectangle rect)
		{
			Bitmap bmp = new Bitmap(rect.Width, rect.Height);
			IntPtr dskDC = User32.GetDC(IntPtr.Zero);
			Graphics gp = Graphics.FromImage(bmp);
			IntPtr hDC = gp.GetHdc();
			// Copies desktop pixels starting at rect.X, rect.Y to the bitmap's origin.
			GDI32.BitBlt(hDC, 0, 0, rect.Width, rect.Height, dskDC, rect.X, rect.Y, (UInt32)GDI32.TernaryRasterOperations.SRCCOPY);
			gp.ReleaseHdc(hDC);
			gp.Dispose();
			User32.ReleaseDC(IntPtr.Zero, dskDC);
			return bmp;
		}
	}
}
