/*
 * Checks that the database file named in PDARegistry exists and brings its tables up to date,
 * reporting problems through one static ErrMsg. UpdateTables calls ChkeckDataBase first and opens
 * the database only when that check returns true.
 */
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

using RALTAREL.DB;
using RALTAREL.Table;

namespace RALTAREL.Util.DB
{
    public class DatabaseUtil
    {
        /// <summary>
        /// Shared by both methods and cleared at the start of each call, so it holds only the
        /// latest call's message.
        /// </summary>
        public static string ErrMsg { get; set; }

        public static bool ChkeckDataBase()
        {
            ErrMsg = string.Empty;
            string filename = PDARegistry.DBPathFull;
            bool b = false;

            if (string.IsNullOrEmpty(filename))
            {
                ErrMsg = PDARegistry.ErrMsg;
            }
            else
            {
                using (SqlCeDatabase database = new SqlCeDatabase(filename))
                {
                    if (!database.Exists())
                    {
                        ErrMsg = "Base de dados inexistente.";
                    }
                    else
                    {
                        b = true;
                    }
                }
            }
            return b;
        }
        /// <summary>
        /// true - Error message = string.Empty
        /// </summary>
        public static bool UpdateTables()
        {
            ErrMsg = string.Empty;
            // ChkeckDataBase clears ErrMsg again and sets it when the path is empty or the file is
            // missing.
            bool b = ChkeckDataBase();
            if(b)
            {
                b = false;
                //bd existe, continua ...
                using (SqlCeDatabase database = new SqlCeDatabase(PDARegistry.DBPathFull))
                {
                    database.OpenConnection();

                    TableFactory tf = new TableFactory(database);
                    //Criar tabelas e indices
                    //Adicionar Tabelas extra, caso existam
                    //Actualizar tabelas e indices
                    if (!tf.Create())
                    {
                        ErrMsg = tf.GetLastStatusMessage();
                    }
                    // Update runs even after Create fails, and a later failure message overwrites
                    // the earlier one.
                    if (!tf.Update())
                    {
                        ErrMsg = tf.GetLastStatusMessage();
                    }
                    // Success is judged by ErrMsg being empty, not directly by the Create and
                    // Update return values.
                    b = string.IsNullOrEmpty(ErrMsg);
                }
            }
            return b;
        }
    }
}
