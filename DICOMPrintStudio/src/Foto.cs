using DICOMPrintStudio.Data;
using System.Drawing;

namespace DICOMPrintStudio
{
    /// <summary>
    /// The patient's photo: the image and the file it is kept in, under the photos folder.
    /// </summary>
    public class Foto
    {
        private Image imagem;
        private string nomeDoArquivo = string.Empty;
        private string caminhoDoArquivo = string.Empty;

        public Image Imagem
        {
            get { return imagem; }
            set { imagem = value; }
        }
        public string NomeDoArquivo
        {
            get { return nomeDoArquivo; }
            set { nomeDoArquivo = value; }
        }
        public string CaminhoDoArquivo
        {
            get { return caminhoDoArquivo; }
            set { caminhoDoArquivo = value; }
        }

        /// <summary>
        /// Loads a photo already saved in pasta under nomeArquivo.
        /// </summary>
        public void carrega(string pasta, string nomeArquivo)
        {
            nomeDoArquivo = nomeArquivo;
            caminhoDoArquivo = pasta + nomeArquivo;
            imagem = new DataManager().LerImagem(caminhoDoArquivo);
        }

        /// <summary>
        /// Takes a new photo from any file; it is written to the photos folder when the patient
        /// is saved.
        /// </summary>
        public void carregaNova(string caminho)
        {
            imagem = new DataManager().LerImagem(caminho);
        }

        public void limpa()
        {
            imagem = null;
            nomeDoArquivo = string.Empty;
            caminhoDoArquivo = string.Empty;
        }
    }
}
