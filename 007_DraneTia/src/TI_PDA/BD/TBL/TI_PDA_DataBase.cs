/*
 * Gives typed access to two tables on top of DocBase. Each Doc class binds a table name in its
 * constructor. Load wraps the base class's new-row and update-row buffers in typed Record objects.
 * Every navigation or write method calls the matching base _Ex method and maps a non-null result
 * to the shared typed record, or to null otherwise. Load must run before any of these calls,
 * because the wrappers are null until then.
 */
using System;
using System.Windows.Forms;


namespace TI_PDA.BD.TBL
{
    public class DocTipoSituacao : DocBase
    {
        /// <summary>
        /// Typed view of the buffer that Create fills; it is distinct from m_Record, which follows
        /// the current row.
        /// </summary>
        TBLTipoSituacao.Record m_NewRecord;
        TBLTipoSituacao.Record m_Record;

        public DocTipoSituacao(BD_Base db) :
            base(db, "TBL_TipoSituacao")
        { }

        /// <summary>
        /// Load_Ex has to run first, because it supplies the base buffers these wrappers are built
        /// from; a new Load replaces both wrapper objects.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx,start,end);
            m_NewRecord = new TBLTipoSituacao.Record(m_NewBaseRecord); 
            m_Record = new TBLTipoSituacao.Record(m_UpdBaseRecord);
        }
        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }
        /// <summary>
        /// The result of Create_Ex is ignored, so this always returns m_NewRecord, which is null if
        /// Load has not run.
        /// </summary>
        public TBLTipoSituacao.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }
        /// <summary>
        /// On a match this returns the same m_Record instance each time rather than a new object,
        /// so a caller that keeps an earlier result holds that same instance.
        /// </summary>
        public TBLTipoSituacao.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }
        /// <summary>
        /// Forwards to the generic Exist with Int64 as the result type; the value's meaning comes
        /// from DocBase.
        /// </summary>
        public Int64 Exist(DocBase.TIndex idx, params object[] value)
        {
            return Exist<Int64>(idx, value);
        }
        public TBLTipoSituacao.Record Get()
        {
            if (Get_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTipoSituacao.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTipoSituacao.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTipoSituacao.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTipoSituacao.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }
        /// <summary>
        /// Returns the update-side wrapper m_Record, not m_NewRecord, when Insert_Ex succeeds.
        /// </summary>
        public TBLTipoSituacao.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTipoSituacao.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }
    };

    public class DocListTablCli : DocBase
    {
        TBLListTablCli.Record m_NewRecord;
        TBLListTablCli.Record m_Record;
        public DocListTablCli(BD_Base db)
            : base(db, "ListTablCli")
        { }
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLListTablCli.Record(m_NewBaseRecord);
            m_Record = new TBLListTablCli.Record(m_UpdBaseRecord);
        }
        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }
        /// <summary>
        /// Overriding the query-based Load makes the typed wrappers get rebuilt after loading by
        /// query, just as they are after index loading.
        /// </summary>
        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLListTablCli.Record(m_NewBaseRecord);
            m_Record = new TBLListTablCli.Record(m_UpdBaseRecord);
        }
        public TBLListTablCli.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }
        public TBLListTablCli.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }
        public Int64 Exist(DocBase.TIndex idx, params object[] value)
        {
            return Exist<Int64>(idx, value);
        }
        public TBLListTablCli.Record Get()
        {
            if (Get_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLListTablCli.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLListTablCli.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLListTablCli.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLListTablCli.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }
        /// <summary>
        /// As with the other write methods, a null from Insert_Ex becomes a null return, and any
        /// other result maps to m_Record.
        /// </summary>
        public TBLListTablCli.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLListTablCli.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }
    }
}
