using System;
using System.Collections.Generic;
using System.Linq;
using OpenCvSharp;

namespace OpenCvImage.Fft
{
    /// <summary>
    /// Holds the centred magnitude and phase of a zero-padded image; the unpadded size is kept so
    /// Ifft can crop the padding off.
    /// </summary>
    public class CvFft
    {

        private int imageCols;
        private int imageRows;
        public Mat im;
        private Mat fftMagnitude;
        private Mat fftPhase;

        /// <summary>
        /// Construct a object to map the input image to the Frequency space
        /// </summary>
        /// <param name="image"></param>
        public CvFft(Mat image)
        {
            Mat outP = new Mat();
            Mat p = new Mat();

            this.imageCols = image.Cols;
            this.imageRows = image.Rows;

            // Optimal sizes are never smaller than the input. Padding goes only on the bottom and
            // right, so the image stays at (0,0) for the crop in Ifft.
            int height = Cv2.GetOptimalDFTSize(image.Rows);
            int width = Cv2.GetOptimalDFTSize(image.Cols);

            Cv2.CopyMakeBorder(image, p, 0, height - image.Rows, 0, width - image.Cols, BorderTypes.Constant, Scalar.All(0));

            Mat pConvert = new Mat();
            p.ConvertTo(pConvert, MatType.CV_32FC1, 1, 0);

            Mat[] planes = {pConvert,
                           Mat.Zeros(p.Size(), MatType.CV_32FC1)};

            Mat complexI = new Mat();
            Cv2.Merge(planes, complexI);

            Cv2.Dft(complexI, outP, 0);

            // Moves zero frequency to the centre; Ifft swaps the quadrants back, since swapping
            // twice restores the layout.
            TranslateQuadrants(outP);

            // Split into real and imaginary parts.
            Cv2.Split(outP, out planes);

            fftMagnitude = new Mat();
            fftPhase = new Mat();

            Cv2.CartToPolar(planes[0], planes[1], fftMagnitude, fftPhase);

            // The constructor waits for a key in the spectrum window before returning.
            this.MagnitudeShow();
                     
        }

        public void Ifft(ref Mat image)
        {
            Mat revert = new Mat();
            Mat[] planes = { new Mat(), new Mat() };

            // Built from the stored magnitude, so changes made by FfthighPass appear in the
            // result.
            Cv2.PolarToCart(this.fftMagnitude, this.fftPhase, planes[0], planes[1]);

            Cv2.Merge(planes, revert);

            TranslateQuadrants(revert);

            Mat invert = new Mat();

            //invert 
            Cv2.Dft(revert, invert, DftFlags.RealOutput | DftFlags.Inverse);

            // The inverse DFT is not scaled; normalising to 0..1 makes that scale irrelevant.
            Cv2.Normalize(invert, invert, 0, 1, NormTypes.MinMax);

            //crop
            image = new Mat(invert, new Rect(0, 0, imageCols, imageRows));

            OpenCvImage.Debug.CvDebug.GetInstance().Show(image, "Croped");
        }

        /// <summary>
        /// Sets the quadrants of the input image.
        /// </summary>
        /// <param name="target"></param>
        private void TranslateQuadrants(Mat target)
        {
            int cx = target.Cols / 2;
            int cy = target.Rows / 2;

            Mat q0 = new Mat(target, new Rect(0, 0, cx, cy));   // Top-Left - Create a ROI per quadrant
            Mat q1 = new Mat(target, new Rect(cx, 0, cx, cy));  // Top-Right
            Mat q2 = new Mat(target, new Rect(0, cy, cx, cy));  // Bottom-Left
            Mat q3 = new Mat(target, new Rect(cx, cy, cx, cy)); // Bottom-Right

            Mat tmp = new Mat();

            //invert the 2 quadrants
            q0.CopyTo(tmp);
            q3.CopyTo(q0);
            tmp.CopyTo(q3);

            q1.CopyTo(tmp);
            q2.CopyTo(q1);
            tmp.CopyTo(q2);

        }

        /// <summary>
        ///  Show the magnitude matrix
        /// </summary>
        public void MagnitudeShow()
        {
            this.MagnitudeShow(10, 10);
        }

        /// <summary>
        /// Show the magnitude matrix.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void MagnitudeShow(int x, int y)
        {
            Mat toShow = new Mat();

            this.fftMagnitude.CopyTo(toShow);
            // Adding 1 keeps the log finite: a zero magnitude gives log(1) = 0.
            toShow += Scalar.All(1);
            Cv2.Log(toShow, toShow);

            // & -2 clears the lowest bit, rounding each side down to even, e.g. 641 becomes 640;
            // magI2 shares data with toShow.
            var magI2 = toShow[new Rect(0, 0, toShow.Cols & -2, toShow.Rows & -2)];

            Cv2.Normalize(magI2, magI2, 0, 1, NormTypes.MinMax);

            OpenCvImage.Debug.CvDebug.GetInstance().Show(magI2, "Spectrum Magnitude", x, y);
        }

        /// <summary>
        /// Apply a low pass filter in the FFT.
        /// </summary>
        /// <param name="level">Must ranged between 0 and 1</param>
        public void FftlowPass(double level)
        {
            if (level > 1)
            {
                throw new CvImageException("FFT high pass must receive a level between 1 and 0");
            }

            // The disc of FfthighPass is kept and every magnitude outside it zeroed.
            int radius = (int)((this.fftMagnitude.Rows + this.fftMagnitude.Cols / 2) * level);
            Mat disc = Mat.Zeros(this.fftMagnitude.Size(), MatType.CV_8UC1);
            Cv2.Circle(disc, new Point(this.imageCols / 2, this.imageRows / 2), radius, Scalar.White, -1, LineTypes.AntiAlias, 0);
            Mat kept = Mat.Zeros(this.fftMagnitude.Size(), this.fftMagnitude.Type());
            this.fftMagnitude.CopyTo(kept, disc);
            this.fftMagnitude = kept;
        }

        /// <summary>
        /// Apply a high pass filter in the FT.
        /// </summary>
        /// <param name="level">Must ranged between 0 and 1</param>
        public void FfthighPass(double level)
        {
            if (level > 1)
            {
                throw new CvImageException("FFT high pass must receive a level between 1 and 0");
            }

            // Evaluated as (Rows + Cols / 2) * level: 480 rows, 640 cols and level 0.1 give (480 +
            // 320) * 0.1 = 80.
            int radius = (int)((this.fftMagnitude.Rows + this.fftMagnitude.Cols / 2) * level);

            // Thickness -1 fills the disc, zeroing magnitudes around half the unpadded image size.
            Cv2.Circle(this.fftMagnitude, new Point(this.imageCols / 2, this.imageRows / 2), radius, Scalar.Black, -1, LineTypes.AntiAlias, 0);
        }
    }
}
