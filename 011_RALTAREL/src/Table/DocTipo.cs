using System;
using RALTAREL.Docum;
using System.Diagnostics;
using RALTAREL.Common;
using RALTAREL.DB;
using System.Data.Common;
using System.Text;
using System.Data.SqlServerCe;

namespace RALTAREL.Table
{
    /// <summary>
    /// Tabela de tipos de documento.
    /// </summary>
    public class DocTipo: SQLiteTableBase
    {
        /// <summary>
        /// Número máximo de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 13;

        /// <summary>
        /// Comprimento máximo da informação do campo design.
        /// </summary>
        public const short MAXLEN_DESIGN = 32;

        /// <summary>
        /// Versão atual, deve ser passada para os registos, para estabelecer estruturas de colunas diferentes de acordo com a nova versão.
        /// </summary>
        public enum Version : short
        {
            Last
        }

        /// <summary>
        /// Comandos da tabela dentro da classe base.
        /// </summary>
        protected enum CmdListName
        {
            selID,      
        }

        /// <summary>
        /// Nome real da tabela
        /// </summary>
        public const String NAME = "TBL_TpDoc";

        /// <summary>
        /// Coluções da tabela.
        /// </summary>
        public class Columns : ColumColletion
        {
            public enum KeyEnum
            {
                PK_DocTipo,
            }

            /// <summary>
            /// Nomes dos campos.
            /// </summary>
            public struct Name
            {
                public const String DocTipo = "TpDoc";
                public const String Design = "Design";
                public const String NrVias = "NrVias";
                public const String Flags = "Flags";
                public const String LastSig = "LastSignature";
                public const String SAFTT = "SAFTTpDoc";
                public const String LastNr = "LastNrDoc";
                public const String LastDate = "LastDateDoc";
                public const String VerSign = "VerSign";
                public const String FormName = "PosDef";
                public const String DocTipoPoc = "TpDocPoc";
                public const String NrTabCDUDoc = "NrTabCDUDoc";
                public const String FlagAcesso = "FlagAcesso";
            }

            /// <summary>
            /// Parametros utilizados nas queries
            /// </summary>
            public struct Param
            {
                public const String DocTipo = "@TpDoc";
                public const String Design = "@Design";
                public const String NrVias = "@NrVias";
                public const String Flags = "@Flags";
                public const String LastSig = "@LastSignature";
                public const String SAFTT = "@SAFTTpDoc";
                public const String LastNr = "@LastNrDoc";
                public const String LastDate = "@LastDateDoc";
                public const String VerSign = "@VerSign";
                public const String FormName = "@PosDef";
                public const String DocTipoPoc = "@DocTipoPoc";
                public const String NrTabCDUDoc = "@NrTabCDUDoc";
                public const String FlagAcesso = "@FlagAcesso";
            }

            /// <summary>
            /// Indices das colunas de acordo com a ordem em que foram definidas
            /// </summary>
            public enum Number
            {
                DocTipo,
                Design,
                NrVias,
                Flags,
                LastSig,
                SAFTT,
                LastNr,
                LastDate,
                VerSign,
                FormName,
                DocTipoPoc,
                NrTabCDUDoc,
                FlagAcesso
            }

            public Columns()
                : base(DocTipo.NAME, MAX_COLUMNS)
            {
                // TpDoc holds the coded document type as a BIGINT. The string overload of GetRec
                // converts it with Docum.Code before the lookup.
                m_columns[(int)Number.DocTipo] = new Column(Name.DocTipo, (int)Number.DocTipo, String.Format("[{0}] BIGINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.DocTipo));
                m_columns[(int)Number.Design] = new Column(Name.Design, (int)Number.Design, String.Format("[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));
                m_columns[(int)Number.NrVias] = new Column(Name.NrVias, (int)Number.NrVias, String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.NrVias));
                m_columns[(int)Number.Flags] = new Column(Name.Flags, (int)Number.Flags, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.Flags));
                // These lengths use constants declared at the end of the class. Being const, they
                // can be used here regardless of where they are declared.
                m_columns[(int)Number.LastSig] = new Column(Name.LastSig, (int)Number.LastSig, String.Format("[{0}] NVARCHAR({1})", Name.LastSig, MAXLEN_SIGN));
                m_columns[(int)Number.SAFTT] = new Column(Name.SAFTT, (int)Number.SAFTT, String.Format("[{0}] NVARCHAR({1})", Name.SAFTT, MAXLEN_SAFT));
                m_columns[(int)Number.LastNr] = new Column(Name.LastNr, (int)Number.LastNr, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.LastNr));
                m_columns[(int)Number.LastDate] = new Column(Name.LastDate, (int)Number.LastDate, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.LastDate));
                m_columns[(int)Number.VerSign] = new Column(Name.VerSign, (int)Number.VerSign, String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.VerSign));
                m_columns[(int)Number.FormName] = new Column(Name.FormName, (int)Number.FormName, String.Format("[{0}] NVARCHAR({1})", Name.FormName, MAXLEN_FORMNAME));
                m_columns[(int)Number.DocTipoPoc] = new Column(Name.DocTipoPoc, (int)Number.DocTipoPoc, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DocTipoPoc));
                m_columns[(int)Number.NrTabCDUDoc] = new Column(Name.NrTabCDUDoc, (int)Number.NrTabCDUDoc, String.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.NrTabCDUDoc));
                m_columns[(int)Number.FlagAcesso] = new Column(Name.FlagAcesso, (int)Number.FlagAcesso, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.FlagAcesso));
                m_pKey = new PrimaryKey("PK_TBL_TpDoc", m_columns[(int)Number.DocTipo]);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db">Trabalhar em cima desta instancia.</param>
        public DocTipo(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }
        /// <summary>
        /// Record local, de fácil acesso
        /// </summary>
        public DocTipoRec RecordLocal
        {
            get { return this.m_record as DocTipoRec; }
            set { m_record = value; }
        }


        /// <summary>
        /// Definir o intervalo de selecção de valores para a select (pk min - pk max)
        /// </summary>
        /// <param name="idB">tipo de documento inicial</param>
        /// <param name="idE">tipo de documento final</param>
        public void SetKeyID(long idB, long idE)
        {
            Object[] begin = new Object[1] { idB };
            Object[] end = new Object[1] { idE };
            this.SetKey((int)Columns.KeyEnum.PK_DocTipo, begin, end);
        }

        /// <summary>
        /// Buscar registo à tabela.
        /// </summary>
        public DocTipoRec GetRec(Int64 docTipoCoded)
        {
            // Returns null when the coded type does not exist.
            return this.GetRecord(CmdSelectDocTipo(docTipoCoded)) as DocTipoRec;
        }

        /// <summary>
        /// Buscar registo à tabela
        /// </summary>
        public DocTipoRec GetRec(String docTipoDecoded)
        {
            Int64 docTipo = RALTAREL.Docum.Docum.Code(docTipoDecoded);  
            return GetRec(docTipo);
        }

        /// <summary>
        /// Verificar se o tipo a eliminar está a ser usado nos movimentos.
        /// </summary>
        public bool IsBeigUsedInDoc(Int64 tpdoc)
        {
            //usar o tpdoc ("TpDoc") presente na minha tabela (doc A) para comparar com a coluna (é o que referencia!) (em OUTRA tabela, doc B), se em OUTRA tabela não existir esse "TpDoc" (tipo de documento), posso apagar na minha tabela.
            String sql = String.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};",
                "TBL_DocFch",
                "AI_Doc",
                "TpDoc",
                tpdoc);
            // The result is taken as the AI_Doc of the first matching row. A match whose AI_Doc is
            // 0 counts as not used.
            return (m_db.ExecScalar<Int64>(sql) != 0);
        }

        /// <summary>
        /// Verificar se o tipo a eliminar está a ser usado nos movimentos (record local).
        /// </summary>
        public Boolean IsBeigUsedInDoc()
        {
            // Trace.Assert only reports a failure and then continues, so a null RecordLocal still
            // throws on the next line.
            Trace.Assert(RecordLocal != null && RecordLocal.DocTipo > 0, "DocTipo.IsBeigUsedInDoc: Record can not be null");
            return IsBeigUsedInDoc(RecordLocal.DocTipo);
        }

        /// <summary>
        /// Verificar se o código de movimento existe nos documentos.
        /// </summary>
        public Int64 IsCodigoDeMovimentoBaseDe(Int64 codmovimento)
        {
            String sql = String.Format("SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]={3};",
                "TBL_DocFch",
                 Columns.Name.DocTipo,
                 Columns.Name.DocTipo,
                codmovimento);
            return m_db.ExecScalar<Int64>(sql);
        }

        public override IRecord CreateRecord()
        {
            return new DocTipoRec(m_columns);
        }
        /// <summary>
        /// Enum de estados que o método Insert pode tomar (para este registo).
        /// </summary>
        public enum DocTipoStatus
        {
            /// <summary>
            /// Only the EXCEPTION description carries the LCID of 2070. GetStatusMessage returns
            /// m_statusMessage for that code before looking up any description.
            /// </summary>
            [EnumDescription("Erro desconhecido.", LCID = 2070)]
            EXCEPTION = -10000,
            [EnumDescription("O registo já existe.")]
            REGISTO_EXISTENTE = -9999,            
            [EnumDescription("OK")]
            OK = 0 
        }

        /// <summary>
        /// Verificar antes de inserir se o registo já existe na base de dados.
        /// </summary>
        public override Boolean Insert(IRecord record)
        {
            bool inserted = false;
            DocTipoRec rec = record as DocTipoRec;
            // A record of another type is rejected before any query runs.
            if (rec == null)
            {
                throw new NullReferenceException("DocTipo.Insert: record type must be DocTipoRec.");
            }
            DocTipoRec res = GetRec(rec.DocTipo);
            if (res == null)
            {
                inserted = base.Insert(record); 
            }
            else
            {
                m_status = (int)DocTipoStatus.REGISTO_EXISTENTE;
            }
            return inserted;
        }

        /// <summary>
        /// Obter a mensagem de erro do estado actual.
        /// </summary>
        public override String GetStatusMessage(int code)
        {
            if (code == (int)DocTipoStatus.EXCEPTION) return m_statusMessage;
            // Codes defined only in the base class have no description here, so they fall back to
            // the base message.
            String res = ((DocTipoStatus)code).GetDescription(m_culture.LCID);
            return String.IsNullOrEmpty(res) ? base.GetStatusMessage(code) : res;
        }

        #region Commands

        /// <summary>
        /// Builds a WHERE clause for the range of coded TpDoc values, swapping the bounds when they
        /// are reversed.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            Columns.KeyEnum keyEnumLocal = (Columns.KeyEnum)m_keyEnum;
            switch (keyEnumLocal)
            {
                case Columns.KeyEnum.PK_DocTipo:
                    {
                        Int64 lowerId = Convert.ToInt64(m_keyValBeg[0]);
                        Int64 higthestId = Convert.ToInt64(m_keyValEnd[0]);
                        Int64 swap = 0;
                        if (lowerId == higthestId)
                        {
                            sql.AppendFormat(" [{0}]={1}", Columns.Name.DocTipo, lowerId);
                        }
                        else
                        {
                            if (lowerId > higthestId)
                            {
                                swap = higthestId;
                                higthestId = lowerId;
                                lowerId = swap;
                            }
                            sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.DocTipo, lowerId, higthestId);
                        }
                    }
                    break;
            }
            sql.Append(";");
            return sql;
        }

        /// <summary>
        /// The prepared lookup by TpDoc is cached under selID and shared between calls. Only its
        /// parameter value changes.
        /// </summary>
        protected DbCommand CmdSelectDocTipo(Int64 docTipoCoded)
        {
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                DbParameter prm = GetDbParameter((int)Columns.Number.DocTipo);
                cmd = m_db.GetCommand(String.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.DocTipo, prm.ParameterName), prm);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            cmd.Parameters[0].Value = docTipoCoded;
            return cmd;
        }
        #endregion
        /// <summary>
        /// Limites da descrição.
        /// </summary>
        public const Int16 MAXLEN_SIGN = 200;

        /// <summary>
        /// Tamanho máximo do campo de formname.
        /// </summary>
        public const Int16 MAXLEN_FORMNAME = 30;

        /// <summary>
        /// Tamanho máximo do campo SAFT.
        /// </summary>
        public const Int16 MAXLEN_SAFT = 3;
        /// <summary>
        /// Flags do documento, são activadas no registo
        /// </summary>
        public enum DFlags : int
        {
            /// <summary>
            /// These values are bit positions within the Flags column, not masks.
            /// </summary>
            DocCertificado = 0,
            AssManual = 1,
            PagamentoObrg = 2,
            EnviarSemPreco = 3,
            DocRegularizacao = 4,
            OrdLancEnviado = 5,
            PVendaWithIVA = 6,
            NaoMovStokNeg = 7,
            GerarLanIrregulares = 8,
            MovStock = 9,
            Reserva10 = 10,
            Reserva11 = 11,
            Reserva12 = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15 = 15
        }

        /// <summary>
        /// Definições das diferentes flags de acesso a activar.
        /// </summary>
        public enum FlagAccess
        {
            /// <summary>
            /// The members take implicit values 0 to 10, so the order must not change once it has
            /// been stored in FlagAcesso.
            /// </summary>
            PodeCriarDoc,
            PodeDestruirDoc,
            PodeInserirNovasLinhas,
            PodeImprimirDoc,
            PodeExportarDoc,
            PodeImportarDoc,
            PodeAtribuirBonus,
            PodeModificarLancamentos,
            PodeModificarPrecoSugerido,
            PodeModificarDescontoSugerido,
            PodeAssinarDocumento,
        }
        /// <summary>
        /// Máximo de flags de acesso (conjunto de flags - capacidades que este registo da tabela de documentos dá de acesso relativamente aos documentos).
        /// </summary>
        public const Int64 FLAGACCESS_FULL = Int64.MaxValue;
    }
}
