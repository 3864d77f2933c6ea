using System.Drawing;

namespace BarcodeReader
{
    // The luminance of the bitmap, which the decoder binarizes; ZXing.Net's BitmapLuminanceSource reads it.
    public class RGBLuminanceSource : ZXing.BitmapLuminanceSource
    {
        public RGBLuminanceSource(Bitmap source, int width, int height) : base(source) { }
    }
}
