/*
 * Gives typed access to the "TBL_MPag" table on top of DocBase cursor handling. A Load overload
 * must run before any other call. Load builds m_Record and m_NewRecord as TBLMPag.Record wrappers
 * over the base's updatable and new-row records. Each navigation, insert and update method calls
 * its DocBase _Ex counterpart. It returns null when that call returns null, and otherwise the one
 * shared m_Record.
 */
using System;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.BD.DOC
{
    public class DocMPag : DocBase
    {
        /// <summary>
        /// Both wrappers stay null until a Load overload runs.
        /// </summary>
        TBLMPag.Record m_NewRecord;
        TBLMPag.Record m_Record;

        public DocMPag(BD_Base db)
            : base(db, "TBL_MPag")
        {
        }

        public void Load(DocBase.TIndex idx, object[] start, object[] end)
        {
            this.Load_Ex(idx, start, end);
            // Built after Load_Ex so they wrap the base records as that load leaves them.
            m_NewRecord = new TBLMPag.Record(m_NewBaseRecord);
            m_Record = new TBLMPag.Record(m_UpdBaseRecord);
        }

        public void Load(DocBase.TIndex idx)
        {
            // Passes null start and end bounds to the ranged overload.
            Load(idx, null, null);
        }

        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLMPag.Record(m_NewBaseRecord);
            m_Record = new TBLMPag.Record(m_UpdBaseRecord);
        }

        public TBLMPag.Record Create()
        {
            this.Create_Ex();
            // Returns m_NewRecord whatever Create_Ex did.
            return m_NewRecord;
        }

        public TBLMPag.Record Get(params object[] value)
        {
            if (Get_Ex(value) == null)
                return null;
            // Every navigation method returns this same instance, not a new record per row.
            return m_Record;
        }

        public Int64 Exist(TIndex idx, params object[] value)
        {
            return Exist<Int64>(idx, value);
        }

        public TBLMPag.Record Get()
        {
            if (Get_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record Next()
        {
            if (Next_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record First()
        {
            if (First_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record Prev()
        {
            if (Prev_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record Last()
        {
            if (Last_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record Insert()
        {
            // Insert and Update return the updatable m_Record, not m_NewRecord.
            if (Insert_Ex() == null)
                return null;
            return m_Record;
        }

        public TBLMPag.Record Update()
        {
            if (Update_Ex() == null)
                return null;
            return m_Record;
        }
    }
}
