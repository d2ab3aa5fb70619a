
/*
 * Gives typed access to TBLFormulaMovimentacaoArtigo rows on top of DocBase. Load must run before
 * the other methods: after Load_Ex it wraps the base class's new-row and update-row buffers in two
 * Record objects. Create returns the first wrapper, while Get, Insert and Update return the
 * second. Successive calls therefore hand back the same objects, filled by the latest base
 * operation.
 */
namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// Tabela das fórmulas de movimentação de artigos (TBL_FormulaMovimentacaoArtigo).
    /// </summary>
    public class FormulaMovimentacaoArtigo : DocBase
    {
        private TBLFormulaMovimentacaoArtigo.Record m_NewRecord;
        private TBLFormulaMovimentacaoArtigo.Record m_Record;

        public FormulaMovimentacaoArtigo(BD_Base db) : base(db, TBLFormulaMovimentacaoArtigo.NAME) { }

        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLFormulaMovimentacaoArtigo.Record(m_NewBaseRecord);
            m_Record = new TBLFormulaMovimentacaoArtigo.Record(m_UpdBaseRecord);
        }
        public void Load(TIndex idx) { Load(idx, null, null); }

        public TBLFormulaMovimentacaoArtigo.Record Create() { Create_Ex(); return m_NewRecord; }
        /// <summary>
        /// Null when Get_Ex finds nothing; otherwise the shared m_Record wrapper.
        /// </summary>
        public TBLFormulaMovimentacaoArtigo.Record Get(params object[] value) { return Get_Ex(value) != null ? m_Record : null; }
        public TBLFormulaMovimentacaoArtigo.Record Insert() { return Insert_Ex() != null ? m_Record : null; }
        /// <summary>
        /// Like Insert, it returns null when the base call yields null.
        /// </summary>
        public TBLFormulaMovimentacaoArtigo.Record Update() { return Update_Ex() != null ? m_Record : null; }

        /// <summary>
        /// A fórmula com o número dado; NrFormula 0 quando não existe.
        /// </summary>
        public TBLFormulaMovimentacaoArtigo.RecordEx GetByNrMov(short nrFormula)
        {
            TBLFormulaMovimentacaoArtigo.Record r = Get(nrFormula);
            // A missing formula gives an empty RecordEx instead of null, so callers never need a
            // null check.
            return r != null ? new TBLFormulaMovimentacaoArtigo.RecordEx(r) : new TBLFormulaMovimentacaoArtigo.RecordEx();
        }
    }
}
