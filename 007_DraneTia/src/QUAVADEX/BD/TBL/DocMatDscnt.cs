using System;
using QUAVADEX.BD.TBL;
#if(COMPACT_FRAMEWORK)
    using System.Data.SqlServerCe;
#else
    using System.Data.SqlClient;
#endif

namespace QUAVADEX.BD.TBL
{
    // Documentos de desconto
    #region Documentos de desconto
    public class DocMatDscnt : DocBase
    {
        private TBLMatDscnt.Record m_NewRecord;
        private TBLMatDscnt.Record m_Record;

        public DocMatDscnt(BD_Base db)
            : base(db, TBLMatDscnt.NAME)
        {
        }

        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);

            m_NewRecord = new TBLMatDscnt.Record(m_NewBaseRecord);
            m_Record = new TBLMatDscnt.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }

        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);

            m_NewRecord = new TBLMatDscnt.Record(m_NewBaseRecord);
            m_Record = new TBLMatDscnt.Record(m_UpdBaseRecord);
        }

        public TBLMatDscnt.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }

        public TBLMatDscnt.Record Get(params Object[] value)
        {
            return Get_Ex(value) != null ? m_Record : null;
        }

        public string Exist(TIndex idx, params Object[] value)
        {
            return this.Exist<string>(idx, value);
        }

        public TBLMatDscnt.Record Get()
        {
            return Get_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record Next()
        {
            return Next_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record First()
        {
            return First_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record Prev()
        {
            return Prev_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record Last()
        {
            return Last_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record Insert()
        {
            return Insert_Ex() != null ? m_Record : null;
        }

        public TBLMatDscnt.Record Update()
        {
            return Update_Ex() != null ? m_Record : null;
        }
    }
    #endregion
}
