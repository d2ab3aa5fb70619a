/*
 * Gives typed access to the TBLUnL table on top of DocBase's loading, cursor and editing calls. A
 * Load overload must run first: it lets the base fill its new-row and update buffers, then wraps
 * them as m_NewRecord and m_Record, which stay null until then. Each navigation, insert and update
 * call forwards to its base counterpart and returns m_Record only when that result is non-null,
 * otherwise null.
 */
using System;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.BD.TBL
{
    public class DocUnL : DocBase
    {
        /// <summary>
        /// Wraps the base's new-row buffer and is what Create hands out.
        /// </summary>
        private TBLUnL.Record m_NewRecord;
        private TBLUnL.Record m_Record;

        public DocUnL(BD_Base db)
            : base(db, TBLUnL.NAME)
        {
        }

        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);

            // Rewrapped on every load so both wrappers point at the buffers from the latest load.
            m_NewRecord = new TBLUnL.Record(m_NewBaseRecord);
            m_Record = new TBLUnL.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }

         public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);

            m_NewRecord = new TBLUnL.Record(m_NewBaseRecord);
            m_Record = new TBLUnL.Record(m_UpdBaseRecord);
        }

        public TBLUnL.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }

        public TBLUnL.Record Get(params Object[] value)
        {
            // The same m_Record instance comes back on every hit, not a copy.
            return Get_Ex(value) != null ? m_Record : null;
        }

        public string Exist(TIndex idx, params Object[] value)
        {
            return this.Exist<string>(idx, value);
        }

        public TBLUnL.Record Get()
        {
            return Get_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record Next()
        {
            return Next_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record First()
        {
            return First_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record Prev()
        {
            return Prev_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record Last()
        {
            return Last_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record Insert()
        {
            return Insert_Ex() != null ? m_Record : null;
        }

        public TBLUnL.Record Update()
        {
            return Update_Ex() != null ? m_Record : null;
        }
    }
}
