/*
 * Creates an empty SQLite database file at the connection path and supplies SQLiteParameter
 * objects to the shared Database base class. CreateDB does not throw on failure; it reports
 * problems through the inherited status fields.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Data.Common;

namespace RALTAREL.DB
{
    /// <summary>
    /// SQLite database
    /// </summary>
    public class SQLiteDatabase : Database<SQLiteConnection>
    {
        public SQLiteDatabase(string connpath):base(connpath)
        {
        }

        public SQLiteDatabase(ConnStr connStr)
            :base(connStr)
        {
        }

        /// <summary>
        /// create empty database file
        /// </summary>
        /// <returns>true if success</returns>
        public override bool CreateDB()
        {
            bool result = false;
            
            try
            {
                // An existing file is never overwritten: the status is set to -9996 and false is
                // returned without touching the file.
                if (File.Exists(m_conStr.ConPath))
                {
                    m_status = -9996;
                    return false;
                }
                DirectoryInfo dir = new DirectoryInfo(m_conStr.Path);
                if (!dir.Exists)
                {
                    // The folder must exist before SQLiteConnection.CreateFile can write the file
                    // there.
                    dir.Create();
                }

                SQLiteConnection.CreateFile(m_conStr.ConPath);
                result = true;
            }
            catch (Exception e)
            {
                m_status = -10000;
                m_statusMessage = e.Message;
            }
            return result;
        }


        public override DbParameter CreateParameter()
        {
            return new SQLiteParameter();
        }
    }
}
