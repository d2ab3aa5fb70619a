using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.BD;
using RALTAREL.BD.TBL;


namespace RALTAREL.Docum {
  /// <summary> Classe que representa um agrupamento para um lançamento (movimento de stock)
  /// Ex: Ref=A000001, Lote=00001, NrSerie=0001234465, DtVal=1/1/2009 </summary>
  public class CLancamentoAgr : LanAgrRecSet {

    /// <summary> Construtor </summary>
    /// <param name="lan"> Cabeçalho do lançamento </param>
    /// <param name="qry"> Query de pesquisa </param>
    /// <param name="db"> Objecto de acesso à base de dados </param>
    /// <param name="parameters"> Parametros da query (WHERE)</param>
    /// <summary> Agrupamentos do lançamento, pela chave primária (AI_Lan, AI_Agr) </summary>
    public CLancamentoAgr(CLancamento lan, DBObj db)
      : base(db, LanAgr.Key.PK, new object[] { lan.Record.AI_Lan, 0L }, new object[] { lan.Record.AI_Lan, long.MaxValue }) {

      // The range (AI_Lan, 0) to (AI_Lan, long.MaxValue) on the (AI_Lan, AI_Agr) key limits the
      // recordset to this header's groupings. The base call reads lan.Record.AI_Lan, so lan and
      // its Record must not be null.
      Init(lan);
    }

    /// <summary>
    /// This form takes no key range. OnAfterRead asserts that each row's AI_Lan matches the
    /// header's, so the query must return only rows of this header.
    /// </summary>
    public CLancamentoAgr(CLancamento lan, string qry, DBObj db, params SqlCeParameter[] parameters)
      : base(qry, db, parameters) {

      Init(lan);
    }

    // Actividades comuns a todos os construtores
    private void Init(CLancamento lan) {
      m_HndLancamento = lan;
      m_HndCArtigoAgr = new CArtigoAgr(m_db);
      // A second handler on PK_TBL_StkAgr serves FindArtAgr. Searches then never move
      // m_HndCArtigoAgr, which follows the current row.
      m_HndCArtigoAgrSearch = new CArtigoAgr(m_db, "PK_TBL_StkAgr", null, null);
    }

    /// <summary> Acesso ao Cabeçalho de lançamento </summary>
    public CLancamento HndCLancamento {
      get { return m_HndLancamento; }
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Cria um agrupamento de lançamentos com a informcação contida no Registo
    /// criado </summary>
    /// <returns> Novo agrupamento de lançamentos criado </returns>
    /// --------------------------------------------------------------------------------
    public override LanAgrRec CreateRecord() {

      // Without a header, AI_Lan keeps the value that base.CreateRecord gave it.
      LanAgrRec rec = base.CreateRecord();

      // Em modo de inserção verifica se existe cabeçalho (este se esta em branco nao cria nada, função inútil)
      if (m_HndLancamento != null) {
        // Preenche com o AI_Lan Actual
        rec.AI_Lan = m_HndLancamento.Record.AI_Lan;
      }
      return rec;
    }

    /// <summary> Retorna a data actual, no formato usado nas tabelas </summary>
    /// <returns> Data no formato aceite pela base de dados </returns>
    private long GetCurrentDate() {
      // yyyyMMdd read as a number gives eight digits in which a later day is always larger, so
      // dates compare as plain numbers.
      return Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Pesquisa um artigo pelo nr. de série </summary>
    /// <param name="nrserie"> Nr. de Série </param>
    /// <returns> Registo artigo ou null </returns>
    /// --------------------------------------------------------------------------------
    public ArtAgrRec FindNrSerie(string nrserie) {
      ArtAgrRec rec = null;
      string sql = "SELECT TOP (1) {1} FROM {0} WHERE [{2}]={3};";
      string qry;
      SqlCeParameter par;

      qry = String.Format(sql, "TBL_StkAgr", "AI_Agr", "NrSerie", "@NrSerie");
      par = new ArtAgr(m_db).GetSqlParameter((int)ArtAgr.Column.Number.NrSerie);
      par.Value = nrserie;
      // A result of 0 is taken as no match, so an AI_Agr of 0 is never found. When serial numbers
      // repeat, TOP (1) picks one row with no order given.
      long AI_Agr = m_db.ExecScalar<long>(qry, par);
      if (AI_Agr != 0) rec = FindArtAgr(AI_Agr);
      return rec;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Pesquisa um artigo pelo nr. de Lote </summary>
    /// <param name="lote"> Nr. de Lote </param>
    /// <returns> Registo artigo ou null </returns>
    /// --------------------------------------------------------------------------------
    public ArtAgrRec FindLote(string lote) {
      ArtAgrRec rec = null;
      string sql = "SELECT TOP (1) {1} FROM {0} WHERE [{2}]={3};";
      string qry;
      SqlCeParameter par;

      qry = String.Format(sql, "TBL_StkAgr", "AI_Agr", "Lote", "@Lote");
      par = new ArtAgr(m_db).GetSqlParameter((int)ArtAgr.Column.Number.Lote);
      par.Value = lote;
      long AI_Agr = m_db.ExecScalar<long>(qry, par);
      if (AI_Agr != 0) rec = FindArtAgr(AI_Agr);
      return rec;
    }

    /// -----------------------------------------------------------------------
    /// <summary> Pesquisa um artigo pela data de validade </summary>
    /// <param name="dt"> Data da validade (yyyymmdd) </param>
    /// <returns> Registo artigo ou null </returns>
    /// -----------------------------------------------------------------------
    public ArtAgrRec FindDtVal(long dt) {
      ArtAgrRec rec = null;
      const string c_SQL = "SELECT TOP (1) {1} FROM {0} WHERE [{2}]={3};";
      string qry;

      // dt is a long, so it enters the query text as plain digits. It is expected in the yyyymmdd
      // form that GetCurrentDate produces.
      qry = String.Format(c_SQL, "TBL_StkAgr", "AI_Agr", "DtVal", dt);
      long AI_Agr = m_db.ExecScalar<long>(qry);
      if (AI_Agr != 0) rec = FindArtAgr(AI_Agr);
      return rec;
    }

    /// <summary> Pesquisa o agrupamento por chave primary (AI_Agr) 
    /// </summary>
    /// <param name="aiagr"> ID's para pesquisa  </param>
    /// <returns> Agrupamento ou null </returns>
    public ArtAgrRec FindArtAgr(long aiagr) {
      // If the search handler is on another index, SetKeyAIAgr over 0 to Int64.MaxValue is applied
      // before the lookup.
      if (m_HndCArtigoAgrSearch.CurrentIndex != "PK_TBL_StkAgr") {
        m_HndCArtigoAgrSearch.SetKeyAIAgr(0, Int64.MaxValue);
      }
      // The result is a new ArtAgrRec object, not the handler's own Record.
      if (m_HndCArtigoAgrSearch.Get(aiagr)) return new ArtAgrRec(m_HndCArtigoAgrSearch.Record);
      return null;
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Retorna o manuseador do artigo do agrupamento se está disponivel 
    /// caso contrário retorna null </summary>
    /// --------------------------------------------------------------------------------
    public CArtigoAgr GetHndCArtigoAgr() {
      if (m_HndCArtigoAgr == null) m_HndCArtigoAgr = new CArtigoAgr(m_db); // Nao devia acontecer mas evita o errp

      // Lê se Artigo for diferente do actual, caso contrario nao faz nada
      if (!m_HndCArtigoAgr.Get(m_record.AI_Agr))
        m_HndCArtigoAgr.Record = null; // NÃO EXISTE
      // When no article matches the current AI_Agr, Record is null, and callers must check it
      // before use.
      return m_HndCArtigoAgr;
    }

    /// ------------------------------------------------------------------------
    /// <summary> Actividades a realizar depois de um read bem sucedido 
    /// de um registo </summary>
    /// ------------------------------------------------------------------------
    protected override void OnAfterRead() {
      // Aqui acaba por parecer redundate no entanto funciona como verificação de integridade
      Trace.Assert(m_HndLancamento != null, "CLancamentoAgr.OnAfterRead: o lançamento não pode ser nulo.");
      Trace.Assert(m_HndLancamento.Record != null, "CLancamentoAgr.OnAfterRead: o record lançamento não pode ser nulo.");
      Trace.Assert(m_HndLancamento.Record.AI_Lan == m_record.AI_Lan, "CLancamentoAgr.OnAfterRead: o a agregaçao lida não pertence ao lançamento actual.");

      // Actualiza a informação do artigo sempre que uma leitura na recordset de agrupamentos ocorre
      if (m_HndCArtigoAgr != null) m_HndCArtigoAgr.Get(m_record.AI_Agr);
      base.OnAfterRead();
    }

    /// ------------------------------------------------------------------------
    /// <summary> Invocado quando o GC faz dispose ou durante a invocação do Close </summary>
    /// ------------------------------------------------------------------------
    protected override void Dispose(bool disposing) {
      // The handlers are closed before the base class. Each close nulls its field, so a repeated
      // Dispose does nothing more.
      CloseHndCArtigoAgr();
      Close_HndCArtigoAgrSearch();
      base.Dispose(disposing);
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Fecha manuseadores do artigo agrupado </summary>
    /// --------------------------------------------------------------------------------
    private void CloseHndCArtigoAgr() {
      if (m_HndCArtigoAgr != null && !m_HndCArtigoAgr.IsDisposed) {
        m_HndCArtigoAgr.Dispose();
        m_HndCArtigoAgr = null;
      }
    }

    /// --------------------------------------------------------------------------------
    /// <summary> Fecha o manuseador do CArtigoAgrSearch </summary>
    /// --------------------------------------------------------------------------------
    private void Close_HndCArtigoAgrSearch() {
      if (m_HndCArtigoAgrSearch != null && !m_HndCArtigoAgrSearch.IsDisposed) {
        m_HndCArtigoAgrSearch.Dispose();
        m_HndCArtigoAgrSearch = null;
      }
    } // Close_HndCArtigoAgrSearch

    #region >>> CoPropriedades

    /// <summary> Datalhe do artigo do registo actual </summary>
    private CArtigoAgr m_HndCArtigoAgr;
    /// <summary> Detalhe para pesquisa do artigo sem interferir com os outros manuseadores de CArtigoAgr </summary>
    private CArtigoAgr m_HndCArtigoAgrSearch;
    /// <summary> Detalhe do lançamento do registo actual </summary>
    private CLancamento m_HndLancamento;

    #endregion
  }
} // end Namespace
