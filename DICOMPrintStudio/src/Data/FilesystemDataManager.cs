/*
 * Wraps file and folder operations for the application's data folders: each returns true only when
 * it did the work now, and false when the work was not needed or failed, with failures shown in a
 * MessageBox instead of thrown. Path helpers tidy file names and folder paths, and LimpaBackLog
 * empties the scanner folders named in Config.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DICOMPrintStudio.Data
{
    public static class FilesystemDataManager
    {
        
        public static bool CriaPastaSeNaoExiste(string caminho)
        {
            // An existing folder also returns false, so the result tells whether the folder was
            // created now, not whether it exists.
            if (!Directory.Exists(caminho))
            {
                try
                {
                    Directory.CreateDirectory(caminho);
                    return true;
                }
                catch
                {
                    MessageBox.Show("Falha na criação da pasta: " + caminho);
                    return false;
                }
            }
            return false;
        }

        public static bool CopiaArquivoSeNaoExiste(string caminhoOrigem, string caminhoDestino)
        {
            // An existing destination is never overwritten; a missing source returns false without
            // a message.
            if (!File.Exists(caminhoDestino))
            {
                if (File.Exists(caminhoOrigem))
                {
                    try
                    {
                        File.Copy(caminhoOrigem, caminhoDestino);
                        return true;
                    }
                    catch
                    {
                        MessageBox.Show("Falha ao copiar caminho: " + caminhoOrigem);
                        return false;
                    }
                }
                return false;
            }
            return false;
        }

        public static bool CopiarArquivoSobrescrevendo(string caminhoOrigem, string caminhoDestino)
        {
            if (File.Exists(caminhoOrigem))
            {
                try
                {
                    // Overwrites the destination; on failure the message appends the exception
                    // text to the source path.
                    File.Copy(caminhoOrigem, caminhoDestino, true);
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Falha ao copiar caminho: " + caminhoOrigem + ex.Message);
                    return false;
                }
            }
            return false;
        }

        public static bool CopiarConteudoDaPasta(string pastaOrigem, string pastaDestino)
        {
            // Both folders must already exist; neither is created here.
            if (Directory.Exists(pastaOrigem) && Directory.Exists(pastaDestino))
            {
                try
                {                    
                    // Walks every subfolder, but subfolders are not created under the destination,
                    // so File.Copy into a missing one throws and the catch ends the copy part-way
                    // with false.
                    foreach (string file in Directory.GetFiles(pastaOrigem, "*.*", SearchOption.AllDirectories))
                    {
                        // The destination path replaces every occurrence of pastaOrigem in the
                        // file's path with pastaDestino; files already there are skipped, never
                        // overwritten.
                        if (!File.Exists(file.Replace(pastaOrigem, pastaDestino)))
                            File.Copy(file, file.Replace(pastaOrigem, pastaDestino), false);
                    }
                    return true;
                }
                catch
                {
                    MessageBox.Show("Falha ao copiar arquivos de : " + pastaOrigem + " para: " + pastaDestino);
                    return false;
                }
            }
            return false;
        }

        public static string RetornaNomeDeArquivoValido(string nome)
        {
            string illegal = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            // Same pattern as DataFormat.FormataNomeDeArquivo: trailing dots and each run of
            // invalid characters become one underscore.
            string pattern = string.Format(@"([{0}]*\.+$)|([{0}]+)", illegal);
            return Regex.Replace(nome, pattern, "_");
        }

        /// <summary>
        /// Deixa uma string no formato C:\Pasta\Projeto\Servidor\
        /// </summary>        
        public static string FormataCaminhoDePasta(string caminho)
        {
            // Every trailing backslash is dropped and one is added back: C:\Pasta\\ and C:\Pasta
            // both give C:\Pasta\, and an empty string gives a lone backslash.
            return caminho.TrimEnd('\\')+@"\";
        }

        public static void LimpaBackLog() 
        {
            // One try covers all three folders, so the first exception skips the remaining
            // deletions and is swallowed.
            try
            {
                //Arquivos que estão no backlog
                if (Config.scannerBacklogDir != "" && Directory.Exists(Config.scannerBacklogDir))
                {
                    // Deletes only top-level files, keeping subfolders and any file named
                    // imda_detected.ini; an empty or missing folder path is skipped.
                    string[] files = Directory.GetFiles(Config.scannerBacklogDir, "*.*");
                    foreach (string strfile in files)
                    {
                        if (Path.GetFileName(strfile) != "imda_detected.ini")
                            File.Delete(strfile);
                    }
                }
                
                //Arquivos que estão no Scanner 
                if (Config.scannerImageDir != "" && Directory.Exists(Config.scannerImageDir))
                {
                    string[] files = Directory.GetFiles(Config.scannerImageDir, "*.*");
                    foreach (string strfile in files)
                    {
                        if (Path.GetFileName(strfile) != "imda_detected.ini")
                            File.Delete(strfile);
                    }
                }
                
                //Arquivos que estão no IMDA TEMP DIR
                
                if (Config.scannerTempDir != "" && Directory.Exists(Config.scannerTempDir))
                {
                    string[] files = Directory.GetFiles(Config.scannerTempDir, "*.*");
                    foreach (string strfile in files)
                    {
                        if (Path.GetFileName(strfile) != "imda_detected.ini")
                            File.Delete(strfile);
                    }
                }
                
            }
            catch (Exception)
            {                
            }
        }
    }
}
