/*
 * Maps a grey image to a colour image, pixel by pixel, through one of several private colour ramps
 * chosen by HeatMapType. Heatmap allocates a new 3-channel Result of the same size as the input.
 * It reads each element as a byte, passes it to the chosen ramp and writes the Vec3b that comes
 * back. The split ramps switch colour at the midpoint and double the value, letting the byte cast
 * wrap it. The fading ramps blend two colours linearly from 0 to 255.
 */
using OpenCvSharp;

namespace OpenCvImage.Heatmap
{
    public class CvHeatMap
    {
        /// <summary>
        /// Holds the colour image from the last Heatmap call; each call replaces it with a new Mat,
        /// and that same object is returned.
        /// </summary>
        public Mat Result;

        /// <summary>
        /// Vec3b is in blue, green, red order. In the lower branch, e.g. 64 gives blue 128, green
        /// 127, red 0. The byte casts wrap each branch into a ramp: 200 gives green 144 and red
        /// 111, as 2 * (200 - 128) and 255 minus that; 128 starts the upper branch, red.
        /// </summary>
        private Vec3b commonHeatMap(int pixelValue)
        {
            byte blue;
            byte green;
            byte red;
            if (pixelValue >= 128)
            {
                blue = 0;
                green = (byte)(2 * pixelValue);
                red = (byte)(255 - 2 * pixelValue);
            }
            else
            {
                blue = (byte)(2 * pixelValue);
                green = (byte)(255 - 2 * pixelValue);
                red = 0;
            }

            return new Vec3b(blue, green, red);
        }

        private Vec3b redGreenHeatMap(int pixelValue)
        {
            byte green;
            byte red;
            // The test is strictly above 128, so 128 falls in the lower branch and gives green 0,
            // since 2 * 128 wraps to 0; in commonHeatMap, 128 starts the upper branch instead. 200
            // gives red 144, and 64 gives green 128.
            if (pixelValue > 128)
            {
                green = 0;
                red = (byte)(2 * pixelValue);
            }
            else
            {
                green = (byte)(2 * pixelValue);
                red = 0;
            }

            return new Vec3b(0, green, red);
        }

        private Vec3b fadingRedGreenHeatMap(int pixelValue)
        {
            // A linear blend: 0 gives pure red 255, 255 gives pure green 255, and 100 gives green
            // 100 with red 155.
            byte green = (byte)(pixelValue);
            byte red = (byte)(255 - pixelValue);

            return new Vec3b(0, green, red);
        }

        private Vec3b redBlueHeatMap(int pixelValue)
        {
            byte blue;
            byte red;
            if (pixelValue > 128)
            {
                blue = 0;
                red = (byte)(2 * pixelValue);
            }
            else
            {
                blue = (byte)(2 * pixelValue);
                red = 0;
            }

            return new Vec3b(blue, 0, red);
        }

        private Vec3b fadingRedBlueHeatMap(int pixelValue)
        {
            // 0 gives pure red 255 and 255 gives pure blue 255.
            byte blue = (byte)(pixelValue);
            byte red = (byte)(255 - pixelValue);

            return new Vec3b(blue, 0, red);
        }

        private Vec3b cyanRedHeatMap(int pixelValue)
        {
            byte blue;
            byte red;
            if (pixelValue > 128)
            {
                blue = 0;
                red = (byte)(2 * pixelValue);
            }
            else
            {
                blue = (byte)(2 * pixelValue);
                red = 0;
            }

            // Blue is also written to the green channel, so the lower branch shows as cyan; 64
            // gives blue and green 128.
            return new Vec3b(blue, blue, red);
        }

        private Vec3b fadingCyanRedHeatMap(int pixelValue)
        {
            byte blue = (byte)(pixelValue);
            byte red = (byte)(255 - pixelValue);

            return new Vec3b(blue, blue, red);
        }

        private Vec3b blueYellowHeatMap(int pixelValue)
        {
            byte blue;
            byte red;
            if (pixelValue > 128)
            {
                blue = 0;
                red = (byte)(2 * pixelValue);
            }
            else
            {
                blue = (byte)(2 * pixelValue);
                red = 0;
            }

            // The upper-branch value goes to both green and red, which shows as yellow; 200 gives
            // green and red 144.
            return new Vec3b(blue, red, red);
        }

        private Vec3b fadingBlueYellowHeatMap(int pixelValue)
        {
            byte blue = (byte)(pixelValue);
            byte red = (byte)(255 - pixelValue);

            // Channels are swapped compared with the other fading ramps: blue gets 255 -
            // pixelValue, and green and red get pixelValue. So 0 is pure blue and 255 is yellow.
            return new Vec3b(red, blue, blue);
        }

        public Mat Heatmap(Mat image, HeatMapType heatMapType)
        {
            // The new 3-channel Mat is not cleared, so a pixel holds a defined colour only once a
            // case below writes it.
            this.Result = new Mat(image.Rows, image.Cols, MatType.CV_8UC3);

            for (int i = 0; i < image.Rows; i++)
            {
                for (int j = 0; j < image.Cols; j++)
                {
                    // Each element is read as one byte, so the ramps receive values from 0 to 255.
                    var v = image.Get<byte>(i, j);

                    // The type is checked for every pixel; a HeatMapType with no case here writes
                    // nothing to that pixel.
                    switch (heatMapType)
                    {
                        case HeatMapType.Common: this.Result.Set<Vec3b>(i, j, this.commonHeatMap(v));
                            break;
                        case HeatMapType.RedBLue: this.Result.Set<Vec3b>(i, j, this.redBlueHeatMap(v));
                            break;
                        case HeatMapType.RedBlueFading: this.Result.Set<Vec3b>(i, j, this.fadingRedBlueHeatMap(v));
                            break;
                        case HeatMapType.RedGreen: this.Result.Set<Vec3b>(i, j, this.redGreenHeatMap(v));
                            break;
                        case HeatMapType.RedGreenFading: this.Result.Set<Vec3b>(i, j, this.fadingRedGreenHeatMap(v));
                            break;
                        case HeatMapType.CyanRed: this.Result.Set<Vec3b>(i, j, this.cyanRedHeatMap(v));
                            break;
                        case HeatMapType.CyanRedFading: this.Result.Set<Vec3b>(i, j, this.fadingCyanRedHeatMap(v));
                            break;
                        case HeatMapType.YellowBlue: this.Result.Set<Vec3b>(i, j, this.blueYellowHeatMap(v));
                            break;
                        case HeatMapType.YellowBlueFading: this.Result.Set<Vec3b>(i, j, this.fadingBlueYellowHeatMap(v));
                            break;
                    }

                }
            }

            return this.Result;
        }

    }
}
