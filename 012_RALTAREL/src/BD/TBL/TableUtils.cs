/*
 * Builds SQL text for table, index, column and constraint changes and runs it through
 * DBObj.ExecNonQuery, reporting success as a result of zero or more. The existence and lookup
 * helpers instead query INFORMATION_SCHEMA views through DBObj.ExecReader, reading only as many
 * rows as they need. Values placed inside quoted literals in those catalog queries first go
 * through EscapeLiteral. Table, index, column and constraint names in the DDL helpers are inserted
 * exactly as given.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Data;

namespace RALTAREL.BD.TBL
{
    public static class TableUtils
    {
        
        /// <summary>
        /// Joins each column description with commas inside one CREATE TABLE statement; for example
        /// CreateTable(db, "t", "id INT", "nome NVARCHAR(50)") yields "CREATE TABLE t(id INT,nome
        /// NVARCHAR(50));".
        /// </summary>
        public static bool CreateTable(DBObj db, String tname, params String[] columndescriction)
        {
            
            // Both asserts run before any SQL is built, so an empty name or an empty or null
            // column list is reported by Trace.Assert rather than by the database.
            Trace.Assert(!string.IsNullOrEmpty(tname), "TableUtils.CreateTable: Não é possível criar uma tabela sem nome.");
            Trace.Assert((columndescriction != null) && (columndescriction.Length > 0), "TableUtils.CreateTable: É necessário pelo menos uma coluna para criar uma tabela.");

            StringBuilder sb = new StringBuilder("CREATE TABLE ");
                sb.Append(tname);
                sb.Append("(");
                for (int i = 0; i < columndescriction.Length; i++)
                {
                    // The comma goes before every item except the first, so no trailing separator
                    // is left before the closing parenthesis.
                    if (i != 0)            
                        sb.Append(",");
                
                    sb.Append(columndescriction[i]);
                }
                sb.Append(");");
                
            return db.ExecNonQuery(sb.ToString())>= 0;
        }


        /// <summary>
        /// Apaga todo o conteúdo da tabela.
        /// </summary>
        public static bool DeleteTableRows(DBObj db,string tname)
        {
            // Removes every row but keeps the table and its schema, unlike DropTable.
            string tmp_query = string.Format("DELETE FROM {0};",tname);
            return db.ExecNonQuery(tmp_query)>=0;
        }

        public static bool DropTable(DBObj db,string tname)
        {
            string tmp_query = string.Format("DROP TABLE {0};", tname);
            return db.ExecNonQuery(tmp_query)>= 0; 
        }
        public static bool DropIndex(DBObj db, string tname, string indexname)
        {
            // Uses the table-qualified form, so DropIndex(db, "t", "ix") yields "DROP INDEX
            // t.ix;".
            string tmp_query = string.Format("DROP INDEX {0}.{1};", tname, indexname);
            return db.ExecNonQuery(tmp_query)>=0;

        }
        public static bool CreateIndex(DBObj db, string idxname, string tname, bool unique, params String[] column)
        {
            Trace.Assert(!string.IsNullOrEmpty(tname), "TableUtils.CreateIndex: Não é possível criar índice sem indicar o nome da tabela onde o mesmo vai ser criado.");
            Trace.Assert(!string.IsNullOrEmpty(idxname), "TableUtils.CreateIndex: Não é possível criar índice sem nome.");
            Trace.Assert((column != null) && (column.Length > 0), "TableUtils.CreateIndex: É necessário pelo menos uma coluna para criar um índice.");

            StringBuilder sb = new StringBuilder();
            // When unique is false, the empty format argument leaves "CREATE  INDEX " with two
            // spaces. With true, CreateIndex(db, "ix", "t", true, "a", "b") yields "CREATE UNIQUE
            // INDEX ix ON t(a,b);".
            sb.Append(string.Format("CREATE {0} INDEX ", unique ? "UNIQUE" : string.Empty));
            sb.Append(idxname);
                sb.Append(" ON ");
                sb.Append(tname);
                sb.Append("(");
                for (int i = 0; i < column.Length; i++)
                {
                    if (i != 0)
                        sb.Append(",");

                    sb.Append(column[i]);
                }
            sb.Append(");");

            return db.ExecNonQuery(sb.ToString()) >= 0;
        }

        /// <summary>
        /// Nome de coluna e descrição de tipo sql: ex: "tabela", "valor", "VARCHAR(128) NOT NULL"
        /// </summary>
        public static bool AddColumn(DBObj db, string tablename, string columnname, string columndescription)
        {
            // Following the summary example, this yields "ALTER TABLE tabela ADD COLUMN valor
            // VARCHAR(128) NOT NULL;".
            string tmp_query = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2};", tablename, columnname, columndescription);
            return db.ExecNonQuery(tmp_query)>=0;
        }

        /// <summary>
        /// Nome de coluna e descrição de tipo sql completa: ex: "tabela", "valor VARCHAR(128) NOT NULL"
        /// </summary>
        public static bool AddColumn(DBObj db, string tablename, string columndefinition)
        {
            string tmp_query = string.Format("ALTER TABLE {0} ADD COLUMN {1};", tablename, columndefinition);
            return db.ExecNonQuery(tmp_query)>=0;
        }

        /// <summary>
        /// To add a foreigen key constraint
        /// </summary>
        public static bool AddFK(DBObj db, string tablename, String fk_name, string tablereference, bool ondeletecascade, bool onupdatecascade, params String[] columns)
        {
            // The comma is added only once sb1 already holds text, so empty strings in columns add
            // nothing. If every entry is empty, sb1 stays empty and the method returns false
            // without running SQL.
            StringBuilder sb1 = new StringBuilder(10);
            for (int i = 0; i < columns.Length;i++ )
            {
                if (sb1.Length > 0) sb1.Append(",");
                sb1.AppendFormat("{0}", columns[i]);
            }

            if (sb1.Length > 0)
            {
                StringBuilder sbquery = new StringBuilder(string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2})", tablename, fk_name, sb1.ToString()));
                    // tablereference is appended verbatim after REFERENCES. For example, AddFK(db,
                    // "linhas", "fk_doc", "docs(id)", true, false, "doc_id") yields "ALTER TABLE
                    // linhas ADD CONSTRAINT fk_doc FOREIGN KEY (doc_id) REFERENCES docs(id) ON
                    // DELETE CASCADE;".
                    sbquery.AppendFormat(" REFERENCES {0}", tablereference);
                    if (ondeletecascade) sbquery.Append(" ON DELETE CASCADE");

                    if (onupdatecascade) sbquery.Append(" ON UPDATE CASCADE");
                sbquery.Append(";");
                return db.ExecNonQuery(sbquery.ToString())>=0;
            }

            return false;
        }
        
        /// <summary>
        /// CONSTRAINT $pk_name PRIMARY KEY (     c_ascconfig_doc_id_fk, c_ascconfig_param)
        /// </summary>
        public static bool AddPK(DBObj db, string tablename, String pk_name, params String[] columns)
        {

            // Uses the same comma-joining rule as AddFK: an empty or all-empty column list returns
            // false without touching the database.
            StringBuilder sb1 = new StringBuilder(10);
            for (int i = 0; i < columns.Length; i++)
            {
                if (sb1.Length > 0) sb1.Append(",");
                sb1.AppendFormat("{0}", columns[i]);
            }

            if (sb1.Length > 0)
            {
                string q = string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2});", tablename, pk_name, sb1.ToString()); 
                return db.ExecNonQuery(q)>=0;
            }

            return false;
        }

        public static bool ExistTable(DBObj db, String TableName)
        {
            bool exist = false;
            // The result is true as soon as the catalog returns one row. A null name becomes an
            // empty literal, because string.Format renders null as "".
            string tmp_query = string.Format("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='{0}';", EscapeLiteral(TableName));
            using (IDataReader cr = db.ExecReader(tmp_query))
            {
                exist = cr.Read();
                cr.Close();
            }
            return exist;
        }

        public static bool ExistColumn(DBObj db, String TableName,String ColumnName)
        {
            bool exist = false;
            string tmp_query = string.Format("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{0}' AND COLUMN_NAME='{1}';", EscapeLiteral(TableName), EscapeLiteral(ColumnName));
            using (IDataReader cr = db.ExecReader(tmp_query))
            {
                exist = cr.Read();
                cr.Close();
            }
            return exist;
        }

        public static bool ExistIndex(DBObj db, String TableName, String IndexName)
        {
            bool exist = false;
            // The index is matched by both its name and its table, so an index with the same name
            // on another table does not count.
            string tmp_query = string.Format("SELECT * FROM INFORMATION_SCHEMA.INDEXES WHERE INDEX_NAME='{0}' AND TABLE_NAME='{1}';", EscapeLiteral(IndexName), EscapeLiteral(TableName));
            using (IDataReader cr = db.ExecReader(tmp_query))
            {
                exist = cr.Read();
                cr.Close();
            }
            return exist;
        }

        public static String GetColumnIndexName(DBObj db, String tableName, string columnName)
        {

            // Returns CONSTRAINT_NAME from the first key-usage row for the column, so this gives a
            // key constraint's name. When the column belongs to several constraints, whichever row
            // comes first wins. The method returns null when there is none.
            string tmp_query = string.Format("SELECT * FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE TABLE_NAME='{0}' AND COLUMN_NAME='{1}'", EscapeLiteral(tableName), EscapeLiteral(columnName));
            using (IDataReader cr = db.ExecReader(tmp_query))
            {
                if (cr.Read())
                {
                    return cr.GetString(cr.GetOrdinal("CONSTRAINT_NAME"));
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as the overload below, with the position discarded.
        /// </summary>
        public static String GetRowGuidColumn(DBObj db, String tableName)
        {
            int pos;
            return GetRowGuidColumn(db, tableName, out pos);
        }

        public static String GetRowGuidColumn(DBObj db, String tableName, out int position)
        {
            //columns         : TABLE_CATALOG,     TABLE_SCHEMA,   TABLE_NAME,         COLUMN_NAME,     ORDINAL_POSITION,   COLUMN_DEFAULT, IS_NULLABLE,    DATA_TYPE,     CHARACTER_MAXIMUM_LENGTH,   CHARACTER_OCTET_LENGTH,   NUMERIC_PRECISION,   NUMERIC_SCALE,   DATETIME_PRECISION,   CHARACTER_SET_NAME,   COLLATION_NAME,    DOMAIN_CATALOG,   DOMAIN_NAME,    COLUMN_FLAGS,   COLUMN_PROPERTIES
            string tmp_query = string.Format("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{0}'", EscapeLiteral(tableName));
            using (IDataReader cr = db.ExecReader(tmp_query))
            {
                // Stops at the first column whose COLUMN_FLAGS has the 256 bit set. The loop only
                // ends without a match after every column of the table has been checked.
                while (cr.Read())
                {
                    string col_name = cr["COLUMN_NAME"].ToString();
                    int CDB_COLUMN_ROWGUID = 256; // see http://msdn.microsoft.com/en-us/library/ms173650(SQL.100).aspx
                    if ((cr.GetInt32(cr.GetOrdinal("COLUMN_FLAGS")) & CDB_COLUMN_ROWGUID) != 0)
                    {
                        // ORDINAL_POSITION is 1-based, so a value of 3 becomes position 2. That
                        // makes it usable as a zero-based index.
                        position = cr.GetInt32(cr.GetOrdinal("ORDINAL_POSITION"))-1;
                        return col_name;
                    }
                }
            }
            // -1 together with a null name means no column carries the flag.
            position = -1;
            return null;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal; for
            // example O'Neil becomes O''Neil. Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
