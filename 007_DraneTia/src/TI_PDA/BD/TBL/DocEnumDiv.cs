
/*
 * Gives typed access to the TBLEnumsDiversos table on top of DocBase. Load opens the table through
 * Load_Ex and wraps the base new-row and update-row records in TBLEnumsDiversos.Record views. Get,
 * the navigation methods, Insert and Update each call the matching base step and hand back the
 * update-row view when that step returns non-null, or null otherwise. Load must run first, because
 * it is the only place the two views are assigned.
 */
namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Summary description for DocEnumDiv.
    /// </summary>
    public class DocEnumDiv : DocBase
    {
        /// <summary>
        /// View over m_NewBaseRecord, handed out by Create; stays null until Load runs.
        /// </summary>
        private TBLEnumsDiversos.Record m_NewRecord; // Registo
        /// <summary>
        /// View over m_UpdBaseRecord, returned by every successful Get, navigation, Insert and
        /// Update call.
        /// </summary>
        private TBLEnumsDiversos.Record m_Record;    // Registo
        /// <summary>
        /// Construtor vazio
        /// </summary>
        public DocEnumDiv(BD_Base db)
            : base(db, TBLEnumsDiversos.NAME)
        {
        }

        public void Load(TIndex idx,object[] start,  object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLEnumsDiversos.Record(m_NewBaseRecord);
            // The same wrapper instance is returned by every later call until Load runs again.
            m_Record = new TBLEnumsDiversos.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            this.Load(idx, null, null);
        }

        public TBLEnumsDiversos.Record Create()
        {
            Create_Ex();
            // The result of Create_Ex is not checked, so the new-row view is returned in every
            // case.
            return m_NewRecord;
        }

        public TBLEnumsDiversos.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }

        public long Exist(TIndex idx, params object[] value)
        {
            // The generic argument fixes the returned key type to long.
            return Exist<long>(idx, value);
        }
        

        public TBLEnumsDiversos.Record Get()
        {
            if ((Get_Ex()) != null)
                return m_Record;
            return null;
        }
        public TBLEnumsDiversos.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLEnumsDiversos.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLEnumsDiversos.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLEnumsDiversos.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLEnumsDiversos.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLEnumsDiversos.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }
    }
}
