/*
 * Creates the program's data folders and seeds them with layout templates from the application
 * folder, plus the database file and the logo in the data folder.
 */
using DICOMPrintStudio.Data;

namespace DICOMPrintStudio
{
    public class Setup
    {
        public Setup()
        {
        }

        public void criaPastasDeDados()
        {
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeDados);
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeFotos);
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeImagens);
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeImagensExcluidas);
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeImagensOriginais);
            FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeImagensExportadas);
            // Templates are copied only when CriaPastaSeNaoExiste returns true for the models
            // folder.
            if (FilesystemDataManager.CriaPastaSeNaoExiste(Config.pastaDeModelos))
            {
                FilesystemDataManager.CopiarConteudoDaPasta(Config.pastaDoAplicativo + "layouts/", Config.pastaDeModelos);
            }
            // The database is copied from the application folder, and the logo from the resources
            // folder.
            FilesystemDataManager.CopiaArquivoSeNaoExiste(Config.pastaDoAplicativo + "DICOMPrintStudio.db", Config.pastaDeDados + "DICOMPrintStudio.db");
            FilesystemDataManager.CopiaArquivoSeNaoExiste(Config.pastaDeRecursos + "logo.png", Config.pastaDeDados + "logo.png");
        }

    }
}
