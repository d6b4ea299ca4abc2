/*
 * Imports patient images from a folder of JSON metadata files, each paired with a PNG of the same
 * name. Start resets the counters and error list, then passes every top-level .json file to
 * importar. importar has parse pull the patient code, name and birth date into the instance
 * fields. It then adds the image to the patient already stored under that code, or saves a new
 * patient first. The counters and errorList report the outcome of the last Start call.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using DICOMPrintStudio.Data;

namespace DICOMPrintStudio
{
    class ImportarCartaoSD
    {
        /// <summary>
        /// These three fields are filled by parse and read by importar right after it, so they hold
        /// values only for the file currently being imported.
        /// </summary>
        private string dataDeNascimento;
        private string nomePaciente;
        private string codigo;

        private int numeroDeImagensImportadas_ = 0;
        public int numeroDeImagensImportadas { get { return numeroDeImagensImportadas_; } }

        private int numeroDeNovosPacientes_ = 0;
        public int numeroDeNovosPacientes { get { return numeroDeNovosPacientes_; } }

        private DataManager dataManager;

        /// <summary>
        /// One message is added for each file that fails to import; a missing PNG adds nothing
        /// here.
        /// </summary>
        public ArrayList errorList = new ArrayList();

        public ImportarCartaoSD()
        {
            this.dataManager = new DataManager();
        }

        /// <summary>
        /// Imports one metadata file; the image must sit beside it with the same name and a .png
        /// extension. Returns false when that image is absent, the file is rejected or its import
        /// fails, so Start reports overall failure.
        /// </summary>
        public bool importar(string caminho)
        {
            // Every ".json" in the path is replaced, not only the extension.
            string imageCaminho = caminho.Replace(".json", ".png");
            if (!File.Exists(imageCaminho)) return false;
            try {
                StreamReader reader = new StreamReader(caminho, System.Text.Encoding.Default);
                if (this.parse(reader))
                {
                    // The count goes up as soon as parsing succeeds, before the image is read or a
                    // new patient is saved.
                    numeroDeImagensImportadas_++;
                    Paciente p;
                    // A code that is already stored gets the image added to that patient, and no
                    // new record is created.
                    if (dataManager.CodigoExiste(this.codigo, 0))
                    {
                        p = new Paciente(dataManager.ObterIDpeloCodigo(this.codigo));
                        System.Drawing.Bitmap imagem = dataManager.LerImagemImportada(imageCaminho);
                        p.NovaRadiografia(imagem, false);

                    }
                    else
                    {
                        // Values are trimmed only here, for new patients; the lookup above uses
                        // the untrimmed code.
                        p = new Paciente();
                        p.Codigo = this.codigo.Trim();
                        p.Nome = this.nomePaciente.Trim();
                        p.DataDeNascimento = this.dataDeNascimento.Trim();
                        try
                        {
                            // The patient is saved before the image is attached, and the
                            // new-patient count rises only once the save returns.
                            p.salvar();
                            numeroDeNovosPacientes_++;
                            System.Drawing.Bitmap imagem = dataManager.LerImagemImportada(imageCaminho);
                            p.NovaRadiografia(imagem, false);
                        }
                        catch (InvalidOperationException)
                        {
                            this.errorList.Add("Could not import the file:" + caminho);
                            reader.Close();
                            return false;
                        }
                    }
                } else
                {
                    this.errorList.Add("Could not import the file:" + caminho);
                    reader.Close();
                    return false;
                }
            }
            catch (Exception)
            {
                // This also catches read errors, a metadata line with no colon (the index lookup
                // in parse fails) and failures in the existing-patient branch.
                this.errorList.Add("Could not import the file:" + caminho);
                return false;
            }
            return true;
        }

        public bool Start(string pasta)
        {
            this.errorList.Clear();
            this.numeroDeImagensImportadas_ = 0;
            this.numeroDeNovosPacientes_ = 0;

            bool returnValue = true;
            bool importValue = true;
            // Only the top level of the folder is searched, and file order follows whatever
            // Directory.GetFiles returns.
            foreach (string file in Directory.GetFiles(pasta, "*.json", SearchOption.TopDirectoryOnly))
            {
                importValue = this.importar(file);
                // A failed file never stops the loop. For three files where only the second fails,
                // the result goes true, false, false, and all three are still attempted.
                returnValue &= importValue;
            }
            return returnValue;
        }
 
        /// <summary>
        /// Reads line by line until all three fields are seen. A file that lacks one of them is
        /// rejected, so it cannot inherit another patient's data from an earlier file.
        /// </summary>
        private bool parse(StreamReader reader)
        {
            bool end = false;
            string line;
            bool codigoFound = false;
            bool nomeFound = false;
            bool dateFound = false;

            // The loop ends through the break below or at end of file.
            while ((line = reader.ReadLine()) != null && !end)
            {
                // A key is matched only when its line starts with that key once trimmed, so each
                // field must sit on its own line.
                line = line.Trim();
                if (line.StartsWith("\"PatientBirthDate\""))
                {
                    string[] lineStr = line.Split(':');
                    // A value that contains a colon splits into more than two parts and rejects
                    // the whole file.
                    if (lineStr.Count() > 2) return false;
                    // For the line "PatientBirthDate": "1980-01-02", the second part becomes
                    // 1980-01-02 after the quotes and commas are stripped. An empty date still
                    // counts as found.
                    string value = lineStr[1].Trim().Replace("\"", "").Replace(",", "");
                    if (value != "")
                    {
                        this.dataDeNascimento = DICOMPrintStudio.Data.DataFormat.FormatarDataInvariante(value);
                    }
                    dateFound = true;
                }

                if (line.StartsWith("\"PatientName\""))
                {
                    string[] lineStr = line.Split(':');
                    if (lineStr.Count() > 2) return false;
                    // Every comma is removed, including any inside the name, before validaNome
                    // checks it.
                    string value = lineStr[1].Trim().Replace("\"", "").Replace(",", "");
                    if (DICOMPrintStudio.Data.DataFormat.validaNome(value))
                    {
                        this.nomePaciente = value;
                    } else
                    {
                        return false;
                    }
                    nomeFound = true;
                }

                if (line.StartsWith("\"PatientID\""))
                {
                    string[] lineStr = line.Split(':');
                    if (lineStr.Count() > 2) return false;
                    string value = lineStr[1].Trim().Replace("\"", "").Replace(",", "");
                    if (DICOMPrintStudio.Data.DataFormat.validaCodigo(value))
                    {
                        this.codigo = value;
                    }
                    else
                    {
                        return false;
                    }
                    codigoFound = true;
                }

                if (codigoFound && nomeFound && dateFound) break;
            }
            // The reader is closed here on success, while the early return false paths leave
            // closing to importar.
            reader.Close();

            return codigoFound && nomeFound && dateFound;
        }
    }
}
