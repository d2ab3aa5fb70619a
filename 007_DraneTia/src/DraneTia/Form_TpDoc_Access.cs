/*
 * Lets the user edit a 64-bit access mask for a document type through a list of checkboxes, then
 * hands the edited mask back to the caller. The constructor stores the mask, builds the controls,
 * and fills each checkbox from the mask through the TBLTpDoc query helpers. Each click on a
 * checkbox writes the matching bit back into the same field through a TBLTpDoc setter that takes
 * the mask by ref. Closing from the top bar returns DialogResult.OK, and the caller then reads the
 * result from Flgaccess.
 */
using System;
using System.Windows.Forms;
using TI_PDA.BD.TBL;
using Resco.Controls.DetailView;
using QUAVADEX.Forms;

namespace DraneTia
{
    public class Form_TpDoc_Access : QUAVADEX.Forms.Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeAssinarDocumento;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeDestruirDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeCriarDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeEfetuarIsencoesDeIVA;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeImportarDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeExportarDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeImprimirDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeInserirNovasLinhas;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgNaoPermiteDocSemLanc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeAlterarDataValidadeDoDoc;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeModificarDescontoSugerido;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeModificarPrecoSugerido;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeModificarLancamentos;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeAtribuirBonus;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeUsarMeiosDePagamento;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgPodeRegularizarLancamentos;
        private Resco.Controls.DetailView.Item m_iSepBegin;
        /// <summary>
        /// Working copy of the access mask. Every click edits it in place, so it holds the result
        /// once the form closes.
        /// </summary>
        private ulong m_flgaccess;
        private bool m_isSerieE;
        /// <summary>
        /// Read after the dialog closes to get the edited mask. The form itself does not store it
        /// anywhere else.
        /// </summary>
        public ulong Flgaccess { get { return m_flgaccess; } }

        /// <summary>
        /// InitializeComponent must run before InitComponent and LoadFlags, because both use the
        /// item fields it creates.
        /// </summary>
        public Form_TpDoc_Access(ulong flgaccess,bool isSerieE) : base("Permissões")
        {
            m_flgaccess = flgaccess;
            m_isSerieE = isSerieE;
            InitializeComponent();
            InitComponent();
            LoadFlags();
        }




        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });
            HideTBarWinMenuBottomLeftIcon();
            HideTBarWinMenuBottomKBIcon();
            // Clicks are the only path by which edits reach m_flgaccess.
            m_dv.ItemClick += new Resco.Controls.DetailView.ItemEventHandler(m_dv_ItemClick);
            //
            //Não as esta a usar
            //
            this.m_iFlgPodeAlterarDataValidadeDoDoc.Visible = false;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.Visible = false;
            this.m_iFlgPodeUsarMeiosDePagamento.Visible = false;
            this.m_iFlgPodeRegularizarLancamentos.Visible = false;
            this.m_iFlgPodeAssinarDocumento.Visible = false;
        }

        /// <summary>
        /// The mask records prohibitions (the "Nao..." helpers), while most boxes read as
        /// permissions. Each "Pode" box therefore shows the negated helper result. The last box is
        /// itself a prohibition and maps directly.
        /// </summary>
        private void LoadFlags()
        {
            
           
            this.m_iFlgPodeAtribuirBonus.Checked = !TBLTpDoc.NaoPodeAtribuirBonus(this.m_flgaccess);
            this.m_iFlgPodeCriarDoc.Checked = !TBLTpDoc.NaoPodeCriarDoc(this.m_flgaccess);
            this.m_iFlgPodeDestruirDoc.Checked = !TBLTpDoc.NaoPodeDestruirDoc(this.m_flgaccess);
            this.m_iFlgPodeExportarDoc.Checked = !TBLTpDoc.NaoPodeExportarDoc(this.m_flgaccess);
            this.m_iFlgPodeImportarDoc.Checked = !TBLTpDoc.NaoPodeImportarDoc(this.m_flgaccess);
            this.m_iFlgPodeImprimirDoc.Checked = !TBLTpDoc.NaoPodeImprimirDoc(this.m_flgaccess);
            this.m_iFlgPodeInserirNovasLinhas.Checked = !TBLTpDoc.NaoPodeInserirNovasLinhas(this.m_flgaccess);
            this.m_iFlgPodeModificarDescontoSugerido.Checked = !TBLTpDoc.NaoPodeModificarDescontoSugerido(this.m_flgaccess);
            this.m_iFlgPodeModificarLancamentos.Checked = !TBLTpDoc.NaoPodeModificarLancamentos(this.m_flgaccess);
            this.m_iFlgPodeModificarPrecoSugerido.Checked = !TBLTpDoc.NaoPodeModificarPrecoSugerido(m_flgaccess);
            this.m_iFlgNaoPermiteDocSemLanc.Checked = TBLTpDoc.NaoPermiteDocumentosSemLancamentos(m_flgaccess);


        }
        /// <summary>
        /// Identifies the clicked box by comparing the event's Index with each box's Index. Every
        /// box that should edit the mask needs its own branch here as well as a line in LoadFlags.
        /// </summary>
        private void m_dv_ItemClick(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // Non-checkbox items, such as the m_iSepBegin separator, leave the mask unchanged.
            if(!(e.item is Resco.Controls.DetailView.ItemCheckBox))
                return;

            bool ck = ((Resco.Controls.DetailView.ItemCheckBox)e.item).Checked;
            // Inverting Checked gives the prohibition bit for the "Pode" boxes. For example, if
            // "Pode criar documentos" reads checked when the click arrives, ck is false, so
            // SetNaoPodeCriarDoc clears that prohibition. The final "Nao permite" branch passes
            // Checked without this inversion, matching LoadFlags.
            ck = !ck;

            // At most one branch runs per click. Boxes with no branch, including the hidden ones,
            // keep the bits passed to the constructor.
            if (e.Index == m_iFlgPodeAtribuirBonus.Index)
                TBLTpDoc.SetNaoPodeAtribuirBonus(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeCriarDoc.Index)
                TBLTpDoc.SetNaoPodeCriarDoc(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeDestruirDoc.Index)
                TBLTpDoc.SetNaoPodeDestruirDoc(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeExportarDoc.Index)
                TBLTpDoc.SetNaoPodeExportarDoc(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeImportarDoc.Index)
                TBLTpDoc.SetNaoPodeImportarDoc(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeImprimirDoc.Index)
                TBLTpDoc.SetNaoPodeImprimirDoc(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeInserirNovasLinhas.Index)
                TBLTpDoc.SetNaoPodeInserirNovasLinhas(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeModificarDescontoSugerido.Index)
                TBLTpDoc.SetNaoPodeModificarDescontoSugerido(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeModificarLancamentos.Index)
                TBLTpDoc.SetNaoPodeModificarLancamentos(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgPodeModificarPrecoSugerido.Index)
                TBLTpDoc.SetNaoPodeModificarPrecoSugerido(ref m_flgaccess, ck);
            else if (e.Index == m_iFlgNaoPermiteDocSemLanc.Index)
                TBLTpDoc.SetNaoPermiteDocumentosSemLancamentos(ref m_flgaccess, ((Resco.Controls.DetailView.ItemCheckBox)e.item).Checked);
        }

        #region Top Menu Events

        //botoes da barra top
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // SelectedIndex is negative when no top bar item is selected, and casting that value
            // to TBarTop would not give a real key.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            TBarTop key = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            // Any other top bar item falls through to the base form's handling.
            if (key == TBarTop.iClose)
            {
                // Setting DialogResult closes a modal form, and m_flgaccess still holds the edited
                // mask for the caller.
                this.DialogResult = DialogResult.OK;
                return;
            }
            else
                base.m_tBarWinMenuTop_ItemEntered(sender, e);


        }
       #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, and only if it was
            // created.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iSepBegin = new Resco.Controls.DetailView.Item();
            this.m_iFlgPodeCriarDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeDestruirDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeInserirNovasLinhas = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeImprimirDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeExportarDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeImportarDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeRegularizarLancamentos = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeUsarMeiosDePagamento = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeEfetuarIsencoesDeIVA = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeAtribuirBonus = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeModificarLancamentos = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeModificarPrecoSugerido = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeModificarDescontoSugerido = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeAlterarDataValidadeDoDoc = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgPodeAssinarDocumento = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgNaoPermiteDocSemLanc = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToBottom);
            this.m_dv.Items.Add(this.m_iSepBegin);
            this.m_dv.Items.Add(this.m_iFlgPodeCriarDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeDestruirDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeInserirNovasLinhas);
            this.m_dv.Items.Add(this.m_iFlgPodeImprimirDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeExportarDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeImportarDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeRegularizarLancamentos);
            this.m_dv.Items.Add(this.m_iFlgPodeUsarMeiosDePagamento);
            this.m_dv.Items.Add(this.m_iFlgPodeEfetuarIsencoesDeIVA);
            this.m_dv.Items.Add(this.m_iFlgPodeAtribuirBonus);
            this.m_dv.Items.Add(this.m_iFlgPodeModificarLancamentos);
            this.m_dv.Items.Add(this.m_iFlgPodeModificarPrecoSugerido);
            this.m_dv.Items.Add(this.m_iFlgPodeModificarDescontoSugerido);
            this.m_dv.Items.Add(this.m_iFlgPodeAlterarDataValidadeDoDoc);
            this.m_dv.Items.Add(this.m_iFlgPodeAssinarDocumento);
            this.m_dv.Items.Add(this.m_iFlgNaoPermiteDocSemLanc);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Top;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.SeparatorWidth = 1;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_iSepBegin
            // 
            this.m_iSepBegin.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepBegin.Name = "m_iSepBegin";
            // 
            // m_iFlgPodeCriarDoc
            // 
            this.m_iFlgPodeCriarDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeCriarDoc.ItemWidth = 240;
            this.m_iFlgPodeCriarDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeCriarDoc.LabelHeight = 0;
            this.m_iFlgPodeCriarDoc.Name = "m_iFlgPodeCriarDoc";
            this.m_iFlgPodeCriarDoc.QuickChange = true;
            this.m_iFlgPodeCriarDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeCriarDoc.Text = "Pode criar documentos";
            this.m_iFlgPodeCriarDoc.ThreeState = false;
            // 
            // m_iFlgPodeDestruirDoc
            // 
            this.m_iFlgPodeDestruirDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeDestruirDoc.ItemWidth = 240;
            this.m_iFlgPodeDestruirDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeDestruirDoc.LabelHeight = 0;
            this.m_iFlgPodeDestruirDoc.Name = "m_iFlgPodeDestruirDoc";
            this.m_iFlgPodeDestruirDoc.QuickChange = true;
            this.m_iFlgPodeDestruirDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeDestruirDoc.Text = "Pode destruir documentos";
            this.m_iFlgPodeDestruirDoc.ThreeState = false;
            // 
            // m_iFlgPodeInserirNovasLinhas
            // 
            this.m_iFlgPodeInserirNovasLinhas.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeInserirNovasLinhas.ItemWidth = 240;
            this.m_iFlgPodeInserirNovasLinhas.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeInserirNovasLinhas.LabelHeight = 0;
            this.m_iFlgPodeInserirNovasLinhas.Name = "m_iFlgPodeInserirNovasLinhas";
            this.m_iFlgPodeInserirNovasLinhas.QuickChange = true;
            this.m_iFlgPodeInserirNovasLinhas.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeInserirNovasLinhas.Text = "Pode inserir novas linhas de documento";
            this.m_iFlgPodeInserirNovasLinhas.ThreeState = false;
            // 
            // m_iFlgPodeImprimirDoc
            // 
            this.m_iFlgPodeImprimirDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeImprimirDoc.ItemWidth = 240;
            this.m_iFlgPodeImprimirDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeImprimirDoc.LabelHeight = 0;
            this.m_iFlgPodeImprimirDoc.Name = "m_iFlgPodeImprimirDoc";
            this.m_iFlgPodeImprimirDoc.QuickChange = true;
            this.m_iFlgPodeImprimirDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeImprimirDoc.Text = "Pode efetuar impressão de documentos";
            this.m_iFlgPodeImprimirDoc.ThreeState = false;
            // 
            // m_iFlgPodeExportarDoc
            // 
            this.m_iFlgPodeExportarDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeExportarDoc.ItemWidth = 240;
            this.m_iFlgPodeExportarDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeExportarDoc.LabelHeight = 0;
            this.m_iFlgPodeExportarDoc.Name = "m_iFlgPodeExportarDoc";
            this.m_iFlgPodeExportarDoc.QuickChange = true;
            this.m_iFlgPodeExportarDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeExportarDoc.Text = "Pode exportar documentos";
            this.m_iFlgPodeExportarDoc.ThreeState = false;
            // 
            // m_iFlgPodeImportarDoc
            // 
            this.m_iFlgPodeImportarDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeImportarDoc.ItemWidth = 240;
            this.m_iFlgPodeImportarDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeImportarDoc.LabelHeight = 0;
            this.m_iFlgPodeImportarDoc.Name = "m_iFlgPodeImportarDoc";
            this.m_iFlgPodeImportarDoc.QuickChange = true;
            this.m_iFlgPodeImportarDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeImportarDoc.Text = "Pode importar documentos";
            this.m_iFlgPodeImportarDoc.ThreeState = false;
            // 
            // m_iFlgPodeRegularizarLancamentos
            // 
            this.m_iFlgPodeRegularizarLancamentos.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeRegularizarLancamentos.ItemWidth = 240;
            this.m_iFlgPodeRegularizarLancamentos.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeRegularizarLancamentos.LabelHeight = 0;
            this.m_iFlgPodeRegularizarLancamentos.Name = "m_iFlgPodeRegularizarLancamentos";
            this.m_iFlgPodeRegularizarLancamentos.QuickChange = true;
            this.m_iFlgPodeRegularizarLancamentos.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeRegularizarLancamentos.Text = "Pode regularizar linhas de documento";
            this.m_iFlgPodeRegularizarLancamentos.ThreeState = false;
            // 
            // m_iFlgPodeUsarMeiosDePagamento
            // 
            this.m_iFlgPodeUsarMeiosDePagamento.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeUsarMeiosDePagamento.ItemWidth = 240;
            this.m_iFlgPodeUsarMeiosDePagamento.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeUsarMeiosDePagamento.LabelHeight = 0;
            this.m_iFlgPodeUsarMeiosDePagamento.Name = "m_iFlgPodeUsarMeiosDePagamento";
            this.m_iFlgPodeUsarMeiosDePagamento.QuickChange = true;
            this.m_iFlgPodeUsarMeiosDePagamento.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeUsarMeiosDePagamento.Text = "Pode usar Meios de pagamento";
            this.m_iFlgPodeUsarMeiosDePagamento.ThreeState = false;
            // 
            // m_iFlgPodeEfetuarIsencoesDeIVA
            // 
            this.m_iFlgPodeEfetuarIsencoesDeIVA.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.ItemWidth = 240;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.LabelHeight = 0;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.Name = "m_iFlgPodeEfetuarIsencoesDeIVA";
            this.m_iFlgPodeEfetuarIsencoesDeIVA.QuickChange = true;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeEfetuarIsencoesDeIVA.Text = "Pode efetuar isenções de IVA";
            this.m_iFlgPodeEfetuarIsencoesDeIVA.ThreeState = false;
            // 
            // m_iFlgPodeAtribuirBonus
            // 
            this.m_iFlgPodeAtribuirBonus.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeAtribuirBonus.ItemWidth = 240;
            this.m_iFlgPodeAtribuirBonus.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeAtribuirBonus.LabelHeight = 0;
            this.m_iFlgPodeAtribuirBonus.Name = "m_iFlgPodeAtribuirBonus";
            this.m_iFlgPodeAtribuirBonus.QuickChange = true;
            this.m_iFlgPodeAtribuirBonus.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeAtribuirBonus.Text = "Pode atribuir bónus";
            this.m_iFlgPodeAtribuirBonus.ThreeState = false;
            // 
            // m_iFlgPodeModificarLancamentos
            // 
            this.m_iFlgPodeModificarLancamentos.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeModificarLancamentos.ItemWidth = 240;
            this.m_iFlgPodeModificarLancamentos.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeModificarLancamentos.LabelHeight = 0;
            this.m_iFlgPodeModificarLancamentos.Name = "m_iFlgPodeModificarLancamentos";
            this.m_iFlgPodeModificarLancamentos.QuickChange = true;
            this.m_iFlgPodeModificarLancamentos.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeModificarLancamentos.Text = "Pode modificar lançamentos";
            this.m_iFlgPodeModificarLancamentos.ThreeState = false;
            // 
            // m_iFlgPodeModificarPrecoSugerido
            // 
            this.m_iFlgPodeModificarPrecoSugerido.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeModificarPrecoSugerido.ItemWidth = 240;
            this.m_iFlgPodeModificarPrecoSugerido.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeModificarPrecoSugerido.LabelHeight = 0;
            this.m_iFlgPodeModificarPrecoSugerido.Name = "m_iFlgPodeModificarPrecoSugerido";
            this.m_iFlgPodeModificarPrecoSugerido.QuickChange = true;
            this.m_iFlgPodeModificarPrecoSugerido.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeModificarPrecoSugerido.Text = "Pode modificar o preço sugerido";
            this.m_iFlgPodeModificarPrecoSugerido.ThreeState = false;
            // 
            // m_iFlgPodeModificarDescontoSugerido
            // 
            this.m_iFlgPodeModificarDescontoSugerido.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeModificarDescontoSugerido.ItemWidth = 240;
            this.m_iFlgPodeModificarDescontoSugerido.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeModificarDescontoSugerido.LabelHeight = 0;
            this.m_iFlgPodeModificarDescontoSugerido.Name = "m_iFlgPodeModificarDescontoSugerido";
            this.m_iFlgPodeModificarDescontoSugerido.QuickChange = true;
            this.m_iFlgPodeModificarDescontoSugerido.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeModificarDescontoSugerido.Text = "Pode modificar o desconto sugerido";
            this.m_iFlgPodeModificarDescontoSugerido.ThreeState = false;
            // 
            // m_iFlgPodeAlterarDataValidadeDoDoc
            // 
            this.m_iFlgPodeAlterarDataValidadeDoDoc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.ItemWidth = 240;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.LabelHeight = 0;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.Name = "m_iFlgPodeAlterarDataValidadeDoDoc";
            this.m_iFlgPodeAlterarDataValidadeDoDoc.QuickChange = true;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeAlterarDataValidadeDoDoc.Text = "Pode alterar data validade documento";
            this.m_iFlgPodeAlterarDataValidadeDoDoc.ThreeState = false;
            // 
            // m_iFlgPodeAssinarDocumento
            // 
            this.m_iFlgPodeAssinarDocumento.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgPodeAssinarDocumento.ItemWidth = 240;
            this.m_iFlgPodeAssinarDocumento.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgPodeAssinarDocumento.LabelHeight = 0;
            this.m_iFlgPodeAssinarDocumento.Name = "m_iFlgPodeAssinarDocumento";
            this.m_iFlgPodeAssinarDocumento.QuickChange = true;
            this.m_iFlgPodeAssinarDocumento.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgPodeAssinarDocumento.Text = "Pode assinar o documento";
            this.m_iFlgPodeAssinarDocumento.ThreeState = false;
            // 
            // m_iFlgNaoPermiteDocSemLanc
            // 
            this.m_iFlgNaoPermiteDocSemLanc.ItemBorder = Resco.Controls.DetailView.ItemBorder.ToBottom;
            this.m_iFlgNaoPermiteDocSemLanc.ItemWidth = 240;
            this.m_iFlgNaoPermiteDocSemLanc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgNaoPermiteDocSemLanc.LabelHeight = 0;
            this.m_iFlgNaoPermiteDocSemLanc.Name = "m_iFlgNaoPermiteDocSemLanc";
            this.m_iFlgNaoPermiteDocSemLanc.QuickChange = true;
            this.m_iFlgNaoPermiteDocSemLanc.Style = Resco.Controls.DetailView.RescoItemStyle.Checkbox;
            this.m_iFlgNaoPermiteDocSemLanc.Text = "Não permite doc sem lançamentos";
            this.m_iFlgNaoPermiteDocSemLanc.ThreeState = false;
            // 
            // Form_TpDoc_Access
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_AccessByDocTipo";
            this.Text = "AccessByDocTipo";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
