/*
 * Brings the shared SQL Server CE database up to the schema the code expects. The constructor
 * opens a connection on a minimal BDGestBase subclass and keeps it for the object's lifetime.
 * CheckAndUpdateDatabase runs inside one transaction: GetDBVersion and CheckDBVersion detect the
 * current level through INFORMATION_SCHEMA queries, and an older database goes through UpdateDB,
 * which applies each UpdateDBToVersion step in turn. A failing step stops the walk and leaves its
 * message in ErrMsg.
 */
using System;
using TI_PDA.BD;
using System.IO;
using System.Data.SqlServerCe;
using TI_PDA.Util;

namespace TI_PDA.BD
{
    public class CtrlDbVersion
    {
        private const DB_VERSION LAST_DB_VERSION = DB_VERSION.V1;

    #region campos
        private String m_FullDbPath;
        /// <summary>
        /// Opened in the constructor; every query and the update transaction use this one
        /// connection.
        /// </summary>
        private BDGestBase m_db;
        // Só usa os métodos da base, servindo as duas aplicações que partilham a B.D.
        private class Gest : BDGestBase { public Gest(String path) : base(path) { } }
        /// <summary>
        /// Set only by UpdateDB when a step fails; it stays null otherwise.
        /// </summary>
        public String ErrMsg { get; private set; }
    #endregion

    #region construtores
        /// <summary>
        /// Both checks run before any connection is made, so a bad path throws without touching the
        /// database.
        /// </summary>
        public CtrlDbVersion(String fulldbpath)
        {
            #region validar construtor
            if (String.IsNullOrEmpty(fulldbpath))
                throw new ArgumentNullException("B.D inexistente.");
            if (!File.Exists(fulldbpath))
                throw new FileNotFoundException("B.D inexistente.");
            #endregion

            m_FullDbPath = fulldbpath;
            m_db = new Gest(m_FullDbPath);
            m_db.OpenConnection();
        }

        /// <summary>
        /// Returns true when the database is already at V1 or every pending step succeeded. ret
        /// goes to EndTransaction in the finally block, so an exception thrown during detection or
        /// update still reaches it as false. Example: a Design column of length 64 means V1, so
        /// true comes back with no change; any other length means V0, so UpdateDB(V1) runs the
        /// ALTER.
        /// </summary>
        public Boolean CheckAndUpdateDatabase()
        {            
            Boolean ret = false;
            try
            {
                m_db.BeginTransaction();
                DB_VERSION vEmUso = GetDBVersion();
                ret = vEmUso == DB_VERSION.V1;
                if (ret) return true;
                else return ret = UpdateDB(vEmUso + 1);
            }
            finally { m_db.EndTransaction(ret); }
        }

        private Boolean ExistColumn(String TableName, String TableColumn)
        {
            Boolean exist = false;
            // Any returned row means the column exists; the table and column names are formatted
            // straight into the SQL text.
            String sql = String.Format("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{0}' AND COLUMN_NAME='{1}';", TableName, TableColumn);
            using (var dr = m_db.ExecReaderQuery(sql, true))
            {
                exist = dr.Read();
                dr.Close();
            }
            return exist;
        }

        private Boolean CheckNumericTypeChanged()
        {
            Boolean exist = false;
            // True if any column in the database has precision 15 and scale 5.
            String sql = String.Format("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE (NUMERIC_PRECISION = 15) AND (NUMERIC_SCALE = 5);");
            using (var dr = m_db.ExecReaderQuery(sql, true))
            {
                exist = dr.Read();
                dr.Close();
            }
            return exist;
        }

        private Boolean IsDesign32InTblArt()
        {
            Boolean exist = false;
            String sql = String.Format("SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME='{0}' AND COLUMN_NAME='{1}');", "TBL_Artigos", "Design");
            using (var dr = m_db.ExecReaderQuery(sql, true))
            {
                exist = dr.Read();
                // A missing column yields false; otherwise true only for a maximum length of
                // exactly 64.
                if (exist) exist = dr.GetInt32(0) == 64;
                dr.Close();
            }
            return exist;
        }

        private Boolean ExistTable(String TableName)
        {
            Boolean exist = false;
            String sql = String.Format("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='{0}';", TableName);            
            using (var dr = m_db.ExecReaderQuery(sql, true))
            {
                exist = dr.Read();
                dr.Close();
            }
            return exist;
        }

        /// <summary>
        /// LASTVERSION is one past the highest real version and bounds the loop in UpdateDB; None
        /// is the fallback after the loop in GetDBVersion.
        /// </summary>
        public enum DB_VERSION { None = -1, V0 = 0, V1 = 1, LASTVERSION = 2, }

        /// <summary>
        /// Tests levels from newest down; V0 needs no check, so any database failing the V1 test is
        /// reported as V0.
        /// </summary>
        private DB_VERSION GetDBVersion()
        {            
            for (Int32 v = (Int32)DB_VERSION.V1; v >= (Int32)DB_VERSION.V0; v--)
            {
                DB_VERSION dbVersion = (DB_VERSION)v;

                if (dbVersion == DB_VERSION.V0) return (DB_VERSION)v;
                if (CheckDBVersion((DB_VERSION)v)) return (DB_VERSION)v;                
            }            
            return DB_VERSION.None;
        }

        /// <summary>
        /// Each version maps to one schema probe; levels without a case, V0 included, answer false.
        /// </summary>
        private Boolean CheckDBVersion(DB_VERSION V)
        {
            switch (V)
            {
                case DB_VERSION.V1:
                    return IsDesign32InTblArt();                                        
                default: return false;
            }
        }

        /// <summary>
        /// Applies each step from initversion up to LASTVERSION - 1 in order. Example: initversion
        /// V1 runs only the V1 step and leaves i at 2; (2 - 1) equals 1, so true is returned. A
        /// failing step returns false at once, with its number in ErrMsg.
        /// </summary>
        private Boolean UpdateDB(DB_VERSION initversion)
        {
            Int32 i = 0;
            for (i = (Int32)initversion; i <= (Int32)DB_VERSION.LASTVERSION - 1 ; i++)
            {                
                if (!UpdateDBToVersion((DB_VERSION)i))
                {
                    ErrMsg = "Erro ao actualizar a base de dados para a versão " + i;
                    return false;
                }                
            }                        
            if ((i - 1) == (Int32)(DB_VERSION.LASTVERSION - 1))             
                return true;
            return false;
        }

        private Boolean UpdateDBToVersion(DB_VERSION V)
        {
            Boolean ret = false;
            String sql = null;
            switch (V)
            {
                case DB_VERSION.V0:
                    return true;
                case DB_VERSION.V1:                    
                    sql = String.Format("ALTER TABLE {0} ALTER COLUMN {1} NVARCHAR(64);",
                        "TBL_Artigos", "Design");
                    // Success means ExecNonQuery returned zero or more; a negative result leaves
                    // ret false.
                    ret = m_db.ExecNonQuery(sql, true) >= 0;
                    break; 
            }
            return ret;
        }
    #endregion
    }
}
