/*
 * Shows a screen listing how many records each local database table holds. The constructor keeps
 * the caller's connection, builds the DetailView rows and hides several of them. It then runs one
 * COUNT query per table and writes each result into its row's text, all under a wait cursor. Rows
 * are filled even when hidden, so every listed table is queried except for the two rows that are
 * simply set to "0".
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.Controls.DetailView;

using System.Data.SqlServerCe;
using RALTAREL.BD;
using QUAVADEX.Util.DB;

namespace QUAVADEX.Forms
{
	public class Form_InfoTables : Form_Base
	{
        /// <summary>
        /// Supplied by the caller and used only by ShowTableInfo; this class's Dispose does not
        /// release it.
        /// </summary>
        private DBObj m_db;

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Single docked list of label/value rows; each m_tB_ item is one table's count row, shown
        /// in the order the rows are added in InitializeComponent.
        /// </summary>
        private DetailView m_dtv;
		/// <summary>
		/// m_Sep1 and m_Hdr1 are title-style rows: a thin coloured bar, then the heading above the
		/// counts.
		/// </summary>
		private Item m_Sep1;
		private Item m_Hdr1;
        private Resco.Controls.DetailView.Item m_tB_Art;
        private Resco.Controls.DetailView.Item m_tB_UnL;
        private Resco.Controls.DetailView.Item m_tB_ArtAgr;
        private Resco.Controls.DetailView.Item m_tB_Terc;
        private Resco.Controls.DetailView.Item m_tB_DocFch;
        private Resco.Controls.DetailView.Item m_tB_DocLan;
        private Resco.Controls.DetailView.Item m_tB_DocLanAgr;
        private Resco.Controls.DetailView.Item m_tB_MPag;
        private Resco.Controls.DetailView.Item m_tB_CPag;
        private Resco.Controls.DetailView.Item m_tB_MExp;
        private Resco.Controls.DetailView.Item m_tB_TpDoc;
        private Resco.Controls.DetailView.Item m_tB_MDesc;
        private Resco.Controls.DetailView.Item m_tB_NegccArtCli;
        private Resco.Controls.DetailView.Item m_tB_TpDocPoc;
        private Resco.Controls.DetailView.Item m_tB_DocLanCC;
        private Resco.Controls.DetailView.Item m_tB_EnumDiv;
        private Resco.Controls.DetailView.Item m_tB_CDU;
        private Resco.Controls.DetailView.Item m_tB_DocO;
        private Resco.Controls.DetailView.Item m_tB_MRegF;
        private Resco.Controls.DetailView.Item m_tB_SituacaoTerc;
        private Resco.Controls.DetailView.Item m_tB_Users;
        /// <summary>
        /// Trailing borderless row with no label, which ShowTableInfo never fills.
        /// </summary>
        private Resco.Controls.DetailView.Item item1;
    #region Designer Init
     
		public Form_InfoTables(DBObj db) : base("Info. Tabelas")
		{
            //
            Cursor.Current = Cursors.WaitCursor;

			// Assigned before ShowTableInfo runs, since every count query goes through it.
			m_db = db;
            
			// Must run before InitComponent and ShowTableInfo, which set properties on the items
			// created here.
			InitializeComponent();

            //
            InitComponent();

            // outros
            ShowTableInfo();

            //
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Adjusts the inherited form chrome and hides twelve of the twenty-one count rows. Only
        /// Art, UnL, ArtAgr, Terc, DocFch, DocLan, DocLanAgr, TpDoc and MRegF stay visible, though
        /// ShowTableInfo still writes text into the hidden ones.
        /// </summary>
        private void InitComponent(){

            //
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtv });

            //
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            //

            m_tB_MPag.Visible = false;
            m_tB_CPag.Visible = false;
            m_tB_MExp.Visible = false;
            m_tB_MDesc.Visible = false;
            m_tB_NegccArtCli.Visible = false;
            m_tB_TpDocPoc.Visible = false;
            m_tB_DocLanCC.Visible = false;
            m_tB_EnumDiv.Visible = false;
            m_tB_CDU.Visible = false;
            m_tB_DocO.Visible = false;
            m_tB_SituacaoTerc.Visible = false;
            m_tB_Users.Visible = false;
        }

        /// <summary>
        ///Mostra o número de registos de cada tabela
        /// </summary>
        private void ShowTableInfo()
        {            
            // Each query is this prefix plus a fixed table name, for example "SELECT COUNT (*)
            // FROM TBL_Art"; no values are bound, hence the empty parameter arrays.
            string txt = "SELECT COUNT (*) FROM ";

            //
            m_tB_Art.Text = m_db.ExecScalar<int>(txt + "TBL_Art",new SqlCeParameter[]{}).ToString();
            m_tB_UnL.Text = m_db.ExecScalar<int>(txt + "TBL_UnL",new SqlCeParameter[]{}).ToString();
            // The row labelled as grouped articles counts TBL_StkAgr, not a table named after its
            // label.
            m_tB_ArtAgr.Text = m_db.ExecScalar<int>(txt + "TBL_StkAgr",new SqlCeParameter[]{}).ToString();
            //
            m_tB_Terc.Text = m_db.ExecScalar<int>(txt + "TBL_Terc",new SqlCeParameter[]{}).ToString();
            //
            m_tB_DocFch.Text = m_db.ExecScalar<int>(txt + "TBL_DocFch",new SqlCeParameter[]{}).ToString();
            m_tB_DocLan.Text = m_db.ExecScalar<int>(txt + "TBL_DocLan",new SqlCeParameter[]{}).ToString();
            m_tB_DocLanAgr.Text = m_db.ExecScalar<int>(txt + "TBL_DocLanAgr",new SqlCeParameter[]{}).ToString();

            //
            m_tB_MPag.Text = m_db.ExecScalar<int>(txt + "TBL_MPag",new SqlCeParameter[]{}).ToString();
            m_tB_CPag.Text = m_db.ExecScalar<int>(txt + "TBL_CPag",new SqlCeParameter[]{}).ToString();
            m_tB_MExp.Text = m_db.ExecScalar<int>(txt + "TBL_MExp",new SqlCeParameter[]{}).ToString();
            m_tB_TpDoc.Text = m_db.ExecScalar<int>(txt + "TBL_TpDoc",new SqlCeParameter[]{}).ToString();

            m_tB_MDesc.Text = m_db.ExecScalar<int>(txt + "TBL_MatDscnt", new SqlCeParameter[] { }).ToString();
            m_tB_NegccArtCli.Text = m_db.ExecScalar<int>(txt + "TBL_Negociacoes", new SqlCeParameter[] { }).ToString();

            m_tB_TpDocPoc.Text = m_db.ExecScalar<int>(txt + "TBL_TpDocPoc", new SqlCeParameter[] { }).ToString();
            // Likewise the current-account document row counts TBL_CtaLan.
            m_tB_DocLanCC.Text = m_db.ExecScalar<int>(txt + "TBL_CtaLan", new SqlCeParameter[] { }).ToString();

            m_tB_EnumDiv.Text = m_db.ExecScalar<int>(txt + "TBL_EnumDiversos", new SqlCeParameter[] { }).ToString();

            //
            m_tB_CDU.Text = m_db.ExecScalar<int>(txt + "TBL_CDU", new SqlCeParameter[] { }).ToString();

            m_tB_DocO.Text = m_db.ExecScalar<int>(txt + "TBL_DocObs", new SqlCeParameter[] { }).ToString();

            m_tB_MRegF.Text = m_db.ExecScalar<int>(txt + "TBL_MotReg", new SqlCeParameter[] { }).ToString();
            // These two rows run no query; their text is fixed at "0", and InitComponent hides
            // both.
            m_tB_SituacaoTerc.Text = "0";
            m_tB_Users.Text = "0";
        }

	#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose call and only when it is
			// non-null.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
		
			// Base disposal runs whether or not components existed, so the inherited form
			// resources are still released.
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            m_dtv = new DetailView();
            m_Sep1 = new Item();
            m_Hdr1 = new Item();
            m_tB_Art = new Item();
            m_tB_UnL = new Item();
            m_tB_ArtAgr = new Item();
            m_tB_Terc = new Item();
            m_tB_DocFch = new Item();
            m_tB_DocLan = new Item();
            m_tB_DocLanAgr = new Item();
            m_tB_MPag = new Item();
            m_tB_CPag = new Item();
            m_tB_MExp = new Item();
            m_tB_TpDoc = new Item();
            m_tB_MDesc = new Item();
            m_tB_NegccArtCli = new Item();
            m_tB_TpDocPoc = new Item();
            m_tB_DocLanCC = new Item();
            m_tB_EnumDiv = new Item();
            m_tB_CDU = new Item();
            m_tB_DocO = new Item();
            m_tB_MRegF = new Item();
            m_tB_SituacaoTerc = new Item();
            m_tB_Users = new Item();
            item1 = new Item();
            this.SuspendLayout();
            // 
            // m_dtv
            // 
            m_dtv.BackColor = Color.LightGray;
            m_dtv.Dock = DockStyle.Fill;
            m_dtv.GradientBackColor = new GradientColor(Color.White, Color.LightGray, FillDirection.Vertical);
            m_dtv.Items.Add(m_Sep1);
            m_dtv.Items.Add(m_Hdr1);
            m_dtv.Items.Add(m_tB_Art);
            m_dtv.Items.Add(m_tB_UnL);
            m_dtv.Items.Add(m_tB_ArtAgr);
            m_dtv.Items.Add(m_tB_Terc);
            m_dtv.Items.Add(m_tB_DocFch);
            m_dtv.Items.Add(m_tB_DocLan);
            m_dtv.Items.Add(m_tB_DocLanAgr);
            m_dtv.Items.Add(m_tB_MPag);
            m_dtv.Items.Add(m_tB_CPag);
            m_dtv.Items.Add(m_tB_MExp);
            m_dtv.Items.Add(m_tB_TpDoc);
            m_dtv.Items.Add(m_tB_MDesc);
            m_dtv.Items.Add(m_tB_NegccArtCli);
            m_dtv.Items.Add(m_tB_TpDocPoc);
            m_dtv.Items.Add(m_tB_DocLanCC);
            m_dtv.Items.Add(m_tB_EnumDiv);
            m_dtv.Items.Add(m_tB_CDU);
            m_dtv.Items.Add(m_tB_DocO);
            m_dtv.Items.Add(m_tB_MRegF);
            m_dtv.Items.Add(m_tB_SituacaoTerc);
            m_dtv.Items.Add(m_tB_Users);
            m_dtv.Items.Add(item1);
            m_dtv.LabelWidth = 130;
            m_dtv.Location = new Point(0, 0);
            m_dtv.Name = "m_dtv";
            m_dtv.ScrollbarWidth = 10;
            m_dtv.Size = new Size(240, 320);
            m_dtv.TabIndex = 19;
            m_dtv.TabStop = false;
            m_dtv.TouchScrollDirection = TouchScrollDirection.Vertical;
            m_dtv.TouchScrolling = true;
            m_dtv.UseGradient = true;
            // 
            // m_Sep1
            // 
            m_Sep1.Height = 0;
            m_Sep1.ItemBorder = ItemBorder.None;
            m_Sep1.LabelAlignment = HorizontalAlignment.Center;
            m_Sep1.LabelBackColor = Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
            m_Sep1.LabelHeight = 3;
            m_Sep1.Name = "m_Sep1";
            m_Sep1.Style = RescoItemStyle.Title;
            // 
            // m_Hdr1
            // 
            m_Hdr1.Height = 0;
            m_Hdr1.ItemBorder = ItemBorder.None;
            m_Hdr1.Label = "Informação das Tabelas";
            m_Hdr1.LabelAlignment = HorizontalAlignment.Center;
            m_Hdr1.LabelBackColor = Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            m_Hdr1.LabelFont = new Font("Tahoma", 8F, FontStyle.Bold);
            m_Hdr1.Name = "m_Hdr1";
            m_Hdr1.Style = RescoItemStyle.Title;
            // 
            // m_tB_Art
            // 
            m_tB_Art.Label = "Artigos:";
            m_tB_Art.LabelAlignment = HorizontalAlignment.Left;
            m_tB_Art.LabelWidth = 130;
            m_tB_Art.Name = "m_tB_Art";
            m_tB_Art.TextAlign = HorizontalAlignment.Right;
            
            // 
            // m_tB_UnL
            // 
            m_tB_UnL.Label = "Uni. Logística:";
            m_tB_UnL.LabelAlignment = HorizontalAlignment.Left;
            m_tB_UnL.LabelWidth = 130;
            m_tB_UnL.Name = "m_tB_UnL";
            m_tB_UnL.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_ArtAgr
            // 
            m_tB_ArtAgr.Label = "Artigos Agr:";
            m_tB_ArtAgr.LabelAlignment = HorizontalAlignment.Left;
            m_tB_ArtAgr.LabelWidth = 130;
            m_tB_ArtAgr.Name = "m_tB_ArtAgr";
            m_tB_ArtAgr.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_Terc
            // 
            m_tB_Terc.Label = "Terceiros:";
            m_tB_Terc.LabelAlignment = HorizontalAlignment.Left;
            m_tB_Terc.LabelWidth = 130;
            m_tB_Terc.Name = "m_tB_Terc";
            m_tB_Terc.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_DocFch
            // 
            m_tB_DocFch.Label = "Documentos:";
            m_tB_DocFch.LabelAlignment = HorizontalAlignment.Left;
            m_tB_DocFch.LabelWidth = 130;
            m_tB_DocFch.Name = "m_tB_DocFch";
            m_tB_DocFch.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_DocLan
            // 
            m_tB_DocLan.Label = "Lançamentos:";
            m_tB_DocLan.LabelAlignment = HorizontalAlignment.Left;
            m_tB_DocLan.LabelWidth = 130;
            m_tB_DocLan.Name = "m_tB_DocLan";
            m_tB_DocLan.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_DocLanAgr
            // 
            m_tB_DocLanAgr.Label = "Lançamentos Agr.:";
            m_tB_DocLanAgr.LabelAlignment = HorizontalAlignment.Left;
            m_tB_DocLanAgr.LabelWidth = 130;
            m_tB_DocLanAgr.Name = "m_tB_DocLanAgr";
            m_tB_DocLanAgr.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_MPag
            // 
            m_tB_MPag.Label = "Meios Pagamento:";
            m_tB_MPag.LabelAlignment = HorizontalAlignment.Left;
            m_tB_MPag.LabelWidth = 130;
            m_tB_MPag.Name = "m_tB_MPag";
            m_tB_MPag.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_CPag
            // 
            m_tB_CPag.Label = "Condições Pagamento:";
            m_tB_CPag.LabelAlignment = HorizontalAlignment.Left;
            m_tB_CPag.LabelWidth = 130;
            m_tB_CPag.Name = "m_tB_CPag";
            m_tB_CPag.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_MExp
            // 
            m_tB_MExp.Label = "Modo de Expedição:";
            m_tB_MExp.LabelAlignment = HorizontalAlignment.Left;
            m_tB_MExp.LabelWidth = 130;
            m_tB_MExp.Name = "m_tB_MExp";
            m_tB_MExp.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_TpDoc
            // 
            m_tB_TpDoc.Label = "Tipo Documento:";
            m_tB_TpDoc.LabelAlignment = HorizontalAlignment.Left;
            m_tB_TpDoc.LabelWidth = 130;
            m_tB_TpDoc.Name = "m_tB_TpDoc";
            m_tB_TpDoc.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_MDesc
            // 
            m_tB_MDesc.Label = "Matriz Descontos:";
            m_tB_MDesc.LabelAlignment = HorizontalAlignment.Left;
            m_tB_MDesc.LabelWidth = 130;
            m_tB_MDesc.Name = "m_tB_MDesc";
            m_tB_MDesc.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_NegccArtCli
            // 
            m_tB_NegccArtCli.Label = "Negociações  Art/Cli.:";
            m_tB_NegccArtCli.LabelAlignment = HorizontalAlignment.Left;
            m_tB_NegccArtCli.LabelWidth = 130;
            m_tB_NegccArtCli.Name = "m_tB_NegccArtCli";
            m_tB_NegccArtCli.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_TpDocPoc
            // 
            m_tB_TpDocPoc.Label = "Tipo Documento C.C.:";
            m_tB_TpDocPoc.LabelAlignment = HorizontalAlignment.Left;
            m_tB_TpDocPoc.LabelWidth = 130;
            m_tB_TpDocPoc.Name = "m_tB_TpDocPoc";
            m_tB_TpDocPoc.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_DocLanCC
            // 
            m_tB_DocLanCC.Label = "Doc. C.Corrente:";
            m_tB_DocLanCC.LabelAlignment = HorizontalAlignment.Left;
            m_tB_DocLanCC.LabelWidth = 130;
            m_tB_DocLanCC.Name = "m_tB_DocLanCC";
            m_tB_DocLanCC.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_EnumDiv
            // 
            m_tB_EnumDiv.Label = "Campo tipo lista:";
            m_tB_EnumDiv.LabelAlignment = HorizontalAlignment.Left;
            m_tB_EnumDiv.LabelWidth = 130;
            m_tB_EnumDiv.Name = "m_tB_EnumDiv";
            m_tB_EnumDiv.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_CDU
            // 
            m_tB_CDU.Label = "CDU´s:";
            m_tB_CDU.LabelAlignment = HorizontalAlignment.Left;
            m_tB_CDU.LabelWidth = 130;
            m_tB_CDU.Name = "m_tB_CDU";
            m_tB_CDU.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_DocO
            // 
            m_tB_DocO.Label = "Doc Obs:";
            m_tB_DocO.LabelAlignment = HorizontalAlignment.Left;
            m_tB_DocO.LabelWidth = 130;
            m_tB_DocO.Name = "m_DocO";
            m_tB_DocO.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_MRegF
            // 
            m_tB_MRegF.Label = "Motivo Reg. Forçada:";
            m_tB_MRegF.LabelAlignment = HorizontalAlignment.Left;
            m_tB_MRegF.LabelWidth = 130;
            m_tB_MRegF.Name = "m_MRegF";
            m_tB_MRegF.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_SituacaoTerc
            // 
            m_tB_SituacaoTerc.Label = "Tipo Situação Terc.:";
            m_tB_SituacaoTerc.LabelAlignment = HorizontalAlignment.Left;
            m_tB_SituacaoTerc.LabelWidth = 130;
            m_tB_SituacaoTerc.Name = "m_SituacaoTerc";
            m_tB_SituacaoTerc.TextAlign = HorizontalAlignment.Right;
            // 
            // m_tB_Users
            // 
            m_tB_Users.Label = "Utilizadores:";
            m_tB_Users.LabelAlignment = HorizontalAlignment.Left;
            m_tB_Users.LabelWidth = 130;
            m_tB_Users.Name = "m_Users";
            m_tB_Users.TextAlign = HorizontalAlignment.Right;
            // 
            // item1
            // 
            item1.ItemBorder = ItemBorder.None;
            item1.LabelAlignment = HorizontalAlignment.Left;
            item1.LabelWidth = 130;
            item1.Name = "item1";
            item1.TextAlign = HorizontalAlignment.Right;
            // 
            // Form_InfoTables
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            ControlBox = false;
            Controls.Add(m_dtv);
            FormBorderStyle = FormBorderStyle.None;
            Location = new Point(0, 0);
            MinimizeBox = false;
            Name = "Form_InfoTables";
            Text = "Info. B.D";
            WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
		#endregion
	}
}
