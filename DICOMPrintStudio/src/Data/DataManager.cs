using DICOMPrintStudio.Data;
using DICOMPrintStudio.Resources;
using OpenCvImage.CvImageMetadata;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    /// <summary>
    /// Patients and radiographs: the rows in the database and the image files in the data
    /// folders. Dates are stored as yyyy-MM-dd and come back in the rows as dd/MM/yyyy. Patients
    /// are deleted softly: the row is only marked.
    /// </summary>
    public class DataManager
    {
        private SQLiteDataManager db = new SQLiteDataManager();

        private const string colunasPaciente =
            "p.id, p.codigo, p.nome, strftime('%d/%m/%Y', p.data_de_nascimento) AS data_de_nascimento, " +
            "p.nome_do_dentista, p.arquivo_da_foto, strftime('%d/%m/%Y', p.data_de_insercao) AS data_de_insercao, " +
            "(SELECT strftime('%d/%m/%Y', MAX(r.data_de_insercao)) FROM radiografias r WHERE r.id_paciente = p.id AND r.excluida = 0) AS data_imagens, " +
            "(SELECT COUNT(*) FROM radiografias r WHERE r.id_paciente = p.id AND r.excluida = 0) AS quant_imagens ";

        /// <summary>
        /// Dates reach the database in the current culture's short form, as the screens show them.
        /// </summary>
        private static string dataDB(string data)
        {
            if (data == null || data.Trim() == "")
                return "";
            return DataFormat.formataDataDB(DateTime.Parse(data, CultureInfo.CurrentCulture));
        }

        #region Pacientes
        /// <summary>
        /// criterio is "nome", "codigo", "datas" (valor is "'yyyy-MM-dd' AND 'yyyy-MM-dd'") or
        /// "recentes". With incluirExcluidos the deleted patients are listed instead.
        /// </summary>
        public DataSet buscarPacientes(string criterio, string valor, bool incluirExcluidos)
        {
            string sql = "SELECT " + colunasPaciente + "FROM pacientes p WHERE p.excluido = @excluido ";
            switch (criterio)
            {
                case "nome":
                    return db.Consultar(sql + "AND p.nome LIKE @valor ORDER BY p.nome",
                        "@excluido", incluirExcluidos ? 1 : 0, "@valor", "%" + valor + "%");
                case "codigo":
                    return db.Consultar(sql + "AND (p.codigo = @valor OR (p.codigo = '' AND p.id = @valor)) ORDER BY p.nome",
                        "@excluido", incluirExcluidos ? 1 : 0, "@valor", valor);
                case "datas":
                    string[] datas = valor.Split('\'');
                    return db.Consultar(sql + "AND (p.data_de_insercao BETWEEN @inicio AND @fim OR EXISTS " +
                        "(SELECT 1 FROM radiografias r WHERE r.id_paciente = p.id AND r.excluida = 0 AND r.data_de_insercao BETWEEN @inicio AND @fim))",
                        "@excluido", incluirExcluidos ? 1 : 0, "@inicio", datas[1], "@fim", datas[3]);
                default:
                    return db.Consultar(sql + "ORDER BY COALESCE((SELECT MAX(r.data_de_insercao) FROM radiografias r " +
                        "WHERE r.id_paciente = p.id AND r.excluida = 0), p.data_de_insercao) DESC, p.id DESC LIMIT 100",
                        "@excluido", incluirExcluidos ? 1 : 0);
            }
        }

        public DataSet carregarPaciente(int id)
        {
            return db.Consultar("SELECT " + colunasPaciente + "FROM pacientes p WHERE p.id = @id", "@id", id);
        }

        /// <summary>
        /// idPaciente is the patient the code may belong to without counting as a duplicate; 0
        /// checks every patient.
        /// </summary>
        public bool CodigoExiste(string codigo, int idPaciente)
        {
            return Convert.ToInt32(db.Escalar("SELECT COUNT(*) FROM pacientes WHERE codigo = @codigo AND id <> @id",
                "@codigo", codigo, "@id", idPaciente)) > 0;
        }

        public int ObterIDpeloCodigo(string codigo)
        {
            return Convert.ToInt32(db.Escalar("SELECT id FROM pacientes WHERE codigo = @codigo ORDER BY id LIMIT 1", "@codigo", codigo));
        }

        public int inserirPaciente(Paciente paciente)
        {
            return db.Inserir("INSERT INTO pacientes (codigo, nome, data_de_nascimento, nome_do_dentista, arquivo_da_foto, data_de_insercao) " +
                "VALUES (@codigo, @nome, @nascimento, @dentista, '', @hoje)",
                "@codigo", paciente.Codigo, "@nome", paciente.Nome, "@nascimento", dataDB(paciente.DataDeNascimento),
                "@dentista", paciente.NomeDoDentista, "@hoje", DataFormat.formataDataDB(DateTime.Today));
        }

        public void salvarPaciente(Paciente paciente)
        {
            db.Executar("UPDATE pacientes SET codigo = @codigo, nome = @nome, data_de_nascimento = @nascimento, " +
                "nome_do_dentista = @dentista, arquivo_da_foto = @foto WHERE id = @id",
                "@codigo", paciente.Codigo, "@nome", paciente.Nome, "@nascimento", dataDB(paciente.DataDeNascimento),
                "@dentista", paciente.NomeDoDentista, "@foto", paciente.Foto.Imagem == null ? "" : paciente.Foto.NomeDoArquivo,
                "@id", paciente.Id);
        }

        public void salvarFotoDoPaciente(Paciente paciente)
        {
            salvarImagem(paciente.Foto.Imagem, paciente.Foto.CaminhoDoArquivo);
        }

        public void excluirPaciente(int id)
        {
            db.Executar("UPDATE pacientes SET excluido = 1 WHERE id = @id", "@id", id);
        }

        public void restaurarPaciente(int id)
        {
            db.Executar("UPDATE pacientes SET excluido = 0 WHERE id = @id", "@id", id);
        }

        public DataSet listarDentistas()
        {
            return db.Consultar("SELECT DISTINCT nome_do_dentista FROM pacientes WHERE nome_do_dentista <> '' ORDER BY nome_do_dentista");
        }
        #endregion

        #region Radiografias
        public DataSet ListarRadiografias(int idPaciente)
        {
            return db.Consultar("SELECT id, nome_do_arquivo, titulo, strftime('%d/%m/%Y', data_de_insercao) AS data_de_insercao " +
                "FROM radiografias WHERE id_paciente = @id AND excluida = 0 ORDER BY data_de_insercao DESC, id DESC", "@id", idPaciente);
        }

        /// <summary>
        /// Writes the new radiograph's file and its row. A resolution of 0 keeps the image's own.
        /// </summary>
        public int SalvarNovaRadiografia(Radiografia radiografia, int resolucaoHorizontal, int resolucaoVertical)
        {
            if (resolucaoHorizontal > 0 && resolucaoVertical > 0)
            {
                Bitmap comResolucao = new Bitmap(radiografia.Imagem);
                comResolucao.SetResolution(resolucaoHorizontal, resolucaoVertical);
                radiografia.Imagem = comResolucao;
            }
            salvarImagem(radiografia.Imagem, radiografia.CaminhoDoArquivo);
            return db.Inserir("INSERT INTO radiografias (id_paciente, nome_do_arquivo, titulo, data_de_insercao) VALUES (@paciente, @arquivo, @titulo, @data)",
                "@paciente", radiografia.IdPaciente, "@arquivo", radiografia.NomeDoArquivo, "@titulo", radiografia.Titulo ?? "",
                "@data", dataDB(radiografia.DataDeAquisicao));
        }

        /// <summary>
        /// Writes the edited image over its file. With guardarOriginal the file as it was first
        /// saved is kept in the originals folder, once.
        /// </summary>
        public void SalvarRadiografia(Radiografia radiografia, bool sobrescrever, bool guardarOriginal)
        {
            string original = Config.pastaDeImagensOriginais + radiografia.NomeDoArquivo + ".jpg";
            if (guardarOriginal && !File.Exists(original) && File.Exists(radiografia.CaminhoDoArquivo))
            {
                File.Copy(radiografia.CaminhoDoArquivo, original);
            }
            if (sobrescrever || !File.Exists(radiografia.CaminhoDoArquivo))
            {
                salvarImagem(radiografia.Imagem, radiografia.CaminhoDoArquivo);
            }
        }

        public void ExcluirRadiografia(Radiografia radiografia)
        {
            string excluida = Config.pastaDeImagensExcluidas + radiografia.NomeDoArquivo + ".jpg";
            if (File.Exists(radiografia.CaminhoDoArquivo))
            {
                if (File.Exists(excluida))
                    File.Delete(excluida);
                File.Move(radiografia.CaminhoDoArquivo, excluida);
            }
            db.Executar("UPDATE radiografias SET excluida = 1 WHERE id = @id", "@id", radiografia.Id);
        }

        /// <summary>
        /// Puts the kept original back over the image file and returns it, or null when none was
        /// kept.
        /// </summary>
        public Image RestaurarImagemOriginal(string nomeDoArquivo)
        {
            string original = Config.pastaDeImagensOriginais + nomeDoArquivo + ".jpg";
            if (!File.Exists(original))
                return null;
            File.Copy(original, Config.pastaDeImagens + nomeDoArquivo + ".jpg", true);
            return LerImagem(original);
        }

        /// <summary>
        /// Copies the patient's images to the export folder at the export resolution, inside a
        /// folder named after the patient when Config.criarPastaPacienteAoExportar.
        /// </summary>
        public void ExportarRadiografias(Paciente paciente, bool showOkMessage)
        {
            string pasta = FilesystemDataManager.FormataCaminhoDePasta(Config.pastaDeImagensExportadas);
            if (Config.criarPastaPacienteAoExportar)
            {
                pasta = pasta + DataFormat.FormataNomeDeArquivo(paciente.Codigo + " - " + paciente.Nome) + @"\";
            }
            FilesystemDataManager.CriaPastaSeNaoExiste(pasta);
            foreach (DataRow row in ListarRadiografias(paciente.Id).Tables[0].Rows)
            {
                string nome = row["nome_do_arquivo"].ToString();
                Bitmap imagem = new Bitmap(LerImagem(Config.pastaDeImagens + nome + ".jpg"));
                imagem.SetResolution(Config.resolucaoAoExportar, Config.resolucaoAoExportar);
                salvarImagem(imagem, pasta + nome + ".jpg");
            }
            if (showOkMessage)
            {
                MessageBox.Show(Mensagens.ImagensExportadasPara + " " + pasta);
            }
        }
        #endregion

        #region Arquivos
        /// <summary>
        /// Reads the whole file first, so that no file stays locked while the image is in use.
        /// The image comes as 32 bits: the images screen rotates it in place once shown, which
        /// GDI+ under Mono does only for 32-bit images.
        /// </summary>
        public Image LerImagem(string caminho)
        {
            using (Image lida = Image.FromStream(new MemoryStream(File.ReadAllBytes(caminho))))
            {
                return ImageProcessing.paraArgb(lida);
            }
        }

        public Bitmap LerImagemImportada(string caminho)
        {
            return (Bitmap)LerImagem(caminho);
        }

        /// <summary>
        /// Writes a JPEG that keeps the image's resolution: GDI+ under Mono leaves the JFIF
        /// density unset, so it is written afterwards.
        /// </summary>
        private static void salvarImagem(Image imagem, string caminho)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                imagem.Save(ms, ImageFormat.Jpeg);
                File.WriteAllBytes(caminho, ms.ToArray());
            }
            CvImageMetadata.UpdateMetadada(caminho, new Resolution
            {
                x = (short)Math.Round(imagem.HorizontalResolution),
                y = (short)Math.Round(imagem.VerticalResolution)
            });
        }
        #endregion
    }
}
