using System;
using System.Drawing;

namespace ImageConvert
{
    public class Converter
    {
        /// <summary>
        /// Convert the input image in a new Grey scale image.
        /// </summary>
        /// <param name="name">output image name.</param>
        /// <param name="image">The colored input image.</param>
        /// <param name="x">The horizontal pixels per inch.</param>
        /// <param name="y">The vertical pixels per inch.</param>
        public static void SaveInGraScale(string name, Bitmap image, short x, short y)
        {
            OpenCvImage.CvImage oi = new OpenCvImage.CvImage(image);

            //Convert
            oi.ToGray();

            //save
            oi.Write(name);

            // UpdateMetadada works on the file already saved under name, so it must run after
            // Write; x and y are pixels per inch.
            OpenCvImage.CvImageMetadata.Resolution resolution = new OpenCvImage.CvImageMetadata.Resolution();
            resolution.x = x;
            resolution.y = y;

            //update resolution
            OpenCvImage.CvImageMetadata.CvImageMetadata.UpdateMetadada(name, resolution);

        }
    }
}
