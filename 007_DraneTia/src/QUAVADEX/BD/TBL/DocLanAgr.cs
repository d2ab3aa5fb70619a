/*
 * Keeps the aggregation lines of one document line (serial number, lot or expiry date) in step
 * with a per-article aggregation table and its stock quantities. The constructor fixes an entry or
 * exit mode from the document type, reads the article's main control flag, and loads a DocArtAgr
 * cursor keyed by aggregation id. Create or CreateAI fills the pending record m_NewRecord by
 * finding or inserting the matching article aggregation row, and Insert then writes the line and
 * moves that row's quantities by the line's sign. Navigation calls reload the current record
 * through ExecLanAgr, which also reloads ArtAgrRecord; Update and Delete compare the edited record
 * with a fresh read of the stored row to apply only the differences. ArtAgrRecord is shared state
 * that Insert, Update, Delete and the stock checks dereference, so a successful Create or
 * navigation call has to come first.
 */
using System;
using System.Diagnostics;
using System.Data.SqlServerCe;
using System.Collections.Generic;

namespace QUAVADEX.BD.TBL
{
    /// <summary>
    /// One instance serves one document line: the header, line and article records passed to the
    /// constructor stay fixed, and each Create, Get or navigation call replaces the pending or
    /// current aggregation record.
    /// </summary>
    public class DocLanAgr : DocBase
    {
        /// <summary>
        /// Public alias of the table name constant held by TBLDocLanAgr, for callers that refer to
        /// this class instead.
        /// </summary>
        public const string TBLName = TBLDocLanAgr.NAME;

        /// <summary>
        /// Typed view over the base class's new-row buffer; rebuilt after every Load, filled by
        /// Create and the Create helpers, and written by Insert_Ex.
        /// </summary>
        TBLDocLanAgr.Record m_NewRecord;
        /// <summary>
        /// Typed view over the base class's updatable current row; navigation fills it, Update and
        /// Delete read the edited values from it, and Insert returns it after Insert_Ex.
        /// </summary>
        TBLDocLanAgr.Record m_Record;
        /// <summary>
        /// Header record of the document that owns the line, as given to the constructor.
        /// </summary>
        TBLDocHdr.Record m_HdrRecord;
        /// <summary>
        /// Document line this aggregation belongs to: AI_Lan links every new row to it, AI_Art
        /// restricts lot and date lookups, and MovimentaStock decides whether any aggregation
        /// quantity is touched.
        /// </summary>
        TBLDocLan.Record m_LanRecord;
        /// <summary>
        /// Entrada or Saida, fixed once in the constructor; it picks the TpMov sign and whether
        /// Insert and Update add to or subtract from the aggregation quantity.
        /// </summary>
        DocTpDoc.EMode m_Mode;
        /// <summary>
        /// Cursor over the article aggregation table that this instance owns; Get, Create, Insert,
        /// Update and Delete go through it, and Dispose releases it.
        /// </summary>
        DocArtAgr m_ArtAgr;
        /// <summary>
        /// Source of the document type, used for the entry and regularization tests, and of the
        /// signed and paid states that freeze quantities in Update.
        /// </summary>
        DocHdr m_DocHdr;

        /// <summary>
        /// Main control of the article, copied from the article record; it selects the NrSerie,
        /// Lote or DtVal branch in Create, CreateAI, Insert and Update, and any other value reaches
        /// a failing assertion and a null result.
        /// </summary>
        TBLArt.FlgMainCtrl m_MCtrl = TBLArt.FlgMainCtrl.None;

        /// <summary>
        /// Article record given to the constructor; its flags set the starting QtdA in Create and
        /// whether a new aggregation gets today's date as DtVal.
        /// </summary>
        public TBLArt.Record m_ArtRecord {get;private set;}

        /// <summary>
        /// Aggregation row for the current or pending line: set by the Create helpers and by
        /// ExecLanAgr, cleared at the start of those and after Delete, and dereferenced by Insert,
        /// Update, Delete, DeleteVirtual and both stock checks.
        /// </summary>
        public TBLArtAgr.Record ArtAgrRecord {get;private set;}

        /// <summary>
        /// Observation rows waiting to be stored for this aggregation; every Load and navigation
        /// call resets it to null, so it must be assigned after positioning and before Insert or
        /// Update, which pass it to UpdateDocObs.
        /// </summary>
        public List<TBLDocObs.RecordEx> LstDocObs {get;set;}

        /// <summary>
        /// The document is stored before the mode is computed because the mode reads its
        /// TpDocRecord; art is dereferenced for its control flag, so it cannot be null.
        /// </summary>
        public DocLanAgr(BD_Base db, DocHdr doc, TBLDocHdr.Record hdr, TBLDocLan.Record lan, TBLArt.Record art) : base(db, "TBL_DocLanAgr")
        {
            m_DocHdr = doc;
            LstDocObs = null;
            m_HdrRecord = hdr;
            m_LanRecord = lan;
            m_ArtRecord = art;
            // Only documents whose type reports a warehouse entry run in Entrada mode; every other
            // type runs in Saida, including regularizations.
            m_Mode = m_DocHdr.TpDocRecord.IsDocEntradaArmazem() ? DocTpDoc.EMode.Entrada : DocTpDoc.EMode.Saida;            
            
            // Copying the flag once means a change to the article after construction does not
            // alter which branch this instance takes.
            m_MCtrl = art.FMCtrl;

            // The aggregation cursor shares the database object of this instance and is loaded on
            // the aggregation-id index so later Get(aiagr) calls can look rows up by id.
            m_ArtAgr = new DocArtAgr(m_db);
            m_ArtAgr.Load(DocBase.TIndex.TBLArtAgr_PK_AI_Agr);
        }

        /// <summary>
        /// Clears the cached aggregation and observation list before loading the range, then
        /// rebuilds both typed wrappers over the base buffers that Load_Ex has set up; null bounds
        /// load the whole index.
        /// </summary>
        public void Load(DocBase.TIndex idx, object[] start, object[] end)
        {
            ArtAgrRecord = null;
            LstDocObs = null;
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLDocLanAgr.Record(m_NewBaseRecord);
            m_Record = new TBLDocLanAgr.Record(m_UpdBaseRecord);        
        }

        /// <summary>
        /// Loads the whole index by passing no start or end bounds to the range overload.
        /// </summary>
        public void Load(DocBase.TIndex idx)
        {
            Load(idx, null, null);
        }

        /// <summary>
        /// Query-based load; it resets the observation list and rebuilds the typed wrappers like
        /// the index overload, but leaves ArtAgrRecord as it was.
        /// </summary>
        public override void Load(string qry, bool updattable)
        {
            LstDocObs = null;
            base.Load(qry, updattable);
            m_NewRecord = new TBLDocLanAgr.Record(m_NewBaseRecord);
            m_Record = new TBLDocLanAgr.Record(m_UpdBaseRecord);
        }

        /// <summary>
        /// Returns the local date as the number formed by its yyyyMMdd digits, that is year*10000 +
        /// month*100 + day, which is the form DtVal fields hold and which sorts in date order.
        /// </summary>
        public Int64 GetCurrentDate()
        {
            return Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Empties the serial, lot and expiry of both the pending and current buffers so no value
        /// from a previous row carries over; a DtVal of 0 is the "no date" value this class also
        /// tests for in CreateAI.
        /// </summary>
        public void ClearExtendedFields()
        {
            m_NewRecord.NrSerie = string.Empty;
            m_NewRecord.Lote = string.Empty;
            m_NewRecord.DtVal = 0;

            m_Record.NrSerie = string.Empty;
            m_Record.Lote = string.Empty;
            m_Record.DtVal = 0;
        }

        /// <summary>
        /// Builds the pending aggregation line for a key value: agr must be a string for NrSerie
        /// and Lote articles and an Int64 for DtVal articles, otherwise the cast throws; returns
        /// null with ErrMsg set when validation or lookup fails.
        /// </summary>
        public TBLDocLanAgr.Record Create(object agr)
        {
            ClearExtendedFields();
            ArtAgrRecord = null;

            // Create_Ex prepares a fresh new row; the following defaults link it to the line and
            // give one unit with no bonus.
            Create_Ex();
            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;            
            m_NewRecord.Qtd = 1;
            m_NewRecord.QtdBonus = 0;
            // Starting value only: each Create helper that succeeds sets QtdA back to 0 and
            // recomputes Qtd and TpMov itself.
            m_NewRecord.QtdA = (m_ArtRecord.HasQtdAFlag()) ? 1 : 0;            
            m_NewRecord.TpMov = this.GetTpMov();

            // The main control decides how agr is read and which helper looks up or creates the
            // aggregation row.
            switch (m_MCtrl)
            {
                case TBLArt.FlgMainCtrl.NrSerie: return CreateNrSerie((string)agr);
                case TBLArt.FlgMainCtrl.Lote: return CreateLote((string)agr);
                case TBLArt.FlgMainCtrl.DtVal: return CreateDtVal((Int64)agr);
            }
            // Reached only when the article's control is none of the three supported kinds.
            Trace.Assert(false, @"[DocLanAgr.Create()] O controlo principal inválido! o controlo principal deve ser NrSerie|Lotes|DtValidade");
            return null;
        }

        /// <summary>
        /// Maps the mode to the movement sign stored on each line: 1 for Entrada and -1 for Saida.
        /// </summary>
        private Int16 GetTpMov()
        {
           return (m_Mode == DocTpDoc.EMode.Entrada) ? (Int16)1 : (Int16)(-1);
        }

        /// <summary>
        /// Like Create but starts from an existing aggregation id: it reads that row's serial, lot
        /// or date from the stock aggregation table and passes the value to the same helper, which
        /// searches again by value.
        /// </summary>
        public TBLDocLanAgr.Record CreateAI(Int64 aiagr)
        {
            ClearExtendedFields();
            ArtAgrRecord = null;
            
            Create_Ex();
            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;            
            m_NewRecord.Qtd = 1;
            m_NewRecord.QtdBonus = 0;
            // Unlike Create, QtdA starts at 0 here whatever the article flags say.
            m_NewRecord.QtdA = 0;
            m_NewRecord.TpMov = this.GetTpMov();

            string qry = string.Empty;
            string agr = string.Empty;
            Int64 dtval;
            
            // Each branch reads one column of the stock aggregation row with the given id; a null
            // or empty string, or a date of 0, means no such row and ends with ErrMsg "Agregação
            // inexistente".
            switch (m_MCtrl)
            {
                case TBLArt.FlgMainCtrl.NrSerie:
                    // Columns are addressed by position in the format string: {1} is the selected
                    // field, {2} the id column and {3} the id value.
                    qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.NrSerie, TBLStkAgr.Fld.AI_Agr, aiagr);
                    agr = m_db.ExecuteScalar<string>(qry);            
                    if (string.IsNullOrEmpty(agr))
                    {
                        this.ErrMsg = "Agregação inexistente";
                        return null;
                    }
                     return CreateNrSerie(agr);
                case TBLArt.FlgMainCtrl.Lote:
                    qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.Lote, TBLStkAgr.Fld.AI_Agr, aiagr);
                    agr = m_db.ExecuteScalar<string>(qry);
                    if (string.IsNullOrEmpty(agr))
                    {
                        this.ErrMsg = "Agregação inexistente";
                        return null;
                    }
                    return CreateLote(agr);
                case TBLArt.FlgMainCtrl.DtVal:
                    qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.DtVal, TBLStkAgr.Fld.AI_Agr, aiagr);
                    // A zero result is treated as a missing row, so an aggregation whose stored
                    // date is 0 cannot be reached through this path.
                    dtval = m_db.ExecuteScalar<Int64>(qry);
                    if (dtval == 0)
                    {
                        this.ErrMsg = "Agregação inexistente";
                        return null;
                    }
                    // The date found is handed on unchanged, so CreateDtVal searches by date
                    // within the line's article.
                    return CreateDtVal(dtval);				        
            }
            Trace.Assert(false, @"[DocLanAgr.CreateAI()] O controlo principal inválido! o controlo principal deve ser NrSerie|Lotes|DtValidade");
            return null;
        }

        /// <summary>
        /// Validates a serial number and finds or creates its aggregation row according to the
        /// mode, then fills m_NewRecord; the trimmed serial must be 8 to 25 characters long, so "
        /// ABC1234 " trims to 7 characters and fails the minimum-length test.
        /// </summary>
        private TBLDocLanAgr.Record CreateNrSerie(string nrserie)
        {
            //validar o numero de serie & verificar se numero existe em stock se existir registar o número de serie existente caso contrario registar o numero de serie na tabela de agregação.
            //validar modo de entrada/saída
            if (nrserie != null)
                nrserie = nrserie.Trim();

            
            // Length is measured after trimming, so surrounding spaces neither help reach the
            // minimum nor count against the maximum.
            if (nrserie.Length < 8)
            {
                this.ErrMsg = TBLArtAgr.ERR_MSG(TBLArtAgr.ERR.MINLEN_NRSERIE);
                return null;
            }
            else if (nrserie.Length > 25)
            {
                this.ErrMsg = TBLArtAgr.ERR_MSG(TBLArtAgr.ERR.MAXLEN_NRSERIE);
                return null;
            }

            Int64 aiagr;
            string qry;
            Int64 aiart;

            // Entry looks for the serial anywhere in stock; exit looks only among rows with
            // positive quantity.
            switch (m_Mode)
            {
                case DocTpDoc.EMode.Entrada:
                    aiagr = 0;
                    // Searches the stock aggregation table by serial alone, with no article
                    // filter, taking the first matching id; quotes in the serial are doubled so
                    // they stay inside the string literal.
                    qry = String.Format("SELECT TOP (1) {3} FROM {0} WHERE {1} LIKE '{2}';",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.NrSerie, nrserie.Replace("'", "''"), TBLStkAgr.Fld.AI_Agr);
                    
                    // A non-zero id means the serial is already known; zero sends control to the
                    // branch that may create it.
                    if ((aiagr = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {

                        // Rejects the serial when this same line already has an aggregation row
                        // with that id.
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr);
                        
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }

                        // Rejects the serial when a different line already holds it as an entry
                        // (TpMov 1), so one serial can be entered by only one line at a time.
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}<>{2} AND {3}={4} AND {5}=1;",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr, TBLDocLanAgr.Fld.TpMov);

                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo noutro lançamento.";
                            return null;
                        }
                                        
                        // Since the stock search ignores the article, the found row is checked to
                        // belong to the line's article before it is used.
                        ArtAgrRecord = m_ArtAgr.Get(aiagr);
                        Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateNrSerie] A agregação de artigo não pode ser nula.");
                        if (ArtAgrRecord.AI_Art != m_LanRecord.AI_Art)
                        {
                            ErrMsg = "O número de série já está associado a um artigo.";
                            ArtAgrRecord = null;
                            return null;
                        }                                                                                                                       
                    }
                    else
                    {
                        // Regularization documents may only enter serials that already exist;
                        // other entry documents create the aggregation row on the spot.
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            this.ErrMsg = "Não existe artigo com esta agregação.";
                            return null;
                        }

                        // The new row starts with zero quantities; Insert adds the line's quantity
                        // later when the line moves stock.
                        ArtAgrRecord = m_ArtAgr.Create();
                        ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                        ArtAgrRecord.Qtd = 0;
                        ArtAgrRecord.QtdLog = 0;
                        ArtAgrRecord.NrSerie = nrserie;
                        ArtAgrRecord.Lote = string.Empty;
                        ArtAgrRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;
                        // Insert(true) returns the stored record, which then carries the generated
                        // AI_Agr used below, or null on failure.
                        if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                        {
                            ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                            return null;
                        }
                    }

                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    // Regularization lines carry -1 and all others +1, so one serial always counts
                    // as one unit.
                    m_NewRecord.Qtd = m_DocHdr.TpDocRecord.IsDocRegularizacao() ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = 1;
                    m_NewRecord.NrSerie = ArtAgrRecord.NrSerie;
                    m_NewRecord.Lote = ArtAgrRecord.Lote;
                    // The entry line takes today's date when the article tracks expiry, not the
                    // date stored on the aggregation row.
                    m_NewRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;
                    return m_NewRecord;

                // Exit mode only finds serials whose stock aggregation quantity is above zero, so
                // a serial already out of stock reads as unknown.
                case DocTpDoc.EMode.Saida:
                    aiart = 0;
                    qry = String.Format("SELECT TOP (1) {3} FROM {0} WHERE {1} LIKE '{2}' AND {4}>0.0;",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.NrSerie, nrserie.Replace("'", "''"), TBLStkAgr.Fld.AI_Agr, TBLStkAgr.Fld.Qtd);
                    
                    if ((aiart = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiart);
                        
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }

                        // Rejects the serial when another line already holds it as an exit (TpMov
                        // -1), so one serial leaves through one line only.
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}<>{2} AND {3}={4} AND {5}=-1;",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiart, TBLDocLanAgr.Fld.TpMov);

                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo noutro lançamento.";
                            return null;
                        }
                        
                        ArtAgrRecord = m_ArtAgr.Get(aiart);
                        
                        // A serial of another article is reported as a missing record rather than
                        // as a conflict.
                        if (ArtAgrRecord.AI_Art != m_LanRecord.AI_Art)
                        {
                            ErrMsg = "Registo inexistente.";                            
                            return null;
                        }
                        
                        Trace.Assert(!(aiart == 0), @"[DocLanAgr.CreateNrSerie.Saída] O ID da agregação do artigo não pode ser 0.");                                                
                    } 
                    else
                    {   
                        // With no stock row, only a regularization may create the serial during an
                        // exit; any other document fails here.
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            ArtAgrRecord = m_ArtAgr.Create();
                            ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                            ArtAgrRecord.Qtd = 0;
                            ArtAgrRecord.QtdLog = 0;
                            ArtAgrRecord.NrSerie = nrserie;
                            ArtAgrRecord.Lote = string.Empty;
                            ArtAgrRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;

                            if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                            {
                                ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                                return null;
                            }
                        }
                        else
                        {
                            ErrMsg = "Não existe artigo com esta agregação.";
                            return null;
                        }
                    }

                    Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateNrSerie.Saída] A agregação do artigo não pode ser nula.");
                    bool bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();
                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    // Regularization exits carry -1, other exits +1; the sign of the movement
                    // itself is kept in TpMov.
                    m_NewRecord.Qtd = bRegul ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = -1;
                    m_NewRecord.NrSerie = ArtAgrRecord.NrSerie;
                    m_NewRecord.Lote = ArtAgrRecord.Lote;
                    // Exit lines copy the expiry date stored on the aggregation row instead of
                    // using today's date.
                    m_NewRecord.DtVal = ArtAgrRecord.DtVal;
                    return m_NewRecord;
            }
            Trace.Assert(false, @"[DocLanAgr.CreateNrSerie()] O modo de processamento deve ser entrada ou saída.");
            return null;
        }

        /// <summary>
        /// Finds or creates the aggregation row for a lot of the line's article and fills
        /// m_NewRecord; the trimmed lot may be at most 25 characters and has no minimum, so an
        /// empty lot passes.
        /// </summary>
        private TBLDocLanAgr.Record CreateLote(string lote)
        {
            if(lote != null)
                lote = lote.Trim();

            if (lote.Length > 25)
            {
                this.ErrMsg = TBLArtAgr.ERR_MSG(TBLArtAgr.ERR.MAXLEN_LOTE);
                return null;
            }


            Int64 aiagr;
            string qry;

            // Lot lookups are always restricted to the line's article, unlike serial lookups.
            switch (m_Mode)
            {
                case DocTpDoc.EMode.Entrada:
                    aiagr = 0;
                    // Entry matches the lot of this article whatever its quantity; quotes are
                    // doubled before the lot is placed in the literal.
                    qry = String.Format("SELECT TOP (1) {5} FROM {0} WHERE {1}={2} AND {3} LIKE '{4}';",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.AI_Art, m_LanRecord.AI_Art, TBLStkAgr.Fld.Lote, lote.Replace("'", "''"), TBLStkAgr.Fld.AI_Agr);
                    
                    if ((aiagr = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {
                        // Only a duplicate on this same line is rejected; unlike serials, the same
                        // lot may appear on several lines.
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr);
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }

                        ArtAgrRecord = m_ArtAgr.Get(aiagr);
                        Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateLote] A agregação de artigo não pode ser nula.");
                    }
                    else
                    {
                        // A regularization may only enter a lot that already exists for this
                        // article.
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            this.ErrMsg = "Lote inexistente para este artigo.";
                            return null;
                        }

                        // New lot rows get no serial and start at zero quantity; the expiry is
                        // today's date when the article tracks it.
                        ArtAgrRecord = m_ArtAgr.Create();
                        ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                        ArtAgrRecord.Qtd = 0;
                        ArtAgrRecord.QtdLog = 0;
                        ArtAgrRecord.NrSerie = string.Empty;
                        ArtAgrRecord.Lote = lote;
                        ArtAgrRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;

                        if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                        {
                            ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                            return null;
                        }
                    }

                    bool bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();
                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    // Regularization lines carry -1 and all others +1, whatever quantity the
                    // caller later sets before Insert.
                    m_NewRecord.Qtd = bRegul ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = 1;
                    m_NewRecord.NrSerie = ArtAgrRecord.NrSerie;
                    m_NewRecord.Lote = ArtAgrRecord.Lote;
                    m_NewRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;
                    return m_NewRecord;

                // Exit only matches lots of this article that still have a positive quantity.
                case DocTpDoc.EMode.Saida:                    
                    aiagr = 0;
                    qry = String.Format("SELECT TOP (1) {5} FROM {0} WHERE {1}={2} AND {3} LIKE '{4}' AND {6}>0.0;",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.AI_Art, m_LanRecord.AI_Art, TBLStkAgr.Fld.Lote, lote.Replace("'", "''"), TBLStkAgr.Fld.AI_Agr, TBLStkAgr.Fld.Qtd);
                    
                    if ((aiagr = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {
                        qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr);
                        
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }

                        ArtAgrRecord = m_ArtAgr.Get(aiagr);
                        Trace.Assert(!(aiagr == 0), @"[DocLanAgr.CreateLote.Saída] O ID da agregação do artigo não pode ser 0.");                        
                    }
                    else
                    {   
                        // A missing lot on exit is created only for regularizations; other
                        // documents get "Lote inexistente para este artigo.".
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            ArtAgrRecord = m_ArtAgr.Create();
                            ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                            ArtAgrRecord.Qtd = 0;
                            ArtAgrRecord.QtdLog = 0;
                            ArtAgrRecord.NrSerie = string.Empty;
                            ArtAgrRecord.Lote = lote;
                            ArtAgrRecord.DtVal = (m_ArtRecord.HasDtValFlag()) ? this.GetCurrentDate() : 0;

                            if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                            {
                                ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                                return null;
                            }
                        }
                        else
                        {
                            ErrMsg = "Lote inexistente para este artigo.";
                            return null;
                        }
                    }

                    Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateLote.Saída] A agregação do artigo não pode ser nula.");
                    bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();
                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    m_NewRecord.Qtd = bRegul ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = -1;
                    m_NewRecord.NrSerie = ArtAgrRecord.NrSerie;
                    m_NewRecord.Lote = ArtAgrRecord.Lote;
                    // As with serials, exit lines copy the expiry from the aggregation row.
                    m_NewRecord.DtVal = ArtAgrRecord.DtVal;
                    return m_NewRecord;
            }
            Trace.Assert(false, @"[DocLanAgr.CreateLote()] O modo de processamento deve ser entrada ou saída.");
            return null;
        }

        /// <summary>
        /// Finds or creates the aggregation row for an expiry date of the line's article and fills
        /// m_NewRecord; the date is used exactly as given, with no range or format check, and
        /// matched by equality.
        /// </summary>
        private TBLDocLanAgr.Record CreateDtVal(Int64 dtval)
        {           
            Int64 aiagr;
            string qry;

            switch (m_Mode)
            {
                case DocTpDoc.EMode.Entrada:
                    aiagr = 0;
                    // Entry matches the date for this article regardless of quantity; a second
                    // line with the same date on this line is rejected below.
                    qry = String.Format("SELECT TOP (1) {5} FROM {0} WHERE {1}={2} AND {3}={4};",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.AI_Art, m_LanRecord.AI_Art, TBLStkAgr.Fld.DtVal, dtval, TBLStkAgr.Fld.AI_Agr);
                    if ((aiagr = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr);
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }
                        ArtAgrRecord = m_ArtAgr.Get(aiagr);
                        Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateDtVal] A agregação de artigo não pode ser nula.");
                    }
                    else
                    {
                        // A regularization may only enter a date that already exists for this
                        // article.
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            this.ErrMsg = "Data de validade inexistente para este artigo.";
                            return null;
                        }
                        // New date rows have empty serial and lot and start at zero quantity.
                        ArtAgrRecord = m_ArtAgr.Create();
                        ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                        ArtAgrRecord.Qtd = 0;
                        ArtAgrRecord.QtdLog = 0;
                        ArtAgrRecord.NrSerie = string.Empty;
                        ArtAgrRecord.Lote = string.Empty;
                        ArtAgrRecord.DtVal = dtval;
                        if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                        {
                            ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                            return null;
                        }
                    }

                    bool bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();
                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    m_NewRecord.Qtd = bRegul ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = 1;
                    // Entry lines store the requested date and blank serial and lot, rather than
                    // copying the aggregation row.
                    m_NewRecord.NrSerie = string.Empty;
                    m_NewRecord.Lote = string.Empty;
                    m_NewRecord.DtVal = dtval;
                    return m_NewRecord;

                case DocTpDoc.EMode.Saida:
                    aiagr = 0;
                    // Exit only matches dates of this article with a positive quantity.
                    qry = String.Format("SELECT TOP (1) {5} FROM {0} WHERE {1}={2} AND {3}={4} AND {6}>0.0;",
                    TBLStkAgr.m_Table, TBLStkAgr.Fld.AI_Art, m_LanRecord.AI_Art, TBLStkAgr.Fld.DtVal, dtval, TBLStkAgr.Fld.AI_Agr, TBLStkAgr.Fld.Qtd);
                    
                    if ((aiagr = m_db.ExecuteScalar<Int64>(qry)) != 0)
                    {
                        qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2} AND {3}={4};",
                        TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Lan, m_LanRecord.AI_Lan, TBLDocLanAgr.Fld.AI_Agr, aiagr);
                        if (m_db.ExecuteScalar<Int64>(qry) != 0)
                        {
                            this.ErrMsg = "Já existe este registo neste lançamento.";
                            return null;
                        }
                        ArtAgrRecord = m_ArtAgr.Get(aiagr);
                        Trace.Assert(!(aiagr == 0), @"[DocLanAgr.CreateDtVal.Saída] O ID da agregação do artigo não pode ser 0.");                        
                    }
                    else
                    {
                        // A missing date on exit is created only for regularizations.
                        if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
                        {
                            ArtAgrRecord = m_ArtAgr.Create();
                            ArtAgrRecord.AI_Art = m_LanRecord.AI_Art;
                            ArtAgrRecord.Qtd = 0;
                            ArtAgrRecord.QtdLog = 0;
                            ArtAgrRecord.NrSerie = string.Empty;
                            ArtAgrRecord.Lote = string.Empty;
                            ArtAgrRecord.DtVal = dtval;

                            if ((ArtAgrRecord = m_ArtAgr.Insert(true)) == null)
                            {
                                ErrMsg = "Erro ao inserir na tabela de agregação de artigos.";
                                return null;
                            }
                        }
                        else
                        {
                            ErrMsg = "Data de validade inexistente para este artigo.";
                            return null;
                        }
                    }

                    Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.CreateDtVal.Saída] A agregação do artigo não pode ser nula.");
                    bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();
                    m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                    m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                    m_NewRecord.Qtd = bRegul ? -1 : 1;
                    m_NewRecord.QtdA = 0;
                    m_NewRecord.TpMov = -1;
                    m_NewRecord.NrSerie = ArtAgrRecord.NrSerie;
                    m_NewRecord.Lote = ArtAgrRecord.Lote;
                    // Exit lines copy serial, lot and date from the aggregation row.
                    m_NewRecord.DtVal = ArtAgrRecord.DtVal;
                    return m_NewRecord;
            }
            Trace.Assert(false, @"[DocLanAgr.CreateDtVal()] O modo de processamento deve ser entrada ou saída.");
            return null;
        }

        /// <summary>
        /// Reverses the stock effect of the current line on its aggregation row without deleting
        /// anything; ArtAgrRecord must hold that row, as a navigation call leaves it. Example: a
        /// stored exit line with Qtd 1, QtdBonus 0 and TpMov -1 raises the aggregation quantity by
        /// 1.
        /// </summary>
        public bool DeleteVirtual()
        {
            // ex keeps the in-memory values; moving forward and back re-reads the stored row into
            // m_Record, which dx then captures, and the assertions check the cursor came back to
            // the same aggregation and line.
            TBLDocLanAgr.RecordEx ex = new TBLDocLanAgr.RecordEx(m_Record);
            Next_Ex(); Prev_Ex();
            TBLDocLanAgr.RecordEx dx = new TBLDocLanAgr.RecordEx(m_Record);
            
            Trace.Assert(ex.AI_Agr == m_Record.AI_Agr, @"[DocLanAgr.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
            Trace.Assert(ex.AI_Lan == m_Record.AI_Lan, @"[DocLanAgr.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
            Int16 tpmov = m_Record.TpMov;

            if (m_LanRecord.MovimentaStock)
            {
                // Multiplying by TpMov makes one formula serve both modes: an entry (1) is
                // subtracted back out and an exit (-1) is added back.
                ArtAgrRecord.Qtd -= dx.Qtd * m_Record.TpMov;
                ArtAgrRecord.Qtd -= dx.QtdBonus * m_Record.TpMov;
                ArtAgrRecord.QtdLog -= dx.QtdA * m_Record.TpMov;

                // When the line does not move stock, nothing is written and the method reports
                // success.
                if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                {
                    ErrMsg = m_ArtAgr.ErrMsg;                   
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the current line, then its observations, then reverses its stock effect, and
        /// finally removes the aggregation row when no other line refers to it; returns false when
        /// the base delete or that last removal fails.
        /// </summary>
        public override bool Delete(DeleteMode mode)
        {
            // ex keeps the in-memory values and dx the values re-read from the store; the stored
            // ones drive the quantity reversal.
            TBLDocLanAgr.RecordEx ex = new TBLDocLanAgr.RecordEx(m_Record);
            Next_Ex(); Prev_Ex();
            TBLDocLanAgr.RecordEx dx = new TBLDocLanAgr.RecordEx(m_Record);

            Trace.Assert(ex.AI_Agr == m_Record.AI_Agr, @"[DocLanAgr.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
            Trace.Assert(ex.AI_Lan == m_Record.AI_Lan, @"[DocLanAgr.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
            // The sign is read before the delete so the reversal uses the deleted line's own
            // TpMov.
            Int16 tpmov = m_Record.TpMov;

            if (base.Delete(mode))
            {
                // Observations hang off the aggregation id, so they are removed by dx.AI_Agr.
                DeleteAgrObsCDUs(dx.AI_Agr);
                if (m_LanRecord.MovimentaStock == true)
                {
                    // Same sign rule as DeleteVirtual: stock is given back for an exit and taken
                    // back for an entry.
                    ArtAgrRecord.Qtd -= dx.Qtd * tpmov;
                    ArtAgrRecord.Qtd -= dx.QtdBonus * tpmov;
                    ArtAgrRecord.QtdLog -= dx.QtdA * tpmov;

                    // A failed aggregation update only records the message; the method still goes
                    // on to the unused-aggregation check.
                    if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                    {
                        ErrMsg = m_ArtAgr.ErrMsg;                    
                    }
                    
                    //Apaga a agregação do artigo (apenas se a agregação do artigo não é utilizada), o delete da agregação tem de ser o último. Caso contrario existiria violação da integridade das tabelas.
                    string qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2};",
                    TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Agr, dx.AI_Agr);

                    // The query returns the id while any line still refers to the aggregation and
                    // 0 when none does; only then is the aggregation row deleted, after the line,
                    // as the existing note requires.
                    if (m_db.ExecuteScalar<Int64>(qry) == 0)
                    {
                        if (m_ArtAgr.Delete(mode) == false)
                        {
                            ErrMsg = m_ArtAgr.ErrMsg;
                            ArtAgrRecord = null;
                            return false;
                        }                        
                    }

                }
                else
                {
                    // Lines that do not move stock still remove an aggregation left with no lines,
                    // using the two-argument Delete overload.
                    string qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2};",
                    TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.AI_Agr, dx.AI_Agr);

                    if (m_db.ExecuteScalar<Int64>(qry) == 0)
                    {
                        if (m_ArtAgr.Delete(mode, false) == false)
                        {
                            ErrMsg = m_ArtAgr.ErrMsg;
                            ArtAgrRecord = null;
                            return false;
                        }
                    }
                }
                
                // The aggregation is dropped from the cache after any successful delete so later
                // calls cannot reuse it.
                ArtAgrRecord = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes every observation row whose table marker is DocLanAgr and whose record id is the
        /// given aggregation id; returns -1 with ErrMsg set when the command reports a negative
        /// count, else 0.
        /// </summary>
        private int DeleteAgrObsCDUs(Int64 aiagr)
        {
            string qry = String.Format("DELETE FROM {0} WHERE {1}={2} AND {3}={4};",
                    TBLDocObs.m_Table, TBLDocObs.Fld.Tabela, (Int16)TBLDocObs.ETabela.DocLanAgr, TBLDocObs.Fld.AIRec, aiagr);

            if (m_db.ExecNonQuery(qry) < 0)
            {
                ErrMsg = "Erro ao apagar os registos do documento na tabela DocObs";
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Shared tail of every read and navigation call: with no row it returns null and leaves
        /// ArtAgrRecord null; otherwise it loads the aggregation row by the line's AI_Agr and
        /// copies its serial, lot and date into m_Record.
        /// </summary>
        private TBLDocLanAgr.Record ExecLanAgr(UpdateRecord ur)
        {
            // Clearing first means a failed read leaves no stale serial, lot, date or aggregation
            // behind.
            ClearExtendedFields();            
            ArtAgrRecord = null;

            if (ur == null)
                return null;

            ArtAgrRecord = m_ArtAgr.Get(m_Record.AI_Agr);
            Trace.Assert(!(ArtAgrRecord == null), @"[DocLanAgr.ExecLanAgr] A agregação do artigo não pode ser nula.");
            if (ArtAgrRecord != null)
            {
                // The extended fields shown for a line always come from its aggregation row, not
                // from the line row itself.
                m_Record.NrSerie = ArtAgrRecord.NrSerie;
                m_Record.Lote = ArtAgrRecord.Lote;
                m_Record.DtVal = ArtAgrRecord.DtVal;
            }
            
            return m_Record;
        }

        /// <summary>
        /// Reads the row matching the given key values and resets the observation list.
        /// </summary>
        public TBLDocLanAgr.Record Get(params object[] value)
        {
            LstDocObs = null;
            return ExecLanAgr(Get_Ex(value));
        }

        /// <summary>
        /// Re-reads the row at the current cursor position.
        /// </summary>
        public TBLDocLanAgr.Record Get()
        {
            LstDocObs = null;
            return ExecLanAgr(Get_Ex());
        }

        /// <summary>
        /// Moves to the next row; null at the end.
        /// </summary>
        public TBLDocLanAgr.Record Next()
        {
            LstDocObs = null;
            return ExecLanAgr(Next_Ex());
        }

        /// <summary>
        /// Moves to the first row; null when there is none.
        /// </summary>
        public TBLDocLanAgr.Record First()
        {
            LstDocObs = null;
            return ExecLanAgr(First_Ex());
        }

        /// <summary>
        /// Moves to the previous row; null at the start.
        /// </summary>
        public TBLDocLanAgr.Record Prev()
        {
            LstDocObs = null;
            return ExecLanAgr(Prev_Ex());
        }

        /// <summary>
        /// Moves to the last row; null when there is none.
        /// </summary>
        public TBLDocLanAgr.Record Last()
        {
            LstDocObs = null;
            return ExecLanAgr(Last_Ex());
        }

        /// <summary>
        /// Checks a pending insert against the aggregation's stock: stock gets ArtAgrRecord.Qtd,
        /// and the result is true when the line does not move stock or stock covers Qtd plus
        /// QtdBonus. Example: stock 3 against Qtd 1 and bonus 0 gives true. Requires a prior Create
        /// so ArtAgrRecord is set.
        /// </summary>
        public bool HasStockOnInsert(out decimal stock)
        {
            if (m_LanRecord != null)
            {
                stock = ArtAgrRecord.Qtd;
                return (!m_LanRecord.MovimentaStock || ((stock >= (m_NewRecord.Qtd + m_NewRecord.QtdBonus))));
            }
            // Without a line record the method throws instead of answering.
            throw (new System.NullReferenceException("CheckStockOnInsert"));
        }

        /// <summary>
        /// Checks an edit against stock: it reads the stored Qtd and QtdBonus of this line and
        /// aggregation, removes them for an entry or adds them back for an exit, and compares with
        /// the edited total. Example exit: aggregation 2, stored 1+0, edited 3+0 gives stock 3 and
        /// true.
        /// </summary>
        public bool HasStockOnUpdate(out decimal stock)
        {
            // stock stays 0 when the line does not move stock, and the method then returns true.
            stock = 0;
            if (m_LanRecord != null)
            {
                if (m_LanRecord.MovimentaStock == true)
                {                       
                    string qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};",
                    TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.Qtd, TBLDocLanAgr.Fld.AI_Lan, m_Record.AI_Lan,
                    TBLDocLanAgr.Fld.AI_Agr, m_Record.AI_Agr);
                    
                    // The stored quantities are read straight from the table because m_Record
                    // already holds the edited values.
                    decimal aistk = m_db.ExecuteScalar<decimal>(qry);
                   
                    qry = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};",
                    TBLDocLanAgr.m_Table, TBLDocLanAgr.Fld.QtdBonus, TBLDocLanAgr.Fld.AI_Lan, m_Record.AI_Lan,
                    TBLDocLanAgr.Fld.AI_Agr, m_Record.AI_Agr);
                    
                    decimal aibns = m_db.ExecuteScalar<decimal>(qry);
                    
                    if (m_Mode == DocTpDoc.EMode.Entrada)
                    {
                        stock = ArtAgrRecord.Qtd - (aistk + aibns);
                    }
                    else if (m_Mode == DocTpDoc.EMode.Saida)
                    {
                        stock = ArtAgrRecord.Qtd + (aistk + aibns);
                    }
                    
                    return stock >= ((m_Record.Qtd + m_Record.QtdBonus));
                }
                return true;
            }
            throw (new System.NullReferenceException("CheckStockOnUpdate"));
        }

        /// <summary>
        /// Writes the pending line built by Create and applies its quantities to the aggregation
        /// row; returns the inserted record, or null when the line cannot be written, while a
        /// failed aggregation update only sets ErrMsg.
        /// </summary>
        public TBLDocLanAgr.Record Insert()
        {
            // Regularization decides the sign that serial lines are forced to.
            bool bRegul = m_DocHdr.TpDocRecord.IsDocRegularizacao();

            switch (m_MCtrl)
            {
                case TBLArt.FlgMainCtrl.NrSerie:
                    //validar modo de entrada/saída
                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:                                                     
                            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                            m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                            m_NewRecord.Qtd = (bRegul) ? -1 : 1;
                            // For serials any non-zero bonus collapses to one unit with the line's
                            // sign, so a bonus of 5 is stored as 1 (or -1 on a regularization).
                            m_NewRecord.QtdBonus = m_NewRecord.QtdBonus == 0 ? 0 : (bRegul ? -1 : 1);                            
                            m_NewRecord.QtdA = 0;
                            m_NewRecord.TpMov = 1;

                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            // Entry adds the inserted row's quantity and bonus to the aggregation
                            // and its QtdA to QtdLog.
                            if (m_LanRecord.MovimentaStock)
                            {
                                ArtAgrRecord.Qtd += m_Record.Qtd;
                                ArtAgrRecord.Qtd += m_Record.QtdBonus;
                                ArtAgrRecord.QtdLog += m_Record.QtdA;
                            }
                            //as agregações do artigo até podem ficar com os campos zerados, o que pode indiciar que o artigo censurado pois não existe referência na agregação do artigo,
                            //mas foi colocado em cima principalmente nas transferências de entrada para ser possivel primeiro inserir novos registos na tabela de agregação de artigos e mais tarde na agregação do documento..
                            ArtAgrRecord.Lote = m_NewRecord.Lote;
                            ArtAgrRecord.DtVal = m_NewRecord.DtVal;
                            
                            // The aggregation is written even when no quantity moved, so the lot
                            // and date copied above are saved.
                            if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                            {
                                ErrMsg = "Erro ao actualizar a tabela de agregação de artigos.";                                
                            }
                                                                            
                            // Observations are written after the line so they carry
                            // m_Record.AI_Agr.
                            UpdateDocObs();
                            return m_Record;

                        case DocTpDoc.EMode.Saida:                            
                            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                            m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                            m_NewRecord.Qtd = bRegul ? -1 : 1;
                            m_NewRecord.QtdBonus = m_NewRecord.QtdBonus == 0 ? 0 : (bRegul ? -1 : 1);
                            m_NewRecord.QtdA = 0;
                            m_NewRecord.TpMov = -1;

                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            // Exit subtracts the inserted quantities; unlike entry, the
                            // aggregation is only written when the line moves stock.
                            if (m_LanRecord.MovimentaStock)                            
                            {
                                ArtAgrRecord.Qtd -= m_Record.Qtd;                                
                                ArtAgrRecord.Qtd -= m_Record.QtdBonus;
                                ArtAgrRecord.QtdLog -= m_Record.QtdA;
                                if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar a tabela de agregação de artigos.";                                    
                                }
                            }
                      
                            UpdateDocObs();
                            return m_Record;
                    }
                    break;
                
                // For lots, the Qtd, QtdBonus and QtdA set by Create, or changed by the caller
                // before Insert, are kept as they are; only links, serial and sign are set here.
                case TBLArt.FlgMainCtrl.Lote:                    
                    //validar modo de entrada/saída
                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:
                            
                            m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                            m_NewRecord.NrSerie = string.Empty;
                            m_NewRecord.TpMov = 1;

                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            if (m_LanRecord.MovimentaStock)
                            {
                                // Lot and date branches take the quantities from the pending
                                // record rather than from the inserted one.
                                ArtAgrRecord.Qtd += m_NewRecord.Qtd;
                                ArtAgrRecord.Qtd += m_NewRecord.QtdBonus;
                                ArtAgrRecord.QtdLog += m_NewRecord.QtdA;
                            }

                            // Entry copies serial, lot and date of the line onto the aggregation
                            // row before writing it.
                            ArtAgrRecord.NrSerie = m_NewRecord.NrSerie;
                            ArtAgrRecord.Lote = m_NewRecord.Lote;
                            ArtAgrRecord.DtVal = m_NewRecord.DtVal;

                            if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                            {
                                ErrMsg = "Erro ao actualizar a tabela de agregação de artigos.";       
                            }

                            UpdateDocObs();
                            return m_Record;


                        case DocTpDoc.EMode.Saida:                            
                            // Exit relies on Create for AI_Lan and AI_Agr and only sets the
                            // movement sign.
                            m_NewRecord.TpMov = -1;
                            //insere lançamento
                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            //actualiza quantidade em stock
                            if (m_LanRecord.MovimentaStock)
                            {
                                ArtAgrRecord.Qtd -= m_NewRecord.Qtd;
                                ArtAgrRecord.Qtd -= m_NewRecord.QtdBonus;
                                ArtAgrRecord.QtdLog -= m_NewRecord.QtdA;

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";       
                                }
                            }

                            UpdateDocObs();
                            return m_Record;
                    }
                    break;
                
                // Same flow as the lot branch, for articles controlled by expiry date.
                case TBLArt.FlgMainCtrl.DtVal:                    
                    //validar modo de entrada/saída
                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:                            
                            m_NewRecord.AI_Agr = ArtAgrRecord.AI_Agr;
                            m_NewRecord.AI_Lan = m_LanRecord.AI_Lan;
                            m_NewRecord.NrSerie = string.Empty;
                            m_NewRecord.TpMov = 1;

                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            if (m_LanRecord.MovimentaStock)
                            {
                                ArtAgrRecord.Qtd += m_NewRecord.Qtd;
                                ArtAgrRecord.Qtd += m_NewRecord.QtdBonus;
                                ArtAgrRecord.QtdLog += m_NewRecord.QtdA;
                            }

                            ArtAgrRecord.NrSerie = m_NewRecord.NrSerie;
                            ArtAgrRecord.Lote = m_NewRecord.Lote;
                            ArtAgrRecord.DtVal = m_NewRecord.DtVal;

                            if ((ArtAgrRecord = m_ArtAgr.Update()) == null)
                            {
                                ErrMsg = "Erro ao actualizar a tabela de agregação de artigos.";          
                            }

                            UpdateDocObs();
                            return m_Record;


                        case DocTpDoc.EMode.Saida:                            
                            m_NewRecord.TpMov = -1;
                            //insere lançamento
                            if (Insert_Ex() == null)
                            {
                                ErrMsg = "Erro ao inserir o lançamento.";
                                return null;
                            }

                            //actualiza quantidade em stock
                            if (m_LanRecord.MovimentaStock)
                            {
                                ArtAgrRecord.Qtd -= m_NewRecord.Qtd;
                                ArtAgrRecord.Qtd -= m_NewRecord.QtdBonus;
                                ArtAgrRecord.QtdLog -= m_NewRecord.QtdA;

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";       
                                }
                            }

                            UpdateDocObs();
                            return m_Record;
                    }
                    break;
            }
            Trace.Assert(false, @"[DocLanAgr.Insert()] O controlo principal inválido! o controlo principal deve ser NrSerie|Lotes|DtValidade");
            return null;
        }

        /// <summary>
        /// Saves edits to the current line and moves the aggregation quantity by the difference
        /// from the stored values; returns null when the line update fails.
        /// </summary>
        public TBLDocLanAgr.Record Update()
        {
            // On signed or paid documents only the observations are stored; quantities and fields
            // stay as they are and the record is returned unchanged.
            if (m_DocHdr.IsSigned() || m_DocHdr.IsPago())
            {
                UpdateDocObs();
                return m_Record;
            }

            switch (m_MCtrl)
            {
                case TBLArt.FlgMainCtrl.NrSerie:
                    // ex keeps the edited values, the cursor step re-reads the stored row into
                    // m_Record and dx, and changed fields are then written back into m_Record.
                    // Example: stored Qtd 1, edited 3: m_Record.Qtd returns to 3 before Update_Ex.
                    TBLDocLanAgr.RecordEx ex = new TBLDocLanAgr.RecordEx(m_Record);
                    Next_Ex(); Prev_Ex();
                    TBLDocLanAgr.RecordEx dx = new TBLDocLanAgr.RecordEx(m_Record);
                    
                    Trace.Assert(ex.AI_Agr == m_Record.AI_Agr, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");
                    Trace.Assert(ex.AI_Lan == m_Record.AI_Lan, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");

                    if (ex.Qtd != dx.Qtd) m_Record.Qtd = ex.Qtd;
                    if (ex.QtdBonus != dx.QtdBonus) m_Record.QtdBonus = ex.QtdBonus;
                    if (ex.QtdA != dx.QtdA) m_Record.QtdA = ex.QtdA;

                    // Lot and date are compared with the aggregation row because ExecLanAgr filled
                    // the line's copies from it.
                    if (ex.Lote != ArtAgrRecord.Lote) m_Record.Lote = ex.Lote;
                    if (ex.DtVal != ArtAgrRecord.DtVal) m_Record.DtVal = ex.DtVal;

                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:

                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    // Entry swaps the old quantity for the new one. Example:
                                    // aggregation 5, stored 1, edited 3 gives 5 - 1 + 3 = 7.
                                    if (ex.Qtd != dx.Qtd)
                                    {
                                        ArtAgrRecord.Qtd -= dx.Qtd;
                                        ArtAgrRecord.Qtd += ex.Qtd;
                                    }
                                    if (ex.QtdBonus != dx.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd -= dx.QtdBonus;
                                        ArtAgrRecord.Qtd += ex.QtdBonus;
                                    }
                                    if (ex.QtdA != dx.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog -= dx.QtdA;
                                        ArtAgrRecord.QtdLog += ex.QtdA;
                                    }
                                }

                                if (ArtAgrRecord.Lote != ex.Lote) ArtAgrRecord.Lote = ex.Lote;
                                if (ArtAgrRecord.DtVal != ex.DtVal) ArtAgrRecord.DtVal = ex.DtVal;

                                // A failed aggregation write only sets ErrMsg; the updated line is
                                // still returned.
                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;

                        case DocTpDoc.EMode.Saida:
                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    // Exit applies the inverse. Example: aggregation 5, stored 1,
                                    // edited 3 gives 5 + 1 - 3 = 3.
                                    if (ex.Qtd != dx.Qtd)
                                    {
                                        ArtAgrRecord.Qtd += dx.Qtd;
                                        ArtAgrRecord.Qtd -= ex.Qtd;
                                    }
                                    if (ex.QtdBonus != dx.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd += dx.QtdBonus;
                                        ArtAgrRecord.Qtd -= ex.QtdBonus;
                                    }
                                    if (ex.QtdA != dx.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog += dx.QtdA;
                                        ArtAgrRecord.QtdLog -= ex.QtdA;
                                    }
                                }

                                if (ArtAgrRecord.Lote != ex.Lote) ArtAgrRecord.Lote = ex.Lote;
                                if (ArtAgrRecord.DtVal != ex.DtVal) ArtAgrRecord.DtVal = ex.DtVal;                                


                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";       
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;
                    }
                    break;

                // In lot mode the lot identifies the aggregation row, so among the extended fields
                // only the date is carried into the line and the aggregation.
                case TBLArt.FlgMainCtrl.Lote:
                    TBLDocLanAgr.RecordEx ex1 = new TBLDocLanAgr.RecordEx(m_Record);
                    Next_Ex(); Prev_Ex();
                    TBLDocLanAgr.RecordEx dx1 = new TBLDocLanAgr.RecordEx(m_Record);

                    Trace.Assert(ex1.AI_Agr == m_Record.AI_Agr, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");
                    Trace.Assert(ex1.AI_Lan == m_Record.AI_Lan, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");

                    if (ex1.Qtd != dx1.Qtd) m_Record.Qtd = ex1.Qtd;
                    if (ex1.QtdBonus != dx1.QtdBonus) m_Record.QtdBonus = ex1.QtdBonus;
                    if (ex1.QtdA != dx1.QtdA) m_Record.QtdA = ex1.QtdA;

                    if (ex1.DtVal != ArtAgrRecord.DtVal) m_Record.DtVal = ex1.DtVal;
                    
                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:

                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    if (ex1.Qtd != dx1.Qtd)
                                    {
                                        ArtAgrRecord.Qtd -= dx1.Qtd;
                                        ArtAgrRecord.Qtd += ex1.Qtd;                                        
                                    }
                                    if (ex1.QtdBonus != dx1.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd -= dx1.QtdBonus;
                                        ArtAgrRecord.Qtd += ex1.QtdBonus;                                        
                                    }
                                    if (ex1.QtdA != dx1.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog -= dx1.QtdA;
                                        ArtAgrRecord.QtdLog += ex1.QtdA;
                                    }
                                }

                                // The aggregation date follows the edited line date.
                                if (ArtAgrRecord.DtVal != ex1.DtVal) ArtAgrRecord.DtVal = ex1.DtVal;

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;

                        case DocTpDoc.EMode.Saida:
                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    if (ex1.Qtd != dx1.Qtd)
                                    {
                                        ArtAgrRecord.Qtd += dx1.Qtd;
                                        ArtAgrRecord.Qtd -= ex1.Qtd;                                        
                                    }
                                    if (ex1.QtdBonus != dx1.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd += dx1.QtdBonus;
                                        ArtAgrRecord.Qtd -= ex1.QtdBonus;                                        
                                    }
                                    if (ex1.QtdA != dx1.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog += dx1.QtdA;
                                        ArtAgrRecord.QtdLog -= ex1.QtdA;
                                    }
                                }

                                if (ArtAgrRecord.DtVal != ex1.DtVal) ArtAgrRecord.DtVal = ex1.DtVal;                                

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;
                    }
                    break;

                // In date mode the edited date goes back into the line while the edited lot is
                // written to the aggregation row.
                case TBLArt.FlgMainCtrl.DtVal:
                    TBLDocLanAgr.RecordEx ex2 = new TBLDocLanAgr.RecordEx(m_Record);
                    Next_Ex(); Prev_Ex();
                    TBLDocLanAgr.RecordEx dx2 = new TBLDocLanAgr.RecordEx(m_Record);

                    Trace.Assert(ex2.AI_Agr == m_Record.AI_Agr, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");
                    Trace.Assert(ex2.AI_Lan == m_Record.AI_Lan, @"[DocLanAgr.Update()] o cursor encontra-se posicionado no registo incorrecto.");

                    if (ex2.Qtd != dx2.Qtd) m_Record.Qtd = ex2.Qtd;
                    if (ex2.QtdBonus != dx2.QtdBonus) m_Record.QtdBonus = ex2.QtdBonus;
                    if (ex2.QtdA != dx2.QtdA) m_Record.QtdA = ex2.QtdA;

                    if (ex2.DtVal != ArtAgrRecord.DtVal) m_Record.DtVal = ex2.DtVal;                    

                    switch (m_Mode)
                    {
                        case DocTpDoc.EMode.Entrada:

                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    if (ex2.Qtd != dx2.Qtd)
                                    {
                                        ArtAgrRecord.Qtd -= dx2.Qtd;
                                        ArtAgrRecord.Qtd += ex2.Qtd;
                                    }
                                    if (ex2.QtdBonus != dx2.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd -= dx2.QtdBonus;
                                        ArtAgrRecord.Qtd += ex2.QtdBonus;
                                    }
                                    if (ex2.QtdA != dx2.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog -= dx2.QtdA;
                                        ArtAgrRecord.QtdLog += ex2.QtdA;
                                    }
                                }

                                // The aggregation lot follows the edited line lot.
                                if (ArtAgrRecord.Lote != ex2.Lote) ArtAgrRecord.Lote = ex2.Lote;                               

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;

                        case DocTpDoc.EMode.Saida:
                            if (Update_Ex() != null)
                            {
                                if (m_LanRecord.MovimentaStock == true)
                                {
                                    if (ex2.Qtd != dx2.Qtd)
                                    {
                                        ArtAgrRecord.Qtd += dx2.Qtd;
                                        ArtAgrRecord.Qtd -= ex2.Qtd;
                                    }
                                    if (ex2.QtdBonus != dx2.QtdBonus)
                                    {
                                        ArtAgrRecord.Qtd += dx2.QtdBonus;
                                        ArtAgrRecord.Qtd -= ex2.QtdBonus;
                                    }
                                    if (ex2.QtdA != dx2.QtdA)
                                    {
                                        ArtAgrRecord.QtdLog += dx2.QtdA;
                                        ArtAgrRecord.QtdLog -= ex2.QtdA;
                                    }
                                }

                                if (ArtAgrRecord.Lote != ex2.Lote) ArtAgrRecord.Lote = ex2.Lote;

                                if ((m_ArtAgr.Update()) == null)
                                {
                                    ErrMsg = "Erro ao actualizar as agregações de artigos.";
                                }

                                UpdateDocObs();
                                return m_Record;
                            }
                            return null;
                    }
                    break;
            }
            Trace.Assert(false, @"[DocLanAgr.Update()] O controlo principal inválido! o controlo principal deve ser NrSerie|Lotes|DtValidade");
            return null;
        }

        /// <summary>
        /// Stores each pending observation against this aggregation: every entry gets the DocLanAgr
        /// table marker, the current AI_Agr as record id and the Observacao line type, then is
        /// inserted; the list itself is not reset here.
        /// </summary>
        private void UpdateDocObs()
        {
            if (this.LstDocObs != null && this.LstDocObs.Count > 0)
            {
                //Não pode existir Cursores do BD_Base aberto quando se usa Using precisamos de uma ligação á base de dados dedicada a esta atribuição.
                using (SqlCeConnection cn = new SqlCeConnection(m_db.ConString))
                {
                    using (TBLDocObs ls = new TBLDocObs())
                    {
                        ls.Connection = cn;
                        foreach (TBLDocObs.RecordEx ex in this.LstDocObs)
                        {
                            ex.Tabela = (Int16)TBLDocObs.ETabela.DocLanAgr;
                            ex.AIRec = m_Record.AI_Agr;
                            ex.TpLin = (byte)TBLDocObs.ETpLin.Observacao;
                            ls.Insert(ex);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Releases the owned aggregation cursor once, guarded by IsDisposed, and then the base
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {            
            if (!IsDisposed)
            {
                if (m_ArtAgr != null)
                {
                    m_ArtAgr.Dispose();
                    m_ArtAgr = null;
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Field positions of a line row, running from 0 for AI_Lan to 6 for DtVal in declaration
        /// order.
        /// </summary>
        public enum ERow : short { AI_Lan, AI_Agr, Qtd, QtdA, NrSerie, Lote, DtVal};
    }
}
