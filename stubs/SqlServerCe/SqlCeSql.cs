// Part of the System.Data.SqlServerCe stand-in (SQL Server Compact over SQLite): turns the SQL Compact
// forms the programs write into SQLite's (TOP (n), IDENTITY, INFORMATION_SCHEMA views, ALTER COLUMN,
// ADD/DROP CONSTRAINT, DROP INDEX t.i, @@IDENTITY); text columns compare without case, as in SQL Compact,
// and index names, which SQL Compact keeps per table, are stored in SQLite as "table$index".
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeSql
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        const string Name = @"\[?(\w+)\]?";

        static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*", I);
        static readonly Regex Schema = new Regex(@"\bINFORMATION_SCHEMA\.(TABLES|COLUMNS|INDEXES)\b", I);
        /// <summary>
        /// SQLite's NOCASE folds only the ASCII letters A to Z. Text columns therefore compare
        /// accented and other non-ASCII letters with case here, while SQL Server Compact's default
        /// collation ignores case for those letters too.
        /// </summary>
        static readonly Regex Text = new Regex(@"\b(N?VARCHAR\s*\(\s*\d+\s*\)|NCHAR\s*\(\s*\d+\s*\)|NTEXT)(?!\s+COLLATE)", I);
        static readonly Regex DropIndex = new Regex(@"^\s*DROP\s+INDEX\s+(?:" + Name + @"\s*\.\s*)?" + Name + @"\s*;?\s*$", I);
        static readonly Regex CreateIndex = new Regex(@"^\s*CREATE\s+(UNIQUE\s+)?INDEX\s+" + Name + @"\s+ON\s+" + Name + @"\s*(\(.*)$", I);
        static readonly Regex CreateTable = new Regex(@"^\s*CREATE\s+TABLE\s+" + Name + @"\s*\((.*)\)\s*;?\s*$", I);
        static readonly Regex Identity = new Regex(@"\bIDENTITY\b\s*(?:\(\s*(\d+)\s*,\s*(\d+)\s*\))?", I);
        static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ALTER\s+COLUMN\s+" + Name + @"\s+(.*?)\s*;?\s*$", I);
        static readonly Regex AddPk = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ADD\s+CONSTRAINT\s+" + Name + @"\s+(?:PRIMARY\s+KEY|UNIQUE)\s*\((.*?)\)\s*;?\s*$", I);
        static readonly Regex AddFk = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+ADD\s+CONSTRAINT\s+" + Name + @"\s+FOREIGN\s+KEY\s*\((.*?)\)\s*REFERENCES\s+" + Name + @"\s*(\((.*?)\))?(.*?)\s*;?\s*$", I);
        static readonly Regex DropConstraint = new Regex(@"^\s*ALTER\s+TABLE\s+" + Name + @"\s+DROP\s+CONSTRAINT\s+" + Name + @"\s*;?\s*$", I);
        static readonly Regex Default = new Regex(@"\s+DEFAULT\s+(\([^()]*\)|'[^']*'|[^\s,]+)", I);

        /// <summary>
        /// PRIMARY_KEY here is only a name test: it is 1 for an index whose name after the $ starts
        /// with PK. A primary key declared inside CREATE TABLE gets a SQLite index under SQLite's
        /// own name and reports 0, while SQL Server Compact reports the real primary key.
        /// </summary>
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
            { "INDEXES", "(SELECT m.tbl_name COLLATE NOCASE AS TABLE_NAME, substr(m.name,instr(m.name,'$')+1) COLLATE NOCASE AS INDEX_NAME, i.name COLLATE NOCASE AS COLUMN_NAME," +
                " i.seqno+1 AS ORDINAL_POSITION, l.\"unique\" AS [UNIQUE], CASE WHEN substr(m.name,instr(m.name,'$')+1) LIKE 'PK%' THEN 1 ELSE 0 END AS PRIMARY_KEY" +
                " FROM sqlite_master m, pragma_index_info(m.name) i, pragma_index_list(m.tbl_name) l WHERE m.type='index' AND l.name=m.name)" }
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
            // A bit compared with the text 'True' / 'False' (SQL Compact converts it; SQLite keeps bits as 1 / 0).
            sql = Regex.Replace(sql, @"=\s*'(True|False)'", m => m.Groups[1].Value.Equals("True", StringComparison.OrdinalIgnoreCase) ? "=1" : "=0", I);
            Match x = CreateIndex.Match(sql);
            if (x.Success)
                return "CREATE " + x.Groups[1].Value + "INDEX [" + x.Groups[3].Value + "$" + x.Groups[2].Value + "] ON [" + x.Groups[3].Value + "] " + x.Groups[4].Value;
            Match c = CreateTable.Match(sql);
            if (c.Success)
            {
                List<string> after = new List<string>();
                string create = "CREATE TABLE [" + c.Groups[1].Value + "] (" + TableBody(c.Groups[1].Value, c.Groups[2].Value, after) + ")";
                after.Insert(0, create);
                return string.Join(";\n", after.ToArray());
            }
            if (Regex.IsMatch(sql, @"^\s*(ALTER\s+TABLE|CREATE\s+TABLE)", I)) sql = Text.Replace(sql, "$1 COLLATE NOCASE");
            return sql;
        }

        /// <summary>
        /// Column definitions of CREATE TABLE. An IDENTITY column that is the primary key (or the only key)
        /// becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT; one inside a wider key takes the rowid by trigger.
        /// </summary>
        static string TableBody(string table, string body, List<string> after)
        {
            List<string> parts = SplitTop(body);
            int at = parts.FindIndex(p => Identity.IsMatch(p));
            if (at >= 0)
            {
                string col = Regex.Match(parts[at], @"^\s*" + Name, I).Groups[1].Value;
                Regex pkOfCol = new Regex(@"^\s*(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY\s*\(\s*\[?" + col + @"\]?\s*\)\s*$", I);
                bool otherKey = false;
                for (int i = 0; i < parts.Count; i++)
                    if (i != at && Regex.IsMatch(parts[i], @"\bPRIMARY\s+KEY\b", I) && !pkOfCol.IsMatch(parts[i])) otherKey = true;
                // an INT key takes the rowid by trigger too, so that it reads back as Int32 (SQLite's INTEGER reads as Int64)
                if (!otherKey && !Regex.IsMatch(parts[at], @"^\s*" + Name + @"\s+INT\b", I))
                {
                    // IDENTITY's seed and increment are not used. IDENTITY(100,5) numbers rows 1,
                    // 2, 3 like IDENTITY(1,1), both here and on the trigger path below, while SQL
                    // Server Compact would start at 100 and step by 5.
                    parts[at] = "[" + col + "] INTEGER PRIMARY KEY AUTOINCREMENT";
                    parts.RemoveAll(p => pkOfCol.IsMatch(p));
                }
                else
                {
                    // NOT NULL is dropped so the insert can pass before the trigger fills the
                    // column. The identity column then reports as nullable, unlike SQL Server
                    // Compact's identity columns, which never hold NULL.
                    parts[at] = Regex.Replace(Identity.Replace(parts[at], ""), @"\bNOT\s+NULL\b", "", I);
                    after.Add("CREATE TRIGGER [" + table + "$" + col + "] AFTER INSERT ON [" + table + "] WHEN NEW.[" + col + "] IS NULL BEGIN UPDATE [" + table
                        + "] SET [" + col + "]=NEW.rowid WHERE rowid=NEW.rowid; END");
                }
            }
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
            if (Regex.IsMatch(upper, @"\b(JOIN|GROUP\s+BY|UNION|COUNT|SUM|MAX|MIN|AVG)\b")) return null;
            if (Regex.IsMatch(sql.Substring(m.Groups[2].Index), @"^\w+\]?\s*,")) return null;
            sql = Regex.Replace(sql, @"^\s*SELECT\s+", "SELECT rowid, ", I);
            return m.Groups[2].Value;
        }

        /// <summary>
        /// The types SQL Compact gives the aggregate columns of a SELECT (COUNT int; SUM, MIN, MAX, ROUND, ABS
        /// the type of their column), which SQLite returns as plain integers and doubles; null where SQLite's is kept.
        /// </summary>
        internal static Type[] Hints(SqlCeCommand cmd, string sql)
        {
            Match m = Regex.Match(sql, @"^\s*SELECT\s+(?:DISTINCT\s+)?(.*?)\s+FROM\s+(.*)$", I);
            if (!m.Success) return null;
            List<string> items = SplitTop(m.Groups[1].Value);
            Dictionary<string, Type> cols = null;
            Type[] hints = new Type[items.Count];
            bool any = false;
            for (int i = 0; i < items.Count; i++)
            {
                string e = Regex.Replace(items[i].Trim(), @"^(.*\))\s+(AS\s+)?\[?\w+\]?$", "$1", I);
                if (!Regex.IsMatch(e, @"^(COUNT|SUM|MIN|MAX|AVG|ROUND|ABS)\s*\(", I)) continue;
                if (cols == null)
                {
                    cols = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    foreach (Match t in Regex.Matches(m.Groups[2].Value, @"\b(?:FROM|JOIN)\s+\[?(\w+)\]?|^\[?(\w+)\]?", I))
                        foreach (object[] r in cmd.Rows("SELECT name, type FROM pragma_table_info(?)", t.Groups[1].Success ? t.Groups[1].Value : t.Groups[2].Value))
                            if (!cols.ContainsKey((string)r[0])) cols[(string)r[0]] = TypeOf((string)r[1]);
                }
                hints[i] = ExprType(e, cols);
                any |= hints[i] != null;
            }
            return any ? hints : null;
        }

        static Type ExprType(string e, Dictionary<string, Type> cols)
        {
            e = e.Trim();
            Match f = Regex.Match(e, @"^(\w+)\s*\((.*)\)$", I);
            if (f.Success)
            {
                string fn = f.Groups[1].Value.ToUpperInvariant();
                if (fn == "COUNT") return typeof(int);
                Type t = ExprType(SplitTop(f.Groups[2].Value)[0], cols);
                if (fn == "SUM" && (t == typeof(short) || t == typeof(byte))) return typeof(int);
                return fn == "SUM" || fn == "MIN" || fn == "MAX" || fn == "AVG" || fn == "ROUND" || fn == "ABS" ? t : null;
            }
            Match c = Regex.Match(e, @"^(?:\w+\.)?\[?(\w+)\]?$");
            Type ct;
            return c.Success && cols.TryGetValue(c.Groups[1].Value, out ct) ? ct : null;
        }

        static Type TypeOf(string decl)
        {
            string d = (decl ?? "").ToUpperInvariant();
            if (d.StartsWith("BIGINT") || d.StartsWith("INTEGER")) return typeof(long);
            if (d.StartsWith("INT")) return typeof(int);
            if (d.StartsWith("SMALLINT")) return typeof(short);
            if (d.StartsWith("TINYINT")) return typeof(byte);
            if (d.StartsWith("DECIMAL") || d.StartsWith("NUMERIC") || d.StartsWith("MONEY")) return typeof(decimal);
            if (d.StartsWith("FLOAT") || d.StartsWith("REAL")) return typeof(double);
            return null;
        }

        /// <summary>Columns of an index, in order; a name no SQLite index has stands for the table's primary key.</summary>
        internal static string[] IndexColumns(SqlCeCommand cmd, string table, string index)
        {
            List<string> cols = new List<string>();
            foreach (object[] r in cmd.Rows("SELECT name FROM pragma_index_info(?) ORDER BY seqno", table + "$" + index)) cols.Add((string)r[0]);
            // Any name that no SQLite index has, a misspelt one included, falls back to the
            // table's primary key, while SQL Server Compact accepts only an existing index name.
            // The error below comes only for a table without a primary key.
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
            if ((m = DropIndex.Match(sql)).Success)
            {
                object name = m.Groups[1].Success ? m.Groups[1].Value + "$" + m.Groups[2].Value
                    : cmd.Scalar("SELECT name FROM sqlite_master WHERE type='index' AND substr(name,instr(name,'$')+1)=? COLLATE NOCASE", m.Groups[2].Value);
                if (name == null) throw new SqlCeException("The specified index does not exist. [ " + m.Groups[2].Value + " ]", 25051);
                cmd.Run("DROP INDEX [" + name + "]");
                return true;
            }
            if ((m = AddPk.Match(sql)).Success)
            {
                // Both PRIMARY KEY and UNIQUE become a unique index here. The columns keep
                // accepting NULL, and several rows may hold it, while a SQL Server Compact primary
                // key makes its columns NOT NULL.
                cmd.Run("CREATE UNIQUE INDEX [" + m.Groups[1].Value + "$" + m.Groups[2].Value + "] ON [" + m.Groups[1].Value + "] (" + m.Groups[3].Value + ")");
                return true;
            }
            if ((m = AddFk.Match(sql)).Success)
            {
                string table = m.Groups[1].Value, name = m.Groups[2].Value, parent = m.Groups[4].Value;
                string pcols = m.Groups[5].Success ? m.Groups[6].Value : ParentKey(cmd, parent);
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
                if (Convert.ToInt64(cmd.Scalar("SELECT count(*) FROM sqlite_master WHERE type='index' AND name=?", table + "$" + name)) > 0)
                {
                    cmd.Run("DROP INDEX [" + table + "$" + name + "]");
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
                // Only the stored definition changes, and existing rows keep their values. A new
                // type does not convert them, and a new NOT NULL does not reject NULLs already
                // stored, while SQL Server Compact converts the data or refuses the change.
                SetTableSql(cmd, table, def.Substring(0, open + 1) + string.Join(",", parts.ToArray()) + ")");
                return true;
            }
            return false;
        }

        /// <summary>The key a foreign key without columns refers to: the parent's primary key, or else its PK_ (or first) unique index.</summary>
        static string ParentKey(SqlCeCommand cmd, string parent)
        {
            List<string> cols = new List<string>();
            foreach (object[] r in cmd.Rows("SELECT name FROM pragma_table_info(?) WHERE pk>0 ORDER BY pk", parent)) cols.Add((string)r[0]);
            if (cols.Count == 0)
                foreach (object[] r in cmd.Rows("SELECT i.name FROM pragma_index_list(?) l, pragma_index_info(l.name) i WHERE l.\"unique\"" +
                    " AND l.name=(SELECT name FROM pragma_index_list(?) WHERE \"unique\" ORDER BY substr(name,instr(name,'$')+1) NOT LIKE 'PK%', seq LIMIT 1) ORDER BY i.seqno", parent, parent))
                    cols.Add((string)r[0]);
            if (cols.Count == 0) throw new SqlCeException("The referenced table has no primary key. [ " + parent + " ]", 25501);
            return "[" + string.Join("],[", cols.ToArray()) + "]";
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
