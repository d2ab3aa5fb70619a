/*
 * Gives typed access to the TBL_CDU table through TBLCDU.Record wrappers over the base class's
 * new-record and update buffers. A Load, by index or by query, must come first, because it builds
 * the wrappers. After that, Create returns the new-record wrapper, while Get, the cursor moves,
 * Insert and Update return the update wrapper on success and null when the base call returns null.
 */
namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Classe que representa o resultset TBL_CDU da base de dados
    /// </summary>
    public class DocCDU : DocBase
    {
        public DocCDU(BD_Base db)
            : base(db, "TBL_CDU")
        { }
        TBLCDU.Record m_NewRecord;
        TBLCDU.Record m_Record;

        /// <summary>
        /// The wrappers are replaced on every load, so each load yields fresh wrapper objects.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLCDU.Record(m_NewBaseRecord);
            m_Record = new TBLCDU.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }


        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLCDU.Record(m_NewBaseRecord);
            m_Record = new TBLCDU.Record(m_UpdBaseRecord);
        }

        public TBLCDU.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }


        public TBLCDU.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }

        /// <summary>
        /// Exposes the generic base lookup with its result type fixed to long.
        /// </summary>
        public long Exist(TIndex idx, params object[] value)
        {
            return Exist<long>(idx, value);
        }

        public TBLCDU.Record Get()
        {
            if (Get_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLCDU.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLCDU.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLCDU.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLCDU.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }


        /// <summary>
        /// On success this returns m_Record, not the m_NewRecord obtained from Create.
        /// </summary>
        public TBLCDU.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLCDU.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }

    }
}
