/*
 * A search-and-list control: a search bar (filter text box, filter-type combo box, search button
 * and background picture) docked at the top, with the inherited m_advList filling the rest. The
 * constructor builds the layout and wires the list's ValidateData, ButtonClick and RowSelect
 * events, but shows no data until Init runs. Init records the database, context and table
 * template, prepares the search bar, gives the list's DbConnector its own SqlCe command and
 * connection, and then calls BindData. GetSelectedRow relies on the m_db and m_tbl values set by
 * Init. It reads the key column of the selected row and reloads that row from the database by
 * primary key, returning a record object of the type that matches the table.
 */
using System;
using System.Linq;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlAdvListTableData : CtrlAdvList
    {
        #region "Search Items"

        /// <summary>
        /// Search filter labels grouped by the table they apply to; the article code and logistic
        /// unit code entries share the same text "Código", so a label alone does not identify the
        /// filter unless the active table is also known.
        /// </summary>
        private const string SEARCHFILTERNIF = "NIF";
        private const string SEARCHFILTERNOME = "Nome";
        private const string SEARCHFILTERNRCLI = "NrCli";
        private const string SEARCHFILTERNRFOR = "NrFor";

        private const string SEARCHFILTER_ARTCODIGO = "Código";
        private const string SEARCHFILTER_ARTDESCRICAO = "Descrição";

        private const string SEARCHFILTER_AGRNRSERIE = "NrSérie";
        private const string SEARCHFILTER_AGRLOTE = "Lote";
        private const string SEARCHFILTER_AGRDTVAL = "DtValidade";

        private const string SEARCHFILTER_UNLCOD = "Código";

        #endregion "Search Items"

        /// <summary>
        /// Designer container released in Dispose; InitializeComponent never assigns it, so it can
        /// remain null, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ComboBox m_cmb_tpPesq;
        protected System.Windows.Forms.Panel m_panel_search;
        protected Resco.Controls.OutlookControls.ImageButton m_btn_search;
        protected System.Windows.Forms.TextBox m_tb_Filter;
        protected System.Windows.Forms.PictureBox m_picBox;

        public event OnButtonClick HndButtonClick;
        
        /// <summary>
        /// Table template shown by the control; in GetSelectedRow it picks which key column is read
        /// and which record set is opened, and Init creates the article helper only for the Artigo
        /// template.
        /// </summary>
        private TableTemplate m_tbl;

        /// <summary>
        /// Database object set by Init; GetSelectedRow opens its record sets on it, and its
        /// ConString is used to open the list's own connection.
        /// </summary>
        private RALTAREL.BD.DBObj m_db;
        private RALTAREL.Util.Ctx m_ctx;

        /// <summary>
        /// Index state kept across calls; as field defaults m_SelTemplateIndex starts at 1 and the
        /// other two start at 0.
        /// </summary>
        private int m_ActiveRowIdx;
        private int m_ActiveTemplateIndex;
        private int m_SelTemplateIndex = 1;

        /// <summary>
        /// SetQuery only stores this text; it does not rebind the list by itself.
        /// </summary>
        private string m_query;

        private CboxIndex m_CBoxFilter;

        private Boolean m_LockFilter;

        /// <summary>
        /// Article helper, created by Init only when the table is Artigo; for other tables it keeps
        /// whatever value it already had, which is null if it was never set.
        /// </summary>
        private RALTAREL.Docum.CArtigo m_artigo;
        
        /// <summary>
        /// Set only by the Init overload that takes an ArtRec; the other Init overloads leave it
        /// unchanged, so a value from an earlier call stays in place.
        /// </summary>
        private RALTAREL.BD.TBL.ArtRec m_ArtRec;

        /// <summary>
        /// Each RowTemplate is followed by the cells it contains, with sets of templates per table
        /// (MPag, CPag, MExp, TipoSit, Terc, DocTipo, MRegF, Art, ArtAgr, UNL); every _Pick or _P
        /// variant includes a ButtonCell, and DocTipo_S and Art_S also carry buttons.
        /// </summary>
        Resco.Controls.AdvancedList.RowTemplate MPag_N;
        Resco.Controls.AdvancedList.TextCell textCell1;
        Resco.Controls.AdvancedList.TextCell textCell2;

        Resco.Controls.AdvancedList.RowTemplate MPag_S;
        Resco.Controls.AdvancedList.TextCell textCell3;
        Resco.Controls.AdvancedList.TextCell textCell4;
        Resco.Controls.AdvancedList.TextCell TextCell22;

        Resco.Controls.AdvancedList.RowTemplate CPag_N;
        Resco.Controls.AdvancedList.TextCell textCell5;
        Resco.Controls.AdvancedList.TextCell textCell6;
        Resco.Controls.AdvancedList.TextCell textCell7;

        Resco.Controls.AdvancedList.RowTemplate CPag_S;
        Resco.Controls.AdvancedList.TextCell textCell8;
        Resco.Controls.AdvancedList.TextCell textCell9;
        Resco.Controls.AdvancedList.TextCell textCell10;

        Resco.Controls.AdvancedList.RowTemplate MExp_N;
        Resco.Controls.AdvancedList.TextCell textCell11;
        Resco.Controls.AdvancedList.TextCell textCell12;

        Resco.Controls.AdvancedList.RowTemplate MExp_S;
        Resco.Controls.AdvancedList.TextCell textCell13;
        Resco.Controls.AdvancedList.TextCell textCell14;

        Resco.Controls.AdvancedList.RowTemplate MPag_Pick;
        Resco.Controls.AdvancedList.TextCell textCell15;
        Resco.Controls.AdvancedList.TextCell textCell16;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickMPag;
        Resco.Controls.AdvancedList.TextCell TextCell23;

        Resco.Controls.AdvancedList.RowTemplate CPag_Pick;
        Resco.Controls.AdvancedList.TextCell textCell17;
        Resco.Controls.AdvancedList.TextCell textCell18;
        Resco.Controls.AdvancedList.TextCell textCell19;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickCPag;

        Resco.Controls.AdvancedList.RowTemplate MExp_Pick;
        Resco.Controls.AdvancedList.TextCell textCell20;
        Resco.Controls.AdvancedList.TextCell textCell21;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickMExp;

        Resco.Controls.AdvancedList.RowTemplate TipoSit_N;
        Resco.Controls.AdvancedList.TextCell TextCell24;
        Resco.Controls.AdvancedList.TextCell TextCell25;
        Resco.Controls.AdvancedList.TextCell TextCell26;

        Resco.Controls.AdvancedList.RowTemplate TipoSit_S;
        Resco.Controls.AdvancedList.TextCell TextCell27;
        Resco.Controls.AdvancedList.TextCell TextCell28;
        Resco.Controls.AdvancedList.TextCell TextCell29;

        Resco.Controls.AdvancedList.RowTemplate TipoSit_Pick;
        Resco.Controls.AdvancedList.TextCell TextCell30;
        Resco.Controls.AdvancedList.TextCell TextCell31;
        Resco.Controls.AdvancedList.TextCell TextCell32;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickSituacao;

        Resco.Controls.AdvancedList.RowTemplate Terc_N;
        Resco.Controls.AdvancedList.TextCell textCell33;
        Resco.Controls.AdvancedList.TextCell textCell34;
        Resco.Controls.AdvancedList.TextCell textCell35;

        Resco.Controls.AdvancedList.RowTemplate Terc_S;
        Resco.Controls.AdvancedList.TextCell textCell36;
        Resco.Controls.AdvancedList.TextCell textCell37;
        Resco.Controls.AdvancedList.TextCell textCell38;
        Resco.Controls.AdvancedList.TextCell textCell39;
        Resco.Controls.AdvancedList.TextCell textCell40;
        Resco.Controls.AdvancedList.TextCell textCell41;
        Resco.Controls.AdvancedList.TextCell textCell42;
        Resco.Controls.AdvancedList.TextCell textCell43;
        Resco.Controls.AdvancedList.TextCell textCell44;
        Resco.Controls.AdvancedList.TextCell textCell45;
        Resco.Controls.AdvancedList.TextCell textCell46;

        Resco.Controls.AdvancedList.RowTemplate Terc_P;
        Resco.Controls.AdvancedList.TextCell textCell47;
        Resco.Controls.AdvancedList.TextCell textCell48;
        Resco.Controls.AdvancedList.TextCell textCell49;
        Resco.Controls.AdvancedList.TextCell textCell50;
        Resco.Controls.AdvancedList.TextCell textCell51;
        Resco.Controls.AdvancedList.TextCell textCell52;
        Resco.Controls.AdvancedList.TextCell textCell53;
        Resco.Controls.AdvancedList.TextCell textCell54;
        Resco.Controls.AdvancedList.TextCell textCell55;
        Resco.Controls.AdvancedList.TextCell textCell56;
        Resco.Controls.AdvancedList.ButtonCell m_Btn_PickTerc;
        Resco.Controls.AdvancedList.TextCell textCell57;

        Resco.Controls.AdvancedList.RowTemplate DocTipo_N;
        Resco.Controls.AdvancedList.TextCell textCell58;
        Resco.Controls.AdvancedList.TextCell textCell59;

        Resco.Controls.AdvancedList.RowTemplate DocTipo_S;
        Resco.Controls.AdvancedList.Cell m_BtnBarDocTipo;
        Resco.Controls.AdvancedList.ButtonCell m_Btn_EditDocTipo;
        Resco.Controls.AdvancedList.ButtonCell m_Btn_DeleteDocTip;
        Resco.Controls.AdvancedList.TextCell textCell60;
        Resco.Controls.AdvancedList.TextCell textCell61;

        Resco.Controls.AdvancedList.RowTemplate MRegF_N;
        Resco.Controls.AdvancedList.TextCell TextCell62;
        Resco.Controls.AdvancedList.TextCell TextCell63;

        Resco.Controls.AdvancedList.RowTemplate MRegF_S;
        Resco.Controls.AdvancedList.TextCell TextCell64;
        Resco.Controls.AdvancedList.TextCell TextCell65;

        Resco.Controls.AdvancedList.RowTemplate MRegF_P;
        Resco.Controls.AdvancedList.TextCell TextCell66;
        Resco.Controls.AdvancedList.TextCell TextCell67;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickMRegF;

        Resco.Controls.AdvancedList.RowTemplate Art_N;
        Resco.Controls.AdvancedList.TextCell textCell68;
        Resco.Controls.AdvancedList.TextCell textCell69;
        Resco.Controls.AdvancedList.TextCell textCell70;
        
        Resco.Controls.AdvancedList.RowTemplate Art_S;
        Resco.Controls.AdvancedList.TextCell textCell71;
        Resco.Controls.AdvancedList.TextCell textCell72;
        Resco.Controls.AdvancedList.TextCell textCell73;
        Resco.Controls.AdvancedList.TextCell textCell74;
        Resco.Controls.AdvancedList.ButtonCell m_BtnFlagArt_S;
        Resco.Controls.AdvancedList.ButtonCell m_BtnUnLArt_S;
        Resco.Controls.AdvancedList.TextCell textCell75;
        Resco.Controls.AdvancedList.ButtonCell m_BtnDetailArt_S;

        Resco.Controls.AdvancedList.RowTemplate Art_P;
        Resco.Controls.AdvancedList.TextCell textCell76;
        Resco.Controls.AdvancedList.TextCell textCell77;
        Resco.Controls.AdvancedList.TextCell textCell78;
        Resco.Controls.AdvancedList.TextCell textCell79;
        Resco.Controls.AdvancedList.TextCell textCell80;
        Resco.Controls.AdvancedList.ButtonCell m_BtnUnLArt_P;
        Resco.Controls.AdvancedList.ButtonCell m_BtnFlagArt_P;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickArt_P;
        Resco.Controls.AdvancedList.ButtonCell m_BtnDetailArt_P;

        Resco.Controls.AdvancedList.RowTemplate ArtAgr_N;
        Resco.Controls.AdvancedList.TextCell textCell81;
        Resco.Controls.AdvancedList.TextCell textCell82;
        Resco.Controls.AdvancedList.TextCell textCell83;
        Resco.Controls.AdvancedList.TextCell textCell84;

        Resco.Controls.AdvancedList.RowTemplate ArtAgr_S;
        Resco.Controls.AdvancedList.TextCell textCell85;
        Resco.Controls.AdvancedList.TextCell textCell86;
        Resco.Controls.AdvancedList.TextCell textCell87;
        Resco.Controls.AdvancedList.TextCell textCell88;

        Resco.Controls.AdvancedList.RowTemplate ArtAgr_P;
        Resco.Controls.AdvancedList.ButtonCell m_BtnPickArtAgr_P;
        Resco.Controls.AdvancedList.TextCell textCell89;
        Resco.Controls.AdvancedList.TextCell textCell90;
        Resco.Controls.AdvancedList.TextCell textCell91;
        Resco.Controls.AdvancedList.TextCell textCell92;

        Resco.Controls.AdvancedList.RowTemplate UNL_N;
        Resco.Controls.AdvancedList.TextCell textCell93;
        Resco.Controls.AdvancedList.TextCell textCell94;

        Resco.Controls.AdvancedList.RowTemplate UNL_S;
        Resco.Controls.AdvancedList.TextCell textCell95;
        Resco.Controls.AdvancedList.TextCell textCell96;

        Resco.Controls.AdvancedList.RowTemplate UNL_P;
        Resco.Controls.AdvancedList.ButtonCell m_BtnUNLPick_P;
        Resco.Controls.AdvancedList.TextCell textCell97;
        Resco.Controls.AdvancedList.TextCell textCell98;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose and only if it exists, then
        /// lets the base class release the inherited list.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the search bar and layout: the panel is docked Top at 28 pixels and m_advList is
        /// docked Fill. Calling SetChildIndex on the panel and then on the list leaves the list at
        /// z-order 0 and the panel behind it. Docking is laid out from the back of the z-order, so
        /// the panel claims the top strip first and the list fills what is left. Swapping these
        /// calls would let the list cover the search bar. Because the picture box is added last, it
        /// sits behind the text box and button and serves as their backdrop. The filter text box
        /// starts with the m_sentence text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAdvListTableData));
            this.m_cmb_tpPesq = new System.Windows.Forms.ComboBox();
            this.m_panel_search = new System.Windows.Forms.Panel();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tb_Filter = new System.Windows.Forms.TextBox();
            this.m_picBox = new System.Windows.Forms.PictureBox();
            this.m_panel_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).BeginInit();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.DataRows.Clear();
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.Location = new System.Drawing.Point(0, 28);
            this.m_advList.Size = new System.Drawing.Size(240, 291);
            // 
            // m_cmb_tpPesq
            // 
            this.m_cmb_tpPesq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmb_tpPesq.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_cmb_tpPesq.Location = new System.Drawing.Point(179, 3);
            this.m_cmb_tpPesq.Name = "m_cmb_tpPesq";
            this.m_cmb_tpPesq.Size = new System.Drawing.Size(60, 20);
            this.m_cmb_tpPesq.TabIndex = 3;
            // 
            // m_panel_search
            // 
            this.m_panel_search.BackColor = System.Drawing.Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_cmb_tpPesq);
            this.m_panel_search.Controls.Add(this.m_tb_Filter);
            this.m_panel_search.Controls.Add(this.m_picBox);
            this.m_panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_search.Location = new System.Drawing.Point(0, 0);
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new System.Drawing.Size(240, 28);
            // 
            // m_btn_search
            // 
            this.m_btn_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_search.AutoTransparent = false;
            this.m_btn_search.BackColor = System.Drawing.Color.Black;
            this.m_btn_search.BorderColor = System.Drawing.Color.Transparent;
            this.m_btn_search.ForeColor = System.Drawing.Color.Black;
            this.m_btn_search.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImageDefault")));
            this.m_btn_search.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImagePressed")));
            this.m_btn_search.Location = new System.Drawing.Point(154, 2);
            this.m_btn_search.Name = "m_btn_search";
            this.m_btn_search.Size = new System.Drawing.Size(24, 21);
            this.m_btn_search.StretchImage = true;
            this.m_btn_search.TabIndex = 21;
            // 
            // m_tb_Filter
            // 
            this.m_tb_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right )));
            this.m_tb_Filter.BackColor = System.Drawing.Color.White;
            this.m_tb_Filter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tb_Filter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_tb_Filter.ForeColor = System.Drawing.Color.DarkGray;
            this.m_tb_Filter.Location = new System.Drawing.Point(20, 4);
            this.m_tb_Filter.Name = "m_tb_Filter";
            this.m_tb_Filter.Size = new System.Drawing.Size(134, 23);
            this.m_tb_Filter.TabIndex = 1;
            this.m_tb_Filter.Text = m_sentence;
            // 
            // m_picBox
            // 
            this.m_picBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right )));
            this.m_picBox.BackColor = System.Drawing.Color.Black;
            this.m_picBox.Image = ((System.Drawing.Image)(resources.GetObject("m_picBox.Image")));
            this.m_picBox.Location = new System.Drawing.Point(0, 4);
            this.m_picBox.Name = "m_picBox";
            this.m_picBox.Size = new System.Drawing.Size(178, 21);
            // 
            // CtrlAdvListTableData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_panel_search);
            this.Name = "CtrlAdvListTableData";
            this.Controls.SetChildIndex(this.m_panel_search, 0);
            this.Controls.SetChildIndex(this.m_advList, 0);
            this.m_panel_search.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent must run before InitComponent and before the handlers are attached,
        /// because all of them use m_advList, which the base class provides and this method
        /// configures.
        /// </summary>
        public CtrlAdvListTableData()
        {
            InitializeComponent();
            InitComponent();

            m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(m_advList_ValidateData);
            m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(m_advList_ButtonClick);
            m_advList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(m_advList_RowSelect);

        }

        //=========================================================================
        public override void Init(RALTAREL.BD.DBObj db)
        {
            // Parameterless-style entry point: it defaults to an undefined context, the Artigo
            // table, no predefined filter and an unlocked filter.
            Init(db, RALTAREL.Util.Ctx.undefined, TableTemplate.Artigo, CboxIndex.NotDefined, false);
        }

        //=========================================================================
        public void SetQuery(string qry)
        {
            // Only stores the query; it takes effect only if later binding reads m_query.
            m_query = qry;
        }

        //=========================================================================
        /// <summary>
        /// Inicializa o controlo
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <param name="filter"></param>
        /// <param name="lockfilter"></param>

        //=========================================================================
        public void Init(RALTAREL.BD.DBObj db, RALTAREL.BD.TBL.ArtRec artrec, RALTAREL.Util.Ctx ctx, TableTemplate table, CboxIndex filter, Boolean lockfilter)
        {
            // Stores the article record first and then runs the common initialisation, so m_ArtRec
            // is already set when BindData runs at the end of Init.
            m_ArtRec = artrec;
            
            this.Init(db,ctx, table, filter, lockfilter);
        }

        /// <summary>
        /// Order matters here. m_tbl is assigned before SetTemplateIndex and the search setup,
        /// which depend on the table, and BindData runs last, after the connector has a connection
        /// and the article helper exists.
        /// </summary>
        public void Init(RALTAREL.BD.DBObj db, RALTAREL.Util.Ctx ctx, TableTemplate table, CboxIndex filter, Boolean lockfilter)
        {
            m_db = db;
            m_ctx = ctx;

            m_tbl = table;

            SetTemplateIndex();

            InitSearch(filter, lockfilter);
            InitSearchComponents();

            // A new command and connection are created on every Init call, so calling Init again
            // gives the list a fresh connection built from db.ConString.
            m_advList.DbConnector.Command = new SqlCeCommand();
            m_advList.DbConnector.Command.Connection = new SqlCeConnection(db.ConString);

            if (table == TableTemplate.Artigo) {
                m_artigo = new RALTAREL.Docum.CArtigo(db);
            }

            BindData();
         }

        //=========================================================================
        /// <summary>
        /// Devolve o registo ativo no momento (selecionado)
        /// </summary>
        /// <returns>Objeto a devolver baseado na tabela</returns>
        //=========================================================================
        public Object GetSelectedRow()
        {
            // Returns null in three cases: no row is active, the table template has no branch
            // below, or no record matches the key.
            Object obj = null;

            // A negative ActiveRowIndex means no row is selected, so no database lookup is made.
            if (m_advList.ActiveRowIndex < 0)
                return (obj); //do nothing

            object[] keys;

            switch (m_tbl)
            {
                case TableTemplate.CPag:
                    // The unboxing cast requires the column value to be boxed as exactly this type
                    // (short here, long for AI_Terc, AI_Art and AI_Agr, string for TpDoc and
                    // CodUnL); any other boxed type throws InvalidCastException.
                    short cp = (short)m_advList.SelectedRow["CPag"];
                    keys = new object[] { cp };
                    // The same key array is passed as both the lower and upper bound of the
                    // primary key index, so the set covers only that key, and First returns false
                    // when nothing matches. The record object is built while the set is open,
                    // because the using block disposes the set afterwards.
                    using (RALTAREL.BD.TBL.CPagRecSet cpRec = new RALTAREL.BD.TBL.CPagRecSet(m_db, "PK_TBL_CPag", keys, keys))
                    {
                        if (cpRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.CPagRec(cpRec.Record);
                        }
                    }
                    break;
                case TableTemplate.MPag:
                    short mp = (short)m_advList.SelectedRow["MPag"];
                    keys = new object[] { mp };
                    using (RALTAREL.BD.TBL.MPagRecSet mpRec = new RALTAREL.BD.TBL.MPagRecSet(m_db, "PK_TBL_MPag", keys, keys))
                    {
                        if (mpRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.MPagRec(mpRec.Record);
                        }
                    }
                    break;

                case TableTemplate.MExp:
                    short mexp = (short)m_advList.SelectedRow["MExp"];
                    keys = new object[] { mexp };
                    using (RALTAREL.BD.TBL.MExpRecSet mpRec = new RALTAREL.BD.TBL.MExpRecSet(m_db, "PK_TBL_MExp", keys, keys))
                    {
                        if (mpRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.MExpRec(mpRec.Record);
                        }
                    }
                    break;

                case TableTemplate.Terceiro:
                    // Third parties are keyed by a long column, AI_Terc, instead of the short
                    // codes used by the payment tables above.
                    long nrEnt = (long)m_advList.SelectedRow["AI_Terc"];
                    keys = new object[] { nrEnt };
                    using (RALTAREL.BD.TBL.TerceiroRecSet trRec = new RALTAREL.BD.TBL.TerceiroRecSet(m_db, "PK_TBL_Terc", keys, keys))
                    {
                        if (trRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.TerceiroRec(trRec.Record);
                        }
                    }
                    break;

                case TableTemplate.DocTipo:
                    // The list column holds the document type as text, but the primary key is
                    // numeric, so the text is converted with Docum.Code before the lookup; for
                    // example, a TpDoc value is turned into its long code and that code becomes
                    // the single key.
                    string tpDoc = (string)m_advList.SelectedRow["TpDoc"];
                    long tpDocCode = RALTAREL.Docum.Docum.Code(tpDoc);
                    keys = new object[] { tpDocCode };
                    using (RALTAREL.BD.TBL.TpDocRecSet docTpRec = new RALTAREL.BD.TBL.TpDocRecSet(m_db, "PK_TBL_TpDoc", keys, keys))
                    {
                        if (docTpRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.TpDocRec(docTpRec.Record);
                        }
                    }
                    break;

                case TableTemplate.MRegF:
                    // Registration reasons are read from the MotReg column and looked up by their
                    // short code.
                    short tpMRegF = (short)m_advList.SelectedRow["MotReg"];
                    keys = new object[] { tpMRegF };
                    using (RALTAREL.BD.TBL.MotivoRegRecSet mregfRec = new RALTAREL.BD.TBL.MotivoRegRecSet(m_db, "PK_TBL_MotReg", keys, keys))
                    {
                        if (mregfRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.MotivoRegRec(mregfRec.Record);
                        }
                    }
                    break;

                case TableTemplate.Artigo:
                    // Articles are looked up by the long AI_Art column; the article helper created
                    // in Init is not used here.
                    long nrArt = (long)m_advList.SelectedRow["AI_Art"];
                    keys = new object[] { nrArt };
                    using (RALTAREL.BD.TBL.ArtRecSet artRec = new RALTAREL.BD.TBL.ArtRecSet(m_db, "PK_TBL_Art", keys, keys))
                    {
                        if (artRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.ArtRec(artRec.Record);
                        }
                    }
                    break;

                case TableTemplate.ArtigoAgr:
                    // Article groups are read from AI_Agr but looked up through the PK_TBL_StkAgr
                    // index, whose name differs from the table's record-set name.
                    long nrAgr = (long)m_advList.SelectedRow["AI_Agr"];
                    keys = new object[] { nrAgr };
                    using (RALTAREL.BD.TBL.ArtAgrRecSet agrRec = new RALTAREL.BD.TBL.ArtAgrRecSet(m_db, "PK_TBL_StkAgr", keys, keys))
                    {
                        if (agrRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.ArtAgrRec(agrRec.Record);
                        }
                    }
                    break;
                case TableTemplate.UnL:
                    // Logistic units are the only lookup here keyed by a string code, CodUnL.
                    string unlCod = (string)m_advList.SelectedRow["CodUnL"];
                    keys = new object[] { unlCod };
                    using (RALTAREL.BD.TBL.UnLRecSet agrRec = new RALTAREL.BD.TBL.UnLRecSet(m_db, "PK_TBL_UnL", keys, keys))
                    {
                        if (agrRec.First())
                        {
                            obj = new RALTAREL.BD.TBL.UnLRec(agrRec.Record);
                        }
                    }
                    break;


                // Templates with no branch above fall through here, so obj stays null and the
                // caller gets null.
                default:
                    break;
            }

            return (obj);
        }
    }
}
