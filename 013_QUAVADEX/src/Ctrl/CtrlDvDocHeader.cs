/*
 * Shows and edits a document header through a Resco DetailView bound to the document's Record, and
 * turns stored codes into readable text. Init must run first: it stores the database, document
 * type, document and context, creates a record dated today when none exists, then calls BindData
 * to bind the record and fill the lookup items, and LoadContext to enable or lock items for the
 * context. The link items open a Form_ListTableData picker and copy the chosen row into the item.
 * Criar and Actualizar check the record, then ask the document to insert or update it. A
 * successful Criar moves the control from Insert to Update.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Resco.Controls.DetailView;

using QUAVADEX.Forms;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Util;
using RALTAREL.Msg;
using Resco.Controls.AdvancedList;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlDvDocHeader : UserControl
    {
        #region Variaveis
        /// <summary>
        /// Editing context set by Init. It decides which items LoadContext enables and which mode
        /// the pickers open in, and Criar changes it to Update after a successful insert.
        /// </summary>
        private Ctx m_ctx;
        /// <summary>
        /// Database handle passed to the lookup recordsets in BindData and to every picker form.
        /// </summary>
        private DBObj m_db;
        /// <summary>
        /// Document whose Record is the DetailView's data source. Every handler, Validate and
        /// BindData dereference it, so they rely on Init having run.
        /// </summary>
        private CDocumento m_doc;
        /// <summary>
        /// Document type. It chooses the "Cliente:"/"Fornecedor:" label, the picker filter, the
        /// third-party number shown, and whether a due date is required.
        /// </summary>
        private TpDocRec m_TpDocRecord;
        #endregion

        #region Constructors
        /// <summary>
        /// Items exist only after InitializeComponent, so hiding, unbinding and event wiring must
        /// follow it.
        /// </summary>
        public CtrlDvDocHeader()
        {
            this.InitializeComponent();                      

            this.SetConfiguration();            
            
            // as datas so chegam a este pontoda classe nulas, para 
            // ocultar os items ppela andar a fazer validacoes nos items                        
            m_dvHiDtDocum.DataMember = null;
            // With both date items unbound, the dates reach the record only through the Validating
            // handlers and reach the screen only through SetDtDocum and SetDtLimite.
            m_dvHiDtLimite.DataMember = null;
            
            //adicionar eventos aos items
            m_dvHiTerc.Clicked += new ItemEventHandler(this.HTercLinkClick); 
            // The link handlers read m_ctx, m_db and m_TpDocRecord, so a click is only meaningful
            // after Init.
            m_dvHiCPag.Clicked += new ItemEventHandler(this.HCPagLinkClick);
            m_dvHiMExp.Clicked += new ItemEventHandler(this.HMExpLinkClick);
            m_dvHiMPag.Clicked += new ItemEventHandler(this.HMPagLinkClick);
            m_dvHiDtDocum.Validating += new ItemValidatingEventHandler(this.m_dvHiDtDocum_Validating); ;
            m_dvHiDtLimite.Validating += new ItemValidatingEventHandler(this.m_dvHiDtLimite_Validating); ;
        }
        #endregion

        #region Metodos/Funcões Privados

        /// <summary>
        /// Metodo que define a configuracao do detailview
        /// </summary>
        private void SetConfiguration()
        {            
            // Hides the date, discount, payment and shipping items. Their values stay bound; only
            // visibility changes. LoadContext calls this again at its end, so the items stay
            // hidden after every context change.
            m_dvHiSeparator6.Visible = false;
            m_dvHiDtDocum.Visible = false;
            m_dvHiDtLimite.Visible = false;
            m_dvHiDescnt.Visible = false;
            m_dvHiCPag.Visible = false;
            m_dvHiSeparator4.Visible = false;
            m_dvHiMExp.Visible = false;
            m_dvHiSeparator5.Visible = false;
            m_dvHiMPag.Visible = false;
        }

        /// <summary>
        /// Property Get/Set do metodo/funcao do Scroll
        /// </summary>
        public Control VScrollBar
        {
            // The setter swaps in an external scroll bar, then forces it visible and 10 pixels
            // wide. The getter returns whatever the DetailView holds.
            get { return m_dv.VScrollBar; }
            set
            {
                m_dv.VScrollBar = value;
                m_dv.VScrollBar.Visible = true;
                m_dv.VScrollBar.Width = 10;

            }
        }

        /// <summary>
        /// Metodo/Funcao responsavel por guardar a data, na classe de documentos CDocumento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_dvHiDtLimite_Validating(object sender, ValidatingEventArgs e)
        {
            // The unboxing cast expects the picker to supply a DateTime; a null or other type
            // throws here before anything is stored.
            DateTime newDt = (DateTime)e.NewValue;
            // The time of day is dropped; only year, month and day go into the long. SetDtLimite
            // later reads that long back with the YYYYMMDD pattern.
            long dt = Date.ToLong(newDt.Year, newDt.Month, newDt.Day);

            // The record is written only on a real change, so confirming the same day leaves
            // DtLimite untouched.
            if (m_doc.Record.DtLimite != dt)
            {
                m_doc.Record.DtLimite = dt;
            }
        }

        /// <summary>
        /// Metodo/Funcao responsavel por guardar a data, na classe de documentos CDocumento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_dvHiDtDocum_Validating(object sender, ValidatingEventArgs e)
        {
            DateTime newDt = (DateTime)e.NewValue;
            long dt = Date.ToLong(newDt.Year, newDt.Month, newDt.Day);

            // Same rule as the due date: DtDocum is overwritten only when the chosen day differs
            // from the stored one.
            if (m_doc.Record.DtDocum != dt)
            {
                m_doc.Record.DtDocum = dt;
            }
        }

        /// <summary>
        /// Metodo responsavel por definir o estado dos items
        /// </summary>
        private void LoadContext()
        {
            // Each branch sets the same eight items; the default branch covers every other context
            // and locks the whole view.
            switch (m_ctx)
            {
                #region Insert
                case Ctx.Insert:

                    m_dvHiTerc.Enabled = true;
                    m_dvHiDtDocum.Enabled = true;
                    m_dvHiDtLimite.Enabled = true;
                    m_dvHiCPag.Enabled = true;
                    m_dvHiMExp.Enabled = true;
                    m_dvHiMPag.Enabled = true;
                    m_dvHiDescnt.Enabled = true;
                    m_dvHiObs.ReadOnly = false;
                    break;
                #endregion

                #region Update
                case Ctx.Update:

                    // In Update the third party, document date and discount are fixed; the due
                    // date, payment condition, shipping mode and notes stay editable.
                    m_dvHiTerc.Enabled = false;
                    m_dvHiDtDocum.Enabled = false;
                    m_dvHiDtLimite.Enabled = true;
                    m_dvHiCPag.Enabled = true;
                    m_dvHiMExp.Enabled = true;
                    // The payment means stays selectable only while none is stored. For example,
                    // MPag 0 leaves it enabled, while MPag 3 disables it.
                    m_dvHiMPag.Enabled = m_doc.Record.MPag < 1;
                    m_dvHiDescnt.Enabled = false;
                    m_dvHiObs.ReadOnly = false;
                    break;
                #endregion

                #region Default
                default:

                    // Walks every item, separators and tax rows included. Text boxes become
                    // read-only so their text stays readable; all other items are disabled.
                    foreach (Item item in m_dv.Items)
                    {
                        if (item is ItemTextBox)
                        {
                            (item as ItemTextBox).ReadOnly = true;
                        }
                        else
                        {
                            item.Enabled = false;
                        }
                    }
                    break;
                #endregion
            }


            // Reapplies the hiding from SetConfiguration so that enabling items in a branch never
            // depends on their visibility.
            this.SetConfiguration();
        }
        #endregion Metodos/Funcoes

        #region Class Propety
        #region Property SetData
        public void Init(DBObj db, TpDocRec tpdocrec, CDocumento doc, Ctx ctx)
        {
            m_db = db;
            m_ctx = ctx;
            m_doc = doc;
            m_TpDocRecord = tpdocrec;

            // Only the document type is asserted. The document and its Record are used below
            // without a null check on doc itself.
            Trace.Assert(m_TpDocRecord != null, "CtrlDvDocumento.Init:O tipo de documento não pode ser nulo.");

            // When the type is neither a client nor a supplier document, the label keeps its
            // designer text "Terceiro:".
            if (m_TpDocRecord.IsDocCli())
            {
                m_dvHiTerc.Label = "Cliente:";
            }
            else if (m_TpDocRecord.IsDocForn())
            {
                m_dvHiTerc.Label = "Fornecedor:";
            }

            // A new record starts with today's date as both document date and due date, so
            // Validate's date checks pass until the user changes them.
            if (m_doc.Record == null)
            {
                DateTime dt = DateTime.Now;
                m_doc.Record = m_doc.CreateRecord();
                m_doc.Record.DtDocum = Date.ToLong(dt.Year, dt.Month, dt.Day);
                m_doc.Record.DtLimite = m_doc.Record.DtDocum;

                if (!m_TpDocRecord.IsDocEncomenda())
                {
                    m_doc.Record.DtLimite = m_doc.Record.DtDocum;
                }
            }

            // BindData must come before LoadContext, because the Update branch reads Record.MPag,
            // which BindData leaves bound.
            this.BindData();
            this.LoadContext();
        }
        #endregion

        #region CalculaTotal
        public void CalculaTotal()
        {
            // Delegates the calculation to the document. Nothing on the control is rebound here.
            m_doc.CalcTotal();
        }
        #endregion

        #region Reload
        public void Reload()
        {
            // Rebinds the record and repeats every lookup, so texts reflect the current codes and
            // table rows.
            this.BindData();
        }
        #endregion
        #endregion

        #region Class Data

        /// <summary>
        /// Metodo/Funcao responsavel por preencher o DetailView com os campos da base de dados
        /// </summary>
        private void BindData()
        {
            // Stamps the record with this control's document type on every bind, before the record
            // becomes the data source.
            m_doc.Record.TpDoc = m_TpDocRecord.TpDoc;
            m_dv.DataSource = m_doc.Record;

            // Tratar as datas
            SetDtDocum();
            // Needed because the date items were unbound in the constructor and would otherwise
            // show nothing.
            SetDtLimite();


            #region Terceiro
            // A value of 0 means no third party. Any other value is looked up through the
            // primary-key index with the same key as the start and end of the range, so at most
            // the matching row is read.
            if (m_doc.Record.AI_Terc != 0)
            {
                object[] ai_terc = { m_doc.Record.AI_Terc };

                // The using block disposes the recordset even when SetTerceiro throws. When no row
                // is found, the item keeps its bound value.
                using (TerceiroRecSet rs = new TerceiroRecSet(m_db, "PK_TBL_Terc", ai_terc, ai_terc))
                {
                    if (rs.First()) { SetTerceiro(rs.Record); }
                }                
            }
            #endregion

            #region CPag
            // Condições de pagamento {CPag}
            if (m_doc.Record.CPag > 0)
            {
                object[] cpag = { m_doc.Record.CPag };
                
                // Same single-key range lookup on the payment-condition table. Codes of 0 or below
                // skip it.
                using (CPagRecSet rs = new CPagRecSet(m_db, "PK_TBL_CPag", cpag, cpag))
                {
                    if (rs.First()) { SetCPag(rs.Record); }
                }
            }
            #endregion

            #region MPag
            // Meio de Pagamento {MPag}
            if (m_doc.Record.MPag > 0)
            {
                object[] mpag = { m_doc.Record.MPag };

                using (MPagRecSet rs = new MPagRecSet(m_db, "PK_TBL_MPag", mpag, mpag))
                {
                    if (rs.First()) { SetMPag(rs.Record); }
                }
            }
            #endregion

            #region MExp
            // Modo expedição {MExp}
            if (m_doc.Record.MExp > 0)
            {
                object[] mexp = { m_doc.Record.MExp };

                using (MExpRecSet rs = new MExpRecSet(m_db, "PK_TBL_MExp", mexp, mexp))
                {
                    if (rs.First()) { SetMExp(rs.Record); }
                }
            }
            #endregion
        }

        /// <summary>
        /// Metodo/Funcao responsavel por definir a data de vencimento
        /// </summary>
        private void SetDtLimite()
        {
            if (m_doc.Record.DtLimite > 0)
            {

                 // The stored long is turned into text and parsed as year-month-day. The item then
                 // shows it in day-month-year form. A value of 0 or below leaves the item's
                 // previous date in place.
                 m_dvHiDtLimite.DateTime = DateTime.ParseExact(m_doc.Record.DtLimite.ToString(), DateExtention.FmtToString(Date.Format.Fmt.YYYYMMDD), Date.Format.FormatProvider);
                m_dvHiDtLimite.Text = m_dvHiDtLimite.DateTime.ToString(DateExtention.FmtToString(Date.Format.Fmt.DD_MM_YYYY));
            }
        }

        /// <summary>
        /// Metodo/Funcao responsavel por definir a data de emissão
        /// </summary>
        private void SetDtDocum()
        {
            if (m_doc.Record.DtDocum > 0)
            {

                // Same conversion as SetDtLimite, applied to the document date.
                m_dvHiDtDocum.DateTime = DateTime.ParseExact(m_doc.Record.DtDocum.ToString(), DateExtention.FmtToString(Date.Format.Fmt.YYYYMMDD), Date.Format.FormatProvider);
                m_dvHiDtDocum.Text = m_dvHiDtDocum.DateTime.ToString(DateExtention.FmtToString(Date.Format.Fmt.DD_MM_YYYY));
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por abrir uma Form com os terceiros tanto de clientes como de fornecedores
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HTercLinkClick(object sender, ItemEventArgs e)
        {            
            Ctx ctx = m_ctx;

            // In Insert or Update the picker opens in View context, so it is used only to pick a
            // row. Any other context is passed through unchanged.
            switch (m_ctx)
            {
                case Ctx.Insert:
                case Ctx.Update:
                    ctx = Ctx.View;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData form = new Form_ListTableData(m_db, ctx, CtrlAdvListTableData.TableTemplate.Terceiro))
            {
                // Client numbering is the default, and supplier documents switch to supplier
                // numbering. Locking the filter stops the user from listing the other kind of
                // third party.
                CtrlAdvListTableData.CboxIndex filter = CtrlAdvListTableData.CboxIndex.TerNrCli;

                if (m_TpDocRecord.IsDocCli())
                {
                    filter = CtrlAdvListTableData.CboxIndex.TerNrCli;
                }
                else if (m_TpDocRecord.IsDocForn())
                {
                    filter = CtrlAdvListTableData.CboxIndex.TerNrFor;
                }

                form.m_filter = filter;
                form.m_lockfilter = true;
                form.ShowDialog();                

                // A closed picker without a choice, or a row of another type, gives null, and the
                // item is left as it was.
                TerceiroRec record = form.SelectedRow as TerceiroRec;                
                
                if (record != null)
                {
                    this.SetTerceiro(record);
                }
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por definir os parametros do Terceiro no DetailView
        /// </summary>
        /// <param name="record">Recordset com os dados da base de dados</param>
        private void SetTerceiro(TerceiroRec record)
        {
            // The item's Value holds the internal key. Its Text shows the client or supplier
            // number, for example "42|name", or just "42" when the name is empty.
            m_dvHiTerc.Value = record.AI_Terc;

            long nrTerc = this.GetNrTerc(record);

            if (string.IsNullOrEmpty(record.Nome))
            {
                m_dvHiTerc.Text = string.Format("{0}", nrTerc);                
            }
            else
            {
                m_dvHiTerc.Text = string.Format("{0}|{1}", nrTerc, record.Nome);                
            }
        }

        /// <summary>
        /// Metodo/Funcao responsavel por retornar o numero de cliente ou fornecedor
        /// </summary>
        /// <param name="record">Recordset com os dados da base de dados</param>
        /// <returns></returns>
        private long GetNrTerc(TerceiroRec record)
        {
            // Returns 0 when the document type is neither a client nor a supplier document.
            long nrTerc = 0;

            if (m_TpDocRecord.IsDocCli())
            {
                nrTerc = record.NrCli;
            }
            else if (m_TpDocRecord.IsDocForn())
            {
                nrTerc = record.NrFor;
            }

            return nrTerc;
        }

        /// <summary>
        /// metodo/funcao responsavel por abrir uma Form das Condicoes de Pagamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HCPagLinkClick(object sender, ItemEventArgs e)
        {
            Ctx ctx = m_ctx;

            switch (m_ctx)
            {
                case Ctx.Insert:
                case Ctx.Update:
                    ctx = Ctx.View;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData form = new Form_ListTableData(m_db, ctx, CtrlAdvListTableData.TableTemplate.CPag))
            {
                form.ShowDialog();

                CPagRec record = form.SelectedRow as CPagRec;                

                if (record != null)
                {
                    // Calculo da data de vencimento
                    this.SetCPag(record);

                    // The due date is derived from the document date plus the condition's days.
                    // For example, DiasPag 30 moves it 30 days ahead, across month ends as needed.
                    // DtDocum must hold eight digits; a 0 would make ParseExact throw.
                    DateTime dt = DateTime.ParseExact(m_doc.Record.DtDocum.ToString(), "yyyyMMdd", Date.Format.FormatProvider);
                    dt = dt.AddDays(record.DiasPag);
                    m_doc.Record.DtLimite = Date.ToLong(dt.Year, dt.Month, dt.Day);
                    // Because the date item is unbound, the new due date must be pushed to the
                    // screen explicitly.
                    this.SetDtLimite();
                }
            }
        }

        /// <summary>
        /// metodo/funcao responsvvel por definir os parametros das Condicoes de Pagamento no DetailView
        /// </summary>
        /// <param name="record">Recordset com os dados da base de dados</param>
        private void SetCPag(CPagRec record)
        {
            // Same "code|designation" text as the other lookups, falling back to the code alone
            // when Design is empty.
            m_dvHiCPag.Value = record.CPag;
            if ((string.IsNullOrEmpty(record.Design)))
            {
                m_dvHiCPag.Text = string.Format("{0}", record.CPag);
            }
            else
            {
                m_dvHiCPag.Text = string.Format("{0}|{1}", record.CPag, record.Design);
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por abrir uma Form dos Modos de Expedicao
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HMExpLinkClick(object sender, ItemEventArgs e)
        {
            Ctx ctx = m_ctx;

            switch (m_ctx)
            {
                case Ctx.Insert:
                case Ctx.Update:
                    ctx = Ctx.View;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData form = new Form_ListTableData(m_db, ctx, CtrlAdvListTableData.TableTemplate.MExp))
            {
                form.ShowDialog();

                MExpRec record = form.SelectedRow as MExpRec;

                if (record != null)
                {
                    this.SetMExp(record);
                }
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por definir os parametros dos Modos de Expedicao no DetailView
        /// </summary>
        /// <param name="record">Recordset com os dados da base de dados</param>
        private void SetMExp(MExpRec record)
        {
            m_dvHiMExp.Value = record.MExp;

            if (string.IsNullOrEmpty(record.Design))
            {
                m_dvHiMExp.Text = string.Format("{0}", record.MExp); 
            }
            else
            {
                m_dvHiMExp.Text = string.Format("{0}|{1}", record.MExp, record.Design);
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por abrir uma Form dos Meios de Pagamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HMPagLinkClick(object sender, ItemEventArgs e)
        {
            Ctx ctx = m_ctx;

            switch (m_ctx)
            {
                case Ctx.Insert:
                case Ctx.Update:
                    ctx = Ctx.View;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData form = new Form_ListTableData(m_db, ctx, CtrlAdvListTableData.TableTemplate.MPag))
            {
                form.ShowDialog();

                MPagRec record = form.SelectedRow as MPagRec;

                if (record != null)
                {
                    this.SetMPag(record);
                }
            }
        }

        /// <summary>
        /// metodo/funcao responsavel por definir os parametros dos Modos de pagamento no DetailView
        /// </summary>
        /// <param name="record">Recordset com os dados da base de dados</param>
        private void SetMPag(MPagRec record)
        {
            m_dvHiMPag.Value = record.MPag;

            if ((string.IsNullOrEmpty(record.Design)))
            {
                m_dvHiMPag.Text = string.Format("{0}", record.MPag);
            }
            else
            {
                m_dvHiMPag.Text = string.Format("{0}|{1}", record.MPag, record.Design);
            }
        }

        /// <summary>
        /// Metodo que faz a validaçao dos campos que nao podem estar vazios/nulos
        /// Todos os campos podem ser nulos(chars,ints)
        /// datas e objectos como tableDocs,fks,ai_terc nao devem ser nulos
        /// </summary>
        /// <returns>Retorna true]se todas as validacaoes estao correctas</returns>
        private bool Validate()
        {
            // Every check runs even after a failure, so each missing field gets its own error
            // tooltip. All checks read the record, not the items' text.
            bool isOk = true;

            //Terceiros
            if (m_doc.Record.AI_Terc <= 0)
            {
                isOk = false;
                CtrlUtil.SetToolTipErr(m_dvHiTerc, "Selecionar o terceiro.");
            }

            // Datas
            if (m_doc.Record.DtDocum <= 0)
            {
                isOk = false;
                CtrlUtil.SetToolTipErr(m_dvHiDtDocum, "Indicar a data do documento.");
            }

            // Customer and supplier orders may be saved without a due date; every other type needs
            // one greater than 0.
            if (!m_TpDocRecord.IsDocEncForn() && !m_TpDocRecord.IsDocEncCli())
            {
                if (m_doc.Record.DtLimite <= 0)
                {
                    isOk = false;
                    CtrlUtil.SetToolTipErr(m_dvHiDtLimite, "Indicar a data de vencimento.");
                }
            }

            return isOk;
        }
        #endregion

        #region IDoc Members

        #region Criar
        public bool Criar()
        {
            // The assertion reports a wrong context, and the guard below still returns false if
            // execution goes on.
            Trace.Assert(m_ctx == Ctx.Insert, "CtrlDvDocumento.Criar: Contexto incompativel com a operação.");

            bool result = false;
            
            if (m_ctx != Ctx.Insert) { return result; }            

            // Verificar a validade dos campos
            m_dv.Focus();

            if (this.Validate())
            {
                if (m_doc.Insert())
                {
                    // After the insert the control switches to Update rules, locking the third
                    // party, document date and discount, so later saves go through Actualizar.
                    m_ctx = Ctx.Update;
                    this.LoadContext();
                    result = true;
                }
                else
                {
                    // On a failed insert the context stays Insert, so Criar can be called again
                    // after the user corrects the data.
                    MsgBox.Err(m_doc.GetLastError());
                }
            }

            return result;
        }
        #endregion

        #region Actualizar
        public bool Actualizar()
        {
            Trace.Assert(m_ctx == Ctx.Update, "CtrlDvDocumento.Actualizar: Contexto incompativel com a operação.");

            bool result = false;
            string msg = string.Empty;

            if (m_ctx != Ctx.Update) { return result; }

            // As in Criar, the DetailView takes focus away from any item being edited before the
            // record is checked.
            m_dv.Focus();

            if (this.Validate())
            {
                if (m_doc.Update())
                {
                    result = true;
                }
                else
                {
                    msg = m_doc.GetLastError();
                }
            }

            // The error box appears for any false result after the context guard. Its text comes
            // from msg, which only a failed Update fills.
            if (!result)
            {
                MsgBox.Err(msg);
            }

            return result;
        }
        #endregion
        #endregion
    }
}
