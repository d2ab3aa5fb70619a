/*
 * Describes the ListTablCli table for SQL Server CE: a SMALLINT key NrTabl, a BIGINT bit-flag word
 * and a designation of up to 32 characters. Init builds the column definitions and DDL fragments
 * into Fields. The nested Record reads and writes one row through IDataRecordEx, turning DBNull
 * into defaults. Insert performs an upsert for a RecordEx by counting rows with the same NrTabl,
 * then either inserting or delegating to Update on the same connection. UpdateDBToVersion creates
 * the table only at the V21 schema step.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;


using pt.belsavia.mobile.lib.Util;

namespace TI_PDA.BD.TBL
{    
    /// <summary>
    /// Summary description for TBLListTablCli
    /// </summary>
    public class TBLListTablCli : TBLBase
    {
        /// <summary>
        /// Equals the three ECol members, which act as indexes into Fields and into the row record.
        /// </summary>
        private const int MAX_COLUMNS = 3;  // número de colunas (com alguma folga)

        /// <summary>
        /// Member order is the column ordinal: the integer value of each member is the position
        /// used by Fields and by m_r in Record.
        /// </summary>
        public enum ECol
        {
            NrTabl,
            Flags,
            Design,
        }
        /// <summary>
        /// Members are bit positions inside Flags, not masks; LocalChange is bit 0.
        /// </summary>
        public enum eFlags : short   // DWORD completa
        {
            LocalChange = 0,  // ultima alteração foi realizada localmente e não sincronizada
        }
        public class Col
        {
            public const string NrTabl = "NrTabl";
            public const string Design = "Design";
            public const string Flags = "Flags";
            public Col() { }
        }

        /// <summary>
        /// Detached values used as input to Insert and Update; it starts with key 0, no flags and
        /// an empty designation.
        /// </summary>
        public class RecordEx
        {
            public short NrTabl;
            public long Flags;
            public string Design;
            public RecordEx()
            {
                NrTabl = 0;
                Flags = 0;
                Design = string.Empty;
            }
        }
        /// <summary>
        /// View over one row; column positions come from ECol.
        /// </summary>
        public class Record : IRecord
        {
            private IDataRecordEx m_r;
            public Record(IDataRecordEx r) { m_r = r; }
            public short NrTabl
            {
                get
                {
                    // DBNull reads back as 0, so a null key cannot be told apart from key 0.
                    object val = m_r[(int)ECol.NrTabl];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt16(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.NrTabl, value); }
            }
            public long Flags
            {
                get
                {
                    object val = m_r[(int)ECol.Flags];
                    if (val != DBNull.Value)
                        return System.Convert.ToInt64(val);
                    return 0;
                }
                set { m_r.SetValue((int)ECol.Flags, value); }
            }
            public string Design
            {
                get
                {
                    object val = m_r[(int)ECol.Design];
                    if (val != DBNull.Value)
                        return System.Convert.ToString(val);
                    // DBNull reads back as an empty string.
                    return string.Empty;
                }
                set { m_r.SetValue((int)ECol.Design, value); }
            }

            public bool HasLocalChange()
            {
                // Tests bit LocalChange (0) of Flags, passed to BitManipulation as an unsigned
                // value.
                return BitManipulation.GetBit((ulong)Flags, (ushort)eFlags.LocalChange);
            }

            public void SetLocalChange(bool on)
            {
                // Flags is round-tripped through ulong because SetBit takes an unsigned value by
                // reference; in the default unchecked context the casts keep the bit pattern, so
                // the other bits survive unchanged.
                ulong tmpRegFlags = (ulong)Flags;
                BitManipulation.SetBit(ref tmpRegFlags, (ushort)eFlags.LocalChange, on);
                // Writing back through the setter stores the new word in the underlying row.
                Flags = (long)tmpRegFlags;
            }
        }

        public enum ERR : short
		{
            MAXLEN_DESIGN
		}

        public const short MAXLEN_DESIGN = 32;

        // caracteristicas das colunas
		public const string NAME = "ListTablCli";

        // indice das tabelas
        public const string IX_PK = "PK_" + NAME;

        #region ERROS
        /// <summary>
        /// Maps a length error code to a user message with the limit appended; any value outside
        /// the enum, such as (ERR)5, throws ArgumentException.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_DESIGN: return "O tamanho máximo da designação é " + MAXLEN_DESIGN;
                default: throw new System.ArgumentException("Código de erro indefinido.");
            }
        }
        #endregion

        #region Construtor
        /// <summary>
        /// Construtor TBLListTablCli vazio. Chamar Init para o inicializar
        /// </summary>
        public TBLListTablCli()
            : base(NAME, MAX_COLUMNS)      
        {
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Construtor TBLListTablCli com inicialização
        /// </summary>
        /// <param name="db">referência para a BdExt</param>
        public TBLListTablCli(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            // Building the columns here makes the instance usable at once, unlike the
            // parameterless constructor.
            Init(db);
        }
                
        /// <summary>
        /// Inicializa a Base de dados (TBLListTablCli)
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

            // NrTabl is the primary key, with the DDL fragment "NrTabl SMALLINT NOT NULL".
            f = new Field("NrTabl", "ListTablCliNrTabl", SqlDbType.SmallInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} SMALLINT NOT NULL", f.Name);
            Fields[(int)ECol.NrTabl] = f;
            f = new Field("Flags", "ListTablCliFlags", SqlDbType.BigInt);
            // The column defaults to zero, so rows inserted without a flag value start with no
            // bits set.
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Flags] = f;
            f = new Field("Design", "ListTablCliDesign", SqlDbType.NVarChar);
            f.Size = MAXLEN_DESIGN;
            // Produces "Design NVARCHAR(32)" from MAXLEN_DESIGN.
            f.ExtensiveType = string.Format("{0} NVARCHAR({1})", f.Name, f.Size);
            Fields[(int)ECol.Design] = f;

            AddParameters();
            // ResetFields must run after the Fields slots are filled, since the properties it
            // assigns index into them.
            ResetFields();
        }

        /// <summary>
        /// Define os campos da tabela reinicializados. 
        /// </summary>
        public override void ResetFields()
        {
            // The constant 0 is stored as a short, matching the cast in the NrTabl getter.
            NrTabl = 0;
            Flags = 0;
            Design = "";
        }

        public short NrTabl
        {
            get { return (short)Fields[(int)ECol.NrTabl].Value; }
            set { Fields[(int)ECol.NrTabl].Value = value; }
        }

        public long Flags
        {
            get { return (long)Fields[(int)ECol.Flags].Value; }
            set { Fields[(int)ECol.Flags].Value = value; }
        }

        public string Design
        {
            get { return (string)Fields[(int)ECol.Design].Value; }
            set { Fields[(int)ECol.Design].Value = value; }
        }
        #endregion

        #region SQL INSERT

        /// <summary>
        /// Insere registo na Base de dados, ou atualiza-o se já existir
        /// </summary>
        /// <param name="rec">Registo a inserir</param>
        /// <returns>nr de registos inseridos/alterados</returns>
        public int Insert(RecordEx rec)
        {
            // Reuses the connection held by m_db.Cmd rather than opening a new one.
            SqlCeConnection con = m_db.Cmd.Connection;
            SqlCeCommand cmd = new SqlCeCommand(
                    String.Format("SELECT COUNT(*) FROM {0} WHERE {1}={2};", NAME, Col.NrTabl,rec.NrTabl), con);
            int nExists = Convert.ToUInt16(cmd.ExecuteScalar());

            // An existing key is updated instead, so calling Insert twice with the same record
            // leaves one row and the second call returns the update count.
            if (nExists > 0)
                return Update(rec);
            // The same command object is reused: parameters are added after the count query has
            // run, then its text is replaced by the INSERT.
            cmd.Parameters.AddWithValue("@NrTabela", rec.NrTabl);
            cmd.Parameters.AddWithValue("@Flags", rec.Flags);
            cmd.Parameters.AddWithValue("@Design", rec.Design);

            cmd.CommandText = String.Format("INSERT INTO {0} ({1},{2},{3}) VALUES(@NrTabela,@Flags,@Design);",
                NAME,Col.NrTabl,Col.Flags,Col.Design);
            // Number of rows inserted, 1 when the insert succeeds.
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Updates Flags and Design of the row with rec.NrTabl and never changes the key; returns
        /// rows affected, 0 when no row matches.
        /// </summary>
        private int Update(RecordEx rec)
        {
            SqlCeCommand cmd = new SqlCeCommand();
            cmd.Parameters.AddWithValue("@NrTabela", rec.NrTabl);
            cmd.Parameters.AddWithValue("@Flags", rec.Flags);
            cmd.Parameters.AddWithValue("@Design", rec.Design);

            cmd.CommandText = String.Format("UPDATE {0} SET {1}=@Flags,{2}=@Design WHERE {3}=@NrTabela;",
                NAME, Col.Flags, Col.Design, Col.NrTabl);
            // The connection is attached last but before execution, again taken from m_db.Cmd.
            cmd.Connection = m_db.Cmd.Connection;
            return cmd.ExecuteNonQuery();
        }
        #endregion

        #region Actualizações na Estrutura

        /// <summary>
        /// Only V21 creates the table; any other version returns true without touching the schema.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            int err = -1;
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V21:
                    {
                        err = CreateTable() ? 0 : -1;
                        // ErrMsg is copied from the database only on failure.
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
