/*
 * Drives the form that creates or edits a document, showing its header, third party, lines,
 * signature and CDU tabs. The constructor stores the document type, document id, minimum date and
 * third-party id, builds the controls and reads the type's access flag. init then either prepares
 * a blank header for a new document (id 0) or calls OpenDoc, which loads the header, lines and
 * grid and binds them. Two database objects on the same path share the work: m_dbHdr serves the
 * header and lookup queries, and m_dbLan is handed to the line object. On load the form switches
 * to view mode for paid or signed documents, preselects the regulation code for new documents and
 * raises the plugin's OnBeginEdit. The toolbar handlers save or create the header, open the line
 * detail dialogs and refuse to close when the total has the wrong sign.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Ctrl;
using TI_PDA.Msg;
using QUAVADEX.Plugin;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public partial class Form_DocLan : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Starts as Default; the constructor switches it to Cli when a third party is given for a
        /// new document, which disables the third-party field and makes init open its picker at
        /// once.
        /// </summary>
        private QUAVADEX.Forms.Form_Base.Ctx m_ctx = Ctx.Default;
        /// <summary>
        /// Used for the line object built in OpenDoc, while m_dbHdr below handles the header, the
        /// third-party result set and the scalar lookups; both are opened in InitComponent.
        /// </summary>
        private BD_Base m_dbLan = new BD_Base(PDARegistry.DBPathFull);
        private BD_Base m_dbHdr = new BD_Base(PDARegistry.DBPathFull);
        /// <summary>
        /// Used only to parse the stored yyyyMMdd date numbers in BindDataHdr.
        /// </summary>
        private IFormatProvider m_FormatProvider = new System.Globalization.CultureInfo("pt-PT");
        private bool m_HasPluginFile = !string.IsNullOrEmpty(Program.Config.Company.Plugin);
        /// <summary>
        /// Stays true for a new document; OpenDoc replaces it, and m_PodeInserirLinhas, with values
        /// derived from m_FlagAccess.
        /// </summary>
        private bool m_PodeModificarPrecoSugerido = true;
        private bool m_PodeInserirLinhas = true;
        public bool AllRowsDeleted { get; private set; }
        /// <summary>
        /// Gates both the empty entry row added in BindDataLan and the line-detail action on the
        /// right toolbar button; when false, that button returns without doing anything.
        /// </summary>
        private bool m_IsHeaderCodArt = true;

        /// <summary>
        /// Fields are assigned before InitializeComponent and InitComponent because those steps
        /// read m_tpdoc and m_aiTerc. m_FlagAccess is read before init because OpenDoc derives the
        /// permission flags from it.
        /// </summary>
        public Form_DocLan(long tpdoc, long aidoc, long minDtDoc, long aiCli)
            : base("Lançamentos")
        {
            Cursor.Current = Cursors.WaitCursor;
            AllRowsDeleted = false;
            m_aidoc = aidoc;
            m_tpdoc = tpdoc;
            m_aiTerc = aiCli;
            m_minDtDoc = minDtDoc;
            InitializeComponent();
            // The client context applies only when a third party is passed and no existing
            // document id is given.
            if (m_aiTerc != 0 && aidoc == 0)
            {
                m_ctx = Ctx.Cli;
                m_dvHiTerc.Enabled = false;
            }
            InitComponent();

            // The two date items are unbound so their text can be set by hand: init does this for
            // new documents, and BindDataHdr converts the stored yyyyMMdd numbers for existing
            // ones.
            m_dvHiDtDocum.DataMember = null;
            m_dvHiDtLimite.DataMember = null;
            // Reads the access bit mask of the document type as a long and reinterprets it as
            // unsigned; if no row exists the scalar helper's result for an empty query is used.
            m_FlagAccess = (ulong)m_dbHdr.ExecuteScalar<long>(
                                    string.Format("SELECT TOP (1) {0} FROM {1} WHERE {2}={3}",
                                        "FlagAcesso", "TBL_TpDoc", "TpDoc", m_tpdoc));
            init();
            Cursor.Current = Cursors.Default;
        }

        private MovAuto m_movauto =new MovAuto();
        
        #region Inicialização do Formulário
        /// <summary>
        /// Set in InitComponent: it stays 1 for entry documents and supplier orders and becomes -1
        /// for all other document types.
        /// </summary>
        private decimal m_qmf = 1;
        private void InitComponent()
        {
            m_dvH.ScrollbarWidth = 3;
            m_dvT.ScrollbarWidth = 3;

            // Paired with ResumeLayout(false) further down, so the label and visibility changes
            // that follow are laid out in one pass.
            this.SuspendLayout();
            m_ToolTip.Hide();

            m_dvHiSignature.Visible = false;

            SetLeftBottomItem("m_Save", "Gravar");
            SetChildIndex(m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_tbP);
            // Builds the number formats from the company's decimal counts; with DecQtd 3 the
            // quantity format is "{0:#,0.000}", so 1234.5 shows as 1,234.500 using the current
            // culture's separators.
            string zeros = new string('0', Program.Config.Company.DecQtd);
            m_StyleQtd.FormatString = "{0:#,0." + zeros + "}";
            zeros = new string('0', Program.Config.Company.DecPrec);
            m_StylePreco.FormatString = "{0:#,0." + zeros + "}";
            m_sg.TouchScrollDirection = TouchScrollDirection.Both;
            m_sg.HeaderClick += new CellClickHandler(m_sg_HeaderClick);
            // Entry documents and supplier orders switch the third-party labels to the supplier
            // wording and hide the client number; all other types hide the supplier number.
            m_isDocEntrada = Docum.IsDocEntrada((uint)m_tpdoc) || Docum.IsDocEncForn((uint)m_tpdoc);
            if (m_isDocEntrada)
            {
                m_dvTiNrCli.Visible = false;
                m_dvHiTerc.Label = "Fornecedor:";
                m_dvTiSeparator2.Label = "Dados do  Fornecedor";
            } 
            else
            {
                m_dvTiNrFor.Visible = false;
                m_dvHiTerc.Label = "Cliente:";
                m_dvTiSeparator2.Label = "Dados do  Cliente";
                m_qmf = -1;
            }
            // Order documents hide the regulation code here, but the IsSerieRegularizacao
            // assignment below sets the visibility again, and OpenDoc sets it once more for
            // existing documents.
            if (Docum.IsDocEnc((uint)m_tpdoc))
            {
                m_dvHiCodRegul.Visible = false;
            }

            GridConfig();

            this.ResumeLayout(false);
            // Both connections are opened before DocHdr is built on m_dbHdr, and they stay open
            // for the lookups made throughout the form.
            m_dbLan.OpenConnection();
            m_dbHdr.OpenConnection();
            m_Header = new QUAVADEX.BD.TBL.DocHdr(m_dbHdr);
            m_dvHiTerc.Clicked += new ItemEventHandler(HTercLinkClick);
            m_dvHiTerc.LostFocus += new ItemEventHandler(m_dvHiTerc_LostFocus);
            m_dvHiCPag.Clicked += new ItemEventHandler(HCPagLinkClick);
            m_dvHiMExp.Clicked += new ItemEventHandler(HMExpLinkClick);
            m_dvHiMPag.Clicked += new ItemEventHandler(HMPagLinkClick);
            m_dvTiDocHistory.Clicked += new ItemEventHandler(TDocHistoryClick);
            m_dvHiSignature.Clicked += new ItemEventHandler(HSignatureLinkClick);
            m_dvHiCodRegul.DataMember = "CodRegul";
            m_dvHiCodRegul.DisplayMember = "Value";
            m_dvHiCodRegul.ValueMember = "Key";
            m_dvHiCodRegul.Changed += new ItemEventHandler(m_dvHiCodRegul_Changed);

            // The regulation code list holds key/value pairs: Key is the code stored in the
            // header, and Value is the text shown. Index 0 is selected as the starting choice.
            BindingList<KeyValuePair<short, string>> source = Form_TpDoc_Edit.GetCodRegulList();
            m_dvHiCodRegul.DataSource = source;
            m_dvHiCodRegul.SelectedIndex = 0;

            // The code returned by reference is not used here; Form_Base_Load calls
            // IsSerieRegularizacao again and uses its code to preselect the list.
            short defaultCodeRegulacao = 0;
            m_dvHiCodRegul.Visible = IsSerieRegularizacao(m_tpdoc, ref defaultCodeRegulacao);

            m_dvTiAltAddrss.ValueMember   = "ID";
            m_dvTiAltAddrss.DisplayMember = "Morada";
            m_dvTiAltAddrss.Changed += new ItemEventHandler(m_dvTiAltAddrss_Changed);
            m_dvTiPrcVenda.Validating += new ItemValidatingEventHandler(m_dvTiPrcVenda_Validating);
            // The gross total item is shown only to users with cost prices enabled.
            m_dvHiTotBrut.Visible = Program.CurrUser.IsPrcCustoEnabled();
        }

        /// <summary>
        /// Rejects a negative decimal price by clearing the text and cancelling the edit; values
        /// that are not decimals are not checked.
        /// </summary>
        void m_dvTiPrcVenda_Validating(object sender, ValidatingEventArgs e)
        {
            if(e.NewValue is decimal && (decimal)e.NewValue < 0)
            {
                e.NewText = "";
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Converts the chosen value to a short, and a failed conversion leaves 0. A negative code
        /// moves the selection back to the first item and writes 0 to the header. For example, a
        /// value of -1 selects index 0 and sets CodRegul to 0, while a value of 2 stores 2. Nothing
        /// is written before a header record exists.
        /// </summary>
        void m_dvHiCodRegul_Changed(object sender, ItemEventArgs e)
        {
            short codRegul = 0;
            try
            {
                codRegul = Convert.ToInt16(e.item.Value);
            }
            catch { }

            if (codRegul < 0)
            {
                //Vai para o primeiro código.
                m_dvHiCodRegul.SelectedIndex = 0;
            }

            if (m_HeaderRecord != null)
            {
                if (codRegul >= 0)
                {
                    m_HeaderRecord.CodRegul = codRegul;
                    return;
                }
                //Não atribuído.
                m_HeaderRecord.CodRegul = 0;
            }
        }

        /// <summary>
        /// Index 0 is the empty placeholder record that BindDataTerc inserts, so choosing it stores
        /// 0 in the header. Any other index stores the ID of the selected address record.
        /// </summary>
        void m_dvTiAltAddrss_Changed(object sender, ItemEventArgs e)
        {
            if (m_HeaderRecord != null)
            {
                if (m_dvTiAltAddrss.SelectedIndex > 0)
                {
                    TI_PDA.BD.TBL.AltAddrssDataDataRecord rec = (TI_PDA.BD.TBL.AltAddrssDataDataRecord)m_dvTiAltAddrss.SelectedItem;
                    m_HeaderRecord.AltAddrssCli = rec.ID;
                }
                else
                {
                    m_HeaderRecord.AltAddrssCli = 0;
                }
            }
        }

        /// <summary>
        /// The paid notice comes before the view-only setup and the base load. The regulation code
        /// is preselected only for a new document (no header record) whose series has a non-zero
        /// default code. The plugin's OnBeginEdit runs last.
        /// </summary>
        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            if(m_isDocPago)
                MsgBox.Info("O documento está pago.");
            LoadViewDocPagoOrDocAssinado();
            base.Form_Base_Load(sender, e);

            //Pesquisa na pesquisa de código de regularização a série selecionada e define na lista. (Inicial)
            short codRegul = 0;
            if (m_HeaderRecord == null && IsSerieRegularizacao(m_tpdoc, ref codRegul) && codRegul != 0)
            {
                // Walks the bound list backwards through the CurrencyManager position and stops at
                // the last entry whose Key matches. For example, with keys [0, 1, 2] and code 2
                // the match is found at i = 2. If nothing matches, the selection made in
                // InitComponent remains and the position ends at 0.
                int count = m_dvHiCodRegul.BindingContext[m_dvHiCodRegul.DataSource].Count;
                m_dvHiCodRegul.BindingContext[m_dvHiCodRegul.DataSource].Position = count - 1;
                for (int i = count - 1; i >= 0; i--)
                {
                    m_dvHiCodRegul.BindingContext[m_dvHiCodRegul.DataSource].Position = i;
                    KeyValuePair<short, string> item = (KeyValuePair<short, string>)m_dvHiCodRegul.BindingContext[m_dvHiCodRegul.DataSource].Current;
                    if (item.Key == codRegul)
                    {
                        m_dvHiCodRegul.SelectedIndex = i;
                        break;
                    }
                }
            }
            PluginExecute(PluginCmd.OnBeginEdit);
        }

        /// <summary>
        /// Returns the sum of Qtd over every row of TBL_Art, not over a single article. OpenDoc
        /// stores the result in m_QtdStock for entry documents only.
        /// </summary>
        private decimal CalculaStock()
        {
            string sql = string.Format("SELECT SUM({1}) FROM {0};", "TBL_Art", "Qtd");
            return m_dbHdr.ExecuteScalar<decimal>(sql);
        }

        /// <summary>
        /// A document id of 0 means a new document, which opens on the header tab; any positive id
        /// loads the document and opens on the lines tab.
        /// </summary>
        private void init()
        {
            System.Diagnostics.Trace.Assert(m_aidoc >= 0, "[Form_DocLan.init()] O ID do documento não pode ser negativo.");
            switch (m_aidoc)
            {
                case 0: //Ecrã de criação de um novo doc
                    m_tbP.SelectedIndex = (int)TabIdx.Hdr;
                    // The date is written in yyyy-MM-dd, the same text format BindDataHdr produces
                    // from stored dates.
                    m_dvHiDtDocum.Text = (DateTime.Now).ToString("yyyy-MM-dd");
                    // The limit date defaults to the document date only for outgoing documents
                    // that are not orders.
                    if (!m_isDocEntrada && !Docum.IsDocEnc((uint)m_tpdoc))
                    {
                        m_dvHiDtLimite.Text = m_dvHiDtDocum.Text;
                    }
                    // In the client context, the third-party picker opens straight away by calling
                    // its click handler with null event arguments.
                    if (m_ctx == Ctx.Cli)
                    {
                        HTercLinkClick(this, null);
                    }
                    break;
                default://Ecrã de um doc já criado
                    OpenDoc();
                    m_tbP.SelectedIndex = (int)TabIdx.Lan;
                    break;
            }
            // m_SignScan is set from the document type flags in OpenDoc.
            m_tbP_Sign.Visible = m_SignScan;
            // The CDU tab is shown only for existing documents whose type defines a CDU table
            // number above 0. For a new document the check short-circuits, so m_Header.TpDocRecord
            // is not read before a header is loaded.
            m_tbP_CDU.Visible = m_aidoc != 0 ? m_Header.TpDocRecord.NrTabCDUDoc > 0 : false ;
        }

        /// <summary>
        /// Loads the header by primary key, using the same value as both range bounds so that only
        /// the one document is read. Everything after depends on that record being found.
        /// </summary>
        private void OpenDoc()
        {
            Trace.Assert(m_aidoc != 0 && m_tpdoc != 0, "Form_DocLan.OpenDoc: Critical Error");
            if (m_aidoc != 0)
            {
                m_Header.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, new object[] { m_aidoc }, new object[] { m_aidoc });
                m_HeaderRecord = m_Header.First();

                Trace.Assert(m_HeaderRecord != null, "[Form_DocLan.OpenDoc()] HeaderRecord não pode ser nulo.");
                if (m_HeaderRecord != null)
                {
                    // Each permission comes from a "cannot" test on the access bit mask, so a set
                    // bit turns the matching ability off.
                    m_PodeAtribuirBonus = !TBLTpDoc.NaoPodeAtribuirBonus(m_FlagAccess);
                    m_PodeModificarPrecoSugerido = !TBLTpDoc.NaoPodeModificarPrecoSugerido(m_FlagAccess);
                    m_PodeInserirLinhas = !TBLTpDoc.NaoPodeInserirNovasLinhas(m_FlagAccess);
                    m_SignScan = MUtil.GetBit((ulong)m_Header.TpDocRecord.Flags, (ushort)TI_PDA.BD.TBL.TBLTpDoc.flag.TempMask_Exiguidade);
                    m_isDocAssigned = m_HeaderRecord.IsSigned();
                    m_isRegularizacao = m_Header.TpDocRecord.IsDocRegularizacao();
                    m_dvHiCodRegul.Visible = m_isRegularizacao;
                    m_isDocPago = m_Header.IsPago();
                    HdrFieldsConfig();
                    SetLanTitle();
                    SetTotBrutoLbl(m_HeaderRecord.TotDoc);
                    SetRightBottomItem("m_ChangeLan", "Alterar Lan.");
                    // When the lines may not be modified, the right button and the delete menu are
                    // disabled. Entry documents turn the right button back on.
                    if (TBLTpDoc.NaoPodeModificarLancamentos(m_FlagAccess))
                    {
                        m_iRight.Text = string.Empty;
                        m_iRight.Enabled = false;
                        m_cmnuL_DeleteLan.Enabled = false;
                        if(m_isDocEntrada)//Doc entrada
                        {
                            m_iRight.Enabled = true; //Porque pode criar promoção puxada.
                        }
                    }

                    if(m_isDocEntrada)//Doc entrada
                        m_QtdStock = CalculaStock();

                    // The line object shares the header table, the header record and the
                    // third-party record. Its negative-stock notices are shown as information
                    // messages.
                    m_Lan = new DocLan(m_dbLan, m_Header, m_HeaderRecord, m_Header.TercRecord);
                    m_Lan.OnNegativeStockControl += new DocLan.ShowInfo(m_Lan_OnNegativeStockControl);
                    m_Lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { m_HeaderRecord.AI_Doc }, new object[] { m_HeaderRecord.AI_Doc });
                    // The grid gets its own command on a new connection to the same database path.
                    // The query depends on whether the document type processes tax, and the grid
                    // is filled when BindDataLan calls Reload.
                    m_sg.DbConnector.Command = new System.Data.SqlServerCe.SqlCeCommand(TBLDocLan.QryLoadGrid(m_HeaderRecord.AI_Doc, m_Header.m_TpDocRecord.ProcessaImposto()), new System.Data.SqlServerCe.SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));

                    // Binds in this order: header, then third party, then lines.
                    BindDataHdr();
                    BindDataTerc(m_HeaderRecord.AI_Terc);
                    BindDataLan();
                    m_tbP.SelectedIndex = (int)TabIdx.Lan;
                    m_sg.ScrollVFullPage = true;
                    LoadSignatureImage();
                    BindDataCDU();
                    // The editing text box handlers are attached here, so they exist only for
                    // documents opened through OpenDoc.
                    m_sg.EditingTextBox.TextChanged += delegate(object sender, EventArgs e) { EditingTextBox_TextChanged(sender, e); };
                    m_sg.EditingTextBox.KeyUp += new KeyEventHandler(EditingTextBox_KeyUp);
                    // The signature item is shown and enabled only when it holds a non-empty value
                    // after LoadSignatureImage.
                    m_dvHiSignature.Visible = !string.IsNullOrEmpty((string)m_dvHiSignature.Value);
                    m_dvHiSignature.Enabled = m_dvHiSignature.Visible;
                }
            }
        }

        void m_Lan_OnNegativeStockControl(string info)
        {
            MsgBox.Info(info);
        }

        /// <summary>
        /// Binds the third-party tab to an updatable, scrollable result set on the TBL_Terc primary
        /// key, using an exact range for aiterc, and keeps it in m_rsTerc. A third-party id of 0
        /// clears the binding. A disposed view is skipped, and any error is shown in a message box
        /// instead of being raised.
        /// </summary>
        private void BindDataTerc(long aiterc)
        {
            try
            {
                if(m_dvT == null || m_dvT.IsDisposed)
                    return;
                if (aiterc == 0)
                {
                    m_dvT.DataSource = null;
                    return;
                }
                m_dvT.DataSource = (m_rsTerc = m_dbHdr.ExecResultSet("TBL_Terc", "PK_TBL_Terc", System.Data.SqlServerCe.ResultSetOptions.Updatable | System.Data.SqlServerCe.ResultSetOptions.Scrollable | System.Data.SqlServerCe.ResultSetOptions.Sensitive, new object[] { aiterc }, new object[] { aiterc })).ResultSetView;

                // Each lookup reads the code currently shown in its item and fetches its
                // description. When one is found, the display becomes "code - description"; for
                // example, code 3 with description "Net" shows as "3 - Net".
                string sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_CPag", "CPag", m_dvTiCPag.Value);
                m_dvTiCPag.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvTiCPag.Text))
                    m_dvTiCPag.DisplayFormat = "{0} - " + m_dvTiCPag.Text;

                sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_MExp", "MExp", m_dvTiMExp.Value);
                m_dvTiMExp.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvTiMExp.Text))
                    m_dvTiMExp.DisplayFormat = "{0} - " + m_dvTiMExp.Text;

                sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "NomeTipoSit", "TBL_TipoSituacao", "TipoSituacao", m_dvTiTipoSit.Value);
                m_dvTiTipoSit.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvTiTipoSit.Text))
                    m_dvTiTipoSit.DisplayFormat = "{0} - " + m_dvTiTipoSit.Text;

                // The VAT exemption items are hidden when the third party's client or supplier
                // number reads "0".
                if(m_dvTiNrCli.Text == "0")
                    m_dvTiCliIsencIVA.Visible = false;
                if (m_dvTiNrFor.Text == "0")
                    m_dvTiFornIsencIVA.Visible = false;

                // Any previous alternate-address list is cleared before a new one is built for
                // this third party.
                if (m_altaddrss != null)
                {
                    this.m_altaddrss.Clear();
                    m_altaddrss = null;
                }
                m_altaddrss = new TI_PDA.BD.TBL.AltAddrssData(m_dbHdr, aiterc);
                // The blank record at index 0 is the "no alternate address" choice;
                // m_dvTiAltAddrss_Changed maps it to 0.
                TI_PDA.BD.TBL.AltAddrssDataDataRecord altAddrssEmpty = new TI_PDA.BD.TBL.AltAddrssDataDataRecord();
                m_altaddrss.Insert(0, altAddrssEmpty);
                m_dvTiAltAddrss.DataSource = m_altaddrss;
                
                // Selects the address stored in the header. If that address is not in the list, or
                // there is no header yet, the selection falls back to the blank entry.
                if (m_HeaderRecord != null)
                {
                    if (m_HeaderRecord.AltAddrssCli > 0)
                    {
                        TI_PDA.BD.TBL.AltAddrssDataDataRecord altAddrr = m_altaddrss.Find(m_HeaderRecord.AltAddrssCli);
                        if (altAddrr == null)
                            m_dvTiAltAddrss.SelectedIndex = 0;
                        else
                            m_dvTiAltAddrss.SelectedIndex = m_altaddrss.IndexOf(altAddrr);
                    }
                    else
                    {
                        m_dvTiAltAddrss.SelectedIndex = 0;
                    }
                }
                else
                {
                    m_dvTiAltAddrss.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
                MsgBox.Err(exc.Message);
            }
        }
        /// <summary>
        /// Shows the supplier or client number, depending on the document direction, and appends
        /// the branch number when it is non-zero; for example, number 1250 with branch 2 shows as
        /// "1250.2", and with branch 0 as "1250".
        /// </summary>
        private void BindDataHdr()
        {
            try
            {
                string sql = string.Format("SELECT TOP (1) {0} FROM {1} WHERE {2}={3}"
                            , (m_isDocEntrada ? "NrFor" : "NrCli"), "TBL_Terc", "AI_Terc", m_HeaderRecord.AI_Terc);
                long nrTerc = m_dbHdr.ExecuteScalar<long>(sql);
                sql = string.Format("SELECT TOP (1) {0} FROM {1} WHERE {2}={3}"
                            , "NrFil", "TBL_Terc", "AI_Terc", m_HeaderRecord.AI_Terc);
                short nrfil = m_dbHdr.ExecuteScalar<short>(sql);
                // The third-party item is unbound before the header is bound, so that it keeps the
                // composed number instead of a bound field.
                m_dvHiTerc.DataMember = null;
                m_dvH.DataSource = m_HeaderRecord;
                string strNrTerc = nrTerc.ToString();
                if (nrfil != 0)
                    strNrTerc += string.Format(".{0}", nrfil);
                m_dvHiTerc.Value = strNrTerc;
                m_dvHiDescnt.Value = m_HeaderRecord.Descnt;
                m_dvHiDescnt1.Value = m_HeaderRecord.Descnt1;
                sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_CPag", "CPag", m_dvHiCPag.Value);
                m_dvHiCPag.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvHiCPag.Text))
                    m_dvHiCPag.DisplayFormat = "{0} - " + m_dvHiCPag.Text;

                sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_MExp", "MExp", m_dvHiMExp.Value);
                m_dvHiMExp.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvHiMExp.Text))
                    m_dvHiMExp.DisplayFormat = "{0} - " + m_dvHiMExp.Text;

                sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_MPag", "MPag", m_dvHiMPag.Value);
                m_dvHiMPag.Text = m_dbHdr.ExecuteScalar<string>(sql);
                if (!string.IsNullOrEmpty(m_dvHiMPag.Text))
                    m_dvHiMPag.DisplayFormat = "{0} - " + m_dvHiMPag.Text;

                string aux;
                // Dates are stored as numbers made of yyyyMMdd digits and are shown as yyyy-MM-dd.
                // A stored 0 means unset and leaves the current text unchanged.
                if (m_HeaderRecord.DtDocum != 0)
                {
                    aux = m_HeaderRecord.DtDocum.ToString();
                    m_dvHiDtDocum.Text = DateTime.ParseExact(aux, "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                }
                if (m_HeaderRecord.DtLimite != 0)
                {
                    aux = m_HeaderRecord.DtLimite.ToString();
                    m_dvHiDtLimite.Text = DateTime.ParseExact(aux, "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                }
            }
            catch (Exception exc)
            {
                MsgBox.Err(exc.Message);
            }
        }

        /// <summary>
        /// Signed or paid documents go into view mode: the right button becomes the line detail,
        /// payment method editing is disabled and the grid switches to its view context.
        /// </summary>
        private void LoadViewDocPagoOrDocAssinado()
        {
            HdrFieldsConfig();
            if (m_isDocAssigned || m_isDocPago)
            {
                m_iRight.Text = "Detalhe Lan.";
                m_dvHiMPag.Enabled = false;
                m_sg.SetContext(SGridCtrl.Contex.View);
            }
        }

        /// <summary>
        /// Reloads the grid from the command set in OpenDoc. When m_IsHeaderCodArt is true, an
        /// empty entry row is appended; the right-button handler leaves that last row out.
        /// </summary>
        private void BindDataLan()
        {
            m_sg.Reload();
            if (m_isDocAssigned || m_isDocPago)
            {
                m_sg.SetContext(SGridCtrl.Contex.View);
                m_iRight.Text = "Detalhe Lan.";
            }
            if (m_IsHeaderCodArt)
                m_sg.AddEmptyRow();
            m_tbP_Sign.Visible = m_SignScan;
        }

        /// <summary>
        /// The total is blanked for entry documents when the user cannot see cost prices. Otherwise
        /// it is shown with two decimals, for example 1234.5 as "Total Doc: 1,234.50€" in the
        /// current culture.
        /// </summary>
        private void SetTotBrutoLbl(decimal value)
        {
            if (m_isDocEntrada && !Program.CurrUser.IsPrcCustoEnabled())
            {
                m_lbl_TotBruto.Text = string.Empty;
            }
            else
                m_lbl_TotBruto.Text = string.Format("Total Doc: {0:N2}€", value);
        }

        /// <summary>
        /// The title combines the decoded document type and number with the type's description; the
        /// sql variable is reused to hold that description.
        /// </summary>
        private void SetLanTitle()
        {
            string sql = string.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                            , "Design", "TBL_TpDoc", "TpDoc", m_tpdoc);
            sql = m_dbHdr.ExecuteScalar<string>(sql);
            m_iTitle.Text = QUAVADEX.BD.TBL.Docum.Decode((uint)m_HeaderRecord.TpDoc, (ulong)m_HeaderRecord.NrDoc) + " - " + sql;
        }
        /// <summary>
        /// Closing through the top bar is blocked while a line record is being edited. A
        /// regularization document cannot close with a positive total, and any other document
        /// cannot close with a negative one; a total of zero passes both checks. A new document
        /// without a header closes directly.
        /// </summary>
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;
            QUAVADEX.Forms.Form_Base.TBarTop item = (QUAVADEX.Forms.Form_Base.TBarTop)m_tBarWinMenuTop.SelectedIndex;
            switch (item)
            {
                case QUAVADEX.Forms.Form_Base.TBarTop.iClose:
                {
                    if (m_HeaderRecord != null)
                    {
                        if (m_LanRecord != null)
                            return;
                        if (this.m_isRegularizacao && m_HeaderRecord.TotDoc > 0)
                        {
                            MsgBox.Info("Não é possível finalizar a nota de crédito com o total positivo.");
                            return;
                        }
                        else if (!this.m_isRegularizacao && m_HeaderRecord.TotDoc < 0)
                        {
                            MsgBox.Info("Não é possível finalizar o documento com o total negativo.");
                            return;
                        }
                    }
                    Close();
                    break;
                }
                default:
                {
                    base.m_tBarWinMenuTop_ItemEntered(sender, e);
                    break;
                }
            }
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            QUAVADEX.Forms.Form_Base.TBarBottom item = (QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            switch (item)
            {
                case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                    switch (m_tbP.SelectedIndex)
                    {
                        // Tabs 0, 1 and 4 create the document when there is no header yet, and
                        // otherwise save it. Tab 2 opens the lines menu and tab 3 the signature
                        // menu.
                        case 0:
                        case 1:
                        case 4: //Insert or Update DocHdr
                            if (m_HeaderRecord == null)
                            {
                                CriaDocumento();
                            }
                            else
                            {
                                UpdateHeaderDoc();
                            }
                            break;
                        case 2:
                            SetCtxMenu(m_CMnuLan, 2, 0);
                            break;
                        case 3:
                            SetCtxMenu(m_CMnuSign, 2, 0);
                            break;
                        default:
                            break;
                    }
                    break;
                case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                {
                    // The tab toolbar height is saved the first time the keyboard is toggled.
                    // Hiding the keyboard restores that height. Showing it collapses the toolbar
                    // to 0, sets the active row to 30 pixels high and scrolls it to the top.
                    if (m_TBarHeight == 0)
                        m_TBarHeight = m_tbP.ToolbarSize.Height;
                    if (m_PnKB.Visible)
                    {
                        HideKeyboard();
                        m_tbP.ToolbarSize = new Size(m_tbP.ToolbarSize.Width, m_TBarHeight);
                        m_sg.EnsureVisible(m_sg.ActiveRowIndex, m_sg.ActiveColumnIndex);
                        m_sg.Refresh();
                    }
                    else
                    {
                        ShowKeyboard();
                        m_tbP.ToolbarSize = new Size(m_tbP.ToolbarSize.Width, 0);
                        m_sg.Rows.SetHeight(m_sg.ActiveRowIndex, 30);
                        m_sg.TopmostRowIndex = m_sg.ActiveRowIndex;
                        m_sg.Refresh();
                    }
                    break;
                }
                case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                {
                    // The column moves to the article code before the early returns, so it changes
                    // even when no dialog opens.
                    m_sg.ActiveColumnIndex = c_codart.Index;
                    Row activeRow = null;
                    if (m_HeaderRecord == null)
                        return;
                    if (!m_IsHeaderCodArt)
                        return;
                    // Leaves out both "no active row" (-1) and the last row, which is the empty
                    // entry row added by BindDataLan.
                    if (m_sg.ActiveRowIndex > -1 && m_sg.ActiveRowIndex < m_sg.Rows.Count - 1)
                    {
                        activeRow = m_sg.Rows[m_sg.ActiveRowIndex];
                        // Scans the loaded lines for the one whose AI_Lan matches the grid row and
                        // marks it for update. In edit mode the focus also moves to the quantity
                        // column.
                        m_LanRecord = m_Lan.First();
                        while (m_LanRecord != null)
                        {
                            if (m_LanRecord.AI_Lan == (long)activeRow["AI_Lan"])
                            {
                                m_update = true;
                                if (m_isDocAssigned || m_isDocPago)
                                    break;
                                m_sg.ActiveColumnIndex = c_qtd.Index;
                                break;
                            }
                            m_LanRecord = m_Lan.Next();
                        }
                        if (m_LanRecord != null && m_update)
                        {
                            // For signed or paid documents, an article with the aggregate flag
                            // first shows the aggregate dialog in view context, and then the line
                            // detail dialog opens as usual.
                            if (m_isDocAssigned || m_isDocPago)
                            {
                                if (m_Lan.ArtRecord.HasAgrFlag())
                                {
                                    using (Form_DocLanAgr f = new Form_DocLanAgr(QUAVADEX.Forms.Form_Base.Ctx.View, m_dbLan, m_Header, m_HeaderRecord, m_Lan, m_LanRecord, m_Lan.ArtRecord))
                                        f.ShowDialog();
                                }
                            }
                            using (Form_LanDetail f = new Form_LanDetail(m_Lan, m_LanRecord, m_Lan.ArtRecord, m_Header))
                            {
                                f.ShowDialog();
                                // On OK the row is rebound and the observations are taken from the
                                // dialog when the article has an additional-field table, otherwise
                                // cleared. Signed or paid documents save the line straight away
                                // through Update.
                                if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    BindRow(activeRow);
                                    if (m_Lan.ArtRecord.TabCpAdicArt > 0)
                                    {
                                        m_Lan.LstDocObs = f.GetDocObsRecords();                                       
                                    }
                                    else
                                    {
                                        m_Lan.LstDocObs = null;
                                    }
                                    if ((m_isDocAssigned || m_isDocPago))
                                        m_LanRecord = m_Lan.Update();
                                }
                            }
                            // In view mode the edit state is cleared. In edit mode an Enter key is
                            // sent to the grid, and while m_LanRecord stays set, the top-bar close
                            // returns early.
                            if (m_isDocAssigned || m_isDocPago)
                            {
                                m_update = false;
                                m_LanRecord = null;
                            }
                            else
                                TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);
                        }
                    }
                    break;
                }
                default:
                    break;
            }
        }

        #endregion

        void m_sg_DoubleClick(object sender, EventArgs e)
        {
        }
    }
}
