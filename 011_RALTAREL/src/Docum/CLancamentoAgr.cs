/*
 * Controls the TBL_DocLanAgr rows of one CLancamento. The constructor requires a line with a
 * loaded record, caches its CDocumento and that document's CDocTipo, and derives a sign from the
 * document type. CreateRecord stamps each new row with the line's AI_Lan, so rows built here
 * belong to that line. A CArtigoAgr handle is created up front, recreated on demand when it is
 * null, loaded by the current row's AI_Agr when fetched through GetHndCArtigo, and disposed before
 * the base class on Dispose.
 */
using System;
using RALTAREL.DB;
using RALTAREL.Table;


namespace RALTAREL.Docum
{
    public class CLancamentoAgr : DocLanAgr
    {
        private CDocTipo m_HndDocTipo = null;
        private CDocumento m_HndDocumento = null;
        private CLancamento m_HndLancamento = null;

        /// <summary>
        /// Controler de Artigo
        /// </summary>
        private CArtigoAgr m_HndCArtigoAgr = null;

        /// <summary>
        /// multiplica a favor do mov se faor contra e positivo se a favor
        /// </summary>
        private double m_qmf = 1d;

        /// <summary>
        /// Controler do Lançamento
        /// </summary>
        /// <param name="db"></param>
        /// <param name="lan"></param>
        public CLancamentoAgr(IDatabase db, CLancamento lan)
            : base(db)
        {
            // Both the line and its RecordLocal must be present, since CreateRecord later reads
            // RecordLocal.AI_Lan from it.
            if (null == lan || null == lan.RecordLocal)
                throw new ArgumentException("CLancamentoAgr.Ctor: Lançamento inválido");

            m_HndLancamento = lan;
            m_HndDocumento = lan.HndDocumento;
            m_HndDocTipo = lan.HndDocumento.GetHndCTipoDoc();
            m_HndCArtigoAgr = new CArtigoAgr(m_db);
            // Sign for movements of this line: 1 when the document type is a warehouse entry, -1
            // for every other type.
            m_qmf = (m_HndDocTipo.RecordLocal.IsDocEntradaArmazem()) ? 1d : -1d;
        }//CLancamento

        /// <summary>
        /// Cria um registo do tipo DocLanAgrRec
        /// </summary>
        /// <returns>DocLanAgrRec</returns>
        public override IRecord CreateRecord()
        {
            // The base creates the typed record; the as-cast yields null for any other type, and
            // that null is returned unchanged.
            DocLanAgrRec dlans = base.CreateRecord() as DocLanAgrRec;
            if ((null != dlans) && (null != m_HndLancamento))
            {
                dlans.AI_Lan = m_HndLancamento.RecordLocal.AI_Lan;
            }
            return dlans;
        }

        protected override void Dispose(bool disposing)
        {
            // The article controller is disposed and cleared before the base dispose, so a later
            // GetHndCArtigoAgr call would build a new one.
            CloseHndCArtigoAgr();
            base.Dispose(disposing);
        }

        public CLancamento HndCLancamento
        {
            get { return m_HndLancamento; }
        }

        public ArtAgrRec FindNrSerie(string nrserie)
        {
            ArtAgrRec aar = null;

            return aar;
        }

        public ArtAgrRec FindLote(string lote)
        {
            ArtAgrRec aar = null;

            return aar;
        }

        public ArtAgrRec FindDtVal(long dt)
        {
            ArtAgrRec aar = null;

            return aar;
        }

        public ArtAgrRec FindArtAgr(long aiagr)
        {
            return null;
        }

        /// <summary>
        /// Obtem o controlador de artigos
        /// </summary>
        /// <returns></returns>
        public CArtigoAgr GetHndCArtigo()
        {
            return GetHndCArtigoAgr(false);
        }

        /// <summary>
        /// Cria o objecto da tabela Artigo caso setr a null
        /// </summary>
        private CArtigoAgr GetHndCArtigoAgr(bool internalUse)
        {
            // External calls (internalUse false) require a current row with a nonzero AI_Agr.
            if (false == internalUse)
            {
                System.Diagnostics.Trace.Assert
                (
                    (null != m_record) && (0 != RecordLocal.AI_Agr),
                    "CLancamentoAgr.GetHndCArtigoAgr: record must not be null and must have a valid AI_Art."
                );
            }

            if (null == m_HndCArtigoAgr)
            {
                m_HndCArtigoAgr = new CArtigoAgr(m_db);
            }

            if (false == internalUse)
            {
                // The article record is read again only when none is loaded or the loaded one's
                // AI_Art differs from this row's AI_Agr, so repeated calls for the same row reuse
                // the cached record.
                if (                                            //verifica se é preciso ler o registo
                    (m_HndCArtigoAgr.RecordLocal == null)
                ||  ((m_HndCArtigoAgr.RecordLocal.AI_Art != RecordLocal.AI_Agr)))
                {
                    // The lookup key passed here is RecordLocal.AI_Agr.
                    m_HndCArtigoAgr.Record = m_HndCArtigoAgr.GetRec_ByID(RecordLocal.AI_Agr); //procura o artigo

                    // When the lookup finds nothing, null is returned instead of the handle, while
                    // the handle itself stays cached with a null Record.
                    if (null == m_HndCArtigoAgr.Record)
                    {
                        return null;
                    }
                }
            }
            return m_HndCArtigoAgr;
        }


        private void CloseHndCArtigoAgr()
        {
            if (null != m_HndCArtigoAgr)
            {
                m_HndCArtigoAgr.Dispose();
                m_HndCArtigoAgr = null;
            }
        }
    }
}
