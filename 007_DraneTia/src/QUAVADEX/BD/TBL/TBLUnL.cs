/*
 * Describes the logistic-units table TBL_UnL: three columns (unit code, article key, quantity),
 * their SQL types, primary key, index and foreign key to the article table. Init fills the Field
 * metadata that the base class uses, and UpdateDBToVersion applies per-version schema changes.
 * Record gives typed, DBNull-aware access to one row of an IDataRecordEx by column ordinal and
 * checks the code length on write. RecordEx is a plain detached copy that moves values to and from
 * a Record.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
    /// <summary>Unidades Logisticas
    /// - Qtd: quantidade contida na inidade Logistica de acordo com a UM base do artigo
    /// </summary>
    public class TBLUnL : TBLBase
    {
        //Definications
        private const int MAX_COLUMNS = 3;
        /// <summary>Tamanho do campo CodUnL</summary>
        public const Int16 MAXLEN_UNL = 30;
        /// <summary>
        /// With SCALE this gives DECIMAL(15,5): up to 10 digits before the point and 5 after, e.g.
        /// 1234567890.12345.
        /// </summary>
        public const byte PRECISION = 15;
        public const byte SCALE = 5;
        /// <summary>Table Name</summary>
        public const String NAME = "TBL_UnL";
        /// <summary>Index PrimaryKey Name</summary>
        public const String IX_PK = "PK_TBL_UnL";
        //ERROS
        public enum ERR : Int16
        {
            /// <summary>Tamanho do campo CodUnL</summary>
            ERR_MAXLEN_UNL = 0
        }
        /// <summary>
        /// Maps an error code to its Portuguese message, e.g. ERR_MAXLEN_UNL gives a text ending in
        /// 30. Any code without a case throws ArgumentException.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.ERR_MAXLEN_UNL:

                    return "O tamanho máximo do código da unidade logística é " + MAXLEN_UNL;
                default:
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }
        //columns
        public class Col
        {
            public const String CodUnL = "CodUnL";
            public const String AI_Art = "AI_Art";
            public const String QtdL = "QtdL";
        }

        /// <summary>
        /// These ordinals index both Fields and the Record's underlying row, so they must stay 0..2
        /// in step with MAX_COLUMNS and the slots filled in Init.
        /// </summary>
        public enum ECol : int
        {
            CodUnL = 0,
            AI_Art = 1,
            QtdL = 2
        }

        //Index
        /// <summary>Indice FK do Artigo</summary>
        public const String IX_AI_Art = "IX_AI_Art";

        #region Constructores
        /// <summary>
        /// This constructor does not call Init, so m_db and the Field slots stay unset until Init
        /// is called explicitly.
        /// </summary>
        public TBLUnL()
            : base(NAME, MAX_COLUMNS)
        {
        }

        public TBLUnL(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }

        #endregion Constructores

        //initialize all parameters
        public override void Init(BD_Base db)
        {
            m_db = db;

            Field f;

            f = new Field(Col.CodUnL, NAME + Col.CodUnL, SqlDbType.NVarChar);
            f.IsPkey = true;
            // Size comes from MAXLEN_UNL, as does the Record setter's length check, so the column
            // width and the validation change together.
            f.Size = MAXLEN_UNL;
            f.ExtensiveType = String.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, f.Size);
            Fields[(Int32)ECol.CodUnL] = f;

            f = new Field(Col.AI_Art, NAME + Col.AI_Art, SqlDbType.BigInt);
            f.IsIdx = true;
            f.ExtensiveType = String.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(Int32)ECol.AI_Art] = f;

            f = new Field(Col.QtdL, NAME + Col.QtdL, SqlDbType.Decimal);
            f.Precision = PRECISION;
            f.Scale = SCALE;
            // Tables created from this definition get DEFAULT '1' for QtdL, while the V9 upgrade
            // sets the default to '0' on existing tables.
            f.ExtensiveType = String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '1'", f.Name, f.Precision, f.Scale);
            Fields[(Int32)ECol.QtdL] = f;

            // Parameters are added only after every slot holds its Field. ResetFields comes last
            // because its property setters write into those Fields.
            AddParameters();

            ResetFields();
        }

        public override void ResetFields()
        {
            // Each value goes through the typed property setters, so the boxed types match the
            // getters' casts, e.g. QtdL = 0 stores a boxed Decimal that (Decimal) can unbox.
            CodUnL = "";
            AI_Art = 0;
            QtdL = 0;
        }

        #region Properties

        /// <summary>Código Unidade Logistica</summary>
        public String CodUnL
        {
            get { return (String)Fields[(Int32)ECol.CodUnL].Value; }
            set { Fields[(Int32)ECol.CodUnL].Value = value; }
        }

        /// <summary>Artigo</summary>
        public Int64 AI_Art
        {
            get { return (Int64)Fields[(Int32)ECol.AI_Art].Value; }
            set { Fields[(Int32)ECol.AI_Art].Value = value; }
        }

        /// <summary>Quantidade</summary>
        public Decimal QtdL
        {
            get { return (Decimal)Fields[(Int32)ECol.QtdL].Value; }
            set { Fields[(Int32)ECol.QtdL].Value = value; }
        }

        #endregion Properties

        #region Funcoes

        /// <summary>
        /// QUERY: ALTER TABLE %TBLUNL ADD CONSTRAINT FK_%COLART FOREIGN KEY(%COLART) REFERENCES %TBLART ON DELETE CASCADE ON UPDATE CASCADE
        /// </summary>
        /// <returns>array se querys para criar as FK</returns>
        protected override string[] QryFK()
        {
            StringBuilder sFK = new StringBuilder(128);
            // Produces one statement: ALTER TABLE TBL_UnL ADD CONSTRAINT FK_AI_Art FOREIGN
            // KEY(AI_Art) REFERENCES followed by the article table name and the cascade clauses.
            // Deleting or rekeying an article therefore cascades to its logistic units.
            sFK.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Art);
            sFK.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLArt.NAME);

            return new String[] { sFK.ToString() };
        }

        #endregion Funcoes

        /// <summary>
        /// V0 and any version without a case need no change and return true. Only V9 and V29 run
        /// SQL, and a result of 0 from ExecNonQuery counts as success.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            String sqlCmd = null;
            int errNum = -1;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0: return true;

                case CtrlDbVersion.DB_VERSION.V9:
                    {
                        sqlCmd = String.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.QtdL, PRECISION, SCALE);
                        errNum = m_db.ExecNonQuery(sqlCmd);

                        if (errNum == 0)
                        {
                            // The default is changed only when the column alter returned 0, so a
                            // failed first step skips the second one and the method returns false.
                            sqlCmd = String.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.QtdL);
                            errNum = m_db.ExecNonQuery(sqlCmd);
                        }

                        return (errNum == 0);
                    }
                case CtrlDbVersion.DB_VERSION.V29:
                    {
                        // The table is rebuilt by Drop then CreateTable, with CreateTable
                        // attempted only if Drop succeeded. Nothing here copies rows back into the
                        // new table.
                        errNum = (Drop()) ? 0 : -1;
                        if (errNum == 0)
                        {
                            errNum = CreateTable() ? 0 : -1;
                        }
                        if (errNum != 0)
                        {
                            // Only this branch copies the database error text into ErrMsg; a
                            // failed V9 step leaves ErrMsg untouched.
                            ErrMsg = m_db.ErrMsg;
                        }
                        return (errNum == 0);
                    }
                default: return true;
            }

        }

        #region Record
        /// <summary>Inteface para trabalhar com o registo da tabela</summary>
        public class Record : IRecord
        {
            IDataRecordEx m_r;

            public Record(IDataRecordEx r)
            {
                m_r = r;
            }

            /// <summary>Código Unidade Logistica</summary>
            public String CodUnL
            {
                get
                {
                    // A DBNull code reads as String.Empty, so callers cannot tell a null code from
                    // an empty one.
                    Object value = m_r[(Int32)ECol.CodUnL];
                    if (value != DBNull.Value)
                    {
                        return Convert.ToString(value);
                    }
                    return String.Empty;
                }
                set
                {
                    // Null skips the length check and goes straight to SetValue. A 31-character
                    // code throws ArgumentOutOfRangeException with the ERR_MSG text, while 30
                    // characters is accepted.
                    if (null != value)
                        if (value.Length > MAXLEN_UNL)
                        {
                            throw new ArgumentOutOfRangeException(ERR_MSG(ERR.ERR_MAXLEN_UNL));
                        }
                    m_r.SetValue((Int32)ECol.CodUnL, value);
                }
            }

            /// <summary>Artigo</summary>
            public Int64 AI_Art
            {
                get
                {
                    // A DBNull article key reads as 0, the same value ResetFields uses.
                    Object value = m_r[(Int32)ECol.AI_Art];
                    if (value != DBNull.Value)
                    {
                        return Convert.ToInt64(value);
                    }
                    return 0;
                }
                set
                {
                    m_r.SetValue((Int32)ECol.AI_Art, value);
                }
            }

            /// <summary>Quantidade</summary>
            public Decimal QtdL
            {
                get
                {
                    Object value = m_r[(Int32)ECol.QtdL];
                    if (value != DBNull.Value)
                    {
                        return Convert.ToDecimal(value);
                    }
                    return 0;
                }
                set
                {
                    m_r.SetValue((Int32)ECol.QtdL, value);
                }
            }

        }
        #endregion Record

        /// <summary>
        /// A detached copy of one row. The constructor reads through a Record's getters, so DBNull
        /// arrives as empty or 0. GetData writes back through the setters, so a CodUnL over 30
        /// characters throws at that point.
        /// </summary>
        public class RecordEx
        {
            #region Variables
            public String CodUnL = String.Empty;
            public Int64 AI_Art;
            public decimal QtdL;
            #endregion Variables

            #region Constructores
            public RecordEx(TBLUnL.Record r)
            {
                CodUnL = r.CodUnL;
                AI_Art = r.AI_Art;
                QtdL = r.QtdL;
            }
            public RecordEx()
            {
            }
            #endregion Constructores

            public void GetData(TBLUnL.Record r)
            {
                r.CodUnL = CodUnL;
                r.AI_Art = AI_Art;
                r.QtdL = QtdL;
            }

        }

    }
}
