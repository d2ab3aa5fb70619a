/*
 * Defines the schema of the TBL_CDU table and gives typed access to its rows, one row per field
 * definition, keyed by TipoTabela, NrTabela and NrCampo. Init builds eight Field descriptors,
 * stores them in the base Fields array at their ECol positions, then calls AddParameters and
 * ResetFields. The instance properties read and write through those slots, so an instance made
 * with the parameterless constructor needs Init before they are used. Record wraps an
 * IDataRecordEx row by the same ECol ordinals, RecordEx is a detached copy of one row, and
 * UpdateDBToVersion creates the table when the database reaches version V4.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;


namespace QUAVADEX.BD.TBL {
    public class TBLCDU : TBLBase {
        /// <summary> Bits de Flags de um campo </summary>
        public enum Bit_CDU : int { Obrigatorio = FlagsCDU.Obrigatorio, NaoAlteravel = 1 }

        /// <summary> Nomes das tabelas e colunas usados pelo CDUControl </summary>
        public static class TBL_CDU
        {
            /// <summary>
            /// Aliases NAME, so both constants hold "TBL_CDU".
            /// </summary>
            public const string TABLE = NAME;
            /// <summary>
            /// Aliases Col.TipoTabela, the column that also carries IX_TipoTabela.
            /// </summary>
            public const string CDU_TipoTabela = Col.TipoTabela;
        }
        public static class TBL_EnumDiversos
        {
            /// <summary>
            /// Names of a different table, taken from TBLEnumsDiversos, and of four of its columns.
            /// </summary>
            public const string TABLE = TBLEnumsDiversos.NAME;
            public const string NrTabela = "NrTabela";
            public const string NrCampo = "NrCampo";
            public const string Omissao = "Omissao";
            /// <summary>
            /// The member name adds a "Ctrl_" prefix, but the column itself is "Descricao".
            /// </summary>
            public const string Ctrl_Descricao = "Descricao";
        }

        //
        private const int MAX_COLUMNS = 8;  // Número de colunas da tabela.
        //
        // MÉTODOS & PROPRIEDADES.
        //
        public const short MAXLEN_OBS = 64;
        public const byte PRECISION = 9;
        public const byte SCALE = 3;
        //
        public const string NAME = "TBL_CDU";
        public const string IX_PK = "PK_TBL_CDU";
        public const string IX_TipoTabela = "IX_TipoTabela";
        //
        public TBLCDU() : base("TBL_CDU", MAX_COLUMNS) { }
        //
        public TBLCDU(BD_Base db) : base("TBL_CDU", MAX_COLUMNS) { Init(db); }
        //
        public override void Init(BD_Base db) {
            //
            m_db = db;
            //
            // Tipo de Tabela.
            Field F1 = new Field(TBLCDU.Col.TipoTabela, "TBL_CDUTipoTabela", SqlDbType.TinyInt);
            // TipoTabela is the first part of the three-column primary key and is also flagged for
            // its own index.
            F1.IsPkey = true;
            F1.IsIdx = true;
            // ExtensiveType holds the column definition text, e.g. "TipoTabela TINYINT NOT NULL
            // DEFAULT '0'".
            F1.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", F1.Name);
            //
            // Número da Tabela.
            Field F2 = new Field(TBLCDU.Col.NrTabela, "TBL_CDUNrTabela", SqlDbType.SmallInt);
            // Second key column; together with TipoTabela and NrCampo it must be unique per row.
            F2.IsPkey = true;
            F2.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", F2.Name);
            //
            // Número do Campo.
            Field F3 = new Field(TBLCDU.Col.NrCampo, "TBL_CDUNrCampo", SqlDbType.TinyInt);
            // Third key column, so one table number can hold up to 256 field numbers as a tinyint
            // (0 to 255).
            F3.IsPkey = true;
            F3.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", F3.Name);
            //
            // AI.
            Field F4 = new Field(TBLCDU.Col.AI, "TBL_CDUAI", SqlDbType.SmallInt);
            F4.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", F4.Name);
            //
            // Flags.
            Field F5 = new Field(TBLCDU.Col.Flags, "TBL_CDUFlags", SqlDbType.TinyInt);
            F5.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", F5.Name);
            //
            // Tipo de Dados.
            Field F6 = new Field(TBLCDU.Col.TipoDados, "TBL_CDUTipoDados", SqlDbType.TinyInt);
            F6.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", F6.Name);
            //
            // Tabela BD.
            Field F7 = new Field(TBLCDU.Col.Tabela, "TBL_CDUTabela", SqlDbType.SmallInt);
            F7.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", F7.Name);
            //
            // Observações.
            Field F8 = new Field(TBLCDU.Col.Descricao, "TBL_CDUDescricao", SqlDbType.NVarChar);
            // The only column without NOT NULL, giving "Descricao NVARCHAR(64)" with MAXLEN_OBS as
            // the length.
            F8.ExtensiveType = string.Format("{0} NVARCHAR({1})", F8.Name, MAXLEN_OBS);
            //
            // Lista dos campos.
            Fields[(int)TBLCDU.ECol.TipoTabela] = F1;
            Fields[(int)TBLCDU.ECol.NrTabela] = F2;
            Fields[(int)TBLCDU.ECol.NrCampo] = F3;
            Fields[(int)TBLCDU.ECol.AI] = F4;
            Fields[(int)TBLCDU.ECol.Flags] = F5;
            Fields[(int)TBLCDU.ECol.TipoDados] = F6;
            Fields[(int)TBLCDU.ECol.Tabela] = F7;
            Fields[(int)TBLCDU.ECol.Descricao] = F8;
            //
            AddParameters();
            //
            ResetFields();
        }
        //
        public override void ResetFields() {
            // Going through the typed setters stores a boxed byte or short of the exact type that
            // each getter later unboxes.
            TipoTabela = 0;
            NrTabela = 0;
            NrCampo = 0;
            AI = 0;
            Flags = 0;
            TipoDados = 0;
            Tabela = 0;
            Descricao = string.Empty;
        }
        //
        public byte TipoTabela {
            // A direct unboxing cast needs exactly a boxed byte; a boxed int placed in Value by
            // other code would throw InvalidCastException here.
            get { return (byte)Fields[(int)TBLCDU.ECol.TipoTabela].Value; }
            set { Fields[(int)TBLCDU.ECol.TipoTabela].Value = value; }
        }
        public short NrTabela {
            get { return (short)Fields[(int)TBLCDU.ECol.NrTabela].Value; }
            set { Fields[(int)TBLCDU.ECol.NrTabela].Value = value; }
        }
        public byte NrCampo {
            get { return (byte)Fields[(int)TBLCDU.ECol.NrCampo].Value; }
            set { Fields[(int)TBLCDU.ECol.NrCampo].Value = value; }
        }
        public short AI {
            get { return (short)Fields[(int)TBLCDU.ECol.AI].Value; }
            set { Fields[(int)TBLCDU.ECol.AI].Value = value; }
        }
        public byte Flags {
            get { return (byte)Fields[(int)TBLCDU.ECol.Flags].Value; }
            set { Fields[(int)TBLCDU.ECol.Flags].Value = value; }
        }
        public byte TipoDados {
            get { return (byte)Fields[(int)TBLCDU.ECol.TipoDados].Value; }
            set { Fields[(int)TBLCDU.ECol.TipoDados].Value = value; }
        }
        public short Tabela {
            get { return (short)Fields[(int)TBLCDU.ECol.Tabela].Value; }
            set { Fields[(int)TBLCDU.ECol.Tabela].Value = value; }
        }
        public string Descricao {
            get { return (string)Fields[(int)TBLCDU.ECol.Descricao].Value; }
            set { Fields[(int)TBLCDU.ECol.Descricao].Value = value; }
        }
        //
        // Gestão da versões seguintes da BD.
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V) {

            // Starts as failure and is only set to 0 when CreateTable reports success.
            int res = -1;

            switch (V) {
                // No work is needed for V0 here.
                case QUAVADEX.BD.CtrlDbVersion.DB_VERSION.V0: return true;
                case QUAVADEX.BD.CtrlDbVersion.DB_VERSION.V4:
                    {
                        // The table is created as part of the V4 step.
                        res = CreateTable() ? 0 : -1;
                        if (res != 0) {
                            // On failure the database's error text is copied so the caller can
                            // report it through ErrMsg.
                            ErrMsg = m_db.ErrMsg;
                        }
                        return (res == 0);
                    }
                // Any other version needs no change to this table and counts as success.
                default: return true;
            }// switch
        }// UpdateDBToVersion

        #region Ficha & Registo
        //
        /* Estrutura dos dados da tabela consoante a estrutura da tabela. */
        public class RecordEx {
            /// <summary>
            /// Plain fields that mirror the columns, so a row can be kept after the underlying data
            /// record is gone.
            /// </summary>
            public byte TipoTabela;
            public short NrTabela;
            public byte NrCampo;
            public short AI;
            public byte Flags;
            public byte TipoDados;
            public short Tabela;
            public string Descricao = string.Empty;
            //
            public RecordEx() { }
            //
            //
            public RecordEx(Record r) {
                // Copies every column through Record's getters, so DBNull columns arrive as 0 or
                // an empty string.
                this.TipoTabela = r.TipoTabela;
                this.NrTabela = r.NrTabela;
                this.NrCampo = r.NrCampo;
                this.AI = r.AI;
                this.Flags = r.Flags;
                this.TipoDados = r.TipoDados;
                this.Tabela = r.Tabela;
                this.Descricao = r.Descricao;
            }
            //
            public void GetData(Record r) {
                // Despite the name, writes this object's values back into r, column by column
                // through Record's setters.
                r.TipoTabela = this.TipoTabela;
                r.NrTabela = this.NrTabela;
                r.NrCampo = this.NrCampo;
                r.AI = this.AI;
                r.Flags = this.Flags;
                r.TipoDados = this.TipoDados;
                r.Tabela = this.Tabela;
                r.Descricao = this.Descricao;
            }
        }
        //
        public class Record : IRecord {
            /// <summary>
            /// The wrapped row; every accessor reaches it by ECol ordinal, so its column order must
            /// match ECol.
            /// </summary>
            private IDataRecordEx m_r = null;
            //
            public Record(IDataRecordEx r) { m_r = r; }
            //
            public byte TipoTabela {
                // DBNull becomes 0. Convert.ToByte also accepts other numeric types, but a value
                // such as 300 throws OverflowException.
                get { object o = m_r[(int)ECol.TipoTabela]; if (o != DBNull.Value) return System.Convert.ToByte(o); else return 0; }
                set { m_r.SetValue((int)ECol.TipoTabela, value); }
            }
            public short NrTabela {
                // Same pattern with Convert.ToInt16, so the valid range is -32768 to 32767.
                get { object o = m_r[(int)ECol.NrTabela]; if (o != DBNull.Value) return System.Convert.ToInt16(o); else return 0; }
                set { m_r.SetValue((int)ECol.NrTabela, value); }
            }
            public byte NrCampo {
                get { object o = m_r[(int)ECol.NrCampo]; if (o != DBNull.Value) return System.Convert.ToByte(o); else return 0; }
                set { m_r.SetValue((int)ECol.NrCampo, value); }
            }
            public short AI {
                get { object o = m_r[(int)ECol.AI]; if (o != DBNull.Value) return System.Convert.ToInt16(o); else return 0; }
                set { m_r.SetValue((int)ECol.AI, value); }
            }
            public byte Flags {
                get { object o = m_r[(int)ECol.Flags]; if (o != DBNull.Value) return System.Convert.ToByte(o); else return 0; }
                set { m_r.SetValue((int)ECol.Flags, value); }
            }
            public byte TipoDados {
                get { object o = m_r[(int)ECol.TipoDados]; if (o != DBNull.Value) return System.Convert.ToByte(o); else return 0; }
                set { m_r.SetValue((int)ECol.TipoDados, value); }
            }
            public short Tabela {
                get { object o = m_r[(int)ECol.Tabela]; if (o != DBNull.Value) return System.Convert.ToInt16(o); else return 0; }
                set { m_r.SetValue((int)ECol.Tabela, value); }
            }
            public string Descricao {
                // A NULL Descricao, which the column allows, is returned as string.Empty rather
                // than null.
                get { object o = m_r[(int)ECol.Descricao]; if (o != DBNull.Value) return System.Convert.ToString(o); else return string.Empty; }
                set { m_r.SetValue((int)ECol.Descricao, value); }
            }
        }
        //
        //
        public enum ECol : int {
            /// <summary>
            /// Ordinals shared by the Fields array and Record; reordering them would change which
            /// column each property touches.
            /// </summary>
            TipoTabela = 0,
            NrTabela = 1,
            NrCampo = 2,
            AI = 3,
            Flags = 4,
            TipoDados = 5,
            Tabela = 6,
            Descricao = 7
        }
        //
        //
        public enum ERR : short {
            /// <summary>
            /// Codes translated into text by ERR_MSG.
            /// </summary>
            MAXLEN_OBS = 0
        }
        //
        public class Col {
            public const string TipoTabela = "TipoTabela";
            public const string NrTabela = "NrTabela";
            public const string NrCampo = "NrCampo";
            public const string AI = "AI";
            public const string Flags = "Flags";
            public const string TipoDados = "TipoDados";
            public const string Tabela = "Tabela";
            public const string Descricao = "Descricao";
        }
        //
        public static string ERR_MSG(ERR code) {
            switch (code) {
                // Builds the text from MAXLEN_OBS, giving "O tamanho máximo da observação é 64".
                case ERR.MAXLEN_OBS: return "O tamanho máximo da observação é " + MAXLEN_OBS;
                // Only reached when a short is cast to ERR with no matching member.
                default: throw new ArgumentException("Código de erro indefinido."); // Pedido de mensagem de um erro que não existe.
            }
        }
        //
        public enum CDU_TipoTab : int {
            /// <summary>
            /// Numbering starts at 1, so the column default of 0 matches none of these kinds.
            /// </summary>
            Doc = 1,
            Lan,
            Agr
        }

        //
        public enum CDU_TipoDados : int {
            /// <summary>
            /// The trailing comments give the CLR type for each kind of value; the kind itself is
            /// stored in the tinyint TipoDados column as 0 to 3.
            /// </summary>
            String = 0, // string
            Numerico, // double
            Data, // DateTime
            Combo // long
        }

        //
        public enum FlagsCDU : int {
            /// <summary>
            /// Its value 0 is also the value of Bit_CDU.Obrigatorio.
            /// </summary>
            Obrigatorio = 0,
        }
    }
    #endregion
}
