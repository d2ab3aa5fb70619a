/*
 * Defines the four-column TBL_EnumDiversos table and creates it with a primary key on NrTabela and
 * NrCampo. Its columns are exposed as DDL fragments and SqlCeParameters through the nested Column
 * class. The schema has a single version, so the version check reports any existing table as
 * current and UpdateTable changes nothing. UnLRecSet opens TBL_UnL and offers two key-range
 * helpers, and CUniLogistica opens that set on PK_TBL_UnL by default.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

#pragma warning disable 1591

namespace RALTAREL.BD.TBL {
    public class TipoLista : TableObj {

        #region Definição da tabela
        /// <summary>
        /// Must equal the number of Column.Number members, because GetSqlParameters sizes its array
        /// with it.
        /// </summary>
        public const int MAX_COLUMNS = 4;

        /// <summary>
        /// Used as the NVARCHAR length of Descricao and as the size of its parameter.
        /// </summary>
        public const short MAXLEN_OBS = 65;
        public const string NAME = "TBL_EnumDiversos";
        public struct Key {
            public const string PK = "PK_TBL_EnumDiversos";
        }
        /// <summary>
        /// There is only one version, so GetTableVersion returns Last without probing the table.
        /// </summary>
        public enum Version : short {
            Last = 0
        }
        #endregion

        #region Construtor
        public TipoLista(DBObj db):base(TipoLista.NAME, MAX_COLUMNS, db) {
            return;
        }
        #endregion

        #region Create 
        // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
        protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
        protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
        protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

        protected override bool CreateConstraint() {
            // Composite key on NrTabela then NrCampo. The table has no other index, which is why
            // CreateIndex just returns true.
            bool ret = TableUtils.AddPK(m_db, TipoLista.NAME, Key.PK, Column.Name.NrTabela, Column.Name.NrCampo);
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            return ret;
        }

        protected override bool CreateIndex() {
            return true;
        }
        #endregion

        #region Parametros
        public override SqlCeParameter[] GetSqlParameters() {
            SqlCeParameter[] prm = new SqlCeParameter[MAX_COLUMNS];
            TipoLista.Column col = new TipoLista.Column();
            // Fills slots 0 to 3 in Number order, and Enum.IsDefined ends the loop at 4.
            for(int i = 0; Enum.IsDefined(typeof(TipoLista.Column.Number), i); i++)
                prm[i] = col.GetSqlParameter(i);
            return prm;
        }
        public override SqlCeParameter GetSqlParameter(string columnName) {
            return new TipoLista.Column().GetSqlParameter(columnName);
        }
        public override SqlCeParameter GetSqlParameter(int column) {
            return new TipoLista.Column().GetSqlParameter(column);
        }
        #endregion

        #region Versão da Tabela
        /// <summary>
        /// No column is probed, so any existing table counts as version 0, which is the Last value.
        /// </summary>
        public override int GetTableVersion() {
            int ver = (int)Version.Last;

            return ver;
        }
        public override int GetTableLastVersion() {
            return (int)Version.Last;
        }
        /// <summary>
        /// Because GetTableVersion returns Last, ret is true at this point and the method returns
        /// before the checks that follow.
        /// </summary>
        public override bool UpdateTable() {
            int ver = GetTableVersion();
            bool ret = (ver == (int)Version.Last);
            Trace.Assert(ver <= (int)Version.Last, "CtipoLista.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
            if(ret)
                return ret;
            ret = true;

            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            } else if(ret != false && ver != (int)Version.Last) {
                ret = false;
                m_status = Error.UnknowError;
                m_lastExceptionMessage = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
            }
            return ret;
        }
        #endregion

        #region Create Table & Indexes
        /// <summary>
        /// An existing table returns true unchanged. A new table gets its four columns, then the
        /// key, then the empty index step.
        /// </summary>
        public override bool CreateTable() {
            if(TableUtils.ExistTable(m_db, TipoLista.NAME))
                return true;
            TipoLista.Column col = new TipoLista.Column();
            bool ret = TableUtils.CreateTable(m_db, TipoLista.NAME,
                col.GetDescription((int)TipoLista.Column.Number.NrTabela),
                col.GetDescription((int)TipoLista.Column.Number.NrCampo),
                col.GetDescription((int)TipoLista.Column.Number.Descricao),
                col.GetDescription((int)TipoLista.Column.Number.Omissao)
                );
            if(!ret) {
                m_status = Error.UnknowError;
                m_lastExceptionMessage = m_db.GetLastError();
            } else {
                if(ret) ret = CreateConstraint();
                if(ret) ret = CreateIndex();
            }
            return ret;
        }
        #endregion

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }

        #region Column
        public class Column : IColumn {

            public struct Name {
                public const string NrTabela = "NrTabela";
                public const string NrCampo = "NrCampo";
                public const string Descricao = "Descricao";
                public const string Omissao = "Omissao";
            }

            public struct Param {
                public const string NrTabela = "@" + Name.NrTabela;
                public const string NrCampo = "@" + Name.NrCampo;
                public const string Descricao = "@" + Name.Descricao;
                public const string Omissao = "@" + Name.Omissao;
            }

            public enum Number {
                NrTabela,
                NrCampo,
                Descricao,
                Omissao
            }

            public Column() {
                return;
            }

            /// <summary>
            /// NrTabela is SMALLINT, while NrCampo and Omissao are TINYINT, all NOT NULL with a
            /// default of 0. Descricao is nullable NVARCHAR(65), and any other number gives null.
            /// </summary>
            public string GetDescription(int column) {
                switch((TipoLista.Column.Number)column) {
                    case Number.NrTabela:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.NrTabela);
                    case Number.NrCampo:
                        return string.Format("{0} TINYINT NOT NULL DEFAULT '0'", Name.NrCampo);
                    case Number.Descricao:
                        return string.Format("{0} NVARCHAR({1})", Name.Descricao, MAXLEN_OBS);
                    case Number.Omissao:
                        return string.Format("{0} TINYINT NOT NULL DEFAULT '0'", Name.Omissao);
                    default:
                        return null;
                }
            }

            /// <summary>
            /// An unknown name becomes -1, which the int overload returns as null.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName) {
                switch(columnName) {
                    case Name.NrTabela:
                        return GetSqlParameter((int)Number.NrTabela);
                    case Name.NrCampo:
                        return GetSqlParameter((int)Number.NrCampo);
                    case Name.Descricao:
                        return GetSqlParameter((int)Number.Descricao);
                    case Name.Omissao:
                        return GetSqlParameter((int)Number.Omissao);
                    default:
                        break;
                }
                return GetSqlParameter(-1);
            }

            /// <summary>
            /// Parameter types mirror GetDescription, with TinyInt for the two TINYINT columns. No
            /// value is set.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column) {
                switch((TipoLista.Column.Number)column) {
                    case Number.NrTabela:
                        return new SqlCeParameter(Param.NrTabela, System.Data.SqlDbType.SmallInt);
                    case Number.NrCampo:
                        return new SqlCeParameter(Param.NrCampo, System.Data.SqlDbType.TinyInt);
                    case Number.Descricao:
                        return new SqlCeParameter(Param.Descricao, System.Data.SqlDbType.NVarChar, MAXLEN_OBS);
                    case Number.Omissao:
                        return new SqlCeParameter(Param.Omissao, System.Data.SqlDbType.TinyInt);
                    default:
                        break;
                }
                return null;
            }

        }
        #endregion

    }

    /// <summary>
    /// Record set over TBL_UnL. The short constructors pass null range bounds and updatable,
    /// scrollable, sensitive options.
    /// </summary>
    public class UnLRecSet : TableRecordSetObj<UnLRec> {
        public UnLRecSet(DBObj db, string indexname) : this(db, indexname, null, null) { }

        public UnLRecSet(DBObj db, string indexname, object[] start, object[] end) : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive) { }

        public UnLRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_UnL", indexname, start, end, opt) {
            return;
        }

        public UnLRecSet(string qry, DBObj db, params SqlCeParameter[] parameters) : base(db, qry, parameters) { return; }

        /// <summary>
        /// Narrows the set to PK_TBL_UnL, from codartI to codartF, with each bound wrapped in a
        /// one-value key array.
        /// </summary>
        public virtual void SetKeyCodUnL(string codartI, string codartF) {
            SetKey("PK_TBL_UnL", new object[] { codartI }, new object[] { codartF }, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
        }

        /// <summary>
        /// The same kind of range narrowing on IX_AI_Art, using long bounds.
        /// </summary>
        public virtual void SetKeyAIArt(long aiartI, long aiartF) {
            SetKey("IX_AI_Art", new object[] { aiartI }, new object[] { aiartF }, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
        }

        protected override string GetErrorPT(int code) {
            return base.GetErrorPT(code);
        }
    }
}

namespace RALTAREL.Docum {
    /// <summary>
    /// Opens the UnL record set on PK_TBL_UnL when no index is given. The other constructors pass
    /// straight through to UnLRecSet with the same defaults.
    /// </summary>
    public class CUniLogistica : RALTAREL.BD.TBL.UnLRecSet {
        public CUniLogistica(RALTAREL.BD.DBObj db) : this(db, "PK_TBL_UnL", null, null) { }

        public CUniLogistica(RALTAREL.BD.DBObj db, string indexname, object[] start, object[] end) : this(db, indexname, start, end, System.Data.SqlServerCe.ResultSetOptions.Updatable | System.Data.SqlServerCe.ResultSetOptions.Scrollable | System.Data.SqlServerCe.ResultSetOptions.Sensitive) { }

        public CUniLogistica(RALTAREL.BD.DBObj db, string indexname, object[] start, object[] end, System.Data.SqlServerCe.ResultSetOptions opt) : base(db, indexname, start, end, opt) { return; }
        public CUniLogistica(string qry, RALTAREL.BD.DBObj db, params System.Data.SqlServerCe.SqlCeParameter[] parameters) : base(qry, db, parameters) { return; }
    }
}
