using System.Data;
using System.Data.SQLite;

namespace DICOMPrintStudio.Data
{
    /// <summary>
    /// Access to the program's SQLite database at Config.DB_CONNECTION_STRING. Every call opens
    /// its own connection and closes it before returning; values always go in as parameters.
    /// </summary>
    public class SQLiteDataManager
    {
        private static SQLiteCommand criaComando(SQLiteConnection conexao, string sql, object[] parametros)
        {
            SQLiteCommand comando = new SQLiteCommand(sql, conexao);
            // Parameters come as name, value pairs: "@id", 3, "@nome", "Ana".
            for (int i = 0; i + 1 < parametros.Length; i += 2)
            {
                comando.Parameters.AddWithValue((string)parametros[i], parametros[i + 1]);
            }
            return comando;
        }

        public DataSet Consultar(string sql, params object[] parametros)
        {
            DataSet dataSet = new DataSet();
            using (SQLiteConnection conexao = new SQLiteConnection(Config.DB_CONNECTION_STRING))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(criaComando(conexao, sql, parametros)))
            {
                adapter.Fill(dataSet);
            }
            return dataSet;
        }

        public int Executar(string sql, params object[] parametros)
        {
            using (SQLiteConnection conexao = new SQLiteConnection(Config.DB_CONNECTION_STRING))
            {
                conexao.Open();
                return criaComando(conexao, sql, parametros).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs an insert and returns the id of the new row.
        /// </summary>
        public int Inserir(string sql, params object[] parametros)
        {
            using (SQLiteConnection conexao = new SQLiteConnection(Config.DB_CONNECTION_STRING))
            {
                conexao.Open();
                criaComando(conexao, sql, parametros).ExecuteNonQuery();
                return (int)conexao.LastInsertRowId;
            }
        }

        public object Escalar(string sql, params object[] parametros)
        {
            using (SQLiteConnection conexao = new SQLiteConnection(Config.DB_CONNECTION_STRING))
            {
                conexao.Open();
                return criaComando(conexao, sql, parametros).ExecuteScalar();
            }
        }
    }
}
