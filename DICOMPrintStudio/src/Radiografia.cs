/*
 * Holds one radiograph of a patient: its image, a 10% thumbnail, file name and path, acquisition
 * date and database id. The save methods name the file from the patient code and a random number,
 * store it through DataManager with a chosen resolution, and take the returned Id. Then
 * montaPictureBox builds a PictureBoxPlus that carries the metadata and shows the thumbnail.
 * Carregar fills the same fields for an image that is already stored, without calling the
 * database.
 */
using DICOMPrintStudio.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio {
	
	public class Radiografia
	{
		/// <summary>
		/// Each instance has its own, and saving, updating, deleting and restoring all go through
		/// it.
		/// </summary>
		private DataManager dataManager;

		public string CaminhoDoArquivo { get; set; }
		public string NomeDoArquivo { get; set; }
		public string Titulo { get; set; }
		public Image Imagem { get; set; }
		public string DataDeAquisicao { get; set; }
		public Image Preview { get; set; }
		public PictureBoxPlus thumbPictureBox { get; set; }
		public int IdPaciente { get; set; }
		public string CodPaciente { get; set; }
		public int Id { get; set; }


		public Radiografia(int id_paciente, string cod_paciente)
		{
			dataManager         = new DataManager();
			this.IdPaciente     = id_paciente;
			this.CodPaciente    = cod_paciente;
		}

		/// <summary>
		/// Passes Config's scanner horizontal and vertical resolution, where salvarNova passes the
		/// import resolution or 0.
		/// </summary>
		public void salvarNovaCorrigirScaneada(Image img)
		{
			this.Imagem            = img;
			this.NomeDoArquivo     = this.createName(CodPaciente + "_");
			this.CaminhoDoArquivo  = Config.pastaDeImagens + this.NomeDoArquivo + ".jpg";
			this.DataDeAquisicao   = DataFormat.formataData(System.DateTime.Today.ToString());
			// Id must be assigned before montaPictureBox runs, because that method copies it into
			// the thumbnail control.
			Id                     = dataManager.SalvarNovaRadiografia(this,
															      Config.scanHorResolutionValue,
															      Config.scanVertResolutionValue);
			// Each side is scaled by 0.1 and truncated, so a 2000×1500 image gives a 200×150
			// thumbnail.
			Preview                = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
			this.montaPictureBox();
		}

		public void salvarNova(Image img, bool corrigirResolucao = false)
		{
			this.Imagem            = img;
			this.NomeDoArquivo     = this.createName(CodPaciente + "_");
			this.CaminhoDoArquivo  = Config.pastaDeImagens + this.NomeDoArquivo + ".jpg";
			this.DataDeAquisicao   = DataFormat.formataData(System.DateTime.Today.ToString());

			// True uses Config.resolucaoAoImportar for both axes; false passes 0 for both.
			if (corrigirResolucao) {
				Id = dataManager.SalvarNovaRadiografia(this,
													   Config.resolucaoAoImportar,
													   Config.resolucaoAoImportar);
			} else {
				Id = dataManager.SalvarNovaRadiografia(this,
													   0,
													   0);
			}
			Preview = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
			this.montaPictureBox();
		}

		/// <summary>
		/// Same steps as the Image overload; a Bitmap argument binds to this overload.
		/// </summary>
		public void salvarNova(Bitmap img, bool corrigirResolucao = false) {
			this.Imagem = img;
			this.NomeDoArquivo = this.createName(CodPaciente + "_");
			this.CaminhoDoArquivo = Config.pastaDeImagens + this.NomeDoArquivo + ".jpg";
			this.DataDeAquisicao = DataFormat.formataData(System.DateTime.Today.ToString());

			if (corrigirResolucao) {
				Id = dataManager.SalvarNovaRadiografia(this,
													   Config.resolucaoAoImportar,
													   Config.resolucaoAoImportar);
			} else {
				Id = dataManager.SalvarNovaRadiografia(this,
													   0,
													   0);
			}
			Preview = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
			this.montaPictureBox();
		}

		public void Salvar(bool guardarOriginal)
		{
			// The second argument is always true, and guardarOriginal is passed through as the
			// third.
			dataManager.SalvarRadiografia(this, true, guardarOriginal);
		}

		public void Excluir()
		{
			dataManager.ExcluirRadiografia(this);
		}

		public void Carregar(Image img, string nomeArq)
		{
			// There is no database call here, so Id and Titulo keep whatever was set before, and
			// montaPictureBox copies them as they are.
			Imagem            = img;
			NomeDoArquivo     = nomeArq;
			CaminhoDoArquivo  = Config.pastaDeImagens + NomeDoArquivo + ".jpg";
			Preview           = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
			this.montaPictureBox();
		}

		/// <summary>
		/// Works like Carregar but builds no picture box and returns the thumbnail.
		/// </summary>
		public Image CarregarImagem(Image img, string nomeArq) {
			Imagem = img;
			NomeDoArquivo = nomeArq;
			CaminhoDoArquivo = Config.pastaDeImagens + NomeDoArquivo + ".jpg";
			Preview = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
			return Preview;
		}


		public Image RestaurarImagemOriginal()
		{
			Image imagemOriginal = dataManager.RestaurarImagemOriginal(this.NomeDoArquivo);
			// When the data manager returns null, nothing is changed and null is returned.
			if (imagemOriginal != null) {
				this.Imagem   = imagemOriginal;
				this.Preview  = Imagem.GetThumbnailImage((int)(Imagem.Width * 0.1), (int)(Imagem.Height * 0.1), null, System.IntPtr.Zero);
				montaPictureBox();
				return this.Imagem;
			} else return null;
		}

		public void DescarregarImagem()
		{
			// Only the full image is released; Preview and thumbPictureBox keep their references.
			Imagem = null;
		}

		// One Random for all the names: a new one per call, seeded by the clock, gave two calls
		// close together the same number and file name.
		private static System.Random rnd = new System.Random();

		private string createName(string prefix)
		{
			// The upper bound of Next is exclusive, so the suffix runs from 10000000 to 99999998
			// and always has eight digits, for example "P1_" followed by 48213377.
			return  prefix + rnd.Next(10000000, 99999999);
		}

		private void montaPictureBox()
		{
			// Replaces any earlier control held in thumbPictureBox.
			this.thumbPictureBox                        = new PictureBoxPlus();

			this.thumbPictureBox.patientIndex           = this.IdPaciente;
			this.thumbPictureBox.idRadiografia          = this.Id;
			// Size and DPI come from the full image, while the control displays the small Preview
			// stretched to fit.
			this.thumbPictureBox.ImgFromFileWidth       = this.Imagem.Width;
			this.thumbPictureBox.ImgFromFileHeight      = this.Imagem.Height;
			this.thumbPictureBox.originalImgHorResolution  = this.Imagem.HorizontalResolution;
			this.thumbPictureBox.originalImgVertResolution = this.Imagem.VerticalResolution;
			this.thumbPictureBox.imageName              = this.NomeDoArquivo;
			this.thumbPictureBox.Titulo                 = this.Titulo;
			this.thumbPictureBox.BackgroundImageLayout  = ImageLayout.Stretch;
			this.thumbPictureBox.BackColor              = System.Drawing.Color.Black;
			this.thumbPictureBox.BackgroundImage        = this.Preview;
			this.thumbPictureBox.DataDeAquisicao        = this.DataDeAquisicao;
		}
	}
}
