using System.Drawing;
using System.Drawing.Imaging;

namespace FF14MMP
{
    /// <summary>
    /// Wraps a Bitmap so pixels can be read and written through a locked buffer between BeginUpdate
    /// and EndUpdate, and through the slower Bitmap calls otherwise.
    /// </summary>
    public class FastBitmap
    {
        private Bitmap originalBMP;
        private BitmapData bmpData;

        public FastBitmap(Bitmap originalBMP)
        {
            this.originalBMP = originalBMP;
        }

        public Bitmap GetOriginal() { return this.originalBMP; }
        public void BeginUpdate()
        {
            // Lock the bitmap's bits.  
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, originalBMP.Width, originalBMP.Height);
            // The lock forces 24bpp layout, so every pixel is three bytes in B,G,R order; GetPixel
            // and SetPixel index on that basis.
            bmpData = originalBMP.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
        }
        public void EndUpdate()
        {
            // Only unlocks when a lock is held, so calling EndUpdate twice or without BeginUpdate
            // does nothing.
            if (bmpData != null)
            {
                // Unlock the bits.
                originalBMP.UnlockBits(bmpData);
                bmpData = null;
            }
        }
        public unsafe Color GetPixel(int x, int y)
        {
            Color ret = Color.Black;

            // Without a lock this falls back to Bitmap.GetPixel, which checks bounds; the locked
            // path does no bounds check.
            if( bmpData == null)
            {
                ret = originalBMP.GetPixel(x, y);
            }
            else
            {
                // Get the address of the first line.
                byte* ptr = (byte*)bmpData.Scan0;

                // Get start index of the specified pixel
                int i = x * 3 + bmpData.Stride * y;

                // Bytes are stored blue first, so byte 0 is B and byte 2 is R. Example: x=2, y=1,
                // Stride=12 gives i=18.
                int b = ptr[i];
                int g = ptr[i + 1];
                int r = ptr[i + 2];

                ret = Color.FromArgb(r, g, b);
            }

            return ret;
        }
        public unsafe void SetPixel(int x, int y, Color col)
        {
            if (bmpData == null)
            {
                originalBMP.SetPixel(x, y, col);
            }
            else
            {
                // Get the address of the first line.
                byte* ptr = (byte*)bmpData.Scan0;

                // Get start index of the specified pixel
                int i = x * 3 + bmpData.Stride * y;

                // In this case i is a byte index of a BGR (byte) struct
                ptr[i] = col.B;
                // Alpha is dropped here; a 24bpp buffer has no alpha byte.
                ptr[i + 1] = col.G;
                ptr[i + 2] = col.R;
            }

            return;
        }
    }
}
