/*
 * Defines the schema of a SQL Server CE table of quantity formulas and gives typed access to it.
 * The table has nine columns: a small-integer key, a formula name, the formula text and six
 * variable names. Init builds one Field descriptor per ECol index, and the table-level properties
 * read and write those Field values. Record reads and writes a data record by column ordinal, and
 * RecordEx copies a Record into a struct that also holds variable values and evaluates the
 * formula. String setters at every level truncate to the MAXLEN limits rather than reject input,
 * and UpdateDBToVersion creates the table when the database moves to V27.
 */
namespace QUAVADEX.BD.TBL
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Globalization;
    
    public class TBLFormulaMovimentacaoArtigo : TBLBase
    {
        /// <summary>
        /// The length limits below are applied in three places: Field.Size in Init, and truncation
        /// in both the Record and the table property setters.
        /// </summary>
        public const short MAXLEN_FORMULA  = 32;
        public const short MAXLEN_NAMEFORMULA  = 32;
        public const short MAXLEN_NAMEVARX  = 16;
        
        /// <summary>
        /// Must equal the number of ECol members, because Init stores one Field at each ECol index;
        /// adding a column means changing both.
        /// </summary>
        private const int MAX_COLUMNS = 9;
        
        public const string NAME   = "TBL_FormulaMovimentacaoArtigo";
        public const string IX_PK = "PK_" + NAME;
        
        /// <summary>
        /// Member order matches the ordinals used by Record (NrFormula is 0 through NameVarF at 8)
        /// and the Fields indexes used by Init and the properties.
        /// </summary>
        public enum ECol
        {
            NrFormula,
            NameFormula,
            Formula,
            NameVarA,
            NameVarB,
            NameVarC,
            NameVarD,
            NameVarE,
            NameVarF,
        }

        public enum ERR : short
        {
            MAXLEN_FORMULA,
            MAXLEN_NAMEFORMULA,
            MAXLEN_NAMEVARX,
        }
        
        /// <summary>
        /// Builds the message for a length error by appending the matching MAXLEN constant, e.g.
        /// MAXLEN_NAMEVARX gives the variable-name text ending in 16; any value outside the three
        /// members throws ArgumentException.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_FORMULA:
                    return "O tamanho máximo da fórmula é " + MAXLEN_FORMULA;
                    
                case ERR.MAXLEN_NAMEFORMULA:
                    return "O tamanho máximo do nome da fórmula é " + MAXLEN_NAMEFORMULA;
                    
                case ERR.MAXLEN_NAMEVARX:
                    return "O tamanho máximo do nome das variáveis é " + MAXLEN_NAMEVARX;
                    
                default:
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }
        
        /// <summary>
        /// Working copy of a formula row. It carries the nine stored columns plus an input
        /// quantity, a multiplier and one value for each variable letter, none of which have
        /// columns in the table.
        /// </summary>
        public struct RecordEx
        {
            public short  NrFormula;
            public string NameFormula;
            public string Formula;
            public string NameVarA;
            public string NameVarB;
            public string NameVarC;
            public string NameVarD;
            public string NameVarE;
            public string NameVarF;
            /// <summary>
            /// Qtd is set to zero by the constructor and is not read by CalcFinalQtd.
            /// </summary>
            public decimal Qtd;
            public decimal ValQtdMult;

            public decimal ValVarA;
            public decimal ValVarB;
            public decimal ValVarC;
            public decimal ValVarD;
            public decimal ValVarE;
            public decimal ValVarF;

            /*-- construtor ---------------------------------------------------*/
            public RecordEx(Record r)
            {
                NrFormula       = r.NrFormula;
                NameFormula     = r.NameFormula;
                Formula         = r.Formula;
                NameVarA        = r.NameVarA;
                NameVarB        = r.NameVarB;
                NameVarC        = r.NameVarC;
                NameVarD        = r.NameVarD;
                NameVarE        = r.NameVarE;
                NameVarF        = r.NameVarF;
                Qtd             = 0;
                ValQtdMult      = 0;

                ValVarA         = 0;
                ValVarB         = 0;
                ValVarC         = 0;
                ValVarD         = 0;
                ValVarE         = 0;
                ValVarF         = 0;
            }

            /*-- metodos ------------------------------------------------------*/
            public void GetData(Record r)
            {
                r.NrFormula   = NrFormula;
                r.NameFormula = NameFormula == null ? string.Empty : NameFormula;
                r.Formula     = Formula     == null ? string.Empty : Formula;
                r.NameVarA    = NameVarA    == null ? string.Empty : NameVarA;
                r.NameVarB    = NameVarB    == null ? string.Empty : NameVarB;
                r.NameVarC    = NameVarC    == null ? string.Empty : NameVarC;
                r.NameVarD    = NameVarD    == null ? string.Empty : NameVarD;
                r.NameVarE    = NameVarE    == null ? string.Empty : NameVarE;
                r.NameVarF    = NameVarF    == null ? string.Empty : NameVarF;
            }

            /// <summary>
            /// Substitutes each uppercase letter A to F in Formula with its value and multiplies
            /// the evaluated result by ValQtdMult. Example: Formula "A*B", ValVarA 2, ValVarB 1.5,
            /// ValQtdMult 3 gives "2*1.5", which evaluates to 3, and the method returns 9.
            /// </summary>
            public decimal CalcFinalQtd()
            {
                // Replace is ordinal and case-sensitive, so only uppercase letters are
                // substituted. Invariant culture writes decimals with '.' and only digits, '-' and
                // '.', so later replacements for B..F never alter a value already inserted.
                string strCompute = Formula.Replace("A", this.ValVarA.ToString(CultureInfo.InvariantCulture));
                strCompute        = strCompute.Replace("B", this.ValVarB.ToString(CultureInfo.InvariantCulture));
                strCompute        = strCompute.Replace("C", this.ValVarC.ToString(CultureInfo.InvariantCulture));
                strCompute        = strCompute.Replace("D", this.ValVarD.ToString(CultureInfo.InvariantCulture));
                strCompute        = strCompute.Replace("E", this.ValVarE.ToString(CultureInfo.InvariantCulture));
                strCompute        = strCompute.Replace("F", this.ValVarF.ToString(CultureInfo.InvariantCulture));

                decimal  compute = 0;

                // DataTable.Compute parses the substituted text as a DataColumn expression with no
                // filter. If parsing, evaluation or the decimal conversion throws, compute stays 0
                // and the method returns 0.
                try
                {
                    DataTable dt = new DataTable();
                    object objCompute = dt.Compute(strCompute, "");
                    compute = Convert.ToDecimal(objCompute);
                }
                catch
                {;}
                
                return (compute * this.ValQtdMult);
            }
        }
        
        /// <summary>
        /// Wraps an IDataRecordEx and maps each property to a fixed ordinal, 0 to 8, in ECol order.
        /// </summary>
        public class Record : IRecord
        {
            /// <summary>
            /// The wrapped record; every property reads and writes it directly, with no local copy
            /// of the values.
            /// </summary>
            private IDataRecordEx  m_r;
    
            public Record(IDataRecordEx r)
            {
                m_r = r;
            }
        
            /*-- colunas ------------------------------------------------------*/
            public short NrFormula
            {
                get
                {
                    // A DBNull key reads as 0; any other value goes through Convert.ToInt16, which
                    // throws if the stored value does not fit in a short.
                    object obj = m_r[0];
                    return obj == System.DBNull.Value ? (short)0 : Convert.ToInt16(obj);  
                }
                set
                {
                    m_r.SetValue(0, value);
                }
            }
            
            public string NameFormula
            {
                get
                {
                    object obj = m_r[1];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);  
                }
                set
                {
                    // Over-long input is cut rather than refused. A 40-character name is stored as
                    // its first 32 characters, and a null value throws here.
                    if (value.Length > MAXLEN_NAMEFORMULA)
                    {
                        value = value.Substring(0, MAXLEN_NAMEFORMULA);
                    }
                    m_r.SetValue(1, value);
                }
            }
     
            public string Formula
            {
                get
                {
                    object obj = m_r[2];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    // Truncates to MAXLEN_FORMULA (32) before storing, so a longer expression is
                    // shortened and then evaluated by CalcFinalQtd in its shortened form.
                    if (value.Length > MAXLEN_FORMULA)
                    {
                        value = value.Substring(0, MAXLEN_FORMULA);
                    }
                    m_r.SetValue(2, value);
                }
            }

            public string NameVarA
            {
                get
                {
                    object obj = m_r[3];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    // Variable names are cut to MAXLEN_NAMEVARX (16); a 20-character name keeps
                    // its first 16 characters. NameVarB..F below follow the same rule at ordinals
                    // 4 to 8.
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(3, value);
                }
            }
            
            public string NameVarB
            {
                get
                {
                    object obj = m_r[4];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(4, value);
                }
            }
            
            public string NameVarC
            {
                get
                {
                    object obj = m_r[5];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(5, value);
                }
            }
            
            public string NameVarD
            {
                get
                {
                    object obj = m_r[6];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(6, value);
                }
            }
            
            public string NameVarE
            {
                get
                {
                    object obj = m_r[7];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(7, value);
                }
            }
            
            public string NameVarF
            {
                get
                {
                    object obj = m_r[8];
                    return obj == System.DBNull.Value ? string.Empty : Convert.ToString(obj);                    
                }
                set
                {
                    if (value.Length > MAXLEN_NAMEVARX)
                    {
                        value = value.Substring(0, MAXLEN_NAMEVARX);
                    }
                    m_r.SetValue(8, value);
                }
            }

        }
        
        
        /// <summary>
        /// Column names used as the first argument of each Field in Init. The second Field argument
        /// prefixes them with NAME, e.g. NAME + "Formula".
        /// </summary>
        public class Col 
        {
            public const string NrFormula   = "NrFormula";
            public const string NameFormula = "NameFormula";
            public const string Formula     = "Formula";
            public const string NameVarA    = "NameVarA";
            public const string NameVarB    = "NameVarB";
            public const string NameVarC    = "NameVarC";
            public const string NameVarD    = "NameVarD";
            public const string NameVarE    = "NameVarE";
            public const string NameVarF    = "NameVarF";
        }
        
        /// <summary>
        /// Does not call Init, so the Field entries the properties index are not assigned until
        /// Init is called.
        /// </summary>
        public TBLFormulaMovimentacaoArtigo()
        :
        base(NAME, MAX_COLUMNS)
        {
        }
        
        public TBLFormulaMovimentacaoArtigo(BD_Base db) : base(NAME, MAX_COLUMNS)
        {
            Init(db);
        }
        
        /// <summary>
        /// Stores the database, fills Fields at each ECol index, then calls AddParameters and
        /// ResetFields. Both run only after all nine Fields are assigned, since ResetFields writes
        /// through every property.
        /// </summary>
        override public void Init(BD_Base db)
        {
            m_db = db;
            
            /*-- Campos -------------------------------------------------------*/
            Field f     = new Field(Col.NrFormula, NAME + Col.NrFormula, SqlDbType.SmallInt);
            // NrFormula is the only key column and the only one declared NOT NULL; the text
            // columns carry no NOT NULL clause.
            f.IsPkey            = true;
            f.ExtensiveType     = string.Format("{0} SMALLINT NOT NULL", f.Name);
            Fields[(int)ECol.NrFormula] = f;

            f = new Field(Col.NameFormula, NAME + Col.NameFormula, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEFORMULA;
            // Column definition text from the field name and size. With a Name of "NameFormula"
            // and Size 32 it reads "NameFormula NVARCHAR(32)".
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameFormula] = f;
            
            f = new Field(Col.Formula, NAME + Col.Formula, SqlDbType.NVarChar);
            f.Size              = MAXLEN_FORMULA;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Formula] = f;

            f = new Field(Col.NameVarA, NAME + Col.NameVarA, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarA] = f;

            f = new Field(Col.NameVarB, NAME + Col.NameVarB, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarB] = f;

            f = new Field(Col.NameVarC, NAME + Col.NameVarC, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarC] = f;

            f = new Field(Col.NameVarD, NAME + Col.NameVarD, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarD] = f;

            f = new Field(Col.NameVarE, NAME + Col.NameVarE, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarE] = f;

            f = new Field(Col.NameVarF, NAME + Col.NameVarF, SqlDbType.NVarChar);
            f.Size              = MAXLEN_NAMEVARX;
            f.ExtensiveType     = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.NameVarF] = f;

            // AddParameters is called while Fields is fully populated, after the loop of
            // assignments above.
            AddParameters();
            ResetFields();
        }

        /// <summary>
        /// Gives every Field a value of its property's type. The NrFormula getter unboxes Value
        /// straight to short, so the stored 0 lets it read without a cast failure; the string
        /// getters then return empty strings.
        /// </summary>
        override public void ResetFields()
        {
            NrFormula   = 0;
            NameFormula = string.Empty;
            Formula     = string.Empty;
            NameVarA    = string.Empty;
            NameVarB    = string.Empty;
            NameVarC    = string.Empty;
            NameVarD    = string.Empty;
            NameVarE    = string.Empty;
            NameVarF    = string.Empty;
        }
        
        #region Access: campos
        /*-- colunas --------------------------------------------------------*/
        public short NrFormula
        {
            get
            {
                // Direct unboxing: Value must hold a boxed short, as the setter and ResetFields
                // store.
                return (short)Fields[(int)ECol.NrFormula].Value;
            }
            set
            {
                Fields[(int)ECol.NrFormula].Value = value;
            }
        }
        
        public string NameFormula
        {
            get
            {
                return (string)Fields[(int)ECol.NameFormula].Value;
            }
            set
            {
                // Same truncation rule as Record: input longer than 32 characters keeps its first
                // 32, and null throws on Length.
                if (value.Length > MAXLEN_NAMEFORMULA)
                {
                    value = value.Substring(0, MAXLEN_NAMEFORMULA);
                }
                Fields[(int)ECol.NameFormula].Value = value;
            }
        }
        
        public string Formula
        {
            get
            {
                return (string)Fields[(int)ECol.Formula].Value;
            }
            set
            {
                // A formula longer than 32 characters is stored shortened to its first 32
                // characters.
                if (value.Length > MAXLEN_FORMULA)
                {
                    value = value.Substring(0, MAXLEN_FORMULA);
                }
                Fields[(int)ECol.Formula].Value = value;
            }
        }
        
        public string NameVarA
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarA].Value;
            }
            set
            {
                // Variable names over 16 characters are truncated. NameVarB..F repeat this with
                // their own ECol index.
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarA].Value = value;
            }
        }
        
        public string NameVarB
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarB].Value;
            }
            set
            {
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarB].Value = value;
            }
        }
        
        public string NameVarC
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarC].Value;
            }
            set
            {
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarC].Value = value;
            }
        }
        
        public string NameVarD
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarD].Value;
            }
            set
            {
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarD].Value = value;
            }
        }
        
        public string NameVarE
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarE].Value;
            }
            set
            {
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarE].Value = value;
            }
        }

        public string NameVarF
        {
            get
            {
                return (string)Fields[(int)ECol.NameVarF].Value;
            }
            set
            {
                if (value.Length > MAXLEN_NAMEVARX)
                {
                    value = value.Substring(0, MAXLEN_NAMEVARX);
                }
                Fields[(int)ECol.NameVarF].Value = value;
            }
        }

        #endregion Access: campos

        /// <summary>
        /// Only V27 changes anything: it creates the table and returns whether that worked. Every
        /// other version returns true and makes no change.
        /// </summary>
        override public bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            // Used only as a success flag, 0 after a successful CreateTable and -1 otherwise; no
            // retries are made.
            int  nrTries = -1;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V27:

                    nrTries = CreateTable() ? 0 : -1;
                    if (nrTries != 0)
                    {
                        // On failure the database's error text is copied to this table's ErrMsg
                        // before false is returned, so callers can read the reason here.
                        ErrMsg = m_db.ErrMsg;
                    }

                    return nrTries == 0;
    
                default:
                    break;
            }
            
            // Versions without a case count as success, so a migration loop can call this for
            // every version.
            return true;
        }
    }
}
