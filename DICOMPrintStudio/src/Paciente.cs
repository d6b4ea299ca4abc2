/*
 * Holds one patient's record and the list of its radiographs, reading and writing both through a
 * DataManager that each instance creates for itself. The parameterless constructor marks the
 * patient as new. The id constructor loads the stored row and its radiographs and clears that
 * flag. salvar uses the flag to choose between inserting and re-checking the code. It then stores
 * the photo and saves the row. New radiographs go to the front of Radiografias, and each image is
 * released once it is loaded or saved.
 */
using DICOMPrintStudio.Tapete;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Data.SqlTypes;
using System.Threading;

namespace DICOMPrintStudio
{
    public class Paciente
    {
        /// <summary>
        /// Stays 0 until carregar sets it or salvar assigns the id returned by inserting the
        /// patient.
        /// </summary>
        private int id;
        private string codigo = string.Empty;
        private string nome = string.Empty;
        private string dataDeNascimento = string.Empty;
        private string nomeDoDentista = string.Empty;
        private Foto foto = new Foto();
        /// <summary>
        /// True only for a patient built with the parameterless constructor, until salvar
        /// completes; there is no setter, so only carregar and salvar change it.
        /// </summary>
        private bool ehNovo;
        private string dataDeInsercao = string.Empty;
        public List<String> imagelist = new List<string>();
        public List<PictureBoxPlus> thbImgList = new List<PictureBoxPlus>(); //tentativa de guardar referencias de todos os elementos da thumbnail dessa imagem
        public bool thummbLoaded = false;
        public bool patientAreaDefined = false;
        public DICOMPrintStudio.patientArea PatientArea;


        public List<Radiografia> Radiografias = new List<Radiografia>();
        private DataManager dataManager;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public string DataDeNascimento
        {
            get { return dataDeNascimento; }
            set { dataDeNascimento = value; }
        }
        public string NomeDoDentista
        {
            get { return nomeDoDentista; }
            set { nomeDoDentista = value; }
        }
        public Foto Foto
        {
            get { return foto; }
            set { foto = value; }
        }
        public string DataDeInsercao
        {
            get { return dataDeInsercao; }
            set { dataDeInsercao = value; }
        }
        public Boolean EhNovo
        {
            get { return ehNovo; }
        }

        public Paciente() //Cria um novo paciente
        {
            dataManager = new DataManager();
            ehNovo = true;
        }

        /// <summary>
        /// If the stored code is empty after loading, the id text becomes the code; for example, id
        /// 42 with a blank code gives "42".
        /// </summary>
        public Paciente(int id_paciente)
        {
            dataManager = new DataManager();
            ehNovo = false;
            foto = new Foto();
            carregar(id_paciente);
            if (codigo == "" || codigo == string.Empty)
            {
                codigo = id.ToString();
            }
        }


        public void init()
        {
        }

        public void carregar(int id_paciente)
        {
            // Uses the first row of the first table, so if no patient has this id the indexer
            // throws before any field is changed.
            DataRow dataRowPaciente = dataManager.carregarPaciente(id_paciente).Tables[0].Rows[0];

            //carrega as variaveis para popular a interface
            id = id_paciente;
            nome = dataRowPaciente["nome"].ToString();

            dataDeNascimento = dataRowPaciente["data_de_nascimento"].ToString();
            // The stored birth date must be in dd/MM/yyyy or ParseExact throws. An empty value
            // throws too. The parsed date is rewritten as the current culture's short date; for
            // example, "05/03/1990" becomes "3/5/1990" under en-US.
            DateTime parsedDataDeNascimento = DateTime.ParseExact(dataDeNascimento, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string fixedDataDeNascimento = parsedDataDeNascimento.ToShortDateString().ToString(Thread.CurrentThread.CurrentCulture);
            dataDeNascimento = fixedDataDeNascimento;

            codigo = dataRowPaciente["codigo"].ToString();
            nomeDoDentista = dataRowPaciente["nome_do_dentista"].ToString();

            dataDeInsercao = dataRowPaciente["data_de_insercao"].ToString();

            // The photo is read only when a file name is stored; otherwise foto stays the empty
            // Foto made at construction.
            if (dataRowPaciente["arquivo_da_foto"].ToString() != "")
            {
                foto.carrega(Config.pastaDeFotos, dataRowPaciente["arquivo_da_foto"].ToString());
            }

            // Runs after codigo is set, because each Radiografia is built with this patient's id
            // and code.
            CarregarRadiografias();
            ehNovo = false;
        }

        public void RemoverRadiografia(Radiografia radiografia)
        {
            Radiografias.Remove(radiografia);
        }

        /// <summary>
        /// Reads the image at the radiograph's path and sets the thumbnail's background from it. It
        /// records the file's pixel width and height on the thumbnail, then releases the
        /// radiograph's loaded image.
        /// </summary>
        public void CarregarRadiografia(Radiografia radiografia)
        {
            Image img = dataManager.LerImagem(radiografia.CaminhoDoArquivo);
            radiografia.thumbPictureBox.BackgroundImage = radiografia.CarregarImagem(img, radiografia.NomeDoArquivo);
            radiografia.thumbPictureBox.ImgFromFileWidth = img.Width;
            radiografia.thumbPictureBox.ImgFromFileHeight = img.Height;
            radiografia.DescarregarImagem();
            dataManager.ListarRadiografias(id);
        }

        public void CarregarRadiografias()
        {
            // Cleared first, so a reload replaces the list instead of appending duplicates.
            Radiografias.Clear();
            DataTable dataTableListaDeRadiografias = dataManager.ListarRadiografias(id).Tables[0];
            foreach (DataRow dataRowRadiografia in dataTableListaDeRadiografias.Rows)
            {
                // The path is the images folder plus the stored file name plus ".jpg"; for
                // example, a name "abc" reads pastaDeImagens + "abc.jpg".
                Image img = dataManager.LerImagem(Config.pastaDeImagens + dataRowRadiografia["nome_do_arquivo"] + ".jpg");
                Radiografia radiografia = new Radiografia(id, codigo);

                radiografia.Id = Convert.ToInt32(dataRowRadiografia["id"]);
                radiografia.DataDeAquisicao = dataRowRadiografia["data_de_insercao"].ToString();
                radiografia.NomeDoArquivo = dataRowRadiografia["nome_do_arquivo"].ToString();
                radiografia.Titulo = dataRowRadiografia["titulo"].ToString();


                radiografia.Carregar(img, dataRowRadiografia["nome_do_arquivo"].ToString());
                Radiografias.Add(radiografia);

                radiografia.DescarregarImagem();
            }
        }

        /// <summary>
        /// corrigirScaneada selects the scanned-image save. Otherwise the image is saved with
        /// resolution correction off. The result goes to index 0, so the newest radiograph is
        /// listed first.
        /// </summary>
        public DICOMPrintStudio.Radiografia NovaRadiografia(Image img, bool corrigirScaneada)
        {
            Radiografia radiografia = new Radiografia(id, codigo);
            if (corrigirScaneada)
                radiografia.salvarNovaCorrigirScaneada(img);
            else
                radiografia.salvarNova(img, false);

            Radiografias.Insert(0, radiografia);
            radiografia.DescarregarImagem();
            return radiografia;
        }
        /// <summary>
        /// Same as NovaRadiografia, but the caller chooses the resolution correction and nothing is
        /// returned.
        /// </summary>
        public void NovaRadiografiaImportada(Bitmap img, bool corrigirResolucao = false)
        {
            Radiografia radiografia = new Radiografia(id, codigo);

            radiografia.salvarNova(img, corrigirResolucao);

            Radiografias.Insert(0, radiografia);
            radiografia.DescarregarImagem();
        }

        public void Exportar(bool showOkMessage = true)
        {
            dataManager.ExportarRadiografias(this, showOkMessage);
        }

        public void salvar()
        {
            if (ehNovo)
            { // se for novo, verificar se o código não está duplicado; inserir o paciente; pegar o id
                // A new patient with an empty code skips the duplicate check. A non-empty code is
                // checked with id 0, since no id exists yet. The insert returns the new id used by
                // the photo and by later saves.
                if (codigo.Length == 0 || (codigo.Length > 0 && !dataManager.CodigoExiste(codigo, 0)))
                {
                    id = dataManager.inserirPaciente(this);
                }
                else
                {
                    throw new InvalidOperationException("Codigo do Paciente duplicado.");
                }
            }
            else
            {
                // An already-loaded patient is checked by passing its own id instead of 0, and a
                // match throws before anything is written.
                if (dataManager.CodigoExiste(codigo, id)) // se for carregado, verificar se o código do paciente está salvo
                {
                    throw new InvalidOperationException("Codigo do Paciente duplicado.");
                }
            }

            if (foto.Imagem != null)
            {
                // The photo file name comes from the id, so this must follow the insert; for
                // example, id 42 gives "42_foto.jpg" in the photos folder.
                foto.NomeDoArquivo = id.ToString() + "_foto.jpg";
                foto.CaminhoDoArquivo = Config.pastaDeFotos + foto.NomeDoArquivo;
                dataManager.salvarFotoDoPaciente(this);
            }

            dataManager.salvarPaciente(this);
            // Cleared after a successful save, so the next salvar takes the duplicate-check branch
            // instead of inserting again.
            ehNovo = false;
        }

        public void Excluir()
        {
            dataManager.excluirPaciente(id);
        }


        public void SalvarRadiografia()
        {
        }
    }
}
