// Stand-in for OpenCvSharp.Extensions (the Bitmap bridge of OpenCvSharp), which is not served.
// It hands the pixels over as a lossless PNG in memory: OpenCV encodes and decodes, GDI+ reads
// and writes.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(this Bitmap src)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                src.Save(ms, ImageFormat.Png);
                return Cv2.ImDecode(ms.ToArray(), ImreadModes.Color);
            }
        }

        public static Bitmap ToBitmap(Mat src)
        {
            using (MemoryStream ms = new MemoryStream(src.ToBytes(".png")))
            {
                return new Bitmap(ms);
            }
        }
    }
}
