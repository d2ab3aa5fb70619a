/*
 * A maximized tabbed form edits one document: header, third party, entry lines, and optional
 * signature and CDU tabs. The constructor stores the connection, document type record and
 * document, builds the controls, hides the tabs the type does not support, and initializes the
 * header and third-party controls. The entry-line control is initialized later, in the Load
 * handler, after the user may pick a conference mode. The bottom toolbar's left item opens a
 * context menu chosen by the current tab, and each menu's Popup handler enables items from the
 * active grid row and the document type's rules. Closing can be cancelled when forcing pending
 * conference entries fails.
 */
namespace QUAVADEX.Forms
{
    using Ctrl;
    using System;
    using System.Windows.Forms;
    using RALTAREL;
    using RALTAREL.BD;
    using RALTAREL.BD.TBL;
    using RALTAREL.Docum;
    using RALTAREL.Msg;
    using RALTAREL.Util;

    /// <summary>
    /// Descrição: Form principal de edição do documento.Lanç.
    /// </summary>
    public class Form_Doc:Form_Base
    {
        #region Members

        /// <summary>
        /// View context from the constructor, passed on to the header and entry-line controls; the
        /// third-party control always receives Ctx.Terceiros instead.
        /// </summary>
        private Ctx m_ctx = Ctx.Terceiros;
        private System.ComponentModel.IContainer components;
        private Resco.Controls.CommonControls.TabControl m_tbP;
        private Resco.Controls.CommonControls.TabPage m_tbP_Header;
        private Ctrl.CtrlDvDocHeader m_CtrlDvDocumento;
        private Resco.Controls.CommonControls.TabPage m_tbP_Terc;
        private CtrlDvTerceiro m_CtrlDvTerceiro;
        private Resco.Controls.CommonControls.TabPage m_tbP_Lanc;
        private Resco.Controls.CommonControls.TabPage m_tbP_Sign;
        private Resco.Controls.OutlookControls.InkBox m_SignImgBox;
        private Resco.Controls.CommonControls.TabPage m_tbP_CDU;
        private ContextMenu m_CMnuHdr;
        private MenuItem m_cmnuH_Update;
        private ContextMenu m_CMnuLan;
        private MenuItem m_cmnuL_Delete;
        private MenuItem m_cmnuL_FindArt;
        private ContextMenu m_CMnuSign;
        private MenuItem m_cmnuS_Save;
        private MenuItem m_cmnuS_Clear;

        /// <summary>
        /// Connection used by every child control and dialog this form opens; set once in the
        /// constructor.
        /// </summary>
        private DBObj m_db=null;
        private CDocumento m_doc = null;
        private TpDocRec m_docTipoRecord = null;
        /// <summary>
        /// Third party loaded in the constructor from the document record's AI_Terc; it feeds the
        /// third-party tab and the conference-mode dialog in Form_Base_Load.
        /// </summary>
        private TerceiroRec m_tercRecord = null;
        private CtrlLancamento m_CtrlLancamento;
        private MenuItem m_cmnuL_Regularizacao;
        private MenuItem m_cmnuL_RegLanc;
        private MenuItem m_cmnuL_ForcRegLan;
        /// <summary>
        /// Written by m_CMnuLan_Popup and read by m_cmnuL_ForcRegLan_Click, so one menu item either
        /// forces or cancels a forced settlement depending on the row shown at the last popup.
        /// </summary>
        private RegFCxt m_regFCtx = RegFCxt.None;
        private MenuItem m_cmnuL_RegEncomenda;
        private MenuItem m_cmnuH_ForcRegAll;
        private MenuItem m_cmnuL_Detail;
        private MenuItem m_cmnuL_Info;

        #endregion

        /// <summary>
        /// Values follow the order of TabPages.Add in InitializeComponent (Hdr 0, Ter 1, Lan 2,
        /// Sign 3, CDU 4); every cast of m_tbP.SelectedIndex depends on that order.
        /// </summary>
        private enum TabIdx{None=-1,Hdr,Ter,Lan,Sign,CDU}
        private enum RegFCxt { None,Forcar,Anular}

        #region C_TOR
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="db">Conecção a bd</param>
        /// <param name="tipodocrec">Tipo de documento</param>
        /// <param name="doc">Documento</param>
        /// <param name="ctx">Contexto da visualização</param>
        public Form_Doc(DBObj db,TpDocRec tipodocrec
                                    , CDocumento doc, Ctx ctx)
            :base(string.Format("{0}-{1}",tipodocrec.TpDocEx,tipodocrec.Design))
        {
            Cursor.Current = Cursors.WaitCursor;
            this.m_db=db;
            this.m_ctx=ctx;
            this.m_doc = doc;
            this.m_docTipoRecord = tipodocrec;
            // Controls must exist before InitComponent and LoadContext touch the menus and tab
            // pages.
            InitializeComponent();
            InitComponent();
            LoadContext();
            // Header control gets the same document and context as the form.
            this.m_CtrlDvDocumento.Init(this.m_db,tipodocrec,this.m_doc,this.m_ctx);

            DocUtil dtil = new DocUtil();

            // The lookup must run before Form_Base_Load, which passes this record to
            // Form_ModoConferencia.
            this.m_tercRecord = dtil.GetTerceiro(this.m_doc.Record.AI_Terc,this.m_db);
            this.m_CtrlDvTerceiro.Init(this.m_db,this.m_tercRecord,Ctx.Terceiros);

            // Attached last, so the closing check only applies to a fully built form.
            this.Closing+=new System.ComponentModel.CancelEventHandler(Form_Documento_Lanc_Closing);
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Dispose(bool disposing)
        /// <summary>
        /// Dispose dos controlos
        /// </summary>
        /// <param name="disposing">Flag disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; the base class then disposes the
            // rest.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent()
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Doc));
            this.m_tbP = new Resco.Controls.CommonControls.TabControl();
            this.m_tbP_Header = new Resco.Controls.CommonControls.TabPage();
            this.m_CtrlDvDocumento = new QUAVADEX.Ctrl.CtrlDvDocHeader();
            this.m_tbP_Terc = new Resco.Controls.CommonControls.TabPage();
            this.m_CtrlDvTerceiro = new QUAVADEX.Ctrl.CtrlDvTerceiro();
            this.m_tbP_Lanc = new Resco.Controls.CommonControls.TabPage();
            this.m_CtrlLancamento = new QUAVADEX.Ctrl.CtrlLancamento();
            this.m_tbP_Sign = new Resco.Controls.CommonControls.TabPage();
            this.m_SignImgBox = new Resco.Controls.OutlookControls.InkBox();
            this.m_tbP_CDU = new Resco.Controls.CommonControls.TabPage();
            this.m_CMnuHdr = new System.Windows.Forms.ContextMenu();
            this.m_cmnuH_Update = new System.Windows.Forms.MenuItem();
            this.m_cmnuH_ForcRegAll = new System.Windows.Forms.MenuItem();
            this.m_CMnuLan = new System.Windows.Forms.ContextMenu();
            this.m_cmnuL_Delete = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_Regularizacao = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_RegEncomenda = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_RegLanc = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_ForcRegLan = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_Detail = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_Info = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_FindArt = new System.Windows.Forms.MenuItem();
            this.m_CMnuSign = new System.Windows.Forms.ContextMenu();
            this.m_cmnuS_Save = new System.Windows.Forms.MenuItem();
            this.m_cmnuS_Clear = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).BeginInit();
            this.m_tbP.SuspendLayout();
            this.m_tbP_Header.SuspendLayout();
            this.m_tbP_Terc.SuspendLayout();
            this.m_tbP_Lanc.SuspendLayout();
            this.m_tbP_Sign.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbP
            // 
            this.m_tbP.BackColor = System.Drawing.Color.Black;
            this.m_tbP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbP.DockType = Resco.Controls.CommonControls.TabsDockType.Top;
            this.m_tbP.ForeColor = System.Drawing.Color.White;
            this.m_tbP.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP.Location = new System.Drawing.Point(0, 0);
            this.m_tbP.Name = "m_tbP";
            this.m_tbP.SelectedIndex = 0;
            this.m_tbP.Size = new System.Drawing.Size(240, 320);
            this.m_tbP.TabIndex = 2;
            this.m_tbP.TabPages.Add(this.m_tbP_Header);
            this.m_tbP.TabPages.Add(this.m_tbP_Terc);
            this.m_tbP.TabPages.Add(this.m_tbP_Lanc);
            this.m_tbP.TabPages.Add(this.m_tbP_Sign);
            this.m_tbP.TabPages.Add(this.m_tbP_CDU);
            this.m_tbP.ToolbarSize = new System.Drawing.Size(240, 52);

            this.m_tbP_Header.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Header.Controls.Add(this.m_CtrlDvDocumento);
            this.m_tbP_Header.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Header.Name = "m_tbP_Header";
            this.m_tbP_Header.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Header.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Header.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Header.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Header.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Header.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.m_tbP_Header.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.m_tbP_Header.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.OwnerDrawn;
            this.m_tbP_Header.TabItem.Name = "";
            this.m_tbP_Header.TabItem.StretchImage = true;

            this.m_CtrlDvDocumento.BackColor = System.Drawing.Color.LightGray;
            this.m_CtrlDvDocumento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvDocumento.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvDocumento.Name = "m_CtrlDvDocumento";
            this.m_CtrlDvDocumento.Size = new System.Drawing.Size(240, 268);
            this.m_CtrlDvDocumento.TabIndex = 0;

            this.m_tbP_Terc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Terc.Controls.Add(this.m_CtrlDvTerceiro);
            this.m_tbP_Terc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Terc.Name = "m_tbP_Terc";
            this.m_tbP_Terc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Terc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Terc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Terc.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Terc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.m_tbP_Terc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.m_tbP_Terc.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.OwnerDrawn;
            this.m_tbP_Terc.TabItem.Name = "";
            this.m_tbP_Terc.TabItem.StretchImage = true;

            this.m_CtrlDvTerceiro.BackColor = System.Drawing.Color.LightGray;
            this.m_CtrlDvTerceiro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvTerceiro.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvTerceiro.Name = "m_CtrlDvTerceiro";
            this.m_CtrlDvTerceiro.Size = new System.Drawing.Size(240, 268);
            this.m_CtrlDvTerceiro.TabIndex = 0;

            this.m_tbP_Lanc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Lanc.Controls.Add(this.m_CtrlLancamento);
            this.m_tbP_Lanc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Lanc.Name = "m_tbP_Lanc";
            this.m_tbP_Lanc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Lanc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Lanc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Lanc.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Lanc.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Lanc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
            this.m_tbP_Lanc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
            this.m_tbP_Lanc.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.OwnerDrawn;
            this.m_tbP_Lanc.TabItem.Name = "";
            this.m_tbP_Lanc.TabItem.StretchImage = true;

            this.m_CtrlLancamento.BackColor = System.Drawing.Color.LightGray;
            this.m_CtrlLancamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlLancamento.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlLancamento.Name = "m_CtrlLancamento";
            this.m_CtrlLancamento.Size = new System.Drawing.Size(240, 268);
            this.m_CtrlLancamento.TabIndex = 0;

            this.m_tbP_Sign.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Sign.Controls.Add(this.m_SignImgBox);
            this.m_tbP_Sign.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Sign.Name = "m_tbP_Sign";
            this.m_tbP_Sign.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Sign.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Sign.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Sign.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Sign.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Sign.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault3")));
            this.m_tbP_Sign.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed3")));
            this.m_tbP_Sign.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.OwnerDrawn;
            this.m_tbP_Sign.TabItem.Name = "";
            this.m_tbP_Sign.TabItem.StretchImage = true;

            this.m_SignImgBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_SignImgBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SignImgBox.ForeColor = System.Drawing.Color.Black;
            this.m_SignImgBox.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Resco.Controls.OutlookControls.FillDirection.BottomToTop);
            this.m_SignImgBox.ImageSize = new System.Drawing.Size(240, 268);
            this.m_SignImgBox.Location = new System.Drawing.Point(0, 0);
            this.m_SignImgBox.Name = "m_SignImgBox";
            this.m_SignImgBox.ScrollBarHeight = 13;
            this.m_SignImgBox.ScrollBarWidth = 13;
            this.m_SignImgBox.Size = new System.Drawing.Size(240, 268);
            this.m_SignImgBox.TabIndex = 0;

            this.m_tbP_CDU.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_CDU.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_CDU.Name = "m_tbP_CDU";
            this.m_tbP_CDU.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_CDU.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tbP_CDU.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault4")));
            this.m_tbP_CDU.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed4")));
            this.m_tbP_CDU.TabItem.Name = "";

            this.m_CMnuHdr.MenuItems.Add(this.m_cmnuH_Update);
            this.m_CMnuHdr.MenuItems.Add(this.m_cmnuH_ForcRegAll);
            this.m_CMnuHdr.Popup+=new EventHandler(m_CMnuHdr_Popup);

            this.m_cmnuH_Update.Enabled = false;
            this.m_cmnuH_Update.Text = "&Actualizar documento";
            this.m_cmnuH_Update.Click += new System.EventHandler(this.m_cmnuH_UpdateHeader_Click);
            
            this.m_cmnuH_ForcRegAll.Enabled = false;
            this.m_cmnuH_ForcRegAll.Text = "&Regularizar lançamentos";
            this.m_cmnuH_ForcRegAll.Click+=new EventHandler(m_cmnuH_ForcRegAll_Click);

            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_Delete);
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_Regularizacao);
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_Detail);
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_Info);
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_FindArt);
            this.m_CMnuLan.Popup += new EventHandler(m_CMnuLan_Popup);

            this.m_cmnuL_Delete.Enabled = false;
            this.m_cmnuL_Delete.Text = "&Apagar registo";
            this.m_cmnuL_Delete.Click += new System.EventHandler(this.m_cmnuL_DeleteLan_Click);

            this.m_cmnuL_Regularizacao.Enabled = false;
            this.m_cmnuL_Regularizacao.MenuItems.Add(this.m_cmnuL_RegEncomenda);
            this.m_cmnuL_Regularizacao.MenuItems.Add(this.m_cmnuL_RegLanc);
            this.m_cmnuL_Regularizacao.MenuItems.Add(this.m_cmnuL_ForcRegLan);
            this.m_cmnuL_Regularizacao.Text = "&Regularizações";

            this.m_cmnuL_RegEncomenda.Enabled = false;
            this.m_cmnuL_RegEncomenda.Text = "Regularizar encomendas";
            this.m_cmnuL_RegEncomenda.Click += new EventHandler(m_cmnuL_RegEncomenda_Click);

            this.m_cmnuL_RegLanc.Enabled = false;
            this.m_cmnuL_RegLanc.Text = "Regularizar lançamento";
            
            this.m_cmnuL_ForcRegLan.Enabled = false;
            this.m_cmnuL_ForcRegLan.Text = "Forçar regularização";
            this.m_cmnuL_ForcRegLan.Click += new EventHandler(m_cmnuL_ForcRegLan_Click);

            this.m_cmnuL_Detail.Enabled = false;
            this.m_cmnuL_Detail.Text = "&Editar";
            this.m_cmnuL_Detail.Click += new EventHandler(m_cmnuL_Detail_Click);

            this.m_cmnuL_Info.Enabled = false;
            this.m_cmnuL_Info.Text = "&Informação";
            this.m_cmnuL_Info.Click += new EventHandler(m_cmnuL_Info_Click);
            
            this.m_cmnuL_FindArt.Enabled = false;
            this.m_cmnuL_FindArt.Text = "&Pesquisar artigo";
            this.m_cmnuL_FindArt.Click += new System.EventHandler(this.m_cmnuL_FindArt_Click);

            this.m_CMnuSign.MenuItems.Add(this.m_cmnuS_Save);
            this.m_CMnuSign.MenuItems.Add(this.m_cmnuS_Clear);
            this.m_CMnuSign.Popup += new System.EventHandler(this.m_CMnuSign_Popup);

            this.m_cmnuS_Save.Enabled = false;
            this.m_cmnuS_Save.Text = "&Gravar";
            this.m_cmnuS_Save.Click += new System.EventHandler(this.m_cmnuS_SignSave_Click);
            
            this.m_cmnuS_Clear.Enabled = false;
            this.m_cmnuS_Clear.Text = "&Limpar";
            this.m_cmnuS_Clear.Click += new System.EventHandler(this.m_cmnuS_SignClear_Click);
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_tbP);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Documento_Lanc";
            this.Text = "Form_Documento_Lanc";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).EndInit();
            this.m_tbP.ResumeLayout(false);
            this.m_tbP_Header.ResumeLayout(false);
            this.m_tbP_Terc.ResumeLayout(false);
            this.m_tbP_Lanc.ResumeLayout(false);
            this.m_tbP_Sign.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Evento FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Form_Documento_Lanc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The check runs only when the document conferences its entries and has pending ones.
            // If the user answers No, the form closes normally.
            if (this.HasLancDeConferenciaPendente()
                && MsgBox.YesAnswer_Critical("Existem lançamentos pendentes.Visualizar?"))
            {
                // Forcing settlement returns false on failure; the close is then cancelled and the
                // entry control stays open, so the user can keep working.
                bool status = this.m_CtrlLancamento.ForcarRegularizacaoLancDeConferenciaPendentes();
                if (status)
                    MsgBox.Info("Os lançamentos foram regularizados com sucesso.");
                e.Cancel = !status;
                if (!status)
                    return;
            }
            // Reached whenever the close goes ahead, including after a successful forced
            // settlement.
            this.m_CtrlLancamento.Close(); 
        }

        /// <summary>
        /// HasLancDeConferenciaPendente(): Verifica se a se existem lançam. de conferencia pendentes.
        /// </summary>
        /// <returns></returns>
        bool HasLancDeConferenciaPendente()
        {
            // Short-circuit order means the pending check only runs for documents that conference
            // entries. Documento belongs to the entry control, which is initialized in
            // Form_Base_Load.
            return this.m_CtrlLancamento.Documento.ConferirLancamentos()
                    && this.m_CtrlLancamento.Documento.HasLancamentoDeConferenciaPendente();
        }
 
        #region Events ame

        /// <summary>
        /// Evento de Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            // Base load runs first, before any dialog is shown.
            base.Form_Base_Load(sender, e);

            // Stays null unless the conference-mode dialog is shown, and is passed to Init either
            // way.
            object confMode=null;

            // The dialog is offered only for non-order document types that pick with order
            // settlement, and only if the user answers Yes.
            if (!this.m_docTipoRecord.IsDocEncomenda()
                && this.m_docTipoRecord.PickWithRegEnc()
                && MsgBox.YesAnswer("Conferir lançamentos?"))
                using (Form_ModoConferencia fmc = new Form_ModoConferencia(
                                    this.m_db, this.m_docTipoRecord,this.m_tercRecord))
                {
                    fmc.ShowDialog();
                    // TipoConf is read after the dialog closes, however it was closed.
                    confMode=fmc.TipoConf;
                }

            // Initializing here rather than in the constructor lets the chosen conference mode
            // reach the entry control.
            this.m_CtrlLancamento.Init(this.m_db,this.m_docTipoRecord,this.m_doc ,confMode,this.m_ctx);

            this.m_CtrlLancamento.m_CtrlSmartGrid.Refresh();
        }


        #endregion

        #region ComponentMehtods
        /// <summary>
        /// Inicializa controlos
        /// </summary>
        private void InitComponent()
        {
            // Only the order-settlement and forced-settlement items stay under Regularizações.
            this.m_cmnuL_Regularizacao.MenuItems.Remove(this.m_cmnuL_RegLanc);
            // Passes the base toolbars, the keyboard panel and the tab control to the base
            // SetChildIndex in this order.
            this.SetChildIndex(new Control[]{this.m_tBarWinMenuTop,this.m_tBarWinMenuBottom,this.m_PnKB,this.m_tbP});
            this.SetLeftBottomItem("m_opt", "Opções");
            // The form opens on the entries tab. The handler is attached afterwards, so this
            // assignment does not run m_tbP_SelectedIndexChanged or reload the header.
            this.m_tbP.SelectedIndex = (int)TabIdx.Lan;
            this.m_tbP.SelectedIndexChanged += new EventHandler(m_tbP_SelectedIndexChanged);
        }
        #endregion

        #region LoadContext
        /// <summary>
        /// LoadContext(): Carrega os separadores de acordo com o contexto
        /// </summary>
        void LoadContext()
        {
            // Runs after InitializeComponent; both pages are added there and are only hidden here
            // when the type lacks support.
            this.m_tbP_CDU.Visible = this.m_docTipoRecord.HasCDUDoc();
            this.m_tbP_Sign.Visible = this.m_docTipoRecord.SuportHandDigitalSign();
        }
        #endregion

        #region m_tBarWinMenuBottom_ItemEntered
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no toolbar item is selected, so there is nothing to handle.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            switch ((TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex)
            {
                case TBarBottom.iLeft:
                    // The third-party tab has no menu and falls through; its left icon is hidden
                    // anyway by m_tbP_SelectedIndexChanged.
                    switch ((TabIdx)this.m_tbP.SelectedIndex)
                    {
                        case TabIdx.Hdr:
                        case TabIdx.CDU:
                            // The CDU tab shares the header menu. The counts passed (2, 5 and 2)
                            // equal the top-level item counts of the header, entry and signature
                            // menus.
                            this.ShowCtxMenu(this.m_CMnuHdr, 2, 0);
                            break;
                        case TabIdx.Lan:
                            this.ShowCtxMenu(this.m_CMnuLan, 5, 0);
                            break;
                        case TabIdx.Sign:
                            this.ShowCtxMenu(this.m_CMnuSign,2,0);
                            break;
                    }
                    break;
                // The right item does nothing on this form; every other item falls through to the
                // base handler.
                case TBarBottom.iRight:
                    break;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        #endregion

        #region EvtTabPg

        /// <summary>
        /// Evento SelectedIndexChanged do TabControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_tbP_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((TabIdx)this.m_tbP.SelectedIndex)
            {
                // Each time the header tab is shown, its total is recalculated and then reloaded,
                // so entry edits appear in the header.
                case TabIdx.Hdr:
                    this.m_CtrlDvDocumento.CalculaTotal();
                    this.m_CtrlDvDocumento.Reload();
                    this.ShowTbarBottomIcon(TBarBottom.iRight, false);
                    this.ShowTbarBottomIcon(TBarBottom.iKB, true);
                    this.ShowTbarBottomIcon(TBarBottom.iLeft, true);
                    break;
                case TabIdx.Lan:
                    this.ShowTbarBottomIcon(TBarBottom.iRight, false);
                    this.ShowTbarBottomIcon(TBarBottom.iKB, true);
                    this.ShowTbarBottomIcon(TBarBottom.iLeft, true);
                    break;
                // The third-party tab hides all three bottom icons, the signature tab hides only
                // the keyboard, and the right icon is hidden on every tab.
                case TabIdx.Ter:
                    this.ShowTbarBottomIcon(TBarBottom.iRight, false);
                    this.ShowTbarBottomIcon(TBarBottom.iKB, false);
                    this.ShowTbarBottomIcon(TBarBottom.iLeft, false);
                    break;
                case TabIdx.Sign:
                    this.ShowTbarBottomIcon(TBarBottom.iRight, false);
                    this.ShowTbarBottomIcon(TBarBottom.iKB, false);
                    this.ShowTbarBottomIcon(TBarBottom.iLeft, true);
                    break;
                case TabIdx.CDU:
                    this.ShowTbarBottomIcon(TBarBottom.iRight, false);
                    this.ShowTbarBottomIcon(TBarBottom.iKB, true);
                    this.ShowTbarBottomIcon(TBarBottom.iLeft, true);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region MenuItens

        #region ContMnuHeader
        
        /// <summary>
        /// Evento popup do menu do header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_CMnuHdr_Popup(object sender, EventArgs e)
        {
            // Fixed on every popup: bulk forced settlement is always disabled and document update
            // is always enabled.
            this.m_cmnuH_ForcRegAll.Enabled=false;
            this.m_cmnuH_Update.Enabled=true;
        }

        /// <summary>
        /// Evento Cick do sub-menu do menu do Header
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuH_UpdateHeader_Click(object sender, EventArgs e)
        {
            // Writes the header changes and then reloads them into the control; the result of
            // Actualizar is not checked here.
            this.m_CtrlDvDocumento.Actualizar();
            this.m_CtrlDvDocumento.Reload();
        }

        private void m_cmnuH_ForcRegAll_Click(object sender, EventArgs e)
        {
        }

        #endregion
        
        #region ContMenuSign

        /// <summary>
        /// Eveno Popup do menu da assinatura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CMnuSign_Popup(object sender, EventArgs e)
        {
            // Same test as the signature tab's visibility in LoadContext, so both items are
            // enabled whenever that tab can be reached.
            this.m_cmnuS_Clear.Enabled=this.m_docTipoRecord.SuportHandDigitalSign();
            this.m_cmnuS_Save.Enabled = this.m_cmnuS_Clear.Enabled;
        }

        /// <summary>
        /// Evento clique do sub-menu gravar da assinatura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuS_SignSave_Click(object sender, EventArgs e)
        {
            // A message appears only on success; exceptions are reported inside
            // SaveSignatureImage.
            if (this.SaveSignatureImage())
                MsgBox.Info("A assinatura foi actualizada.");
        }

        /// <summary>
        /// Evento click do sub-menu da assinatura.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuS_SignClear_Click(object sender, EventArgs e)
        {
            this.ClearSignatureImage();
        }

        /// <summary>
        /// ClearSignatureImage(): CLimpa somente a assinatura digital
        /// </summary>
        /// <returns></returns>
        bool ClearSignatureImage()
        {
            bool status=false;
            // Clears both the ink box and the record's image before persisting, so the screen and
            // the record agree.
            this.m_SignImgBox.Clear();
            this.m_doc.Record.HandSignImage=null;
            // Actualizar on the header control is what persists the cleared image; its result
            // becomes the return value.
            status=this.m_CtrlDvDocumento.Actualizar();
            return status;
        }

        /// <summary>
        /// SaveSignatureImage(): Grava a assinatura actualmente desenhada na imagem.
        /// </summary>
        /// <returns></returns>
        bool SaveSignatureImage()
        {
            bool status=false;
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // The drawing is written into an in-memory stream, and the stream's buffer becomes
                // the record's image, persisted through the header control.
                this.m_SignImgBox.Save(ms, 0, false);
                this.m_doc.Record.HandSignImage = ms.GetBuffer();
                status=this.m_CtrlDvDocumento.Actualizar();
            }
            catch (Exception e)
            {
                // Any exception, including one from Actualizar, is shown to the user and leaves
                // status false.
                MsgBox.Err(e.Message);
            }
            return status;
        }

        #endregion

        #region ContMenuLancamento
        /// <summary>
        /// Evento do menu contex do dataGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_CMnuLan_Popup(object sender, EventArgs e)
        {
            // The entry row is the last grid row when inserting or editing, and there is none in
            // other contexts. With 4 rows and an entry row, rows 0 to 2 enable delete, edit, info
            // and settlements, and only row 3 enables item search. An active index of -1 enables
            // none of them.
            int activerow = this.m_CtrlLancamento.m_CtrlSmartGrid.ActiveRowIndex;
            int inputrow = this.m_CtrlLancamento.IdxRowInput;

            // Reset on every popup, so a context left from an earlier row cannot be used by the
            // click handler.
            this.m_cmnuL_ForcRegLan.Enabled=false;
            this.m_regFCtx=RegFCxt.None;
            this.m_cmnuL_Delete.Enabled
                = this.m_cmnuL_Detail.Enabled
                = this.m_cmnuL_Info.Enabled =this.m_cmnuL_Regularizacao.Enabled
                = activerow >= 0 && activerow < inputrow;

            this.m_cmnuL_FindArt.Enabled = activerow == inputrow;

            // This is a default for order settlement and is overwritten when a row is selected.
            this.m_cmnuL_RegEncomenda.Enabled=!this.m_docTipoRecord.IsDocEncomenda() && this.m_doc.ConferirLancamentos();

            LanRec lanrec =this.m_CtrlLancamento.GetSelectedRow();
            if (lanrec != null)
            {
                // Example: a row without settlement enables order settlement, enables forcing if
                // GerarLanIrregulares is true, and sets Forcar. A forced row enables the item with
                // the cancel text and sets Anular. A row with a normal settlement disables both
                // and leaves None.
                this.m_cmnuL_RegEncomenda.Enabled = !lanrec.HasRegularizacao() && !lanrec.HasRegForcada();
                if (this.m_cmnuL_RegEncomenda.Enabled)
                {
                    // The text is restored here because an earlier popup on a forced row may have
                    // changed it.
                    this.m_cmnuL_ForcRegLan.Text="Forçar regularização";
                    this.m_cmnuL_ForcRegLan.Enabled=this.m_docTipoRecord.GerarLanIrregulares();
                    this.m_regFCtx=this.m_cmnuL_ForcRegLan.Enabled?RegFCxt.Forcar:RegFCxt.None;
                }
                else if (lanrec.HasRegForcada())
                {
                    this.m_cmnuL_ForcRegLan.Text="Anular regularização forçada";
                    this.m_cmnuL_ForcRegLan.Enabled=true;
                    this.m_regFCtx=RegFCxt.Anular;
                }
                
            }
            else
            {
                // With no selected row, only item search can stay enabled, and only when the
                // active row is the entry row.
                this.m_cmnuL_ForcRegLan.Enabled=false;
                this.m_cmnuL_RegEncomenda.Enabled=false;
                this.m_cmnuL_Info.Enabled = false;
                this.m_cmnuL_Delete.Enabled = false;
                this.m_cmnuL_Detail.Enabled = false;
            }
        }

        private void m_cmnuL_ForcRegLan_Click(object sender, EventArgs e)
        {
            // Acts on the context computed by the last m_CMnuLan_Popup; None shows an error
            // message.
            switch(this.m_regFCtx)
            {
                case RegFCxt.Forcar:
                    this.m_CtrlLancamento.ForcarRegularizacao();
                    break;
                case RegFCxt.Anular:
                    this.m_CtrlLancamento.AnularRegularizacaoForcada();
                    break;
                default:
                    MsgBox.Info("Forçar/Anular regularização:Contexto inválido.");
                    break;
            }
        }

        /// <summary>
        /// Evento Click do sub-menu editar registo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuL_Detail_Click(object sender, EventArgs e)
        {
            // Opens the detail view of the selected entry through the entry control.
            this.m_CtrlLancamento.ViewDetailLancamento();
        }

        /// <summary>
        /// Evento click do sub-menu regularizar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuL_RegEncomenda_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento Click do sub-menu apagar lançamento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuL_DeleteLan_Click(object sender, EventArgs e)
        {
            // Deletion of the selected row is left entirely to the entry control.
            this.m_CtrlLancamento.DeleteRow(true);
        }

        /// <summary>
        /// Evento click do sub-menu: iniciar pesquisa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuL_FindArt_Click(object sender, EventArgs e)
        {
            // Article list opened with the article-code filter preselected and left changeable by
            // the user.
            using (Form_ListTableData f = new Form_ListTableData(this.m_db, Ctx.MinhasEncomendas
                                        , CtrlAdvListTableData.TableTemplate.Artigo))
            {
                f.m_filter = CtrlAdvListTableData.CboxIndex.ArtCodArt;
                f.m_lockfilter = false;
                f.ShowDialog();
                // The chosen article's code is put into the grid's editing box, and Enter is sent
                // so the grid processes it like typed input.
                if (f.DialogResult == DialogResult.OK && f.SelectedRow != null)
                {
                    ArtRec adrec = f.SelectedRow as ArtRec;
                    this.m_CtrlLancamento.m_CtrlSmartGrid.EditingTextBox.Text = adrec.CodArt;
                    Keyboard.SendKey(Keyboard.KEY.ENTER);
                }
            }
        }

        /// <summary>
        /// Evento click do sub-menu: Informação do registo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmnuL_Info_Click(object sender, EventArgs e)
        {
            // Shows the entry control's information view for the selected entry.
            this.m_CtrlLancamento.ViewInfoLancamento();
        }
        #endregion

        #endregion
    }
}
