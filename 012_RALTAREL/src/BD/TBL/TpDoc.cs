using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Tabela onde estão guardadas os tipos de documentos.
    /// </summary>
    public class TpDoc : TableObj
    {
        #region Definições

        /// <summary>
        /// Versão da tabela.
        /// </summary>
        public enum Version : short
        {
            /// <summary>
            /// Versão inicial.
            /// </summary>
            V0 = 0,
            /// <summary>
            /// Versão: Adicionado o campo <c>TBL_TpDoc.NrTabCDUDoc</c>
            /// </summary>
            V1 = 1,

            /// <summary>
            /// Última versão: Adicionado o campo <c>TBL_TpDoc.FlagAcesso</c>
            /// </summary>
            Last = 2
        };

        #region Design da tabela

        /// <summary>
        /// Número de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 13;

        /// <summary>
        /// Tamanho máximo (número de caracteres) da designação.
        /// </summary>
        public const short MAXLEN_DESIGN = 32;
        /// <summary>
        /// Tamanho máximo (número de caracteres) do identificador do formulário do imprimir.
        /// </summary>
        public const short MAXLEN_FORMNAME = 30;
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
            /// <summary>
            /// Índice do tipo de documento POC.
            /// </summary>
            public const string FK_TpDocPoc = "IX_TpDocPoc";
        }
        /// <summary>
        /// Nome da tabela.
        /// </summary>
        public const string NAME = "TBL_TpDoc";

        /// <summary>
        /// Flags que caracterizam os documentos.
        /// </summary>
        public enum DFlags : int
        {
            /// <summary>
            /// Indica quando o documento está certificado.
            /// </summary>
            DocCertificado = 0,
            /// <summary>
            /// Indica quando o número de ordem da linha deve ser incrementado manualmente.
            /// </summary>
            AssManual = 1,
            /// <summary>
            /// Indica quando obriga ao preenchimento de um ou mais campos de pagamento.
            /// </summary>
            PagamentoObrg = 2,
            /// <summary>
            /// Indica que quando enviar o documento para a PRC o preço deve ser enviado a zero.
            /// </summary>
            EnviarSemPreco = 3,
            /// <summary>
            /// Indica que este tipo de documento é para controlar as anomalias.
            /// As anomalias são carregadas para o PDA e depois a operadora decide o que fazer.
            /// Se fizer um Picking gera este tipo de documento.
            /// </summary>
            DocRegularizacao = 4,
            /// <summary>
            /// Indica que quando o documento é descarregado na PRC os lançamentos com estado irreguluar devem ser colocadas numa tabela e não na QQ.
            /// </summary>
            GerarLanIrregulares = 5,
            /// <summary>
            /// Indica que o documento deve gerar movimento de stock quando deve assinado.
            /// </summary>
            MovStock = 6,
            /// <summary>
            /// Indica que os registo está enquadrado num motivo do registo.
            /// </summary>
            PickWitnRegEnc = 7,
            /// <summary>
            /// The reserved values keep numbering continuous up to 15, so new document flags should
            /// take one of them rather than shift existing values.
            /// </summary>
            Reserva08 = 8,
            Reserva09 = 9,
            Reserva10 = 10,
            Reserva11 = 11,
            Reserva12 = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15 = 15
        };

        /// <summary>
        /// Permissões de acesso ao tipo de documento.
        /// </summary>
        public enum FlagAccess : int
        {
            /// <summary>
            /// These values are positions stored in the FlagAcesso column; reordering them would
            /// change the meaning of stored rows.
            /// </summary>
            PodeCriarDoc = 0,
            PodeDestruirDoc = 1,
            PodeInserirNovasLinhas = 2,
            PodeImprimirDoc = 3,
            PodeExportarDoc = 4,
            PodeImportarDoc = 5,
            PodeAtribuirBonus = 6,
            PodeModificarLancamentos = 7,
            PodeModificarPrecoSugerido = 8,
            PodeModificarDescontoSugerido = 9,
            PodeAssinarDocumento = 10
        };

        /// <summary>
        /// Campos de <c>TBL_TpDoc</c>.
        /// </summary>
        public class Column : IColumn
        {
            /// <summary>
            /// Nomes dos campos de <c>TBL_TpDoc</c>.
            /// </summary>
            public struct Name
            {
                /// <summary>
                /// Tipo do documento.
                /// Deve ser mapeado por <c>BaseDocTipoDocumento.TpDoc</c>
                /// </summary>
                public const string TpDoc = "TpDoc";
                /// <summary>
                /// Designação do tipo de documento.
                /// </summary>
                public const string Design = "Design";
                /// <summary>
                /// Número de vias (por omissão) de impressão.
                /// </summary>
                public const string NrVias = "NrVias";
                /// <summary>
                /// Flags que caracterizam os documentos.
                /// </summary>
                /// <seealso cref="DFlags"/>
                public const string Flags = "Flags";
                /// <summary>
                /// Última assinatura válida para este tipo de documento.
                /// </summary>
                public const string LastSig = "LastSignature";
                /// <summary>
                /// Tipo de documento para o ficheiro SAF-T na exportação (i.e. TD,GR,...)
                /// </summary>
                public const string SAFTT = "SAFTTpDoc";
                /// <summary>
                /// Último número de documento.
                /// Para os documentos ou para as anomalias.
                /// </summary>
                public const string LastNr = "LastNrDoc";
                /// <summary>
                /// Última data do documento.
                /// </summary>
                public const string LastDate = "LastDateDoc";
                /// <summary>
                /// Última versão de assinatura.
                /// As assinaturas estão guardadas na tabela TBL_Assina, mas só estão guardadas uma antiga e a actual.
                /// </summary>
                public const string VerSign = "VerSign";
                /// <summary>
                /// Nome do formulário para imprimir o documento.
                /// </summary>
                public const string FormName = "PosDef";
                /// <summary>
                /// Tipo de documento POC.
                /// </summary>
                public const string TpDocPoc = "TpDocPoc";
                /// <summary>
                /// Número da tabela de CDU's do documento.
                /// </summary>
                public const string NrTabCDUDoc = "NrTabCDUDoc";
                /// <summary>
                /// Flags de acesso ao tipo de documento.
                /// </summary>
                /// <seealso cref="FlagAccess"/>
                public const string FlagAcesso = "FlagAcesso";
            }
            /// <summary>
            /// Número dos campos de <c>TBL_TpDoc</c>.
            /// </summary>
            public enum Number : int
            {
                /// <summary>
                /// These values double as the column order in CreateTable and as array positions in
                /// GetSqlParameters, so they must stay contiguous from zero and match MAX_COLUMNS,
                /// 13.
                /// </summary>
                TpDoc = 0,
                Design = 1,
                NrVias = 2,
                Flags = 3,
                LastSig = 4,
                SAFTT = 5,
                LastNr = 6,
                LastDate = 7,
                VerSign = 8,
                /// <summary>
                /// Nome do formulário para imprimir o documento.
                /// </summary>
                FormName = 9,
                TpDocPoc = 10,
                NrTabCDUDoc = 11,
                FlagAcesso = 12
            }

            /// <summary>
            /// Parâmetros do SqlCe correlacionados com os campos de <c>TBL_TpDoc</c>.
            /// </summary>
            public struct Param
            {
                /// <summary>
                /// Tipo do documento.
                /// Deve ser mapeado por <c>BaseDocTipoDocumento.TpDoc</c>
                /// </summary>
                public const string TpDoc = "@TpDoc";
                /// <summary>
                /// Designação do tipo de documento.
                /// Tamanho máximo: <see cref="MAXLEN_DESIGN"/>
                /// </summary>
                public const string Design = "@Design";
                /// <summary>
                /// Número de vias (por omissão) de impressão.
                /// </summary>
                public const string NrVias = "@NrVias";
                /// <summary>
                /// Flags que caracterizam os documentos.
                /// </summary>
                /// <seealso cref="DFlags"/>
                public const string Flags = "@Flags";
                /// <summary>
                /// Última assinatura válida para este tipo de documento.
                /// Tamanho máximo: <see cref="MAXLEN_SIGN"/>
                /// </summary>
                public const string LastSig = "@LastSignature";
                /// <summary>
                /// Tipo de documento para o ficheiro SAF-T na exportação (i.e. TD,GR,...)
                /// </summary>
                /// <remarks>Tamanho máximo: <see cref="MAXLEN_SAFT"/></remarks>
                public const string SAFTT = "@SAFTTpDoc";
                /// <summary>
                /// Último número de documento.
                /// Para os documentos ou para as anomalias.
                /// </summary>
                public const string LastNr = "@LastNrDoc";
                /// <summary>
                /// Última data do documento.
                /// </summary>
                public const string LastDate = "@LastDateDoc";
                /// <summary>
                /// Última versão de assinatura.
                /// </summary>
                public const string VerSign = "@VerSign";
                /// <summary>
                /// Nome do formulário para imprimir o documento.
                /// </summary>
                public const string FormName = "@PosDef";
                /// <summary>
                /// Tipo de documento POC.
                /// </summary>
                public const string TpDocPoc = "@TpDocPoc";
                /// <summary>
                /// Número da tabela de CDU's do documento.
                /// </summary>
                public const string NrTabCDUDoc = "@NrTabCDUDoc";
                /// <summary>
                /// Flags de acesso ao tipo de documento.
                /// </summary>
                public const string FlagAcesso = "@FlagAcesso";
            }

            /// <summary>
            /// Devolve a descrição SQL da coluna.
            /// </summary>
            /// <param name="column"><see cref="Number"/></param>
            /// <returns>Se não é uma coluna válida devolve null.</returns>
            public string GetDescription(int column)
            {
                // The order of these descriptions is the physical column order used at creation;
                // an unknown number returns null.
                switch ((Number)column)
                {
                    case Number.TpDoc:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TpDoc);
                    case Number.Design:
                        return string.Format("{0} NVARCHAR({1})", Name.Design, MAXLEN_DESIGN);
                    case Number.NrVias:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.NrVias);
                    case Number.Flags:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.Flags);
                    case Number.LastSig:
                        return string.Format("{0} NVARCHAR({1})", Name.LastSig, MAXLEN_SIGN);
                    case Number.SAFTT:
                        return string.Format("{0} NVARCHAR({1})", Name.SAFTT, MAXLEN_SAFT);
                    case Number.LastNr:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.LastNr);
                    case Number.LastDate:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.LastDate);
                    case Number.VerSign:
                        return string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Name.VerSign);
                    case Number.FormName:
                        return string.Format("{0} NVARCHAR({1})", Name.FormName, MAXLEN_FORMNAME);
                    case Number.TpDocPoc:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.TpDocPoc);
                    case Number.NrTabCDUDoc:
                        // NrTabCDUDoc is TINYINT while most counters are BIGINT; its parameter
                        // below uses the same type, and the two must be changed together.
                        return string.Format("{0} TINYINT NOT NULL DEFAULT '0'", Name.NrTabCDUDoc);
                    case Number.FlagAcesso:
                        return string.Format("{0} BIGINT NOT NULL DEFAULT '0'", Name.FlagAcesso);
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
                // A name that matches no column, including null, falls through to -1 and so yields
                // null.
                switch (columnName)
                {
                    case Name.TpDoc:
                        return GetSqlParameter((int)Number.TpDoc);
                    case Name.Design:
                        return GetSqlParameter((int)Number.Design);
                    case Name.NrVias:
                        return GetSqlParameter((int)Number.NrVias);
                    case Name.Flags:
                        return GetSqlParameter((int)Number.Flags);
                    case Name.LastSig:
                        return GetSqlParameter((int)Number.LastSig);
                    case Name.SAFTT:
                        return GetSqlParameter((int)Number.SAFTT);
                    case Name.LastNr:
                        return GetSqlParameter((int)Number.LastNr);
                    case Name.LastDate:
                        return GetSqlParameter((int)Number.LastDate);
                    case Name.VerSign:
                        return GetSqlParameter((int)Number.VerSign);
                    case Name.FormName:
                        return GetSqlParameter((int)Number.FormName);
                    case Name.TpDocPoc:
                        return GetSqlParameter((int)Number.TpDocPoc);
                    case Name.NrTabCDUDoc:
                        return GetSqlParameter((int)Number.NrTabCDUDoc);
                    case Name.FlagAcesso:
                        return GetSqlParameter((int)Number.FlagAcesso);
                    default:
                        return GetSqlParameter(-1);
                }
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
                    case Number.TpDoc:
                        return new SqlCeParameter(Param.TpDoc, SqlDbType.BigInt);
                    case Number.Design:
                        return new SqlCeParameter(Param.Design, SqlDbType.NVarChar, MAXLEN_DESIGN);
                    case Number.NrVias:
                        return new SqlCeParameter(Param.NrVias, SqlDbType.SmallInt);
                    case Number.Flags:
                        return new SqlCeParameter(Param.Flags, SqlDbType.BigInt);
                    case Number.LastSig:
                        return new SqlCeParameter(Param.LastSig, SqlDbType.NVarChar, MAXLEN_SIGN);
                    case Number.SAFTT:
                        return new SqlCeParameter(Param.SAFTT, SqlDbType.NVarChar, MAXLEN_SAFT);
                    case Number.LastNr:
                        return new SqlCeParameter(Param.LastNr, SqlDbType.BigInt);
                    case Number.LastDate:
                        return new SqlCeParameter(Param.LastDate, SqlDbType.BigInt);
                    case Number.VerSign:
                        return new SqlCeParameter(Param.VerSign, SqlDbType.SmallInt);
                    case Number.FormName:
                        return new SqlCeParameter(Param.FormName, SqlDbType.NVarChar, MAXLEN_FORMNAME);
                    case Number.TpDocPoc:
                        return new SqlCeParameter(Param.TpDocPoc, SqlDbType.BigInt);
                    case Number.NrTabCDUDoc:
                        return new SqlCeParameter(Param.NrTabCDUDoc, SqlDbType.TinyInt);
                    case Number.FlagAcesso:
                        return new SqlCeParameter(Param.FlagAcesso, SqlDbType.BigInt);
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
        public TpDoc(DBObj db) : base(NAME, MAX_COLUMNS, db) { }

        /// <summary>
        /// Cria as chaves estrangeiras para tabelas anteriores.
        /// Cria o último índice.
        /// </summary>
        /// <param name="tblversion">Última versão da tabela.</param>
        protected override bool CreateConstraint(int tblversion)
        {
            // Upgrades go through UpdateTable instead, so these per-version hooks are never used
            // for this table.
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
            // The primary key is TpDoc alone, so each document type can appear only once.
            bool ret = TableUtils.AddPK(m_db, NAME, Key.PK, Column.Name.TpDoc);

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

            // Filling stops at the first undefined Number; with 13 contiguous values every slot of
            // the 13-element array is set.
            for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
                ret[i] = col.GetSqlParameter(i);

            return ret;
        }

        /// <summary>
        /// Devolve um parâmetro SqlCe correlecionado com o nome da coluna.
        /// 
        /// Exemplo:
        /// <code>GetSqlParameter(Column.Name.TpDoc)
        /// Devolve @TpDoc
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
            // The version is inferred from columns: FlagAcesso present means version 2,
            // NrTabCDUDoc present means 1, otherwise 0. The check goes from newest to oldest
            // because a later column implies the earlier ones.
            bool ret = false;
            int ver = (int)Version.Last;

            ret = TableUtils.ExistColumn(m_db, NAME, Column.Name.FlagAcesso);
            if (ret)
                return ver;
            ver--;
            ret = TableUtils.ExistColumn(m_db, NAME, Column.Name.NrTabCDUDoc);
            if (ret)
                return ver;
            ver--;

            // After two decrements ver is 0, so this branch always returns and the final return is
            // not reached with the current enum.
            if (ver >= (int)Version.V0)
                return ver;

            // UM SALTO NA VERSÃO QQ DEIXA O PROGRAMA COMPLETAMENTE ERRADO
            return 0; // Quero que volte a criar a tabela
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
            // A version above Last would mean the database is newer than this code; the loop below
            // would then do nothing.
            Trace.Assert((ver <= (int)Version.Last), "TpDoc.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

            if (ret)
                return ret;
            ret = true;

            Column col = new Column();

            // Each step starts at the version after the one found and stops at the first failed
            // AddColumn. ver records the last step that succeeded. For example, from version 0 the
            // loop adds NrTabCDUDoc and then FlagAcesso.
            for (int i = ver + 1; i <= (int)Version.Last && ret != false; i++)
            {
                switch ((Version)i)
                {
                    // V0 adds nothing; the base columns come from CreateTable.
                    case Version.V0:
                        // Para a criar a tabela
                        ver = i;
                        break;

                    case Version.V1:
                        ret = TableUtils.AddColumn(m_db, NAME, col.GetDescription((int)Column.Number.NrTabCDUDoc));
                        if (ret)
                            ver = i;
                        break;
                    case Version.Last:
                        ret = TableUtils.AddColumn(m_db, NAME, col.GetDescription((int)Column.Number.FlagAcesso));
                        if (ret)
                            ver = i;
                        break;
                }
            }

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
            // An existing table counts as success, so repeated calls are harmless; it also means
            // an outdated table is left to UpdateTable.
            if (TableUtils.ExistTable(m_db, NAME))
                return true;

            Column col = new Column();

            string[] desc = new string[MAX_COLUMNS];
            // This loop relies on Number running 0..MAX_COLUMNS-1; a gap would give a null
            // description.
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
                // The key and indexes are only added after the table exists; if the key fails, the
                // index step is skipped.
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

        /// <summary>
        /// Tamanho máximo (número de caracteres) da assinatura.
        /// </summary>
        public const short MAXLEN_SIGN = 200;
        /// <summary>
        /// Tamanho máximo (número de caracteres) do tipo de documento para o ficheiro SAF-T.
        /// </summary>
        public const short MAXLEN_SAFT = 3;
    }
}
