/*
 * Edits one document line (a TBLDocLan.Record) for one article inside a Resco DetailView. The
 * constructor picks View or Edit from the line's signed or paid state and loads the record into
 * the fields. InitComponent then applies the company's decimal places, enables fields according to
 * the document type's access flags and, in Edit only, attaches change handlers. Those handlers
 * write each field back into m_LanRecord and refresh the net price field. Quantity edits and the
 * close button share the same projected stock-balance check. Two dialogs extend the line: Form_CDU
 * edits extra observation records, kept in m_arrDocObs and handed out by GetDocObsRecords, and
 * Form_LanMovMultidimensionalInput derives the quantity from a movement formula.
 */
using System;
using System.Windows.Forms;

using TI_PDA;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using TI_PDA.Msg;

using System.Collections.Generic;

using Resco.Controls.DetailView;






namespace DraneTia.Forms
{
    public partial class Form_LanDetail : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// The line being edited; handlers write into it directly, so changes reach the caller's
        /// record as they are made, not only when the form closes with OK.
        /// </summary>
        private TBLDocLan.Record m_LanRecord;
        private TBLArt.Record m_ArtRecord;
        /// <summary>
        /// Extra observation records for this line; stays null unless the article's TabCpAdicArt is
        /// above zero, and is replaced only when Form_CDU returns OK.
        /// </summary>
        private List<TBLDocObs.RecordEx> m_arrDocObs;

        /// <summary>
        /// Access flags of the document type, converted once to ulong and tested by the TBLTpDoc
        /// predicates in EnableFields.
        /// </summary>
        private ulong m_flagaccess;
        private DocLan m_docLan;
        private Ctx m_ctx;
        private DocHdr m_docHdr;
        private bool m_isDocEntrada;

        public Form_LanDetail(DocLan doclan, TBLDocLan.Record LanRecord, TBLArt.Record ArtRecord, DocHdr docHdr)
            : base("Detalhe do lançamento", true)
        {
            m_ctx = Ctx.Edit;
            m_isDocEntrada = true;
            // Lines of a signed or paid document open in View, which disables almost every field
            // and skips attaching the edit handlers.
            m_ctx = doclan.IsDocAssinado() || doclan.IsDocPago() ? Ctx.View : Ctx.Edit;
            m_docHdr = docHdr;
            m_flagaccess = Convert.ToUInt64(docHdr.TpDocRecord.FlagAcesso);
            m_LanRecord = LanRecord;
            m_ArtRecord = ArtRecord;
            m_isDocEntrada = m_docHdr.TpDocRecord.IsDocEntradaArmazem();
            m_docLan = doclan;
            // Cached before the fields exist; EnableFields uses these two flags to decide whether
            // a discount-by-value line locks the discount and price fields.
            m_hasnegociacoes = m_docLan.HasNegociacoes();
            m_hasDescbyValue = m_docLan.HasDescByValue();

            // InitializeComponent must run before the limits and LoadData because it creates the
            // items. LoadData runs before InitComponent, so the initial values it writes cannot
            // reach the Changed handlers, which are attached only afterwards.
            InitializeComponent();
            // Narrows the designer's ±1,000,000,000 limits to ±999,999.999. QtdA gets the full
            // long range because its handler converts it with Convert.ToInt64.
            m_Qtd.Maximum = 999999.999m;
            m_Qtd.Minimum = -999999.999m;
            m_QtdB.Maximum = 999999.999m;
            m_QtdB.Minimum = -999999.999m;
            m_QtdA.Maximum = long.MaxValue;
            m_QtdA.Minimum = long.MinValue;
            m_UniB.Maximum = 999999.999m;
            m_UniB.Minimum = -999999.999m;
            m_UniL.Maximum = 999999.999m;
            m_UniL.Minimum = -999999.999m;
            LoadData();
            InitComponent();
        }

        private void InitComponent()
        {
            SuspendLayout();
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtvLan });
            // Builds display formats from company settings; with DecQtd = 3, strDec is "000" and
            // the format is "{0:#,0.000}", so 1234.5 shows as 1,234.500 with culture separators.
            // The price format uses DecPrec instead.
            string strDec = new string('0', Program.Config.Company.DecQtd);
            m_Qtd.DecimalPlaces = Program.Config.Company.DecQtd;
            m_Qtd.DisplayFormat = "{0:#,0." + strDec + "}";
            m_QtdB.DisplayFormat = "{0:#,0." + strDec + "}";
            strDec = new string('0', Program.Config.Company.DecPrec);
            m_UniB.DisplayFormat = "{0:#,0." + strDec + "}";
            HideTBarWinMenuBottomLeftIconDeactivated();
            // Same limits as in the constructor, applied again after the display settings.
            m_Qtd.Maximum = 999999.999m;
            m_Qtd.Minimum = -999999.999m;
            m_QtdB.Maximum = 999999.999m;
            m_QtdB.Minimum = -999999.999m;
            m_QtdA.Maximum = long.MaxValue;
            m_QtdA.Minimum = long.MinValue;
            m_UniB.Maximum = 999999.999m;
            m_UniB.Minimum = -999999.999m;
            m_UniL.Maximum = 999999.999m;
            m_UniL.Minimum = -999999.999m;
            ResumeLayout(false);
            EnableFields();

            // Only Edit gets handlers that write quantities, discounts and the gross price back
            // into the record; in View those items stay disabled anyway.
            if (m_ctx != Ctx.View)
            {
                m_Qtd.Changed += m_Qtd_Changed;
                m_QtdB.Changed += m_QtdB_Changed;
                m_QtdA.Changed += m_QtdA_Changed;
                m_Descnt.Changed += m_Descnt_Changed;
                m_Descnt1.Changed += m_Descnt1_Changed;
                m_Descnt2.Changed += m_Descnt2_Changed;
                m_Descnt3.Changed += m_Descnt3_Changed;
                m_Descnt4.Changed += m_Descnt4_Changed;
                m_Descnt5.Changed += m_Descnt5_Changed;
                m_Descnt6.Changed += m_Descnt6_Changed;
                m_Descnt7.Changed += m_Descnt7_Changed;
                m_UniB.Changed += new ItemEventHandler(m_UniB_Changed);
            }
            // The CDU, observations and dimensions items keep their handlers in both contexts,
            // matching EnableFields, which leaves these three enabled in View.
            m_CDU.Clicked += new ItemEventHandler(m_CDU_Clicked);
            m_Obs.Changed += new ItemEventHandler(m_Obs_Changed);
            m_CheckBoxBonus.Visible = false;

            m_FormulaMovArt.Clicked += new ItemEventHandler(OnBtnFormulaMovArt);

            // For warehouse-entry documents, users without cost-price permission see neither the
            // gross nor the net price.
            if (m_isDocEntrada && !Program.CurrUser.IsPrcCustoEnabled())
            {
                m_UniB.Visible = false;
                m_UniL.Visible = false;
            }
        }


        /// <summary>
        /// Looks up the article's movement formula and seeds it with measurements. It shows the
        /// multidimensional input dialog and, on OK in Edit, copies the resulting quantity and
        /// measurements back into the line.
        /// </summary>
        private void OnBtnFormulaMovArt(object sender, ItemEventArgs e)
        {
            TBLFormulaMovimentacaoArtigo.RecordEx frmMovArtRecord = m_docLan.HndFormulaMovimentacaoArtigo.GetByNrMov(m_docLan.ArtRecord.NrFormulaMovimentacao);
            // NrFormula of 0 from GetByNrMov is taken as "not found"; the dialog is not opened.
            if (frmMovArtRecord.NrFormula == 0)
            {
                MsgBox.Err("A tabela de movimentação de artigos não foi sincronizada ou o código de movimentação desse artigo não existe na tabela.");
                return;
            }

            // A line without a multiplier starts from the article's default measurements when it
            // has any. Otherwise the line's own values are used, each zero replaced by 1; e.g.
            // QtdMed0 = 0 and QtdMed1 = 2.5 give ValQtdMult 1 and ValVarA 2.5.
            if (m_LanRecord.QtdMed0 == 0 && m_ArtRecord.HasQtdMed())
            {
                frmMovArtRecord.ValQtdMult = 1;
                frmMovArtRecord.ValVarA = m_ArtRecord.QtdMed1;
                frmMovArtRecord.ValVarB = m_ArtRecord.QtdMed2;
                frmMovArtRecord.ValVarC = m_ArtRecord.QtdMed3;
                frmMovArtRecord.ValVarD = m_ArtRecord.QtdMed4;
                frmMovArtRecord.ValVarE = m_ArtRecord.QtdMed5;
                frmMovArtRecord.ValVarF = m_ArtRecord.QtdMed6;
            }
            else
            {
                frmMovArtRecord.ValQtdMult = m_LanRecord.QtdMed0 == 0 ? 1 : m_LanRecord.QtdMed0;
                frmMovArtRecord.ValVarA = m_LanRecord.QtdMed1 == 0 ? 1 : m_LanRecord.QtdMed1;
                frmMovArtRecord.ValVarB = m_LanRecord.QtdMed2 == 0 ? 1 : m_LanRecord.QtdMed2;
                frmMovArtRecord.ValVarC = m_LanRecord.QtdMed3 == 0 ? 1 : m_LanRecord.QtdMed3;
                frmMovArtRecord.ValVarD = m_LanRecord.QtdMed4 == 0 ? 1 : m_LanRecord.QtdMed4;
                frmMovArtRecord.ValVarE = m_LanRecord.QtdMed5 == 0 ? 1 : m_LanRecord.QtdMed5;
                frmMovArtRecord.ValVarF = m_LanRecord.QtdMed6 == 0 ? 1 : m_LanRecord.QtdMed6;
            }

            using (Form_LanMovMultidimensionalInput form = new Form_LanMovMultidimensionalInput(this,
                    m_docLan.ArtRecord.Design,
                    frmMovArtRecord,
                    m_ctx
                ))
            {
                form.ShowDialog();
                // In View the dialog only displays the values; nothing is copied back even on OK.
                if (form.DialogResult == DialogResult.OK && m_ctx != Ctx.View)
                {
                    //update value
                    m_LanRecord.Qtd = form.FormulaMovRecord.Qtd;
                    m_LanRecord.QtdMed0 = form.FormulaMovRecord.ValQtdMult;
                    m_LanRecord.QtdMed1 = form.FormulaMovRecord.ValVarA;
                    m_LanRecord.QtdMed2 = form.FormulaMovRecord.ValVarB;
                    m_LanRecord.QtdMed3 = form.FormulaMovRecord.ValVarC;
                    m_LanRecord.QtdMed4 = form.FormulaMovRecord.ValVarD;
                    m_LanRecord.QtdMed5 = form.FormulaMovRecord.ValVarE;
                    m_LanRecord.QtdMed6 = form.FormulaMovRecord.ValVarF;
                    m_Qtd.NumericValue = m_LanRecord.Qtd;
                }
            }
        }

        void m_CDU_Clicked(object sender, ItemEventArgs e)
        {
            // Articles with TabCpAdicArt of 0 or less have no extra-field table, so the click does
            // nothing.
            if (m_ArtRecord.TabCpAdicArt > 0)
            {
                using (Form_CDU form = new Form_CDU(2, m_ArtRecord.TabCpAdicArt))
                {
                    // The dialog edits the list loaded in LoadData, and m_arrDocObs is swapped for
                    // its result only on OK.
                    form.SetRecords(m_arrDocObs);
                    form.ShowDialog();
                    if (form.DialogResult == DialogResult.OK)
                        m_arrDocObs = form.GetRecords();
                }
            }
        }

        private void m_Obs_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Obs = m_Obs.Text;
        }

        /// <summary>
        /// The sign of TxIVA chooses the price pair: zero or positive uses UniB/UniL, negative the
        /// VAT-inclusive UniBIVA/UniLIVA, matching how LoadData fills the fields.
        /// </summary>
        void m_UniB_Changed(object sender, ItemEventArgs e)
        {
            decimal uni = convert.ToDecimal(m_UniB.Value);
            if (m_LanRecord.TxIVA >= 0)
            {
                m_LanRecord.UniB = uni;
            }
            else
            {
                // With a negative rate, UniB is written only if RoundX of the typed value with
                // DecPrec differs from the current UniBIVA. Re-entering the shown figure, such as
                // 12.3 against 12.30 with DecPrec 2, leaves the record untouched.
                if (m_LanRecord.UniBIVA != convert.RoundX(uni, Program.Config.Company.DecPrec))
                    m_LanRecord.UniB = uni;
            }

            // Reads the net price back from the record after the write, so the disabled net field
            // shows the record's current value.
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        /// <summary>
        /// Each discount handler writes one discount slot and refreshes the net price; m_Descnt
        /// carries label Desc1 and record field Descnt, so label numbers run one ahead of the field
        /// suffixes.
        /// </summary>
        private void m_Descnt_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt = convert.ToDecimal(m_Descnt.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt1_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt1 = convert.ToDecimal(m_Descnt1.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt2_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt2 = convert.ToDecimal(m_Descnt2.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt3_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt3 = convert.ToDecimal(m_Descnt3.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt4_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt4 = convert.ToDecimal(m_Descnt4.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt5_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt5 = convert.ToDecimal(m_Descnt5.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        private void m_Descnt6_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt6 = convert.ToDecimal(m_Descnt6.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        /// <summary>
        /// Last of the eight slots, labelled Desc8.
        /// </summary>
        private void m_Descnt7_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.Descnt7 = convert.ToDecimal(m_Descnt7.Value);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        /// <summary>
        /// The unit count drives the quantity: Qtd = QtdA × the article's QtdA, so 3 units of an
        /// article with QtdA 12 give 36, which is also pushed into the quantity field.
        /// </summary>
        private void m_QtdA_Changed(object sender, ItemEventArgs e)
        {
            m_LanRecord.QtdA = Convert.ToInt64(m_QtdA.Value);
            m_LanRecord.Qtd = m_LanRecord.QtdA * m_ArtRecord.QtdA;
            m_Qtd.Value = m_LanRecord.Qtd;
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        /// <summary>
        /// Here qtdBonus holds the quantity field and qtd the bonus field; only their sum enters
        /// the check.
        /// </summary>
        void m_Qtd_Changed(object sender, ItemEventArgs e)
        {
            decimal qtdBonus = convert.ToDecimal(m_Qtd.Value);
            decimal qtd = convert.ToDecimal(m_QtdB.Value);

            // The stock check runs only when the document type answers NaoMovStock true,
            // MovStockNeg false and IsDocEncomenda false.
            if (m_docHdr.TpDocRecord.NaoMovStock() && !m_docHdr.TpDocRecord.MovStockNeg() && !m_docHdr.TpDocRecord.IsDocEncomenda())
            {
                // Projected balance = article Qtd − (previous qty + bonus) × Qmf + (new qty +
                // bonus) × Qmf. With Qmf = −1, stock 10, previous 5 and new 20, it gives 10 + 5 −
                // 20 = −5, so the change is refused.
                decimal saldoDisponivel = m_docLan.ArtRecord.Qtd;
                decimal lastQtd = m_docLan.GetLastQtd(m_LanRecord.AI_Lan);
                decimal lastQtdBonus = m_docLan.GetLastQtdBonus(m_LanRecord.AI_Lan);
                saldoDisponivel -= (lastQtd + lastQtdBonus) * m_docLan.Qmf;
                saldoDisponivel += (qtdBonus + qtd) * m_docLan.Qmf;
                if (saldoDisponivel < 0)
                {
                    MsgBox.Info(string.Format(
                        "O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.",
                        m_docLan.ArtRecord.CodArt, qtdBonus + qtd, m_docLan.ArtRecord.Qtd)
                    );
                    // The record keeps its old Qtd although the field still shows the typed value.
                    // The message quotes the article's stored Qtd, not the projected balance.
                    return;
                }
            }

            m_LanRecord.Qtd = qtdBonus;
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
        }

        /// <summary>
        /// Same balance check as for the quantity, but a refused change leaves QtdBonus unchanged,
        /// and an accepted one does not refresh the net price.
        /// </summary>
        void m_QtdB_Changed(object sender, ItemEventArgs e)
        {
            decimal qtd = convert.ToDecimal(m_Qtd.Value);
            decimal qtdBonus = convert.ToDecimal(m_QtdB.Value);
            if (m_docHdr.TpDocRecord.NaoMovStock() && !m_docHdr.TpDocRecord.MovStockNeg() && !m_docHdr.TpDocRecord.IsDocEncomenda())
            {
                decimal saldoDisponivel = m_docLan.ArtRecord.Qtd;
                decimal lastQtd = m_docLan.GetLastQtd(m_LanRecord.AI_Lan);
                decimal lastQtdBonus = m_docLan.GetLastQtdBonus(m_LanRecord.AI_Lan);
                saldoDisponivel -= (lastQtd + lastQtdBonus) * m_docLan.Qmf;
                saldoDisponivel += (qtd + qtdBonus) * m_docLan.Qmf;
                if (saldoDisponivel < 0)
                {
                    MsgBox.Info(string.Format(
                        "O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.",
                        m_docLan.ArtRecord.CodArt, qtd + qtdBonus, m_docLan.ArtRecord.Qtd)
                    );
                    return;
                }
            }

            m_LanRecord.QtdBonus = qtdBonus;
        }

        /// <summary>
        /// Copies the line and article into the fields. The IVA field always shows the rate's
        /// absolute value, while the rate's sign selects the plain or VAT-inclusive price pair.
        /// </summary>
        private void LoadData()
        {
            m_CodArt.Label = m_ArtRecord.CodArt;
            m_Qtd.Value = m_LanRecord.Qtd;
            m_QtdB.Value = m_LanRecord.QtdBonus;
            m_QtdA.Value = m_LanRecord.QtdA;
            m_Descnt.Value = m_LanRecord.Descnt;
            m_Descnt1.Value = m_LanRecord.Descnt1;
            m_Descnt2.Value = m_LanRecord.Descnt2;
            m_Descnt3.Value = m_LanRecord.Descnt3;
            m_Descnt4.Value = m_LanRecord.Descnt4;
            m_Descnt5.Value = m_LanRecord.Descnt5;
            m_Descnt6.Value = m_LanRecord.Descnt6;
            m_Descnt7.Value = m_LanRecord.Descnt7;
            m_TxIVA.Value = Math.Abs(m_LanRecord.TxIVA);
            m_UniB.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniB : m_LanRecord.UniBIVA);
            m_UniL.Value = (m_LanRecord.TxIVA >= 0 ? m_LanRecord.UniL : m_LanRecord.UniLIVA);
            m_Obs.Value = m_LanRecord.Obs;
            m_Design.Text = m_ArtRecord.Design;

            if (m_ArtRecord.TabCpAdicArt > 0)
            {
                m_arrDocObs = new List<TBLDocObs.RecordEx>();
                // Loads the observation records for this line, keyed by 2 and the line's AI_Lan; 2
                // is also the first argument given to Form_CDU.
                m_arrDocObs = QUAVADEX.BD.TBL.TBLDocObs.Get(2, m_LanRecord.AI_Lan);
            }

            SetFieldIfNegociacoes();
        }

        private bool m_hasnegociacoes, m_hasDescbyValue;

        /// <summary>
        /// Lines with negotiations lock all eight discounts with an error tooltip. It asks m_docLan
        /// again rather than reading the cached flag, and EnableFields calls it after re-enabling
        /// discounts so that this lock wins.
        /// </summary>
        private void SetFieldIfNegociacoes()
        {
            if (m_docLan.HasNegociacoes())
            {
                string err = "Artigo negociado.";
                m_Descnt.Enabled = false;
                SetToolTipErr(m_Descnt, err);

                m_Descnt1.Enabled = false;
                SetToolTipErr(m_Descnt1, err);

                m_Descnt2.Enabled = false;
                SetToolTipErr(m_Descnt2, err);

                m_Descnt3.Enabled = false;
                SetToolTipErr(m_Descnt3, err);

                m_Descnt4.Enabled = false;
                SetToolTipErr(m_Descnt4, err);

                m_Descnt5.Enabled = false;
                SetToolTipErr(m_Descnt5, err);

                m_Descnt6.Enabled = false;
                SetToolTipErr(m_Descnt6, err);

                m_Descnt7.Enabled = false;
                SetToolTipErr(m_Descnt7, err);
            }
        }

        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no toolbar item is selected, and the base handler is
            // not called.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
            {
                return;
            }

            TBarTop toolBarItem = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            if (toolBarItem == TBarTop.iClose)
            {
                if (m_ctx != Ctx.View)
                {
                    // In Edit, closing focuses the detail view before reading the field values. It
                    // then repeats the stock check on the values as shown, and a failing check
                    // returns before DialogResult is set and before the base handler.
                    m_dtvLan.Focus();

                    if (m_docHdr.TpDocRecord.NaoMovStock() && !m_docHdr.TpDocRecord.MovStockNeg() && !m_docHdr.TpDocRecord.IsDocEncomenda())
                    {
                        decimal saldoDisponivel = m_docLan.ArtRecord.Qtd;
                        decimal qtd = convert.ToDecimal(m_Qtd.Value);
                        decimal qtdBonus = convert.ToDecimal(m_QtdB.Value);
                        decimal lastQtd = m_docLan.GetLastQtd(m_LanRecord.AI_Lan);
                        decimal lastQtdBonus = m_docLan.GetLastQtdBonus(m_LanRecord.AI_Lan);
                        saldoDisponivel -= (lastQtd + lastQtdBonus) * m_docLan.Qmf;
                        saldoDisponivel += (qtd + qtdBonus) * m_docLan.Qmf;
                        if (saldoDisponivel < 0)
                        {
                            MsgBox.Info(string.Format(
                                "O artigo {0}, com a presente quantidade de saída {1} e saldo disponível {2} ficará com saldo negativo.",
                                m_docLan.ArtRecord.CodArt, qtd + qtdBonus, m_docLan.ArtRecord.Qtd)
                            );
                            return;
                        }
                    }

                    // OK only from Edit; View always closes with Cancel.
                    DialogResult = DialogResult.OK;
                }

                else
                    DialogResult = DialogResult.Cancel;
            }

            base.m_tBarWinMenuTop_ItemEntered(sender, e);
        }

        /// <summary>
        /// Sets enabled and visible state per item. Later rules in the Edit branch only disable, so
        /// their order decides which tooltip and state remain.
        /// </summary>
        private void EnableFields()
        {
            bool HasQtdAFlag = m_ArtRecord.HasQtdAFlag();
            bool hasAgrFlag = m_ArtRecord.HasAgrFlag();
            if (m_ctx == Ctx.View)
            {
                // View disables every item, then re-enables only observations, CDU and dimensions,
                // whose handlers stay attached.
                for (int i = 0; i < m_dtvLan.Items.Count; i++)
                    m_dtvLan.Items[i].Enabled = false;

                m_Obs.Enabled = true;
                m_CDU.Enabled = true;
                m_FormulaMovArt.Enabled = true;

                m_QtdA.Visible = HasQtdAFlag;
                m_CDU.Visible = !(m_ArtRecord.TabCpAdicArt == 0);
                m_FormulaMovArt.Visible = m_docLan.ArtRecord.NrFormulaMovimentacao != 0 && !m_ArtRecord.HasAgrFlag();
            }
            else
            {
                // Quantity and bonus are locked for grouped (Agr-flagged) articles unless the
                // document is an order; the expression reduces to !hasAgrFlag || IsDocEncomenda().
                m_Qtd.Enabled = !hasAgrFlag || (hasAgrFlag && m_docHdr.TpDocRecord.IsDocEncomenda());
                m_QtdB.Enabled = !hasAgrFlag || (hasAgrFlag && m_docHdr.TpDocRecord.IsDocEncomenda());
                // The unit count is editable only on warehouse-entry documents for articles with
                // the QtdA flag, but visible whenever the flag is set.
                m_QtdA.Enabled =
                   m_isDocEntrada ? HasQtdAFlag : false;
                m_QtdA.Visible = HasQtdAFlag;

                m_UniB.Enabled = true;
                m_CDU.Visible = !(m_ArtRecord.TabCpAdicArt == 0);
                m_FormulaMovArt.Visible = m_docLan.ArtRecord.NrFormulaMovimentacao != 0 && !m_ArtRecord.HasAgrFlag();

                // All eight discounts follow the single access flag that forbids changing the
                // suggested discount.
                m_Descnt.Enabled = !TBLTpDoc.NaoPodeModificarDescontoSugerido(m_flagaccess);
                m_Descnt1.Enabled = m_Descnt2.Enabled = m_Descnt3.Enabled =
                    m_Descnt4.Enabled = m_Descnt5.Enabled = m_Descnt6.Enabled = m_Descnt7.Enabled = m_Descnt.Enabled;

                // A discount-by-value line without negotiations locks the discounts and the gross
                // price, marking them with an info tooltip.
                if (m_Descnt.Enabled && !m_hasnegociacoes && m_hasDescbyValue)
                {
                    SetToolTipInfo(m_Descnt, "Desconto por valor");
                    m_Descnt.Enabled = false;
                    m_Descnt1.Enabled = m_Descnt2.Enabled = m_Descnt3.Enabled =
                        m_Descnt4.Enabled = m_Descnt5.Enabled = m_Descnt6.Enabled = m_Descnt7.Enabled = m_Descnt.Enabled;
                }

                if (m_UniB.Enabled && !m_hasnegociacoes && m_hasDescbyValue)
                {
                    m_UniB.Enabled = false;
                    SetToolTipInfo(m_UniB, "Desconto por valor");
                }

                if (TBLTpDoc.NaoPodeAtribuirBonus(m_flagaccess))
                {
                    m_QtdB.Enabled = false;
                }

                if (TBLTpDoc.NaoPodeModificarPrecoSugerido(m_flagaccess))
                {
                    m_UniB.Enabled = false;
                }

                SetFieldIfNegociacoes();

                if (m_isDocEntrada && !Program.CurrUser.IsPrcCustoEnabled())
                {
                    m_UniB.Visible = false;
                    m_UniL.Visible = false;
                }

                // When the dimensions button shows, quantities come only from the formula dialog,
                // so the three quantity fields are locked.
                if (m_FormulaMovArt.Visible)
                {
                    m_Qtd.Enabled = false;
                    m_QtdB.Enabled = false;
                    m_QtdA.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns the observation records edited through Form_CDU, or null when the article has no
        /// extra-field table.
        /// </summary>
        public List<TBLDocObs.RecordEx> GetDocObsRecords()
        {
            return m_arrDocObs;
        }
    }
}
