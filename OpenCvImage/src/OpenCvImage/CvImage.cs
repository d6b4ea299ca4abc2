/*
 * Wraps one OpenCV matrix as an editable image with undo and redo. Each editing method first calls
 * actionSave, which pushes a clone of the current matrix onto a bounded undo stack, and then
 * changes image in place. Many edits first reduce the image to one gray channel through toGray.
 * Filters go through applyFilter, which convolves with a shared CvKernels kernel. FocusMeasure and
 * BlurMeasure edit the image, read a mean through MatUtils, and then pop their own snapshots with
 * Undo(false), so the image and the redo stack end as they were.
 */
using OpenCvImage.Debug;
using OpenCvSharp.Extensions;
using OpenCvSharp;
using System;
using System.Drawing;
using System.Collections;
using OpenCvImage.Fft;
using OpenCvImage.Heatmap;
using OpenCvImage.Cv2DFilters;
using OpenCvImage.Filters;

namespace OpenCvImage
{   
    public enum HeatMapType {
        Common,
        RedBLue,
        RedBlueFading,
        RedGreen,
        RedGreenFading,
        YellowBlue,
        YellowBlueFading,
        CyanRed,
        CyanRedFading,

    }

    public enum Morphology {
        Open,
        Close,
        Erode,
        Dilate
    }

    public class CvImage
    {
        enum SaturationType
        {
            Up,
            Down
        }

        /// <summary>
        /// original is the image as loaded and is copied back by Restore; image is the working copy
        /// that every edit changes.
        /// </summary>
        Mat original;
        Mat image;        
        public String Name;

        /// <summary>
        /// Set by FFT; IFFT does nothing while it is null.
        /// </summary>
        CvFft fft;

        /// <summary>
        /// The most snapshots either stack may hold; when a stack is full, squashStack drops its
        /// oldest entry before a push.
        /// </summary>
        private int undoStackSize = 10;
        private Stack undoStack = new Stack();
        private Stack redoStack = new Stack();

        private void Read(string name) {
            original = Cv2.ImRead(name, ImreadModes.Grayscale);
            original.CopyTo(image);
            image.ConvertTo(image, MatType.CV_8UC1);
        }

        public CvImage(string name) {
            // Loads in colour as three 8-bit BGR channels; original gets its own copy, so later
            // in-place edits do not reach it.
            image = new Mat(name, ImreadModes.Color);
            original = new Mat();
            image.CopyTo(original);
            
            this.Name = name;
        }

        public CvImage(Bitmap bitmap)
        {
            original = new Mat();
            image = bitmap.ToMat();
            image.CopyTo(original);
        }



        /// <summary>
        /// The encoder is chosen from the file extension, so "out.png" gives PNG bytes.
        /// </summary>
        public void Write(string name)
        {
            System.IO.File.WriteAllBytes(name, this.image.ToBytes(System.IO.Path.GetExtension(name)));
        }

        /// <summary>
        /// ConvertTo changes only the depth and keeps the channel count. Values outside 0..255
        /// saturate, so a float 300 becomes 255. image itself is not changed.
        /// </summary>
        private Mat get8U()
        {
            var im = new Mat();
            image.ConvertTo(im, MatType.CV_8UC1);
            return im;
        }

        public Bitmap GetBitmap()
        {
            return BitmapConverter.ToBitmap(get8U());
        }

        public void Resize(int x, int y) {
            this.actionSave();
            var output = new Mat();
            Cv2.Resize(image, output, new OpenCvSharp.Size(x, y));
            output.CopyTo(image);
        }

        /// <summary>
        /// Keeps the aspect ratio with integer division: 640 columns, 480 rows and x = 320 give 480
        /// * 320 / 640 = 240 rows.
        /// </summary>
        public void Resize(int x) {
            this.Resize(x, image.Rows * x / image.Cols);
        }

        public void Restore() {
            this.actionSave();
            original.CopyTo(image);
        }

        public void Show(int x, int y, string name)
        {
            CvDebug.GetInstance().Show(image, name, x, y);
        }

        public void Show(int x, int y)
        {
            CvDebug.GetInstance().Show(image, "Image", x, y);
        }

        public void Show()
        {
            CvDebug.GetInstance().Show(image, "Image");
        }

        public void Show(string name)
        {
            CvDebug.GetInstance().Show(image, name);
        }

        public void FFT()
        {
            this.actionSave();
            this.toGray();
            this.fft = new CvFft(image);
        }

        public void IFFT()
        {
            if (this.fft == null)
                return;
            this.actionSave();
            this.fft.Ifft(ref this.image);
            // Ifft leaves 0..1, as its window shows it; the rest of CvImage keeps 0..255.
            this.image.ConvertTo(this.image, MatType.CV_8UC1, 255);
        }

        /// <summary>
        /// Takes no snapshot, so callers take their own first. A one-channel image is left as it
        /// is; otherwise BGR order is assumed.
        /// </summary>
        private void toGray()
        {
            Mat gray = new Mat();
            if (this.image.Channels() == 1)
                return;
            Cv2.CvtColor(this.image, gray, ColorConversionCodes.BGR2GRAY);
            gray.CopyTo(this.image);
        }

        public void ToGray()
        {
            this.actionSave();
            this.toGray();
        }

        /// <summary>
        /// Afterwards image stays 32-bit float on the 0..255 scale. A value of 0.5 maps 100 to 10,
        /// and a value of 2 maps 100 to 10000, which get8U later clips to 255.
        /// </summary>
        public void GammaCorrection(double value) {
            this.actionSave();
            image.ConvertTo(image, MatType.CV_32FC1);
            Cv2.Pow(image, value, image);
        }

        /// <summary>
        /// Detects byte wrap-around. With Up, 250 + 10 wraps to 4, which is below 250, so 255 is
        /// returned. With Down, a result above the previous value means the subtraction wrapped
        /// below 0, so 0 is returned.
        /// </summary>
        private byte saturate(byte previus, byte value, SaturationType saturation)
        {
            switch (saturation)
            {
                case SaturationType.Down:
                    if (value > previus)
                        return 0;
                    break;

                case SaturationType.Up:
                    if (value < previus)
                        return 255;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Works on one byte per pixel, which is why the image is made gray first. The result is
        /// held to 0..255.
        /// </summary>
        public void Ajust_Brightness_and_Contrast(double contrast, double brightness)
        {
            this.actionSave();
            this.toGray();
            for (int i = 0; i < image.Rows; i++)
            {
                for (int j = 0; j < image.Cols; j++)
                {
                    // Example with contrast 1.5 and brightness 20: a pixel of 200 gives 320, which
                    // becomes 255, and a pixel of 10 gives 35.
                    byte pixel = image.Get<byte>(i, j);
                    image.Set<byte>(i, j, (byte)Math.Max(0, Math.Min(255, contrast * pixel + brightness)));
                }
            }
        }

        public void Adjust_Brightness(byte brightness)
        {
            this.actionSave();
            this.toGray();
            for (int i = 0; i < image.Rows; i++)
            {
                for (int j = 0; j < image.Cols; j++)
                {
                    byte pixel = image.Get<byte>(i, j);
                    // brightness is a byte, so it is never negative and only Up can clip; with 0
                    // the sum equals the pixel and is returned unchanged.
                    image.Set<byte>(i, j, saturate(pixel, (byte)( pixel + brightness),
                            brightness > 0 ? SaturationType.Up : SaturationType.Down));
                }
            }
        }

        /// <summary>
        /// The product is held to 0..255.
        /// </summary>
        public void Adjust_Contrast(double contrast)
        {
            this.actionSave();
            this.toGray();
            for (int i = 0; i < image.Rows; i++)
            {
                for (int j = 0; j < image.Cols; j++)
                {
                    byte pixel = image.Get<byte>(i, j);
                    // The cast truncates, so contrast 0.5 turns 101 into 50.5, which is stored as
                    // 50.
                    image.Set<byte>(i, j, (byte)Math.Max(0, Math.Min(255, pixel*contrast)));
                }
            }
        }

        public void Heatmap() {
            this.Heatmap(HeatMapType.Common);
        }

        public void Heatmap(HeatMapType heatMapType) {
            // Made gray first so the map is built from a single intensity channel; the snapshot is
            // taken before, so Undo brings the colours back.
            this.actionSave();
            this.toGray();
            var heatmap = new CvHeatMap();
            heatmap.Heatmap(this.image, heatMapType);
            heatmap.Result.CopyTo(this.image);
        }

        public void Inverse() {
            this.actionSave();
            Cv2.BitwiseNot(this.image, this.image);
            
        }

        public void applyFilter(Mat kernel)
        {
            this.actionSave();
            // Filtering in float keeps negative sums and sums above 255 until the final
            // conversion. ConvertTo keeps the channel count, so colour images are filtered per
            // channel.
            this.image.ConvertTo(this.image, MatType.CV_32FC1);
            Cv2.Filter2D(this.image, this.image, -1, kernel, new OpenCvSharp.Point(-1, -1), 0, BorderTypes.Default);
            // Narrowing to 8 bits saturates, so negative results become 0 and results above 255
            // become 255.
            this.image.ConvertTo(this.image, MatType.CV_8UC1);
        }

        public void applySharpen()
        {
            this.applyFilter(CvKernels.GetInstance().Sharpen);
        }

        public void applyGaussianBlur()
        {
            this.applyFilter(CvKernels.GetInstance().GaussianBlur);
        }

        public void applyEdgeDetection()
        {
            this.applyFilter(CvKernels.GetInstance().EdgeDetection);
        }

        public void applyUnSharp()
        {
            this.applyFilter(CvKernels.GetInstance().Unsharp);
        }

        public void applyEdgeFortification()
        {
            this.applyFilter(CvKernels.GetInstance().EdgeFortification);
        }

        public void applyEdgeFortification(double level)
        {
            // Cloned so the shared kernel keeps its centre of 2. level replaces the centre weight:
            // 2 gives the default filter, and 1 makes the sum 0, the same as EdgeDetection.
            Mat kernel = CvKernels.GetInstance().EdgeFortification.Clone();
            kernel.Set<double>(1, 1, level);
            this.applyFilter(kernel);
        }

        public void UnsharpMask(double amount, double radius, double threshold)
        {
            this.actionSave();
            this.toGray();

            Mat blur = new Mat();
            Cv2.GaussianBlur(image, blur, new OpenCvSharp.Size(), radius);

            // Adds amount times the difference from the blur: amount 1, pixel 120 and blur 100
            // give 240 − 100 = 140.
            image = image*(1+amount) + blur*-amount;
        }

        public void HistogramEqualization()
        {
            this.actionSave();
            this.toGray();
            Cv2.EqualizeHist(this.image, this.image);
        }

        public void Denoise(float level) {
            this.actionSave();
            this.toGray();
            Mat dst = new Mat();
            Cv2.FastNlMeansDenoising(this.image, dst, level);
            dst.CopyTo(this.image);
        }

        public void BilateraFilter() {
            this.BilateraFilter(5, 5);
        }
        public void BilateraFilter(int windowsSize, int sigma) {
            this.actionSave();
            // Writes into a separate matrix because the bilateral filter does not run in place,
            // then copies the result back.
            Mat img = image.Clone();
            
            Cv2.BilateralFilter(image, img, windowsSize, sigma, sigma);
            img.CopyTo(image);
        }

        /// <summary>
        /// Takes no snapshot before changing image, so an Undo afterwards returns to the snapshot
        /// of the previous edit.
        /// </summary>
        public void Morphologic(Morphology morphlogy, int KernelSize) {
            switch (morphlogy) {
                case Morphology.Open:
                    Cv2.MorphologyEx(image, image, MorphTypes.Open,
                        Cv2.GetStructuringElement(MorphShapes.Ellipse,
                        new OpenCvSharp.Size(KernelSize, KernelSize)));
                    break;

                default:
                    // Close, Erode and Dilate with the same elliptical element.
                    CvFilters.Morphologic(image, morphlogy, KernelSize);
                    break;
            }
        }

        public void Canny() {
            // Uses thresholds of 100 and 180 with a 3x3 Sobel aperture. The result holds 255 on
            // edges and 0 elsewhere. No snapshot is taken.
            Cv2.Canny(image, image, 100, 180, 3);
        }

        /// <summary>
        /// Mean response of the EdgeDetection kernel; a higher value means more edge contrast.
        /// Undo(false) pops a snapshot without adding it to the redo stack: once for the filter's
        /// and once for the one taken here before the gray conversion.
        /// </summary>
        public double FocusMeasure() {
            this.actionSave();            
            this.toGray();
            applyEdgeDetection();
            // Negative responses were clipped to 0, so only pixels brighter than the average of
            // their eight neighbours add to the mean.
            double mean = MatUtils.Mean(image);
            this.Undo(false);
            this.Undo(false);
            return mean;
        }

        public double BlurMeasure() {
            Mat original = new Mat();
            double w = -1;

            this.image.CopyTo(original);
            this.actionSave();
            this.applyGaussianBlur();
            // A sharp image loses more to the blur, so the mean difference w is larger.
            this.image = Cv2.Abs(image - original);
            
            w = MatUtils.Mean(image);            
            // The filter's snapshot and the one taken here.
            this.Undo(false);
            this.Undo(false);
            
            return w;
        }


        /// <summary>
        /// Mean absolute deviation from the mean, one byte per pixel: pixels 0 and 200 have a mean
        /// of 100 and deviations of 100 each, giving 100.
        /// </summary>
        public double DeviationMeasure() {
            double mean = MatUtils.Mean(image);
            Mat negative = new Mat(image.Rows, image.Cols, MatType.CV_64FC1);
            for (int i = 0; i < image.Rows; i++) {
                for (int j = 0; j < image.Cols; j++) {
                    double v = image.Get<byte>(i, j);
                    negative.Set<double>(i, j, Math.Abs(mean - v));
                }
            }
            return MatUtils.Mean(negative);
        }

        public int UndoStackSize {
            get {
                return this.undoStackSize;
            }
            set {
                // Refusing a size below either stack's count means squashStack never has to drop
                // more than one entry.
                if (value < this.undoStack.Count || value < this.redoStack.Count) {
                    throw new CvImageException("Cannot resize undoStack to value smaller than current usage");
                }

                this.undoStackSize = value;
            }
        }

        public int UndoStackCount
        {
            get
            {
                return this.undoStack.Count;
            }
        }

        public int RedoStackCount
        {
            get
            {
                return this.redoStack.Count;
            }
        }

        public void UndoStackClear()
        {
            this.undoStack.Clear();
            this.redoStack.Clear();
        }

        /// <summary>
        /// ToArray lists the top first, so the first size − 1 items are the newest. The Stack
        /// constructor pushes in array order, hence the reverse. With C, B, A from top to bottom
        /// and size 3, the array C, B is reversed to B, C, and the new stack has C on top.
        /// </summary>
        private Stack squashStack(Stack stack, int size) {
            var sarr = stack.ToArray();
            var tmp = new Object[size - 1];

            Array.Copy(sarr, 0, tmp, 0, size-1);
            Array.Reverse(tmp);
            return new Stack(tmp);
        }

        public bool Undo() {
            return this.Undo(true);
        }

        /// <summary>
        /// With putOnRedoStack false the current image is discarded; the measure methods use this
        /// to drop their own snapshots.
        /// </summary>
        private bool Undo(bool putOnRedoStack) {
            if (this.undoStack.Count == 0)
                return false;
            if (putOnRedoStack) {
                if (this.redoStack.Count == this.undoStackSize)
                {
                    this.redoStack = this.squashStack(this.redoStack, this.undoStackSize);
                }                
                this.redoStack.Push(this.image);
            }
            this.image = (Mat)this.undoStack.Pop();
            return true;
        }

        public bool Redo()
        {
            if (this.redoStack.Count == 0)
                return false;
            if (this.undoStack.Count == this.undoStackSize)
            {
                this.undoStack = this.squashStack(this.undoStack, this.undoStackSize);
            }            
            this.undoStack.Push(this.image);
            this.image = (Mat)this.redoStack.Pop();
            return true;
        }

        private void actionSave() {
            if (this.undoStack.Count == this.undoStackSize)
            {
                this.undoStack = this.squashStack(this.undoStack, this.undoStackSize);
            }
            // Cloned because edits such as Inverse change image in place, which would also change
            // a snapshot that shared the same Mat.
            this.undoStack.Push(this.image.Clone());
        }
    }

    public class CvImageException : Exception {
        public CvImageException() : base() { }

        public CvImageException(string message)
            :base(message)
        { }
    }
}
