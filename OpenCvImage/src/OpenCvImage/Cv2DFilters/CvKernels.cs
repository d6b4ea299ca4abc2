/*
 * Builds five 3x3 convolution kernels of 64-bit floats once and hands them out through one shared
 * instance. CvImage passes them to its applyFilter method, so every image uses the same Mat
 * objects. A caller that wants a different weight clones a kernel first, as
 * applyEdgeFortification(level) does, because writing into a shared kernel would change it for
 * every later filter.
 */
using OpenCvSharp;

namespace OpenCvImage.Cv2DFilters
{
    class CvKernels
    {
        /// <summary>
        /// Created on the first GetInstance call and reused by every later call.
        /// </summary>
        static CvKernels instance;

        private CvKernels()
        {
            // Set<double>(row, column, value) fills each cell below; every kernel is symmetric, so
            // swapping the two indices gives the same matrix.
            this.Sharpen = new Mat(new OpenCvSharp.Size(3, 3), OpenCvSharp.MatType.CV_64FC1);
            this.GaussianBlur = new Mat(new OpenCvSharp.Size(3, 3), OpenCvSharp.MatType.CV_64FC1);
            this.Unsharp = new Mat(new OpenCvSharp.Size(3, 3), OpenCvSharp.MatType.CV_64FC1);
            this.EdgeDetection = new Mat(new OpenCvSharp.Size(3, 3), OpenCvSharp.MatType.CV_64FC1);
            this.EdgeFortification = new Mat(new OpenCvSharp.Size(3, 3), OpenCvSharp.MatType.CV_64FC1);

            // The weights sum to 1 (5 minus four 1s), so a flat area keeps its value while
            // differences from the four neighbours are amplified.
            this.Sharpen.Set<double>(0, 0, 0);
            this.Sharpen.Set<double>(1, 0, -1);
            this.Sharpen.Set<double>(2, 0, 0);
            this.Sharpen.Set<double>(0, 1, -1);
            this.Sharpen.Set<double>(1, 1, 5);
            this.Sharpen.Set<double>(2, 1, -1);
            this.Sharpen.Set<double>(0, 2, 0);
            this.Sharpen.Set<double>(1, 2, -1);
            this.Sharpen.Set<double>(2, 2, 0);

            // The weights sum to 1 (four 0.0625, four 0.125 and one 0.25), so the blur keeps
            // overall brightness.
            this.GaussianBlur.Set<double>(0, 0, 0.0625);
            this.GaussianBlur.Set<double>(1, 0, 0.1250);
            this.GaussianBlur.Set<double>(2, 0, 0.0625);
            this.GaussianBlur.Set<double>(0, 1, 0.1250);
            this.GaussianBlur.Set<double>(1, 1, 0.2500);
            this.GaussianBlur.Set<double>(2, 1, 0.1250);
            this.GaussianBlur.Set<double>(0, 2, 0.0625);
            this.GaussianBlur.Set<double>(1, 2, 0.1250);
            this.GaussianBlur.Set<double>(2, 2, 0.0625);

            // The weights sum to 0, so a flat area of any value gives 0 and only changes against
            // the eight neighbours remain.
            this.EdgeDetection.Set<double>(0, 0, -0.125);
            this.EdgeDetection.Set<double>(1, 0, -0.125);
            this.EdgeDetection.Set<double>(2, 0, -0.125);
            this.EdgeDetection.Set<double>(0, 1, -0.125);
            this.EdgeDetection.Set<double>(1, 1, 1);
            this.EdgeDetection.Set<double>(2, 1, -0.125);
            this.EdgeDetection.Set<double>(0, 2, -0.125);
            this.EdgeDetection.Set<double>(1, 2, -0.125);
            this.EdgeDetection.Set<double>(2, 2, -0.125);

            // The same as EdgeDetection but with a centre of 2, so the sum is 1: the pixel is kept
            // and its edge response is added to it.
            this.EdgeFortification.Set<double>(0, 0, -0.125);
            this.EdgeFortification.Set<double>(1, 0, -0.125);
            this.EdgeFortification.Set<double>(2, 0, -0.125);
            this.EdgeFortification.Set<double>(0, 1, -0.125);
            this.EdgeFortification.Set<double>(1, 1, 2);
            this.EdgeFortification.Set<double>(2, 1, -0.125);
            this.EdgeFortification.Set<double>(0, 2, -0.125);
            this.EdgeFortification.Set<double>(1, 2, -0.125);
            this.EdgeFortification.Set<double>(2, 2, -0.125);

            // This one sums to 1 as well: 4 × 0.6 + 4 × 1 − 5.4.
            this.Unsharp.Set<double>(0, 0, 0.6);
            this.Unsharp.Set<double>(1, 0, 1.0000);
            this.Unsharp.Set<double>(2, 0, 0.6);
            this.Unsharp.Set<double>(0, 1, 1.0000);
            this.Unsharp.Set<double>(1, 1, -5.400);
            this.Unsharp.Set<double>(2, 1, 1.0000);
            this.Unsharp.Set<double>(0, 2, 0.6);
            this.Unsharp.Set<double>(1, 2, 1.0000);
            this.Unsharp.Set<double>(2, 2, 0.6);
        }

        public Mat Sharpen;
        public Mat GaussianBlur;
        public Mat Unsharp;
        public Mat EdgeDetection;
        public Mat EdgeFortification;

        /// <summary>
        /// Writes each kernel to its own file with the Kernel_ prefix in the current working
        /// directory.
        /// </summary>
        public void DumpFilters() {
            var name = "Kernel_";
            Cv2.ImWrite(name + "Sharpen.jpg", this.Sharpen);
            Cv2.ImWrite(name + "GaussianBLur.jpg", this.GaussianBlur);
            Cv2.ImWrite(name + "Unsharp.jpg", this.Unsharp);
            Cv2.ImWrite(name + "EdgeDetection.jpg", this.EdgeDetection);
            Cv2.ImWrite(name + "EdgeFortification.jpg", this.EdgeFortification);
        }

        public static CvKernels GetInstance()
        {
            if (instance == null)
            {
                instance = new CvKernels();
                return instance;
            }
            else
            {
                return instance;
            }
        }
    }
}
