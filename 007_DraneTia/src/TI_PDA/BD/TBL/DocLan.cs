/*
 * Manages the lines of one document, the rows of TBL_DocLan, and keeps each article's stock in
 * step as lines are created, inserted, edited and removed. A Load call must come first because it
 * builds the two record wrappers the other members read. Navigation goes through ExecLan, which
 * re-reads the line's article into ArtRecord; Insert, Update, Delete and DeleteVirtual then change
 * ArtRecord.Qtd and QtdLog by the line quantities times the sign factor m_qmf. GetPrecoValido and
 * GetPrecoValidoQtd choose the line price and discount from negotiated prices, the client-type
 * discount matrix or the client's own discount, combined by DescComposto. Lines whose article has
 * the active flag take their quantities from DocLanAgr child rows. Defining TRACE keeps every
 * Trace.Assert call in this file compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlServerCe;
using TI_PDA.Util;
using DraneTia;
namespace TI_PDA.BD.TBL
{
    public class DocLan : DocBase
    {
        /// <summary> Valores de MovStock da linha </summary>
        public enum ECampoMovStock : byte { SEM_MOVIMENTO = 0, COM_MOVIMENTO = 1 }


        /// <summary>
        /// Raised by Insert and Update when an outgoing movement (m_qmf of -1) leaves the article's
        /// stock below zero; the handler gets a ready-formatted message. Insert does not raise it
        /// when called with silent set to true.
        /// </summary>
        public delegate void ShowInfo(string info);
        public event ShowInfo OnNegativeStockControl;

        /// <summary>
        /// Reads the document-type flags once from the header. The quantity sign m_qmf stays 1 for
        /// warehouse-entry documents and becomes -1 for all others, so entries add to stock and
        /// other documents subtract. The helper tables are opened on fixed indexes: ExecLan asserts
        /// that DocArt is still on its primary key, and HasNegociacoes and GetPrecoValidoQtd reload
        /// the negotiation table on the index set here.
        /// </summary>
        public DocLan(BD_Base db, DocHdr dhdr, TBLDocHdr.Record hdr, TBLTerc.Record terc) 
        :
        base(db, "TBL_DocLan")
        {
            TercRecord = terc;
            m_HdrRecord = hdr;            
            m_DocHdr = dhdr;
            LstDocObs = null;

            m_IsDocEntrada = m_DocHdr.TpDocRecord.IsDocEntradaArmazem();
            m_movStock = m_DocHdr.TpDocRecord.MovimentaStock();
            m_isEncomenda = m_DocHdr.TpDocRecord.IsDocEncomenda();
            if (!m_IsDocEntrada)
                m_qmf = -1;

            m_Art = new DocArt(db);
            m_Art.Load(TIndex.TBLArt_PK_AI_Art);
            
            m_MatDscnt = new DocMatDscnt(db);
            m_MatDscnt.Load(TIndex.TBLMatDescnt_PK_TpCliTpArt);

            m_NegccAC = new DocNegccArtCli(m_db);
            m_NegccAC.Load(TIndex.TBLNegcc_PK_AI_TercAI_ArtDtNeg);

            //Formula de movimentação instance
            m_FormulaMovimentacaoArtigo = new FormulaMovimentacaoArtigo(db);
            m_FormulaMovimentacaoArtigo.Load(TIndex.TBLFormulaMovimentacaoArtigo_PK_ID);
        }

        /// <summary>
        /// Sign applied to every stock change, either 1 or -1. Only the constructor writes the
        /// field behind it.
        /// </summary>
        public decimal Qmf 
        { 
            get 
            { 
                return m_qmf; 
            } 

            private set 
            { 
                m_qmf = value; 
            } 
        }
        public DocHdr HndDocHdr { get { return m_DocHdr; } }
        public FormulaMovimentacaoArtigo HndFormulaMovimentacaoArtigo { get { return m_FormulaMovimentacaoArtigo; } }

        /// <summary>
        /// Wrapper over m_NewBaseRecord, the buffer that Create fills for Insert. Rebuilt after
        /// every Load.
        /// </summary>
        private TBLDocLan.Record m_NewRecord;
        /// <summary>
        /// Wrapper over m_UpdBaseRecord, the row under the cursor. Update, Delete and CalcTotal
        /// read and edit it.
        /// </summary>
        private TBLDocLan.Record m_Record;

        private TBLDocHdr.Record m_HdrRecord;

        private DocHdr m_DocHdr;

        private TBLMatDscnt.Record m_MatDscntRecord;
        private DocMatDscnt m_MatDscnt;

        private DocArt m_Art;

        //Nova instancia do manipulador da formula de movimentação de artigo
        private FormulaMovimentacaoArtigo m_FormulaMovimentacaoArtigo;

        private DocNegccArtCli m_NegccAC;
        private TBLNegccArtCli.Record m_NegccACRecord;

        /// <summary>
        /// Defaults to 1. The constructor sets -1 for any document that is not a warehouse entry.
        /// </summary>
        private decimal m_qmf = 1;

        private bool m_movStock = true;
        private bool m_isEncomenda;
        /// <summary>
        /// Chooses cost price and supplier VAT exemption when true, and sale price and client VAT
        /// exemption when false.
        /// </summary>
        private bool m_IsDocEntrada = true;
        /// <summary>
        /// Update sets this to true only while edited values are copied back into m_Record, and
        /// sets it to false again before the row is written.
        /// </summary>
        private bool m_ImportedDoc = false;

        public bool IsEncomenda
        {
            get { return m_isEncomenda; }
        }

        public bool ImportedDoc
        {
            get
            {
                return m_ImportedDoc;
            }
            set
            {
                m_ImportedDoc = value;
            }
        }

        /// <summary>
        /// Setting true is ignored when the document type does not move stock. Both the current and
        /// the new record buffers are then set to match the value.
        /// </summary>
        public bool MovStock
        {
            get { return m_movStock; }
            // Requires a prior Load, since both record wrappers are written here.
            set
            {
                if (value == true && m_DocHdr.TpDocRecord.MovimentaStock() == false)
                    return;

                m_movStock = value;
                m_Record.MovStock = (value) ? (byte)1 : (byte)0;
                m_NewRecord.MovStock = (value) ? (byte)1 : (byte)0;
            }
        }
        
        /// <summary>
        /// Observation rows waiting to be written for the current line. UpdateDocObs inserts them
        /// after a successful Insert or Update. Load and First/Next/Prev/Last reset the list to
        /// null; Get does not.
        /// </summary>
        public List<TBLDocObs.RecordEx> LstDocObs { get; set; }
        public TBLTerc.Record TercRecord { get; private set; }
        /// <summary>
        /// Article of the current line. Create and ExecLan set it, and the stock-changing methods
        /// edit its Qtd and QtdLog before calling m_Art.Update().
        /// </summary>
        public TBLArt.Record ArtRecord { get; private set; }

        /// <summary>
        /// Clears the per-line caches, runs the ranged base load, then rebuilds both wrappers over
        /// the base record buffers as they stand after the load.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            LstDocObs = null;
            ArtRecord = null;
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLDocLan.Record(m_NewBaseRecord, this);
            m_Record = new TBLDocLan.Record(m_UpdBaseRecord, this);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }


        /// <summary>
        /// Same sequence as the ranged Load, with updattable passed through to the base load.
        /// </summary>
        public override void Load(string qry, bool updattable)
        {
            LstDocObs = null;
            ArtRecord = null;
            
            base.Load(qry, updattable);

            m_NewRecord = new TBLDocLan.Record(m_NewBaseRecord, this);
            m_Record = new TBLDocLan.Record(m_UpdBaseRecord, this);
        }

        public override void Load(string qry)
        {
            LstDocObs = null;
            ArtRecord = null;

            base.Load(qry);
            
            m_NewRecord = new TBLDocLan.Record(m_NewBaseRecord, this);
            m_Record = new TBLDocLan.Record(m_UpdBaseRecord, this);
        }

        /// <summary>
        /// Returns null when the code is unknown, copying the lookup's error. Also returns null
        /// with ErrCode -8 for a suspended article.
        /// </summary>
        public TBLDocLan.Record Create(string codart)
        {
            ArtRecord = m_Art.GetByCodArt(codart);
        
            if (ArtRecord == null)
            {
                ErrMsg = m_Art.ErrMsg;
                ErrCode = m_Art.ErrCode;
                return null;
            }
            if (ArtRecord.IsSuspenso())
            {
                ErrMsg = "Este artigo está marcado como suspenso. Não pode ser movimentado";
                ErrCode = -8;
                return null;
            }

            return Create();

        }

        /// <summary>
        /// Looks up by article id. A miss copies only ErrMsg, and there is no suspended check on
        /// this path.
        /// </summary>
        public TBLDocLan.Record Create(long aiart)
        {
            TBLArt.Record a = ArtRecord = m_Art.Get(aiart);

            if (a == null)
            {
                ErrMsg = m_Art.ErrMsg;
                return null;
            }

            return Create();
        }

        /// <summary>
        /// Fills the new base record by column position and returns the wrapper; nothing is written
        /// until Insert. Worked example: a regularisation document starts the quantity at -1, and
        /// an article with the aggregate flag starts it at 0 whatever the document type.
        /// </summary>
        private TBLDocLan.Record Create()
        {
            m_NewBaseRecord = Create_Ex();

            m_NewBaseRecord.SetValue(2, ArtRecord.AI_Art);
            m_NewBaseRecord.SetValue(1, m_HdrRecord.AI_Doc);
            m_NewBaseRecord.SetValue(9, string.Empty);
            decimal qtd = ((m_DocHdr.TpDocRecord.IsDocRegularizacao()) ? -1 : 1);

            if (ArtRecord.HasAgrFlag())
                qtd = 0;
            m_NewBaseRecord.SetValue(3, qtd);
            // Set to 1 when the article has the QtdA flag, otherwise 0.
            m_NewBaseRecord.SetValue(4, (ArtRecord.HasQtdAFlag() ? 1 : 0));
         
            // Any non-empty exemption code (supplier code for entries, client code otherwise)
            // gives a rate of 0. For sales that process tax, the rate is stored negated: TxIVA 23
            // is stored as -23.
            if(m_IsDocEntrada)
            {
                if (!string.IsNullOrEmpty(TercRecord.FornIsencIVA))
                 m_NewBaseRecord.SetValue(8, (short)0);
                 else
                		 m_NewBaseRecord.SetValue(8, ArtRecord.TxIVA);
            }
            else
            {
                if (!string.IsNullOrEmpty(TercRecord.CliIsencIVA))
                    m_NewBaseRecord.SetValue(8, (short)0);
                else
                {
                    if (ProcessaImposto())
                    {
                        m_NewBaseRecord.SetValue(8, (short)(ArtRecord.TxIVA * -1));
                    }
                    else
                    {
                        m_NewBaseRecord.SetValue(8, ArtRecord.TxIVA);
                    }

                }
            }
        
            // Entry documents use the article's cost price. Other documents use the client's price
            // tier; if tax is processed and the company config marks that tier as including VAT,
            // the VAT is removed. Example: 12.30 with TxIVA 23 gives 12.30 / 1.23 = 10.00.
            decimal preco = 0;
            if (m_IsDocEntrada)
                preco = ArtRecord.PrecoCusto;
            else{

                preco = GetPrecoVendaArtigo();
                 if (ProcessaImposto() && Program.Config.Company.PvWithIVA(CurrentPrcVenda))
		                 {
			                          preco = preco / ((ArtRecord.TxIVA * (decimal)0.01) + 1);
		                 }
            }

            m_NewBaseRecord.SetValue(6, preco);
            m_NewBaseRecord.SetValue(5, preco);
            // The client's total discount is stored times 100 as a short, so 12.5 becomes 1250;
            // the cast truncates, so 12.345 becomes 1234.
            m_NewBaseRecord.SetValue(7, (short)(TercRecord.DescontoTotal * 100));
            m_NewBaseRecord.SetValue(10, (m_movStock) ? (byte)1 : (byte)0);
            m_NewBaseRecord.SetValue(11, 0m);
            
            m_NewRecord.iQtd = qtd;

            return m_NewRecord;
        }

        /// <summary>
        /// True only for sales document types that also have tax processing switched on.
        /// </summary>
        public bool ProcessaImposto()
        {
            return (m_DocHdr.m_TpDocRecord.IsDocVenda() && m_DocHdr.m_TpDocRecord.ProcessaImposto());
        }
      
        public decimal GetPrecoVendaArtigo()
        {
            return GetPrecoArtigo(TercRecord.PrcVenda);
        }

        /// <summary>
        /// Indexes 0 to 9 select Preco0 to Preco9. Any other index falls back to Preco0.
        /// </summary>
        public decimal GetPrecoArtigo( short index)
        {
            switch (index)
            {
                case 0:
                    return ArtRecord.Preco0;
                case 1:
                    return ArtRecord.Preco1;
                case 2:
                    return ArtRecord.Preco2;
                case 3:
                    return ArtRecord.Preco3;
                case 4:
                    return ArtRecord.Preco4;
                case 5:
                    return ArtRecord.Preco5;
                case 6:
                    return ArtRecord.Preco6;
                case 7:
                    return ArtRecord.Preco7;
                case 8:
                    return ArtRecord.Preco8;
                case 9:
                    return ArtRecord.Preco9;
                default:
                    return ArtRecord.Preco0;
            }
        }

        /// <summary>
        /// Clamps the client's tier the same way GetPrecoArtigo does, returning 0 for out-of-range
        /// values. The VAT-inclusion check therefore looks at the tier whose price was actually
        /// used.
        /// </summary>
        public short CurrentPrcVenda
        {
            get
            {
                switch (TercRecord.PrcVenda)
                {
                    case 0:
                        return 0;
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 3;
                    case 4:
                        return 4;
                    case 5:
                        return 5;
                    case 6:
                        return 6;
                    case 7:
                        return 7;
                    case 8:
                        return 8;
                    case 9:
                        return 9;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// A null result from the cursor move returns null with ArtRecord cleared. Because
        /// ArtRecord is set to null first, the article is re-fetched by m_Record.AI_Art on every
        /// successful move.
        /// </summary>
        private TBLDocLan.Record ExecLan(UpdateRecord ur)
        {
            ArtRecord = null;
            if (ur == null)
               return null;

	        Trace.Assert(m_Art.CurrentIndex == TIndex.TBLArt_PK_AI_Art,
	                     "[DocLan.ExecLan] O índice actual da instancia DocArt não é chave primária. Índice actual: " + m_Art.CurrentIndex);
	
	        if ((ArtRecord == null) || (ArtRecord.AI_Art != m_Record.AI_Art))
		        ArtRecord = m_Art.Get(m_Record.AI_Art);
	
	        Trace.Assert(ArtRecord != null, "[DocLan.ExecLan] Lançamento não pode ter o ID de artigo nulo!");
	
	        return m_Record;
        }

        /// <summary>
        /// Positions on the given key values. Unlike the moves below, it leaves LstDocObs as it is.
        /// </summary>
        public TBLDocLan.Record Get(params object[] value)
        {
            return ExecLan(Get_Ex(value));
        }

        public TBLDocLan.Record Get()
        {
            return ExecLan(Get_Ex());
        }

        public TBLDocLan.Record Next()
        {
            LstDocObs = null;
            return ExecLan(Next_Ex());
        }

        public TBLDocLan.Record First()
        {
            LstDocObs = null;
            return ExecLan(First_Ex());
        }

        public TBLDocLan.Record Prev()
        {
            LstDocObs = null;
            return ExecLan(Prev_Ex());
        }

        public TBLDocLan.Record Last()
        {
            LstDocObs = null;
            return ExecLan(Last_Ex());
        }


        /// <summary>
        /// After the row is inserted, pending observations are written with the line's AI_Lan. If
        /// the line moves stock, Qtd and QtdBonus times m_qmf are added to the article's Qtd, and
        /// QtdA to its QtdLog. Example for a sale (m_qmf -1) with Qtd 5, QtdBonus 1 and stock 4: 4
        /// - 5 - 1 = -2, and the event reports 6, 4 and -2. If the article update fails, ErrMsg is
        /// set but the line is still returned.
        /// </summary>
        public TBLDocLan.Record Insert(bool silent)
        {
            if (Insert_Ex() == null)
            {
                ErrMsg = "Erro ao inserir o lançamento.";
                return null;
            }

            UpdateDocObs();            

            if (m_Record.MovimentaStock)
            {
                // Stock before the movement, kept for the message.
                decimal aux = ArtRecord.Qtd;

                ArtRecord.Qtd += m_Record.Qtd * m_qmf;
                ArtRecord.Qtd += m_Record.QtdBonus * m_qmf;
                ArtRecord.QtdLog += (m_Record.QtdA * (int)m_qmf);

                if (m_Art.Update() == null)
                {
                    ErrMsg = "Erro ao actualizar o artigo.";
                }

                //Com o presente movimento {0} o saldo disponível {1} fica {2} negativo.
                if (m_qmf == -1 && ArtRecord.Qtd < 0 && null != this.OnNegativeStockControl && !silent)
                {
                    this.OnNegativeStockControl(String.Format(
                        @"Com o presente movimento {0:0.###} o saldo disponível {1:0.###} fica negativo {2:#.###}.",
                        (m_Record.Qtd + m_Record.QtdBonus),
                        aux,
                        ArtRecord.Qtd));
                }
            }

            return m_Record;
        }
        
        /// <summary>
        /// Reads the article's stored Qtd straight from TBL_Art, bypassing ArtRecord.
        /// </summary>
        public decimal GetSaldoArtigo(long aiart)
        {
            string qry = string.Format("SELECT {0} FROM {1} WHERE {2}={3}", "Qtd", "TBL_Art", "AI_Art", aiart);

            return m_db.ExecuteScalar<decimal>(qry);
        }

        /// <summary>
        /// Returns the quantity as stored in the table, not any unsaved value in m_Record.
        /// </summary>
        public decimal GetLastQtd(long ailan)
        {
            string qry = string.Format("SELECT {0} FROM {1} WHERE {2}={3}", "Qtd", "TBL_DocLan", "AI_Lan", ailan);

            return m_db.ExecuteScalar<decimal>(qry);
        }

        public decimal GetLastQtdBonus(long ailan)
        {
            string qry = string.Format("SELECT {0} FROM {1} WHERE {2}={3}", "QtdBonus", "TBL_DocLan", "AI_Lan", ailan);

            return m_db.ExecuteScalar<decimal>(qry);
        }

        /// <summary>
        /// True when the query returns a nonzero AI_Agr for a TBL_DocLanAgr row tied to the current
        /// line.
        /// </summary>
        public bool HasLanAgr()
        {
            bool ret = false;
            string sqlQueryUni = String.Format("SELECT TOP (1) [{1}] FROM [{0}] WHERE [{2}]={3};", "TBL_DocLanAgr", "AI_Agr", "AI_Lan", this.m_Record.AI_Lan);
            long res = m_db.ExecuteScalar<long>(sqlQueryUni);
            ret = (0 != res) ? true : false;
            return ret;
        }

        /// <summary>
        /// Takes one of three paths. If the header is signed or paid, only the line row is written
        /// and stock is not touched. If the article is not active, or it is active on an order that
        /// has no child rows, the edit is written and the stock difference is applied. Otherwise
        /// quantities are recomputed from the child rows through CalcTotal before the write.
        /// </summary>
        public TBLDocLan.Record Update()
        {
            if (m_DocHdr.IsSigned() == true || m_DocHdr.IsPago() == true)
            {
                if (Update_Ex() != null)
                {
                    UpdateDocObs();
                    return m_Record;
                }
                else
                {
                    ErrMsg = "Erro ao actualizar o lançamento.";
                    return null;
                }
            }

            if (ArtRecord.HasActiveFlag()==false || (ArtRecord.HasActiveFlag() && (this.m_isEncomenda == true && HasLanAgr() == false) ) )
            {
                // origLan keeps the caller's edits. Next_Ex then Prev_Ex returns the cursor to the
                // same row and re-reads it, so newLan holds the stored values. Each field that
                // differs is then copied back from origLan into m_Record.
                TBLDocLan.RecordEx origLan = new TBLDocLan.RecordEx(m_Record);
                Next_Ex();
                Prev_Ex();
                TBLDocLan.RecordEx newLan = new TBLDocLan.RecordEx(m_Record);

                Trace.Assert(origLan.AI_Lan == m_Record.AI_Lan, "[DocLan.Update()] o cursor encontra-se posicionado no registo incorrecto.");
                Trace.Assert(ArtRecord.AI_Art == m_Record.AI_Art, "[DocLan.Update()] Conflito com o ID do artigo.");


	            ImportedDoc = true;
                if (origLan.Qtd != newLan.Qtd)
                    m_Record.iQtd = origLan.Qtd;
                if (origLan.QtdBonus != newLan.QtdBonus)
                    m_Record.QtdBonus = origLan.QtdBonus;
                if (origLan.QtdA != newLan.QtdA)
                    m_Record.QtdA = origLan.QtdA;
                if (origLan.Descnt != newLan.Descnt)
                    m_Record.iDescnt = origLan.Descnt;
                if (origLan.Descnt1 != newLan.Descnt1)
                    m_Record.iDescnt1 = origLan.Descnt1;
                if (origLan.Descnt2 != newLan.Descnt2)
                    m_Record.iDescnt2 = origLan.Descnt2;
                if (origLan.Descnt3 != newLan.Descnt3)
                    m_Record.iDescnt3 = origLan.Descnt3;
                if (origLan.Descnt4 != newLan.Descnt4)
                    m_Record.iDescnt4 = origLan.Descnt4;
                if (origLan.Descnt5 != newLan.Descnt5)
                    m_Record.iDescnt5 = origLan.Descnt5;
                if (origLan.Descnt6 != newLan.Descnt6)
                    m_Record.iDescnt6 = origLan.Descnt6;
                if (origLan.Descnt7 != newLan.Descnt7)
                    m_Record.iDescnt7 = origLan.Descnt7;
                if (origLan.QtdMed0 != newLan.QtdMed0)
                    m_Record.QtdMed0 = origLan.QtdMed0;
                if (origLan.QtdMed1 != newLan.QtdMed1)
                    m_Record.QtdMed1 = origLan.QtdMed1;
                if (origLan.QtdMed2 != newLan.QtdMed2)
                    m_Record.QtdMed2 = origLan.QtdMed2;
                if (origLan.QtdMed3 != newLan.QtdMed3)
                    m_Record.QtdMed3 = origLan.QtdMed3;
                if (origLan.QtdMed4 != newLan.QtdMed4)
                    m_Record.QtdMed4 = origLan.QtdMed4;
                if (origLan.QtdMed5 != newLan.QtdMed5)
                    m_Record.QtdMed5 = origLan.QtdMed5;
                if (origLan.QtdMed6 != newLan.QtdMed6)
                    m_Record.QtdMed6 = origLan.QtdMed6;
                if (origLan.Obs != newLan.Obs)
                    m_Record.Obs = origLan.Obs;
                if (origLan.TxIVA != newLan.TxIVA)
                    m_Record.TxIVA = origLan.TxIVA;
                // A changed UniB also copies UniL; otherwise UniL is copied on its own if it
                // changed.
                if (origLan.UniB != newLan.UniB)
                {
                    m_Record.iUniB = origLan.UniB;
                    m_Record.UniL = origLan.UniL;
                }
                else if (origLan.UniL != newLan.UniL)
                    m_Record.UniL = origLan.UniL;
	
                ImportedDoc = false;

                if (Update_Ex() != null)
                {
                    if (m_Record.MovimentaStock)
                    {
                        decimal aux = 0;
                        aux = ArtRecord.Qtd;

                        // The stored quantity times m_qmf is removed and the edited one applied.
                        // Example for a sale with stored Qtd 5, edited Qtd 8 and stock 10: 10 + 5
                        // - 8 = 7.
                        if (origLan.Qtd != newLan.Qtd)
                        {
                            ArtRecord.Qtd -= (newLan.Qtd * m_qmf);
                            ArtRecord.Qtd += (origLan.Qtd * m_qmf);
                        }
                        if (origLan.QtdBonus != newLan.QtdBonus)
                        {
                            ArtRecord.Qtd -= (newLan.QtdBonus * m_qmf);
                            ArtRecord.Qtd += (origLan.QtdBonus * m_qmf);
                        }
                        if (origLan.QtdA != newLan.QtdA)
                        {
                            ArtRecord.QtdLog -= (newLan.QtdA * (int)m_qmf);
                            ArtRecord.QtdLog += (origLan.QtdA * (int)m_qmf);
                        }


                        if (m_Art.Update() == null)
                        {
                            ErrMsg = "Erro ao actualizar o artigo.";
                        }
			
                        // Only a growth in Qtd raises the event, and bonus changes are not part of
                        // the delta. In the example above the delta is 3.
                        decimal qtdDelta = (origLan.Qtd - newLan.Qtd);
			
                        if (m_qmf == -1 && ArtRecord.Qtd < 0 && qtdDelta > 0 && this.OnNegativeStockControl != null)
                        {
                            this.OnNegativeStockControl(String.Format(
                                @"Com o presente movimento {0:0.###} o saldo disponível {1:0.###} fica negativo {2:#.###}.",
                                qtdDelta,
                                aux,
                                ArtRecord.Qtd));
                        }
                    }
                    UpdateDocObs();
                    return m_Record;
                }
                else
                {
                    ErrMsg = "Erro ao actualizar o lançamento.";
                    return null;
                }
            }
            else
            {
                //Como não há alterações no artigo pai (encomenda) calcula os totais
                CalcTotal();
                if (Update_Ex() != null)
                {
                    UpdateDocObs();
                    return m_Record;
                }
                else
                {
                    ErrMsg = "Erro ao actualizar o lançamento.";
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Does nothing when the list is null or empty. Otherwise it opens its own SqlCeConnection
        /// and inserts each row, tagged with this line's table, its AI_Lan and the Acessorio line
        /// type. It must run after the row exists so AI_Lan is known. The list is not cleared
        /// afterwards.
        /// </summary>
        private void UpdateDocObs()
        {
            if (LstDocObs != null && LstDocObs.Count > 0)
            {
                using (SqlCeConnection conn = new SqlCeConnection(m_db.ConString))
                {
                    using (TBLDocObs obs = new TBLDocObs())
                    {
                        obs.Connection = conn;
                        foreach (TBLDocObs.RecordEx reg in LstDocObs)
                        {
                            reg.Tabela = (short)TBLDocObs.EnTabela.TBLDocLan;
                            reg.AIRec = m_Record.AI_Lan;
                            reg.TpLin = (byte)TBLDocObs.EnTpLin.Acessorio;
                            obs.Insert(reg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A stored MovStock of 0 is never switched back to 1: the request returns 0 without
        /// writing. Any other case writes the flag and returns -1 if the write fails. Article stock
        /// and m_movStock are left unchanged.
        /// </summary>
        public int SetMovStock(bool movstock)
        {
            byte i = (movstock) ? (byte)1 : (byte)0;

            if (m_Record.MovStock == 0)
            {
                if (movstock)
                    return 0;  //record is Virgin

            }

            m_Record.MovStock = i;

            if (Update_Ex() == null) 
                return -1;

            return 0;
        }

        /// <summary>
        /// The ids and the stock flag are captured first because the deletion and later steps move
        /// the cursor and clear ArtRecord.
        /// </summary>
        public override bool Delete(DeleteMode mode)
        {
            long ailan = m_Record.AI_Lan;
            long aiart = ArtRecord.AI_Art;
            bool movstock = m_Record.MovimentaStock;

            // For a non-active article the stored row is re-read, deleted, its observations
            // removed, and its stock effect reversed. Example for a sale with Qtd 5 and stock 2: 2
            // - (5 * -1) = 7. An article with an id of -1 or below is deleted with it, but only
            // when the line moved stock.
            if (ArtRecord.HasActiveFlag() == false)
            {
                Next_Ex();
                Prev_Ex();
                TBLDocLan.RecordEx origLan = new TBLDocLan.RecordEx(m_Record);
                Trace.Assert(ailan == m_Record.AI_Lan, "[DocLan.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
                Trace.Assert(ArtRecord.AI_Art == m_Record.AI_Art, "[DocLan.Delete()] Conflito com o ID do artigo.");

                if (base.Delete(mode))
                {
                    DeleteLanObsCDUs(ailan);

                    if (movstock)
                    {
                        ArtRecord.Qtd -= origLan.Qtd * m_qmf;
                        ArtRecord.Qtd -= origLan.QtdBonus * m_qmf;
                        ArtRecord.QtdLog -= origLan.QtdA * (int)m_qmf;
                        m_Art.Update();
                        ArtRecord = null;

                        if (aiart <= -1)
                            m_Art.Delete(mode);
                        return true;
                    }
                    else
                        return true;
                }
                else return false;
            }
            else
            {
                // For an active article every child row is deleted first. The first failure
                // returns false with the child's error, and the line itself is then kept.
                using (DocLanAgr docLanAgr = new DocLanAgr(m_db, m_DocHdr, m_HdrRecord, m_Record, ArtRecord))
                {
                    object[] search = { m_Record.AI_Lan };
                    docLanAgr.Load(TIndex.TBLDocLanAgr_IX_AI_Lan, search, search);

                    TBLDocLanAgr.Record r = null;

	                for (r = docLanAgr.First(); r != null; r = docLanAgr.Next())
		            {
                        if (docLanAgr.Delete(mode) == false)
			            {
                            ErrMsg = docLanAgr.ErrMsg;
                            return false;
			            }
		            }
                }
		
                bool ret = base.Delete(mode);

                // The negative-id article is deleted whether or not the line deletion succeeded;
                // observations are removed only on success.
                if (aiart <= -1)
                    m_Art.Delete(mode);

                if (ret)
                {
                    DeleteLanObsCDUs(ailan);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Keeps the row but cancels its stock effect, then clears MovStock through SetMovStock and
        /// writes the row. For an active article each child's DeleteVirtual runs instead of a stock
        /// reversal. A failing child returns false before MovStock is cleared.
        /// </summary>
        public bool DeleteVirtual()
        {
            long ailan = m_Record.AI_Lan;
            bool movstock = m_Record.MovimentaStock;
            bool retVal = false;

            if (ArtRecord.HasActiveFlag() == false)
            {
                Next_Ex();
                Prev_Ex();
                TBLDocLan.RecordEx origLan = new TBLDocLan.RecordEx(m_Record);
                Trace.Assert(ailan == m_Record.AI_Lan, "[DocLan.Delete()] o cursor encontra-se posicionado no registo incorrecto.");
                Trace.Assert(ArtRecord.AI_Art == m_Record.AI_Art, "[DocLan.Delete()] Conflito com o ID do artigo.");

                if (movstock == false)
                {
                    retVal = true;
                }
                else
                {
                    ArtRecord.Qtd -= origLan.Qtd * m_qmf;
                    ArtRecord.Qtd -= origLan.QtdBonus * m_qmf;
                    ArtRecord.QtdLog -= origLan.QtdA * (int)m_qmf;
                    m_Art.Update();
                    retVal = true;
                }
            }
            
            else
            {
                using (DocLanAgr docLanAgr = new DocLanAgr(m_db, m_DocHdr, m_HdrRecord, m_Record, ArtRecord))
                {
                    object[] search = { m_Record.AI_Lan };
                    docLanAgr.Load(TIndex.TBLDocLanAgr_IX_AI_Lan, search, search);

                    TBLDocLanAgr.Record r = null;

                    for (r = docLanAgr.First(); r != null; r = docLanAgr.Next())
                    {
                        if (docLanAgr.DeleteVirtual() == false)
                        {
                            ErrMsg = docLanAgr.ErrMsg;
                            return false;
                        }
                    }
                }
                retVal = true;
            }

            this.SetMovStock(false);
            this.Update_Ex();

            return retVal;
        }

        /// <summary>
        /// Removes every TBL_DocObs row tagged with this line. Returns -1 with ErrMsg when
        /// ExecNonQuery reports a negative count, and 0 otherwise.
        /// </summary>
        private int DeleteLanObsCDUs(long ailan)
        {
            string sqlCmd = String.Format("DELETE FROM {0} WHERE {1}={2} AND {3}={4};", "TBL_DocObs", "Tabela", (short)TBLDocObs.EnTabela.TBLDocLan, "AIRec", ailan);

            if (m_db.ExecNonQuery(sqlCmd) < 0)
            {
                ErrMsg = "Erro ao apagar os registos do documento na tabela DocObs";
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Dates are yyyymmdd numbers, built the same way as now (year * 10000 + month * 100 +
        /// day). A negotiation counts when it has no end date (0), or ends today or later and not
        /// before the header's DtLimite. It then needs either a discount window covering DtDocum or
        /// a DtDocum on or after DtPVenda.
        /// </summary>
        public bool HasNegociacoes()
        {
            object[] begsearch = {TercRecord.AI_Terc, ArtRecord.AI_Art, 0L};
            object[] endsearch = {TercRecord.AI_Terc, ArtRecord.AI_Art, Int64.MaxValue};
            m_NegccAC.Load(TIndex.TBLNegcc_PK_AI_TercAI_ArtDtNeg, begsearch, endsearch);

            for (m_NegccACRecord = m_NegccAC.First(); m_NegccACRecord != null; m_NegccACRecord = m_NegccAC.Next())
            {
                // The loop checks both keys again on each row the range returns.
                if ((m_NegccACRecord.AI_Terc == TercRecord.AI_Terc) && (m_NegccACRecord.AI_Art == ArtRecord.AI_Art)) 
                {
                    DateTime date = System.DateTime.Now;
				    long now = date.Year * 10000 + date.Month * 100 + date.Day;
				
				    if(m_NegccACRecord.DtEndNegcc == 0 || (m_NegccACRecord.DtEndNegcc > 0 && (m_NegccACRecord.DtEndNegcc >= now) && (m_HdrRecord.DtLimite <= m_NegccACRecord.DtEndNegcc)))
				    {
					    if(m_NegccACRecord.DtBegDscnt <= m_HdrRecord.DtDocum)
					    {
						    if (m_NegccACRecord.DtEndDscnt == 0 || m_NegccACRecord.DtEndDscnt >= m_HdrRecord.DtDocum)
							    return true;
					    }
					    if (m_HdrRecord.DtDocum >= m_NegccACRecord.DtPVenda)
						    return true;
				    }
                }
            }

            return false;
        }

        /// <summary>
        /// Needs a nonzero client type and article type and a matrix row for that pair, which stays
        /// cached in m_MatDscntRecord. Only then does the article's DscntVal flag decide the
        /// result.
        /// </summary>
        public bool HasDescByValue()
        {
            if (TercRecord.TpCli != 0 && ArtRecord.TpArt != 0)
            {
                if ((m_MatDscntRecord = m_MatDscnt.Get(TercRecord.TpCli, ArtRecord.TpArt)) == null)
                    return false;
                return QUAVADEX.Util.MUtil.GetBit((ushort)ArtRecord.Flags, TBLArt.FlagBit.DscntVal);
            }
            return false;
        }

        public void GetPrecoValido(TBLDocLan.Record r)
        {
            if (r.m_iPWIVA)
            {
                if (ProcessaImposto())
                {
                    r.iUniB = r.iUniB / ((ArtRecord.TxIVA * (decimal)0.01) + 1); //Nota preço sem IVA
                }
                r.m_iPWIVA = false;
            }

            if (HasNegociacoes()==false && HasDescByValue())
            {
                GetPrecoValidoQtd(r);
            }
            else
            {
                r.UniL = r.Qtd * CalcValComDescComposto(r.UniB, m_HdrRecord.DescontoTotal, r.DescontoTotal);
            }
        }

        /// <summary>
        /// Entry documents (m_qmf 1) always use the client's own discount. For other documents the
        /// first valid negotiation wins: its price replaces UniB (without VAT when configured) and
        /// its discount applies inside its window. A price-only negotiation clears the line
        /// discount. A valid negotiation with neither price nor discount returns with r unchanged.
        /// Without one, the discount matrix is used; if the client type, article type or matrix row
        /// is missing, the default runs.
        /// </summary>
        public void GetPrecoValidoQtd(TBLDocLan.Record r)
	    {
            decimal dscnt = TercRecord.DescontoTotal;
            decimal unib = r.UniB;
            decimal unil = 1;

            // Default used on several exits: client discount on top of the header discount.
            Action myTotalCliDiario = () =>
            {
                unil = CalcValComDescComposto(unib, m_HdrRecord.DescontoTotal, TercRecord.DescontoTotal);
                r.iDescnt = dscnt;
                r.UniL = unil * r.Qtd;                
            };

            if (m_qmf == 1)
            {
                myTotalCliDiario();
	            return;
            }

            object[] begsearch = { TercRecord.AI_Terc, ArtRecord.AI_Art, 0L };
            object[] endsearch = { TercRecord.AI_Terc, ArtRecord.AI_Art, Int64.MaxValue };
            m_NegccAC.Load(TIndex.TBLNegcc_PK_AI_TercAI_ArtDtNeg, begsearch, endsearch);

             for (m_NegccACRecord = m_NegccAC.First(); m_NegccACRecord != null; m_NegccACRecord = m_NegccAC.Next())
             {
                if ((m_NegccACRecord.AI_Terc == TercRecord.AI_Terc) && (m_NegccACRecord.AI_Art == ArtRecord.AI_Art))
                {
                    DateTime date = System.DateTime.Now;
                    long now = date.Year * 10000 + date.Month * 100 + date.Day;

                    if (m_HdrRecord.DtDocum >= m_NegccACRecord.DtPVenda || m_NegccACRecord.DtPVenda == 0)
                    {
                        if (m_NegccACRecord.DtEndNegcc == 0 || (m_NegccACRecord.DtEndNegcc > 0 && (m_NegccACRecord.DtEndNegcc >= now) && (m_HdrRecord.DtLimite <= m_NegccACRecord.DtEndNegcc)))
                        {
                            decimal tdescnt = 0;
                            decimal tpvenda = 0;
                            if (m_NegccACRecord.DtBegDscnt <= m_HdrRecord.DtDocum)
                            {
                                if (m_NegccACRecord.DtEndDscnt == 0 || m_NegccACRecord.DtEndDscnt >= m_HdrRecord.DtDocum)
                                {
                                    tdescnt = m_NegccACRecord.Dscnt;
                                }
                                else
                                {
                                    tdescnt = 0;
                                }
                            }

                            tpvenda = m_NegccACRecord.PVenda;

                            if (tdescnt != 0 && tpvenda != 0)
                            {
                                dscnt = tdescnt;
                                unib = tpvenda;

                                if (ProcessaImposto() && Program.Config.Company.PvWithIVA(CurrentPrcVenda))
                                {
                                    unib = unib / ((ArtRecord.TxIVA * (decimal)0.01) + 1);
                                }

                                unil = CalcValComDescComposto(unib, m_HdrRecord.DescontoTotal, dscnt);

                                r.iDescnt = dscnt;
                                r.iUniB = unib;
                                r.UniL = r.Qtd * unil;
                            }
                            else if (tdescnt != 0)
                            {
                                dscnt = tdescnt;
                                unil = CalcValComDescComposto(unib, m_HdrRecord.DescontoTotal, dscnt);

                                r.iDescnt = dscnt;
                                r.UniL = r.Qtd * unil;
                            }
                            else if (tpvenda != 0)
                            {
                                unib = tpvenda;
                                unil = CalcValComDescComposto(unib, m_HdrRecord.DescontoTotal);

                                r.iDescnt = 0;
                                r.iUniB = unib;
                                r.UniL = r.Qtd * unil;
                            }

                            return;
                        }
                    }
                }
            }
        
            if (TercRecord.TpCli != 0 && ArtRecord.TpArt != 0)
            {
                if ((m_MatDscntRecord = m_MatDscnt.Get(TercRecord.TpCli, ArtRecord.TpArt)) == null)
                {
                    myTotalCliDiario();
                    return;
                }
            }
            else
            {
                myTotalCliDiario();
                return;
            }

            bool calcDescnt = QUAVADEX.Util.MUtil.GetBit((ushort)ArtRecord.Flags, TBLArt.FlagBit.DscntVal);
             
            // A value discount subtracts a fixed amount and clears the percentage, with no header
            // discount. Example: unib 10 with Val 1.5 gives 8.5 per unit.
            if (calcDescnt == true)
            {
                unil = unib - m_MatDscntRecord.Val; //Não pode ter desconto associado
                r.iDescnt = 0;
                r.UniL = r.Qtd * unil;
            }
            else
            {
                // The stored discount combines the client and matrix percentages; the unit price
                // also applies the header discount. Example: client 10 and matrix 20 give 28.
                dscnt = DescComposto(TercRecord.DescontoTotal, m_MatDscntRecord.Prct);
                unil = CalcValComDescComposto(unib, m_HdrRecord.DescontoTotal, TercRecord.DescontoTotal, m_MatDscntRecord.Prct);
                r.iDescnt = dscnt;
                r.UniL = r.Qtd * unil;
            }
        }

        /// <summary>
        /// Chains percentage discounts, each applied to what the previous ones left. Example: (10,
        /// 20) gives 100 - 90 * 0.80 = 28. A single value is returned unchanged. An empty array
        /// throws IndexOutOfRangeException at arr[0].
        /// </summary>
        public static decimal DescComposto(params decimal[] arr)
        {
            decimal desc = 100 - arr[0];
            for (int i = 1; i < arr.Length; ++i)
                desc *= ((100 - arr[i]) / 100);
            desc = 100 - desc;
            return desc;
        }

        /// <summary>
        /// Reduces val by the chained percentage. Example: 100 with (10, 20) gives 72.
        /// </summary>
        public static decimal CalcValComDescComposto(decimal val, params decimal[] arr)
        {
            decimal desc = DescComposto(arr);
            decimal final = val - (val * desc * (decimal)0.01);
            return final;
        }

        /// <summary>
        /// Resets Qtd, QtdBonus and QtdA to 0 and sums them over the child rows, leaving zeros when
        /// there are none. UniB and Descnt are put back to their earlier values. Changes stay in
        /// memory until the caller writes the row.
        /// </summary>
        public TBLDocLan.Record CalcTotal()
        {
            Trace.Assert(m_Record != null, "[DocLan.CalcTotal()] O registo não pode ser nulo.");
            Trace.Assert(m_Record.AI_Lan != 0, "[DocLan.CalcTotal()] ID de lançamento não pode ser zero.");

            TBLDocLan.RecordEx origLan = new TBLDocLan.RecordEx(m_Record);

            decimal backUpValue = m_Record.UniB;

            m_Record.iQtd = 0;
            m_Record.QtdBonus = 0;
            m_Record.QtdA = 0;
            using (DocLanAgr docLanAgr = new DocLanAgr(m_db, m_DocHdr, m_HdrRecord, m_Record, ArtRecord))
            {
                object[] search = { m_Record.AI_Lan };
                docLanAgr.Load(TIndex.TBLDocLanAgr_IX_AI_Lan, search, search);

                if (docLanAgr.First() != null)
                {
                    TBLDocLanAgr.Record r;
                    for (r = docLanAgr.First(); r != null; r = docLanAgr.Next())
                    {
                        m_Record.QtdBonus += r.QtdBonus;
                        m_Record.iQtd += r.Qtd;
                        m_Record.QtdA += r.QtdA;
                    }
                }

                if (m_Record.UniB != backUpValue)
                {
                    m_Record.UniB = backUpValue;
                }

                m_Record.Descnt = origLan.Descnt;
            }

            return m_Record;
        }

        public bool IsDocPago()
        {
            return m_DocHdr.IsPago();
        }

        public bool IsDocAssinado()
        {
            return m_DocHdr.IsSigned();

        }

        /// <summary>
        /// Disposes the four helper table objects only once, setting each to null, then hands over
        /// to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (m_Art != null)
                {
                    m_Art.Dispose();
                    m_Art = null;
                }

                if (m_MatDscnt != null)
                {
                    m_MatDscnt.Dispose();
                    m_MatDscnt = null;
                }

                if (m_NegccAC != null)
                {
                    m_NegccAC.Dispose();
                    m_NegccAC = null;
                }

                if (m_FormulaMovimentacaoArtigo != null)
                {
                    m_FormulaMovimentacaoArtigo.Dispose();
                    m_FormulaMovimentacaoArtigo = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
