/*
 * Exercises the OpenCvImage wrapper end to end. Each test builds a small known image as a
 * System.Drawing bitmap or an OpenCV Mat, runs CvImage, CvFilters or CvHeatMap operations on it,
 * and checks pixel values, sizes or stack counts that follow from that input. CvImage keeps state:
 * operations change its current image and push undo entries, Undo and Redo move entries between
 * two bounded stacks, and Restore goes back to the loaded image, so the order of calls within a
 * test matters. Written files go to GUID-named temp paths, and the FFT windows run in a separate
 * csharp shell process.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using ImageConvert;
using OpenCvImage;
using OpenCvImage.Filters;
using OpenCvImage.Heatmap;
using OpenCvSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The trait lets test runs select or skip these tests with a category filter.
    /// </summary>
    [Trait("Category", "OpenCv")]
    public class OpenCvImageTests
    {
        // A 40x30 colour bitmap: left half dark red, right half light blue.
        static Bitmap Colour()
        {
            // Both halves share red 120, so only green and blue set them apart: the dark half
            // grays darker than the light one, and its G value of 10 later shows whether a CvImage
            // still holds colour.
            Bitmap b = new Bitmap(40, 30);
            for (int x = 0; x < 40; x++)
                for (int y = 0; y < 30; y++)
                    b.SetPixel(x, y, x < 20 ? Color.FromArgb(120, 10, 10) : Color.FromArgb(120, 200, 250));
            return b;
        }

        /// <summary>
        /// Unchanged keeps the channel count as stored, so a gray JPEG decodes with one channel
        /// instead of being expanded to three BGR channels.
        /// </summary>
        static Mat Read(string path)
        {
            return Cv2.ImDecode(File.ReadAllBytes(path), ImreadModes.Unchanged);
        }

        [Fact]
        public void SaveInGraScaleWritesGrayImageWithResolution()
        {
            // A GUID-named folder keeps the expected file apart from anything else in the temp
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "cv" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The DICOM print joins its folder with a backslash.
            string name = dir + "\\imageGrayscale.jpg";

            Converter.SaveInGraScale(name, Colour(), 320, 300);

            // The file is looked up with Path.Combine, so the assertions pass only if the
            // backslash-joined name lands inside dir under the plain file name.
            string written = Path.Combine(dir, "imageGrayscale.jpg");
            Mat gray = Read(written);
            // One channel means the colour input was stored as gray, and the 40x30 size shows it
            // was not scaled.
            Assert.Equal(1, gray.Channels());
            Assert.Equal(new OpenCvSharp.Size(40, 30), gray.Size());
            // The DPI is read back through System.Drawing because a Mat carries no resolution;
            // precision 1 compares to one decimal place.
            using (Image img = Image.FromStream(File.OpenRead(written)))
            {
                Assert.Equal(320, img.HorizontalResolution, 1);
                Assert.Equal(300, img.VerticalResolution, 1);
            }
        }

        [Fact]
        public void CvImageOperationsChangeTheImage()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            Colour().Save(file);
            CvImage im = new CvImage(file);
            Assert.Equal(file, im.Name);

            // After ToGray, R equals the gray level, so dark and light hold the two halves' levels
            // at (5,5) and (30,5); every later expected value is built from dark.
            im.ToGray();
            Bitmap gray = im.GetBitmap();
            int dark = gray.GetPixel(5, 5).R, light = gray.GetPixel(30, 5).R;
            Assert.True(dark < light);

            im.Inverse();
            // Inverse maps each level v to 255 - v; Undo then brings back the gray image before
            // the next step.
            Assert.Equal(255 - dark, im.GetBitmap().GetPixel(5, 5).R);
            im.Undo();

            // Gamma 1.1 raises the dark level here; Undo drops it so the linear adjustments start
            // from dark again.
            im.GammaCorrection(1.1);
            Assert.True(im.GetBitmap().GetPixel(5, 5).R > dark);
            im.Undo();
            // With no undo between them these adjustments stack: contrast 1 and brightness 20 give
            // dark+20, 10 more gives dark+30, and contrast 2 doubles that. The exact 2*(dark+30)
            // holds only while dark+30 is at most 127, since results are held to 255.
            im.Ajust_Brightness_and_Contrast(1, 20);
            Assert.Equal(dark + 20, im.GetBitmap().GetPixel(5, 5).R);
            im.Adjust_Brightness(10);
            Assert.Equal(dark + 30, im.GetBitmap().GetPixel(5, 5).R);
            im.Adjust_Contrast(2);
            Assert.Equal(2 * (dark + 30), im.GetBitmap().GetPixel(5, 5).R);

            // Each filter runs and keeps the size; the edge between the halves changes.
            foreach (Action filter in new Action[] { im.applySharpen, im.applyGaussianBlur, im.applyEdgeDetection,
                im.applyUnSharp, im.applyEdgeFortification, () => im.UnsharpMask(1, 2, 0), im.HistogramEqualization,
                () => im.Denoise(3), im.BilateraFilter, () => im.Morphologic(Morphology.Open, 3), im.Canny })
            {
                // Restore then ToGray gives each filter the same gray starting image rather than
                // the previous filter's output; only the 40x30 size is checked.
                im.Restore();
                im.ToGray();
                filter();
                Bitmap b = im.GetBitmap();
                Assert.Equal(40, b.Width);
                Assert.Equal(30, b.Height);
            }

            // The heatmap runs on the restored colour image, yet the expected values use the gray
            // level dark: the red-green fading puts that level in green and 255 - dark in red.
            im.Restore();
            im.Heatmap(HeatMapType.RedGreenFading);
            Color c = im.GetBitmap().GetPixel(5, 5);
            Assert.Equal(dark, c.G);
            Assert.Equal(255 - dark, c.R);

            // The expected height 15 is 30 scaled by 20/40, so the argument acts as the new width
            // with the aspect ratio kept, giving 20x15.
            im.Resize(20);
            Assert.Equal(15, im.GetBitmap().Height);
            im.Restore();
            Assert.Equal(40, im.GetBitmap().Width);

            // Both measures are only checked to be positive on the restored 40x30 image.
            Assert.True(im.FocusMeasure() > 0);
            Assert.True(im.BlurMeasure() > 0);

            // The written file is decoded again with OpenCV to confirm the width survived the
            // save.
            string outFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            im.Write(outFile);
            Assert.Equal(40, Read(outFile).Cols);
        }

        [Fact]
        public void DeviationMeasureIsMeanAbsoluteDeviation()
        {
            // Two gray pixels, 0 and 10: the mean is 5 and each lies 5 from it, so the mean
            // absolute deviation is 5, checked to one decimal place.
            Bitmap b = new Bitmap(2, 1);
            b.SetPixel(0, 0, Color.Black);
            b.SetPixel(1, 0, Color.FromArgb(10, 10, 10));
            CvImage im = new CvImage(b);
            im.ToGray();
            Assert.Equal(5, im.DeviationMeasure(), 1);
        }

        [Fact]
        public void UndoAndRedoStacksAreBounded()
        {
            CvImage im = new CvImage(Colour());
            im.ToGray();
            // Twelve inversions each try to push an entry, but the stack holds only 10.
            for (int i = 0; i < 12; i++) im.Inverse();
            Assert.Equal(10, im.UndoStackCount);
            Assert.Throws<CvImageException>(() => im.UndoStackSize = 5);
            // Undo returns false once the undo stack is empty, which ends the loop after exactly
            // the 10 held entries; each undone entry moves to the redo stack, giving 10 there.
            int undone = 0;
            while (im.Undo()) undone++;
            Assert.Equal(10, undone);
            Assert.Equal(10, im.RedoStackCount);
            // One Redo moves one entry back, so the undo stack holds 1; UndoStackClear then
            // empties both stacks, as the two false results show.
            Assert.True(im.Redo());
            Assert.Equal(1, im.UndoStackCount);
            im.UndoStackClear();
            Assert.False(im.Undo());
            Assert.False(im.Redo());

            // Measures leave the colour image and the stack as they were; a heatmap, a histogram
            // equalization and a denoise are each undone, colours included.
            CvImage cor = new CvImage(Colour());
            // The measures run on the colour image without converting it or pushing entries: the
            // stack stays empty, and G at (5,5) is still the dark half's 10 rather than a gray
            // level.
            cor.FocusMeasure();
            cor.BlurMeasure();
            Assert.Equal(0, cor.UndoStackCount);
            Assert.Equal(10, cor.GetBitmap().GetPixel(5, 5).G);
            cor.Heatmap();
            cor.HistogramEqualization();
            cor.Denoise(3);
            // Each of the three operations pushes one entry, and undoing them all gives back the
            // exact original (120,10,10) pixel, every channel included.
            Assert.Equal(3, cor.UndoStackCount);
            while (cor.Undo()) { }
            Assert.Equal(Color.FromArgb(120, 10, 10), cor.GetBitmap().GetPixel(5, 5));
        }


        [Fact]
        public void BrightnessAndContrastSaturate()
        {
            // The value computed, held to 0..255, whatever the factor and the brightness's sign.
            int[] rampa = { 250, 100, 200, 64, 170 };
            Bitmap b = new Bitmap(rampa.Length, 1);
            for (int x = 0; x < rampa.Length; x++)
                b.SetPixel(x, 0, Color.FromArgb(rampa[x], rampa[x], rampa[x]));
            CvImage im = new CvImage(b);
            // Each adjustment maps v to factor*v + brightness, held to 0..255, and is undone
            // before the next. For column 1: 0.8*100+10 = 90.
            im.Ajust_Brightness_and_Contrast(0.8, 10);
            Assert.Equal(90, im.GetBitmap().GetPixel(1, 0).R);
            im.Undo();
            // For column 2, 1.5*200 = 300 would overflow, but 300-60 = 240, so the limit applies
            // to the final value and not to the product.
            im.Ajust_Brightness_and_Contrast(1.5, -60);
            Assert.Equal(240, im.GetBitmap().GetPixel(2, 0).R);
            im.Undo();
            // Contrast alone: 3*64 = 192 stays in range, while 3*170 = 510 is held to 255.
            im.Adjust_Contrast(3);
            Assert.Equal(192, im.GetBitmap().GetPixel(3, 0).R);
            Assert.Equal(255, im.GetBitmap().GetPixel(4, 0).R);
            im.Undo();
            // Column 0 sits near the top: 250+10 = 260 and 1.5*250 = 375 both saturate to 255,
            // while 0.5*250 = 125 and 250-20 = 230 stay exact.
            im.Adjust_Brightness(10);
            Assert.Equal(255, im.GetBitmap().GetPixel(0, 0).R);
            im.Undo();
            im.Adjust_Contrast(1.5);
            Assert.Equal(255, im.GetBitmap().GetPixel(0, 0).R);
            im.Undo();
            im.Adjust_Contrast(0.5);
            Assert.Equal(125, im.GetBitmap().GetPixel(0, 0).R);
            im.Undo();
            im.Ajust_Brightness_and_Contrast(1, -20);
            Assert.Equal(230, im.GetBitmap().GetPixel(0, 0).R);
        }

        [Fact]
        public void MorphologicAndHeatmapOnMats()
        {
            // A one-pixel speck on black: opening removes it, dilating grows it.
            Mat speck = new Mat(9, 9, MatType.CV_8UC1, Scalar.All(0));
            // Each call gets a clone, so every operation sees the same single lit pixel. Opening
            // and erosion with the default size remove it, while dilation with size 3 spreads it
            // to neighbours.
            speck.Set<byte>(4, 4, 255);
            Assert.Equal(0, Cv2.CountNonZero(CvFilters.Morphologic(speck.Clone(), Morphology.Open)));
            Assert.Equal(0, Cv2.CountNonZero(CvFilters.Morphologic(speck.Clone(), Morphology.Erode)));
            Assert.True(Cv2.CountNonZero(CvFilters.Morphologic(speck.Clone(), Morphology.Dilate, 3)) > 1);
            Mat hole = new Mat(9, 9, MatType.CV_8UC1, Scalar.All(255));
            // Closing fills the one dark pixel of the white square, so all 9*9 = 81 pixels are
            // non-zero.
            hole.Set<byte>(4, 4, 0);
            Assert.Equal(81, Cv2.CountNonZero(CvFilters.Morphologic(hole, Morphology.Close)));

            // CvImage does each on its own image.
            Bitmap speckBitmap = new Bitmap(9, 9);
            using (Graphics g = Graphics.FromImage(speckBitmap)) g.Clear(Color.Black);
            speckBitmap.SetPixel(4, 4, Color.White);
            // lit runs the operation through CvImage with size 3 on a fresh gray image of the
            // source and counts the pixels whose R is above 0.
            Func<Morphology, Bitmap, int> lit = (operation, source) =>
            {
                CvImage im = new CvImage(source);
                im.ToGray();
                im.Morphologic(operation, 3);
                Bitmap result = im.GetBitmap();
                int count = 0;
                for (int x = 0; x < 9; x++) for (int y = 0; y < 9; y++) if (result.GetPixel(x, y).R > 0) count++;
                return count;
            };
            Assert.Equal(0, lit(Morphology.Erode, speckBitmap));
            Assert.True(lit(Morphology.Dilate, speckBitmap) > 1);
            Bitmap holeBitmap = new Bitmap(9, 9);
            using (Graphics g = Graphics.FromImage(holeBitmap)) g.Clear(Color.White);
            holeBitmap.SetPixel(4, 4, Color.Black);
            Assert.Equal(81, lit(Morphology.Close, holeBitmap));

            // This is a 1x3 gray row with levels 64, 200 and 128. Vec3b entries are in OpenCV's B,
            // G, R order.
            Mat gray = new Mat(1, 3, MatType.CV_8UC1, Scalar.All(64));
            gray.Set<byte>(0, 1, 200);
            gray.Set<byte>(0, 2, 128);
            Mat heat = new CvHeatMap().Heatmap(gray, HeatMapType.Common);
            // The expected colours fit blue 2v and green 255-2v below 128 (64 gives 128, 127, 0).
            // From 128 up they fit green 2(v-128) and red 255-2(v-128) (200 gives 0, 144, 111).
            Assert.Equal(new Vec3b(128, 127, 0), heat.Get<Vec3b>(0, 0));
            Assert.Equal(new Vec3b(0, 144, 111), heat.Get<Vec3b>(0, 1));
            // 128 starts the upper ramp, red, between 127's blue and 129's red.
            Assert.Equal(new Vec3b(0, 0, 255), heat.Get<Vec3b>(0, 2));
        }

        [Fact]
        public void FftWindowsWaitForAKey()
        {
            // OpenCV's windows are GTK 3, and Mono's Windows Forms, which other tests start, loads
            // GTK 2: the two cannot share a process, so the windows open in one of their own.
            // A light square on a dark ground: after FFT and IFFT the square is white and the ground
            // black, as the window shows; the low pass blurs the square's edge.
            string square = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap s = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(s))
                {
                    g.Clear(Color.FromArgb(40, 40, 40));
                    g.FillRectangle(Brushes.White, 10, 8, 20, 14);
                }
                s.Save(square);
            }
            // The working directory is the folder of OpenCvImage's assembly, so the relative -r:./
            // references resolve. The script prints the size, the level at the square's centre
            // (20,15) and the ground at (2,2). It then prints whether the float low-pass result at
            // row 15, column 9 exceeds 0.1. That pixel is ground just left of the square's edge at
            // x=10, so True means the blur spread brightness outside it.
            Process shell = Process.Start(new ProcessStartInfo("csharp", "-r:./OpenCvImage.dll -r:./OpenCvSharp.dll -r:System.Drawing -e " +
                "'var im = new OpenCvImage.CvImage(\"" + square + "\"); im.FFT(); im.IFFT(); im.Show(\"Image\"); var b = im.GetBitmap(); " +
                "Console.Write(b.Width + \"x\" + b.Height + \" \" + b.GetPixel(20, 15).R + \" \" + b.GetPixel(2, 2).R); " +
                "var m = OpenCvSharp.Cv2.ImRead(\"" + square + "\", OpenCvSharp.ImreadModes.Grayscale); " +
                "var f = new OpenCvImage.Fft.CvFft(m); f.FftlowPass(0.1); f.Ifft(ref m); Console.Write(\" \" + (m.Get<float>(15, 9) > 0.1));'")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(typeof(CvImage).Assembly.Location)
            });
            // Each window waits for a key: one is sent to whichever is open until the shell ends.
            for (int i = 0; i < 120 && !shell.WaitForExit(500); i++)
            {
                // There are at most 120 waits of 500 ms, about a minute. xdotool finds a window
                // titled Spectrum, Croped or Image, focuses it and sends space, and each attempt
                // is capped at 5 s.
                Process.Start("xdotool", "search --name \"Spectrum|Croped|Image\" windowfocus --sync key space").WaitForExit(5000);
            }
            // If the shell is still waiting after the retries, HasExited fails the test before its
            // output is read.
            Assert.True(shell.HasExited);
            Assert.Equal("40x30 255 0 True", shell.StandardOutput.ReadToEnd());
        }
    }
}
