/*
 * Defines TBL_Users and its permission model. Init describes six columns, CreateTable adds the
 * administrator row, and Record and RecordEx move a user between a database row and plain fields.
 * Permissions live in the 64-bit Access column, one bit per EAccess value, and RecordEx reads and
 * writes them. The account whose ID equals ADMIN_ID passes every RecordEx check whatever its bits.
 * UpdateDBToVersion creates the table, with that account, only for V6.
 */
using System;
using System.Data;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Tabela de utilizadores (TBL_Users). A primeira conta (ID 1, "Admin") é criada com a tabela e é o administrador.
    /// </summary>
    public class TBLUsers : TBLBase
    {
        /// <summary>
        /// Must equal the six ECol entries, which index Fields and the record columns.
        /// </summary>
        private const int MAX_COLUMNS = 6;
        public const short MAXLEN_USRNAME = 16;
        public const string NAME = "TBL_Users";
        public const string TABLE = NAME;
        public const string Ctrl_UsrName = Col.UsrName;
        public const string IX_PK = "PK_TBL_Users";
        /// <summary> ID da primeira conta (administrador) </summary>
        public const long ADMIN_ID = 1;

        public class Col
        {
            public const string ID = "ID";
            public const string UsrName = "UsrName";
            public const string Pwd = "Pwd";
            public const string DtExpire = "DtExpire";
            public const string Access = "Access";
            public const string OptInitial = "OptInitial";
        }

        public enum ECol : int { ID, UsrName, Pwd, DtExpire, Access, OptInitial };

        /// <summary> Bits de Access, pela ordem das opções de Form_Users_Edit </summary>
        public enum EAccess : int
        {
            /// <summary>
            /// Each value is a bit position, from TabDocumentos at bit 0 to PrcCusto at bit 11, so
            /// Access 5 (binary 101) grants only TabDocumentos and TabArtigos.
            /// </summary>
            TabDocumentos = 0, TabCCorrente, TabArtigos, TabTerceiros, TabTabelas, TabImpresao, TabUtilitarios,
            TU_BtnConfig, TU_BtnSync, TU_BtnBD, TU_ConsolidarStock, PrcCusto
        }

        public class Record : IRecord
        {
            IDataRecordEx m_r;
            public Record(IDataRecordEx r) { m_r = r; }

            public long ID
            {
                get { object v = m_r[(int)ECol.ID]; return v != DBNull.Value ? Convert.ToInt64(v) : 0; }
                set { m_r.SetValue((int)ECol.ID, value); }
            }
            public string UsrName
            {
                get { object v = m_r[(int)ECol.UsrName]; return v != DBNull.Value ? Convert.ToString(v) : string.Empty; }
                set { m_r.SetValue((int)ECol.UsrName, value); }
            }
            public byte[] Pwd
            {
                // Null when the column is DBNull; otherwise the stored bytes, at most the 20 the
                // column holds.
                get { object v = m_r[(int)ECol.Pwd]; return v != DBNull.Value ? (byte[])v : null; }
                set { m_r.SetValue((int)ECol.Pwd, value); }
            }
            public long DtExpire
            {
                get { object v = m_r[(int)ECol.DtExpire]; return v != DBNull.Value ? Convert.ToInt64(v) : 0; }
                set { m_r.SetValue((int)ECol.DtExpire, value); }
            }
            public long Access
            {
                get { object v = m_r[(int)ECol.Access]; return v != DBNull.Value ? Convert.ToInt64(v) : 0; }
                set { m_r.SetValue((int)ECol.Access, value); }
            }
            public int OptInitial
            {
                get { object v = m_r[(int)ECol.OptInitial]; return v != DBNull.Value ? Convert.ToInt32(v) : 0; }
                set { m_r.SetValue((int)ECol.OptInitial, value); }
            }
            /// <summary>
            /// Admin status is decided by ID alone, not by Access.
            /// </summary>
            public bool IsAdmin() { return ID == ADMIN_ID; }
        }

        #region Record Ex
        /// <summary>
        /// A detached copy of a user for editing. The constructors and GetData move all six values
        /// between it and a Record, and SetField moves them between two RecordEx objects. Pwd is
        /// copied as an array reference, so both sides share the same bytes.
        /// </summary>
        public class RecordEx
        {
            public long ID;
            public string UsrName = string.Empty;
            public byte[] Pwd;
            public long DtExpire;
            public long Access;
            public int OptInitial;

            /// <summary>
            /// Starts with ID 0 and Access 0, so every check fails until bits are set.
            /// </summary>
            public RecordEx() { }
            /// <summary> Utilizador novo: sem acessos, ou com todos </summary>
            public RecordEx(bool allAccess) { Access = allAccess ? -1L : 0; }
            public RecordEx(Record r)
            {
                ID = r.ID; UsrName = r.UsrName; Pwd = r.Pwd; DtExpire = r.DtExpire; Access = r.Access; OptInitial = r.OptInitial;
            }
            public void GetData(Record r)
            {
                r.ID = ID; r.UsrName = UsrName; r.Pwd = Pwd; r.DtExpire = DtExpire; r.Access = Access; r.OptInitial = OptInitial;
            }
            public void SetField(RecordEx u)
            {
                ID = u.ID; UsrName = u.UsrName; Pwd = u.Pwd; DtExpire = u.DtExpire; Access = u.Access; OptInitial = u.OptInitial;
            }
            public bool IsAdmin() { return ID == ADMIN_ID; }

            /// <summary>
            /// The admin ID short-circuits the bit test; for everyone else the bit is read through
            /// ulong, so bit 63 is tested like any other.
            /// </summary>
            private bool Get(EAccess b) { return IsAdmin() || ((ulong)Access & (1UL << (int)b)) != 0; }
            private void Set(EAccess b, bool on)
            {
                // On sets the bit and off clears it, leaving the other bits unchanged; for
                // example, Access 5 with PrcCusto turned on becomes 5 + 2048 = 2053.
                ulong a = (ulong)Access;
                a = on ? a | (1UL << (int)b) : a & ~(1UL << (int)b);
                Access = (long)a;
            }
            public bool CanAccessTabDocumentos() { return Get(EAccess.TabDocumentos); }
            public bool CanAccessTabCCorrente() { return Get(EAccess.TabCCorrente); }
            public bool CanAccessTabArtigos() { return Get(EAccess.TabArtigos); }
            public bool CanAccessTabTerceiros() { return Get(EAccess.TabTerceiros); }
            public bool CanAccessTabTabelas() { return Get(EAccess.TabTabelas); }
            public bool CanAccessTabImpresao() { return Get(EAccess.TabImpresao); }
            public bool CanAccessTabUtilitarios() { return Get(EAccess.TabUtilitarios); }
            public bool CanAccessTU_BtnConfig() { return Get(EAccess.TU_BtnConfig); }
            public bool CanAccessTU_BtnSync() { return Get(EAccess.TU_BtnSync); }
            public bool CanAccessTU_BtnBD() { return Get(EAccess.TU_BtnBD); }
            public bool CanAccessTU_ConsolidarStock() { return Get(EAccess.TU_ConsolidarStock); }
            public bool IsPrcCustoEnabled() { return Get(EAccess.PrcCusto); }

            /// <summary>
            /// These setters change only Access; for the administrator they do not affect the
            /// checks, which pass by ID.
            /// </summary>
            public void SetAccessTabDocumentos(bool on) { Set(EAccess.TabDocumentos, on); }
            public void SetAccessTabCCorrente(bool on) { Set(EAccess.TabCCorrente, on); }
            public void SetAccessTabArtigos(bool on) { Set(EAccess.TabArtigos, on); }
            public void SetAccessTabTerceiros(bool on) { Set(EAccess.TabTerceiros, on); }
            public void SetAccessTabTabelas(bool on) { Set(EAccess.TabTabelas, on); }
            public void SetAccessTabImpresao(bool on) { Set(EAccess.TabImpresao, on); }
            public void SetAccessTU_BtnConfig(bool on) { Set(EAccess.TU_BtnConfig, on); }
            public void SetAccessTU_BtnSync(bool on) { Set(EAccess.TU_BtnSync, on); }
            public void SetAccessTU_BtnBD(bool on) { Set(EAccess.TU_BtnBD, on); }
            public void SetAccessTU_ConsolidarStock(bool on) { Set(EAccess.TU_ConsolidarStock, on); }
            public void SetPrcCustoEnabled(bool on) { Set(EAccess.PrcCusto, on); }
        }
        #endregion

        public TBLUsers() : base(NAME, MAX_COLUMNS) { }
        public TBLUsers(BD_Base db) : base(NAME, MAX_COLUMNS) { Init(db); }

        public override void Init(BD_Base db)
        {
            m_db = db;

            Field f = new Field(Col.ID, "TBL_UsersID", SqlDbType.BigInt);
            f.IsPkey = true;
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL", f.Name);
            Fields[(int)ECol.ID] = f;

            f = new Field(Col.UsrName, "TBL_UsersUsrName", SqlDbType.NVarChar);
            f.Size = MAXLEN_USRNAME;
            // A unique index means two users cannot share a name, so inserting a duplicate fails
            // in the database.
            f.IsIdx = true;
            f.UniqueIndex = true;
            f.ExtensiveType = string.Format("{0} NVARCHAR({1}) NOT NULL", f.Name, f.Size);
            Fields[(int)ECol.UsrName] = f;

            f = new Field(Col.Pwd, "TBL_UsersPwd", SqlDbType.VarBinary);
            // Holds at most 20 bytes; the administrator row below fills all of them.
            f.Size = 20;
            f.ExtensiveType = string.Format("{0} VARBINARY({1})", f.Name, f.Size);
            Fields[(int)ECol.Pwd] = f;

            f = new Field(Col.DtExpire, "TBL_UsersDtExpire", SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.DtExpire] = f;

            f = new Field(Col.Access, "TBL_UsersAccess", SqlDbType.BigInt);
            f.ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.Access] = f;

            f = new Field(Col.OptInitial, "TBL_UsersOptInitial", SqlDbType.Int);
            f.ExtensiveType = string.Format("{0} INT NOT NULL DEFAULT '0'", f.Name);
            Fields[(int)ECol.OptInitial] = f;

            AddParameters();
            // Runs last because it writes through the Fields just built.
            ResetFields();
        }

        /// <summary>
        /// Cria a tabela e a conta do administrador (ID 1, "Admin", com um hash de palavra passe fixo),
        /// pois só um administrador pode criar utilizadores.
        /// </summary>
        public override bool CreateTable()
        {
            // The admin row is added only once the table exists; if the insert fails, ErrMsg
            // carries DocUsers' message and false is returned.
            if (!base.CreateTable())
                return false;
            using (DocUsers usr = new DocUsers(m_db))
            {
                usr.Load(DocBase.TIndex.TBLUsers_PK_ID);
                TBLUsers.Record rec = usr.Create();
                rec.ID = ADMIN_ID;
                rec.UsrName = "Admin";
                // A mesma conta que o RALTAREL (Users.Create) cria na B.D. do PreAutovenda.
                rec.Pwd = new byte[] { 214, 127, 140, 70, 236, 20, 77, 155, 223, 69, 249, 55, 225, 3, 75, 52, 215, 213, 238, 42 };
                // -1 sets all 64 bits, so the account also passes bit checks that do not go
                // through IsAdmin.
                rec.Access = -1L;
                rec.DtExpire = 0;
                rec.OptInitial = 0;
                if (usr.Insert() == null)
                {
                    ErrMsg = usr.ErrMsg;
                    return false;
                }
            }
            return true;
        }

        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V6: // criação
                    // Only V6 creates the table; every other version leaves it unchanged and
                    // reports success.
                    return CreateTable();
                default:
                    return true;
            }
        }
    }
}
