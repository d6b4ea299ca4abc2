using OpenCvSharp;
using System.Drawing;

namespace OpenCvImage.Debug
{
    /// <summary>
    /// One shared instance, reached through GetInstance, so the window position and title counter
    /// carry over between all callers.
    /// </summary>
    public class CvDebug
    {
        /// <summary>
        /// Its used to show a sequential images in parallel windows.
        /// </summary>
        private int prev_x = 0;
        public int counter = 0;
        private static CvDebug instance = null;

        public bool WriteShown { get; set; }

        /// <summary>
        /// Show the image using windows form.
        /// </summary>
        /// <param name="toShow">opencv Image</param>
        /// <param name="name">windows title</param>
        /// <param name="x">windows position in pixel in the screen</param>
        /// <param name="y">windows position in pixel in the screen</param>
        public void Show(Mat toShow, string name, int x, int y)
        {
            if (WriteShown) Cv2.ImWrite(name + ".jpg", toShow);
            Cv2.ImShow(name, toShow);
            Cv2.MoveWindow(name, x, y);
            // A delay of zero waits until a key is pressed, so every Show call blocks the caller.
            Cv2.WaitKey(0);
        }

        /// <summary>
        /// Show the image using windows form.
        /// </summary>
        /// <param name="toShow">opencv Image</param>
        /// <param name="name">windows title</param>
        public void Show(Mat toShow, string name)
        {
            // Windows alternate between x = 640 and x = 0, starting at 640, so consecutive images
            // sit side by side.
            this.prev_x = this.prev_x == 0 ? 640 : 0;
            Show(toShow, name, prev_x, 0);
        }


        /// <summary>
        /// Show the image using windows form.
        /// </summary>
        /// <param name="toShow"></param>
        public void Show(Mat toShow)
        {
            // Incremented first, so titles start at "image 1"; a repeated title would reuse the
            // same window.
            this.counter++;
            Show(toShow, "image " + this.counter);
        }

        private CvDebug() { }

        public static CvDebug GetInstance()
        {
            if (instance == null)
            {
                instance = new CvDebug();
                return instance;
            }
            return instance;
        }
    }
}
