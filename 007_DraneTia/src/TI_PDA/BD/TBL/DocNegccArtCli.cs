/*
 * Gives typed TBLNegccArtCli.Record access to the "TBL_Negociacoes" table on top of DocBase. Load
 * must come first: it calls Load_Ex, then wraps the base's new-record and update buffers in two
 * Record objects. Create hands back the new-record wrapper. Navigation and edit methods call the
 * matching base _Ex method and return the same m_Record instance when that call gives a non-null
 * result, or null otherwise.
 */
using TI_PDA.BD;

namespace TI_PDA.BD.TBL
{
    public class DocNegccArtCli : DocBase
    {
        TBLNegccArtCli.Record m_NewRecord;
        TBLNegccArtCli.Record m_Record;

        #region LoadDB
        //-------------------------------------------------
        public DocNegccArtCli(BD_Base db) : base(db, "TBL_Negociacoes")
        {
        }

        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            // The wrappers are built only after Load_Ex. Until Load runs, both fields are null, so
            // Create and the record methods can only hand back null.
            m_NewRecord = new TBLNegccArtCli.Record(m_NewBaseRecord);
            m_Record = new TBLNegccArtCli.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            // Passing null for both bounds leaves their meaning to Load_Ex.
            Load(idx, null, null);
        }
        #endregion

        #region Create_Record
        public TBLNegccArtCli.Record Create()
        {
            Create_Ex();
            // This returns m_NewRecord, the new-record buffer, and not the m_Record used by
            // navigation.
            return m_NewRecord;
        }
        #endregion

        #region SetIndex_Record
        public TBLNegccArtCli.Record Get(params object[] value)
        {
            return (Get_Ex(value) != null) ? m_Record : null;
        }

        public string Exist(TIndex idx, params object[] value)
        {
            // The lookup result comes back as a string from the generic base Exist.
            return Exist<string>(idx, value);
        }
        #endregion

        #region Method_Record
        public TBLNegccArtCli.Record Get()
        {
            return (Get_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record Next()
        {
            return (Next_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record First()
        {
            return (First_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record Prev()
        {
            return (Prev_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record Last()
        {
            return (Last_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record Insert()
        {
            return (Insert_Ex() != null) ? m_Record : null;
        }

        public TBLNegccArtCli.Record Update()
        {
            return (Update_Ex() != null) ? m_Record : null;
        }
        #endregion
    }
}
