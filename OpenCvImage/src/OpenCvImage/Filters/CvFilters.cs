using OpenCvSharp;

namespace OpenCvImage.Filters
{
    /// <summary>
    /// Every overload writes into the input Mat and returns that same object, so the caller's image
    /// is changed.
    /// </summary>
    public static class CvFilters
    {
        /// <summary>
        /// Apply Open,Close,Erode,Dilate using 5x5 kernel with ellipse shape.
        /// </summary>
        /// <param name="image">input image (will modified in this)</param>
        /// <param name="morphology">morph method</param>
        /// <returns></returns>
        public static Mat Morphologic(Mat image, Morphology morphology) {
            // Kernel defaults to 5 × 5; the next overload adds the ellipse shape.
            return Morphologic(image, morphology, 5);
        }

        /// <summary>
        /// Apply Open,Close,Erode,Dilate.
        /// </summary>
        /// <param name="image">input image (will modified in this)</param>
        /// <param name="morphology">morph method</param>
        /// <param name="KernelSize">Kernel size</param>
        /// <returns></returns>
        public static Mat Morphologic(Mat image, Morphology morphology, int KernelSize)
        {
            return Morphologic(image, morphology, KernelSize, MorphShapes.Ellipse);
        }

        /// <summary>
        /// Apply Open,Close,Erode,Dilate.
        /// </summary>
        /// <param name="image">input image (will modified in this)</param>
        /// <param name="morphology">morph method</param>
        /// <param name="KernelSize">Kernel size</param>
        /// <param name="structure"></param>
        /// <returns></returns>
        public static Mat Morphologic(Mat image, Morphology morphology, int KernelSize, MorphShapes structure)
        {
            // A Morphology value without a case leaves the image untouched and still returns it.
            switch (morphology)
            {
                case Morphology.Open:
                    {
                        // Open erodes then dilates, removing bright specks smaller than the
                        // kernel; Close does the reverse and fills small dark gaps.
                        Cv2.MorphologyEx(image, image, MorphTypes.Open, Cv2.GetStructuringElement(structure, new Size(KernelSize, KernelSize)));
                        break;
                    }

                case Morphology.Close:
                    {
                        Cv2.MorphologyEx(image, image, MorphTypes.Close, Cv2.GetStructuringElement(structure, new Size(KernelSize, KernelSize)));
                        break;
                    }

                case Morphology.Erode:
                    {
                        // Every case builds a KernelSize × KernelSize element of the given shape.
                        Cv2.Erode(image, image, Cv2.GetStructuringElement(structure, new Size(KernelSize, KernelSize)));
                        break;
                    }

                case Morphology.Dilate:
                    {

                        Cv2.Dilate(image, image, Cv2.GetStructuringElement(structure, new Size(KernelSize, KernelSize)));
                        break;
                    }
            }

            return image;
        }

    }
}
