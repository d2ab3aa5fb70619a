/*
 * Defines TBL_TercMoradasAlt, alternative addresses each linked through AI_Terc to a row of
 * TBL_Terc, with name, address, locality, postal code, phone, e-mail and two BIGINT coordinates.
 * Init builds the column definitions. The table-level properties hold parameter values and
 * silently cut strings to their limit, while the nested Record reads and writes a live row through
 * IDataRecordEx and throws on overlong strings instead. RecordEx is a detached copy that moves
 * values in and out of a Record. QryFK adds a cascading foreign key to TBL_Terc, and
 * UpdateDBToVersion creates the table at the V12 schema step.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text;

namespace TI_PDA.BD.TBL
{	
/// <summary>
	/// Summary description for TBLTercMoradasAlt
	/// </summary>
    public class TBLTercMoradasAlt : TBLBase
    {
        /// <summary>
        /// Equals the ten ECol members, which index Fields and the row record.
        /// </summary>
        private const int MAX_COLUMNS = 10;  // número de colunas (com alguma folga)

        /// <summary>
        /// Member order is the column ordinal, ID at 0 through Long at 9, used both as the Fields
        /// index and as the position in m_r.
        /// </summary>
        public enum ECol
        {
            ID=0,
            AI_Terc,
            Nome,
            Morada,
            Localid,
            CPostal,
            Telef,
            Email,
            Latd,
            Long
        }
        
        /// <summary>
        /// Column-name strings used to build SQL text such as the DELETE and the foreign-key
        /// statement.
        /// </summary>
        public class Col
        {
            public const string ID = "ID";
            public const string AI_Terc = "AI_Terc";
            public const string Nome = "Nome";
            public const string Morada = "Morada";
            public const string Localid = "Localid";
            public const string CPostal = "CPostal";
            public const string Telef = "Telef";
            public const string Email = "Email";
            public const string Latd = "Latd";
            public const string Long = "Long";
            public Col() { }
        }

        // caracteristicas das colunas
        public const byte PRECISION = 15;	// Máximo de dígitos no número
		public const byte SCALE = 5;		// Dígitos á direita da virgula
		public const string NAME = "TBL_TercMoradasAlt";
		/// <summary>
		/// These limits serve both as NVARCHAR sizes in Init and as the bounds checked by the
		/// string setters and reported by ERR_MSG.
		/// </summary>
		public const short  MAXLEN_NOME=64; 
		public const short  MAXLEN_MORADA=64;
		public const short  MAXLEN_LOCAL=32;
        public const short MAXLEN_CODPOST = 60;
        public const short MAXLEN_TELEF = 15;
        public const short MAXLEN_OBS = 64;
        public const short MAXLEN_EMAIL = 32;

        // indice das tabelas
        public const string IX_PK = "PK_" + NAME;

        #region ERROS

        /// <summary>
        /// One code per length-limited string column, each turned into a message by ERR_MSG.
        /// </summary>
        public enum ERR : short
        {
            MAXLEN_NOME,
            MAXLEN_MORADA,
            MAXLEN_LOCAL,
            MAXLEN_CODPOST,
            MAXLEN_TELEF,
            MAXLEN_EMAIL
        }

        /// <summary>
        /// Returns the message for a length error with the limit appended; ERR.MAXLEN_TELEF gives a
        /// text ending in 15, and any undefined code throws ArgumentException.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_NOME: return "O tamanho máximo do nome de cliente é " + MAXLEN_NOME;
                case ERR.MAXLEN_MORADA: return "O tamanho máximo da morada co cliente é " + MAXLEN_MORADA;
                case ERR.MAXLEN_LOCAL: return "O tamanho máximo da localidade é " + MAXLEN_LOCAL;
                case ERR.MAXLEN_CODPOST: return "O tamanho máximo do código postal é " + MAXLEN_CODPOST;
                case ERR.MAXLEN_TELEF: return "O tamanho máximo do número de telefone é " + MAXLEN_TELEF;
                case ERR.MAXLEN_EMAIL: return "O tamanho máximo do e-mail é " + MAXLEN_EMAIL;
                default: throw new ArgumentException("Código de erro indefinido.");
            }
        }
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor TBLTercMoradasAlt vazio. Chamar Init para o inicializar
        /// </summary>
        public TBLTercMoradasAlt()
            : base(NAME, MAX_COLUMNS)      
        {
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Construtor TBLTercMoradasAlt com inicialização
        /// </summary>
        /// <param name="db">referência para a BdExt</param>
        public TBLTercMoradasAlt(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            // Fills the columns immediately, so this instance is ready without a separate Init
            // call.
            Init(db);
        }

        /// <summary>
        /// Inicializa a Base de dados (TBLTercMoradasAlt)
        /// </summary>
        /// <remarks>
        /// Adiciona campos á lista dos campos
        /// Adiciona e guarda a referência dos vários parameteros do comando sqlCmd
        /// Chamar este método antes de utilizar a BdExt
        /// </remarks>
        /// <param name="db">referência para a BdExt</param>
        public override void Init(BD_Base db)
        {
            m_db = db;

            Field f;

            // ID is the primary key, giving the DDL fragment "ID BIGINT NOT NULL".
            f = new Field("ID", "TBL_TercMoradasAltID", SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.ID] = f;
            // Terceiro
            f = new Field("AI_Terc", "TBL_TercMoradasAltAI_Terc", SqlDbType.BigInt);
            // AI_Terc is flagged as indexed; it is also the column the foreign key in QryFK and
            // DeleteByTerc use.
            f.IsIdx = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.AI_Terc] = f;
            f = new Field("Nome", "TBL_TercMoradasAltNome", SqlDbType.NVarChar);
            f.Size = MAXLEN_NOME;
            // For Nome this yields "Nome NVARCHAR(64)"; the other string columns follow the same
            // pattern with their own limits.
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Nome] = f;

            f = new Field("Morada", "TBL_TercMoradasAltMorada", SqlDbType.NVarChar); 
            f.Size = MAXLEN_MORADA;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Morada] = f;

            f = new Field("Localid", "TBL_TercMoradasAltLocalid", SqlDbType.NVarChar); 
            f.Size = MAXLEN_LOCAL;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Localid] = f;

            f = new Field("CPostal", "TBL_TercMoradasAltCPostal", SqlDbType.NVarChar);
            // The postal code column gets 60 characters.
            f.Size = MAXLEN_CODPOST;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.CPostal] = f;

            f = new Field("Telef", "TBL_TercMoradasAltTelef", SqlDbType.NVarChar);
            f.Size = MAXLEN_TELEF;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Telef] = f;

            f = new Field("Email", "TBL_TercMoradasAltEmail", SqlDbType.NVarChar);
            f.Size = MAXLEN_EMAIL;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Email] = f;

            f = new Field("Latd", "TBL_TercMoradasAltLatd", SqlDbType.BigInt);
            // Coordinates cannot be null and default to 0.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Latd] = f;

            f = new Field("Long", "TBL_TercMoradasAltLong", SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Long] = f;

            AddParameters();
            // ResetFields must come after every Fields slot is filled, because each property it
            // sets indexes into Fields.
            ResetFields();
        }

        /// <summary>
        /// Define os campos da tabela reinicializados. 
        /// </summary>
        public override void ResetFields()
        {
            // Strings are reset to empty rather than null; the string setters read value.Length,
            // so a null would throw.
            ID = 0;
            AI_Terc = 0;
            Nome = string.Empty;
            Morada = string.Empty;
            Localid = string.Empty;
            CPostal = string.Empty;
            Telef = string.Empty;
            Email = string.Empty;
            Latd = 0;
            Long = 0;
        }

        public long ID
        {
            // Casts the stored object straight to long; ResetFields has already put a long there
            // during Init.
            get { return (long)Fields[(int)ECol.ID].Value; }
            set { Fields[(int)ECol.ID].Value = value; }
        }

        public long AI_Terc
        {
            get { return (long)Fields[(int)ECol.AI_Terc].Value; }
            set { Fields[(int)ECol.AI_Terc].Value = value; }
        }

        public long Latd
        {
            get { return (long)Fields[(int)ECol.Latd].Value; }
            set { Fields[(int)ECol.Latd].Value = value; }
        }

        public long Long
        {
            get { return (long)Fields[(int)ECol.Long].Value; }
            set { Fields[(int)ECol.Long].Value = value; }
        }

        public string Nome
        {
            get { return (string)Fields[(int)ECol.Nome].Value; }
            set
            {
                // Overlong values are cut, not rejected: a 70-character name keeps its first 64
                // characters. A null value throws at value.Length.
                if (value.Length > MAXLEN_NOME) value = value.Substring(0, MAXLEN_NOME);
                Fields[(int)ECol.Nome].Value = value;
            }
        }

        public string Morada
        {
            get { return (string)Fields[(int)ECol.Morada].Value; }
            set
            {
                // Truncated to 64 characters, same rule as Nome.
                if (value.Length > MAXLEN_MORADA) value = value.Substring(0, MAXLEN_MORADA);
                Fields[(int)ECol.Morada].Value = value;
            }
        }

        public string Localid
        {
            get { return (string)Fields[(int)ECol.Localid].Value; }
            set
            {
                // Truncated to 32 characters.
                if (value.Length > MAXLEN_LOCAL) value = value.Substring(0, MAXLEN_LOCAL);
                Fields[(int)ECol.Localid].Value = value;
            }
        }

        public string CPostal
        {
            get { return (string)Fields[(int)ECol.CPostal].Value; }
            set
            {
                // Truncated to 60 characters.
                if (value.Length > MAXLEN_CODPOST) value = value.Substring(0, MAXLEN_CODPOST);
                Fields[(int)ECol.CPostal].Value = value;
            }
        }

        public string Telef
        {
            get { return (string)Fields[(int)ECol.Telef].Value; }
            set
            {
                // Truncated to 15 characters, so 16 digits are stored as the first 15.
                if (value.Length > MAXLEN_TELEF) value = value.Substring(0, MAXLEN_TELEF);
                Fields[(int)ECol.Telef].Value = value;
            }
        }

        public string Email
        {
            get { return (string)Fields[(int)ECol.Email].Value; }
            set
            {
                // Truncated to 32 characters.
                if (value.Length > MAXLEN_EMAIL) value = value.Substring(0, MAXLEN_EMAIL);
                Fields[(int)ECol.Email].Value = value;
            }
        }

        /// <summary>
        /// Detached copy of an address row with no link to IDataRecordEx. Its strings start empty
        /// rather than null, so a fresh instance passed to the table SetFields does not reach
        /// value.Length on null.
        /// </summary>
        public class RecordEx
        {
            public long ID;
            public long AI_Terc;
            public string Nome = string.Empty;
            public string Morada = string.Empty;
            public string Localid = string.Empty;
            public string CPostal = string.Empty;
            public string Telef = string.Empty;
            public string Email = string.Empty;
            public long Latd;
            public long Long;
            public RecordEx() { }
            /// <summary>
            /// Copies the current values of a live row; DBNull columns arrive as 0 or an empty
            /// string through the Record getters.
            /// </summary>
            public RecordEx(Record r)
            {
                ID = r.ID;
                AI_Terc = r.AI_Terc;
                Nome = r.Nome;
                Morada = r.Morada;
                Localid = r.Localid;
                CPostal = r.CPostal;
                Telef = r.Telef;
                Email = r.Email;
                Latd = r.Latd;
                Long = r.Long;
            }
            /// <summary>
            /// Writes this copy into a live row. A string over its limit makes the Record setter
            /// throw, leaving the columns already written in place.
            /// </summary>
            public void GetData(Record r)
            {
                r.ID = ID;
                r.AI_Terc = AI_Terc;
                r.Nome = Nome;
                r.Morada = Morada;
                r.Localid = Localid;
                r.CPostal = CPostal;
                r.Telef = Telef;
                r.Email = Email;
                r.Latd = Latd;
                r.Long = Long;
            }
        }

        /// <summary>
        /// View over one IDataRecordEx row; getters map DBNull to defaults and string setters
        /// reject values over their limit.
        /// </summary>
        public class Record : IRecord
        {
            private IDataRecordEx m_r;
            public Record(IDataRecordEx r) { m_r = r; }

            /// <summary>
            /// Preenche o registo com os valores de um registo extendido
            /// </summary>
            /// <param name="rec">Registo extendido com os valores</param>
            public void SetFields(RecordEx rec)
            {
                // Numbers are written first, then strings in the order Nome, Morada, Localid,
                // CPostal, Email, Telef. A too-long string stops the copy with everything before
                // it already stored.
                ID = rec.ID;
                AI_Terc = rec.AI_Terc;
                Latd = rec.Latd;
                Long = rec.Long;
                Nome = rec.Nome;
                Morada = rec.Morada;
                Localid = rec.Localid;
                CPostal = rec.CPostal;
                Email = rec.Email;
                Telef = rec.Telef;
            }

            public long ID
            {
                get
                {
                    // DBNull reads back as 0, as with the other numeric columns.
                    object val = m_r[(int)ECol.ID];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt64(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.ID, value); }
            }
            public long AI_Terc
            {
                get
                {
                    object val = m_r[(int)ECol.AI_Terc];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt64(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.AI_Terc, value); }
            }
            public long Latd
            {
                get
                {
                    object val = m_r[(int)ECol.Latd];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt64(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.Latd, value); }
            }
            public long Long
            {
                get
                {
                    object val = m_r[(int)ECol.Long];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt64(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.Long, value); }
            }
            public string Nome
            {
                get
                {
                    // DBNull reads back as an empty string.
                    object val = m_r[(int)ECol.Nome];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Unlike the table-level Nome, a too-long value is rejected with
                    // ArgumentOutOfRangeException carrying ERR_MSG(ERR.MAXLEN_NOME). Null passes
                    // the check and is handed to SetValue unchanged.
                    if (value != null && value.Length > MAXLEN_NOME)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_NOME));
                    m_r.SetValue((int)ECol.Nome, value);
                }
            }
            public string Morada
            {
                get
                {
                    object val = m_r[(int)ECol.Morada];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Same rejection rule with a limit of 64.
                    if (value != null && value.Length > MAXLEN_MORADA)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_MORADA));
                    m_r.SetValue((int)ECol.Morada, value);
                }
            }
            public string Localid
            {
                get
                {
                    object val = m_r[(int)ECol.Localid];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Same rejection rule with a limit of 32.
                    if (value != null && value.Length > MAXLEN_LOCAL)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_LOCAL));
                    m_r.SetValue((int)ECol.Localid, value);
                }
            }
            public string CPostal
            {
                get
                {
                    object val = m_r[(int)ECol.CPostal];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Same rejection rule with a limit of 60.
                    if (value != null && value.Length > MAXLEN_CODPOST)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_CODPOST));
                    m_r.SetValue((int)ECol.CPostal, value);
                }
            }
            public string Telef
            {
                get
                {
                    object val = m_r[(int)ECol.Telef];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Same rejection rule with a limit of 15.
                    if (value != null && value.Length > MAXLEN_TELEF)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_TELEF));
                    m_r.SetValue((int)ECol.Telef, value);
                }
            }
            public string Email
            {
                get
                {
                    object val = m_r[(int)ECol.Email];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    return string.Empty;
                }
                set
                {
                    // Same rejection rule with a limit of 32.
                    if (value != null && value.Length > MAXLEN_EMAIL)
                        throw new ArgumentOutOfRangeException(ERR_MSG(ERR.MAXLEN_EMAIL));
                    m_r.SetValue((int)ECol.Email, value);
                }
            }
        }

        /// <summary>
        /// Método que que permite preencher os campos de uma morada com os valores de um registo extendido
        /// </summary>
        /// <param name="rec">Registo de utilizador desejado</param>
        public void SetFields(RecordEx rec)
        {
            // Copies into the table-level fields, where overlong strings are truncated instead of
            // rejected; a null string in rec throws at value.Length, after the numeric fields are
            // set.
            ID = rec.ID;
            AI_Terc = rec.AI_Terc;
            Latd = rec.Latd;
            Long = rec.Long;
            Nome = rec.Nome;
            Morada = rec.Morada;
            Localid = rec.Localid;
            CPostal = rec.CPostal;
            Email = rec.Email;
            Telef = rec.Telef;
        }
        #endregion

        #region QRYs

        /// <summary>
        /// Obtém .SQL das Foreign Key
        /// </summary>
        /// <returns>SQL comando ALTER TABLE</returns>
        protected override string[] QryFK()
        {
            // Capacity 30 is only a starting size; the builder grows to fit the whole statement.
            System.Text.StringBuilder st = new StringBuilder(30);
            // Yields "ALTER TABLE TBL_TercMoradasAlt ADD CONSTRAINT FK_AI_Terc FOREIGN
            // KEY(AI_Terc) ".
            st.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Terc);
            // No referenced column is named, so in SQL the key refers to TBL_Terc's primary key.
            // With both cascade options, deleting a TBL_Terc row deletes its addresses, and
            // changing its key updates AI_Terc here.
            st.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", "TBL_Terc");
            // A single statement is returned.
            return new string[1] { st.ToString() };
        }

        /// <summary>
        /// Elimina Moradas do terceiro
        /// </summary>
        /// <param name="AI_Terc">AI do terceiro</param>
        /// <returns>Devolve o sucesso da operação (nr de registos afetados >=0)</returns>
        public bool DeleteByTerc(long AI_Terc)
        {
            // Same delete as DocTercMoradaAlt.DeleteByTerc but built from the base TableName; 42
            // gives "... WHERE AI_Terc=42;".
            int res = m_db.ExecNonQuery(String.Format("DELETE FROM {0} WHERE {1}={2};",
                TableName, Col.AI_Terc, AI_Terc));
            ErrMsg = m_db.ErrMsg;
            // Zero rows deleted still returns true; only a negative result from ExecNonQuery is
            // failure.
            return (res >= 0); // pode não existir
        }
        #endregion

        #region Actualizações na Estrutura

        /// <summary>
        /// V0 and any unlisted version return true with no change. Only V12 creates the table, and
        /// on failure it copies the database error into ErrMsg.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;   // Versão vazia
                case CtrlDbVersion.DB_VERSION.V12:
                    {
                        int err = CreateTable() ? 0 : -1;
                        if (err != 0) ErrMsg = m_db.ErrMsg;
                        return (err == 0);
                    }
                default:
                    return true; // V desconhecida
            }
        }

        #endregion

    }
}
