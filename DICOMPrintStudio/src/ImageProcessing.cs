using OpenCvImage;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DICOMPrintStudio
{
    /// <summary>
    /// The image being edited and the filters of the images screen. Each filter works on the
    /// current image the first time it is applied after another one (isFilterApplied), and on the
    /// image as it was before it when it is applied again, so that moving a slider back and forth
    /// does not pile its effect up. Every result keeps the source's resolution.
    /// </summary>
    public class ImageProcessing
    {
        private Bitmap imagem;
        private Bitmap antesDoFiltro;

        public ImageProcessing(Bitmap imagemOriginal)
        {
            imagem = imagemOriginal;
        }

        /// <summary>
        /// The processed image, or null when there is none.
        /// </summary>
        public Image Image
        {
            get { return imagem; }
        }

        public void init()
        {
            imagem = null;
            antesDoFiltro = null;
        }

        /// <summary>
        /// gamma from 0.1 to 5; 1 leaves the image as it is, more than 1 lightens it.
        /// </summary>
        public Image Gamma(double gamma, bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => aplicaTabela(origem, v => 255.0 * Math.Pow(v / 255.0, 1.0 / gamma)));
        }

        /// <summary>
        /// brilho from -150 to 150 is added to every channel.
        /// </summary>
        public Image Brilho(double brilho, bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => aplicaTabela(origem, v => v + brilho));
        }

        /// <summary>
        /// contraste from -150 to 150 stretches (or, below 0, flattens) the tones around mid gray.
        /// </summary>
        public Image Contraste(double contraste, bool isFilterApplied)
        {
            double fator = (259.0 * (contraste + 255.0)) / (255.0 * (259.0 - contraste));
            return aplica(isFilterApplied, origem => aplicaTabela(origem, v => fator * (v - 128.0) + 128.0));
        }

        public Image Smooth(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.applyGaussianBlur()));
        }

        public Image Sharpen(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.applySharpen()));
        }

        public Image Invert(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.Inverse()));
        }

        public Image Equalization(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.HistogramEqualization()));
        }

        /// <summary>
        /// Stretches the darkest tone of the image to black and the lightest to white.
        /// </summary>
        public Image Normalization(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem =>
            {
                byte[] pixels = lerPixels(origem);
                int min = 255, max = 0;
                for (int i = 0; i < pixels.Length; i++)
                {
                    // Every fourth byte is the alpha channel.
                    if (i % 4 == 3) continue;
                    if (pixels[i] < min) min = pixels[i];
                    if (pixels[i] > max) max = pixels[i];
                }
                if (max <= min)
                    return aplicaTabela(origem, v => v);
                return aplicaTabela(origem, v => (v - min) * 255.0 / (max - min));
            });
        }

        public Image aplicaUnsharpMask(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.UnsharpMask(1, 2, 0)));
        }

        public Image aplicaHeatMap(bool isFilterApplied)
        {
            return aplica(isFilterApplied, origem => comCvImage(origem, cv => cv.Heatmap(HeatMapType.Common)));
        }

        /// <summary>
        /// The screen turns the image it shows, this one, in place: the copy from before the
        /// filter turns with it, so that the next move of the same slider keeps the turn.
        /// </summary>
        public void RotateFlip(RotateFlipType sentido)
        {
            if (antesDoFiltro != null)
                antesDoFiltro.RotateFlip(sentido);
        }

        /// <summary>
        /// The scanner's gamma preset, applied to a new image.
        /// </summary>
        public Bitmap aplicaGammaPreset(Bitmap img, double gamma)
        {
            return aplicaTabela(img, v => 255.0 * Math.Pow(v / 255.0, 1.0 / gamma));
        }

        private Image aplica(bool isFilterApplied, Func<Bitmap, Bitmap> filtro)
        {
            if (imagem == null)
                return null;
            if (isFilterApplied || antesDoFiltro == null)
                antesDoFiltro = paraArgb(imagem);
            imagem = filtro(antesDoFiltro);
            return imagem;
        }

        private static Bitmap comCvImage(Bitmap origem, Action<CvImage> operacao)
        {
            CvImage cv = new CvImage(origem);
            operacao(cv);
            Bitmap resultado = paraArgb(cv.GetBitmap());
            mesmaResolucao(resultado, origem);
            return resultado;
        }

        /// <summary>
        /// A 32-bit copy at the same resolution, whatever the source's pixel format. The screen
        /// rotates the image it shows in place, which GDI+ under Mono does only for 32-bit images.
        /// </summary>
        public static Bitmap paraArgb(Image origem)
        {
            Bitmap copia = new Bitmap(origem.Width, origem.Height, PixelFormat.Format32bppArgb);
            mesmaResolucao(copia, origem);
            using (Graphics g = Graphics.FromImage(copia))
            {
                g.DrawImage(origem, new Rectangle(0, 0, origem.Width, origem.Height));
            }
            return copia;
        }

        /// <summary>
        /// An image that carries no resolution leaves the copy's default.
        /// </summary>
        private static void mesmaResolucao(Bitmap copia, Image origem)
        {
            if (origem.HorizontalResolution > 0 && origem.VerticalResolution > 0)
                copia.SetResolution(origem.HorizontalResolution, origem.VerticalResolution);
        }

        private static byte[] lerPixels(Bitmap origem)
        {
            Bitmap argb = paraArgb(origem);
            BitmapData dados = argb.LockBits(new Rectangle(0, 0, argb.Width, argb.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[dados.Stride * dados.Height];
            Marshal.Copy(dados.Scan0, pixels, 0, pixels.Length);
            argb.UnlockBits(dados);
            return pixels;
        }

        /// <summary>
        /// Maps every channel value through funcao, kept within 0..255.
        /// </summary>
        private static Bitmap aplicaTabela(Bitmap origem, Func<double, double> funcao)
        {
            byte[] tabela = new byte[256];
            for (int i = 0; i < 256; i++)
                tabela[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(funcao(i))));
            Bitmap resultado = paraArgb(origem);
            BitmapData dados = resultado.LockBits(new Rectangle(0, 0, resultado.Width, resultado.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[dados.Stride * dados.Height];
            Marshal.Copy(dados.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i++)
                if (i % 4 != 3)
                    pixels[i] = tabela[pixels[i]];
            Marshal.Copy(pixels, 0, dados.Scan0, pixels.Length);
            resultado.UnlockBits(dados);
            return resultado;
        }
    }
}
