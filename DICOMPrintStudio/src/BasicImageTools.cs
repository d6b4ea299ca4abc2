/*
 * Static GDI+ helpers for scaling images and moving them to and from byte arrays. FixedSize and
 * Resize scale by one factor so the aspect ratio is kept. FixedSize either fits the whole picture
 * or fills the box and crops the centred overflow. imageToByteArray and byteArrayToImage
 * round-trip an image through a MemoryStream, and GetImageMimeType maps RawFormat to a MIME
 * string. The methods share no state and can be called in any order.
 */
using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    public static class BasicImageTools
    {
        /// <summary>
        /// Scales imgPhoto by one factor. Without needToFill it uses the smaller of the width and
        /// height ratios, so the whole image fits and the bitmap is just the scaled size. With
        /// needToFill it uses the larger ratio, so the box is covered; the overflowing axis gets a
        /// negative offset to centre it, and the bitmap is clamped to Width x Height. Example,
        /// 400x200 into 100x100: fit gives 0.25 and a 100x50 result. Fill gives 0.5, drawing
        /// 200x100 at destX -50 on a 100x100 bitmap and cropping 50 px per side.
        /// </summary>
        public static Image FixedSize(Image imgPhoto, int Width, int Height, Boolean needToFill)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;
            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)Width / (float)sourceWidth);
            nPercentH = ((float)Height / (float)sourceHeight);
            if (!needToFill)
            {
                if (nPercentH < nPercentW)
                {
                    nPercent = nPercentH;
                }
                else
                {
                    nPercent = nPercentW;
                }
            }
            else
            {
                if (nPercentH > nPercentW)
                {
                    nPercent = nPercentH;
                    // Width minus the scaled width is negative here, so halving it shifts the
                    // drawing left and crops equal amounts from both sides.
                    destX = (int)Math.Round((Width -
                                  (sourceWidth * nPercent)) / 2);
                }
                else
                {
                    nPercent = nPercentW;
                    destY = (int)Math.Round((Height -
                                  (sourceHeight * nPercent)) / 2);
                }
            }

            int destWidth = (int)Math.Round(sourceWidth * nPercent);
            int destHeight = (int)Math.Round(sourceHeight * nPercent);

            // Clamping each side to the requested box is what cuts off the overflow in fill mode.
            Bitmap bmPhoto = new Bitmap(destWidth <= Width ? destWidth : Width,
                            destHeight < Height ? destHeight : Height,
                            PixelFormat.Format32bppRgb);
            bmPhoto.SetResolution(150, 150);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // White shows wherever the drawn image leaves the bitmap uncovered.
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grPhoto.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            grPhoto.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);
            grPhoto.Dispose();
            return bmPhoto;

        }
        /// <summary>
        /// Resizes an image maintaining aspect ratio for the maxWidth and maxHeight ajusted
        /// </summary>
        /// <param name="image">the image source</param>
        /// <param name="maxWidth">the maximum width for destination image</param>
        /// <param name="maxHeight">the maximum height for destination image</param>
        /// <returns></returns>
        public static Image Resize(Image image, int maxWidth, int maxHeight)
        {
            double ratioX = (double)maxWidth / image.Width;
            double ratioY = (double)maxHeight / image.Height;
            // Taking the smaller ratio keeps the whole image inside the limits. For example,
            // 800x600 into 400x400 gives ratios 0.5 and 0.667, so 0.5 is used and the result is
            // 400x300; the int casts below truncate rather than round.
            double ratio = Math.Min(ratioX, ratioY);

            int newWidth = (int)(image.Width * ratio);
            int newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);
            using (Graphics g = Graphics.FromImage(newImage))
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            return newImage;
        }


        /// <summary>
        /// Encodes as GIF whatever the source format was.
        /// </summary>
        public static byte[] imageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }

        /// <summary>
        /// The stream is left open because Image.FromStream requires it to stay open for the
        /// lifetime of the returned image.
        /// </summary>
        public static Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            Image returnImage = Image.FromStream(ms);
            return returnImage;
        }
        /// <summary>
        /// Exif and Jpeg both give image/jpeg, and MemoryBmp gives image/bmp; any other format
        /// keeps image/unknown. If reading RawFormat throws, the message is shown in a box and
        /// image/unknown is returned.
        /// </summary>
        public static String GetImageMimeType(Image image)
        {
            string mimeType = "image/unknown";
            try
            {
                Guid imgguid = image.RawFormat.Guid;
                if (imgguid == ImageFormat.Png.Guid) { mimeType = "image/png"; }
                else if (imgguid == ImageFormat.Bmp.Guid) { mimeType = "image/bmp"; }
                else if (imgguid == ImageFormat.Emf.Guid) { mimeType = "image/x-emf"; }
                else if (imgguid == ImageFormat.Exif.Guid) { mimeType = "image/jpeg"; }
                else if (imgguid == ImageFormat.Gif.Guid) { mimeType = "image/gif"; }
                else if (imgguid == ImageFormat.Icon.Guid) { mimeType = "image/ico"; }
                else if (imgguid == ImageFormat.Jpeg.Guid) { mimeType = "image/jpeg"; }
                else if (imgguid == ImageFormat.MemoryBmp.Guid) { mimeType = "image/bmp"; }
                else if (imgguid == ImageFormat.Tiff.Guid) { mimeType = "image/tiff"; }
                else if (imgguid == ImageFormat.Wmf.Guid) { mimeType = "image/wmf"; }
                return mimeType;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return mimeType;
        }

    }//Class

}//Namespace
