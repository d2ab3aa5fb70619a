
/*
 * Gives typed access to the TBLMExp table on top of DocBase. Both Load paths, by index through
 * Load_Ex or by query through base.Load, wrap the base new-row and update-row records in
 * TBLMExp.Record views afterwards, so the views stay in step with whichever load was used. Get,
 * navigation, Insert and Update call the matching base step and return the update-row view when
 * that step yields non-null, otherwise null. A load must happen before any of these, since the
 * views are only assigned there.
 */
namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Summary description for DocMExp.
    /// </summary>
    public class DocMExp : DocBase
    {
        /// <summary>
        /// New-row view returned by Create; null until one of the Load methods runs.
        /// </summary>
        private TBLMExp.Record m_NewRecord; // Registo
        /// <summary>
        /// Update-row view shared by Get, navigation, Insert and Update.
        /// </summary>
        private TBLMExp.Record m_Record;    // Registo
        /// <summary>
        /// Construtor vazio
        /// </summary>
        public DocMExp(BD_Base db)
            : base(db, TBLMExp.NAME)
        {
        }

        public void Load(TIndex idx,object[] start,  object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLMExp.Record(m_NewBaseRecord);
            m_Record = new TBLMExp.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            this.Load(idx, null, null);
        }

        public override void Load(string qry, bool updattable)
        {
            // Rewrapping after base.Load makes the views follow the records set up by the query
            // load instead of any earlier index load.
            base.Load(qry, updattable);
            m_NewRecord = new TBLMExp.Record(m_NewBaseRecord);
            m_Record = new TBLMExp.Record(m_UpdBaseRecord);
        }

        public TBLMExp.Record Create()
        {
            Create_Ex();
            // Returned whatever Create_Ex does; its result is not checked.
            return m_NewRecord;
        }
        public TBLMExp.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }

        public long Exist(TIndex idx, params object[] value)
        {
            // The key type returned is long, fixed by the generic argument.
            return Exist<long>(idx, value);
        }
        public TBLMExp.Record Get()
        {
            if ((Get_Ex()) != null)
                return m_Record;
            return null;
        }
        public TBLMExp.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLMExp.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLMExp.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLMExp.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLMExp.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLMExp.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }
    }
}
