// ----------------------------------------------------------------------------
using System;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Windows.Forms;

using pt.belsavia.mobile.lib.Util;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using Resco.Controls.DetailView;
using Resco.Controls.AdvancedList;
using TI_PDA.Msg;
using TBL = TI_PDA.BD.TBL;

namespace DraneTia.Forms
{
    // ------------------------------------------------------------------------
    public partial class Form_Print : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// Chooses which menu links LoadView shows and which branch m_dvFactEmAbertoTerc_Clicked
        /// takes; the values are fixed explicitly as bytes 0 to 3.
        /// </summary>
        public enum Categ : byte { Doc = 0, CC = 1, Art = 2, Terc = 3 }
        // --------------------------------------------------------------------
        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Container for all eight menu links, added in a fixed order in InitializeComponent;
        /// LoadView changes only each link's visibility, never the order.
        /// </summary>
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemLink m_dvPiDocListagem;
        /// <summary>
        /// This link appears in both the CC and the Terc menus, so its click handler checks m_cat
        /// to decide between an all-documents screen and a flow for one chosen client.
        /// </summary>
        private Resco.Controls.DetailView.ItemLink m_dvFactEmAbertoTerc;
        private Resco.Controls.DetailView.ItemLink m_dvPiFolhaCaixa;
        private Resco.Controls.DetailView.ItemLink m_dvPiStockDisponivel;
        private Resco.Controls.DetailView.ItemLink m_dvPiDoc; // Impressao de documentos
        private Resco.Controls.DetailView.ItemLink m_dvFact; // Impressao de faturas
        /// <summary>
        /// Despite its name, this link is labelled as a stock movement extract, and its handler
        /// prints through PrintGuiaTransporte with the GUIA_CIRCULACAO.DEF layout.
        /// </summary>
        private Resco.Controls.DetailView.ItemLink m_dvPiGuiaTransp;
        private Resco.Controls.DetailView.ItemLink m_dvMovDiario;
        /// <summary>
        /// Set once by the constructor; LoadView and m_dvFactEmAbertoTerc_Clicked read it
        /// afterwards, and nothing else in the form changes it.
        /// </summary>
        private Categ m_cat;
        #endregion
        // --------------------------------------------------------------------
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The usual dispose pattern: the designer container is released only on an explicit
            // Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form still runs its own cleanup, whether or not components was null.
            base.Dispose(disposing);
        }
        #endregion
        // --------------------------------------------------------------------
        #region InitializeComponent
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dvPiDocListagem = new Resco.Controls.DetailView.ItemLink();
            this.m_dvFactEmAbertoTerc = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiFolhaCaixa = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiStockDisponivel = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiDoc = new Resco.Controls.DetailView.ItemLink();
            this.m_dvFact = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiGuiaTransp = new Resco.Controls.DetailView.ItemLink();
            this.m_dvMovDiario = new Resco.Controls.DetailView.ItemLink();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_dvPiDocListagem);
            this.m_dv.Items.Add(this.m_dvFactEmAbertoTerc);
            this.m_dv.Items.Add(this.m_dvPiFolhaCaixa);
            this.m_dv.Items.Add(this.m_dvPiStockDisponivel);
            this.m_dv.Items.Add(this.m_dvPiDoc);
            this.m_dv.Items.Add(this.m_dvFact);
            this.m_dv.Items.Add(this.m_dvPiGuiaTransp);
            this.m_dv.Items.Add(this.m_dvMovDiario);
            this.m_dv.LabelWidth = 0;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.Tag = "";
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_dvPiDocListagem
            // 
            this.m_dvPiDocListagem.ButtonLike = true;
            this.m_dvPiDocListagem.Height = 20;
            this.m_dvPiDocListagem.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvPiDocListagem.LabelHeight = 10;
            this.m_dvPiDocListagem.Name = "m_dvPiDocListagem";
            this.m_dvPiDocListagem.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
            this.m_dvPiDocListagem.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvPiDocListagem.Text = "Listagem de documentos";
            this.m_dvPiDocListagem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvFactEmAbertoTerc
            // 
            this.m_dvFactEmAbertoTerc.ButtonLike = true;
            this.m_dvFactEmAbertoTerc.Height = 20;
            this.m_dvFactEmAbertoTerc.LabelHeight = 10;
            this.m_dvFactEmAbertoTerc.Name = "m_dvFactEmAbertoTerc";
            this.m_dvFactEmAbertoTerc.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvFactEmAbertoTerc.Text = "Faturas em aberto";
            this.m_dvFactEmAbertoTerc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvPiFolhaCaixa
            // 
            this.m_dvPiFolhaCaixa.ButtonLike = true;
            this.m_dvPiFolhaCaixa.Height = 20;
            this.m_dvPiFolhaCaixa.LabelHeight = 10;
            this.m_dvPiFolhaCaixa.Name = "m_dvPiFolhaCaixa";
            this.m_dvPiFolhaCaixa.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvPiFolhaCaixa.Text = "Folha de caixa";
            this.m_dvPiFolhaCaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvPiStockDisponivel
            // 
            this.m_dvPiStockDisponivel.ButtonLike = true;
            this.m_dvPiStockDisponivel.Height = 20;
            this.m_dvPiStockDisponivel.LabelHeight = 10;
            this.m_dvPiStockDisponivel.Name = "m_dvPiStockDisponivel";
            this.m_dvPiStockDisponivel.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvPiStockDisponivel.Text = "Stock Disponível";
            this.m_dvPiStockDisponivel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvPiDoc
            // 
            this.m_dvPiDoc.ButtonLike = true;
            this.m_dvPiDoc.Height = 20;
            this.m_dvPiDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvPiDoc.LabelHeight = 10;
            this.m_dvPiDoc.Name = "m_dvPiDoc";
            this.m_dvPiDoc.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
            this.m_dvPiDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvPiDoc.Text = "Documento";
            this.m_dvPiDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvFact
            // 
            this.m_dvFact.ButtonLike = true;
            this.m_dvFact.Height = 20;
            this.m_dvFact.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvFact.LabelHeight = 10;
            this.m_dvFact.Name = "m_dvFact";
            this.m_dvFact.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvFact.Text = "Fatura";
            this.m_dvFact.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvPiGuiaTransp
            // 
            this.m_dvPiGuiaTransp.ButtonLike = true;
            this.m_dvPiGuiaTransp.Height = 20;
            this.m_dvPiGuiaTransp.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvPiGuiaTransp.LabelHeight = 10;
            this.m_dvPiGuiaTransp.Name = "m_dvPiGuiaTransp";
            this.m_dvPiGuiaTransp.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvPiGuiaTransp.Text = "Extrato Movimentação Stock";
            this.m_dvPiGuiaTransp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvMovDiario
            // 
            this.m_dvMovDiario.ButtonLike = true;
            this.m_dvMovDiario.Height = 20;
            this.m_dvMovDiario.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvMovDiario.LabelHeight = 10;
            this.m_dvMovDiario.Name = "m_dvMovDiario";
            this.m_dvMovDiario.Style = Resco.Controls.DetailView.RescoItemStyle.Decorated;
            this.m_dvMovDiario.Text = "Movimentos Diários";
            this.m_dvMovDiario.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Form_Print
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Print";
            this.Text = "Form_Print";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion
        // -------------------------------------- ------------------------------
        #region Constructors
        public Form_Print(Categ cat)
        {
            // The designer controls must exist first, because InitComponent attaches handlers to
            // them and reorders them.
            InitializeComponent();
            // Handlers are attached here, and only from the constructor, so each link fires its
            // handler once per click; another call would attach a second copy.
            InitComponent();
            // m_cat has to be stored before LoadView, because LoadView switches on it.
            m_cat = cat;
            // Runs last, so the visibility it sets for this category is what the user first sees.
            LoadView();
        }

        /// <summary>
        /// Inicializar componentes
        /// </summary>
        private void InitComponent()
        {
            // ----------------------------------------------------------------
            HideTBarWinMenuBottomKBIcon();
            // Removes the bottom toolbar icons, because this menu form uses the links in m_dv for
            // all its actions.
            HideTBarWinMenuBottomRightIcon();
            HideTBarWinMenuBottomLeftIcon();
            // Bring controls to front
            this.SetChildIndex(new System.Windows.Forms.Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });

            // ------------------------------------------------------------
            // Eventos dos acontecimentos
            // ------------------------------------------------------------
            m_dvPiFolhaCaixa.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvPiFolhaCaixa_Clicked);
            // Each of the eight links gets its own handler; a link can still be clicked only while
            // LoadView leaves it visible.
            m_dvPiStockDisponivel.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvPiStockDisponivel_Clicked);
            m_dvPiDocListagem.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvPiDocListagem_Clicked);
            m_dvFactEmAbertoTerc.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvFactEmAbertoTerc_Clicked);
            m_dvPiDoc.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvPiDoc_Clicked);
            m_dvFact.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvFact_Clicked);
            m_dvPiGuiaTransp.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvPiGuiaTransp_Clicked);
            m_dvMovDiario.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvMovDiario_Clicked);

        }

        /// <summary>
        /// Carregar opções do menu
        /// </summary>
        private void LoadView()
        {
            // Every case sets all eight links, so the chosen category fully decides the menu. For
            // example, Categ.Art shows only Stock Disponível and the stock movement extract. No
            // case shows m_dvPiDoc or m_dvFact. The default branch changes neither the title nor
            // any link.
            switch (m_cat)
            {
                // Document menu: only the date-based document listing is shown.
                case Categ.Doc:
                    m_iTitle.Text = "Impressão Documentos";
                    m_dvPiDocListagem.Visible = true;
                    m_dvPiDoc.Visible = false;
                    m_dvPiFolhaCaixa.Visible = false;
                    m_dvFact.Visible = false;
                    m_dvPiStockDisponivel.Visible = false;
                    m_dvPiGuiaTransp.Visible = false;
                    m_dvFactEmAbertoTerc.Visible = false;
                    m_dvMovDiario.Visible = false;
                    break;
                // Current-account menu: the cash sheet and the open-invoices link.
                case Categ.CC:
                    m_iTitle.Text = "Impressão C.Correntes";
                    m_dvPiDocListagem.Visible = false;
                    m_dvPiDoc.Visible = false;
                    m_dvPiFolhaCaixa.Visible = true;
                    m_dvFact.Visible = false;
                    m_dvPiStockDisponivel.Visible = false;
                    m_dvPiGuiaTransp.Visible = false;
                    m_dvFactEmAbertoTerc.Visible = true;
                    m_dvMovDiario.Visible = false;
                    break;
                // Articles menu: available stock and the stock movement extract.
                case Categ.Art:
                    m_iTitle.Text = "Impressão Artigos";
                    m_dvPiDocListagem.Visible = false;
                    m_dvPiDoc.Visible = false;
                    m_dvPiFolhaCaixa.Visible = false;
                    m_dvFact.Visible = false;
                    m_dvPiStockDisponivel.Visible = true;
                    m_dvPiGuiaTransp.Visible = true;
                    m_dvFactEmAbertoTerc.Visible = false;
                    m_dvMovDiario.Visible = false;
                    break;
                // Client menu: the open-invoices link, which takes the per-client branch here, and
                // daily movements.
                case Categ.Terc:
                    m_iTitle.Text = "Impressão Clientes";
                    m_dvPiDocListagem.Visible = false;
                    m_dvPiDoc.Visible = false;
                    m_dvPiFolhaCaixa.Visible = false;
                    m_dvFact.Visible = false;
                    m_dvPiStockDisponivel.Visible = false;
                    m_dvPiGuiaTransp.Visible = false;
                    m_dvFactEmAbertoTerc.Visible = true;
                    m_dvMovDiario.Visible = true;
                    break;
                default:
                    break;
            }
        }
        #endregion
        // ------------------------------------------------------------------------
        #region Métodos dos Eventos
        private void m_dvMovDiario_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // All prompting, including the confirmation and the date choice, happens inside
            // PrintMovDiario.
            PrintMovDiario();
        }

        /// <summary>
        /// Imprimir listagem de documentos escolhindo data
        /// </summary>
        private void m_dvPiDocListagem_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // PrintListagemDocumentos asks for a single date and prints the documents listing for
            // it.
            PrintListagemDocumentos();
        }

        /// <summary>
        /// Imprimir a folha de um dia de caixa por datas seleccionada 
        /// </summary>
        private void m_dvPiFolhaCaixa_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // PrintFolhaCaixa asks for a posting date and prints that day's cash sheet.
            PrintFolhaCaixa();
        }

        /// <summary>
        /// Imprimir os documentos em aberto para todos os clientes dependendo do que se escolheu no menu
        /// </summary>
        private void m_dvFactEmAbertoTerc_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // Holds the chosen end date in the long form produced by ToLong; both branches fill it
            // before it is used.
            long dtE = 0;

            // When m_cat is neither CC nor Terc, nothing happens, because neither branch runs.
            if (m_cat == Categ.CC)
            {
                // The database object is created before the date prompt, so a cancelled prompt
                // returns inside the using and it is disposed without ever being opened.
                using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
                {
                    // Date-type prompt, so its Result is expected to be a DateTime for the cast
                    // below.
                    using (Form_PolymorphicInput popup = new Form_PolymorphicInput(
                        this, "Data Final", Form_PolymorphicInput.TpPesquisa.TP_PESQUISA_DATA))
                    {
                        if (popup.ShowDialog() == DialogResult.OK)
                        {
                            // Converts the chosen date to the long form used by the queries and
                            // the screen.
                            dtE = ((DateTime)popup.Result).ToLong();
                        }
                        else
                        {
                            // Cancelling the date prompt stops the flow before any connection is
                            // opened.
                            return;
                        }
                    }
                    // The connection and transaction are opened only after a date is chosen, and
                    // only in this order, for the screen that follows.
                    bd.OpenConnection();
                    bd.BeginTransaction();

                    // Passes 0 where the client branch passes the chosen client's id, together
                    // with the end date and the window title.
                    using (Form_DocCCLan frm = new Form_DocCCLan(bd, 0, 0, dtE, "Documentos em aberto"))
                    {
                        // The call blocks until the screen closes, so the transaction spans the
                        // whole time the screen is open.
                        frm.ShowDialog();
                    }
                    // The transaction is closed with false once the screen returns, however the
                    // user closed it.
                    bd.EndTransaction(false);
                }
            }
            else if (m_cat == Categ.Terc)
            {
                // -------------------------------
                // Escolher cliente para imprimir
                // -------------------------------
                long aiterc = 0;
                // Opens the client list in pick mode; aiterc stays 0 unless the user confirms a
                // client.
                using (Form_Terceiros frmTerc = new Form_Terceiros(QUAVADEX.Forms.Form_Base.Ctx.Pick))
                {
                    if (frmTerc.ShowDialog() == DialogResult.OK)
                        aiterc = frmTerc.Cli.AiCli;
                }
                // Se nao escolher cliente, run away!
                if (aiterc == 0)
                    return;

                // Asked only after a client has been chosen, so that declining here also ends the
                // flow.
                if (!MsgBox.YesAnswer(
                    "Imprimir a listagem de Conta Corrente de documentos em aberto para o cliente seleccionado?"))
                    return;

                // Same end-date prompt as the CC branch; cancelling it ends the flow before any
                // database work.
                using (Form_PolymorphicInput popup = new Form_PolymorphicInput(
                    this, "Data Final", Form_PolymorphicInput.TpPesquisa.TP_PESQUISA_DATA))
                {
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        dtE = ((DateTime)popup.Result).ToLong();
                    }
                    else
                    {
                        return;
                    }
                }

                // -----------------------------------------------
                // Devera existir pelo menos 1 doc. em aberto para
                // imprimir no visor e na impresssora
                // -----------------------------------------------
                using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
                {
                    // This short-lived connection is used only for the balance check below and is
                    // disposed before the display or print step opens its own.
                    bd.OpenConnection();
                    // Sums the balance of the client's pending documents up to dtE; a total of
                    // zero or less, including a net credit, counts as nothing open and stops both
                    // display and printing.
                    if (bd.ExecuteScalar<decimal>(
                        (TI_PDA.BD.TBL.DocCtaLan.Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(aiterc, dtE)).ToString()) <= 0)
                    {
                        // The return inside the using still disposes the connection.
                        MsgBox.Info("Não existem documentos em aberto.");
                        return;
                    }
                }

                // ----------------------------------------------------
                // Apresentar valores de documentos em aberto do cliente
                // ----------------------------------------------------
                if (MsgBox.YesAnswer("Apresentar no visor do dispositivo?"))
                {
                    // Opens a new connection, since the one used for the balance check has already
                    // been disposed.
                    using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
                    {
                        bd.OpenConnection();
                        // As in the CC branch, the transaction wraps the screen and is closed with
                        // false afterwards.
                        bd.BeginTransaction();

                        // Shows the same screen as the CC branch, limited to the chosen client and
                        // the end date.
                        using (Form_DocCCLan frm = new Form_DocCCLan(bd, aiterc, 0, dtE, "Documentos em aberto"))
                        {
                            frm.ShowDialog();
                        }
                        bd.EndTransaction(false);
                    }
                }
                else
                {
                    // Printing path: the client id and end date chosen above go to the open-items
                    // listing.
                    PrintListagemDocumentosCC(aiterc, dtE);
                }
            }
        }

        /// <summary>
        /// Imprimir a listagem de artigos em stock
        /// </summary>
        private void m_dvPiStockDisponivel_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // PrintArts asks for confirmation and prints the stock listing.
            PrintArts();
        }

        /// <summary>
        /// Imprimir o extrato de movimentação de stock
        /// </summary>
        private void m_dvPiGuiaTransp_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // Prints the stock movement extract through PrintGuiaTransporte.
            PrintGuiaTransporte();
        }

        private void m_dvFact_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
        }

        private void m_dvPiDoc_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
        }

        #endregion
        // ------------------------------------------------------------------------
        #region Methods Printing
        /// <summary>
        /// Imprimir a listagem de artigos em stock
        /// </summary>
        private void PrintArts()
        {
            // The confirmation comes first, so declining never opens the database.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir a listagem de artigos em stock?"))
                return;
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // The connection must be open before the printer object is built, because the
                // printer receives bd and reads through it.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\STK.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Imprimior
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // The print call returns 0 on success; any other value means failure, and the text
                // is taken from LastError.
                if (lprint.PrintListagemArtigos() == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    // Shows the printer's own error text.
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Imprimir o extrato de movimentação de stock
        /// </summary>
        private void PrintGuiaTransporte()
        {
            // Same confirm, open, print, report sequence as PrintArts, with a different layout
            // file and print call.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir o extrato de movimentação de stock?"))
                return;
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Opened before the printer is built, because the printer receives bd.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\GUIA_CIRCULACAO.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Imprimior
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // A result of 0 means the extract printed; the failure text comes from LastError.
                if (lprint.PrintGuiaTrasporte() == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Inprimir a folha de caixa
        /// </summary>
        private void PrintFolhaCaixa()
        {
            // Unlike PrintArts, the date is asked for after the connection is opened, so
            // cancelling the date prompt only disposes an open connection.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir Folha de Caixa?"))
                return;
            // --------------------------------------------------
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Opened before the date prompt and kept open for the print call.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\CAIXA.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Escolher a data da folha de caixa a imprimir
                long dtE = 0;
                // The user picks the one posting date whose cash sheet is printed.
                using (Form_PolymorphicInput popup = new Form_PolymorphicInput(
                    this, "Data de lançamento", Form_PolymorphicInput.TpPesquisa.TP_PESQUISA_DATA))
                {
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen date, in long form, goes straight to
                        // PrintCCorrenteFolhaCaixa.
                        dtE = ((DateTime)popup.Result).ToLong();
                    }
                    else
                    {
                        // Returning here skips the printer entirely, and the using closes the
                        // connection.
                        return;
                    }
                }
                // Imprimior
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // Prints only the chosen day; a nonzero result reports LastError instead of the
                // success message.
                if (lprint.PrintCCorrenteFolhaCaixa(dtE) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Imprimir os movimentos diários
        /// </summary>
        private void PrintMovDiario()
        {
            // Same flow as PrintFolhaCaixa: confirm, open the connection, ask for a date, then
            // print with the MovDiario.DEF layout.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir movimentos diários?"))
                return;
            // --------------------------------------------------
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Stays open across the date prompt so the print call can use it.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\MovDiario.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Escolher a data dos movimentos a imprimir
                long dtE = 0;
                // A single date is chosen, and PrintMovDiario gets it alone.
                using (Form_PolymorphicInput popup = new Form_PolymorphicInput(
                    this, "Data", Form_PolymorphicInput.TpPesquisa.TP_PESQUISA_DATA))
                {
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        dtE = ((DateTime)popup.Result).ToLong();
                    }
                    else
                    {
                        // Cancelling the prompt prints nothing, and the connection is disposed on
                        // return.
                        return;
                    }
                }
                // Imprimior
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // A return of 0 means success; anything else shows LastError.
                if (lprint.PrintMovDiario(dtE) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Prints one current-account document; the layout file is named by the Formulario column
        /// of the document type's TpDocPoc row.
        /// </summary>
        private void PrintCC(long tpdoc, long aidoc)
        {
            // The confirmation comes before any database work.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir a fatura selecionada?"))
                return;

            // Imprimior
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Needed both for the document-type lookup and for the printer.
                bd.OpenConnection();
                // Stays empty unless the type row is found, and the method returns before using it
                // in that case.
                string formulario = string.Empty;

                // Obter a definição do tipo de documento a imprimir
                using (TI_PDA.BD.TBL.DocTpDocPoc docTpDoc = new TI_PDA.BD.TBL.DocTpDocPoc(bd))
                {
                    // The same one-element key is used as both lower and upper bound, so the load
                    // selects only rows equal to tpdoc on the primary key.
                    object[] key = new object[] { tpdoc };
                    docTpDoc.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, key, key);
                    // First returns null when no row matched, meaning tpdoc is not a known type.
                    TI_PDA.BD.TBL.TBLTpDocPoc.Record rDocTpDoc = docTpDoc.First();
                    if (rDocTpDoc == null)
                    {
                        TI_PDA.Msg.MsgBox.Err("Tipo de documento inexistente.");
                        // Returns before any printer is created.
                        return;
                    }
                    // The layout name is read from the type row; for example, a value "X" produces
                    // the path <def dir>\X.DEF below.
                    formulario = rDocTpDoc.Formulario;
                }

                // Nome do documento
                string file_def = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\" + formulario + ".DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // The printer is built with the layout just resolved, so documents of different
                // types print with their own layouts.
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_def, dir_images);

                // The document is passed by aidoc; 0 means success, and anything else shows
                // LastError.
                if (lprint.PrintCC(aidoc) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efectuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Imprimir a listagem de documentos escolhendo data
        /// </summary>
        private void PrintListagemDocumentos()
        {
            // Confirm first, then open the connection, then ask for the date.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir a listagem de documentos?"))
                return;
            // --------------------------------------------------
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Opened before the date prompt; a cancelled prompt disposes it unused.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\LISTDOC.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Escolher a data da listagem
                long dtE = 0;
                // A single document date is chosen for the listing.
                using (Form_PolymorphicInput popup = new Form_PolymorphicInput(
                    this, "Data do documento", Form_PolymorphicInput.TpPesquisa.TP_PESQUISA_DATA))
                {
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        dtE = ((DateTime)popup.Result).ToLong();
                    }
                    else
                    {
                        // Cancelling here ends the method without printing.
                        return;
                    }
                }
                // Imprimior
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // The chosen date is passed as both bounds, so the listing covers exactly that one
                // day.
                if (lprint.PrintListagemDocs(dtE, dtE) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Same flow as PrintCC, but the type is looked up in the TpDoc table and the layout name
        /// comes from its PosDef column.
        /// </summary>
        private void PrintDoc(long tpdoc, long aidoc)
        {
            // The confirmation comes before the database is touched.
            if (!TI_PDA.Msg.MsgBox.YesAnswer("Imprimir o documento selecionado?"))
                return;

            // Imprimior
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Opened for the type lookup and then reused by the printer.
                bd.OpenConnection();
                // Filled from PosDef when the type row exists.
                string formulario = string.Empty;

                // Obter a definição do tipo de documento a imprimir
                using (QUAVADEX.BD.TBL.DocTpDoc docTpDoc = new QUAVADEX.BD.TBL.DocTpDoc(bd))
                {
                    // A single key used as both bounds selects an exact match on the TpDoc primary
                    // key.
                    object[] key = new object[] { tpdoc };
                    docTpDoc.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                    TI_PDA.BD.TBL.TBLTpDoc.Record rDocTpDoc = docTpDoc.First();
                    // No matching row means an unknown type; the error is shown and nothing is
                    // printed.
                    if (rDocTpDoc == null)
                    {
                        TI_PDA.Msg.MsgBox.Err("Tipo de documento inexistente.");
                        return;
                    }
                    // The layout name used to build the .DEF path below.
                    formulario = rDocTpDoc.PosDef;
                }

                // Nome do documento
                string file_def = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\" + formulario + ".DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // The printer is created with the document type's layout.
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_def, dir_images);

                // 0 means the document printed; anything else shows LastError.
                if (lprint.PrintDoc(aidoc) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Imprimir a listagem de documentos em aberto de conta corrente do cliente
        /// </summary>
        /// <param name="aiterc"></param>
        /// <param name="dtE"></param>
        private void PrintListagemDocumentosCC(long aiterc, long dtE)
        {
            // Imprimior
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Here the caller has already confirmed and checked that there is something to
                // print, so no prompt is shown.
                bd.OpenConnection();
                // Nome do documento POS
                string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\LISTCC_DOCS_EM_ABERTO.DEF";
                // Directoria onde se localizam as imagens
                string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                // Uses the fixed open-items layout rather than a per-type layout.
                LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                    bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                // Passes the client, the open-items listing kind, 0, and the end date chosen by
                // the caller; a nonzero result shows LastError.
                if (lprint.PrintListagemCCorrente(
                    aiterc, TelraNix.TipoListagem.EmAberto, 0, dtE) == 0)
                {
                    TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                }
                else
                {
                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                }
            }
        }

        /// <summary>
        /// Imprimir os documentos de um determinado tipo de documentos correspondendo à série escolhida
        /// </summary>
        /// <param name="tpDoc">
        /// Tipo de documento de onde se pretende imprimir
        /// </param>
        /// <param name="nrdocI">
        /// Inicio da sequência a imprimir
        /// </param>
        /// <param name="nrdocF">
        /// Fim da sequência a imprimir
        /// </param>
        private void BatchPrint(long tpDoc, long nrdocI, long nrdocF)
        {
            // A single confirmation covers the whole series, not each document.
            if (!TI_PDA.Msg.MsgBox.YesAnswer(
                "Imprimir o documento?"))
                return;

            // Iniciar contador de documentos
            int impr = 0;

            // One connection serves the type lookup, the header scan and every print call.
            using (BD_Base bd = new QUAVADEX.BD.BD_Base(QUAVADEX.Util.PDARegistry.DBPathFull))
            {
                // Must be open before the table objects and the printer use bd.
                bd.OpenConnection();

                // Obter o formulario a imprimir
                using (QUAVADEX.BD.TBL.DocTpDoc docTpDoc = new QUAVADEX.BD.TBL.DocTpDoc(bd))
                {
                    // An exact-match load on the type's primary key, done the same way as in
                    // PrintDoc.
                    object[] key = new object[] { tpDoc };
                    docTpDoc.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                    // A null result means the type does not exist; the error mentions the series,
                    // and nothing is printed.
                    TI_PDA.BD.TBL.TBLTpDoc.Record rDocTpDoc = docTpDoc.First();
                    if (rDocTpDoc == null)
                    {
                        // Shown before any document is read or printed.
                        TI_PDA.Msg.MsgBox.Err("Serie inexistente.");
                        return;
                    }

                    // Nome do documento POS
                    string file_pos = TI_PDA.Util.PDAConst.GetFormDefDirectory() + "\\" + rDocTpDoc.PosDef + ".DEF";
                    // Directoria onde se localizam as imagens
                    string dir_images = TI_PDA.Util.PDAConst.GetFormImageDirectory();
                    // Built once, with the type's PosDef layout, and reused for every document in
                    // the range.
                    LocalPrintIF.Print lprint = new LocalPrintIF.Print(
                        bd, this.Handle, QUAVADEX.Util.PDARegistry.GetPrinterType(), true, file_pos, dir_images);

                    // Disposed in the finally block below, so the header table is released even if
                    // loading or printing throws.
                    QUAVADEX.BD.TBL.DocHdr docHdr = new QUAVADEX.BD.TBL.DocHdr(bd);
                    // The try covers the load and the whole print loop.
                    try
                    {
                        // The bounds of a composite range on the type-and-number index: from
                        // (tpDoc, nrdocI) to (tpDoc, nrdocF).
                        object[] key1 = new object[] { tpDoc, nrdocI };
                        object[] key2 = new object[] { tpDoc, nrdocF };
                        // Loads the headers within that range of the TpDoc and NrDoc index.
                        docHdr.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, key1, key2);
                        // Cursor for the loop below; null marks the end of the loaded rows.
                        QUAVADEX.BD.TBL.TBLDocHdr.Record rDocHdr = null;

                        // First then Next walk the loaded rows until null is returned.
                        for (rDocHdr = docHdr.First(); rDocHdr != null; rDocHdr = docHdr.Next())
                        {
                            // The type and the number range are checked again for each row, so
                            // only rows inside the requested range are printed. For example, tpDoc
                            // 5 with numbers 10 to 12 prints documents 10, 11 and 12, and impr
                            // ends at 3.
                            if (
                                rDocHdr.TpDoc == tpDoc &&
                                rDocHdr.NrDoc >= nrdocI &&
                                rDocHdr.NrDoc <= nrdocF)
                            {
                                // Each document prints by its internal id, AI_Doc.
                                if (lprint.PrintDoc(rDocHdr.AI_Doc) != 0)
                                {
                                    TI_PDA.Msg.MsgBox.Err(lprint.LastError);
                                    // The first failure stops the batch; documents already printed
                                    // stay printed, and no success message is shown.
                                    return;
                                }
                                // Counts only documents that printed successfully.
                                impr++;
                            }
                        }
                    }
                    finally
                    {
                        // The null check guards the dispose; the finally also runs when the loop
                        // returns early after a print error.
                        if (docHdr != null) docHdr.Dispose();
                    }

                    // If no header matched the range, impr stays 0 and the method ends without any
                    // message.
                    if (impr > 0)
                    {
                        TI_PDA.Msg.MsgBox.Info("Impressão efetuada com sucesso.");
                    }
                }
            }
        }
        #endregion
    }
}
