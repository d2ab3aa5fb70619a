/*
 * Gives typed access to TBL_TercMoradasAlt on top of DocBase, with the same load, navigation and
 * write pattern as the other Doc classes. Either Load path wraps the base new-row and update-row
 * records in TBLTercMoradasAlt.Record views, and each Get, navigation, Insert or Update call
 * returns the update-row view only when its base step yields non-null. DeleteByTerc bypasses the
 * cursor and runs a direct DELETE through m_db, copying the database error text into ErrMsg. Call
 * a Load method before using the record methods.
 */
using System;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Summary description for DocTercMoradaAlt.
    /// </summary>
    public class DocTercMoradaAlt : DocBase
    {
        private TBLTercMoradasAlt.Record m_NewRecord; // Registo
        private TBLTercMoradasAlt.Record m_Record;    // Registo
        /// <summary>
        /// Construtor vazio
        /// </summary>
        public DocTercMoradaAlt(BD_Base db)
            : base(db, TBLTercMoradasAlt.NAME)
        {
        }

        public void Load(TIndex idx,object[] start,  object[] end)
        {
            Load_Ex(idx, start, end);
            // Views are rebuilt on every load so they wrap the records the latest load set up.
            m_NewRecord = new TBLTercMoradasAlt.Record(m_NewBaseRecord);
            m_Record = new TBLTercMoradasAlt.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            this.Load(idx, null, null);
        }

        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            // Same rewrap after a query load.
            m_NewRecord = new TBLTercMoradasAlt.Record(m_NewBaseRecord);
            m_Record = new TBLTercMoradasAlt.Record(m_UpdBaseRecord);
        }

        public TBLTercMoradasAlt.Record Create()
        {
            Create_Ex();
            // The new-row view is returned without checking Create_Ex.
            return m_NewRecord;
        }
        public TBLTercMoradasAlt.Record Get(params object[] value)
        {
            if (Get_Ex(value) != null)
                return m_Record;
            return null;
        }

        public long Exist(TIndex idx, params object[] value)
        {
            return Exist<long>(idx, value);
        }

        public TBLTercMoradasAlt.Record Get()
        {
            if ((Get_Ex()) != null)
                return m_Record;
            return null;
        }
        public TBLTercMoradasAlt.Record Next()
        {
            if (Next_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTercMoradasAlt.Record First()
        {
            if (First_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTercMoradasAlt.Record Prev()
        {
            if (Prev_Ex() != null)
                return m_Record;
            return null;
        }
        public TBLTercMoradasAlt.Record Last()
        {
            if (Last_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLTercMoradasAlt.Record Insert()
        {
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLTercMoradasAlt.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }

        #region Manutenção
        /// <summary>
        /// Elimina as moradas alternativas de determinado cliente
        /// </summary>
        /// <param name="AI_Terc">AI do terceiro onde eliminar as moradas</param>
        /// <returns>Devolve o sucesso da operação (nr de registos afetados >=0)</returns>
        public bool DeleteByTerc(long AI_Terc)
        {
            // Removes every alternative address whose AI_Terc equals the argument; the number is
            // formatted into the SQL text, so 42 gives "DELETE FROM TBL_TercMoradasAlt WHERE
            // AI_Terc=42;".
            int res = m_db.ExecNonQuery(String.Format("DELETE FROM {0} WHERE {1}={2};",
                TBLTercMoradasAlt.NAME, TBLTercMoradasAlt.Col.AI_Terc, AI_Terc));
            // ErrMsg is copied whether or not the statement failed.
            ErrMsg = m_db.ErrMsg;
            // Deleting zero rows still counts as success; only a negative result from ExecNonQuery
            // returns false.
            return (res >= 0); // Pode não existir
        }
        #endregion
    }
}
