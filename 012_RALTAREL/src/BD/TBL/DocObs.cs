using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Tabela onde estão observações associadas a um documento ou a um lançamento.
    /// </summary>
    public class DocObs : TableObj
    {
        #region Definições

        /// <summary>
        /// Versão da tabela.
        /// </summary>
        public enum Version : short
        {
            /// <summary>
            /// Esta não é uma versão, de documentos, mas indica que a tabela está actualizada.
            /// </summary>
            Last = 0
        };

        #region Design da tabela

        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 5;

        /// <summary>
        /// Tamanho máximo (número de caracteres) das observações.
        /// </summary>
        public const short MAXLEN_OBS = 1000;
        #endregion

        /// <summary>
        /// Chave primária da tabela.
        /// </summary>
        public struct Key
        {
            /// <summary>
            /// Chave primária da tabela.
            /// </summary>
            public const string PK = "PK_" + NAME;
        }
        /// <summary>
        /// Nome da tabela.
        /// </summary>
        public const string NAME = "TBL_DocObs";


        /// <summary>
        /// Tipo da linha para as observações.
        /// </summary>
        public enum TPLinha : byte
        {
            /// <summary>
            /// Observação.
            /// </summary>
            OBS = 0,
            /// <summary>
            /// Valores dos CDU's.
            /// </summary>
            CDU = 1
        }

        /// <summary>
        /// Campos de <c>TBL_DocObs</c>.
        /// </summary>
        public class Column : IColumn
        {
            /// <summary>
            /// Nomes dos campos de <c>TBL_DocObs</c>.
            /// </summary>
            public struct Name
            {
                /// <summary>
                /// Indica a tabela a que as observações estão associadas.
                /// </summary>
                public const string Tabela = "Tabela";
                /// <summary>
                /// O Assistant Identifier do registo do documento ou lançamento.
                /// </summary>
                public const string AIRec = "AIRec";
                /// <summary>
                /// Tipo da linha.
                /// </summary>
                public const string TpLin = "TpLin";
                /// <summary>
                /// Para numerar as inúmeras observações.
                /// </summary>
                public const string Linha = "Linha";
                /// <summary>
                /// As observações.
                /// </summary>
                public const string Observ = "Observ";
            }
            /// <summary>
            /// Número dos campos de <c>TBL_DocObs</c>.
            /// </summary>
            public enum Number : int
            {
                /// <summary>
                /// Besides naming the columns, these numbers are the positions in the records'
                /// values arrays.
                /// </summary>
                Tabela = 0,
                AIRec = 1,
                TpLin = 2,
                Linha = 3,
                Observ = 4
            }

            /// <summary>
            /// Parâmetros do SqlCe correlacionados com os campos de <c>TBL_DocObs</c>.
            /// </summary>
            public struct Param
            {
                /// <summary>
                /// Indica a tabela a que as observações estão associadas.
                /// </summary>
                public const string Tabela = "@Tabela";
                /// <summary>
                /// O Assistant Identifier do registo do documento ou lançamento.
                /// </summary>
                public const string AIRec = "@AIRec";
                /// <summary>
                /// Tipo da linha.
                /// </summary>
                public const string TpLin = "@TpLin";
                /// <summary>
                /// Para numerar as inúmeras observações.
                /// </summary>
                public const string Linha = "@Linha";
                /// <summary>
                /// As observações.
                /// </summary>
                public const string Observ = "@Observ";
            }

            /// <summary>
            /// Devolve a descrição SQL da coluna.
            /// </summary>
            /// <param name="column"><see cref="Number"/></param>
            /// <returns>Se não é uma coluna válida devolve null.</returns>
            public string GetDescription(int column)
            {
                switch ((Number)column)
                {
                    case Number.Tabela:
                        // Tabela together with AIRec names the owning document or line, and the
                        // key also includes TpLin and Linha. For example, two observation lines
                        // for one line are (t, id, 0, 1) and (t, id, 0, 2).
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Tabela);
                    case Number.AIRec:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.AIRec);
                    case Number.TpLin:
                        return string.Format("{0} TINYINT NOT NULL DEFAULT '0'", Name.TpLin);
                    case Number.Linha:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.Linha);
                    case Number.Observ:
                        return string.Format("{0} NVARCHAR({1})", Name.Observ, MAXLEN_OBS);
                    default:
                        return null;
                }
            }

            /// <summary>
            /// Devolve um parâmetro SqlCe correlecionado com o nome da coluna.
            /// </summary>
            /// <param name="columnName">Nome da coluna <see cref="Name"/></param>
            /// <returns>Se não encontrar o nome da coluna devolve o valor null.</returns>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                // The null check is needed because switch on a null string would match no case
                // anyway; both paths end at -1, which gives null.
                if (columnName != null)
                {
                    switch (columnName)
                    {
                        case Name.Tabela:
                            return GetSqlParameter((int)Number.Tabela);
                        case Name.AIRec:
                            return GetSqlParameter((int)Number.AIRec);
                        case Name.TpLin:
                            return GetSqlParameter((int)Number.TpLin);
                        case Name.Linha:
                            return GetSqlParameter((int)Number.Linha);
                        case Name.Observ:
                            return GetSqlParameter((int)Number.Observ);
                    }
                }
                return GetSqlParameter(-1);
            }

            /// <summary>
            /// Devolve um parâmetro SqlCe correlecionado com a coluna.
            /// </summary>
            /// <param name="column"><see cref="Number"/></param>
            /// <returns>Se não é uma coluna válida devolve null.</returns>
            public SqlCeParameter GetSqlParameter(int column)
            {
                switch ((Number)column)
                {
                    case Number.Tabela:
                        return new SqlCeParameter(Param.Tabela, SqlDbType.SmallInt);
                    case Number.AIRec:
                        return new SqlCeParameter(Param.AIRec, SqlDbType.BigInt);
                    case Number.TpLin:
                        return new SqlCeParameter(Param.TpLin, SqlDbType.TinyInt);
                    case Number.Linha:
                        return new SqlCeParameter(Param.Linha, SqlDbType.SmallInt);
                    case Number.Observ:
                        return new SqlCeParameter(Param.Observ, SqlDbType.NVarChar, MAXLEN_OBS);
                    default:
                        return null;
                }
            }
        }

        #endregion Definições

        #region TableObj
        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="db"><seealso cref="DBObj"/></param>
        public DocObs(DBObj db) : base(NAME, MAX_COLUMNS, db) { }

        /// <summary>
        /// Cria as chaves estrangeiras para tabelas anteriores.
        /// Cria o último índice.
        /// </summary>
        /// <param name="tblversion">Última versão da tabela.</param>
        protected override bool CreateConstraint(int tblversion)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Acrescenta as novas colunas nesta versão da tabela.
        /// </summary>
        /// <param name="tblversion">Última versão da tabela.</param>
        protected override bool AddColumn(int tblversion)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Cria os índices criados nesta versão da tabela.
        /// </summary>
        /// <param name="tblversion">Última versão da tabela.</param>
        protected override bool CreateIndex(int tblversion)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Coloca a chave primária da tabela.
        /// </summary>
        protected override bool CreateConstraint()
        {
            // The composite key allows many numbered lines of each TPLinha per record, but the
            // same Linha cannot be repeated within one type.
            bool ret = TableUtils.AddPK(m_db, NAME, Key.PK,
                Column.Name.Tabela,
                Column.Name.AIRec,
                Column.Name.TpLin,
                Column.Name.Linha);

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }

            return ret;
        }

        /// <summary>
        /// Cria os índices da tabela.
        /// </summary>
        protected override bool CreateIndex()
        {
            return true;
        }

        /// <summary>
        /// Devolve os parâmetros do SqlCe para este tipo de tabela.
        /// </summary>
        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] ret = new SqlCeParameter[MAX_COLUMNS];
            Column col = new Column();

            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
                ret[i] = col.GetSqlParameter(i);

            return ret;
        }

        /// <summary>
        /// Devolve um parâmetro SqlCe correlecionado com o nome da coluna.
        /// 
        /// Exemplo:
        /// <code>GetSqlParameter(Column.Name.Tabela)
        /// Devolve @Tabela
        /// </code>
        /// </summary>
        /// <param name="columnName">Nome da coluna <see cref="Column.Name"/></param>
        /// <returns>Se não encontrar o nome da coluna devolve o valor null.</returns>
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            return new Column().GetSqlParameter(columnName);
        }

        /// <summary>
        /// Devolve um parâmetro SqlCe correlecionado com a coluna.
        /// </summary>
        /// <param name="column"><see cref="Column.Number"/></param>
        /// <returns>Se não é uma coluna válida devolve null.</returns>
        public override SqlCeParameter GetSqlParameter(int column)
        {
            return new Column().GetSqlParameter(column);
        }

        /// <summary>
        /// Devolve a versão da tabela na BD.
        /// </summary>
        public override int GetTableVersion()
        {
            // There is only one version, so the table is always reported as current.
            int ver = 0;

            return ver;
        }

        public override int GetTableLastVersion()
        {
            return (int)Version.Last;
        }

        /// <summary>
        /// Actualiza a tabela para a última versão.
        /// </summary>
        /// <returns>
        /// true - a tabela está actualizada.
        /// </returns>
        public override bool UpdateTable()
        {
            int ver = GetTableVersion();
            bool ret = ver == (int)Version.Last;
            Trace.Assert((ver <= (int)Version.Last), "DocObs.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (ret)
                return ret;
            // With a single version this code after the early return is not reached while
            // GetTableVersion returns 0 and Last is 0.
            ret = true;

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
                if (ret && ver != (int)Version.Last)
                {
                    ret = false;
                    m_status = -10000;
                    m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
                }

            return ret;
        }

        /// <summary>
        /// Cria a tabela na BD e restantes constraints.
        /// </summary>
        public override bool CreateTable()
        {
            if (TableUtils.ExistTable(m_db, NAME))
                return true;

            Column col = new Column();

            string[] desc = new string[MAX_COLUMNS];
            for (int i = 0; i < MAX_COLUMNS; i++)
                desc[i] = col.GetDescription(i);

            bool ret = TableUtils.CreateTable(m_db, NAME, desc);

            if (!ret)
            {
                m_status = -10000;
                m_lastExceptionMessage = m_db.GetLastError();
            }
            else
            {
                if (ret) ret = CreateConstraint();
                if (ret) ret = CreateIndex();
            }

            return ret;
        }
        #endregion TableObj

        /// <summary>
        /// Devolve a mensagem de erro associada e respectivo código.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            switch (code)
            {
                default:
                    return base.GetErrorPT(code);
            }
        }
    }
}
