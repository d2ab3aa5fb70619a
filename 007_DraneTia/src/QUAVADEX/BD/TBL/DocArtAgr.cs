/*
 * Maintains aggregate rows (serial number, lot and expiry date) for articles and keeps each
 * article's total Qtd and QtdLog in step with them. A DocArt object opened on the article primary
 * key is created with the instance, and Insert, Update and Delete use it to read and rewrite the
 * owning article after each change to an aggregate row. A Load overload must run before any other
 * call, because Load is what builds the typed wrappers m_NewRecord and m_Record over the base
 * class buffers. The navigation methods then hand back that same m_Record wrapper, which follows
 * the cursor.
 */
using System.Diagnostics;

namespace QUAVADEX.BD.TBL
{
    public class DocArtAgr : DocBase
    {
        /// <summary>
        /// Typed view over m_NewBaseRecord. It stays null until a Load overload runs, so Create and
        /// Insert need a prior Load.
        /// </summary>
        TBLArtAgr.Record m_NewRecord;           // Último registo criado.
        TBLArtAgr.Record m_Record;              // Registos da tabela.
        /// <summary>
        /// Owned by this instance and disposed in Dispose. Insert, Update and Delete each move its
        /// cursor to reach the owning article.
        /// </summary>
        DocArt m_Art;                           // Objeto de acesso a artigos.


        //--------------------------------------------------------------------------------
        //
        public DocArtAgr(BD_Base db)
            : base(db, TBLStkAgr.NAME)
        {
            m_Art = new DocArt(db);
            m_Art.Load(TIndex.TBLArt_PK_AI_Art);
        }

        //--------------------------------------------------------------------------------
        //
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);

            // The wrappers are rebuilt after every load so that they point at the buffers the load
            // has just set up in the base class.
            m_NewRecord = new TBLArtAgr.Record(m_NewBaseRecord);
            m_Record = new TBLArtAgr.Record(m_UpdBaseRecord);
        }

        //--------------------------------------------------------------------------------
        //
        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }

        //--------------------------------------------------------------------------------
        //
        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);

            m_NewRecord = new TBLArtAgr.Record(m_NewBaseRecord);
            m_Record = new TBLArtAgr.Record(m_UpdBaseRecord);
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Create()
        {
            Create_Ex();
            return m_NewRecord;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Get(params object[] value)
        {
            // Every navigation method returns the same m_Record instance, not a copy. A record the
            // caller keeps therefore shows the row at the current cursor after later moves. Null
            // means the lookup or move found nothing.
            return (Get_Ex(value) != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Get()
        {
            return (Get_Ex() != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Next()
        {
            return (Next_Ex() != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record First()
        {
            return (First_Ex() != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Prev()
        {
            return (Prev_Ex() != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Last()
        {
            return (Last_Ex() != null) ? m_Record : null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Insert(bool auto_negative_id)
        {
            // With auto_negative_id the new row gets its id from GenerateID, which is below every
            // id in the table, e.g. -4 when the smallest is -3.
            if (auto_negative_id)
                m_NewRecord.AI_Agr = GenerateID();

            if (Insert_Ex() != null)
            {
                Trace.Assert(m_Record.AI_Art != 0, "[DocArtAgr.Insert()] O ID do artigo não pode ser zero.");

                TBLArt.Record a = m_Art.Get(m_Record.AI_Art);
                Trace.Assert(a != null, "[DocArtAgr.Insert()] Não pode existir artigo agregação sem arigo.");

                // The inserted row's quantities are added to the article, e.g. article Qtd 10 plus
                // a row of 2 gives 12. Insert returns null when the article update fails, although
                // Insert_Ex has already succeeded by then.
                a.Qtd += m_Record.Qtd;
                a.QtdLog += m_Record.QtdLog;

                return (m_Art.Update() != null) ? m_Record : null;
            }

            return null;
        }

        //--------------------------------------------------------------------------------
        //
        public TBLArtAgr.Record Update()
        {
            // o holds the values the caller has set on m_Record before the cursor round trip. e is
            // taken after it, and its Qtd and QtdLog serve as the old quantities below.
            TBLArtAgr.RecordEx o = new TBLArtAgr.RecordEx(m_Record);
            Next_Ex();                                      // Forçar a colocar o registo em edição.
            Prev_Ex();                                      // Voltar ao registo falso em edição sem o alterar.
            TBLArtAgr.RecordEx e = new TBLArtAgr.RecordEx(m_Record); // Fazer uma cópia antes das alterações.

            Trace.Assert(o.AI_Agr == m_Record.AI_Agr, "[DocArtAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");

            TBLArt.Record a = m_Art.Get(o.AI_Art);
            Trace.Assert(a != null, "[DocArtAgr.Update()] Não pode existir artigo agregação sem arigo.");

            // The caller's values are written back field by field over the row reached after the
            // round trip. Of o's values, only these five carry into Update_Ex.
            if (o.Qtd != m_Record.Qtd)
                m_Record.Qtd = o.Qtd;
            if (o.QtdLog != m_Record.QtdLog)
                m_Record.QtdLog = o.QtdLog;
            if (o.NrSerie != m_Record.NrSerie)
                m_Record.NrSerie = o.NrSerie;
            if (o.Lote != m_Record.Lote)
                m_Record.Lote = o.Lote;
            if (o.DtVal != m_Record.DtVal)
                m_Record.DtVal = o.DtVal;

            if (Update_Ex() != null)
            {
                // The article moves by the difference between the new and the old quantity. A
                // stored Qtd of 5 changed to 8 takes 5 off and adds 8, a net change of +3.
                if (o.Qtd != e.Qtd)
                {
                    a.Qtd -= e.Qtd;
                    a.Qtd += o.Qtd;
                }
                if (o.QtdLog != e.QtdLog)
                {
                    a.QtdLog -= e.QtdLog;
                    a.QtdLog += o.QtdLog;
                }

                // A failed article update only copies its error into ErrMsg. Update_Ex has already
                // succeeded, and Update still returns the record.
                if (m_Art.Update() == null)
                    ErrMsg = m_Art.ErrMsg;
                return m_Record;
            }

            return null;
        }


        //--------------------------------------------------------------------------------
        //
        public bool Delete(DeleteMode mode, bool movstock)
        {
            // The id is kept so the assert can check that the Next and Prev round trip came back
            // to the same row. Qtd and QtdLog are read after that round trip.
            long v = m_Record.AI_Agr;

            Next();
            Prev();
            decimal qtd = m_Record.Qtd;
            long qtdlog = m_Record.QtdLog;

            Trace.Assert(v == m_Record.AI_Agr, "[DocArtAgr.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
            TBLArt.Record a = m_Art.Get(m_Record.AI_Art);
            Trace.Assert(a != null, "[DocArtAgr.Delete()] Não pode existir artigo agregação sem arigo.");

            if (base.Delete(mode))
            {
                // With movstock false the row is deleted without changing the article's
                // quantities, but the article is still passed to Update.
                if (movstock)
                {
                    a.Qtd -= qtd;
                    a.QtdLog -= qtdlog;
                }

                // As in Update, a failed article update sets ErrMsg only, and Delete still returns
                // true.
                if (m_Art.Update() == null)
                    ErrMsg = m_Art.ErrMsg;
                return true;
            }
            return false;
        }

        //--------------------------------------------------------------------------------
        //
        public override bool Delete(DeleteMode mode)
        {
            // This overload always takes the row's quantities off the article.
            return Delete(mode, true);
        }

        //--------------------------------------------------------------------------------
        //
        public bool Delete(int qmf, params object[] value)
        {
            // The int is cast to DeleteMode so that the call reaches the DeleteMode overload.
            return (Get_Ex(value) != null) ? Delete((DeleteMode)qmf) : false;
        }

        //--------------------------------------------------------------------------------
        //
        public long GenerateID()
        {
            // {0} is the aggregate table and {1} its id column, so the query returns the smallest
            // AI_Agr in the table.
            string qry = string.Format("SELECT MIN({1}) M FROM {0};", TBLStkAgr.NAME, TBLStkAgr.Col.AI_Agr);
            long min = m_db.ExecuteScalar<long>(qry);
            // Ids are handed out downward. A minimum of -3 gives -4, a minimum of 0 gives -1
            // through the pre-decrement, and any positive minimum also gives -1.
            return ((min > 0)) ? -1L : --min;
        }


        //--------------------------------------------------------------------------------
        //
        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check and the null reset keep m_Art from being disposed twice.
            // base.Dispose runs in every case.
            if (!IsDisposed)
            {
                if (m_Art != null)
                {
                    m_Art.Dispose();
                    m_Art = null;
                }

            }

            // Fazer a libertação dos objetos de acesso a dados agregados.
            base.Dispose(disposing);
        }


    }
}
