/*
 * Lets the user pick a print page layout by clicking a thumbnail, then hands that choice to the
 * owning ctrlImprimir. Each time the control is shown, Populate loads thumbnail images from
 * Config.pastaDeRecursos for Globals.selectedPatientCount and places them on quarter points of
 * pnlLayouts. On first use it also fills lstLayout through createLayout, and each thumbnail's
 * LayoutIndex points into that list. A click stores the thumbnail as ImgClicked, and the shared
 * highlightBox, kept at pnlLayouts.Controls[0], repaints itself over it with a border. btnNext
 * checks printer and paper settings, copies the selection to Globals and asks ctrlp to build the
 * print, while btnLeft returns to the canvas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DICOMPrintStudio.Resources;
using Image = System.Drawing.Image;
using DICOMPrintStudio.Tapete;

namespace DICOMPrintStudio.Controls
{
    public partial class ctrlSelecionaTemplate : UserControl
    {
        /// <summary>
        /// Owning print control. It must be set before this control is shown, because the
        /// visibility handler and both buttons call it without a null check.
        /// </summary>
        public ctrlImprimir ctrlp;
        public string layoutFile = "";
        /// <summary>
        /// LayoutIndex of the last clicked thumbnail, which is an index into lstLayout.
        /// </summary>
        public int selectedLayoutIndex;
        /// <summary>
        /// Filled once by createLayout, in the order that the LayoutIndex values given in Populate
        /// expect: entries 0 to 9.
        /// </summary>
        public List<Layout> lstLayout = new List<Layout>();
        public List<Patient> listPa = new List<Patient>();
        /// <summary>
        /// The thumbnail last clicked, or null when nothing is selected. btnNext does nothing while
        /// it is null, and clearLayouts disposes it.
        /// </summary>
        public PictureBoxPlus ImgClicked;
        /// <summary>
        /// Overlay that paints a copy of ImgClicked with a border. While it exists it stays at
        /// pnlLayouts.Controls[0].
        /// </summary>
        private PictureBoxPlus highlightBox;
        /// <summary>
        /// Scratch reference reused while placing thumbnails in Populate and resize. Between calls
        /// it holds only the last thumbnail placed.
        /// </summary>
        private PictureBoxPlus lImage;
        /// <summary>
        /// Set by the first Populate and never reset in this class, so resize does anything only
        /// after Populate has run once.
        /// </summary>
        private bool populated = false;
        /// <summary>
        /// These three are copied from the clicked thumbnail and passed on to Globals by btnNext.
        /// </summary>
        private string layoutOrientation;
        private string layoutType;
        private Layout selectedLayout;

        public ctrlSelecionaTemplate()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds one clickable thumbnail from an image file in Config.pastaDeRecursos, sized to
        /// the image's own pixels. The bytes are read fully and the image is decoded from a memory
        /// stream. If reading or decoding throws, a message is shown and the box is still returned.
        /// When the read itself failed, that box has no image and no MouseDown handler, and callers
        /// place and add it anyway.
        /// </summary>
        private PictureBoxPlus LoadLayouts(string LayoutImageName, int layoutIndex, string orientation_, string type)
        {
            PictureBoxPlus lImage = new PictureBoxPlus();
            try
            {
                lImage.image = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(Config.pastaDeRecursos + LayoutImageName)));
                // Selection is taken on MouseDown, so it happens on press rather than on release.
                lImage.MouseDown += new MouseEventHandler(ImageLayout_Click);
                // LayoutIndex must equal the position of the matching entry in lstLayout, because
                // ImageLayout_Click indexes the list with it.
                lImage.LayoutIndex = layoutIndex;
                lImage.orientation = orientation_;
                lImage.layoutType = type;

                // The grid placement in Populate and resize centers the thumbnail on this natural
                // size.
                lImage.Width = lImage.image.Width;
                lImage.Height = lImage.image.Height;

                lImage.BackgroundImage = lImage.image;

                return lImage;
            }
            catch (Exception err)
            {
                MessageBox.Show("Erro ao carregar layouts:" + err.Message);
            }
            return lImage;
        }

        /// <summary>
        /// Re-centers the thumbnails already in pnlLayouts with the same formulas as Populate, then
        /// snaps highlightBox onto the selection. Thumbnails are read by position from index 1,
        /// since index 0 is highlightBox. The count passed here must therefore match the count the
        /// panel was populated with, or it can index past the end of the collection. Counts other
        /// than 1 to 4 move no thumbnail.
        /// </summary>
        public void resize(int SelectedPatientCount)
        {
            if (pnlLayouts.Controls.Count > 0 && populated)
            {
                switch (SelectedPatientCount)
                {
                    case 1:
                        lImage = (PictureBoxPlus)pnlLayouts.Controls[1];
                        // Each thumbnail is centered on a quarter point of the panel. Example: a
                        // panel 890 wide and a thumbnail 200 wide give Left = 890/4 - 200/2 = 222
                        // - 100 = 122 with integer division. The right column uses 3*890/4 = 667,
                        // which gives 567.
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[2];
                        lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[3];    //periapical
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);
                        break;

                    // With two thumbnails they share one row, centered vertically at half the
                    // panel height.
                    case 2:
                        lImage = (PictureBoxPlus)pnlLayouts.Controls[1];
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[2];
                        lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);
                        break;

                    case 3:
                        lImage = (PictureBoxPlus)pnlLayouts.Controls[1];
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[2];
                        lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[3];
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[4];
                        lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);
                        break;

                    case 4:
                        lImage = (PictureBoxPlus)pnlLayouts.Controls[1];
                        lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);

                        lImage = (PictureBoxPlus)pnlLayouts.Controls[2];
                        lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                        lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);

                        break;
                }

                // Copies the selected thumbnail's image and bounds onto the overlay, so it stays
                // over that thumbnail after the move.
                if (this.populated == true)
                {
                    this.highlightBox.Invalidate();
                    if (this.ImgClicked != null)
                    {
                        this.highlightBox.BackgroundImage = this.ImgClicked.image;
                        this.highlightBox.Left = this.ImgClicked.Left;
                        this.highlightBox.Top = this.ImgClicked.Top;
                        this.highlightBox.Width = this.ImgClicked.Width;
                        this.highlightBox.Height = this.ImgClicked.Height;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the thumbnails for the given patient count: three for 1, two for 2, four for 3, two
        /// for 4 and none for any other count. It does not remove earlier thumbnails, so calling it
        /// twice without clearLayouts stacks a second set after the first.
        /// </summary>
        public void Populate(int SelectedPatientCount)
        {
            // The highlight overlay is created and added before any thumbnail, so it is always
            // pnlLayouts.Controls[0] and the thumbnails start at index 1. Being first in the
            // collection also puts it at the front of the z-order, over the thumbnail it copies.
            if (highlightBox == null)
            {
                highlightBox = new PictureBoxPlus();
                pnlLayouts.Controls.Add(highlightBox);
                highlightBox.Paint += highlightBox_Paint;

            }
            // lstLayout is built only once, and the LayoutIndex values below assume its ten
            // entries.
            if (this.lstLayout.Count <= 0)
                this.createLayout();

            switch (SelectedPatientCount)
            {
                // For one patient the landscape thumbnail goes top left, the portrait one top
                // right and the periapical one bottom left. The landscape and portrait thumbnails
                // both point at lstLayout[0], and only their orientation field differs.
                case 1:
                    lImage = LoadLayouts("thumb_1_landscape.png", 0, "landscape", "regular");        //faz um load dos layouts disponíveis
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_1_portrait.png", 0, "portrait", "regular");
                    lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    // This is the only thumbnail whose type is "periapical", which makes btnNext
                    // show the custom template instead of calling Initialize.
                    lImage = LoadLayouts("thumb_1_periapical.png", 1, "landscape", "periapical");
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);
                    break;

                // Two patients use lstLayout entries 2 and 3, side by side at mid height.
                case 2:
                    lImage = LoadLayouts("thumb_2_landscape.png", 2, "landscape", "regular");
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_2_portrait.png", 3, "portrait", "regular");
                    lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);
                    break;

                // Three patients use entries 4 to 7, laid out in a two-by-two grid.
                case 3:
                    lImage = LoadLayouts("thumb_3_landscape.png", 4, "landscape", "regular");
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_3_landscape_b.png", 5, "landscape", "regular");
                    lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_3_portrait.png", 6, "portrait", "regular");
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_3_portrait_b.png", 7, "portrait", "regular");
                    lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (3 * pnlLayouts.Height / 4) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);
                    break;

                // Four patients use entries 8 and 9.
                case 4:
                    lImage = LoadLayouts("thumb_4_landscape.png", 8, "landscape", "regular");
                    lImage.Left = (pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);

                    lImage = LoadLayouts("thumb_4_portrait.png", 9, "portrait", "regular");
                    lImage.Left = (3 * pnlLayouts.Width / 4) - (lImage.Width / 2);
                    lImage.Top = (pnlLayouts.Height / 2) - (lImage.Height / 2);
                    this.pnlLayouts.Controls.Add(lImage);
                    break;

            }
            // This is set even for a count with no thumbnails, and resize then only updates the
            // overlay.
            this.populated = true;
        }

        /// <summary>
        /// Records the clicked thumbnail as the selection and repaints. The cast holds because only
        /// LoadLayouts attaches this handler. The layout is taken from lstLayout by LayoutIndex,
        /// which Populate keeps valid by calling createLayout first. The overlay itself is moved in
        /// highlightBox_Paint, not here.
        /// </summary>
        private void ImageLayout_Click(object sender, MouseEventArgs e)
        {
            PictureBoxPlus thumbnail = (PictureBoxPlus)sender;
            this.selectedLayoutIndex = thumbnail.LayoutIndex;
            this.layoutOrientation = thumbnail.orientation;
            this.layoutType = thumbnail.layoutType;
            this.selectedLayout = lstLayout[thumbnail.LayoutIndex];

            // Invalidating the panel, the thumbnail and the overlay makes highlightBox_Paint run
            // and move the overlay onto the new selection.
            pnlLayouts.Invalidate();


            this.ImgClicked = thumbnail;
            thumbnail.Invalidate();
            this.highlightBox.Invalidate();
        }

        /// <summary>
        /// Appends ten layouts to lstLayout, one for each LayoutIndex used in Populate, and returns
        /// 1. Each patientArea gives one patient's part of the page as fractions from 0 to 1, in
        /// the order top, bottom, left, right. A second call would append ten more entries after
        /// the first ten, and no thumbnail index reaches those.
        /// </summary>
        public int createLayout()
        {
            patientArea p;
            Layout l;

            //layout paisagem com uma imagem frente
            l = newLayout("thumb_1_landscape.png");
            p = newPatientArea(0, 1, 0, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // Entry 1 is used by the periapical thumbnail. It has the same image name and the same
            // single full-page area as entry 0.
            l = newLayout("thumb_1_landscape.png");
            p = newPatientArea(0, 1, 0, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // Two horizontal bands, the top half and the bottom half, each at full width.
            l = newLayout("thumb_2_landscape.png");
            p = newPatientArea(0, 0.5f, 0, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            l = newLayout("thumb_2_portrait.png");
            p = newPatientArea(0, 0.5f, 0, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);


            // Two quarters across the top half and one full-width band across the bottom half.
            l = newLayout("thumb_3_landscape.png");
            p = newPatientArea(0, 0.5f, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0, 0.5f, 0.5f, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // The left half at full height, with the right half split into a top quarter and a
            // bottom quarter.
            l = newLayout("thumb_3_landscape_b.png");
            p = newPatientArea(0, 1, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0, 0.5f, 0.5f, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0.5f, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // One full-width band on top and two quarters across the bottom half.
            l = newLayout("thumb_3_portrait.png");
            p = newPatientArea(0, 0.5f, 0, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0.5f, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // The same areas as thumb_3_landscape_b: the full-height left half and the two right
            // quarters.
            l = newLayout("thumb_3_portrait_b.png");
            p = newPatientArea(0, 1, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0, 0.5f, 0.5f, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0.5f, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            // Four equal quarters, and the portrait entry below uses the same split.
            l = newLayout("thumb_4_landscape.png");
            p = newPatientArea(0, 0.5f, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0, 0.5f, 0.5f, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0.5f, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);

            l = newLayout("thumb_4_portrait.png");
            p = newPatientArea(0, 0.5f, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0, 0.5f, 0.5f, 1);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0, 0.5f);
            l.patArea.Add(p);

            p = newPatientArea(0.5f, 1, 0.5f, 1);
            l.patArea.Add(p);
            this.lstLayout.Add(l);



            return 1;
        }

        private Layout newLayout(string LayoutImageName)
        {
            return new Layout() { LayoutImageName = LayoutImageName };
        }

        /// <summary>
        /// Fills a patientArea from four fractions in the order top, bottom, left, right, and the
        /// second parameter is stored as BottomBoundRatio. Example: (0.5f, 1, 0, 1) is the bottom
        /// half of the page at full width.
        /// </summary>
        private patientArea newPatientArea(float TopBoundRatio, float BottomBound, float LeftBoundRatio, float RightBoundRatio)
        {
            return new patientArea()
            {
                TopBoundRatio = TopBoundRatio,
                BottomBoundRatio = BottomBound,
                LeftBoundRatio = LeftBoundRatio,
                RightBoundRatio =  RightBoundRatio
            };
        }

        /// <summary>
        /// On each paint the overlay moves onto ImgClicked, takes its image and size, and draws a
        /// blue border 7 pixels wide. The rectangle is 97% of the overlay's size, truncated to
        /// whole pixels. For example, a 200 by 150 overlay gives 194 by 145, because 150 - 4.5 =
        /// 145.5 is cast to 145. With no selection no border is drawn.
        /// </summary>
        private void highlightBox_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.FromArgb(60, 128, 225), 7);
            if (ImgClicked != null)
            {
                this.highlightBox.BackgroundImage = this.ImgClicked.image;
                this.highlightBox.Left = this.ImgClicked.Left;
                this.highlightBox.Top = this.ImgClicked.Top;
                this.highlightBox.Width = this.ImgClicked.Width;
                this.highlightBox.Height = this.ImgClicked.Height;

                Rectangle r = new Rectangle(0, 0, (int)(this.highlightBox.Width - (this.highlightBox.Width * 0.03f)), (int)(this.highlightBox.Height - (this.highlightBox.Height * 0.03f)));
                e.Graphics.DrawRectangle(p, r);

            }
        }

        /// <summary>
        /// Populate must have run at least once, because highlightBox is used without a null check.
        /// Setting it to null makes the next Populate recreate it at index 0.
        /// </summary>
        public void clearLayouts()
        {
            // The paint handler is unhooked before the overlay is disposed, and the next Populate
            // hooks it again on a new overlay.
            highlightBox.Paint -= new PaintEventHandler(highlightBox_Paint);
            highlightBox.Dispose();
            highlightBox = null;
            // ImgClicked is one of the thumbnails in pnlLayouts, so disposing it here leaves the
            // loop below one child fewer.
            if (ImgClicked != null)
            {
                ImgClicked.Dispose();
                ImgClicked = null;
            }
            // The loop runs from the end because disposing a child removes it from
            // pnlLayouts.Controls, which would shift the indexes of a forward loop.
            for (int i = pnlLayouts.Controls.Count - 1; i >= 0; i--)
            {
                // Detaches the click handler that LoadLayouts attached.
                pnlLayouts.Controls[i].MouseDown -= new MouseEventHandler(ImageLayout_Click);
                pnlLayouts.Controls[i].Dispose();
            }
            pnlLayouts.Controls.Clear();
            
        }

        /// <summary>
        /// Rebuilds the thumbnails each time this control becomes visible, while the hiding
        /// transition does nothing. It tests this control's Visible, not the panel's.
        /// </summary>
        private void pnlLayouts_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // This needs ctrlp to be set, and the owner's toolbar is disabled whenever this
                // control is shown.
                this.ctrlp.disableToolbar();
                // The first Populate makes sure highlightBox exists, because clearLayouts
                // dereferences it. clearLayouts then removes everything, including thumbnails left
                // from an earlier showing with a different patient count, and the second Populate
                // rebuilds a single set. The selection is dropped, so the user must click a
                // thumbnail again.
                this.Populate(Globals.selectedPatientCount);
                this.resize(Globals.selectedPatientCount);
                this.clearLayouts();
                this.Populate(Globals.selectedPatientCount);
                this.resize(Globals.selectedPatientCount);
            }

        }

        /// <summary>
        /// If Populate has not run yet, resize returns without moving anything.
        /// </summary>
        private void ctrlSelecionaTemplate_Load(object sender, EventArgs e)
        {
            this.resize(Globals.selectedPatientCount);
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            
        }

        #region botoes de ação
        /// <summary>
        /// Moves on to the print step. It stops with a message when no printer name is set or when
        /// the paper width or height is 0, and it does nothing when no thumbnail is selected. On
        /// confirmation it hides this control and lets ctrlp rebuild, through Initialize for a
        /// normal layout or by showing ctrlCustomTemplate1 for the periapical layout.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Config.printerName == "")
            {
                MessageBox.Show(Mensagens.SelecioneUmaImpressora);
                return;
            }
            if (ImgClicked != null)
            {
                if (Config.paperWidth != 0 && Config.paperHeight != 0)
                {
                    // Copied to Globals, and the branch below tests Globals.layoutType for the
                    // periapical case.
                    Globals.layoutOrientation = layoutOrientation;
                    Globals.layoutType = layoutType;
                    Globals.selectedLayout = selectedLayout;

                    // The answer defaults to Yes, so the confirmation is asked only when coming
                    // from "dorneZaScreen", where the current print would be lost.
                    DialogResult d = DialogResult.Yes;
                    if (ctrlp.lastScreen == "dorneZaScreen")
                    {
                        d = MessageBox.Show("Tem certeza que deseja escolher outro modelo? A impressão atual será perdida", "", MessageBoxButtons.YesNo);
                    }
                    if (d == DialogResult.Yes)
                    {
                        btnLeft.Visible = false;
                        this.Visible = false;
                        // ReleaseResources runs on both paths before the next screen is shown.
                        if (Globals.layoutType != "periapical")
                        {
                            ctrlp.ReleaseResources();
                            ctrlp.Initialize();
                        }
                        else
                        {
                            ctrlp.ReleaseResources();
                            ctrlp.ctrlCustomTemplate1.Visible = true;
                            ctrlp.disableToolbar();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("É necessário Configurar um tamanho de filme");
                }
            }
        }
        
        /// <summary>
        /// btnLeft starts hidden, and only these two methods and the two button handlers change its
        /// visibility.
        /// </summary>
        public void EnablePrevious()
        {
            btnLeft.Visible = true;
        }
        public void DisablePrevious()
        {
            btnLeft.Visible = false;
        }
        /// <summary>
        /// Goes back without changing the selection: it hides this control, shows ctrlp and its
        /// canvas, and hides the back button again.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            ctrlp.Visible = true;
            ctrlp.showCanvas();
            btnLeft.Visible = false;
        }
        #endregion
    }
}
