/*
 * Maps the TBL_TpDocPoc table, keyed by a BIGINT TpDocPoc column, whose rows hold a Design text, a
 * Flags value, a last number, a form name and an NrVias value. Records are read by key through a
 * cached parameterised command, either from the numeric key or from a text form first passed
 * through DocumPoc.Code. Insert refuses a key that already exists and records REGISTO_EXISTENTE,
 * whose text GetStatusMessage resolves from the DocTipoPocStatus descriptions. IsBeigUsedInCC
 * checks TBL_CtaLan for rows with the same TpDocPoc value, and BuildRecordSetQry turns the range
 * stored by SetKeyID into the WHERE clause.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Text;
using RALTAREL.Common;
using RALTAREL.DB;
using RALTAREL.Docum;

namespace RALTAREL.Table
{
  public  class DocTipoPoc : SQLiteTableBase 
    {
        /// <summary>
        /// Equals the six members of Columns.Number.
        /// </summary>
        public const int MAX_COLUMNS = DocTipoPoc.Columns.MAX_COLUMN;
        /// <summary>
        /// Sizes of the Design and FormDef NVARCHAR columns.
        /// </summary>
        public const Int16 MAXLEN_DESIGN = 32;
        public const Int16 MAXLEN_FORMNAME = 32;
        /// <summary>
        /// Table name used in the generated SQL and in the Columns definition.
        /// </summary>
        public const string NAME = "TBL_TpDocPoc";

        public DocTipoPoc(RALTAREL.DB.IDatabase db)
            : base(NAME, db, new DocTipoPoc.Columns())
        {
        }

        /// <summary>
        /// Current record typed as DocTipoPocRec; the getter yields null when m_record is empty or
        /// holds another record type.
        /// </summary>
        public DocTipoPocRec RecordLocal
        {
            get { return m_record as DocTipoPocRec; }
            set { m_record = value; }
        }

        //Flags da tabela DESGLOSE
        public enum DFlags
        {
            /// <summary>
            /// Sixteen flag positions numbered 0 to 15. Only the first two have their own names;
            /// the rest are named Reserva02 to Reserva15.
            /// </summary>
            ImportFromBelsaVia = 0,
            MovAutomatica = 1,
            Reserva02 = 2,
            Reserva03 = 3,
            Reserva04 = 4,
            Reserva05 = 5,
            Reserva06 = 6,
            Reserva07 = 7,
            Reserva08 = 8,
            Reserva09 = 9,
            Reserva10 = 10,
            Reserva11 = 11,
            Reserva12 = 12,
            Reserva13 = 13,
            Reserva14 = 14,
            Reserva15 = 15,
        }

        protected enum CmdListName
        {
            /// <summary>
            /// Cache key for the by-key select command built in GetCmdSelectDocTipoPoc.
            /// </summary>
            selID = 0
        }

        public enum Version : short
        {
            Last = 0,
        }

        /// <summary>
        /// Lista enumerada dos status possiveis da tabela
        /// </summary>
        public enum DocTipoPocStatus
        {
            /// <summary>
            /// Status codes stored in m_status, with descriptions read by GetStatusMessage. The
            /// EXCEPTION description is never read, because GetStatusMessage returns
            /// m_statusMessage for that code.
            /// </summary>
            [EnumDescription("Erro desconhecido.", LCID = 2070)]
            EXCEPTION = -10000,

            /// <summary>
            /// Set by Insert when a row with the same key already exists.
            /// </summary>
            [EnumDescription("O registo já existe.")]
            REGISTO_EXISTENTE = -9999,

            [EnumDescription("OK")]
            OK = 0,
        }

        //Esta estrutura define a estrutura de campos da tabela de documentos
        //--------------------------------------------------------------------
        //
        public class Columns : ColumColletion
        {
            /// <summary>
            /// Must equal the number of Number members, which index m_columns.
            /// </summary>
            public const int MAX_COLUMN = 6;

            public enum Number
            {
                /// <summary>
                /// Positions in m_columns and the indices given to GetDbParameter.
                /// </summary>
                DocTipoPoc = 0,
                Design = 1,
                Flags = 2,
                LastNr = 3,
                FormName = 4,
                NrVias = 5,
            }

            //coluns names
            public struct Name
            {
                /// <summary>
                /// The column names differ from the member names for DocTipoPoc, LastNr and
                /// FormName (TpDocPoc, UltNr and FormDef), so SQL must use these constants, not the
                /// member names.
                /// </summary>
                public const string DocTipoPoc = "TpDocPoc";

                public const string Design = "Design";

                public const string Flags = "Flags";

                public const string LastNr = "UltNr";

                public const string FormName = "FormDef";

                public const string NrVias = "NrVias";
            }

            //columns params
            public struct Param
            {

                public const string DocTipoPoc = "@TpDocPoc";

                public const string Design = "@Design";

                public const string Flags = "@Flags";

                public const string LastNr = "@UltNr";

                public const string FormName = "@FormDef";

                public const string NrVias = "@NrVias";
            }

            public enum KeyEnum
            {
                /// <summary>
                /// Single key selector; BuildRecordSetQry adds a condition only when this is the
                /// stored key.
                /// </summary>
                PK_DocTipoPoc
            }

            public Columns() : base(DocTipoPoc.NAME, MAX_COLUMN)
            {
                // TpDocPoc is the primary key: a BIGINT, not null, defaulting to 0.
                m_columns[(int)Columns.Number.DocTipoPoc] = new Column(Columns.Name.DocTipoPoc,
                    Columns.Number.DocTipoPoc,
                      "[" + Columns.Name.DocTipoPoc + "] BIGINT "
                    + "PRIMARY KEY "
                    + "NOT NULL "
                    + "DEFAULT (0)"
                );

                m_columns[(int)Columns.Number.Design] = new Column(Columns.Name.Design,
                        Columns.Number.Design,
                          "[" + Columns.Name.Design + "] NVARCHAR(" + MAXLEN_DESIGN.ToString() + ")"                    
                    );

                // Flags is a non-null BIGINT defaulting to 0.
                m_columns[(int)Columns.Number.Flags] = new Column(Columns.Name.Flags,
                        Columns.Number.Flags,
                          "[" + Columns.Name.Flags + "] BIGINT "
                        + "NOT NULL "
                        + "DEFAULT (0)"                    
                );

                // LastNr is stored in column UltNr as a non-null BIGINT defaulting to 0.
                m_columns[(int)Columns.Number.LastNr] = new Column(Columns.Name.LastNr,
                        Columns.Number.LastNr,
                        "[" + Columns.Name.LastNr + "] BIGINT "
                        + "NOT NULL "
                        + "DEFAULT (0)"                    
                );

                m_columns[(int)Columns.Number.FormName] = new Column(Columns.Name.FormName,
                        Columns.Number.FormName,
                          "[" + Columns.Name.FormName + "] NVARCHAR(" + MAXLEN_FORMNAME.ToString() + ")"                    
                );

                // NrVias is a non-null TINYINT defaulting to 0.
                m_columns[(int)Columns.Number.NrVias] = new Column(Columns.Name.NrVias,
                        Columns.Number.NrVias,
                        "[" + Columns.Name.NrVias + "] TINYINT "
                        + "NOT NULL "
                        + "DEFAULT (0)"                    
                );

                // ---------------------------------------------------------
                // PRIMARY KEY
                // ---------------------------------------------------------
                m_pKey = new PrimaryKey("PK_TBL_TpDocPoc", base[(int)Columns.Number.DocTipoPoc]);
            }
        }

        /// <summary>
        /// Stores an inclusive key range; either order works, because BuildRecordSetQry swaps
        /// reversed bounds.
        /// </summary>
        public void SetKeyID(long idB, long idE)
        {
            object[] KeyValBeg = { idB };
            object[] KeyValEnd = { idE };
            SetKey((int)Columns.KeyEnum.PK_DocTipoPoc, KeyValBeg, KeyValEnd);
        }

        public DocTipoPocRec GetRec(long docTipoPocCoded)
        {
            // Returns null when no row has that key, or when the base returns a record of another
            // type.
            return GetRecord(GetCmdSelectDocTipoPoc(docTipoPocCoded)) as DocTipoPocRec;
        }

        public DocTipoPocRec GetRec(string docTipoPocDecoded)
        {
            // Encodes the text with DocumPoc.Code and looks up the result, so both overloads share
            // the same cached command.
            long iTPCoded = DocumPoc.Code(docTipoPocDecoded);
            return GetRec(iTPCoded);
        }

        public bool IsBeigUsedInCC(long tpdocpoc)
        {
            // Writes tpdocpoc straight into the SQL text and treats a nonzero AI_Lct scalar from
            // TBL_CtaLan as meaning the type is in use.
            string sSql = string.Format(
                "SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};",
               "TBL_CtaLan",
               "AI_Lct",
               "TpDocPoc",
                tpdocpoc);

            return m_db.ExecScalar<long>(sSql) != 0;
        }

        public bool IsBeigUsedInCC()
        {
            // Requires a current record with a positive key before checking it.
            Trace.Assert(this.RecordLocal != null && this.RecordLocal.DocTipoPoc > 0, "DocTipoPoc.IsBeigUsedInCC: Record can not be null");

            return IsBeigUsedInCC(this.RecordLocal.DocTipoPoc);
        }

        public override IRecord CreateRecord()
        {
            // Builds an empty DocTipoPocRec over this table's column definitions.
            return new DocTipoPocRec(m_columns);
        }

        public override bool Insert(IRecord record)
        {
            // Checks the record type first, then the key. A missing key is inserted through the
            // base; an existing key leaves the table unchanged, sets REGISTO_EXISTENTE and returns
            // false.
            bool bSuccess = false;

            DocTipoPocRec rec = record as DocTipoPocRec;

            if (rec == null)
            {
                // Any record that is not a DocTipoPocRec, including null, ends here.
                throw new System.NullReferenceException("DocTipo.Insert: record type must be DocTipoRec.");
            }

            //verifica se ja existe
            if (GetRec(rec.DocTipoPoc) == null)
            {
                bSuccess = base.Insert(record);
            }
            else
            {
                m_status = (int)DocTipoPocStatus.REGISTO_EXISTENTE;
            }
            return bSuccess;
        }

        public override string GetStatusMessage(int code)
        {
            // Resolution order: EXCEPTION returns the stored message text; other codes use the
            // enum description for the current culture's LCID; an empty description falls back to
            // the base message.
            if (code == (int)DocTipoPocStatus.EXCEPTION)
            {
                return m_statusMessage;
            }

            string statusMessage = ((DocTipoPocStatus)code).GetDescription(m_culture.LCID);
            if (!string.IsNullOrEmpty(statusMessage))
            {
                return statusMessage;
            }

            return base.GetStatusMessage(code);
        }

        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sb = new StringBuilder();

            // SELECT
            sb.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);

            // BETWEEN
            DocTipoPoc.Columns.KeyEnum eKey = (DocTipoPoc.Columns.KeyEnum)m_keyEnum;
            long iMin, iMax;
            long iTmp;

            // PK_DocTipoPoc is the only key, so this is the one condition built. Example:
            // SetKeyID(40, 10) gives [TpDocPoc] BETWEEN 10 AND 40, and SetKeyID(7, 7) gives
            // [TpDocPoc]=7.
            if (eKey == DocTipoPoc.Columns.KeyEnum.PK_DocTipoPoc)
            {
                iMin = Convert.ToInt64(m_keyValBeg[0]);
                iMax = Convert.ToInt64(m_keyValEnd[0]);
                iTmp = 0;
                if (iMin == iMax)
                {
                    sb.AppendFormat(" [{0}]={1}", Columns.Name.DocTipoPoc, iMin);
                }
                else
                {
                    if (iMin > iMax)
                    {
                        iTmp = iMax;
                        iMax = iMin;
                        iMin = iTmp;
                    }
                    sb.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.DocTipoPoc, iMin, iMax);
                }
            }

            sb.Append(";");

            return sb;
        }

        protected DbCommand GetCmdSelectDocTipoPoc(long docTipoPocCoded)
        {
            // Fetches the selID command from the cache, creating and registering it with the
            // TpDocPoc parameter on first use.
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());

            if (cmd == null)
            {
                DbParameter p_apoin = GetDbParameter((int)Columns.Number.DocTipoPoc);
                cmd = m_db.GetCommand(
                    string.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.DocTipoPoc, p_apoin.ParameterName),
                    p_apoin);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            // The value is rebound on every call because the cached command object is shared
            // between calls.
            cmd.Parameters[0].Value = docTipoPocCoded;

            return cmd;
        }
	}
}
