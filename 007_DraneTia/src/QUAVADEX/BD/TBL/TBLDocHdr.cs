/*
 * Describes the document-header table TBL_DocFch: its SQL column names, column definitions,
 * indexes, foreign keys, listing queries and step-by-step schema upgrades. A TBLDocHdr instance
 * holds one row's values in the inherited Fields array, indexed by ECol. Init fills that array and
 * must run before any property is read. Record is a separate, lighter view over one row already
 * read into an IDataRecordEx, addressed by the same ECol ordinals. It turns DBNull into defaults,
 * checks string lengths and, unless the row is marked as imported, recomputes VAT amounts and the
 * document total whenever a taxable base is set. Both views store discounts as a short holding
 * hundredths of a percent.
 */
using System;
using System.Data;
using System.IO;
using pt.belsavia.mobile.lib.Util;
using Microsoft.WindowsCE.Forms;



namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// The Fields array and the m_db connection used below are inherited from TBLBase. Every
    /// property getter and setter in this class goes through Fields[(int)ECol.X], so the slot each
    /// Field lands in during Init decides which column a property reads.
    /// </summary>
    public class TBLDocHdr : TBLBase
    {
        #region Nomes usados no SQL escrito à mão
        /// <summary>
        /// The new modifier hides a TableName member of the base class, so TBLDocHdr.TableName
        /// gives TBL_DocFch. FieldNames only inherits the Col constants, so FieldNames.AI_Doc and
        /// Col.AI_Doc are the same string.
        /// </summary>
        public new const string TableName = NAME;
        public class FieldNames : Col { }
        #endregion

        /// <summary>
        /// Every money and VAT-amount column is declared DECIMAL(15,5): 15 digits in all, 5 after
        /// the decimal point, which leaves 10 before it. The V9 upgrade writes the literals 15 and
        /// 5 instead of these constants, so changing them here does not change what that upgrade
        /// applies.
        /// </summary>
        public const byte PRECISION = 15;
        public const byte SCALE = 5;

        /// <summary>
        /// These limits are used twice: as the NVARCHAR sizes in Init and V21, and as the checks in
        /// Record's Obs, Signature and CodAT setters. For example, a 21-character observation is
        /// rejected with the MAXLEN_OBS message, while one of 20 characters is accepted.
        /// </summary>
        public const short MAXLEN_OBS = 20;
        public const short MAXLEN_SIGN = 200;
        public const short MAXLEN_COD_GUIA_TRANSP = 200;

        /// <summary>
        /// The value must equal the number of ECol members, 41 (ordinals 0 to 40), because Init
        /// writes one Field at each ECol ordinal and the highest ordinal, CodRegul, is 40.
        /// </summary>
        private const int MAX_COLUMNS = 41;

        /// <summary>
        /// Used as the table name in every generated statement and as the prefix of each field
        /// alias. For example, the alias of AI_Doc becomes TBL_DocFchAI_Doc.
        /// </summary>
        public const string NAME = "TBL_DocFch";

        /// <summary>
        /// Index names. QryIDX creates all of them except IX_PK. The V4 upgrade creates the five
        /// indexes whose names end in Deleted on databases that already existed before that
        /// version.
        /// </summary>
        public const string IX_PK = "PK_TBL_DocFch";
        public const string IX_TpDocNrDoc = "IX_TpDocNrDoc";
        public const string IX_AI_Doc_Deleted = "IX_AI_DocDeleted";
        public const string IX_TpDocNrDocDeleted = "IX_TpDocNrDocDeleted";
        public const string IX_Deleted = "IX_Deleted";
        public const string IX_DtDoc_Deleted = "IX_DtDocumDeleted";
        public const string IX_AI_Terc_Deleted = "IX_AI_TercDeleted";

        /// <summary>
        /// This index covers AI_Doc and Anulado. It is created by QryIDX for new tables and by the
        /// V16 upgrade when the Anulado column is added.
        /// </summary>
        public const string IX_AI_Doc_Anulado = "IX_AI_DocAnulado";

        /// <summary>
        /// ERR values select a message in ERR_MSG. Flgs values are bit positions inside the Flags
        /// column, so ManualCodAT, whose value is 0, is bit 0.
        /// </summary>
        public enum ERR : short { MAXLEN_OBS, MAXLEN_SIGN, MAXLEN_COD_GUIA_TRANSP }
        public enum Flgs : int { ManualCodAT }

        /// <summary>
        /// Builds the Portuguese length-limit message for a code, appending the matching MAXLEN
        /// constant. For example, ERR.MAXLEN_SIGN gives the signature text followed by 200.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_OBS:
                    return "O tamanho máximo da observação é " + MAXLEN_OBS;
                case ERR.MAXLEN_SIGN:
                    return "O tamanho máximo da assinatura é " + MAXLEN_SIGN;
                case ERR.MAXLEN_COD_GUIA_TRANSP:
                    return "O tamanho máximo do código AT é " + MAXLEN_COD_GUIA_TRANSP;
                default:
                    // Reached only when a short that matches no ERR member is cast to ERR. The
                    // caller then gets an ArgumentException instead of a message.
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }

        /// <summary>
        /// SQL column names. Several differ from the property and ECol names, so hand-written SQL
        /// must use these constants rather than the property names.
        /// </summary>
        public class Col
        {
            public const string AI_Doc = "AI_Doc";
            public const string AI_Terc = "AI_Terc";
            public const string DtDocum = "DtDocum";
            public const string DtLimite = "DtLimite";
            public const string NrArm = "NrArm";
            public const string TpDoc = "TpDoc";
            public const string NrDoc = "NrDoc";
            public const string CPag = "CPag";
            public const string MExp = "MExp";
            public const string MPag = "MPag";
            /// <summary>
            /// The column behind the Descnt property and ECol.Descnt is named Desconto, and the one
            /// behind Descnt1 is named Desconto1.
            /// </summary>
            public const string Descont = "Desconto";

            public const string Descnt1 = "Desconto1";
            public const string TotBruto = "TotBruto";

            public const string TotDoc = "TotDoc";
            public const string TxIva0 = "TxIva0";
            public const string TxIva1 = "TxIva1";
            public const string TxIva2 = "TxIva2";
            public const string TxIva3 = "TxIva3";
            public const string TxIva4 = "TxIva4";
            public const string IvaIncid0 = "IvaIncid0";
            public const string IvaIncid1 = "IvaIncid1";
            public const string IvaIncid2 = "IvaIncid2";
            public const string IvaIncid3 = "IvaIncid3";
            public const string IvaIncid4 = "IvaIncid4";
            public const string IvaValor0 = "IvaValor0";
            public const string IvaValor1 = "IvaValor1";
            public const string IvaValor2 = "IvaValor2";
            public const string IvaValor3 = "IvaValor3";
            public const string IvaValor4 = "IvaValor4";
            public const string Obs = "Obs";
            public const string Signature = "Signature";
            public const string SystemEntryDate = "SystemEntryDate";
            public const string SystemEntryTime = "SystemEntryTime";
            public const string SignatureVersion = "SignatureVersion";
            public const string SignatureImage = "SignatureImage";
            public const string Deleted = "Deleted";

            public const string AltAddrssCli = "AltAddrssCli";

            public const string Anulado = "Anulado";
            /// <summary>
            /// The CodAT property reads and writes a column named CodGuiaTransp.
            /// </summary>
            public const string CodAT = "CodGuiaTransp";
            public const string Flags = "Flags";

            public const string CodRegul = "CodRegul";
        }

        /// <summary>
        /// Ordinals shared by the Fields array and by Record's reads from the data record. Record
        /// reads m_r[(int)ECol.X], so the columns of a row passed to Record must come back in this
        /// order. This holds for SELECT * only while the table's physical column order matches this
        /// enum.
        /// </summary>
        public enum ECol : int
        {
            AI_Doc,
            AI_Terc,
            DtDocum,
            DtLimite,
            NrArm,
            TpDoc,
            NrDoc,
            CPag,
            MExp,
            MPag,
            TxIva0,
            TxIva1,
            TxIva2,
            TxIva3,
            TxIva4,
            IvaIncid0,
            IvaIncid1,
            IvaIncid2,
            IvaIncid3,
            IvaIncid4,
            IvaValor0,
            IvaValor1,
            IvaValor2,
            IvaValor3,
            IvaValor4,
            Descnt,
            TotBruto,
            TotDoc,
            Obs,
            Signature,
            SystemEntryDate,
            SystemEntryTime,
            SignatureVersion,
            SignatureImage,
            Deleted,

            /// <summary>
            /// These members follow the order in which the upgrades append their columns: Descnt1
            /// and AltAddrssCli in V12, Anulado in V16, CodAT in V21, Flags in V25 and CodRegul in
            /// V26. Deleted, added by V4, sits just before them. A new column belongs at the end of
            /// this enum, with a matching upgrade case.
            /// </summary>
            Descnt1,
            AltAddrssCli,
            Anulado,
            CodAT,
            Flags,
            CodRegul
        }

        /// <summary>
        /// Values of the Deleted column, whose constant FALSE also serves as the default for
        /// Anulado. PEND is neither FALSE nor TRUE, so the listing queries still return such rows,
        /// and Record.IsDeleted reports them as deleted.
        /// </summary>
        public enum eDeleted : short
        {
            FALSE = 0,
            TRUE = 1,
            PEND = 2
        }

        /// <summary>
        /// Does not call Init, so no Field has been assigned yet. Init must be called before any
        /// property is used.
        /// </summary>
        public TBLDocHdr()
            : base(NAME, MAX_COLUMNS)
        {
        }

        /// <summary>
        /// Stores the connection and builds every Field at once, leaving the row at its reset
        /// values.
        /// </summary>
        public TBLDocHdr(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        /// <summary>
        /// Rebuilds the whole column set on each call, replacing any Field already stored and
        /// resetting all values. Fields are built in source order, but each one is placed by its
        /// ECol ordinal. That is why Descnt, defined right after MPag, lands at index 25.
        /// </summary>
        public override void Init(BD_Base db)
        {
            m_db = db;

            // AI_Doc is the only field marked as both primary key and auto-increment. Its
            // definition carries IDENTITY and no DEFAULT.
            Field f = new Field();
            f.Name = Col.AI_Doc;
            f.Alias = NAME + Col.AI_Doc;
            f.Type = System.Data.SqlDbType.BigInt;
            f.IsPkey = true;
            f.IsAI = true;
            f.ExtensiveType = string.Format("{0} BIGINT IDENTITY", f.Name);
            // Every field follows this pattern: the name comes from Col, the alias is NAME plus
            // that name, then the SqlDbType is set, then a column-definition fragment is built,
            // then the Field is stored at its ECol index.
            Fields[(int)ECol.AI_Doc] = f;

            f = new Field();
            f.Name = Col.AI_Terc;
            f.Alias = NAME + Col.AI_Terc;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Terc] = f;

            f = new Field();
            f.Name = Col.DtDocum;
            f.Alias = NAME + Col.DtDocum;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.DtDocum] = f;

            f = new Field();
            f.Name = Col.DtLimite;
            f.Alias = NAME + Col.DtLimite;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.DtLimite] = f;

            f = new Field();
            f.Name = Col.NrArm;
            f.Alias = NAME + Col.NrArm;
            f.Type = System.Data.SqlDbType.Int;
            f.ExtensiveType = string.Format("{0} INT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.NrArm] = f;

            f = new Field();
            f.Name = Col.TpDoc;
            f.Alias = NAME + Col.TpDoc;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TpDoc] = f;

            f = new Field();
            f.Name = Col.NrDoc;
            f.Alias = NAME + Col.NrDoc;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.NrDoc] = f;

            f = new Field();
            f.Name = Col.CPag;
            f.Alias = NAME + Col.CPag;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.CPag] = f;

            f = new Field();
            f.Name = Col.MExp;
            f.Alias = NAME + Col.MExp;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.MExp] = f;

            f = new Field();
            f.Name = Col.MPag;
            f.Alias = NAME + Col.MPag;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.MPag] = f;

            // The discount is a SMALLINT column even though its property is decimal. The property
            // scales by 100, so this column holds hundredths of a percent.
            f = new Field();
            f.Name = Col.Descont;
            f.Alias = NAME + Col.Descont;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Descnt] = f;

            // The money and base columns copy PRECISION and SCALE into the Field before
            // formatting, so their definitions read DECIMAL(15,5) NOT NULL DEFAULT '0'.
            f = new Field();
            f.Name = Col.TotBruto;
            f.Alias = NAME + Col.TotBruto;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.TotBruto] = f;

            f = new Field();
            f.Name = Col.TotDoc;
            f.Alias = NAME + Col.TotDoc;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.TotDoc] = f;

            f = new Field();
            f.Name = Col.TxIva0;
            f.Alias = NAME + Col.TxIva0;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TxIva0] = f;

            f = new Field();
            f.Name = Col.TxIva1;
            f.Alias = NAME + Col.TxIva1;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TxIva1] = f;

            f = new Field();
            f.Name = Col.TxIva2;
            f.Alias = NAME + Col.TxIva2;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TxIva2] = f;

            f = new Field();
            f.Name = Col.TxIva3;
            f.Alias = NAME + Col.TxIva3;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TxIva3] = f;

            f = new Field();
            f.Name = Col.TxIva4;
            f.Alias = NAME + Col.TxIva4;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.TxIva4] = f;

            f = new Field();
            f.Name = Col.IvaIncid0;
            f.Alias = NAME + Col.IvaIncid0;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaIncid0] = f;

            f = new Field();
            f.Name = Col.IvaIncid1;
            f.Alias = NAME + Col.IvaIncid1;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaIncid1] = f;

            f = new Field();
            f.Name = Col.IvaIncid2;
            f.Alias = NAME + Col.IvaIncid2;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaIncid2] = f;

            f = new Field();
            f.Name = Col.IvaIncid3;
            f.Alias = NAME + Col.IvaIncid3;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaIncid3] = f;

            f = new Field();
            f.Name = Col.IvaIncid4;
            f.Alias = NAME + Col.IvaIncid4;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaIncid4] = f;

            f = new Field();
            f.Name = Col.IvaValor0;
            f.Alias = NAME + Col.IvaValor0;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaValor0] = f;

            f = new Field();
            f.Name = Col.IvaValor1;
            f.Alias = NAME + Col.IvaValor1;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaValor1] = f;

            f = new Field();
            f.Name = Col.IvaValor2;
            f.Alias = NAME + Col.IvaValor2;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaValor2] = f;

            f = new Field();
            f.Name = Col.IvaValor3;
            f.Alias = NAME + Col.IvaValor3;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaValor3] = f;

            f = new Field();
            f.Name = Col.IvaValor4;
            f.Alias = NAME + Col.IvaValor4;
            f.Type = System.Data.SqlDbType.Decimal;
            f.Precision = PRECISION;
            f.Scale = SCALE;
            f.ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", f.Name, f.Precision, f.Scale);
            Fields[(int)ECol.IvaValor4] = f;

            // Obs, Signature and CodAT are the only text columns. Their definitions carry no NOT
            // NULL or DEFAULT, unlike the numeric columns.
            f = new Field();
            f.Name = Col.Obs;
            f.Alias = NAME + Col.Obs;
            f.Type = System.Data.SqlDbType.NVarChar;
            f.Size = MAXLEN_OBS;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Obs] = f;

            f = new Field();
            f.Name = Col.Signature;
            f.Alias = NAME + Col.Signature;
            f.Type = System.Data.SqlDbType.NVarChar;
            f.Size = MAXLEN_SIGN;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Signature] = f;

            f = new Field();
            f.Name = Col.SystemEntryDate;
            f.Alias = NAME + Col.SystemEntryDate;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.SystemEntryDate] = f;

            f = new Field();
            f.Name = Col.SystemEntryTime;
            f.Alias = NAME + Col.SystemEntryTime;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.SystemEntryTime] = f;

            f = new Field();
            f.Name = Col.SignatureVersion;
            f.Alias = NAME + Col.SignatureVersion;
            f.Type = System.Data.SqlDbType.Int;
            f.ExtensiveType = string.Format("{0} INT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.SignatureVersion] = f;

            // SignatureImage is declared IMAGE with no NOT NULL. ResetFields stores DBNull in it
            // through the SignatureImage setter.
            f = new Field();
            f.Name = Col.SignatureImage;
            f.Alias = NAME + Col.SignatureImage;
            f.Type = System.Data.SqlDbType.Image;
            f.ExtensiveType = string.Format("{0} IMAGE", f.Name);
            Fields[(int)ECol.SignatureImage] = f;

            f = new Field();
            f.Name = Col.Deleted;
            f.Alias = NAME + Col.Deleted;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Deleted] = f;

            f = new Field();
            f.Name = Col.Descnt1;
            f.Alias = NAME + Col.Descnt1;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Descnt1] = f;

            f = new Field();
            f.Name = Col.AltAddrssCli;
            f.Alias = NAME + Col.AltAddrssCli;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.AltAddrssCli] = f;

            f = new Field();
            f.Name = Col.Anulado;
            f.Alias = NAME + Col.Anulado;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Anulado] = f;

            // The size comes from MAXLEN_COD_GUIA_TRANSP, the same constant the V21 upgrade uses
            // when it adds this column, so new and upgraded tables get the same NVARCHAR(200).
            f = new Field();
            f.Name = Col.CodAT;
            f.Alias = NAME + Col.CodAT;
            f.Type = System.Data.SqlDbType.NVarChar;
            f.Size = MAXLEN_COD_GUIA_TRANSP;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.CodAT] = f;

            f = new Field();
            f.Name = Col.Flags;
            f.Alias = NAME + Col.Flags;
            f.Type = System.Data.SqlDbType.BigInt;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Flags] = f;

            f = new Field();
            f.Name = Col.CodRegul;
            f.Alias = NAME + Col.CodRegul;
            f.Type = System.Data.SqlDbType.SmallInt;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.CodRegul] = f;

            // AddParameters runs only after every Field is assigned, and ResetFields runs last.
            // ResetFields writes through the properties, which index into Fields, so it needs
            // every slot filled first.
            AddParameters();
            ResetFields();
        }

        /// <summary>
        /// Puts every column back to its default through the typed properties, so each Value is
        /// boxed as the type its getter later unboxes. Numbers become zero, Obs and Signature
        /// become "", CodAT becomes string.Empty, SignatureImage becomes DBNull, and Deleted and
        /// Anulado become FALSE.
        /// </summary>
        public override void ResetFields()
        {
            AI_Doc = 0L;
            AI_Terc = 0L;
            DtDocum = 0L;
            DtLimite = 0L;
            // NrArm is assigned an int and CPag a short. This matters because the getters unbox
            // with an exact cast, such as (int) or (short).
            NrArm = 0;
            TpDoc = 0L;
            NrDoc = 0L;
            CPag = 0;
            MExp = 0;
            MPag = 0;
            // Goes through the Descnt setter, which stores (short)0 rather than a decimal.
            Descnt = 0M;
            Descnt1 = 0M;
            TotBruto = 0M;
            TotDoc = 0M;
            TxIva0 = 0;
            TxIva1 = 0;
            TxIva2 = 0;
            TxIva3 = 0;
            TxIva4 = 0;
            IvaIncid0 = 0M;
            IvaIncid1 = 0M;
            IvaIncid2 = 0M;
            IvaIncid3 = 0M;
            IvaIncid4 = 0M;
            IvaValor0 = 0M;
            IvaValor1 = 0M;
            IvaValor2 = 0M;
            IvaValor3 = 0M;
            IvaValor4 = 0M;
            Obs = "";
            Signature = "";
            SystemEntryDate = 0L;
            SystemEntryTime = 0L;
            SignatureVersion = 0;
            // Passing null makes the SignatureImage setter store DBNull.Value, which the getter
            // turns back into null.
            SignatureImage = null;
            Deleted = (short)eDeleted.FALSE;
            Descnt1 = 0M;
            AltAddrssCli = 0L;
            Anulado = (short)eDeleted.FALSE;
            CodAT = string.Empty;
            // Flags is a long property, so the int literal is widened before boxing, and the
            // getter's (long) cast succeeds.
            Flags = 0;
            CodRegul = 0;
        }

        /// <summary>
        /// Each getter unboxes Value with an exact cast. A Value boxed as any other type, for
        /// example an int in a long column, throws InvalidCastException on read. Assigning through
        /// these setters keeps the boxed types consistent.
        /// </summary>
        public long AI_Doc
        {
            get { return (long)Fields[(int)ECol.AI_Doc].Value; }
            set { Fields[(int)ECol.AI_Doc].Value = value; }
        }

        public long AI_Terc
        {
            get { return (long)Fields[(int)ECol.AI_Terc].Value; }
            set { Fields[(int)ECol.AI_Terc].Value = value; }
        }

        public long DtDocum
        {
            get { return (long)Fields[(int)ECol.DtDocum].Value; }
            set { Fields[(int)ECol.DtDocum].Value = value; }
        }

        public long DtLimite
        {
            get { return (long)Fields[(int)ECol.DtLimite].Value; }
            set { Fields[(int)ECol.DtLimite].Value = value; }
        }

        public int NrArm
        {
            get { return (int)Fields[(int)ECol.NrArm].Value; }
            set { Fields[(int)ECol.NrArm].Value = value; }
        }

        public long TpDoc
        {
            get { return (long)Fields[(int)ECol.TpDoc].Value; }
            set { Fields[(int)ECol.TpDoc].Value = value; }
        }

        public long NrDoc
        {
            get { return (long)Fields[(int)ECol.NrDoc].Value; }
            set { Fields[(int)ECol.NrDoc].Value = value; }
        }

        public short CPag
        {
            get { return (short)Fields[(int)ECol.CPag].Value; }
            set { Fields[(int)ECol.CPag].Value = value; }
        }

        public short MExp
        {
            get { return (short)Fields[(int)ECol.MExp].Value; }
            set { Fields[(int)ECol.MExp].Value = value; }
        }

        public short MPag
        {
            get { return (short)Fields[(int)ECol.MPag].Value; }
            set { Fields[(int)ECol.MPag].Value = value; }
        }

        /// <summary>
        /// The stored value is in hundredths of a percent, so 1250 reads as 12.5 and 50 as 0.5.
        /// </summary>
        public decimal Descnt
        {
            get
            {
                short desconto = (short)Fields[(int)ECol.Descnt].Value;
                return desconto * .01M;
            }

            // Multiplying by 100 and casting truncates toward zero, so 12.345 is stored as 1234
            // and reads back as 12.34. Values above 327.67 or below -327.68 do not fit in a short,
            // and the decimal-to-short cast throws OverflowException.
            set { Fields[(int)ECol.Descnt].Value = (short)(value * 100); }
        }

        /// <summary>
        /// Uses the same hundredths-of-a-percent encoding as Descnt: setting 7.5 stores 750.
        /// </summary>
        public decimal Descnt1
        {
            get
            {
                short desconto = (short)Fields[(int)ECol.Descnt1].Value;
                return desconto * .01M;
            }

            set { Fields[(int)ECol.Descnt1].Value = (short)(value * 100); }
        }

        /// <summary>
        /// Passes the two discounts to DocLan.DescComposto as an array, always in the order Descnt,
        /// then Descnt1. Record.DescontoTotal does the same.
        /// </summary>
        public decimal DescontoTotal
        {
            get { return DocLan.DescComposto(new decimal[] { Descnt, Descnt1 }); }
        }

        public decimal TotBruto
        {
            get { return (decimal)Fields[(int)ECol.TotBruto].Value; }
            set { Fields[(int)ECol.TotBruto].Value = value; }
        }

        public decimal TotDoc
        {
            get { return (decimal)Fields[(int)ECol.TotDoc].Value; }
            set { Fields[(int)ECol.TotDoc].Value = value; }
        }

        /// <summary>
        /// Returns the stored short unchanged. Record's TxIva getters instead divide values above
        /// 100 by 100, so the two views can report different rates for the same stored number.
        /// </summary>
        public short TxIva0
        {
            get { return (short)Fields[(int)ECol.TxIva0].Value; }
            set { Fields[(int)ECol.TxIva0].Value = value; }
        }

        public short TxIva1
        {
            get { return (short)Fields[(int)ECol.TxIva1].Value; }
            set { Fields[(int)ECol.TxIva1].Value = value; }
        }

        public short TxIva2
        {
            get { return (short)Fields[(int)ECol.TxIva2].Value; }
            set { Fields[(int)ECol.TxIva2].Value = value; }
        }

        public short TxIva3
        {
            get { return (short)Fields[(int)ECol.TxIva3].Value; }
            set { Fields[(int)ECol.TxIva3].Value = value; }
        }

        public short TxIva4
        {
            get { return (short)Fields[(int)ECol.TxIva4].Value; }
            set { Fields[(int)ECol.TxIva4].Value = value; }
        }

        /// <summary>
        /// The taxable base for each of the five VAT slots. Setting it on this class changes
        /// nothing else. Only Record's setters recompute the VAT amount and TotDoc.
        /// </summary>
        public decimal IvaIncid0
        {
            get { return (decimal)Fields[(int)ECol.IvaIncid0].Value; }
            set { Fields[(int)ECol.IvaIncid0].Value = value; }
        }
        public decimal IvaIncid1
        {
            get { return (decimal)Fields[(int)ECol.IvaIncid1].Value; }
            set { Fields[(int)ECol.IvaIncid1].Value = value; }
        }
        public decimal IvaIncid2
        {
            get { return (decimal)Fields[(int)ECol.IvaIncid2].Value; }
            set { Fields[(int)ECol.IvaIncid2].Value = value; }
        }
        public decimal IvaIncid3
        {
            get { return (decimal)Fields[(int)ECol.IvaIncid3].Value; }
            set { Fields[(int)ECol.IvaIncid3].Value = value; }
        }
        public decimal IvaIncid4
        {
            get { return (decimal)Fields[(int)ECol.IvaIncid4].Value; }
            set { Fields[(int)ECol.IvaIncid4].Value = value; }
        }

        public decimal IvaValor0
        {
            get { return (decimal)Fields[(int)ECol.IvaValor0].Value; }
            set { Fields[(int)ECol.IvaValor0].Value = value; }
        }

        public decimal IvaValor1
        {
            get { return (decimal)Fields[(int)ECol.IvaValor1].Value; }
            set { Fields[(int)ECol.IvaValor1].Value = value; }
        }

        public decimal IvaValor2
        {
            get { return (decimal)Fields[(int)ECol.IvaValor2].Value; }
            set { Fields[(int)ECol.IvaValor2].Value = value; }
        }

        public decimal IvaValor3
        {
            get { return (decimal)Fields[(int)ECol.IvaValor3].Value; }
            set { Fields[(int)ECol.IvaValor3].Value = value; }
        }

        public decimal IvaValor4
        {
            get { return (decimal)Fields[(int)ECol.IvaValor4].Value; }
            set { Fields[(int)ECol.IvaValor4].Value = value; }
        }

        /// <summary>
        /// Unlike Record.Obs, this setter does not check MAXLEN_OBS. Any length the caller supplies
        /// is stored in the Field.
        /// </summary>
        public string Obs
        {
            get { return (string)Fields[(int)ECol.Obs].Value; }
            set { Fields[(int)ECol.Obs].Value = value; }
        }

        public string Signature
        {
            get { return (string)Fields[(int)ECol.Signature].Value; }
            set { Fields[(int)ECol.Signature].Value = value; }
        }

        public long SystemEntryDate
        {
            get { return (long)Fields[(int)ECol.SystemEntryDate].Value; }
            set { Fields[(int)ECol.SystemEntryDate].Value = value; }
        }

        public long SystemEntryTime
        {
            get { return (long)Fields[(int)ECol.SystemEntryTime].Value; }
            set { Fields[(int)ECol.SystemEntryTime].Value = value; }
        }

        public int SignatureVersion
        {
            get { return (int)Fields[(int)ECol.SignatureVersion].Value; }
            set { Fields[(int)ECol.SignatureVersion].Value = value; }
        }

        /// <summary>
        /// The getter wraps the stored bytes in a new MemoryStream, or returns null for DBNull. The
        /// setter stores a byte array with the stream's contents, or DBNull when given null.
        /// </summary>
        public MemoryStream SignatureImage
        {
            get
            {
                return (Fields[(int)ECol.SignatureImage].Value == DBNull.Value) ? null
                    : new MemoryStream((byte[])Fields[(int)ECol.SignatureImage].Value);
            }
            set
            {
                if (value == null) Fields[(int)ECol.SignatureImage].Value = DBNull.Value;
                else Fields[(int)ECol.SignatureImage].Value = value.ToArray();
            }
        }

        /// <summary>
        /// Holds one of the eDeleted values as a short. The listing queries exclude only rows equal
        /// to eDeleted.TRUE.
        /// </summary>
        public short Deleted
        {
            get { return (short)Fields[(int)ECol.Deleted].Value; }
            set { Fields[(int)ECol.Deleted].Value = value; }
        }

        /// <summary>
        /// Uses eDeleted values as well, and Record.IsAnulado treats any value other than FALSE as
        /// voided.
        /// </summary>
        public short Anulado
        {
            get { return (short)Fields[(int)ECol.Anulado].Value; }
            set { Fields[(int)ECol.Anulado].Value = value; }
        }

        public string CodAT
        {
            get { return (string)Fields[(int)ECol.CodAT].Value; }
            set { Fields[(int)ECol.CodAT].Value = value; }
        }

        /// <summary>
        /// Another name for CodAT. Both read and write the same Field.
        /// </summary>
        public string CodGuiaTransp
        {
            get { return CodAT; }
            set { CodAT = value; }
        }

        /// <summary>
        /// A bit set whose bit positions come from the Flgs enum. Record.ManualCodAT and
        /// SetManualCodAT read and write bit 0.
        /// </summary>
        public long Flags
        {
            get { return (long)Fields[(int)ECol.Flags].Value; }
            set { Fields[(int)ECol.Flags].Value = value; }
        }

        public short CodRegul
        {
            get { return (short)Fields[(int)ECol.CodRegul].Value; }
            set { Fields[(int)ECol.CodRegul].Value = value; }
        }

        public long AltAddrssCli
        {
            get { return (long)Fields[(int)ECol.AltAddrssCli].Value; }
            set { Fields[(int)ECol.AltAddrssCli].Value = value; }
        }

        /// <summary>
        /// Returns the two foreign-key statements. AI_Terc references TBL_Terc and TpDoc references
        /// TBL_TpDoc, both with cascading delete and update. The constraint names take the column
        /// name, giving FK_AI_Terc and FK_TpDoc.
        /// </summary>
        protected override string[] QryFK()
        {
            // The array size 1 + 1 must match the number of statements assigned below, which is
            // two.
            string[] FK = new string[1 + 1];

            System.Text.StringBuilder fkterc = new System.Text.StringBuilder(2000);
            fkterc.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ",
                NAME, TBLDocHdr.Col.AI_Terc);
            fkterc.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;",
                "TBL_Terc");

            System.Text.StringBuilder fktpdoc = new System.Text.StringBuilder(2000);
            fktpdoc.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ",
                NAME, TBLDocHdr.Col.TpDoc);
            fktpdoc.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;",
                "TBL_TpDoc");

            FK[0] = fkterc.ToString();
            FK[1] = fktpdoc.ToString();

            return FK;
        }

        /// <summary>
        /// Builds the seven index statements for a new table. The second argument to QryCreateIDX
        /// is true for the first three indexes and false for the other four, matching the arguments
        /// the upgrades use for the same index names.
        /// </summary>
        protected override string[] QryIDX()
        {
            string[] idxs = new string[7] {
                QryCreateIDX(IX_TpDocNrDoc, true, Col.TpDoc, Col.NrDoc), 
                QryCreateIDX(IX_AI_Doc_Deleted, true, Col.AI_Doc, Col.Deleted),
                QryCreateIDX(IX_TpDocNrDocDeleted, true, Col.TpDoc, Col.NrDoc, Col.Deleted),
                QryCreateIDX(IX_Deleted, false, Col.Deleted), 
                QryCreateIDX(IX_DtDoc_Deleted, false, Col.DtDocum, Col.Deleted),
                QryCreateIDX(IX_AI_Terc_Deleted, false, Col.AI_Terc, Col.Deleted),
                QryCreateIDX(IX_AI_Doc_Anulado, false, Col.AI_Doc, Col.Anulado)
            };
            return idxs;
        }

        /// <summary>
        /// The document type is formatted directly into the SQL text. For example, tpdoc 3 gives
        /// SELECT * FROM TBL_DocFch WHERE TpDoc=3 AND Deleted&lt;&gt;1 ORDER BY NrDoc DESC;. Rows
        /// with Deleted = PEND (2) are included.
        /// </summary>
        public static string QryListDoc(int tpdoc)
        {
            return string.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}<>{5} ORDER BY {4} DESC;",
                NAME, TBLDocHdr.Col.TpDoc, tpdoc, TBLDocHdr.Col.Deleted, TBLDocHdr.Col.NrDoc, (short)eDeleted.TRUE);
        }

        /// <summary>
        /// Same as the single-argument overload, plus a filter on the third party. Placeholders {6}
        /// and {7} supply AI_Terc and tercID, so tpdoc 3 with tercID 42 adds AND AI_Terc=42.
        /// </summary>
        public static string QryListDoc(int tpdoc, long tercID)
        {
            return string.Format("SELECT * FROM {0} WHERE {1}={2} AND {6}={7} AND {3}<>{5} ORDER BY {4} DESC;",
                NAME, TBLDocHdr.Col.TpDoc, tpdoc, TBLDocHdr.Col.Deleted, TBLDocHdr.Col.NrDoc, (short)eDeleted.TRUE,
                TBLDocHdr.Col.AI_Terc, tercID);
        }

        /// <summary>
        /// Lists every non-deleted document of one third party, across all document types, with the
        /// highest NrDoc first.
        /// </summary>
        internal static string QryListTerc(long TercID)
        {
            return string.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}<>{5} ORDER BY {4} DESC;",
                NAME, TBLDocHdr.Col.AI_Terc, TercID, TBLDocHdr.Col.Deleted, TBLDocHdr.Col.NrDoc, (short)eDeleted.TRUE);
        }

        /// <summary>
        /// Applies the schema change for one version. Within a case, each step runs only while the
        /// previous ExecNonQuery returned 0, so the first non-zero result skips the remaining
        /// steps. On that result the connection's ErrMsg is copied and false is returned. V0 and
        /// any version without a case return true without touching the database.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            string cmd = null;
            int rslt = -1;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;

                // Adds the Deleted column, then five indexes that include it. QryIDX builds these
                // same indexes for new tables, so upgraded and new tables end up with the same
                // set.
                case CtrlDbVersion.DB_VERSION.V4:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Deleted);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_AI_Doc_Deleted, true, Col.AI_Doc, Col.Deleted);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_TpDocNrDocDeleted, true, Col.TpDoc, Col.NrDoc, Col.Deleted);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_Deleted, false, Col.Deleted);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_DtDoc_Deleted, false, Col.DtDocum, Col.Deleted);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_AI_Terc_Deleted, false, Col.AI_Terc, Col.Deleted);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    // ErrMsg is copied only on failure. When the column was added but a later
                    // index failed, the column stays in place and the method still returns false.
                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                // Redefines each of the ten VAT base and amount columns, then TotBruto and TotDoc,
                // as DECIMAL(15,5) NOT NULL, re-setting each one's default to '0' right after.
                // That gives twenty-four statements in all, and a failure stops the chain at the
                // column reached.
                case CtrlDbVersion.DB_VERSION.V9:
                    cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                        NAME, TBLDocHdr.Col.IvaIncid0, 15, 5);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaIncid0);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaIncid1, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaIncid1);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaIncid2, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaIncid2);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaIncid3, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaIncid3);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaIncid4, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaIncid4);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaValor0, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaValor0);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaValor1, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaValor1);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaValor2, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaValor2);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaValor3, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaValor3);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.IvaValor4, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.IvaValor4);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.TotBruto, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.TotBruto);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;",
                            NAME, TBLDocHdr.Col.TotDoc, 15, 5);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';",
                            NAME, TBLDocHdr.Col.TotDoc);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                // Adds Desconto1 and then AltAddrssCli, in the order ECol gives them. If Desconto1
                // fails, AltAddrssCli is not attempted.
                case CtrlDbVersion.DB_VERSION.V12:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", 
                        NAME, Col.Descnt1);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt == 0)
                    {
                        cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.AltAddrssCli);
                        rslt = m_db.ExecNonQuery(cmd);
                    }
                    
                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                // Adds Anulado with a default of 0, then its index together with AI_Doc.
                case CtrlDbVersion.DB_VERSION.V16:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Anulado);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt == 0)
                    {
                        cmd = QryCreateIDX(IX_AI_Doc_Anulado, false, Col.AI_Doc, Col.Anulado);
                        rslt = m_db.ExecNonQuery(cmd);
                    }

                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                // The column is added as NVARCHAR(200) without NOT NULL or a default, so rows that
                // already existed hold NULL. Record.CodAT reads that NULL as an empty string.
                case CtrlDbVersion.DB_VERSION.V21:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} NVARCHAR({2});", NAME, 
                        TBLDocHdr.Col.CodAT, TBLDocHdr.MAXLEN_COD_GUIA_TRANSP);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                // Adds the Flags bit set. Existing rows get 0, so every flag starts off.
                case CtrlDbVersion.DB_VERSION.V25:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.Flags);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;

                case CtrlDbVersion.DB_VERSION.V26:
                    cmd = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.CodRegul);
                    rslt = m_db.ExecNonQuery(cmd);
                    if (rslt != 0) ErrMsg = m_db.ErrMsg;
                    return rslt == 0;
            }

            // Reached for every version with no case above.
            return true;
        }

        /// <summary>
        /// A view over one IDataRecordEx row. Getters map DBNull to 0, FALSE or an empty string,
        /// and use Convert, so a column returned as a different numeric type, such as int for a
        /// BIGINT column, still converts. Setters write straight to the record through SetValue.
        /// </summary>
        public class Record : IRecord
        {
            private IDataRecordEx m_r;

            /// <summary>
            /// When true, setting a taxable base stores only that base and leaves the VAT amount
            /// and TotDoc as they are. When false, each base assignment recomputes them.
            /// </summary>
            private bool mIsDocImportado;

            public bool IsDocImportado
            {
                get { return mIsDocImportado; }
                set { mIsDocImportado = value; }
            }

            /// <summary>
            /// The record is kept by reference, and every property reads or writes it on each call,
            /// so nothing is cached in this object.
            /// </summary>
            public Record(IDataRecordEx r) { m_r = r; }

            /// <summary>
            /// Read-only here, unlike the other columns, so Record never assigns the identity key.
            /// </summary>
            public long AI_Doc { get { return (m_r[(int)ECol.AI_Doc] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.AI_Doc]); } }

            public long AI_Terc
            {
                get { return (m_r[(int)ECol.AI_Terc] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.AI_Terc]); }
                set { m_r.SetValue((int)ECol.AI_Terc, value); }
            }

            public long DtDocum
            {
                get { return (m_r[(int)ECol.DtDocum] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.DtDocum]); }
                set { m_r.SetValue((int)ECol.DtDocum, value); }
            }

            public long DtLimite
            {
                get { return (m_r[(int)ECol.DtLimite] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.DtLimite]); }
                set { m_r.SetValue((int)ECol.DtLimite, value); }
            }

            public int NrArm
            {
                get { return (m_r[(int)ECol.NrArm] == DBNull.Value) ? 0 : Convert.ToInt32(m_r[(int)ECol.NrArm]); }
                set { m_r.SetValue((int)ECol.NrArm, value); }
            }

            public long TpDoc
            {
                get { return (m_r[(int)ECol.TpDoc] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.TpDoc]); }
                set { m_r.SetValue((int)ECol.TpDoc, value); }
            }

            public long NrDoc
            {
                get { return (m_r[(int)ECol.NrDoc] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.NrDoc]); }
                set { m_r.SetValue((int)ECol.NrDoc, value); }
            }

            public short CPag
            {
                get { return (m_r[(int)ECol.CPag] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.CPag]); }
                set { m_r.SetValue((int)ECol.CPag, value); }
            }

            public short MExp
            {
                get { return (m_r[(int)ECol.MExp] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.MExp]); }
                set { m_r.SetValue((int)ECol.MExp, value); }
            }

            public short MPag
            {
                get { return (m_r[(int)ECol.MPag] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.MPag]); }
                set { m_r.SetValue((int)ECol.MPag, value); }
            }

            /// <summary>
            /// Applies the same hundredths encoding as the table class, with DBNull read as 0. A
            /// stored 250 returns 2.5, and setting 2.5 stores 250.
            /// </summary>
            public decimal Descnt
            {
                get
                {
                    short desconto = (m_r[(int)ECol.Descnt] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.Descnt]);
                    return desconto * .01M;
                }
                set { m_r.SetValue((int)ECol.Descnt, (short)(value * 100)); }
            }

            public decimal Descnt1
            {
                get
                {
                    short desconto = (m_r[(int)ECol.Descnt1] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.Descnt1]);
                    return desconto * .01M;
                }
                set { m_r.SetValue((int)ECol.Descnt1, (short)(value * 100)); }
            }

            public decimal DescontoTotal
            {
                get { return DocLan.DescComposto(new decimal[] { Descnt, Descnt1 }); }
            }

            public decimal TotBruto
            {
                get { return (m_r[(int)ECol.TotBruto] == DBNull.Value) ? 0 : Convert.ToDecimal(m_r[(int)ECol.TotBruto]); }
                set { m_r.SetValue((int)ECol.TotBruto, value); }
            }

            public decimal TotDoc
            {
                get { return (m_r[(int)ECol.TotDoc] == DBNull.Value) ? 0 : Convert.ToDecimal(m_r[(int)ECol.TotDoc]); }
                set { m_r.SetValue((int)ECol.TotDoc, value); }
            }

            /// <summary>
            /// Stored values up to 100 are returned unchanged, and larger ones are divided by 100
            /// with integer division. A stored 23 reads as 23, 2300 reads as 23, and 150 reads as
            /// 1. The setter stores the value as given, without scaling.
            /// </summary>
            public short TxIva0
            {
                get
                {
                    short IVA = (m_r[(int)ECol.TxIva0] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.TxIva0]);
                    return ((IVA <= 100) ? IVA : (short)(IVA / 100));
                }
                set { m_r.SetValue((int)ECol.TxIva0, value); }
            }

            public short TxIva1
            {
                get
                {
                    short IVA = (m_r[(int)ECol.TxIva1] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.TxIva1]);
                    return ((IVA <= 100) ? IVA : (short)(IVA / 100));
                }
                set { m_r.SetValue((int)ECol.TxIva1, value); }
            }

            public short TxIva2
            {
                get
                {
                    short IVA = (m_r[(int)ECol.TxIva2] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.TxIva2]);
                    return ((IVA <= 100) ? IVA : (short)(IVA / 100));
                }
                set { m_r.SetValue((int)ECol.TxIva2, value); }
            }

            public short TxIva3
            {
                get
                {
                    short IVA = (m_r[(int)ECol.TxIva3] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.TxIva3]);
                    return ((IVA <= 100) ? IVA : (short)(IVA / 100));
                }
                set { m_r.SetValue((int)ECol.TxIva3, value); }
            }

            public short TxIva4
            {
                get
                {
                    short IVA = (m_r[(int)ECol.TxIva4] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.TxIva4]);
                    return ((IVA <= 100) ? IVA : (short)(IVA / 100));
                }
                set { m_r.SetValue((int)ECol.TxIva4, value); }
            }

            public decimal IvaIncid0
            {
                get { return (m_r[(int)ECol.IvaIncid0] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaIncid0]); }
                // Stores the base first, so that CalcTotDoc reads the new value. It then
                // recomputes this slot's VAT amount from the current rate. The rate must therefore
                // be set before the base. A rate changed afterwards does not update IvaValor0 or
                // TotDoc.
                set
                {
                    m_r.SetValue((int)ECol.IvaIncid0, value);
                    if (!mIsDocImportado)
                    {
                        // For example, a base of 200 at a stored rate of 23 or 2300 (both read as
                        // 23) gives 200 * 23 * 0.01 = 46.
                        IvaValor0 = value * TxIva0 * .01M;
                        this.CalcTotDoc();
                    }
                }
            }

            public decimal IvaIncid1
            {
                get { return (m_r[(int)ECol.IvaIncid1] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaIncid1]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaIncid1, value);
                    if (!mIsDocImportado)
                    {
                        IvaValor1 = value * TxIva1 * .01M;
                        this.CalcTotDoc();
                    }
                }
            }

            public decimal IvaIncid2
            {
                get { return (m_r[(int)ECol.IvaIncid2] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaIncid2]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaIncid2, value);
                    if (!mIsDocImportado)
                    {
                        IvaValor2 = value * TxIva2 * .01M;
                        this.CalcTotDoc();
                    }
                }
            }

            public decimal IvaIncid3
            {
                get { return (m_r[(int)ECol.IvaIncid3] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaIncid3]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaIncid3, value);
                    if (!mIsDocImportado)
                    {
                        IvaValor3 = value * TxIva3 * .01M;
                        this.CalcTotDoc();
                    }
                }
            }

            public decimal IvaIncid4
            {
                get { return (m_r[(int)ECol.IvaIncid4] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaIncid4]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaIncid4, value);
                    if (!mIsDocImportado)
                    {
                        IvaValor4 = value * TxIva4 * .01M;
                        this.CalcTotDoc();
                    }
                }
            }

            /// <summary>
            /// Setting an amount directly stores it and does not recompute TotDoc. The next base
            /// assignment on a non-imported row includes it in the sum.
            /// </summary>
            public decimal IvaValor0
            {
                get { return (m_r[(int)ECol.IvaValor0] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaValor0]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaValor0, value);
                }
            }

            public decimal IvaValor1
            {
                get { return (m_r[(int)ECol.IvaValor1] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaValor1]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaValor1, value);
                }
            }

            public decimal IvaValor2
            {
                get { return (m_r[(int)ECol.IvaValor2] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaValor2]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaValor2, value);
                }
            }

            public decimal IvaValor3
            {
                get { return (m_r[(int)ECol.IvaValor3] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaValor3]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaValor3, value);
                }
            }

            public decimal IvaValor4
            {
                get { return (m_r[(int)ECol.IvaValor4] == DBNull.Value) ? 0M : Convert.ToDecimal(m_r[(int)ECol.IvaValor4]); }
                set
                {
                    m_r.SetValue((int)ECol.IvaValor4, value);
                }
            }

            /// <summary>
            /// A DBNull observation reads as an empty string. The setter accepts null without a
            /// length check and passes it to SetValue.
            /// </summary>
            public string Obs
            {
                get { return (m_r[(int)ECol.Obs] == DBNull.Value) ? string.Empty : Convert.ToString(m_r[(int)ECol.Obs]); }
                set
                {
                    // Checks are made before writing, so a value that is too long leaves the
                    // record unchanged and throws an ArgumentException carrying the ERR_MSG text.
                    if (value != null && value.Length > MAXLEN_OBS) throw new ArgumentException(ERR_MSG(ERR.MAXLEN_OBS));
                    m_r.SetValue((int)ECol.Obs, value);
                }
            }

            public string Signature
            {
                get { return (m_r[(int)ECol.Signature] == DBNull.Value) ? string.Empty : Convert.ToString(m_r[(int)ECol.Signature]); }
                set
                {
                    if (value != null && value.Length > MAXLEN_SIGN) throw new ArgumentException(ERR_MSG(ERR.MAXLEN_SIGN));
                    m_r.SetValue((int)ECol.Signature, value);
                }
            }

            public long SystemEntryDate
            {
                get { return (m_r[(int)ECol.SystemEntryDate] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.SystemEntryDate]); }
                set { m_r.SetValue((int)ECol.SystemEntryDate, value); }
            }

            public long SystemEntryTime
            {
                get { return (m_r[(int)ECol.SystemEntryTime] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.SystemEntryTime]); }
                set { m_r.SetValue((int)ECol.SystemEntryTime, value); }
            }

            public int SignatureVersion
            {
                get { return (m_r[(int)ECol.SignatureVersion] == DBNull.Value) ? 0 : Convert.ToInt32(m_r[(int)ECol.SignatureVersion]); }
                set { m_r.SetValue((int)ECol.SignatureVersion, value); }
            }

            /// <summary>
            /// The getter returns a new MemoryStream over the stored bytes on each call. The setter
            /// passes null, not DBNull.Value, when given null, unlike the table class's setter.
            /// </summary>
            public MemoryStream SignatureImage
            {
                get
                {
                    return (m_r[(int)ECol.SignatureImage] == DBNull.Value) ? null
                        : new MemoryStream((byte[])m_r[(int)ECol.SignatureImage]);
                }
                set
                {
                    // Stores the contents of the stream, up to its Length.
                    m_r.SetValue((int)ECol.SignatureImage, (value == null) ? null : value.ToArray());
                }
            }

            /// <summary>
            /// A DBNull value reads as eDeleted.FALSE, so IsDeleted is false for such rows.
            /// </summary>
            public short Deleted
            {
                get { return (m_r[(int)ECol.Deleted] == DBNull.Value) ? (short)eDeleted.FALSE : Convert.ToInt16(m_r[(int)ECol.Deleted]); }
                set { m_r.SetValue((int)ECol.Deleted, value); }
            }

            public short Anulado
            {
                get { return (m_r[(int)ECol.Anulado] == DBNull.Value) ? (short)eDeleted.FALSE : Convert.ToInt16(m_r[(int)ECol.Anulado]); }
                set { m_r.SetValue((int)ECol.Anulado, value); }
            }

            public string CodAT
            {
                get { return (m_r[(int)ECol.CodAT] == DBNull.Value) ? string.Empty : Convert.ToString(m_r[(int)ECol.CodAT]); }
                set
                {
                    if (value != null && value.Length > MAXLEN_COD_GUIA_TRANSP) throw new ArgumentException(ERR_MSG(ERR.MAXLEN_COD_GUIA_TRANSP));
                    m_r.SetValue((int)ECol.CodAT, value);
                }
            }

            public string CodGuiaTransp
            {
                get { return CodAT; }
                set { CodAT = value; }
            }

            public long Flags
            {
                get { return (m_r[(int)ECol.Flags] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.Flags]); }
                set { m_r.SetValue((int)ECol.Flags, value); }
            }

            public short CodRegul
            {
                get { return (m_r[(int)ECol.CodRegul] == DBNull.Value) ? (short)0 : Convert.ToInt16(m_r[(int)ECol.CodRegul]); }
                set { m_r.SetValue((int)ECol.CodRegul, value); }
            }

            /// <summary>
            /// Builds a four-character code from the characters at positions 0, 10, 20 and 30 of
            /// the signature. A non-empty signature must therefore have at least 31 characters, or
            /// the indexing throws IndexOutOfRangeException. An empty or DBNull signature returns
            /// an empty string.
            /// </summary>
            public string SignatureVar()
            {
                string s = Signature;
                if (!string.IsNullOrEmpty(s))
                {
                    string fs = string.Format("{0}{1}{2}{3}", s[0], s[10], s[20], s[30]);
                    return fs;
                }
                return string.Empty;
            }

            /// <summary>
            /// Sums the five bases and the five VAT amounts into TotDoc. For example, bases 100 and
            /// 200 with amounts 23 and 12 give a TotDoc of 335. TotBruto and the discounts are not
            /// part of this sum.
            /// </summary>
            private void CalcTotDoc()
            {
                TotDoc = IvaIncid0 + IvaValor0 + IvaIncid1 + IvaValor1 + IvaIncid2 + IvaValor2 +
                                IvaIncid3 + IvaValor3 + IvaIncid4 + IvaValor4;
            }

            /// <summary>
            /// Adds only the five taxable bases, without any VAT amount, so for the example above
            /// it returns 300.
            /// </summary>
            public decimal TotIncidDoc()
            {
                return IvaIncid0 + IvaIncid1 + IvaIncid2 + IvaIncid3 + IvaIncid4;
            }

            public long AltAddrssCli
            {
                get { return (m_r[(int)ECol.AltAddrssCli] == DBNull.Value) ? 0L : Convert.ToInt64(m_r[(int)ECol.AltAddrssCli]); }
                set { m_r.SetValue((int)ECol.AltAddrssCli, value); }
            }

            /// <summary>
            /// A signature that is DBNull reads as an empty string, so such a row counts as
            /// unsigned. IsAssinado returns the same answer.
            /// </summary>
            public bool IsSigned()
            {
                return !string.IsNullOrEmpty(Signature);
            }

            public bool HasSignatureImage()
            {
                return SignatureImage != null;
            }

            public bool HasCodAT()
            {
                return !string.IsNullOrEmpty(CodAT);
            }

            public bool IsAssinado()
            {
                return IsSigned();
            }

            /// <summary>
            /// Any value other than FALSE counts as deleted, so both TRUE (1) and PEND (2) return
            /// true.
            /// </summary>
            public bool IsDeleted()
            {
                return Deleted != (short)eDeleted.FALSE;
            }

            public bool IsAnulado()
            {
                return Anulado != (short)eDeleted.FALSE;
            }

            /// <summary>
            /// Only a total strictly above zero returns true. A zero or negative TotDoc returns
            /// false.
            /// </summary>
            public bool HasTotalDoc()
            {
                return TotDoc > 0;
            }

            /// <summary>
            /// Converts Flags to ulong and asks BitManipulation for bit 0, the position of
            /// Flgs.ManualCodAT.
            /// </summary>
            public bool ManualCodAT()
            {
                return BitManipulation.GetBit((ulong)Flags, (ushort)Flgs.ManualCodAT);
            }

            /// <summary>
            /// Reads the whole Flags value, changes only bit 0 in a local copy, then writes the
            /// copy back through the Flags setter, so the other bits are kept.
            /// </summary>
            public void SetManualCodAT(bool on)
            {
                ulong flags = (ulong)Flags;
                BitManipulation.SetBit(ref flags, (ushort)Flgs.ManualCodAT, on);
                Flags = (long)flags;
            }

        }

    }
}
