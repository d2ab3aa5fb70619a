/*
 * Shows one Terceiro record in a Resco DetailView that is bound directly to the record object, and
 * creates or updates that record through CTerceiro. Init must run first, because it sets the
 * database, the context and the record that the click handlers, Criar and Actualizar all read.
 * Init binds the record and resolves the payment-condition and exploitation-mode links into
 * "code|description" text. It then calls LoadContext, which sets the ReadOnly or Enabled state of
 * each item for the context. Criar works only in Ctx.New and, on success, moves the control to
 * Ctx.Reg. Actualizar works only in Ctx.Reg.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Resco.Controls.DetailView;

using RALTAREL.Util;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using QUAVADEX.Forms;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlDvTerceiro : UserControl
    {
        /// <summary>
        /// Starts as Ctx.None, so any handler that checks for None returns at once until Init
        /// supplies a real context.
        /// </summary>
        private Ctx m_ctx = Ctx.None;
        private DBObj m_db = null;
        /// <summary>
        /// Also the DataSource of m_dv, so edits in the view go straight into this object; Criar
        /// replaces it and rebinds it after an insert.
        /// </summary>
        private TerceiroRec m_TercRecord = null;

        public TerceiroRec TercRecord
        {
            get { return m_TercRecord; }
            private set { m_TercRecord = value; }
        }

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public CtrlDvTerceiro()
        {
            // InitializeComponent has to run first, because SetConfiguration and the event wiring
            // below use the items it creates.
            InitializeComponent();

            SetConfiguration();

            // Eventos de bt Click dos Links
            // C.Pag.
            this.m_iCPag.Clicked += new Resco.Controls.DetailView.ItemEventHandler(CPagLinkClick);
            // MExp.
            this.m_iMExp.Clicked += new Resco.Controls.DetailView.ItemEventHandler(MExpLinkClick);
            // Histórico do Doc.
            this.m_iDocHistory.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_iDocHistory_Clicked);
            // Tipo Cliente
            this.m_iTpCliente.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_iTpCliente_Clicked);
            // Condições Negoc.
            this.m_iNegccAC.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_iNegccAC_Clicked);
            // CC. por filiais
            this.m_iCCFilial.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_iCCFilial_Clicked);
        }

        /// <summary>
        /// Ajusta controlo para configuração actual
        /// </summary>
        private void SetConfiguration()
        {
            // Hides everything from Situação down to the filial checkbox, separators included, so
            // only the identity and contact fields down to Longitude stay visible. LoadContext
            // still sets the ReadOnly and Enabled state of the hidden items.
            this.m_iSituacao.Visible = false;
            this.m_iSeparator11.Visible = false;
            this.m_iCPag.Visible = false;
            this.m_iSeparator3.Visible = false;
            this.m_iMExp.Visible = false;
            this.m_iDescComer.Visible = false;
            this.m_iSeparator4.Visible = false;
            this.m_iTpCliente.Visible = false;
            this.m_iSeparator5.Visible = false;
            this.m_iNegccAC.Visible = false;
            this.m_iSeparator6.Visible = false;
            this.m_iDocHistory.Visible = false;
            this.m_iSeparator7.Visible = false;
            this.m_iCliIsencIVA.Visible = false;
            this.m_iSeparator8.Visible = false;
            this.m_iFornIsencIVA.Visible = false;
            this.m_iSeparator9.Visible = false;
            this.m_iSeparator10.Visible = false;
            this.m_iCCFilial.Visible = false;
        }

        /// <summary>
        /// Contexto de operação do controlo - get/set
        /// </summary>
        public Ctx Context
        {
            get { return m_ctx; }
            private set { m_ctx = value; }
        }

        /// <summary>
        /// Devolve e atribui o scroll bar
        /// </summary>
        public Control VScrollBar
        {
            get { return m_dv.VScrollBar; }
            set
            {
                // The caller's control replaces the view's own scroll bar and is forced visible at
                // 10 pixels wide, whatever it had before.
                this.m_dv.VScrollBar = value;
                this.m_dv.VScrollBar.Visible = true;
                this.m_dv.VScrollBar.Width = 10;
            }
        }

        /// <summary>
        /// Inicia os dados do controlo
        /// </summary>
        /// <param name="db">Base de dados activa (DBObj)</param>
        /// <param name="rec">Registo da tabela Terceiro</param>
        /// <param name="ctx">Contexto de operação do controlo</param>
        public void Init(DBObj db, TerceiroRec rec, Ctx ctx)
        {
            m_db = db;
            m_ctx = ctx;
            m_TercRecord = rec;

            // A null record becomes an empty TerceiroRec, so the binding and the CPag and MExp
            // checks below always have an object to read.
            if (null == m_TercRecord)
                m_TercRecord = new TerceiroRec();
            this.m_dv.DataSource = m_TercRecord;

            // C.Pag.
            if (m_TercRecord.CPag > 0)
            {
                // The same value is used as both the lower and the upper key on the primary-key
                // index, which gives an exact lookup of the one payment condition. A code of 0 or
                // less skips the lookup, and so does a missing row, where First() is false. In
                // either case the item keeps only its bound value.
                CPagRecSet cpagset = new CPagRecSet(m_db, "PK_TBL_CPag",
                    new object[] { m_TercRecord.CPag },
                    new object[] { m_TercRecord.CPag });

                using (cpagset)
                {
                    if (cpagset.First())
                        this.SetCPag(cpagset.Record);
                }
            }

            // MExp.
            if (m_TercRecord.MExp > 0)
            {
                // Exact lookup of the exploitation mode by primary key, using the same single-key
                // range as the CPag lookup above.
                MExpRecSet mexpset = new MExpRecSet(m_db, "PK_TBL_MExp",
                    new object[] { m_TercRecord.MExp },
                    new object[] { m_TercRecord.MExp });

                using (mexpset)
                {
                    if (mexpset.First())
                        this.SetMExp(mexpset.Record);
                }
            }

            // CC. por filiais
            this.m_iCCFilial.Checked = m_TercRecord.CtrlCCFilial();

            // Runs last, so the ReadOnly and Enabled flags reflect the context that was just
            // stored.
            this.LoadContext();
        }

        private void m_iTpCliente_Clicked(object sender, ItemEventArgs e)
        {
            // Returns at once when no context has been set through Init.
            if (Ctx.None == m_ctx)
                return;
        }

        private void m_iNegccAC_Clicked(object sender, ItemEventArgs e)
        {
            if (Ctx.None == m_ctx)
                return;
        }

        private void m_iDocHistory_Clicked(object sender, ItemEventArgs e)
        {
            if (Ctx.None == m_ctx)
                return;
        }

        private void m_iCCFilial_Clicked(object sender, ItemEventArgs e)
        {
            // Writes the new checkbox state back into the record. Init reads it again through
            // CtrlCCFilial to set Checked.
            m_TercRecord.SetCtrlCCFilial((e.item as ItemCheckBox).Checked);
        }

        /// <summary>
        /// Eventos de Link
        /// C.Pag.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CPagLinkClick(object sender, ItemEventArgs e)
        {
            // While the record is being created or edited (New or Reg), the picker opens read-only
            // (Ro); any other context is passed to it unchanged.
            Ctx ctx = m_ctx;
            switch (m_ctx)
            {
                case Ctx.New:
                case Ctx.Reg:
                    ctx = Ctx.Ro;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData ftable = new Form_ListTableData(m_db,
                ctx, CtrlAdvListTableData.TableTemplate.CPag))
            {
                ftable.ShowDialog();

                // Only a CPagRec selection updates the item. If the dialog is closed with no
                // selection, or with a row of another type, the cast gives null and the current
                // value stays.
                CPagRec cpag = ftable.SelectedRow as CPagRec;

                if (null != cpag)
                    this.SetCPag(cpag);
            }
        }

        /// <summary>
        /// Colca visualização da Condição Pagamento
        /// no respectivo item do DetailView.
        /// </summary>
        /// <param name="record"></param>
        private void SetCPag(CPagRec record)
        {
            // Sets the link's value to the code and its text to the code, plus the description
            // when there is one. For example, CPag 3 with Design "30 dias" shows "3|30 dias", and
            // CPag 3 with an empty or null Design shows just "3".
            this.m_iCPag.Value = record.CPag;
            if (String.IsNullOrEmpty(record.Design))
            {
                this.m_iCPag.Text = String.Format("{0}", record.CPag);
            }
            else
            {
                this.m_iCPag.Text = String.Format("{0}|{1}", record.CPag, record.Design);
            }
        }

        /// <summary>
        /// Eventos de Link
        /// M.Exp.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MExpLinkClick(object sender, ItemEventArgs e)
        {
            // Same mapping as for CPag: New and Reg open the picker read-only, and other contexts
            // pass through.
            Ctx ctx = m_ctx;
            switch (m_ctx)
            {
                case Ctx.New:
                case Ctx.Reg:
                    ctx = Ctx.Ro;
                    break;
                default:
                    ctx = m_ctx;
                    break;
            }

            using (Form_ListTableData ftable = new Form_ListTableData(m_db,
                ctx, CtrlAdvListTableData.TableTemplate.MExp))
            {
                ftable.ShowDialog();

                MExpRec mexp = ftable.SelectedRow as MExpRec;
                if (null != mexp)
                    this.SetMExp(mexp);
            }
        }

        /// <summary>
        /// Colca visualização do Modo Exploração
        /// no respectivo item do DetailView.
        /// </summary>
        /// <param name="record"></param>
        private void SetMExp(MExpRec record)
        {
            // Same format as SetCPag: for example, MExp 2 with Design "Própria" shows "2|Própria",
            // and with no Design it shows "2".
            this.m_iMExp.Value = record.MExp;
            if (String.IsNullOrEmpty(record.Design))
            {
                this.m_iMExp.Text = String.Format("{0}", record.MExp);
            }
            else
            {
                this.m_iMExp.Text = String.Format("{0}|{1}", record.MExp, record.Design);
            }
        }

        /// <summary>
        /// Carrega contexto
        /// </summary>
        private void LoadContext()
        {
            // Only New and Reg make items editable. Every other context, None included, falls to
            // the default branch and locks the whole view.
            switch(m_ctx)
            {
                case Ctx.New:
                    this.m_iName.ReadOnly = false;
                    this.m_iMorada.ReadOnly = false;
                    this.m_iLocal.ReadOnly = false;
                    this.m_iCP.ReadOnly = false;
                    this.m_iNIF.ReadOnly = false;
                    this.m_iTelem.ReadOnly = false;
                    this.m_iTelef.ReadOnly = false;
                    // Nr.Cli.
                    this.m_iNrCli.Enabled = false;
                    this.m_iNrFor.Enabled = true;
                    this.m_iNrFil.Enabled = true;
                    this.m_iEmail.ReadOnly = false;
                    this.m_iLatitude.Enabled = true;
                    this.m_iLongitude.Enabled = true;
                    this.m_iCPag.ReadOnly = false;
                    this.m_iMExp.ReadOnly = false;
                    this.m_iDescComer.Enabled = true;
                    this.m_iTpCliente.Editable = true;
                    this.m_iObs.ReadOnly = false;
                    this.m_iCCFilial.Enabled = false;
                    this.m_iCliIsencIVA.ReadOnly = false;
                    this.m_iFornIsencIVA.ReadOnly = false;
                    break;
                case Ctx.Reg:
                    // A positive AI_Terc locks the fields below that depend on it. For example,
                    // with AI_Terc 0, NrFor, NrFil and the discount stay enabled and both IVA
                    // texts stay editable; with AI_Terc 15, all of these are locked. The NIF is
                    // always read-only here, unlike in New.
                    bool lErp = m_TercRecord.AI_Terc > 0;
                    this.m_iName.ReadOnly = false;
                    this.m_iMorada.ReadOnly = false;
                    this.m_iLocal.ReadOnly = false;
                    this.m_iCP.ReadOnly = false;
                    this.m_iNIF.ReadOnly = true;
                    this.m_iTelem.ReadOnly = false;
                    this.m_iTelef.ReadOnly = false;
                    // Nr.Cli.
                    this.m_iNrCli.Enabled = false;
                    this.m_iNrFor.Enabled = !lErp;
                    this.m_iNrFil.Enabled = !lErp;
                    this.m_iEmail.ReadOnly = false;
                    this.m_iLatitude.Enabled = true;
                    this.m_iLongitude.Enabled = true;
                    this.m_iCPag.ReadOnly = false;
                    this.m_iMExp.ReadOnly = false;
                    this.m_iDescComer.Enabled = !lErp;
                    this.m_iTpCliente.Editable = true;
                    this.m_iObs.ReadOnly = false;
                    this.m_iCCFilial.Enabled = false;
                    this.m_iCliIsencIVA.ReadOnly = lErp;
                    this.m_iFornIsencIVA.ReadOnly = lErp;
                    break;
                default:
                    // Goes over all items, hidden ones included. Text boxes become read-only;
                    // every other item type is disabled.
                    for (int i = 0; i < this.m_dv.Items.Count; i++)
                    {
                        // Condição apenas para permitir fazer scroll do Info
                        if (this.m_dv.Items[i] is ItemTextBox)
                            (this.m_dv.Items[i] as ItemTextBox).ReadOnly = true;
                        else
                            this.m_dv.Items[i].Enabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Valida a o preenchimento do controlo
        /// </summary>
        /// <returns>
        /// bool - true: dados válidos / false: Dados não válidos
        /// </returns>
        private bool Validate()
        {
            // Both checks run even after the first one fails, so a missing name and a missing NIF
            // each get their own error tooltip in one pass. Null and empty strings both count as
            // missing.
            bool lValid = true;
            
            // Nome
            if (String.IsNullOrEmpty(m_TercRecord.Nome))
            {
                lValid = false;
                CtrlUtil.SetToolTipErr(this.m_iName, "Indicar o nome do Terceiro.");
            }

            // NIF
            if (String.IsNullOrEmpty(m_TercRecord.NIF))
            {
                lValid = false;
                CtrlUtil.SetToolTipErr(this.m_iNIF, "Indicar o NIF do Terceiro.");
            }
            return lValid;
        }

        /// <summary>
        /// Cria o Terceiro
        /// </summary>
        /// <returns>
        /// bool - true: cria OK / false: Cria Falhou
        /// </returns>
        public bool Criar()
        {
            // Trace.Assert reports a wrong context, and the check that follows still returns
            // false, so nothing is written outside Ctx.New.
            System.Diagnostics.Trace.Assert(Ctx.New == m_ctx,
                "CtrlDvTerceiro.Criar: Contexto incompativel com a operação.");

            bool ret = false;

            if (Ctx.New != m_ctx)
                return ret;

            // Valida preenchimento do controlo.
            this.m_dv.Focus();
            if (this.Validate())
            {
                using (CTerceiro ct = new CTerceiro(m_db))
                {
                    // The new ID is taken from NextID and stored in the record before the insert,
                    // so the row is written with that ID.
                    m_TercRecord.AI_Terc = ct.NextID();
                    ct.Record = m_TercRecord;
                    if (ct.Insert())
                    {
                        // After a successful insert, the view is rebound to a new TerceiroRec
                        // built from ct.Record. The context then switches to Reg and LoadContext
                        // runs again, so the same control can go on to Actualizar. With the new
                        // ID, lErp in LoadContext is true if NextID returned a positive value.
                        m_TercRecord = new TerceiroRec(ct.Record);
                        this.m_dv.DataSource = m_TercRecord;
                        m_ctx = Ctx.Reg;
                        LoadContext();
                        ret = true;
                    }
                    else
                    {
                        // A failed insert leaves the context as New and keeps the record, with the
                        // ID it was given, bound to the view.
                        MsgBox.Err(ct.GetLastError());
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Actualiza o Terceiro
        /// </summary>
        /// <returns>
        /// bool - true: actualiza OK / false: Actualiza Falhou
        /// </returns>
        public bool Actualizar()
        {
            // Same guard as in Criar, but it requires Ctx.Reg.
            System.Diagnostics.Trace.Assert(Ctx.Reg == m_ctx,
                "CtrlDvTerceiro.Actualizar: Contexto incompativel com a operação.");

            bool ret = false;
            string errMsg = String.Empty;

            if (Ctx.Reg != m_ctx)
                return ret;

            // Valida preenchimento do controlo.
            this.m_dv.Focus();
            if (this.Validate())
            {
                using (CTerceiro ct = new CTerceiro(m_db))
                {
                    // Lê registo existente e fixa valores do DetailView
                    if (ct.Get(new object[] { m_TercRecord.AI_Terc }))
                    {
                        System.Diagnostics.Trace.Assert(
                            ct.Record.AI_Terc == m_TercRecord.AI_Terc,
                            "CtrlDvTerceiro.Actualizar: O ID do Terceiro tem de ser igual");
                        ct.Record = m_TercRecord;

                        if (ct.Update())
                            ret = true;
                        else
                            errMsg = ct.GetLastError();
                    }
                    else
                    {
                        errMsg = ct.GetLastError();
                    }
                }
            }

            // ret is false on every failure path, so the error box also appears when validation
            // fails; in that case errMsg is still String.Empty.
            if (!ret)
                MsgBox.Err(errMsg);

            return ret;
        }
    }
}
