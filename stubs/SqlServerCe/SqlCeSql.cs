// Part of the System.Data.SqlServerCe stand-in (SQL Server Compact over SQLite): turns the SQL Compact
// forms the programs write into SQLite's (TOP (n), IDENTITY, INFORMATION_SCHEMA views, ALTER COLUMN,
// ADD/DROP CONSTRAINT, DROP INDEX t.i, @@IDENTITY); text columns compare without case, as in SQL Compact.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeSql
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        const string Name = @"\[?(\w+)\]?";

        static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*", I);
        static readonly Regex Schema = new Regex(@"\bINFORMATION_SCHEMA\.(TABLES|COLUMNS|INDEXES|KEY_COLUMN_USAGE)\b", I);
        static readonly Regex Text = new Regex(@"\b(N?VARCHAR\s*\(\s*\d+\s*\)|NCHAR\s*\(\s*\d+\s*\)|NTEXT)(?!\s+COLLATE)", I);
        static readonly Regex DropIndex = new Regex(@"^\s*DROP\s+INDEX\s+" + Name + @"\s*\.\s*" + Name, I);
        static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+" + Name + @"\s*\((.*)\)\s*;?\s*$", I);
        static readonly Regex Identity = new Regex(@"\bIDENTITY\s*(?:\(\s*(\d+)\s*,\s*(\d+)\s*\))?", I);
        static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ALTER\s+COLUMN\s+" + Name + @"\s+(.*?)\s*;?\s*$", I);
        static readonly Regex AddPk = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ADD\s+CONSTRAINT\s+" + Name + @"\s+(?:PRIMARY\s+KEY|UNIQUE)\s*\((.*?)\)\s*;?\s*$", I);
        static readonly Regex AddFk = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ADD\s+CONSTRAINT\s+" + Name + @"\s+FOREIGN\s+KEY\s*\((.*?)\)\s*REFERENCES\s+" + Name + @"\s*(\((.*?)\))?(.*?)\s*;?\s*$", I);
        static readonly Regex DropConstraint = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+DROP\s+CONSTRAINT\s+" + Name + @"\s*;?\s*$", I);
        static readonly Regex Default = new Regex(@"\s+DEFAULT\s+(\([^()]*\)|'[^']*'|[^\s,]+)", I);

        static readonly Dictionary<string, string> Views = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "TABLES", "(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite%')" },
            { "COLUMNS", "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, c.name COLLATE NOCASE AS COLUMN_NAME, c.cid+1 AS ORDINAL_POSITION," +
                " c.dflt_value AS COLUMN_DEFAULT, CASE WHEN c.\"notnull\" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE," +
                " lower(trim(substr(c.type,1,instr(c.type||'(','(')-1))) AS DATA_TYPE," +
                " CASE WHEN c.type LIKE '%CHAR%(%' THEN CAST(substr(c.type,instr(c.type,'(')+1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH," +
                " CASE WHEN c.type LIKE '%(%' AND c.type NOT LIKE '%CHAR%' THEN CAST(substr(c.type,instr(c.type,'(')+1) AS INTEGER) END AS NUMERIC_PRECISION," +
                " CASE WHEN c.type LIKE '%(%,%' THEN CAST(substr(c.type,instr(c.type,',')+1) AS INTEGER) END AS NUMERIC_SCALE" +
                " FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type='table' AND m.name NOT LIKE 'sqlite%')" },
            { "INDEXES", "(SELECT m.tbl_name COLLATE NOCASE AS TABLE_NAME, m.name COLLATE NOCASE AS INDEX_NAME, i.name COLLATE NOCASE AS COLUMN_NAME," +
                " i.seqno+1 AS ORDINAL_POSITION, l.\"unique\" AS [UNIQUE], CASE WHEN m.name LIKE 'PK%' THEN 1 ELSE 0 END AS PRIMARY_KEY" +
                " FROM sqlite_master m, pragma_index_info(m.name) i, pragma_index_list(m.tbl_name) l WHERE m.type='index' AND l.name=m.name)" },
            { "KEY_COLUMN_USAGE", "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, c.name COLLATE NOCASE AS COLUMN_NAME, 'PK_'||m.name AS CONSTRAINT_NAME" +
                " FROM sqlite_master m, pragma_table_info(m.name) c WHERE m.type='table' AND c.pk>0" +
                " UNION ALL SELECT m.tbl_name, i.name, m.name FROM sqlite_master m, pragma_index_list(m.tbl_name) l, pragma_index_info(m.name) i" +
                " WHERE m.type='index' AND l.name=m.name AND l.\"unique\"" +
                " UNION ALL SELECT m.name, f.\"from\", 'FK_'||f.\"table\" FROM sqlite_master m, pragma_foreign_key_list(m.name) f WHERE m.type='table')" },
        };

        /// <summary>The SQLite form of a SQL Compact statement.</summary>
        internal static string Translate(string sql)
        {
            Match t = Top.Match(sql);
            if (t.Success)
            {
                string rest = sql.Substring(t.Length).TrimEnd();
                bool semi = rest.EndsWith(";");
                if (semi) rest = rest.Substring(0, rest.Length - 1);
                sql = t.Groups[1].Value + rest + " LIMIT " + (t.Groups[2].Success ? t.Groups[2].Value : t.Groups[3].Value) + (semi ? ";" : "");
            }
            sql = Schema.Replace(sql, m => Views[m.Groups[1].Value]);
            sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", I);
            Match d = DropIndex.Match(sql);
            if (d.Success) return "DROP INDEX [" + d.Groups[2].Value + "]";
            Match c = CreateTable.Match(sql);
            if (c.Success) return "CREATE TABLE [" + c.Groups[1].Value + "] (" + TableBody(c.Groups[2].Value) + ")";
            if (Regex.IsMatch(sql, @"^\s*(ALTER\s+TABLE|CREATE\s+TABLE)", I)) sql = Text.Replace(sql, "$1 COLLATE NOCASE");
            return sql;
        }

        /// <summary>Column definitions of CREATE TABLE: an IDENTITY column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT.</summary>
        static string TableBody(string body)
        {
            List<string> parts = SplitTop(body);
            string identity = null;
            for (int i = 0; i < parts.Count; i++)
            {
                string p = parts[i];
                if (!Identity.IsMatch(p)) continue;
                Match n = Regex.Match(p, @"^\s*" + Name, I);
                identity = n.Groups[1].Value;
                parts[i] = "[" + identity + "] INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            if (identity != null)
                parts.RemoveAll(p => Regex.IsMatch(p, @"^\s*(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY\s*\(\s*\[?" + identity + @"\]?\s*\)\s*$", I));
            return Text.Replace(string.Join(",", parts.ToArray()), "$1 COLLATE NOCASE");
        }

        static List<string> SplitTop(string s)
        {
            List<string> parts = new List<string>();
            int depth = 0, from = 0;
            bool quote = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '\'') quote = !quote;
                else if (quote) continue;
                else if (ch == '(') depth++;
                else if (ch == ')') depth--;
                else if (ch == ',' && depth == 0) { parts.Add(s.Substring(from, i - from)); from = i + 1; }
            }
            parts.Add(s.Substring(from));
            return parts;
        }

        /// <summary>
        /// For a plain SELECT on one table, adds the rowid as first column (so a result set can write
        /// rows back) and gives the table's name; otherwise null.
        /// </summary>
        internal static string SingleTable(ref string sql)
        {
            Match m = Regex.Match(sql, @"^\s*SELECT\s+(?!DISTINCT\b)(.*?)\s+FROM\s+" + Name + @"(\s+(?!WHERE\b|ORDER\b|LIMIT\b)\w+)?\s*(WHERE\b.*|ORDER\b.*|LIMIT\b.*|;?\s*)$", I);
            if (!m.Success) return null;
            string upper = sql.ToUpperInvariant();
            if (Regex.IsMatch(upper, @"\b(JOIN|GROUP\s+BY|UNION|COUNT|SUM|MAX|MIN|AVG)\b") || m.Groups[2].Value.StartsWith("(")) return null;
            if (Regex.IsMatch(sql.Substring(m.Groups[2].Index), @"^\w+\]?\s*,")) return null;
            sql = Regex.Replace(sql, @"^\s*SELECT\s+", "SELECT rowid, ", I);
            return m.Groups[2].Value;
        }

        /// <summary>Columns of an index, in order; a name no SQLite index has stands for the table's primary key.</summary>
        internal static string[] IndexColumns(SqlCeCommand cmd, string table, string index)
        {
            List<string> cols = new List<string>();
            foreach (object[] r in cmd.Rows("SELECT name FROM pragma_index_info(?) ORDER BY seqno", index)) cols.Add((string)r[0]);
            if (cols.Count == 0)
                foreach (object[] r in cmd.Rows("SELECT name FROM pragma_table_info(?) WHERE pk>0 ORDER BY pk", table)) cols.Add((string)r[0]);
            if (cols.Count == 0)
                throw new SqlCeException("The specified index does not exist. [ " + index + " ]", 25051);
            return cols.ToArray();
        }

        /// <summary>Runs the ALTER TABLE forms SQLite lacks; false for any other statement.</summary>
        internal static bool RunDdl(SqlCeCommand cmd, string sql, out int result)
        {
            result = -1;
            Match m;
            if ((m = AddPk.Match(sql)).Success)
            {
                cmd.Run("CREATE UNIQUE INDEX [" + m.Groups[2].Value + "] ON [" + m.Groups[1].Value + "] (" + m.Groups[3].Value + ")");
                return true;
            }
            if ((m = AddFk.Match(sql)).Success)
            {
                string table = m.Groups[1].Value, name = m.Groups[2].Value, parent = m.Groups[4].Value;
                string pcols = m.Groups[5].Success ? m.Groups[6].Value : string.Join(",", IndexColumns(cmd, parent, "PK_" + parent));
                string def = TableSql(cmd, table);
                if (Regex.IsMatch(def, @"CONSTRAINT\s+\[?" + name + @"\]?\s", I))
                    throw new SqlCeException("The constraint already exists. [ " + name + " ]", 25501);
                string fk = ", CONSTRAINT [" + name + "] FOREIGN KEY (" + m.Groups[3].Value + ") REFERENCES [" + parent + "] (" + pcols + ")" + (m.Groups[7].Value.Length > 0 ? " " + m.Groups[7].Value.Trim() : "");
                SetTableSql(cmd, table, def.Substring(0, def.LastIndexOf(')')) + fk + ")");
                return true;
            }
            if ((m = DropConstraint.Match(sql)).Success)
            {
                string table = m.Groups[1].Value, name = m.Groups[2].Value;
                if (Convert.ToInt64(cmd.Scalar("SELECT count(*) FROM sqlite_master WHERE type='index' AND name=?", name)) > 0)
                {
                    cmd.Run("DROP INDEX [" + name + "]");
                    return true;
                }
                string def = TableSql(cmd, table);
                Match fk = Regex.Match(def, @",\s*CONSTRAINT\s+\[?" + name + @"\]?\s+FOREIGN\s+KEY[^,]*?(?=,\s*CONSTRAINT\b|\)\s*$)", I);
                if (!fk.Success) throw new SqlCeException("The constraint does not exist. [ " + name + " ]", 25501);
                SetTableSql(cmd, table, def.Remove(fk.Index, fk.Length));
                return true;
            }
            if ((m = AlterColumn.Match(sql)).Success)
            {
                string table = m.Groups[1].Value, col = m.Groups[2].Value, change = m.Groups[3].Value;
                string def = TableSql(cmd, table);
                int open = def.IndexOf('(');
                List<string> parts = SplitTop(def.Substring(open + 1, def.LastIndexOf(')') - open - 1));
                int at = parts.FindIndex(p => Regex.IsMatch(p, @"^\s*\[?" + col + @"\]?\s", I));
                if (at < 0) throw new SqlCeException("The column name is not valid. [ " + col + " ]", 25503);
                string old = parts[at];
                Match dflt = Default.Match(old);
                if (Regex.IsMatch(change, @"^SET\s+DEFAULT\s+", I))
                    parts[at] = Default.Replace(old, "") + " DEFAULT " + change.Substring(change.ToUpperInvariant().IndexOf("DEFAULT") + 7).Trim();
                else if (Regex.IsMatch(change, @"^DROP\s+DEFAULT$", I))
                    parts[at] = Default.Replace(old, "");
                else
                    parts[at] = "[" + col + "] " + Text.Replace(change, "$1 COLLATE NOCASE") + (dflt.Success ? dflt.Value : "")
                        + (Regex.IsMatch(old, @"\bPRIMARY\s+KEY\b", I) && !Regex.IsMatch(change, @"\bPRIMARY\s+KEY\b", I) ? " PRIMARY KEY" : "");
                SetTableSql(cmd, table, def.Substring(0, open + 1) + string.Join(",", parts.ToArray()) + ")");
                return true;
            }
            return false;
        }

        static string TableSql(SqlCeCommand cmd, string table)
        {
            object sql = cmd.Scalar("SELECT sql FROM sqlite_master WHERE type='table' AND name=? COLLATE NOCASE", table);
            if (sql == null || sql is DBNull) throw new SqlCeException("The specified table does not exist. [ " + table + " ]", 25503);
            return (string)sql;
        }

        /// <summary>Rewrites a table's definition in place (SQLite's documented way for changes that leave stored rows as they are).</summary>
        static void SetTableSql(SqlCeCommand cmd, string table, string sql)
        {
            long version = Convert.ToInt64(cmd.Scalar("PRAGMA schema_version"));
            cmd.Run("PRAGMA writable_schema=ON");
            try
            {
                using (var c = cmd.NewSqlite("UPDATE sqlite_master SET sql=? WHERE type='table' AND name=? COLLATE NOCASE"))
                {
                    c.Parameters.Add(new Mono.Data.Sqlite.SqliteParameter { Value = sql });
                    c.Parameters.Add(new Mono.Data.Sqlite.SqliteParameter { Value = table });
                    c.ExecuteNonQuery();
                }
                cmd.Run("PRAGMA schema_version=" + (version + 1));
            }
            finally { cmd.Run("PRAGMA writable_schema=OFF"); }
        }
    }
}
