/*
 * Maps the article table TBL_Art in three types: TBLArt holds one editable row as 43 Field slots,
 * Record reads and writes typed values by column position through an IDataRecordEx, and RecordEx
 * keeps a detached copy of a Record's values in plain fields. Init must run before any typed
 * property or query method, because it defines every column's name, SQL type, size and definition
 * text in ECol order, assigns m_db, then calls AddParameters and ResetFields. QryUpdateWithoutQtd
 * builds and caches an UPDATE that leaves Qtd and QtdLog untouched, and UpdateDBToVersion runs the
 * ALTER TABLE steps for one schema version at a time. The ECol numbering, the Fields slots and the
 * reader's column order must all agree, since every accessor works by position. The flag helpers
 * on Record test single bits of the 16-bit Flags column at StkFlags positions.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;
using QUAVADEX.BD;
using QUAVADEX.Util;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Classe que representa uma tabela de artigos (produtos).
    /// </summary>
    public class TBLArt : TBLBase
    {
        #region Nomes usados no SQL escrito à mão
        /// <summary>
        /// Three aliases for NAME, all equal to TBL_Art; TableName is declared with new because it
        /// hides an inherited member of that name, so code that refers to it through the base type
        /// gets the base value, not this one.
        /// </summary>
        public const string TBLName = NAME;
        public const string TABLE_NAME = NAME;
        public new const string TableName = NAME;
        /// <summary>
        /// Same value as MAXLEN_CODART, 18 characters, which is also the size Init gives the CodArt
        /// and CodMovAuto columns.
        /// </summary>
        public const Int16 CODART_MAXLEN = MAXLEN_CODART;
        /// <summary>
        /// FN and FieldNames declare nothing of their own; because Col holds only constants,
        /// FN.CodArt and FieldNames.CodArt name the very same strings as Col.CodArt.
        /// </summary>
        public class FN : Col { }
        public class FieldNames : Col { }
        /// <summary> Bits de StkFlags com os nomes da lista de artigos </summary>
        public enum APFlag : short
        {
            /// <summary>
            /// Each member reuses a StkFlags position rather than a mask, so NSerie is 0, Lote 1,
            /// DtVal 2 and QtSugestAlt 3; positions 4, 6 and 7 have no APFlag name.
            /// </summary>
            NSerie = StkFlags.STKCtrlNSeri,
            Lote = StkFlags.STKCtrlLotes,
            DtVal = StkFlags.STKCtrlDtVal,
            QtSugestAlt = StkFlags.STKCtrlQtAlt,
            /// <summary>
            /// Bloqueado is position 5, the same bit that Record.IsSuspenso tests.
            /// </summary>
            Bloqueado = StkFlags.STKSuspenso
        }
        public static class FlagBit
        {
            /// <summary>
            /// Stored as ushort so it can be passed straight to bit helpers that take ushort
            /// arguments; its value is 4, the STKTpDscnt position inside Flags.
            /// </summary>
            public const ushort DscntVal = (ushort)StkFlags.STKTpDscnt;
        }
        #endregion

        #region Constantes
        /// <summary>
        /// Limite de colunas na DB.
        /// </summary>
        private const int MAX_COLUMNS = 43;
        /// <summary>
        /// Tamanho máximo da descrição do artigo.
        /// </summary>
        public const Int16 MAXLEN_DESIGN = 64;
        /// <summary>
        /// Tamanho máximo do código do artigo.
        /// </summary>
        public const Int16 MAXLEN_CODART = 18;
        /// <summary>
        /// Tamanho máximo dos grupos do artigo.
        /// </summary>
        public const Int16 MAXLEN_GRUPO = 4;
        /// <summary>
        /// Valor usado para o atributo Precision que define um valor decimal
        /// </summary>
        public const byte PRECISION = 15;
        /// <summary>
        /// Valor usado para o atributo Scale que define um valor decimal
        /// </summary>
        public const byte SCALE = 5;
        /// <summary>
        /// Identificação da tabela.
        /// </summary>
        public const string NAME = "TBL_Art";
        /// <summary>
        /// Nome da chave primária da tabela na DB.
        /// </summary>
        public const string IX_PK = "PK_TBL_Art";
        /// <summary>
        /// Nome do índice ordenado pelo código de artigo.
        /// </summary>
        public const string IX_CodArt = "IX_CodArt";
        #endregion

        #region Attributes
        /// <summary>
        /// Query a actualizar o artigo sem a quantidade. Esta query é dinâmica e so é construida uma vez, sendo usada posteriormente para otimizar a performance.
        /// </summary>
        string m_QryUpdateWithoutQtd;
        #endregion

        #region public Methods and Functions
        /// <summary>
        /// Builds the message text for a length error by appending the matching limit, so
        /// ERR.MAXLEN_GRUPO produces a message that ends in 4; the Record setters hand this text to
        /// ArgumentOutOfRangeException when a string is too long.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_CODART:
                    return "O tamanho máximo do código de artigo é " + MAXLEN_CODART;
                case ERR.MAXLEN_DESIGN:
                    return "O tamnaho máximo da descrição de artigo é " + MAXLEN_DESIGN;
                case ERR.MAXLEN_GRUPO:
                    return "O tamnaho máximo para o grupo é " + MAXLEN_GRUPO;
                // Only reachable when a number outside 0 to 2 has been cast to ERR, since the
                // three named members each have a case above.
                default: throw new ArgumentException("Código de erro indefinido.");
            }
        }
        #endregion

        #region constructors and initializers
        /// <summary>
        /// Leaves Fields unfilled and m_db unassigned; whoever uses this constructor must call Init
        /// before touching a typed property, UpdateWithoutQtd or UpdateDBToVersion, since all of
        /// them read Fields entries or m_db that only Init sets.
        /// </summary>
        public TBLArt() : base(NAME, MAX_COLUMNS) { }

        /// <summary>
        /// The base receives NAME and MAX_COLUMNS, 43, which is one slot for each ECol member from
        /// AI_Art at 0 to QtdMed6 at 42; Init then fills those slots straight away.
        /// </summary>
        public TBLArt(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

        /// <summary>
        /// Fills slots 0 to 42 strictly in ECol order; each Field gets a column name, a second name
        /// string and a SqlDbType, and ExtensiveType receives the column's SQL definition formatted
        /// from Name plus its size or precision. Moving a slot here without moving the matching
        /// ECol member would make every typed property read the wrong column.
        /// </summary>
        public override void Init(BD_Base db)
        {
            // Assigned first because UpdateWithoutQtd and UpdateDBToVersion send their SQL through
            // m_db, and the base methods called at the end of Init may need it too.
            m_db = db;

            Field f;

            f = new Field("AI_Art", "TBL_ArtAI_Art", SqlDbType.BigInt);
            // AI_Art is the only field marked IsPkey in this method, which is why
            // QryUpdateWithoutQtd puts it, and normally it alone, in the WHERE clause of its
            // UPDATE.
            f.IsPkey = true;
            // Formatted from f.Name, so for this field the definition text reads AI_Art BIGINT NOT
            // NULL, with no default value.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[0] = f;
            f = new Field("CodArt", "TBL_ArtCodArt", SqlDbType.NVarChar);
            // CodArt is the only field flagged IsIdx here; it is also NOT NULL, so a row always
            // needs a code.
            f.IsIdx = true;
            f.Size = MAXLEN_CODART;
            // With Size 18 the format produces CodArt NVARCHAR(18) NOT NULL; the Record setter
            // rejects longer values before they reach the database.
            f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, f.Size);
            Fields[1] = f;
            f = new Field("Design", "TBL_ArtDesign", SqlDbType.NVarChar);
            f.Size = MAXLEN_DESIGN;
            // No NOT NULL clause, so the column accepts NULL; the Record getter turns a NULL
            // description into an empty string.
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[2] = f;
            f = new Field("Flags", "TBL_ArtFlags", SqlDbType.SmallInt);
            // SMALLINT holds the 16 StkFlags bits; the default '0' means a new row starts with
            // every control bit cleared.
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[3] = f;
            // The column is named Preco, not Preco0: the property and ECol member are Preco0,
            // while Col.Preco0 holds the string Preco, so hand-written SQL must use Col.Preco0.
            f = new Field("Preco", "TBL_ArtPreco", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            // PRECISION 15 and SCALE 5 give DECIMAL(15,5): ten digits before the point and five
            // after, so the largest storable value is 9999999999.99999 and a sixth decimal place
            // is lost.
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[4] = f;
            f = new Field("Qtd", "TBL_ArtQtd", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[5] = f;
            f = new Field("QtdA", "TBL_ArtQtdA", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[6] = f;
            f = new Field("TxIVA", "TBL_ArtTxIVA", SqlDbType.SmallInt);
            // Unlike most numeric columns here, TxIVA is NOT NULL with no DEFAULT, so any INSERT
            // must supply a value for it.
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
            Fields[7] = f;
            f = new Field("TpArt", "TBL_ArtTpArt", SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[8] = f;
            // TINYINT maps to the byte-typed TabCpAdicArt property, so its range is 0 to 255.
            f = new Field("TabCpAdicArt", "TBL_ArtTabCpAdicArt", SqlDbType.TinyInt);
            f.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", f.Name);
            Fields[9] = f;
            f = new Field("TabCpAdicAgr", "TBL_ArtTabCpAdicAgr", SqlDbType.TinyInt);
            f.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", f.Name);
            Fields[10] = f;
            f = new Field("Preco1", "TBL_ArtPreco1", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[11] = f;
            f = new Field("Preco2", "TBL_ArtPreco2", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[12] = f;
            f = new Field("Preco3", "TBL_ArtPreco3", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[13] = f;
            f = new Field("Preco4", "TBL_ArtPreco4", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[14] = f;
            f = new Field("Preco5", "TBL_ArtPreco5", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[15] = f;
            f = new Field("Preco6", "TBL_ArtPreco6", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[16] = f;
            f = new Field("Preco7", "TBL_ArtPreco7", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[17] = f;
            f = new Field("Preco8", "TBL_ArtPreco8", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[18] = f;
            f = new Field("Preco9", "TBL_ArtPreco9", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[19] = f;
            f = new Field("PrecoCusto", "TBL_ArtPrecoCusto", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[20] = f;
            // IMAGE with no NOT NULL; the TBLArt.Img setter writes either a byte array or
            // DBNull.Value into this slot.
            f = new Field("Img", "TBL_ArtImg", SqlDbType.Image);
            f.ExtensiveType = string.Format("{0} IMAGE", f.Name);
            Fields[21] = f;
            // TINYINT read as a byte; its default 0 equals NivFamilia.Artigo.
            f = new Field("NivFam", "TBL_ArtNivFam", SqlDbType.TinyInt);
            f.ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '0'", f.Name);
            Fields[22] = f;
            f = new Field("Grupo0", "TBL_ArtGrupo0", SqlDbType.NVarChar);
            // Size comes from MAXLEN_GRUPO, giving NVARCHAR(4); the Record setters for Grupo0,
            // Grupo1 and Grupo2 throw on anything longer.
            f.Size = MAXLEN_GRUPO;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[23] = f;
            f = new Field("Grupo1", "TBL_ArtGrupo1", SqlDbType.NVarChar);
            f.Size = MAXLEN_GRUPO;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[24] = f;
            f = new Field("Grupo2", "TBL_ArtGrupo2", SqlDbType.NVarChar);
            f.Size = MAXLEN_GRUPO;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[25] = f;
            f = new Field("QtdEmb", "TBL_ArtQtdEmb", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[26] = f;
            f = new Field("TpMovAuto", "TBL_ArtTpMovAuto", SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[27] = f;
            f = new Field("CodMovAuto", "TBL_ArtCodMovAuto", SqlDbType.NVarChar);
            // Sized with MAXLEN_CODART, so this column holds up to 18 characters, the same width
            // as an article code.
            f.Size = MAXLEN_CODART;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[28] = f;
            f = new Field("MultQtdOferta", "TBL_ArtMultQtdOferta", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[29] = f;
            f = new Field("QtdOferta", "TBL_ArtQtdOferta", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[30] = f;
            f = new Field("QtdLog", "TBL_ArtQtdLog", SqlDbType.BigInt);
            // An integer column read through the long QtdLog property, so unlike the decimal
            // quantities it holds no fractional part.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[31] = f;
            f = new Field("Design01", "TBL_ArtDesign01", SqlDbType.NVarChar);
            f.Size = MAXLEN_DESIGN;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[32] = f;
            f = new Field("QtdOffline", "TBL_ArtQtdOffline", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[33] = f;
            f = new Field("SAFT_PT", "TBL_ArtSAFT_PT", SqlDbType.SmallInt);
            // The default is the number of eClassSAFT.P cast to short, so the text reads DEFAULT
            // '1'.
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '{1}'", f.Name, (short)eClassSAFT.P);
            Fields[34] = f;
            f = new Field("NrFormulaMovimentacao", "TBL_ArtNrFormulaMovimentacao", SqlDbType.SmallInt);
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[35] = f;
            // QtdMed0 to QtdMed6 occupy slots 36 to 42, the last seven, each DECIMAL(15,5) with
            // default 0.
            f = new Field("QtdMed0", "TBL_ArtQtdMed0", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[36] = f;
            f = new Field("QtdMed1", "TBL_ArtQtdMed1", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[37] = f;
            f = new Field("QtdMed2", "TBL_ArtQtdMed2", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[38] = f;
            f = new Field("QtdMed3", "TBL_ArtQtdMed3", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[39] = f;
            f = new Field("QtdMed4", "TBL_ArtQtdMed4", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[40] = f;
            f = new Field("QtdMed5", "TBL_ArtQtdMed5", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[41] = f;
            f = new Field("QtdMed6", "TBL_ArtQtdMed6", SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[42] = f;
            // AddParameters runs only after all 43 slots are assigned; ResetFields follows so that
            // every Field holds a typed value before any getter unboxes it.
            AddParameters();
            ResetFields();
        }

        /// <summary>
        /// Assigns through the typed setters, so each Value is boxed as exactly the type its getter
        /// later unboxes; AI_Art = 0 stores a long, and an int literal given to a decimal property
        /// is converted to decimal before boxing.
        /// </summary>
        public override void ResetFields()
        {
            AI_Art = 0;
            CodArt = "";
            // Goes through the Design setter, whose truncation leaves an empty string unchanged.
            Design = "";
            Design01 = "";
            Flags = 0;
            Preco0 = 0M;
            Preco1 = 0M;
            Preco2 = 0M;
            Preco3 = 0M;
            Preco4 = 0M;
            Preco5 = 0M;
            Preco6 = 0M;
            Preco7 = 0M;
            Preco8 = 0M;
            Preco9 = 0M;
            PrecoCusto = 0M;
            Qtd = 0M;
            QtdA = 0M;
            TxIVA = 0;
            TpArt = 0;
            TabCpAdicArt = 0;
            TabCpAdicAgr = 0;
            // The Img setter turns null into DBNull.Value, which the getter reads back as null.
            Img = null;
            NivFam = 0;
            Grupo0 = string.Empty;
            Grupo1 = string.Empty;
            Grupo2 = string.Empty;
            QtdEmb = 0M;
            TpMovAuto = 0;
            CodMovAuto = string.Empty;
            MultQtdOferta = 0M;
            // The literal 0 is converted to 0M by the decimal property type, so the stored value
            // is a boxed decimal like the other quantities.
            QtdOferta = 0;
            QtdLog = 0L;
            QtdOffline = 0M;
            // 1 is the value of eClassSAFT.P, matching the column default, so a reset row counts
            // as a product.
            SAFT_PT = 1;
            NrFormulaMovimentacao = 0;
            QtdMed0 = 0M;
            QtdMed1 = 0M;
            QtdMed2 = 0M;
            QtdMed3 = 0M;
            QtdMed4 = 0M;
            QtdMed5 = 0M;
            QtdMed6 = 0M;
        }
        #endregion

        #region propriedades
        /// <summary>
        /// AutoIncremento do artigo.
        /// </summary>
        public long AI_Art { get { return (long)Fields[(int)ECol.AI_Art].Value; } set { Fields[(int)ECol.AI_Art].Value = value; } }
        /// <summary>
        /// Código do artigo.
        /// </summary>
        public string CodArt { get { return (string)Fields[(int)ECol.CodArt].Value; } set { Fields[(int)ECol.CodArt].Value = value; } }
        /// <summary>
        /// Descrição do artigo.
        /// </summary>
        public string Design
        {
            // Unboxes to string; ResetFields and the setter both store strings, so the cast holds
            // once Init has run.
            get { return (string)Fields[(int)ECol.Design].Value; }
            set 
            { 
                // Too long text is cut rather than rejected: a 70-character value keeps its first
                // 64 characters. The Record setter for the same column throws instead of cutting.
                if (value.Length > MAXLEN_DESIGN)
                {
                    value = value.Substring(0, MAXLEN_DESIGN);
                }
                // The stored value is at most 64 characters, the NVARCHAR(64) width defined in
                // Init.
                Fields[(int)ECol.Design].Value = value;
            }
        }
        /// <summary>
        /// Descrição do artigo 1.
        /// </summary>
        public string Design01
        {
            get { return (string)Fields[(int)ECol.Design01].Value; }
            set
            {
                // Same cut as Design: anything past 64 characters is dropped silently before
                // storing.
                if (value.Length > MAXLEN_DESIGN)
                {
                    value = value.Substring(0, MAXLEN_DESIGN);
                }
                Fields[(int)ECol.Design01].Value = value;
            }
        }
        /// <summary>
        /// Primeiro preço do artigo.
        /// </summary>
        public decimal Preco0 { get { return (decimal)Fields[(int)ECol.Preco0].Value; } set { Fields[(int)ECol.Preco0].Value = value; } }
        /// <summary>
        /// Segundo Preço do artigo
        /// </summary>
        public decimal Preco1 { get { return (decimal)Fields[(int)ECol.Preco1].Value; } set { Fields[(int)ECol.Preco1].Value = value; } }
        /// <summary>
        /// Terceiro Preço do artigo
        /// </summary>
        public decimal Preco2 { get { return (decimal)Fields[(int)ECol.Preco2].Value; } set { Fields[(int)ECol.Preco2].Value = value; } }
        /// <summary>
        /// Quarto Preço do artigo
        /// </summary>
        public decimal Preco3 { get { return (decimal)Fields[(int)ECol.Preco3].Value; } set { Fields[(int)ECol.Preco3].Value = value; } }
        /// <summary>
        /// Quinto Preço do artigo
        /// </summary>
        public decimal Preco4 { get { return (decimal)Fields[(int)ECol.Preco4].Value; } set { Fields[(int)ECol.Preco4].Value = value; } }
        /// <summary>
        /// Sexto Preço do artigo
        /// </summary>
        public decimal Preco5 { get { return (decimal)Fields[(int)ECol.Preco5].Value; } set { Fields[(int)ECol.Preco5].Value = value; } }
        /// <summary>
        /// Séptimo Preço do artigo
        /// </summary>
        public decimal Preco6 { get { return (decimal)Fields[(int)ECol.Preco6].Value; } set { Fields[(int)ECol.Preco6].Value = value; } }
        /// <summary>
        /// Oitavo Preço do artigo
        /// </summary>
        public decimal Preco7 { get { return (decimal)Fields[(int)ECol.Preco7].Value; } set { Fields[(int)ECol.Preco7].Value = value; } }
        /// <summary>
        /// Nono Preço do artigo
        /// </summary>
        public decimal Preco8 { get { return (decimal)Fields[(int)ECol.Preco8].Value; } set { Fields[(int)ECol.Preco8].Value = value; } }
        /// <summary>
        /// Decimo Preço do artigo
        /// </summary>
        public decimal Preco9 { get { return (decimal)Fields[(int)ECol.Preco9].Value; } set { Fields[(int)ECol.Preco9].Value = value; } }
        /// <summary>
        /// Preço de custo do artigo
        /// </summary>
        public decimal PrecoCusto { get { return (decimal)Fields[(int)ECol.PrecoCusto].Value; } set { Fields[(int)ECol.PrecoCusto].Value = value; } }
        /// <summary>
        /// Flags: StkFlags enumera os bits Flags possíveis.
        /// </summary>
        public Int16 Flags { get { return (Int16)Fields[(int)ECol.Flags].Value; } set { Fields[(int)ECol.Flags].Value = value; } }
        /// <summary>
        /// Quantidade em stock do artigo.
        /// </summary>
        public decimal Qtd { get { return (decimal)Fields[(int)ECol.Qtd].Value; } set { Fields[(int)ECol.Qtd].Value = value; } }
        /// <summary>
        /// Quantidade no armazém de alternativa.
        /// </summary>
        public decimal QtdA { get { return (decimal)Fields[(int)ECol.QtdA].Value; } set { Fields[(int)ECol.QtdA].Value = value; } }
        /// <summary>
        /// Taxa de IVA associada ao artigo que está em uso na lista de preço corrente esta taxa é actualizada na leitura do artigo na tabela StkLstPrc.
        /// </summary>
        public Int16 TxIVA { get { return (Int16)Fields[(int)ECol.TxIVA].Value; } set { Fields[(int)ECol.TxIVA].Value = value; } }
        /// <summary>
        /// Tipo de artigo S-Serviço, P-Produto.
        /// </summary>
        public Int16 TpArt { get { return (Int16)Fields[(int)ECol.TpArt].Value; } set { Fields[(int)ECol.TpArt].Value = value; } }
        /// <summary>
        /// Tabela de campos adicionais definidos para o artigo.
        /// </summary>
        public byte TabCpAdicArt { get { return (byte)Fields[(int)ECol.TabCpAdicArt].Value; } set { Fields[(int)ECol.TabCpAdicArt].Value = value; } }
        /// <summary>
        /// Tabela com campos adicionais dos agregados do artigo.
        /// </summary>
        public byte TabCpAdicAgr { get { return (byte)Fields[(int)ECol.TabCpAdicAgr].Value; } set { Fields[(int)ECol.TabCpAdicAgr].Value = value; } }
        /// <summary>
        /// Imagem do artigo.
        /// </summary>
        public System.IO.MemoryStream Img
        {
            get
            {
                // The slot may hold a MemoryStream, a byte array or DBNull, depending on who wrote
                // it last.
                object o = Fields[(int)ECol.Img].Value;
                // A stream already in the slot is returned as the same instance, so its current
                // Position is kept.
                if (o is System.IO.MemoryStream) return (System.IO.MemoryStream)o;
                // A byte array, the form the setter stores, is wrapped in a new MemoryStream on
                // each read, starting at Position 0.
                if (o is byte[]) return new System.IO.MemoryStream((byte[])o);
                // DBNull or any other object reads as no image.
                return null;
            }
            set
            {
                // Null is stored as DBNull.Value so that the database receives a NULL for the
                // IMAGE column.
                if (value == null)
                {
                    Fields[(int)ECol.Img].Value = DBNull.Value;
                }
                else
                {
                    // MemoryStream.ToArray copies the whole content regardless of Position, so a
                    // stream already read to the end still saves all of its bytes.
                    Fields[(int)ECol.Img].Value = value.ToArray();
                }                
            }
        }
       
        /// <summary>
        /// Nivel da familia a que este artigo pertence
        /// </summary>
        public byte NivFam { get { return (byte)Fields[(int)ECol.NivFam].Value; } set { Fields[(int)ECol.NivFam].Value = value; } }
        /// <summary>
        /// Grupo superior da familia
        /// </summary>
        public string Grupo0 { get { return (string)Fields[(int)ECol.Grupo0].Value; } set { Fields[(int)ECol.Grupo0].Value = value; } }
        /// <summary>
        /// Segundo grupo da familia
        /// </summary>
        public string Grupo1 { get { return (string)Fields[(int)ECol.Grupo1].Value; } set { Fields[(int)ECol.Grupo1].Value = value; } }
        /// <summary>
        /// Terceiro grupo da familia
        /// </summary>
        public string Grupo2 { get { return (string)Fields[(int)ECol.Grupo2].Value; } set { Fields[(int)ECol.Grupo2].Value = value; } }
        /// <summary>
        /// Quantidade na unidade de embalagem
        /// </summary>
        public decimal QtdEmb { get { return (decimal)Fields[(int)ECol.QtdEmb].Value; } set { Fields[(int)ECol.QtdEmb].Value = value; } }

        /// <summary>
        /// Identifica qual é o tipo de venda para o artigo. Venda normal(0), Venda por grosso(1), Venda de retalho(2), Venda em ofertas(3)
        /// </summary>
        public Int16 TpMovAuto { get { return (Int16)Fields[(int)ECol.TpMovAuto].Value; } set { Fields[(int)ECol.TpMovAuto].Value = value; } }
        /// <summary>
        /// Código do movimento que associa a este artigo
        /// </summary>
        public string CodMovAuto { get { return (string)Fields[(int)ECol.CodMovAuto].Value; } set { Fields[(int)ECol.CodMovAuto].Value = value; } }
        /// <summary>
        /// Quantidade mínima para ficar activo o movimento de oferta nas vendas. Nas vendas este movimento adiciona sempre Unidades (unid) conforme este campo
        /// </summary>
        public decimal MultQtdOferta { get { return (decimal)Fields[(int)ECol.MultQtdOferta].Value; } set { Fields[(int)ECol.MultQtdOferta].Value = value; } }
        /// <summary>
        /// Quantidade a Oferecer com o movimento de oferta nas vendas
        /// </summary>
        public decimal QtdOferta { get { return (decimal)Fields[(int)ECol.QtdOferta].Value; } set { Fields[(int)ECol.QtdOferta].Value = value; } }
        /// <summary>
        /// Quantidade em stock do artigo a que se subtraiu a quantidade expedida nas vendas, e não guias.
        /// </summary>
        public long QtdLog
        {
            // Unboxes as long; ResetFields stores 0L, so the cast matches once Init has run.
            get { return (long)Fields[(int)ECol.QtdLog].Value; }
            set { Fields[(int)ECol.QtdLog].Value = value; }
        }

        /// <summary>
        /// Quantidade em stock do artigo menos as quantidades pendentes de processar no pda (Vendas e Guias de Transporte).
        /// </summary>
        public decimal QtdOffline
        {
            // Decimal slot 33, reset to 0M by ResetFields.
            get { return (decimal)Fields[(int)ECol.QtdOffline].Value; }
            set { Fields[(int)ECol.QtdOffline].Value = value; }
        }

        /// <summary>
        /// Classe SAFT.
        /// P-Produto (DEFAULT), S-Serviço, O-Outros, I-Impostos.
        /// </summary>
        public short SAFT_PT
        {
            // Holds one of the eClassSAFT numbers; ResetFields and the column default both give 1,
            // the product class.
            get { return (short)Fields[(int)ECol.SAFT_PT].Value; }
            set { Fields[(int)ECol.SAFT_PT].Value = value; }
        }

        /// <summary>
        /// Numero da fórmula para cálculo dos movimentos de stock para o artigo.
        /// </summary>
        public short NrFormulaMovimentacao
        {
            // Short slot 35, default 0 both in the column definition and in ResetFields.
            get { return (short)Fields[(int)ECol.NrFormulaMovimentacao].Value; }
            set { Fields[(int)ECol.NrFormulaMovimentacao].Value = value; }
        }
        /// <summary>
        /// Seven plain decimal accessors for slots 36 to 42; Record.HasQtdMed tests QtdMed1 through
        /// QtdMed6.
        /// </summary>
        public decimal QtdMed0 { get { return (decimal)Fields[(int)ECol.QtdMed0].Value; } set { Fields[(int)ECol.QtdMed0].Value = value; } }
        public decimal QtdMed1 { get { return (decimal)Fields[(int)ECol.QtdMed1].Value; } set { Fields[(int)ECol.QtdMed1].Value = value; } }
        public decimal QtdMed2 { get { return (decimal)Fields[(int)ECol.QtdMed2].Value; } set { Fields[(int)ECol.QtdMed2].Value = value; } }
        public decimal QtdMed3 { get { return (decimal)Fields[(int)ECol.QtdMed3].Value; } set { Fields[(int)ECol.QtdMed3].Value = value; } }
        public decimal QtdMed4 { get { return (decimal)Fields[(int)ECol.QtdMed4].Value; } set { Fields[(int)ECol.QtdMed4].Value = value; } }
        public decimal QtdMed5 { get { return (decimal)Fields[(int)ECol.QtdMed5].Value; } set { Fields[(int)ECol.QtdMed5].Value = value; } }
        public decimal QtdMed6 { get { return (decimal)Fields[(int)ECol.QtdMed6].Value; } set { Fields[(int)ECol.QtdMed6].Value = value; } }


        /// <summary>
        /// Faz update do artigo sem actualizar a quantidade de stock Qtd e QtdLog.
        /// </summary>
        public int UpdateWithoutQtd()
        {
            // Sends the cached statement to m_db and returns ExecNonQuery's result unchanged; the
            // statement names each field by its PName, so those parameters must carry the row's
            // current values, including AI_Art for the WHERE clause.
            return m_db.ExecNonQuery(QryUpdateWithoutQtd());
        }
        /// <summary>
        /// Devolve a query para actualizar o registo sem actualizar a quantidade.
        /// </summary>
        public string QryUpdateWithoutQtd()
        {
            // The text is built only once per instance: the generated statement is never empty, so
            // every later call returns the stored string, even if Fields changed after the first
            // call.
            if (!string.IsNullOrEmpty(m_QryUpdateWithoutQtd)) return m_QryUpdateWithoutQtd;
            StringBuilder whereClause = new StringBuilder(20);
            StringBuilder setClause = new StringBuilder(30);
            // Walks Fields in slot order, so the SET list follows ECol order from CodArt onward.
            foreach (Field f in Fields)
            {
                // Matched by name against Col.Qtd and Col.QtdLog, so these two columns appear in
                // neither clause; QtdA, QtdOffline and the QtdMed columns are still written.
                if (f.Name == Col.Qtd || f.Name == Col.QtdLog) continue;
                // Only AI_Art is marked IsPkey in Init, so unless the base marks other fields IsAI
                // the WHERE clause is just AI_Art equal to its parameter, and the AND separator is
                // not used.
                if (f.IsPkey || f.IsAI)
                {
                    if (whereClause.Length > 0) whereClause.Append(" AND ");
                    whereClause.AppendFormat("{0}={1}", f.Name, f.PName);
                }
                else
                {
                    // Comma-separated pairs in slot order, for example CodArt, Design, Flags and
                    // Preco, then QtdA, with Qtd skipped between Preco and QtdA.
                    if (setClause.Length > 0) setClause.Append(",");
                    setClause.AppendFormat("{0}={1}", f.Name, f.PName);
                }
            }
            // Stores and returns in one step; the result has the form UPDATE TBL_Art SET
            // name=param,... WHERE AI_Art=param; and is kept for all later calls.
            return m_QryUpdateWithoutQtd = string.Format("UPDATE {0} SET {1} WHERE {2};", NAME, setClause.ToString(), whereClause);
        }
        #endregion

        /// <summary>
        /// Actualização da base de dados para a nova versão
        /// </summary>
        /// <param name="V">Versão BD</param>
        /// <returns>true se actualização com sucesso, false caso contrário</returns>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            string q = null;
            // Each listed case overwrites r with its first ExecNonQuery result before testing it;
            // the code counts 0 as success and any other value as failure.
            int r = -1;
            // Each case covers one version step; a version with no case leaves the switch and
            // returns true without running any SQL.
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V4:
                    // V4 adds two TINYINT columns, TabCpAdicArt and then TabCpAdicAgr, both
                    // defaulting to 0 so existing rows receive 0.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} TINYINT NOT NULL DEFAULT '0';", NAME, Col.TabCpAdicArt);
                    r = m_db.ExecNonQuery(q);
                    // A statement runs only while r is still 0, so the first failure skips the
                    // rest of the case; columns added before it remain, because nothing here
                    // undoes them.
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} TINYINT NOT NULL DEFAULT '0';", NAME, Col.TabCpAdicAgr);
                        r = m_db.ExecNonQuery(q);
                    }
                    // On failure, ErrMsg takes the database's message from the statement that
                    // failed, and the method returns false.
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V9:
                    // V9 runs six statements, two each for Qtd, Preco (named through Col.Preco0)
                    // and QtdA: first the type becomes DECIMAL(15,5) NOT NULL, then the default is
                    // set to '0'.
                    q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.Qtd, PRECISION, SCALE);
                    r = m_db.ExecNonQuery(q);
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.Qtd);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.Preco0, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.Preco0);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.QtdA, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.QtdA);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V10:
                    // V10 sets Design to NVARCHAR(64) with no NOT NULL, the same definition Init
                    // gives it.
                    q = string.Format("ALTER TABLE {0} ALTER COLUMN {1} NVARCHAR({2});", NAME, Col.Design, MAXLEN_DESIGN);
                    r = m_db.ExecNonQuery(q);
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V11:
                    // V11 adds ten DECIMAL(15,5) columns in order, Preco1 through Preco9 and then
                    // PrecoCusto, each NOT NULL with default 0, so existing rows get 0 prices.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco1, PRECISION, SCALE);
                    r = m_db.ExecNonQuery(q);
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco2, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco3, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco4, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco5, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco6, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco7, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco8, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.Preco9, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.PrecoCusto, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V12:
                    // V12 adds ten columns in a chain: Img, NivFam, Grupo0, Grupo1, Grupo2,
                    // QtdEmb, TpMovAuto, CodMovAuto, MultQtdOferta and QtdOferta; a failure at any
                    // step leaves the earlier ones in place.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} IMAGE;", NAME, Col.Img);
                    r = m_db.ExecNonQuery(q);
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} TINYINT NOT NULL DEFAULT '0';", NAME, Col.NivFam);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, Col.Grupo0, MAXLEN_GRUPO);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, Col.Grupo1, MAXLEN_GRUPO);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, Col.Grupo2, MAXLEN_GRUPO);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdEmb, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.TpMovAuto);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, Col.CodMovAuto, MAXLEN_CODART);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.MultQtdOferta, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdOferta, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V18:
                    // V18 adds QtdLog as BIGINT NOT NULL DEFAULT '0', so existing rows start with
                    // 0 in the new column.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.QtdLog);
                    r = m_db.ExecNonQuery(q);
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V19:
                    // V19 adds Design01 as a nullable NVARCHAR(64), matching the Design column.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, Col.Design01, MAXLEN_DESIGN);
                    r = m_db.ExecNonQuery(q);
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V21:
                    // V21 first adds QtdOffline with default 0, then SAFT_PT.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdOffline, PRECISION, SCALE);
                    r = m_db.ExecNonQuery(q);
                    if (r == 0)
                    {
                        // The SAFT_PT default is eClassSAFT.P, written as '1', so every existing
                        // row is classed as a product.
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '{2}';", NAME, Col.SAFT_PT, (short)eClassSAFT.P);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V27:
                    // V27 adds a single SMALLINT column, NrFormulaMovimentacao, with default 0.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.NrFormulaMovimentacao);
                    r = m_db.ExecNonQuery(q);
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
                case CtrlDbVersion.DB_VERSION.V28:
                    // V28 adds QtdMed0 through QtdMed6 in order, seven statements in all, each
                    // DECIMAL(15,5) NOT NULL with default 0.
                    q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed0, PRECISION, SCALE);
                    r = m_db.ExecNonQuery(q);
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed1, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed2, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed3, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed4, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed5, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r == 0)
                    {
                        q = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed6, PRECISION, SCALE);
                        r = m_db.ExecNonQuery(q);
                    }
                    if (r != 0) ErrMsg = m_db.ErrMsg;
                    return r == 0;
            }
            // Reached only by versions without a case; reporting success lets the caller step past
            // versions that change nothing in this table.
            return true;
        }

        #region Types
        #region Fields combinaitons
        /// <summary>
        /// Representa os campos da tabela de artigos. Deve ter a mesma ordem que foi utilizada na criação da tabela.
        /// Deve existir um Enum para cada tabela.
        /// </summary>
        public enum ECol
        {
            /// <summary>
            /// AutoIncremento da tabela.
            /// </summary>
            AI_Art,
            /// <summary>
            /// Each member's numeric value is a position: TBLArt indexes Fields with it and Record
            /// indexes m_r with it, so the reader's columns must arrive in this same order; CodArt
            /// is column 1.
            /// </summary>
            CodArt,
            Design,
            Flags,
            /// <summary>
            /// Preco0 is position 4 and maps to the physical column Preco, while Preco1 to Preco9
            /// sit at 11 to 19, after TabCpAdicAgr.
            /// </summary>
            Preco0,
            Qtd,
            QtdA,
            TxIVA,
            TpArt,
            TabCpAdicArt,
            TabCpAdicAgr,
            Preco1,
            Preco2,
            Preco3,
            Preco4,
            Preco5,
            Preco6,
            Preco7,
            Preco8,
            Preco9,
            PrecoCusto,
            Img,
            NivFam,
            Grupo0,
            Grupo1,
            Grupo2,
            QtdEmb,
            TpMovAuto,
            CodMovAuto,
            MultQtdOferta,
            QtdOferta,
            /// <summary>
            /// QtdLog is position 31, the slot that QryUpdateWithoutQtd leaves out together with
            /// Qtd at position 5.
            /// </summary>
            QtdLog,
            Design01,
            QtdOffline,
            SAFT_PT,
            NrFormulaMovimentacao,
            QtdMed0,
            QtdMed1,
            QtdMed2,
            QtdMed3,
            QtdMed4,
            QtdMed5,
            /// <summary>
            /// QtdMed6 is position 42, the last one, which is why MAX_COLUMNS is 43.
            /// </summary>
            QtdMed6,
        }
        /// <summary>
        /// Constantes para as colunas. Indica as colunas físicas para utilizar em querys ou noutros fins.
        /// </summary>
        public class Col
        {
            /// <summary>
            /// AutoIncremento da tabela.
            /// </summary>
            public const string AI_Art = "AI_Art";
            /// <summary>
            /// These strings must equal the names Init gives the Field objects; QryUpdateWithoutQtd
            /// relies on that when it matches Qtd and QtdLog by name.
            /// </summary>
            public const string CodArt = "CodArt";
            public const string Design = "Design";
            public const string Flags = "Flags";
            /// <summary>
            /// The one constant whose name and value differ: Preco0 holds Preco, the name of the
            /// column behind the Preco0 property.
            /// </summary>
            public const string Preco0 = "Preco";
            public const string Preco1 = "Preco1";
            public const string Preco2 = "Preco2";
            public const string Preco3 = "Preco3";
            public const string Preco4 = "Preco4";
            public const string Preco5 = "Preco5";
            public const string Preco6 = "Preco6";
            public const string Preco7 = "Preco7";
            public const string Preco8 = "Preco8";
            public const string Preco9 = "Preco9";
            public const string PrecoCusto = "PrecoCusto";
            public const string Qtd = "Qtd";
            public const string QtdA = "QtdA";
            public const string TxIVA = "TxIVA";
            public const string TpArt = "TpArt";
            public const string TabCpAdicArt = "TabCpAdicArt";
            public const string TabCpAdicAgr = "TabCpAdicAgr";
            public const string Img = "Img";
            public const string NivFam = "NivFam";
            public const string Grupo0 = "Grupo0";
            public const string Grupo1 = "Grupo1";
            public const string Grupo2 = "Grupo2";
            public const string QtdEmb = "QtdEmb";
            public const string TpMovAuto = "TpMovAuto";
            public const string CodMovAuto = "CodMovAuto";
            public const string MultQtdOferta = "MultQtdOferta";
            public const string QtdOferta = "QtdOferta";
            public const string QtdLog = "QtdLog";
            public const string Design01 = "Design01";
            public const string QtdOffline = "QtdOffline";
            public const string SAFT_PT = "SAFT_PT";
            public const string NrFormulaMovimentacao = "NrFormulaMovimentacao";
            public const string QtdMed0 = "QtdMed0";
            public const string QtdMed1 = "QtdMed1";
            public const string QtdMed2 = "QtdMed2";
            public const string QtdMed3 = "QtdMed3";
            public const string QtdMed4 = "QtdMed4";
            public const string QtdMed5 = "QtdMed5";
            public const string QtdMed6 = "QtdMed6";
        }
        #endregion
        /// <summary>
        /// Códigos de erro para a tabela de artigos.
        /// </summary>
        public enum ERR : short
        {
            /// <summary>
            /// Values 0, 1 and 2; ERR_MSG has a case for each and throws for anything else.
            /// </summary>
            MAXLEN_CODART,
            MAXLEN_DESIGN,
            MAXLEN_GRUPO,
        }
        /// <summary>
        /// Members are numbered 0, 1 and 2 in order; the byte NivFam column defaults to 0, the
        /// value of Artigo.
        /// </summary>
        public enum NivFamilia
        {
            /// <summary>
            /// O artigo não pertence a nenhuma família.
            /// </summary>
            Artigo,
            /// <summary>
            /// O artigo pertence a uma subfamilia.
            /// </summary>
            Subfamilia,
            /// <summary>
            /// O artigo pertence a uma família.
            /// </summary>
            Familia,
        }
        /// <summary>
        /// Flags que existem para artigos.
        /// </summary>
        public enum StkFlags : short
        {
            /// <summary>
            /// Members are numbered 0 to 15, one for each bit of the 16-bit Flags column, and the
            /// Record helpers pass them to MUtil.GetBit as positions rather than masks.
            /// </summary>
            STKCtrlNSeri,
            STKCtrlLotes,
            STKCtrlDtVal,
            STKCtrlQtAlt,
            STKTpDscnt,
            STKSuspenso,
            /// <summary>
            /// STKMainCtrlLote and STKMainCtrlDtVal matter to FMCtrl only together with
            /// STKCtrlLotes and STKCtrlDtVal, respectively.
            /// </summary>
            STKMainCtrlLote,
            STKMainCtrlDtVal,
            STKReserva08,
            STKReserva09,
            STKReserva10,
            STKReserva11,
            STKReserva12,
            STKReserva13,
            STKReserva14,
            STKReserva15,
        }
        /// <summary>
        /// Controlo principal de movimento de stocks sempre por número de série.<br></br>
        /// Define prioridades para a UI fazer a gestão das entradas de stock de detalhe (NS, lote ou DtVal) automáticas e excluientes.
        /// Deve ser do tipo SMALLINT para não haver conversão nas queries. Usado em TBLArt e TBLDocCabs.
        /// </summary>
        public enum FlgMainCtrl : short
        {
            /// <summary>
            /// Número de série.
            /// </summary>
            NrSerie,
            /// <summary>
            /// Lote.
            /// </summary>
            Lote,
            /// <summary>
            /// Datas de validade.
            /// </summary>
            DtVal,
            /// <summary>
            /// Produto qualidade alterável.
            /// </summary>
            QtdA,
            /// <summary>
            /// Sem controlo principal de stocks de detalhe, não há importação de nenhum detalhe automático
            /// </summary>
            None = -1,
        }
        /// <summary>
        /// Tipos de movimento automáticos que podem ser definidos para artigos a venda
        /// </summary>
        public enum TpMovimento
        {
            /// <summary>
            /// Venda normal
            /// </summary>
            None = 0,
            /// <summary>
            /// Venda por grosso.
            /// </summary>
            Grosso = 1,
            /// <summary>
            /// Venda em retalho
            /// </summary>
            Retalho = 2,
            /// <summary>
            /// Venda em ofertas
            /// </summary>
            Ofertas = 3
        }

        /// <summary>
        /// Classificação SAFT-PT.
        /// Mapeado como SMALLINT NOT NULL DEFAULT: {1} (P-Produto). P-Produto, S-Serviço, O-Outros, I-Imposto.
        /// </summary>
        public enum eClassSAFT : short
        {
            /// <summary>
            /// Produto
            /// </summary>
            P = 1,
            /// <summary>
            /// Serviço
            /// </summary>
            S = 2,
            /// <summary>
            /// Outros
            /// </summary>
            O = 3,
            /// <summary>
            /// Imposto
            /// </summary>
            I = 4,
        }
        /// <summary>
        /// A detached copy of one article row in public fields, independent of the IDataRecordEx
        /// that a Record wraps; the constructor copies from a Record and GetData writes the values
        /// back into one.
        /// </summary>
        public class RecordEx
        {
            /// <summary>
            /// Leaves the field initialisers in place: strings empty, SAFT_PT set to the product
            /// class, numbers zero and Img null.
            /// </summary>
            public RecordEx() { }
            /// <summary>
            /// Copies every column through the Record getters, so NULL columns arrive as 0 or empty
            /// strings; UnL_CodUnL, UnL_QtdL and FMCtrl are not copied.
            /// </summary>
            public RecordEx(Record r)
            {
                this.AI_Art = r.AI_Art;
                this.CodArt = r.CodArt;
                this.Design = r.Design;
                this.Design01 = r.Design01;
                this.Flags = r.Flags;
                this.Preco0 = r.Preco0;
                this.Preco1 = r.Preco1;
                this.Preco2 = r.Preco2;
                this.Preco3 = r.Preco3;
                this.Preco4 = r.Preco4;
                this.Preco5 = r.Preco5;
                this.Preco6 = r.Preco6;
                this.Preco7 = r.Preco7;
                this.Preco8 = r.Preco8;
                this.Preco9 = r.Preco9;
                this.PrecoCusto = r.PrecoCusto;
                this.Qtd = r.Qtd;
                this.QtdA = r.QtdA;
                this.TxIVA = r.TxIVA;
                this.TpArt = r.TpArt;
                this.TabCpAdicArt = r.TabCpAdicArt;
                this.TabCpAdicAgr = r.TabCpAdicAgr;
                // Record.Img builds a new stream over the stored bytes on each read, so this copy
                // does not share a stream object with the Record.
                this.Img = r.Img;
                this.NivFam = r.NivFam;
                this.Grupo0 = r.Grupo0;
                this.Grupo1 = r.Grupo1;
                this.Grupo2 = r.Grupo2;
                this.QtdEmb = r.QtdEmb;
                this.TpMovAuto = r.TpMovAuto;
                this.CodMovAuto = r.CodMovAuto;
                this.MultQtdOferta = r.MultQtdOferta;
                this.QtdOferta = r.QtdOferta;
                this.QtdLog = r.QtdLog;
                this.QtdOffline = r.QtdOffline;
                this.SAFT_PT = r.SAFT_PT;
                this.NrFormulaMovimentacao = r.NrFormulaMovimentacao;
                this.QtdMed0 = r.QtdMed0;
                this.QtdMed1 = r.QtdMed1;
                this.QtdMed2 = r.QtdMed2;
                this.QtdMed3 = r.QtdMed3;
                this.QtdMed4 = r.QtdMed4;
                this.QtdMed5 = r.QtdMed5;
                this.QtdMed6 = r.QtdMed6;
            }
            public long AI_Art;
            /// <summary>
            /// Strings start empty rather than null, which is the same value the Record getters
            /// give for NULL columns.
            /// </summary>
            public string CodArt = string.Empty;
            public string Design = string.Empty;
            public string Design01 = string.Empty;
            public Int16 Flags;
            public decimal Preco0;
            public decimal Preco1;
            public decimal Preco2;
            public decimal Preco3;
            public decimal Preco4;
            public decimal Preco5;
            public decimal Preco6;
            public decimal Preco7;
            public decimal Preco8;
            public decimal Preco9;
            public decimal PrecoCusto;
            public decimal Qtd;
            public decimal QtdA;
            public Int16 TxIVA;
            public Int16 TpArt;
            public byte TabCpAdicArt;
            public byte TabCpAdicAgr;
            /// <summary>
            /// Holds whatever stream Record.Img returned, or null; GetData hands it back to the
            /// Record, whose setter stores its bytes.
            /// </summary>
            public System.IO.MemoryStream Img;
            public byte NivFam;
            public string Grupo0 = string.Empty;
            public string Grupo1 = string.Empty;
            public string Grupo2 = string.Empty;
            public decimal QtdEmb;
            public Int16 TpMovAuto;
            public string CodMovAuto = string.Empty;
            public decimal MultQtdOferta;
            public decimal QtdOferta;
            public long QtdLog;
            public decimal QtdOffline;
            /// <summary>
            /// Starts at the product class, 1, whereas Record.SAFT_PT reads a NULL column as 0.
            /// </summary>
            public Int16 SAFT_PT = (Int16)eClassSAFT.P;
            public short NrFormulaMovimentacao;
            public decimal QtdMed0;
            public decimal QtdMed1;
            public decimal QtdMed2;
            public decimal QtdMed3;
            public decimal QtdMed4;
            public decimal QtdMed5;
            public decimal QtdMed6;
            
            /// <summary>
            /// Writes every value through the Record setters in this order, so the length checks
            /// apply: a CodArt over 18 characters throws after AI_Art has already been written, and
            /// the remaining columns are left unchanged.
            /// </summary>
            public void GetData(Record r)
            {
                r.AI_Art = this.AI_Art;
                r.CodArt = this.CodArt;
                r.Design = this.Design;
                r.Design01 = this.Design01;
                r.Flags = this.Flags;
                r.Preco0 = this.Preco0;
                r.Preco1 = this.Preco1;
                r.Preco2 = this.Preco2;
                r.Preco3 = this.Preco3;
                r.Preco4 = this.Preco4;
                r.Preco5 = this.Preco5;
                r.Preco6 = this.Preco6;
                r.Preco7 = this.Preco7;
                r.Preco8 = this.Preco8;
                r.Preco9 = this.Preco9;
                r.PrecoCusto = this.PrecoCusto;
                r.Qtd = this.Qtd;
                r.QtdA = this.QtdA;
                r.TxIVA = this.TxIVA;
                r.TpArt = this.TpArt;
                r.TabCpAdicArt = this.TabCpAdicArt;
                r.TabCpAdicAgr = this.TabCpAdicAgr;
                // The Record setter stores the stream's bytes, or null when Img is null.
                r.Img = this.Img;
                r.NivFam = this.NivFam;
                r.Grupo0 = this.Grupo0;
                r.Grupo1 = this.Grupo1;
                r.Grupo2 = this.Grupo2;
                r.QtdEmb = this.QtdEmb;
                r.TpMovAuto = this.TpMovAuto;
                r.CodMovAuto = this.CodMovAuto;
                r.MultQtdOferta = this.MultQtdOferta;
                r.QtdOferta = this.QtdOferta;
                r.QtdLog = this.QtdLog;
                r.QtdOffline = this.QtdOffline;
                r.SAFT_PT = this.SAFT_PT;
                r.NrFormulaMovimentacao = this.NrFormulaMovimentacao;
                r.QtdMed0 = this.QtdMed0;
                r.QtdMed1 = this.QtdMed1;
                r.QtdMed2 = this.QtdMed2;
                r.QtdMed3 = this.QtdMed3;
                r.QtdMed4 = this.QtdMed4;
                r.QtdMed5 = this.QtdMed5;
                r.QtdMed6 = this.QtdMed6;
            }
        }
        #endregion
        /// <summary>
        /// Funcionalidade para realizar any query do tipo select.
        /// </summary>
        public class Record : IRecord
        {
            /// <summary>
            /// The row that every property reads and writes by ECol position; Record keeps no copy
            /// of column values itself.
            /// </summary>
            private IDataRecordEx m_r;
            /// <summary>
            /// UnL_CodUnL and UnL_QtdL are plain auto-properties not backed by m_r, so they are
            /// neither read from the row nor written to it.
            /// </summary>
            public string UnL_CodUnL { get; set; }
            public decimal UnL_QtdL { get; set; }          
         
            /// <summary>
            /// Controlo principal de movimento de stocks sempre por número de série. Define prioridades para a UI fazer a gestão das entradas de stock de detalhe (NS, lote ou DtVal) automáticas e excluientes.
            /// </summary>
            public FlgMainCtrl FMCtrl
            {
                // Picks one control in fixed priority: the serial-number bit alone decides
                // NrSerie; Lote needs both STKCtrlLotes and STKMainCtrlLote; DtVal needs both
                // STKCtrlDtVal and STKMainCtrlDtVal; otherwise None. FlgMainCtrl.QtdA is never
                // returned. Example: with the serial, lote and main-lote bits all set, the result
                // is NrSerie.
                get
                {
                    if (this.HasNrSerieFlag())
                        return FlgMainCtrl.NrSerie;
                    // Lote is tested before DtVal, so when both pairs of bits are set the result
                    // is Lote; with STKCtrlLotes set but STKMainCtrlLote clear, the check moves on
                    // to the DtVal pair.
                    if (this.HasLoteFlag() && MUtil.GetBit((ushort)this.Flags, (ushort)StkFlags.STKMainCtrlLote)) // Controlo principal lote
                        return FlgMainCtrl.Lote;
                    if (this.HasDtValFlag() && MUtil.GetBit((ushort)this.Flags, (ushort)StkFlags.STKMainCtrlDtVal)) // Controlo principal data validade
                        return FlgMainCtrl.DtVal;
                    return FlgMainCtrl.None;
                }
            }

            /// <summary>
            /// Only stores the reader; every property goes back to r on each access, so a value
            /// read reflects the state of r at the moment of that read.
            /// </summary>
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            #region Attributes
            /// <summary>
            /// AutoIncremento do artigo.
            /// </summary>
            public long AI_Art { get {
                // A column that is not NULL goes through Convert.ToInt64, which accepts any
                // numeric type the provider returns; NULL reads as 0. The other getters follow
                // this same pattern with their own conversion and default.
                object o = m_r[(int)ECol.AI_Art];
                if (o != DBNull.Value) return Convert.ToInt64(o);
                else return 0;
            } set { m_r.SetValue((int)ECol.AI_Art, value); } }

            /// <summary>
            /// Código do artigo.
            /// </summary>
            public string CodArt { get {
                // NULL reads as an empty string, so callers never get null from this getter; the
                // setter throws ArgumentOutOfRangeException for more than 18 characters and lets
                // null through to SetValue.
                object o = m_r[(int)ECol.CodArt];
                if (o != DBNull.Value) return Convert.ToString(o);
                else return string.Empty;
            } set { if (value != null && value.Length > MAXLEN_CODART) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_CODART)); m_r.SetValue((int)ECol.CodArt, value); } }
            /// <summary>
            /// Descrição do artigo.
            /// </summary>
            public string Design { get {
                // NULL reads as an empty string; the setter rejects more than 64 characters with
                // an exception instead of cutting them like TBLArt.Design does.
                object o = m_r[(int)ECol.Design];
                if (o != DBNull.Value) return Convert.ToString(o);
                else return string.Empty;
            } set { if (value != null && value.Length > MAXLEN_DESIGN) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_DESIGN)); m_r.SetValue((int)ECol.Design, value); } }
            /// <summary>
            /// Descrição do artigo definida no 1º Idioma de DB (Idioma de Trabalho Recomendado).
            /// </summary>
            public string Design01
            {
                get
                {
                    object o = m_r[(int)ECol.Design01];
                    if (o != DBNull.Value) return Convert.ToString(o);
                    else return string.Empty;
                }
                // Rejects anything over 64 characters before writing, so nothing reaches the row
                // on failure; null passes the check and is handed to SetValue.
                set { if (value != null && value.Length > MAXLEN_DESIGN) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_DESIGN)); m_r.SetValue((int)ECol.Design01, value); }
            }
            
            /// <summary>
            /// Grupo superior da familia
            /// </summary>
            public string Grupo0
            {
                get
                {
                    object o = m_r[(int)ECol.Grupo0];
                    if (o != DBNull.Value) return Convert.ToString(o);
                    else return string.Empty;
                }
                // A 5-character group code throws; a value of up to 4 characters, or null, is
                // written as given.
                set { if (value != null && value.Length > MAXLEN_GRUPO) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_GRUPO)); m_r.SetValue((int)ECol.Grupo0, value); }
            }
            /// <summary>
            /// Grupo superior da familia
            /// </summary>
            public string Grupo1
            {
                get
                {
                    object o = m_r[(int)ECol.Grupo1];
                    if (o != DBNull.Value) return Convert.ToString(o);
                    else return string.Empty;
                }
                // Same 4-character limit and message as Grupo0.
                set { if (value != null && value.Length > MAXLEN_GRUPO) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_GRUPO)); m_r.SetValue((int)ECol.Grupo1, value); }
            }
            /// <summary>
            /// Grupo superior da familia
            /// </summary>
            public string Grupo2
            {
                get
                {
                    object o = m_r[(int)ECol.Grupo2];
                    if (o != DBNull.Value) return Convert.ToString(o);
                    else return string.Empty;
                }
                // Same 4-character limit and message as Grupo0.
                set { if (value != null && value.Length > MAXLEN_GRUPO) throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_GRUPO)); m_r.SetValue((int)ECol.Grupo2, value); }
            }
            /// <summary>
            /// Primeiro preço do artigo.
            /// </summary>
            public decimal Preco0 {
                get {
                    object o = m_r[(int)ECol.Preco0];
                    // Convert.ToDecimal handles whatever numeric type the provider returns for
                    // DECIMAL(15,5); NULL reads as 0M.
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco0, value); }
            }
            /// <summary>
            /// Segundo Preço do artigo
            /// </summary>
            public decimal Preco1
            {
                get
                {
                    object o = m_r[(int)ECol.Preco1];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco1, value); }
            }
            /// <summary>
            /// Terceiro Preço do artigo
            /// </summary>
            public decimal Preco2
            {
                get
                {
                    object o = m_r[(int)ECol.Preco2];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco2, value); }
            }
            /// <summary>
            /// Quarto Preço do artigo
            /// </summary>
            public decimal Preco3
            {
                get
                {
                    object o = m_r[(int)ECol.Preco3];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco3, value); }
            }
            /// <summary>
            /// Quinto Preço do artigo
            /// </summary>
            public decimal Preco4
            {
                get
                {
                    object o = m_r[(int)ECol.Preco4];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco4, value); }
            }
            /// <summary>
            /// Sexto Preço do artigo
            /// </summary>
            public decimal Preco5
            {
                get
                {
                    object o = m_r[(int)ECol.Preco5];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco5, value); }
            }
            /// <summary>
            /// Séptimo Preço do artigo
            /// </summary>
            public decimal Preco6
            {
                get
                {
                    object o = m_r[(int)ECol.Preco6];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco6, value); }
            }
            /// <summary>
            /// Oitavo Preço do artigo
            /// </summary>
            public decimal Preco7
            {
                get
                {
                    object o = m_r[(int)ECol.Preco7];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco7, value); }
            }
            /// <summary>
            /// Nono Preço do artigo
            /// </summary>
            public decimal Preco8
            {
                get
                {
                    object o = m_r[(int)ECol.Preco8];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco8, value); }
            }
            /// <summary>
            /// Decimo Preço do artigo
            /// </summary>
            public decimal Preco9
            {
                get
                {
                    object o = m_r[(int)ECol.Preco9];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Preco9, value); }
            }
            /// <summary>
            /// Preço de custo do artigo
            /// </summary>
            public decimal PrecoCusto
            {
                get
                {
                    object o = m_r[(int)ECol.PrecoCusto];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.PrecoCusto, value); }
            }
            /// <summary>
            /// Flags: StkFlags enumera os bits Flags possíveis.
            /// </summary>
            public Int16 Flags {
                get {
                    object o = m_r[(int)ECol.Flags];
                    // Read as Int16 from the SMALLINT column; the flag helpers reinterpret it as
                    // ushort before testing bits.
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.Flags, value); }
            }
            /// <summary>
            /// Quantidade em stock do artigo.
            /// </summary>
            public decimal Qtd
            {
                get {
                    object o = m_r[(int)ECol.Qtd];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.Qtd, value); }
            }
            /// <summary>
            /// Quantidade no armazém de alternativa.
            /// </summary>
            public decimal QtdA
            {
                get {
                    object o = m_r[(int)ECol.QtdA];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdA, value); }
            }
            /// <summary>
            /// Taxa de IVA associada ao artigo que está em uso na lista de preço corrente esta taxa é actualizada na leitura do artigo na tabela StkLstPrc.
            /// </summary>
            public Int16 TxIVA
            {
                get {
                    object o = m_r[(int)ECol.TxIVA];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.TxIVA, value); }
            }
            /// <summary>
            /// Tipo de artigo S-Serviço, P-Produto.
            /// </summary>
            public Int16 TpArt
            {
                get {
                    object o = m_r[(int)ECol.TpArt];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.TpArt, value); }
            }
            /// <summary>
            /// Tabela de campos adicionais definidos para o artigo.
            /// </summary>
            public byte TabCpAdicArt
            {
                get {
                    object o = m_r[(int)ECol.TabCpAdicArt];
                    if (o != DBNull.Value) return Convert.ToByte(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.TabCpAdicArt, value); }
            }
            /// <summary>
            /// Tabela com campos adicionais dos agregados do artigo.
            /// </summary>
            public byte TabCpAdicAgr
            {
                get {
                    object o = m_r[(int)ECol.TabCpAdicAgr];
                    if (o != DBNull.Value) return Convert.ToByte(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.TabCpAdicAgr, value); }
            }
            /// <summary>
            /// Nivel da familia a que este artigo pertence
            /// </summary>
            public byte NivFam
            {
                get {
                    object o = m_r[(int)ECol.NivFam];
                    if (o != DBNull.Value) return Convert.ToByte(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.NivFam, value); }
            }
            /// <summary>
            /// Quantidade na unidade de embalagem
            /// </summary>
            public decimal QtdEmb
            {
                get
                {
                    object o = m_r[(int)ECol.QtdEmb];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdEmb, value); }
            }
            /// <summary>
            /// Identifica qual é o tipo de venda para o artigo. Venda normal(0), Venda por grosso(1), Venda de retalho(2), Venda em ofertas(3)
            /// </summary>
            public Int16 TpMovAuto
            {
                get {
                    object o = m_r[(int)ECol.TpMovAuto];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.TpMovAuto, value); }
            }
            /// <summary>
            /// Código do movimento que associa a este artigo
            /// </summary>
            public string CodMovAuto
            {
                get {
                    object o = m_r[(int)ECol.CodMovAuto];
                    // NULL reads as an empty string, which HasCodMovAuto counts as having no
                    // automatic movement code.
                    if (o != DBNull.Value) return Convert.ToString(o);
                    else return string.Empty;
                }
                set { m_r.SetValue((int)ECol.CodMovAuto, value); }
            }
            /// <summary>
            /// Quantidade mínima para ficar activo o movimento da oferta nas vendas
            /// </summary>
            public decimal MultQtdOferta
            {
                get
                {
                    object o = m_r[(int)ECol.MultQtdOferta];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.MultQtdOferta, value); }
            }
            /// <summary>
            /// Quantidade a Oferecer com o movimento de oferta nas vendas
            /// </summary>
            public decimal QtdOferta
            {
                get
                {
                    object o = m_r[(int)ECol.QtdOferta];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdOferta, value); }
            }
            /// <summary>
            /// Quantidade em stock do artigo ao qual se subtrai a quantidade expedida nas vendas, e não guias.
            /// </summary>
            public long QtdLog
            {
                get
                {
                    object o = m_r[(int)ECol.QtdLog];
                    // Convert.ToInt64 matches the BIGINT column; NULL reads as 0L.
                    if (o != DBNull.Value) return Convert.ToInt64(o);
                    else return 0L;
                }
                set { m_r.SetValue((int)ECol.QtdLog, value); }
            }

            /// <summary>
            /// Quantidade em stock do artigo menos as quantidades pendentes de processar no pda (Vendas e Guias de Transporte).
            /// </summary>
            public decimal QtdOffline
            {
                get { object o = m_r[(int)ECol.QtdOffline]; if (o != DBNull.Value) return Convert.ToDecimal(o); else return 0M; }
                set { m_r.SetValue((int)ECol.QtdOffline, value); }
            }

            /// <summary>
            /// Classe SAFT.
            /// P-Produto (DEFAULT), S-Serviço, O-Outros, I-Impostos.
            /// </summary>
            public short SAFT_PT
            {
                // A NULL reads as 0, which matches no eClassSAFT member, so IsProduto, IsServico,
                // IsImposto and IsOutros all return false for it.
                get { object o = m_r[(int)ECol.SAFT_PT]; if (o != DBNull.Value) return Convert.ToInt16(o); else return 0; }
                set { m_r.SetValue((int)ECol.SAFT_PT, value); }
            }
            /// <summary>
            /// Numero da fórmula para cálculo dos movimentos de stock para o artigo.
            /// </summary>
            public short NrFormulaMovimentacao
            {
                get
                {
                    object o = m_r[(int)ECol.NrFormulaMovimentacao];
                    if (o != DBNull.Value) return Convert.ToInt16(o);
                    else return 0;
                }
                set { m_r.SetValue((int)ECol.NrFormulaMovimentacao, value); }
            }
            /// <summary>
            /// Código para imagem do Artigo
            /// </summary>
            public System.IO.MemoryStream Img
            {
                get
                {
                    object o = m_r[(int)ECol.Img];
                    // Any non-NULL value is cast directly to a byte array, and a new stream over
                    // it is built on each read, starting at Position 0.
                    if (o != DBNull.Value) return new System.IO.MemoryStream((byte[])o);
                    else return null;
                }
                // A null stream stores null in the record. Otherwise the stream's contents are
                // stored.
                set { m_r.SetValue((int)ECol.Img, value == null ? null : value.ToArray()); }
            }
            /// <summary>
            /// Same DBNull-to-0M pattern as the price getters, for position 36; QtdMed1 to QtdMed6
            /// follow at 37 to 42.
            /// </summary>
            public decimal QtdMed0
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed0];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed0, value); }
            }
            public decimal QtdMed1
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed1];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed1, value); }
            }
            public decimal QtdMed2
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed2];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed2, value); }
            }
            public decimal QtdMed3
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed3];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed3, value); }
            }
            public decimal QtdMed4
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed4];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed4, value); }
            }
            public decimal QtdMed5
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed5];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed5, value); }
            }
            public decimal QtdMed6
            {
                get
                {
                    object o = m_r[(int)ECol.QtdMed6];
                    if (o != DBNull.Value) return Convert.ToDecimal(o);
                    else return 0M;
                }
                set { m_r.SetValue((int)ECol.QtdMed6, value); }
            }
            #endregion 

            /// <summary>
            /// Devolve o preco associado ao indice.
            /// </summary>
            /// <returns></returns>
            public decimal GetPrecoArtigo(Int16 index)
            {
                // Index 0 to 9 selects Preco0 to Preco9; any other value, negative or above 9,
                // falls back to Preco0, so index 12 returns Preco0. PrecoCusto cannot be reached
                // through this method.
                switch (index)
                {
                    case 0: return Preco0;
                    case 1: return Preco1;
                    case 2: return Preco2;
                    case 3: return Preco3;
                    case 4: return Preco4;
                    case 5: return Preco5;
                    case 6: return Preco6;
                    case 7: return Preco7;
                    case 8: return Preco8;
                    case 9: return Preco9;
                    default: return Preco0;
                }
            }
            /// <summary>
            /// O artigo tem movimento automatico?
            /// </summary>
            /// <returns></returns>
            public bool HasMovAuto()
            {
                // Needs a non-empty CodMovAuto and either wholesale or retail type, or the offers
                // type with both MultQtdOferta and QtdOferta non-zero. Example: TpMovAuto 3, a
                // code present, MultQtdOferta 10 and QtdOffer 0 gives false; TpMovAuto 0 gives
                // false whatever the other fields hold.
                return HasCodMovAuto() 
                    && (HasMovGrosso() || HasMovRetalho() || (HasMovOfertas() && HasMultQtdOferta() && HasQtdOferta()));
            }

            public bool HasMovGrosso()
            {
                // Compares against 1, the Grosso value; the retail, offers and none checks below
                // compare against 2, 3 and 0.
                return this.TpMovAuto == (short)TpMovimento.Grosso;
            }
            public bool HasMovRetalho()
            {
                return this.TpMovAuto == (short)TpMovimento.Retalho;
            }
            public bool HasMovOfertas()
            {
                return this.TpMovAuto == (short)TpMovimento.Ofertas;
            }
            public bool HasMovNone()
            {
                return this.TpMovAuto == (short)TpMovimento.None;
            }

            public bool HasCodMovAuto()
            {
                // Only null or an empty string counts as missing, so a code made only of spaces
                // still counts as present.
                return !string.IsNullOrEmpty(this.CodMovAuto);
            }
            public bool HasMultQtdOferta()
            {
                // Exact decimal comparison, so even 0.00001 counts as set.
                return this.MultQtdOferta != 0M;
            }
            public bool HasQtdOferta()
            {
                return this.QtdOferta != 0M;
            }
            public bool IsProduto()
            {
                // True only for SAFT_PT equal to 1.
                return (SAFT_PT == (short)eClassSAFT.P); 
            }
            public bool IsServico()
            {
                return (SAFT_PT == (short)eClassSAFT.S); 
            }
            public bool IsImposto()
            {
                return (SAFT_PT == (short)eClassSAFT.I); 
            }
            public bool IsOutros()
            {
                return (SAFT_PT == (short)eClassSAFT.O);
            }
            /// <summary>
            /// Suspenso?
            /// </summary>
            /// <returns></returns>
            public bool IsSuspenso()
            {
                // Casting the Int16 flags to ushort keeps the same 16 bits, so a negative Flags
                // value still tests correctly.
                return IsSuspenso((ushort)this.Flags);
            }
            /// <summary>
            /// Suspenso?
            /// </summary>
            /// <returns></returns>
            public static bool IsSuspenso(ushort flag)
            {
                // Tests position 5, STKSuspenso, the same bit that APFlag.Bloqueado names.
                return MUtil.GetBit(flag, (ushort)TBLArt.StkFlags.STKSuspenso);
            }
            /// <summary>
            /// Requer controlo por número de série?
            /// </summary>
            /// <returns></returns>
            public bool HasNrSerieFlag()
            {
                return HasNrSerieFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Requer controlo por número de série?
            /// </summary>
            /// <param name="flag">flag</param>
            /// <returns></returns>
            public static bool HasNrSerieFlag(ushort flag)
            {
                // Tests position 0; FMCtrl gives this bit priority over every other control.
                return MUtil.GetBit(flag, (ushort)TBLArt.StkFlags.STKCtrlNSeri);
            }
            /// <summary>
            /// Requer detalhe de lote?
            /// </summary>
            /// <returns></returns>
            public bool HasLoteFlag()
            {
                return HasLoteFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Requer detalhe de lote?
            /// </summary>
            /// <param name="flag"></param>
            /// <returns>True ou False</returns>
            public static bool HasLoteFlag(ushort flag)
            {
                // Tests position 1, without regard to the STKMainCtrlLote bit at position 6.
                return MUtil.GetBit(flag, (ushort)TBLArt.StkFlags.STKCtrlLotes);
            }
            /// <summary>
            /// Requer detalhe de datas de validade?
            /// </summary>
            /// <returns>True ou False</returns>
            public bool HasDtValFlag()
            {
                return HasDtValFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Requer detalhe de datas de validade?
            /// </summary>
            /// <param name="flag"></param>
            /// <returns>True ou False</returns>
            public static bool HasDtValFlag(ushort flag)
            {
                // Tests position 2, without regard to the STKMainCtrlDtVal bit at position 7.
                return MUtil.GetBit(flag, (ushort)TBLArt.StkFlags.STKCtrlDtVal);
            }
            /// <summary>
            /// Requer detalhe de produto qualidade alterável?
            /// </summary>
            /// <returns>True ou False</returns>
            public bool HasQtdAFlag()
            {
                return HasQtdAFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Requer detalhe de produto qualidade alterável?
            /// </summary>
            /// <param name="flag"></param>
            /// <returns>True ou False</returns>
            public static bool HasQtdAFlag(ushort flag)
            {
                // Tests position 3, STKCtrlQtAlt.
                return MUtil.GetBit(flag, (ushort)TBLArt.StkFlags.STKCtrlQtAlt);
            }
            /// <summary>
            /// Tem algum controlo de detalhe de stock activo (número de série, lote, data de validade ou qualidade alterável)?
            /// </summary>
            /// <returns>True ou False</returns>
            public bool HasActiveFlag()
            {
                return HasActiveFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Tem algum controlo de detalhe de stock activo (número de série, lote, data de validade ou qualidade alterável)?
            /// </summary>
            /// <param name="flag"></param>
            /// <returns>True ou False</returns>
            public static bool HasActiveFlag(ushort flag)
            {
                // True when any of positions 0 to 3 is set; flags with only STKTpDscnt or
                // STKSuspenso set give false.
                return (HasNrSerieFlag(flag) || HasLoteFlag(flag) || HasDtValFlag(flag) || HasQtdAFlag(flag));
            }
            /// <summary>
            /// Requer digitação de detalhe do movimento de stocks (número de série, lote ou data de validade)?
            /// </summary>
            /// <returns>True ou False</returns>
            public bool HasAgrFlag()
            {
                return HasAgrFlag((ushort)this.Flags);
            }
            /// <summary>
            /// Requer digitação de detalhe do movimento de stocks (número de série, lote ou data de validade)?
            /// </summary>
            /// <param name="flag"></param>
            /// <returns>True ou False</returns>
            public static bool HasAgrFlag(ushort flag)
            {
                // Covers positions 0 to 2 only, so flags with just STKCtrlQtAlt set make
                // HasActiveFlag true but this method false.
                return (HasNrSerieFlag(flag) || HasLoteFlag(flag) || HasDtValFlag(flag));
            }
            /// <summary>
            /// Artigo tem quantidades medida?
            /// </summary>
            /// <returns></returns>
            public bool HasQtdMed()
            {
                // True as soon as any of QtdMed1 through QtdMed6 differs from zero, using exact
                // decimal comparison.
                return (this.QtdMed1 != 0M || this.QtdMed2 != 0M || this.QtdMed3 != 0M || 
                    this.QtdMed4 != 0M || this.QtdMed5 != 0M || this.QtdMed6 != 0M);
            }
        }
    }
}
