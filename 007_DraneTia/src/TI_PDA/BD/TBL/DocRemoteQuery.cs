/*
 * Gives typed access to the remote query table through TBLRemoteQry.Record wrappers over the base
 * class's new-record and update buffers. The index-based Load is the only method here that builds
 * the wrappers, so it must run before Create or any navigation or edit call. Each of those calls
 * returns m_NewRecord or m_Record on success and null when the base call returns null.
 */
namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Classe que representa o resultset TBL_RemoteQuery da base de dados
    /// </summary>
    public class DocRemoteQuery : DocBase
    {
        /// <summary>
        /// The base is opened on "TBL_RemoteQry", and the records are wrapped as
        /// TBLRemoteQry.Record; the two must share a field layout.
        /// </summary>
        public DocRemoteQuery(BD_Base db)
            : base(db, "TBL_RemoteQry")
        { }
        TBLRemoteQry.Record m_NewRecord;
        TBLRemoteQry.Record m_Record;

        /// <summary>
        /// The wrappers are created after Load_Ex; before the first call both fields are null.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLRemoteQry.Record(m_NewBaseRecord);
            m_Record = new TBLRemoteQry.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }


        public TBLRemoteQry.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }


        public TBLRemoteQry.Record Get(params object[] value)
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

        public TBLRemoteQry.Record Get()
        {
            if (Get_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLRemoteQry.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLRemoteQry.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLRemoteQry.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLRemoteQry.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }


        /// <summary>
        /// Returns the update wrapper on success, even though the values were written through
        /// m_NewRecord after Create.
        /// </summary>
        public TBLRemoteQry.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLRemoteQry.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }
    }
}
