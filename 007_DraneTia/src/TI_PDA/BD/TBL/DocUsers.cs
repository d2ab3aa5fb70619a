using System;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Summary description for DocUsers.
    /// </summary>
    public class DocUsers : DocBase
    {
        /// <summary>
        /// Wrapper for the row being added, reused across Create calls.
        /// </summary>
        private TBLUsers.Record m_NewRecord; // Registo
        /// <summary>
        /// Wrapper for the current cursor row. Navigation methods return this same instance, so its
        /// values follow the cursor.
        /// </summary>
        private TBLUsers.Record m_Record;    // Registo
        /// <summary>
        /// Construtor vazio
        /// </summary>
        public DocUsers(BD_Base db)
            : base(db, TBLUsers.NAME)
        {
        }

        /// <summary>
        /// The wrappers are rebuilt after every load, because loading supplies new base records.
        /// Old wrappers would keep pointing at the previous ones.
        /// </summary>
        public void Load(TIndex idx,object[] start,  object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLUsers.Record(m_NewBaseRecord);
            m_Record = new TBLUsers.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            this.Load(idx, null, null);
        }

        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLUsers.Record(m_NewBaseRecord);
            m_Record = new TBLUsers.Record(m_UpdBaseRecord);
        }

        public TBLUsers.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }
        /// <summary>
        /// Returns null when no row matches, and otherwise returns the shared current-row wrapper.
        /// </summary>
        public TBLUsers.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }
        /// <returns>
        /// Devolve o código do utilizador
        /// </returns>
        public string Exist(TIndex idx, params object[] value)
        {
            return Exist<String>(idx, value);
        }
        public TBLUsers.Record Get()
        {
            if ((Get_Ex()) != null)
                return m_Record;
            return null;
        }
        public TBLUsers.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLUsers.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLUsers.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLUsers.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLUsers.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLUsers.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }

        #region Util
        /// <summary>
        /// Gera um ID = MAX + 1
        /// </summary>
        /// <remarks> 
        /// É necessário criar o ID pk, pois todos os utilizadores
        ///             enviados para o SQLServer vão ter de estar associados a um ID
        ///             Referências de utilizadores
        ///             O ID gerado só é valido para a instalação, mantendo-se único para a BD
        ///             </remarks>
        /// <param name="db">referências para objeto BD</param>
        public static long GenerateID(BD_Base db)
        {
            // MAX over the key column, so the numbering depends only on rows already stored in
            // this database.
            string sel = string.Format("SELECT MAX({1}) N FROM {0};",
                TBLUsers.NAME, TBLUsers.Col.ID); 
            long id = db.ExecuteScalar<long>(sel);
            // An empty table, or a maximum below 1, gives 1. For example, a maximum of 7 gives 8.
            return ((id < 1) ? 1: id + 1);
        }
        #endregion

        /// <summary>
        /// Verifica se o Registo atual é do Utilizador/Admin
        /// </summary>
        /// <returns>true, se o registo atual corresponder ao perfil utilizador/admin</returns>
        public bool IsAdmin()
        {
            // Reads from the current-row wrapper, so it needs a prior Load.
            return m_Record.IsAdmin();
        }
    }
}
