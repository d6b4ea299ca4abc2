/*
 * Reads the slot rectangles of an XML template, in millimetres of the film, and draws them scaled
 * onto a canvas centred in the film panel. Selecting a template in the drop-down loads it through
 * carregarModelo. The user releases a thumbnail to select it, then clicks slots to fill them.
 * slots and imagensDosSlots are parallel lists: index i of each describes the same slot, and they
 * grow and empty together. Printing hands montarFilme to ctrlp.imprimir, which builds a page of
 * the film's size and calls it back with the document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DICOMPrintStudio.Resources;
using DICOMPrintStudio.Tapete;

namespace DICOMPrintStudio.Controls
{
    /// <summary>
    /// The periapical film: the slots of a template file from Config.pastaDeModelos, in the
    /// format Tapete.Template writes, in millimetres of the film. A clicked thumbnail goes into
    /// the slot clicked next.
    /// </summary>
    public class ctrlCustomTemplate : UserControl
    {
        /// <summary>
        /// Must be set before the control is shown or its toolbar is used, since the toolbar
        /// lambdas and the VisibleChanged handler call into it; ctrlImprimir sets it in its own
        /// constructor.
        /// </summary>
        public ctrlImprimir ctrlp;

        private ToolStrip tsFerramentas = new ToolStrip();
        private ToolStripComboBox cbModelos = new ToolStripComboBox();
        private FlowLayoutPanel pnlMiniaturas = new FlowLayoutPanel();
        private Panel pnlFilme = new Panel();
        private Panel ptCanvas = new Panel();

        /// <summary>
        /// The slots in millimetres of the film, and the radiograph put in each one.
        /// </summary>
        private List<RectangleF> slots = new List<RectangleF>();
        /// <summary>
        /// Entry i is the thumbnail put in slot i, or null while that slot is empty; carregarModelo
        /// adds one null per slot so the two lists stay the same length.
        /// </summary>
        private List<PictureBoxPlus> imagensDosSlots = new List<PictureBoxPlus>();
        /// <summary>
        /// Stays selected after a slot is filled, so one thumbnail can be clicked into several
        /// slots in a row.
        /// </summary>
        private PictureBoxPlus miniaturaSelecionada;
        /// <summary>
        /// Zero until a template is loaded, which makes redimensionar return without sizing the
        /// canvas.
        /// </summary>
        private SizeF filme;
        /// <summary>
        /// Screen pixels per millimetre of film, recomputed by redimensionar and used by naTela for
        /// drawing and hit-testing.
        /// </summary>
        private float escala = 1;

        public ctrlCustomTemplate()
        {
            cbModelos.DropDownStyle = ComboBoxStyle.DropDownList;
            // SelectedIndexChanged also fires when code sets SelectedIndex, as the VisibleChanged
            // handler does, so every template change empties the slots and reloads them.
            cbModelos.SelectedIndexChanged += (s, e) => carregarModelo();
            tsFerramentas.Items.Add(new ToolStripButton(Rotulos.Modelos, null, (s, e) => ctrlp.escolherModelo()));
            tsFerramentas.Items.Add(new ToolStripLabel(Rotulos.Modelo));
            tsFerramentas.Items.Add(cbModelos);
            tsFerramentas.Items.Add(new ToolStripButton(Rotulos.Prever, null, (s, e) => imprimir(true)));
            tsFerramentas.Items.Add(new ToolStripButton(Rotulos.Imprimir, null, (s, e) => imprimir(false)));
            tsFerramentas.Dock = DockStyle.Top;
            pnlMiniaturas.Dock = DockStyle.Left;
            pnlMiniaturas.Width = 180;
            pnlMiniaturas.AutoScroll = true;
            pnlFilme.Dock = DockStyle.Fill;
            pnlFilme.BackColor = Color.DimGray;
            pnlFilme.Resize += (s, e) => redimensionar();
            pnlFilme.Controls.Add(ptCanvas);
            ptCanvas.Paint += ptCanvas_Paint;
            ptCanvas.MouseDown += ptCanvas_MouseDown;
            // Docking follows the reverse of the order controls are added: the tool strip, added
            // last, takes the top first, the thumbnails take the left, and the film panel fills
            // what remains.
            this.Controls.Add(pnlFilme);
            this.Controls.Add(pnlMiniaturas);
            this.Controls.Add(tsFerramentas);
            this.VisibleChanged += ctrlCustomTemplate_VisibleChanged;
        }

        /// <summary>
        /// Empties the slots; the template is read again when the film shows next.
        /// </summary>
        public void esvaziar()
        {
            // Leaving slots empty is what makes the next VisibleChanged rebuild the template list
            // and reload the first template.
            slots.Clear();
            imagensDosSlots.Clear();
            miniaturaSelecionada = null;
        }

        private void ctrlCustomTemplate_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            // The thumbnails are rebuilt each time the screen shows, so they follow the patients
            // now selected.
            ctrlp.listarMiniaturas(pnlMiniaturas, miniatura_MouseUp);
            // A loaded template and its filled slots are kept across hide and show; only an empty
            // film reads the template folder again.
            if (slots.Count == 0)
            {
                cbModelos.Items.Clear();
                if (Directory.Exists(Config.pastaDeModelos))
                {
                    foreach (string arquivo in Directory.GetFiles(Config.pastaDeModelos, "*.XML"))
                        cbModelos.Items.Add(Path.GetFileNameWithoutExtension(arquivo));
                }
                if (cbModelos.Items.Count == 0)
                    MessageBox.Show(Mensagens.ArquivoDeLayoutNaoEncontrado);
                else
                    cbModelos.SelectedIndex = 0;
            }
            redimensionar();
        }

        private void carregarModelo()
        {
            esvaziar();
            // Marks the owner as having a laid-out film, so escolherModelo offers Previous and
            // compares patients afterwards.
            ctrlp.lastScreen = "dorneZaScreen";
            filme = ctrlp.tamanhoDoFilme();
            try
            {
                XmlDocument xml = new XmlDocument();
                // The folder and the name are joined directly, so Config.pastaDeModelos has to end
                // with a path separator.
                xml.Load(Config.pastaDeModelos + cbModelos.SelectedItem + ".XML");
                foreach (XmlNode no in xml.GetElementsByTagName("image"))
                {
                    // A slot is added as soon as its element is read. If the second of three image
                    // elements lacks "height", the indexer returns null, the catch below runs, and
                    // only the first slot stays.
                    slots.Add(new RectangleF(float.Parse(no["left"].InnerText), float.Parse(no["top"].InnerText),
                        float.Parse(no["width"].InnerText), float.Parse(no["height"].InnerText)));
                    imagensDosSlots.Add(null);
                }
            }
            catch (Exception erro)
            {
                Workflow.ErrorBox(erro, Mensagens.Erro, Mensagens.ErroArquivoDeLayout);
            }
            redimensionar();
        }

        private void redimensionar()
        {
            // Also prevents a division by a zero film width before any template has been loaded.
            if (filme.Width <= 0)
                return;
            // Example: a 620×420 panel and a 300×200 mm film give min(600/300, 400/200) = 2, so
            // the canvas is 600×400 placed at (10,10). The 0.1 floor keeps the scale positive when
            // the panel is very small.
            escala = Math.Max(0.1f, Math.Min((pnlFilme.Width - 20) / filme.Width, (pnlFilme.Height - 20) / filme.Height));
            ptCanvas.Size = new Size((int)(filme.Width * escala), (int)(filme.Height * escala));
            ptCanvas.Location = new Point((pnlFilme.Width - ptCanvas.Width) / 2, (pnlFilme.Height - ptCanvas.Height) / 2);
            ptCanvas.BackColor = Config.whiteFilm ? Color.White : Color.Black;
            ptCanvas.Invalidate();
        }

        private RectangleF naTela(RectangleF slot)
        {
            // Example: slot (10,20,30,40) mm at escala 2 becomes (20,40,60,80) pixels.
            return new RectangleF(slot.X * escala, slot.Y * escala, slot.Width * escala, slot.Height * escala);
        }

        private void ptCanvas_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < slots.Count; i++)
            {
                RectangleF r = naTela(slots[i]);
                // The image is drawn before the border, so the slot outline stays visible on top
                // of it.
                if (imagensDosSlots[i] != null)
                    e.Graphics.DrawImage(imagensDosSlots[i].BackgroundImage, dentroDoSlot(imagensDosSlots[i].BackgroundImage, r));
                e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
            }
        }

        /// <summary>
        /// The image fitted into the slot, centred, keeping its proportions.
        /// </summary>
        private static RectangleF dentroDoSlot(Image imagem, RectangleF slot)
        {
            // Works in any unit: screen pixels when painting, millimetres when printing. Example:
            // a 60×80 slot and a 300×200 image give factor min(0.2, 0.4) = 0.2, a 60×40 image, and
            // a 20 offset down.
            float fator = Math.Min(slot.Width / imagem.Width, slot.Height / imagem.Height);
            float largura = imagem.Width * fator;
            float altura = imagem.Height * fator;
            return new RectangleF(slot.X + (slot.Width - largura) / 2, slot.Y + (slot.Height - altura) / 2, largura, altura);
        }

        private void miniatura_MouseUp(object sender, MouseEventArgs e)
        {
            // Only one thumbnail carries the raised border at a time.
            if (miniaturaSelecionada != null)
                miniaturaSelecionada.BorderStyle = BorderStyle.None;
            miniaturaSelecionada = (PictureBoxPlus)sender;
            miniaturaSelecionada.BorderStyle = BorderStyle.Fixed3D;
        }

        private void ptCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // The loop does not stop at the first hit, so every slot containing the click takes
            // the thumbnail.
            for (int i = 0; i < slots.Count; i++)
            {
                if (miniaturaSelecionada != null && naTela(slots[i]).Contains(e.Location))
                {
                    imagensDosSlots[i] = miniaturaSelecionada;
                    ptCanvas.Invalidate();
                }
            }
        }

        /// <summary>
        /// The film as PrintFilm takes it: the slots' images, the first patient's text and the
        /// clinic logo at the top of the film.
        /// </summary>
        private PrintFilm montarFilme(PrintDocument documento)
        {
            PrintFilm printFilm = new PrintFilm(documento, new PrintPreviewDialog());
            for (int i = 0; i < slots.Count; i++)
            {
                if (imagensDosSlots[i] == null)
                    continue;
                // The full radiograph is read again for printing with no turns, and it is fitted
                // in millimetres so the print follows the slot geometry whatever the screen scale.
                Image imagem = ctrlp.imagemParaImpressao(imagensDosSlots[i].imageName, 0);
                RectangleF r = dentroDoSlot(imagem, slots[i]);
                printFilm.AddImageItem(imagem, r.X, r.Y, r.Width, r.Height, false);
            }
            if (Globals.listSelectedPatients.Count > 0)
                printFilm.AddTextItem(ctrlImprimir.textoDoPaciente(Globals.listSelectedPatients[0]), Config.marginLeft, Config.marginTop);
            Image logo = ctrlImprimir.lerLogo();
            if (logo != null)
                printFilm.AddImageItem(logo, filme.Width - Config.marginRight - 25, Config.marginTop, 25, 25f * logo.Height / logo.Width, false);
            return printFilm;
        }

        private void imprimir(bool previa)
        {
            ctrlp.imprimir(montarFilme, filme, previa);
        }
    }
}
