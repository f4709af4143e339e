/*
 * Declares the gdi32 BitBlt import and its one raster operation, SRCCOPY, which copies source
 * pixels unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace FF14MMP
{
	public class GDI32
	{
		public enum TernaryRasterOperations : uint
		{
			SRCCOPY = 0x00CC0020
		}

		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);
	}
}
