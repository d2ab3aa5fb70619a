/*
 * Base for table classes that build SQL text from a Field array and run it through a BD_Base
 * connection. A subclass fills Fields and supplies Init and the version upgrade. The query
 * builders read each field's primary-key, auto-increment and index flags to emit CREATE, ALTER,
 * INSERT and UPDATE statements. The SELECT, UPDATE and INSERT texts are built once and cached in
 * the m_Qry fields. After a call, operations copy the connection's ErrMsg, and a negative
 * ExecNonQuery result counts as failure. Dispose unregisters the fields' parameters from the
 * connection before releasing them.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Nomenclatura para campos auto incrementais:
    /// TBLNAME_IDX
    /// 
    /// Nomenclatura para Chaves primárias:
    /// PK_TBLNAME
    /// 
    /// Nomenclatura para indices:
    /// IX_TBLNAME_IDX
    /// 
    /// </summary>
    public abstract class TBLBase : Disposable
    {
        public const string PK_START = "PK_";
        public const string IX_START = "IX_";
        public const string FK_START = "FK_";
        private const int MAX_COLUMNS = 5;
        /// <summary>
        /// Not assigned in this class, yet every database method dereferences it, so it must be set
        /// before any of them runs.
        /// </summary>
        protected BD_Base m_db;
        /// <summary>
        /// Filled on first use by the matching Qry method. Once a cache holds text, later changes
        /// to Fields are no longer reflected.
        /// </summary>
        protected string m_QryBaseSELECT = null;
        protected string m_QryBaseUPDATE = null;
        protected string m_QryBaseInsert = null;

        #region Constructor & Init
        /// <param name="name">nome da tabela</param>
        /// <param name="nfields">número de colunas da tabela</param>
        public TBLBase(string name, int nfields)
        {
            if (nfields <= 0)
            {
                throw new ArgumentException("o número de colunas não pode ser inferior ou igual a zero.");
            }
            TableName = name;
            // Only the array is allocated here. Each slot stays null until the subclass fills it,
            // and ResetFields and every query builder read the slots directly.
            Fields = new Field[nfields];
        }

        public abstract void Init(BD_Base db);
        public abstract bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V);
        #endregion

        #region Properties
        public string ErrMsg
        {
            get;
            protected set;
        }

        public string TableName
        {
            get;
            private set;
        }

        /// <summary>
        /// Colunas da tabela
        /// </summary>
        protected Field[] Fields
        {
            get;
            set;
        }
        #endregion

        #region Auxiliar methods
        /// <summary>
        /// Calls ResetValue on every slot, so a slot left null throws.
        /// </summary>
        public virtual void ResetFields()
        {
            for (int i = 0; i < Fields.Length; i++)
            {
                Fields[i].ResetValue();
            }
        }
        #endregion

        #region DB Methods
        public virtual bool CreateTable()
        {
            // Creation runs in a fixed order: table, primary key, foreign keys, then indexes. The
            // first failure after the table exists returns false with the connection's message,
            // and the earlier steps are not undone.
            int r = -1;
            if ((r = m_db.ExecNonQuery(QryCreateTbl())) >= 0)
            {
                string qryPK = QryPK();
                // QryPK returns an empty string when no field is a primary key, so this step is
                // skipped.
                if (!string.IsNullOrEmpty(qryPK))
                {
                    if (m_db.ExecNonQuery(qryPK) < 0)
                    {
                        ErrMsg = m_db.ErrMsg;
                        return false;
                    }
                }
                string[] qryFks = QryFK();
                if (qryFks != null && qryFks.Length > 0)
                {
                    for (int i = 0; i < qryFks.Length; i++)
                    {
                        if (m_db.ExecNonQuery(qryFks[i]) < 0)
                        {
                            ErrMsg = m_db.ErrMsg;
                            return false;
                        }
                    }
                }
                string[] qryIdxs = QryIDX();
                if (qryIdxs != null && qryIdxs.Length > 0)
                {
                    for (int i = 0; i < qryIdxs.Length; i++)
                    {
                        if (m_db.ExecNonQuery(qryIdxs[i]) < 0)
                        {
                            ErrMsg = m_db.ErrMsg;
                            return false;
                        }
                    }
                }
            }
            // Reached either when CREATE TABLE fails or when every later step succeeds, so r alone
            // decides the result.
            ErrMsg = m_db.ErrMsg;
            return r >= 0;
        }

        public bool Truncate()
        {
            // Removes every row but keeps the table and its constraints.
            int r = m_db.ExecNonQuery(string.Format("DELETE FROM {0};", TableName));
            ErrMsg = m_db.ErrMsg;
            return r >= 0;
        }

        public bool Drop()
        {
            int r = m_db.ExecNonQuery(string.Format("DROP TABLE {0};", TableName));
            ErrMsg = m_db.ErrMsg;
            return r >= 0;
        }
        #endregion

        #region DB Insert
        //  ##################
        //  ##  Query based  ##
        //  ##################

        public void PrepareInsertQry()
        {
            // Must run before InsertPrepared, which executes the connection's prepared query
            // without passing any text.
            m_db.PrepareQuery(QryBaseInsert());
        }

        /// <summary>
        /// Executa comando de inserção normal
        /// </summary>
        /// <returns></returns>
        public int InsertNormal()
        {
            int r = m_db.ExecNonQuery(QryBaseInsert());
            if (r < 0)
            {
                // The error text is copied only on failure, so after a success ErrMsg keeps its
                // previous value.
                ErrMsg = m_db.ErrMsg;
            }
            return r;
        }

        /// <summary>
        /// Executa comando de inserção previamente preparada
        /// </summary>
        /// <returns></returns>
        public int InsertPrepared()
        {
            int r = m_db.ExecNonQuery();
            // Unlike InsertNormal, this overwrites ErrMsg on every call, including successful
            // ones.
            ErrMsg = m_db.ErrMsg;
            return r;
        }
        #endregion

        protected void AddParameters()
        {
            for (int i = 0; i < Fields.Length; i++)
            {
                // Registers each field's parameter object with the connection so the parameter
                // names in the insert and update texts can be bound. RemoveParametersFromDB undoes
                // this by name.
                m_db.AddSqlParameters(Fields[i].P);
            }
        }

        protected void RemoveParametersFromDB()
        {
            for (int i = 0; i < Fields.Length; i++)
            {
                m_db.RemoveParameter(Fields[i].PName);
            }
        }

        #region Update Method
        public int UpdateBase()
        {
            int r = m_db.ExecNonQuery(QryBaseUPDATE());
            if (r < 0)
            {
                ErrMsg = m_db.ErrMsg;
            }
            return r;
        }
        #endregion

        #region Querys
        #region updates
        public string QryBaseSELECT()
        {
            if (!string.IsNullOrEmpty(m_QryBaseSELECT))
            {
                return m_QryBaseSELECT;
            }
            // The SELECT text brackets the table name and is cached like the other base queries.
            return m_QryBaseSELECT = string.Format("SELECT * FROM [{0}]", TableName);
        }

        public virtual string QryBaseUPDATE()
        {
            if (!string.IsNullOrEmpty(m_QryBaseUPDATE))
            {
                return m_QryBaseUPDATE;
            }
            StringBuilder sbWhere = new StringBuilder(20);
            StringBuilder fields = new StringBuilder(30);
            for (int i = 0; i < Fields.Length; i++)
            {
                Field f = Fields[i];
                // Key and auto-increment columns form the WHERE clause, joined by AND, and every
                // other column goes to SET, joined by commas. With columns ID (auto-increment) and
                // Nome, the text is "UPDATE T SET Nome=<Nome's PName> WHERE ID=<ID's PName>;".
                if (f.IsPkey || f.IsAI)
                {
                    if (sbWhere.Length > 0)
                    {
                        sbWhere.Append(" AND ");
                    }
                    sbWhere.AppendFormat("{0}={1}", f.Name, f.PName);
                }
                else
                {
                    if (fields.Length > 0)
                    {
                        fields.Append(",");
                    }
                    fields.AppendFormat("{0}={1}", f.Name, f.PName);
                }
            }
            return m_QryBaseUPDATE = string.Format("UPDATE {0} SET {1} WHERE {2};", TableName, fields.ToString(), sbWhere);
        }
        #endregion

        /// <summary>
        /// Query que cria Chaves Primarias
        /// </summary>
        /// <returns></returns>
        protected virtual string QryPK()
        {
            Field f = null;

            StringBuilder sbPk = new StringBuilder(10);
            for (int i = 0; i < Fields.Length; i++)
            {
                f = Fields[i];
                if (f.IsPkey)
                {
                    if (sbPk.Length > 0)
                    {
                        sbPk.Append(",");
                    }
                    sbPk.AppendFormat("{0}", f.Name);
                }
            }

            if (sbPk.Length > 0)
            {
                // For table T with key columns A and B, this yields "ALTER TABLE T ADD CONSTRAINT
                // PK_T PRIMARY KEY (A,B);".
                return string.Format("ALTER TABLE {0} ADD CONSTRAINT {2}{0} PRIMARY KEY ({1});",
                    TableName, sbPk.ToString(), PK_START);
            }
            return "";
        }

        /// <summary>
        /// Query que cria uma Chave Estrangeira
        /// </summary>
        /// <returns></returns>
        protected virtual string[] QryFK()
        {
            // No foreign keys by default. An override returns one statement per key, and
            // CreateTable runs them in array order.
            return null;
        }

        /// <summary>
        /// Query que cria indices
        /// </summary>
        /// <returns></returns>
        protected virtual string[] QryIDX()
        {
            Field f = null;
            string[] qryIdx = new string[1];
            for (int i = 0; i < Fields.Length; i++)
            {
                f = Fields[i];
                // Only the first field flagged IsIdx produces a statement, on that single column.
                // A subclass that needs more or composite indexes overrides this method.
                if (f.IsIdx)
                {
                    qryIdx[0] = QryCreateIDX(f.IdxName, f.UniqueIndex, f.Name);
                    return qryIdx;
                }
            }
            return null;
        }

        protected string QryCreateTbl()
        {
            Trace.Assert(Fields.Length > 0, "[TBL.QryCreateTbl]Não existem colunas na tabela.");
            StringBuilder q = new StringBuilder("CREATE TABLE ");

            q.Append(TableName);
            q.Append("(");
            for (int i = 0; i < Fields.Length; i++)
            {
                if (i != 0)
                {
                    q.Append(",");
                }
                // ExtensiveType supplies each whole column definition, so two fields give "CREATE
                // TABLE T(def1,def2);".
                q.Append(Fields[i].ExtensiveType);
            }
            q.Append(");");
            return q.ToString();
        }

        protected string QryBaseInsert()
        {
            if (!string.IsNullOrEmpty(m_QryBaseInsert))
            {
                return m_QryBaseInsert;
            }
            Field f = null;

            Trace.Assert(Fields.Length > 0, "[TBL.QryInsertData]Não existem colunas na tabela.");
            int first = 0;
            StringBuilder q = new StringBuilder("INSERT INTO " + TableName + "(");
            StringBuilder q2 = new StringBuilder(" VALUES(");
            for (int i = 0; i < Fields.Length; i++)
            {
                f = Fields[i];
                // Auto-increment columns are left out, and first counts the columns already
                // emitted so separators go in the right places. With ID (auto-increment), A and B,
                // the result is "INSERT INTO T(A, B) VALUES(<A's PName>, <B's PName>);".
                if (!f.IsAI)
                {
                    if (first != 0)
                    {
                        q.Append(", ");
                        q2.Append(", ");
                    }
                    q.Append(f.Name);
                    q2.Append(f.PName);
                    first++;
                }
            }
            q.Append(")");
            q2.Append(");");
            q.Append(q2);
            return m_QryBaseInsert = q.ToString();
        }

        /// <summary>
        /// Cria um query de indice.
        /// </summary>
        /// <param name="idxname">Nome do indice.</param>
        /// <param name="unique">Se o indice tem que ser unico.</param>
        /// <param name="idxs">nomes das colunas na tabela.</param>
        /// <returns></returns>
        protected string QryCreateIDX(string idxname, bool unique, params string[] idxs)
        {
            // Uses this table's name, while the static overload builds an index for any table.
            return QryCreateIDX(idxname, TableName, unique, idxs);
        }

        /// <summary>
        /// Cria um query de indice.
        /// </summary>
        /// <param name="idxname">Nome do indice.</param>
        /// <param name="tname">Nome da tabela.</param>
        /// <param name="unique">Se o indice tem que ser unico.</param>
        /// <param name="idxs">nomes das colunas na tabela.</param>
        /// <returns></returns>
        public static string QryCreateIDX(string idxname, string tname, bool unique, params string[] idxs)
        {
            StringBuilder q = new StringBuilder();
            if (unique)
            {
                q.Append("CREATE UNIQUE INDEX ");
            }
            else
            {
                q.Append("CREATE INDEX ");
            }
            q.Append(idxname);
            q.Append(" ON ");
            q.Append(tname);
            q.Append("(");
            // Columns are joined with commas in the given order, so ("IX_T_A", "T", true, "A",
            // "B") gives "CREATE UNIQUE INDEX IX_T_A ON T(A,B);".
            for (int i = 0; i < idxs.Length; i++)
            {
                if (i != 0)
                {
                    q.Append(",");
                }
                q.Append(idxs[i]);
            }
            q.Append(");");
            return q.ToString();
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a second call do nothing, including the base call.
            if (!IsDisposed)
            {
                if (Fields != null && Fields.Length > 0)
                {
                    // Parameters are removed while Fields still holds the fields, because removal
                    // looks each one up by its PName.
                    if (m_db != null)
                    {
                        RemoveParametersFromDB();
                    }

                    for (int i = 0; i < Fields.Length; i++)
                    {
                        Fields[i] = null;
                    }
                    Fields = null;
                }
                base.Dispose(disposing);
            }

        }
        #endregion
    }
}
