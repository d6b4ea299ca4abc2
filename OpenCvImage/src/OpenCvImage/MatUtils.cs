/*
 * Small statistics over a Mat, used by CvImage's measures.
 */
using System.Linq;
using OpenCvSharp;
using System.Diagnostics.Contracts;

namespace OpenCvImage {
    public class MatUtils {
        static public double Min(Mat im) {
            double min;
            double max;
            Cv2.MinMaxLoc(im, out min, out max);
            return min;
        }

        static public double Max(Mat im) {
            double min;
            double max;
            Cv2.MinMaxLoc(im, out min, out max);
            return max;
        }

        static public double Mean(Mat im) {
            // Divides the first channel's sum by the pixel count, so pixels of 10, 20, 30 and 40
            // give 25.
            return (double)Cv2.Sum(im) / (im.Cols * im.Rows);
        }
    }
}
