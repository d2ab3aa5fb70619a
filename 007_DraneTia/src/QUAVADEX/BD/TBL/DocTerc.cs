/*
 * Gives typed access to TBL_Terc rows on top of DocBase. Each Load opens the result set and wraps
 * its new-row and current-row helpers in TBLTerc.Record objects, which Create, Get and the moves
 * hand back. Inserts and updates first reject a NIF already used by another row with the same
 * NrFil. Deletes are refused while TBL_DocFch or TBL_CtaLan still refers to the row.
 */
namespace QUAVADEX.BD.TBL
{
    public class DocTerc : DocBase
    {
        /// <summary>
        /// Both stay null until Load, so the other instance members need Load first.
        /// </summary>
        private TBLTerc.Record m_NewRecord = null;
        private TBLTerc.Record m_Record = null;

        public DocTerc(BD_Base db): base(db, "TBL_Terc") { }

        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLTerc.Record(this.m_NewBaseRecord);
            m_Record = new TBLTerc.Record(this.m_UpdBaseRecord);
        }
        public void Load(TIndex idx) { Load(idx, null, null); }

        public TBLTerc.Record Create() { Create_Ex(); return m_NewRecord; }
        public TBLTerc.Record Get(params object[] value) { return Get_Ex(value) != null ? m_Record : null; }
        public long Exist(TIndex idx, params object[] value) { return Exist<long>(idx, value); }
        public TBLTerc.Record Get() { return Get_Ex() != null ? m_Record : null; }
        public TBLTerc.Record Next() { return Next_Ex() != null ? m_Record : null; }
        public TBLTerc.Record First() { return First_Ex() != null ? m_Record : null; }
        public TBLTerc.Record Prev() { return Prev_Ex() != null ? m_Record : null; }
        public TBLTerc.Record Last() { return Last_Ex() != null ? m_Record : null; }
        public override bool Delete(DeleteMode mode)
        {

			// References are checked on the current record's AI_Terc, first in TBL_DocFch, then in
			// TBL_CtaLan; the first hit sets its message and stops, and the base delete runs only
			// when neither has one.
			if(IsUsedByDocuments(m_db,m_Record.AI_Terc))
			{
				ErrMsg = "O Terceiro está a ser usado em documentos. Não é possível concluir a operação.";
				return false;
			} else if (IsUsedByFacturas(m_db, m_Record.AI_Terc))
			{
				ErrMsg = "O Terceiro está a ser usado em facturas. Não é possível concluir a operação.";
				return false;
			}
            return base.Delete(mode);
        }
		/// <summary>
		/// Deletes by key without a loaded set. It returns false when the row is referenced, and
		/// otherwise true whenever ExecNonQuery reports zero or more, so a missing key still gives
		/// true.
		/// </summary>
		public static bool DeleteTerc(long aiter, BD_Base db)
		{
			if (!IsUsedByDocuments(db, aiter) && !IsUsedByFacturas(db, aiter))
			{
                string qry = string.Format("DELETE FROM {0} WHERE {1}={2}", "TBL_Terc", "AI_Terc", aiter);
				return (db.ExecNonQuery(qry) >= 0);
			}
			return false;
		}
        public static bool DeleteTercCriadoNoPDA(long aiter, BD_Base db)
        {
            // Only ids of zero or below go on to DeleteTerc; a positive id returns false without
            // touching the table.
            if(aiter > 0)
                return false;
            return DeleteTerc(aiter, db);
        }
        public static bool IsUsedByDocuments(BD_Base db, long ai)
        {
			string strSqld = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2};", 
				"TBL_DocFch",
                "AI_Terc", ai);
			// True when the TOP (1) query finds a TBL_DocFch row with this AI_Terc.
			return (db.ExecuteScalar<long>(strSqld) != 0);
        }
        public static bool IsUsedByFacturas(BD_Base db, long ai)
        {
			string strSqld = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2}", 
				"TBL_CtaLan",
                "AI_Terc", ai);
			return (db.ExecuteScalar<long>(strSqld) != 0);
        }
        public bool CheckCliSede(long nrCli, string NIF)
        {
            return false;
        }
        public TBLTerc.Record Insert(bool auto_negative_id)
        {
                ErrCode = 0;
                // Rejects the insert if another AI_Terc has the same NrFil and a NIF matching by
                // LIKE. Single quotes are doubled to fit the SQL literal, and any % or _ in the
                // NIF acts as a wildcard. Example: NIF 123 at NrFil 0 is refused if another row
                // has NIF 123 at NrFil 0, but allowed at NrFil 1.
                if (!string.IsNullOrEmpty(m_NewRecord.NIF))
                {
                    string strSql = string.Format("SELECT TOP (1) {3} FROM {0} WHERE {3}<>{4} AND {5}={6} AND {1} LIKE '{2}';", 
                        "TBL_Terc",
                        "NIF", m_NewRecord.NIF.Replace("'", "''"), 
                        "AI_Terc", m_NewRecord.AI_Terc, 
                        "NrFil", m_NewRecord.NrFil);
                    if (m_db.ExecuteScalar<long>(strSql) != 0)
                    {
                        ErrMsg = string.Format("Já existe um terceiro com o NIF {0} e filial igual a {1}.", m_NewRecord.NIF, m_NewRecord.NrFil);
                        ErrCode = (int)ErrCod.JaExisteCliComEsseNIF;
                        return null;
                    }
                }

				// The duplicate check ran before the new id is assigned, so it excluded the
				// record's prior AI_Terc; NrCli is set to the generated id.
				if(auto_negative_id)
				{//Gera o código automaticamente
					m_NewRecord.AI_Terc = GenerateID();
					m_NewRecord.NrCli = m_NewRecord.AI_Terc;
				}
                if (Insert_Ex() != null)
                    return m_Record;
            return null;
        }
		public TBLTerc.Record Update()
		{
            ErrCode = 0;
            // Same duplicate rule as Insert, excluding the edited record by its own AI_Terc.
            if (!string.IsNullOrEmpty(m_Record.NIF))
            {
                string strSql = string.Format("SELECT TOP (1) {3} FROM {0} WHERE {3}<>{4} AND {5}={6} AND {1} LIKE '{2}';", 
                    "TBL_Terc",
                    "NIF", m_Record.NIF.Replace("'", "''"), 
                    "AI_Terc", m_Record.AI_Terc, 
                    "NrFil", m_Record.NrFil);

                if (m_db.ExecuteScalar<long>(strSql) != 0)
                {
                        ErrMsg = string.Format("Já existe Terceiro com o NIF {0} em filial igual {1}.", m_Record.NIF, m_Record.NrFil);
                        ErrCode = (int)ErrCod.JaExisteCliComEsseNIF;
                        return null;
                }
            }
            if (Update_Ex() != null)
          		return m_Record;
            return null;
		}
		/// <summary>
		/// Returns one below the current table minimum. Example: a minimum of -5 gives -6, while a
		/// minimum of 0 or any positive minimum gives -1.
		/// </summary>
		public long GenerateID()
		{
			string strSql = string.Format("SELECT MIN({1}) M FROM {0};", 
				"TBL_Terc",
				"AI_Terc");
			long AI = m_db.ExecuteScalar<long>(strSql); // get current minum AI_Terc
			if(AI <= 0)
				return  --AI;
			return -1;
		}
    }
}
