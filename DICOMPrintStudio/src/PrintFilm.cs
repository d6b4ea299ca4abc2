/*
 * Collects images, text items and note labels placed in millimetres or as fractions of the page,
 * and renders them either onto a printer page or into a bitmap file. The constructor hooks the
 * print page and end print events of the given document, so print() and the preview dialog both
 * draw through printDocument1_PrintPage, which leaves the lists intact. Print2Image draws into a
 * bitmap of its own, empties the image list while drawing and then sets it to null, so images are
 * added and printed before it is called on the same instance. Both paths fill the film colour,
 * then draw the images, texts and notes, and may add crop marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    class PrintFilm
    {
        /// <summary>
        /// Position and size are in millimetres, as both render paths draw images with the page
        /// unit set to millimetres.
        /// </summary>
        public struct structContentImage
        {
            public Image            contentImage;
            public float            left;
            public float            top;
            public bool             misPositioned;
            public float            width;
            public float            height;
        }
        
        /// <summary>
        /// left and top are in millimetres; each render path scales them to points or to pixels.
        /// </summary>
        public struct structContentText
        {
            public string text;
            public float left;
            public float top;
        }
              
        /// <summary>
        /// Set from the document's page bounds on each page render and read again when notes are
        /// placed; Print2Image takes its own size arguments instead.
        /// </summary>
        private float          paperWidthmm;
        private float          paperHeightmm;
        
        private PrintDocument   printDocument;
        private PrintPreviewDialog printPreviewDialog;

        /// <summary>
        /// Holds references to the labels, so changes made to a label after it is added appear on
        /// the next render.
        /// </summary>
        public List<EditableLabel> notesList = new List<EditableLabel>();
        public List<structContentImage> imageList = new List<structContentImage>();
        public List<structContentText> textList = new List<structContentText>();

        public PrintFilm(PrintDocument printDocument , PrintPreviewDialog printPreviewDialog)
        {
            this.printDocument = printDocument;
            this.printPreviewDialog = printPreviewDialog;

            // Print and each preview render raise PrintPage for the page; EndPrint fires once the
            // job ends.
            this.printDocument.PrintPage += this.printDocument1_PrintPage;
            this.printDocument.EndPrint += this.printDocument_EndPrint;
        }
        
        /// <summary>
        /// The image and note lists are kept after printing ends, as the preview's print button
        /// prints the page again.
        /// </summary>
        void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            this.imageList.TrimExcess();
            this.notesList.TrimExcess();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void print()
        {
            // Prints straight to the document's current printer, without the printer-name check
            // and the misposition check that preview_ makes.
            this.printDocument.Print();
        }

        public void AddTextItem(String text, float left, float top)
        {
            structContentText tempStruct = new structContentText();
            tempStruct.text = text;
            tempStruct.left = left;
            tempStruct.top = top;
            textList.Add(tempStruct);

        }

        /// <summary>
        /// The mispositioned argument is kept, so the check in preview_ blocks a misplaced image.
        /// </summary>
        public void AddImageItem(Image contentImage, float left, float top, float width, float height , bool mispositioned)
        {
            structContentImage tempStruct = new structContentImage();
            tempStruct.contentImage = contentImage;
            tempStruct.left = left;
            tempStruct.top = top;
            tempStruct.width = width;
            tempStruct.height = height;
            tempStruct.misPositioned = mispositioned;
            
            imageList.Add(tempStruct);
        }

        public void AddNoteLabel(EditableLabel noteLabel)
        {
            notesList.Add(noteLabel);
        }

        public Boolean CheckPrinterSetting()
        {
            // Sets the document's printer from the configuration as a side effect, so later
            // printing targets that name even when the check returns false.
            this.printDocument.PrinterSettings.PrinterName = Config.printerName;
            return this.printDocument.PrinterSettings.IsValid;
        }

        public void preview_()
        {
            // Stops before showing anything when the configured printer is invalid or when any
            // image was added as mispositioned; a single mispositioned image blocks the whole
            // page.
            if (!CheckPrinterSetting()) { MessageBox.Show("Impressora Inválida. Verifique o arquivo de configuração"); return; }
            for (int i = 0; i < imageList.Count; i++)
            {
                if (imageList[i].misPositioned == true)
                {
                    MessageBox.Show("Operação não pôde ser realizada!\nExistem imagens mal posicionadas");
                    return;
                }
            }

            // The dialog renders its preview by raising PrintPage on this document, and its print
            // button raises it again.
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Location = new Point(29, 29);
            this.printPreviewDialog.MinimumSize = new System.Drawing.Size(645, 800);

            this.printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Renders the page in millimetre units; the images stay in the list, so the preview's
        /// print draws them again.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                Graphics graph = e.Graphics;

                graph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;

                float dpi = graph.DpiX;
                graph.PageUnit = GraphicsUnit.Millimeter;
                // Bounds are in hundredths of an inch: a width of 1400 gives 14 in, which is 355.6
                // mm.
                paperWidthmm = (printDocument.DefaultPageSettings.Bounds.Width / 100f) * 25.4f;
                paperHeightmm = (printDocument.DefaultPageSettings.Bounds.Height / 100f) * 25.4f;

                Font font = new Font("Arial", 3, GraphicsUnit.Millimeter);
                SolidBrush filmBackground;

                if (Config.whiteFilm)
                {
                    filmBackground = new SolidBrush(Color.White);
                }
                else
                {
                    filmBackground = new SolidBrush(Color.Black);
                }

                // Starts 100 mm above and left of the origin and ends at the paper's width and
                // height, so any area left of or above the origin also takes the film colour.
                Rectangle whiteRectangle = new Rectangle(-100, -100, (int)paperWidthmm + 100, (int)paperHeightmm + 100);
                graph.FillRectangle(filmBackground, whiteRectangle);

                int i = 0;
                // Drawn in insertion order, so later images paint over earlier ones.
                while (i < imageList.Count)
                {
                    
                    graph.DrawImage(imageList[i].contentImage, imageList[i].left, imageList[i].top, imageList[i].width, imageList[i].height);
                    i++;

                }


                //print String Items
                // Mono's printer graphics measure and draw a string in printer points, whatever
                // the page unit, so the texts, their boxes and the notes are laid out in points.
                graph.PageUnit = GraphicsUnit.Point;
                // About 2.835 points per millimetre: a text placed 10 mm from the left starts at
                // 28.35 pt.
                float pontosPorMm = 72 / 25.4f;
                for (int i3 = 0; i3 < textList.Count; i3++)
                {
                    SizeF textSize = graph.MeasureString(textList[i3].text, font);
                    RectangleF recT = new RectangleF(textList[i3].left * pontosPorMm, textList[i3].top * pontosPorMm, textSize.Width, textSize.Height);
                    Brush printBrush;

                    if (Config.whiteFilm)
                    {
                        printBrush = Brushes.Black;
                    }
                    else
                    {
                        printBrush = Brushes.White;
                    }
                    // The measured box is filled with the film colour first, so the text sits on a
                    // plain patch over any image beneath it.
                    graph.FillRectangle(filmBackground, recT);
                    // The string is moved to its place and drawn there.
                    graph.TranslateTransform(recT.Left, recT.Top);
                    graph.DrawString(textList[i3].text, font, printBrush, 0, 0);
                    graph.ResetTransform();
                }
                //Print Notes.
                for (int n = 0; n < notesList.Count; n++)
                {
                    // A copy is sized and placed, so the font chosen here does not change the
                    // label held in notesList.
                    EditableLabel noteLine = new EditableLabel();
                    noteLine.Font = notesList[n].Font;
                    noteLine.fontSize = notesList[n].fontSize;
                    noteLine.percentWidth = notesList[n].percentWidth;
                    noteLine.percentLeft = notesList[n].percentLeft;
                    noteLine.percentTop = notesList[n].percentTop;
                    noteLine.Text = notesList[n].Text;
                    noteLine.fontFamily = notesList[n].fontFamily;                    
                    
                    // percentWidth is a fraction of paper width; 0.5 on a 355.6 mm sheet gives a
                    // 503 pt (177.8 mm) target after truncation.
                    int noteWidth = (int)(noteLine.percentWidth * paperWidthmm * pontosPorMm);
                    // adjust the font size
                    Font tempFont = noteLine.Font;
                    SizeF x = graph.MeasureString(noteLine.Text, noteLine.Font);
                    // Grows the font in 0.1 steps until the text is at least as wide as the
                    // target, then shrinks until it no longer exceeds it; empty text, which
                    // measures zero width, is not grown, and no font goes below 0.1.
                    while (x.Width < noteWidth && noteLine.Text != "")
                    {
                        tempFont = new Font(tempFont.FontFamily, tempFont.Size + 0.1f, tempFont.Style);
                        x = graph.MeasureString(noteLine.Text, tempFont);
                    }
                    while (x.Width > noteWidth && tempFont.Size > 0.2f)
                    {
                        tempFont = new Font(tempFont.FontFamily, tempFont.Size - 0.1f, tempFont.Style);
                        x = graph.MeasureString(noteLine.Text, tempFont);
                    }

                    noteLine.Font = tempFont;
                    noteLine.Left = (int)(noteLine.percentLeft * paperWidthmm);
                    Brush printBrush;

                    if (Config.whiteFilm)
                    {
                        printBrush = Brushes.Black;
                    }
                    else
                    {
                        printBrush = Brushes.White;
                    }
                    // Places the note at fractions of the paper size: percentLeft 0.1 on a 355.6
                    // mm sheet puts it at 35.56 mm, about 100.8 pt.
                    graph.TranslateTransform(noteLine.percentLeft * paperWidthmm * pontosPorMm, noteLine.percentTop * paperHeightmm * pontosPorMm);
                    graph.DrawString(noteLine.Text, noteLine.Font, printBrush, 0, 0);
                    graph.ResetTransform();
                }
                // Back to millimetres, the unit DrawCropMarks draws in.
                graph.PageUnit = GraphicsUnit.Millimeter;
                // Matches only the exact text True; any other value, lower case included, leaves
                // the marks off.
                if (Config.cropMarks == "True")
                {
                    //Draw Crop Marks
                    DrawCropMarks(paperWidthmm, paperHeightmm, graph);
                }
                // Each page render takes at least one extra second from this pause.
                System.Threading.Thread.Sleep(1000);
                graph = null;
            }
            catch(Exception x)
            {
                // HasMorePages is never set, so each job has one page; after an error the page
                // keeps whatever was drawn before it.
                Workflow.ErrorBox(x, "Falha de impressão", "Falha ao criar página de impressão");
            }
        }

        /// <summary>
        /// Marks the inner edges of the patient areas of Tapete.Globals.selectedLayout with short
        /// white ticks in millimetres, whatever the film colour. An edge at ratio 0 or 1 lies on
        /// the paper border and gets none; each other edge gets two 10 mm ticks, each starting 5 mm
        /// in from one end. On a 355.6 by 431.8 mm sheet, an area with left 0.5, right 1, top 0 and
        /// bottom 0.5 gets bottom ticks at y 215.9 from x 182.8 to 192.8 and from 340.6 to 350.6,
        /// and left ticks at x 177.8 from y 5 to 15 and from 200.9 to 210.9.
        /// </summary>
        private void DrawCropMarks(float paperWidth, float paperHeight, Graphics g)
        {
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;

            float startX, startY, endX, endY;
            // 0.2 wide in the current page unit, which both callers set to millimetres before this
            // call.
            Pen myWhitePen = new Pen(Color.White, 0.2f);
            Tapete.Layout lay = Tapete.Globals.selectedLayout;
            foreach (var pat in lay.patArea)
            {
                //Hor Top
                if (pat.TopBoundRatio != 0f && pat.TopBoundRatio != 1f)
                {
                    startX = pat.LeftBoundRatio * paperWidth;
                    startY = pat.TopBoundRatio * paperHeight;
                    endX = pat.RightBoundRatio * paperWidth;
                    endY = pat.TopBoundRatio * paperHeight;
                    g.DrawLine(myWhitePen, startX + 5, startY, startX + 15, endY);
                    g.DrawLine(myWhitePen, endX - 15, startY, endX - 5, endY);
                }

                //Hor Bottom
                if (pat.BottomBoundRatio != 0f && pat.BottomBoundRatio != 1f)
                {
                    startX = pat.LeftBoundRatio * paperWidth;
                    startY = pat.BottomBoundRatio * paperHeight;
                    endX = pat.RightBoundRatio * paperWidth;
                    endY = pat.BottomBoundRatio * paperHeight;
                    g.DrawLine(myWhitePen, startX + 5, startY, startX + 15, endY);
                    g.DrawLine(myWhitePen, endX - 15, startY, endX - 5, endY);
                }

                //Vert Left
                if (pat.LeftBoundRatio != 0f && pat.LeftBoundRatio != 1f)
                {
                    startX = pat.LeftBoundRatio * paperWidth;
                    startY = pat.TopBoundRatio * paperHeight;
                    endX = pat.LeftBoundRatio * paperWidth;
                    endY = pat.BottomBoundRatio * paperHeight;
                    g.DrawLine(myWhitePen, startX, startY + 5, endX, startY + 15);
                    g.DrawLine(myWhitePen, startX, endY - 5, endX, endY - 15);
                }

                //Vert Right
                if (pat.RightBoundRatio != 0f && pat.RightBoundRatio != 1f)
                {
                    startX = pat.RightBoundRatio * paperWidth;
                    startY = pat.TopBoundRatio * paperHeight;
                    endX = pat.RightBoundRatio * paperWidth;
                    endY = pat.BottomBoundRatio * paperHeight;
                    g.DrawLine(myWhitePen, startX, startY + 5, endX, startY + 15);
                    g.DrawLine(myWhitePen, startX, endY - 5, endX, endY - 15);
                }
            }
        }

        /// <summary>
        /// Renders the page into a new bitmap sized from the given millimetres and dpi, then writes
        /// it to filename, either as grayscale with the DICOM gamma or as a JPEG at quality 100,
        /// and returns the bitmap, which the caller then owns. It uses its size arguments, not the
        /// fields set by PrintPage, and clears imageList as it draws.
        /// </summary>
        public Bitmap Print2Image(string filename, float paperWidthmm, float paperHeightmm , float dpi, bool forDicomPrint)
        {
            ImageProcessing imageProcessing = new ImageProcessing(null);
            Bitmap myBitmap = null;
            try
            {
                float paperWidth = paperWidthmm / 25.4f;
                float paperHeight = paperHeightmm / 25.4f;
                // Inches times dpi, truncated: 355.6 mm is 14 in, which at 300 dpi gives 4200
                // pixels.
                myBitmap = new Bitmap((int)((dpi * paperWidth)), (int)((dpi * paperHeight)));
                // SetResolution ties the millimetre page unit to this dpi, so image positions in
                // millimetres land on the matching pixels.
                myBitmap.SetResolution(dpi, dpi);
                               
                Font font = new Font("Arial", 3, GraphicsUnit.Millimeter);
                using (Graphics g = Graphics.FromImage(myBitmap))
                {
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
               
                    float localDpi = g.DpiX;
                    g.PageUnit = GraphicsUnit.Millimeter;

                    SolidBrush filmBackground;

                    if (Config.whiteFilm)
                    {
                        filmBackground = new SolidBrush(Color.White);
                    }
                    else
                    {
                        filmBackground = new SolidBrush(Color.Black);
                    }
                    Rectangle whiteRectangle = new Rectangle(-100, -100, (int)paperWidthmm + 100, (int)paperHeightmm + 100);
                    g.FillRectangle(filmBackground, whiteRectangle);

                    float width, height, left, top;
                    
                    int i = 0;
                    // i stays 0, so each pass draws the first remaining image and removes it;
                    // images are drawn in insertion order and the loop ends with the list empty.
                    while (imageList.Count > 0)
                    {

                        width = imageList[i].width;
                        height = imageList[i].height;
                        left = imageList[i].left;
                        top = imageList[i].top;

                        g.DrawImage(imageList[i].contentImage, left, top, width, height);
                        imageList.RemoveAt(i);

                    }
                    //print String Items
                    // Texts and notes are drawn in pixels: GDI+ under Mono sizes and places a
                    // string in millimetres as if the bitmap had 96 dpi.
                    float pxPerMm = dpi / 25.4f;
                    g.PageUnit = GraphicsUnit.Pixel;
                    // 3 mm expressed in pixels: at 300 dpi there are about 11.81 px per mm, giving
                    // a font of about 35.4 px.
                    font = new Font("Arial", 3 * pxPerMm, GraphicsUnit.Pixel);
                    for (int i3 = 0; i3 < textList.Count; i3++)
                    {
                        SizeF textSize = g.MeasureString(textList[i3].text, font);
                        RectangleF recT = new RectangleF(textList[i3].left, textList[i3].top, textSize.Width, textSize.Height);
                        Brush printBrush;

                        if (Config.whiteFilm)
                        {
                            printBrush = Brushes.Black;
                        }
                        else
                        {
                            printBrush = Brushes.White;
                        }
                        // Positions in millimetres are scaled to pixels: a text at 10 mm is drawn
                        // at about 118.1 px at 300 dpi.
                        g.DrawString(textList[i3].text, font, printBrush, textList[i3].left * pxPerMm, textList[i3].top * pxPerMm);
                    }

                    //Print Notes.
                    for (int n = 0; n < notesList.Count; n++)
                    {
                        EditableLabel noteLine = new EditableLabel();
                        noteLine.Font = notesList[n].Font;
                        noteLine.fontSize = notesList[n].fontSize;
                        noteLine.fontFamily = notesList[n].fontFamily;
                        noteLine.percentWidth = notesList[n].percentWidth;
                        noteLine.percentLeft = notesList[n].percentLeft;
                        noteLine.percentTop = notesList[n].percentTop;
                        noteLine.Text = notesList[n].Text;
                      
                        // Target width in pixels: percentWidth 0.5 on a 355.6 mm sheet at 300 dpi
                        // gives about 2100 px.
                        int noteWidth = (int)(noteLine.percentWidth * paperWidthmm * pxPerMm);
                        // adjust the font size
                        Font tempFont = noteLine.Font;
                        // The first measure uses the label's own font in its own unit, so the
                        // loops below start from that size.
                        SizeF x = g.MeasureString(noteLine.Text, noteLine.Font);
                        // The font keeps its unit, pixels, as the page has. Empty text is not
                        // grown, and no font goes below 0.1.
                        while (x.Width < noteWidth && noteLine.Text != "")
                        {
                            tempFont = new Font(tempFont.FontFamily, tempFont.Size + 0.1f, tempFont.Style, tempFont.Unit);
                            x = g.MeasureString(noteLine.Text, tempFont);
                        }
                        while (x.Width > noteWidth && tempFont.Size > 0.2f)
                        {
                            tempFont = new Font(tempFont.FontFamily, tempFont.Size - 0.1f, tempFont.Style, tempFont.Unit);
                            x = g.MeasureString(noteLine.Text, tempFont);
                        }

                        noteLine.Font = tempFont;
                        noteLine.Left = (int)(noteLine.percentLeft * paperWidthmm);
                        Brush printBrush;

                        if (Config.whiteFilm)
                        {
                            printBrush = Brushes.Black;
                        }
                        else
                        {
                            printBrush = Brushes.White;
                        }

                        // Placed at fractions of the page in pixels, the same spot PrintPage
                        // reaches in points.
                        g.DrawString(noteLine.Text, noteLine.Font, printBrush, (noteLine.percentLeft * paperWidthmm * pxPerMm), (noteLine.percentTop * paperHeightmm * pxPerMm));
                    }

                    if (Config.cropMarks == "True")
                    {
                        //Draw Crop Marks
                        g.PageUnit = GraphicsUnit.Millimeter;
                        DrawCropMarks(paperWidthmm, paperHeightmm, g);
                    }

                    ImageCodecInfo myImageCodecInfo;
                    System.Drawing.Imaging.Encoder myEncoder;
                    EncoderParameter myEncoderParameter;
                    EncoderParameters myEncoderParameters;

                    // The codec found here is used only by the JPEG branch below.
                    myImageCodecInfo = GetEncoder(ImageFormat.Jpeg);
                    myEncoder = System.Drawing.Imaging.Encoder.Quality;
                    myEncoderParameters = new EncoderParameters(1);
                    // Quality 100 is the top of the JPEG quality scale.
                    myEncoderParameter = new EncoderParameter(myEncoder, 100L);
                    myEncoderParameters.Param[0] = myEncoderParameter;

                    if (forDicomPrint)
                    {
                        // The film carries the gamma of the DICOM calibration, which holds a
                        // comma after Apply under pt-BR and a dot after a load.
                        double gamma = double.Parse(DicomConfig.gammaValue.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                        // Gamma is applied to the bitmap, which is then saved through the
                        // grayscale converter at a fixed 300 by 300 resolution, whatever dpi was
                        // passed.
                        ImageConvert.Converter.SaveInGraScale(filename, imageProcessing.aplicaGammaPreset(myBitmap, gamma), 300, 300);
                    }
                    else
                    {
                        myBitmap.Save(filename, myImageCodecInfo, myEncoderParameters);
                    }
                    
                    //Remove images from the list
                    imageList.TrimExcess();
                    // Leaves imageList null, so this instance is not used to add or draw images
                    // after this call.
                    imageList = null;
                    g.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                // The bitmap is returned undisposed; the caller is responsible for disposing it.
                return myBitmap;
            }
            catch (Exception x)
            {
                // On any failure the error is shown, the image list is dropped and the bitmap is
                // still returned: null if it could not be created, otherwise drawn only up to the
                // failure.
                Workflow.ErrorBox(x, "Falha de impressão", "Falha ao gerar imagem de impressão");

                imageList.TrimExcess();
                imageList = null;
                return myBitmap;
            }
        }

        /// <summary>
        /// Returns the first installed codec whose format ID equals the format's GUID, or null when
        /// there is none.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {

                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
    }
}
