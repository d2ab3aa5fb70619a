/*
 * Drives the daily movement printout by handing each request to one of three sub-listings:
 * documents, articles, or the current-account cash sheet. Init creates all three from the shared
 * database and the date range, and reads the salesperson's number and name from the program
 * configuration. SetTpListagem records which listing is wanted and restarts the matching
 * sub-listing, creating it again if Terminate had cleared it. FirstLine, NextLine and PrevLine
 * forward to whichever sub-listing the recorded type selects. Terminate shuts down and clears
 * every sub-listing.
 */
#region Using Directives
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TelraNix;
using TI_PDA.Util;
using DraneTia;
using System.Windows.Forms;
#endregion

namespace LocalPrintIF {
  public class LocalPrintMovDiario
    : PrintMovDiario {

    #region Instance members
    /// <summary>
    /// Passed to every sub-listing this class creates; it is not opened or disposed here.
    /// </summary>
    BD_Base m_db;
    #endregion

    // construtor
    public LocalPrintMovDiario(BD_Base db, long datBeg, long datEnd)
      : base(datBeg, datEnd, ListagemMovDiario.None) {
      m_db = db;
    }

    #region Metodos
    /// <summary>
    /// Both document types share m_ListFatura and both account types share m_ListRecibo. Each case
    /// terminates the sub-listing and initializes it again, so switching types restarts it from
    /// scratch.
    /// </summary>
    public override void SetTpListagem(ListagemMovDiario tpList) {
      m_ListagemMovDiario = tpList;
      switch (tpList) {
        case ListagemMovDiario.DocsPorSituarFatura:
          {
            // The sub-listing can be null after Terminate, so it is created here on demand with
            // the same dates Init uses.
            if (m_ListFatura == null)
              m_ListFatura = new LocalPrintListagemDocs(m_db, m_dateBeg, m_dateEnd);

            m_ListFatura.Terminate();
            m_ListFatura.Init();
            m_ListFatura.SetTpListagem(PrintListagemDocs.TpListDoc.Faturas);
            break;
          }
        case ListagemMovDiario.DocsPorSituarGuias:
          {
            if (m_ListFatura == null)
              m_ListFatura = new LocalPrintListagemDocs(m_db, m_dateBeg, m_dateEnd);

            m_ListFatura.Terminate();
            m_ListFatura.Init();
            m_ListFatura.SetTpListagem(PrintListagemDocs.TpListDoc.Guias);
            break;
          }
        case ListagemMovDiario.ResumoVenda:
          {
            if (m_ListArtigos == null)
              m_ListArtigos = new LocalPrintListagemArtigos(m_db, m_dateBeg, m_dateEnd);

            m_ListArtigos.Terminate();
            // Unlike the other cases, the listing type is set before Init, so Init runs with
            // Vendas already chosen.
            m_ListArtigos.SetTpListagem(PrintListagemArtigos.TpListArt.Vendas);
            m_ListArtigos.Init();
            break;
          }
        case ListagemMovDiario.DocsCCorrenteOld: // old
          {
            if (m_ListRecibo == null)
              m_ListRecibo = new LocalPrintCCorrenteFolhaCaixa(m_db, m_dateBeg);
            m_ListRecibo.Terminate();
            m_ListRecibo.Init();
            // The old account listing differs from DocsCCorrente only in using Normal mode instead
            // of Simplificado.
            m_ListRecibo.SetMode(TipoListagem.Normal);
            break;
          }
        case ListagemMovDiario.DocsCCorrente:
          {
            if (m_ListRecibo == null)
              m_ListRecibo = new LocalPrintCCorrenteFolhaCaixa(m_db, m_dateBeg);
            m_ListRecibo.Terminate();
            m_ListRecibo.Init();
            m_ListRecibo.SetMode(TipoListagem.Simplificado);
            break;
          }
      } // switch
    }

    public override void Init() {
      // vend
      NrVendedor = Program.Config.Terc.NrVnd;
      // A missing salesperson name becomes an empty string, so the printout never receives null.
      NomeVendedor = Program.Config.Terc.NomeVnd == null ? string.Empty : Program.Config.Terc.NomeVnd;

      // Listagem Artigos (Vendas/Troca)
      m_ListArtigos = new LocalPrintListagemArtigos(m_db, m_dateBeg, m_dateEnd);
      m_ListArtigos.Init();

      // Listagem Documentos
      m_ListFatura = new LocalPrintListagemDocs(m_db, m_dateBeg, m_dateEnd);
      m_ListFatura.Init();

      // Listagem de trabalho de folha de caixa
      m_ListRecibo = new LocalPrintCCorrenteFolhaCaixa(m_db, m_dateBeg);
      m_ListRecibo.Init();
      // Init leaves the cash sheet in Simplificado mode, matching DocsCCorrente, until
      // SetTpListagem changes it.
      m_ListRecibo.SetMode(TipoListagem.Simplificado);
    }

    /// <summary>
    /// Returns false when there is no document or when the type is None or unlisted. Otherwise the
    /// result comes from the sub-listing for the current type, which must already exist through
    /// Init or SetTpListagem.
    /// </summary>
    public override bool FirstLine() {
      if (!HasDoc)
        return false;

      switch (m_ListagemMovDiario) {
        case ListagemMovDiario.DocsPorSituarFatura:
        case ListagemMovDiario.DocsPorSituarGuias: {
            return m_ListFatura.FirstLine();
          }
        case ListagemMovDiario.ResumoVenda: {
            return m_ListArtigos.FirstLine();
          }
        case ListagemMovDiario.DocsCCorrenteOld:
        case ListagemMovDiario.DocsCCorrente: {
            return m_ListRecibo.FirstLine();
          }
      }
      return false;
    }

    public override bool NextLine() {
      if (!HasDoc)
        return false;

      switch (m_ListagemMovDiario) {
        case ListagemMovDiario.DocsPorSituarFatura:
        case ListagemMovDiario.DocsPorSituarGuias: {
            return m_ListFatura.NextLine();
          }
        case ListagemMovDiario.ResumoVenda: {
            return m_ListArtigos.NextLine();
          }
        case ListagemMovDiario.DocsCCorrenteOld:
        case ListagemMovDiario.DocsCCorrente: {
            return m_ListRecibo.NextLine();
          }
      }
      return false;
    }

    public override bool PrevLine() {
      if (!HasDoc)
        return false;

      switch (m_ListagemMovDiario) {
        case ListagemMovDiario.DocsPorSituarFatura:
        case ListagemMovDiario.DocsPorSituarGuias: {
            return m_ListFatura.PrevLine();
          }
        case ListagemMovDiario.ResumoVenda: {
            return m_ListArtigos.PrevLine();
          }
        case ListagemMovDiario.DocsCCorrenteOld:
        case ListagemMovDiario.DocsCCorrente: {
            return m_ListRecibo.PrevLine();
          }
      }
      return false;
    }

    /// <summary>
    /// After this call all three fields are null; SetTpListagem recreates only the one it needs.
    /// </summary>
    public override void Terminate() {
      if (m_ListArtigos != null) {
        m_ListArtigos.Terminate();
        m_ListArtigos = null;
      }

      if (m_ListFatura != null) {
        m_ListFatura.Terminate();
        m_ListFatura = null;
      }

      if (m_ListRecibo != null) {
        m_ListRecibo.Terminate();
        m_ListRecibo = null;
      }
    }
    #endregion Metodos
  }
}
