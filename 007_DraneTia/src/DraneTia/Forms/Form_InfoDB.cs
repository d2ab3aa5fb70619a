/*
 * Shows a read-only screen of row counts for the working database's tables. The constructor builds
 * the designer layout, applies the shared form ergonomics, stores the database handle and then
 * fills every value item through SetInfo. SetInfo runs one scalar COUNT query per table and writes
 * the number as text into the matching DetailView item. The counts are read once at construction,
 * so the screen does not change after that until a new form is created.
 */
using System;
using System.Drawing;

using TI_PDA.BD;
using TI_PDA.Util;
using QUAVADEX.Forms;
using Resco.Controls.DetailView;

namespace DraneTia.Forms
{
    /// <summary>
    /// Classe Form_InfoDB
    /// </summary>
    public class Form_InfoDB : Form_Base
    {
        #region Componentes do Form
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dtv;
        private Resco.Controls.DetailView.Item m_Sep1;
        private Resco.Controls.DetailView.Item m_Hdr1;
        private Item m_tB_Art;
        private Item m_tB_UnL;
        private Item m_tB_ArtAgr;
        private Item m_tB_Terc;
        private Item m_tB_DocFch;
        private Item m_tB_DocLan;
        private Item m_tB_DocLanAgr;
        private Item m_tB_MPag;
        private Item m_tB_CPag;
        private Item m_tB_MExp;
        private Item m_tB_TpDoc;
        private Item m_tB_MDesc;
        private Item m_tB_NegccArtCli;
        private Item m_tB_TpDocPoc;
        private Item m_tB_DocLanCC;
        private Item m_tB_EnumDiv;
        private Item m_tB_CDU;
        private Item m_tB_DocObs;
        private Item m_tB_Users;
        private Item m_tB_SitCliente;
        private Item m_tB_AltAddrssCliente;
        private global::Resco.Controls.DetailView.Item m_tB_ArtGroup;
        private global::Resco.Controls.DetailView.Item m_tB_OnlineQry;
        private global::Resco.Controls.DetailView.Item m_tB_LisTblCli;
        private global::Resco.Controls.DetailView.Item m_tB_ListCli;
        private global::Resco.Controls.DetailView.Item m_tB_FormulaMovArt;
        /// <summary>
        /// Last item in the list, with no label and no border; SetInfo never gives it a value.
        /// </summary>
        private Item item1;
        #endregion

        /// <param name="db">db trabalho</param>
        public Form_InfoDB(BD_Base db):base("Info. B.D.")
        {

            // The wait cursor stays up while the counting queries below run, and the default
            // cursor comes back once they finish.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Must run before InitComponent and SetInfo, because both use m_dtv and the items that
            // it creates.
            InitializeComponent();
            InitComponent();

            // Must be set before SetInfo, which runs every query through this handle.
            m_db = db;

            SetInfo();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Database that SetInfo counts rows in; it is passed in by the caller and is not disposed
        /// here.
        /// </summary>
        private BD_Base m_db;


        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; m_db is left to its owner.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Activa botões e campos necessários para o Form de trabalho
        /// </summary>
        private void InitComponent()
        {
            #region Ergonomia do Componentes do Form
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            // Passes the top bar, bottom bar, keyboard panel and detail view in this order so the
            // base form can stack them.
            SetChildIndex(new System.Windows.Forms.Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtv });
            #endregion

        }



        /// <summary>
        /// Each line builds a query from the shared prefix and a table name, takes the first column
        /// as an int and shows it as text. For example, 42 rows in TBL_Art put "42" in the Artigos
        /// item. The queries run one after another on the calling thread.
        /// </summary>
        private void SetInfo()
        {
            // The trailing space matters, because the table name is appended right after FROM.
            string select = "SELECT COUNT (*) FROM ";
            m_tB_Art.Text = m_db.ExecuteScalar<int>(select + "TBL_Art").ToString();
            m_tB_UnL.Text = m_db.ExecuteScalar<int>(select + "TBL_UnL").ToString();
            m_tB_ArtAgr.Text = m_db.ExecuteScalar<int>(select + "TBL_StkAgr").ToString();
            m_tB_Terc.Text = m_db.ExecuteScalar<int>(select + "TBL_Terc").ToString();

            m_tB_DocFch.Text = m_db.ExecuteScalar<int>(select + "TBL_DocFch").ToString();
            m_tB_DocLan.Text = m_db.ExecuteScalar<int>(select + "TBL_DocLan").ToString();
            m_tB_DocLanAgr.Text = m_db.ExecuteScalar<int>(select + "TBL_DocLanAgr").ToString();

            m_tB_MPag.Text = m_db.ExecuteScalar<int>(select + "TBL_MPag").ToString();
            m_tB_CPag.Text = m_db.ExecuteScalar<int>(select + "TBL_CPag").ToString();
            m_tB_MExp.Text = m_db.ExecuteScalar<int>(select + "TBL_MExp").ToString();
            m_tB_TpDoc.Text = m_db.ExecuteScalar<int>(select + "TBL_TpDoc").ToString();
            m_tB_MDesc.Text = m_db.ExecuteScalar<int>(select + "TBL_MatDscnt").ToString();
            m_tB_NegccArtCli.Text = m_db.ExecuteScalar<int>(select + "TBL_Negociacoes").ToString();

            m_tB_TpDocPoc.Text = m_db.ExecuteScalar<int>(select + "TBL_TpDocPoc").ToString();
            m_tB_DocLanCC.Text = m_db.ExecuteScalar<int>(select + "TBL_CtaLan").ToString();
            m_tB_EnumDiv.Text = m_db.ExecuteScalar<int>(select + "TBL_EnumDiversos").ToString();
            m_tB_CDU.Text = m_db.ExecuteScalar<int>(select + "TBL_CDU").ToString();
            m_tB_DocObs.Text = m_db.ExecuteScalar<int>(select + "TBL_DocObs").ToString();
            m_tB_Users.Text = m_db.ExecuteScalar<int>(select + "TBL_Users").ToString();
            m_tB_SitCliente.Text = m_db.ExecuteScalar<int>(select + "TBL_TipoSituacao").ToString();
            m_tB_AltAddrssCliente.Text = m_db.ExecuteScalar<int>(select + "TBL_TercMoradasAlt").ToString();

            m_tB_ArtGroup.Text = m_db.ExecuteScalar<int>(select + "TBL_ArtGroup").ToString();
            m_tB_OnlineQry.Text = m_db.ExecuteScalar<int>(select + "TBL_RemoteQry").ToString();
            // These two table names have no TBL_ prefix; they are used exactly as written.
            m_tB_LisTblCli.Text = m_db.ExecuteScalar<int>(select + "ListTablCli").ToString();
            m_tB_ListCli.Text = m_db.ExecuteScalar<int>(select + "ListCli").ToString();
            m_tB_FormulaMovArt.Text = m_db.ExecuteScalar<int>(select + "TBL_FormulaMovimentacaoArtigo").ToString();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dtv = new Resco.Controls.DetailView.DetailView();
            this.m_Sep1 = new Resco.Controls.DetailView.Item();
            this.m_Hdr1 = new Resco.Controls.DetailView.Item();
            this.m_tB_Art = new Resco.Controls.DetailView.Item();
            this.m_tB_UnL = new Resco.Controls.DetailView.Item();
            this.m_tB_ArtAgr = new Resco.Controls.DetailView.Item();
            this.m_tB_Terc = new Resco.Controls.DetailView.Item();
            this.m_tB_DocFch = new Resco.Controls.DetailView.Item();
            this.m_tB_DocLan = new Resco.Controls.DetailView.Item();
            this.m_tB_DocLanAgr = new Resco.Controls.DetailView.Item();
            this.m_tB_MPag = new Resco.Controls.DetailView.Item();
            this.m_tB_CPag = new Resco.Controls.DetailView.Item();
            this.m_tB_MExp = new Resco.Controls.DetailView.Item();
            this.m_tB_TpDoc = new Resco.Controls.DetailView.Item();
            this.m_tB_MDesc = new Resco.Controls.DetailView.Item();
            this.m_tB_NegccArtCli = new Resco.Controls.DetailView.Item();
            this.m_tB_TpDocPoc = new Resco.Controls.DetailView.Item();
            this.m_tB_DocLanCC = new Resco.Controls.DetailView.Item();
            this.m_tB_EnumDiv = new Resco.Controls.DetailView.Item();
            this.m_tB_CDU = new Resco.Controls.DetailView.Item();
            this.m_tB_DocObs = new Resco.Controls.DetailView.Item();
            this.m_tB_Users = new Resco.Controls.DetailView.Item();
            this.m_tB_SitCliente = new Resco.Controls.DetailView.Item();
            this.m_tB_AltAddrssCliente = new Resco.Controls.DetailView.Item();
            this.m_tB_ArtGroup = new global::Resco.Controls.DetailView.Item();
            this.m_tB_OnlineQry = new global::Resco.Controls.DetailView.Item();
            this.m_tB_LisTblCli = new global::Resco.Controls.DetailView.Item();
            this.m_tB_ListCli = new global::Resco.Controls.DetailView.Item();
            this.m_tB_FormulaMovArt = new global::Resco.Controls.DetailView.Item();
            this.item1 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // m_dtv
            // 
            this.m_dtv.BackColor = System.Drawing.Color.LightGray;
            this.m_dtv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtv.GradientBackColor = new global::Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, global::Resco.Controls.DetailView.FillDirection.LeftToRight);
            this.m_dtv.Items.Add(this.m_Sep1);
            this.m_dtv.Items.Add(this.m_Hdr1);
            this.m_dtv.Items.Add(this.m_tB_Art);
            this.m_dtv.Items.Add(this.m_tB_UnL);
            this.m_dtv.Items.Add(this.m_tB_ArtAgr);
            this.m_dtv.Items.Add(this.m_tB_Terc);
            this.m_dtv.Items.Add(this.m_tB_DocFch);
            this.m_dtv.Items.Add(this.m_tB_DocLan);
            this.m_dtv.Items.Add(this.m_tB_DocLanAgr);
            this.m_dtv.Items.Add(this.m_tB_MPag);
            this.m_dtv.Items.Add(this.m_tB_CPag);
            this.m_dtv.Items.Add(this.m_tB_MExp);
            this.m_dtv.Items.Add(this.m_tB_TpDoc);
            this.m_dtv.Items.Add(this.m_tB_MDesc);
            this.m_dtv.Items.Add(this.m_tB_NegccArtCli);
            this.m_dtv.Items.Add(this.m_tB_TpDocPoc);
            this.m_dtv.Items.Add(this.m_tB_DocLanCC);
            this.m_dtv.Items.Add(this.m_tB_EnumDiv);
            this.m_dtv.Items.Add(this.m_tB_CDU);
            this.m_dtv.Items.Add(this.m_tB_DocObs);
            this.m_dtv.Items.Add(this.m_tB_Users);
            this.m_dtv.Items.Add(this.m_tB_SitCliente);
            this.m_dtv.Items.Add(this.m_tB_AltAddrssCliente);
            this.m_dtv.Items.Add(this.m_tB_ArtGroup);
            this.m_dtv.Items.Add(this.m_tB_OnlineQry);
            this.m_dtv.Items.Add(this.m_tB_LisTblCli);
            this.m_dtv.Items.Add(this.m_tB_ListCli);
            this.m_dtv.Items.Add(this.m_tB_FormulaMovArt);
            this.m_dtv.Items.Add(this.item1);
            this.m_dtv.LabelWidth = 130;
            this.m_dtv.Location = new System.Drawing.Point(0, 0);
            this.m_dtv.Name = "m_dtv";
            this.m_dtv.ScrollbarWidth = 10;
            this.m_dtv.Size = new System.Drawing.Size(240, 320);
            this.m_dtv.TabIndex = 19;
            this.m_dtv.TabStop = false;
            this.m_dtv.TouchScrollDirection = Resco.Controls.DetailView.TouchScrollDirection.Vertical;
            this.m_dtv.TouchScrolling = true;
            this.m_dtv.UseGradient = true;
            // 
            // m_Sep1
            // 
            this.m_Sep1.Height = 0;
            this.m_Sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Sep1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_Sep1.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
            this.m_Sep1.LabelHeight = 3;
            this.m_Sep1.Name = "m_Sep1";
            this.m_Sep1.Style = Resco.Controls.DetailView.RescoItemStyle.OfficeXP;
            // 
            // m_Hdr1
            // 
            this.m_Hdr1.Height = 0;
            this.m_Hdr1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_Hdr1.Label = "Informação das Tabelas";
            this.m_Hdr1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_Hdr1.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.m_Hdr1.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_Hdr1.Name = "m_Hdr1";
            this.m_Hdr1.Style = Resco.Controls.DetailView.RescoItemStyle.OfficeXP;
            // 
            // m_tB_Art
            // 
            this.m_tB_Art.Label = "Artigos:";
            this.m_tB_Art.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Art.LabelWidth = 130;
            this.m_tB_Art.Name = "m_tB_Art";
            this.m_tB_Art.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_UnL
            // 
            this.m_tB_UnL.Label = "Uni. Logística:";
            this.m_tB_UnL.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_UnL.LabelWidth = 130;
            this.m_tB_UnL.Name = "m_tB_UnL";
            this.m_tB_UnL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_ArtAgr
            // 
            this.m_tB_ArtAgr.Label = "Artigos Agr:";
            this.m_tB_ArtAgr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_ArtAgr.LabelWidth = 130;
            this.m_tB_ArtAgr.Name = "m_tB_ArtAgr";
            this.m_tB_ArtAgr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_Terc
            // 
            this.m_tB_Terc.Label = "Terceiros:";
            this.m_tB_Terc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Terc.LabelWidth = 130;
            this.m_tB_Terc.Name = "m_tB_Terc";
            this.m_tB_Terc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_DocFch
            // 
            this.m_tB_DocFch.Label = "DocFch:";
            this.m_tB_DocFch.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_DocFch.LabelWidth = 130;
            this.m_tB_DocFch.Name = "m_tB_DocFch";
            this.m_tB_DocFch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_DocLan
            // 
            this.m_tB_DocLan.Label = "DocLan:";
            this.m_tB_DocLan.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_DocLan.LabelWidth = 130;
            this.m_tB_DocLan.Name = "m_tB_DocLan";
            this.m_tB_DocLan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_DocLanAgr
            // 
            this.m_tB_DocLanAgr.Label = "DocLanAgr:";
            this.m_tB_DocLanAgr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_DocLanAgr.LabelWidth = 130;
            this.m_tB_DocLanAgr.Name = "m_tB_DocLanAgr";
            this.m_tB_DocLanAgr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_MPag
            // 
            this.m_tB_MPag.Label = "Meios Pagamento:";
            this.m_tB_MPag.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_MPag.LabelWidth = 130;
            this.m_tB_MPag.Name = "m_tB_MPag";
            this.m_tB_MPag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_CPag
            // 
            this.m_tB_CPag.Label = "Condições Pagamento:";
            this.m_tB_CPag.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_CPag.LabelWidth = 130;
            this.m_tB_CPag.Name = "m_tB_CPag";
            this.m_tB_CPag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_MExp
            // 
            this.m_tB_MExp.Label = "Modo de Expedição:";
            this.m_tB_MExp.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_MExp.LabelWidth = 130;
            this.m_tB_MExp.Name = "m_tB_MExp";
            this.m_tB_MExp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_TpDoc
            // 
            this.m_tB_TpDoc.Label = "Tipo Documento:";
            this.m_tB_TpDoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_TpDoc.LabelWidth = 130;
            this.m_tB_TpDoc.Name = "m_tB_TpDoc";
            this.m_tB_TpDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_MDesc
            // 
            this.m_tB_MDesc.Label = "Matriz Descontos:";
            this.m_tB_MDesc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_MDesc.LabelWidth = 130;
            this.m_tB_MDesc.Name = "m_tB_MDesc";
            this.m_tB_MDesc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_NegccArtCli
            // 
            this.m_tB_NegccArtCli.Label = "Negociações  Art/Cli.:";
            this.m_tB_NegccArtCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_NegccArtCli.LabelWidth = 130;
            this.m_tB_NegccArtCli.Name = "m_tB_NegccArtCli";
            this.m_tB_NegccArtCli.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_TpDocPoc
            // 
            this.m_tB_TpDocPoc.Label = "Tipo Documento C.C.:";
            this.m_tB_TpDocPoc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_TpDocPoc.LabelWidth = 130;
            this.m_tB_TpDocPoc.Name = "m_tB_TpDocPoc";
            this.m_tB_TpDocPoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_DocLanCC
            // 
            this.m_tB_DocLanCC.Label = "DocLan C.Corrente:";
            this.m_tB_DocLanCC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_DocLanCC.LabelWidth = 130;
            this.m_tB_DocLanCC.Name = "m_tB_DocLanCC";
            this.m_tB_DocLanCC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_EnumDiv
            // 
            this.m_tB_EnumDiv.Label = "Enum Diversos:";
            this.m_tB_EnumDiv.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_EnumDiv.LabelWidth = 130;
            this.m_tB_EnumDiv.Name = "m_tB_EnumDiv";
            this.m_tB_EnumDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_CDU
            // 
            this.m_tB_CDU.Label = "CDU´s:";
            this.m_tB_CDU.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_CDU.LabelWidth = 130;
            this.m_tB_CDU.Name = "m_tB_CDU";
            this.m_tB_CDU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_DocObs
            // 
            this.m_tB_DocObs.Label = "Doc Obs:";
            this.m_tB_DocObs.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_DocObs.LabelWidth = 130;
            this.m_tB_DocObs.Name = "m_tB_DocObs";
            this.m_tB_DocObs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_Users
            // 
            this.m_tB_Users.Label = "Utilizadores:";
            this.m_tB_Users.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Users.LabelWidth = 130;
            this.m_tB_Users.Name = "m_tB_Users";
            this.m_tB_Users.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_SitCliente
            // 
            this.m_tB_SitCliente.Label = "Situação Cliente:";
            this.m_tB_SitCliente.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_SitCliente.LabelWidth = 130;
            this.m_tB_SitCliente.Name = "m_tB_SitCliente";
            this.m_tB_SitCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_AltAddrssCliente
            // 
            this.m_tB_AltAddrssCliente.Label = "Moradas Alt. Cliente:";
            this.m_tB_AltAddrssCliente.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_AltAddrssCliente.LabelWidth = 130;
            this.m_tB_AltAddrssCliente.Name = "m_tB_AltAddrssCliente";
            this.m_tB_AltAddrssCliente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_ArtGroup
            // 
            this.m_tB_ArtGroup.Label = "Grupo Artigos:";
            this.m_tB_ArtGroup.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_ArtGroup.LabelWidth = 130;
            this.m_tB_ArtGroup.Name = "m_tB_ArtGroup";
            this.m_tB_ArtGroup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_OnlineQry
            // 
            this.m_tB_OnlineQry.Label = "Queries Online:";
            this.m_tB_OnlineQry.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_OnlineQry.LabelWidth = 130;
            this.m_tB_OnlineQry.Name = "m_tB_OnlineQry";
            this.m_tB_OnlineQry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_LisTblCli
            // 
            this.m_tB_LisTblCli.Label = "Lista tbl clientes:";
            this.m_tB_LisTblCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_LisTblCli.LabelWidth = 130;
            this.m_tB_LisTblCli.Name = "m_tB_LisTblCli";
            this.m_tB_LisTblCli.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_ListCli
            // 
            this.m_tB_ListCli.Label = "Lista clientes:";
            this.m_tB_ListCli.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_ListCli.LabelWidth = 130;
            this.m_tB_ListCli.Name = "m_tB_ListCli";
            this.m_tB_ListCli.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_FormulaMovArt
            // 
            this.m_tB_FormulaMovArt.Label = "Formulas Movimentação Art.:";
            this.m_tB_FormulaMovArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_FormulaMovArt.LabelWidth = 130;
            this.m_tB_FormulaMovArt.Name = "m_tB_FormulaMovArt";
            this.m_tB_FormulaMovArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // item1
            // 
            this.item1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.item1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.item1.LabelWidth = 130;
            this.item1.Name = "item1";
            this.item1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Form_InfoDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dtv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_InfoDB";
            this.Text = "Info. B.D";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
